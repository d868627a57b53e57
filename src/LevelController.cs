/*
 * Holds tuning values for five levels and hands out the values for the level stored in the shared
 * Settings object. Each level has a module count, obstacles per module, easy, medium and hard
 * obstacle weights, standing enemies per module, four enemy-difficulty weights and remaining enemy
 * counts per difficulty. Start finds Settings and pushes the current level's module target into it
 * and its standing count into every object tagged Module. The getters choose a field by
 * currentLevel, and any level other than 1 to 4 falls through to level 5. UpgradeDificulty shifts
 * the level 1 weights toward harder values. Two methods pick an enemy difficulty from 1 to 4,
 * either from a weighted random roll or from the remaining counts.
 */
using UnityEngine;

public class LevelController : MonoBehaviour
{
	/// <summary>
	/// Level 1 block; the l2 to l5 blocks below use the same layout. The easy, medium and hard
	/// obstacle weights default to .33, .33 and .34, which sum to 1.
	/// </summary>
	public int l1ModuleCount = 12;
	public int l1ObstaclesPerModule = 4;
	public float l1EasyObstaclePercentage = .33f;
	public float l1MediumObstaclePercentage = .33f;
	public float l1HardObstaclePercentage = .34f;
	public int l1StandingEnemiesPerModule = 4;
	/// <summary>
	/// Weights for enemy difficulties 1 to 4, read by GetNextEnemyDifficulty as consecutive slices
	/// of 0 to 1. With the defaults of 1, 0, 0, 0, every roll gives difficulty 1.
	/// </summary>
	public float l1StandingEnemiesLevel1 = 1;
	public float l1StandingEnemiesLevel2;
	public float l1StandingEnemiesLevel3;
	public float l1StandingEnemiesLevel4;
	/// <summary>
	/// Enemies still available at each difficulty, spent one at a time by
	/// GetActualNextEnemyDificulty; they are 0 unless set in the Inspector.
	/// </summary>
	public int actualL1StandingEnemiesL1;
	public int actualL1StandingEnemiesL2;
	public int actualL1StandingEnemiesL3;
	public int actualL1StandingEnemiesL4;
	
	public int l2ModuleCount = 12;
	public int l2ObstaclesPerModule = 4;
	public float l2EasyObstaclePercentage = .33f;
	public float l2MediumObstaclePercentage = .33f;
	public float l2HardObstaclePercentage = .34f;
	public int l2StandingEnemiesPerModule = 4;
	public float l2StandingEnemiesLevel1 = 1;
	public float l2StandingEnemiesLevel2;
	public float l2StandingEnemiesLevel3;
	public float l2StandingEnemiesLevel4;
	public int actualL2StandingEnemiesL1;
	public int actualL2StandingEnemiesL2;
	public int actualL2StandingEnemiesL3;
	public int actualL2StandingEnemiesL4;
	
	public int l3ModuleCount = 12;
	public int l3ObstaclesPerModule = 4;
	public float l3EasyObstaclePercentage = .33f;
	public float l3MediumObstaclePercentage = .33f;
	public float l3HardObstaclePercentage = .34f;
	public int l3StandingEnemiesPerModule = 4;
	public float l3StandingEnemiesLevel1 = 1;
	public float l3StandingEnemiesLevel2;
	public float l3StandingEnemiesLevel3;
	public float l3StandingEnemiesLevel4;
	public int actualL3StandingEnemiesL1;
	public int actualL3StandingEnemiesL2;
	public int actualL3StandingEnemiesL3;
	public int actualL3StandingEnemiesL4;
	
	public int l4ModuleCount = 12;
	public int l4ObstaclesPerModule = 4;
	public float l4EasyObstaclePercentage = .33f;
	public float l4MediumObstaclePercentage = .33f;
	public float l4HardObstaclePercentage = .34f;
	public int l4StandingEnemiesPerModule = 4;
	public float l4StandingEnemiesLevel1 = 1;
	public float l4StandingEnemiesLevel2;
	public float l4StandingEnemiesLevel3;
	public float l4StandingEnemiesLevel4;
	public int actualL4StandingEnemiesL1;
	public int actualL4StandingEnemiesL2;
	public int actualL4StandingEnemiesL3;
	public int actualL4StandingEnemiesL4;
	
	public int l5ModuleCount = 12;
	public int l5ObstaclesPerModule = 4;
	public float l5EasyObstaclePercentage = .33f;
	public float l5MediumObstaclePercentage = .33f;
	public float l5HardObstaclePercentage = .34f;
	public int l5StandingEnemiesPerModule = 4;
	public float l5StandingEnemiesLevel1 = 1;
	public float l5StandingEnemiesLevel2;
	public float l5StandingEnemiesLevel3;
	public float l5StandingEnemiesLevel4;
	public int actualL5StandingEnemiesL1;
	public int actualL5StandingEnemiesL2;
	public int actualL5StandingEnemiesL3;
	public int actualL5StandingEnemiesL4;
	/// <summary>
	/// Shared Settings object that supplies currentLevel; it is found in Start, or lazily by most
	/// getters if they run first.
	/// </summary>
	private Settings levelSettings;
	
	/// <summary>
	/// Counters used only by GetNumberOfMoving; they keep counting for the life of this component
	/// and are never reset here.
	/// </summary>
	private int moduleCount;
	private int numberOfMoving;

	void Start ()
	{
		// A Settings object must exist in the scene, because UpdateModuleCount reads it without a
		// null check.
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		UpdateModuleCount();
	}

	/// <summary>
	/// Writes the current level's module count into Settings.modulesToComplete and sets
	/// Number_of_Standing on each object tagged Module that exists at the moment of the call.
	/// GetComponent&lt;ModuleClass&gt; is used unchecked, so every tagged object needs that
	/// component. Modules created later are not updated, and a level outside 1 to 5 changes
	/// nothing.
	/// </summary>
	public void UpdateModuleCount () {
		if(levelSettings.currentLevel==1){
			levelSettings.modulesToComplete = l1ModuleCount;
				GameObject[] actualModules = GameObject.FindGameObjectsWithTag("Module");
				foreach(GameObject module in actualModules){
					module.GetComponent<ModuleClass>().Number_of_Standing = l1StandingEnemiesPerModule;
				}
		}
		if(levelSettings.currentLevel==2){
			levelSettings.modulesToComplete = l2ModuleCount;
				GameObject[] actualModules = GameObject.FindGameObjectsWithTag("Module");
				foreach(GameObject module in actualModules){
					module.GetComponent<ModuleClass>().Number_of_Standing = l2StandingEnemiesPerModule;
				}
		}
		if(levelSettings.currentLevel==3){
			levelSettings.modulesToComplete = l3ModuleCount;
				GameObject[] actualModules = GameObject.FindGameObjectsWithTag("Module");
				foreach(GameObject module in actualModules){
					module.GetComponent<ModuleClass>().Number_of_Standing = l3StandingEnemiesPerModule;
				}
		}
		if(levelSettings.currentLevel==4){
			levelSettings.modulesToComplete = l4ModuleCount;
				GameObject[] actualModules = GameObject.FindGameObjectsWithTag("Module");
				foreach(GameObject module in actualModules){
					module.GetComponent<ModuleClass>().Number_of_Standing = l4StandingEnemiesPerModule;
				}
		}
		if(levelSettings.currentLevel==5){
			levelSettings.modulesToComplete = l5ModuleCount;
				GameObject[] actualModules = GameObject.FindGameObjectsWithTag("Module");
				foreach(GameObject module in actualModules){
					module.GetComponent<ModuleClass>().Number_of_Standing = l5StandingEnemiesPerModule;
				}
		}
	}
	
	/// <summary>
	/// Returns the current level's easy obstacle weight. This getter and the ones after it map any
	/// level other than 1 to 4, such as 0 or 6, to the level 5 value.
	/// </summary>
	public float GetCurrentEasyPercentage(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		if(levelSettings.currentLevel==1){
			return l1EasyObstaclePercentage;
		}else if(levelSettings.currentLevel==2){
			return l2EasyObstaclePercentage;
		}else if(levelSettings.currentLevel==3){
			return l3EasyObstaclePercentage;
		}else if(levelSettings.currentLevel==4){
			return l4EasyObstaclePercentage;
		}else{
			return l5EasyObstaclePercentage;
		}
	}
	
	public float GetCurrentMediumPercentage(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		if(levelSettings.currentLevel == 1){
			return l1MediumObstaclePercentage;
		}else if(levelSettings.currentLevel==2){
			return l2MediumObstaclePercentage;
		}else if(levelSettings.currentLevel==3){
			return l3MediumObstaclePercentage;
		}else if(levelSettings.currentLevel==4){
			return l4MediumObstaclePercentage;
		}else{
			return l5MediumObstaclePercentage;
		}
	}
	
	public float GetCurrentHardPercentage(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		if(levelSettings.currentLevel == 1){
			return l1HardObstaclePercentage;
		}else if(levelSettings.currentLevel==2){
			return l2HardObstaclePercentage;
		}else if(levelSettings.currentLevel==3){
			return l3HardObstaclePercentage;
		}else if(levelSettings.currentLevel==4){
			return l4HardObstaclePercentage;
		}else{
			return l5HardObstaclePercentage;
		}
	}
	
	public int GetCurrentObstaclePerModule(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		if(levelSettings.currentLevel==1){
			return l1ObstaclesPerModule;
		}else if(levelSettings.currentLevel==2){
			return l2ObstaclesPerModule;
		}else if(levelSettings.currentLevel==3){
			return l3ObstaclesPerModule;
		}else if(levelSettings.currentLevel==4){
			return l4ObstaclesPerModule;
		}else{
			return l5ObstaclesPerModule;
		}
	}
	
	/// <summary>
	/// Returns the same value that UpdateModuleCount writes into Settings.modulesToComplete, but
	/// only reads it.
	/// </summary>
	public int GetCurrentModulesToComplete(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		if(levelSettings.currentLevel==1){
			return l1ModuleCount;
		}else if(levelSettings.currentLevel==2){
			return l2ModuleCount;
		}else if(levelSettings.currentLevel ==3){
			return l3ModuleCount;
		}else if(levelSettings.currentLevel ==4){
			return l4ModuleCount;
		}else{
			return l5ModuleCount;
		}
	}
	
	/// <summary>
	/// Uses the level 1 count whatever the current level is, and does not touch Settings.
	/// </summary>
	public int GetNumberOfStandingEndless(){
		return l1StandingEnemiesPerModule;
	}
	
	public int GetNumberOfStanding(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		
		if(levelSettings.currentLevel==1){
			return l1StandingEnemiesPerModule;
		}else if(levelSettings.currentLevel==2){
			return l2StandingEnemiesPerModule;
		}else if(levelSettings.currentLevel==3){
			return l3StandingEnemiesPerModule;
		}else if(levelSettings.currentLevel==4){
			return l4StandingEnemiesPerModule;
		}else{
			return l5StandingEnemiesPerModule;
		}
	}
	
	/// <summary>
	/// Each call counts one module, and on the 4th, 8th and 12th calls the moving count rises by
	/// one, up to a cap of 3. Calls 1 to 3 return 0, calls 4 to 7 return 1, calls 8 to 11 return 2,
	/// and every call from the 12th on returns 3.
	/// </summary>
	public int GetNumberOfMoving () {
		moduleCount++;
		
		if (numberOfMoving < 3) {
			if(moduleCount == 4 || moduleCount == 8 || moduleCount == 12 ){
				numberOfMoving++;
			}
		}
		return numberOfMoving;
	}
	
	/// <summary>
	/// Moves 5% of the level 1 easy weight to medium, then 5% of the new medium weight to hard, so
	/// the three weights keep their sum. Starting from .33, .33 and .34: easy becomes .3135 and
	/// medium .3465, then .017325 moves on, giving medium .329175 and hard .357325. Only level 1
	/// fields change here.
	/// </summary>
	public void UpgradeDificulty () {
		//LEVEL 1
			float subtractedPercent = l1EasyObstaclePercentage * .05f;
			l1EasyObstaclePercentage-= subtractedPercent;
			l1MediumObstaclePercentage += subtractedPercent;
			
			subtractedPercent = l1MediumObstaclePercentage * .05f;
			l1MediumObstaclePercentage-= subtractedPercent;
			l1HardObstaclePercentage+= subtractedPercent;
			
			// Raises standing enemies by one while they are under 4 and below the obstacle count;
			// otherwise raises obstacles while those are under 4. When both counts are equal and
			// under 4, obstacles rise; once both reach 4, nothing changes.
			if(l1StandingEnemiesPerModule <4 && l1StandingEnemiesPerModule < l1ObstaclesPerModule){
				 l1StandingEnemiesPerModule+=1;
			}else if( l1StandingEnemiesPerModule <4 && l1ObstaclesPerModule < l1StandingEnemiesPerModule){
				l1ObstaclesPerModule+=1;
			}else if( l1ObstaclesPerModule < 4){
				l1ObstaclesPerModule+=1;
			}
			
			
			// Passes 5% of each enemy weight on to the next difficulty, keeping the total. From
			// the defaults 1, 0, 0, 0, one call gives .95, .0475, .002375 and .000125.
			subtractedPercent = l1StandingEnemiesLevel1 * .05f;
			l1StandingEnemiesLevel1-= subtractedPercent;
			l1StandingEnemiesLevel2 += subtractedPercent;
			
			subtractedPercent = l1StandingEnemiesLevel2 * .05f;
			l1StandingEnemiesLevel2-= subtractedPercent;
			l1StandingEnemiesLevel3+= subtractedPercent;
			
			subtractedPercent = l1StandingEnemiesLevel3 * .05f;
			l1StandingEnemiesLevel3-= subtractedPercent;
			l1StandingEnemiesLevel4+= subtractedPercent;
	}
	
	/// <summary>
	/// Rolls Random.value, which lies in 0 to 1 inclusive, and walks the level's four weights as
	/// cumulative bounds. A roll at or below w1 gives 1, at or below w1+w2 gives 2, at or below
	/// w1+w2+w3 gives 3, and anything else gives 4. With weights .5, .3, .2 and 0, a roll of .7
	/// passes .5 but not .8, so the result is 2. Any share above the first three weights falls to
	/// 4.
	/// </summary>
	public int GetNextEnemyDifficulty(){
		if(levelSettings==null) levelSettings = FindObjectOfType(typeof(Settings)) as Settings;

		float level = Random.value;
		// The Dojo Endless scene uses level 1 weights whatever the current level is.
		if(levelSettings.currentLevel==1 || Application.loadedLevelName == "Dojo Endless"){
			if(level <= l1StandingEnemiesLevel1) {
				return 1;
			}else if( level > l1StandingEnemiesLevel1 && level <= (l1StandingEnemiesLevel1 + l1StandingEnemiesLevel2)){
				return 2;
			}else if(level > (l1StandingEnemiesLevel1 + l1StandingEnemiesLevel2) &&	level <= (l1StandingEnemiesLevel1 + l1StandingEnemiesLevel2 + l1StandingEnemiesLevel3)){
				return 3;
			}else{
				return 4;
			}
		}else if(levelSettings.currentLevel==2){
			if(level <= l2StandingEnemiesLevel1) {
				return 1;
			}else if( level > l2StandingEnemiesLevel1 && level <= (l2StandingEnemiesLevel1 + l2StandingEnemiesLevel2)){
				return 2;
			}else if(level > (l2StandingEnemiesLevel1 + l2StandingEnemiesLevel2) &&	level <= (l2StandingEnemiesLevel1 + l2StandingEnemiesLevel2 + l2StandingEnemiesLevel3)){
				return 3;
			}else{
				return 4;
			}
		}else if(levelSettings.currentLevel==3){
			if(level <= l3StandingEnemiesLevel1) {
				return 1;
			}else if( level > l3StandingEnemiesLevel1 && level <= (l3StandingEnemiesLevel1 + l3StandingEnemiesLevel2)){
				return 2;
			}else if(level > (l3StandingEnemiesLevel1 + l3StandingEnemiesLevel2) &&	level <= (l3StandingEnemiesLevel1 + l3StandingEnemiesLevel2 + l3StandingEnemiesLevel3)){
				return 3;
			}else{
				return 4;
			}
		}else if(levelSettings.currentLevel==4){
			// Level 4 compares with < and >=, so a roll that lands exactly on a bound takes the
			// higher difficulty, whereas the other levels take the lower one.
			if(level < l4StandingEnemiesLevel1) {
				return 1;
			}else if( level >= l4StandingEnemiesLevel1 && level < (l4StandingEnemiesLevel1 + l4StandingEnemiesLevel2)){
				return 2;
			}else if(level >= (l4StandingEnemiesLevel1 + l4StandingEnemiesLevel2) &&	level < (l4StandingEnemiesLevel1 + l4StandingEnemiesLevel2 + l4StandingEnemiesLevel3)){
				return 3;
			}else{
				return 4;
			}
		}else {
		// Every level other than 1 to 4 uses the level 5 weights.
		if(level <= l5StandingEnemiesLevel1) {
				return 1;
			}else if( level > l5StandingEnemiesLevel1 && level <= (l5StandingEnemiesLevel1 + l5StandingEnemiesLevel2)){
				return 2;
		}else if(level > (l5StandingEnemiesLevel1 + l5StandingEnemiesLevel2) &&	level <= (l5StandingEnemiesLevel1 + l5StandingEnemiesLevel2 + l5StandingEnemiesLevel3)){
				return 3;
			}else{
				return 4;
			}
		}
	}
	
	
	/// <summary>
	/// Starts at a random difficulty from 1 to 4, since the upper bound of the int Random.Range is
	/// exclusive. It then takes one enemy from the first difficulty that still has stock, stepping
	/// upward and wrapping from 4 back to 1, and decrements that count. For example, a start of 3
	/// with counts 2, 0, 0, 1 skips the empty 3 and returns 4, leaving that count at 0. Unlike the
	/// getters, this reads levelSettings without loading it, so Start must have run.
	/// </summary>
	public int GetActualNextEnemyDificulty(){
		int difficulty = Random.Range(1,5);
		for(int i = 0; i < 5; i ++){
			
			if(levelSettings.currentLevel == 1){
				if(difficulty == 1){
					if(actualL1StandingEnemiesL1 > 0){
						actualL1StandingEnemiesL1 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 2){
					if(actualL1StandingEnemiesL2 > 0){
						actualL1StandingEnemiesL2 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 3){
					if(actualL1StandingEnemiesL3 > 0){
						actualL1StandingEnemiesL3 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 4){
					if(actualL1StandingEnemiesL4 > 0){
						actualL1StandingEnemiesL4 -= 1;
						return difficulty;
					}else{
						// After wrapping to 1, difficulty 1 is only checked on the next loop pass,
						// and the five passes leave room for that.
						difficulty =1;
					}
				}
			}else if(levelSettings.currentLevel == 2){
				if(difficulty == 1){
					if(actualL2StandingEnemiesL1 > 0){
						actualL2StandingEnemiesL1 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 2){
					if(actualL2StandingEnemiesL2 > 0){
						actualL2StandingEnemiesL2 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 3){
					if(actualL2StandingEnemiesL3 > 0){
						actualL2StandingEnemiesL3 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 4){
					if(actualL2StandingEnemiesL4 > 0){
						actualL2StandingEnemiesL4 -= 1;
						return difficulty;
					}else{
						difficulty =1;
					}
				}
			}else if(levelSettings.currentLevel == 3){
				if(difficulty == 1){
					if(actualL3StandingEnemiesL1 > 0){
						actualL3StandingEnemiesL1 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 2){
					if(actualL3StandingEnemiesL2 > 0){
						actualL3StandingEnemiesL2 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 3){
					if(actualL3StandingEnemiesL3 > 0){
						actualL3StandingEnemiesL3 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 4){
					if(actualL3StandingEnemiesL4 > 0){
						actualL3StandingEnemiesL4 -= 1;
						return difficulty;
					}else{
						difficulty =1;
					}
				}
			}
			if(levelSettings.currentLevel == 4){
				if(difficulty == 1){
					if(actualL4StandingEnemiesL1 > 0){
						actualL4StandingEnemiesL1 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 2){
					if(actualL4StandingEnemiesL2 > 0){
						actualL4StandingEnemiesL2 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 3){
					if(actualL4StandingEnemiesL3 > 0){
						actualL4StandingEnemiesL3 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 4){
					if(actualL4StandingEnemiesL4 > 0){
						actualL4StandingEnemiesL4 -= 1;
						return difficulty;
					}else{
						difficulty =1;
					}
				}
			}
			if(levelSettings.currentLevel == 5){
				if(difficulty == 1){
					if(actualL5StandingEnemiesL1 > 0){
						actualL5StandingEnemiesL1 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 2){
					if(actualL5StandingEnemiesL2 > 0){
						actualL5StandingEnemiesL2 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 3){
					if(actualL5StandingEnemiesL3 > 0){
						actualL5StandingEnemiesL3 -= 1;
						return difficulty;
					}else{
						difficulty +=1;
					}
				}
				if(difficulty == 4){
					if(actualL5StandingEnemiesL4 > 0){
						actualL5StandingEnemiesL4 -= 1;
						return difficulty;
					}else{
						difficulty =1;
					}
				}
			}
		}
		
		// Reached when every count for the level is 0, or the level is not 1 to 5. The weighted
		// roll then decides and no count is spent.
		return GetNextEnemyDifficulty();
	}
}
