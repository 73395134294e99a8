using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does: its scene loaded by the host, then typed commands. The game
/// keeps its state in statics and PlayerPrefs, so each launch sets those it rests on.
/// </summary>
public abstract class GameTest {

	protected StringWriter output = new StringWriter ();

	/// <summary>
	/// A first load shows the splash; any other goes straight into a run.
	/// </summary>
	protected void Launch(bool firstLoad = false, int best = 0, string tutorial = "false")
	{
		Console.SetOut (output);
		splash.view_splash = firstLoad;
		gameInfo.onSplash = firstLoad;
		gameInfo.gameOver = true;
		gameInfo.firstTime = true;
		gameInfo.exitMenu = false;
		gameInfo.tipMenu = false;
		scoreSystem.scoreMulti = 1;
		Time.timeScale = 1;
		Host.quit = false;
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt ("best", best);
		PlayerPrefs.SetInt ("score", 0);
		PlayerPrefs.SetString ("firstTime", tutorial);
		Host.Load (Scene.Build);
		Run ("wait 0.1");
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) {
			Program.Run (line);
		}
	}

	protected static GameObject Find(string name)
	{
		return Program.Find (name);
	}

	protected static T Get<T>(string name) where T : class
	{
		return Find (name).GetComponent<T> ();
	}

	protected static string TextOf(string name)
	{
		return Get<Text> (name).text;
	}

	protected static int State(string name)
	{
		return Get<Animator> (name).GetInteger ("state");
	}

	protected bool Printed(string line)
	{
		return output.ToString ().Contains (line);
	}

	protected int Count(string line)
	{
		return Regex.Matches (output.ToString (), Regex.Escape (line)).Count;
	}
}
