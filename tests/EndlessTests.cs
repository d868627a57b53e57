using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Endless mode, from the start's PlayMenu through "Dojo Endless" to its result screen.</summary>
public class EndlessTests : GameTest
{
	static void Tap(string name) { Host.Tap(name); Host.Run(0.5f); }
	static CharacterClass Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>(); }
	static string Current() { return Find<CameraControl>("CameraControls").GetCurrentCamera().name; }

	/// <summary>The number drawn in digit tiles under that object, ones first.</summary>
	static int Shown(Transform numbers)
	{
		int n = 0, place = 1;
		foreach (Transform digit in numbers) { n += (digit.GetComponent<Renderer>().material.name.Last() - '0') * place; place *= 10; }
		return n;
	}
	static int Shown(string name) { return Shown(GameObject.Find("PostGameEndlessCamera").transform.Find(name)); }

	static void PlayEndless()
	{
		Tap("PlayMenu");
		Tap("Infinite");
		Tap("PlayEndless");
		Host.Run(3.5f);
	}

	float topSpeed;

	/// <summary>Runs until the lives are out, attacking for the first seconds; the score, as the run shows it.</summary>
	int RunToResult(float attackSeconds)
	{
		ScoreDisplay score = Find<ScoreDisplay>("ScoreDisplay");
		for (float t = 0; Current() != "PostGameEndlessCamera"; t += 0.5f)
		{
			Assert.True(t < 60, "the lives never ran out");
			if (t < attackSeconds) Host.PressKey(KeyCode.RightArrow);
			Host.Run(0.5f);
			topSpeed = Mathf.Max(topSpeed, Player().speed);
		}
		Assert.Equal(score.GetScore(), Shown(GameObject.Find("EndlessScore").transform));
		return score.GetScore();
	}

	[Fact]
	public void EndlessRunShowsItsResultThenReplaysAndGoesBack()
	{
		PlayEndless();
		float speed = Player().speed;
		int first = RunToResult(8);
		SceneController scene = Find<SceneController>("SceneController");
		DatabaseUsage database = Find<DatabaseUsage>("DatabaseAccess");
		// Each death sent the player back to the path's start, yet the run went farther than the path
		// and got faster.
		Assert.True(scene.GetDistance() > 116);
		Assert.True(topSpeed > speed);
		Assert.Equal((int)scene.GetDistance(), Shown("Distance"));
		Assert.Equal(scene.GetKills(), Shown("EnemiesKilled"));
		Assert.True(first > 0);
		foreach (string name in new[] { "Score", "CreditsGained", "TopScore", "Credits" }) Assert.Equal(first, Shown(name));
		Assert.Equal(first, database.credits);
		Assert.Equal(first, database.experience);

		Tap("ReplayEndless");
		Assert.Equal("Main Camera", Current());
		Host.Run(3.5f);
		int second = RunToResult(16);
		Assert.True(second > first);
		Assert.Equal(second, Shown("TopScore"));
		Assert.Equal(first + second, Shown("Credits"));
		Assert.Equal(first + second, database.experience);

		Tap("BackEndless");
		Assert.Equal("PlayMenuCamera", Current());
		Tap("Infinite");
		Assert.Equal(second, Shown(GameObject.Find("PreGameEndlessCamera").transform.Find("TopScore")));
	}

	[Fact]
	public void EachRoundOfThePathRefillsTheModulesOnceAtTheRaisedDifficulty()
	{
		PlayEndless();
		CharacterClass player = Player();
		LevelController levels = Object.FindObjectOfType<LevelController>();
		while (player.pathPosition < 1)
		{
			Assert.True(Time.time < 30, "the first round took too long");
			Host.PressKey(KeyCode.RightArrow);
			Host.Run(0.25f);
		}
		Host.Run(0.1f);
		GameObject[] modules = GameObject.FindGameObjectsWithTag("Module");
		int places = modules.Sum(m => m.GetComponentsInChildren<EnemyPoint>().Length);
		int enemies = GameObject.FindGameObjectsWithTag("EnemyStand").Length + GameObject.FindGameObjectsWithTag("EnemyMove").Length;
		// By the second round the running count is at its most, so each place holds one new enemy and
		// nothing is left of the first round.
		Assert.Equal(places, enemies);
		Assert.All(modules, m => Assert.Single(m.GetComponents<ModuleClass>()));
		Assert.Equal(0.075f + 0.0025f, player.speed, 4);
		Assert.True(levels.l1StandingEnemiesLevel1 < 1);
	}

	[Fact]
	public void DojoEndlessPicksEnemiesByLevelOneWhateverTheLevel()
	{
		PlayEndless();
		LevelController levels = Object.FindObjectOfType<LevelController>();
		Object.FindObjectOfType<Settings>().currentLevel = 2;
		// Level 1 has only difficulty-1 enemies in this scene; level 2 would give harder ones.
		Assert.All(Enumerable.Range(0, 30), i => Assert.Equal(1, levels.GetNextEnemyDifficulty()));
	}
}
