/*
 * Shows a score as a row of spawned digit objects, each given the material from numbers for its
 * digit, after removing the previous ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessScore : MonoBehaviour {

	public Material[] numbers;
	public GameObject numberObject;

	private List<GameObject> myNumbers;

	// Use this for initialization
	void Start () {
		myNumbers = new List<GameObject>();
	}


	public void ShowScore(int newScore)
	{
		ClearList ();
		List<int> digits = new List<int> ();
		int tempScore = 0;
		tempScore = newScore;

		// Digits come out least significant first, e.g. 305 gives 5, 0, 3; zero gives none, hence
		// the fallback below.
		while (tempScore != 0)
		{
			digits.Add (tempScore % 10);
			tempScore /= 10;
		}

		if (digits.Count == 0)
			digits.Add (0);

		for (int i=0; i<digits.Count; i++)
		{
			GameObject newObj = Instantiate (numberObject);
			newObj.transform.parent = this.transform;
			// Digit i sits i units left, so the ones digit is rightmost.
			newObj.transform.localPosition = -new Vector3(1f, 0, 0) * (float)i;
			newObj.GetComponent<Renderer>().material = numbers[digits[i]];
			myNumbers.Add(newObj);
		}
	}

	private void ClearList()
	{
		while (myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}

}
