/*
 * Computes a random apple position: a fixed centre nudged slightly left on x, lifted by YOfGroup0
 * plus (height - 2) steps of YDif_Child, scattered within radius 0.44 and placed at z -0.2.
 */
using System;
using UnityEngine;

public class tree12 : TreeChild
{
    public override Vector3 getRandomApplePosition(int height)
    {
        Vector2 ceterOffet = new Vector2(0f, 1.6f);
        Vector2 randomAreaRadi = new Vector2(1.1f, 1) * 1.0f;

        float XOffset = -0.01624025f;
        float YOffset = Singleton<TreeVisibleManager>.Instance.YOfGroup0 + (height - 2) * TreeVisibleManager.YDif_Child;

        ceterOffet += new Vector2(XOffset, YOffset);
        Vector3 result = ceterOffet + UnityEngine.Random.insideUnitCircle * (randomAreaRadi.x * 0.4f);
        result += new Vector3(0, 0, -0.2f);
        return result;
    }
}
