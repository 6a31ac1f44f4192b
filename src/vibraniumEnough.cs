using UnityEngine;
using UnityEngine.UI;

public class vibraniumEnough : MonoBehaviour {

    Text t;
	// Use this for initialization
	void Start () {
        t = GetComponent<Text>();
    }
	
	// Update is called once per frame
	void Update () {
        int needed;

        if (!int.TryParse(t.text, out needed))
            return;

        int owned = (int)Cargo.Instance.Vibranium;

        if (owned < needed)
        {
            t.color = Color.red;
        }
        else
        {
            t.color = Color.white;
        }
    }
}
