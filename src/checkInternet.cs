using UnityEngine;

public class checkInternet : MonoBehaviour {

	/// <summary>
	/// Sets gameInfo.internetConnection, which scoreSystem.resetMultiplayer reads for the 2x start.
	/// </summary>
	public void check()
	{
		gameInfo.internetConnection = Application.internetReachability != NetworkReachability.NotReachable;
	}
}
