/*
 * Shows the lives bonus on the level result screen as three digit rows: the player's remaining
 * lives, the expMultiplier and their product. ShowLives reads Lives from the object tagged Player
 * and stores it for GetLivesExp. It then clears the previous tiles and rebuilds every tile. Start
 * must run first to create the tile list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PostLives : MonoBehaviour 
{
	
	public int expMultiplier;
	
	void Start()
	{
		myNumbers = new List<GameObject>();
	}
	
	public void ShowLives()
	{
		ClearList();
		List<int> livesValue = new List<int>();
		List<int> expMultValue = new List<int>();
		List<int> expMoneyValue = new List<int>();
		
		if(GameObject.FindGameObjectWithTag("Player") == null)
		{
			// Logging is the only handling here, and the next line reads the player's
			// CharacterClass directly.
			Debug.Log("Is Null");
		}
		
		lives = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().Lives;
		
		int tempLives = lives;
		int tempExp = expMultiplier;
		// The product is the bonus drawn in the third row: 3 lives with a multiplier of 50 gives
		// 150.
		int moneywinning = expMultiplier*tempLives;
		
		while(tempLives != 0)
		{
			livesValue.Add(tempLives%10);
			tempLives = Mathf.FloorToInt(tempLives/10);
		}
		
		while(tempExp != 0)
		{
			expMultValue.Add(tempExp%10);
			tempExp = Mathf.FloorToInt(tempExp/10);
		}
		
		while(moneywinning != 0)
		{
			expMoneyValue.Add(moneywinning%10);
			moneywinning = Mathf.FloorToInt(moneywinning/10);
		}
		
		// Each row that came out empty because its value was zero gets a single 0 tile.
		if(livesValue.Count == 0)
		{
			livesValue.Add(0);
		}
		
		if(expMultValue.Count == 0)
		{
			expMultValue.Add(0);
		}
		
		if(expMoneyValue.Count == 0)
		{
			expMoneyValue.Add(0);
		}
		
		for(int i = 0; i < livesValue.Count; i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			// Lives start at x -0.44 and the multiplier at -0.275, and each further digit is 0.055
			// to the left, so the three rows sit side by side with the product's ones digit at 0.
			digitTile.transform.localPosition = new Vector3(-0.44f,0.00f,0.00f) -new Vector3(0.055f,0.00f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.07f,0.12f,0.05f);
			
			digitTile.GetComponent<Renderer>().material = numbers[livesValue[i]];
			myNumbers.Add(digitTile);
		}
		
		for(int i = 0; i < expMultValue.Count; i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			digitTile.transform.localPosition = new Vector3(-0.275f,0.00f,0.00f) -new Vector3(0.055f,0.00f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.07f,0.12f,0.05f);
			
			digitTile.GetComponent<Renderer>().material = numbers[expMultValue[i]];
			
			myNumbers.Add(digitTile);
		}
		
		for(int i = 0; i < expMoneyValue.Count; i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			
			digitTile.transform.localPosition = -new Vector3(0.055f,0.00f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.07f,0.12f,0.05f);
			
			digitTile.GetComponent<Renderer>().material = numbers[expMoneyValue[i]];
			
			myNumbers.Add(digitTile);
		}
	}
	
	public int GetLivesExp()
	{
		// Uses lives from the last ShowLives call, so it returns 0 until ShowLives has run.
		return lives*expMultiplier;
	}
	
	public void ClearList()
	{
		while(myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}

	public Material[] numbers;
	public GameObject numberObject;
	
	
	private List<GameObject> myNumbers;
	
	private int lives;
}
