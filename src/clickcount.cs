using UnityEngine;

public class clickcount : MonoBehaviour {
    public EventDelegate eventCallback;

    float count;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        this.count -= Time.deltaTime * 1.2f;
        this.count = Mathf.Clamp(this.count, 0, 10);
	}
    void OnClick() {
        this.count += 1;
        if (this.count > 5) {
            eventCallback.Execute();
            this.count = 0;
        }
    }
}
