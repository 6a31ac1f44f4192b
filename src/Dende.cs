/*
 * An NPC that stays hidden until LittlePrince reaches afterGem, checked both in init and on every
 * LittlePrince state change. Clicks are ignored before then. In beforemeet a click centers the
 * camera and plays the first-meeting conversation, whose end moves to beforecomplete. After that,
 * clicks open the Dende panel through PanelManager.
 */
using UnityEngine;

public class Dende : Singleton<Dende>
{
    [HideInInspector]
    public State curstate;
    public conversation conv_firstMeet;
    public GameObject body;
    public enum State
    {
        beforemeet,
        beforecomplete,
        aftercomplete
    }

    public void init(State state)
    {
        curstate = state;
        if (Singleton<LittlePrince>.Instance.curEventState == LittlePrince.PrinceState.afterGem)
        {
            body.SetActive(true);
        }
        else
        {
            body.SetActive(false);
        }
    }

    void Start()
    {
        Singleton<LittlePrince>.Instance.AddOnStateChanged(new callback.callbackVoid(littleprinceStateChange));
       
    }

    /// <summary>
    /// This handler only ever turns the body on; hiding happens only in init.
    /// </summary>
    void littleprinceStateChange()
    {
        if (Singleton<LittlePrince>.Instance.curEventState == LittlePrince.PrinceState.afterGem)
        {
            body.SetActive(true);
        }
    }



    void OnClick()
    {
        if (Singleton<LittlePrince>.Instance.curEventState != LittlePrince.PrinceState.afterGem)
        {
            return;
        }
        if (curstate == State.beforemeet)
        {
            // Aims 0.9517211 above this object's own y rather than at a separate marker Transform.
            Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(transform.position.y+0.9517211f, 0.6f);
            Singleton<UIDraggableCamera>.Instance.fixcam();
            conv_firstMeet.gameObject.SetActive(true);

            conv_firstMeet.addOnConvEnded(new callback.callbackVoid(OnfirstmeetConvEnded));
        }
        else if(curstate == State.beforecomplete)
        {
            // aftercomplete falls through both branches, so clicks then do nothing.
            Singleton<PanelManager>.Instance.openDende();
        }
    }

    void OnfirstmeetConvEnded()
    {
        curstate = State.beforecomplete;
        Singleton<UIDraggableCamera>.Instance.unfixcam();
        conv_firstMeet.gameObject.SetActive(false);
    }
}
