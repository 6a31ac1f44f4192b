/*
 * Amplifier upgrade: levels 1 and 2 cost 400 each, later levels cost 1000+200*(level-1) clamped to
 * 1000–2000, so level 3 costs 1400 and level 6 onward costs 2000.
 */
using UnityEngine;

public class ufoitem_panel_amplifier:ufoitem_panel{
	protected override int getMaxLevel(){return 1000;}
	protected override int getCost (int level){
		if (level == 1 ||level==2) {
			return 400;
		}
		return Mathf.Clamp(1000+200*(level-1),1000,2000);
	}
	protected override int getCurLevel(){return Singleton<amplifier> .Instance.level;}
	protected override void levelup(){Singleton<amplifier>.Instance.LevelUp();}

	protected override string getPower(){
		return "x"+Singleton<amplifier>.Instance.power.ToString ("N1");
	}
}
