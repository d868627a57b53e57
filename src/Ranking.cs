/*
 * Drives a rank badge renderer from whichever of two cameras is enabled. It shows the stored level
 * rank before a game and the rank earned from the score after one.
 */
using UnityEngine;

public class Ranking : MonoBehaviour {

	public Material dead;
	public Material ninja;
	public Material expert;
	public Material master;
	private DatabaseUsage Database;
	public Camera preGameCamera , postGameCamera;
	// Use this for initialization
	void Start () {
		Database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () {
		//if enabled is selecting level, else the player is in-game.
		if (preGameCamera != null && preGameCamera.enabled) {
			// Rank 0 hides the badge; any value other than 0 to 3 leaves the renderer as it was.
			if (Database.GetCurrentLevelRank () == 0) {
				GetComponent<Renderer>().enabled =false;
			}
			else if (Database.GetCurrentLevelRank () == 1) {
					GetComponent<Renderer>().enabled = true;
					GetComponent<Renderer>().material = ninja;
			}
			else if (Database.GetCurrentLevelRank () == 2) {
				GetComponent<Renderer>().enabled = true;
				GetComponent<Renderer>().material = expert;
			}
			else if (Database.GetCurrentLevelRank () == 3) {
				GetComponent<Renderer>().enabled = true;
				GetComponent<Renderer>().material = master;
			}
		}
		// If both cameras are enabled, this post-game branch runs last and wins.
		if (postGameCamera != null && postGameCamera.enabled) {
			GetComponent<Renderer>().enabled = true;
			float score = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore();
			// Score is taken as a fraction of the maximum experience; e.g. 80 of 100 gives 0.8,
			// which shows expert.
			float result = score/Database.GetMaxExp();
			if (result<.65F) {
				GetComponent<Renderer>().material = ninja;
			}
			else if (result<.95F){
				GetComponent<Renderer>().material = expert;
			}
			else {
				GetComponent<Renderer>().material = master;
			}
		}
	}
}
