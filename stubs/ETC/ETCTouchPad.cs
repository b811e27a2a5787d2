// Small working replacement of the touch controls' touch pad, written from its callers in src/; it
// is not the touch package's code.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

// A touch calls onTouchStart; while held, a drag sets the axes; the release sets them back to 0
// and calls onTouchUp.
public class ETCTouchPad : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public ETCAxis axisX = new ETCAxis("Horizontal");
    public ETCAxis axisY = new ETCAxis("Vertical");
    public UnityEvent onTouchStart = new UnityEvent();
    public UnityEvent onTouchUp = new UnityEvent();

    public void OnPointerDown(PointerEventData eventData)
    {
        onTouchStart.Invoke();
    }

    public void OnDrag(PointerEventData eventData)
    {
        axisX.axisValue = eventData.delta.x;
        axisY.axisValue = eventData.delta.y;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        axisX.axisValue = 0;
        axisY.axisValue = 0;
        onTouchUp.Invoke();
    }
}
