/*
 * Sets this object's renderer material from a weapon entry name. Weapons1 to Weapons4 each pick
 * their own material, any other name leaves the material unchanged, and ShowEmpty restores the
 * blank plane.
 */
using UnityEngine;

public class WeaponStatsBackgroundPlane : MonoBehaviour {
	
	//The materials used
	public Material level1;
	public Material level2;
	public Material level3;
	public Material level4;
	public Material emptyPlane;
	
	//Shows the target plane he information
	public void ShowDescription(string name) {
		if (name == "Weapons1") {
			GetComponent<Renderer>().material = level1;
		}
		if (name == "Weapons2") {
			GetComponent<Renderer>().material = level2;
		}
		if (name == "Weapons3") {
			GetComponent<Renderer>().material = level3;
		}
		if (name == "Weapons4") {
			GetComponent<Renderer>().material = level4;
		}
	}
	
	public void ShowEmpty() {
		GetComponent<Renderer>().material = emptyPlane;
	}
}
