/*
 * While a run is active, shows how many points remain before the stored best score. When the score
 * reaches the best, it switches once to a highscore message, recolors the score text and plays a
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class highscoreCtrl : MonoBehaviour {

	private bool highscored = false;
	public Color highScoreColor;
	private int hScore = 0;
	private int score;
	private Text HighScore;
	public Text Score;
	public AudioClip highscore; // for tok track
	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();
		HighScore = gameObject.GetComponent<Text> ();
		if (scoreSystem.getHighScore () > 0) {
			HighScore.text = string.Empty + scoreSystem.getHighScore ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!gameInfo.gameOver)
		{
			hScore = scoreSystem.getHighScore ();
			score = scoreSystem.getScore();
			// Both values come from PlayerPrefs. addScore raises the best as soon as the score
			// passes it, so the two values become equal once a new record is being set.
			if(hScore > score)
			{
				HighScore.text = string.Empty + (hScore - score);
			}
			else
				if(!highscored)
			{
				// highscored is only ever set to true in this class, so the message fires once per
				// instance.
				highscored = true;
				Score.color = highScoreColor;
				HighScore.text = "HighScore !!";
				audioSource.PlayOneShot(highscore, 1);
			}
		}
	}
}
