/*
 * Picks apple positions among five anchors with equal odds and swaps two side trees in depth by
 * height parity. Unlike the parity-dependent variants, left2 and right2 are always eligible
 * whatever the height. HeightChanged only changes z positions, never visibility, and uses before
 * to skip a height it already applied.
 */
using System;
using UnityEngine;

public class tree7 : TreeChild
{
    public Transform center;
    public Transform left;
    public Transform right;
    public Transform left2;
    public Transform right2;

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
        switch (UnityEngine.Random.Range(0, 5))
        {
            // Range(0, 5) yields 0 to 4, a one-in-five chance per anchor.
            case 0:
                ceterOffet = center.localPosition;
                // Radii: centre 0.407, left and right 0.275, left2 and right2 0.132.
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
                ceterOffet = left2.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                break;
            case 4:
                ceterOffet = right2.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                break;
        }
        // Height 1 gives YOfGroup0; height 3 adds two YDif_Child steps.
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
            // Odd heights: lefttree at z -0.5, righttree at z 1; even heights swap them.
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
