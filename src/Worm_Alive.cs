/*
 * Revival panel shown after a failed worm jump. open stores the worm, shows how much distance is
 * left to the fruit, and activates the panel. close turns the revival down through
 * worm.Alive(false). PlayAds shows a rewarded video, and only a finished view revives the worm.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Worm_Alive : MonoBehaviour {

    Worm worm;
    int remainlife = 3;

    public Text text_remain;

    public void open(Worm worm)
    {
        this.worm = worm;

        int cur = TreeVisibleManager.Instance.y2Height(worm.transform.position.y);
        int fruit = TreeVisibleManager.Instance.y2Height(butterflyManager.Instance.currentFruit.transform.position.y);

        int remain = fruit - cur;

        text_remain.text = remain + "Km " + Lang.Instance.getString("remain");

        gameObject.SetActive(true);
    }

    public void close()
    {
        worm.Alive(false);
    }

    public void PlayAds()
    {
        // If no video is ready, the player gets a connectivity message and nothing is shown.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Notice.Instance.Msg_Red(Lang.Instance.getString("checkinternet"));
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                worm.Alive(true);
                break;
            // A skipped or failed ad leaves the worm dead and this panel open.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
