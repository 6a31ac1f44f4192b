/*
 * On each new press not over UI, casts a ray from the main camera and sends OnFingerClick to the
 * nearest 3D collider hit, with no error if nothing handles it; getFingerPower returns power
 * unchanged.
 */
using UnityEngine;

public class finger : Singleton<finger> {
	public float power = 1f;

	public float getFingerPower() {
		return power;
	}

	public void effet() {
		Singleton<popupTextMaker>.Instance.popupFinger();
	}

	void Update() {
		if (!Input.GetMouseButtonDown(0) || checkUIOverClick.IsPointerOverUIObject()) {
			return;
		}
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)) {
			hit.collider.gameObject.SendMessage("OnFingerClick", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
