using UnityEngine;

public class FoxObstacle : MonoBehaviour {
	
	private float startTime;
	private bool hit;
	
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the obstacle 15 seconds after it spawns, whether it was hit or not.
		if (Time.time - startTime > 15) {
			Destroy(gameObject);
		}
	}
	
	public void Hit() {
		hit = true;
	}
	
	public bool IsHit() {
		return hit;
	}
}
