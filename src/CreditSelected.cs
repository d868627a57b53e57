using UnityEngine;

/// <summary>
/// One credit pack option; selecting it deselects the others and shows the buy button for this
/// pack.
/// </summary>
public class CreditSelected : MonoBehaviour {
	
	
	//the id of this credits option
	public int creditID;
	
	//the buy button
	public GameObject buyButton;
	
	//the default camera
	public CameraControl camera;
	
	//the material for when it is pressed
	public Material pressed;
	
	//the material for when it is released
	public Material released;
	
	//the other credit options
	public GameObject[] others;

	//the text plane that will contain the text
	public GameObject textPlane;
	
	//description credit
	public Material textDescription;
	
	void Update(){
		
		//if the phone is being touched
		if (Input.touchCount > 0){
			
			Ray ray;
			//find the current camera being used
			if (camera.GetCurrentCamera() != null){
				
				// Rays come from the active camera of CameraControl, falling back to the main
				// camera when none is returned.
				ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);

			}else{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);	
			}
			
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
	
	//when the awtype is released, then select the credits option
	void OnMouseUp () {
		
		//deselct all others
		for (int i = 0; i < others.Length; i ++){
			// Each object in others must carry a CreditSelected component.
			others[i].GetComponent<CreditSelected>().DeSelect();
		}
		
		//change the material to the pressed material
		GetComponent<Renderer>().material = pressed;
		
		//set the credit to the buy button and move it too vfisible
		buyButton.GetComponent<BuyCreditsButton>().SelectCredits(creditID);	
		// The buy button is sent the credit ID first, then moved into view.
		buyButton.GetComponent<CreditsPlane>().Show();

		//change the textplaen to move and have this material
		textPlane.GetComponent<Renderer>().material = textDescription;
	}
	
	//deselect the credits
	public void DeSelect(){
		GetComponent<Renderer>().material = released;
	}
}
