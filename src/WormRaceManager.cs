/*
 * Spawns the worm minigame and keeps its best height. wormGame creates the worm at wormPos, pans
 * the camera there and starts its run 0.65 s later. reportScore acts only on a height above the
 * stored best: it saves, submits the score, and opens the rank panel once the submission callback
 * reports success.
 */
using UnityEngine;
using UnityEngine.UI;

public class WormRaceManager : Singleton<WormRaceManager>
{
    GameObject worm;

    public GameObject prefab_Worm;
    public Transform wormPos;

    public int highScore = 0;

    public void init(int highscore)
    {
        highScore = highscore;
    }

    public void wormGame()
    {
        worm = GameObject.Instantiate(prefab_Worm, wormPos.position, Quaternion.identity);
        Singleton<UIDraggableCamera>.Instance.setPoisitionForceSmooth(wormPos.position.y, 0.5f);
        Invoke("wormGame_", 0.65f);
    }

    public void reportScore(int height)
    {
        if (height > highScore)
        {
            highScore = height;
            Singleton<FileManager>.Instance.Save();
            Singleton<PlaygamesLeaderManager>.Instance.ReportScore_worm(height, delegate(bool result)
            {
                if (result)
                {
                    Singleton<PanelManager>.Instance.openWormRank(true);
                }
            });
        }
    }

    void wormGame_()
    {
        worm.GetComponent<Worm_race>().StartMiniGame();
    }
}
