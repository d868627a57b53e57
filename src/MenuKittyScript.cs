/*
 * Loops this object's animations and either cross-fades to idle once or, when isRandom is set,
 * calls ChangeAnimation every changeTime seconds from the start.
 */
using UnityEngine;

public class MenuKittyScript: MonoBehaviour 
{
	private GameObject NK_MenuMesh;
	public bool isRandom = true;
	public float changeTime = 2.5f;
	
	// Use this for initialization
	void Start () 
	{
		NK_MenuMesh = gameObject;
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
		
		if (isRandom)
		{
			// changeTime is read only here, so changing it later does not alter the interval.
			InvokeRepeating("ChangeAnimation", 0.0f, changeTime);
		} 
		else
		{
			NK_MenuMesh.GetComponent<Animation>().CrossFade("J_Idle1");
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void ChangeAnimation()
	{
		int rand = Random.Range(0,2);
		
		// Both cases cross-fade to the same clip, so every call ends on J_Run2.
		switch (rand)
		{
			case 0:
				NK_MenuMesh.GetComponent<Animation>().CrossFade("J_Run2");
			break;
			
			case 1:
				NK_MenuMesh.GetComponent<Animation>().CrossFade("J_Run2");
			break;
		}
	}
}
