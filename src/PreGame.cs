/*
 * Holds the world scene and level picked for play, logs that choice to Flurry analytics and loads
 * the scene. ChoseWorld sets the selection, and PlayLevel maps it to a flat level number for the
 * event. ShowPreNumbers redraws the pre-game readouts.
 */
using UnityEngine;
using System.Collections.Generic;

public class PreGame : MonoBehaviour 
{
	public string worldToPlay;
	public int levelToPlay;
	
	public GameObject expEarned;
	public GameObject maxExp;
	public GameObject highScore;
	
	public void PlayLevel()
	{
		Dictionary<string,string> flurryparams = new Dictionary<string,string>();
		
		int realtoplay = 0;
		// Each world adds an offset to levelToPlay: level 2 in the dojo world logs 8.
		if(worldToPlay == "1_bamboo modules" || worldToPlay == "Boss1Scene")
		{
			realtoplay = 0;
		}
		if(worldToPlay == "2_dojo modules")
		{
			realtoplay = 6;
		}
		if(worldToPlay == "3_midnight modules" || worldToPlay == "Boss2Scene")
		{
			realtoplay = 11;
		}
		if(worldToPlay == "4_cave modules")
		{
			realtoplay = 17;
		}
		if(worldToPlay == "5_volcano modules")
		{
			realtoplay = 22;
		}
		realtoplay += levelToPlay;
		
		// The tutorial and the endless dojo replace the sum with fixed numbers, so these checks
		// must come after it.
		if(worldToPlay == "1_bamboo tutorial")
		{
			realtoplay = 0;
		}
		
		
		if(worldToPlay == "Dojo Endless")
		{
			realtoplay = 100;
		}
		
		
		flurryparams.Add("World",worldToPlay);
		flurryparams.Add("Level",realtoplay.ToString());
		
		Prime31.FlurryAnalytics.logEvent("LevelLoaded", flurryparams);

		
		// The scene loaded is worldToPlay itself, and the computed number is used only for the
		// event.
		Application.LoadLevel(worldToPlay);
	}
	
	public void ChoseWorld(string newWorld,int newLevel)
	{
		worldToPlay = newWorld;
		levelToPlay = newLevel;
	}
	
	public void ShowPreNumbers()
	{
		expEarned.GetComponent<PreGameNumbers>().ShowNumbers();
		
		
		
		maxExp.GetComponent<PreGameNumbers>().ShowNumbers();
		highScore.GetComponent<PreGameNumbers>().ShowNumbers();
	}
}
