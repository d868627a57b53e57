/*
 * Toggles a fast/slow flag on click, swaps the material to match and passes the new flag to
 * SetSpeed on the Settings object. Reset returns the look and the flag to slow without calling
 * Settings.
 */
using UnityEngine;

public class SpeedButton : MonoBehaviour 
{
	public Camera myCamera;
	public Material slowMat;
	public Material fastMat;
	private bool fast = false;
	private Settings settings;

	// Use this for initialization
	void Start () 
	{
		settings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (myCamera.enabled == true && Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit))
				{
					if (hit.transform == transform)
					{
					}
				}
			}
		}
	}
	
	void OnMouseDown()
	{
		if (fast)
		{
			GetComponent<Renderer>().material = slowMat;
			fast = false;
		}
		else
		{
			GetComponent<Renderer>().material = fastMat;
			fast = true;
		}
		
		settings.SetSpeed(fast);
	}

	/// <summary>
	/// Settings keeps whatever speed it was last given; only this button's material and flag
	/// change.
	/// </summary>
	public void Reset()
	{
		GetComponent<Renderer>().material = slowMat;
		fast = false;
	}
}
