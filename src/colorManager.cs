using UnityEngine;

public class colorManager : MonoBehaviour {
	public playerCtrl player;
	public Color colorWhite;
	public Color colorBlack;
	private SpriteRenderer sprite_renderer;
	// Use this for initialization
	void Start () {
		sprite_renderer = GetComponent<SpriteRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Colour follows the player's side: 1 gives black and 2 gives white. Any other value keeps
		// the last colour.
		if (player.player_position == 1) {
			sprite_renderer.color = colorBlack;
		} else if (player.player_position == 2) {
			sprite_renderer.color = colorWhite; 
		}
	}
}
