/*
 * Title screen that shows the saved tree height, or the localized start text when the height is
 * zero. It loads scene 1 for new players and scene 2 otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class mainscreen : MonoBehaviour {

	public Text text;
	int Treeheight;
	public GameObject loading;
	// Use this for initialization
	void Start () {
		Treeheight = PlayerPrefs.GetInt("TreeHeight",0);
		if (Treeheight == 0) {
			text.text = Singleton<Lang>.Instance.getString("start");
		} else {
			text.text = Treeheight+"km";
		}



	}
	

	public void clearData(){
		// Deletes every PlayerPrefs key, not only TreeHeight, so the re-read returns the default
		// of 0.
		PlayerPrefs.DeleteAll();
		Treeheight = PlayerPrefs.GetInt("TreeHeight",0);
		if (Treeheight == 0) {
			text.text = Singleton<Lang>.Instance.getString("start");
		} else {
			text.text = Treeheight+"km";
		}
				
	}

	IEnumerator play( ){
		// Waits one frame so the loading object activated in gamestart is drawn before the
		// blocking LoadLevel call.
		yield return null;
		if (Treeheight == 0) {
			Application.LoadLevel (1);
		} else {
			Application.LoadLevel (2);
		}
	}

	public void gamestart(){
		loading.SetActive (true); 
		StartCoroutine("play");


	}

}
