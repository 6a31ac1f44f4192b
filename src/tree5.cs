/*
 * Picks random apple positions around three anchors and moves two side trees in depth by height.
 * Centre, left and right each have a one-in-three chance; after the height offset the point is
 * scattered within 0.407 at the centre or 0.264 at a side. HeightChanged sets one side tree to z
 * -0.5 and the other to z 1 by parity, skipping a height already applied.
 */
using System;
using UnityEngine;

public class tree5 : TreeChild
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
        //根据高度获取位置
        switch (UnityEngine.Random.Range(0, 3))
        {
            // Range(0, 3) returns 0, 1 or 2; 3 is excluded.
            case 0:
                ceterOffet = center.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.37f;
                break;
            case 1:
                ceterOffet = left.localPosition;
                // Side radius is 1.1 * 0.24 = 0.264, wider than tree3's 0.132.
                randomAreaRadi = new Vector2(1.1f, 1) * 0.24f;
                break;
            case 2:
                ceterOffet = right.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.24f;
                break;
        }
        // Height 2 gives YOfGroup0 plus one YDif_Child.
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
            // Odd heights: left tree at z -0.5, right at z 1; even heights swap them, leaving
            // visibility untouched.
            if (height % 2 == 1)
            {
                lefttree.transform.localPosition = new Vector3(lefttree.transform.localPosition.x, lefttree.transform.localPosition.y, -0.5f);
                righttree.transform.localPosition = new Vector3(righttree.transform.localPosition.x, righttree.transform.localPosition.y, 1f);
            }
            else
            {
                lefttree.transform.localPosition = new Vector3(lefttree.transform.localPosition.x, lefttree.transform.localPosition.y, 1f);
                righttree.transform.localPosition = new Vector3(righttree.transform.localPosition.x, righttree.transform.localPosition.y, -0.5f);
            }
            before = height;
        }
    }
}
