/*
 * Loops an idle clip until Fall plays the fall clip, which holds its last pose, and starts the
 * kitten's freedom sequence; later Fall calls do nothing.
 */
using UnityEngine;

public class KittenCage : MonoBehaviour {
	public GameObject kitten;
	
	bool cageFell;
	
	// Use this for initialization
	void Start () {
		GetComponent<Animation>()["CageIdle"].wrapMode = WrapMode.Loop;
		GetComponent<Animation>().Play("CageIdle");
		
		GetComponent<Animation>()["CageFall"].wrapMode = WrapMode.ClampForever;
	}
	
	public void Fall() {
		if(!cageFell) {
			GetComponent<Animation>().Play("CageFall");
			cageFell = true;
			kitten.GetComponent<KittenInsideCage>().PlayFreedom();
		}
	}
}
