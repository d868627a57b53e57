/*
 * Slides a menu item along x toward zdistance after a delay staggered by count, plays a move sound
 * as the slide starts and a hit sound near its end, and starts the menu music once. Start also
 * opens the rate-game prompt from the first item (count 0) when the player hasn't rated and more
 * than five plays have passed since the last request. It records the current play number so the
 * prompt waits another interval.
 */
using UnityEngine;

public class UIMovement : MonoBehaviour {
	
	public float speed;
	public float zdistance;
	public Vector3 endPosition;
	public AudioClip moveSound;
	public AudioClip hitSound;
	private bool audioPlay;
	private bool hitPlay;
	private float startTime;
	private Vector3 startPos;
	public int count;
	public Camera camera;
	public AudioSource mainMenuMusic;
	private bool startedMusic;
	
	// Use this for initialization
	void Start () {
		audioPlay = false;
		hitPlay = false;
		// Only x changes; y and z keep their starting values.
		endPosition = new Vector3(zdistance, transform.position.y, transform.position.z);
		Time.timeScale = 1f;
		startTime = Time.time;
		startPos = this.transform.position;
		
		if (count == 0) {
			// Adds one for the current play; e.g. stored 10 and last request 4 gives 11 - 4 = 7 >
			// 5, so the prompt shows.
			int startNumTimesGamePlayed = PlayerPrefs.GetInt("NumberOfTimesGamePlayed", 0) + 1;
			
			if (PlayerPrefs.GetInt("PlayerRatedGame", 0) == 0 
				&& startNumTimesGamePlayed - PlayerPrefs.GetInt("LastRateGameRequest", 0) > 5) {
				Camera myCamera = GameObject.Find("RateGameCamera").GetComponent<Camera>();
				myCamera.enabled = true;
				foreach (GameObject plane in GameObject.FindGameObjectsWithTag("BlockingPlane")) {
					plane.GetComponent<CreditsPlane>().Show();
				}
				
	            PlayerPrefs.SetInt("LastRateGameRequest", startNumTimesGamePlayed);
			}
		}
	}

	// Update is called once per frame
	void Update () {
		//Moves the text after an offset
		if (Time.time - startTime > 3 + count * 0.2f) {
			if (camera != null && camera.enabled == true &&
				GetComponent<AudioSource>() != null && audioPlay == false) {
				GetComponent<AudioSource>().clip = moveSound;
				GetComponent<AudioSource>().Play();
				audioPlay = true;
			}
			
			//Move the text
			transform.position = Vector3.Lerp( startPos, endPosition, Time.time - 3.00f -  startTime - count * 0.2f);
			
			//Start the main menu music
			if (mainMenuMusic != null && startedMusic == false) {
				startedMusic = true;
				mainMenuMusic.Play();
			}
		}
		//Plays the hit sounds when close enough
		if (Time.time - 3.00f -  startTime - count * 0.2f > .97f
			&& camera != null && camera.enabled == true &&
			GetComponent<AudioSource>() != null && audioPlay == true && hitPlay == false) {
			// Lerp's factor is seconds past the delay, so the slide lasts one second; with count 2
			// it starts at 3.4 s and this sound plays after 4.37 s.
			hitPlay = true;
			GetComponent<AudioSource>().clip = hitSound;
			GetComponent<AudioSource>().Play();
		}
	}
}
