using UnityEngine;

public class Starting_Scene : MonoBehaviour {
	public Transform DalraTra;
	public Transform Institutos;
	private float timer;

	// Use this for initialization
	void Start () {
		// The weather scene's Start sets this flag, so later launches skip the intro.
		if(PlayerPrefs.HasKey("StartedBefore")){
			Application.LoadLevel(1);
		}
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Logos swap after 3 seconds; scene 1 loads after 6.
		if(timer > 3){
			DalraTra.gameObject.SetActive(false);
			Institutos.gameObject.SetActive(true);
		}
		if(timer > 6){
			Application.LoadLevel(1);
		}

	}
}
