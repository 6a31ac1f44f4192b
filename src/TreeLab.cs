/*
 * Holds per-tree records keyed by id, each serialised as "id|curlevel|state", along with fixed
 * costs and prefab lookup by name.
 */
using System;
using System.Collections;
using UnityEngine;

public class TreeLab : Singleton<TreeLab>
{
	public class mTree
	{
		public string id;

		public int curlevel;

		public int maxlevel = 1;

		public itemState state;

		public override string ToString()
		{
			return this.id + "|" + this.curlevel + "|" + this.state;
		}

		/// <summary>
		/// Expects at least three '|' parts with an integer level, otherwise it throws. Only "my"
		/// gives the my state; any other text gives none. maxlevel is not stored, so it stays 1.
		/// </summary>
		public static mTree parse(string str)
		{
			string[] parts = str.Split('|');
			return new mTree
			{
				id = parts[0],
				curlevel = int.Parse(parts[1]),
				state = ((parts[2] != "none") ? ((parts[2] != "my") ? itemState.none : itemState.my) : itemState.none)
			};
		}
	}

	public enum itemState
	{
		none,
		my
	}

	public GameObject[] prefab_mtree;

	public Hashtable table_mtreeState = new Hashtable();

	public void init()
	{
	}

	public void buy(string id)
	{
		mTree tree = (mTree)this.table_mtreeState[id];
		if (tree.state != itemState.my)
		{
			return;
		}
		int cost = this.getCost(id);
		if (Singleton<Cargo>.Instance.Vibranium < (ulong)cost)
		{
			return;
		}
	}

	/// <summary>
	/// Returns null when the id has no record.
	/// </summary>
	public mTree getItemRecord(string id)
	{
		return (mTree)this.table_mtreeState[id];
	}

	/// <summary>
	/// tree10 to tree15 cost 3500; every other id costs 5000.
	/// </summary>
	public int getCost(string id)
	{
		if (id == "tree10")
		{
			return 3500;
		}
		if (id == "tree11")
		{
			return 3500;
		}
		if (id == "tree12")
		{
			return 3500;
		}
		if (id == "tree13")
		{
			return 3500;
		}
		if (id == "tree14")
		{
			return 3500;
		}
		if (id == "tree15")
		{
			return 3500;
		}
		return 5000;
	}

	/// <summary>
	/// Linear search by GameObject name; returns the first match, or null if none matches.
	/// </summary>
	public GameObject getPrefab(string id)
	{
		GameObject[] prefabs = this.prefab_mtree;
		int i = 0;
		while (i < prefabs.Length)
		{
			GameObject prefab = prefabs[i];
			if (prefab.name == id)
			{
				return prefab;
			}
			i++;
		}
		return null;
	}
}
