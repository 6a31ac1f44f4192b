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
		int needed;
		if(!int.TryParse(t.text,out needed))
			return;
		int loaded = Cargo.Instance.curLoaded(name);
		if(loaded < needed)
		{
			t.color = Color.red;
		}else
		{
			t.color = Color.white;
		}
	}
}
