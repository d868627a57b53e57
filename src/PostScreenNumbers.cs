/*
 * Draws the credits earned on a level's result screen as digit tiles, with the value chosen by the
 * object's name. For CreditsEarned it reads the score, shows it on the bonus screen and records it
 * with the database. For CreditsEarnedTutorial it shows 50 until the tutorial is complete, then 0.
 * Any other name shows a single 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class PostScreenNumbers : MonoBehaviour 
{
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	public CameraControl cameraControl;
	public Camera postGameCamera; 
	public BonusScreen bonusScreen;
	
	void Start()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	public void ShowNumbers()
	{
		ClearList();
		List<int> digits = new List<int>();
		int number = 0;
		float scale = 0.9f;
		if(name == "CreditsEarned")
		{
			float moneyEarned = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore();
			bonusScreen.Show((int)moneyEarned);
			Database.UpdateLevelScore(Mathf.CeilToInt(moneyEarned));
			number = (int)moneyEarned;
		}else if(name == "CreditsEarnedTutorial")
		{
			if(!GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IsTutorialComplete())
			{
				number = 50;
			}else
			{
				number = 0;
			}
		}
		
		
		// Digits come out ones first, and zero gives an empty list, which the next check turns
		// into one 0 tile.
		while(number != 0)
		{
			digits.Add(number%10);
			number = Mathf.FloorToInt(number/10);
		}
		
		if(digits.Count == 0)
		{
			digits.Add(0);
		}
		
		
		for(int i = 0; i < digits.Count;i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			// Spacing and size are multiplied by the scale of 0.9, so each digit sits 0.0495 to
			// the left of the previous one.
			digitTile.transform.localPosition = -new Vector3(0.055f*scale,0.00f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.07f*scale,0.12f*scale,0.05f);
			
			
			digitTile.GetComponent<Renderer>().material = numbers[digits[i]];
			
			myNumbers.Add(digitTile);
		}
	}
	
	void ClearList()
	{
		while(myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
