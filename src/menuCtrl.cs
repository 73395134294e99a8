/*
 * Swaps one menu object for another, first clearing the anim flag on the optional Animator.
 */
using UnityEngine;

public class menuCtrl : MonoBehaviour {

	public Animator animator;
	public GameObject FromMenu;
	public GameObject toMenu;
	

	public void changeMenu()
	{
		if (animator != null) {
			animator.SetBool ("anim", false);
		}
		FromMenu.SetActive (false);
		toMenu.SetActive (true);
	}
}
