/*
 * Runs a rewarded-ad button gated by accumulated play time. Update compares PlayTimeSave.playtime
 * with lastPlayTime against a 105-second interval and drives the progress bar. Once the interval
 * has elapsed it shows the glow and the money badge with the current reward. The reward is cached
 * in a field by setreward, which runs at Start and again on every shop state change, and is
 * derived from DataBase unlock costs and the tree height. PlayAds refuses early requests;
 * otherwise it shows a Unity rewarded video, and a finished view opens the money dialog with the
 * reward and restarts the timer.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Advertisements;



public class AdsBox : Singleton<AdsBox>
{
    /// <summary>
    /// Play-time stamp of the last rewarded view; set from saved data through init and reset to the
    /// current play time after a successful ad.
    /// </summary>
    public float lastPlayTime;
    /// <summary>
    /// Seconds of play time required between rewarded views.
    /// </summary>
    const float playinterval = 105;
    public GameObject bling, money;
    public mProgbar prog;
    public panel_MoneyDialog dialog;
    public Text label_money;
    /// <summary>
    /// Cached reward, changed only by setreward, so getReward returns the value computed at the
    /// last shop state change.
    /// </summary>
    ulong reward;


    public void init(float LastPlayTime)
    {
        this.lastPlayTime = LastPlayTime;
    }


    void Start()
    {

        if (lastPlayTime + playinterval < Singleton<PlayTimeSave>.Instance.playtime)
        {
            bling.SetActive(true);
        }
        else
        {
            bling.SetActive(false);
        }

        // The money badge starts collapsed; Update expands it to full scale once the interval has
        // elapsed.
        money.transform.localScale = new Vector3(0, 0, 0);

        // Registering the callback keeps the reward in step with later pump, nozzle or suit
        // changes; the direct call fills it for the first frames.
        Singleton<ItemShop.Shop>.Instance.addOnStateChange(setreward);
        setreward();

    }
    void Update()
    {
        float elapsed = Singleton<PlayTimeSave>.Instance.playtime - lastPlayTime;
        // Fraction of the interval elapsed, e.g. 52.5 s since the last view gives 0.5; it is
        // capped at 1 for the bar.
        float progress = elapsed / playinterval;
        if(progress >= 1.0f)
        {
            progress = 1.0f;
            bling.SetActive(true);
            money.transform.localScale = new Vector3(1f,1f,1f);
            money.SetActive(true);
            label_money.text = intToMoneyStr(getReward());

        }
        else
        {
            bling.SetActive(false);
            money.SetActive(false);
            money.transform.localScale = new Vector3(0, 0, 0);
        }
        prog.value = progress;
    }


    public ulong getReward()
    {

        return reward;
    }



    /// <summary>
    /// Averages the unlock costs of the pump, nozzle and suit that follow the current ones. It
    /// divides that average by 50, 40 or 35 as the tree grows and takes the larger of the result
    /// and a height floor of 1000 + 150 × (height − 1).
    /// </summary>
    public void setreward()
    {



        try
        {
            // The id prefix is stripped to get a number, and the following record is looked up by
            // adding one to it.
            ulong pumpid = ulong.Parse(Singleton<pump>.Instance.cur_pumpid.Replace("pump", string.Empty));
            ulong pump_unlockCost = ulong.Parse(Singleton<DataBase>.Instance.getRecord("pump" + (pumpid + 1))["unlockCost"] + string.Empty);


            ulong nozzleid = ulong.Parse(Singleton<pump>.Instance.cur_nozzleid.Replace("nozzle", string.Empty));
            ulong nozzle_unlockCost = ulong.Parse(Singleton<DataBase>.Instance.getRecord("nozzle" + (nozzleid + 1))["unlockCost"] + string.Empty);


            ulong suitid = ulong.Parse(Singleton<Cheolsu>.Instance.curid.Replace("suit", string.Empty));
            ulong suit_unlockCost = ulong.Parse(Singleton<DataBase>.Instance.getRecord("suit" + (suitid + 1))["unlockCost"] + string.Empty);

            float avg_unlockcost = pump_unlockCost + nozzle_unlockCost + suit_unlockCost;
            avg_unlockcost /= 3.0f;

            // Worked example: height 10 and an average cost of 30000 give 30000 / 50 = 600 against
            // 1000 + 150 × 9 = 2350, so the reward is 2350.
            if (Singleton<Tree>.Instance.CurHeight < 25)
            {
                reward = (ulong)Mathf.Max((ulong)(avg_unlockcost / 50.0f), 1000 + 150 * (Singleton<Tree>.Instance.CurHeight - 1));
            }
            else if (Singleton<Tree>.Instance.CurHeight < 75)
            {
                reward = (ulong)Mathf.Max((ulong)(avg_unlockcost / 40.0f), 1000 + 150 * (Singleton<Tree>.Instance.CurHeight - 1));

            }
            else
            {
                reward = (ulong)Mathf.Max((ulong)(avg_unlockcost / 35.0f), 1000 + 150 * (Singleton<Tree>.Instance.CurHeight - 1));
            }
        }
        catch (System.Exception)
        {

            ulong pumpid = ulong.Parse(Singleton<pump>.Instance.cur_pumpid.Replace("pump", string.Empty));
            ulong pump_unlockCost = ulong.Parse(Singleton<DataBase>.Instance.getRecord("pump" + pumpid)["unlockCost"] + string.Empty);


            ulong nozzleid = ulong.Parse(Singleton<pump>.Instance.cur_nozzleid.Replace("nozzle", string.Empty));
            ulong nozzle_unlockCost = ulong.Parse(Singleton<DataBase>.Instance.getRecord("nozzle" + nozzleid)["unlockCost"] + string.Empty);


            ulong suitid = ulong.Parse(Singleton<Cheolsu>.Instance.curid.Replace("suit", string.Empty));
            ulong suit_unlockCost = ulong.Parse(Singleton<DataBase>.Instance.getRecord("suit" + suitid)["unlockCost"] + string.Empty);

            float avg_unlockcost = pump_unlockCost + nozzle_unlockCost + suit_unlockCost;
            avg_unlockcost /= 3.0f;

            if (Singleton<Tree>.Instance.CurHeight < 25)
            {
                reward = (ulong)Mathf.Max((ulong)(avg_unlockcost / 50.0f), 1000 + 150 * (Singleton<Tree>.Instance.CurHeight - 1));
            }
            else if (Singleton<Tree>.Instance.CurHeight < 75)
            {
                reward = (ulong)Mathf.Max((ulong)(avg_unlockcost / 40.0f), 1000 + 150 * (Singleton<Tree>.Instance.CurHeight - 1));

            }
            else
            {
                reward = (ulong)Mathf.Max((ulong)(avg_unlockcost / 35.0f), 1000 + 150 * (Singleton<Tree>.Instance.CurHeight - 1));
            }
        }



        
    }


    /// <summary>
    /// Shows a notice instead of an ad while less than the interval has passed since the last
    /// rewarded view.
    /// </summary>
    public void PlayAds()
    {
        float elapsed = Singleton<PlayTimeSave>.Instance.playtime - lastPlayTime;
        if (elapsed < playinterval)
        {
            Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("AdsNotYet"));
            return;
        }


        playUnityAds();
    }


    /// <summary>
    /// Skips the interval check and picks one of two ad paths at random; Random.Range with integer
    /// bounds 0 and 2 returns 0 or 1, so each path has half the chance.
    /// </summary>
    public void PlayAdsForce()
    {
        if (Random.Range(0, 2) == 1)
        {
            playUnityAds();
        }
        else
        {
            playGoogleAds();
        }
    }


    void playUnityAds()
    {
        // If no rewarded video is ready, the player is asked to check the connection and nothing
        // else changes.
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
    void playGoogleAds()    {    }
    /// <summary>
    /// Success opens the money dialog with the cached reward and restarts the interval; failure
    /// only shows the connection notice.
    /// </summary>
    void OnGoogleAdsResult(bool result)
    {
        if (result)
        {
            dialog.open(getReward());
            lastPlayTime = Singleton<PlayTimeSave>.Instance.playtime;
        }
        else
        {
            Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("checkinternet"));
        }
    }





    /// <summary>
    /// Only a finished view grants the reward and resets lastPlayTime. Skipped and failed views
    /// show the connection notice and leave the timer untouched, so the button stays available.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                dialog.open(getReward());
                lastPlayTime = Singleton<PlayTimeSave>.Instance.playtime;
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");

                Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("checkinternet"));
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");

                Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("checkinternet"));
                break;
        }
    }


    string intToMoneyStr(ulong val)
    {
        // The custom format inserts group separators, e.g. 1234567 becomes 1,234,567 with the
        // current culture's separator.
        return string.Format("{0:#,##0}", val);
    }



}
