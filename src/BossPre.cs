/*
 * Holds the post-fight screen objects; ShowFinal makes the credits and high-score displays show
 * their numbers.
 */
using UnityEngine;

public class BossPre : MonoBehaviour {

	public GameObject credits;
	public GameObject experience;
	public GameObject highScore;
	public GameObject maxExp;
	public GameObject expEarned;

	public void ShowFinal() {
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		highScore.GetComponent<PreGameNumbers>().ShowNumbers();
	}
}
