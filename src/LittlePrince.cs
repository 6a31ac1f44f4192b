/*
 * Runs the little prince's story events in three stages. The first click plays the meeting
 * conversation, and later clicks open his quest panel. Once all six gems are his, a final
 * conversation runs animation, sound and camera steps page by page, and the character ends in
 * afterGem. Listeners added through AddOnStateChanged are called after both stage changes. Gem
 * visibility follows StoneState change notifications.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LittlePrince : Singleton<LittlePrince> {

	public enum PrinceState{
		beforemeet,  //만나서 퀘스트 받기전
		aftermeet,  //만난이후
		afterGem  //보석받은 이후 
		
	}

	[HideInInspector]
	public PrinceState curEventState;
	

	public conversation convMeet;
	public conversation convGetAllGem;

	public Animator ani;
	public GameObject[] gems;
	public Transform camPos;

	/// <summary>
	/// Callbacks are kept for the object's lifetime and called in the order they were added.
	/// Nothing removes them.
	/// </summary>
	List<callback.callbackVoid> list_OnStateChanged = new List<callback.callbackVoid>();

	public void AddOnStateChanged(callback.callbackVoid callback){
		list_OnStateChanged.Add(callback);
	}

	void Callcallback(){
		foreach (callback.callbackVoid func in list_OnStateChanged) {
			func();
		}
	}

	void Awake(){
		Singleton<StoneState>.Instance.addOnStoneStateChange(OnGemsStateChange);
	}


	public void init (PrinceState state) {
		curEventState = state;
		if (curEventState == PrinceState.afterGem) {
			ani.SetInteger("state",2);
			// Restoring afterGem runs killAllAdult again, repeating what the end of the final
			// conversation did.
			Singleton<StoneState>.Instance.killAllAdult();
		} else {
			ani.SetInteger("state",0);
		}
	}

	void OnGemsStateChange(){
		// Checks "stone1" to "stone6" against gems[0] to gems[5], so gems needs at least six
		// entries. A gem shows when either me or prince owns it.
		for (int i = 0; i < 6; i++) {
			stoneState.STONESTATE gemState = Singleton<StoneState>.Instance.getStoneState("stone" + (i + 1));
			gems[i].SetActive(gemState == stoneState.STONESTATE.me || gemState == stoneState.STONESTATE.prince);
		}

		Debug.Log(Singleton<StoneState>.Instance.getPrinceGemAmount());
		// The state check stops the final event from starting before the meeting. It also stops
		// the event from running again once the state is afterGem.
		if (Singleton<StoneState>.Instance.getPrinceGemAmount() == 6 && curEventState == PrinceState.aftermeet) {
			StartConvgetAllGemEventStart();
			Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
		}
	}



	void OnClick(){

		if(curEventState == PrinceState.beforemeet){
			Singleton<UIDraggableCamera>.Instance.fixcam();
			Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(camPos.position.y,0.5f);
			convMeet.gameObject.SetActive(true);
			convMeet.addOnConvEnded(OnStartConvEnd);
			convMeet.addOnPageChange(OnStartConvPageChange);

		} else if (curEventState == PrinceState.aftermeet){
			Singleton<PanelManager>.Instance.openLittlePrinceQuest();

		}else if (curEventState == PrinceState.afterGem){
			return;
		}

	}

	void OnStartConvPageChange( int page ){
		
		// These page numbers belong to the meeting conversation. Page 2 pans slowly to height 127,
		// page 3 returns to the prince, and page 8 opens a panel.
		if (page == 8) {
			Singleton<PanelManager>.Instance.openPanelChect(10000, false);
		}
		
		
		if (page == 2) {
			
			Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(Singleton<TreeVisibleManager>.Instance.height2y(127),2);
			
		}
		
		
		if (page == 3) {
			Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(camPos.position.y,1f);
			
		}
		
	}



	void OnStartConvEnd(){
		Singleton<UIDraggableCamera>.Instance.unfixcam();
		// Destroying the conversation makes the meeting happen only once. The change to aftermeet
		// also keeps OnClick from reaching it again.
		Destroy(convMeet.gameObject);
		curEventState = PrinceState.aftermeet;
		Callcallback();
		Singleton<FileManager>.Instance.saveWithMsg ();
	}

	public void StartConvgetAllGemEventStart(){
		Singleton<UIDraggableCamera>.Instance.fixcam ();
		Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth (Singleton<TreeVisibleManager>.Instance.height2y (114), 0.5f);
		convGetAllGem.gameObject.SetActive (true);
		convGetAllGem.addOnConvEnded (OnConvGetAllGemEnded);
		convGetAllGem.addOnPageChange (OnGetAllGemPageChanged);
	}
	
	void OnGetAllGemPageChanged( int page ){
		if (page == 1) {
			ani.SetInteger("state",1);
			Singleton<SoundManager>.Instance.PauseBackgroundMusic();
			Singleton<SoundManager>.Instance.playSoundWithVolume("어린왕자_공포", 0.1f);
			
		}
		// Page 4 plays the snap and holds the conversation for 2 seconds. Pages 5 and 6 each pause
		// it for 1 second.
		if (page == 4) {
			ani.SetTrigger("snap");
			convGetAllGem.conversationStopAndGo(2.0f);
		}
		if (page == 5) {
			convGetAllGem.conversationStop(1.0f);
			
		}
		if (page == 6) {
			convGetAllGem.conversationStop(1.0f);
			ani.SetTrigger("disapear");
			
			
		}
		
		if (page == 7) {
			ani.SetInteger("state",2);
			
		}
		
	}

	void OnConvGetAllGemEnded(){
		Singleton<UIDraggableCamera>.Instance.unfixcam();
		Destroy(convGetAllGem.gameObject);
		curEventState = PrinceState.afterGem;
		Singleton<SoundManager>.Instance.stopCurruntSound();
		Singleton<SoundManager>.Instance.ResumeBackgroundMusic();
		Singleton<StoneState>.Instance.killAllAdult ();
		Callcallback();

	}

	public ulong getStoneReward(string stonename){
		Hashtable rewardTable = Singleton<DataBase>.Instance.getRecord("stoneReward");
		// Concatenating with an empty string turns a missing key into "". ulong.Parse then throws
		// FormatException instead of returning zero.
		return ulong.Parse("" + rewardTable[stonename]);
	}

	public void Reward(string stonename){
		Hashtable rewardTable = Singleton<DataBase>.Instance.getRecord("stoneReward");
		ulong money = ulong.Parse("" + rewardTable[stonename]);
		// Money is added before the stone is handed to the prince, so a parse failure above leaves
		// both unchanged.
		Singleton<Cargo>.Instance.increaseMoney(money);
		Singleton<StoneState>.Instance.stoneStateChange(stonename, stoneState.STONESTATE.prince);
	}
}
