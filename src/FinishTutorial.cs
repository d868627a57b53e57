/*
 * Forwards a finish-tutorial request to the DatabaseUsage component on the object named
 * DatabaseAccess.
 */
using UnityEngine;

public class FinishTutorial : MonoBehaviour {
	public void Finish(){
		GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage> ().FinishTutorial ();
	}
}
