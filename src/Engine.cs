/*
 * Defines plain data holders for current conditions (Conditions_Info) and daily forecasts
 * (DayCondtions_Info). It also has an example component that queries WeatherAPI_Interface and maps
 * the result to yaw, tint and skybox. Input comes from the Return key or from an immediate-mode
 * form drawn in OnGUI.
 */
using UnityEngine;
using System.Collections.Generic;

public class Conditions_Info{
	
	/// <summary>
	/// Galo_Do_Tempo shows placeholder texts and the not-found panel when this is false.
	/// </summary>
	public bool foundLocation;
	public string Weather;
	public float TemperatureF;
	public float TemperatureC;
	/// <summary>
	/// Whole percent; Galo_Do_Tempo treats zero or less as missing.
	/// </summary>
	public int Relative_Humidity;
	public string Wind;
	public string Wind_Direction;
	public int Wind_Degrees;
	public float Wind_mph;
	public float Wind_Gust_mph;
	public float Wind_kph;
	public float Wind_Gust_kph;
	public float pressure_MB;
	public float pressure_IN;
	public float pressure_Trend;
	public float DewpointF;
	public float DewpointC;
	public float Heat_IndexF;
	public float Heat_IndexC;
	public float Wind_ChillF;
	public float Wind_ChillC;
	public float Feels_LikeF;
	public float Feels_LikeC;
	public float VisibilityMI;
	public float VisibilityKM;
	
}

public class DayCondtions_Info{
	
	public int Day;
	public int Month;
	public int Year;
	public string conditions;
	public float HighCelsius;
	public float LowCelsius;
	public float LowFahrenheit;
	public float HighFahrenheit;
	public float qpf_AllDay_in;
	public float qpf_AllDay_mm;
	public float qpf_Day_in;
	public float qpf_Day_mm;
	public float qpf_Night_in;
	public float qpf_Night_mm;
	public float snow_AllDay_in;
	public float snow_AllDay_mm;
	public float snow_Day_in;
	public float snow_Day_mm;
	public float snow_Night_in;
	public float snow_Night_mm;
	public float maxWind_mph;
	public float maxWind_kph;
	public string maxWind_direction;
	public float avgWind_mph;
	public float avgWind_kph;
	public string avgWind_direction;
	public float min_humidity;
	public float avg_humidity;
	public float max_humidity;
	
	/// <summary>
	/// Sets only the date; every other field keeps its default of 0 or null until filled in.
	/// </summary>
	public DayCondtions_Info(int day, int month, int year){
		Day = day;
		Month = month;
		Year = year;
	}
}

public class Example_UsingInterface : MonoBehaviour {
	public Transform cam;
	public Material[] box;
	public Texture2D myText;

	
	public string country = "Brazil";
	public string state = "RS";
	public string city = "Sao_Leopoldo";
	
	private List<string> mySearch = new List<string>();
	private WeatherAPI_Interface MyApi;
	private Conditions_Info conditions;
	
	void Start () {
		mySearch.Add("weather");
		mySearch.Add("temp_f");
		mySearch.Add("relative_humidity");
		mySearch.Add("image");

		MyApi = new WeatherAPI_Interface("YOUR_WUNDERGROUND_API_KEY");
		
		// The first query passes the field-name list instead of a location; later queries use
		// country, state and city.
		conditions = MyApi.GetConditions(mySearch);

		changeColor();
	}
	
	void Update () {
		if(Input.GetKey(KeyCode.Return)){
			conditions = MyApi.GetConditions(country, state, city);
			changeColor();
		}
	}
	
	void changeColor(){
		Vector3 angles = transform.eulerAngles;
		angles.y = conditions.Wind_Degrees;
		transform.eulerAngles = angles;

		// There is no missing-value guard here. A humidity of 0 gives -0.5, which raises the
		// coefficient by 0.25.
		float standardized_Humidity = (conditions.Relative_Humidity - 50.0f)/100.0f;

		float standardized_Temperature = (conditions.TemperatureF)/100.0f;
		
		float myOutputCoef = standardized_Temperature - standardized_Humidity *0.5f;
		// Needs at least two materials on the renderer; index 1 gets the tint.
		GetComponent<Renderer>().materials[1].color = new Color(myOutputCoef, 0, 1-myOutputCoef);

		Debug.LogWarning(conditions.Weather);
		// box needs two entries: index 0 for clear weather and index 1 for everything else.
		if(conditions.Weather == "Clear"){
			cam.GetComponent<Skybox>().material = box[0];
		}else{
			cam.GetComponent<Skybox>().material = box[1];
		}

	}
	//GUI must be created through this function
	void OnGUI () {
		GUI.Label(new Rect(Screen.width - 50, Screen.height - 50, 50, 50), myText);
		
		GUI.Label(new Rect(10, 10, 50, 50), "Pais:");
		// Each field is capped at 25 characters. State is cleared unless the country is exactly
		// "US".
		country = GUI.TextField(new Rect(60, 10, 200, 20), country, 25);
		if(country == "US"){
			GUI.Label(new Rect(10, 40, 50, 30), "State:");
			state = GUI.TextField(new Rect(60, 40, 200, 20), state, 25);
		}else{
			state = string.Empty;	
		}
		GUI.Label(new Rect(10, 70, 50, 30), "Cidade:");
		city = GUI.TextField(new Rect(60, 70, 200, 20), city, 25);
		// GUI.Button returns true only on the click, so each press queries once.
		if(GUI.Button(new Rect(10, 130, 50, 30), "Go")){
			conditions = MyApi.GetConditions(country, state, city);
			changeColor();
		}
	}
}
