/*
 * Holds two EventDelegate lists filled from outside this code and runs one of them in order on
 * request: Thankyou executes each arrive entry, byebye each buybuy entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class Conceit_TrainArrive : MonoBehaviour {

    public List<EventDelegate> arrive = new List<EventDelegate>();
    public List<EventDelegate> buybuy = new List<EventDelegate>();
    // Use this for initialization
    void Start () {
	
	}
    public void Thankyou()
    {
        foreach (EventDelegate e in arrive)

        {
            e.Execute();
        }
    }

    public void byebye()
    {
        foreach (EventDelegate e in buybuy)
        {
            e.Execute();
        }
    }
    // Update is called once per frame
    void Update () {
	
	}
}
