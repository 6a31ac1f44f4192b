/*
 * Shows the Cargo money with thousands separators and flashes a green plus or red minus change
 * text; both directions fire the same "inc" trigger on the Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextPoint_Money : MonoBehaviour {

	// Use this for initialization
	private Text t;
	public Text anitext;
	private Animator ani;
	public GameObject eventpoint;
	void Start () {
		t = GetComponent<Text>();
		ani = anitext.GetComponent<Animator>();

		Cargo.Instance.addCallbackMoneyIncrease(onMoneyIncrease);
		Cargo.Instance.addCallbackMoneyDecrease(onMoneyDecrease);
		// The format "#,##0" renders 1234567 as 1,234,567 and zero as 0, using the current
		// culture's separator.
		t.text = string.Format("{0:#,##0}",Cargo.Instance.Money);
	}
	void onMoneyIncrease(int amount)
	{	
		
		t.text = string.Format("{0:#,##0}",Cargo.Instance.Money);
		anitext.color = Color.green;
		anitext.text = "+" + amount;
		ani.SetTrigger("inc");
	}
	void onMoneyDecrease(int amount)
	{	
		ani.SetTrigger("inc");
		anitext.color = Color.red;
		anitext.text = "-" + amount;
		t.text = string.Format("{0:#,##0}",Cargo.Instance.Money);
	}

	private string intToMoneyStr(int val)
	{
		return string.Format("{0:#,##0}",val);
	}
}
