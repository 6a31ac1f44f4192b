using UnityEngine;

public class ColorChange : MonoBehaviour {

    SpriteRenderer render;
    float t;

	// Use this for initialization
	void Start () {
        render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        t += Time.deltaTime * 0.05f;
        // t grows 0.05 per second, so the hue swings between 0.7 and 1.0 over 6 seconds each way.
        float hueShift = Mathf.PingPong(t, 0.3f);
        render.color = Color.HSVToRGB(hueShift + 0.7f, 0.65f, 1f);
	}
}
