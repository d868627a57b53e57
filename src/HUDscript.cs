using UnityEngine;

/// <summary>
/// Steps one icon through iconStages after Die, one stage per switchInterval, and stops on the last
/// stage.
/// </summary>
public class HUDscript : MonoBehaviour {
	public float switchInterval = 0.5f;
	
	public Material[] iconStages;
	
	bool orderedToDie;
	bool alive = true;
	float lastSwitch;
	
	int currentlyActive;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		//if timer has elapsed, switch to the next image
		if(orderedToDie && alive && Time.time - lastSwitch > switchInterval) {
			currentlyActive++;
			// Needs at least two stages; the first swap goes to index 1.
			GetComponent<Renderer>().material = iconStages[currentlyActive];
			
			lastSwitch = Time.time;
			
			if (currentlyActive+1 == iconStages.Length) { alive = false; }
		}
	}
	
	
	public void Die() {
		orderedToDie = true;
	}
	
	public void Revive() {
		//not implemented
	}
}
