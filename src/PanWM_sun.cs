/*
 * Tilts the object toward the pointer. The pointer position is mapped to −1..1 around the screen
 * centre, eased toward over time, and applied as pitch and yaw on top of the rotation captured at
 * Start, with the world roll then forced to zero.
 */
using UnityEngine;

/// <summary>
/// Add yaw (horizontal) and pitch (vertical) based on the position of the last touch or click.
/// </summary>

public class PanWM_sun : MonoBehaviour
{
	Transform mTrans;
	Quaternion mStart;
	public Vector2 degrees = new Vector2(5f, 3f);
	public float range = 1f;
	Vector2 mRot = Vector2.zero;

	void Start () { mTrans = transform; mStart = mTrans.localRotation; }

	void Update ()
	{
		float delta = Time.deltaTime;

		Vector3 pos = Input.mousePosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// Floors range at 0.1 so the division below stays bounded.
		if (range < 0.1f) range = 0.1f;

		// Offset from the centre as a fraction of half the screen, divided by range; with range
		// 0.5, a pointer halfway to the right edge already reaches the clamp at 1, giving a full
		// yaw of degrees.x.
		float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth / range, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight / range, -1f, 1f);

		// Moves a fraction of 5 × deltaTime toward the target each frame, which smooths sudden
		// pointer jumps.
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), delta * 5f);

		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0f);

	}
}
