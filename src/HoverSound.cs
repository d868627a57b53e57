/*
 * Plays a hover clip once when the pointer is over a visible object and not again until it leaves.
 * Start adds a dedicated source; both it and the AudioSource GetComponent returns are muted when
 * Settings disables sound, which OnMouseOver checks again on each call.
 */
using UnityEngine;

public class HoverSound : MonoBehaviour {
	public AudioClip hoverSound;
	
	AudioSource newSource;
	/// <summary>
	/// Set after the first sound while hovered and cleared by OnMouseExit.
	/// </summary>
	bool isOver;
	
	
	private Settings settings;
	// Use this for initialization
	void Start () {
		newSource = gameObject.AddComponent<AudioSource>();
		newSource.clip = hoverSound;
		newSource.playOnAwake = false;
		
		settings = GameObject.Find("Settings").GetComponent<Settings>();
		if (!settings.soundsPlay) {
			newSource.mute = true;
			GetComponent<AudioSource>().mute = true;
		}
	}
	
	void OnMouseOver() {
		//return if still mouse
		if(isOver)
			return;
		
		if (!settings.soundsPlay) {
			newSource.mute = true;
			GetComponent<AudioSource>().mute = true;
		} else if (GetComponent<Renderer>() != null && GetComponent<Renderer>().enabled){ 
			//if not play sound
			if(!newSource.isPlaying)
				newSource.Play();
		
			//not still mouse, register it
			isOver = true;
		}
	}
	
	void OnMouseExit() {
		isOver = false;
	}
}
