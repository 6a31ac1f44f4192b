/*
 * Shows the lock overlay while the tree level is below 9 and hides it at 9 or above. The check
 * runs on Start, on enable and in the level-up callback.
 */
using UnityEngine;

public class treelabLock : MonoBehaviour {
	public GameObject lockobj;
	// Use this for initialization
	void Start () {
		if (Singleton<Tree>.Instance.CurLevel < 9) {
			lockobj.SetActive (true);
		} else {
			lockobj.SetActive (false);
		}
		Singleton<Tree> .Instance.  addOnLevelUp (onlevelUp);
	}

	void OnEnable(){
		if (Singleton<Tree>.Instance.CurLevel < 9) {
			lockobj.SetActive (true);
		} else {
			lockobj.SetActive (false);
		}
	}
	private void onlevelUp(int level){
		if (Singleton<Tree>.Instance.CurLevel < 9) {
			lockobj.SetActive (true);
		} else {
			lockobj.SetActive (false);
		}
	}
}
