/*
 * Opens the cargo panel through PanelManager when this object receives an OnClick message.
 */
using UnityEngine;

public class OpenPanelCargo : MonoBehaviour {
	void OnClick()
	{
		Singleton<PanelManager>.Instance.openCargo();
	}
}
