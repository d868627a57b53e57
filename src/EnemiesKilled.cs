/*
 * Counts enemy kills during a level, turns them into score through ScoreDisplay, and later shows
 * the kill total as a percentage in digit tiles. NewKill increments both the running total and a
 * per-level tally in enemiesKilled, and the weights on that tally give the kill experience sent to
 * the score display. ShowKillCount draws the percentage and then calls ClearValues, so the counts
 * reset after each display.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemiesKilled : MonoBehaviour 
{
	
	public int expMultiplier;
	
	void Start()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		enemiesKilled = new int[4];
		enemiesKilled[0] = 0;
		enemiesKilled[1] = 0;
		enemiesKilled[2] = 0;
		enemiesKilled[3] = 0;
	}
	
	public void NewKill(int enemyLevel)
	{
		killCount++;
		// enemyLevel must be 0 to 3, the size of the tally array.
		enemiesKilled[enemyLevel]++;
		if(scoreDisplay == null)
		{
			scoreDisplay = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>();
		}
		// GetKillExp is recomputed from all tallies, so the full running kill value is passed on
		// every kill.
		scoreDisplay.NewKillScore(GetKillExp());
	}
	
	public void ShowKillCount()
	{
		ClearList();
		List<int> digits = new List<int>();
		int tempKills = killCount;
		// This is the percentage of the level's enemy count, truncated by integer division: 7
		// kills of 20 gives 35.
		tempKills = (tempKills*100)/Database.GetMaxEnemies();
		
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene")
		{
			// Boss scenes always show 100.
			tempKills = 100;
		}
		
		while(tempKills != 0)
		{
			digits.Add(tempKills%10);
			tempKills = Mathf.FloorToInt(tempKills/10);
		}
		
		if(digits.Count == 0)
		{
			digits.Add(0);
		}
		
		for(int i = 0; i < digits.Count;i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			digitTile.transform.localPosition = -new Vector3(0.05f,0.00f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.07f,0.12f,0.05f);
			
			digitTile.GetComponent<Renderer>().material = numbers[digits[i]];
			myNumbers.Add(digitTile);
		}
		
		ClearValues();
	}
	
	public void ClearValues()
	{
		killCount = 0;
		enemiesKilled = new int[4];
		enemiesKilled[0] = 0;
		enemiesKilled[1] = 0;
		enemiesKilled[2] = 0;
		enemiesKilled[3] = 0;
	}
	
	public int GetKillCount()
	{
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene")
		{
			// In boss scenes the count is overwritten to 1 before it is returned.
			killCount = 1;
		}
		return killCount;
	}
	
	public int GetKillExp()
	{
		int tempExp = 0;
		// Levels 0 to 3 are worth 2, 3, 4 and 5: two level-0 kills and one level-3 kill give 9.
		tempExp = enemiesKilled[0]*2+enemiesKilled[1]*3+enemiesKilled[2]*4+enemiesKilled[3]*5;
		
		return tempExp;
	}
	
	void ClearList()
	{
		while(myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}

	public Material[] numbers;
	public GameObject numberObject;
	
	
	private int killCount;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	
	private int[] enemiesKilled;
	
	private ScoreDisplay scoreDisplay;
}
