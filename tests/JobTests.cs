/*
 * Each test launches the game with fixed statics and saved keys, drives it through Program.Run
 * commands such as call, key, wait, spawn and touch, and then checks objects, Animator states,
 * Text, statics and the lines the stubs printed. Tests run one at a time because they share
 * statics, PlayerPrefs.txt and the redirected Console.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game.
/// </summary>
public class JobTests : GameTest {

	[Fact]
	public void LaunchShowsTheSplashThenTheMainMenuAndAReloadGoesStraightIntoARun()
	{
		Launch (firstLoad: true, best: 42);
		Assert.True (Printed ("[ads] interstitial test-interstitial load") && Printed ("[ads] banner test-banner load"));
		Assert.True (Find ("splash").activeSelf);
		// A wait of 2 matches splashTime 2 in Scene.Build; after it the splash object is gone and
		// the main menu shows the seeded best of 42.
		Run ("wait 2");
		Assert.Null (Find ("splash"));
		Assert.True (Find ("mainMenu").activeSelf);
		Assert.Equal ("42", TextOf ("mainMenu"));
		Assert.False (gameInfo.onSplash);
		// R reloads the scene; the rebuilt splash stays hidden and the game is already running.
		Run ("key R", "wait 0.1");
		Assert.False (Find ("splash").activeSelf);
		Assert.False (Find ("mainMenu").activeSelf);
		Assert.False (gameInfo.gameOver);
	}

	[Fact]
	public void PlayStartsARunWhoseSpeedRisesAndDrivesTheAnimator()
	{
		Launch (firstLoad: true);
		gameInfo.tipMenu = true;
		Run ("wait 2", "spawn oldBar 5 0 bar", "call gameInfo playGame", "wait 0.1");
		Assert.True (Printed ("[ads] banner test-banner show"));
		Assert.False (gameInfo.tipMenu);
		Assert.True (Find ("scoreView").activeSelf && Find ("ScoreBar").activeSelf);
		Assert.Null (Find ("oldBar"));
		Assert.Equal (1, State ("gameInfo"));
		Assert.Equal ("SCORE 0", TextOf ("scoreView"));
		Run ("wait 1");
		// The range leaves room for float drift; the player's Animator speed is then expected to
		// be 1 plus that speed, to four places.
		Assert.InRange (gameInfo.speed, 0.130f, 0.132f);
		Assert.Equal (1 + gameInfo.speed, Get<Animator> ("player").speed, 4);
	}

	[Fact]
	public void RunnerSwitchesSidesAndJumpsOnTheSideHeld()
	{
		Launch ();
		// A switch down puts the player at y -1 with y scale -1, plays sew at 0.9 and turns the
		// track white.
		Run ("call player changeDown", "wait 0.1");
		Assert.Equal (2, State ("player"));
		Assert.Equal (-1, Find ("player").transform.position.y);
		Assert.Equal (-1, Find ("player").transform.localScale.y);
		Assert.True (Printed ("[audio] player: PlayOneShot sew 0.9"));
		Assert.Equal (Color.white, Get<SpriteRenderer> ("track").color);
		Run ("call player changeDown");
		Assert.Equal (10, State ("player"));
		Run ("call player run", "wait 0.6");
		Assert.Equal (2, State ("player"));
		Run ("key UpArrow");
		Assert.Equal (1, State ("player"));
		Assert.Equal (Color.black, Get<SpriteRenderer> ("track").color);
		Run ("key Space");
		Assert.Equal (3, State ("player"));
		Find ("jump").transform.position = new Vector3 (0, 0.5f, 0);
		Run ("wait 0.1");
		Assert.Equal (0.5f, Get<BoxCollider2D> ("player").offset.y);
	}

	[Fact]
	public void CrashEndsTheRunAndTheGameOverMenuCountsUpToTheScore()
	{
		Launch ();
		// These 7 points, scored before the crash, are what the game-over menu is expected to
		// count up to.
		Run ("call scoreSystem addScore 7 1", "spawn block_small 3 1", "call player OnTriggerEnter2D block_small");
		Assert.True (Printed ("[audio] player: PlayOneShot fall1 1"));
		Assert.Equal (4, State ("player"));
		Assert.False (Find ("ScoreBar").activeSelf);
		Assert.True (gameInfo.gameOver);
		Assert.Equal (0, gameInfo.speed);
		// Read with -1 as the default, so a missing key would fail rather than pass as 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("score", -1));
		Run ("call player gameOver", "wait 1");
		Assert.Equal ("7", TextOf ("gameOverMenu"));
	}

	[Fact]
	public void ScoreAddsPointsTimesTheMultiplierAndRaisesTheBest()
	{
		Launch (best: 10);
		// addMultiplayer lifts the static multiplier from 1 to 2, SCORE 12 is 6 times 2, and the
		// best of 10 is raised to 12.
		Run ("call scoreSystem addMultiplayer", "call scoreSystem addScore 6 2", "call ScoreBar playTimerSound");
		Assert.Equal (2, scoreSystem.scoreMulti);
		Assert.Equal ("SCORE 12", TextOf ("scoreView"));
		Assert.Equal (12, PlayerPrefs.GetInt ("score", 0));
		Assert.Equal (12, PlayerPrefs.GetInt ("best", 0));
		Assert.True (Get<Animator> ("ScoreBar").GetBool ("multiply"));
		Assert.True (Printed ("[audio] ScoreBar: PlayOneShot timer 0.5"));
	}

	[Fact]
	public void HighscoreShowsThePointsToTheBestThenHighScoreOnce()
	{
		Launch (best: 20);
		Run ("call scoreSystem addScore 5 1", "wait 0.1");
		Assert.Equal ("15", TextOf ("highscore"));
		// 25 passes the best of 20 and one more point follows, yet the highscore clip is counted
		// only once.
		Run ("call scoreSystem addScore 20 1", "wait 0.1", "call scoreSystem addScore 1 1", "wait 0.1");
		Assert.Equal ("HighScore !!", TextOf ("highscore"));
		Assert.Equal (new Color (1, 0.8f, 0, 1), Get<UnityEngine.UI.Text> ("scoreView").color);
		Assert.Equal (1, Count ("PlayOneShot highscore"));
	}

	[Fact]
	public void PauseStopsTheRunAndTheResumeMenuResumesIt()
	{
		Launch ();
		// With Time.timeScale 0, Host.Frame turns each wait into zero deltaTime, so the speed
		// stays put.
		Run ("call gameInfo OnApplicationPause true");
		Assert.True (Find ("pauseMenu").activeSelf);
		Assert.True (Printed ("[audio] dimBar: Pause"));
		Assert.Equal (0, Time.timeScale);
		float speed = gameInfo.speed;
		Run ("wait 1");
		Assert.Equal (speed, gameInfo.speed);
		Run ("call pauseMenu changeMenu", "call resumeMenu playSound");
		Assert.False (Find ("pauseMenu").activeSelf);
		Assert.True (Printed ("[audio] resumeMenu: Play"));
		Run ("call resumeMenu resume");
		Assert.False (Find ("resumeMenu").activeSelf);
		Assert.False (Get<gameInfo> ("gameInfo").paused);
		Assert.True (Printed ("[audio] dimBar: UnPause"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void BackKeyOpensTheTipMenuThenTheExitMenuAndQuits()
	{
		Launch ();
		// The run is not over and no tip menu is up, so esc opens the tip menu and sets timeScale
		// to 0.
		Run ("key Escape");
		Assert.True (Find ("tipMenu").activeSelf && gameInfo.tipMenu);
		Assert.Equal (0, Time.timeScale);
		Run ("call tipMenu changeMenu", "call resumeMenu resume");
		Assert.False (Find ("tipMenu").activeSelf || gameInfo.tipMenu);
		Assert.Equal (1, Time.timeScale);
		// The first press reopens the tip menu; the second sees gameInfo.tipMenu and opens the
		// exit menu, setting isExit, so the third calls Application.Quit, which sets Host.quit.
		Run ("key Escape", "key Escape");
		Assert.True (Find ("exitMenu").activeSelf && gameInfo.exitMenu);
		Assert.False (Host.quit);
		Run ("key Escape");
		Assert.True (Host.quit);
	}

	[Fact]
	public void TutorialShowsTheHintForTheNextBlockAndSkipReloadsIntoARun()
	{
		Launch ();
		// The block at x 10, y 0 lies on the tutorial's rightward ray, which is expected to bring
		// up the up-tap hint.
		Run ("call tutorial startTutorial", "wait 0.1", "spawn block_small 10 0", "wait 1");
		Assert.True (tutorialCtrl.isTutorial);
		Assert.True (Find ("skip").activeSelf);
		Assert.True (Find ("upTap").activeSelf);
		Assert.Equal (0.12f, gameInfo.speed);
		Run ("call scoreSystem addScore 5 1");
		Assert.Equal (0, PlayerPrefs.GetInt ("best", 0));
		// Raised by hand so the skip can be seen to reset it to 1.
		scoreSystem.scoreMulti = 3;
		Run ("call tutorial skipTutorial", "wait 0.1");
		Assert.False (tutorialCtrl.isTutorial);
		Assert.False (Find ("skip").activeSelf);
		Assert.Equal (1, scoreSystem.scoreMulti);
		Assert.False (gameInfo.gameOver);
	}

	[Fact]
	public void RestartReloadsIntoANewRunAndStaticsKeepTheirValues()
	{
		Launch ();
		Run ("call scoreSystem addMultiplayer", "call scoreSystem addScore 5 1");
		Run ("key R", "wait 0.1");
		Assert.Equal (0, Get<scoreSystem> ("scoreSystem").score);
		Assert.Equal ("SCORE 0", TextOf ("scoreView"));
		Assert.Equal ("2x", TextOf ("ScoreBar"));
		Assert.False (gameInfo.gameOver);
	}

	[Fact]
	public void AdButtonsShowAnInterstitialOnlyOnceLoaded()
	{
		Launch ();
		Assert.True (Printed ("test devices [SIMULATOR, this-device]"));
		// InterstitialAd.Show clears the loaded flag, so the second call shows nothing until
		// interstitialRequest loads another.
		Run ("call ads interstitialShow", "call ads interstitialShow");
		Assert.Equal (1, Count ("[ads] interstitial test-interstitial show"));
		Run ("call ads interstitialRequest", "call ads interstitialShow", "call ads bannerRequest", "call ads bannerHide", "call ads bannerShow");
		Assert.Equal (2, Count ("[ads] interstitial test-interstitial show"));
		Assert.True (Printed ("[ads] banner test-banner hide"));
		Assert.Equal (2, Count ("[ads] banner test-banner show"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Run ("call ads bannerRequest", "call ads interstitialRequest");
		Assert.True (Printed ("[ads] banner test-ios-banner load") && Printed ("[ads] interstitial test-ios-interstitial load"));
	}

	[Fact]
	public void RateAndMoreOpenTheStore()
	{
		Launch ();
		Run ("call rate rate", "call rate more");
		Assert.True (Printed ("[url] market://details?id=com.example.stickmanSinCity"));
		Assert.True (Printed ("[url] market://search?q=pub:ExampleStudio"));
	}

	[Fact]
	public void SwipeSwitchesTheTouchRunnerAndOnItsSideJumpsUntilItLands()
	{
		Launch ();
		Transform runner = Find ("runner").transform;
		Animator animator = Get<Animator> ("runner");
		// Dragging from y 500 down to 300 moves the runner from 1 to -1.
		Run ("touch Began 100 500", "touch Moved 100 300", "touch Ended 100 300");
		Assert.Equal (-1, runner.position.y);
		Assert.True (animator.GetBool ("run1D"));
		// The same swipe on the side already held jumps instead: y -2 at 0.4 seconds, then back to
		// -1 with jump cleared a tenth later; a tap with no move leaves y alone.
		Run ("touch Began 100 500", "touch Moved 100 300", "touch Ended 100 300", "wait 0.4");
		Assert.Equal (-2, runner.position.y);
		Assert.True (animator.GetBool ("jump"));
		Run ("wait 0.1");
		Assert.Equal (-1, runner.position.y);
		Assert.False (animator.GetBool ("jump"));
		Run ("touch Began 100 500", "touch Ended 100 500", "wait 0.1");
		Assert.Equal (-1, runner.position.y);
		Run ("call runner changePosBut");
		Assert.Equal (1, runner.position.y);
	}

	[Fact]
	public void TouchDiagnosticsWriteEachTapAndSwipe()
	{
		Launch ();
		// The expected text follows Vector2.ToString's one-decimal invariant form, so 10 and 20
		// print as (10.0, 20.0).
		Run ("touch Began 10 20");
		Assert.Contains ("single tap (10.0, 20.0)", TextOf ("touchText"));
		Run ("touch Moved 15 40");
		Assert.Contains ("swip \n(10.0, 20.0) **** True ***  (15.0, 40.0)", TextOf ("touchText"));
	}

	[Fact]
	public void TriggerLogPrintsTheOtherObjectsName()
	{
		Launch ();
		// The trigger script is expected to print the other object's name followed by bbb.
		Run ("spawn wall 2 0", "call trigger3D OnTriggerEnter wall");
		Assert.True (Printed ("wall bbb"));
	}
}
