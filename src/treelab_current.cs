/*
 * Fills the current-tree card with the equipped tree's sprite, its localized name and description,
 * and the power value from its database record. The card is redrawn whenever the shop reports a
 * state change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class treelab_current : MonoBehaviour {
	public Image sprite_main;
	public Text text_title;
	public Text text_explain;
	public Text text_power;

	// Use this for initialization
	public void Start () {	
		renewUI();
		Singleton<ItemShop.Shop>.Instance.addOnStateChange (renewUI);
	}

	public void renewUI(){
		string id = Singleton<ItemShop.Shop> .Instance. getCurUseTree();
		Hashtable rc=Singleton<DataBase> .Instance. getRecord (id);
		sprite_main.sprite = Singleton<DataBase> .Instance.getSprite (id);
		text_title.text = Singleton<Lang> .Instance.getString (id);
		text_explain.text = Singleton<Lang> .Instance.getString (id+"_explain");
		// A missing power entry concatenates to an empty label.
		text_power.text=rc["power"]+string.Empty;
	}
}
