/*
 * Public handlers for the resume overlay. resume hands control back to whichever mode is active:
 * pause, exit menu or tip menu. ifOtherMenu hides the overlay when it does not apply.
 */
using UnityEngine;

public class resumeAnimation : MonoBehaviour {

	public gameInfo gInfo;
	public esc es;

	public void playSound()
	{
		GetComponent<AudioSource>().Play ();
	}

	public void ifOtherMenu()
	{
			// && binds tighter than ||, so this reads gameOver || (tipMenu && exitMenu).
			if (gameInfo.gameOver || gameInfo.tipMenu && gameInfo.exitMenu) {
				gameObject.SetActive (false);
				gameInfo.exitMenu = false;
				es.isExit = false;
			}
	}

	public void resume()
	{
		if (gInfo.paused) {
			gInfo.resumeGame();
		} else if (gameInfo.exitMenu) {
			es.doNotExit ();
		} else if (gameInfo.tipMenu) {
			es.resumeTip();
		}
		gameObject.SetActive (false);
	}
}
