using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cycles a TextMesh through the localized strings for ids, changing every 5 seconds and starting
/// with the first id.
/// </summary>
public class randomText : MonoBehaviour {
	TextMesh text;
	public string[] ids;
	int index;

	// Use this for initialization
	void Start () {
		text = GetComponent<TextMesh>();
		StartCoroutine("loop");
	}

	IEnumerator loop()
	{
		while(true)
		{
			text.text = Lang.Instance.getString(ids[index++]);
			// Wraps the index, so with 3 ids it goes 0, 1, 2, 0. An empty ids array makes the
			// first lookup throw.
			index = index % ids.Length;
			yield return new WaitForSeconds(5f);
		}
	}
}
