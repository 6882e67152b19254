/*
 * Fetches current conditions and multi-day forecasts for one location from the Weather Underground
 * XML API and turns the responses into Conditions_Info and DayCondtions_Info objects. Each public
 * GetConditions or GetForecast overload may first overwrite the stored Country, State and City,
 * then calls searchConditions or searchForecast with a list of element names. Both search methods
 * first call if_Key_is_Available, which rebuilds request-throttling records kept in PlayerPrefs.
 * They then stamp the new request into those records, block until the WWW download finishes, and
 * collect matching XML elements through the recursive GetChildrenByName overloads. AdaptWord
 * rewrites each location part just before it goes into the request URL.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;


public class WeatherAPI_Interface {

    public enum keyType { Free, Drizzle, Shower };
   
    public Texture2D WeatherChannelIcon;
    /// <summary>
    /// Country, State and City persist between calls: overloads that take a location overwrite
    /// them, and overloads that don't take one reuse whatever was set last. They are stored raw;
    /// AdaptWord is applied only when the URL is built.
    /// </summary>
    public string Country = string.Empty;
    public string State = string.Empty;
    public string City = string.Empty;
    public string Key = string.Empty;
    /// <summary>
    /// Number of stamped requests that if_Key_is_Available found still inside the current minute;
    /// it is reset to 0 on each check, and 8 or more makes the check fail. It also names the next
    /// free KeyTime slot that the search methods write to.
    /// </summary>
    public int key_useCount = 0;
    /// <summary>
    /// Requests counted for the current day, loaded from the Key_Nusages preference on each check;
    /// a value of 500 or more makes the key unavailable.
    /// </summary>
    public int totalKey_useCount = 0;
    /// <summary>
    /// Reset date as text; it is also written back to Key_LastDayUsage at the end of each check.
    /// </summary>
    public string LastDayUsageDate;
    /// <summary>
    /// Each availability check appends the stamps it counted, so strings from earlier checks remain
    /// in the list.
    /// </summary>
    public List<string> Recent_Usage_Dates = new List<string>();


    //--------------------------------------------------------------------------------
    // Constructors
    //--------------------------------------------------------------------------------
    public WeatherAPI_Interface(string key)
    {
        Key = key;
        Country = "Brazil";
        State = string.Empty;
        // Default location; the empty State gives a URL path like q/Brazil//Sao_Leopoldo.xml.
        City = "Sao_Leopoldo";
    }

    public WeatherAPI_Interface(string key, string country, string state, string city)
    {
        // Location parts are stored as given; spaces and accents are handled later by AdaptWord.
        Key = key;
        Country = country;
        State = state;
        City = city;
    }

    //--------------------------------------------------------------------------------
    // Auxiliary
    //--------------------------------------------------------------------------------
    private List<string> standard_conditions_search()
    {
        // Element names looked up anywhere in the conditions response. Order doesn't affect the
        // result, since each element is tested against every name. Every name here has a branch in
        // searchConditions, though the image branch stores nothing.
        List<string> search = new List<string>();
        search.Clear();
        search.Add("weather");
        search.Add("image");
        search.Add("temp_f");
        search.Add("temp_c");
        search.Add("relative_humidity");
        search.Add("wind_string");
        search.Add("wind_degrees");
        search.Add("wind_dir");
        search.Add("wind_mph");
        search.Add("wind_gust_mph");
        search.Add("wind_kph");
        search.Add("wind_gust_kph");
        search.Add("pressure_mb");
        search.Add("pressure_in");
        search.Add("pressure_trend");
        search.Add("dewpoint_f");
        search.Add("dewpoint_c");
        search.Add("heat_index_f");
        search.Add("heat_index_c");
        search.Add("windchill_f");
        search.Add("windchill_c");
        search.Add("feelslike_c");
        search.Add("visibility_mi");
        search.Add("visibility_km");

        return search;
    }

    private List<string> standard_forecast_search()
    {
        // Names searched under each forecastday element. Any name in a list, even one without a
        // branch in searchForecast, makes condition non-empty and so lets that forecastday fill a
        // slot.
        List<string> searchForecast = new List<string>();
        searchForecast.Add("high");
        searchForecast.Add("low");
        searchForecast.Add("conditions");
        searchForecast.Add("qpf_allday");
        searchForecast.Add("qpf_day");
        searchForecast.Add("qpf_night");
        searchForecast.Add("snow_allday");
        searchForecast.Add("snow_day");
        searchForecast.Add("snow_night");
        searchForecast.Add("maxwind");
        searchForecast.Add("avewind");
        searchForecast.Add("avehumidity");
        searchForecast.Add("maxhumidity");
        searchForecast.Add("minhumidity");

        return searchForecast;
    }


    /// <summary>
    /// Decides whether another request may be made now, using PlayerPrefs records: Key_LastDayUsage
    /// (date of the daily counter), Key_Nusages (requests that day) and KeyTime0 to KeyTime7
    /// (timestamps of recent requests). It returns true only when fewer than 8 stamps fall in the
    /// current minute and fewer than 500 requests were made today. It also rewrites the records, so
    /// it must run before a caller stamps a new request into slot key_useCount.
    /// </summary>
    private bool if_Key_is_Available()
    {

        //-------------
        //  Reseting the use count of the key
        key_useCount = 0;

        //-------------
        //  Check the reset date
        List<System.DateTime> KeyUsageDates = new List<System.DateTime>();
        // Holds the parsed reset date, or the current time after a reset; the first-run branch
        // sets LastDayUsageDate directly instead.
        System.DateTime now;

        //-------------
        //  If it is the first time with this software...
        if(!PlayerPrefs.HasKey("Key_LastDayUsage"))
        {
            //-------------
            //  Creates the reset date as the current date
            LastDayUsageDate = System.DateTime.Now.ToString();
            // First run: the daily counter starts at zero from this moment.
            PlayerPrefs.SetString("Key_LastDayUsage", System.DateTime.Now.ToString());

            //-------------
            //  Creates the Key usage count
            totalKey_useCount = 0;
            PlayerPrefs.SetInt("Key_Nusages", 0);
        }
        else
        {
            
        
            //-------------
            //  Get the reset date
            now = System.DateTime.Parse(PlayerPrefs.GetString("Key_LastDayUsage"));

            //-------------
            //  If the current day is different from the reset date day...
            if (System.DateTime.Now.Day != now.Day)
            {
        
                //-------------
                //  Reset the date 
                now = System.DateTime.Now;
                // Only the day-of-month number is compared, e.g. stored 14 and now 15 triggers a
                // reset. The date is written with ToString and read back with Parse, both using
                // the current culture.
                PlayerPrefs.SetString("Key_LastDayUsage", System.DateTime.Now.ToString());
        
                //-------------
                //  Reset the key usages
                totalKey_useCount = 0;
                PlayerPrefs.SetInt("Key_Nusages", 0);

            }


            //-------------
            //  Saves in a public  variable for debug
            LastDayUsageDate = now.ToString();
        }

        //-------------
        //  If the key haven't been used before...
        if (!PlayerPrefs.HasKey("Key_Nusages"))
        {
            // Covers a date record that exists without a count record, since the same-day branch
            // above doesn't create one.
            totalKey_useCount = 0;
            PlayerPrefs.SetInt("Key_Nusages", 0);
        }
        else
        {
            //-------------
            //  Get the amount of times the key was used today
            totalKey_useCount = PlayerPrefs.GetInt("Key_Nusages");
        }


        //-------------
        // Getting how many times of the daily usage time has the key used
        for (int i = 0; i < 8; i++)
        {
            // Slots never written are skipped; the rewrite below leaves the kept stamps in slots
            // from 0 upward.
            if (PlayerPrefs.HasKey("KeyTime" + i))
            {
                System.DateTime alreadyUsed = System.DateTime.Parse(PlayerPrefs.GetString("KeyTime" + i));

                // A stamp counts only if the current day, hour and minute are each no greater than
                // its own, compared field by field. Example: a stamp at 10:15 counts at 10:15:40
                // but not at 10:16, and a stamp at 09:59 stops counting at 10:00 because the hour
                // is greater.
                if (System.DateTime.Now.Day > alreadyUsed.Day)
                    continue;
                if (System.DateTime.Now.Hour > alreadyUsed.Hour)
                    continue;
                if (System.DateTime.Now.Minute > alreadyUsed.Minute)
                    continue;

                // Kept stamps are carried into the rewrite below.
                KeyUsageDates.Add(alreadyUsed);
                Recent_Usage_Dates.Add(alreadyUsed.ToString());
                key_useCount = key_useCount + 1;
            }
        }


        //-------------
        // Updating the current data
        PlayerPrefs.DeleteKey("Key_LastDayUsage");
        // All records are deleted and rewritten, so expired stamps disappear and kept ones move
        // down; e.g. kept stamps from slots 2 and 5 become KeyTime0 and KeyTime1.
        PlayerPrefs.DeleteKey("Key_Nusages");
        for (int i = 0; i < 8; i++)
        {
            PlayerPrefs.DeleteKey("KeyTime" + i);
        }

        PlayerPrefs.SetInt("Key_Nusages", totalKey_useCount);
        PlayerPrefs.SetString("Key_LastDayUsage", LastDayUsageDate);

        for (int i = 0; i < KeyUsageDates.Count; i++)
        {
            PlayerPrefs.SetString("KeyTime" + i, KeyUsageDates[i].ToString());
        }

        

        //-------------
        //  Returns if it isn't overused (expired)
        if (key_useCount < 8 && totalKey_useCount < 500)
            return true;

        
        // Returning false leaves the records rewritten but adds no stamp, and the callers then
        // make no request.
        return false;
    }

    /// <summary>
    /// Downloads forecast XML and fills up to nDays DayCondtions_Info entries, one per forecastday
    /// element that contains at least one searched name. The array has the clamped length and
    /// unfilled slots stay null, e.g. when the key is unavailable, the request fails or the
    /// response has fewer usable days. Example: 3 days uses forecast, 7 uses forecast10day with a
    /// 7-slot array.
    /// </summary>
    private DayCondtions_Info[] searchForecast(int nDays, List<string> toSearch)
    {
        string method = "forecast";

        // A zero or negative count yields an empty array with no request and no stamp.
        if (nDays <= 0)
        {
            nDays = 0;
            Debug.LogError("Can't search for 0 or less days");
        }
        else if (nDays <= 4)
        {
            method = "forecast";
        }
        else if (nDays > 4)
        {
            method = "forecast10day";
        }

        // The clamp runs after the endpoint choice, so 15 days selects forecast10day and then
        // becomes 10.
        if (nDays > 10)
        {
            nDays = 10;
            Debug.LogWarning("Can't search for more than 10 days");
        }

        DayCondtions_Info[] info = new DayCondtions_Info[nDays];
    
        if (nDays == 0)
            return info;

		if(if_Key_is_Available())
        {


            // Builds a path like api/, then the key, then
            // /forecast10day/q/Brazil//Sao_Leopoldo.xml; each location part passes through
            // AdaptWord first.
            WWW locationData = new WWW(
                "http://api.wunderground.com/api/"+ Key + "/" + method +"/q/" + 
                AdaptWord(Country) + "/" + AdaptWord(State) + "/" + AdaptWord(City) +
                ".xml"
            );

            // The stamp goes into slot key_useCount, the first free slot after if_Key_is_Available
            // compacted the list, and the stored daily count is bumped; the totalKey_useCount
            // field is only refreshed on the next check. Both happen before the result is known,
            // so a failed request still counts.
            PlayerPrefs.SetString("KeyTime" + key_useCount, System.DateTime.Now.ToString());
            PlayerPrefs.SetInt("Key_Nusages", PlayerPrefs.GetInt("Key_Nusages") + 1);


            while (!locationData.isDone) ;

            // The loop above spins on the calling thread until the download ends, so this method
            // blocks for the whole request. On error the array is returned with every slot null.
            if (locationData.error != null)
            {
                Debug.LogError(locationData.error);
                return info;
            }

            XmlDocument doc = new XmlDocument();
            // LoadXml throws on text that isn't well-formed XML, and nothing here catches it.
            doc.LoadXml(locationData.text);

       

            //-----------------
            //  Search for all nodes that contains the day forecasts
            List<XmlNode> itensNodes = new List<XmlNode>();
            // Collects every forecastday element at any depth, in document order, including the
            // root if it has that name.
            GetChildrenByName(doc.DocumentElement, "forecastday", itensNodes);


            //-----------------
            //  Searching the itens in each day
            List<XmlNode> condition = new List<XmlNode>();
            List<XmlNode> date = new List<XmlNode>();

            List<string> dateVars = new List<string>();
            dateVars.Add("day");
            dateVars.Add("month");
            dateVars.Add("year");


            if (itensNodes.Count > 0)
            {

                int day = 0;
                foreach (XmlNode forcastDay in itensNodes)
                {
                    // day counts filled slots, not visited elements, so forecastday elements
                    // without any searched name use no slot.
                    if (day >= nDays)
                        break;


                    condition.Clear();
                    // Searched names are matched at any depth below this forecastday, and the
                    // element itself is tested too.
                    GetChildrenByName(forcastDay, toSearch, condition);

                    if (condition.Count > 0)
                    {
                        date.Clear();
                        // The max of 3 only gates the descent from forecastday itself; the
                        // recursive calls use the overload without a limit, so every day, month
                        // and year element below is collected. Matches arrive in document order,
                        // not dateVars order, so date[0], date[1] and date[2] follow the XML;
                        // fewer than three matches make the indexing throw.
                        GetChildrenByName(forcastDay, dateVars, 3, date);

                        DayCondtions_Info todayInfo = new DayCondtions_Info(
                            int.Parse(date[0].InnerText),
                            int.Parse(date[1].InnerText),
                            int.Parse(date[2].InnerText)
                        );

                        foreach (XmlNode todayItem in condition)
                        {
                            //  HIGH TEMPERATURE
                            if (todayItem.Name == "high")
                            {
                                // Reads fixed child positions: the first child as Fahrenheit, the
                                // second as Celsius. Invariant culture makes '.' the decimal
                                // separator whatever the device locale.
                                todayInfo.HighFahrenheit = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                todayInfo.HighCelsius = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                            }

                            //  LOW TEMPERATURE
                            if (todayItem.Name == "low")
                            {
                                todayInfo.LowFahrenheit = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                todayInfo.LowCelsius = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                            }

                            //  CONDITIONS
                            if (todayItem.Name == "conditions")
                            {
                                todayInfo.conditions = todayItem.InnerText;
                            }

                            //  QUEDA DE CHUVA/NEVE NO DIA TODO
                            if (todayItem.Name == "qpf_allday")
                            {
                                // Both values are parsed only when the first child's text is
                                // non-empty; otherwise the fields keep the values the new
                                // DayCondtions_Info started with.
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.qpf_AllDay_in    = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.qpf_AllDay_mm    = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);

                            }

                            //  QUEDA DE CHUVA/NEVE NO DIA
                            if (todayItem.Name == "qpf_day")
                            {
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.qpf_Day_in    = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.qpf_Day_mm    = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);

                            }

                            //  QUEDA DE CHUVA/NEVE NA NOITE
                            if (todayItem.Name == "qpf_night")
                            {
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.qpf_Night_in    = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.qpf_Night_mm    = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                            }

                            //  DEPOSITO DE NEVE NO DIA TODO
                            if (todayItem.Name == "snow_allday")
                            {
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.snow_AllDay_in   = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.snow_AllDay_mm   = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                            }

                            //  DEPOSITO DE NEVE NO DIA
                            if (todayItem.Name == "snow_day")
                            {
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.snow_Day_in      = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.snow_Day_mm      = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                            }

                            //  DEPOSITO DE NEVE NA NOITE
                            if (todayItem.Name == "snow_night")
                            {
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.snow_Night_in    = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                if (todayItem.ChildNodes[0].InnerText != string.Empty)
                                    todayInfo.snow_Night_mm    = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                            }

                            //  MAX VENTO
                            if (todayItem.Name == "maxwind")
                            {
                                // The third child is kept as a direction string, unparsed.
                                todayInfo.maxWind_mph = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                todayInfo.maxWind_kph = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                                todayInfo.maxWind_direction = todayItem.ChildNodes[2].InnerText;
                            }

                            //  MEDIA DO VENTO
                            if (todayItem.Name == "avewind")
                            {
                                todayInfo.avgWind_mph = float.Parse(todayItem.ChildNodes[0].InnerText, CultureInfo.InvariantCulture);
                                todayInfo.avgWind_kph = float.Parse(todayItem.ChildNodes[1].InnerText, CultureInfo.InvariantCulture);
                                todayInfo.avgWind_direction = todayItem.ChildNodes[2].InnerText;
                            }

                            //  PERCENTUAL DE UMIDADE MEDIA
                            if (todayItem.Name == "avehumidity")
                            {
                                // Humidity elements are parsed from their whole text as one
                                // number.
                                todayInfo.avg_humidity = float.Parse(todayItem.InnerText, CultureInfo.InvariantCulture);
                            }

                            //  PERCENTUAL DE UMIDADE MAXIMA
                            if (todayItem.Name == "maxhumidity")
                            {
                                todayInfo.max_humidity = float.Parse(todayItem.InnerText, CultureInfo.InvariantCulture);
                            }

                            //  PERCENTUAL DE UMIDADE MINIMA
                            if (todayItem.Name == "minhumidity")
                            {
                                todayInfo.min_humidity = float.Parse(todayItem.InnerText, CultureInfo.InvariantCulture);
                            }
                        }

                        // The check at the top of the loop keeps day below nDays, so this index
                        // stays in range.
                        info[day] = todayInfo;
                        day++;

                    }
                }
            }
        }

        //-----------------
        //  Returns the day information array
        return info;
    }

    //--------------------------------------------------------------------------------
    // Inteface Methods - Forecast
    //--------------------------------------------------------------------------------
    public DayCondtions_Info[] GetForecast(int nDays)
    {
        // Uses the stored location and the standard forecast names.
        return searchForecast(nDays, standard_forecast_search());       
    }

    public DayCondtions_Info[] GetForecast(int nDays, List<string> toSearch)
    {
        // A caller list replaces the standard names; parsing still only fills fields for names
        // with a branch in searchForecast.
        return searchForecast(nDays, toSearch);
    }
    
    public DayCondtions_Info[] GetForecast(int nDays, string country, string state, string city)
    {
        // The new location persists on the object for later calls that take none.
        Country = country;
        State = state;
        City = city;

        return searchForecast(nDays, standard_forecast_search());
    }

    public DayCondtions_Info[] GetForecast(int nDays, List<string> toSearch, string country, string state, string city)
    {
        Country = country;
        State = state;
        City = city;

        return searchForecast(nDays, toSearch);
    }
    
    /// <summary>
    /// Fetches the conditions endpoint and copies every recognised element into a new
    /// Conditions_Info. If the key is unavailable, an error is logged and the default object is
    /// returned unchanged.
    /// </summary>
    private Conditions_Info searchConditions(List<string> toSearch)
    {
        //-----------------
        //  Creating the info bank
        Conditions_Info weatherConditions = new Conditions_Info();

        //-----------------
        //  Get the informations only if the key isn't overused
        if (if_Key_is_Available())
        {


            //-----------------
            //  Getting the data
            WWW locationData = new WWW(
                    "http://api.wunderground.com/api/" + Key + "/conditions/q/" + AdaptWord(Country) + "/" + AdaptWord(State) + "/" + AdaptWord(City) +
                    ".xml"
                );

            // As in searchForecast, the request is stamped into the next free slot and the daily
            // count is incremented before the result is known.
            PlayerPrefs.SetString("KeyTime" + key_useCount, System.DateTime.Now.ToString());
            PlayerPrefs.SetInt("Key_Nusages", PlayerPrefs.GetInt("Key_Nusages") + 1);

            //-----------------
            //  Prepare the data for Read
            while (!locationData.isDone) ;

            if (locationData.error != null)
            {
                Debug.LogError(locationData.error);
            }

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(locationData.text);


            //-----------------
            //  Search for all nodes that contains the searched variables
            List<XmlNode> itensNodes = new List<XmlNode>();
            // Searches the whole document rather than one section, so any element with a searched
            // name counts; when a name occurs more than once, the later one in document order
            // overwrites the earlier value.
            GetChildrenByName(doc.DocumentElement, toSearch, itensNodes);


            //-----------------
            //  Adding the information to the variables form the conditions class
            if (itensNodes.Count > 0)
            {
                // foundLocation only means at least one searched name appeared anywhere in the
                // response.
                weatherConditions.foundLocation = true;
                foreach (XmlNode item in itensNodes)
                {
                    // Placeholder and empty values are skipped before parsing, since float.Parse
                    // and int.Parse would throw on NA, N/A or a lone sign; the field then keeps
                    // its default.
                    if (item.InnerText != "NA" && item.InnerText != "N/A" && item.InnerText != "-" && item.InnerText != "+" && item.InnerText.Length > 0)
                    {
                        //  WEATHER
                        if (item.Name == "weather")
                        {
                            weatherConditions.Weather = item.InnerText;
                        }
                        else if (item.Name == "image")
                        {
                            // Requested by the standard list but never stored.
                            continue;
                        }
                        //  TEMPERATURE F
                        else if (item.Name == "temp_f")
                        {
                            weatherConditions.TemperatureF = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  TEMPERATURE C
                        else if (item.Name == "temp_c")
                        {
                            weatherConditions.TemperatureC = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  RELATIVE HUMIDITY
                        else if (item.Name == "relative_humidity")
                        {
                            // Drops the last character before parsing, e.g. "78%" becomes 78.
                            weatherConditions.Relative_Humidity = int.Parse(item.InnerText.Substring(0, item.InnerText.Length - 1));
                        }
                        //  WIND
                        else if (item.Name == "wind_string")
                        {
                            weatherConditions.Wind = item.InnerText;
                        }
                        //  WIND DIRECTION
                        else if (item.Name == "wind_dir")
                        {
                            weatherConditions.Wind_Direction = item.InnerText;
                        }
                        //  WIND DEGREES
                        else if (item.Name == "wind_degrees")
                        {
                            weatherConditions.Wind_Degrees = int.Parse(item.InnerText);
                        }
                        //  WIND MPH
                        else if (item.Name == "wind_mph")
                        {
                            weatherConditions.Wind_mph = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  WIND GUST MPH
                        else if (item.Name == "wind_gust_mph")
                        {
                            weatherConditions.Wind_Gust_mph = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  WIND KPH
                        else if (item.Name == "wind_kph")
                        {
                            weatherConditions.Wind_kph = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  WIND GUST KPH
                        else if (item.Name == "wind_gust_kph")
                        {
                            weatherConditions.Wind_Gust_kph = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  PRESSURE MB
                        else if (item.Name == "pressure_mb")
                        {
                            weatherConditions.pressure_MB = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  PRESSURE IN
                        else if (item.Name == "pressure_in")
                        {
                            weatherConditions.pressure_IN = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  PRESSURE TREND
                        else if (item.Name == "pressure_trend")
                        {
                            // Only numeric trends reach here; a lone + or - was filtered out
                            // above.
                            weatherConditions.pressure_Trend = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  DEW POINT F
                        else if (item.Name == "dewpoint_f")
                        {
                            weatherConditions.DewpointF = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  DEW POINT C
                        else if (item.Name == "dewpoint_c")
                        {
                            weatherConditions.DewpointC = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  HEAT INDEX F
                        else if (item.Name == "heat_index_f")
                        {
                            weatherConditions.Heat_IndexF = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  HEAT INDEX C
                        else if (item.Name == "heat_index_c")
                        {
                            weatherConditions.Heat_IndexC = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  WIND CHILL F
                        else if (item.Name == "windchill_f")
                        {
                            weatherConditions.Wind_ChillF = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  WIND CHILL C
                        else if (item.Name == "windchill_c")
                        {
                            weatherConditions.Wind_ChillC = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  FEELSLIKE C
                        else if (item.Name == "feelslike_c")
                        {
                            weatherConditions.Feels_LikeC = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  VISIBILITY MI
                        else if (item.Name == "visibility_mi")
                        {
                            weatherConditions.VisibilityMI = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                        //  VISIBILITY KM
                        else if (item.Name == "visibility_km")
                        {
                            weatherConditions.VisibilityKM = float.Parse(item.InnerText, CultureInfo.InvariantCulture);
                        }
                    }
                }

            }
            else
            {
                weatherConditions.foundLocation = false;

                // Logs the raw location parts, before AdaptWord, to show which values found
                // nothing.
                Debug.LogWarning(Country);
                Debug.LogWarning(State);
                Debug.LogWarning(City);
                Debug.LogError("The location is either not specific enough or it is a invalid location");
            }
        }
        else
        {
            Debug.LogError("The key selected has has been overused");
        }

        //-----------------
        //  Returning the weather conditions
        return weatherConditions;
    }

    //--------------------------------------------------------------------------------
    // Inteface Methods - Conditions
    //--------------------------------------------------------------------------------
    public Conditions_Info GetConditions()
    {
        // Uses the stored location with the standard names.
        return searchConditions(standard_conditions_search());
    }

    public Conditions_Info GetConditions(string country, string state, string city)
    {
        Country = country;
        State = state;
        City = city;

        return searchConditions(standard_conditions_search());
    }

    public Conditions_Info GetConditions(List<string> search)
    {
        // Custom names without a branch below still set foundLocation but store nothing.
        return searchConditions(search);
    }

    public Conditions_Info GetConditions(List<string> search, string country, string state, string city)
    {
        Country = country;
        State = state;
        City = city;

        return searchConditions(search);
    }

    public Conditions_Info GetConditions(List<string> search, float lattitude, float longitude)
    {
        Country = string.Empty;
        State = string.Empty;
        // Coordinates go into City as latitude,longitude with '.' decimals, e.g. -29.76,-51.15;
        // with Country and State empty the path becomes q///-29.76,-51.15.xml. The cleared parts
        // stay cleared for later calls without a location.
        City = lattitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture);

        return searchConditions(search);
    }

    public Conditions_Info GetConditions(float lattitude, float longitude)
    {
        Country = string.Empty;
        State = string.Empty;
        City = lattitude.ToString(CultureInfo.InvariantCulture) + "," + longitude.ToString(CultureInfo.InvariantCulture);

        return searchConditions(standard_conditions_search());
    }



    //--------------------------------------------------------------------------------
    // Aux Methods
    //--------------------------------------------------------------------------------

    //--------------------------------------------------------------------------------
    // Adapting The country, state and city variables to search in the API
    private string AdaptWord(string word)
    {

        //  Substituing the spaces with '_' and removing the accents
        int i;
        // Each replacement swaps one character for one, so the length and index i stay valid while
        // the loop walks the string. Accented letters in either case map to lower-case plain
        // letters, e.g. São Leopoldo becomes Sao_Leopoldo and ÁGUA becomes aGUA. A null word
        // throws on Length.
        for (i = 0; i < word.Length; i++)
        {
            if (word[i] == ' ')
            {
                word = word.Substring(0, i) + '_' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ã' || word[i] == 'Ã')
            {
                word = word.Substring(0, i) + 'a' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'á' || word[i] == 'Á')
            {
                word = word.Substring(0, i) + 'a' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'à' || word[i] == 'À')
            {
                word = word.Substring(0, i) + 'a' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'â' || word[i] == 'Â')
            {
                word = word.Substring(0, i) + 'a' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'é' || word[i] == 'É')
            {
                word = word.Substring(0, i) + 'e' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ê' || word[i] == 'È')
            {
                word = word.Substring(0, i) + 'e' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'í' || word[i] == 'Í')
            {
                word = word.Substring(0, i) + 'i' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ì' || word[i] == 'Ì')
            {
                word = word.Substring(0, i) + 'i' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'î' || word[i] == 'Î')
            {
                word = word.Substring(0, i) + 'i' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'õ' || word[i] == 'Õ')
            {
                word = word.Substring(0, i) + 'o' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ó' || word[i] == 'Ó')
            {
                word = word.Substring(0, i) + 'o' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ò' || word[i] == 'Ò')
            {
                word = word.Substring(0, i) + 'o' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ô' || word[i] == 'Ô')
            {
                word = word.Substring(0, i) + 'o' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ú')
            {
                word = word.Substring(0, i) + 'u' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ù')
            {
                word = word.Substring(0, i) + 'u' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'û')
            {
                word = word.Substring(0, i) + 'u' + word.Substring(i + 1, word.Length - i - 1);
            }
            else if (word[i] == 'ç')
            {
                word = word.Substring(0, i) + 'c' + word.Substring(i + 1, word.Length - i - 1);
            }
        }

        //  'Brasil' isn't in the API
        if (word == "Brasil" || word == "brasil")
            word = "Brazil";

        // The Brazil rename runs after the replacements and matches only the two exact spellings,
        // so BRASIL passes through unchanged.
        return word;
    }


    //--------------------------------------------------------------------------------
    // Getting children
    //--------------------------------------------------------------------------------
    private void GetChildrenByName(XmlNode node, string childName, List<XmlNode> ChildNodes)
    {
        // Depth-first, pre-order walk that tests the starting node as well as all descendants;
        // matches are appended, so callers clear the list when they want fresh results.
        if (node.Name == childName)
        {
            ChildNodes.Add(node);
        }

        foreach (XmlNode child in node.ChildNodes)
        {
            GetChildrenByName(child, childName, ChildNodes);
        }
    }

    private void GetChildrenByName(XmlNode node, string childName, int max, List<XmlNode> ChildNodes)
    {
        if (node.Name == childName)
        {
            ChildNodes.Add(node);
        }

        // The max test happens once, after the starting node is checked and before descending; the
        // recursive calls go to the unlimited overload, so below that point the list can exceed
        // max. With an empty list and max 3, descent always proceeds.
        if (ChildNodes.Count < max)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                GetChildrenByName(child, childName, ChildNodes);
            }
        }
    }

    private void GetChildrenByName(XmlNode node, List<string> childrensNames, List<XmlNode> ChildNodes)
    {
        // A node is added once per matching entry, so a name listed twice adds each matching node
        // twice.
        foreach (string childName in childrensNames)
            if (node.Name == childName)
            {
                ChildNodes.Add(node);
            }

        foreach (XmlNode child in node.ChildNodes)
        {
            GetChildrenByName(child, childrensNames, ChildNodes);
        }
    }

    private void GetChildrenByName(XmlNode node, List<string> childrensNames, int max, List<XmlNode> ChildNodes)
    {
        foreach (string childName in childrensNames)
            if (node.Name == childName)
            {
                ChildNodes.Add(node);
            }

        // As in the single-name overload with max, only the first level is limited; the recursive
        // calls use the overload without max.
        if (ChildNodes.Count < max)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                GetChildrenByName(child, childrensNames, ChildNodes);
            }
        }
    }
    //--------------------------------------------------------------------------------

}
