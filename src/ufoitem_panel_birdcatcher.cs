/*
 * Bird-catcher upgrade with ten levels. Levels below 3 cost 300 and later levels 1000, and the
 * power text shows the catcher's maximum capacity. setCameraOnME smoothly scrolls the camera to
 * the catcher's height.
 */
using UnityEngine;
using UnityEngine.UI;


public class ufoitem_panel_birdcatcher:ufoitem_panel{
	protected override int getCost (int level){
		if (level < 3) {
			return 300;
		} 
		return 1000;
	}
	protected override int getCurLevel(){return Singleton<birdCatcher> .Instance.level;}
	protected override int getMaxLevel(){return 10;}
	protected override void levelup(){Singleton<birdCatcher>.Instance.LevelUp();}

	public void setCameraOnME(){
		Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth (Singleton<birdCatcher>.Instance.transform.position.y, 0.5f);
	}
	protected override string getPower(){
		return "MAX: " + Singleton<birdCatcher>.Instance.maxCapacity;
	}
}
