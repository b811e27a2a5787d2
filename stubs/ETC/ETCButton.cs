// Small working replacement of the touch controls' button, written from its callers in src/; it is
// not the touch package's code.
using UnityEngine;
using UnityEngine.EventSystems;

// Remembers the frame of its last press and release for ETCInput.
public class ETCButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    internal int downFrame = -1;
    internal int upFrame = -1;

    public void OnPointerDown(PointerEventData eventData)
    {
        downFrame = Time.frameCount;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        upFrame = Time.frameCount;
    }
}
