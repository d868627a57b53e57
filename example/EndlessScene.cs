using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builder of "Dojo Endless": LevelScenes' level without the kitten cage, the end trigger and the
/// flags, so the player runs its path round and round (CharacterClass wraps pathPosition and snaps
/// back to the start); "SceneController", with the running score on the game camera; and the result
/// screen "PostGameEndless" with ReplayEndless and BackEndless, which joins CameraControl's screens
/// while the scene is loaded.
/// </summary>
public static class EndlessScene
{
	public static void Register()
	{
		Host.RegisterScene("Dojo Endless", Build);
	}

	/// <summary>LevelScenes' own builders (Level, AddScreen, Numbers, Button), which it keeps private.</summary>
	static object Level(string method, Type type, params object[] args)
	{
		MethodInfo m = typeof(LevelScenes).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
		return (type == null ? m : m.MakeGenericMethod(type)).Invoke(null, args);
	}

	static EndlessPostScreenNumbers Numbers(string name, Transform parent)
	{
		return (EndlessPostScreenNumbers)Level("Numbers", typeof(EndlessPostScreenNumbers), name, parent);
	}

	static void Build()
	{
		Level("Level", null, 12, false);
		foreach (string name in new[] { "KittenCage", "KittenCageTrigger", "EndTrigger", "EndFlag" })
			UnityEngine.Object.DestroyImmediate(GameObject.Find(name));
		Transform main = GameObject.Find("Main Camera").transform;
		new GameObject("SceneController", typeof(SceneController)).GetComponent<SceneController>().endlessScore =
			(EndlessScore)Level("Numbers", typeof(EndlessScore), "EndlessScore", main);

		Transform post = (Transform)Level("AddScreen", null, "PostGameEndless", "PostGameEndlessCamera", 280f);
		PostGameEndless final = post.gameObject.AddComponent<PostGameEndless>();
		final.scoreObject = Numbers("Score", post).gameObject;
		final.creditsEarned = Numbers("CreditsGained", post).gameObject;
		final.distance = Numbers("Distance", post).gameObject;
		final.enemiesKilled = Numbers("EnemiesKilled", post).gameObject;
		final.topScore = Numbers("TopScore", post).gameObject;
		EndlessPostScreenNumbers credits = Numbers("Credits", post);
		credits.postGameCamera = post.GetComponent<Camera>();
		final.credits = credits.gameObject;
		foreach (string name in new[] { "ReplayEndless", "BackEndless" })
			Level("Button", null, name, post);
	}
}
