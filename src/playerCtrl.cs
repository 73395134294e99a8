/*
 * Drives the runner through an integer Animator parameter named state. changeUp moves the player
 * to position 1 and changeDown to position 2, or each makes it jump if it is already there.
 * invertPlayer flips the sprite across y = 0 and plays a sound. jump sets isJump and a jump state.
 * While isJump is false, Update writes the collider offset saved in Start back into the collider.
 * Block triggers end the game, reset the score multiplier, hide the score bar, choose a fall state
 * and place the blood effect. player_position is also read by colorManager and tutorialCtrl.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class playerCtrl : MonoBehaviour {
	public bool isTest;
	public Animator animator;
	public float jumpTime; // in animaions
	public int player_position = 1; //1 - bootom 2- top, 
	public Vector3 bloodPosition;
	public GameObject blood;
	public GameObject ScoreBar;
	public AudioClip sew; //song when side is changing
	public AudioClip fall1; //song when player is fall1
	public AudioClip fall2; //song when player is fall2
	public bool isJump;  // is in anomation action 
	private Vector2 pos1, pos2;
	/// <summary>
	/// Offset captured in Start. Because Update restores it whenever isJump is false, offsets
	/// changed during a jump, for example by jumpCtrl, are undone afterward.
	/// </summary>
	private Vector2 box_collider_offset; // box  collider position
	private AudioSource audioSource;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		box_collider_offset = GetComponent<BoxCollider2D>().offset;//get box collider position
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameInfo.gameOver) {
			if (Input.GetKeyDown (KeyCode.Space)) {
				jump ();
			} else if (Input.GetKeyDown (KeyCode.UpArrow) && player_position == 2) {
				animator.SetInteger ("state", 1);
				invertPlayer ();
				player_position = 1;
			} else if (Input.GetKeyDown (KeyCode.DownArrow) && player_position == 1) {
				animator.SetInteger ("state", 2);
				invertPlayer ();
				player_position = 2;
			}

			if (!isJump) {
				resetCollider ();//iif not in jump action reset box collider to post origin
			}
		}
	}

	public void resetCollider()
	{
		GetComponent<BoxCollider2D>().offset = box_collider_offset; 
	}

	public void changeUp()
	{
		if (!gameInfo.gameOver) {
			if (player_position == 1) {
				jump();
			} else {
				animator.SetInteger ("state", 1);
				invertPlayer ();
				player_position = 1;
			} 
		}
	}

	public void changeDown()
	{
		if (!gameInfo.gameOver) {
			if (player_position == 2) {
				jump();
			} else {
				animator.SetInteger("state",2);
				invertPlayer();
				player_position = 2;
			}
		}
	}
	private void jump()
	{
		print("Jump " + gameInfo.gameOver + " ==> isJum " + isJump);
		if(!gameInfo.gameOver)
		{
			// isJump blocks repeated jumps until invertPlayer or run clears it. State 3 is the
			// jump from position 1 and state 10 the jump from position 2.
			if (!isJump) {
				isJump = true;
				if(player_position == 1)
				{
					animator.SetInteger("state",3);
				}else
				{
					animator.SetInteger("state",10);
				}
			}
		}
	}

	/// <summary>
	/// After jumpTime, clears isJump and sets state back to the current position number, 1 or 2.
	/// </summary>
	IEnumerator run() {
		yield return new WaitForSeconds(jumpTime);
		isJump = false;
		animator.SetInteger ("state", player_position);
	}

	private void invertPlayer()
	{
		if (!gameInfo.gameOver) {
			audioSource.PlayOneShot (sew, 0.9f);
			// Flipping cancels a jump, so the next Update restores the collider offset.
			if (isJump) {
				isJump = false;
			}
			transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
			transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y * -1, transform.localPosition.z);
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		// isTest turns off all block collisions.
		if (!isTest) {
			if (collider.transform.name == "block_small") {
				audioSource.PlayOneShot (fall1, 1f);
				ScoreBar.GetComponent<scoreMultiplier>().resetMultiplier();
				ScoreBar.GetComponent<scoreMultiplier>().destroyObj();
				gameInfo.gameover ();

				if (player_position == 1) {
					animator.SetInteger ("state", 4);
				} else {
					animator.SetInteger ("state", 5);
				}
			}
			else if (collider.transform.name == "block_big") {
				audioSource.PlayOneShot(fall2,1);
				Vector3 blockPosition = collider.transform.position;
				ScoreBar.GetComponent<scoreMultiplier>().resetMultiplier();
				ScoreBar.GetComponent<scoreMultiplier>().destroyObj();
				gameInfo.gameover ();

				Vector3 pos;
				// Big-block states are 7 and 6 when jumping and 8 and 9 when running, for
				// positions 1 and 2 respectively.
				if (isJump) {
					if (player_position == 1) {
						animator.SetInteger ("state", 7);
						pos = new Vector3(blockPosition.x+bloodPosition.x,gameObject.GetComponent<BoxCollider2D>().offset.y + bloodPosition.y,bloodPosition.z);
					} else {
						animator.SetInteger ("state", 6);
						// Example: a collider offset y of 0.5 and a bloodPosition y of 0.3 give a
						// blood y of 0.8 at position 1 and -0.9 here.
						pos = new Vector3(blockPosition.x+bloodPosition.x,-1.2f * transform.GetComponent<BoxCollider2D>().offset.y - bloodPosition.y,bloodPosition.z);
					}
				} else {
					if (player_position == 1) {
						animator.SetInteger ("state", 8);
						pos = new Vector3(blockPosition.x+bloodPosition.x,gameObject.GetComponent<BoxCollider2D>().offset.y + bloodPosition.y,bloodPosition.z);
					} else {
						animator.SetInteger ("state", 9);
						pos = new Vector3(blockPosition.x+bloodPosition.x,-1.2f * transform.GetComponent<BoxCollider2D>().offset.y - bloodPosition.y,bloodPosition.z);
					}
				}
				blood.SetActive(true);
				blood.transform.position = pos;
			}
		}
	}
}
