using UnityEngine;
using UnityEngine.UI;

public class vibraniumNumber : MonoBehaviour {
    Text t;
	// Use this for initialization
	void Start () {
        t = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        t.text = Cargo.Instance.Vibranium + string.Empty;
    }
}
