/*
 * Requests ads on every scene start. The static view_splash shows the splash only on the first
 * load; after splashTime the splash is destroyed and the main menu opens. Later loads, such as
 * restarts, go straight to playGame.
 */
using UnityEngine;
using System.Collections;

public class splash : MonoBehaviour {
	public gameInfo gameinfo;
	public static bool view_splash = true;
	public float splashTime;

	void Start () {
		AdMobManager.RequestInterstitial ();
		AdMobManager.RequestBanner ();
		if (view_splash) {
			this.gameObject.SetActive (true);
			view_splash = false;
			StartCoroutine(WaitAndShowMenu(splashTime));
		} else {
			this.gameObject.SetActive (false);
			gameinfo.playGame ();
		}
		}
	IEnumerator WaitAndShowMenu(float waitTime) {
		yield return new WaitForSeconds(waitTime);
		Destroy (this.gameObject);
		gameinfo.startFirstTime ();
		// Cleared only after startFirstTime has run.
		gameInfo.onSplash = false;
	}
}
