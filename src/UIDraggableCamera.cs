/*
 * Moves the camera vertically by one of three inputs each frame, in priority order: following a
 * target, a timed smooth move, or a mouse drag clamped between minY and the tree's top. It then
 * records the movement in screen pixels and calls the listeners when the camera crosses DreamPosy.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIDraggableCamera : Singleton<UIDraggableCamera> {
	public enum ZONE {
		EARTH,
		DREAM,
	}
	public ZONE curzone = ZONE.EARTH;
	public float DreamPosy;
	public float minY;	// the ground: drags stop here; the top is the tree's current height
	[HideInInspector]
	public float absdeltaScreenY;

	Camera cam;
	bool isFixed;
	Transform fallow;
	float smoothFrom, smoothTo, smoothTime, smoothElapsed;
	Vector3 lastMouse;
	float lastY;
	List<callback.callbackVoid> list_onZoneChange = new List<callback.callbackVoid>();

	void Awake() {
		cam = GetComponent<Camera>();
		lastY = transform.position.y;
	}

	public void addCallbackZoneChange(callback.callbackVoid callback) {
		list_onZoneChange.Add(callback);
	}

	public void fixcam() {
		isFixed = true;
	}
	public void unfixcam() {
		isFixed = false;
	}

	public void FallowObj(Transform t) {
		fallow = t;
	}
	public void StopFallow() {
		fallow = null;
	}

	public void setPoisitionForce(float y) {
		// Cancels any smooth move in progress before jumping.
		smoothTime = 0f;
		setY(y);
	}
	public void setPoisitionForceSmooth(float y, float time) {
		smoothFrom = transform.position.y;
		smoothTo = y;
		smoothTime = time;
		smoothElapsed = 0f;
	}

	void setY(float y) {
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}

	void Update() {
		if (fallow != null) {
			setY(fallow.position.y);
		} else if (smoothTime > 0f) {
			smoothElapsed += Time.deltaTime;
			// Lerp clamps its factor to 1, so the last frame lands exactly on smoothTo.
			setY(Mathf.Lerp(smoothFrom, smoothTo, smoothElapsed / smoothTime));
			if (smoothElapsed >= smoothTime) {
				smoothTime = 0f;
			}
		} else if (!isFixed && Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0)) {
			float y = transform.position.y + cam.ScreenToWorldPoint(lastMouse).y - cam.ScreenToWorldPoint(Input.mousePosition).y;
			float top = Singleton<TreeVisibleManager>.Instance.height2y(Singleton<Tree>.Instance.CurHeight);
			setY(Mathf.Max(minY, Mathf.Min(y, top)));
		}
		lastMouse = Input.mousePosition;

		// Orthographic size is half the view height in world units, so moving 0.5 units with size
		// 5 on a 1920-pixel screen gives 0.5*1920/10 = 96.
		absdeltaScreenY = (transform.position.y - lastY) * Screen.height / (2f * cam.orthographicSize);
		lastY = transform.position.y;

		ZONE zone = transform.position.y > DreamPosy ? ZONE.DREAM : ZONE.EARTH;
		if (zone != curzone) {
			curzone = zone;
			foreach (callback.callbackVoid callback in list_onZoneChange) {
				callback();
			}
		}
	}
}
