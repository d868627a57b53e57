/*
 * Spins this object every frame about one local axis chosen in Start, by rotationSpeed per frame
 * with no frame-time scaling.
 */
using UnityEngine;

public class RotatingScript : MonoBehaviour {
	
	private GameObject objectToRotate;
	public bool x;
	public bool z;

	private Vector3 rotationVector;
	public float rotationSpeed =  0.001f;

	public bool y = true;
	// Use this for initialization
	void Start () {
 		
		objectToRotate = gameObject;
		
		// The flags are checked x, y, then z, so a later true flag overrides an earlier one.
		if (x) {
			rotationVector = new Vector3(1, 0, 0);
		}
		
		if (y) {
			rotationVector = new Vector3(0, 1, 0);
		}
		
		if (z) {
			rotationVector = new Vector3(0, 0, 1);
		}
 
	}
 
 
void Update () {
		objectToRotate.transform.RotateAroundLocal(rotationVector, rotationSpeed);
	}
}
