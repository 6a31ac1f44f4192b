/*
 * A chargeable cloud cannon. At level 0 it is hidden. At higher levels it counts remainTime down
 * from delay (50) to zero, fills the slider, and becomes charged. A click fires only when charged:
 * it resets the timer, plays the shoot animation and sound, and 2.1 s later touchCloud shoots each
 * on-field cloud whose myHeight is at most power.
 */
using UnityEngine;
using System.Collections.Generic;

public class cloudMachine : Singleton<cloudMachine>
{
    [HideInInspector]
    public state curState;
    [HideInInspector]
    public enum state
    {
        idle,
        charged,
    }

    [HideInInspector]
    public const float delay = 50f;
    [HideInInspector]
    public int level;
    [HideInInspector]
    public int power;
    [HideInInspector]
    public float remainTime = delay;

    public Animator ani;
    public ParticleSystem boom;
    public GameObject body;
    public mProgbar slider;

    public void init(int level, float remainTime)
    {
        this.level = level;
        this.remainTime = remainTime;

        // A saved time longer than delay is capped, so the slider never starts below empty.
        if (this.remainTime > delay)
        {
            this.remainTime = delay;
        }

        if (this.level == 0)
        {
            body.SetActive(false);
            slider.gameObject.SetActive(false);
        }
        else
        {
            // getPower is fixed at 1000, so every level has the same reach.
            power = getPower();
            body.SetActive(true);
            slider.gameObject.SetActive(true);
            if (remainTime <= 0)
            {
                curState = state.charged;
            }
            else
            {
                curState = state.idle;
            }
            ani.SetInteger("state", (int)curState);
        }
    }

    int getPower()
    {
        return 1000;
    }

    public void levelUp()
    {
        level++;

        power = getPower();
        body.SetActive(true);
        slider.gameObject.SetActive(true);
        // Leveling up charges the cannon at once, so the branch below always sets charged.
        remainTime = 0;
        if (remainTime <= 0)
        {
            curState = state.charged;
        }
        ani.SetInteger("state", (int)curState);
    }

    void OnClick()
    {
        shoot();
    }

    public void shoot()
    {
        // Only positive remainTime blocks a shot, so both 0 and a slightly negative value count as
        // ready.
        if (level == 0||remainTime>0)
            return;

        remainTime = delay;
        curState = state.idle;
        ani.SetInteger("state", (int)curState);

        ani.SetTrigger("shoot");
        Singleton<SoundManager>.Instance.PauseBackgroundMusic();
        Singleton<SoundManager>.Instance.playSound("cloudMachine_shoot");

        // touchCloud runs 2.1 s later, which is also when the paused background music resumes.
        Invoke("touchCloud", 2.1f);
    }

    void touchCloud()
    {
        Singleton<SoundManager>.Instance.ResumeBackgroundMusic();
        List<cloud> cloud_OnField = Singleton<cloudManager>.Instance.cloud_OnField;
        foreach (cloud cloud in cloud_OnField)
        {
            if (cloud.myHeight <= power)
            {
                cloud.shoot();
            }
        }
    }

    void Update()
    {
        // For example, remainTime 20 gives (50 - 20) / 50 = 0.6.
        slider.value = (delay - remainTime) / delay;
        // Once charged, remainTime alternates between 0 and one frame's negative delta, and each
        // clamping frame sets charged again.
        if (remainTime < 0)
        {
            remainTime = 0;
            curState = state.charged;
            ani.SetInteger("state",(int)curState);
        }
        else
        {
            remainTime -= Time.deltaTime;
        }
    }
}
