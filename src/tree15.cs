/*
 * Places apples within 0.44 of a fixed centre raised by YOfGroup0 plus (height - 2) steps of
 * YDif_Child, and each frame copies the shared Tree's ishitlight state into the light bool on
 * ani2.
 */
using System;
using UnityEngine;

public class tree15 : TreeChild
{
    public Animator ani2;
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

    private void Update()
    {
        // Polled every frame, so ani2 follows the Tree state with no event needed.
        ani2.SetBool("light", Singleton<Tree>.Instance.ishitlight());
    }

}
