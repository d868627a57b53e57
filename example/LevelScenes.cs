using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builders of the level scenes "1_bamboo modules" to "5_volcano modules" and "1_bamboo tutorial".
/// A level is a row of modules along +x (six, the tutorial four), each 10 long: ground, three path
/// nodes, four enemy points on the path, an obstacle place and two coins on it. The path
/// starts where CharacterClass holds the player during the countdown. Near the end: the kitten
/// cage, the end trigger and the flags. Beside them: ScoreDisplay, the LevelController, the
/// ModuleController, the "Main Camera" with HealthDisplay, the on-screen, pause and speed buttons,
/// and the post screens, which join CameraControl's screens while the level is loaded.
/// </summary>
public static class LevelScenes
{
	public static readonly Vector3 start = new Vector3(36.894f, 0, -675.54f);
	static readonly string[] kinds = { "Bird", "Pig", "Rat", "Chameleon" };
	static Transform prefabs;
	public static CameraControl control;

	public static void Register()
	{
		foreach (string world in new[] { "1_bamboo", "2_dojo", "3_midnight", "4_cave", "5_volcano" })
			Host.RegisterScene(world + " modules", () => Level(6, false));
		Host.RegisterScene("1_bamboo tutorial", () => Level(4, true));
	}

	public static GameObject Obj(string name, Transform parent, Vector3 position, params Type[] types)
	{
		GameObject go = MenuScene.Obj(name, parent, types);
		go.transform.position = position;
		return go;
	}

	static BoxCollider Box(string name, Transform parent, Vector3 position, Vector3 size, string tag, bool trigger, params Type[] types)
	{
		BoxCollider box = Obj(name, parent, position, types.Append(typeof(BoxCollider)).ToArray()).GetComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		if (tag != null) box.tag = tag;
		return box;
	}

	/// <summary>A screen of the level: a camera, off at first, added to CameraControl in place of an earlier level's.</summary>
	public static Transform AddScreen(string screen, string cameraName, float height)
	{
		Camera cam = Obj(cameraName, null, new Vector3(0, height, 0), typeof(Camera)).GetComponent<Camera>();
		cam.enabled = false;
		int[] keep = Enumerable.Range(0, control.screens.Length).Where(i => control.cameras[i] != null && control.screens[i] != screen).ToArray();
		control.screens = keep.Select(i => control.screens[i]).Append(screen).ToArray();
		control.cameras = keep.Select(i => control.cameras[i]).Append(cam).ToArray();
		return cam.transform;
	}

	public static Buttons Button(string name, Transform parent)
	{
		Buttons b = MenuScene.Obj(name, parent, typeof(MeshRenderer), typeof(BoxCollider), typeof(AudioSource), typeof(Buttons)).GetComponent<Buttons>();
		b.button = b.gameObject;
		b.mouseOver = b.mouseExit = MenuScene.Mat("ButtonUp");
		b.mousePress = MenuScene.Mat("ButtonDown");
		b.camera = control;
		b.preScreen = UnityEngine.Object.FindObjectOfType<PreGame>();
		b.player = PlayerBuilder.Prefab();
		// For MyKittyPostGame(Last): the shop's back button, and the story after the last world.
		b.targetBackButton = GameObject.Find("Menu/KittyCamera/Shop").GetComponentsInChildren<Buttons>()[0].gameObject;
		b.story = UnityEngine.Object.FindObjectOfType<Story>();
		return b;
	}

	/// <summary>The "Main Camera" with HealthDisplay: its heart and shield icons and countdown (templates under prefabs) and the count materials.</summary>
	public static GameObject GameCamera(Vector3 position, Transform prefabs, params Type[] types)
	{
		GameObject main = Obj("Main Camera", null, position, types.Concat(new[] { typeof(Camera), typeof(AudioListener), typeof(HealthDisplay) }).ToArray());
		main.tag = "MainCamera";
		HealthDisplay health = main.GetComponent<HealthDisplay>();
		Func<string, GameObject> icon = name =>
		{
			HUDscript hud = MenuScene.Obj(name, prefabs, typeof(MeshRenderer), typeof(HUDscript)).GetComponent<HUDscript>();
			hud.iconStages = Enumerable.Range(0, 3).Select(i => MenuScene.Mat(name + " " + i)).ToArray();
			return hud.gameObject;
		};
		health.healthObject = icon("Heart");
		health.armorObject = icon("Shield");
		health.countdown = MenuScene.Obj("CountdownNumber", prefabs, typeof(MeshRenderer), typeof(Countdown));
		health.numbers = new[] { MenuScene.Mat("Count 3"), MenuScene.Mat("Count 2"), MenuScene.Mat("Count 1") };
		health.guiCamera = main.transform;
		health.grayOverlay = MenuScene.Obj("GrayOverlay", main.transform, typeof(MeshRenderer));
		return main;
	}

	/// <summary>A level of moduleCount modules; the tutorial's has the hints, a gap to jump and its own post screens.</summary>
	public static void Level(int moduleCount, bool tutorial)
	{
		control = GameObject.Find("CameraControls").GetComponent<CameraControl>();
		prefabs = new GameObject("Prefabs").transform;
		prefabs.gameObject.SetActive(false);

		ScoreDisplay score = new GameObject("ScoreDisplay", typeof(ScoreDisplay)).GetComponent<ScoreDisplay>();
		score.postScreen = tutorial ? "PostGameTutorial" : "PostGame";
		LevelController levels = new GameObject("LevelController", typeof(LevelController)).GetComponent<LevelController>();
		for (int n = 1; n <= 5; n++)
		{
			// The scene's own tuning: one standing enemy a module, harder ones from level 2 on.
			Action<string, object> set = (field, value) => typeof(LevelController).GetField("l" + n + field).SetValue(levels, value);
			set("StandingEnemiesPerModule", 1);
			set("ModuleCount", moduleCount);
			if (n > 1) { set("StandingEnemiesLevel1", 0.6f); set("StandingEnemiesLevel2", 0.3f); set("StandingEnemiesLevel3", 0.1f); }
		}
		ModuleController modules = new GameObject("ModuleController", typeof(ModuleController)).GetComponent<ModuleController>();

		// Prefabs the modules and the enemies copy.
		ParticleSystem[] effects = new[] { "Death", "HardLand", "MediumLand", "Slide", "SoftLand", "Jump2", "Jump1", "Run" }
			.Select(n => MenuScene.Obj("Enemy" + n + "Particle", prefabs, typeof(ParticleSystem)).GetComponent<ParticleSystem>()).ToArray();
		GameObject healthMark = MenuScene.Obj("EnemyHealth", prefabs, typeof(MeshRenderer), typeof(EnemyHealthBar));
		GameObject flash = MenuScene.Obj("HitFlash", prefabs, typeof(ParticleSystem));
		Func<string, Type, string[], GameObject[]> enemies = (kind, type, clips) => Enumerable.Range(1, 4).Select(health =>
		{
			BoxCollider box = Box(kind + health, prefabs, Vector3.zero, new Vector3(0.8f, 1, 0.8f), null, false, typeof(MeshRenderer), typeof(Rigidbody));
			box.center = new Vector3(0, 0.5f, 0);
			box.GetComponent<Rigidbody>().useGravity = kind != "Bird";
			// A knockback sends the enemy on along the path, where it slows down to be met again.
			box.GetComponent<Rigidbody>().mass = 2;
			box.GetComponent<Rigidbody>().drag = 3;
			MenuScene.Clips(box.gameObject, 0.6f, clips);
			EnemyClass e = (EnemyClass)box.gameObject.AddComponent(type);
			e.health = health; e.atkVal = 2.5f; e.enemyMin = 0.02f; e.enemyMax = 0.04f;
			e.enemyPath = new List<Transform>(); e.particles = effects; e.healthObject = healthMark; e.throwBackParticle = flash;
			e.enemyIdleSounds = new AudioClip[0]; e.attackSounds = new AudioClip[0];
			return box.gameObject;
		}).ToArray();
		GameObject[] pigs = enemies("Pig", typeof(PigEnemy), new[] { "J_AttackThrust1", "C_Jump", "C_Fall", "J_AttackThrust2", "J_BellyFlop1", "J_BellyFlopJump",
			"J_BellyFlopRun", "J_BellyFlopSlide", "J_BellyFlopWarning", "J_ThrustWarning", "J_Waddle", "J_RunCharge", "J_RunUnarmed" });
		GameObject[] rats = enemies("Rat", typeof(RatEnemy), new[] { "J_RatRun1", "J_RatChargeAttack", "J_RatShoot", "J_RatShootAttack1", "J_RatIdle1" });
		GameObject[] chameleons = enemies("Chameleon", typeof(ChameleonEnemy), new[] { "J_AttackTail1", "J_AttackTailLonger", "J_AttackTongue",
			"J_TailStance1", "J_TipToeStab1", "J_TongueStance1", "J_WalkStab1" });
		GameObject[] birds = enemies("Bird", typeof(BirdEnemy), new[] { "FlyingStraight", "FlyingStraight1", "FlyingStraight2", "Swoop" });
		GameObject crate = Box("Crate", prefabs, Vector3.zero, Vector3.one, "Obstacle", false, typeof(MeshRenderer), typeof(ObstacleClass)).gameObject;
		crate.GetComponent<BoxCollider>().center = new Vector3(0, 0.5f, 0);
		GameObject sparkle = MenuScene.Obj("CoinSparkle", prefabs, typeof(ParticleSystem), typeof(FloatingScore));

		// The modules, each 10 long, path nodes every 10/3 at height 1; the tutorial's second has a gap
		// to jump, from 14.5 to 16, which a jump within half a second of the jump hint clears.
		var all = new List<ModuleClass>();
		for (int m = 0; m < moduleCount; m++)
		{
			Vector3 o = start + new Vector3(10 * m, 0, 0);
			ModuleClass module = Obj("Module" + (m + 1), null, o, typeof(ModuleClass)).GetComponent<ModuleClass>();
			module.tag = "Module";
			module.pigs = pigs; module.rats = rats; module.chameleons = chameleons; module.birds = birds; module.obstacle = crate;
			Transform t = module.transform;
			if (tutorial && m == 1)
			{
				Box("Ground", t, o + new Vector3(2.25f, -0.5f, 0), new Vector3(4.5f, 1, 4), "Ground", false);
				Box("Ground", t, o + new Vector3(8, -0.5f, 0), new Vector3(4, 1, 4), "Ground", false);
			}
			else Box("Ground", t, o + new Vector3(5, -0.5f, 0), new Vector3(10, 1, 4), "Ground", false);
			module.pathList = Enumerable.Range(0, 3).Select(i => Obj("Node" + i, t, o + new Vector3(i * 10 / 3f, 1, 0), typeof(PathPoint)).transform).ToList();
			// The kinds take turns, so each module's first point (its standing enemy) is another kind.
			// The points are on the path, where the player passes through their reach. The tutorial's
			// gap holds no enemy or obstacle.
			if (!tutorial || m != 1)
			{
				for (int i = 0; i < kinds.Length; i++)
				{
					string kind = kinds[(i + m) % kinds.Length];
					Obj(kind + "Point", t, o + new Vector3(2 + 2 * i, kind == "Bird" ? 1.5f : 0.5f, 0), typeof(EnemyPoint)).tag = kind;
				}
				Obstacle place = Obj("ObstaclePlace", t, o + new Vector3(5, 0, 0), typeof(Obstacle)).GetComponent<Obstacle>();
				place.previousNode = module.pathList[1].GetComponent<PathPoint>();
				place.nextNode = module.pathList[2].GetComponent<PathPoint>();
			}
			for (int i = 0; i < 2; i++)
			{
				SphereCollider coin = Obj("Coin", t, o + new Vector3(3 + 4 * i, 0.6f, 0), typeof(MeshRenderer), typeof(SphereCollider), typeof(Coin)).GetComponent<SphereCollider>();
				coin.radius = 0.3f; coin.isTrigger = true;
				coin.GetComponent<Coin>().particle = sparkle;
			}
			all.Add(module);
		}
		modules.modules = all.ToArray();
		float end = 10 * moduleCount;

		// The kitten cage, the end trigger and the flags.
		GameObject cage = Obj("KittenCage", null, start + new Vector3(end - 15, 0, -1.5f), typeof(MeshRenderer), typeof(KittenCage));
		MenuScene.Clips(cage, 1, "CageIdle", "CageFall");
		GameObject kitten = Obj("Kitten", cage.transform, cage.transform.position, typeof(MeshRenderer), typeof(KittenInsideCage));
		MenuScene.Clips(kitten, 1, "Freedom");
		cage.GetComponent<KittenCage>().kitten = kitten;
		KittenCageTrigger cageTrigger = Box("KittenCageTrigger", null, start + new Vector3(end - 16, 1, 0), new Vector3(1, 3, 4), null, true, typeof(KittenCageTrigger)).GetComponent<KittenCageTrigger>();
		cageTrigger.cage = cage;
		cageTrigger.particle = sparkle;
		Box("EndTrigger", null, start + new Vector3(end - 8, 1, 0), new Vector3(1, 3, 4), null, true, typeof(EndTrigger), typeof(AudioSource));
		GameObject flag = Obj("EndFlag", null, start + new Vector3(end - 5, 0, 2), typeof(MeshRenderer));
		flag.tag = "EndFlag";
		MenuScene.Clips(flag, 1, "FlagsDown");

		// The game camera: lives and armour, the countdown, the on-screen, pause and speed buttons.
		GameObject main = GameCamera(start + new Vector3(-6, 3, -6), prefabs);
		Camera buttonCamera = MenuScene.Obj("ButtonCamera", main.transform, typeof(Camera)).GetComponent<Camera>();
		foreach (OnScreenButton.ButtonType type in Enum.GetValues(typeof(OnScreenButton.ButtonType)))
		{
			OnScreenButton b = MenuScene.Obj(type + "Button", buttonCamera.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(OnScreenButton)).GetComponent<OnScreenButton>();
			b.buttonType = type; b.myCamera = buttonCamera; b.pressed = MenuScene.Mat("ButtonDown"); b.released = MenuScene.Mat("ButtonUp");
		}
		PauseButton pause = MenuScene.Obj("PauseButton", main.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(PauseButton)).GetComponent<PauseButton>();
		pause.myCamera = main.GetComponent<Camera>(); pause.pressed = MenuScene.Mat("PauseDown"); pause.released = MenuScene.Mat("PauseUp");
		SpeedButton speed = MenuScene.Obj("SpeedButton", main.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(SpeedButton)).GetComponent<SpeedButton>();
		speed.myCamera = main.GetComponent<Camera>(); speed.slowMat = MenuScene.Mat("Slow"); speed.fastMat = MenuScene.Mat("Fast");
		if (tutorial)
		{
			// The hints: each trigger shows its text on "TutorialText", a child of the game camera; the
			// last hides it.
			MenuScene.Obj("TutorialText", main.transform, typeof(MeshRenderer)).GetComponent<Renderer>().enabled = false;
			string[] hints = { "Jump", "Attack", "Slide", "Spin", null };
			for (int i = 0; i < hints.Length; i++)
			{
				SwitchTrigger hint = Box("Hint" + (i + 1), null, start + new Vector3(new[] { 13.15f, 19, 24, 27, 31 }[i], 1, 0), new Vector3(0.5f, 3, 4), null, true, typeof(SwitchTrigger)).GetComponent<SwitchTrigger>();
				hint.switchToThis = hints[i] == null ? null : MenuScene.Mat("Swipe to " + hints[i]);
				hint.switchToThisIfButtonCtrl = hints[i] == null ? null : MenuScene.Mat("Press " + hints[i]);
				hint.turnInvisible = hints[i] == null;
			}
		}

		Camera pauseCamera = Obj("PauseCamera", null, new Vector3(0, 220, 0), typeof(Camera)).GetComponent<Camera>();
		pauseCamera.enabled = false;
		foreach (string name in new[] { "Resume", "Replay", "ForcedHome" }) Button(name, pauseCamera.transform);

		// The post screens, their numbers and buttons: screen, camera, buttons. A world's level 5
		// ends on "PostGameLast", which leads on to the next world; ForcedHome and
		// ForcedLevelSelection go back to a fresh menu.
		string[][] posts = tutorial ? new[] { new[] { "PostGameTutorial", "PostGameCamera", "Next", "ForcedHome" } } : new[] {
			new[] { "PostGame", "PostGameCamera", "Next", "Replay", "ForcedHome", "ForcedLevelSelection", "MyKittyPostGame", "Twitter", "Facebook" },
			new[] { "PostGameLast", "PostGameLast", "Next", "Replay", "ForcedHome", "ForcedLevelSelection", "MyKittyPostGameLast", "Twitter", "Facebook" } };
		for (int i = 0; i < posts.Length; i++)
		{
			Transform post = AddScreen(posts[i][0], posts[i][1], 240 + 80 * i);
			PostScreen final = post.gameObject.AddComponent<PostScreen>();
			PostScreenNumbers credits = MenuScene.Numbers<PostScreenNumbers>(tutorial ? "CreditsEarnedTutorial" : "CreditsEarned", post);
			final.creditsEarned = credits.gameObject;
			credits.bonusScreen = MenuScene.Numbers<BonusScreen>("Bonus", post, typeof(MeshRenderer));
			credits.bonusScreen.GetComponent<Renderer>().enabled = false;
			MenuScene.Numbers<PostLives>("LivesBonus", post).expMultiplier = 10;
			MenuScene.Numbers<EnemiesKilled>("KillPercentage", post).tag = "EnemyKillCount";
			CreditsAndExperience total = MenuScene.Numbers<CreditsAndExperience>("Credits", post);
			total.inPostGame = true;
			total.storeCamera = post.GetComponent<Camera>();
			Ranking rank = MenuScene.Obj("LevelRank", post, typeof(MeshRenderer), typeof(Ranking)).GetComponent<Ranking>();
			rank.ninja = MenuScene.Mat("Ninja"); rank.expert = MenuScene.Mat("Expert"); rank.master = MenuScene.Mat("Master"); rank.dead = MenuScene.Mat("Dead");
			rank.postGameCamera = post.GetComponent<Camera>();
			if (tutorial) post.gameObject.AddComponent<FinishTutorial>();
			foreach (string name in posts[i].Skip(2)) Button(name, post);
		}
		Transform fail = AddScreen(tutorial ? "PostGameTutorialFail" : "PostGameFail", "PostGameFailCamera", 260);
		fail.gameObject.AddComponent<PostFail>().failSound = AudioClip.Create("Fail", 22050, 1, 44100, false);
		foreach (string name in new[] { "Replay", "ForcedHome" }) Button(name, fail);
		TwitterOverlay twitter = Obj("TwitterCamera", null, new Vector3(0, 300, 0), typeof(Camera), typeof(TwitterOverlay)).GetComponent<TwitterOverlay>();
		twitter.myCamera = twitter.GetComponent<Camera>();
		twitter.myCamera.enabled = false;
		twitter.tweetButton = Box("Tweet", twitter.transform, new Vector3(0, 300, 3), new Vector3(2, 2, 0.1f), null, false, typeof(MeshRenderer)).transform;
	}
}
