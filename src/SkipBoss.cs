/*
 * A clickable scene object that sets its material from mouse events and, on release while active,
 * picks the map for the current boss scene and switches the camera to level select. Touch input
 * over the same camera only restores the released material. Check shows or hides it by scene.
 */
using UnityEngine;

public class SkipBoss : MonoBehaviour {
	public Camera myCamera;

	public Material pressed;
	public Material released;
	public Material hover;

	public MapSelect dojoMap;
	public MapSelect caveMap;
	public CameraControl cameraControl;

	/// <summary>
	/// Starts true, so clicks work before Check is first called.
	/// </summary>
	private bool working = true;

	void OnMouseUp ()
	{
		if (released != null)
		{
			this.GetComponent<Renderer>().material = released;
		}
		Debug.Log ("Up");

		if(working){
			if (Application.loadedLevelName == "Boss1Scene"){
				dojoMap.PickThisMap();
					}
					else if (Application.loadedLevelName == "Boss2Scene"){
				caveMap.PickThisMap();
					}
			// Runs whenever working is true, even if no map was picked.
			cameraControl.Select ("LevelSelect");
				}
	}

	void OnMouseDown ()
	{
		Debug.Log ("Down");
		if (pressed != null)
		{
			this.GetComponent<Renderer>().material = pressed;
		}
	}
	
	void OnMouseExit ()
	{
		if (released != null)
		{
			this.GetComponent<Renderer>().material = released;
		}
	}
	
	void OnMouseOver ()
	{
		if (hover != null)
		{
			this.GetComponent<Renderer>().material = hover;
		}
	}

	void Update()
	{
		if (Input.touchCount > 0 && myCamera.enabled)
		{
			Ray ray = myCamera.ScreenPointToRay (Input.GetTouch(0).position);
			RaycastHit hit;
			// Scaling the direction does not limit range; with no distance argument the ray is
			// unbounded.
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) 
			{
				if(hit.transform == transform)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
					}
					else  if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						OnMouseExit ();
					}
				}
				else
				{
					OnMouseExit();
				}
			}
		}
	}

	public void Check(){
		// Hiding the renderer does not stop mouse events; clearing working stops the map pick and
		// camera switch.
		if (Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene"){
			this.GetComponent<Renderer>().enabled = true;
			working = true;
		}else{
			this.GetComponent<Renderer>().enabled = false;
			working = false;}
	}
}
