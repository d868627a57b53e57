using UnityEngine;

/// <summary>
/// Slides between its start position and a showing position, with an optional timed hide.
/// </summary>
public class CreditsPlane : MonoBehaviour {

	//the showing, hidden and delayed postions
	public Vector3 showingPosition;
	private Vector3 hiddenPosition;
	private float hideAt = 0;
	
	//set the hidden position to the current position
	void Awake(){
		// The scene position at load becomes the hidden position.
		hiddenPosition = transform.localPosition;
	}
	
	//once the delay time has passed, then hide and set the time to 0
	void Update () {
		// Zero means no hide is pending, and the field is reset after hiding so it fires once.
		if (hideAt != 0 && Time.realtimeSinceStartup > hideAt){
			Hide();
			hideAt = 0;	
		}
	}
	
	//set the position to the showing position
	public void Show(){
		transform.localPosition = showingPosition;	
	}
	
	//hide the current transform
	public void Hide(){
		transform.localPosition = hiddenPosition;
	}
	
	//hide it after a certain amount of time
	public void HideDelayed(float delay){
		hideAt = Time.realtimeSinceStartup + delay;	
	}
}
