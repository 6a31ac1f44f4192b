/*
 * Vibranium store. Each Purchase method asks the Purchaser singleton to buy one product id and
 * routes the result to OnPurchased. That handler plays a sound, shows the amount message and saves
 * on success, or shows a red Fail notice.
 */
using UnityEngine;
using CompleteProject;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ufoitem_panel_vibStore : MonoBehaviour
{
	private Purchaser p;
	public Transform position;
	public Text vib1;
	public Text vib2;
	public Text vib3;
	public Text vib4;
	// Use this for initialization
	void Start(){
		// Korean-language devices keep the price labels set in the scene; every other language
		// gets these fixed dollar strings.
		if (Application.systemLanguage != SystemLanguage.Korean) {
			vib1.text = "1.4$";
			vib2.text = "2.7$";
			vib3.text = "4.5$";
			vib4.text = "8.9$";
		}
	}
	public void PurchaseVib1500()
	{
		Singleton<CompleteProject.Purchaser>.Instance.buyItem("vib1500",OnPurchased);
	}
	public void PurchaseVib4000()
	{
		Singleton<CompleteProject.Purchaser>.Instance.buyItem("vib4000",OnPurchased);
	}
	public void PurchaseVib10000()
	{
		Singleton<CompleteProject.Purchaser>.Instance.buyItem("vib10000",OnPurchased);
	}
	public void PurchaseVib30000()
	{
		// This product's id carries a _2 suffix, and OnPurchased matches that same string.
		Singleton<CompleteProject.Purchaser>.Instance.buyItem("vib30000_2",OnPurchased);
	}

	/// <summary>
	/// When result is false, the only effect is the red notice; nothing is saved.
	/// </summary>
	public void OnPurchased(string id,bool result){
		if (result) {
			if (id == "vib1500") {
				Singleton<SoundManager>.Instance.playSound ("suc");
				Singleton<Notice> .Instance.Msg_Yellow(Singleton<Lang> .Instance.getString ("sucbuy") + "(+1,500)");
			}
			if (id == "vib4000") {
				Singleton<SoundManager>.Instance.playSound ("suc");
				Singleton<Notice> .Instance.Msg_Yellow (Singleton<Lang> .Instance.getString ("sucbuy") + "(+5,000)");
			}
			if (id == "vib10000") {
				Singleton<SoundManager>.Instance.playSound ("suc");
				Singleton<Notice> .Instance.Msg_Yellow (Singleton<Lang> .Instance.getString ("sucbuy") + "(+10,000)");
			}
			if (id == "vib30000_2") {
				Singleton<SoundManager>.Instance.playSound ("suc");
				Singleton<Notice> .Instance.Msg_Yellow (Singleton<Lang> .Instance.getString ("sucbuy") + "(+30,000)");
			}
			// Save runs for any successful purchase, even an id that none of the checks above
			// matched.
			Singleton<FileManager> .Instance.Save ();
		} else {
			Singleton<Notice>.Instance.Msg_Red ("Fail");
		}
	}
	public void open(){
		gameObject.SetActive (true);
	}
	public void close(){
		gameObject.SetActive (false);
	}
}
