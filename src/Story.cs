/*
 * Shows a sequence of story images on this object's renderer, with one material array chosen by
 * ID. Show selects the array, displays its first image, enables the story camera and shows every
 * plane tagged "BlockingPlane". Each click advances one image. Past the last image, Hide turns the
 * camera off and hides the blocking planes after half a second.
 */
using UnityEngine;

public class Story : MonoBehaviour
{
	
	//LIST OF STORY MATERIALS
	public Material[] world1Story;
	
	public Material[] world2Story;
	
	public Material[] world3Story;
	
	public Material[] world4Story;
	
	public Material[] world5Story;
	
	public Material[] endgame;
	
	//CAMERA TO DISPLAY WHEN SHOWING THE BOX
	public Camera myCamera;
	
	//TOOGLES ON AND OFF
	private bool isShowing;
	
	//WHICH IMAGE IS DISPLAYING
	private int count;
	
	/// <summary>
	/// 0 to 4 pick world1Story to world5Story, and 5 picks endgame. Any other value changes no
	/// material but still increments count.
	/// </summary>
	private int ID;
	
	// Update is called once per frame
	void Update ()
	{
		if (isShowing)
		{
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Ended)
				{
				}
			}
		}
	}
	
	void OnMouseDown()
	{
		// This runs whether or not isShowing is set. Once count is past the end, each click calls
		// Hide again until Show resets count.
		NextPic();
	}
	
	void NextPic()
	{
		// For example, with a three-image array, Show displays image 0. The next two clicks
		// display images 1 and 2, and the third click finds count 3 and hides.
		if (ID == 0)
		{
			if (count >= world1Story.Length)
			{
				Hide();	
				return;
			}
			
			GetComponent<Renderer>().material = world1Story[count];
		}
		else if (ID == 1)
		{
			if (count >= world2Story.Length)
			{
				Hide();
				return;	
			}
			
			GetComponent<Renderer>().material = world2Story[count];
		}
		else if (ID == 2)
		{
			if (count >= world3Story.Length)
			{
				Hide();	
				return;
			}
			
			GetComponent<Renderer>().material = world3Story[count];
		}
		else if (ID == 3)
		{
			if (count >= world4Story.Length)
			{
				Hide();	
				return;
			}
			
			GetComponent<Renderer>().material = world4Story[count];
		}
		else if (ID == 4)
		{
			if (count >= world5Story.Length)
			{
				Hide();	
				return;
			}
			
			GetComponent<Renderer>().material = world5Story[count];
		}
		else if (ID == 5)
		{
			if (count >= endgame.Length)
			{
				Hide();	
				return;
			}
			
			GetComponent<Renderer>().material = endgame[count];
		}
		
		// count always points at the next image to show, so it is left unchanged when the sequence
		// ends.
		count ++;
	}
	
	public void Show(int newID)
	{
		ID = newID;
		
		count = 0;
		// When the array is empty, NextPic calls Hide and count stays 0: nothing is shown.
		NextPic();
		if (count == 0)
		{
			return;
		}
		
		isShowing = true;
		myCamera.enabled = true;
		
		// Blocking planes are shown while the story is up and hidden after a delay when it closes.
		GameObject[] blockingPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
		
		foreach(GameObject plane in blockingPlanes)
		{
			plane.GetComponent<CreditsPlane>().Show();
		}
	}
	
	void Hide()
	{
		isShowing = false;
		myCamera.enabled = false;
		
		GameObject[] blockingPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
		
		foreach(GameObject plane in blockingPlanes)
		{
			plane.GetComponent<CreditsPlane>().HideDelayed(.5f);
		}
	}
}
