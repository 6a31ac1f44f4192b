/*
 * Auto-closing money panel for birdCatcher. open scales it up for about three seconds, Update
 * shows the catcher's stored money each frame, and Update then collapses the panel to zero scale.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class birdcatcher_panel : MonoBehaviour {

    public Text money;

    float closeTime;
    /// <summary>
    /// Starts true while closeTime is 0, so the first Update collapses the panel.
    /// </summary>
    bool isOpened = true;

    void Update()
    {
        money.text = Singleton<birdCatcher>.Instance.money + string.Empty;

        closeTime -= Time.deltaTime;
        if(isOpened && closeTime <0)
        {
            isOpened = false;
            transform.localScale = Vector3.zero;
        }

    }

    public void open()
    {
        // Reopening while open neither extends the timer nor restarts the tween.
        if(isOpened)
        {
            return;
        }
        // The countdown runs from this call, so the 0.4-second scale-up counts toward the three
        // seconds.
        closeTime = 3;
        isOpened = true;

        Hashtable h = new Hashtable();
        h.Add("scale",new Vector3(1,1,1));
        h.Add("time", 0.4f);
        h.Add("oncomplete", "OnOpened");

        iTween.ScaleTo(gameObject,h);
    }




    public void getMoney()
    {
        Singleton<birdCatcher>.Instance.GetMoney();
    }



}
