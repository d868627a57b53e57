using UnityEngine;

/// <summary>
/// Writes the player's values and the elapsed time into this object's GUIText every frame.
/// </summary>
public class StatKeeper : MonoBehaviour
{
	public GameObject character;
	private CharacterClass player;
	private float timer;
	
	// Use this for initialization
	void Start()
	{
		player = character.GetComponent("CharacterClass") as CharacterClass;
		
		
	}
	
	// Update is called once per frame
	void Update()
	{
		timer += Time.deltaTime;
		
		// The "Modules Passed" label shows player.Health. The "-0.0-" format gives one decimal
		// between dashes, for example 12.34 becomes "-12.3-".
		GetComponent<GUIText>().text = "Modules Passed: " + player.Health +"\nTimer: " + timer.ToString("-0.0-") + "\nLives: " + player.Lives + "\n" + "Score: " + player.Score;
	}
}
