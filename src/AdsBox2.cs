/*
 * Second rewarded-ad button on the same play-time pattern as AdsBox, but with a 120-second
 * interval and a reward paid through the dialog's vibranium path. setreward caches an integer
 * reward from the tree height at Start and on each shop state change. Update draws the progress
 * bar and the reward badge, and PlayAds shows a Unity rewarded video only once the interval has
 * passed.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Advertisements;



public class AdsBox2 : Singleton<AdsBox2>
{
    public float lastPlayTime;
    const float playinterval = 120;
    public GameObject bling, money;
    public mProgbar prog;
    public panel_MoneyDialog dialog;
    public Text label_money;
    /// <summary>
    /// Integer reward kept by setreward and read through getReward.
    /// </summary>
    int reward;


    public void init(float LastPlayTime)
    {
        this.lastPlayTime = LastPlayTime;
    }


    void Start ()
    {

		if(lastPlayTime + playinterval < Singleton<PlayTimeSave>.Instance.playtime)
        {
            bling.SetActive(true);
        }
        else
        {
            bling.SetActive(false);
        }

        money.transform.localScale = new Vector3(0, 0, 0);

        Singleton<ItemShop.Shop>.Instance.addOnStateChange(setreward);
        setreward();
    }
    void Update ()
    {
        float elapsed = Singleton<PlayTimeSave>.Instance.playtime - lastPlayTime;
        float progress = elapsed / playinterval;
        if(progress >= 1.0f)
        {
            progress = 1.0f;
            bling.SetActive(true);
            money.transform.localScale = new Vector3(1f,1f,1f);
            money.SetActive(true);
            // Shown as a plain number, without group separators.
            label_money.text = getReward() + string.Empty;
        }
        else
        {
            bling.SetActive(false);
            money.SetActive(false);
            money.transform.localScale = new Vector3(0, 0, 0);
        }
        prog.value = progress;

	


    }


    public int getReward()
    {

        return reward;
    }
   

     /// <summary>
     /// Grows by one for every 13 tree heights using integer division and is capped at 150; e.g.
     /// height 130 gives 19 + 10 = 29, and the cap is reached from height 1703.
     /// </summary>
     public void setreward()
    {


       


        reward = 19 + Singleton<Tree>.Instance.CurHeight / 13;

        if(reward > 150)
        {
            reward = 150;
        }
    }


    public void PlayAds()
    {
        float elapsed = Singleton<PlayTimeSave>.Instance.playtime - lastPlayTime;
        if(elapsed < playinterval)
        {
            Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("AdsNotYet"));
            return;
        }

      

        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);

        }
        else
        {
            Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("checkinternet"));
        }
    }




    /// <summary>
    /// A finished view opens the dialog as vibranium and restarts the interval; skipped or failed
    /// views are only logged, so the timer is not reset.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                dialog.openAsVibranium(getReward());



                lastPlayTime = Singleton<PlayTimeSave>.Instance.playtime;


                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }


}
