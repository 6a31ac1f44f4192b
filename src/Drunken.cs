/*
 * An NPC with the same three-stage flow as Conceit, driven by "blackhole4" and stone5. Once the
 * stage is aftercomplete, a truck appears and bottleAni loops forever, emptying the bottles one by
 * one and calling a delivery. The aftercomplete stage can be reached either by loading it in init
 * or by finishing the completion conversation; both paths start the truck and the loop.
 */
using UnityEngine;
using System.Collections;

public class Drunken : Singleton<Drunken>
{
    [HideInInspector]
    public State curstate;
    public conversation conv_firstMeet;
    public conversation conv_complete;
    public Transform position;
    public GameObject gem;
    public GameObject speak_beforeMisstion;
    public GameObject speak_afterMisstion;
    public GameObject[] bottle;
    public GameObject truck;
    public enum State
    {
        beforemeet,
        beforecomplete,
        aftercomplete
    }

    void Start()
    {
        Singleton<blackhallManager>.Instance.addOnBlackholeDestoyed(new callback.callbackStirng(OnBlackholeDestroid));
    }

    void OnBlackholeDestroid(string id)
    {
        // Unlike Conceit, the stage change and completion conversation run inline here, and the
        // truck and bottles wait for OnCompleteConvEnded.
        if (id == "blackhole4")
        {
            curstate = State.aftercomplete;
            Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(position.position.y, 0.6f);
            Singleton<UIDraggableCamera>.Instance.fixcam();
            conv_complete.gameObject.SetActive(true);
            conv_complete.addOnConvEnded(new callback.callbackVoid(OnCompleteConvEnded));
        }
    }

    public void init(State state)
    {
        curstate = state;
        // The gem shows on load only if stone5 has not been collected yet.
        if (curstate == State.aftercomplete && Singleton<StoneState>.Instance.getStoneState("stone5") == stoneState.STONESTATE.none)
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
            // This is the loaded-stage counterpart of OnCompleteConvEnded; both show the truck and
            // start the coroutine by its string name.
            truck.SetActive(true);
            StartCoroutine("bottleAni");
        }
    }


    /// <summary>
    /// Shows the first bottlecount bottles and drops one each second. At zero it triggers a
    /// delivery, waits 2 s and refills. With 3 bottles, a cycle shows 3, 2, 1, then none with a new
    /// delivery.
    /// </summary>
    IEnumerator bottleAni()
    {
        // Starting at zero makes the first pass hide every bottle and trigger a delivery at once.
        int bottlecount = 0;
        while (true)
        {
            foreach (GameObject go in bottle)
            {
                go.SetActive(false);
            }
            for (int i = 0; i < bottlecount;i++ )
            {
                bottle[i].SetActive(true);
            }

            // With an empty bottle array, bottle.Length is 0, so the loop delivers again every 2
            // s.
            if (bottlecount == 0)
            {
                truck.GetComponent<Animator>().SetTrigger("delivery");
                yield return new WaitForSeconds(2f);
                // continue skips the countdown, so the full set is shown on the very next pass.
                bottlecount = bottle.Length;
                continue;
            }
            yield return new WaitForSeconds(1f);
            bottlecount--;
        }
    }

    public void getGem()
    {
        Singleton<StoneState>.Instance.stoneStateChange("stone5", stoneState.STONESTATE.me);
    }

    void OnClick()
    {
        if (curstate == State.beforemeet)
        {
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

    void OnCompleteConvEnded()
    {
        // The gem shows here without checking stone5, because the stage was only just completed.
        gem.SetActive(true);
        Singleton<UIDraggableCamera>.Instance.unfixcam();
        conv_complete.gameObject.SetActive(false);
        speak_beforeMisstion.SetActive(false);
        speak_afterMisstion.SetActive(true);
        truck.SetActive(true);
        StartCoroutine("bottleAni");
    }
}
