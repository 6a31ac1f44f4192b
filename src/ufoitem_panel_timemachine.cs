/*
 * Time-machine upgrade up to level 30. Levels 1 and 2 cost 300 and 350; later levels cost
 * 1500+100*(level-1) capped at 2000, so level 3 costs 1700. imgTime appears from level 1.
 */
using UnityEngine;

public class ufoitem_panel_timemachine:ufoitem_panel{
	public GameObject imgTime;
	protected override int getMaxLevel(){return 30;}
	protected override int getCost (int level){
		if (getCurLevel () >= 1) {
			imgTime.SetActive (true);
		}
		if (level < 3) {
			return 300+50*(level-1);
		} 
		return Mathf.Clamp(1500+100*(level-1),1000,2000);
	}
	protected override int getCurLevel(){return Singleton<timeMachine> .Instance.level;}
	protected override void levelup(){Singleton<timeMachine>.Instance.LevelUp();}

	protected override string getPower(){
		return "x"+Singleton<timeMachine>.Instance.power;
	}
}
