/// <summary>
/// An event passed to a listener. ListenerBase is the listener type (NullEventListener drops every
/// event); ListenerPayload is the data that comes with a message or request.
/// </summary>
public class ListenerEvent
{
    public interface ListenerBase
    {
    }

    public class ListenerPayload
    {
    }
}
