/*
 * Opens the butterfly panel for this object's id when it is clicked.
 */
using UnityEngine;

public class butterflyClick : MonoBehaviour
{
	public string id;
	void OnClick()
	{
		Singleton<PanelManager>.Instance.openButterfly (id);
	}
}
