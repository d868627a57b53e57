using UnityEngine;

/// <summary>
/// Runs Dojo Endless, found as "SceneController". The player's path loops (CharacterClass wraps
/// pathPosition), so a run goes round it again and again. Each path length run, deaths or not,
/// raises the player's speed and the level 1 difficulty, and each time round the modules are
/// filled again. It shows the running score and keeps the distance, score and kills the result
/// screen reads.
/// </summary>
public class SceneController : MonoBehaviour
{
	public EndlessScore endlessScore;

	private CharacterClass player;
	private ScoreDisplay scoreDisplay;
	private LevelController levelController;
	// Paths run so far, counting forward moves only: a death or a fall sets pathPosition back to 0.
	private float paths;
	private float lastPathPosition;
	private float pathLength;
	private int speedUps;
	private int shownScore = -1;

	void Start()
	{
		scoreDisplay = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>();
		levelController = FindObjectOfType(typeof(LevelController)) as LevelController;
	}

	void Update()
	{
		// The player comes from the menu's play button, so it is looked up until it is there.
		if(player == null)
		{
			GameObject found = GameObject.FindGameObjectWithTag("Player");
			if(found == null)
				return;
			player = found.GetComponent<CharacterClass>();
			lastPathPosition = player.pathPosition;
		}
		if(player.pathPosition > lastPathPosition)
			paths += player.pathPosition - lastPathPosition;
		// Passing the end of the path starts a new round of the modules.
		if(Mathf.FloorToInt(player.pathPosition) > Mathf.FloorToInt(lastPathPosition))
			Refill();
		lastPathPosition = player.pathPosition;
		// The length of the line through the path points, measured once the path is set.
		if(pathLength == 0)
			for(int i = 1; i < player.controlsPath.Count; i++)
				pathLength += Vector3.Distance(player.controlsPath[i-1].position, player.controlsPath[i].position);
		while(speedUps < Mathf.FloorToInt(paths))
		{
			speedUps++;
			player.IncreaseSpeed();
			levelController.UpgradeDificulty();
		}
		if(GetScore() != shownScore)
		{
			shownScore = (int)GetScore();
			endlessScore.ShowScore(shownScore);
		}
	}

	/// <summary>
	/// What is left of the last round's enemies and obstacles goes, and each module is filled
	/// again at the difficulty reached.
	/// </summary>
	void Refill()
	{
		foreach(string tag in new string[] { "EnemyStand", "EnemyMove", "Obstacle" })
			foreach(GameObject left in GameObject.FindGameObjectsWithTag(tag))
				Destroy(left);
		foreach(GameObject module in GameObject.FindGameObjectsWithTag("Module"))
		{
			ModuleClass moduleClass = module.GetComponent<ModuleClass>();
			moduleClass.Number_of_Standing = levelController.GetNumberOfStandingEndless();
			moduleClass.Fill();
		}
	}

	/// <summary>
	/// In the units of the scene, along the path.
	/// </summary>
	public float GetDistance()
	{
		return paths * pathLength;
	}

	/// <summary>
	/// The run's score, which is also the credits and experience it earns.
	/// </summary>
	public float GetScore()
	{
		return scoreDisplay.GetScore();
	}

	/// <summary>
	/// From the kill counter the enemies report to.
	/// </summary>
	public int GetKills()
	{
		return GameObject.FindGameObjectWithTag("EnemyKillCount").GetComponent<EnemiesKilled>().GetKillCount();
	}
}
