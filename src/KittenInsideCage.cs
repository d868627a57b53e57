/*
 * Plays the "Freedom" animation on a loop once freedomAnimationDelay seconds have passed after
 * PlayFreedom is called, starting it once per call.
 */
using UnityEngine;

public class KittenInsideCage : MonoBehaviour {
	private float timeToPlay;
	private bool playFreedom;
	public float freedomAnimationDelay = 1.0f;

	void Update () {
		if(Time.time > timeToPlay && playFreedom) {
			playFreedom = false;
			GetComponent<Animation>()["Freedom"].wrapMode = WrapMode.Loop;
			GetComponent<Animation>().Play("Freedom");
		}
	}

	public void PlayFreedom () {
		timeToPlay = Time.time+freedomAnimationDelay;
		playFreedom = true;
	}
}
