/*
 * Drives the tree upgrade panel: every frame it reads the next level's cost from the database,
 * compares it with the player's money and refreshes the labels. LevelUpTree checks the price and
 * runs a short animated sequence that asks the shop to level the tree. The tree image is swapped
 * whenever the shop reports a state change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class panel_tree : MonoBehaviour
{
    public Text label_cost;
    public Text label_curlevel;
    public Text label_growup;
    public Text label_growupReg;
    public Image treeimg;
    public Animator ani;
    public Image btn;

    void Start()
    {
        Singleton<ItemShop.Shop>.Instance.addOnStateChange(onitemUpdated);
        treeimg.sprite = Singleton<DataBase>.Instance.getSprite("tree" + Singleton<Tree>.Instance.CurLevel);
    }
    void onitemUpdated()
    {
        treeimg.sprite = Singleton<DataBase>.Instance.getSprite("tree" + Singleton<Tree>.Instance.CurLevel);
    }
    void Update()
    {
        int nextLevel = Singleton<Tree>.Instance.CurLevel + 1;
        Hashtable record = Singleton<DataBase>.Instance.getRecord("tree");

        // The cost key is built from the next level, so at level 3 this reads cost4; the record
        // value is turned into text before parsing.
        ulong cost = ulong.Parse(string.Empty + record["cost" + nextLevel]);
        

        label_curlevel.text = Singleton<Tree>.Instance.CurLevel + string.Empty;
        label_cost.text = intToMoneyStr(cost);
        if(!Singleton<Cargo>.Instance.checkMoneyEnough(cost))
        {
            label_cost.color = Color.red;
        }
        else
        {
            label_cost.color = Color.black;
        }

        // Level 9 is the top: the button greys out and MAX replaces the price, overriding the
        // colour set above.
        if(Singleton<Tree>.Instance.CurLevel ==9)
        {
            btn.color = Color.gray;
            label_cost.text = "MAX";
            label_cost.color = Color.black;
        }

        label_growup.text = (int)Singleton<Tree>.Instance.plusAvr + string.Empty;
        if(Singleton<Tree>.Instance.minusAvr != 0)
        {
            label_growupReg.text = "-" + (int)Singleton<Tree>.Instance.minusAvr;
        }
        else
        {
            label_growupReg.text = string.Empty;
        }
        
        
    }
    /// <summary>
    /// The level-up waits 0.6 seconds after the change trigger, and the success sound plays 0.3
    /// seconds after that.
    /// </summary>
    IEnumerator up()
    {
        ani.SetTrigger("change");
        yield return new WaitForSeconds(0.6f);
        Singleton<ItemShop.Shop>.Instance.TreeLevelUp();
        yield return new WaitForSeconds(0.3f);
        Singleton<SoundManager>.Instance.playSound("suc");
    }
    string intToMoneyStr(ulong val)
    {
        // Groups thousands with the current culture's separator, e.g. 1234567 becomes 1,234,567
        // under a comma culture.
        return string.Format("{0}", val.ToString("#,##0"));
    }

    public void LevelUpTree()
    {
        if (Singleton<Tree>.Instance.CurLevel == 9)
        {
            return;
        }
        int nextLevel = Singleton<Tree>.Instance.CurLevel + 1;
        Hashtable record = Singleton<DataBase>.Instance.getRecord("tree");
        
        ulong cost = ulong.Parse(string.Empty + record["cost" + nextLevel]);
        
        // Compares against Money directly; the coroutine is started by its name, so renaming up
        // would stop it from running.
        if ( cost <= Singleton<Cargo>.Instance.Money)
        {
            StartCoroutine("up");
        }
        else
        {
            Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("noMoney"));
            return;
        }
        
    }
}
