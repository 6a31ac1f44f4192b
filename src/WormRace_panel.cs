/*
 * Shows today's and all-time worm race rankings and gates the challenge button behind a 60-second
 * cooldown. open signs in to the leaderboard first if needed, then fetches scores once unless a
 * reload is requested; each of the two callbacks hides its own loading indicator. gameStart hides
 * all panels, launches the race and stamps the cooldown start that Update counts down from.
 */
using UnityEngine;
using System.Collections.Generic;

public class WormRace_panel : MonoBehaviour {
    public wormScore_panel today;
    public wormScore_panel total;
    public GameObject loading_today;
    public GameObject loading_total;

    /// <summary>
    /// Starts at 0, so the button also stays hidden for the first 60 seconds after startup.
    /// </summary>
    float lastChallengeTime;
    const float challengeTime = 60; //NOTE: in second

    public GameObject btn_challenge;
    public UnityEngine.UI.Text remaintime;

    private bool init = false;

    public void open(bool reload)
    {
        Singleton<QuestCenter>.Instance.SetWormPlanetMeet();

        if (Singleton<PlaygamesLeaderManager>.Instance.isLogined())
        {
            this.gameObject.SetActive(true);
            if (!init || reload)
            {
                loadScore();
            }
        }
        else
        {
            // After a successful login scores always reload; a failed login leaves the panel
            // hidden.
            Singleton<PlaygamesLeaderManager>.Instance.Login(delegate(bool result)
            {
                if (result)
                {
                    this.gameObject.SetActive(true);
                    loadScore();
                }
            });
        }
    }

    public void gameStart()
    {
        Singleton<PanelManager>.Instance.SetActiveAllPanel(false);
        Singleton<WormRaceManager>.Instance.wormGame();
        lastChallengeTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        if (Time.realtimeSinceStartup - lastChallengeTime > challengeTime)
        {
            btn_challenge.SetActive(true);
            remaintime.gameObject.SetActive(false);
        }
        else
        {
            remaintime.gameObject.SetActive(true);
            btn_challenge.SetActive(false);

            float diff = Time.realtimeSinceStartup - lastChallengeTime;
            // Truncation rounds down, e.g. 12.7 s elapsed shows 47.
            int remainSeconds = (int)(challengeTime - diff);

            remaintime.text = Singleton<Lang>.Instance.getString("remaintime") + remainSeconds;
        }
    }

    public void loadScore()
    {
        loading_today.SetActive(true);
        loading_total.SetActive(true);

        Singleton<PlaygamesLeaderManager>.Instance.readData_worm(OnTodayData, OnAlltimeData);
    }

    public void OnTodayData(List<PlaygamesLeaderManager.rankformat> list, PlaygamesLeaderManager.rankformat me)
    {
        // Either callback marks the panel as loaded, so later opens skip refetching.
        init = true;
        loading_today.SetActive(false);
        today.setText(list, me);
    }

    public void OnAlltimeData(List<PlaygamesLeaderManager.rankformat> list, PlaygamesLeaderManager.rankformat me)
    {
        init = true;
        loading_total.SetActive(false);
        total.setText(list, me);
    }
}
