/*
 * Opens the pump panel through PanelManager when this object receives OnClick.
 */
using UnityEngine;

public class openPump : MonoBehaviour {
	void OnClick()
	{
		Singleton<PanelManager>.Instance.openPump();
	}
}
