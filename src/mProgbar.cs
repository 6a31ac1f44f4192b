using UnityEngine;

public class mProgbar : MonoBehaviour {
    private float originXScale;
	public float value = 0;
	public Transform bar;
	// Use this for initialization
	void Start () {
        originXScale = bar.localScale.x;

	}
	
	// Update is called once per frame
	void Update () {
        bar.localScale = new Vector3(originXScale * value, bar.localScale.y, bar.localScale.z);
	}
}
