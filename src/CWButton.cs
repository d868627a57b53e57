using UnityEngine;

public class CWButton : MonoBehaviour 
{
	public Camera myCamera;
	public Material released;
	public Material pressed;
	
	// Update is called once per frame
	void Update () 
	{
		// Touch input is ignored while this button's camera is disabled.
		if(Input.touchCount > 0 && myCamera.enabled == true)
		{
			Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if(Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				if (hit.transform == transform )
				{
					// Both touch phases on the button are ignored.
					if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
					}
					else if(Input.GetTouch(0).phase == TouchPhase.Began )
					{
					}
				}
				else{OnMouseExit();}
			}
		}
	}
	
	void OnMouseUpAsButton()
	{
		GetComponent<Renderer>().material = released;
		
		// The beta page opens only on a release over the button, after the released look is
		// restored.
		Application.OpenURL("http://game-beta.example/beta/");
	}
	
	void OnMouseDown()
	{
	    GetComponent<Renderer>().material = pressed;
	}
	
	void OnMouseExit()
	{
	    GetComponent<Renderer>().material = released;
	}
}
