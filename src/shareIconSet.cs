/*
 * Once, at Start, shows icon_kakako for a Korean system language and icon_share otherwise, using
 * the same language test as ShareManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class shareIconSet : MonoBehaviour {

	public Sprite icon_kakako;
	public Sprite icon_share;

	public UnityEngine.UI.Image img;

	// Use this for initialization
	void Start () {
		if(Application.systemLanguage == SystemLanguage.Korean)
		{
			img.sprite = icon_kakako;
		}else{
			img.sprite = icon_share;
		}
	}
}
