using UnityEngine;
using UnityEngine.UI;

public class ororapanel : MonoBehaviour {
    public Text text;
    // Use this for initialization

    // Update is called once per frame
    void Update () {
        text.text = (int) Singleton<orora>.Instance.getRemainTime() + "sec";
    }
}
