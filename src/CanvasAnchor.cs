/*
 * On Start, widens this RectTransform to the screen manager's field width divided by rect's
 * horizontal scale.
 */
using UnityEngine;

public class CanvasAnchor : MonoBehaviour {

	public RectTransform rect;
	void Start () {
		this.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Singleton<ScreenManager>.Instance.getFieldWidthSize() / rect.localScale.x);
	}
}
