/*
 * Loads the MenuScreen scene on the second Update after the object starts.
 */
using UnityEngine;

public class PassThrough : MonoBehaviour {
	
	void Update () {
		count++;
		if(count == 2)
		{
			Application.LoadLevel("MenuScreen");
		}
	}
	
	int count = 0; 
}
