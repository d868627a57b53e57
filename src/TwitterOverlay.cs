using UnityEngine;

public class TwitterOverlay : MonoBehaviour {
	public Camera myCamera;
	public Transform tweetButton;
	
	// Update is called once per frame
	void Update () {
		
		// Only reacts while the overlay camera is on, so touches made during play do nothing here.
		if (myCamera.enabled == true && Input.touchCount > 0)
		{
			Ray camRay = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit rayHit;
			
			if( Physics.Raycast(camRay.origin, camRay.direction * 100, out rayHit))
			{
				if(rayHit.transform == tweetButton)
				{
					//Actually want to check for the phase of the touch.  only want to do this once
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().ActualPostLevelBeatTwitter();
						this.Hide();
					}
				}
				else
				{
					// Lifting a finger over any other collider closes the overlay; touches that
					// hit nothing leave it open.
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						this.Hide();
					}
				}
			}
		}
	}
	public void Show() {
		//Turn this one on
		this.myCamera.enabled = true;


		//Shows all blocker planes
		foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) {
			plane.GetComponent<CreditsPlane>().Show();
		}
	}
	
	public void Hide() {
		//Turn this one off
		this.myCamera.enabled = false;

		//Hides all blocker planes after a short delay
		foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) {
			// The delay keeps the blocking planes up briefly after the overlay camera turns off.
			plane.GetComponent<CreditsPlane>().HideDelayed(0.5f);
		}
	}
}
