/*
 * Controls a character whose rotating pivot and animator react to quest state. init restores the
 * rotation speed, the mood flag and the gem's visibility. When the blackhole with id "blackhole3"
 * is destroyed, MissionComplete runs. Each frame, Update reads the pivot's z angle to switch the
 * light on or off and to put the animator to sleep or wake it. getGem records stone4 as owned.
 */
using UnityEngine;
using ToJ;
public class LightMan : Singleton<LightMan> {


	public enum State
	{
		beforemeet,beforecomplete,aftercomplete,
	}
	[HideInInspector]
	public State curstate;
	public conversation conv_firstMeet;
	public conversation conv_complete;

	public Transform position;
	public GameObject gem;
	
	
	public GameObject speak_beforeMisstion;
	public GameObject speak_afterMisstion;
	public rotate rot_pivot;
	/// <summary>
	/// Rotation amounts for the pivot's z axis. The sleep checks in Update and MissionComplete
	/// require amount.z below 9, so only the slow speed allows sleeping.
	/// </summary>
	const int speed_fast=40;
	const int speed_slow=7;
	
	
	public GameObject light;
	public Mask mask;
	
	public Animator ani;
	
	/// <summary>
	/// Starts false, so the first switch-on waits for the pivot to enter the band between 60 and 90
	/// degrees.
	/// </summary>
	bool isLightOn;
	void Start(){
		Singleton<blackhallManager>.Instance.addOnBlackholeDestoyed (OnBlackholeDestroid);
		
	}
	

	void OnBlackholeDestroid( string id ){
		if (id == "blackhole3") {
			MissionComplete ();
		
		}
		
	}
	
	
	
	public void init ( State state ){
		curstate = state;
		// Casting compares enum order, so only aftercomplete counts as finished here.
		if ((int)state > (int)State.beforecomplete) {
			rot_pivot.amount = new Vector3(0, 0, speed_slow);
			ani.SetBool("isgood",true);
		} else {
			rot_pivot.amount = new Vector3(0, 0, speed_fast);
			ani.SetBool("isgood",false);
		}
		if(curstate== State.aftercomplete && Singleton<StoneState>.Instance.getStoneState("stone4") == stoneState.STONESTATE.none){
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
	}
	
	
	/// <summary>
	/// Update calls rightOff and rightOn by name through Invoke with a 2-second delay, so renaming
	/// either method breaks those calls.
	/// </summary>
	public void rightOff(){
		mask.useMaskAlphaChannel = true;
		light.SetActive (false);
	}
	
	public void rightOn(){
		mask.useMaskAlphaChannel = false;
		light.SetActive (true);
	}
	
	void Update(){
		if (isLightOn) {
			// isLightOn flips at once while the light changes 2 seconds later. This makes each
			// crossing of an angle band fire the trigger once rather than on every frame.
			if( rot_pivot.transform.rotation.eulerAngles.z >300f ){
				ani.SetTrigger("fire");
				isLightOn = false;
				Invoke("rightOff",2f);
			}
		}
		else{
			if(rot_pivot.transform.rotation.eulerAngles.z >60f ){
				if(rot_pivot.transform.rotation.eulerAngles.z < 90f ){
					ani.SetTrigger("fire");
					isLightOn = true;
					Invoke("rightOn",2f);
				}
			}
		}
		// The sleep toggles use narrow bands, and both apply only at slow speed. An awake
		// character falls asleep between 75 and 80 degrees. A sleeping one wakes between 300 and
		// 330 degrees.
		if (ani.GetBool ("sleep")) {
			if(rot_pivot.transform.rotation.eulerAngles.z >300f ){
				if(rot_pivot.transform.rotation.eulerAngles.z < 330f && rot_pivot.amount.z < 9f){
					ani.SetBool("sleep",false);
					
				}
				
			}
		}
		else{
			if(rot_pivot.transform.rotation.eulerAngles.z >75f ){
				if(rot_pivot.transform.rotation.eulerAngles.z < 80f && rot_pivot.amount.z < 9f){
					ani.SetBool("sleep",true);
					
				}
				
			}
		}
	}
	
	public void getGem(){
		Singleton<StoneState>.Instance.stoneStateChange ("stone4", stoneState.STONESTATE.me);
	}
	
	
	void OnClick(){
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
		
	}
	
	
	
	void MissionComplete(){
		
		curstate = State.aftercomplete;
		Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y,0.6f);
		Singleton<UIDraggableCamera>.Instance.fixcam();
		conv_complete.gameObject.SetActive(true);
		conv_complete.addOnConvEnded(OnCompleteConvEnded);
		
		
		
		
		// amount is set to the slow speed before the sleep test, so the amount.z check always
		// passes here. Sleep then starts if the angle lies between 80 and 280 degrees.
		rot_pivot.amount = new Vector3(0, 0, speed_slow);
		ani.SetBool("isgood",true);
		if(!ani.GetBool ("sleep")){
			if(rot_pivot.transform.rotation.eulerAngles.z >80f ){
				if(rot_pivot.transform.rotation.eulerAngles.z < 280f && rot_pivot.amount.z < 9f ){
					ani.SetBool("sleep",true);
					
				}
				
			}
		}
		
	}
	
	void OnCompleteConvEnded(){
		gem.SetActive (true);
		Singleton<UIDraggableCamera>.Instance.unfixcam();
		conv_complete.gameObject.SetActive(false);
		
		speak_beforeMisstion.SetActive(false);
		speak_afterMisstion.SetActive(true);
		
		
		
	}
}
