/*
 * Runs eventCallback on each click, except when the pointer is over a UI object.
 */
using UnityEngine;

public class eventTrigger_ : MonoBehaviour
{

    public EventDelegate eventCallback;

    void OnClick()
    {
        if (checkUIOverClick.IsPointerOverUIObject())
        {
            return;
        }
        eventCallback.Execute();
    }
}
