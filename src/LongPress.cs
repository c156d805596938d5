/*
 * Fires a UnityEvent once a pointer has been held down for a set time. Pointer down records the
 * start time, Update checks the elapsed time every frame, and pointer up cancels a press that has
 * not yet fired.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using IXBERO.Scheduling;

public class LongPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private UnityEvent _onPress;

    private bool _pressed;
    private double _pressStartTime;

    [SerializeField]
    private double _pressTimeRequired = 1;

    private void Update()
    {
        if (_pressed)
        {
            double timeDiff = Timing.UtcNow - _pressStartTime;
            if (timeDiff >= _pressTimeRequired)
            {
                // Cleared before invoking, so the event fires once per press rather than on every
                // frame after the threshold.
                _pressed = false;
                _onPress.Invoke();
            }
        }
    }

    void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
    {
        _pressed = true;
        // A new pointer down restarts the timer from this moment.
        _pressStartTime = Timing.UtcNow;
    }

    void IPointerUpHandler.OnPointerUp(PointerEventData eventData)
    {
        _pressed = false;
    }
}
