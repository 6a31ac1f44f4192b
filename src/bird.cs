/*
 * Pooled bird that crosses the screen at a given tree height, stops near the middle for a while,
 * then flies off and is handed back to birdManager. A putMe variant sets what it carries (money
 * chest, vibranium chest or nothing) and resets position, direction and state. Update moves it
 * through the birdState values, and staytimer ends the stay. While staying, birdCatcher can switch
 * it to ufo, tweening it into the catcher and paying its money on arrival; a player click instead
 * opens the chest panel or calls the OnClicked hook. init must run before putMe, since it records
 * the screen edges that the flight path is built from.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class bird : MonoBehaviour
{
    public enum birdState
    {
        beforeStay = 0,
        stay,
        afterStay,
        ufo,
    }

    /// <summary>
    /// beforeStay flies in, stay waits in place, afterStay flies out, and ufo is driven by tweens
    /// and ignored by Update.
    /// </summary>
    public birdState state;

    Vector3 aimpos;

    Vector3 dir;
    Vector3 initScale;
    /// <summary>
    /// World x where the bird stops: the screen centre plus a small random offset.
    /// </summary>
    float stayPos;

    /// <summary>
    /// World x of the left and right screen edges, filled by init.
    /// </summary>
    float left;
    float right;
    public int height;

    public Animator ani;

  
    public GameObject woodchest;
  

    public GameObject goldchest;

    ulong vibranium;
    public ulong money;
    /// <summary>
    /// Set only by putMe_Vibranium; the other putMe variants clear it.
    /// </summary>
    bool isVibBird = false;

    List<SpriteRenderer> sps;
    List<ParticleSystemRenderer> pss;

    public void init()
    {
        Camera cam = Camera.main;
        Vector3 position;
        // Viewport corners at the near clip plane give the visible x range used for the start,
        // stay and exit positions.
        position = cam.ViewportToWorldPoint(new Vector3(0, 1, cam.nearClipPlane));
        left = position.x;

        position = cam.ViewportToWorldPoint(new Vector3(1, 1, cam.nearClipPlane));
        right = position.x;

        initScale = transform.localScale;
    }
    void Start()
    {
        mStart();
    }

    protected virtual void mStart()
    {

    }

    /// <summary>
    /// Adds offset to the sortingOrder of each Renderer found on this object and its children,
    /// skipping any transform that is the hierarchy root.
    /// </summary>
    public void setLayerOrder(int offset)
    {
        List<Renderer> renders = new List<Renderer>();


        Transform[] trans = GetComponentsInChildren<Transform>();
        foreach (Transform tr in trans)
        {
            if (tr != tr.root)
            {
                Renderer render = tr.GetComponent<Renderer>();
                if (render != null)
                {
                    render.sortingOrder += offset;
                }
            }
        }
    }




    void Update()
    {
        if(state == birdState.ufo)
        {
            return;
        }
        if(state != birdState.stay)
        {
            // Translate works in local space; the 180-degree yaw set for leftward flights turns
            // local +x into world −x, so one call serves both directions.
            transform.Translate(new Vector3(1, 0, 0) * Time.deltaTime * getMoveSpeed());
        }

        
        if(state == birdState.beforeStay)
        {
            // Sign test for having passed stayPos in the direction of travel: flying right (dir.x
            // = 1) with stayPos 0 and x 0.1 gives −0.1 × 1 < 0.
            if ((stayPos-transform.position.x) * dir.x < 0)
            {
                ani.SetBool("isStay", true);
                state = birdState.stay;
                StartCoroutine("staytimer");
            }
        }

        if (state == birdState.afterStay)
        {
            // Same sign test against aimpos, which lies 10 units past the far screen edge, before
            // the bird is returned to the pool.
            if ((aimpos.x-transform.position.x) * dir.x < 0)
            {
                Singleton<birdManager>.Instance.returnBird(gameObject);
            }
        }


    }

    /// <summary>
    /// Overridable timing; the defaults are 20 seconds of stay and a speed of 1 unit per second.
    /// </summary>
    protected virtual float getStayTime()
    {
        return 20;
    }

    protected virtual float getMoveSpeed()
    {
        return 1f;
    }


    IEnumerator staytimer()
    {
        yield return new WaitForSeconds(getStayTime());
        // A bird taken by the catcher during the stay is left to the tweens.
        if (state != birdState.ufo)
        {
            state = birdState.afterStay;
            ani.SetBool("isStay", false);
        }
    }

    public void ufo()
    {

        // Only a staying bird can be taken; calls in any other state do nothing.
        if(state == birdState.stay)
        {
            state = birdState.ufo;

        
            // 이동
            Hashtable move = new Hashtable();

            // Flies to the catcher's x, slightly above the current y and at z −2, starting after
            // 1.3 seconds.
            move.Add("position", new Vector3(Singleton<birdCatcher>.Instance.transform.position.x, transform.position.y + 0.2f, -2f));
            move.Add("delay", 1.3f);
            move.Add("time", 2f);
            move.Add("easetype", iTween.EaseType.easeInExpo);

            iTween.MoveTo(gameObject, move);


            // 스케일
            Hashtable scale = new Hashtable();

            scale.Add("scale", Vector3.zero);
            scale.Add("delay", 1.3f);
            // The shrink lasts 0.1 seconds longer than the move, so OnUfoArrive runs after the
            // bird has reached the catcher.
            scale.Add("time", 2.1f);
            scale.Add("oncomplete", "OnUfoArrive");
            scale.Add("easetype", iTween.EaseType.easeInExpo);


            iTween.ScaleTo(gameObject, scale);

        }




    }

    void OnUfoArrive()
    {

        // Restores the scale that the shrink tween took to zero before the bird goes back to the
        // pool.
        transform.localScale = new Vector3(1, 1, 1);
        // birdCatcher stores money as an int, so larger amounts are capped at int.MaxValue.
        Singleton<birdCatcher>.Instance.increaseMoney((int)System.Math.Min(money, (ulong)int.MaxValue));


        Singleton<birdManager>.Instance.returnBird(gameObject);


    }


    public void putMe_Vibranium(int height, int vibranium)
    {
        goldchest.SetActive(true);
        woodchest.SetActive(false);

        this.vibranium = (ulong)vibranium;
        money = 0;
        isVibBird = true;

        putMe(height);
    }


    public void putMe_empty(int height)
    {
        goldchest.SetActive(false);
        woodchest.SetActive(false);

        vibranium = 0;
        money = 0;
        isVibBird = false;

        putMe(height);
    }

    public bool isVibraniumBird()
    {
        return isVibBird;
    }



    public void putMe_Money(int height, ulong money)
    {
        goldchest.SetActive(false);
        woodchest.SetActive(true);


        vibranium = 0;
        this.money = money;
        isVibBird = false;




        putMe(height);
    }

    void putMe(int height)
    {
        // Stops any staytimer left from an earlier use of this pooled bird, so it cannot end the
        // new stay early.
        StopCoroutine("staytimer");

        // One random offset within radius 0.3 jitters both the flight height and the stop
        // position.
        Vector2 randPos = Random.insideUnitCircle * 0.3f;
        ani.SetBool("isStay", false);
        state = birdState.beforeStay;
        // Flight y comes from the tree height mapping, lowered by 0.23 and jittered.
        float yPos = Singleton<TreeVisibleManager>.Instance.height2y(height) + randPos.y - 0.23f;
        this.height = height;
        Vector3 startpos;

        bool isLeft = Random.Range(0, 2) == 1;


        // Random side: the bird starts 10 units beyond one screen edge and aims 10 units beyond
        // the other, at z −10.
        if (!isLeft)
        {
            startpos = new Vector3(left - 10, yPos, -10);
            aimpos = new Vector3(right + 10, yPos, -10);
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            startpos = new Vector3(right + 10, yPos, -10);
            aimpos = new Vector3(left - 10, yPos, -10);
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }


        stayPos = ((right + left) * 0.5f) + randPos.x;

        dir = aimpos - startpos;
        dir = dir.normalized;
        transform.position = startpos;
        transform.localScale = new Vector3(1, 1, 1);
        
    }






    void OnClick()
    {
        // Clicks that land on UI are ignored.
        if (checkUIOverClick.IsPointerOverUIObject())
            return;
        if(state == birdState.ufo)
        {
            return;
        }

        // The active chest decides the payout: wood opens the chest panel with money, gold opens
        // it with vibranium and the true flag. Either way, birdManager is told the player caught
        // the bird.
        if(woodchest.activeSelf)
        {
            Singleton<PanelManager>.Instance.openPanelChect(money, false);
            Singleton<birdManager>.Instance.CatchBirdByHuman(gameObject);
        }
        else if(goldchest.activeSelf)
        {
            Singleton<PanelManager>.Instance.openPanelChect(vibranium, true);
            
            Singleton<birdManager>.Instance.CatchBirdByHuman(gameObject);

        }

        else
        {
            OnClicked();
        }
    }

    /// <summary>
    /// Hook for birds without a chest; empty by default.
    /// </summary>
    protected virtual void OnClicked()
    {

    }





}
