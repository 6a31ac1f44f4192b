/*
 * Button for one fruit's vibranium conversion. Start shows VibChanger's pair as the fruit count
 * (x) and the vibranium cost (y) and wires the click to change.
 */
using UnityEngine;
using UnityEngine.UI;

public class vibChangerButton : MonoBehaviour {

    public string id;

    public Image sprite;
    public Text fruitNum;
    public Text VibNum;

    public Button btn_change;

    

	// Use this for initialization
    public void Start () {
        // Reads the table that VibChanger fills in Awake.
        Vector2 stat = VibChanger.Instance.getChangeStat(id);
        fruitNum.text = string.Empty+(int)stat.x;
        VibNum.text = string.Empty + (int)stat.y;
        sprite.sprite = DataBase.Instance.getSprite(id);

        btn_change.onClick.AddListener(change);

        
    }

    public void change()
    {
        if (VibChanger.Instance.Change(id))
        {
            SoundManager.Instance.playSound("suc");
        }
        else
        {
            // One message covers both failure cases, not enough vibranium and a full cargo.
            Notice.Instance.Msg_Red(Lang.Instance.getString("fullOrVibNotEnough"));
        }
    }
}
