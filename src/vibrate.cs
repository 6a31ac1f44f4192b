/*
 * Jiggles the object around its starting local position. On each axis, PingPong runs between 0 and
 * amount, and the result is shifted back by half of amount so the motion is centred.
 */
using UnityEngine;

public class vibrate : MonoBehaviour {


    public Vector2 amount;
    public float speed;

    Vector3 init;

    float totaltime;

	// Use this for initialization
	void Start () {
        init = transform.localPosition;

        // A random phase offset keeps several copies out of step.
        totaltime += Random.Range(0f, 1f);
    }
	
	// Update is called once per frame
	void Update () {
        totaltime += Time.deltaTime * speed;

        float x = Mathf.PingPong(totaltime, amount.x);
        float y = Mathf.PingPong(totaltime, amount.y);

        // Example: an amount.x of 0.2 swings x between init.x - 0.1 and init.x + 0.1.
        transform.localPosition = new Vector3(init.x-(amount.x*0.5f) + x, init.y-(amount.y * 0.5f) + y, init.z);
	}
}
