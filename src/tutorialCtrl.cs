/*
 * Runs the tutorial mode, which is flagged by the PlayerPrefs key firstTime being "true".
 * startTutorial sets that flag and reloads the scene. skipTutorial clears it, hides the hints,
 * resets the multiplier and reloads. While the flag is set, Update casts a ray 80 units to the
 * right and shows the upTap or downTap hint for the block ahead. The static isTutorial is set in
 * Awake; gameInfo reads it to stop the speed ramp and scoreSystem reads it to stop saving the best
 * score.
 */
using UnityEngine;

public class tutorialCtrl : MonoBehaviour {

	public GameObject upTap;
	public GameObject downTap;
	public GameObject skip;
	public playerCtrl playerC;
	public gameInfo gInfo;
	public static bool isTutorial;
	private bool isColliding = false;
	private bool isDisabled = false;
	private Rigidbody2D rb2D;
	// Use this for initialization
	void Awake () {
		if (PlayerPrefs.GetString ("firstTime", "false") == "true") {
			isTutorial = true;
		} else {
			isTutorial = false;
		}
	}
	
	void Start () {
		if (!gameInfo.gameOver && isTutorial) {
			skip.SetActive (true);
		}
		rb2D = GetComponent<Rigidbody2D>();
	}
	public void skipTutorial()
	{
		PlayerPrefs.SetString ("firstTime", "false");
		upTap.SetActive (false);
		downTap.SetActive (false);
		skip.SetActive (false);
		gameObject.SetActive (false);
		scoreSystem.scoreMulti = 1;
		gInfo.restart ();
	}
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetString ("firstTime", "false") == "true") {
			// When the ray hits nothing, the hints keep their current state.
			RaycastHit2D hit = Physics2D.Raycast (transform.position, Vector2.right, 80);
			if (hit.collider != null) {
				// At position 1 a small block shows upTap and a big block shows downTap. Position
				// 2 swaps them, and any other hit hides both hints.
				if (playerC.player_position == 1) {
					if (hit.transform.name == "block_small") {
						isColliding = true;
						upTap.SetActive (true);
						downTap.SetActive (false);
					} else if (hit.transform.name == "block_big") {
						isColliding = true;
						downTap.SetActive (true);
						upTap.SetActive (false);
					} else {
						upTap.SetActive (false);
						downTap.SetActive (false);
					}
				} else {
					if (hit.transform.name == "block_small") {
						isColliding = true;
						downTap.SetActive (true);
						upTap.SetActive (false);
					} else if (hit.transform.name == "block_big") {
						isColliding = true;
						upTap.SetActive (true);
						downTap.SetActive (false);
					} else {
						upTap.SetActive (false);
						downTap.SetActive (false);
					}
				}
			}
		}
	}
		

	public void startTutorial()
	{
		PlayerPrefs.SetString ("firstTime", "true");
		gInfo.restart ();
	}
}
