using UnityEngine;

/// <summary>
/// Holds the level name used by the stash button, which defaults to Home.
/// </summary>
public class DataTransfer : MonoBehaviour {
	
	//store the name of the next level for the stash button
	public string stashNextButtonName = "Home";
}
