/*
 * Wraps Google Play Games sign-in and two leaderboards, one for tree height and one for the worm
 * score. Login configures and activates the Play Games platform before authenticating. Each read
 * loads a page of top scores, then loads the profiles of the listed players to attach their names,
 * and hands the rows plus the local player's own entry to an OnRankReceived callback. The report
 * methods submit a score and forward the success flag.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
public class PlaygamesLeaderManager : Singleton<PlaygamesLeaderManager>
{
    PlayGamesPlatform ins;
    /// <summary>
    /// Reads the Social API's local user, so this turns true once authentication has succeeded.
    /// </summary>
    public bool isLogined()
    {
        return Social.localUser.authenticated;
    }
    private void Start()
    {
    }
    /// <summary>
    /// Returns at once, without calling result, when already signed in; otherwise the platform is
    /// configured and activated here before authenticating.
    /// </summary>
    public void Login(callback.callbackBool result)
    {
        if (Social.localUser.authenticated)
        {
            return;
        }



        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
            Builder().
            AddOauthScope("https://www.googleapis.com/auth/games").
            AddOauthScope("https://www.googleapis.com/auth/activity").
            Build();

        // Activate the Google Play Games platform
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activate makes Play Games the platform behind the Social API, which the Authenticate,
        // LoadUsers and ReportScore calls in this class go through.
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success,string str) =>
        {
            // result gets the success flag first; on failure the error text is also logged and
            // shown in a dialog.
            result(success);
            if (!success)
            {
                Debug.Log(str);
                Singleton<panel_dialog>.Instance.open( str,null);
            }
        });
    }


    /// <summary>
    /// Linear search by player id; returns null when no loaded profile matches, which the callers
    /// turn into a null name.
    /// </summary>
    private IUserProfile FindUser(IUserProfile[] users, string id)
    {
        foreach (var e in users)
            if (id == e.id)
                return e;
        return null;
    }
    /// <summary>
    /// Requests the top 10 public all-time scores. With no scores the callback gets an empty list
    /// and a null own entry, so receivers have to handle me being null.
    /// </summary>
    public  void readData_Tree(OnRankReceived callback)
    {
        PlayGamesPlatform.Instance.LoadScores(
            "YOUR_LEADERBOARD_HEIGHT_ID",
            LeaderboardStart.TopScores,
            10,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (LeaderboardScoreData data) =>
            {
                if (data.Scores.Length == 0)
                {
                    callback(new List<rankformat>(), null);
                    return;
                }

                // 유저 패킷 
                Hashtable dict = new Hashtable();
                List<string> Ids = new List<string>();
                foreach (var e in data.Scores)
                {
                    Ids.Add(e.userID);
                    dict.Add(e.userID, e);
                }

                // Names come from a second request for the listed ids; the list keeps the order of
                // data.Scores, not the order of the returned profiles.
                Social.LoadUsers(Ids.ToArray(), (IUserProfile[] profile) =>
                {
                    List<rankformat> list = new List<rankformat>();
                    foreach (var e in data.Scores)
                    {
                        list.Add(new rankformat(FindUser(profile, e.userID)?.userName, e.value, e.rank));
                    }
                    // The local player's row is built from data.PlayerScore, whether or not that
                    // player appears in the top list.
                    rankformat me = new rankformat(Social.localUser.userName, data.PlayerScore.value, data.PlayerScore.rank);
                    callback(list, me);
                });






            });
    }
    /// <summary>
    /// Starts two independent requests on the same leaderboard, top 4 daily and top 4 all-time;
    /// their callbacks can come back in either order, and each follows the same empty-list and
    /// name-lookup steps as readData_Tree.
    /// </summary>
    public void readData_worm(OnRankReceived today, OnRankReceived total)
    {
        PlayGamesPlatform.Instance.LoadScores(
            "YOUR_LEADERBOARD_WORM_ID",
            LeaderboardStart.TopScores,
            4,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.Daily,
            (LeaderboardScoreData data) =>
            {
                if (data.Scores.Length == 0)
                {
                    today(new List<rankformat>(), null);
                    return;
                }

                // 유저 패킷 
                Hashtable dict = new Hashtable();
                List<string> Ids = new List<string>();
                foreach (var e in data.Scores)
                {
                    Ids.Add(e.userID);
                    dict.Add(e.userID, e);
                }

                Social.LoadUsers(Ids.ToArray(), (IUserProfile[] profile) =>
                {
                    List<rankformat> list = new List<rankformat>();
                    foreach (var e in data.Scores)
                    {
                        list.Add(new rankformat(FindUser(profile, e.userID)?.userName, e.value, e.rank));
                    }
                    rankformat me = new rankformat(Social.localUser.userName, data.PlayerScore.value, data.PlayerScore.rank);
                    today(list, me);
                });






            });


        PlayGamesPlatform.Instance.LoadScores(
            "YOUR_LEADERBOARD_WORM_ID",
            LeaderboardStart.TopScores,
            4,
            LeaderboardCollection.Public,
            LeaderboardTimeSpan.AllTime,
            (LeaderboardScoreData data) =>
            {
                if (data.Scores.Length == 0)
                {
                    total(new List<rankformat>(), null);
                    return;
                }

                // 유저 패킷 
                Hashtable dict = new Hashtable();
                List<string> Ids = new List<string>();
                foreach (var e in data.Scores)
                {
                    Ids.Add(e.userID);
                    dict.Add(e.userID, e);
                    Debug.Log("bbbb  "+e.userID + " " + e.date + " " + e.rank + " " + e.value + "  " + e.formattedValue);
                }

                Social.LoadUsers(Ids.ToArray(), (IUserProfile[] profile) =>
                {
                    List<rankformat> list = new List<rankformat>();
                    foreach (var e in data.Scores)
                    {
                        list.Add(new rankformat(FindUser(profile, e.userID)?.userName, e.value, e.rank));
                    }
                    rankformat me = new rankformat(Social.localUser.userName, data.PlayerScore.value, data.PlayerScore.rank);
                    total(list, me);
                });






            });

    }

    /// <summary>
    /// Plain holder for one leaderboard row; name may be null when the profile lookup found no
    /// match.
    /// </summary>
    public class rankformat
    {
        public string name;
        public long score;
        public long rank;
        public rankformat(string name, long score, long rank)
        {
            this.name = name;
            this.score = score;
            this.rank = rank;
        }
    }
    /// <summary>
    /// Receives the top rows and the local player's row; me is null when the board had no scores.
    /// </summary>
    public delegate void OnRankReceived(List<rankformat > list, rankformat me);

    /// <summary>
    /// Submits a height to the tree leaderboard; OnRecorded gets the success flag either way, and a
    /// failure also shows a notice.
    /// </summary>
    public void ReportScore_tree(int height, callback.callbackBool OnRecorded)
    {

        Social.ReportScore(height, "YOUR_LEADERBOARD_HEIGHT_ID", (bool suc) =>
        {//suc : 성공 여부

            if (suc)
            {
                OnRecorded(suc);

            }
            else
            {
                Singleton<Notice>.Instance.Msg_Black("score faile!");
                OnRecorded(suc);
            }
        });
    }
    /// <summary>
    /// Same flow as ReportScore_tree, on the worm leaderboard.
    /// </summary>
    public void ReportScore_worm(int score, callback.callbackBool OnRecorded)
    {

        Social.ReportScore(score, "YOUR_LEADERBOARD_WORM_ID", (bool suc) =>
        {//suc : 성공 여부

            if (suc)
            {
                OnRecorded(suc);

            }
            else
            {
                Singleton<Notice>.Instance.Msg_Black("score faile!");
                OnRecorded(suc);
            }
        });
    }
}
