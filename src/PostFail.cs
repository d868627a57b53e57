/*
 * Plays failSound, if one is set, through an AudioSource that Start adds to the object.
 */
using UnityEngine;

public class PostFail : MonoBehaviour
{
	public AudioClip failSound;
	// Use this for initialization
	void Start () 
	{
		// PlayFailSound uses this source, so it needs Start to have run.
		gameObject.AddComponent<AudioSource>();
	}
	
	public void PlayFailSound()
	{
		if(failSound != null)
		{
			GetComponent<AudioSource>().clip = failSound;
			GetComponent<AudioSource>().Play();
		}
	}
}
