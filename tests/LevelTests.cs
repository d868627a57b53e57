/*
 * Plays Bamboo level 1, and a few other scenes, from the opening scene, driving the game with
 * taps, keys and swipes and stepping it frame by frame through Host. Until is the one waiting
 * loop: it checks its condition, then runs one fixed frame. Fight is Until with the attack key
 * pressed whenever an enemy is in reach. Screens are told apart by the name of the camera
 * CameraControl reports, and numbers on screen by the last character of each digit tile's material
 * name. Tests that set PlayerPrefs before play call Restart, so the new values are read at start.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// From the start: playing a level, running and fighting, enemies, pickups,
/// lives and armour, the level's end, the tutorial and the character's XML; then the faults mended
/// on the way.
/// </summary>
public class LevelTests : GameTest
{
	static void Tap(string name) { Host.Tap(name); Host.Run(0.5f); }
	/// <summary>A key and the frame after, in which the player acts on it.</summary>
	static void Key(KeyCode key) { Host.PressKey(key); Host.Frame(); }
	static CharacterClass Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>(); }
	static string Screen() { return Find<CameraControl>("CameraControls").GetCurrentCamera().name; }
	static bool Playing(string clip) { return Player().GetComponent<Animation>().IsPlaying(clip); }
	static EnemyClass[] Enemies() { return UnityEngine.Object.FindObjectsOfType<EnemyClass>(); }
	static int Score() { return Find<ScoreDisplay>("ScoreDisplay").GetScore(); }
	/// <summary>The digits a display drew, highest first.</summary>
	static string Digits(string name) { return string.Concat(GameObject.Find(name).transform.Cast<Transform>().Reverse().Select(t => t.GetComponent<Renderer>().material.name.Last())); }

	/// <summary>Bamboo level 1 from the map, played once the countdown and the start hold are over.</summary>
	static void Play()
	{
		Tap("LevelSelection");
		Tap("Level1");
		Tap("Play");
		Host.Run(3.5f);
	}

	/// <summary>Frames until the condition holds; false when the time ran out first.</summary>
	static bool Until(Func<bool> done, float seconds)
	{
		// Each pass is one fixed frame, so 2 seconds at a 0.02 step is 100 frames; the condition
		// is checked once more after the last frame.
		for (float t = 0; t < seconds; t += Time.fixedDeltaTime)
		{
			if (done()) return true;
			Host.Frame();
		}
		return done();
	}

	/// <summary>Runs on, attacking each enemy that comes within reach, until done (by default: another screen shows).</summary>
	static bool Fight(float seconds, Func<bool> done = null)
	{
		return Until(() =>
		{
			float x = Player().transform.position.x;
			// An enemy counts as in reach from 1 unit behind the player to 3 ahead on x.
			// RightArrow is the attack key, as the attack test shows.
			if (Enemies().Any(e => e.transform.position.x - x < 3 && e.transform.position.x - x > -1))
				Host.PressKey(KeyCode.RightArrow);
			return done != null ? done() : Screen() != "Main Camera";
		}, seconds);
	}

	[Fact]
	public void PlayLoadsTheLevelCountsDownAndRunsTheModulesPath()
	{
		Tap("LevelSelection");
		Tap("Level1");
		Tap("Play");
		Assert.Contains("Analytics event LevelLoaded World=1_bamboo modules, Level=1", Output);
		Assert.Equal("1_bamboo modules", SceneManager.GetActiveScene().name);
		Assert.Equal("Player(Clone)", Player().name);
		Assert.Equal("Main Camera", Screen());
		// The countdown holds the game at time scale 0 until it is over.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Count 3", Find<Renderer>("CountdownNumber(Clone)").material.name);
		// The player's path is every module's path points joined in module order, 18 in this
		// level.
		Assert.Equal(Find<ModuleController>("ModuleController").modules.SelectMany(m => m.pathList), Player().controlsPath);
		Assert.Equal(18, Player().controlsPath.Count);
		Host.Run(3.5f);
		Assert.Equal(1, Time.timeScale);
		Host.Run(1);
		Assert.True(Player().pathPosition > 0.05f);
		Assert.True(Player().transform.position.x > LevelScenes.start.x + 3);
	}

	[Fact]
	public void SwipesKeysAndButtonsJumpAttackSpinSlideAndDive()
	{
		Play();
		Rigidbody body = Player().GetComponent<Rigidbody>();
		Host.Swipe("up");
		Assert.True(body.velocity.y > 0);
		Host.Run(0.1f);
		// A second swipe 0.1 s into the jump makes it a double jump.
		Host.Swipe("up");
		Assert.True(Playing("J_DoubleJump1"));
		Assert.True(Until(() => Playing("J_LandMed1"), 3));
		Host.Run(0.5f);
		// Three attack keys 0.2 s apart chain the three unarmed attacks in turn.
		Key(KeyCode.RightArrow);
		Assert.True(Playing("J_AttackUnarmedC1"));
		Host.Run(0.2f);
		Key(KeyCode.RightArrow);
		Assert.True(Playing("J_AttackUnarmedC2"));
		Host.Run(0.2f);
		Key(KeyCode.RightArrow);
		Assert.True(Playing("J_AttackUnarmedC3"));
		Host.Run(0.5f);
		Tap("LeftButton");
		Assert.True(Player().isDefending);
		Assert.True(Playing("J_TailWhip1"));
		Tap("DownButton");
		Assert.True(Player().IsSliding());
		Host.Run(1);
		// Up and then a swipe down while in the air make a dive, and the dive ends in a landing
		// roll.
		Host.PressKey(KeyCode.UpArrow);
		Host.Run(0.2f);
		Host.Swipe("down");
		Assert.True(Player().diving);
		Assert.True(Until(() => Playing("J_LandRoll1"), 2));
	}

	[Fact]
	public void PauseHoldsTheRunAndTheSpeedToggleSetsTheNextRun()
	{
		Play();
		Tap("PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find<Camera>("PauseCamera").enabled);
		Assert.All(Enemies(), e => Assert.True(e.isPaused));
		float at = Player().pathPosition;
		Host.Run(1);
		// While the game is paused, the path position does not move however long the game runs.
		Assert.Equal(at, Player().pathPosition);
		Tap("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Player().pathPosition > at);
		Tap("SpeedButton");
		// The toggle changes the speed at once, and after Replay the run starts at 0.12.
		Assert.Equal(0.0835f, Player().speed);
		Tap("Replay");
		Host.Run(3.5f);
		Assert.Equal(0.12f, Player().speed);
	}

	[Fact]
	public void EnemiesAreCountedRunAttackHurtAndDieForTheScore()
	{
		Play();
		// This level counts 9 enemies, the divisor of the kill percentage checked in the end test.
		Assert.Equal(9, Find<DatabaseUsage>("DatabaseAccess").enemyCount);
		EnemyClass runner = Enemies().First(e => e.tag == "EnemyMove");
		float x = runner.transform.position.x;
		Host.Run(1);
		Assert.True(runner.transform.position.x < x);
		// The standing pig on the path attacks as the player passes, and its touch costs a life.
		EnemyClass pig = Enemies().First(e => e.name == "StandPig");
		Assert.True(Until(() => pig.GetComponent<Animation>().IsPlaying("J_AttackThrust2"), 4));
		float at = 0;
		// at keeps the player's x from the last frame before the life was lost, and the pig must
		// be 0 to 1.5 ahead of it.
		Assert.True(Until(() => { if (Player().Lives < 5) return true; at = Player().transform.position.x; return false; }, 10));
		Assert.InRange(pig.transform.position.x - at, 0, 1.5f);
		EnemiesKilled kills = Find<EnemiesKilled>("KillPercentage");
		Assert.True(Fight(10, () => kills.GetKillCount() > 1));
		// Collected coins are moved to y -100, so the score is the number of coins moved there
		// plus the kills' experience.
		int coins = UnityEngine.Object.FindObjectsOfType<Coin>().Count(c => c.transform.position.y == -100);
		Assert.Equal(coins + kills.GetKillExp(), Score());
	}

	[Fact]
	public void CoinsTheKittenCageAndTheEndTrigger()
	{
		Play();
		Assert.True(Until(() => Score() == 1, 2));
		Fight(15);
		Assert.True(GameObject.Find("KittenCage").GetComponent<Animation>().IsPlaying("CageFall"));
		Assert.True(GameObject.Find("Kitten").GetComponent<Animation>().IsPlaying("Freedom"));
		Assert.True(GameObject.Find("EndFlag").GetComponent<Animation>().IsPlaying("FlagsDown"));
		Assert.Equal("PostGameCamera", Screen());
	}

	[Fact]
	public void HitsTakeTheArmourFirstThenLivesAndNoLivesShowsTheFailScreen()
	{
		PlayerPrefs.SetInt("Last Armor", 0);
		PlayerPrefs.SetInt("Armor2", 2);
		Restart();
		Play();
		// Armour 0 at strength 2 adds two lives to the base 5, giving 7.
		Assert.Equal(7, Player().Lives);
		Assert.True(Until(() => Player().Lives == 6, 10));
		Host.Run(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Armor2"));
		HUDscript[] icons = Find<HealthDisplay>("Main Camera").GetComponentsInChildren<HUDscript>();
		// After the first hit only the last of the seven life icons is told to die; that flag is
		// private and is read by reflection.
		Assert.Equal(new[] { false, false, false, false, false, false, true }, icons.Select(GetDying));
		// With one life left, the next hit ends the run: the fail screen shows, time stops and the
		// lives reach 0.
		Player().Lives = 1;
		Assert.True(Until(() => Screen() == "PostGameFailCamera", 10));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Player().Lives);
	}

	static bool GetDying(HUDscript icon) { return (bool)typeof(HUDscript).GetField("orderedToDie", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(icon); }

	[Fact]
	public void TheEndShowsCreditsBonusRankLivesAndKillsSavesAndUnlocksTheNextLevel()
	{
		Play();
		Fight(15);
		Host.Frame();
		int score = Score(), lives = Player().Lives;
		Assert.Equal(score.ToString(), Digits("CreditsEarned"));
		Assert.True(Find<Renderer>("Bonus").enabled);
		Assert.Equal(score.ToString(), Digits("Bonus"));
		// Lives, the multiplier 10 and their product, each drawn lowest digit first.
		Assert.Equal(lives + "010" + lives, Digits("LivesBonus"));
		// Integer division: 4 kills of the 9 enemies show "44".
		Assert.Equal((Find<Settings>("Settings").enemiesKilled * 100 / 9).ToString(), Digits("KillPercentage"));
		Assert.Equal("Ninja", Find<Renderer>("LevelRank").material.name);
		// Level 1's best score is kept under index 0.
		Assert.Equal(score, PlayerPrefs.GetInt("Score0"));
		Assert.Equal(1, PlayerPrefs.GetInt("MaxLevel"));
		Assert.Equal(score, Find<DatabaseUsage>("DatabaseAccess").credits);
		Tap("Twitter");
		Host.Touch(new Vector2(512, 384));
		Tap("Facebook");
		Assert.Contains("Twitter: I beat Bamboo level 1 with a score of " + score + "!", SocialPoster.posts);
		Assert.Contains(SocialPoster.posts, p => p.StartsWith("Facebook"));
		Tap("Next");
		Assert.Equal("PreGameCamera", Screen());
		Assert.Equal(2, Find<Settings>("Settings").currentLevel);
		Tap("Play");
		Host.Run(3.5f);
		Assert.Equal("Main Camera", Screen());
		Tap("PauseButton");
		Tap("Replay");
		// Three loads: the first play, Play after Next, and Replay.
		Assert.Equal(3, Output.Count(l => l == "Loaded scene 1_bamboo modules"));
		Assert.Equal(0, Score());
		Host.Run(3.5f);
		// A standing enemy that survives a hit is knocked on along the path, met again and finished.
		EnemyClass enemy = Enemies().Where(e => e.tag == "EnemyStand" && e.name != "StandBird" && e.health > 1).OrderBy(e => e.transform.position.x).First();
		int health = enemy.health;
		Assert.True(Fight(10, () => enemy.health < health));
		// A destroyed Unity object compares equal to null, so this waits until the enemy is
		// removed.
		Assert.True(Fight(5, () => enemy == null));
		Tap("PauseButton");
		Tap("ForcedHome");
		Assert.Equal("HomeCamera", Screen());
	}

	[Fact]
	public void AWorldsLastLevelLeadsBackToAFreshMenuWithTheNextWorldOpen()
	{
		// Level 10 unlocked and the game owned let Dojo level 5, a world's last level, be played.
		PlayerPrefs.SetInt("MaxLevel", 10);
		PlayerPrefs.SetInt("IOwnGame", 1);
		Restart();
		Tap("LevelSelection");
		Tap("Dojo");
		Tap("Level5");
		Tap("Play");
		Host.Run(3.5f);
		Assert.True(Fight(40));
		Assert.Equal("PostGameLast", Screen());
		Tap("PostGameLast/ForcedLevelSelection");
		Assert.Equal("LevelSelectCamera", Screen());
		Assert.Equal("Midnight", Find<Settings>("Settings").currentMap);
		Assert.NotEqual("Midnight locked", Find<Renderer>("MidnightHighlight").material.name);
		// Coming back to the menu must not leave a second CameraControl.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<CameraControl>());
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Alphabet>(), a => a.name == "Letter(Clone)");
	}

	[Fact]
	public void TheTutorialTeachesWithHintsAndPaysFiftyCreditsOnce()
	{
		DatabaseUsage database = Find<DatabaseUsage>("DatabaseAccess");
		for (int run = 0; run < 2; run++)
		{
			Tap("PlayMenu");
			// The first run takes the swipe tutorial and the second the button one, and the
			// control choice follows each.
			Tap(run == 0 ? "TutorialSwype" : "TutorialButton");
			Assert.Equal("1_bamboo tutorial", SceneManager.GetActiveScene().name);
			Assert.Equal(run == 0, database.GetSwypeControl());
			Host.Run(3.5f);
			Assert.True(Until(() => Find<Renderer>("TutorialText").enabled, 8));
			Assert.Equal(run == 0 ? "Swipe to Jump" : "Press Jump", Find<Renderer>("TutorialText").material.name);
			Assert.Equal("Main Camera", Find<Transform>("TutorialText").parent.name);
			float hint = Player().transform.position.x;
			if (run == 0)
			{
				// Not jumping the gap: the player falls and starts the path again, with no life lost.
				Assert.True(Until(() => Player().transform.position.y < -5, 6));
				// After the fall the path starts again near 0, and the 5 lives are untouched.
				Assert.True(Until(() => Player().pathPosition < 0.05f, 2));
				Assert.Equal(5, Player().Lives);
				Assert.True(Until(() => Player().transform.position.x >= hint, 8));
			}
			// A jump at once, or half a second after the hint shows, clears the gap.
			Host.Run(run * 0.5f);
			Host.PressKey(KeyCode.UpArrow);
			Assert.True(Until(() => Player().transform.position.x > LevelScenes.start.x + 17, 3));
			Assert.True(Player().transform.position.y > -0.5f);
			Fight(20);
			Assert.Equal("PostGameCamera", Screen());
			// Only the first finish pays the 50 credits; the second shows 0, and the balance stays
			// at 50.
			Assert.Equal(run == 0 ? "50" : "0", Digits("CreditsEarnedTutorial"));
			Assert.Equal(50, database.credits);
			Assert.True(database.IsTutorialComplete());
			Tap("ForcedHome");
		}
	}

	[Fact]
	public void TheCharacterTakesItsValuesFromTheXmlAndSaveXmlWritesEveryOneBack()
	{
		// Armour on, and a device whose numbers take a decimal comma.
		PlayerPrefs.SetInt("Last Armor", 0);
		PlayerPrefs.SetInt("Armor2", 2);
		Restart();
		var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		CultureInfo culture = CultureInfo.CurrentCulture;
		// The XML values must read and write the same under a culture that uses a comma for
		// decimals; the culture is restored in finally.
		CultureInfo.CurrentCulture = comma;
		string file = Path.Combine(Application.dataPath, "Character.txt");
		try
		{
			Play();
			CharacterClass player = Player();
			Assert.Equal(6, player.jumpForce);
			Assert.Equal(0.8f, player.slideTime);
			Assert.Equal(5, player.MaxLives);
			Assert.Equal(7, player.Lives);
			// The file starts as an empty Character element. Setting SAVE_CHANGES makes the player
			// write it within the next frames and clears the flag.
			File.WriteAllText(file, "<Character />");
			player.clawAnimation2_time = 0.25f;
			player.twinAnimation3_speed = 2;
			player.sheathAnimation_time = 0.5f;
			player.sheath4Animation_speed = 3;
			player.MaxLives = 6;
			player.SAVE_CHANGES = true;
			Host.Run(0.1f);
			Assert.False(player.SAVE_CHANGES);
			// These are zeroed so that only LoadXML from the saved file can bring them back.
			player.clawAnimation2_time = player.twinAnimation3_speed = player.sheathAnimation_time = player.sheath4Animation_speed = 0;
			player.GameAsset = new TextAsset(File.ReadAllText(file));
			player.LoadXML();
			Assert.Equal(new[] { 0.25f, 2, 0.5f, 3 }, new[] { player.clawAnimation2_time, player.twinAnimation3_speed, player.sheathAnimation_time, player.sheath4Animation_speed });
			Assert.Equal(6, player.jumpForce);
			Assert.Equal(0.8f, player.slideTime);
			// The saved lives are the player's own, without the armour; the extra life shows and play goes on.
			Assert.Equal(6, player.MaxLives);
			// Lives are MaxLives plus the two armour points, 6 + 2 = 8, with eight icons drawn.
			Assert.Equal(8, player.Lives);
			float at = player.pathPosition;
			Host.Run(1);
			Assert.Equal(1, Time.timeScale);
			Assert.True(player.pathPosition > at);
			Assert.Equal(8, Find<HealthDisplay>("Main Camera").GetComponentsInChildren<HUDscript>().Length);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			File.Delete(file);
		}
	}

	[Fact]
	public void APlayerWithNoWeaponStillRuns()
	{
		CharacterClass prefab = PlayerBuilder.Prefab().GetComponent<CharacterClass>();
		// The prefab is changed before Play, so the player spawned from it has no weapon.
		prefab.currentWeapon = prefab.currentWeapon2 = null;
		Play();
		Host.Run(1);
		Assert.True(Player().pathPosition > 0.05f);
		Assert.DoesNotContain(Output, l => l.Contains("Exception"));
	}

	[Fact]
	public void ARunningBirdSwoopsAtThePlayerAhead()
	{
		Play();
		BirdEnemy bird = (BirdEnemy)Enemies().First(e => e.name == "EnemyBird");
		Assert.True(Fight(8, () => bird.GetComponent<Animation>().IsPlaying("Swoop")));
		Assert.True(bird.GetComponent<Rigidbody>().useGravity);
	}
}
