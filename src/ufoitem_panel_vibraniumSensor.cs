/*
 * Single-level Vibranium sensor bought for 500, with no power text. Once it is owned, the panel
 * shows MaxLevel.
 */
using UnityEngine;

public class ufoitem_panel_vibraniumSensor:ufoitem_panel{

	protected override int getCost (int level){
		return 500;
	}
	protected override int getCurLevel(){return Singleton<vibDetector> .Instance.level;}
	protected override int getMaxLevel(){return 1;}
	protected override string getPower(){
		return string.Empty;
	}
	protected override void levelup(){Singleton<vibDetector>.Instance.levelUp();}

}
