/*
 * Spins the object around its local up axis at a random rate of 6 to 10 degrees per second, chosen
 * at Start.
 */
using UnityEngine;

public class rotation_sun : MonoBehaviour {

	float rot_speed;
	void Start () {

		rot_speed = UnityEngine.Random.Range(6f,10f);
	
	}
	
	void Update ()
	{
		transform.Rotate(Vector3.up, Time.deltaTime * rot_speed);

	}
}
