/*
 * Sets the J_RatRun1 clip to loop and starts it on spawn.
 */
using UnityEngine;

public class RatAnimation : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<Animation>()["J_RatRun1"].wrapMode = WrapMode.Loop;
		GetComponent<Animation>().Play("J_RatRun1");
	}
}
