using UnityEngine;

/// <summary>
/// The level's score, found as "ScoreDisplay": coins picked up, the kill score and, once the level
/// ends, the lives bonus. Ending the level brings up the scene's post screen, named postScreen (a
/// world's level 5 ends on "PostGameLast", which leads on to the next world), and fills what that
/// screen holds: the lives bonus, the kill percentage, then the credits (which
/// save the level score), and in the tutorial its completion.
/// </summary>
public class ScoreDisplay : MonoBehaviour
{
	public string postScreen = "PostGame";
	public int coinValue = 1;
	// Seconds between reaching the end trigger and the post screen, while the flags go down.
	public float endDelay = 0.5f;

	private int coins;
	private int killScore;
	private int livesBonus;

	public void NewCoin()
	{
		coins++;
	}

	/// <summary>
	/// EnemiesKilled passes its running total since the last reset, so the new value replaces the
	/// old one: kills worth 2 then 5 pass 2, then 7.
	/// </summary>
	public void NewKillScore(int score)
	{
		killScore = score;
	}

	public int GetScore()
	{
		return coins * coinValue + killScore + livesBonus;
	}

	public void EndLevel()
	{
		Invoke("EndLevelFast", endDelay);
	}

	/// <summary>
	/// The lives bonus is shown and added before the credits, so the credits saved include it.
	/// </summary>
	public void EndLevelFast()
	{
		CameraControl cameras = GameObject.Find("CameraControls").GetComponent<CameraControl>();
		cameras.Select(GameObject.Find("Settings").GetComponent<Settings>().currentLevel == 5 ? "PostGameLast" : postScreen);
		Camera screen = cameras.GetCurrentCamera();
		foreach(PostLives lives in screen.GetComponentsInChildren<PostLives>())
		{
			lives.ShowLives();
			livesBonus += lives.GetLivesExp();
		}
		foreach(EnemiesKilled kills in screen.GetComponentsInChildren<EnemiesKilled>())
			kills.ShowKillCount();
		foreach(PostScreen post in screen.GetComponentsInChildren<PostScreen>())
			post.ShowFinal();
		foreach(FinishTutorial tutorial in screen.GetComponentsInChildren<FinishTutorial>())
			tutorial.Finish();
	}
}
