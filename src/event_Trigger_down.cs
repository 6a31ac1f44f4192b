/*
 * Runs eventCallback as soon as the press begins, not on release, and only when the pointer is not
 * over a UI object.
 */
using UnityEngine;

public class event_Trigger_down : MonoBehaviour {

    public EventDelegate eventCallback;
    
    void OnPress(bool isPressed)
    {
        if (checkUIOverClick.IsPointerOverUIObject())
        {
            return;
        }
        if (isPressed)
        {
            eventCallback.Execute();
        }
    }
}
