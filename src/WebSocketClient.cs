using System;
using System.Collections.Concurrent;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// The one socket of the game. Connecting, sending and receiving run on background tasks; what
/// they report is queued and raised as events by Tick on the main thread, in arrival order.
/// </summary>
public static class WebSocketClient
{
    public delegate void FOnString(string text);

    public delegate void FOnBytes(byte[] data);

    /// <summary>
    /// Raised with an empty string when the socket opens, or with the error when it cannot.
    /// </summary>
    public static event FOnString WsOnSuccConnct;

    public static event FOnString WsOnClose;

    public static event FOnBytes WsOnMessage;

    public static event FOnString WsOnStringMessage;

    private enum EventKind
    {
        Connect,
        Close,
        Bytes,
        Text
    }

    private class WsEvent
    {
        public ClientWebSocket socket;

        public EventKind kind;

        public string text;

        public byte[] data;
    }

    private static ClientWebSocket socket;

    private static CancellationTokenSource cancel;

    private static ConcurrentQueue<WsEvent> events = new ConcurrentQueue<WsEvent>();

    /// <summary>
    /// Sends are chained so frames leave in the order they were given.
    /// </summary>
    private static Task sendTask = Task.CompletedTask;

    private static readonly object sendLock = new object();

    /// <summary>
    /// Closes any open socket first. The bool of the callers is not used: the scheme of url decides.
    /// </summary>
    public static void ConnectWS(string url, bool unused)
    {
        WebSocketClient.CloseWS();
        ClientWebSocket ws = new ClientWebSocket();
        CancellationTokenSource cts = new CancellationTokenSource();
        WebSocketClient.socket = ws;
        WebSocketClient.cancel = cts;
        Task.Run(() => WebSocketClient.Run(ws, url, cts.Token));
    }

    /// <summary>
    /// Events still queued from the closed socket are dropped, so a closed link reports nothing.
    /// </summary>
    public static void CloseWS()
    {
        ClientWebSocket ws = WebSocketClient.socket;
        if (ws == null)
        {
            return;
        }
        WebSocketClient.socket = null;
        WebSocketClient.cancel.Cancel();
        WebSocketClient.cancel = null;
        ws.Abort();
        ws.Dispose();
    }

    public static void SendWebSocketStr(string text)
    {
        WebSocketClient.Send(Encoding.UTF8.GetBytes(text), WebSocketMessageType.Text);
    }

    public static void SendWebSocketBytes(byte[] data)
    {
        WebSocketClient.Send(data, WebSocketMessageType.Binary);
    }

    /// <summary>
    /// Call once per frame from the main thread.
    /// </summary>
    public static void Tick()
    {
        WsEvent e;
        while (WebSocketClient.events.TryDequeue(out e))
        {
            if (e.socket != WebSocketClient.socket)
            {
                continue;
            }
            switch (e.kind)
            {
                case EventKind.Connect:
                    if (e.text.Length > 0)
                    {
                        WebSocketClient.socket = null;
                    }
                    if (WebSocketClient.WsOnSuccConnct != null)
                    {
                        WebSocketClient.WsOnSuccConnct(e.text);
                    }
                    break;
                case EventKind.Close:
                    WebSocketClient.socket = null;
                    if (WebSocketClient.WsOnClose != null)
                    {
                        WebSocketClient.WsOnClose(e.text);
                    }
                    break;
                case EventKind.Bytes:
                    if (WebSocketClient.WsOnMessage != null)
                    {
                        WebSocketClient.WsOnMessage(e.data);
                    }
                    break;
                case EventKind.Text:
                    if (WebSocketClient.WsOnStringMessage != null)
                    {
                        WebSocketClient.WsOnStringMessage(e.text);
                    }
                    break;
            }
        }
    }

    private static void Send(byte[] data, WebSocketMessageType type)
    {
        ClientWebSocket ws = WebSocketClient.socket;
        if (ws == null || ws.State != WebSocketState.Open)
        {
            throw new InvalidOperationException("WebSocket is not open");
        }
        lock (WebSocketClient.sendLock)
        {
            WebSocketClient.sendTask = WebSocketClient.sendTask.ContinueWith(
                t => ws.SendAsync(new ArraySegment<byte>(data), type, true, CancellationToken.None)).Unwrap();
        }
    }

    private static void Enqueue(ClientWebSocket ws, EventKind kind, string text, byte[] data)
    {
        WebSocketClient.events.Enqueue(new WsEvent { socket = ws, kind = kind, text = text, data = data });
    }

    /// <summary>
    /// Background task of one socket: connects, then reads whole frames until the socket closes.
    /// </summary>
    private static async Task Run(ClientWebSocket ws, string url, CancellationToken token)
    {
        try
        {
            await ws.ConnectAsync(new Uri(url), token);
        }
        catch (Exception ex)
        {
            WebSocketClient.Enqueue(ws, EventKind.Connect, ex.Message.Length > 0 ? ex.Message : "connect failed", null);
            return;
        }
        WebSocketClient.Enqueue(ws, EventKind.Connect, string.Empty, null);
        byte[] buffer = new byte[8192];
        System.IO.MemoryStream frame = new System.IO.MemoryStream();
        try
        {
            while (true)
            {
                WebSocketReceiveResult result = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), token);
                if (result.MessageType == WebSocketMessageType.Close)
                {
                    WebSocketClient.Enqueue(ws, EventKind.Close, result.CloseStatusDescription ?? string.Empty, null);
                    return;
                }
                frame.Write(buffer, 0, result.Count);
                if (!result.EndOfMessage)
                {
                    continue;
                }
                byte[] data = frame.ToArray();
                frame.SetLength(0);
                if (result.MessageType == WebSocketMessageType.Text)
                {
                    WebSocketClient.Enqueue(ws, EventKind.Text, Encoding.UTF8.GetString(data), null);
                }
                else
                {
                    WebSocketClient.Enqueue(ws, EventKind.Bytes, null, data);
                }
            }
        }
        catch (Exception ex)
        {
            WebSocketClient.Enqueue(ws, EventKind.Close, ex.Message, null);
        }
    }
}
