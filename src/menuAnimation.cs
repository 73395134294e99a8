/*
 * Provides destroyBar, a public method whose body is empty.
 */
using UnityEngine;

public class menuAnimation : MonoBehaviour {

	public void destroyBar()
	{
	}
}
