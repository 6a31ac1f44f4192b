using UnityEngine;

/// <summary>
/// Needs a TextMesh on the same object. Start caches it.
/// </summary>
public class label_StarNum : MonoBehaviour {
	TextMesh text;
	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
