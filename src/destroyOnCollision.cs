/*
 * Logs the name of each collider that enters this object's 3D trigger.
 */
using UnityEngine;

public class destroyOnCollision : MonoBehaviour {

	void OnTriggerEnter(Collider collider)
	{
		print (collider.transform.name + " bbb");
	}
}
