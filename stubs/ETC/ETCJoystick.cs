// Small working replacement of the touch controls' joystick, written from its callers in src/; it
// is not the touch package's code.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

// A drag sets the axes "Horizontal" and "Vertical"; while one is off 0, onMove is called each
// frame. The release sets them back to 0.
public class ETCJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler
{
    public ETCAxis axisX = new ETCAxis("Horizontal");
    public ETCAxis axisY = new ETCAxis("Vertical");
    public UnityEvent<Vector2> onMove = new UnityEvent<Vector2>();

    void Awake()
    {
        ETCInput.joysticks.Add(this);
    }

    void Update()
    {
        if (axisX.axisValue != 0 || axisY.axisValue != 0)
        {
            onMove.Invoke(new Vector2(axisX.axisValue, axisY.axisValue));
        }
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
    }
}
