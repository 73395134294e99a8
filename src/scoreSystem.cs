/*
 * Keeps the run score and mirrors it, together with the best score, into the PlayerPrefs keys
 * score and best. This lets the static getters and other scripts read the same values. scoreMulti
 * is a multiplier shared by all scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreSystem : MonoBehaviour {

	public Text scoreText;
	public int score = 0;
	public static int scoreMulti = 1;
	private string _best = "best";
	private string _score = "score";

	public void addScore(int s, int multiplier)
	{
		// Example: s 1 with multiplier 2 adds 2. The best score is not updated during the
		// tutorial.
		score = score + (s * multiplier);
		if (PlayerPrefs.GetInt (_best, 0) < score && !tutorialCtrl.isTutorial) {
			PlayerPrefs.SetInt(_best,score);
		}
		PlayerPrefs.SetInt (_score, score);
		scoreText.text = "SCORE " + score;
	}

	public static int getHighScore()
	{
		return PlayerPrefs.GetInt ("best", 0);
	}

	public static int getScore()
	{
		return PlayerPrefs.GetInt ("score", 0);
	}

	public static void addMultiplayer()
	{
		scoreMulti++;
	}

	public static void resetMultiplayer()
	{
		//reset to 2 if isonline
		if (gameInfo.internetConnection) {
			// The reset value depends on the static internetConnection flag: 2 when it is true,
			// otherwise 1.
			scoreMulti = 2;
		} else {
			scoreMulti = 1;
		}
	}
	}
