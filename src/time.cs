/*
 * Updatee lowers Time.timeScale by TimeScaleRate on A and raises it on S, keeping the value
 * between min and max.
 */
using UnityEngine;

public class time : MonoBehaviour {
	public float min;
	public float max;
	public float TimeScaleRate;

	void Updatee () {
	
	if (Input.GetKeyDown (KeyCode.A) && Time.timeScale - TimeScaleRate >= min) {
			Time.timeScale -= TimeScaleRate;
		} 
		if (Input.GetKeyDown (KeyCode.S)&& Time.timeScale + TimeScaleRate <= max) {
			Time.timeScale =Time.timeScale + TimeScaleRate;
		}
	}
}
