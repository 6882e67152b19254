/*
 * Drives a collapsible option list whose entries are the children of AllOptions. Child 0 acts as a
 * template that is cloned for new entries, and each new entry is inserted just before the last two
 * children, so the newest one sits at childCount - 3. SetActive toggles between a collapsed view
 * that shows only the chosen entry and an expanded view with background, scrollbar, image and mask
 * turned on. AddButton() clones the template and shows the input field, and changeButtonText later
 * copies the typed text onto that newest entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class MultipleChoice : MonoBehaviour {

	public bool InputIsActive;
	//Boton para añadir nueva respuesta
	public string newButton_FistString;
	public InputField newButtonInput;

	public float ButtonWidth;
	public float ButtonHeight;
	public Color ButtonColor;

	public List<Transform>options = new List<Transform> ();
	public Transform AllOptions;
	public Transform Background;
	public Transform slide;

	public int nOptionsShown;
	public int OptionsHeight;

	public int topOption;
	private float prevValue = 5f;

	public Transform AddButtonField, SelectedOption;

	public bool Active = true;

	// Use this for initialization
	void Start () {
		// Fills options once from the children present at start; later entries are appended by the
		// AddButton overloads.
		for(int i = 0; i<AllOptions.childCount;i++){
			options.Add(AllOptions.GetChild(i));
		}
	}

	// Update is called once per frame
	void Update () {
		InputIsActive = newButtonInput.isFocused;
	}

	public void SetActiveButton(Transform selected){
		SetActive (selected);
	}

	public Transform AddButton(string Name){
		Transform nueva = Instantiate (AllOptions.GetChild (0));
		List<Transform>a = new List<Transform> ();

		// i is never incremented: each detach removes child 0, so the loop empties AllOptions into
		// a, in order.
		for (int i = 0; i < AllOptions.childCount;) {
			a.Add (AllOptions.GetChild (i));
			AllOptions.GetChild (i).SetParent (null);
		}

		for (int i = 0; i < a.Count; i++) {
			// Reattaching in order puts the clone before the second-to-last child, so [T,A,B,X,Y]
			// becomes [T,A,B,N,X,Y], leaving N at childCount - 3.
			if (i == a.Count - 2) {
				nueva.SetParent (AllOptions);
			}
			a [i].SetParent (AllOptions);
		}

		options.Add (nueva);

		nueva.GetComponent<RectTransform> ().localScale = AllOptions.GetChild (0).GetComponent<RectTransform> ().localScale;

		AllOptions.GetChild (AllOptions.childCount - 3).GetChild (0).GetComponent<Text> ().text = Name;
		AllOptions.GetChild (AllOptions.childCount - 3).name = Name;

		return nueva;
	}

	public void changeButtonText(){
		
		AllOptions.GetChild (AllOptions.childCount - 3).GetChild (0).GetComponent<Text> ().text = newButtonInput.text;
		AllOptions.GetChild (AllOptions.childCount - 3).name = newButtonInput.text;
	}

	//Añade una respuesta más
	public void AddButton(){
		// Hides the current second-to-last child and focuses the input so the player can type the
		// new entry's text.
		AllOptions.GetChild (AllOptions.childCount - 2).gameObject.SetActive (false);
		newButtonInput.gameObject.SetActive (true);
		newButtonInput.Select ();
		newButtonInput.ActivateInputField ();
		Transform nueva = Instantiate (AllOptions.GetChild (0));
		nueva.gameObject.SetActive (true);
		nueva.GetChild (0).GetComponent<Text> ().text = newButton_FistString;

		List<Transform>a = new List<Transform> ();

		for (int i = 0; i < AllOptions.childCount;) {
			a.Add (AllOptions.GetChild (i));
			AllOptions.GetChild (i).parent = null;
		}

		for (int i = 0; i < a.Count; i++) {
			if (i == a.Count - 2) {
				nueva.parent = AllOptions;
			}
			a [i].parent = AllOptions;
		}

		options.Add (nueva);

		nueva.GetComponent<RectTransform> ().localScale = AllOptions.GetChild (0).GetComponent<RectTransform> ().localScale;
	}

	public Transform SetActive(string name){
		Transform nueva = null;
		// The first option with a matching name is toggled; with no match, null is returned and
		// nothing changes.
		for (int i = 0; i < options.Count; i++) {
			if (options [i].name == name) {
				return SetActive (options [i]);
			}
		}
		return nueva;
	}

	public Transform SetActive(Transform selected){
		// Active true means expanded; selecting an entry collapses the list to it and sets the
		// scrollbar to value 1.
		if (Active) {
			newButtonInput.gameObject.SetActive (false);
			Active = false;
			Background.gameObject.SetActive (false);
			slide.GetComponent<Scrollbar> ().value = 1;
			slide.gameObject.SetActive (false);
			GetComponent<Image> ().enabled = false;
			GetComponent<Mask> ().enabled = false;
			selected.gameObject.SetActive (true);
			if (selected.childCount > 2) {
				selected.GetChild (1).gameObject.SetActive (true);
				selected.GetChild (2).gameObject.SetActive (false);
			} else if (selected.childCount == 2) {
				selected.GetChild (1).gameObject.SetActive (false);
			}

			for (int i = 0; i < AllOptions.childCount; i++) {
				if (AllOptions.GetChild (i) != selected) {
					AllOptions.GetChild (i).gameObject.SetActive (false);
				}
			}
		} else {
			Active = true;
			Background.gameObject.SetActive (true);
			slide.GetComponent<Scrollbar> ().value = 1;
			slide.gameObject.SetActive (true);
			if (selected.childCount > 2) {
				selected.GetChild (1).gameObject.SetActive (false);
				selected.GetChild (2).gameObject.SetActive (true);
			} else if (selected.childCount == 2) {
				selected.GetChild (1).gameObject.SetActive (true);
			}
			GetComponent<Image> ().enabled = true;
			GetComponent<Mask> ().enabled = true;
			
			// Shows children 1 to childCount - 2; the template at index 0 is hidden and the last
			// child is left as it is.
			for (int i = 1; i < AllOptions.childCount-1; i++) {
				AllOptions.GetChild (i).gameObject.SetActive (true);
			}
			AllOptions.GetChild (0).gameObject.SetActive (false);
			newButtonInput.gameObject.SetActive (false);
		}
		return selected;
	}
}
