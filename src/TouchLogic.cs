using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes touch diagnostics into a Text; changePosition mirrors the sprite between track sides.
/// </summary>
public class TouchLogic : MonoBehaviour {

	public int test;
	// Use this for initialization
	public float jumpTime;
	
	private Vector2 	pos1,pos2;			//The position of the finger on the first touch and last touch
	private int 	fingId;				//The id of the finger that is touching the screen
	private float 	dif;				//Check the difference between first and last touch positions
	private bool 	locked;				//To lock the screen for successive swipes 
	public float 	minSwepDistance;	//Sets the sensitivity for the swipe. Lower it for higher sensitivity and viceversa
	private string dir = "up";
	public Text text;
	private float time;
	private bool moved;

	void Start () {
		
	}
	
	void Update () {
		// Every touch appends to the same Text, so lines from several fingers pile up in one
		// frame.
		for(int i=0;i<Input.touchCount;i++) //we iterate through every touch
		{
			Touch touch = Input.GetTouch (i);
			
			if(touch.phase == TouchPhase.Began)
			{
				
				pos1 = touch.position;			//Gets the position of the finger when it first touches the screen
				// moved is shared by all touches, so a new finger resets it for any finger already
				// down.
				moved =false;
				text.text = string.Empty;
			}
			
			if(touch.phase == TouchPhase.Moved)
			{
				text.text += "swip ";
				moved = true;
			}
			// A touch counts as a tap only if no Moved phase was seen since the last Began.
			if(touch.tapCount >= 1 && !moved)
			{
				text.text += "\n single tap " +pos1 +"   " +touch.position + " tap " + touch.tapCount;

			}else
			{
				text.text += "\n"+ pos1 +" **** " +moved  + " ***  " + touch.position + " tap " + touch.tapCount;
			}
		}
	}
	private void changePosition ()
	{
		////////swip///////
		if (Mathf.Abs (dif) > minSwepDistance) {
			if (dif > 0) { //up
				text.text = "up";
				// The dir check stops a repeat swipe in the same direction from flipping the
				// sprite back.
				if(dir != "up")
				{
					transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y * -1, transform.localPosition.z);
					GetComponent<SpriteRenderer> ().color = Color.white;
					dir = "up";
				}
			} else {//down
				text.text = "down";
				if(dir != "down")
				{
					transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y * -1, transform.localScale.z);
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y * -1, transform.localPosition.z);
					GetComponent<SpriteRenderer> ().color = Color.black;
					dir = "down";
				}
			}
		}

	}


}
