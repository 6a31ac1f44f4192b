/*
 * Shows a reward amount as either money or vibranium and pays it into Cargo when reward is called.
 */
using UnityEngine;
using UnityEngine.UI;
public class panel_MoneyDialog : Singleton<panel_MoneyDialog> {
	public Text text;
	public GameObject sprite_money;
	public GameObject sprite_vib;
	ulong money;
	int vib;
	public void open(ulong money)
	{
		gameObject.SetActive(true);
		this.money = money;
		text.text = money + string.Empty;
		sprite_money.SetActive(true);
		sprite_vib.SetActive(false);
	}
	public void openAsVibranium(int vib)
	{
		gameObject.SetActive(true);
		this.vib = vib;
		text.text = vib + string.Empty;
		sprite_money.SetActive(false);
		sprite_vib.SetActive(true);
	}
	public void reward()
	{
		// Money takes priority when both are set. Both values are cleared afterwards, so a
		// repeated reward pays nothing, and with both at zero the dialog stays open.
		if(money != 0)
		{
			Singleton<Cargo>.Instance.increaseMoney(money);
			gameObject.SetActive(false);
		}else if(vib != 0)
		{
			Singleton<Cargo>.Instance.increaseVibranium((ulong)vib);
			gameObject.SetActive(false);
		}
		money = 0;
		vib = 0;
	}
}
