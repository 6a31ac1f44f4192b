/*
 * Shows a butterfly's sprite along with the current butterfly count and total power, and lets the
 * player merge butterflies through butterflyManager.
 */
using UnityEngine;

using UnityEngine.UI;
public class panel_butterfly : MonoBehaviour {
	public Text text_amount;
	public Text text_totalPower;
	public Image img;
    public Animator ani;
	public void open(string id)
	{
		img.sprite = Singleton<DataBase>.Instance.getSprite(id);
		text_amount.text = Singleton<butterflyManager>.Instance.getcurButterflyCount() +string.Empty;
		text_totalPower.text = Singleton<butterflyManager>.Instance.gettotalButterflyPower() + string.Empty;
		this.gameObject.SetActive(true);
	}

	public void mergeButterfly()
	{		
			int countBefore = Singleton<butterflyManager>.Instance.list_current.Count;
			
            // With fewer than 50 butterflies the method stops here with a notice, before any merge
            // is tried.
            if (countBefore < 50)
            {
                Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("ButteflyNotEnough"));
                return;
            }

			Singleton<butterflyManager>.Instance.MergeButterfly();
			int countAfter = Singleton<butterflyManager>.Instance.list_current.Count;

			// Success is judged only by whether the list's count changed during the merge. On
			// success the effect plays and the panel closes after 0.5 seconds.
			if(countBefore == countAfter)
			{
				Singleton<Notice>.Instance.Msg_Red(Singleton<Lang>.Instance.getString("mergeButterfly_notwork"));
			}else{
				Singleton<Notice>.Instance.Msg_Green(Singleton<Lang>.Instance.getString("mergeButterfly_mergeSuc"));
                ani.SetTrigger("effect");
                Invoke("close",0.5f);
			}
	}
    void close()
    {
        this.gameObject.SetActive(false);
    }
}
