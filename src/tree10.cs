/*
 * Handles apple placement and touches for one tree variant. Apples scatter within 0.44 of a fixed
 * point raised by the height. A touch within the valid height range fires one of two click
 * triggers and pops up the per-touch money. OnFingerClick hits the shared Tree with finger power,
 * shows the damage by the hit slider when visible, plays the finger effect, notifies
 * TreeVisibleManager and adds money scaled by the current height.
 */
using System;
using UnityEngine;

public class tree10 : TreeChild
{
    public override Vector3 getRandomApplePosition(int height)
    {
        Vector2 ceterOffet = new Vector2(0f, 1.6f);
        Vector2 randomAreaRadi = new Vector2(1.1f, 1) * 1.0f;

        float XOffset = -0.01624025f;
        // With height - 2, height 2 sits at YOfGroup0 and each level above adds one YDif_Child.
        float YOffset = Singleton<TreeVisibleManager>.Instance.YOfGroup0 + (height - 2) * TreeVisibleManager.YDif_Child;
        
        ceterOffet += new Vector2(XOffset, YOffset);
        // Scatter radius is 1.1 * 0.4 = 0.44.
        Vector3 result= ceterOffet + UnityEngine.Random.insideUnitCircle * (randomAreaRadi.x * 0.4f);
        result += new Vector3(0, 0, -0.2f);
        return result;
    }

    public override void HeightChanged(int height)
    {

    }

    public int getMoneyIncreadUnit()
    {
        // The cast drops any fractional part of the finger power.
        return (int)(1 * Singleton<finger>.Instance.getFingerPower() );
    }

    public override void OneTreeTouchEvent()
    {
        // Touches are ignored unless myHeight_Dynamic is between 1 and the tree's current height.
        if (myHeight_Dynamic < 1 || myHeight_Dynamic > Singleton<Tree>.Instance.CurHeight)
        {
            return;
        }

        // Range(0, 2) yields 0 or 1, so each trigger has even odds.
        if (UnityEngine.Random.Range(0, 2) == 1) ani.SetTrigger("click");
        else ani.SetTrigger("click2");

        Singleton<popupTextMaker>.Instance.popupText2(this.transform.position + new Vector3(0f,0.2f,0f), getMoneyIncreadUnit() + "$", Color.yellow);
    }

    void OnFingerClick()
    {
        Singleton<Tree>.Instance.hitted(Singleton<finger>.Instance.getFingerPower());
        
        if (Singleton<ui_TreeHit>.Instance.slider.gameObject.activeSelf)
        {
            Singleton<popupTextMaker>.Instance.popupText2(Camera.main.ScreenToWorldPoint(Singleton<ui_TreeHit>.Instance.slider.transform.position) + new Vector3(0.8f, 0.1f, 0f), Singleton<finger>.Instance.getFingerPower() + "", Color.green);
        }

        Singleton<finger>.Instance.effet();
        Singleton<TreeVisibleManager>.Instance.TriggerTreeOnTouch();

        // Adds the unit times the current height, e.g. unit 3 at height 5 adds 15, while the popup
        // shows only the unit.
        Singleton<Cargo>.Instance.increaseMoney((ulong)(getMoneyIncreadUnit() * Singleton<Tree>.Instance.CurHeight));
    }
}
