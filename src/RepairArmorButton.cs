using UnityEngine;

/// <summary>
/// Button that repairs armour on release and hides once armour is full.
/// </summary>
public class RepairArmorButton : MonoBehaviour {
	public Material normal,pressed;
	public CameraControl cameraControl;
	public Camera myCamera;
	Settings settings;
	DatabaseUsage database;
	void Start() {

		settings = GameObject.Find("Settings").GetComponent<Settings>();
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	void OnMouseDown()
	{
		GetComponent<Renderer>().material = pressed;
	}
	void OnMouseUpAsButton()
	{
		// Repair runs on a release over the button, not on press, so pressing and dragging off does
		// not repair.
		settings.RepairArmor ();
		GetComponent<Renderer>().material = normal;
	}
	
	void OnMouseExit()
	{
		GetComponent<Renderer>().material = normal;
	}

	void Update(){
		if (myCamera.enabled) {
			// Hidden at full armour; shown only if armour is owned.
			if(settings.GetArmor() >= database.GetMaxArmor()){
				GetComponent<Renderer>().enabled = false;
			}else if(database.IOwnArmor()){
				GetComponent<Renderer>().enabled = true;
			}
		}
		// Touch screens do not always send mouse exit, so the pressed look is reset here when the
		// touch ends or leaves the button.
		if( Input.touchCount > 0 ) {
			//Find if there is something on the screen at a touch.
			Ray ray ; 
			
			if ( cameraControl.GetCurrentCamera() != null) {         
				ray = cameraControl.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			}else{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			}
			
			RaycastHit hit;
			if (Physics.Raycast (ray.origin, ray.direction * 10, out hit)) {
				if(hit.transform == transform){
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						OnMouseExit();
					}
				}else{
					OnMouseExit();
				}
			}else{
				OnMouseExit();
			}
		}
	}
}
