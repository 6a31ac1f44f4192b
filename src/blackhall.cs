/*
 * A black hole that takes one chosen fruit from the cargo on each finger click until its remaining
 * hit points reach zero, then plays its explode animation and reports its id to blackhallManager.
 */
using UnityEngine;

public class blackhall : MonoBehaviour
{
    public string id;
    public string needfruitid;
    public int maxHp;
    [HideInInspector]
	public int remainHp;

    public TextMesh text_remain;
    public SpriteRenderer sprite;
    public Animator ani;
	// Use this for initialization
	public void init (int remain)
    {
        remainHp = remain;
        text_remain.text = remainHp + string.Empty;
        sprite.sprite = Singleton<DataBase>.Instance.getSprite(needfruitid);
        if(remainHp <=0)
        {
            ani.SetBool("explode", true);
        }
	}

	void OnFingerClick()
	{
        Debug.Log("click");
        if(remainHp <=0)
        {
            return;
        }
        int count = Singleton<Cargo>.Instance.curLoaded(needfruitid);
		if(count <=0)
		{
			Singleton<Notice>.Instance.Msg_Red (Singleton<Lang>.Instance.getString ("noFruit"));
			return;
		}
		// Each click takes at least 1 and at most the finger power, and otherwise no more than is
		// loaded or remaining. Example: 7 loaded, 20 remaining and power 5 gives 5 and leaves 15,
		// while 3 loaded and 2 remaining gives 2.
		int giveCount = Mathf.Clamp (Mathf.Min (count, remainHp), 1, (int)Singleton<finger>.Instance.getFingerPower());
        Singleton<blackhallManager>.Instance.EffectFruit(needfruitid, transform.position);
        Singleton<finger>.Instance.effet();
		Singleton<Cargo>.Instance.UnLoad (needfruitid ,giveCount);
        remainHp -= giveCount;
        if (remainHp <= 0)
        {
            remainHp = 0;
            ani.SetBool("explode" , true);
            Singleton<blackhallManager>.Instance.callblackholeDestroied(id);
        }
        text_remain.text= remainHp + string.Empty;
    }
}
