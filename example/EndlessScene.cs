using UnityEngine;

/// <summary>
/// Builder of "Dojo Endless": LevelScenes' level without the kitten cage, the end trigger and the
/// flags, so the player runs its path round and round (CharacterClass wraps pathPosition and snaps
/// back to the start); "SceneController", with the running score on the game camera; and the result
/// screen "PostGameEndless" with ReplayEndless, BackEndless and the posts of the score, which joins
/// CameraControl's screens while the scene is loaded.
/// </summary>
public static class EndlessScene
{
	public static void Register()
	{
		Host.RegisterScene("Dojo Endless", Build);
	}

	static GameObject Numbers(string name, Transform parent)
	{
		return MenuScene.Numbers<EndlessPostScreenNumbers>(name, parent).gameObject;
	}

	static void Build()
	{
		LevelScenes.Level(12, false);
		foreach (string name in new[] { "KittenCage", "KittenCageTrigger", "EndTrigger", "EndFlag" })
			Object.DestroyImmediate(GameObject.Find(name));
		new GameObject("SceneController", typeof(SceneController)).GetComponent<SceneController>().endlessScore =
			MenuScene.Numbers<EndlessScore>("EndlessScore", GameObject.Find("Main Camera").transform);

		Transform post = LevelScenes.AddScreen("PostGameEndless", "PostGameEndlessCamera", 280);
		PostGameEndless final = post.gameObject.AddComponent<PostGameEndless>();
		final.scoreObject = Numbers("Score", post);
		final.creditsEarned = Numbers("CreditsGained", post);
		final.distance = Numbers("Distance", post);
		final.enemiesKilled = Numbers("EnemiesKilled", post);
		final.topScore = Numbers("TopScore", post);
		final.credits = Numbers("Credits", post);
		final.credits.GetComponent<EndlessPostScreenNumbers>().postGameCamera = post.GetComponent<Camera>();
		foreach (string name in new[] { "ReplayEndless", "BackEndless", "FacebookEndless", "TwitterEndless" }) LevelScenes.Button(name, post);
	}
}
