/*
 * Once, at Start, replaces the text of a Text, a TextMesh, or both on this object with the Lang
 * string for id.
 */
using UnityEngine;
using UnityEngine.UI;


public class TextPoint : MonoBehaviour {

	public string id;
	// Use this for initialization
	void Start () {
		if(GetComponent<Text>())
			GetComponent<Text>().text = Lang.Instance.getString(id);
		if(GetComponent<TextMesh>())
			GetComponent<TextMesh>().text = Lang.Instance.getString(id);	
	}
	
}
