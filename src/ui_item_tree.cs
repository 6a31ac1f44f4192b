/*
 * Shop card for one tree id. On Start it fills the titles, descriptions and sprites from the
 * language and database records and formats the unlock cost. It then mirrors the item's shop state
 * and redraws on every shop state change. buy shows a red notice when the shop refuses the
 * purchase, and use equips the tree.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using ItemShop;

public class ui_item_tree : MonoBehaviour {
	public string id;
	private int cost;

	public Text[] titles;
	public Image[] sprites;
	public Text[] text_explain;
	public Text[] text_speed;
	public Text UnlockCost;
	public GameObject stateLock;
	public GameObject stateOwn;
	public GameObject state_equip;
	public GameObject btn_equip;
	// Use this for initialization
	void Start () {
		initUI ();
		Singleton<Shop>.Instance.addOnStateChange (renewUI);
	}

	void initUI(){
		foreach (Text t in text_explain) {
			t.text = Singleton<Lang> .Instance.getString (id + "_explain");
		}
		foreach (Text t in titles) {
			t.text = Singleton<Lang> .Instance.getString (id);
		}
		foreach (Image i in sprites) {
			i.sprite = Singleton<DataBase> .Instance.getSprite (id);
		}
		Hashtable rc = Singleton<DataBase> .Instance. getRecord(id);
		// The record value is turned into text and parsed, so a missing or non-numeric unlockCost
		// makes int.Parse throw.
		cost=int.Parse(rc["unlockCost"]+string.Empty);
		UnlockCost.text = intToMoneyStr ((ulong)cost);

		renewUI ();
	}

	public void renewUI(){
		ITEMSTATE itemstate = Singleton<Shop> .Instance.getItemState (id);

		if (itemstate == ITEMSTATE.LOCK) {
			stateLock.SetActive (true);
			stateOwn.SetActive (false);
		} else if (itemstate == ITEMSTATE.OWN) {
			stateLock.SetActive (false);
			stateOwn.SetActive (true);
			// state_equip and btn_equip may be left unassigned, and these checks skip them. OWN
			// shows the equip button; USE shows the equipped marker instead.
			if (state_equip) {
				state_equip.SetActive (false);
			}
			if (btn_equip) {
				btn_equip.SetActive (true);
			}
		} else if (itemstate == ITEMSTATE.USE) {
			stateLock.SetActive (false);
			stateOwn.SetActive (true);
			if (state_equip) {
				state_equip.SetActive (true);
			}
			if (btn_equip) {
				btn_equip.SetActive (false);
			}
		}

	}

	public void buy(){
		if (!Singleton<Shop> .Instance.buyTree (id)) {
			Singleton<Notice> .Instance.Msg_Red(Singleton<Lang>.Instance. getString ("VibNotEnough"));
		}
	}

	public void use(){
		Singleton<Shop> .Instance.useTree (id);
	}

	private string intToMoneyStr(ulong val){
		// The #,##0 pattern adds thousands grouping, so 12000 is shown as 12,000 with the current
		// culture's separator.
		return string.Format ("{0}",val.ToString("#,##0"));
	}
}
