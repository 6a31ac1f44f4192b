using UnityEngine;

public class ufoStuff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.R)) {
			Singleton<birdCatcher> .Instance.LevelUp ();
		}
	}
}
