/*
 * Shows experience and credits totals as two rows of digit tiles, with the credits row 0.21 units
 * below the experience row. Callers pass both values to ShowExpAndCredits, which clears the
 * previous tiles first, and Start must have run to create the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class XPandCredits : MonoBehaviour
{
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	
	void Start()
	{
		myNumbers = new List<GameObject>();
	}
	
	public void ShowExpAndCredits(int totalExpEarned, int totalCreditEarned)
	{
		ClearList();
		List<int> digitExp = new List<int>();
		List<int> digitCredits = new List<int>();
		// Both loops use up their parameters, leaving them at 0, and collect the ones digit first:
		// 120 gives 0, 2, 1.
		while(totalExpEarned != 0)
		{
			digitExp.Add(totalExpEarned%10);
			totalExpEarned = Mathf.FloorToInt(totalExpEarned/10);
		}
		while(totalCreditEarned != 0)
		{
			digitCredits.Add(totalCreditEarned%10);
			totalCreditEarned = Mathf.FloorToInt(totalCreditEarned/10);
		}
		// A zero total gets a single 0 tile, so each row always shows at least one digit.
		if(digitExp.Count == 0)
		{
			digitExp.Add(0);
		}
		if(digitCredits.Count == 0)
		{
			digitCredits.Add(0);
		}
		
		for(int i = 0; i < digitExp.Count;i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			// Each further digit is 0.055 to the left, which puts the ones digit at x 0.
			digitTile.transform.localPosition = new Vector3(0.000f,0.000f,0.000f) -new Vector3(0.055f,0.000f,0.000f)*i;
			digitTile.transform.localScale = new Vector3(0.070f,0.120f,0.050f);
			
			
			digitTile.GetComponent<Renderer>().material = numbers[digitExp[i]];
			
			myNumbers.Add(digitTile);
		}
		
		for(int i = 0; i < digitCredits.Count;i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			digitTile.transform.localPosition = new Vector3(0.000f,-0.210f,0.00f) -new Vector3(0.055f,0.000f,0.00f)*i;
			digitTile.transform.localScale = new Vector3(0.070f,0.120f,0.050f);
			digitTile.GetComponent<Renderer>().material = numbers[digitCredits[i]];
			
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
