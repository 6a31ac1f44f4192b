/*
 * Fills a leaderboard panel: the three slots are cleared, then filled from up to the first three
 * entries with heights in km, and the player's own row shows name, score and rank, or "null" in
 * each field when no player entry or a rank of 0 is given.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class wormScore_panel : MonoBehaviour {
    public Text[] names;
    public Text[] scores;

    public Text myname;
    public Text myscore;
    public Text myrank;

    public void setText(List<PlaygamesLeaderManager.rankformat> list, PlaygamesLeaderManager.rankformat me)
    {
        for (int i = 0; i < 3; i++)
        {
            names[i].text = string.Empty;
            scores[i].text = string.Empty;
        }

        // The clamp lets a list shorter than three leave the remaining slots blank.
        for (int i = 0; i < Mathf.Clamp(list.Count, 0, 3); i++)
        {
            names[i].text = list[i].name;
            scores[i].text = list[i].score + "Km";
        }

        if (me != null)
        {
            if (me.rank == 0)
            {
                myname.text = "null";
                myscore.text = "null";
                myrank.text = "null";
            }else
            {
                myname.text = me.name;
                myscore.text = me.score + "Km";
                myrank.text = me.rank + string.Empty;
            }
        }else
        {
            myname.text = "null";
            myscore.text = "null";
            myrank.text = "null";
        }
    }
}
