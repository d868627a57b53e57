/*
 * Plays a random clip from sounds at randomized intervals, but only while the CameraControls
 * object reports Main Camera as current.
 */
using UnityEngine;

public class RandomSoundPlayer : MonoBehaviour {
	public AudioClip[] sounds;
	public float interval;
	public float maxRandomizedInterval;
	private AudioSource audioSource;
	private CameraControl cameraControlls;
	private float nextSound;
	
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		cameraControlls = GameObject.Find ("CameraControls").GetComponent<CameraControl>( );
		nextSound = Time.time + interval + Random.Range(0, maxRandomizedInterval);
	}
	
	// Update is called once per frame
	void Update () {
		if ( Time.time > nextSound) {
			// Retries the lookup in case CameraControls did not exist when Start ran.
			if(cameraControlls == null && GameObject.Find("CameraControls") != null){
				cameraControlls = GameObject.Find ("CameraControls").GetComponent<CameraControl>( );
			}
			if( cameraControlls != null && cameraControlls.GetCurrentCamera().name == "Main Camera"){
				audioSource.clip = sounds[Random.Range(0, sounds.Length)];
				audioSource.Play();
			}
			// The next time is rescheduled whether or not a sound played; e.g. interval 5 and
			// maxRandomizedInterval 3 gives a wait between 5 and 8 s.
			nextSound = Time.time + interval + Random.Range(0, maxRandomizedInterval);
		}
	}
}
