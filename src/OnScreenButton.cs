/*
 * Maps a click on this button to one of the player's four directional press calls and swaps its
 * material between pressed and released. Start caches the component found by the Player tag, so it
 * must run before any press reaches the player.
 */
using UnityEngine;

public class OnScreenButton : MonoBehaviour {

	public enum ButtonType {Left, Right, Up, Down};
	public ButtonType buttonType;

	public Camera myCamera;

	public Material pressed;
	public Material released;

	private CharacterClass player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharacterClass> ();
		if(GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetSwypeControl()){
			// When GetSwypeControl returns true, the parent's camera is disabled.
			transform.parent.GetComponent<Camera>().enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(myCamera.enabled && Input.touchCount>0){

			Ray myRay=myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit myHit;

			if (Physics.Raycast (myRay.origin, (myRay.direction * 10),out myHit)) {

				if (myHit.transform == this.transform) {
					if (Input.GetTouch (0).phase == TouchPhase.Began && GetComponent<Renderer> ().material != pressed) {
					} else if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
					}
				}
					
			} else {
			}

		}

	}
	
	void OnMouseDown(){

		// Without a pressed material the swap is skipped, but the press still reaches the player.
		if (pressed != null) {
			GetComponent<Renderer> ().material = pressed;
		}

		if (buttonType == ButtonType.Up) {
			player.PressUp ();
		}

		if (buttonType == ButtonType.Down) {
			player.PressDown ();
		}

		if (buttonType == ButtonType.Left) {
			player.PressLeft ();
		}

		if (buttonType == ButtonType.Right) {
			player.PressRight ();
		}


	}
		
	void OnMouseUp(){
		// Only the look is restored on release; no release call reaches the player.
		if (released != null) {
			GetComponent<Renderer> ().material = released;
		}
	}


}
