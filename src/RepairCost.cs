/*
 * Rebuilds the repair cost as a row of digit objects every frame while myCamera is enabled. The
 * old digits are destroyed first.
 */
using UnityEngine;
using System.Collections.Generic;

public class RepairCost : MonoBehaviour {
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	Settings settings;
	public Camera myCamera;
	// Use this for initialization
	void Start () {
		myNumbers = new List<GameObject> ();
		settings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	// Update is called once per frame
	void Update () {
		if(myCamera.enabled){
			UpdateCost();
		}
	}

	public void UpdateCost()
    {
		ClearList ();
		int doneValue = settings.GetRepairCost();
		List<int> numberList = new List<int>();
		// Digits are collected least significant first, e.g. 250 becomes 0, 5, 2.
		while (doneValue != 0) {
				numberList.Add (doneValue % 10);
				doneValue /= 10;
		}
		//Corner case:
		if(numberList.Count==0){
			numberList.Add(0);
		}
		for (int i=0; i<numberList.Count; i++) {
			GameObject tempObject = Instantiate(numberObject);
			tempObject.transform.parent = this.transform;
			// Digit i sits at x = 0.75*i, so for 250 the 0 is at 0, the 5 at 0.75 and the 2 at
			// 1.5.
			tempObject.transform.localPosition = new Vector3(.75F,0,0)*(float)i;
			tempObject.transform.localScale = new Vector3(1F, 1F, 1F);
			tempObject.GetComponent<Renderer>().material = numbers[numberList[i]];
			myNumbers.Add(tempObject);
		}
	}

	private void ClearList(){
		while (myNumbers.Count>0) {
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
