/*
 * Runs the worm mini-game, in which the player climbs to the current fruit by timing charged
 * jumps. Holding the mouse fills a gauge while the worm idles. The gauge wraps at 100, and on
 * release its value picks a failed, short or full jump. Jumps are tweened, and reaching the fruit
 * starts eating and then Revolution. A failed jump may open the ad revival panel, which calls back
 * into Alive. Destroying the worm reports the end of the mini-game to butterflyManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Worm : MonoBehaviour {

    public Vector3 initpos;

    public Animator ani;
    public GameObject body;
    public GameObject sand;

    bool isready;
    int jumpSoundId;

    int jumpcount = 1;

    float gage = -1;
    float starttime = -1;

    public SpriteRenderer sprite_gage;

    float barvisibletime;

    int lastAdsJumpCount;

    bool complete;

    public TextMesh text;

	// Use this for initialization
	void Start () {
        body.SetActive(false);
        sand.SetActive(false);
        sprite_gage.gameObject.SetActive(false);
        initpos = transform.position;

        jumpSoundId = AudioCenter.loadSound("jump.mp3");
    }

    public void StartMiniGame()
    {
        UIDraggableCamera.Instance.FallowObj(transform);

        body.SetActive(true);
        sand.SetActive(true);
        ani.SetBool("ready", true);
        // Input is ignored until setReady runs 1.8 seconds later.
        Invoke("setReady", 1.8f);
    }

    void setReady()
    {
        isready = true;
        popupTextMaker.Instance.popupText1(transform.position + new Vector3(0, 0.4f, 0), "START!", Color.black);
    }

    // Update is called once per frame
    void Update () {

        // No input is handled while dead, after reaching the fruit, or before the start.
        if (!isready || complete || ani.GetBool("die"))
            return;

        if (ani.GetBool("ready")&& Input.GetMouseButton(0))
        {
            sand.SetActive(false);
            engage();
        }

        if(ani.GetBool("ready")&& Input.GetMouseButtonDown(0))
        {
            sprite_gage.gameObject.SetActive(true);
        }

        if(ani.GetBool("ready") && Input.GetMouseButtonUp(0))
        {
            release();
        }


        // Maps the 0–100 gauge onto a bar height of 0–2.83, with a floor of 0.283. For example, a
        // gauge of 50 gives 1.415.
        sprite_gage.size = new Vector2(sprite_gage.size.x, Mathf.Clamp(gage/100*2.83f,0.283f,2.83f));
        
        if (barvisibletime <= 0)
        {
            sprite_gage.gameObject.SetActive(false);
        }
        else
        {
            sprite_gage.gameObject.SetActive(true);
        }

        // engage keeps this at 1 while charging, so the bar hides about one second after charging
        // stops.
        barvisibletime -= Time.deltaTime;
    }

    public void release()
    {
        if (ani.GetBool("die") || complete)
            return;

        // The count rises before grading, and getGageSpeed reads it on the next charge.
        jumpcount++;
        starttime = -1;
        // Below 60 the jump fails, 60–79 gives 30% of the interval, and 80 or more gives the full
        // interval. Example: a gauge of 70 with aimTreeHeight 22 jumps 0.9517 × 0.3 ≈ 0.286.
        if(gage<60)
        {
            failJump();
        }
        else if(gage<80)
        {
            jump(getInterval()*0.3f);
        }
        else
        {
            jump(getInterval());
        }
        
    }


    /// <summary>
    /// The first upper bound above aimTreeHeight wins, and heights of 500 or more get the last
    /// value.
    /// </summary>
    public float getInterval()
    {
        if(butterflyManager.Instance.aimTreeHeight<20)
        {
            return 0.66620475f;
            
        }
        else if (butterflyManager.Instance.aimTreeHeight < 25)
        {
            return 0.9517211f;
            
        }
        else if (butterflyManager.Instance.aimTreeHeight < 30)
        {
            return 1.142065320f;
        }
        else if (butterflyManager.Instance.aimTreeHeight < 90)
        {
            return 1.4275815f;
        }
        else if (butterflyManager.Instance.aimTreeHeight < 150)
        {
            return 1.9034421f;
        }
        else if (butterflyManager.Instance.aimTreeHeight < 200)
        {
            return 3.8068843f;
        }
        else if (butterflyManager.Instance.aimTreeHeight < 300)
        {
            return 6.6620474f;
        }
        else if (butterflyManager.Instance.aimTreeHeight < 400)
        {
            return 11.420652f;
        }
        else if (butterflyManager.Instance.aimTreeHeight < 500)
        {
            return 19.034422f;
        }
        else
        {
            return 28.551632f; 
        }

    }

    public void engage()
    {
        
        // Charging only happens in the worm_idle animator state, so holding the button during a
        // jump adds nothing.
        if (ani.GetCurrentAnimatorStateInfo(0).IsName("worm_idle"))
        {
            if (starttime == -1)
            {
                starttime = 0;
                gage = 0;
            }

            starttime += Time.deltaTime *getGageSpeed();
            // Repeat wraps the gauge. At a speed of 222 it climbs from 0 to 100 in about 0.45
            // seconds and then drops back to 0, so holding too long ruins the jump.
            gage = Mathf.Repeat(starttime, 100);
            barvisibletime = Mathf.Clamp(barvisibletime+1,0,1);

        }
            
    }

    

    float getGageSpeed()
    {
        float extra = 0;
        // jumpcount starts at 1, so charges at counts 19, 38 and so on run at 239 instead of 222.
        if (jumpcount % 19 == 0)
        {
            extra = 17;
        }

        return 222+extra;
    }

    public void failJump()
    {
        SoundManager.Instance.playSound("fail",0.2f);

        ani.SetBool("die", true);


        int height = TreeVisibleManager.Instance.y2Height(transform.position.y);

        UIDraggableCamera.Instance.StopFallow();

        // Revival is offered only when more than 5 jumps have passed since the last offer and a
        // rewarded video is ready. Otherwise the worm is destroyed, which triggers OnDestroy.
        if (jumpcount > lastAdsJumpCount + 5 && Advertisement.IsReady("rewardedVideo")){
            lastAdsJumpCount = jumpcount;
            starttime = -1;
            Invoke("openWormAlive", 1.3f);
        }
        else
        {
            Destroy(gameObject, 1.7f);
        }
    }

    void openWormAlive()
    {
        PanelManager.Instance.openWormAlive(this);
    }

    public void Alive(bool val)
    {
        if (val)
        {
            // A true value revives after a short delay; a false value closes the panels and
            // destroys the worm.
            Invoke("_Alive", 0.1f);
            
        }else
        {
            Singleton<PanelManager>.Instance.SetActiveAllPanel(false);

            Destroy(gameObject, 1f);
        }
    }

    private void OnDestroy()
    {
        butterflyManager.Instance.minigameEnded();
    }

    void _Alive()
    {
        Singleton<PanelManager>.Instance.SetActiveAllPanel(false);

        ani.SetBool("die", false);
        ani.SetTrigger("alive");
        UIDraggableCamera.Instance.FallowObj(transform);
        starttime = -1;

    }


    public void jump(float amount)
    {
        float curposYaxis = transform.position.y;

        ani.SetTrigger("jump");
        
        Hashtable args = new Hashtable();

        // Caps the jump so the worm lands exactly at the fruit's height. Example: at y 10 with the
        // fruit at 10.5, an amount of 1.43 becomes 0.5 and the game is complete.
        if(curposYaxis+amount> butterflyManager.Instance.currentFruit.transform.position.y)
        {
            amount = butterflyManager.Instance.currentFruit.transform.position.y - curposYaxis;
            complete = true;
        }
        AudioCenter.playSound(jumpSoundId);
        
        args.Add("time", 0.6f);
        args.Add("position", transform.position + new Vector3(0, amount, 0));
        args.Add("easetype", iTween.EaseType.easeInOutCubic);
        // iTween calls jumpComplete by name on this object when the 0.6-second move ends.
        args.Add("oncomplete", "jumpComplete");
        
        iTween.MoveTo(gameObject, args);

        starttime = -1;
    }

    void jumpComplete()
    {
        if (complete)
        {
            ani.SetBool("eat",true);
            Invoke("Revolution", 6);
            // Destruction at 6.4 seconds comes after Revolution at 6 seconds, so the butterfly is
            // placed first.
            Destroy(gameObject, 6.4f);
        }
        else
        {
            int cur = TreeVisibleManager.Instance.y2Height(this.transform.position.y);
            int fruit = TreeVisibleManager.Instance.y2Height(butterflyManager.Instance.currentFruit.transform.position.y);

            int remain = fruit - cur;

            // Shows the height gap plus one as the remaining distance.
            text.text = (remain + 1) + "Km";
        }
    }

    void Revolution()
    {
        butterflyManager.Instance.putButterfly();
        butterflyManager.Instance.EraseFruit();
        UIDraggableCamera.Instance.StopFallow();
    }

    
}
