using UnityEngine;
using UnityEngine.EventSystems;

public class DragThresholdUtil : MonoBehaviour
{
    [SerializeField]
    private float dragThresholdCM = 0.5f;
    private const float inchToCm = 2.54f;

    void Start()
    {
        // For example, 0.5 cm at 326 dpi is 0.5 * 326 / 2.54 = 64 pixels. An unknown dpi reports
        // 0, which keeps the EventSystem's own threshold.
        if (Screen.dpi > 0)
            EventSystem.current.pixelDragThreshold = (int)(dragThresholdCM * Screen.dpi / inchToCm);
    }
}
