using UnityEngine;
using UnityEngine.UI;

public class Text_MoneyEnough : MonoBehaviour {


	// Use this for initialization
	private Text t;
	void Start () {
		t= GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		string digits = t.text.Replace(",",string.Empty );
		ulong cost = 0;
		if(!ulong.TryParse(digits,out cost))
			return;
		if(cost > Cargo.Instance.Money)
		{
			t.color = Color.red;
		}else
		{
			t.color = Color.black;
		}
	}
}
