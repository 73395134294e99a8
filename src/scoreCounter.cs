/*
 * Counts the final score up on a Text inside a coroutine Start, with audio playing during the
 * count. It does nothing for a score of 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scoreCounter : MonoBehaviour {

	public scoreSystem score_systme;
	public float countTime;
	private int score;
	private Text score_text;
	//for counting score
	private int step;
	// Use this for initialization
	IEnumerator Start () {
		score =  score_systme.score;
		if (score > 0) {
			GetComponent<AudioSource> ().Play ();
			if(score >= 100)
			{
				// Example: 345 gives a step of 3, so 115 ticks of countTime pass before the exact
				// value shows. 45 gives a step of 4, and scores below 10 count by 1.
				step = score /100;
			}else if(score < 100 && score >= 10)
			{
				step = score/10;
			}else
			{
				step = 1;
			}
			score_text = GetComponent<Text>();
			for (int i = 0; i< score;i = i+step) {
				score_text.text = i + string.Empty;
				yield return new WaitForSeconds(countTime);
			}
			score_text.text = score + string.Empty;
			GetComponent<AudioSource> ().Stop ();
		}
	}
}
