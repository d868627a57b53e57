using UnityEngine;

/// <summary>
/// Shows one menu screen at a time. screens and cameras are filled by the scene in pairs, so
/// cameras[i] shows the screen named screens[i]. "GameCamera" is the level's own camera, handed
/// over in gameCamera once a level has loaded. A screen's own objects sit under its camera.
/// </summary>
public class CameraControl : MonoBehaviour {
	public string[] screens;
	public Camera[] cameras;
	public Camera gameCamera;
	public AudioListener audio_gameCamera;
	public Camera current;
	private bool filled = true;

	/// <summary>
	/// Turns on the named screen's camera and turns off every other one. A name with no camera
	/// leaves every camera off.
	/// </summary>
	public void Select(string screen) {
		current = null;
		for (int i = 0; i < screens.Length; i++) {
			cameras[i].enabled = screens[i] == screen;
			if (cameras[i].enabled) {
				current = cameras[i];
			}
		}
		// The game camera is gone again once its level scene is left.
		if (gameCamera != null) {
			gameCamera.enabled = screen == "GameCamera";
			audio_gameCamera.enabled = gameCamera.enabled;
			if (gameCamera.enabled) {
				current = gameCamera;
			}
		}
		filled = false;
	}

	/// <summary>
	/// Fills in the numbers and names that the screen shown shows, at the end of the frame it came
	/// up in, once the button that chose it has set the world and level they read.
	/// </summary>
	void LateUpdate() {
		if (filled || current == null) {
			return;
		}
		filled = true;
		foreach (PreGame pre in current.GetComponentsInChildren<PreGame>()) pre.ShowPreNumbers();
		foreach (LevelPrize prize in current.GetComponentsInChildren<LevelPrize>()) prize.ShowPrize();
		foreach (WorldName world in current.GetComponentsInChildren<WorldName>()) world.SetToWorld();
		foreach (BossPre boss in current.GetComponentsInChildren<BossPre>()) boss.ShowFinal();
		foreach (SkipBoss skip in current.GetComponentsInChildren<SkipBoss>()) skip.Check();
		foreach (PreEndless endless in current.GetComponentsInChildren<PreEndless>()) endless.ShowFinal();
		foreach (ShowCredits credits in current.GetComponentsInChildren<ShowCredits>()) credits.ShowFinal();
		foreach (PostFail fail in current.GetComponentsInChildren<PostFail>()) fail.PlayFailSound();
		foreach (XPandCredits totals in current.GetComponentsInChildren<XPandCredits>()) {
			DatabaseUsage database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
			totals.ShowExpAndCredits(database.experience, database.credits);
		}
	}

	public Camera GetCurrentCamera() {
		return current;
	}
}
