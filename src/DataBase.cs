/*
 * Loads the "database" resource once, in Awake. Each line holds an id, then tab-separated
 * name=value cells, which are kept as a string table per id for getRecord.
 */
using System.Collections;
using UnityEngine;

public class DataBase : Singleton<DataBase> {
	Hashtable records = new Hashtable();

	void Awake () {
		foreach (string line in Resources.Load<TextAsset>("database").text.Split('\n')) {
			string[] cells = line.TrimEnd('\r').Split('\t');
			if (cells[0] == string.Empty)
				continue;
			Hashtable record = new Hashtable();
			for (int i = 1; i < cells.Length; i++) {
				string[] pair = cells[i].Split('=');
				record[pair[0]] = pair[1];
			}
			records[cells[0]] = record;
		}
	}

	public Hashtable getRecord(string id) {
		// Gives null for an id that has no line.
		return (Hashtable)records[id];
	}

	public Sprite getSprite(string id) {
		return Resources.Load<Sprite>(id);
	}
}
