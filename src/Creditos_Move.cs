/*
 * Scrolls a credits panel upward in a loop when it is taller than the screen height left beside
 * blackStamp, and otherwise places it just below that stamp.
 */
using UnityEngine;

public class Creditos_Move : MonoBehaviour 
{
	public RectTransform pos;
	bool creditsFit = false;
	public RectTransform blackStamp;

	public float start = -181;
	public float end = 930;

	// Use this for initialization
	void Start () 
	{
		pos = this.GetComponent<RectTransform>();

		// Example: a 1080 screen minus a 200 stamp leaves 880, so an 850-high panel fits and never
		// moves.
		if (Screen.height - blackStamp.sizeDelta.y > pos.sizeDelta.y) creditsFit = true;
		
		if (!creditsFit) 
		{
			start = 0;
			end = pos.sizeDelta.y;

			Vector3 Aux = pos.position;
			Vector3 var = pos.position;
			
			pos.position = new Vector3(var.x, 0, var.z);
		}
		else pos.anchoredPosition = new Vector2(pos.anchoredPosition.x, -blackStamp.sizeDelta.y);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!creditsFit)
		{
			Vector2 Aux = pos.anchoredPosition;
			
			Aux.y += Time.deltaTime * 25;
			
			// At 25 units per second the panel wraps back to start once y passes end.
			if (Aux.y > end) Aux.y = start;
			
			pos.anchoredPosition = Aux;
		}
	}

	public void RestartPos()
	{
		if (!creditsFit) 
		{
			if (pos == null) pos = this.GetComponent<RectTransform>();

			Vector3 Aux = pos.position;

			Aux.y = start;

			pos.position = Aux;
		}
	}
}
