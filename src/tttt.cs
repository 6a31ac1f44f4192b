using UnityEngine;

public class tttt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown(){
		Debug.Log ("aa");
	}

	void OnMouseOver(){
		Debug.Log ("bbb");
	}
}
