/*
 * Hands over a fixed amount of one fruit from the cargo. If less than that amount is loaded,
 * nothing is removed and a message is shown.
 */
using UnityEngine;

public class unloadFruit : MonoBehaviour {
    public string fruitid;
    public int amount;

    public Animator ani;

    public void giveApple()
    {
        int curAmount = Cargo.Instance.curLoaded(fruitid);

        if (curAmount < amount)
        {
            Notice.Instance.Msg_Red(Lang.Instance.getString("noFruit"));
            return;
        }

        Cargo.Instance.UnLoad(fruitid, amount);
        ani.SetTrigger("thankyou");
        SoundManager.Instance.playSound("suc");
    }
}
