/*
 * Relays Unity EventSystem pointer and selection callbacks on a GameObject to public delegate
 * fields. Code can attach click, down, up, enter, exit and select handlers without subclassing.
 * Each override passes the owning GameObject and, for pointer events, the event data. A delegate
 * that is unset is skipped.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : EventTrigger
{
    public delegate void PointerEventHandler(GameObject go, PointerEventData data);

    public PointerEventHandler onClick;
    public PointerEventHandler onDown;
    public PointerEventHandler onEnter;
    public PointerEventHandler onExit;
    public PointerEventHandler onUp;
    public PointerEventHandler onSelect;
    public PointerEventHandler onUpdateSelect;

    /// <summary>
    /// Both selection handlers receive null instead of the event data. These overrides do not call
    /// the base EventTrigger methods, so entries in the inherited trigger list do not run for these
    /// events.
    /// </summary>
    public override void OnSelect(BaseEventData eventData)
    {
        if (onSelect != null)
            onSelect(gameObject, null);
    }

    public override void OnUpdateSelected(BaseEventData eventData)
    {
        if (onUpdateSelect != null)
            onUpdateSelect(gameObject, null);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null)
            onDown(gameObject, eventData);
    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null)
            onClick(gameObject, eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null)
            onUp(gameObject, eventData);
    }

    public override void OnPointerExit(PointerEventData eventData)
    {
        if (onExit != null)
            onExit(gameObject, eventData);
    }

    public override void OnPointerEnter(PointerEventData eventData)
    {
        if (onEnter != null)
            onEnter(gameObject, eventData);
    }

    /// <summary>
    /// Returns the existing listener when there is one, so repeated calls share one component and
    /// its delegates.
    /// </summary>
    static public EventTriggerListener GetOrCreate(GameObject go)
    {
        EventTriggerListener Get = go.GetComponent<EventTriggerListener>();
        if (Get == null)
            Get = go.AddComponent<EventTriggerListener>();
        return Get;
    }
}
