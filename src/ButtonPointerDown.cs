/*
 * Forwards the EventSystem's pointer-down, drag and pointer-up events on this object to delegates
 * that other code assigns, so listeners need not implement the handler interfaces.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonPointerDown : MonoBehaviour,IPointerDownHandler,IDragHandler,IPointerUpHandler
{
    public delegate void PointerEventHandler(PointerEventData eventData);

    public PointerEventHandler onPointDown;
    public PointerEventHandler onDrag;
    public PointerEventHandler onPointUp;
    public void OnPointerUp(PointerEventData eventData)
    {
        // An unassigned delegate is null, so each handler skips the call instead of throwing.
        if (onPointUp != null)
        onPointUp(eventData);
    }
    public void OnDrag(PointerEventData eventData)
    {
        if (onDrag != null)
            onDrag(eventData);
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onPointDown != null)
            onPointDown(eventData);
    }
}
