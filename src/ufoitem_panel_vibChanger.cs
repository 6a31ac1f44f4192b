/*
 * Single purchase of the Vib changer for 4000 Vibranium, with no power text shown.
 */
using UnityEngine;

public class ufoitem_panel_vibChanger:ufoitem_panel{

	protected override int getCost (int level){
		return 4000;
	}
	protected override int getCurLevel(){return Singleton<VibChanger> .Instance.level;}
	protected override int getMaxLevel(){return 1;}
	protected override string getPower(){
		return string.Empty;
	}
	protected override void levelup(){Singleton<VibChanger>.Instance.LevelUp();}

}
