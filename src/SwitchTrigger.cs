/*
 * Swaps the material on a target plane, and shows, hides or places it, when an object tagged
 * Player enters this trigger. Start sets the two normal positions, fills in default boss
 * positions, finds the plane by name when none is assigned and reads the control scheme from
 * DatabaseUsage once. OnTriggerEnter then counts entries down, applies the once-only guard and
 * picks the material and local position.
 */
using UnityEngine;

public class SwitchTrigger : MonoBehaviour {
	
	public Material switchToThis;
	public Material switchToThisIfButtonCtrl;
	public GameObject planeToSwitch;
	public bool turnInvisible;
	public bool showOnce;
	public bool isBoss;
	private Vector3 posLeft;
	private Vector3 posRight;
	public Vector3 bossLeft;
	public Vector3 bossRight;
	private bool shown;
	public bool showOnLeft = true;
	/// <summary>
	/// Number of Player entries needed before acting; each entry decrements it, so 1 acts on the
	/// first entry and 3 on the third.
	/// </summary>
	public int triggerAfter = 1;
	private bool isSwype = true;

	// Use this for initialization
	void Start () {
		posLeft = new Vector3(.65f, 0.465f, 3f);
		posRight = new Vector3(.65f, 0.465f, 2.85f);
		if (posLeft == Vector3.zero) {
			posLeft = this.transform.position;
			posRight = this.transform.position;
		}
		// Defaults apply only when bossLeft was left at zero, and then bossRight is overwritten as
		// well.
		if (bossLeft == Vector3.zero) {
			bossLeft = new Vector3(0.0f, -0.85f, 3.5f);
			bossRight = new Vector3(0.0f, -0.9f, 2f);
		}
		if(planeToSwitch == null) {
			planeToSwitch = GameObject.Find("TutorialText");
		}

		isSwype = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetSwypeControl();

		//null check
		if (switchToThisIfButtonCtrl == null) {
			// With no separate button-control material, both control schemes show switchToThis.
			switchToThisIfButtonCtrl = switchToThis;
		}
	}
	
	void OnTriggerEnter(Collider other) { 
		if (other.tag == "Player")
		{
			// The counter keeps falling on later entries, so once it reaches zero every later
			// entry passes.
			triggerAfter -= 1;
			if (triggerAfter > 0)
				return;
			if (showOnce) {
				if (shown == true) {
					return;
				}
				shown = true;
			}
			// Hiding returns before any material or position change.
			if (turnInvisible == true) {
				planeToSwitch.GetComponent<Renderer>().enabled = false;
				return;
			}
			planeToSwitch.GetComponent<Renderer>().enabled = true;
			planeToSwitch.GetComponent<Renderer>().enabled = true;
			//New, changes the material dependant on the control type
			if (isSwype) {
				planeToSwitch.GetComponent<Renderer>().material = switchToThis;
			}
			else {
				planeToSwitch.GetComponent<Renderer>().material = switchToThisIfButtonCtrl;
			}
			if (isBoss == true) {
				if (showOnLeft == true){
					//Bosses have a different transform from everything else
					planeToSwitch.transform.localPosition = bossLeft;
				}
				else {
					planeToSwitch.transform.localPosition = bossRight;
				}
			}
			else {
				//Level 1+ have a different transform
				if (showOnLeft == true){
					planeToSwitch.transform.localPosition = posLeft;
				}
				else {
					planeToSwitch.transform.localPosition = posRight;
				}
			}
		}
	}
}
