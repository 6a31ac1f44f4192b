/*
 * Moves the object sideways at speed each frame. Once it passes two units beyond a screen edge, it
 * reappears 1.5 units past the opposite edge at its starting height. It then waits a random pause
 * before moving again.
 */
using UnityEngine;
using System.Collections;

public class ufo_animation : MonoBehaviour {

	float left;
	float right;
	public float speed;
	float inity;
	public int randomDelayMax;
	bool play = true;
	// Use this for initialization
	void Start () {
		UnityEngine.Camera cam = UnityEngine.Camera.main;
		Vector3 corner = cam.ViewportToWorldPoint (new Vector3 (0, 1, cam.nearClipPlane));
		left = corner.x;
		corner = cam.ViewportToWorldPoint (new Vector3 (1, 1, cam.nearClipPlane));
		right = corner.x;
		inity = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		if (!play) {
			return;
		}
		transform.Translate(new Vector3 (speed, 0, 0) * Time.deltaTime);  
		if (speed > 0) {
			if (transform.position.x > right + 2) {
				transform.position = new Vector3 (left - 1.5f, inity,transform.position.z);
				StartCoroutine ("pause");
			}
		}
		if (speed < 0) {
			if (transform.position.x < left - 2) {
				transform.position = new Vector3 (right + 1.5f, inity,transform.position.z);
				StartCoroutine ("pause");
			}
		}
	}

	IEnumerator pause(){
		play = false;
		// Random.Range with int arguments excludes the maximum, so the wait is 0 to
		// randomDelayMax-1 whole seconds.
		yield return new WaitForSeconds (Random.Range (0, randomDelayMax));
		play = true;
	}
}
