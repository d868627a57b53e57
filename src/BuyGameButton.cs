/*
 * Swaps the button between pressed and released materials from mouse events and first-touch
 * raycasts. Release calls BuyGame on the DatabaseAccess object, disables the camera, and hides
 * every BlockingPlane after half a second. Touches only restore the released look, when they end
 * on the button or hit another object.
 */
using UnityEngine;

public class BuyGameButton : MonoBehaviour 
{
	public Camera myCamera;
	public Material pressed;
	public Material released;
	
	void Update()
	{
		if(Input.touchCount > 0 && myCamera.enabled == true)
		{
			Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if(Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				if (hit.transform == transform )
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began )
					{
					}
					else if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						OnMouseExit();
					}
				}
				else{OnMouseExit();}
			}
		}
	}
	
	void OnMouseDown()
    {
        GetComponent<Renderer>().material = pressed;
    }

    void OnMouseUp()
    {
    	GetComponent<Renderer>().material = released;
    	GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().BuyGame();
    	
    	// Disabling the camera also stops Update's touch handling, which checks this flag.
    	myCamera.enabled = false;
    	foreach (GameObject BlockingPlane in GameObject.FindGameObjectsWithTag("BlockingPlane"))
    	{
    		BlockingPlane.GetComponent<CreditsPlane>().HideDelayed(0.5f);
    	}
    }

    void OnMouseExit()
    {
        GetComponent<Renderer>().material = released;
    }
}
