/*
 * Plays one worm climb: after StartMiniGame and a 1.8 s wait, holding the left button fills a
 * charge gauge that wraps at 100, and releasing jumps by it; below 60 fails, under 80 hops short,
 * otherwise it jumps fully. A jump past the tree's current height is capped and ends the run with
 * a score report. A fail offers an ad revive while lives and an ad remain, otherwise it destroys
 * the worm.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Worm_race : MonoBehaviour
{
    public Vector3 initpos;
    private bool isready;
    public int remainLife = 3;
    private int jumpSoundId;

    /// <summary>
    /// Charge from 0 to just under 100; -1 before the first press.
    /// </summary>
    private float gage = -1;
    private float barvisibletime = 0;

    public Animator ani;
    public GameObject body;
    public GameObject sand;
    public SpriteRenderer sprite_gage;

    private float starttime = -1;

    private bool complete = false;

    int jumpcount = 1;

    void Start()
    {
        body.SetActive(false);
        sand.SetActive(false);
        sprite_gage.gameObject.SetActive(false);
        initpos = transform.position;
        jumpSoundId = AudioCenter.loadSound("jump.mp3");
    }

    public void StartMiniGame()
    {
        Singleton<UIDraggableCamera>.Instance.FallowObj(this.transform);
        body.SetActive(true);
        sand.SetActive(true);
        ani.SetBool("ready", true);
        Invoke("setReady", 1.8f);
    }

    void setReady()
    {
        isready = true;
        Singleton<popupTextMaker>.Instance.popupText1(transform.position + new Vector3(0, 0.4f, 0), "START!", Color.black);
    }

    void Update()
    {
        if (!isready || complete || ani.GetBool("die"))
            return;

        // Holding charges every frame, but engage only counts while the idle animation state
        // plays.
        if (ani.GetBool("ready") && Input.GetMouseButton(0))
        {
            sand.SetActive(false);
            engage();
        }
        if (ani.GetBool("ready") && Input.GetMouseButtonDown(0))
        {
            sprite_gage.gameObject.SetActive(true);
        }

        if (ani.GetBool("ready") && Input.GetMouseButtonUp(0))
        {
            release();
        }

        // Bar height follows charge, e.g. 50 gives 1.415, floored at a tenth of full so it never
        // vanishes while shown.
        sprite_gage.size = new Vector2(sprite_gage.size.x, Mathf.Clamp((gage / 100.0f) * 2.83f, 0.283f, 2.83f));

        // engage keeps barvisibletime at 1 while held, so the bar lingers about a second after
        // release.
        if (barvisibletime <= 0)
        {
            sprite_gage.gameObject.SetActive(false);
        }
        else
        {
            sprite_gage.gameObject.SetActive(true);
        }

        barvisibletime -= Time.deltaTime;

    }

    public void release()
    {
        if (ani.GetBool("die") || complete)
            return;

        jumpcount++;

        starttime = -1;

        // Thresholds by charge: e.g. 70 hops 0.3 of the interval, about 0.286 units; 85 jumps the
        // full 0.95.
        if (gage < 60)
        {
            failJump();
        }
        else if (gage < 80)
        {
            jump(getInterval() * 0.3f);
        }
        else
        {
            jump(getInterval());
        }

    }

    public float getInterval()
    {
        return 0.9517211f;
    }

    public void engage()
    {
        if (ani.GetCurrentAnimatorStateInfo(0).IsName("worm_idle"))
        {
            if (starttime == -1)
            {
                starttime = 0;
                gage = 0;
            }

            // At 370 per second the gauge wraps after about 0.27 s, so holding too long fails,
            // e.g. a charge of 110 reads as 10.
            starttime += Time.deltaTime * getGageSpeed();
            
            gage = Mathf.Repeat(starttime, 100);

            barvisibletime = Mathf.Clamp(barvisibletime + 1.0f, 0, 1.0f);
        }
    }

    float getGageSpeed()
    {
        float extra = 0;
        // jumpcount starts at 1 and rises on each release, so the 19th, 38th and later such
        // charges fill at 387 per second instead of 370.
        if (jumpcount % 19 == 0)
        {
            extra = 17;
        }
        return 370 + extra;
    }

    public void failJump()
    {
        Singleton<SoundManager>.Instance.playSound("fail", 0.2f);

        ani.SetBool("die", true);

        int height = Singleton<TreeVisibleManager>.Instance.y2Height(transform.position.y);

        Singleton<UIDraggableCamera>.Instance.StopFallow();

        // Without lives or a ready ad the worm is destroyed outright, and OnDestroy signals the
        // end of the minigame.
        if (remainLife > 0 && Advertisement.IsReady("rewardedVideo"))
        {
            starttime = -1;
            Invoke("openWormAlive", 1.3f);
        }
        else
        {
            Destroy(this.gameObject, 1.7f);
        }
    }

    void openWormAlive()
    {
        Singleton<PanelManager>.Instance.openWormraceAlive(this);
    }

    public void Alive(bool val)
    {
        if (val)
        {
            // A life is spent at once; the revive itself follows 0.1 s later.
            Invoke("_Alive", 0.1f);
            remainLife--;
        }
        else
        {
            Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
            Destroy(this.gameObject, 1.0f);
        }
    }

    void OnDestroy()
    {
        Singleton<butterflyManager>.Instance.minigameEnded();
    }

    void _Alive()
    {
        Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
        ani.SetBool("die", false);
        ani.SetTrigger("alive");
        Singleton<UIDraggableCamera>.Instance.FallowObj(this.transform);
        starttime = -1;
    }

    public void jump(float amount)
    {
        float prev_y = transform.position.y;

        ani.SetTrigger("jump");

        Hashtable hash = new Hashtable();

        // Caps the jump at the tree's current height, e.g. a worm at y 5 with the top at 5.4 and
        // amount 0.95 moves only 0.4 and completes the run.
        if (prev_y + amount > Singleton<TreeVisibleManager>.Instance.height2y(Singleton<Tree>.Instance.CurHeight))
        {
            amount = Singleton<TreeVisibleManager>.Instance.height2y(Singleton<Tree>.Instance.CurHeight) - prev_y;
            complete = true;
        }

        AudioCenter.playSound(jumpSoundId);

        hash.Add("time", 0.6f);
        hash.Add("position", transform.position + new Vector3(0, amount, 0));
        hash.Add("easetype", iTween.EaseType.easeInOutCubic);
        hash.Add("oncomplete", "jumpComplete");

        iTween.MoveTo(this.gameObject, hash);

        starttime = -1;
    }

    void jumpComplete()
    {
        // Only a capped jump reports; ordinary jumps just land.
        if (complete)
        {
            Singleton<WormRaceManager>.Instance.reportScore(Singleton<TreeVisibleManager>.Instance.y2Height(transform.position.y));
            Destroy(this.gameObject, 1.0f);
        }
    }
}
