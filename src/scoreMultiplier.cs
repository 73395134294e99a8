/*
 * Controls the multiplier display. Start turns on the multiply animation. resetMultiplier resets
 * the static scoreMulti, shows it and stops the animation. Update repeats that reset while the
 * game is over and the object is active. destroyObj only deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreMultiplier : MonoBehaviour {
	public GameObject multiplierText;
	public AudioClip timer;
	public float timerVolume;
	private AudioSource audioSource;

	void Awake()
	{
		audioSource = GetComponent<AudioSource>();
	}

	void Start()
	{
		multiplierText.GetComponent<Animator>().SetBool("multiply", true);
	}

	public void resetMultiplier()
	{
		scoreSystem.resetMultiplayer();
		multiplierText.GetComponent<Text>().text = scoreSystem.scoreMulti + "x";
		multiplierText.GetComponent<Animator>().SetBool ("multiply", false);

	}

	public void destroyObj()
	{
		this.gameObject.SetActive (false);
	}

	void Update()
	{
		if(gameInfo.gameOver && this.gameObject.activeSelf)
		{
			resetMultiplier ();
		}
	}

	public void playTimerSound()
	{
		audioSource.PlayOneShot(timer, timerVolume);
	}

}
