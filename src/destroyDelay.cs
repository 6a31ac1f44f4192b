using UnityEngine;

public class destroyDelay : MonoBehaviour {

    public float delay;
	// Use this for initialization
	void Start () {
        // Removes the object delay seconds after Start. Zero removes it at the end of the current
        // frame.
        Destroy(gameObject,delay);
	}
}
