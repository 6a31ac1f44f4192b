/*
 * Shows the cargo fill percentage and sets the animator's full flag every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class ui_signal : MonoBehaviour {
    public Text text;

    public Animator ani;

	// Use this for initialization
	void Start () {
        
    } 
	
	// Update is called once per frame
	void Update () {
        float load = (float)Cargo.Instance.curTotalLoaded() / (float)Cargo.Instance.MaxCapacity;
        
        // The full state needs an exactly full cargo; 99.9% does not count.
        if (load == 1)
        {
            ani.SetBool("isfulled", true);
        }
        else
        {
            ani.SetBool("isfulled", false);
        }
        
        // The percentage truncates, so 99.9% shows as "99%".
        text.text = (int)(load * 100) + "%";
    }
}
