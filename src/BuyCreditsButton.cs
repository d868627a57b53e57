/*
 * Stores the credit option chosen through SelectCredits and, when this object is clicked, asks the
 * DatabaseUsage on the DatabaseAccess object to buy that option.
 */
using UnityEngine;

public class BuyCreditsButton : MonoBehaviour {

	public CameraControl camera;
	private DatabaseUsage database;
	/// <summary>
	/// Defaults to 0 until SelectCredits is called, so a click before any selection passes 0 to
	/// BuyCredits.
	/// </summary>
	private int currentSelection;

	// Use this for initialization
	void Start () 
	{
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount > 0)
		{
			Ray ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				if (hit.transform == transform)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
					}
				}
			}
		}
	}
	
	public void SelectCredits(int id)
	{
		currentSelection = id;
	}
	
	void OnMouseDown()
	{
		database.BuyCredits(currentSelection);
	}
}
