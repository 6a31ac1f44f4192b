using UnityEngine;
using UnityEngine.UI;

public class SetCheolsuOnField : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		
	}
}
