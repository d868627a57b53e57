/*
 * Before an endless run, redraws the top score, credits and experience readouts through the
 * EndlessPostScreenNumbers on each assigned object.
 */
using UnityEngine;

public class PreEndless : MonoBehaviour
{
	public GameObject topScore;
	public GameObject credits;
	public GameObject experience;
	
	public void ShowFinal()
	{
		topScore.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		experience.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
	}
}
