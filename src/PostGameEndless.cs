/*
 * Fills the endless-mode result screen by telling the EndlessPostScreenNumbers on each assigned
 * statistic object to redraw, so every referenced object must carry that component.
 */
using UnityEngine;

public class PostGameEndless : MonoBehaviour
{
	public GameObject scoreObject;
	
	public GameObject expGained;
	public GameObject creditsEarned;
	public GameObject enemiesKilled;
	public GameObject distance;
	
	public GameObject topScore;
	public GameObject credits;
	public GameObject experience;
	
	public void ShowFinal()
	{
		// The score is drawn first, so the score is handed to the database before the top score
		// and credits are read.
		scoreObject.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		
		creditsEarned.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		distance.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		
		topScore.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		
		enemiesKilled.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
	}
}
