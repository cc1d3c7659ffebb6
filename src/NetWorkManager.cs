/*
 * Manages the client's single WebSocket connection. Init subscribes to WebSocketClient events,
 * incoming text frames are routed to registered handlers, and OnUpdate, which also ticks
 * WebSocketClient, drives heartbeats and reconnection. Each text frame is parsed for cmd, gameid
 * and subcmd, then handed on as a NetPacket to a handler found either by command or, for game
 * messages, by game id and sub command. Shared static fields hold the connection status, the last
 * heartbeat send and receive times, the reconnect count and next due time, and a flag with a
 * deadline for the reconnect login reply. All times are Time.realtimeSinceStartup seconds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ClientProto;

/// <summary>
/// Pairs a frame's command id with the frame's full JSON text, so a handler reads the command from
/// cmdId and deserializes the content itself through Parse.
/// </summary>
public class NetPacket
{
    public CommandId cmdId;
    public string json;
    /// <summary>
    /// Deserializes the whole stored frame on every call, not just a body, so T must declare the
    /// fields in the nested form the frame uses and in a shape JsonUtility can map; fields missing
    /// from the text keep their defaults.
    /// </summary>
    public T Parse<T>()
    {
        return JsonUtility.FromJson<T>(this.json);
    }
}

public static partial class NetWorkManager
{
    /// <summary>
    /// Raised from OnWebSocketConnected with true when the connect callback reports no error, and
    /// false otherwise.
    /// </summary>
    public delegate void FChangeConnect(bool success);

    /// <summary>
    /// Raised from OnWebSocketClose with the close reason.
    /// </summary>
    public delegate void FOnConnectErr(string error);

    public delegate void msghandler(NetPacket packet);

    /// <summary>
    /// connectStatus becomes Connecting in Connect and Reconnect, Connected on a successful connect
    /// callback, and Disconnected on Disconnect, on a failed connect, or on a close that has
    /// ConnectError subscribers.
    /// </summary>
    public enum enConnectStatus
    {
        enConnectStatus_DisConnected,
        enConnectStatus_Connecting,
        enConnectStatus_Connected
    }

    /// <summary>
    /// OnUpdate and StartReconnect space attempts with a literal 3 seconds, which matches this
    /// value; they do not read this constant.
    /// </summary>
    public const float ReconnectInterval = 3f;

    /// <summary>
    /// OnUpdate sends a heartbeat while Connected once more than this many seconds have passed
    /// since lastSendHeartBeatTime.
    /// </summary>
    public const float HeartBeatInterval = 2.5f;

    /// <summary>
    /// Seconds without a received text frame after which OnUpdate starts an immediate reconnect.
    /// </summary>
    public const float HeartBeatTimeout = 5f;

    public static event FChangeConnect ConnectChanged;

    public static event FOnConnectErr ConnectError;

    private static bool inited = false;

    /// <summary>
    /// Must run before frames can be routed. The inited flag turns repeat calls into no-ops, so
    /// each WebSocketClient event gets one subscription; a second += would run every callback
    /// twice.
    /// </summary>
    public static void Init()
    {
        if (NetWorkManager.inited)
        {
            return;
        }
        NetWorkManager.inited = true;
        WebSocketClient.WsOnSuccConnct += NetWorkManager.OnWebSocketConnected;
        WebSocketClient.WsOnClose += NetWorkManager.OnWebSocketClose;
        WebSocketClient.WsOnMessage += NetWorkManager.OnWebSocketRcvBytesMsg;
        WebSocketClient.WsOnStringMessage += NetWorkManager.OnWebSocketRcvStringMsg;
    }

    private static void OnWebSocketRcvBytesMsg(byte[] data)
    {
    }

    private static void OnWebSocketRcvStringMsg(string message)
    {
        // While paused, frames are dropped and the receive time is not refreshed. A pause longer
        // than HeartBeatTimeout therefore makes OnUpdate reconnect, and StartReconnect clears the
        // pause.
        if (NetWorkManager.pauseReceive)
        {
            return;
        }
        // Every frame received while not paused counts as proof of life for the heartbeat timeout,
        // including an empty one, because the time is set before the empty check.
        NetWorkManager.lastGetHeartBeatTime = Time.realtimeSinceStartup;
        if (message != null && message.Length > 0)
        {
            NetWorkManager.HandleStringMessage(message);
            return;
        }
        Debug.LogError("OnWebSocketRcvStringMsg rev null msg !!!!");
    }

    /// <summary>
    /// The head of every frame, the fields shared by all messages.
    /// </summary>
    [Serializable]
    private class MsgHead
    {
        public int cmd;

        public string gameid;

        public int subcmd;
    }

    /// <summary>
    /// A game message goes to the handler of its game id and sub command, any other frame to the
    /// handler of its command. Frames without a handler are dropped.
    /// </summary>
    private static void HandleStringMessage(string message)
    {
        // JsonUtility fills only the head fields and ignores the rest: a frame without cmd gives
        // 0, and one without gameid leaves it null.
        MsgHead head = JsonUtility.FromJson<MsgHead>(message);
        NetPacket packet = new NetPacket();
        packet.cmdId = (CommandId)head.cmd;
        // The whole frame is kept so the chosen handler can Parse it into its own message type.
        packet.json = message;
        NetWorkManager.msghandler handler = null;
        if (packet.cmdId == CommandId.CMD_GAME_MESSAGE)
        {
            Dictionary<int, NetWorkManager.msghandler> group;
            // The null check matters because Dictionary.TryGetValue throws on a null key, so a
            // game message with no gameid is dropped instead.
            if (head.gameid != null && NetWorkManager.groupHandlers.TryGetValue(head.gameid, out group))
            {
                group.TryGetValue(head.subcmd, out handler);
            }
        }
        else
        {
            NetWorkManager.cmdHandlers.TryGetValue(packet.cmdId, out handler);
        }
        if (handler != null)
        {
            handler(packet);
        }
    }

    /// <summary>
    /// In the login state it shows the connect-error text through the tips page. If ConnectError
    /// has subscribers, it marks the status Disconnected and passes them the reason.
    /// </summary>
    private static void OnWebSocketClose(string reason)
    {
        if (StateMachine.GetCurrentStateName() == "CStateLogin")
        {
            GameObject gameObject = PageManager.bax(PageManager.zx(), false);
            if (gameObject != null)
            {
                UITipsPage component = gameObject.GetComponent<UITipsPage>();
                if (component != null)
                {
                    component.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LOGINPAGE_CONNECT_ERROR), 1f);
                }
            }
        }
        if (NetWorkManager.ConnectError != null)
        {
            NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_DisConnected;
            NetWorkManager.ConnectError(reason);
        }
    }

    /// <summary>
    /// Receives the connect result, where a null or empty string means success and anything else is
    /// the error text. The status work runs only when ConnectChanged has subscribers; without them,
    /// the login state just shows the connect-error tip.
    /// </summary>
    private static void OnWebSocketConnected(string error)
    {
        if (NetWorkManager.ConnectChanged != null)
        {
            bool flag = error == null || error.Length == 0;
            if (flag)
            {
                Debug.LogError("bSuccess:" + NetWorkManager.lastGetHeartBeatTime);
                // Resetting the receive time keeps an old value from tripping the heartbeat
                // timeout right after connecting. Clearing the count and due time ends the retry
                // schedule.
                NetWorkManager.lastGetHeartBeatTime = Time.realtimeSinceStartup;
                NetWorkManager.nextReconnectTime = -1f;
                NetWorkManager.reconnectCount = 0;
                NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_Connected;
                string text = StateMachine.GetCurrentStateName();
                if (text == "CStateGame" || text == "CStateHome")
                {
                    // After a reconnect in the game or home state, the reconnect login is sent,
                    // which opens the reply wait that OnUpdate watches.
                    if (NetWorkManager.IsReconnecting)
                    {
                        NetWorkManager.SendReconnectLogin();
                    }
                    if (text == "CStateHome")
                    {
                        PageManager.bas(PageManager.sm);
                    }
                }
                // Cleared on every successful connect, so OnUpdate switches from the retry branch
                // to the heartbeat branch.
                NetWorkManager.IsReconnecting = false;
            }
            else
            {
                // A failure leaves IsReconnecting as it was; if it is set, OnUpdate keeps retrying
                // on its schedule.
                NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_DisConnected;
            }
            NetWorkManager.ConnectChanged(flag);
        }
        else if (StateMachine.GetCurrentStateName() == "CStateLogin")
        {
            GameObject gameObject = PageManager.bax(PageManager.zx(), false);
            if (gameObject != null)
            {
                UITipsPage component = gameObject.GetComponent<UITipsPage>();
                if (component != null)
                {
                    component.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LOGINPAGE_CONNECT_ERROR), 1f);
                }
            }
        }
    }

    /// <summary>
    /// Builds the reconnect login request from the account id and token held by LoginManager. It
    /// sends through SendWithoutLog, so Send's log line, which would print the whole message
    /// including the token, is skipped.
    /// </summary>
    public static void SendReconnectLogin()
    {
        Debug.LogError("SendReconnectLogin" + Time.realtimeSinceStartup);
        CS_CMD_RECONNECT_LOGIN cs_CMD_RECONNECT_LOGIN = new CS_CMD_RECONNECT_LOGIN();
        cs_CMD_RECONNECT_LOGIN.cmd = 52;
        cs_CMD_RECONNECT_LOGIN.body = new CS_CMD_RECONNECT_LOGIN_body();
        cs_CMD_RECONNECT_LOGIN.body.gameid = "4";
        cs_CMD_RECONNECT_LOGIN.body.playerId = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        cs_CMD_RECONNECT_LOGIN.body.token = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().token;
        string text = JsonUtility.ToJson(cs_CMD_RECONNECT_LOGIN);
        // Opens a three-second wait. OnUpdate skips heartbeats and reconnect checks until
        // ClearReconnectLoginWait is called or, outside the login state, the deadline passes and
        // the client returns to CStateLogin.
        NetWorkManager.waitingReconnectLogin = true;
        NetWorkManager.lastSendHeartBeatTime = Time.realtimeSinceStartup;
        NetWorkManager.reconnectLoginDeadline = Time.realtimeSinceStartup + 3f;
        NetWorkManager.SendWithoutLog(text, false);
    }

    public static void Disconnect()
    {
        NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_DisConnected;
        WebSocketClient.CloseWS();
    }

    /// <summary>
    /// Begins the retry schedule from a closed socket. With immediately true, the first attempt
    /// runs now with the count at 1; retries follow after about 3 and 6 seconds, and after about 9
    /// the client goes to login if still unconnected. With false, the count starts at 0, attempts
    /// come after about 3, 6 and 9 seconds, and the move to login after about 12.
    /// </summary>
    public static void StartReconnect(bool immediately)
    {
        Debug.LogError("StartReconnect:" + immediately);
        // Clearing the pause lets frames refresh the receive time again once connected.
        NetWorkManager.pauseReceive = false;
        NetWorkManager.Disconnect();
        NetWorkManager.IsReconnecting = true;
        if (immediately)
        {
            NetWorkManager.reconnectCount = 1;
            NetWorkManager.nextReconnectTime = Time.realtimeSinceStartup + 3f;
            NetWorkManager.Reconnect();
            return;
        }
        NetWorkManager.reconnectCount = 0;
        NetWorkManager.nextReconnectTime = Time.realtimeSinceStartup + 3f;
    }

    /// <summary>
    /// Sets when the next reconnect attempt is due, in Time.realtimeSinceStartup seconds.
    /// </summary>
    public static void SetReconnectTime(float time)
    {
        // A time at or before now makes the next OnUpdate attempt a reconnect at once, while
        // IsReconnecting is set.
        NetWorkManager.nextReconnectTime = time;
    }

    public static void TogglePauseReceive()
    {
        NetWorkManager.pauseReceive = !NetWorkManager.pauseReceive;
    }

    /// <summary>
    /// Ends the reconnect login wait, so the next OnUpdate resumes the heartbeat or retry checks.
    /// </summary>
    public static void ClearReconnectLoginWait()
    {
        NetWorkManager.waitingReconnectLogin = false;
    }

    public static void GoToBoot()
    {
        Boot.GetInstance().Restart();
    }

    public static void Connect(string host, int port)
    {
        if (NetWorkManager.ServerHost == null || NetWorkManager.ServerHost == string.Empty)
        {
            if (host == null || host == string.Empty)
            {
                NetWorkManager.GoToBoot();
                return;
            }
            NetWorkManager.ServerHost = host;
            NetWorkManager.ServerPort = port;
        }
        NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_DisConnected;
        // Clearing IsReconnecting puts OnUpdate on the heartbeat branch for this fresh connection.
        NetWorkManager.IsReconnecting = false;
        string text = "ws://" + NetWorkManager.ServerHost + ":" + NetWorkManager.ServerPort;
        Debug.LogError("strUrl:" + text);
        WebSocketClient.ConnectWS(text, false);
        NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_Connecting;
    }

    /// <summary>
    /// The next heartbeat goes out once more than HeartBeatInterval seconds have passed since this
    /// time.
    /// </summary>
    public static void SetLastSendHeartBeatTime(float time)
    {
        NetWorkManager.lastSendHeartBeatTime = time;
    }

    private static Queue<string> receivedMessages = new Queue<string>();

    private static enConnectStatus connectStatus = enConnectStatus.enConnectStatus_DisConnected;

    /// <summary>
    /// One handler per command; registering again replaces the previous one.
    /// </summary>
    private static Dictionary<CommandId, NetWorkManager.msghandler> cmdHandlers = new Dictionary<CommandId, NetWorkManager.msghandler>();

    /// <summary>
    /// Keyed first by the frame's gameid, then by its subcmd, and consulted only for
    /// CMD_GAME_MESSAGE frames.
    /// </summary>
    private static Dictionary<string, Dictionary<int, NetWorkManager.msghandler>> groupHandlers = new Dictionary<string, Dictionary<int, NetWorkManager.msghandler>>();

    /// <summary>
    /// While true, OnUpdate retries the connection instead of checking heartbeats. StartReconnect
    /// sets it; Connect and a successful connect callback clear it.
    /// </summary>
    public static bool IsReconnecting = false;

    /// <summary>
    /// Ticks WebSocketClient, then handles the reconnect login wait, then either the retry schedule
    /// or the heartbeat timeout and send. The retry and heartbeat branches never both run in one
    /// call.
    /// </summary>
    public static void OnUpdate()
    {
        WebSocketClient.Tick();
        if (NetWorkManager.waitingReconnectLogin)
        {
            // Keeping the send time current during the wait makes the first heartbeat after it
            // come a full interval later.
            NetWorkManager.lastSendHeartBeatTime = Time.realtimeSinceStartup;
            if (StateMachine.GetCurrentStateName() != "CStateLogin")
            {
                if (Time.realtimeSinceStartup > NetWorkManager.reconnectLoginDeadline)
                {
                    Debug.LogError(string.Concat(new object[]
                    {
                        "goToLogin:",
                        NetWorkManager.reconnectLoginDeadline,
                        ":",
                        Time.realtimeSinceStartup
                    }));
                    NetWorkManager.waitingReconnectLogin = false;
                    PageManager.bas(PageManager.sm);
                    StateMachine.ChangeState("CStateLogin", false);
                }
                return;
            }
            // In the login state, the wait is simply dropped and the normal checks run.
            NetWorkManager.waitingReconnectLogin = false;
        }
        if (NetWorkManager.IsReconnecting)
        {
            if (NetWorkManager.GetConnectStatus() != enConnectStatus.enConnectStatus_Connected)
            {
                if (Time.realtimeSinceStartup > NetWorkManager.nextReconnectTime)
                {
                    NetWorkManager.nextReconnectTime = Time.realtimeSinceStartup + 3f;
                    // The count includes attempts already made, so counts 1 and 2 allow one more
                    // attempt each and 3 ends retrying; StartReconnect describes the resulting
                    // timeline.
                    if (NetWorkManager.reconnectCount > 2)
                    {
                        if (StateMachine.GetCurrentStateName() != "CStateLogin")
                        {
                            PageManager.bas(PageManager.sm);
                            Singleton<LoginManager>.GetInstance().mBackLoginReason = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_RECONNECT_FAIL_TO_LOGIN_PAGE);
                            StateMachine.ChangeState("CStateLogin", false);
                        }
                    }
                    else
                    {
                        NetWorkManager.reconnectCount++;
                        NetWorkManager.Reconnect();
                    }
                }
            }
        }
        else
        {
            // lastGetHeartBeatTime stays at -1 until the first frame or connect, so the timeout
            // cannot fire before then. Example: last frame at 100.0 and HeartBeatTimeout 5, so a
            // tick at 105.1 outside the login state starts a reconnect, while one at 104.9 does
            // not.
            if (NetWorkManager.lastGetHeartBeatTime > 0f && Time.realtimeSinceStartup > NetWorkManager.lastGetHeartBeatTime + NetWorkManager.HeartBeatTimeout && StateMachine.GetCurrentStateName() != "CStateLogin")
            {
                if (PageManager.bau() != System.IO.Path.GetFileName(PageManager.sm))
                {
                    PageManager.bax(PageManager.sm, false);
                }
                Debug.Log(string.Concat(new object[]
                {
                    "lastGetHeartBeatTime",
                    NetWorkManager.lastGetHeartBeatTime,
                    ":",
                    Time.realtimeSinceStartup
                }));
                NetWorkManager.StartReconnect(true);
                return;
            }
            // With lastSendHeartBeatTime at its initial -1, the first connected tick sends a
            // heartbeat at once; after that, one goes out on the first tick past each 2.5 second
            // interval.
            if (NetWorkManager.GetConnectStatus() == enConnectStatus.enConnectStatus_Connected && Time.realtimeSinceStartup > NetWorkManager.lastSendHeartBeatTime + NetWorkManager.HeartBeatInterval)
            {
                NetWorkManager.lastSendHeartBeatTime = Time.realtimeSinceStartup;
                NetWorkManager.SendHeartBeat();
            }
        }
    }

    /// <summary>
    /// Does nothing until ServerHost has been set. Otherwise it closes the current socket and opens
    /// a new one to the stored address; IsReconnecting and the count are left to the caller.
    /// </summary>
    public static void Reconnect()
    {
        if (NetWorkManager.ServerHost == null || string.Empty.Equals(NetWorkManager.ServerHost))
        {
            return;
        }
        NetWorkManager.Disconnect();
        string text = "ws://" + NetWorkManager.ServerHost + ":" + NetWorkManager.ServerPort;
        WebSocketClient.ConnectWS(text, false);
        NetWorkManager.connectStatus = enConnectStatus.enConnectStatus_Connecting;
    }

    public static void Send(string message, bool asBytes = false)
    {
        Debug.Log("Send : " + message);
        NetWorkManager.SendWithoutLog(message, asBytes);
    }

    /// <summary>
    /// Send failures are logged and swallowed, so callers get no error. With asBytes, the text is
    /// encoded with Encoding.Default, the platform's default encoding, and sent as a binary frame.
    /// </summary>
    private static void SendWithoutLog(string message, bool asBytes)
    {
        try
        {
            if (asBytes)
            {
                byte[] bytes = Encoding.Default.GetBytes(message);
                WebSocketClient.SendWebSocketBytes(bytes);
            }
            else
            {
                WebSocketClient.SendWebSocketStr(message);
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Send Fail|" + ex);
        }
    }

    /// <summary>
    /// Replaces any handler already registered for cmd.
    /// </summary>
    public static void RegisterMsgHandler(CommandId cmd, NetWorkManager.msghandler handler)
    {
        if (NetWorkManager.cmdHandlers != null && handler != null)
        {
            NetWorkManager.cmdHandlers[cmd] = handler;
        }
    }

    /// <summary>
    /// Stores null rather than removing the key; HandleStringMessage skips null handlers, so such
    /// frames are dropped.
    /// </summary>
    public static void UnregisterMsgHandler(CommandId cmd, NetWorkManager.msghandler handler)
    {
        if (NetWorkManager.cmdHandlers != null && handler != null)
        {
            NetWorkManager.cmdHandlers[cmd] = null;
        }
    }

    /// <summary>
    /// Creates the group's table on first use, then replaces any handler for that sub command.
    /// </summary>
    public static void RegisterGroupMsgHandler(string group, int cmd, NetWorkManager.msghandler handler)
    {
        if (NetWorkManager.groupHandlers != null && handler != null)
        {
            if (!NetWorkManager.groupHandlers.ContainsKey(group))
            {
                NetWorkManager.groupHandlers[group] = new Dictionary<int, NetWorkManager.msghandler>();
            }
            NetWorkManager.groupHandlers[group][cmd] = handler;
        }
    }

    /// <summary>
    /// Does nothing for a group that was never registered; otherwise it stores null, which
    /// HandleStringMessage treats as no handler.
    /// </summary>
    public static void UnregisterGroupMsgHandler(string group, int cmd, NetWorkManager.msghandler handler)
    {
        if (NetWorkManager.groupHandlers != null && handler != null && NetWorkManager.groupHandlers.ContainsKey(group))
        {
            NetWorkManager.groupHandlers[group][cmd] = null;
        }
    }

    public static enConnectStatus GetConnectStatus()
    {
        return NetWorkManager.connectStatus;
    }

    /// <summary>
    /// Getters combine into one multicast delegate. Invoking it runs all of them, and SendHeartBeat
    /// receives the value of the last one added.
    /// </summary>
    public static void AddLogicSeqGetter(Func<int> getter)
    {
        NetWorkManager.logicSeqGetter = (Func<int>)Delegate.Combine(NetWorkManager.logicSeqGetter, getter);
    }

    /// <summary>
    /// Removes the last matching entry. When none remain, the field becomes null and SendHeartBeat
    /// falls back to -1.
    /// </summary>
    public static void RemoveLogicSeqGetter(Func<int> getter)
    {
        NetWorkManager.logicSeqGetter = (Func<int>)Delegate.Remove(NetWorkManager.logicSeqGetter, getter);
    }

    /// <summary>
    /// Converts the base64 text to bytes, then decodes them with the given encoding; an exception
    /// from GetString is swallowed and the empty result is returned.
    /// </summary>
    public static string DecodeBase64(Encoding encoding, string base64)
    {
        string result = string.Empty;
        byte[] bytes = Convert.FromBase64String(base64);
        try
        {
            result = encoding.GetString(bytes);
        }
        catch
        {
        }
        return result;
    }

    /// <summary>
    /// Time of the last received text frame or successful connect. The value -1 means none yet and
    /// disables the timeout check.
    /// </summary>
    private static float lastGetHeartBeatTime = -1f;

    /// <summary>
    /// Time the last heartbeat went out; it is also kept current during the reconnect login wait.
    /// </summary>
    private static float lastSendHeartBeatTime = -1f;

    public static int ServerPort = 0;

    private static Func<int> logicSeqGetter;

    /// <summary>
    /// Attempts made in the current retry schedule; once it exceeds 2, the next due check sends the
    /// client to login.
    /// </summary>
    private static int reconnectCount = 0;

    /// <summary>
    /// Time after which OnUpdate may make the next attempt; it is set to -1 after a successful
    /// connect.
    /// </summary>
    private static float nextReconnectTime = -1f;

    public static string ServerHost = string.Empty;

    /// <summary>
    /// Counts outside activity as received, postponing the heartbeat timeout to HeartBeatTimeout
    /// seconds from now.
    /// </summary>
    public static void RefreshHeartBeatTime()
    {
        NetWorkManager.lastGetHeartBeatTime = Time.realtimeSinceStartup;
    }

    private static bool pauseReceive = false;

    private static bool waitingReconnectLogin = false;

    /// <summary>
    /// Read only while waitingReconnectLogin is set.
    /// </summary>
    private static float reconnectLoginDeadline = 0f;

    /// <summary>
    /// Fills logicSeq from the first game root found in the order below. The login state sends
    /// -1000, a registered getter is used only when no root exists, and -1 is sent when nothing
    /// applies. isInRoom is 1 only in CStateGame.
    /// </summary>
    public static void SendHeartBeat()
    {
        CS_HEARTBEAT cs_HEARTBEAT = new CS_HEARTBEAT();
        cs_HEARTBEAT.cmd = 50;
        int logicSeq;
        if (StateMachine.GetCurrentStateName() == "CStateLogin")
        {
            logicSeq = -1000;
        }
        else if (UIGame4Root.GetInstance() != null)
        {
            logicSeq = UIGame4Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame5Root.GetInstance() != null)
        {
            logicSeq = UIGame5Root.GetInstance().GetMyLogicSeq();
        }
        else if (UIGame6Root.GetInstance() != null)
        {
            logicSeq = UIGame6Root.GetInstance().GetLogicSeq();
        }
        else if (Obsato.UIGame7Root.Instance != null)
        {
            logicSeq = Obsato.UIGame7Root.Instance.LogicSeq;
        }
        else if (UIGame8Root.GetInstance() != null)
        {
            logicSeq = UIGame8Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame9Root.GetInstance() != null)
        {
            logicSeq = UIGame9Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame10Root.GetInstance() != null)
        {
            logicSeq = UIGame10Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame11Root.GetInstance() != null)
        {
            logicSeq = UIGame11Root.GetInstance().GetLogicSeq();
        }
        else if (Game12.UIGame12Root.GetInstance() != null)
        {
            logicSeq = Game12.UIGame12Root.GetInstance().GetLogicSeq();
        }
        else if (Game13.UIGame13Root.GetInstance() != null)
        {
            logicSeq = Game13.UIGame13Root.GetInstance().LogicSeq;
        }
        else if (UIGame14Root.GetInstance() != null)
        {
            logicSeq = UIGame14Root.GetInstance().GetLogicSeq();
        }
        else if (Evrolia.UIGame17Root.instance != null)
        {
            logicSeq = Evrolia.UIGame17Root.instance.GetLogicSeq();
        }
        else if (Lorvivio.UIGame18Root.GetInstance() != null)
        {
            logicSeq = Lorvivio.UIGame18Root.GetInstance().magicConchShellseq;
        }
        else if (Game19.UIGame19Root.GetInstance() != null)
        {
            logicSeq = Game19.UIGame19Root.GetInstance().LogicSeq;
        }
        else if (Game20.UIGame20Root.GetInstance() != null)
        {
            logicSeq = Game20.UIGame20Root.GetInstance().LogicSeq;
        }
        else if (Game21.UIGame21Root.GetInstance() != null)
        {
            logicSeq = Game21.UIGame21Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame25Root.GetInstance() != null)
        {
            logicSeq = UIGame25Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame30Root.GetInstance() != null)
        {
            logicSeq = UIGame30Root.GetInstance().GetLogicSeq();
        }
        else if (UIGame40Root.GetInstance() != null)
        {
            logicSeq = UIGame40Root.GetInstance().hkg();
        }
        else if (RootForPointGame.GetInstance() != null)
        {
            logicSeq = RootForPointGame.GetInstance().GetLogicSeq();
        }
        else if (NetWorkManager.logicSeqGetter != null)
        {
            logicSeq = NetWorkManager.logicSeqGetter();
        }
        else
        {
            logicSeq = -1;
        }
        cs_HEARTBEAT.logicSeq = logicSeq;
        cs_HEARTBEAT.isInRoom = ((StateMachine.GetCurrentStateName() == "CStateGame") ? 1 : 0);
        Debug.LogError(string.Concat(new object[]
        {
            "heartBeatLogicSeq:",
            cs_HEARTBEAT.logicSeq,
            UIGame4Root.GetInstance()
        }));
        string text = JsonUtility.ToJson(cs_HEARTBEAT);
        NetWorkManager.Send(text, false);
    }

    /// <summary>
    /// Sends the revert game request, setting only its command field.
    /// </summary>
    public static void SendRevertGame()
    {
        CS_CMD_REVERT_GAME cs_CMD_REVERT_GAME = new CS_CMD_REVERT_GAME();
        cs_CMD_REVERT_GAME.cmd = 51;
        string text = JsonUtility.ToJson(cs_CMD_REVERT_GAME);
        NetWorkManager.Send(text, false);
    }
}
