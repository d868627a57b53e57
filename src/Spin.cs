/*
 * Spins a model on a pillar while either the store camera or the tutorial store camera is enabled.
 * For each view it pins the model to a fixed spot, resets its rotation once per visit and stops
 * its animation. It also resets its scale and forces Time.timeScale back to 1.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{  
	public int speed = 100;
	
	private Camera storeCamera;
	private Camera tutorialStoreCamera;
	private GameObject pillarCircle;
	private GameObject pillar2Circle;
	private Vector3 startPosition;
	private Vector3 start2Position;
	
	private bool rotationWasReset = false;
	
	// Use this for initialization
	void Start () 
	{
		startPosition = new Vector3(45.49124f, -71.66585f, -683.0491f);
		start2Position = new Vector3(57.91029f, -64.14953f, -683.013f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame returns early until both cameras have been found, the store camera first, so
		// nothing spins before then.
		if (storeCamera == null)
		{
			if (GameObject.Find("KittyCamera") != null)
				storeCamera = GameObject.Find("KittyCamera").GetComponent<Camera>();
			return;
		}
		
		if (tutorialStoreCamera == null)
		{
			if (GameObject.Find("TutorialKittyCamera") != null)
				tutorialStoreCamera = GameObject.Find("TutorialKittyCamera").GetComponent<Camera>();
			return;
		}
		
		// The store camera is checked first, so it wins if both cameras are enabled.
		if (storeCamera.enabled == true)
		{
			if (pillarCircle == null)
			{
				pillarCircle = GameObject.Find("Volcano_Assets_045");
			}
			
			if (transform.position != startPosition)
				transform.position = startPosition;
			
			if (!rotationWasReset)
			{
				rotationWasReset = true;
				
				// rotationWasReset keeps this reset to once per visit. It is cleared when neither
				// camera is enabled, so the next visit resets the rotation again.
				transform.rotation = Quaternion.EulerAngles(0, 150, 0);
			}

			GetComponent<Animation>().Stop();
			transform.localScale = new Vector3(1f,1f,1f);
			Time.timeScale = 1f;
		
			// speed is in degrees per second. The model turns about its Y axis and the pillar
			// about its own Z axis by the same amount.
			transform.Rotate(0, speed * Time.deltaTime, 0);
			pillarCircle.transform.Rotate(0, 0, speed * Time.deltaTime);
		}
		else if (tutorialStoreCamera.enabled == true)
		{
			if (pillar2Circle == null)
			{
				pillar2Circle = GameObject.Find("Volcano_Assets_045b");
			}
			
			if (transform.position != start2Position)
				transform.position = start2Position;
			
			if (!rotationWasReset)
			{
				rotationWasReset = true;
				
				transform.rotation = Quaternion.EulerAngles(0, 150, 0);
			}

			GetComponent<Animation>().Stop();
			transform.localScale = new Vector3(1f,1f,1f);
			Time.timeScale = 1f;
		
			transform.Rotate(0, speed * Time.deltaTime, 0);
			pillar2Circle.transform.Rotate(0, 0, speed * Time.deltaTime);
		}
		else
			rotationWasReset = false;
	}
}
