using UnityEngine;

/// <summary>
/// One of a pair of toggles; only the toggle matching the saved control type is visible.
/// </summary>
public class ControlTypeSwitch : MonoBehaviour {
	
	//store the camera
	public Camera myCamera;
	
	//a reference to the swytch gameobject
	public GameObject other;
	
	//there are two types of swytch
	public enum SwitchType
	{
		Swype = 0,
		Button = 1
	}
	
	//a variable to store the switch type
	public SwitchType type;
	
	//store a reference to the database
	DatabaseUsage database;
	
	// Use this for initialization
	void Start () {
		
		//get the reference to the DatabaseUsage
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		//if the swype control is on, then make the button one disappear
		if (database.GetSwypeControl()){
			// Hides whichever toggle does not match the stored setting, so the pair starts with
			// exactly one shown.
			if (type == SwitchType.Button){
				GetComponent<Renderer>().enabled = false;
			}
		}else if (type == SwitchType.Swype){
			GetComponent<Renderer>().enabled = false;
		}
	}
	
	void OnMouseUp(){
		
		// Pressing swaps visibility with the other toggle and saves the setting that the now
		// visible toggle stands for.
		if (GetComponent<Renderer>().enabled){
			GetComponent<Renderer>().enabled = false;
			other.GetComponent<Renderer>().enabled = true;
			if (type == SwitchType.Swype){
				database.SetSwypeControl(false);	
			}else{
				database.SetSwypeControl(true);	
			}
		}else{
			GetComponent<Renderer>().enabled = true;
			other.GetComponent<Renderer>().enabled = false;
			if (type == SwitchType.Swype){
				database.SetSwypeControl(true);	
			}else{
				database.SetSwypeControl(false);	
			}
		}
		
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
					
					//if the phase of the touch is ended then do nothing
					if (Input.GetTouch(0).phase == TouchPhase.Ended){
						
					}
					
				}
				
			}
		}
	}
	
	
}
