/*
 * Pulses the object's scale. Each axis swings between its starting value and start + 0.01 + amount
 * at a rate set by speed, so amount.x of 0.1 moves x up to start + 0.11.
 */
using UnityEngine;

public class loopScale : MonoBehaviour {
	public Vector3 amount;
	Vector3 initscale;
	public float speed=1;
	// Use this for initialization
	void Start () {
		initscale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	
		Vector3 scale = 
			new Vector3 (initscale.x + Mathf.PingPong (Time.time*speed, 0.01f + amount.x),
			             initscale.y + Mathf.PingPong (Time.time*speed, 0.01f +  amount.y),
			             initscale.z + Mathf.PingPong (Time.time*speed, 0.01f +  amount.z));
		transform.localScale = scale;
	}
}
