/*
 * Chooses random apple spots around a centre and two side anchors and shows one of two side trees
 * by height parity. On even heights, when HeightChanged shows lefttree, the left anchor gets the
 * wider scatter; on odd heights, when righttree shows, the right anchor does. HeightChanged uses
 * before to skip a repeated height.
 */
using System;
using UnityEngine;

public class tree4 : TreeChild
{
    public Transform center;
    public Transform left;
    public Transform right;

    public GameObject lefttree;
    public GameObject righttree;

    /// <summary>
    /// Height last applied by HeightChanged; -1 makes the first call run.
    /// </summary>
    int before = -1;

    public override Vector3 getRandomApplePosition(int height)
    {
        Vector2 ceterOffet = Vector2.zero;
        Vector2 randomAreaRadi = Vector2.zero;

        int treetype = UnityEngine.Random.Range(0, 3);
        // Parity is computed once and used only to size the side scatter.
        bool eventree = height % 2 == 0;

        //根据高度获取位置
        switch (treetype)
        {
            case 0:
                ceterOffet = center.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.37f;
                break;
            case 1:
                ceterOffet = left.localPosition;
                // Even height: left radius 0.275, right 0.132; odd height reverses them. The
                // centre stays 0.407.
                if (eventree) randomAreaRadi = new Vector2(1.1f, 1) * 0.25f;
                else randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                break;
            case 2:
                ceterOffet = right.localPosition;
                if (eventree) randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                else randomAreaRadi = new Vector2(1.1f, 1) * 0.25f;
                break;
        }
        // Height 1 gives YOfGroup0; each level above adds one YDif_Child.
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
            // Even heights show lefttree and hide righttree; odd heights do the reverse.
            if (height % 2 == 0)
            {
                lefttree.SetActive(true);
                righttree.SetActive(false);
            }
            else
            {
                lefttree.SetActive(false);
                righttree.SetActive(true);
            }
            before = height;
        }
    }
}
