/*
 * Shows the lock overlay on a tree shop item whose number is more than one above the number of the
 * tree in use, e.g. with tree3 in use, tree5 is locked and tree4 is not.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TreeLock : MonoBehaviour
{


	public GameObject obj;
	void Start()
	{
		
	}
	void Update()
	{
		if (getNumber(ItemShop.Shop.Instance.getCurUseCargo()) + 1 < getNumber(gameObject.GetComponent<ui_itemUnit>().id))
		{
			obj.gameObject.SetActive(true);
		}
		else
		{
			obj.gameObject.SetActive(false);
		}
	}

	int getNumber(string id)
	{
		// Strips the "tree" prefix and parses the rest; int.Parse throws if anything non-numeric
		// remains.
		string subid = id.Replace("tree", string.Empty);
		int returnval = int.Parse(subid);
		return returnval;
	}
}
