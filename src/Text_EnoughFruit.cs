using UnityEngine;
using UnityEngine.UI;

public class Text_EnoughFruit : MonoBehaviour {


	// Use this for initialization
	private Text t;
	void Start () {
		t= GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		int i;
		bool b = int.TryParse(t.text,out i);
		if(!b)
			return;
		int f = Cargo.Instance.curLoaded(name);
		if(f < i)
		{
			t.color = Color.red;
		}else
		{
			t.color = Color.white;
		}
	}
}
