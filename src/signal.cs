using UnityEngine;

public class signal : MonoBehaviour {

	public TextMesh text;
	public Animator ani;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		float load = Cargo.Instance.curTotalLoaded() / (float)Cargo.Instance.MaxCapacity;
		if(load == 1)
		{
			ani.SetBool("isfulled",true);
		}else
		{
			ani.SetBool("isfulled",false);
		}
		text.text = (int)(load * 100) + "%";
	}
}
