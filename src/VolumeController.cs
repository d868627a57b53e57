/*
 * Mutes or unmutes this object's AudioSource at start from the Settings object's soundsPlay flag,
 * and does nothing without an AudioSource.
 */
using UnityEngine;

public class VolumeController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if (GetComponent<AudioSource>() != null) {
			if (GameObject.Find("Settings").GetComponent<Settings>().soundsPlay == false) {
				GetComponent<AudioSource>().mute = true;
			}
			else {
				GetComponent<AudioSource>().mute = false;
			}
		}
	}
}
