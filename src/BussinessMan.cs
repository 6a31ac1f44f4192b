/*
 * Runs a three-stage quest character: a click in the first stage plays the first-meeting
 * conversation and moves to the second stage, and the destruction of the black hole with id
 * "blackhole1" plays the completion conversation and moves to the third. Each conversation pans
 * the camera to this character's height and fixes it until the conversation-ended callback unfixes
 * it. init restores a saved stage and sets the gem and speech bubbles to match it, and getGem sets
 * "stone2" to the me state in StoneState.
 */
using UnityEngine;


public class BussinessMan : Singleton<BussinessMan>
{
    public enum State
    {
        beforemeet ,
        beforecomplete ,
        aftercomplete 
    }
    [HideInInspector]
    public State curstate;

    public conversation conv_firstMeet;
    public conversation conv_complete;

    public Transform position;
    public GameObject gem;
    public GameObject speak_beforeMisstion;
    public GameObject speak_afterMisstion;

	// Use this for initialization
	void Start () {
        // Because it is registered here, the completion branch runs whenever a black hole reports
        // its destruction, whatever curstate is at that moment.
        Singleton<blackhallManager>.Instance.addOnBlackholeDestoyed(OnBlackholeDestroid);
	}

    void OnBlackholeDestroid(string id)
    {
        if(id == "blackhole1")
        {
            curstate = State.aftercomplete;
            Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y , 0.6f);
            Singleton<UIDraggableCamera>.Instance.fixcam();
            conv_complete.gameObject.SetActive(true);
            conv_complete.addOnConvEnded(OnCompleteConvEnded);
        }
    }
    public void init(State state)
    {
        curstate = state;
        // The gem shows only in the final stage, and only while stone2 is still in the none state,
        // so a restored save does not offer the gem again once getGem has set stone2 to me.
        if (curstate == State.aftercomplete && Singleton<StoneState>.Instance.getStoneState("stone2") == stoneState.STONESTATE.none)
        {
            gem.SetActive(true);
        }else
        {
            gem.SetActive(false);
        }
        if (curstate == State.beforemeet)
        {
            speak_beforeMisstion.SetActive(false);
            speak_afterMisstion.SetActive(false);
        }
        else if( curstate == State.beforecomplete)
        {
            speak_beforeMisstion.SetActive(true);
            speak_afterMisstion.SetActive(false);
        }else
        {
            speak_beforeMisstion.SetActive(false);
            speak_afterMisstion.SetActive(true);
        }
    }
    public void getGem()
    {
        Singleton<StoneState>.Instance.stoneStateChange("stone2", stoneState.STONESTATE.me);
    }

    void OnClick()
    {
        if(curstate== State.beforemeet)
        {
            Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y, 0.6f);
            Singleton<UIDraggableCamera>.Instance.fixcam();
            conv_firstMeet.gameObject.SetActive(true);
            conv_firstMeet.addOnConvEnded(OnfirstmeetConvEnded);
        }
    }

    void OnfirstmeetConvEnded()
    {
        curstate = State.beforecomplete;
        Singleton<UIDraggableCamera>.Instance.unfixcam();
        speak_beforeMisstion.SetActive(true);
        speak_afterMisstion.SetActive(false);
        conv_firstMeet.gameObject.SetActive(false);
    }

    void OnCompleteConvEnded()
    {
        gem.SetActive(true);
        Singleton<UIDraggableCamera>.Instance.unfixcam();
        conv_complete.gameObject.SetActive(false);
        speak_beforeMisstion.SetActive(false);
        speak_afterMisstion.SetActive(true);
    }
}
