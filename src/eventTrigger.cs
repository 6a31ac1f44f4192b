/*
 * A click that is not over a UI object opens the check panel with moneyValue and hides this
 * object. eventCallback runs only if the panel later calls Trigger.
 */
using UnityEngine;

public class eventTrigger : MonoBehaviour
{

    public EventDelegate eventCallback;
    public int moneyValue;

    void OnClick()
    {
        if (checkUIOverClick.IsPointerOverUIObject())
        {
            return;
        }
        Singleton<PanelManager>.Instance.openPanelChect((ulong)moneyValue, false, new callback.callbackVoid(Trigger));
        gameObject.SetActive(false);
    }

    void Trigger()
    {
        eventCallback.Execute();
    }
}
