/*
 * An NPC controller that moves through three stages (beforemeet, beforecomplete, aftercomplete)
 * and shows its two speak objects, train and gem to match. init restores a saved stage. A click in
 * beforemeet centers and locks the camera and plays the first-meeting conversation, whose end
 * moves the NPC to beforecomplete. When blackhallManager reports "blackhole2" destroyed,
 * trainComplete moves to aftercomplete and plays the completion conversation, whose end reveals
 * the gem. getGem records stone3 as owned in StoneState.
 */
using UnityEngine;

public class Conceit : Singleton<Conceit>
{
    [HideInInspector]
    public State curstate;
    public conversation conv_firstMeet;
    public conversation conv_complete;
    public Transform position;
    public GameObject gem;
    public GameObject speak_beforeMisstion;
    public GameObject speak_afterMisstion;
    public GameObject train;
    public Animator ani;

    public enum State
    {
        beforemeet,
        beforecomplete,
        aftercomplete
    }

    void Start()
    {
        // Registered in Start, so blackhole reports arrive whatever stage init set; only the id
        // "blackhole2" has any effect.
        Singleton<blackhallManager>.Instance.addOnBlackholeDestoyed(new callback.callbackStirng(OnBlackholeDestroid));
    }

    void OnBlackholeDestroid(string id)
    {
        if (id == "blackhole2")
        {
            trainComplete();
        }
    }

    public void init(State state)
    {
        curstate = state;
        // A saved aftercomplete stage shows the gem only while stone3 is still none, so a gem
        // already collected stays hidden after reload.
        if (curstate == State.aftercomplete && Singleton<StoneState>.Instance.getStoneState("stone3") == stoneState.STONESTATE.none)
        {
            gem.SetActive(true);
        }
        else
        {
            gem.SetActive(false);
        }

        if (curstate == State.beforemeet)
        {
            speak_beforeMisstion.SetActive(false);
            speak_afterMisstion.SetActive(false);
        }
        else if (curstate == State.beforecomplete)
        {
            speak_beforeMisstion.SetActive(true);
            speak_afterMisstion.SetActive(false);
        }
        else
        {
            speak_beforeMisstion.SetActive(false);
            speak_afterMisstion.SetActive(true);
        }


        if (curstate == State.beforecomplete || curstate == State.beforemeet)
        {
            train.SetActive(false);
        }
        else
        {
            train.SetActive(true);
        }

        conv_firstMeet.addOnPageChange(new callback.callbackInt(onPageChange));
    }

    void onPageChange(int page)
    {
        // The conversation passes the index of the line now showing, so 4 fires when the fifth
        // line appears.
        if (page == 4)
        {
            ani.SetTrigger("Thankyou");
        }
    }

    public void getGem()
    {
        Singleton<StoneState>.Instance.stoneStateChange("stone3", stoneState.STONESTATE.me);
    }

    void OnClick()
    {
        if (curstate == State.beforemeet)
        {
            // Scrolls the camera smoothly to the marker's height and locks it;
            // OnfirstmeetConvEnded unlocks it again.
            Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y, 0.6f);
            Singleton<UIDraggableCamera>.Instance.fixcam();
            conv_firstMeet.gameObject.SetActive(true);

            conv_firstMeet.addOnConvEnded(new callback.callbackVoid(OnfirstmeetConvEnded));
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

    void trainComplete()
    {
        curstate = State.aftercomplete;
        Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y, 0.6f);
        Singleton<UIDraggableCamera>.Instance.fixcam();
        conv_complete.gameObject.SetActive(true);
        conv_complete.addOnConvEnded(new callback.callbackVoid(OnCompleteConvEnded));


        // curstate was set to aftercomplete just above, so the else branch runs and the train is
        // shown.
        if (curstate == State.beforecomplete || curstate == State.beforemeet)
        {
            train.SetActive(false);
        }
        else
        {
            train.SetActive(true);
        }
    }

    void OnCompleteConvEnded()
    {
        // Unlike init, this shows the gem without consulting stone3.
        gem.SetActive(true);
        Singleton<UIDraggableCamera>.Instance.unfixcam();
        conv_complete.gameObject.SetActive(false);
        speak_beforeMisstion.SetActive(false);
        speak_afterMisstion.SetActive(true);
    }
}
