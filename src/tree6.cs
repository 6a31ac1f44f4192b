/*
 * Picks apple positions among four choices and arranges side trees by height parity. Centre, left
 * and right each have a one-in-four chance; the fourth choice uses left2 on odd heights or right2
 * on even ones. HeightChanged swaps the z depth of lefttree and righttree and shows lefttree2 on
 * odd heights or righttree2 on even ones, the same parity that picks the outer anchor. before
 * skips a repeated height.
 */
using System;
using UnityEngine;

public class tree6 : TreeChild
{
    public Transform center;
    public Transform left;
    public Transform right;
    public Transform left2;
    public Transform right2;

    public GameObject lefttree;
    public GameObject righttree;

    public GameObject lefttree2;
    public GameObject righttree2;

    /// <summary>
    /// Height last applied by HeightChanged; -1 makes the first call run.
    /// </summary>
    int before = -1;

    public override Vector3 getRandomApplePosition(int height)
    {
        Vector2 ceterOffet = Vector2.zero;
        Vector2 randomAreaRadi = Vector2.zero;

        // Range(0, 4) yields 0 to 3; 4 is excluded.
        int randNumber = UnityEngine.Random.Range(0,4);

        //根据高度获取位置
        switch (randNumber)
        {
            case 0:
                ceterOffet = center.localPosition;
                // Radii: centre 0.407, left and right 0.275, outer anchors 0.132.
                randomAreaRadi = new Vector2(1.1f, 1) * 0.37f;
                break;
            case 1:
                ceterOffet = left.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.25f;
                break;
            case 2:
                ceterOffet = right.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.25f;
                break;
            case 3:
                // Odd heights use left2, the parity at which HeightChanged shows lefttree2.
                if (height % 2 == 1)
                {
                    ceterOffet = left2.localPosition;
                    randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                }
                else
                {
                    ceterOffet = right2.localPosition;
                    randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                }
                break;
        }
        // Height 1 gives YOfGroup0; height 4 adds three YDif_Child steps.
        float YOffset = Singleton<TreeVisibleManager>.Instance.YOfGroup0 + (height - 1) * TreeVisibleManager.YDif_Child;


        ceterOffet += new Vector2(0, YOffset);
        Vector3 result = ceterOffet + UnityEngine.Random.insideUnitCircle * randomAreaRadi.x;

        result += new Vector3(0, 0, -0.2f);
        return result;
    }

    public override void HeightChanged(int height)
    {
        if (before != height)
        {
            // Odd heights: lefttree at z -0.5, righttree at z 1, lefttree2 shown, righttree2
            // hidden; even heights reverse all four.
            if (height % 2 == 1)
            {
                lefttree.transform.localPosition = new Vector3(lefttree.transform.localPosition.x, lefttree.transform.localPosition.y, -0.5f);
                righttree.transform.localPosition = new Vector3(righttree.transform.localPosition.x, righttree.transform.localPosition.y, 1f);
                lefttree2.SetActive(true);
                righttree2.SetActive(false);
            }
            else
            {
                lefttree.transform.localPosition = new Vector3(lefttree.transform.localPosition.x, lefttree.transform.localPosition.y, 1f);
                righttree.transform.localPosition = new Vector3(righttree.transform.localPosition.x, righttree.transform.localPosition.y, -0.5f);
                lefttree2.SetActive(false);
                righttree2.SetActive(true);
            }
            before = height;
        }
    }
}
