/*
 * Moves the runner between the two sides of a horizontal line, above it (positive y) or below it,
 * in response to swipes, keys and buttons. A vertical swipe moves the player toward that side by
 * flipping it across y = 0 in changePosition, or makes it jump if it is already on that side. jump
 * pushes the player jumpDistance further from the line, and the run coroutine brings it back.
 * is_jump blocks overlapping jumps, and animationController flags follow the running, jumping and
 * falling states.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class player : MonoBehaviour {

	// Use this for initialization
	public Text scoreText;
	public SpriteRenderer sp;
	public GameObject blood;
	public float bloodDiff;
	public Transform fall2;
	public float fall2Diff;
	public animationController animator;
	public float jumpDistance;
	public float jumpSecond;
	/// <summary>
	/// The side last requested. run reads it to choose startRun1 or startRun1D after a jump.
	/// </summary>
	private bool up = true;
	private Vector3 player_pos;
	private bool is_jump = false;
	/// <summary>
	/// The signed offset applied by the current jump: positive above the line, negative below it.
	/// </summary>
	private float jump_distance;
	private bool moved= false;
	private Vector2 pos1,pos2;			//The position of the finger on the first touch and last touch
	private float time_start,time_end;
	private float min_time;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// R jumps even after game over, because this check sits outside the gameOver test.
		if (Input.GetKeyDown (KeyCode.R)) {
			jump();
		}
		if(!gameInfo.gameOver)
		{
			for(int i=0;i<Input.touchCount;i++) //we iterate through every touch
			{
				Touch touch = Input.GetTouch (i);
				//detect touch began
				if(touch.phase == TouchPhase.Began)
				{
					moved = false;
					time_start = 0;
					time_end = time_start;
					pos1 = touch.position;			//Gets the position of the finger when it first touches the screen
					pos2 = pos1;	// a tap with no Moved phase ends where it began
					sp.color = Color.blue;
				}
				//detect touch Moved
				else if(touch.phase == TouchPhase.Moved)
				{
					time_end = time_end + Time.deltaTime;
					moved =true;
					pos2 = touch.position;   //Gets the position of the finger when it leaves the screen
					sp.color = Color.red;
				}else if(touch.phase == TouchPhase.Ended)
				{		//pos1 - screen taped pos
					//pos2 - screen left pos
					sp.color = Color.yellow;
					// Screen y grows upward, so pos1 above pos2 means a downward swipe. At the
					// bottom the player jumps; at the top it flips down. Equal y values do
					// nothing.
					if(pos1.y-pos2.y >0)
					{
							//up
						if(transform.position.y <0)
						{
							jump();
						}else
						{
							up =false;
							changePosition ();
							}
						
						
					}
					else if(pos1.y- pos2.y<0)
					{
							//down
						if(transform.position.y >0)
						{
							jump();
						}else
						{
							up = true;
							changePosition ();
						}

					}
			}
			
			
			}
			if (Input.GetKeyDown (KeyCode.Space)) {
				jump ();
			} else if (Input.GetKeyDown (KeyCode.UpArrow)) {
				up = true;
				changePosition ();
			} else if (Input.GetKeyDown (KeyCode.DownArrow)) {
				up = false;
				changePosition ();
			}
		}
	}
	private void changePosition()
	{
		print(up + " &**& " + transform.position.y);
		if (up) {
			if(transform.position.y <0)
			{
				// Negating jump_distance keeps a flip during a jump consistent. Example, treating
				// local and world y alike: jumping at y 2 by +1 gives 3, and the flip gives -3 and
				// -1. run then restores -3 - (-1) = -2.
				jump_distance *= -1;
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y * -1, transform.localPosition.z);
				GetComponent<SpriteRenderer>().color = Color.black;
				print(up + " &*up*& " + transform.position.y);
				animator.stopRun1();

			}
		} else {
			if(transform.position.y > 0)
			{
				jump_distance *= -1;
				transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
				transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y * -1, transform.localPosition.z);
				GetComponent<SpriteRenderer>().color = Color.white;
				print(up + " &*down*& " + transform.position.y);
				animator.startRun1D();
			}
		}
	}

	/// <summary>
	/// The buttons mirror swipes. changeUp jumps when the player is already above the line and
	/// flips it up otherwise; changeDown does the reverse.
	/// </summary>
	public void changeUp()
	{
		if (transform.position.y > 0) {
			jump ();
		} else {
			up = true;
			changePosition ();
		}
	}
	public void changeDown()
	{
		if (transform.position.y < 0) {
			jump ();
		} else {
			up = false;
			changePosition ();
		}
	}

	public void changePosBut()
	{
		if (transform.position.y < 0) {
			up = true;
			changePosition ();
		} else {
			up = false;
			changePosition ();
		}
	}
	public void jumpBut()
	{
		jump();
	}
	private void jump()
	{
		Debug.LogWarning ("jump start " + jump_distance);
		if(!is_jump)
		{
			is_jump = true;
			player_pos = transform.position;
			// Jumps always move away from the line: upward when above it, downward when below.
			if(player_pos.y >0)
			{
				jump_distance = jumpDistance;
			}else
			{
				jump_distance = jumpDistance*-1;
			}
			Debug.LogWarning ("jump start " + jump_distance);
			transform.position = new Vector3(player_pos.x,player_pos.y + jump_distance,player_pos.z);
			animator.stopRun1 ();
			animator.stopRun1D ();
			animator.startJump ();
			StartCoroutine(run());
		}
	}
	IEnumerator run() {
		// Faster games shorten the jump. Example: jumpSecond 0.5 with speed 0.12 waits 0.38 s.
		yield return new WaitForSeconds(jumpSecond - gameInfo.speed);
		animator.stopJump (); 
		if (up) {
			animator.startRun1 ();
		} else {
			animator.startRun1D ();
		}

		// Restores x to the value at the jump's start but subtracts jump_distance from the current
		// y. This way a flip during the jump still lands on the correct side.
		transform.position = new Vector3(player_pos.x,transform.position.y - jump_distance,player_pos.z);
		is_jump = false;
		Debug.LogWarning ("jump over " + jump_distance);
		
	}
	////////////////////////////////////////
	void OnTriggerEnter2Dd(Collider2D collider)
	{
		// A small block ends the game and plays the fall1 animation for the side the player is on.
		if (collider.transform.name == "block_small") {
			scoreText.text = "GAMEOVER";
			gameInfo.gameover();
			animator.stopJump();
			animator.stopRun1();
			animator.stopRun1D();
			if(transform.position.y>0)
			{
				animator.startFall1();
			}else
			{
				animator.startFall1Down();
			}
		} else if (collider.transform.name == "block_big") {
			scoreText.text = "GAMEOVER";
			gameInfo.gameover();
			// fall2 and blood are placed fall2Diff to the left of the big block. Blood sits
			// bloodDiff beyond the player, above it on top and below it on the bottom.
			fall2.position = new Vector3(collider.transform.position.x - fall2Diff,fall2.position.y,fall2.position.z);
			animator.stopJump();
			animator.stopRun1();
			animator.stopRun1D();
			if(transform.position.y>0)
			{
				blood.SetActive(true);
				blood.transform.position = new Vector3(collider.transform.position.x - fall2Diff,transform.position.y + bloodDiff,fall2.position.z);
				animator.startFall2();
			}else
			{
				blood.SetActive(true);
				blood.transform.position = new Vector3(collider.transform.position.x - fall2Diff,transform.position.y - bloodDiff,fall2.position.z);
				animator.startFall2Down();
			}
		}
	}
}
