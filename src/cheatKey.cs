/*
 * Debug actions that grant resources, zero the money, or delete all PlayerPrefs.
 */
using UnityEngine;

public class cheatKey : MonoBehaviour {
	public void Increase() {
		Singleton<Cargo>.Instance.increaseVibranium(100000);
		Singleton<Cargo>.Instance.increaseMoney(10000000000);
		for (int i = 1; i < 21; ++i) {
			// LoadForce skips the capacity check, so fruits 1 to 20 each receive a million.
			Singleton<Cargo>.Instance.LoadForce("fruit" + i, 1000000);
		}
	}
	public void moneyZero() {
		Singleton<Cargo>.Instance.decreaseMoney(Singleton<Cargo>.Instance.Money);
	}

	public void deleteSave() {
		PlayerPrefs.DeleteAll();
	}
}
