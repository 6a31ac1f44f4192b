/*
 * Holds the player's money, vibranium and per-fruit load counts, with a capacity read from the
 * database record of the current cargo id. Every mutator changes a value and then calls registered
 * listeners: money changes first call the increase or decrease listeners with the amount, then the
 * general state-change listeners. Init sets the id, balances, fruit counts and capacity. Start
 * subscribes to the item shop so a switch of the cargo in use reloads the capacity. Fruit ids take
 * the form "fruit" plus an index, and the hashtable-based methods scan indices 0 to 49.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ItemShop;

public class Cargo : Singleton<Cargo> {
	public string id = string.Empty;
	/// <summary>
	/// Capacity defaults to 100 until Init or a shop update reads it from the database.
	/// </summary>
	mint maxCapacity = new mint(100);
	mint money = new mint(0);
	/// <summary>
	/// Keys are fruit ids and values are boxed int counts; the Hashtable indexer returns null for a
	/// missing key, which Load, Sell and curLoaded treat as nothing loaded.
	/// </summary>
	Hashtable loaded = new Hashtable();

	List<callback.callbackInt> callbackMoneyIncrease = new List<callback.callbackInt>();
	List<callback.callbackInt> callbackMoneyDecrease = new List<callback.callbackInt>();
	List<callback.callbackVoid> callbackOnStateChange = new List<callback.callbackVoid>();

	mint vibranium = new mint(0);

	public void Init(string id, ulong initmoney, ulong vibranium, Hashtable fruittable) {
		this.vibranium.value = vibranium;
		this.id = id;
		this.money.value = initmoney;
		// Only the given keys are overwritten, and each value must be a boxed int for the cast to
		// succeed.
		foreach (string key in fruittable.Keys) {
			loaded[key] = (int)fruittable[key];
		}
		// The record value is turned into a string and parsed, so a missing or non-numeric
		// "maxCapacity" makes ulong.Parse throw.
		this.maxCapacity.value = ulong.Parse("" + Singleton<DataBase>.Instance.getRecord(id)["maxCapacity"]);
	}

	public void addcallbackOnStateChange(callback.callbackVoid callback) {
		this.callbackOnStateChange.Add(callback);
	}
	public void addCallbackMoneyIncrease(callback.callbackInt callback) {
		this.callbackMoneyIncrease.Add(callback);
	}
	public void addCallbackMoneyDecrease(callback.callbackInt callback) {
		this.callbackMoneyDecrease.Add(callback);
	}
	void Start() {
		Singleton<ItemShop.Shop>.Instance.addOnStateChange(this.OnShopUpdated);
	}
	/// <summary>
	/// Does nothing when the cargo in use is unchanged; otherwise only the id and capacity change,
	/// and the loaded fruit stays as it is.
	/// </summary>
	void OnShopUpdated() {
		string curcargo = Singleton<ItemShop.Shop>.Instance.getCurUseCargo();
		if (this.id == curcargo) {
			return;
		}
		this.id = Singleton<ItemShop.Shop>.Instance.getCurUseCargo();
		this.maxCapacity.value = ulong.Parse("" + Singleton<DataBase>.Instance.getRecord(curcargo)["maxCapacity"]);
	}

	public ulong MaxCapacity {
		get { return this.maxCapacity.value; }
	}
	public ulong Money {
		get { return money.value; }
	}
	public ulong Vibranium {
		get { return vibranium.value; }
	}

	public void decreaseVibranium(ulong amount) {
		// Vibranium changes call only the state-change listeners, not the money listeners.
		this.vibranium.value -= amount;
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}
	public void increaseVibranium(ulong amount) {
		// For an unsigned amount this only rejects zero, so a zero gain plays no sound and calls
		// no listeners.
		if (amount <= 0) {
			return;
		}
		vibranium.value += amount;
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
		Singleton<SoundManager>.Instance.playSound("suc");
	}
	public void decreaseMoney(ulong amount) {
		this.money.value -= amount;
		foreach (callback.callbackInt callback in this.callbackMoneyDecrease) {
			callback((int)amount);
		}
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}

	public void increaseMoney(ulong amount) {
		if (amount <= 0) {
			return;
		}
		this.money.value += amount;
		Singleton<SoundManager>.Instance.playSound("suc");
		foreach (callback.callbackInt callback in this.callbackMoneyIncrease) {
			callback((int)amount);
		}
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}

	public bool checkMoneyEnough(ulong value) {
		if (this.Money < value) {
			return false;
		}
		return true;
	}
	public bool checkVibraniumEnough(ulong value) {
		if (this.Vibranium < value) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// A fruit missing from the table needs 0, and the check fails as soon as any fruit index has
	/// fewer loaded than required.
	/// </summary>
	public bool checkMineralEnough(Hashtable hashtable) {
		for (int i = 0; i < 50; ++i) {
			int amount = 0;
			if (hashtable.ContainsKey("fruit" + i)) {
				amount = int.Parse("" + hashtable["fruit" + i]);
			}
			if (Singleton<Cargo>.Instance.curLoaded("fruit" + i) < amount) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Unknown ids are ignored, and the count is clamped at zero: with 3 loaded, unloading 5 leaves
	/// 0.
	/// </summary>
	public void UnLoad(string id, int amount) {
		if (!loaded.ContainsKey(id)) {
			return;
		}
		loaded[id] = (int)loaded[id] - amount;
		if ((int)loaded[id] < 0) {
			loaded[id] = 0;
		}
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}
	/// <summary>
	/// Table values are parsed from their string form; each matching key calls listeners through
	/// the single-key overload, then the listeners run once more after the scan.
	/// </summary>
	public void UnLoad(Hashtable hashtable) {
		for (int i = 0; i < 50; ++i) {
			string key = "fruit" + i;
			if (hashtable.ContainsKey(key)) {
				this.UnLoad(key, int.Parse("" + hashtable[key]));
			}
		}
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}
	/// <summary>
	/// The whole amount is rejected if it would exceed capacity: with capacity 100 and 95 loaded,
	/// loading 10 does nothing, while loading 5 reaches exactly 100.
	/// </summary>
	public void Load(string id, int amount) {
		int totalamount = this.curTotalLoaded();
		if ((ulong)(totalamount + amount) > this.maxCapacity.value) {
			return;
		}
		if (loaded[id] == null) {
			loaded[id] = 0;
		}
		loaded[id] = (int)loaded[id] + amount;
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}
	/// <summary>
	/// Adds the count with no capacity check.
	/// </summary>
	public void LoadForce(string id, int count) {
		if (loaded[id] == null) {
			loaded[id] = 0;
		}
		loaded[id] = (int)loaded[id] + count;
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}
	/// <summary>
	/// Zeroes the fruit before paying out, and pays exchange rate times count times the license
	/// rate: rate 1.5, 10 fruit and license rate 2 give 30 money. A zero payout still calls the
	/// state listeners here.
	/// </summary>
	public void Sell(string id) {
		if (loaded[id] == null) {
			return;
		}
		int amount = (int)loaded[id];
		loaded[id] = 0;
		Hashtable record = Singleton<DataBase>.Instance.getRecord(id);
		float rate = float.Parse("" + record["exchangeRate"]);
		this.increaseMoney((ulong)(rate * amount * Singleton<license>.Instance.getRate()));
		foreach (callback.callbackVoid callback in this.callbackOnStateChange) {
			callback();
		}
	}
	public int curLoaded(string id) {
		if (loaded[id] == null) {
			return 0;
		}
		return (int)loaded[id];
	}
	/// <summary>
	/// Sums every stored count, including entries already unloaded to zero.
	/// </summary>
	public int curTotalLoaded() {
		int sum = 0;
		foreach (string key in loaded.Keys) {
			sum += (int)loaded[key];
		}
		return sum;
	}
}
