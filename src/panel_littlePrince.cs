/*
 * Manages an explanation box with three tabs and, every frame, shows each stone object only when
 * its stone is in the me state. Stones map by index to ids starting at stone1, so stones[0] is
 * stone1 and stones[2] is stone3. openExplain toggles the box, opening it on the tree tab. Each
 * open method activates the box and exactly one tab, and closeExplain hides the box and all tabs.
 */
using UnityEngine;

public class panel_littlePrince : MonoBehaviour {

    public GameObject[] stones;

    public GameObject panel_tree, panel_gem, panel_myplanet;
    public GameObject panel_explain;
    
	// Use this for initialization
	void Start () {
	
	}

    public void openExplain()
    {
        if (panel_explain.activeSelf)
        {
            closeExplain();
        }
        else
        {
            openTree();
        }
    }
    public void openTree()
    {
        panel_explain.SetActive(true);

        panel_tree.SetActive(true);
        panel_gem.SetActive(false);
        panel_myplanet.SetActive(false);
    }
    public void openGem()
    {
        panel_explain.SetActive(true);
        panel_tree.SetActive(false);
        panel_gem.SetActive(true);
        panel_myplanet.SetActive(false);
    }
    public void openMyplanet()
    {
        panel_explain.SetActive(true);
        panel_tree.SetActive(false);
        panel_gem.SetActive(false);
        panel_myplanet.SetActive(true);
    }
    public void closeExplain()
    {
        panel_explain.SetActive(false);

        panel_tree.SetActive(false);
        panel_gem.SetActive(false);
        panel_myplanet.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        for (int i = 0; i < stones.Length; i++)
        {
            string stoneId = "stone" + (i + 1);
            if (Singleton<StoneState>.Instance.getStoneState(stoneId) == stoneState.STONESTATE.me)
            {
                stones[i].SetActive(true);
            }
            else
            {
                stones[i].SetActive(false);
            }
        }
	}
}
