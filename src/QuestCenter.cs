/*
 * Tracks quest progress in a Hashtable keyed "quest0" to "quest49", where each quest only moves
 * forward from none to complete to rewarded. Completions come from three sources: events
 * subscribed in Start (chests, tree growth, shop, event characters, fruit planets), polling of the
 * current game state in QuestCheck, and public Set*, Share* and RateApp methods called from
 * elsewhere. Every change goes through setQState, which shows a notice on completion, runs the
 * registered callbacks and saves. getReward pays money from the "QuestReward" table and moves the
 * quest from complete to rewarded. init must run before any state is read or set, because states
 * stays null until then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CompleteProject;
using ItemShop;


// 퀘스트의 진행상태를 한번에 보는곳.
public class QuestCenter : Singleton<QuestCenter> {
	/// <summary>
	/// Maps quest id strings to boxed qState values. A Hashtable passed to init is used directly
	/// rather than rebuilt.
	/// </summary>
	public Hashtable states;
	List<callback.callbackVoid> list_questStateChanged = new List<callback.callbackVoid>();
	/// <summary>
	/// setQState compares states with &gt;=, so this order (none &lt; complete &lt; rewarded)
	/// decides which transitions are allowed.
	/// </summary>
	public enum qState {none,complete, rewarded};

	/// <summary>
	/// Callbacks run after every successful state change. Nothing removes them, so adding the same
	/// callback twice makes it run twice.
	/// </summary>
	public void addOnQuestStateChanged(callback.callbackVoid callback)
	{
		list_questStateChanged.Add(callback);
	}

	/// <summary>
	/// If h is null or has no "quest1" entry, a fresh table is built with quest0 to quest49 set to
	/// none; otherwise h is used as it is. Ids outside that range have no entry, and unboxing their
	/// null value in getState or setQState throws.
	/// </summary>
	public void init (Hashtable h)
	{
		if(h==null || h.ContainsKey("quest1")==false)
		{
			states = new Hashtable();
			for(int i=0;i<50;i++)
				states["quest" + i] = qState.none;
		}
		else
			states=h;
	}

	/// <summary>
	/// Subscribes to each source of quest progress, then runs QuestCheck once so that conditions
	/// already met at load are recorded.
	/// </summary>
	void Start () {
		PanelManager.Instance.getPanelChest().GetComponent<panel_chest>().AddGoldChestOpened(OnGoldChestOpened);
		PanelManager.Instance.getPanelChest().GetComponent<panel_chest>().AddWoodenChestOpened(OnWoodenChestOpened);
		Tree.Instance.addOnGrowUp(OnGrowUp);
		ItemShop.Shop.Instance.addOnStateChange(QuestCheck);
		birdExpert.Instance.AddOnStateChanged(QuestCheck);
		ufo_event.Instance.AddOnStateChanged(QuestCheck);
		LittlePrince.Instance.AddOnStateChanged(QuestCheck);
		FruitPlanetManager.Instance.addOnPlanetlevelup(OnFruitPlanetLevelup);

		QuestCheck();
	}
	/// <summary>
	/// The height is ignored; any growth triggers a full re-poll.
	/// </summary>
	void OnGrowUp(int height)
	{
		QuestCheck();
	}

	/// <summary>
	/// The level is ignored, so any level-up of a listed planet completes its quest. For example,
	/// "fruitplanet5" completes quest34, while quest33 belongs to SetTreePlantMeet.
	/// </summary>
	void OnFruitPlanetLevelup(string id,int level)
	{
		if(id=="fruitplanet1")
			setQState("quest29",qState.complete);
		else if(id=="fruitplanet2")
			setQState("quest30",qState.complete);
		else if(id=="fruitplanet3")
			setQState("quest31",qState.complete);
		else if(id=="fruitplanet4")
			setQState("quest32",qState.complete);
		else if(id=="fruitplanet5")
			setQState("quest34",qState.complete);
	}
	/// <summary>
	/// Only ever sets complete, and setQState ignores quests that are already complete or rewarded,
	/// so repeated polling changes nothing once a quest is done.
	/// </summary>
	void QuestCheck()
	{
		//quest1 슈트 파워수트 Ⅱ형 획득
		if(Cheolsu.Instance.curid=="suit2")
			setQState("quest1",qState.complete);
		//quest2 슈트 파워수트 Ⅲ형 획득
		if(Tree.Instance.CurLevel==2)
			setQState("quest2",qState.complete);
		//quest4 장비 보물상자 슈퍼 제트 펌프 획득
		if(pump.Instance.cur_nozzleid=="nozzle2")
			setQState("quest4",qState.complete);
		//quest6 이벤트 나타나는 세계의 조류 전문가
		if(birdExpert.Instance.curEventState==birdExpert.birdExpertState.appear)
			setQState("quest6",qState.complete);
		//quest7 이벤트 나타나는 미스터리 UFO
		if(ufo_event.Instance.curEventState==ufo_event.UFOSTATE.appear)
			setQState("quest7",qState.complete);
		//quest13 높이 버전 60만 돌파
		if(Tree.Instance.CurHeight>=60)
			setQState("quest13",qState.complete);
		//quest17 이벤트시 오로라를 만질 수 있는 어린 왕자 등장
		if(LittlePrince.Instance.curEventState==LittlePrince.PrinceState.aftermeet)
			setQState("quest17",qState.complete);
		
	}
	#region external triggers

	public void SetWormPlanetMeet()
	{	setQState("quest26",qState.complete);	}

	public void SetTreeLabMeet()
	{	setQState("quest27",qState.complete);	}

	public void SetFingerMeet()
	{	setQState("quest28",qState.complete);	}

	public void SetTreePlantMeet()
	{	setQState("quest33",qState.complete);	}

	public void SetMySunMeet()
	{	setQState("quest35",qState.complete);	}

	public void SetGalaxyKingMeet()
	{	setQState("quest36",qState.complete);	}

	void OnWoodenChestOpened()
	{	setQState("quest9",qState.complete);	}

	public void SetAdballonMeet()
	{	setQState("quest10",qState.complete);	}

	void OnGoldChestOpened()
	{	setQState("quest11",qState.complete);	}

	public void SetAdballonHouseMeet()
	{	setQState("quest12",qState.complete);	}

	public void SetAntoAnMeet()
	{	setQState("quest25",qState.complete);	}

	public void SetOroraTouch()
	{	setQState("quest14",qState.complete);	}

	public void SetMeteor()
	{	setQState("quest15",qState.complete);	}

	public void SetIngongWeSungMeet()
	{	setQState("quest16",qState.complete);	}

	/// <summary>
	/// Completes quest18 once the tree height is at least 10. Calling it again after completion
	/// returns without sharing, and a lower height shows a red "FAIL" notice instead. The ShareApp
	/// variants below follow the same pattern, with thresholds 20, 40, 60, 80, 120 and 130 for
	/// quest19 to quest24.
	/// </summary>
	public void ShareApp()
	{
		if(getState("quest18")==qState.complete || getState("quest18")==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<10)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		// The quest is marked complete right after the share call returns; the share's outcome is
		// not checked.
		ShareManager.Instance.ShareApp();
		setQState("quest18",qState.complete);
		QuestCheck();
	}

	public void ShareApp20km()
	{
		string id = "quest19";
		if(getState(id)==qState.complete || getState(id)==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<20)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		ShareManager.Instance.ShareApp();
		setQState(id,qState.complete);
		QuestCheck();
	}

	public void ShareApp40km()
	{
		string id = "quest20";
		if(getState(id)==qState.complete || getState(id)==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<40)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		ShareManager.Instance.ShareApp();
		setQState(id,qState.complete);
		QuestCheck();
	}

	public void ShareApp60km()
	{
		string id = "quest21";
		if(getState(id)==qState.complete || getState(id)==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<60)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		ShareManager.Instance.ShareApp();
		setQState(id,qState.complete);
		QuestCheck();
	}

	public void ShareApp80km()
	{
		string id = "quest22";
		if(getState(id)==qState.complete || getState(id)==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<80)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		ShareManager.Instance.ShareApp();
		setQState(id,qState.complete);
		QuestCheck();
	}

	public void ShareApp120km()
	{
		string id = "quest23";
		if(getState(id)==qState.complete || getState(id)==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<120)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		ShareManager.Instance.ShareApp();
		setQState(id,qState.complete);
		QuestCheck();
	}
	public void ShareApp130km()
	{
		string id = "quest24";
		if(getState(id)==qState.complete || getState(id)==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<130)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		ShareManager.Instance.ShareApp();
		setQState(id,qState.complete);
		QuestCheck();
	}

	/// <summary>
	/// Needs a height of at least 20. It opens the store page and then completes quest8 after a 2.4
	/// second delay.
	/// </summary>
	public void RateApp()
	{
		if(getState("quest8")==qState.complete || getState("quest8")==qState.rewarded)
			return;
		if(Tree.Instance.CurHeight<20)
		{
			Notice.Instance.Msg_Red("FAIL");
			return ;
		}
		Application.OpenURL("market://details?id=com.briritra.dfdfd");
		// The coroutine is started by its name string, so this string must match the method name.
		StartCoroutine("sucRateApp");
	}
	IEnumerator sucRateApp()
	{
		yield return new WaitForSeconds(2.4f);
		setQState("quest8",qState.complete);
		QuestCheck();
	}
	#endregion

	/// <summary>
	/// Reads the quest's reward from the "QuestReward" record by converting the value to a string.
	/// A missing entry becomes "", and ulong.Parse then throws.
	/// </summary>
	public ulong getRewardAmount(string id)
	{
		return ulong.Parse(DataBase.Instance.getRecord("QuestReward")[id]+"");
	}

	/// <summary>
	/// Pays only while the quest is complete, then marks it rewarded, so a second call pays
	/// nothing.
	/// </summary>
	public void getReward(string id)
	{
		if((qState)states[id] == qState.complete)
		{
			ulong reward = getRewardAmount(id);
			Cargo.Instance.increaseMoney(reward);
			setQState(id,qState.rewarded);
		}
	}

	/// <summary>
	/// Forward-only: if the stored state is equal or later, the method returns with no notice,
	/// callbacks or save. For example, a rewarded quest that gets complete from QuestCheck stops
	/// here. Every real change ends with a save through FileManager.
	/// </summary>
	public void setQState(string id,qState state)
	{
		qState prev = (qState)states[id];
		if(prev >= state) return;
		if(state == qState.complete)
		{
			Notice.Instance.Msg_Yellow(Lang.Instance.getString("questsuccess"));
		}
		states[id] = state;
		foreach(callback.callbackVoid callback in list_questStateChanged)
			callback();
		FileManager.Instance.Save();
	}

	public qState getState(string id)
	{
		return (qState)states[id];
	}
}
