/*
 * A bird that damages the tree while its animator's isStay flag is set. Each second it subtracts
 * getPower from the tree and pops the amount up in red. The coroutine starts in OnEnable, so it
 * restarts each time the crow is re-enabled.
 */
using UnityEngine;
using System.Collections;

public class crow : bird
{
    void OnEnable()
    {
        StartCoroutine("attackTree");
    }

    IEnumerator attackTree()
    {
        while (true)
        {
            if (ani.GetBool("isStay"))
            {
                float treeattack = getPower();
                Singleton<popupTextMaker>.Instance.popupText2(transform.position, "-" + (int)treeattack, Color.red);
                Singleton<Tree>.Instance.minushit(treeattack);
            }
            yield return new WaitForSeconds(1f);
        }
    }

    float getPower()
    {
        float curtreehp = (float)Singleton<Tree>.Instance.getTreeHP(Singleton<TreeVisibleManager>.Instance.y2Height(transform.position.y));
        float maxtreehp = (float)Singleton<Tree>.Instance.MaxHP;

        // For example, 1,000,000 current and 2,000,000 max HP give 50 + 10 = 60; small trees hit
        // the floor of 10.
        float power = curtreehp * 0.00005f + maxtreehp * 0.000005f;
        if (power < 10)
            power = 10;

        return power;
    }

    protected override float getMoveSpeed()
    {
        return 1.6f;
    }

    protected override float getStayTime()
    {
        return 400;
    }

    protected override void OnClicked()
    {
        // Clicks do nothing in the ufo state; otherwise they end the stay, and with it the damage.
        if (state == birdState.ufo)
            return;
        state = birdState.afterStay;
        ani.SetBool("isStay", false);
    }
}
