/*
 * Single-level cloud machine bought for 1000 Vibranium, with no power text. Once it is owned, the
 * panel shows MaxLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ufoitem_panel_cloud:ufoitem_panel{

	protected override int getCost (int level){
		return 1000;
	}
	protected override int getCurLevel(){return Singleton<cloudMachine> .Instance.level;}
	protected override int getMaxLevel(){return 1;}
	protected override string getPower(){
		return string.Empty;
	}
	protected override void levelup(){Singleton<cloudMachine>.Instance.levelUp();}
}
