/*
 * Gives this object's renderer one of five materials, chosen by the currentEnv value of the
 * scene's Settings object.
 */
using UnityEngine;

public class WorldName : MonoBehaviour
{
	public Material bamboo;
	public Material dojo;
	public Material midnight;
	public Material cave;
	public Material volcano;

	
	Settings levelSettings;
	
	void Start()
	{
		// levelSettings is set only here, so SetToWorld must run after Start.
		levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	public void SetToWorld()
	{
		// Values 1 to 4 select bamboo, dojo, midnight and cave; any other value, such as 0 or 5,
		// falls through to volcano.
		if (levelSettings.currentEnv == 1)
		{
			GetComponent<Renderer>().material = bamboo;
			
		}
		else if (levelSettings.currentEnv == 2)
		{
			GetComponent<Renderer>().material = dojo;
			
		}
		else if (levelSettings.currentEnv == 3)
		{
			GetComponent<Renderer>().material = midnight;
			
		}
		else if (levelSettings.currentEnv == 4)
		{
			GetComponent<Renderer>().material = cave;
			
		}
		else
		{
			GetComponent<Renderer>().material = volcano;
			
		}
	}
	
}
