using UnityEngine;
using System.Collections.Generic;

public class ButtonController : MonoBehaviour {

	List<GameObject> myButtons;

	// Use this for initialization
	void Start () {

		myButtons = new List<GameObject>();

		// Get my current buttons and add them to the list
		foreach( Buttons button in transform.parent.GetComponentsInChildren( typeof( Buttons ) ) ) {
			myButtons.Add(button.gameObject);
		}
	}
	
	public void EnableButtons() {
		for(int i = 0; i < myButtons.Count; i++) {
			myButtons[i].GetComponent<Buttons>().enabled = true;
		}
	}

	public void DisableButtons() {
		for(int i = 0; i < myButtons.Count; i++) {
			myButtons[i].GetComponent<Buttons>().enabled = false;
		}
	}
}
