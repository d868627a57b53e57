/*
 * Shows the player's credit count as a row of digit objects parented to this transform, each
 * textured with a material from numbers. Update first waits for the camera that matches its mode
 * (post-game, pre-game or the default) to exist in the scene. Once it exists and is enabled,
 * Update copies credits and experience from DatabaseUsage every frame. It rebuilds the digits only
 * when either value has changed since the last build.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreditsAndExperience : MonoBehaviour {

	public Material[] numbers;
	public GameObject numberObject;
	public bool inPostGame = false;
	public bool inPreGame = false;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	public Camera storeCamera;
	private int credits;
	private int experience;
	/// <summary>
	/// -1 differs from any non-negative count, so the first frame with the camera enabled always
	/// builds the digits.
	/// </summary>
	private int lastCredits = -1;
	private int lastExperience = -1;

	// Use this for initialization
	void Start () 
	{
		myNumbers = new List<GameObject>();
		
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		credits = Database.credits;
		experience = Database.experience;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (storeCamera == null)
		{
			if (inPostGame)
			{
				if (GameObject.Find("PostGameCamera") != null)
				{
					storeCamera = GameObject.Find("PostGameCamera").GetComponent<Camera>();
				}
			}
			else if (inPreGame)
			{
				if (GameObject.Find("PreGameCamera") != null)
				{
					storeCamera = GameObject.Find("PreGameCamera").GetComponent<Camera>();
				}
			}
			else
			{
				if (GameObject.Find("KittyCamera") != null)
				{
					storeCamera = GameObject.Find("KittyCamera").GetComponent<Camera>();
				}
			}
			// Finding the camera and drawing happen on separate frames, so nothing is drawn on the
			// frame the camera is found.
			return;
		}
		if (storeCamera.enabled)
		{
			credits = Database.credits;
			experience = Database.experience;
			
			if (lastCredits != credits || lastExperience != experience)
			{
				UpdateCredits();
			}
		}
	}
	
	public void UpdateCredits()
	{
		ClearList();
		
		lastCredits = credits;
		lastExperience = experience;
		
		List<int> creditNumbers = new List<int>();
		List<int> experienceNumbers = new List<int>();
		
		int tempC = credits;
		int tempX = experience;
		// Digits come out least significant first, so 305 gives [5, 0, 3]. A count of 0 produces
		// no digits, which is why a single 0 is added below.
		while (tempC != 0)
		{
			creditNumbers.Add(tempC % 10);
			tempC = tempC / 10;
		}
		
		while (tempX != 0)
		{
			experienceNumbers.Add(tempX % 10);
			tempX = tempX / 10;
		}
		
		if (creditNumbers.Count == 0)
		{
			creditNumbers.Add(0);
		}
		
		if (experienceNumbers.Count == 0)
		{
			experienceNumbers.Add(0);
		}
		
		
		for (int i = 0; i < creditNumbers.Count; i++)
		{
			GameObject newNumber = Instantiate(numberObject);
			newNumber.transform.parent = transform;
			
			if (inPreGame)
			{
				// Digit i is placed i steps to the left (0.4 pre-game, 0.6 otherwise). With the
				// digits in least-significant-first order, the ones digit sits rightmost: 305 puts
				// 5 at x=0, 0 at -0.6 and 3 at -1.2.
				newNumber.transform.localPosition = new Vector3(0f, -0.92f, 0) - new Vector3(0.4f, 0, 0) * i;
				newNumber.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			}
			else
			{
				newNumber.transform.localPosition = new Vector3(0f, -1.25f, 0) - new Vector3(0.6f, 0, 0) * i;
				newNumber.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			}
			// The digit value indexes numbers directly, so the array needs materials for 0 through
			// 9.
			newNumber.GetComponent<Renderer>().material = numbers[creditNumbers[i]];
			myNumbers.Add(newNumber);
		}
	}

	private void ClearList()
	{
		// Destroys every digit object made by the previous UpdateCredits so that redraws don't
		// stack on top of each other.
		while (myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
