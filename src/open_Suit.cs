/*
 * Opens the suit panel through PanelManager when this object receives OnClick.
 */
using UnityEngine;

public class open_Suit : MonoBehaviour {
	void OnClick()
	{
		Singleton<PanelManager>.Instance.openSuit();
	}
}
