/*
 * Holds the game state shared through static fields (gameOver, firstTime, speed, exitMenu,
 * tipMenu), which other scripts read directly. startFirstTime shows the main menu with speed 0.
 * playGame shows the banner, clears bars and starts a run at speed 0.12. The static gameover stops
 * the run and may show an interstitial, at most once per 60 seconds. Update hides the run UI while
 * the game is over and ramps speed toward speedLimit. OnApplicationPause freezes a run in
 * progress, and resumeGame undoes that freeze.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class gameInfo : MonoBehaviour {

	private float charAnimSpeed;
	public static bool gameOver = true;
	public static bool onSplash = true;
	public static bool firstTime = true;
	public bool paused = false;
	public static bool internetConnection = false;
	public Text score;
	public Text scoreMulti;
	public Text bestScore;
	public GameObject pause;
	public AudioSource dimBar;
	public GameObject mainMenu;
	public GameObject scoreView;
	public GameObject multiplayerView;
	public GameObject upTap;
	public GameObject downTap;
	public GameObject resumeMenu;
	public Animator animator;
	public float speedLimit;
	public float speedIncRate;
	public checkInternet internet;
	public esc es;
	private float tempSpeed;
	public static float speed;
	public static bool exitMenu;
	public static bool tipMenu;
	/// <summary>
	/// Time.time of the last interstitial check. A value of 0 means no check has happened yet, so
	/// the first game over passes the timing test.
	/// </summary>
	private static float time;

	void Start()
	{
		scoreMulti.text = scoreSystem.scoreMulti + "x";
	}

	// Use this for initialization
	public void startFirstTime () {
		internet.check ();
		bestScore.text = string.Empty + PlayerPrefs.GetInt ("best", 0);
		mainMenu.SetActive (true);
		speed = 0;
		gameOver = true;
	}

	public void playGame()
	{
		AdMobManager.bannerView.Show ();
		es.resetAll ();
		scoreView.SetActive (true);
		multiplayerView.SetActive (true);
		internet.check ();
		deleteAllBars ();
		animator.SetInteger ("state", 1);
		score.text = "SCORE 0";
		// Starting speed. Update then adds speedIncRate per second until speed reaches speedLimit.
		speed = 0.12f;
		gameOver = false;
		firstTime = false;
		mainMenu.SetActive (false);
	}

	public void resumeGame()
	{
		internet.check ();
		pause.SetActive (false);
		paused = false;
		dimBar.UnPause ();
		Time.timeScale = 1;
	}

	public void deleteAllBars()
	{
		GameObject[] objs = GameObject.FindGameObjectsWithTag ("bar");
		foreach (GameObject obj in objs) {
			Destroy(obj);
		}
	}

	public static void gameover(){

		// Example: a last check at 30 s and a game over at 80 s differ by 50, so no ad shows; at
		// 95 s the check passes. The timestamp is updated even when no interstitial is loaded.
		if (Time.time - time > 60 || time == 0) {
			time = Time.time;
			if(AdMobManager.interstitial.IsLoaded())
			{
				AdMobManager.bannerView.Hide ();
				AdMobManager.interstitial.Show();
			}
		}
		speed = 0;
		gameOver = true;
		// Clears the stored current score, so scoreSystem.getScore and highscoreCtrl read 0 for
		// the next run.
		PlayerPrefs.SetInt ("score", 0);
	}

	void Update()
	{
		if (gameOver) {
			scoreView.SetActive (false);
			multiplayerView.SetActive (false);
			upTap.SetActive (false);
			downTap.SetActive (false);
		} 
		// Example: with speedIncRate 0.01, speed rises 0.01 per second whatever the frame rate.
		// The ramp stops while paused, in the tutorial, or after game over, and it can pass
		// speedLimit by at most one frame's step.
		if (speed < speedLimit && !gameOver && !paused && !tutorialCtrl.isTutorial) {
			speed = speed + Time.deltaTime * speedIncRate;
		}

		if (Input.GetKeyDown (KeyCode.R)) {
			restart();
		}

	}
	public void restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	IEnumerator WaitAndReload(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel(Application.loadedLevel);
	}

	void OnApplicationPause(bool isPaused)
	{
		internet.check ();
		// Pauses only during a run that is already under way and when no exit or tip menu owns the
		// screen. Time.timeScale 0 freezes time-scaled motion until resumeGame sets it back to 1.
		if (!firstTime && isPaused && !gameOver && !exitMenu && !tipMenu) {
			resumeMenu.SetActive(false);
			pause.SetActive (true);
			paused = true;
			dimBar.Pause ();
			Time.timeScale = 0;
		}
	}
	
}
