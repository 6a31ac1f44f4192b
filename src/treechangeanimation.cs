/*
 * Plays the "change" trigger when the shop's tree in use differs from the last one seen. The new
 * id is recorded even while the object is inactive, so no trigger is held for later.
 */
using UnityEngine;

public class treechangeanimation : MonoBehaviour
{
	public Animator ani;

	private string curTree = "tree1";

	private void Start()
	{
		Singleton<ItemShop.Shop>.Instance.addOnStateChange(this.OnItemStateChange);
		this.curTree = Singleton<ItemShop.Shop>.Instance.getCurUseTree();
	}

	private void OnItemStateChange()
	{
		if (this.curTree != Singleton<ItemShop.Shop>.Instance.getCurUseTree())
		{
			this.curTree = Singleton<ItemShop.Shop>.Instance.getCurUseTree();
			if (base.gameObject.activeSelf)
			{
				this.ani.SetTrigger("change");
			}
		}
	}
}
