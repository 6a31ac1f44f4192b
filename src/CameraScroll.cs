/*
 * Flies the camera freely from keyboard and mouse each frame: the scroll wheel scales speed, R and
 * T halve or double how fast velocity eases, WASD/QE set a local direction that velocity blends
 * toward, B stops and N brakes gradually, and right-drag turns it. Awake stores the latest
 * instance in the static field.
 */
using UnityEngine;
public class CameraScroll : MonoBehaviour
{
	public float speed = 55;
	public float acceleration = 2;

	public float lookSensitivity = 5;

	private float yaw = 0.0f;
	private float pitch = 0.0f;

	public static CameraScroll main;

	public Vector3 velocity { get; private set; }

    void Awake()
    {
		main = this;
    }

	void Update()
	{
		// Scrolling scales speed by a factor rather than adding to it, e.g. a wheel delta of 0.1
		// turns 55 into 60.5.
		speed *= 1 + Input.GetAxis("Mouse ScrollWheel");
		speed = Mathf.Clamp(speed, 1, 1000); 

		if (Input.GetKeyDown("r")) {
			acceleration /= 2;
		}
		if (Input.GetKeyDown("t")) {
			acceleration *= 2;
		}
		acceleration = Mathf.Clamp(acceleration, 0.125f, 8);

		Vector3 acceleratedMovement;
		acceleratedMovement = new Vector3();
		if (Input.GetKey("a")) { 
			acceleratedMovement.x = -1;
		}
		if (Input.GetKey("d")) {
			acceleratedMovement.x = 1;
		}
		if (Input.GetKey("q")) {
			acceleratedMovement.y = -1;
		}
		if (Input.GetKey("e")) {
			acceleratedMovement.y = 1;
		}
		if (Input.GetKey("s")) {
			acceleratedMovement.z = -1;
		}
		if (Input.GetKey("w")) {
			acceleratedMovement.z = 1;
		}

		transform.rotation = Quaternion.Euler(pitch, yaw, 0);
		// Velocity only blends toward input while a key is held, so releasing all keys leaves the
		// camera coasting.
		if (acceleratedMovement.magnitude > 0) {
			velocity = Vector3.Lerp(velocity, transform.rotation * acceleratedMovement, Time.deltaTime * acceleration);
		}
		if (Input.GetKey("b")) { 
			velocity = Vector3.zero;
		}
		if (Input.GetKey("n")) {
			velocity = Vector3.Lerp(velocity, Vector3.zero, Time.deltaTime * acceleration);
		}
		transform.position += velocity * Time.deltaTime * speed;
		
		if (Input.GetMouseButton(1))
		{ 
			yaw += Input.GetAxis("Mouse X") * lookSensitivity;
			pitch -= Input.GetAxis("Mouse Y") * lookSensitivity;
		
			if (yaw > 360)
			{ 
				yaw -= 360; 
			}
			if (yaw < 0)
			{ 
				yaw += 360;
			}

			pitch = Mathf.Clamp(pitch, -89, 89);
		}
	}
}
