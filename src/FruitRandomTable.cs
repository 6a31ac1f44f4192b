/*
 * Reads the "fruittable" resource into height bands. Each line starts with the height where its
 * band begins, followed by fruitN:prob cells, so fruit3:200 gives name 3 and prob 200. Lookups
 * pick the band for a height, then index j within it.
 */
using System.Collections.Generic;
using UnityEngine;

public class FruitRandomTable : Singleton<FruitRandomTable> {
	List<int> fromHeights = new List<int>();
	List<int[]> names = new List<int[]>();
	List<int[]> probs = new List<int[]>();

	void Awake () {
		foreach (string line in Resources.Load<TextAsset>("fruittable").text.Split('\n')) {
			string[] cells = line.TrimEnd('\r').Split('\t');
			if (cells[0] == string.Empty)
				continue;
			fromHeights.Add(int.Parse(cells[0]));
			int[] name = new int[cells.Length - 1];
			int[] prob = new int[cells.Length - 1];
			for (int j = 1; j < cells.Length; j++) {
				string[] pair = cells[j].Split(':');
				name[j - 1] = int.Parse(pair[0].Replace("fruit", string.Empty));
				prob[j - 1] = int.Parse(pair[1]);
			}
			names.Add(name);
			probs.Add(prob);
		}
	}

	// the last band starting at or below height
	int band(int height) {
		int i = 0;
		// Band starts must rise line by line. With starts 0, 50 and 120, a height of 80 gives band
		// 1, and a height below the first start gives band 0.
		while (i + 1 < fromHeights.Count && fromHeights[i + 1] <= height)
			i++;
		return i;
	}

	public int getLength(int height) {
		return names[band(height)].Length;
	}

	// j < 5 is rolled out of 1000, j = 5 out of 1000000 (redappleMaker)
	public int getProb(int height, int j) {
		return probs[band(height)][j];
	}

	// the N of fruitN
	public int getName(int height, int j) {
		return names[band(height)][j];
	}
}
