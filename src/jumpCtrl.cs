using UnityEngine;

public class jumpCtrl : MonoBehaviour {

	public BoxCollider2D playerCollider;
	public float speed;
	
	// Update is called once per frame
	void Update () {
		// The collider's y offset follows this object's y times speed, e.g. y 0.5 with speed 2
		// gives 1.
		playerCollider.offset = new Vector2 (playerCollider.offset.x,transform.position.y*speed);
	}
}
