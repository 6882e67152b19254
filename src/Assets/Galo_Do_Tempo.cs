/*
 * Drives a weather scene. On start it rebuilds the country and city menus from PlayerPrefs, or
 * seeds a default country with two cities when none are saved. It then makes one blocking request
 * to check connectivity and fetches current conditions for the chosen place. changeColor maps
 * those conditions onto the scene: object yaw from wind degrees, a red-blue tint from temperature
 * and humidity, sky material, rain, light, terrain brightness and the on-screen texts. UI
 * callbacks change the shared country, state and city fields, save the menus back to PlayerPrefs
 * and query again. Start must run before Update or changeColor, because it creates MyApi and
 * conditions.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Galo_Do_Tempo : MonoBehaviour{
	/// <summary>
	/// Prefix put before the country name, or before the "Indisponivel" placeholder, in every
	/// country text.
	/// </summary>
	public string pais_string;
	/// <summary>
	/// Suffix added after the "C" in each temperature text.
	/// </summary>
	public string tempSymbol;
	public Transform Texto_Pais;
	public Transform Texto_Cidade;
	/// <summary>
	/// changeColor sets this color directly, so every renderer that shares this material changes
	/// with it.
	/// </summary>
	public Material TerrainMaterial;
	public AudioSource ClickSound;
	public Material Clouded;
	public Material PartialyClouded;
	public Material Clear;
	public ParticleSystem rain;
	public Light  light;
	public Transform Off_Line;
	public Transform NotFound;
	public Transform Interface_Canvas;
	public Transform Config_Menu;
	public Toggle Config_Button;
	public Toggle MostrarInfo;
	public InputField Pais;
	public InputField Estado;
	public Transform EstadoAll;
	public InputField Cidade;
	public Transform Background;
	public Transform Temperature;
	public Transform Humidity;
	public Transform WindDir;
	public Transform WindSpeed;
	public Transform Credits;
	public Transform CreditsText;
	public Transform Credits_Button;
	public bool Config;
	public bool Information;
	public bool tempInformation;
	public Transform cam;
	/// <summary>
	/// The defaults below are replaced in Start by PlayerPrefs.GetString, which gives an empty
	/// string when a key is missing.
	/// </summary>
	public string country = "Brazil";
	public string state = "RS";
	public string city = "Sao_Leopoldo";
	public Material[] Skies;
	public Texture2D myText;
	public Transform standardCityChoices;
	public Transform standardDestroyButton;
	/// <summary>
	/// Holds each city menu instantiated in this scene, one per country button; it is rebuilt empty
	/// in Start.
	/// </summary>
	public List<Transform> CityChoices;
	
	private List<string> mySearch = new List<string>();
	private WeatherAPI_Interface MyApi;
	private Conditions_Info conditions;
	
	public MultipleChoice Escolhas_Paises;
	public MultipleChoice Escolhas_Cidades;
	public MultipleChoice Escolhas_Estado;

	void Start () {

		// Written on every start. Starting_Scene uses this key to skip its intro, and
		// CloseConfigMenu's DeleteAll removes it until the next Start.
		PlayerPrefs.SetInt("StartedBefore", 1);
		CityChoices = new List<Transform>();

		country = PlayerPrefs.GetString("Country");
		state = PlayerPrefs.GetString("State");
		city = PlayerPrefs.GetString("City");

		


		// When the loop ends, NumPaises equals the number of saved countries. Each pass copies
		// Paises before testing its key, so with keys 0 and 1 saved it breaks at Paises 2 with
		// NumPaises 2.
		int  NumPaises = 0;
		int  Paises = 0;
		while(true ){
			NumPaises = Paises;
			// Countries sit under consecutive keys, the prefix plus an index from 0. The first gap
			// ends the scan, so later entries are never read.
			if(!PlayerPrefs.HasKey("Pa\u00C3\u00ADs"+Paises.ToString())) break;
			Transform MenuPais = Escolhas_Paises.AddButton(PlayerPrefs.GetString("Pa\u00C3\u00ADs"+Paises.ToString()));
			MenuPais.gameObject.SetActive(true);
			
			// The template is first parented to Config_Menu to copy its local position and scale.
			// SetParent keeps the world position, so after the move under the country button the
			// offset (27, -126) is set again explicitly.
			Transform CityChoice = Instantiate(standardCityChoices) as Transform;
			CityChoice.SetParent( Config_Menu );
			CityChoice.localPosition = standardCityChoices.localPosition;
			CityChoice.localScale = standardCityChoices.localScale;
			
			CityChoices.Add(CityChoice);
			
			
			// This makes the city menu child 1 of the country button, after its label; SetPais and
			// CloseConfigMenu read it by that index.
			CityChoice.SetParent( MenuPais );
			
			Vector3 Pos = CityChoice.localPosition;
			Pos.x = 27;
			Pos.y = -126;
			CityChoice.localPosition = Pos;

			Transform DestroyPais = Instantiate(standardDestroyButton) as Transform;
			DestroyPais.gameObject.SetActive(true);
			DestroyPais.SetParent(MenuPais);
			
			
			// The delete button sits at (356, -18) relative to the country button, the same offset
			// used for every city button below.
			Vector3 PosPais = DestroyPais.localPosition;
			PosPais.x = 356;
			PosPais.y = -18;
			DestroyPais.localPosition = PosPais;

			// Cities use the key prefix, the country index, ":Cidade" and a city index counted
			// from 0. For example, the second city of the first saved country is stored under
			// index 0 and city 1. The first missing index stops the inner loop.
			for( int Cidades = 0; ; Cidades++ ){
				if(! PlayerPrefs.HasKey("Pa\u00C3\u00ADs"+Paises +":Cidade" + Cidades))break;
				Transform MenuCidade = CityChoice.GetComponent<MultipleChoice>().AddButton(PlayerPrefs.GetString("Pa\u00C3\u00ADs"+Paises+":Cidade" 
				                                                                                                + Cidades));
				MenuCidade.gameObject.SetActive(true);
				
				Transform DestroyCity = Instantiate(standardDestroyButton) as Transform;
				DestroyCity.gameObject.SetActive(true);
				DestroyCity.SetParent(MenuCidade);

				Vector3 PosCidade = DestroyCity.localPosition;
				PosCidade.x = 356;
				PosCidade.y = -18;
				DestroyCity.localPosition = PosCidade;
			
			}
			Paises++;
		}

		Debug.Log(NumPaises);

		// Seeds a default when no country is saved or no selection was ever stored. Only one city
		// key is written here, while two city buttons are added; CloseConfigMenu later saves
		// whatever the menus hold.
		if(NumPaises < 1 || !PlayerPrefs.HasKey("Country")){
			PlayerPrefs.SetString("Pa\u00C3\u00ADs0", "Brasil");
			PlayerPrefs.SetString("Pa\u00C3\u00ADs0:Cidade0", "Sao Leopoldo");

			Transform BrazilChoice = Escolhas_Paises.AddButton("Brasil");
			BrazilChoice.gameObject.SetActive(true);
			
			Transform CityChoice = Instantiate(standardCityChoices) as Transform;
			CityChoice.SetParent( Config_Menu );
			CityChoice.localPosition = standardCityChoices.localPosition;
			CityChoice.localScale = standardCityChoices.localScale;
			
			CityChoices.Add(CityChoice);
			
			
			CityChoice.SetParent( BrazilChoice );
			
			Vector3 Pos = CityChoice.localPosition;
			Pos.x = 27;
			Pos.y = -126;
			CityChoice.localPosition = Pos;

			Transform DestroyBrazil = Instantiate(standardDestroyButton) as Transform;
			DestroyBrazil.gameObject.SetActive(true);
			DestroyBrazil.SetParent(BrazilChoice);
			
			
			Vector3 PosBrazil = DestroyBrazil.localPosition;
			PosBrazil.x = 356;
			PosBrazil.y = -18;
			DestroyBrazil.localPosition = PosBrazil;


			Escolhas_Paises.options[0].gameObject.SetActive(false);




		

			Transform SLChoices = CityChoice.GetComponent<MultipleChoice>().AddButton("Sao Leopoldo");
			SLChoices.gameObject.SetActive(true);
			
			Transform DestroySl = Instantiate(standardDestroyButton) as Transform;
			DestroySl.gameObject.SetActive(true);
			DestroySl.SetParent(SLChoices);
			
			
			Vector3 PosSl = DestroySl.localPosition;
			PosSl.x = 356;
			PosSl.y = -18;
			DestroySl.localPosition = PosSl;


			Transform POAChoices = CityChoice.GetComponent<MultipleChoice>().AddButton("Porto Alegre");
			POAChoices.gameObject.SetActive(true);
			
			Transform DestroyPOA = Instantiate(standardDestroyButton) as Transform;
			DestroyPOA.gameObject.SetActive(true);
			DestroyPOA.SetParent(POAChoices);
			
			
			Vector3 PosPOA = DestroyPOA.localPosition;
			PosPOA.x = 356;
			PosPOA.y = -18;
			DestroyPOA.localPosition = PosPOA;

			country = "Brasil";
			city = "Sao Leopoldo";
			
			}else{

			// Restores the saved selection. Child 1 of the returned country button is its city
			// menu, which is made visible before the saved city is selected inside it.
			Transform activeCountry = Escolhas_Paises.SetActive(country);
			activeCountry.GetChild(1).gameObject.SetActive(true);

			Transform activeCity = activeCountry.GetChild(1).GetComponent<MultipleChoice>().SetActive(city);

			Pais.text = country;
			Estado.text = state;
			Cidade.text = city;
		}


		// Connectivity probe for a fixed location. It polls isDone in a loop, so the frame stalls
		// until the request finishes. Any error shows the offline panel and hides the config and
		// credits buttons.
		WWW www = new WWW ("http://api.wunderground.com/api/YOUR_WUNDERGROUND_API_KEY/conditions/q/Brazil/Porto_Alegre.xml");
		while (!www.isDone) {	}

		
		if(www.error != null){
			Off_Line.gameObject.SetActive(true);
			Config_Button.gameObject.SetActive(false);
			Credits_Button.gameObject.SetActive(false);
		}

		// GetInt gives 0 for a missing key, so the information panels start enabled unless 1 or
		// another value was stored.
		if(PlayerPrefs.GetInt("Information") == 0){
			Information = true;
			tempInformation = true;
		}else{
			Information = false;
			tempInformation = false;
		}

		mySearch.Add("weather");
		mySearch.Add("temp_f");
		mySearch.Add("relative_humidity");
		mySearch.Add("image");
		mySearch.Add("wind_degrees");

		MyApi = new WeatherAPI_Interface("YOUR_WUNDERGROUND_API_KEY");

		// Only US locations send a state, and only then are the state field and its group shown.
		// The test reads the country input field here, while Update and CloseConfigMenu test the
		// country field.
		if(Pais.text == "US" || Pais.text == "United States"){
			Estado.gameObject.SetActive(true);
			EstadoAll.gameObject.SetActive(true);
			conditions = MyApi.GetConditions(country, state, city);

		}else{
			conditions = MyApi.GetConditions(country, "", city);
			Estado.gameObject.SetActive(false);
			EstadoAll.gameObject.SetActive(false);
		}

		changeColor();
	}
	

	/// <summary>
	/// GetKey stays true on every frame the key is held, so holding Return queries and redraws once
	/// per frame.
	/// </summary>
	void Update () {
		if(Input.GetKey(KeyCode.Return)){
			if(country == "US" || country == "United States")
				conditions = MyApi.GetConditions(country, state, city);
			else
				conditions = MyApi.GetConditions(country, "", city);

			changeColor();
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Applies the current conditions to texts, rotation, tint and environment. When the location
	/// is not found it shows placeholder texts and the not-found panel, but the rest still runs
	/// with the values conditions holds.
	/// </summary>
	void changeColor(){
		// The same text is written to the root Text and to every direct child Text, so all copies
		// stay matched.
		Texto_Pais.GetComponent<Text>().text = pais_string + country;
		foreach (Transform Texto in Texto_Pais){
			Texto.GetComponent<Text>().text = pais_string + country;
		}
		Texto_Cidade.GetComponent<Text>().text = "Cidade: " + city;
		foreach (Transform Texto in Texto_Cidade){
			Texto.GetComponent<Text>().text = "Cidade: " + city;
		}



		if(conditions.foundLocation == false){
			Texto_Pais.GetComponent<Text>().text = pais_string + "Indisponivel";
			foreach (Transform Texto in Texto_Pais){
				Texto.GetComponent<Text>().text = pais_string + "Indisponivel";
			}
			Texto_Cidade.GetComponent<Text>().text = "Cidade: Indisponivel";
			foreach (Transform Texto in Texto_Cidade){
				Texto.GetComponent<Text>().text = "Cidade: Indisponivel";
			}

			NotFound.gameObject.SetActive(true);
			Config_Button.gameObject.SetActive(false);
			Credits_Button.gameObject.SetActive(false);
		}


		// The object's yaw follows the wind direction in degrees.
		Vector3 angles = transform.eulerAngles;
		angles.y = conditions.Wind_Degrees;
		transform.eulerAngles = angles;
		
		// Humidity is centred on 50% and scaled by 1/100. A value of zero or less is treated as
		// missing and adds nothing.
		float standardized_Humidity = 0;
		if(conditions.Relative_Humidity>0)
			standardized_Humidity = (conditions.Relative_Humidity - 50.0f)/100.0f;
		
		float standardized_Temperature = (conditions.TemperatureF)/100.0f;
		
		// The coefficient is F/100 minus half the humidity term. For example, 77F and 70% give
		// 0.77 - 0.5*0.2 = 0.67, which is red 0.67 and blue 0.33. At 32F and 30% it is 0.32 + 0.1
		// = 0.42.
		float myOutputCoef = standardized_Temperature - standardized_Humidity *0.5f;
		// Renderer.materials makes per-renderer copies, so the tint affects only this object; the
		// renderer needs at least two materials.
		GetComponent<Renderer>().materials[1].color = new Color(myOutputCoef, 0, 1-myOutputCoef);
		
		// Weather strings must match exactly. Any text not listed, such as fog or snow, falls to
		// the last branch: cloudy sky and no rain.
		if(conditions.Weather == "Clear"){
			rain.emissionRate = 0;
			Background.GetComponent<MeshRenderer>().material = Clear;
			light.intensity = 0.6f;
			TerrainMaterial.color = new Color(0.95f,0.95f,0.95f);
		}else if(conditions.Weather == "Partly Cloudy" || conditions.Weather == "Scattered Clouds"){
			rain.emissionRate = 0;
			Background.GetComponent<MeshRenderer>().material = PartialyClouded;
			light.intensity = 0.45f;
			TerrainMaterial.color = new Color(0.8f,0.8f,0.8f);
		}else if(conditions.Weather == "Rain" || conditions.Weather == "Light Rain" || 
		         conditions.Weather == "Heavy Rain" || conditions.Weather == "Light Rain Showers"){
			rain.emissionRate = 30;
			Background.GetComponent<MeshRenderer>().material = Clouded;
			light.intensity = 0.35f;
			TerrainMaterial.color = new Color(0.6f,0.6f,0.6f);

		}else{
			rain.emissionRate = 0;
			Background.GetComponent<MeshRenderer>().material = Clouded;
			light.intensity = 0.35f;
			TerrainMaterial.color = new Color(0.6f,0.6f,0.6f);
		}


		// Each child of a panel gets the same text. Temperature is shown in Celsius even though
		// the tint uses Fahrenheit.
		int Filhos = Temperature.childCount;
		for(int i = 0; i < Filhos; ++i)
			Temperature.GetChild(i).GetComponent<Text>().text = conditions.TemperatureC + "C" +tempSymbol;
		
		Filhos = Humidity.childCount;
		// Humidity of zero or less is shown as "-", the same test used for the tint.
		for(int i = 0; i < Filhos; ++i)
			if(conditions.Relative_Humidity>0)
				Humidity.GetChild(i).GetComponent<Text>().text =  conditions.Relative_Humidity + "%" ;
			else
				Humidity.GetChild(i).GetComponent<Text>().text = "-" ;
		
		Filhos = WindDir.childCount;
		for(int i = 0; i < Filhos; ++i){
			// Only the four whole cardinal names are translated. Values such as "NNE" or
			// "Variable" are shown as received.
			string direcao = conditions.Wind_Direction;
			if(direcao == "North")
				direcao = "Norte";
			else if(direcao == "South")
				direcao = "Sul";
			else if(direcao == "West")
				direcao = "Oeste";
			else if(direcao == "East")
				direcao = "Leste";
			WindDir.GetChild(i).GetComponent<Text>().text = direcao ;
		}
		Filhos = WindSpeed.childCount;
		for(int i = 0; i < Filhos; ++i)
			WindSpeed.GetChild(i).GetComponent<Text>().text = conditions.Wind_Gust_kph + "kph";
	}


	public void ifUS(string x){
	}
	/// <summary>
	/// Selection callback for a country button. It reads the name from the label at child 0. It
	/// hides the city menu (child 1) of every other country. It gives the chosen button a new city
	/// menu and a delete button only if it has no children beyond its label.
	/// </summary>
	public void SetPais(Transform x){
		Debug.Log(x);
		country = x.GetChild(0).GetComponent<Text>().text;
		int Count = 0;
		// Loops from 1 to childCount-3, so the first child and the last two of AllOptions are
		// never treated as countries; CloseConfigMenu uses the same range.
		for(int i = 1; i < Escolhas_Paises.AllOptions.childCount-2; ++i){
			if(Escolhas_Paises.AllOptions.GetChild(i) != x){
				Escolhas_Paises.AllOptions.GetChild(i).GetChild(1).gameObject.SetActive(false);
			}else{
				if(Escolhas_Paises.AllOptions.GetChild(i).childCount <= 1){
				
					Transform CityChoice = Instantiate(standardCityChoices) as Transform;
					CityChoice.SetParent( Config_Menu );
					CityChoice.localPosition = standardCityChoices.localPosition;
					CityChoice.localScale = standardCityChoices.localScale;
					
					CityChoices.Add(CityChoice);
					
					
					CityChoice.SetParent( x.transform );
					
					Vector3 Pos = CityChoice.localPosition;
					Pos.x = 27;
					Pos.y = -126;
					CityChoice.localPosition = Pos;
					
					Transform DestroyCity = Instantiate(standardDestroyButton) as Transform;
					DestroyCity.gameObject.SetActive(true);
					DestroyCity.SetParent(x);
					
					Vector3 PosCity = Vector3.zero;
					PosCity.x = 156;
					PosCity.y = 0;
					DestroyCity.localPosition = PosCity;
				}
			}
			Count++;
		}
	}
	public void SetEstado(string x){
		state = x;
	}
	/// <summary>
	/// Stores the city named on the button's label. A delete button is added only once, while the
	/// button still has fewer than two children.
	/// </summary>
	public void SetCidade(Transform x){
		city = x.GetChild(0).GetComponent<Text>().text;
		if(x.childCount < 2){
			Transform DestroyCity = Instantiate(standardDestroyButton) as Transform;
			DestroyCity.gameObject.SetActive(true);
			DestroyCity.SetParent(x);
			
			Vector3 PosCity = Vector3.zero;
			PosCity.x = 156;
			PosCity.y = 0;
			DestroyCity.localPosition = PosCity;
		}
	}
	
	
	
	
	
	/// <summary>
	/// Persists the menus and the selection, closes the menu and queries again. DeleteAll also
	/// erases every other key, including the Information setting and StartedBefore, before the
	/// menus are written back.
	/// </summary>
	public void CloseConfigMenu(){


		int Paises = 0;
		PlayerPrefs.DeleteAll();
		
		// Countries and cities are renumbered from 0 as they are written, so the keys stay
		// consecutive as Start's scan needs. With children [h, A, B, t1, t2], A is saved as 0 and
		// B as 1.
		for(int i = 1; i < Escolhas_Paises.AllOptions.childCount-2; ++i){
			PlayerPrefs.SetString("Pa\u00C3\u00ADs"+Paises, Escolhas_Paises.AllOptions.GetChild(i).GetChild(0).GetComponent<Text>().text );
			Transform Child = Escolhas_Paises.AllOptions.GetChild(i).GetChild(1);
			int Cidades = 0;
			for(int j = 1; j < Child.GetComponent<MultipleChoice>().AllOptions.childCount-2; j++){
				PlayerPrefs.SetString("Pa\u00C3\u00ADs"+Paises +":Cidade"+Cidades, Child.GetComponent<MultipleChoice>().AllOptions.GetChild(j).GetChild(0).GetComponent<Text>().text);
				Cidades++;
			}
			Paises++;
		}

		PlayerPrefs.SetString("Country", country);
		PlayerPrefs.SetString("State", state);
		PlayerPrefs.SetString("City", city);

		// The same blocking connectivity probe as in Start, run each time the menu closes.
		WWW www = new WWW ("http://api.wunderground.com/api/YOUR_WUNDERGROUND_API_KEY/conditions/q/Brazil/sao_leopoldo.xml");
		while (!www.isDone) {	}
		
		
		if(www.error != null){
			Off_Line.gameObject.SetActive(true);
			Config_Button.gameObject.SetActive(false);
			Credits_Button.gameObject.SetActive(false);
		}

		ClickSound.Play();
		// Unity's bool conversion is false for a destroyed or unassigned object, so the re-query
		// is skipped then.
		if(Config_Menu){
			Config_Button.isOn = false;
			Config_Menu.gameObject.SetActive(false);
			if(country == "US" || country == "United States")
				conditions = MyApi.GetConditions(country, state, city);
			else
				conditions = MyApi.GetConditions(country, "", city);

			changeColor();
		}
	}
	/// <summary>
	/// The argument is ignored. The handler flips on whether the menu is active now, showing the
	/// menu and hiding the HUD, or the reverse.
	/// </summary>
	public void ConfigButton(bool click){
		ClickSound.Play();
		if(Config_Menu.gameObject.activeSelf){
			Config_Menu.gameObject.SetActive(false);
			Config_Button.gameObject.SetActive(true);
			Temperature.gameObject.SetActive(true);
			Humidity.gameObject.SetActive(true);
			WindDir.gameObject.SetActive(true);
			WindSpeed.gameObject.SetActive(true);
			Credits_Button.gameObject.SetActive(true);
			Texto_Pais.gameObject.SetActive(true);
			Texto_Cidade.gameObject.SetActive(true);

		}else{
			Config_Menu.gameObject.SetActive(true);
			Config_Button.gameObject.SetActive(false);
			Temperature.gameObject.SetActive(false);
			Humidity.gameObject.SetActive(false);
			WindDir.gameObject.SetActive(false);
			WindSpeed.gameObject.SetActive(false);
			Credits_Button.gameObject.SetActive(false);
			Texto_Pais.gameObject.SetActive(false);
			Texto_Cidade.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Closes the offline panel and brings back the two buttons that Start or CloseConfigMenu hid
	/// when the probe failed.
	/// </summary>
	public void OfflineClose(){
		Off_Line.gameObject.SetActive(false);
		Credits_Button.gameObject.SetActive(true);
		Config_Button.gameObject.SetActive(true);

		}
	/// <summary>
	/// Undoes what changeColor hides when the location is not found.
	/// </summary>
	public void NotFoundClose(){
		NotFound.gameObject.SetActive(false);
		Credits_Button.gameObject.SetActive(true);
		Config_Button.gameObject.SetActive(true);
		
	}

	
	
	/// <summary>
	/// The scroll position resets on both opening and closing. Opening also closes the config menu;
	/// the credits button itself stays visible both ways.
	/// </summary>
	public void CreditsButton(bool click){
		ClickSound.Play();
		if(Credits){
			CreditsText.GetComponent<Creditos_Move>().RestartPos();
			if(Credits.gameObject.activeSelf){
				Credits.gameObject.SetActive(false);
				Config_Button.gameObject.SetActive(true);
				Temperature.gameObject.SetActive(true);
				Humidity.gameObject.SetActive(true);
				WindDir.gameObject.SetActive(true);
				WindSpeed.gameObject.SetActive(true);
				Texto_Pais.gameObject.SetActive(true);
				Texto_Cidade.gameObject.SetActive(true);
			}else{
				Credits.gameObject.SetActive(true);
				Config_Menu.gameObject.SetActive(false);
				Config_Button.gameObject.SetActive(false);
				Temperature.gameObject.SetActive(false);
				Humidity.gameObject.SetActive(false);
				WindDir.gameObject.SetActive(false);
				WindSpeed.gameObject.SetActive(false);
				Texto_Pais.gameObject.SetActive(false);
				Texto_Cidade.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Draws the text four times with the bottom skin, offset by BorderSize left, right, up and
	/// down. The sequence is x-b, x+b, then back to x with y-b and y+b. It then draws the text once
	/// at its real position with the top skin. GUI.skin is left set to top, and the calls work only
	/// during OnGUI.
	/// </summary>
	private void DrawOutline(Rect position, string text, float BorderSize, GUISkin bot, GUISkin top)
	{
		//draw border
		GUI.skin = bot;
		Rect shadowPos = position;
		shadowPos.x -= BorderSize;
		GUI.Box(shadowPos, text);
		shadowPos.x += BorderSize * 2;
		GUI.Box(shadowPos, text);
		shadowPos.x -= BorderSize;
		shadowPos.y -= BorderSize;
		GUI.Box(shadowPos, text);
		shadowPos.y += BorderSize * 2;
		GUI.Box(shadowPos, text);
		
		GUI.skin = top;
		GUI.Box(position, text);
	}
	
	
	/// <summary>
	/// Each of the four panels flips on its own, so panels that are out of step stay out of step.
	/// </summary>
	public void MostrarInfomacao(bool x){
		ClickSound.Play();
		if(Temperature.gameObject.activeSelf){
			Temperature.gameObject.SetActive(false);
		}else{
			Temperature.gameObject.SetActive(true);
		}
		if(Humidity.gameObject.activeSelf){
			Humidity.gameObject.SetActive(false);
		}else{
			Humidity.gameObject.SetActive(true);
		}
		if(WindDir.gameObject.activeSelf){
			WindDir.gameObject.SetActive(false);
		}else{
			WindDir.gameObject.SetActive(true);
		}
		if(WindSpeed.gameObject.activeSelf){
			WindSpeed.gameObject.SetActive(false);
		}else{
			WindSpeed.gameObject.SetActive(true);
		}
		
	}
	
}
