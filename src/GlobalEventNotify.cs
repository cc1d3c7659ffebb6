/*
 * Keeps one EventSlot per event id in a fixed array; callers subscribe, unsubscribe and fire
 * events by that id.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GlobalEventNotify : Singleton<GlobalEventNotify>
{
    /// <summary>
    /// Event ids index this array directly, so an id outside 0 to 44 throws
    /// IndexOutOfRangeException.
    /// </summary>
    EventSlot[] eventList = new EventSlot[45];

    /// <summary>
    /// Fired after the player picks another language; pages showing texts refresh them.
    /// </summary>
    public const int LanguageChanged = 0;

    public GlobalEventNotify Subscribe(int event_id, SlotEventHandler event_del)
    {
        eventList[event_id].AddListener(event_del);
        return this;
    }

    public GlobalEventNotify Unsubscribe(int event_id, SlotEventHandler event_del)
    {
        eventList[event_id].RemoveDelegate(event_del);
        return this;
    }

    public void Fire(int event_id, object param)
    {
        eventList[event_id].Raise(event_id, param);
    }

    /// <summary>
    /// Drops every handler so none outlives this instance.
    /// </summary>
    public void OnDestroy()
    {
        for (int i = 0; i < eventList.Length; i++)
        {
            eventList[i].ClearHandlers();
        }
    }
}
