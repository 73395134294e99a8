/*
 * Wraps an Animator so that other scripts can switch named bool parameters for the run, jump and
 * fall states. It also scales playback speed with the game's speed. Start stores the Animator's
 * initial speed, and each Update sets the speed to that base plus the shared static
 * gameInfo.speed. resetAnimation clears only the four fall flags, not run or jump.
 */
using UnityEngine;

public class animationController : MonoBehaviour {
	public Animator animator;
	public GameObject gameOverMenu;
	private float animation_speed;
	// Use this for initialization
	void Start () {
		animation_speed = animator.speed;
	}
	
	// Update is called once per frame
	void Update () {
		// Example: a base speed of 1 and a game speed of 0.12 give 1.12.
		animator.speed = animation_speed + gameInfo.speed;
	}

	public void startRun1()
	{
		if (!animator.GetBool ("run1")) {
			animator.SetBool ("run1", true);
		}
	}
	public void stopRun1()
	{
		animator.SetBool ("run1", false);
	}

	public void startRun1D()
	{
		if (!animator.GetBool ("run1D")) {
			animator.SetBool ("run1D", true);
		}
	}
	public void stopRun1D()
	{
		animator.SetBool ("run1D", false);
	}

	public void startJump()
	{
		animator.SetBool ("jump", true);
	}
	public void stopJump()
	{
		animator.SetBool ("jump", false);
	}

	public void startFall1()
	{
		animator.SetBool ("fall1", true);
	}
	public void startFall2()
	{
		animator.SetBool ("fall2", true);
	}
	public void startFall1Down()
	{
		animator.SetBool ("fall1down", true);
	}
	public void startFall2Down()
	{
		animator.SetBool ("fall2down", true);
	}
	public void resetAnimation()
	{
		animator.SetBool ("fall1down", false);
		animator.SetBool ("fall2down", false);
		animator.SetBool ("fall1", false);
		animator.SetBool ("fall2", false);
	}
	public void gameOver()
	{
		gameOverMenu.SetActive (true);
	}
}
