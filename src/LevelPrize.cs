/*
 * Shows the prize for the current world and level as a row of digit objects under this transform.
 * ShowPrize removes earlier digits, looks up the value by Settings.currentEnv and currentLevel,
 * and spawns one numberObject per digit, taking its material from numbers.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelPrize : MonoBehaviour {
	public Settings levelSettings;
	public Material[] numbers;
	public int[] world1Prize;
	public int[] world2Prize;
	public int[] world3Prize;
	public int[] world4Prize;
	public int[] world5Prize;
	public GameObject numberObject;
	/// <summary>
	/// Spawned digit objects, kept here so ClearPrize can destroy them.
	/// </summary>
	private List<GameObject> myNumbers;
	
	// Use this for initialization
	void Start () {
		// Replaces any Settings assigned in the Inspector with the one found in the scene.
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		myNumbers = new List<GameObject>();
	}
	
	void Update () {
	
	}
	
	public void ShowPrize(){
		ClearPrize();
		int levelExp = GetLevelExp();
		List<int> digits = new List<int>();       
		// Digits are collected least significant first, so 120 gives 0, 2, 1, and digit i is
		// placed at x = .03*i. A prize of 0 spawns nothing.
		while (levelExp != 0)
	    {
	        digits.Add(levelExp % 10);
	         levelExp /= 10;
	    }
		for(int i = 0; i < digits.Count;i++){
			GameObject actualNumberObject = Instantiate(numberObject);
			actualNumberObject.transform.parent = transform;
			actualNumberObject.transform.localPosition = new Vector3(.03f,0,0) * i;
		    actualNumberObject.transform.localScale = new Vector3(.05f,.05f,.05f);
			// numbers is indexed by the digit's value, so it needs entries for 0 through 9.
			actualNumberObject.GetComponent<Renderer>().material = numbers[digits[i]];
			myNumbers.Add(actualNumberObject);
		}
	}
	
	public void ClearPrize(){
		while(myNumbers.Count>0){
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// The arrays are indexed by currentLevel-1, so level 1 reads element 0. A world other than 1
	/// to 5 yields 0.
	/// </summary>
	public int GetLevelExp(){
		if(levelSettings.currentEnv == 1){
			return world1Prize[levelSettings.currentLevel-1];
		}else if(levelSettings.currentEnv == 2){
			return world2Prize[levelSettings.currentLevel-1];
		}else if(levelSettings.currentEnv == 3){
			return world3Prize[levelSettings.currentLevel-1];
		}else if(levelSettings.currentEnv == 4){
			return world4Prize[levelSettings.currentLevel-1];
		}else if(levelSettings.currentEnv == 5){
			return world5Prize[levelSettings.currentLevel-1];
		}else{
			return 0;
		}
	}
}
