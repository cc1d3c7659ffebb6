/// <summary>
/// A listener whose handlers all have empty bodies, so it can stand wherever a
/// ListenerEvent.ListenerBase is needed and discard every event passed to it without any null
/// checks.
/// </summary>
public class NullEventListener : ListenerEvent.ListenerBase
{
	public void OnDataReceived(string message, ListenerEvent.ListenerPayload payload)
	{
	}

	public void OnNameChanged(string first, string second)
	{
	}

	public void OnWarning(string message)
	{
	}

	public void OnError(string message)
	{
	}

	public void OnInfo(ListenerEvent listenerEvent)
	{
	}

	public void OnLoadStarted(string name)
	{
	}

	public void OnOpened(ListenerEvent listenerEvent)
	{
	}

	public void OnHidden(ListenerEvent listenerEvent)
	{
	}

	public void OnPaused(ListenerEvent listenerEvent)
	{
	}

	public void OnMessage(string message)
	{
	}

	public void OnRequest(string name, ListenerEvent.ListenerPayload payload)
	{
	}

	public void OnSuccess(string message)
	{
	}

	public void OnUpdate(string first, string second)
	{
	}

	public void OnKeyPressed(string key)
	{
	}
}
