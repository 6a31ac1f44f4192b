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
		string a = t.text.Replace(",",string.Empty );
		ulong i = 0;
		bool b = ulong.TryParse(a,out i);
		if(!b)
			return;
		if(i > Cargo.Instance.Money)
		{
			t.color = Color.red;
		}else
		{
			t.color = Color.black;
		}
	}
}
