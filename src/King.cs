/*
 * Drives the king's rat-collection quest. init rebuilds the quest state, the rat count and the gem
 * from saved values. OnClick starts the first conversation once the prince has been met.
 * increaseRat counts the rats the player brings until the second one completes the quest. The two
 * conversation-end handlers then update the speech bubbles and release the camera. getGem records
 * stone1 as owned, so a later init hides the gem.
 */
using UnityEngine;

public class King : Singleton<King> {
	public enum State
	{
		beforemeet,beforecomplete,aftercomplete,
	}	
	[HideInInspector]
	public State curstate;
	public conversation conv_firstMeet;
	public conversation conv_complete;
	[HideInInspector]
	public int curRatNumber;
	/// <summary>
	/// Number of rats the quest needs. Rat and RatOnSpace must each hold at least this many
	/// entries, or the loops in init index past their ends.
	/// </summary>
	const int maxrat=2;

	public Transform position;
	public GameObject gem;

	public GameObject speak_beforeMisstion;
	public GameObject speak_afterMisstion;

	public GameObject[] Rat;
	public GameObject[] RatOnSpace;

	
	/// <summary>
	/// The three inputs are reconciled. aftercomplete forces the count to 2, a count of 2 or more
	/// forces aftercomplete, and any stone1 state other than none also forces aftercomplete. For
	/// example, init(beforecomplete, 1) with stone1 at none shows Rat[0], hides RatOnSpace[0] and
	/// leaves RatOnSpace[1] visible.
	/// </summary>
	public void init(State state,int RatNumber){
		curstate = state;
		curRatNumber = RatNumber;
		if (curstate == State.aftercomplete) curRatNumber = maxrat;
		if (curRatNumber >= maxrat) curstate = State.aftercomplete;
		if( Singleton<StoneState>.Instance.getStoneState("stone1") != stoneState.STONESTATE.none ){
			curstate = State.aftercomplete;
		}
		
		if(curstate== State.aftercomplete &&Singleton<StoneState>.Instance.getStoneState("stone1") == stoneState.STONESTATE.none){
			gem.SetActive(true);
		}
		else{
			gem.SetActive(false);
			
		}
		if(curstate == State.beforemeet){
			speak_beforeMisstion.SetActive(false);
			speak_afterMisstion.SetActive(false);
		}
		else if(curstate == State.beforecomplete){
			speak_beforeMisstion.SetActive(true);
			speak_afterMisstion.SetActive(false);
		}else{
			speak_beforeMisstion.SetActive(false);
			speak_afterMisstion.SetActive(true);
		}

		for (int i = 0; i < maxrat; i++) {
			RatOnSpace[i].SetActive(true);
			Rat[i].SetActive(false);
		}

		for (int i = 0; i < curRatNumber; i++) {
			Rat[i].SetActive(true);
			RatOnSpace[i].SetActive(false);
		}



	}
	public void getGem(){
		Singleton<StoneState>.Instance.stoneStateChange ("stone1", stoneState.STONESTATE.me);
	}


	void OnClick(){
		// The king reacts only after the prince's first meeting, and only while the king is in
		// beforemeet. Clicks in every other case do nothing.
		if( Singleton<LittlePrince>.Instance.curEventState != LittlePrince.PrinceState.aftermeet ) return;
		if (curstate == State.beforemeet) {
			Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y,0.6f);
			Singleton<UIDraggableCamera>.Instance.fixcam();
			conv_firstMeet.gameObject.SetActive(true);
			conv_firstMeet.addOnConvEnded(OnfirstmeetConvEnded);
		}
	}

	void OnfirstmeetConvEnded(){

		curstate = State.beforecomplete;
		Singleton<UIDraggableCamera>.Instance.unfixcam();
		speak_beforeMisstion.SetActive(true);
		speak_afterMisstion.SetActive(false);

		conv_firstMeet.gameObject.SetActive(false);
		
		Singleton<FileManager>.Instance.saveWithMsg ();
	}


	/// <summary>
	/// Rats are counted only while the quest is active, so rats arriving before the first meeting
	/// or after completion are ignored. Reaching 2 switches to aftercomplete at once, so any later
	/// call returns early.
	/// </summary>
	public void increaseRat(GameObject rat){

		if(curstate != State.beforecomplete )return;
		curRatNumber ++;
		foreach( GameObject R in RatOnSpace ){
			if( R == rat ){
				R.SetActive(false);
				
			}
		}
	

		foreach( GameObject Rs in Rat ){
			Rs.SetActive(false);
		}
		for (int i = 0; i < curRatNumber; i++) {
			Rat [i].SetActive (true);
		}

		if (curRatNumber == maxrat) {
			curstate = State.aftercomplete;
			Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y,0.6f);
			Singleton<UIDraggableCamera>.Instance.fixcam();
			conv_complete.gameObject.SetActive(true);
			conv_complete.addOnConvEnded(OnCompleteConvEnded);

		} else {
			Singleton<panel_dialog>.Instance.open(Singleton<Lang>.Instance.getString("newRat"),Singleton<DataBase>.Instance.getSprite("king"));
		}

	}


	/// <summary>
	/// Shows the gem the player can now collect. The gem stays visible until getGem changes stone1
	/// and a later init hides it.
	/// </summary>
	void OnCompleteConvEnded(){
		gem.SetActive (true);
		Singleton<UIDraggableCamera>.Instance.unfixcam();
		conv_complete.gameObject.SetActive(false);

		speak_beforeMisstion.SetActive(false);
		speak_afterMisstion.SetActive(true);



	}
}
