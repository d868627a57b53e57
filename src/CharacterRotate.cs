using UnityEngine;

/// <summary>
/// Keeps a reference to the player component and looks it up again by the Player tag whenever it
/// has been lost.
/// </summary>
public class CharacterRotate : MonoBehaviour {

	//player one object
	public CharacterClass playerOne;
	
	//rotation speed
	public float horizontalSpeed;
	//vertical speed
	public float verticalSpeed;
	
	void Start () {
        playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
	}
	
	void Update () {
		
		//if the player object is not found then check again and set it to that if it is found
        if (playerOne == null)
        {
            // The tag lookup returns null when no player exists yet, so the frame is skipped
            // rather than failing on GetComponent.
            if (GameObject.FindGameObjectWithTag("Player") == null)
            {
                return;
            }
            else
            {
                playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
            }
        }
	}
}
