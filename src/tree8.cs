/*
 * Places apples around five anchors with equal odds, shows lefttree on even heights and righttree
 * on odd ones, and handles touches. A touch within the valid height range fires the click trigger.
 * OnFingerClick hits the shared Tree with the finger power, shows that power as green text beside
 * the hit slider, plays the finger effect and notifies TreeVisibleManager. Unlike tree10, it adds
 * no money.
 */
using System;
using UnityEngine;

public class tree8 : TreeChild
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

    public override void OneTreeTouchEvent()
    {
        // Touches are ignored unless myHeight_Dynamic is between 1 and the tree's current height.
        if (myHeight_Dynamic < 1 || myHeight_Dynamic > Singleton<Tree>.Instance.CurHeight)
        {
            return;
        }
        ani.SetTrigger("click");
    }

    void OnFingerClick()
    {
        //击中时间进行
        Singleton<Tree>.Instance.hitted(Singleton<finger>.Instance.getFingerPower());

        //当血条当前展示时 才产生伤害数字提示
        if (Singleton<ui_TreeHit>.Instance.slider.gameObject.activeSelf)
        {
            // The slider position is treated as a screen point, converted to world space, then
            // offset 0.8 on x and 0.1 on y.
            Singleton<popupTextMaker>.Instance.popupText2(Camera.main.ScreenToWorldPoint(Singleton<ui_TreeHit>.Instance.slider.transform.position) + new Vector3(0.8f, 0.1f, 0f), Singleton<finger>.Instance.getFingerPower() + "", Color.green);
        }

        Singleton<finger>.Instance.effet();

        Singleton<TreeVisibleManager>.Instance.TriggerTreeOnTouch();
    }
}
