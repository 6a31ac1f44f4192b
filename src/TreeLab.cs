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

		public TreeLab.itemState state;

		/// <summary>
		/// Written as "id|curlevel|state", e.g. "tree10|3|my"; parse reads the same form.
		/// </summary>
		public override string ToString()
		{
			return string.Concat(new object[]
			{
				this.id,
				"|",
				this.curlevel,
				"|",
				this.state
			});
		}

		/// <summary>
		/// maxlevel is not stored and stays 1. Fewer than three parts throws
		/// IndexOutOfRangeException, and a non-numeric level throws FormatException.
		/// </summary>
		public static TreeLab.mTree parse(string str)
		{
			string[] array = str.Split(new char[]
			{
				'|'
			});
			return new TreeLab.mTree
			{
				id = array[0],
				curlevel = int.Parse(array[1]),
				state = ((array[2] != "none") ? ((array[2] != "my") ? TreeLab.itemState.none : TreeLab.itemState.my) : TreeLab.itemState.none)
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
		TreeLab.mTree mTree = (TreeLab.mTree)this.table_mtreeState[id];
		// Only items in state my go on to the cost check against Vibranium.
		if (mTree.state != TreeLab.itemState.my)
		{
			return;
		}
		int cost = this.getCost(id);
		if (Singleton<Cargo>.Instance.Vibranium < (ulong)((long)cost))
		{
			return;
		}
	}

	public TreeLab.mTree getItemRecord(string id)
	{
		// An id missing from the table yields null.
		TreeLab.mTree result = (TreeLab.mTree)this.table_mtreeState[id];
		return result;
	}

	public int getCost(string id)
	{
		// tree10 to tree15 cost 3500; every other id costs 5000.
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

	public GameObject getPrefab(string id)
	{
		GameObject[] array = this.prefab_mtree;
		int num = 0;
		while (num < array.Length)
		{
			GameObject gameObject = array[num];
			// Exact match on the GameObject name; null when none matches.
			if (gameObject.name == id)
			{
				return gameObject;
			}
			num++;
		}
		return null;
	}
}
