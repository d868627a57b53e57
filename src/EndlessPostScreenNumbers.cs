/*
 * Draws one statistic of the endless-mode result or pre-game screens as a row of digit tiles, and
 * the GameObject's name decides which statistic. ShowNumbers first destroys the tiles from its
 * last call. It then reads the value from the scene controller, the score display or the database
 * and splits it into decimal digits. It spawns one numberObject per digit and gives it the
 * matching material from numbers. Start must run first, because it creates the tile list and finds
 * the database; while the post-game camera is enabled, Update redraws the Credits readout whenever
 * the database's credits change.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessPostScreenNumbers : MonoBehaviour 
{
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	public CameraControl cameraControl;
	public Camera postGameCamera; 
	
	private SceneController sceneController;
	private int showingCredits;
	
	void Start()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	void Update()
	{
		// The comparison with the last shown value means the row is rebuilt only when the value
		// changes, not on every frame.
		if(postGameCamera != null && postGameCamera.enabled && name == "Credits" && showingCredits != Database.credits)
		{
			ShowNumbers();
		}
	}
	
	public void ShowNumbers()
	{
		ClearList();
		// The scene controller is looked up only once it exists; the Distance, CreditsGained and
		// EnemiesKilled readouts depend on it.
		if(sceneController == null && GameObject.Find("SceneController") != null)
		{
			sceneController = GameObject.Find("SceneController").GetComponent<SceneController>();
		}
		
		List<int> digits = new List<int>();
		int number = 0;
		float scale = 0.8f;
		if(name == "Distance")
		{
			number = (int)sceneController.GetDistance();
			scale = 0.7f;
		}else if(name == "Score" || name== "XPGained")
		{
			number = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore();
			// Every ShowNumbers call on a Score or XPGained object passes the score on to the
			// database.
			Database.EarnExpAndCreditsEndless(number);
			if(name == "Score")
			{
				scale = 1.3f;
			}
		}else if(name == "CreditsGained")
		{
			number = Mathf.CeilToInt(sceneController.GetScore());
		}else if(name == "EnemiesKilled")
		{
			number = sceneController.GetKills();
			scale = 0.7f;
		}else if(name == "TopScore")
		{
			number = Database.GetTopScore();
		}else if(name == "Credits")
		{
			number = Database.credits;
			showingCredits = number;
			scale = 0.5f;
		}else if(name == "Experience")
		{
			number = Database.experience;
			scale = 0.5f;
		}
		
		// Digits are collected least significant first: 305 gives 5, 0, 3.
		while(number != 0)
		{
			digits.Add(number%10);
			number = Mathf.FloorToInt(number/10);
		}
		
		// The loop yields no digits for a value of zero, so a single 0 tile is added; any name not
		// matched above also lands here.
		if(digits.Count == 0)
		{
			digits.Add(0);
		}
		
		for(int i = 0; i < digits.Count;i++)
		{
			GameObject digitTile = Instantiate(numberObject);
			digitTile.transform.parent = transform;
			// Tile i sits i*scale units left of the origin, so the ones digit is rightmost. With
			// scale 0.8, 305 puts 5 at 0, 0 at -0.8 and 3 at -1.6.
			digitTile.transform.localPosition = new Vector3(0.00f,0.00f,0.00f) -new Vector3(1.0f,0.00f,0.00f)*scale*i;
			digitTile.transform.localScale = new Vector3(1.3f*scale,1.2f*scale,0.5f);
			
			digitTile.GetComponent<Renderer>().material = numbers[digits[i]];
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
