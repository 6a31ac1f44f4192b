/*
 * Reports whether the mouse is over any UI object, using an EventSystem raycast. Hits on
 * GameObjects named "popup" are ignored. EventSystem.current must exist.
 */
using System.Collections.Generic;
using UnityEngine;

class checkUIOverClick {
	public static bool IsPointerOverUIObject() {
		var eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
		eventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		var list = new List<UnityEngine.EventSystems.RaycastResult>();
		UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, list);
		int cnt = list.Count;
		foreach (var res in list) {
			if (res.gameObject.name == "popup") {
				cnt--;
			}
		}
		return cnt > 0;
	}
}
