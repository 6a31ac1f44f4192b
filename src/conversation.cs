/*
 * Shows a sequence of localized lines with matching face sprites once an initial delay has
 * elapsed. Taps call pageChange, which advances unless a stop timer is running. The
 * conversationStop methods set that timer, and two of them also schedule automatic advances with
 * Invoke. Every advance passes the new index to page listeners, and reaching strs.Length runs
 * every end listener.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class conversation : MonoBehaviour
{
    public float delay;
    public string[] strs;
    public Sprite[] faces;
    public Text label;
    public Image face;
    public GameObject panel;

    int count;
    float stopTime;

    ArrayList list_callback = new ArrayList();
    ArrayList list_pageChangeCallback = new ArrayList();

    // Use this for initialization
    public void Start()
    {
        panel.SetActive(false);
    }

    public void addOnConvEnded(callback.callbackVoid callback)
    {
        list_callback.Add(callback);
    }

    public void addOnPageChange(callback.callbackInt callback)
    {
        list_pageChangeCallback.Add(callback);
    }

    // Update is called once per frame
    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }

        panel.SetActive(true);

        // Past the last line, the label keeps the final text; faces must be at least as long as
        // strs.
        if (count < strs.Length)
        {
            label.text = Singleton<Lang>.Instance.getString(strs[count]);
            face.sprite = faces[count];
        }
        stopTime -= Time.deltaTime;
        // Clamping to -1 keeps the timer non-positive, so taps stay allowed without the value
        // drifting.
        if(stopTime < 0)
        {
            stopTime = -1;
        }
    }

    public void conversationStop(float time)
    {
        stopTime = time;
    }

    public void conversationStopAndGo(float time)
    {
        stopTime = time;
        Invoke("countUp",time);
    }

    public void conversationStopStopAndGo(float time1,float time2)
    {
        // For example, 1 and 2 advance at 1 s and 3 s, and taps stay blocked for 3 s.
        stopTime = time1+time2;
        Invoke("countUp",time1);
        Invoke("countUp", time1+time2);
    }

    void countUp()
    {
        count++;
        foreach (callback.callbackInt meth in list_pageChangeCallback)
        {
            meth(count);
        }
        // End listeners fire only when count equals the length exactly, so further advances never
        // repeat them.
        if (count == strs.Length)
        {
            foreach (callback.callbackVoid meth in list_callback)
            {
                meth();
            }
        }
    }

    public void pageChange()
    {
        if (stopTime > 0)
            return;
        count++;
        foreach (callback.callbackInt meth in list_pageChangeCallback)
        {
            meth(count);
        }
        if (count == strs.Length)
        {
            foreach (callback.callbackVoid meth in list_callback)
            {
                meth();
            }
        }
    }
}
