/*
 * Rotates the object each frame by amount degrees per second on each axis, independent of frame
 * rate.
 */
using UnityEngine;

public class rotationUpdate : MonoBehaviour {

	public Vector3 amount;
	void Update () {
		transform.Rotate(Time.deltaTime * amount);
	}
}
