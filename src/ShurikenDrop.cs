using UnityEngine;

/// <summary>
/// Pickup that hands out two throwing stars on player contact, then hides itself until respawnTime
/// seconds have passed.
/// </summary>
public class ShurikenDrop : MonoBehaviour
{
	private float invisibleTime;
	public float respawnTime = 10;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Time.time - invisibleTime > respawnTime && !GetComponent<Renderer>().enabled)
		{
			GetComponent<Renderer>().enabled = true;
		}
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			// Here we can't simply enable the bounding cause scripts. they can refresh shurikens and we need to give shurikens only once
			if (!GetComponent<Renderer>().enabled)
			{
				return;
			}

			if (Camera.main.GetComponent<CustomCamera>() != null)
			{
				Camera.main.GetComponent<CustomCamera>().PickUpShuriken(2);
			}
			
			if (Camera.main.GetComponent<CustomCamera2>() != null)
			{
				Camera.main.GetComponent<CustomCamera2>().PickUpShuriken(2);
			}
			
			
			GetComponent<Renderer>().enabled = false;
			// Respawn is timed from this moment; Update re-shows the renderer once respawnTime has
			// elapsed.
			invisibleTime = Time.time;
		}
	}
}
