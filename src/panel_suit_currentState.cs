/*
 * Shows the current suit's localized name, power and sprite from Cheolsu, filling them at Start
 * and again on each item shop state change.
 */
using UnityEngine;
using UnityEngine.UI;
public class panel_suit_currentState : MonoBehaviour {
	public Text title;
	public Text curpower;
	public Image sprite;
	// Use this for initialization
	void Start () {
		OnStateChanged();
		Singleton<ItemShop.Shop>.Instance.addOnStateChange(OnStateChanged);
	}
	void OnStateChanged()
	{
		string c = Singleton<Cheolsu>.Instance.curid;
		curpower.text = Singleton<Cheolsu>.Instance.power + string.Empty;
		title.text = Singleton<Lang>.Instance.getString(c);
		sprite.sprite = Singleton<DataBase>.Instance.getSprite(c);
	}
}
