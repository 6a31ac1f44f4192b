using UnityEngine;

public class rotate_pingpong : MonoBehaviour {
	public Vector3 amount;
	public float speed=1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		transform.localRotation=Quaternion.Euler(Mathf.PingPong(Time.timeSinceLevelLoad*speed,amount.x+1),
												Mathf.PingPong(Time.timeSinceLevelLoad*speed,1+amount.y),
			Mathf.PingPong(Time.timeSinceLevelLoad*speed,1+amount.z));
	}
}
