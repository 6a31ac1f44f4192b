/*
 * Detector that, once charged, reacts to gold chest events from birdManager. It cycles idle, then
 * charged once remainTime counts down to 0, then find when a chest appears. Clicking while in find
 * moves the camera to the chest's height and restarts the countdown, and a 15-second timeout
 * returns to idle. At level 0 the body and slider stay hidden and Update does nothing.
 */
using UnityEngine;

public class vibDetector : Singleton<vibDetector> {
    public enum state
    {
        idle,
        charged,
        find
    }
    

    public GameObject body;
    public mProgbar slider;

    [HideInInspector]
    public float remainTime;
    [HideInInspector]
    public const float delay = 1;
    [HideInInspector]
    public int level;

    state curState;


    int findHeight;


    Animator ani;


    public void init (int level, float remainTime)
    {
        this.level = level;
        this.remainTime = remainTime;
        birdManager.Instance.addGoldChestCallback(OnGoldChest);
        ani = body.GetComponent<Animator>();
        if (level == 0)
        {
            body.SetActive(false);
            slider.gameObject.SetActive(false);
        }
        else
        {

            // A positive remainTime keeps the current state, idle by default.
            if (remainTime <= 0)
            {
                curState = state.charged;
            }
            body.SetActive(true);
            slider.gameObject.SetActive(true);
            ani.SetInteger("state", (int)curState);
        }
    }

    void OnGoldChest(int height)
    {
        // Chests are ignored unless the detector is owned and charged.
        if (level == 0 || curState != state.charged)
            return;

        findHeight = height;
        
        curState = state.find;
        ani.SetInteger("state", (int)curState);
        Invoke("timeout",15);
    }

    void timeout()
    {
        if (curState == state.find)
        {
            curState = state.idle;
            remainTime = delay;
            ani.SetInteger("state", (int)curState);
        }

    }

    public void levelUp()
    {
        // Raises the level only from 0 to 1.
        if (level > 0)
            return;
        level++;
        
        body.SetActive(true);
        slider.gameObject.SetActive(true);
        remainTime = delay;
    }

    

    
    
    void Update()
    {
        if (level == 0)
            return;

        // The bar fills as the countdown runs. Example: a remainTime of 0.25 gives 0.75.
        slider.value = (delay-remainTime)/delay;
        // The exact zero check works because the countdown clamps to 0.
        if(remainTime ==0 && curState==state.idle)
        {
            curState = state.charged;
            ani.SetInteger("state",(int)curState);
            
        }
        else
        {
            
            remainTime-=Time.deltaTime;
            if(remainTime<=0)
            {
                remainTime = 0;
            }
        }
    }

    void OnClick()
    {

        // Clicks do nothing outside the find state.
        if(curState==state.find)
        {
            UIDraggableCamera.Instance.setPoisitionForceSmooth(TreeVisibleManager.Instance.height2y(findHeight),1);
            remainTime = delay;
            curState = state.idle;
            ani.SetInteger("state",(int)curState);
        }
    }

    
}
