/*
 * Supplies random apple positions and height-based visuals for one tree variant.
 * getRandomApplePosition picks the centre anchor or a side anchor with equal odds, lifts the point
 * by the height offset and scatters it in a circle. HeightChanged shows lefttree on even heights
 * and righttree on odd ones, using before to skip a repeated height.
 */
using System;
using UnityEngine;

public class Tree2 : TreeChild
{
    public Transform center;
    public Transform left;
    public Transform right;

    public GameObject lefttree;
    public GameObject righttree;

    /// <summary>
    /// Last height applied by HeightChanged; -1 makes the first call always apply.
    /// </summary>
    int before=-1;

    public override Vector3 getRandomApplePosition(int height)
    {
        Vector2 ceterOffet = Vector2.zero;
        Vector2 randomAreaRadi = Vector2.zero;
        //根据高度获取位置
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
                // Assigning localPosition to a Vector2 keeps only x and y.
                ceterOffet = center.localPosition;
                randomAreaRadi = new Vector2(1.1f, 1) * 0.37f;
                break;
            case 1:
                // Even heights use the left anchor and odd heights the right, the same parity that
                // makes HeightChanged show lefttree or righttree.
                if (height % 2 == 0)
                {
                    ceterOffet = left.localPosition;
                    randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                }
                else
                {
                    ceterOffet = right.localPosition;
                    randomAreaRadi = new Vector2(1.1f, 1) * 0.12f;
                }
                break;
        }
        // Height 1 gives just YOfGroup0; each level above adds one YDif_Child.
        float YOffset = Singleton<TreeVisibleManager>.Instance.YOfGroup0 + (height - 1) * TreeVisibleManager.YDif_Child;


        ceterOffet += new Vector2(0,YOffset);
        // Only the x radius is used: 0.407 at the centre (1.1 * 0.37), 0.132 at a side. The 2D sum
        // becomes a Vector3 with z 0.
        Vector3 result = ceterOffet + UnityEngine.Random.insideUnitCircle * randomAreaRadi.x;
        result += new Vector3(0, 0, -0.2f);
        return result;
    }

    public override void HeightChanged(int height)
    {
        if(before!=height)
        {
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
