/*
 * License upgrade up to level 50, costing 2000+100*(level-1), for example 2100 for level 2. The
 * money object appears once the level reaches 1.
 */
using UnityEngine;

public class ufoitem_panel_license:ufoitem_panel{
	public GameObject money;
	protected override int getMaxLevel(){return 50;}
	protected override int getCost (int level){
		if (getCurLevel () >= 1) {
			money.SetActive (true);
		}
		return 2000+100*(level-1);
	}
	protected override int getCurLevel(){return Singleton<license> .Instance.Level;}
	protected override void levelup(){
		Singleton<license>.Instance.LevelUp();
		money.SetActive (true);
	}
	protected override string getPower(){
		return "x"+Singleton<license> .Instance.getRate ();
	}
}
