/*
 * Draws a pre-game statistic as small digit tiles. Only an object named HighScore shows a value,
 * the database's earned experience, and any other name shows 0. Awake sets up the list and the
 * database, so ShowNumbers also works when it is called before Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreGameNumbers : MonoBehaviour 
{
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	
	public CameraControl cameraControl;
	public Camera preGameCamera; 
	void Awake()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	public void ShowNumbers()
	{
		// An inactive object keeps its old tiles, because the return comes before the clearing.
		if(!gameObject.active)
		{
			return;
		}
		ClearList();
		List<int> digits = new List<int>();
		int number = 0;
		
		if(name == "HighScore")
		{
			
			number = Database.GetEarnedExp();
		}
		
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
			// These tiles are half the size of the result screens' tiles and sit 0.025 apart.
			digitTile.transform.localPosition = -new Vector3(0.025f,0.00f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.035f,0.06f,0.05f);
			
			
			digitTile.GetComponent<Renderer>().material = numbers[digits[i]];
			
			myNumbers.Add(digitTile);
		}
	}
	
	void ClearList()
	{
		// The null check covers a call made before Awake has run.
		if(myNumbers != null)
		{
			while(myNumbers.Count > 0)
			{
				Destroy(myNumbers[0]);
				myNumbers.RemoveAt(0);
			}
		}
	}
}
