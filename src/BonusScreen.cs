using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The post screen's bonus panel. Show turns it on and draws the credits earned, one digit object
/// per decimal digit, the ones digit first and each next one 0.055 further left.
/// </summary>
public class BonusScreen : MonoBehaviour
{
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers = new List<GameObject>();

	public void Show(int credits)
	{
		GetComponent<Renderer>().enabled = true;
		foreach(GameObject number in myNumbers)
			Destroy(number);
		myNumbers.Clear();
		// Runs once for 0, so a level with no credits shows a 0.
		do
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			digitTile.transform.localPosition = -new Vector3(0.055f, 0, 0) * myNumbers.Count;
			digitTile.GetComponent<Renderer>().material = numbers[credits % 10];
			myNumbers.Add(digitTile);
			credits /= 10;
		} while(credits != 0);
	}
}
