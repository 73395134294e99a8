/*
 * Builds the whole scene in code each time Host.Load runs it: at launch, and again when
 * Application.LoadLevel asks for a reload at the end of a frame. Make registers every object with
 * the host. Scripts and engine components are then added, and their public fields are pointed at
 * each other, so several scripts share one Text, Animator, esc or menu object. Host.Frame calls
 * Awake, Start and Update in the order components were added, and it skips objects built inactive
 * until something shows them, so both add order and starting state matter.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's scene, built in code: each script on its GameObject with its Inspector fields set.
/// It is built at start and again on every Application.LoadLevel.
/// </summary>
public static class Scene {

	/// <summary>
	/// The GameObject constructor registers the object with the host; setting it inactive here
	/// would also drop its coroutines, though none exist yet.
	/// </summary>
	static GameObject Make(string name, bool active, float x = 0, float y = 0)
	{
		GameObject obj = new GameObject (name);
		obj.SetActive (active);
		obj.transform.position = new Vector3 (x, y, 0);
		return obj;
	}

	static AudioClip Clip(string name)
	{
		// Only the name is kept, and AudioSource prints it, so a clip named here is what a test
		// matches, as in PlayOneShot sew 0.9.
		return new AudioClip { name = name };
	}

	public static void Build()
	{
		GameObject ads = Make ("ads", true);
		AdMobManager manager = ads.AddComponent<AdMobManager> ();
		manager.androidBannerId = "test-banner";
		manager.androidInterstitialId = "test-interstitial";
		manager.iosBannerId = "test-ios-banner";
		manager.iosInterstitialId = "test-ios-interstitial";
		manager.isTesting = true;
		manager.deviceId = "this-device";
		ads.AddComponent<game> ();

		GameObject info = Make ("gameInfo", true);
		// Built inactive, so Host.Frame gives their scripts no Awake, Start or Update until one of
		// them is shown.
		GameObject mainMenu = Make ("mainMenu", false);
		GameObject scoreView = Make ("scoreView", false);
		GameObject scoreBar = Make ("ScoreBar", false);
		GameObject upTap = Make ("upTap", false);
		GameObject downTap = Make ("downTap", false);
		GameObject skip = Make ("skip", false);
		GameObject pauseMenu = Make ("pauseMenu", false);
		GameObject resumeMenu = Make ("resumeMenu", false);
		GameObject exitMenu = Make ("exitMenu", false);
		GameObject tipMenu = Make ("tipMenu", false);
		GameObject gameOverMenu = Make ("gameOverMenu", false);
		GameObject player = Make ("player", true, 0, 1);

		splash splashScreen = Make ("splash", true).AddComponent<splash> ();
		// Seconds the splash stays; a first launch needs a wait of 2 before the main menu appears.
		splashScreen.splashTime = 2;

		// The bar's script runs before gameInfo's, which hides the bar once the game is over.
		scoreMultiplier multiplier = scoreBar.AddComponent<scoreMultiplier> ();
		multiplier.multiplierText = scoreBar;
		multiplier.timer = Clip ("timer");
		multiplier.timerVolume = 0.5f;
		scoreBar.AddComponent<AudioSource> ();
		scoreBar.AddComponent<Animator> ();

		gameInfo gInfo = info.AddComponent<gameInfo> ();
		// checkInternet, esc and an Animator sit on gameInfo's own object, and this one esc is
		// also handed to resumeAnimation below.
		gInfo.internet = info.AddComponent<checkInternet> ();
		gInfo.es = info.AddComponent<esc> ();
		gInfo.es.exitMenu = exitMenu;
		gInfo.es.tipMenu = tipMenu;
		gInfo.animator = info.AddComponent<Animator> ();
		// Each Text goes on the object it labels: tests read the score from scoreView, the
		// multiplier from ScoreBar and the best score from mainMenu.
		gInfo.score = scoreView.AddComponent<Text> ();
		gInfo.scoreMulti = scoreBar.AddComponent<Text> ();
		gInfo.bestScore = mainMenu.AddComponent<Text> ();
		gInfo.pause = pauseMenu;
		gInfo.dimBar = Make ("dimBar", true).AddComponent<AudioSource> ();
		gInfo.mainMenu = mainMenu;
		gInfo.scoreView = scoreView;
		gInfo.multiplayerView = scoreBar;
		gInfo.upTap = upTap;
		gInfo.downTap = downTap;
		gInfo.resumeMenu = resumeMenu;
		gInfo.speedLimit = 0.5f;
		gInfo.speedIncRate = 0.01f;
		splashScreen.gameinfo = gInfo;

		// All three lead to the resume menu, so the pause, tip and exit menus all return through
		// resumeAnimation.
		foreach (GameObject menu in new[] { pauseMenu, exitMenu, tipMenu }) {
			menuCtrl ctrl = menu.AddComponent<menuCtrl> ();
			ctrl.FromMenu = menu;
			ctrl.toMenu = resumeMenu;
		}
		resumeAnimation resume = resumeMenu.AddComponent<resumeAnimation> ();
		resume.gInfo = gInfo;
		resume.es = gInfo.es;
		resumeMenu.AddComponent<AudioSource> ();

		scoreSystem scores = Make ("scoreSystem", true).AddComponent<scoreSystem> ();
		// The same Text as gameInfo's score, the one on scoreView.
		scores.scoreText = gInfo.score;

		GameObject highscore = Make ("highscore", true);
		highscoreCtrl hCtrl = highscore.AddComponent<highscoreCtrl> ();
		hCtrl.highScoreColor = new Color (1, 0.8f, 0, 1);
		hCtrl.Score = gInfo.score;
		hCtrl.highscore = Clip ("highscore");
		highscore.AddComponent<Text> ();
		highscore.AddComponent<AudioSource> ();

		playerCtrl pCtrl = player.AddComponent<playerCtrl> ();
		animationController pAnimation = player.AddComponent<animationController> ();
		// One Animator serves both scripts, so a state set by either is what the other and the
		// tests read.
		pCtrl.animator = pAnimation.animator = player.AddComponent<Animator> ();
		pAnimation.gameOverMenu = gameOverMenu;
		// A unit box around the player's position plus offset; Raycast counts it only while the
		// player is active, and jumpCtrl gets this same collider.
		player.AddComponent<BoxCollider2D> ();
		player.AddComponent<AudioSource> ();
		pCtrl.jumpTime = 0.5f;
		pCtrl.bloodPosition = new Vector3 (0.2f, 0.3f, 0);
		pCtrl.blood = Make ("blood", false);
		pCtrl.ScoreBar = scoreBar;
		pCtrl.sew = Clip ("sew");
		pCtrl.fall1 = Clip ("fall1");
		pCtrl.fall2 = Clip ("fall2");
		jumpCtrl jump = Make ("jump", true).AddComponent<jumpCtrl> ();
		jump.playerCollider = player.GetComponent<BoxCollider2D> ();
		jump.speed = 1;

		GameObject track = Make ("track", true);
		track.AddComponent<SpriteRenderer> ();
		colorManager colors = track.AddComponent<colorManager> ();
		colors.player = pCtrl;
		colors.colorWhite = Color.white;
		colors.colorBlack = Color.black;

		// At y 0 its ray to the right passes under the player and meets the blocks ahead.
		GameObject tutorial = Make ("tutorial", true);
		tutorialCtrl tCtrl = tutorial.AddComponent<tutorialCtrl> ();
		tutorial.AddComponent<Rigidbody2D> ();
		tCtrl.upTap = upTap;
		tCtrl.downTap = downTap;
		tCtrl.skip = skip;
		tCtrl.playerC = pCtrl;
		tCtrl.gInfo = gInfo;

		// scoreCounter lives on the inactive game-over menu, so it gets no Start or Update until
		// that menu is shown.
		scoreCounter counter = gameOverMenu.AddComponent<scoreCounter> ();
		counter.score_systme = scores;
		counter.countTime = 0.05f;
		gameOverMenu.AddComponent<Text> ();
		gameOverMenu.AddComponent<AudioSource> ();

		Make ("rate", true).AddComponent<rateGame> ();

		// A second runner driven by touch, with its own Animator, animationController and sprite,
		// sharing the game-over menu and the score text.
		GameObject runner = Make ("runner", true, 0, 1);
		player touchRunner = runner.AddComponent<player> ();
		touchRunner.animator = runner.AddComponent<animationController> ();
		touchRunner.animator.animator = runner.AddComponent<Animator> ();
		touchRunner.animator.gameOverMenu = gameOverMenu;
		touchRunner.sp = runner.AddComponent<SpriteRenderer> ();
		touchRunner.scoreText = gInfo.score;
		touchRunner.jumpDistance = 1;
		touchRunner.jumpSecond = 0.6f;

		GameObject touchText = Make ("touchText", true);
		touchText.AddComponent<TouchLogic> ().text = touchText.AddComponent<Text> ();

		Make ("trigger3D", true).AddComponent<destroyOnCollision> ();
		Make ("menuAnimation", true).AddComponent<menuAnimation> ();
		Make ("testAnima", true).AddComponent<testAnima> ();
		time timeKeys = Make ("time", true).AddComponent<time> ();
		timeKeys.min = 0.5f;
		timeKeys.max = 2;
		timeKeys.TimeScaleRate = 0.25f;
	}
}
