/*
 * Slides the object by amount per second in its local space. Once its world x drops below -3, it
 * wraps to x = 3 at its starting y and z.
 */
using UnityEngine;

public class move : MonoBehaviour {

	public Vector3 amount;
	Vector3 initpos;

	float spanTime;
	void Start () {
		initpos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (amount * Time.deltaTime);
		spanTime += Time.deltaTime;


		if (transform.position.x <  -3.0f  ) {
			spanTime = 0f;
			transform.position = new Vector3(3.0f, initpos.y, initpos.z);


					}

	
	}
}
