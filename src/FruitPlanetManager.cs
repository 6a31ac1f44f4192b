/*
 * Keeps a level per fruit planet in a table that is shared with the save, sells upgrades for
 * money, and each frame turns level times speed into whole fruit loaded into the Cargo. Planets
 * missing from the table count as level 0 and make nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// fruitplanet1-5: each bought planet (level 1 and up) makes its fruit into the cargo.
public class FruitPlanetManager : Singleton<FruitPlanetManager> {
	const int planetNumber = 5;
	const int maxLevel = 10;
	string[] fruitid = { "fruit17", "fruit18", "fruit19", "fruit20", "fruit21" };
	float[] speed = { 0.5f, 0.2f, 0.1f, 0.05f, 0.02f };	//fruit a second for each level
	ulong[] cost = { 100000000, 500000000, 1000000000, 5000000000, 10000000000 };	//times the next level
	Hashtable levels = new Hashtable();
	float[] made = new float[planetNumber];
	List<callback.callbackStirngInt> list_onPlanetlevelup = new List<callback.callbackStirngInt>();

	public void init(Hashtable levels) {
		this.levels = levels;
	}
	public Hashtable getLevels() {
		return levels;
	}
	public void addOnPlanetlevelup(callback.callbackStirngInt callback) {
		list_onPlanetlevelup.Add(callback);
	}

	int getIndex(string id) {
		// Turns "fruitplanet3" into index 2 for the per-planet arrays.
		return int.Parse(id.Replace("fruitplanet", string.Empty)) - 1;
	}
	int getLevel(string id) {
		if (!levels.ContainsKey(id)) {
			return 0;
		}
		return (int)levels[id];
	}
	public float getFruitMakeSpeed(string id) {
		return speed[getIndex(id)] * getLevel(id);
	}
	public ulong getNextUpgradeCost(string id) {
		// Cost grows linearly with the level: fruitplanet1 at level 2 costs 100000000 times 3,
		// which is 300000000.
		return cost[getIndex(id)] * (ulong)(getLevel(id) + 1);
	}
	public Sprite getFruitPlanetFruit(string id) {
		return Singleton<DataBase>.Instance.getSprite(fruitid[getIndex(id)]);
	}
	public bool isMaxLevel(string id) {
		return getLevel(id) >= maxLevel;
	}

	public bool UpgradeTree(string id) {
		if (isMaxLevel(id)) {
			return false;
		}
		ulong require = getNextUpgradeCost(id);
		if (!Singleton<Cargo>.Instance.checkMoneyEnough(require)) {
			return false;
		}
		Singleton<Cargo>.Instance.decreaseMoney(require);
		// The level is stored before the callbacks run, so they receive the new level, and the
		// game is saved right after.
		levels[id] = getLevel(id) + 1;
		foreach (callback.callbackStirngInt callback in list_onPlanetlevelup) {
			callback(id, getLevel(id));
		}
		Singleton<FileManager>.Instance.Save();
		return true;
	}

	void Update() {
		for (int i = 0; i < planetNumber; ++i) {
			// made carries the fraction between frames. At 0.6 fruit a second (fruitplanet2 at
			// level 3) and 60 frames a second, it grows by 0.01 a frame and loads one fruit about
			// every 100 frames.
			made[i] += getFruitMakeSpeed("fruitplanet" + (i + 1)) * Time.deltaTime;
			int amount = (int)made[i];
			if (amount > 0) {
				made[i] -= amount;
				Singleton<Cargo>.Instance.Load(fruitid[i], amount);	//lost when the cargo is full
			}
		}
	}
}
