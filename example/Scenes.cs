using UnityEngine;

/// <summary>
/// The build's scenes, in build order, each with the builder that creates its objects. The start and
/// the tests register the same builders.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		MenuScene.Register();
		LevelScenes.Register();
		BossScenes.Register();
		EndlessScene.Register();
		MenuScene.RegisterPreviews();
	}
}
