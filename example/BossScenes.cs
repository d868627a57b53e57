using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builders of the boss fights "Boss1Scene" (the fox) and "Boss2Scene" (the toad). Both are a closed
/// path (one module) on wide ground with three shuriken pick-ups on it; the boss with its prefabs
/// under an inactive "Prefabs"; "PlacedBomb" and "PlacedBomb2"; ScoreDisplay and the
/// ModuleController; the "Main Camera" with HealthDisplay, the shuriken camera script, its aim bar
/// over the boss and the fire button (touched at about 911 118); the pause button and
/// "PauseCamera"; the post and fail screens, which join CameraControl's screens while the fight is
/// loaded; and the SkipBoss buttons of the menu's boss screens. The fox starts a little ahead of the
/// player on the same loop; the toad sits in the middle of a ring, where ToadScript holds it.
/// </summary>
public static class BossScenes
{
	static Transform prefabs;

	public static void Register()
	{
		Host.RegisterScene("Boss1Scene", Fox);
		Host.RegisterScene("Boss2Scene", Toad);
	}

	static T Prefab<T>(string name, params Type[] types) where T : Component
	{
		return MenuScene.Obj(name, prefabs, types.Append(typeof(T)).ToArray()).GetComponent<T>();
	}

	static Texture[] Textures(string name, int count)
	{
		return Enumerable.Range(1, count).Select(i => new Texture { name = name + " " + i }).ToArray();
	}

	/// <summary>Every float field of the script ending in "_speed" set to 1, so its clips play at their length.</summary>
	static void ClipSpeeds(MonoBehaviour script)
	{
		foreach (var f in script.GetType().GetFields().Where(f => f.Name.EndsWith("_speed") && f.FieldType == typeof(float))) f.SetValue(script, 1f);
	}

	/// <summary>
	/// What both fights hold, round the closed path through nodes (the first node again at the end).
	/// Returns the camera script (CustomCamera or CustomCamera2) with its aim set, the aim bar being
	/// a child of the boss.
	/// </summary>
	static MonoBehaviour Arena(Vector3[] nodes, string postScreen, string postCamera, Type cameraScript, Transform boss, float barHeight, out List<Transform> path, out ModuleController modules)
	{
		CameraControl control = LevelScenes.control = GameObject.Find("CameraControls").GetComponent<CameraControl>();
		prefabs = new GameObject("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		new GameObject("ScoreDisplay", typeof(ScoreDisplay)).GetComponent<ScoreDisplay>().postScreen = postScreen;
		Vector3 middle = nodes.Aggregate(Vector3.zero, (sum, node) => sum + node) / nodes.Length;
		BoxCollider ground = LevelScenes.Obj("Ground", null, new Vector3(middle.x, -0.5f, middle.z), typeof(BoxCollider)).GetComponent<BoxCollider>();
		ground.tag = "Ground";
		ground.size = new Vector3(80, 1, 80);
		ModuleClass module = LevelScenes.Obj("Module1", null, nodes[0], typeof(ModuleClass)).GetComponent<ModuleClass>();
		module.tag = "Module";
		path = nodes.Append(nodes[0]).Select((p, i) => LevelScenes.Obj("Node" + i, module.transform, p, typeof(PathPoint)).transform).ToList();
		module.pathList = path;
		modules = new GameObject("ModuleController", typeof(ModuleController)).GetComponent<ModuleController>();
		modules.modules = new[] { module };
		foreach (float at in new[] { 0.3f, 0.55f, 0.8f })
			LevelScenes.Obj("ShurikenDrop", null, iTween.PointOnPath(path, at), typeof(MeshRenderer), typeof(SphereCollider), typeof(ShurikenDrop)).GetComponent<SphereCollider>().isTrigger = true;
		new GameObject("PlacedBomb");
		new GameObject("PlacedBomb2");
		// The skip button of the boss screens, in the kept menu rig; it shows only while a boss scene is loaded.
		foreach (string pre in new[] { "Boss1PreCamera", "Boss2PreCamera" })
		{
			Transform screen = GameObject.Find("Menu/" + pre).transform;
			if (screen.Find("SkipBoss") != null) continue;
			SkipBoss skip = MenuScene.Obj("SkipBoss", screen, typeof(MeshRenderer), typeof(BoxCollider), typeof(SkipBoss)).GetComponent<SkipBoss>();
			skip.myCamera = screen.GetComponent<Camera>();
			skip.dojoMap = GameObject.Find("Menu/LevelSelectCamera/Dojo").GetComponent<MapSelect>();
			skip.caveMap = GameObject.Find("Menu/LevelSelectCamera/Cave").GetComponent<MapSelect>();
			skip.cameraControl = control;
		}

		// The game camera: lives and armour, the countdown, the pause button and the shuriken aim.
		GameObject main = LevelScenes.GameCamera(new Vector3(-4, 4, -3), prefabs, cameraScript);
		PauseButton pause = MenuScene.Obj("PauseButton", main.transform, typeof(MeshRenderer), typeof(BoxCollider), typeof(PauseButton)).GetComponent<PauseButton>();
		pause.transform.localPosition = new Vector3(-1.2f, 0.8f, 2);
		pause.transform.localScale = new Vector3(0.3f, 0.3f, 0.1f);
		pause.myCamera = main.GetComponent<Camera>(); pause.pressed = MenuScene.Mat("PauseDown"); pause.released = MenuScene.Mat("PauseUp");
		Camera pauseCamera = LevelScenes.Obj("PauseCamera", null, new Vector3(0, 220, 0), typeof(Camera)).GetComponent<Camera>();
		pauseCamera.enabled = false;
		foreach (string name in new[] { "Resume", "Replay", "ForcedHome" }) LevelScenes.Button(name, pauseCamera.transform);

		MonoBehaviour aim = main.GetComponent(cameraScript) as MonoBehaviour;
		Action<string, object> set = (field, value) => cameraScript.GetField(field).SetValue(aim, value);
		SphereCollider star = Prefab<SphereCollider>("Shuriken", typeof(MeshRenderer), typeof(Rigidbody), typeof(Shuriken));
		star.tag = "PlayerProjectile";
		star.radius = 0.2f;
		star.GetComponent<Rigidbody>().useGravity = false;
		set("shuriken", star.gameObject);
		for (int i = 1; i <= 5; i++) set("shuriken" + i, MenuScene.Obj("ShurikenIcon" + i, main.transform, typeof(MeshRenderer)));
		GameObject bar = LevelScenes.Obj("TargettingBar", boss, boss.position + new Vector3(0, barHeight, 0));
		GameObject redBar = MenuScene.Obj("ActualBar", bar.transform, typeof(MeshRenderer));
		GameObject point = MenuScene.Obj("TargettingPoint", bar.transform, typeof(MeshRenderer));
		set("targettingPoint", point);
		set(cameraScript == typeof(CustomCamera) ? "targettingBar" : "overallBar", bar);
		set(cameraScript == typeof(CustomCamera) ? "actualBar" : "targettingBar", redBar);
		GameObject fire = MenuScene.Obj("FireButton", main.transform, typeof(MeshRenderer), typeof(BoxCollider));
		fire.transform.localPosition = new Vector3(1.2f, -0.8f, 2);
		fire.transform.localScale = new Vector3(0.4f, 0.4f, 0.1f);
		set("fireShurikenObject", fire.transform);
		set("guiCamera", main.GetComponent<Camera>());

		// The post screen and the fail screen. The fail screen's Home keeps the fight loaded, so the
		// boss's screen then offers to skip it (SkipBoss).
		Transform post = LevelScenes.AddScreen(postScreen, postCamera, 240);
		PostScreenNumbers credits = MenuScene.Numbers<PostScreenNumbers>("CreditsEarned", post);
		credits.bonusScreen = MenuScene.Numbers<BonusScreen>("Bonus", post, typeof(MeshRenderer));
		credits.bonusScreen.GetComponent<Renderer>().enabled = false;
		post.gameObject.AddComponent<PostScreen>().creditsEarned = credits.gameObject;
		foreach (string name in new[] { "Next", "Replay", "ForcedHome", "ForcedLevelSelection" }) LevelScenes.Button(name, post);
		Transform fail = LevelScenes.AddScreen("PostGameFail", "PostGameFailCamera", 260);
		fail.gameObject.AddComponent<PostFail>().failSound = AudioClip.Create("Fail", 22050, 1, 44100, false);
		foreach (string name in new[] { "Replay", "Home" }) LevelScenes.Button(name, fail);
		return aim;
	}

	/// <summary>
	/// The fox rides its cart ahead of the player, throws bombs and drops crates behind it; after the
	/// cart breaks it runs on. Prefabs: the bomb, the crate, the cart's explosion.
	/// </summary>
	static void Fox()
	{
		FoxBoss fox = new GameObject("Boss", typeof(BoxCollider), typeof(Rigidbody)).AddComponent<FoxBoss>();
		fox.tag = "BossEnemy";
		List<Transform> path;
		ModuleController modules;
		// A 40 by 12 loop from where the new player stands, heading +x.
		Vector3[] corners = { new Vector3(0, 0.5f, 0), new Vector3(40, 0.5f, 0), new Vector3(40, 0.5f, 12), new Vector3(0, 0.5f, 12) };
		Arena(corners, "PostGame", "Boss 1 Postgame", typeof(CustomCamera), fox.transform, 3, out path, out modules);
		fox.enemyPosition = 0.08f;
		fox.transform.position = iTween.PointOnPath(path, fox.enemyPosition);
		// The pivot stays just outside the box, so the fox's look back for the player does not start inside itself.
		fox.GetComponent<BoxCollider>().center = new Vector3(0, 0.8f, 0);
		fox.GetComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
		fox.GetComponent<Rigidbody>().isKinematic = true;
		fox.enemyPath = path;
		fox.enemyMin = 0.075f; fox.enemyMax = 0.092f;
		fox.rateoffire = 4; fox.rateofdrop = 6; fox.attackAfter = 5; fox.attack2After = 8;
		fox.animationControl = MenuScene.Obj("FoxCart", fox.transform, typeof(MeshRenderer));
		MenuScene.Clips(fox.animationControl, 1, "J_FoxRide1", "J_AttackBump1", "J_AttackDig1", "J_FoxHit1");
		fox.animationControl2 = MenuScene.Obj("FoxRunner", fox.transform, typeof(MeshRenderer));
		MenuScene.Clips(fox.animationControl2, 1, "J_FoxRun1", "J_AttackDig1", "J_FoxRunAttack1", "J_FoxHit1", "J_FoxRunHit2");
		ClipSpeeds(fox);
		fox.healthBar = MenuScene.Obj("FoxHealth", fox.transform, typeof(MeshRenderer));
		fox.healthBarStates = Textures("Fox health", 10);
		PlayerBuilder.Sounds(fox);
		fox.cartExplosion = Prefab<ParticleSystem>("CartExplosion").gameObject;
		BoxCollider crate = Prefab<BoxCollider>("Crate", typeof(MeshRenderer), typeof(Rigidbody), typeof(FoxObstacle));
		crate.tag = "FoxObstacle";
		crate.size = new Vector3(1, 0.6f, 1);
		fox.obstacle = new[] { crate.gameObject };
		FoxBomb bomb = Prefab<FoxBomb>("Bomb", typeof(MeshRenderer), typeof(SphereCollider), typeof(Rigidbody));
		bomb.fireParticle = Prefab<ParticleSystem>("Fire").gameObject;
		bomb.smokeParticle = Prefab<ParticleSystem>("Smoke").gameObject;
		bomb.explosion = AudioClip.Create("Explosion", 22050, 1, 44100, false);
		fox.bomb = bomb.gameObject;
	}

	/// <summary>
	/// The toad sits in the pond's middle; the controller sends its waves, stomps, tongue and shells.
	/// Prefabs: the two waves, the shell and the hit, bubble and switch effects.
	/// </summary>
	static void Toad()
	{
		Vector3 centre = new Vector3(13.09535f, 0, -16.66348f);
		ToadScript toad = LevelScenes.Obj("ToadAnimations3", null, centre, typeof(BoxCollider), typeof(Rigidbody), typeof(AudioSource), typeof(ToadScript)).GetComponent<ToadScript>();
		toad.tag = "BossEnemy";
		List<Transform> path;
		ModuleController modules;
		Vector3[] ring = Enumerable.Range(0, 24).Select(i => centre + Quaternion.Euler(0, 15 * i, 0) * new Vector3(0, 0.5f, -12)).ToArray();
		MonoBehaviour aim = Arena(ring, "Boss2Post", "Boss 2 PostGame", typeof(CustomCamera2), toad.transform, 6, out path, out modules);
		((CustomCamera2)aim).target = toad.transform;
		toad.GetComponent<BoxCollider>().center = new Vector3(0, 2, 0);
		toad.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		toad.GetComponent<Rigidbody>().mass = 5;
		toad.GetComponent<Rigidbody>().freezeRotation = true;
		Animation clips = MenuScene.Clips(toad.gameObject, 1, "Idle", "tounge", "BF_warning", "BF_Jump", "BF_FallLoop", "BF_Land", "stomp1", "Hit1", "HIt2");
		clips.AddClip(new AnimationClip { name = "stomp2", length = 5 }, "stomp2");
		ClipSpeeds(toad);
		toad.rotationSpeed = 1; toad.speedUp = 3; toad.lives = 15;
		toad.healthBar = MenuScene.Obj("ToadHealth", toad.transform, typeof(MeshRenderer));
		toad.healthBarStates = Textures("Toad health", 15);
		toad.toad = MenuScene.Obj("ToadMesh", toad.transform, typeof(MeshRenderer));
		toad.angryMaterial = MenuScene.Mat("Angry toad");
		toad.bar = GameObject.Find("ActualBar");
		toad.target = GameObject.Find("TargettingPoint");
		toad.leaf = LevelScenes.Obj("Leaf", null, centre, typeof(MeshRenderer)).transform;
		toad.mouth = LevelScenes.Obj("Mouth", null, centre + new Vector3(0, 2.5f, 1.5f)).transform;
		BoxCollider tongue = LevelScenes.Obj("Tounge", null, centre + new Vector3(0, 2.5f, 1.5f), typeof(MeshRenderer), typeof(BoxCollider)).GetComponent<BoxCollider>();
		tongue.isTrigger = true;
		toad.tongue = tongue.transform;
		foreach (string name in new[] { "tongueHitParticle", "shellHitParticle", "shutikenHitParticle", "bubbleParticle", "switchParticle" })
			typeof(ToadScript).GetField(name).SetValue(toad, Prefab<ParticleSystem>(name).gameObject);
		PlayerBuilder.Sounds(toad);

		Boss2Controller boss = new GameObject("BossController", typeof(AudioSource), typeof(Boss2Controller)).GetComponent<Boss2Controller>();
		PlayerBuilder.Sounds(boss);
		boss.toadBoss = toad;
		boss.moduleController = modules;
		boss.test = PlayerBuilder.CharacterData();
		boss.gravity = -9.81f;
		boss.attackAfter = 5;
		boss.standingEnemy = new GameObject[0];
		boss.standingEnemyPoint = new GameObject[0];
		boss.shellParticleEffect = Prefab<ParticleSystem>("ShellMark").gameObject;
		Transform[] spots = new[] { 3, 11, 19 }.Select(i => LevelScenes.Obj("ShellSpot", null, path[i].position + Vector3.up).transform).ToArray();
		boss.shellSpot1 = spots[0]; boss.shellSpot2 = spots[1]; boss.shellSpot3 = spots[2];
		Shells shell = Prefab<Shells>("Shell", typeof(MeshRenderer), typeof(SphereCollider), typeof(Rigidbody));
		shell.tag = "Shell";
		shell.GetComponent<Rigidbody>().useGravity = false;
		shell.shellPlaces = spots;
		shell.toadBoss = toad.transform;
		shell.attackSpeed = 3; shell.upForce = 300;
		boss.shell = shell.gameObject;
		Func<string, WaveAttack> wave = name =>
		{
			BoxCollider box = Prefab<BoxCollider>(name, typeof(MeshRenderer), typeof(AudioSource), typeof(WaveAttack));
			box.tag = "Wave";
			box.isTrigger = true;
			box.transform.position = centre + new Vector3(0, 0.3f, 0);
			box.transform.localScale = new Vector3(1, 0.6f, 1);
			box.GetComponent<WaveAttack>().speed = 14;
			return box.GetComponent<WaveAttack>();
		};
		boss.wave = wave("Wave");
		boss.bigwave = wave("FullWave");
	}
}
