using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One stretch of a level, tagged "Module". pathList is its part of the player's path, in running
/// order. Its EnemyPoint children (tagged Pig, Rat, Chameleon or Bird) and Obstacle children mark
/// places, which it fills on its first frame, once every Start has run, as the LevelController
/// says: Number_of_Standing standing enemies on the first points, GetNumberOfMoving running enemies
/// of the kinds of the next points, and GetCurrentObstaclePerModule obstacles.
/// </summary>
public class ModuleClass : MonoBehaviour
{
	public List<Transform> pathList;
	public int Number_of_Standing;
	/// <summary>
	/// Enemy prefabs by the point's tag, four each: index 0 to 3 is difficulty 1 to 4, which is the
	/// enemy's starting health.
	/// </summary>
	public GameObject[] pigs, rats, chameleons, birds;
	public GameObject obstacle;
	private bool filled;

	void Update()
	{
		if(filled)
			return;
		filled = true;
		Fill();
	}

	/// <summary>
	/// Places the enemies and obstacles that the LevelController gives this module now.
	/// </summary>
	public void Fill()
	{
		// A scene with no LevelController (a boss scene) only takes its path from the modules.
		LevelController levelController = FindObjectOfType(typeof(LevelController)) as LevelController;
		if(levelController == null)
			return;
		EnemyPoint[] points = GetComponentsInChildren<EnemyPoint>();
		Obstacle[] places = GetComponentsInChildren<Obstacle>();
		int standing = Mathf.Min(Number_of_Standing, points.Length);
		int moving = Mathf.Min(levelController.GetNumberOfMoving(), points.Length - standing);
		int obstacles = Mathf.Min(levelController.GetCurrentObstaclePerModule(), places.Length);
		for(int i = 0; i < obstacles; i++)
		{
			Instantiate(obstacle, places[i].transform.position, places[i].transform.rotation);
		}
		for(int i = 0; i < standing + moving; i++)
		{
			string kind = points[i].tag;
			GameObject[] prefabs = kind == "Pig" ? pigs : kind == "Rat" ? rats : kind == "Chameleon" ? chameleons : birds;
			GameObject enemy = Instantiate(prefabs[levelController.GetActualNextEnemyDificulty() - 1],
				points[i].transform.position, points[i].transform.rotation);
			// PauseButton and the "Resume" button find enemies by these names.
			enemy.name = (i < standing ? "Stand" : "Enemy") + kind;
			enemy.tag = i < standing ? "EnemyStand" : "EnemyMove";
			if(i >= standing)
			{
				// A runner starts at this module's end and runs the player's path back to its start,
				// toward the player.
				List<Transform> path = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().controlsPath;
				List<Transform> back = path.GetRange(0, path.IndexOf(pathList[pathList.Count - 1]) + 1);
				back.Reverse();
				enemy.GetComponent<EnemyClass>().enemyPath = back;
				enemy.transform.position = back[0].position;
			}
		}
	}
}
