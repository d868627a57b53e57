/*
 * Draws one armor slot, numbered by ID, while myCamera is enabled. Slots at or above the maximum
 * armor are hidden. Slots below the current armor show full and the rest show broken, e.g. with
 * armor 2, slots 0 and 1 are full.
 */
using UnityEngine;

public class RepairArmorHUD : MonoBehaviour {
	public int ID;
	public Material full , broken;
	Settings settings;
	int currentArmor;
	DatabaseUsage database;
	public Camera myCamera;
	// Use this for initialization
	void Start () {
		settings = GameObject.Find("Settings").GetComponent<Settings>();
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () {
		if (myCamera.enabled) {
			currentArmor = settings.GetArmor ();
			if(ID >= database.GetMaxArmor()){
				GetComponent<Renderer>().enabled = false;
			}else if(database.IOwnArmor()){
				GetComponent<Renderer>().enabled = true;
			}
			if (ID<currentArmor) {
				GetComponent<Renderer>().material = full;
			}else{
				GetComponent<Renderer>().material = broken;
			}
		}
	}
}
