/*
 * Runs the first-play tutorial only when the tree height is 1; otherwise the object disables
 * itself. It hides the listed UI, counts down on step one and then shows step two. t2Click moves
 * on to step three, and t3Click closes the tutorial and restores the hidden UI.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tutorial : MonoBehaviour {
	public GameObject t1;
	public GameObject t2;
	public GameObject t3;
	public GameObject[] invisibleInTutorial;
	public Text t1wait;
	public GameObject cargoHighlight;

	private IEnumerator show(){
		t1.SetActive (true);
		// Eleven ticks of 1.4 seconds show 11 down to 1, about 15.4 seconds in total.
		for (int i = 0; i < 11; i++) {
			t1wait.text = (11-i)+string.Empty;
			yield return new WaitForSeconds(1.4f); 
		}
		Singleton<Notice> .Instance.Msg_Green ("GOOD");
		t1.SetActive (false);
		t2.SetActive (true);
		cargoHighlight.SetActive (true);
	}

	public void t2Click(){
		t2.SetActive (false);
		t3.SetActive (true);
	}
	public void t3Click(){
		gameObject.SetActive (false);
		cargoHighlight.SetActive (false);
		foreach(GameObject g in invisibleInTutorial){
			g.SetActive (true);
		}
	}
	// Use this for initialization
	void Start () {
		if (Singleton<Tree> .Instance.CurHeight == 1) {
			foreach(GameObject g in invisibleInTutorial){
				g.SetActive (false);
			}
			t1.SetActive (false);
			t2.SetActive (false);
			t3.SetActive (false);
			cargoHighlight.SetActive (false);
			StartCoroutine ("show");
		} else {
			gameObject.SetActive (false);
		}
	}
}
