using UnityEngine;

/// <summary>
/// The back key: in a run it opens the tip menu and holds the run; on the main menu or over the tip
/// menu it opens the exit menu, and from the exit menu it quits.
/// </summary>
public class esc : MonoBehaviour {

	public GameObject exitMenu;
	public GameObject tipMenu;
	public bool isExit = false;

	void Update()
	{
		// Ignored while the splash is showing.
		if (Input.GetKeyDown (KeyCode.Escape) && !gameInfo.onSplash) {
			if (isExit) {
				Application.Quit ();
			} else if (gameInfo.gameOver || gameInfo.tipMenu) {
				exitMenu.SetActive (true);
				isExit = true;
				gameInfo.exitMenu = true;
			} else {
				tipMenu.SetActive (true);
				gameInfo.tipMenu = true;
				Time.timeScale = 0;
			}
		}
	}

	public void doNotExit()
	{
		exitMenu.SetActive (false);
		isExit = false;
		gameInfo.exitMenu = false;
	}

	public void resumeTip()
	{
		tipMenu.SetActive (false);
		gameInfo.tipMenu = false;
		Time.timeScale = 1;
	}

	public void resetAll()
	{
		exitMenu.SetActive (false);
		tipMenu.SetActive (false);
		isExit = false;
		gameInfo.exitMenu = false;
		gameInfo.tipMenu = false;
	}
}
