/*
 * Exercises game rules through the GameTest harness: each test calls Launch for a fresh game,
 * drives it with Run commands (wait, spawn, key, call), then asserts on printed log lines, scene
 * objects and gameInfo fields. Tests needing several clean starts call Launch again instead of
 * undoing earlier changes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest {

	[Fact]
	public void GameOverShowsTheInterstitialAtMostOnceAMinute()
	{
		Launch ();
		// Waiting 61 seconds first gets past the one-minute spacing, and calling OnTriggerEnter2D
		// on a spawned block stands in for a collision that ends the game.
		Run ("wait 61", "spawn block_small 3 1", "call player OnTriggerEnter2D block_small");
		Assert.Equal (1, Count ("[ads] interstitial test-interstitial show"));
		Assert.True (Printed ("[ads] banner test-banner hide"));
		// Only 10 seconds after the first show, so the count must stay at 1.
		Run ("key R", "wait 10", "spawn block_small 3 1", "call player OnTriggerEnter2D block_small");
		Assert.Equal (1, Count ("[ads] interstitial test-interstitial show"));
		// Adding 51 seconds puts the second game over 61 seconds after the first show, so this one
		// is allowed.
		Run ("key R", "wait 51", "spawn block_small 3 1", "call player OnTriggerEnter2D block_small");
		Assert.Equal (2, Count ("[ads] interstitial test-interstitial show"));
	}

	[Fact]
	public void MultiplierRestartsAt2xOnlineAnd1xOfflineWhileTheGameIsOver()
	{
		Launch ();
		gameInfo.internetConnection = true;
		Run ("call ScoreBar resetMultiplier");
		Assert.Equal ("2x", TextOf ("ScoreBar"));
		Assert.False (Get<Animator> ("ScoreBar").GetBool ("multiply"));
		gameInfo.internetConnection = false;
		// The multiplier is raised and the game ended while offline; after the short wait it must
		// be back at 1x.
		Run ("call scoreSystem addMultiplayer", "call gameInfo gameover", "wait 0.1");
		Assert.Equal ("1x", TextOf ("ScoreBar"));
		Assert.Equal (1, scoreSystem.scoreMulti);
	}

	[Fact]
	public void FallStateFollowsSideAndJumpAndIsTestTurnsDeathOff()
	{
		Launch ();
		// Changing up and hitting a big block is the case expected to give state 7, with blood
		// placed beside the block.
		Run ("call player changeUp", "spawn block_big 4 1", "call player OnTriggerEnter2D block_big");
		Assert.Equal (7, State ("player"));
		Assert.True (Find ("blood").activeSelf);
		Assert.Equal (4.2f, Find ("blood").transform.position.x, 4);
		Assert.Equal (0.3f, Find ("blood").transform.position.y, 4);
		Launch ();
		// Raising the jump object before changing down gives the jumping case, which expects state
		// 9 and a lower blood position.
		Find ("jump").transform.position = new Vector3 (0, 0.5f, 0);
		Run ("call player changeDown", "wait 0.1", "spawn block_big 4 -1", "call player OnTriggerEnter2D block_big");
		Assert.Equal (9, State ("player"));
		Assert.Equal (-0.9f, Find ("blood").transform.position.y, 4);
		Launch ();
		Run ("call player changeDown", "spawn block_small 4 -1", "call player OnTriggerEnter2D block_small");
		Assert.Equal (5, State ("player"));
		Launch ();
		// With isTest set, the hit leaves the game running and the player state unchanged.
		Get<playerCtrl> ("player").isTest = true;
		Run ("spawn block_small 4 1", "call player OnTriggerEnter2D block_small");
		Assert.False (gameInfo.gameOver);
		Assert.Equal (0, State ("player"));
	}

	[Fact]
	public void TutorialHintPairsTheBlockWithTheSide()
	{
		Launch (tutorial: "true");
		Run ("spawn block_big 10 0", "wait 0.1");
		Assert.True (Find ("downTap").activeSelf);
		Assert.False (Find ("upTap").activeSelf);
		Run ("call player changeDown", "wait 0.1");
		Assert.True (Find ("upTap").activeSelf);
		Assert.False (Find ("downTap").activeSelf);
		Run ("spawn block_small 5 0", "wait 0.1");
		Assert.True (Find ("downTap").activeSelf);
		// A coin carries no side, so both tap hints are expected to be hidden.
		Run ("spawn coin 3 0", "wait 0.1");
		Assert.False (Find ("upTap").activeSelf || Find ("downTap").activeSelf);
	}

	[Fact]
	public void SpeedStopsAtTheSpeedLimit()
	{
		Launch ();
		// Starting just under 0.5, five seconds of acceleration would pass it without the cap; the
		// range allows a small overshoot.
		gameInfo.speed = 0.49f;
		Run ("wait 5");
		Assert.InRange (gameInfo.speed, 0.5f, 0.5004f);
	}

	[Fact]
	public void PauseIsIgnoredOverTheExitOrTipMenuAndWhenTheGameIsOver()
	{
		Launch ();
		gameInfo.tipMenu = true;
		Run ("call gameInfo OnApplicationPause true");
		gameInfo.tipMenu = false;
		gameInfo.exitMenu = true;
		Run ("call gameInfo OnApplicationPause true");
		gameInfo.exitMenu = false;
		gameInfo.gameOver = true;
		Run ("call gameInfo OnApplicationPause true");
		gameInfo.gameOver = false;
		// None of the guarded pauses may have opened the menu or stopped time.
		Run ("call gameInfo OnApplicationPause false");
		Assert.False (Find ("pauseMenu").activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ResumeClosesThePauseThenTheExitThenTheTipMenu()
	{
		Launch ();
		Run ("call gameInfo OnApplicationPause true");
		gameInfo.exitMenu = true;
		gameInfo.tipMenu = true;
		// Each resume closes one layer in turn: pause, then exit, then tip.
		Run ("call resumeMenu resume");
		Assert.False (Get<gameInfo> ("gameInfo").paused);
		Assert.True (gameInfo.exitMenu);
		Run ("call resumeMenu resume");
		Assert.False (gameInfo.exitMenu);
		Assert.True (gameInfo.tipMenu);
		Run ("call resumeMenu resume");
		Assert.False (gameInfo.tipMenu);
	}

	[Fact]
	public void BackKeyIsIgnoredOnTheSplashAndOpensTheExitMenuOnTheMainMenu()
	{
		Launch (firstLoad: true);
		Run ("key Escape");
		Assert.False (Find ("exitMenu").activeSelf);
		Run ("wait 2", "key Escape");
		Assert.True (Find ("exitMenu").activeSelf && gameInfo.exitMenu);
		Run ("call exitMenu changeMenu", "call resumeMenu ifOtherMenu");
		Assert.False (Find ("resumeMenu").activeSelf || Find ("exitMenu").activeSelf || gameInfo.exitMenu);
		// On the main menu, Escape reopens the exit menu instead of quitting.
		Run ("key Escape");
		Assert.False (Host.quit);
		Assert.True (Find ("exitMenu").activeSelf);
	}
}
