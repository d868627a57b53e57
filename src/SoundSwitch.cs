/*
 * Turns music or sound on and off in Settings by click, choosing which one from this object's name
 * (MusicButton or SoundButton). The renderer doubles as the indicator: it is visible while on and
 * hidden while muted. Start copies the current state from Settings, so the first click flips it
 * the right way.
 */
using UnityEngine;

public class SoundSwitch : MonoBehaviour {

	private Settings levelSettings;
	private bool soundOn = true;
	public CameraControl cameraController;

	// Use this for initialization
	void Start () 
	{
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		
		// An object with any other name keeps soundOn true and only toggles its renderer on click.
		if (gameObject.name == "MusicButton" && levelSettings.musicPlay == false)
		{
			GetComponent<Renderer>().enabled = false;
			soundOn = false;
		}
		if (gameObject.name == "SoundButton" && levelSettings.soundsPlay == false)
		{
			GetComponent<Renderer>().enabled = false;
			soundOn = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.touchCount > 0)
		{
			Ray ray;
			if (cameraController.GetCurrentCamera() != null)
			{
				ray = cameraController.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			}
			else
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				Debug.Log("Sound switch doesnt have a camera control linked");
			}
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

	/// <summary>
	/// Each click flips soundOn and the renderer together, then calls the matching mute or play
	/// method on Settings.
	/// </summary>
	void OnMouseDown()
	{
		if (soundOn)
		{
			soundOn = false;
			GetComponent<Renderer>().enabled = false;
			
			if (gameObject.name == "MusicButton")
			{
				levelSettings.SetMusicToMute();
			}
			else if (gameObject.name == "SoundButton")
			{
				levelSettings.SetSoundToMute();
			}
		}
		else
		{
			soundOn = true;
			GetComponent<Renderer>().enabled = true;
			
			if (gameObject.name == "MusicButton")
			{
				levelSettings.SetMusicToPlay();
			}
			else if (gameObject.name == "SoundButton")
			{
				levelSettings.SetSoundToPlay();
			}
		}
		
	}
	

}
