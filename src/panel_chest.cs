/*
 * Runs a two-click chest reveal. show sets up a wooden chest for money or a gold chest for
 * vibranium, hides the amount and stores the value. The first click swaps to the open chest image
 * and reveals the amount and currency icon. The second click closes all panels, adds the value to
 * Cargo and runs the one-shot finish callback. Gold chest listeners run on the second click,
 * wooden chest listeners on the first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class panel_chest : MonoBehaviour {
	ulong val = 0;
	bool isVib = false;
    public Text label_value;
    public GameObject img_money;
    public GameObject img_vib;
    public GameObject image_woodclose;
    public GameObject image_woodopen;
    public GameObject image_goldclose;
    public GameObject image_goldopen;

    /// <summary>
    /// This callback runs once and is then cleared; the two-argument show leaves any earlier
    /// callback in place.
    /// </summary>
    callback.callbackVoid callback_finish;
    List<callback.callbackVoid> list_onGoldChestOpened = new List<callback.callbackVoid>();
    List<callback.callbackVoid> list_onWoodenChestOpened = new List<callback.callbackVoid>();
    /// <summary>
    /// Listeners stay registered for the life of this panel and run on every opening of their chest
    /// type; this class never removes them.
    /// </summary>
    public void AddGoldChestOpened(callback.callbackVoid callback)
    {
        list_onGoldChestOpened.Add(callback);
    }
    public void AddWoodenChestOpened(callback.callbackVoid callback)
    {
        list_onWoodenChestOpened.Add(callback);
    }

	public void show(ulong val, bool isVib,callback.callbackVoid callbackFinish)
	{
		callback_finish = callbackFinish;
        gameObject.SetActive(true);
		label_value.text = val + string.Empty;
		this.val = val;
		this.isVib = isVib;
		// The amount stays hidden until the first click opens the chest.
		label_value.gameObject.SetActive(false);
		if(isVib)
		{			

			img_money.SetActive(false);
			img_vib.SetActive(false);
			image_woodclose.SetActive(false);
			image_woodopen.SetActive(false);
			image_goldclose.SetActive(true);
			image_goldopen.SetActive(false);
		}else{

			img_money.SetActive(false);
			img_vib.SetActive(false);
			image_woodclose.SetActive(true);
			image_woodopen.SetActive(false);
			image_goldclose.SetActive(false);
			image_goldopen.SetActive(false);
		}
	}
    /// <summary>
    /// Same as the three-argument show, but without a finish callback.
    /// </summary>
    public void show(ulong val, bool isVib)
    {
        gameObject.SetActive(true);
        label_value.text = val + string.Empty;
        this.val = val;
        this.isVib = isVib;
        label_value.gameObject.SetActive(false);
        if (isVib)
        {

            img_money.SetActive(false);
            img_vib.SetActive(false);
            image_woodclose.SetActive(false);
            image_woodopen.SetActive(false);
            image_goldclose.SetActive(true);
            image_goldopen.SetActive(false);
        }
        else
        {

            img_money.SetActive(false);
            img_vib.SetActive(false);
            image_woodclose.SetActive(true);
            image_woodopen.SetActive(false);
            image_goldclose.SetActive(false);
            image_goldopen.SetActive(false);
        }
    }
	public void click()
	{
		if(isVib)
		{ 
            // An active open image means this is the second click, which pays out.
            if (image_goldopen.activeSelf)
            {
				
				Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
				Singleton<Cargo>.Instance.increaseVibranium(val);
                if(callback_finish != null)
				{
					// The callback is cleared after running so the same callback never fires
					// twice.
					callback_finish();
					callback_finish = null;
				}
                foreach(var listener in list_onGoldChestOpened)
                {
                    listener();
                }
            }
            else
            {
                image_goldclose.SetActive(false);
                image_goldopen.SetActive(true);
                img_vib.SetActive(true);
            
                label_value.gameObject.SetActive(true);
            }
		}else{
            if (image_woodopen.activeSelf)
            {
				
				Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
				Singleton<Cargo>.Instance.increaseMoney(val);
				if(callback_finish != null)
				{
					callback_finish();
					callback_finish = null;
				}
			}
            else
            {
                image_woodclose.SetActive(false);
                image_woodopen.SetActive(true);
                img_money.SetActive(true);
            
                label_value.gameObject.SetActive(true);
                // A value of 123 opens the chest without notifying wooden chest listeners.
                if (val != 123) {
                    foreach (var listener in list_onWoodenChestOpened) {
                        listener ();
                    }
                }
            }
                
		}
	}
}
