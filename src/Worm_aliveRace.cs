/*
 * Game-over panel for a worm run: open keeps the worm, reads its height, and shows score, best,
 * life count and a vibranium reward that is doubled for a new best. ok pays the reward, ends the
 * run and submits a new best; close only ends the run; PlayAds shows a rewarded video and revives
 * the worm when it finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Worm_aliveRace : MonoBehaviour {
    private Worm_race worm;

    public Text score;
    public Text highscore;
    public Text reward;
    public Text life;
    public GameObject sign_newscore;

    private int curreward;

    public void open(Worm_race worm)
    {
        this.worm = worm;

        int height = Singleton<TreeVisibleManager>.Instance.y2Height(worm.transform.position.y);
        int worm_highScore = Singleton<WormRaceManager>.Instance.highScore;

        if (height > worm_highScore)
        {
            sign_newscore.SetActive(true);
            curreward = getreward(height) * 2;
        }
        else
        {
            sign_newscore.SetActive(false);
            curreward = getreward(height);
        }

        score.text = height + "Km";
        highscore.text = "(" + Singleton<Lang>.Instance.getString("wormhighscore") + ": " + worm_highScore + "Km)";
        reward.text = curreward + string.Empty;
        life.text = "x" + worm.remainLife;
        this.gameObject.SetActive(true);
    }

    public int getreward(int h)
    {
        // One reward per three kilometres above 27, capped at 200, e.g. 57 km gives (int)(0.33333
        // * 30) = 9; heights of 30 or less give 0.
        return Mathf.Clamp((int)(0.33333f * (h - 27)), 0, 200);
    }

    public void close()
    {
        worm.Alive(false);
    }

    public void ok()
    {
        Singleton<Cargo>.Instance.increaseVibranium((ulong)curreward);
        // close destroys the worm only after a delay, so the height read below still finds it.
        close();

        int height = Singleton<TreeVisibleManager>.Instance.y2Height(worm.transform.position.y);
        int worm_highScore = Singleton<WormRaceManager>.Instance.highScore;

        if (height > worm_highScore)
        {
            Singleton<WormRaceManager>.Instance.reportScore(height);
        }
    }

    public void PlayAds()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // The outcome arrives later through HandleShowResult.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("checkinternet"));
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view revives; a skipped or failed view leaves the panel open.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                worm.Alive(true);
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
