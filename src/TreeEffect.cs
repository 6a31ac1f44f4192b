/*
 * Maps the tree in use from the shop to multipliers on other managers. Each of tree11 to tree14
 * raises one multiplier; runs at Start and on every shop state change.
 */
using UnityEngine;

public class TreeEffect : Singleton<TreeEffect>
{
	private string curTreeid;

	private void Start()
	{
		Singleton<ItemShop.Shop>.Instance.addOnStateChange(this.OnShopChanged);
		this.seteffect();
	}

	/// <summary>
	/// All four multipliers are written on every call, so switching away from a special tree
	/// returns its multiplier to 1. For example, moving from tree13 to tree1 sets cloud power from
	/// 300 back to 1.
	/// </summary>
	private void seteffect()
	{
		this.curTreeid = Singleton<ItemShop.Shop>.Instance.getCurUseTree();
		Debug.Log(this.curTreeid);
		if (this.curTreeid == "tree11")
		{
			Singleton<birdManager>.Instance.setMultiMoney(1000uL);
		}
		else
		{
			Singleton<birdManager>.Instance.setMultiMoney(1uL);
		}
		if (this.curTreeid == "tree12")
		{
			Singleton<birdManager>.Instance.setMultiVib(10);
		}
		else
		{
			Singleton<birdManager>.Instance.setMultiVib(1);
		}
		if (this.curTreeid == "tree13")
		{
			Singleton<cloudManager>.Instance.setMultiPower(300f);
		}
		else
		{
			Singleton<cloudManager>.Instance.setMultiPower(1f);
		}
		if (this.curTreeid == "tree14")
		{
			Singleton<butterflyManager>.Instance.setpowermulti1(100f);
		}
		else
		{
			Singleton<butterflyManager>.Instance.setpowermulti1(1f);
		}
	}

	private void OnShopChanged()
	{
		this.seteffect();
	}
}
