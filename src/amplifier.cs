/*
 * Timed boost that stays inactive at level 0. From level 1 up, a remainTime countdown from 170
 * seconds charges it, and a click fires it. Firing sets the pump multiplier to the level's power
 * for 40 seconds, after which stopShoot restores it to 1. The Animator "state" integer mirrors the
 * enum (0 idle, 1 charged, 2 active). init restores level and remaining time from saved data, and
 * LevelUp saves after each upgrade.
 */
using UnityEngine;

public class amplifier : Singleton<amplifier>
{
    enum state
    {
        idle = 0,
        charged,
        active,
    }

    state curState;

    [HideInInspector]
    public const float shootTime = 40;
    [HideInInspector]
    public  const float delay = 170;
    [HideInInspector]
    public int level;
    public ParticleSystem particle1;
    public ParticleSystem particle2;
    public ParticleSystem particle3;
    public Animator ani;
    public GameObject body;
    public mProgbar slider;

    [HideInInspector]
    public float power = 1;
    [HideInInspector]
    public float remainTime = delay;


    public void init(int level, float remainTime)
    {
        this.level = level;
        // Level 0 means not bought: body and slider are hidden and the rest of the state is left
        // untouched.
        if(level == 0)
        {
            body.SetActive(false);
            slider.gameObject.SetActive(false);
        }
        else
        {
            power = getPower(level);
            slider.gameObject.SetActive(true);
            body.SetActive(true);
            this.level = level;
            this.remainTime = remainTime;
            // A saved countdown that has already run out restores straight into the charged state.
            if(remainTime <= 0)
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


    public float getPower(int level)
    {
        // Linear in level: level 1 gives 5 and level 3 gives 25.
        return 5.0f + 10.0f * (level - 1);
    }



    public void LevelUp()
    {
        level++;
        power = getPower(level);
        // The first purchase zeroes the countdown, so the amplifier is charged immediately.
        if (level == 1)
        {
            remainTime = 0;
            body.SetActive(true);
            slider.gameObject.SetActive(true);
        }
        Singleton<FileManager>.Instance.Save();


    }

    void OnClick()
    {
        if (level == 0)
        {
            return;
        }
        shoot();
    }


    void Update()
    {
        if (level == 0)
        {
            return;
        }


        remainTime -= Time.deltaTime;

        // Fill fraction of the charge, e.g. 85 seconds remaining gives (170 − 85) / 170 = 0.5.
        slider.value = (delay - remainTime) / delay;
        if (remainTime <= 0)
        {
            remainTime = 0;
            curState = state.charged;
            ani.SetInteger("state", 1);
        }


    }

    public bool isCharged()
    {
        if(remainTime <= 0)
        {
            return true;
        }
        return false;
    }

    public void shoot()
    {
        if(isCharged())
        {
            curState = state.active;
            ani.SetInteger("state", 2);
            Singleton<pump>.Instance.setAmp(power);
            // The recharge countdown restarts at the moment of firing, so it runs during the
            // 40-second boost.
            remainTime = delay;
            Invoke("stopShoot", shootTime);
             Singleton<SoundManager>.Instance.playSound("energy", true);

            // Particle sizes grow with level, e.g. level 6 gives 0.3 for the first two systems and
            // 0.37 for the third.
            particle1.startSize = 0.2f + (level - 1) * 0.02f;
            particle2.startSize = 0.2f + (level - 1) * 0.02f;
            particle3.startSize = 0.2f + (level - 1) * 0.034f;



        }

    }

    void sound()
    {
        Singleton<SoundManager>.Instance.playSound("energy", true);
    }

    

    public void stopShoot()
    {
        curState = state.idle;
        ani.SetInteger("state", 0);
        Singleton<pump>.Instance.setAmp(1);
        Singleton<SoundManager>.Instance.stopCurruntSound();
        
    }

}
