/*
 * Shows the rank badge for one level slot on the current map. The level index is the map's base
 * index plus an offset taken from this object's name. The badge material is then picked from the
 * saved completion percentage.
 */
using UnityEngine;

public class RankDisplay : MonoBehaviour {
	public Material pupil;
	public Material fighter;
	public Material master;
	private Settings levelSettings;
	private DatabaseUsage database;
	// Use this for initialization
	void Start () {
		levelSettings = GameObject.Find ("Settings").GetComponent<Settings> ();
		database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage> ();
		RankCheck ();
	}
	public void RankCheck(){
		int idNumber=0;
		// Each map's base index is the first level of that map; an unknown map keeps 0.
		if (levelSettings.currentMap == "Bamboo") {
			idNumber = 0; 
		}
		if (levelSettings.currentMap == "Dojo") {
			idNumber = 6; 
		}
		if (levelSettings.currentMap == "Midnight") {
			idNumber = 11; 
		}
		if (levelSettings.currentMap == "Cave") {
			idNumber = 17; 
		}
		if (levelSettings.currentMap == "Volcano") {
			idNumber = 22; 
		}
		if (name == "RankDisplay1") {
			idNumber = idNumber; 
		} else if (name == "RankDisplay2") {
			idNumber++; 
		} else if (name == "RankDisplay3") {
			idNumber+=2; 
		} else if (name == "RankDisplay4") {
			idNumber+=3; 
		} else if (name == "RankDisplay5") {
			idNumber+=4; 
		} else if (name == "RankDisplay6") {
			// Only Bamboo and Midnight have a sixth slot, e.g. Midnight gives 16.
			if (levelSettings.currentMap == "Bamboo" || levelSettings.currentMap == "Midnight") {
				idNumber+=5; 
			} else {
				GetComponent<Renderer>().enabled = false;
				return;
			}
		} else {
			GetComponent<Renderer>().enabled = false;
			return;
		}
		if (idNumber >= 27) { 
			GetComponent<Renderer>().enabled = false;
			return;
		}
		// Levels at or beyond the highest unlocked are hidden; thresholds are below 65 for pupil,
		// below 95 for fighter, otherwise master.
		if (idNumber< database.GetMaxLevelUnlocked ()) {
			if ( database.GetPercentage (idNumber) < 65 ) {
				GetComponent<Renderer>().material = pupil;
			}else if(database.GetPercentage (idNumber) < 95 ){
				GetComponent<Renderer>().material = fighter;
			}else{
				GetComponent<Renderer>().material = master;
			}
			GetComponent<Renderer>().enabled = true;
		}else{
			GetComponent<Renderer>().enabled = false;
		}
		// A 0 percentage hides the badge even on an unlocked level.
		if ( database.GetPercentage (idNumber) == 0  ) {
			GetComponent<Renderer>().enabled = false;
		}
	}
}
