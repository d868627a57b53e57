using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// From the start: the fox and the toad, chosen on the map and played with the keys;
/// then the faults mended on the way.
/// </summary>
public class BossTests : GameTest
{
	static void Tap(string name) { Host.Tap(name); Host.Run(0.5f); }
	/// <summary>The name CameraControl knows the current screen by.</summary>
	static string Screen()
	{
		CameraControl control = Find<CameraControl>("CameraControls");
		return control.GetCurrentCamera() == control.gameCamera ? "GameCamera" : control.screens[Array.IndexOf(control.cameras, control.GetCurrentCamera())];
	}
	static CharacterClass Player() { return GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>(); }
	static bool Near<T>(float distance) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>().Any(o => Vector3.Distance(o.transform.position, Player().transform.position) < distance);
	}
	/// <summary>Frames until done or the seconds have passed; whether done.</summary>
	static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds / Time.fixedDeltaTime && !done(); i++) Host.Frame();
		return done();
	}

	/// <summary>From the map: the boss's button, Play on its screen, then the countdown.</summary>
	void Play(string map, string button, string screen)
	{
		PlayerPrefs.SetInt("MaxLevel", 17);
		Restart();
		Tap("LevelSelection");
		Tap(map);
		Tap(button);
		Tap("Menu/" + screen + "/Play");
		Host.Run(4);
	}

	/// <summary>
	/// One frame of play: whip what is near (when whip says so), jump a crate, throw a shuriken when
	/// the aim point is in the middle of the bar.
	/// </summary>
	void Fight(bool whip, bool armed)
	{
		if (whip && !Player().isDefending) Host.PressKey(KeyCode.LeftArrow);
		else if (Near<FoxObstacle>(2.5f) && Player().transform.position.y < 0.1f) Host.PressKey(KeyCode.UpArrow);
		else if (armed && Time.time - thrown > 1 && Mathf.Abs(GameObject.Find("TargettingPoint").transform.localPosition.x) < 0.3f)
		{
			thrown = Time.time;
			Host.PressKey(KeyCode.Space);
		}
		else Host.Frame();
	}
	float thrown;
	static List<float> Drops(List<float> lives) { return lives.Zip(lives.Skip(1), (a, b) => a - b).ToList(); }

	[Fact]
	public void FoxRidesThrowsTakesBombsAndShurikensRunsOnAndIsBeaten()
	{
		Play("Bamboo", "BossButton", "Boss1PreCamera");
		FoxBoss fox = Find<FoxBoss>("Boss");
		CustomCamera aim = Find<CustomCamera>("Main Camera");
		Vector3 start = fox.transform.position;
		int lives = Player().Lives;
		// The first bomb is let through: it costs a life.
		Assert.True(Until(() => Near<FoxBomb>(10), 10));
		Assert.NotEqual(start, fox.transform.position);
		while (Near<FoxBomb>(10)) Fight(false, false);
		Assert.Equal(lives - 1, Player().Lives);
		// Then bombs are whipped back and shurikens thrown, until the fox is beaten.
		var foxLives = new List<float> { fox.lives };
		bool bumped = false;
		for (int i = 0; i < 60 / Time.fixedDeltaTime && Screen() == "GameCamera"; i++)
		{
			Fight(Near<FoxBomb>(2.2f), aim.shurikenCount > 0);
			if (fox.lives != foxLives.Last()) foxLives.Add(fox.lives);
			bumped |= fox.animationControl.GetComponent<Animation>().IsPlaying("J_AttackBump1");
		}
		// The cart's bump before a crate drop plays out; the ride waits for it.
		Assert.True(bumped);
		Assert.Contains(5, Drops(foxLives));
		Assert.Contains(1, Drops(foxLives));
		Assert.Contains(fox.runLives, foxLives.Skip(1));
		Assert.False(fox.firstBoss);
		Assert.True(fox.animationControl2.GetComponent<Animation>().IsPlaying("J_FoxRunHit2"));
		Assert.Equal("PostGame", Screen());
		Assert.Equal(lives - 1, Player().Lives);
	}

	[Fact]
	public void ToadLashesItsTongueDropsShellsStompsAndJumpsOutWaves()
	{
		Play("Midnight", "Boss2Button", "Boss2PreCamera");
		ToadScript toad = Find<ToadScript>("ToadAnimations3");
		int lives = Player().Lives;
		Vector3 tongue = toad.tongue.position;
		Func<string[]> waves = () => GameObject.FindGameObjectsWithTag("Wave").Select(w => w.name).ToArray();
		// Left alone, it lashes its tongue, drops shells and stomps out two waves; tongue and waves cost lives.
		Assert.True(Until(() => toad.tongue.position != tongue, 15));
		Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Shell"));
		Assert.True(Until(() => toad.IsAnimationPlaying("stomp2"), 20));
		Assert.True(Until(() => waves().Length > 0, 3));
		Assert.True(Until(() => waves().Length == 0, 6));
		Assert.True(Player().Lives <= lives - 3);
		// The tongue whipped back makes it jump and land a full wave.
		Assert.True(Until(() => Vector3.Distance(toad.tongue.position, Player().transform.position) < 3, 15));
		Host.PressKey(KeyCode.LeftArrow);
		Assert.True(Until(() => toad.IsAnimationPlaying("BF_Jump"), 4));
		Assert.True(Until(() => waves().Contains("FullWave(Clone)"), 4));
	}

	[Fact]
	public void ToadHitByShellsAndShurikensSwitchesDiesAndShowsBoss2Post()
	{
		Play("Midnight", "Boss2Button", "Boss2PreCamera");
		ToadScript toad = Find<ToadScript>("ToadAnimations3");
		var toadLives = new List<float> { toad.lives };
		for (int i = 0; i < 90 / Time.fixedDeltaTime && Screen() == "GameCamera"; i++)
		{
			Fight(Near<Shells>(2.2f), GameObject.Find("ShurikenIcon1").GetComponent<Renderer>().enabled);
			if (toad.lives != toadLives.Last()) toadLives.Add(toad.lives);
		}
		Assert.Contains(2, Drops(toadLives));
		Assert.Contains(1, Drops(toadLives));
		Assert.Contains(13, toadLives);
		Assert.Equal("Angry toad", toad.toad.GetComponent<Renderer>().material.name);
		Assert.True(toad.IsAnimationPlaying("HIt2"));
		Assert.Equal("Boss2Post", Screen());
		Host.Run(5);
		Assert.True(toad.transform.position.y < -1);
		Assert.True(Find<Boss2Controller>("BossController").GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void HitThatTakesTheFoxPastZeroStillEndsTheCartAndThenTheFox()
	{
		Play("Bamboo", "BossButton", "Boss1PreCamera");
		FoxBoss fox = Find<FoxBoss>("Boss");
		fox.lives = 3;
		fox.TakeHit(5);
		Assert.False(fox.firstBoss);
		Assert.Equal(fox.runLives, fox.lives);
		Host.Run(1);
		Assert.True(fox.animationControl2.GetComponent<Animation>().IsPlaying("J_FoxRun1"));
		fox.lives = 4;
		fox.TakeHit(5);
		Host.Frame();
		Assert.Null(fox.GetComponent<Collider>());
		Assert.Equal("PostGame", Screen());
	}

	[Fact]
	public void HitOnTheToadPutsOffItsNextAttack()
	{
		Play("Midnight", "Boss2Button", "Boss2PreCamera");
		ToadScript toad = Find<ToadScript>("ToadAnimations3");
		Vector3 tongue = toad.tongue.position;
		// Hit mid-lash: the tongue goes back at once.
		Assert.True(Until(() => toad.tongue.position != tongue, 15));
		GameObject star = UnityEngine.Object.Instantiate(Find<CustomCamera2>("Main Camera").shuriken, toad.transform.position + new Vector3(0, 1, -6), Quaternion.identity);
		star.GetComponent<Shuriken>().SetTarget(toad.transform.position + Vector3.up);
		Assert.True(Until(() => toad.lives == 14, 1));
		Host.Frame();
		Assert.Equal(tongue, toad.tongue.position);
		Host.Run(5);
		Assert.Equal(tongue, toad.tongue.position);
	}

	[Fact]
	public void PauseStopsTheFoxAndItsWagonSoundUntilResumed()
	{
		Play("Bamboo", "BossButton", "Boss1PreCamera");
		FoxBoss fox = Find<FoxBoss>("Boss");
		Func<AudioSource> wagon = () => fox.GetComponents<AudioSource>().First(s => s.clip == fox.wagonMove);
		Tap("PauseButton");
		Vector3 at = fox.transform.position;
		Host.Run(1);
		Assert.Equal(at, fox.transform.position);
		Assert.False(wagon().isPlaying);
		Assert.True(Find<Camera>("PauseCamera").enabled);
		Tap("Resume");
		Assert.True(wagon().isPlaying);
		Assert.NotEqual(at, fox.transform.position);
	}

	[Fact]
	public void SkipBossOnTheFoxScreenOpensTheDojoMap()
	{
		Play("Bamboo", "BossButton", "Boss1PreCamera");
		Player().Lives = 1;
		Assert.True(Until(() => Screen() == "PostGameFail", 20));
		Tap("Home");
		Tap("PlayMenu");
		Tap("LevelSelection");
		Tap("BossButton");
		Assert.True(Find<Renderer>("SkipBoss").enabled);
		Tap("SkipBoss");
		Assert.Equal("LevelSelect", Screen());
		Assert.Equal("Dojo", Find<Settings>("Settings").currentMap);
	}
}
