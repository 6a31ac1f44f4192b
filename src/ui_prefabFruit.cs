using UnityEngine;
using UnityEngine.UI;

public class ui_prefabFruit : MonoBehaviour {
    public string id;
    public Text label;
    public Image sprite;
    // Use this for initialization
    void Start () {
        sprite.sprite = DataBase.Instance.getSprite(id);
    }
	
	// Update is called once per frame
	void Update () {
        label.text = "" + Cargo.Instance.curLoaded(id);
    }
}
