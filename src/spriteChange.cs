using UnityEngine;

public class spriteChange : MonoBehaviour {


	public SpriteRenderer sp;
	public Sprite[] sprite;
	public float delay;

	private float time;
	private int cnt;

	// Use this for initialization
	void Start () {
		time = delay;
	}
	
	// Update is called once per frame
	void Update () {
		time -= Time.deltaTime;
		if(time < 0)
		{
			cnt ++;
			cnt %= sprite.Length;
			time = delay;
			sp.sprite = sprite[cnt];
		}
	}
}
