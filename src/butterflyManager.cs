/*
 * Runs the evolution-fruit cycle and owns the living butterflies. Once the tree reaches height 14,
 * Update counts down a wait interval, then spawns a fruit at a random height, which lasts 180
 * seconds before EraseFruit removes it and restarts the wait. The countdown is paused while the
 * worm minigame runs, from wormGame until minigameEnded. Butterflies are created from saved id and
 * height pairs in init, or from the current fruit in putButterfly. Their summed power comes from
 * getPower, and MergeButterfly pairs butterflies with the same id into the next level. Fruit
 * listeners are called both when a fruit appears and when it is erased.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class butterflyManager : Singleton<butterflyManager> {
	enum state {
		wait,
		fruit,
	}

	state curstate = state.wait;

	public GameObject[] prefab_butterfly;
	public GameObject[] prefab_evolutionFruit;

	[HideInInspector]
	public GameObject currentFruit;
	[HideInInspector]
	public List<butterfly_unit> list_current = new List<butterfly_unit>();

	float remainTime;//대기상태 남은시간
	public float remainTime_fruit;//열매상태 남은시간

	const float fruitTime = 180f;//액운의 열매가 유지되는 시간
	const int minHeight = 14;
	public int aimTreeHeight = 24;

	public GameObject prefab_Worm;
	public Transform wormPos;
	private GameObject worm;
	bool clockStop;

	List<callback.callbackVoid> list_onfruitStateChanged = new List<callback.callbackVoid>();

	/// <summary>
	/// Reverses the caller's list in place before spawning; each entry's string selects the prefab
	/// and its float is passed to the unit's init.
	/// </summary>
	public void init(List<struct_string_float> list_butterflyStruc) {
		list_butterflyStruc.Reverse();
		foreach (struct_string_float each in list_butterflyStruc) {
			var createdbutterfly = Instantiate(this.getPrefab_butterfly(each.str));
			butterfly_unit butt = createdbutterfly.GetComponent<butterfly_unit>();
			butt.init(each.f);
			createdbutterfly.SetActive(true);
			list_current.Add(butt);
		}
	}

	/// <summary>
	/// Gives the exclusive upper tree height for each fruit level, and 1000000000 for any level
	/// outside 1 to 8.
	/// </summary>
	public int getButterflyHeightMaxWithLevel(int level) {
		if (level == 1) {
			return 70;
		} else if (level == 2) {
			return 140;
		} else if (level == 3) {
			return 160;
		} else if (level == 4) {
			return 170;
		} else if (level == 5) {
			return 185;
		} else if (level == 6) {
			return 200;
		} else if (level == 7) {
			return 230;
		} else if (level == 8) {
			return 260;
		}
		return 1000000000;
	}
	public int getcurButterflyCount() {
		return list_current.Count;
	}
	public float gettotalButterflyPower() {
		float result = 0f;
		foreach (butterfly_unit unit in list_current) {
			result += this.getPower(unit.ypos, unit.level);
		}
		return result;
	}

	// Use this for initialization
	void Start() {
		// The first wait is 35% of the interval; with no butterflies the interval is 130, so the
		// first fruit comes after 45.5 seconds.
		remainTime = this.getIntervalTime() * 0.35f;
	}
	public void addOnFruitStateChanged(callback.callbackVoid callback) {
		list_onfruitStateChanged.Add(callback);
	}

	// Update is called once per frame
	void Update() {
		if (Singleton<Tree>.Instance.CurHeight < minHeight) {
			return;
		}
		if (this.curstate == state.wait) {
			remainTime -= Time.deltaTime;
			if (remainTime <= 0f) {
				remainTime = 0f;
				this.curstate = state.fruit;
				// The integer Random.Range excludes its maximum, so the height is 14 up to
				// CurHeight minus 1, and the fruit goes one lower.
				int height = UnityEngine.Random.Range(minHeight, Singleton<Tree>.Instance.CurHeight);
				remainTime_fruit = fruitTime;
				PutFruit(height - 1);
			}
		} else if (this.curstate == state.fruit) {
			if (!clockStop) {
				remainTime_fruit -= Time.deltaTime;
			}
			if (remainTime_fruit <= 0f) {
				this.EraseFruit();
			}
		}
	}
	public void minigameEnded() {
		clockStop = false;
	}
	/// <summary>
	/// Uses integer division on the tree height: with height 30 and 12 butterflies, 12 is not above
	/// 30 or 15 but is above 10, so the interval is 200 seconds.
	/// </summary>
	public float getIntervalTime() {
		if (this.list_current.Count > Singleton<Tree>.Instance.CurHeight) {
			return 500f;
		} else if (this.list_current.Count > (Singleton<Tree>.Instance.CurHeight / 2)) {
			return 300f;
		} else if (this.list_current.Count > (Singleton<Tree>.Instance.CurHeight / 3)) {
			return 200f;
		} else {
			return 130f;
		}
	}
	/// <summary>
	/// Used both on timeout and from outside; the next wait always starts from a full interval.
	/// </summary>
	public void EraseFruit() {
		Destroy(currentFruit);
		currentFruit = null;
		this.curstate = state.wait;
		remainTime = this.getIntervalTime();
		foreach(callback.callbackVoid callback in this.list_onfruitStateChanged) {
			callback();
		}
	}
	/// <summary>
	/// Needs a current fruit, since it uses the fruit's position; the id drops "_fruit", so
	/// "butterfly3_fruit" spawns "butterfly3". The fruit itself is not removed here.
	/// </summary>
	public void putButterfly() {
		var createdbutterfly = Instantiate(this.getPrefab_butterfly(this.getCurrentFruitId().Replace("_fruit", string.Empty)));
		createdbutterfly.GetComponent<butterfly_unit>().init(this.currentFruit.transform.position.y);
		createdbutterfly.SetActive(true);
		list_current.Add(createdbutterfly.GetComponent<butterfly_unit>());
		Singleton<FileManager>.Instance.Save();
	}
	float powermulti1 = 1f;
	float powermulti2 = 1f;
	public void setpowermulti1(float val) {
		powermulti1 = val;
	}
	public void setpowermulti2(float val) {
		powermulti2 = val;
	}
	/// <summary>
	/// Tree HP at the butterfly's height times 1e-8, floored at 2 (3 for level 2), then doubled per
	/// level above 1: an HP of 5e8 at level 3 gives 5 × 4 = 20, and an HP of 1e8 at level 2 gives 3
	/// × 2 = 6, before both multipliers.
	/// </summary>
	public float getPower(float ypos, int level) {
		float myheightpower = (float)Singleton<Tree>.Instance.getTreeHP(Singleton<TreeVisibleManager>.Instance.y2Height(ypos));
		float result = myheightpower * 0.00000001f;
		if (result < 2f) {
			result = 2f;
		}
		if (level == 2 && result < 3f) {
			result = 3f;
		}
		result = result * Mathf.Pow(2f, level - 1);
		return result * this.powermulti1 * this.powermulti2;
	}
	/// <summary>
	/// Sorts by height, groups by id and pairs neighbours within each group. Unpaired units, and
	/// pairs with no next-level prefab, are taken out of list_current so they survive. Everything
	/// still in list_current, meaning the merged units, is destroyed, and newlist becomes the
	/// roster. Three butterfly1 at heights 1, 2 and 3 become one level-2 butterfly at height 2 plus
	/// the one at height 3.
	/// </summary>
	public void MergeButterfly() {
		//합침
		this.list_current.Sort(
			delegate (butterfly_unit a, butterfly_unit b) {
				return (int)(a.ypos - b.ypos);
			});
		Hashtable table_list = new Hashtable();
		foreach (butterfly_unit unit in this.list_current) {
			string id = unit.id;
			if (!table_list.ContainsKey(id)) {
				table_list.Add(id, new List<butterfly_unit>());
			}
			List<butterfly_unit> list = (List<butterfly_unit>)table_list[id];
			list.Add(unit);
		}
		List<ButterflyPair> pairlist = new List<ButterflyPair>();
		foreach (string key in table_list.Keys) {
			List<butterfly_unit> list = (List<butterfly_unit>)table_list[key];
			int numLoop = list.Count / 2;
			for (int i = 0; i < numLoop; ++i) {
				ButterflyPair pair = new ButterflyPair();
				pair.unit1 = list[i * 2];
				pair.unit2 = list[i * 2 + 1];
				pairlist.Add(pair);
			}
			if (list.Count % 2 == 1) {
				ButterflyPair pair = new ButterflyPair();
				pair.unit1 = list[list.Count - 1];
				pairlist.Add(pair);
			}
		}
		List<butterfly_unit> newlist = new List<butterfly_unit>();
		foreach (ButterflyPair pair in pairlist) {
			if (pair.unit2 == null) {
				list_current.Remove(pair.unit1);
				newlist.Add(pair.unit1);
			} else {
				//합쳐!
				string nextid = "butterfly" + (pair.unit1.level + 1);
				GameObject nextbutterfly = this.getPrefab_butterfly(nextid);
				if (nextbutterfly == null) {
					this.list_current.Remove(pair.unit1);
					this.list_current.Remove(pair.unit2);
					newlist.Add(pair.unit1);
					newlist.Add(pair.unit2);
				} else {
					var createdbutterfly = Instantiate(nextbutterfly);
					var butt = createdbutterfly.GetComponent<butterfly_unit>();
					butt.init(pair.heigherYpos());
					createdbutterfly.SetActive(true);
					newlist.Add(butt);
				}
			}
		}
		foreach (butterfly_unit unit in this.list_current) {
			Destroy(unit.gameObject);
		}
		this.list_current = newlist;
	}
	class ButterflyPair {
		public butterfly_unit unit1;
		public butterfly_unit unit2;

		/// <summary>
		/// Only called for full pairs, because unit2 must be set.
		/// </summary>
		public float heigherYpos() {
			if (this.unit1.ypos > this.unit2.ypos) {
				return this.unit1.ypos;
			} else {
				return this.unit2.ypos;
			}
		}
	}
	public void wormGame() {
		clockStop = true;
		worm = Instantiate(prefab_Worm, this.wormPos.position, Quaternion.identity);
		Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(wormPos.position.y, 0.5f);
		// Invoke calls by method name, so renaming wormGame_ stops the minigame from starting; the
		// delay lets the camera move first.
		Invoke("wormGame_", 0.65f);
	}
	private void wormGame_() {
		worm.GetComponent<Worm>().StartMiniGame();
	}

	/// <summary>
	/// Returns an empty string when no fruit exists.
	/// </summary>
	public string getCurrentFruitId() {
		if (currentFruit == null) {
			return string.Empty;
		}
		return currentFruit.GetComponent<RevolutionFruit>().id;
	}

	private GameObject getPrefab_butterfly(string id) {
		foreach (GameObject each in this.prefab_butterfly) {
			if (each.GetComponent<butterfly_unit>().id == id) {
				return each;
			}
		}
		return null;
	}

	void PutFruit(int height) {
		string id = string.Empty;

		this.aimTreeHeight = height;
		// The fruit's y is jittered by up to half a unit around the tree height and placed at z of
		// -5.
		Vector3 defPos = new Vector3(0, Singleton<TreeVisibleManager>.Instance.height2y(height) + UnityEngine.Random.Range(-0.5f, 0.5f), -5);

		// Picks the first level whose bound exceeds the height: height 100 is not below 70 but is
		// below 140, so it gets butterfly2_fruit; heights of 260 and up also get butterfly8_fruit.
		if (height < this.getButterflyHeightMaxWithLevel(1)) {
			id = "butterfly1_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(2)) {
			id = "butterfly2_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(3)) {
			id = "butterfly3_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(4)) {
			id = "butterfly4_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(5)) {
			id = "butterfly5_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(6)) {
			id = "butterfly6_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(7)) {
			id = "butterfly7_fruit";
		} else if (height < this.getButterflyHeightMaxWithLevel(8)) {
			id = "butterfly8_fruit";
		} else {
			id = "butterfly8_fruit";
		}
		this.currentFruit = Instantiate(getPrefab_evolutionFruit(id));
		currentFruit.GetComponent<RevolutionFruit>().put(id, defPos);
		Singleton<Notice>.Instance.Msg_Yellow(Singleton<Lang>.Instance.getString("revolutionfruitGrow"));
		foreach (callback.callbackVoid callback in this.list_onfruitStateChanged) {
			callback();
		}
	}
	/// <summary>
	/// Returns null when no fruit prefab has the id.
	/// </summary>
	private GameObject getPrefab_evolutionFruit(string id) {
		foreach (GameObject each in this.prefab_evolutionFruit) {
			if (each.GetComponent<RevolutionFruit>().id == id) {
				return each;
			}
		}
		return null;
	}
}
