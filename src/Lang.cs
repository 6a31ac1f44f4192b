/*
 * Loads id-tab-text lines from the "strings" resource, splitting once so the text may contain tabs
 * and turning a written backslash-n into a newline. getString returns the id itself when it is
 * missing.
 */
using System.Collections;
using UnityEngine;

public class Lang : Singleton<Lang> {
	Hashtable strings = new Hashtable();

	void Awake () {
		foreach (string line in Resources.Load<TextAsset>("strings").text.Split('\n')) {
			string[] cells = line.TrimEnd('\r').Split(new char[] {'\t'}, 2);
			if (cells.Length == 2)
				strings[cells[0]] = cells[1].Replace("\\n", "\n");
		}
	}

	public string getString(string id) {
		if (!strings.ContainsKey(id))
			return id;
		return (string)strings[id];
	}
}
