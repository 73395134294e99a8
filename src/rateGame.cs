/*
 * Opens store pages to rate this game or list the publisher's games.
 */
using UnityEngine;

public class rateGame : MonoBehaviour {
	public void rate () {
		Application.OpenURL ("market://details?id=com.example.stickmanSinCity");
	}
	public void more () {
		Application.OpenURL ("market://search?q=pub:ExampleStudio");
	}
}
