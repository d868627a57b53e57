/*
 * Cycles a fox between a looping ride clip and one-shot attack or hit clips. Start makes
 * RandomAnimation run at once and then every 3 seconds. Each call cross-fades to a randomly chosen
 * clip, and Update restarts the ride when nothing is playing.
 */
using UnityEngine;

public class BossAnimTests : MonoBehaviour 
{
	public GameObject Fox;
	public GameObject Rat1;
	public GameObject Rat2;
	// Use this for initialization
	void Start () 
	{
		InvokeRepeating("RandomAnimation", 0.0f, 3.0f);
		
		// The ride clip loops, so isPlaying stays true while it runs and Update's fallback only
		// acts after a non-looping clip ends.
		Fox.GetComponent<Animation>()["J_FoxRide1"].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Once an attack or hit clip has ended, the fox rides again.
		if (!Fox.GetComponent<Animation>().isPlaying)
		{
			Fox.GetComponent<Animation>().Play("J_FoxRide1");
		}
	}
	
	void RandomAnimation()
	{
		// Random.Range with int bounds excludes the maximum, so rand is 0 to 4, and cases 3 and 4
		// both pick the ride, which comes up 2 times in 5.
		int rand = Random.Range(0,5);
		
		switch (rand)
		{
			case 0:
				Debug.Log("Play animation" + rand);
				Fox.GetComponent<Animation>().CrossFade("J_AttackBump1");
				// The check runs right after the CrossFade request in the same call, so it sees
				// the state straight after the fade starts.
				if (!Fox.GetComponent<Animation>().IsPlaying("J_AttackBump1"))
				{
					Fox.GetComponent<Animation>().Play("J_FoxRide1");
				}
	
			break;
			
			case 1:
				Debug.Log("Play animation" + rand);
				Fox.GetComponent<Animation>().CrossFade("J_AttackDig1");
				if (!Fox.GetComponent<Animation>().IsPlaying("J_AttackDig1"))
				{
					Fox.GetComponent<Animation>().Play("J_FoxRide1");
				}

			break;
			
			case 2:
				Debug.Log("Play animation" + rand);
				Fox.GetComponent<Animation>().CrossFade("J_FoxHit1");
				if (!Fox.GetComponent<Animation>().IsPlaying("J_FoxHit1"))
				{
					Fox.GetComponent<Animation>().Play("J_FoxRide1");
				}

			break;
			
			case 3:
				Fox.GetComponent<Animation>().CrossFade("J_FoxRide1");

			break;
			
			case 4:
				Fox.GetComponent<Animation>().CrossFade("J_FoxRide1");

			break;			
		}
	}
}
