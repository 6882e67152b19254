// Stand-in for the Weather Underground API server: answers /api/KEY/FEATURE/q/COUNTRY/STATE/CITY.xml
// (conditions, forecast, forecast10day) from places.json, on a loopback port, as a plain server or as
// the http_proxy that the app's requests go through.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

/// <summary>
/// Serves weather as XML over HTTP on a loopback port, from the places read out of places.json
/// beside the program. Start accepts connections on a background thread and hands each one to Serve
/// on the thread pool. Serve reads the request line, skips the headers up to the blank line, and
/// takes the path either as given or, when the target is a full URL as a proxy receives it, from
/// that URL. It answers 200 with the XML from Answer. Answer unescapes the path parts, expects "q"
/// as the fifth part, and looks the place up with Find. It then builds a current observation from
/// Place.Now, or 4 or 10 forecast days from Place.Days, with metric figures converted to imperial;
/// anything else gets a querynotfound error element.
/// </summary>
public record Place(string Country, string State, string City, double Lat, double Lon, Dictionary<string, string> Now, string[] Days);

public static class WeatherServer
{
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
    static readonly Place[] Places = JsonSerializer.Deserialize<Place[]>(
        File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "places.json")), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });

    public static void Main(string[] args)
    {
        int port = Start(args.Length > 0 ? int.Parse(args[0]) : 8089);
        Console.WriteLine("Weather Underground stand-in on 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    // Serves on the port (0 takes a free one) and returns it.
    public static int Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() => { while (true) { var client = listener.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Serve(client)); } }) { IsBackground = true }.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    static void Serve(TcpClient client)
    {
        using (client)
        {
            var stream = client.GetStream();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var target = reader.ReadLine()?.Split(' ')[1] ?? "/";
            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
            var path = target.StartsWith("/") ? target : new Uri(target).AbsolutePath;
            var body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" ?>\n" + Answer(path).ToString(SaveOptions.DisableFormatting));
            var head = "HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
            stream.Write(Encoding.ASCII.GetBytes(head));
            stream.Write(body);
        }
    }

    public static XElement Answer(string path)
    {
        var parts = path.Split('/').Select(Uri.UnescapeDataString).ToArray();
        int q = Array.IndexOf(parts, "q");
        var place = q == 4 ? Find(parts.Skip(q + 1).ToArray()) : null;
        if (place != null && parts[3] == "conditions")
            return new XElement("response", new XElement("current_observation", Observation(place)));
        if (place != null && parts[3].StartsWith("forecast"))
            return new XElement("response", new XElement("forecast", new XElement("simpleforecast", new XElement("forecastdays",
                place.Days.Take(parts[3] == "forecast10day" ? 10 : 4).Select(ForecastDay)))));
        return new XElement("response", new XElement("error", new XElement("type", "querynotfound"),
            new XElement("description", "No cities match your search query")));
    }

    // [country/[state/]]city.xml; a city LAT,LON asks for the place nearest to those coordinates.
    static Place Find(string[] query)
    {
        string city = Regex.Replace(query[^1], @"\.xml$", ""), country = query.Length > 1 ? query[0] : "", state = query.Length > 2 ? query[1] : "";
        var coordinates = Regex.Match(city, @"^(-?\d+(?:\.\d+)?),(-?\d+(?:\.\d+)?)$");
        if (coordinates.Success)
        {
            double lat = double.Parse(coordinates.Groups[1].Value, Invariant), lon = double.Parse(coordinates.Groups[2].Value, Invariant);
            return Places.OrderBy(p => Math.Pow(p.Lat - lat, 2) + Math.Pow(p.Lon - lon, 2)).First();
        }
        return Places.FirstOrDefault(p => Same(p.Country, country) && (state == "" || Same(p.State, state)) && Same(p.City, city));
    }

    static bool Same(string name, string asked) => string.Equals(name, asked.Replace('_', ' '), StringComparison.OrdinalIgnoreCase);

    // A figure times a factor plus an offset, to one decimal; N/A and the like pass as they are.
    static string Convert(string value, double factor, double offset = 0) =>
        double.TryParse(value, NumberStyles.Float, Invariant, out var v) ? Math.Round(v * factor + offset, 1).ToString(Invariant) : value;

    static string Fahrenheit(string celsius) => Convert(celsius, 1.8, 32);
    static string Mph(string kph) => Convert(kph, 1 / 1.609);
    static string Inches(string mm) => Convert(mm, 1 / 25.4);

    static XElement[] Observation(Place place)
    {
        string V(string name) => place.Now[name];
        return new[]
        {
            new XElement("weather", V("weather")),
            new XElement("temp_f", Fahrenheit(V("temp_c"))),
            new XElement("temp_c", V("temp_c")),
            new XElement("relative_humidity", V("relative_humidity")),
            new XElement("wind_string", "From the " + V("wind_dir") + " at " + Mph(V("wind_kph")) + " MPH Gusting to " + Mph(V("wind_gust_kph")) + " MPH"),
            new XElement("wind_dir", V("wind_dir")),
            new XElement("wind_degrees", V("wind_degrees")),
            new XElement("wind_mph", Mph(V("wind_kph"))),
            new XElement("wind_gust_mph", Mph(V("wind_gust_kph"))),
            new XElement("wind_kph", V("wind_kph")),
            new XElement("wind_gust_kph", V("wind_gust_kph")),
            new XElement("pressure_mb", V("pressure_mb")),
            new XElement("pressure_in", Convert(V("pressure_mb"), 0.02953)),
            new XElement("pressure_trend", V("pressure_trend")),
            new XElement("dewpoint_f", Fahrenheit(V("dewpoint_c"))),
            new XElement("dewpoint_c", V("dewpoint_c")),
            new XElement("heat_index_f", Fahrenheit(V("heat_index_c"))),
            new XElement("heat_index_c", V("heat_index_c")),
            new XElement("windchill_f", Fahrenheit(V("windchill_c"))),
            new XElement("windchill_c", V("windchill_c")),
            new XElement("feelslike_c", V("feelslike_c")),
            new XElement("visibility_mi", Convert(V("visibility_km"), 1 / 1.609)),
            new XElement("visibility_km", V("visibility_km")),
            new XElement("image", new XElement("title", "Weather Underground")),
        };
    }

    // A day: conditions|high_c|low_c|rain_day_mm|rain_night_mm|snow_day_cm|snow_night_cm|maxwind_kph|maxwind_dir|avewind_kph|avewind_dir|avehumidity|maxhumidity|minhumidity
    static XElement ForecastDay(string day, int index)
    {
        var d = day.Split('|');
        var date = DateTime.Today.AddDays(index);
        string Sum(string a, string b) => (double.Parse(a, Invariant) + double.Parse(b, Invariant)).ToString(Invariant);
        XElement Rain(string name, string mm) => new XElement(name, new XElement("in", Inches(mm)), new XElement("mm", mm));
        XElement Snow(string name, string cm) => new XElement(name, new XElement("in", Convert(cm, 1 / 2.54)), new XElement("cm", cm));
        XElement Temperature(string name, string c) => new XElement(name, new XElement("fahrenheit", Fahrenheit(c)), new XElement("celsius", c));
        XElement Wind(string name, string kph, string dir) => new XElement(name, new XElement("mph", Mph(kph)), new XElement("kph", kph), new XElement("dir", dir));
        return new XElement("forecastday",
            new XElement("date", new XElement("day", date.Day), new XElement("month", date.Month), new XElement("year", date.Year)),
            Temperature("high", d[1]), Temperature("low", d[2]),
            new XElement("conditions", d[0]),
            Rain("qpf_allday", Sum(d[3], d[4])), Rain("qpf_day", d[3]), Rain("qpf_night", d[4]),
            Snow("snow_allday", Sum(d[5], d[6])), Snow("snow_day", d[5]), Snow("snow_night", d[6]),
            Wind("maxwind", d[7], d[8]), Wind("avewind", d[9], d[10]),
            new XElement("avehumidity", d[11]), new XElement("maxhumidity", d[12]), new XElement("minhumidity", d[13]));
    }
}
