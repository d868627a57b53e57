using UnityEngine;

/// <summary>
/// Menu button that saves the chosen control type, turns off its camera and hides the credit
/// blocking planes.
/// </summary>
public class ControlButton : MonoBehaviour {
	
	//the material for when pressed
	public Material pressed;
	//the material for when released
	public Material released;
	
	//store a reference to the camera control script
	public CameraControl cameraControl;
	
	//store the main camera
	public Camera myCamera;
	
	void OnMouseDown(){
		
		//change the material for when pressed
		GetComponent<Renderer>().material = pressed;
	}
	
	void OnMouseUp(){
		
		//change the material for when it is released
		GetComponent<Renderer>().material = released;
		
		//if the swype control button is selected, then turn swype control on
		if (name == "ControlSwype"){
			
			// The name of this object decides which control type is saved, so renaming it in the
			// scene disables the button.
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(true);
			myCamera.enabled = false;
			
			//go through each of the credit blockage planes that stop the player acceissing the credits when the screen is in the wrong position
			foreach (GameObject other in GameObject.FindGameObjectsWithTag("BlockingPlane")){
				// Every object tagged BlockingPlane must carry a CreditsPlane, otherwise
				// GetComponent returns null here.
				other.GetComponent<CreditsPlane>().HideDelayed(0.5f);
			}
					
		//if the button control is selected, then turn swype control off
		}else if (name == "ControlButton"){
			
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(false);
			myCamera.enabled = false;
			
			//go through each of the credit blockage planes that stop the player acceissing the credits when the screen is in the wrong position
			foreach (GameObject other in GameObject.FindGameObjectsWithTag("BlockingPlane")){
				other.GetComponent<CreditsPlane>().HideDelayed(0.5f);
			}
		}
	
    }
	
	//when the player swypes away
	void OnMouseExit(){
		
		//change the material to the released material
		GetComponent<Renderer>().material = released;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		//if the phone is being touched and the camera is on
		if (Input.touchCount > 0 && myCamera.enabled)
		{
			
			//create a ray used to determine if the user has swyped onto the object in the scene
			Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) {

				//if the current transform is the one that the user has selected
				if (hit.transform == transform){
					
					//if the phase of the touch began then do nothing
					if (Input.GetTouch(0).phase == TouchPhase.Began){
						
						//if the phase of the touch is ended
					}else if (Input.GetTouch(0).phase == TouchPhase.Ended){
					}
					
				//otherwise, then switch off the on mouse over event
				}else{
					// A touch that lands on another object resets this button to its released
					// material.
					OnMouseExit();
				}
			}
		}
	}	
}
