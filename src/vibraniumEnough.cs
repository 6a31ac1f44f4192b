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
        int result;

        bool success = int.TryParse(t.text, out result);

        if (!success)
            return;

        int hasEnough = (int)Cargo.Instance.Vibranium;

        if (hasEnough < result)
        {
            t.color = Color.red;
        }
        else
        {
            t.color = Color.white;
        }
    }
}
