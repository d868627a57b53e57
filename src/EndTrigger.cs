/*
 * Ends the level when a player or slider enters the trigger: it notifies the score display, lowers
 * the end flag and plays a sound if sounds are enabled.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour {

	bool triggered;

	void OnTriggerEnter(Collider other)
	{
		//если это игрок или слайдер
		if (other.tag == "Player" || other.tag == "SlidingPlayer")
		{
			// Repeat entries return here, so the level ends only once.
			if (triggered) return;
			triggered = true;
			GameObject.Find ("ScoreDisplay").GetComponent<ScoreDisplay> ().EndLevel ();
			GameObject flag = GameObject.FindGameObjectWithTag ("EndFlag");
			flag.GetComponent<Animation> ()["FlagsDown"].wrapMode = WrapMode.ClampForever;
			flag.GetComponent<Animation> ().Play ("FlagsDown");

			if (GetComponent<AudioSource> () != null && GameObject.Find ("Settings").GetComponent<Settings> ().soundsPlay)
			{
				GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
