/*
 * Holds one multicast delegate and lets handlers be added or removed without locks. Each change
 * retries Interlocked.CompareExchange until no other thread has replaced the delegate in between.
 * Raise calls the registered handlers in order with the event id and parameter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

public delegate void SlotEventHandler(int event_id, object param);

/// <summary>
/// Because this is a struct, it must be used in place, as an array element or field; calling these
/// methods on a copy changes only the copy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=1)]
public struct EventSlot
{
    private SlotEventHandler handlers;

    public void AddListener(SlotEventHandler handler)
    {
        SlotEventHandler current;
        SlotEventHandler value;
        do
        {
            current = this.handlers;
            value = (SlotEventHandler)Delegate.Combine(current, handler);
        }
        while ((object)Interlocked.CompareExchange<SlotEventHandler>(ref this.handlers, 
            value, current) != (object)current);
    }

    public void RemoveDelegate(SlotEventHandler handler)
    {
        SlotEventHandler current;
        SlotEventHandler value;
        do
        {
            current = this.handlers;
            // Removing a handler that was never added leaves the list unchanged.
            value = (SlotEventHandler)Delegate.Remove(current, handler);
        }
        while ((object)Interlocked.CompareExchange<SlotEventHandler>(ref this.handlers, 
            value, current) != (object)current);
    }

    public void Raise(int a, object b)
    {
        if (this.handlers != null)
            this.handlers(a, b);
    }

    public void ClearHandlers()
    {
        if (this.handlers != null)
            this.handlers = null;
    }
}
