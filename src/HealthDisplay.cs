using UnityEngine;

public class HealthDisplay : MonoBehaviour {
	//these are the images for display
	public GameObject healthObject;
	public GameObject armorObject;
	
	//these are the objects that contain everything for displaying
	System.Collections.Generic.List<GameObject> myHealthObjects;
	System.Collections.Generic.List<GameObject> myArmorObjects;
	
	public GameObject countdown;
	public Material[] numbers;

	//max capacity
	int maxHealth;
	int maxArmor;	
	
	//currently shown
	int showingHealth;
	int showingArmor;
	
	//current points and state
	int currentPoints;
	
	float startTime;
	int currentCount;
	
	CharacterClass player;
	
	Settings levelSettings;
	
	public GameObject grayOverlay;
	
	public Transform guiCamera;
	public bool countingDown = true;
	
	// Use this for initialization
	void Start () {
		//create empty lists to work with
		myHealthObjects = new System.Collections.Generic.List<GameObject>();
		myArmorObjects = new System.Collections.Generic.List<GameObject>();

		// Uses real time because the countdown runs with timeScale at 0.
		startTime = Time.realtimeSinceStartup;
		
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
		countingDown = true;
		
		Initialize();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateCountdown();
		
		GetHealthAndArmor();
		//update on health and armor
		UpdateHealthAndArmor();
	}
	
	void GetHealthAndArmor() {
		if (player != null) { currentPoints = player.Lives; }
	}
	
	void UpdateHealthAndArmor() {
		// A higher life count than shown rebuilds every icon.
		if (currentPoints > showingHealth + showingArmor) { Initialize(); }
		
		//if we lose
		if (showingHealth + showingArmor > currentPoints) {
			//lose armor if there is
			if (showingArmor > 0) {
				// The icon stays in the list and only plays its death stages.
				myArmorObjects[showingArmor-1].GetComponent<HUDscript>().Die();
				showingArmor--;
				levelSettings.LoseArmor();
			} else if (showingHealth > 0) { //get rid of health
				myHealthObjects[showingHealth-1].GetComponent<HUDscript>().Die();
				showingHealth--;
			}
		}
		//if we gain
		if (showingHealth + showingArmor < currentPoints){
			//gain armor if we lost some
			if (showingArmor > 0) {
				myArmorObjects[showingArmor-1].GetComponent<HUDscript>().Revive();
				showingArmor++;
			} else if (showingHealth > 0) { //gain health
				myHealthObjects[showingHealth-1].GetComponent<HUDscript>().Revive();
				showingHealth++;
			}
		}
	}
	
	//called when starting or resetting the level
	void Initialize() {
		// Quits only when a Player exists without CharacterClass; with no Player at all, the next
		// line throws.
		if(GameObject.FindGameObjectWithTag("Player") != null && 
            GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>() == null)
			return;
		
		//figure out the capacity
		maxHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().MaxLives;
		maxArmor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().Armor;
		
		//figure out the current points
		currentPoints = maxHealth + maxArmor;
		
		//if some area is not cleared, clear it and empty the array
		while(myHealthObjects.Count > 0) {
			Destroy(myHealthObjects[0]);
			myHealthObjects.RemoveAt(0);
		}
		while(myArmorObjects.Count > 0) {
			Destroy(myArmorObjects[0]);
			myArmorObjects.RemoveAt(0);
		}
		
		//instantiate and position the health images
		for (int i=0; i < maxHealth; ++i) {
			GameObject newObj = Instantiate(healthObject);
			//make it a child of this guy
			newObj.transform.parent = this.transform;  
			
			//position it correctly in the gui
			newObj.transform.localPosition = new Vector3(-2.9f, 1.52f, 5.7f) + new Vector3(0.51f, 0, 0)*i;
			if (Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localPosition = new Vector3(-2.9f, 1.52f, 3.16f) + new Vector3(0.51f, 0, 0)*i;
			}
			if (Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
			}
			
			//add it to the list
			myHealthObjects.Add(newObj);
		}
		
		//instantiate and position the armor images
		for (int i=maxHealth; i < maxArmor+maxHealth; ++i) {
			GameObject newObj = Instantiate(armorObject);
			//make it a child of this guy
			newObj.transform.parent = this.transform;
			
			//position it correctly in the gui
			newObj.transform.localPosition = new Vector3(-2.9f, 1.52f, 5.7f) + new Vector3(0.51f, 0, 0)*i;
			if (Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localPosition = new Vector3(-2.9f, 1.52f, 3.16f) + new Vector3(0.51f, 0, 0)*i;
			}
			if (Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localRotation = Quaternion.Euler(0, 180, 0);
			}
						
			//add it to the list
			myArmorObjects.Add(newObj);
		}
		
		showingHealth = maxHealth;
		showingArmor = maxArmor;
		
		// During the countdown, freezes the game until UpdateCountdown sets timeScale back to 1.
		if (countingDown) {
			Time.timeScale = 0;
			GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().PauseSound();
		}
	}
	
	void UpdateCountdown() {
		if (countingDown) {
			Time.timeScale = 0;
			
			// Shows numbers[0..2] once each during seconds 0-1, 1-2 and 2-3, each a bit farther
			// from the camera; numbers needs three entries.
			if (Time.realtimeSinceStartup - startTime < 1 && currentCount == 0) {
				GameObject go = Instantiate(countdown);
				go.transform.parent = guiCamera;
				go.transform.localPosition = new Vector3(0,0,0.4f);
				go.transform.localRotation = Quaternion.Euler(0, 180, 0);
				go.transform.localScale = new Vector3(1, 1, 1);
				
				go.GetComponent<Renderer>().material = numbers[0];
				
				currentCount = 1;
			} else if (Time.realtimeSinceStartup - startTime > 1 &&
						Time.realtimeSinceStartup - startTime < 2 && currentCount == 1) {
				GameObject go = Instantiate(countdown);
				go.transform.parent = guiCamera;
				go.transform.localPosition = new Vector3(0,0,0.5f);
				go.transform.localRotation = Quaternion.Euler(0, 180, 0);
				go.transform.localScale = new Vector3(1, 1, 1);
				
				go.GetComponent<Renderer>().material = numbers[1];
				
				currentCount = 2;
			} else if (Time.realtimeSinceStartup - startTime > 2 &&
						Time.realtimeSinceStartup - startTime < 3 && currentCount == 2) {
				GameObject go = Instantiate(countdown);
				go.transform.parent = guiCamera;
				go.transform.localPosition = new Vector3(0,0,0.6f);
				go.transform.localRotation = Quaternion.Euler(0, 180, 0);
				go.transform.localScale = new Vector3(1, 1, 1);
				
				go.GetComponent<Renderer>().material = numbers[2];
				
				currentCount = 3;
			} else if (Time.realtimeSinceStartup - startTime > 3) {
				countingDown = false;
				Time.timeScale = 1;
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();	
				
				if (grayOverlay != null) { Destroy(grayOverlay); }
			}			
		} //end if counting down
	}
}
