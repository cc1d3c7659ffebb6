/*
 * Handlers that turn incoming network packets into local events, plus a few outgoing requests and
 * a state reset. Most handlers parse an SC_CMD_GAME_MESSAGE envelope, decode the game payload from
 * its body.privatedata JSON with JsonUtility, wrap it in a game-specific event object, and fire it
 * through the GlobalEventNotify singleton. Bank and transaction replies skip the envelope and are
 * parsed straight from the packet. One handler sends a reply back through PageManager instead of
 * firing an event. Outgoing requests serialize a command object to JSON and pass it to
 * NetWorkManager.Send.
 */
using UnityEngine;
using ClientProto;
using DG.Tweening;
using UnityEngine.SceneManagement;

public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Read-only alias for SessionToken, so each read returns the token's current value.
    /// </summary>
    public string _identityId { get { return SessionToken; } }

    /// <summary>
    /// connector——》HandCardDealEvent 用于收到发牌事件
    /// </summary>
    /// <param name="_msg"></param>
    private void DealEvent7(NetPacket _msg)
    {
        // A null packet is ignored and no event fires; the other handlers here keep the same
        // guard.
        if (_msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            // The payload is decoded in two passes: first the envelope from the packet, then the
            // JSON string inside it.
            DominoProto.SC_SUBS_SEND_HAND_CARD dealCard = JsonUtility.FromJson<DominoProto.SC_SUBS_SEND_HAND_CARD>(gameBody.body.privatedata);
            DominoEvent eventMes = new DominoEvent();
            eventMes.nc = 1;
            DominoProto.SC_SUBS_SEND_HAND_CARD SendHandCard = dealCard as DominoProto.SC_SUBS_SEND_HAND_CARD;
            eventMes.nd = SendHandCard;
            // CheckLogicSeq runs before Fire, so its work on the sequence number is done before
            // any listener handles the deal.
            CheckLogicSeq(dealCard.logicSeq);
            //发送stage事件和handMessage事件
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventMes);
        }
    }

    private void Event15(NetPacket _msg)
    {
        if (_msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_HISTORY_Detail dealCard = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(gameBody.body.privatedata);
            // Event id 9 is fired by several handlers here with different event types, so subCmd
            // (15 here) and the event's type separate the payloads.
            RouletteEvent eventMes = new RouletteEvent() { subCmd = 15, historyDetail = dealCard };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventMes);
        }
    }

    /// <summary>
    /// connector——》判断是否在线消息
    /// </summary>
    /// <param name="_msg"></param>
    private void chekIsOnlineEvent12(NetPacket _msg)
    {
        if (_msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_IS_ONLINE isOnline = JsonUtility.FromJson<BandarQProto.SC_SUBS_IS_ONLINE>(gameBody.body.privatedata);
            // Only uniqueId is copied into a new message, so no other field of the received
            // payload goes back in the reply.
            BandarQProto.SC_SUBS_IS_ONLINE online = new BandarQProto.SC_SUBS_IS_ONLINE() { uniqueId = isOnline.uniqueId };
            string ret = JsonUtility.ToJson(online);
            // The reply goes out under CMD_GAME_MESSAGE with the incoming envelope's gameid and
            // sub-command 12, so it is addressed to the same game.
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, gameBody.gameid, 12, ret);
        }
    }

    /// <summary>
    /// connector——》CashCove——》生成KK 特盘等开局信息
    /// </summary>
    /// <param name="_msg"></param>
    private void Event1(NetPacket _msg)
    {        
        if (_msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_GAME_START gameStart = JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_START>(gameBody.body.privatedata);
            // Tagged with subCmd 1 and fired on the shared event id 9.
            CashCoveEvent eventMes = new CashCoveEvent()
            {
                subCmd = 1,
                gameStart = gameStart
            };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventMes);
        }
    }

    //获取Bank内容
    private void ParseQueryBankSucc(NetPacket _msg)
    {
        if (_msg != null)
        {
            // The bank reply is not wrapped in a game envelope, so it is parsed directly and
            // passed whole to listeners on event 20.
            ClientProto.SC_CMD_QUERY_BANK body = _msg.Parse<ClientProto.SC_CMD_QUERY_BANK>();
         
            BankNameLengthEvent eventMes = new BankNameLengthEvent();
            eventMes.bank = body;
            Singleton<GlobalEventNotify>.GetInstance().Fire(20, eventMes);
        }
    }

    /// <summary>
    /// connector——》HandSendBetEvent 接受其他玩家下注
    /// </summary>
    /// <param name="_msg"></param>
    private void HandSendBetEvent4(NetPacket _msg)
    {
        if (_msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_SEND_BET sendBet = JsonUtility.FromJson<DrariTia.SC_SUBS_SEND_BET>(gameBody.body.privatedata);
            AduQEvent eventMes = new AduQEvent();
            // subCmd is set to 2 here, and the event is fired on id 9 after the logic sequence
            // check below.
            eventMes.subCmd = 2;
            DrariTia.SC_SUBS_SEND_BET otherPlayerSendBet = sendBet as DrariTia.SC_SUBS_SEND_BET;
            eventMes.sendBet = otherPlayerSendBet;
            CheckLogicSeq(sendBet.logicSeq);

    //发送stage事件和handMessage事件
    Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventMes);
        }
    }

    /// <summary>
    /// connector——》OGLOKSendBetClearEvent 接受清除其他玩家下注
    /// </summary>
    /// <param name="_msg"></param>
    void OGLOKSendBetClearEvent5(NetPacket _msg)
    {
        if (_msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_SEND_BET_CLEAR betClear = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_CLEAR>(gameBody.body.privatedata);
            // Tagged subCmd 4; the decoded clear message is passed on unchanged.
            OglokEvent eventMes = new OglokEvent() { subCmd = 4, betClear = betClear };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventMes);
        }
    }

    /// <summary>
    /// Clears per-session queues and pending values. SessionToken is not touched here, so the
    /// identity exposed above survives a Reset.
    /// </summary>
    public void Reset()
    {
        BroadcastQueue.Clear();

        NewPassword = null;

        roomEnterBody = null;

        pendingGameId = null;
    }

    /// <summary>
    /// 查询存款盒列表
    /// </summary>
    internal void RequestVaultSlotAllInfo()
    {
        // Only the command id is set, with the enum cast to ushort to fit the cmd field.
        var reqMsg = new CS_CMD_LOBBY_QUERY_SOLTINFO()
        {
            cmd = (ushort)CommandId.CMD_LOBBY_QUERY_SOLTINFO,
        };
        var mesaage = JsonUtility.ToJson(reqMsg);
        NetWorkManager.Send(mesaage, false);
    }

    /// <summary>
    /// 发送退出登录成功消息
    /// </summary>
    public void SendLoginOut() {
        var reqMsg = new CS_CMD_LOGIN_OUT() {
            cmd = (ushort)CommandId.CMD_LOGIN_OUT,
        };
        // Same request pattern as the vault query: a command-only object serialized to JSON.
        var mesaage = JsonUtility.ToJson(reqMsg);
        NetWorkManager.Send(mesaage, false);
    }

    void HandQueryRoomListEvent_Obsato(NetPacket _msg)
    {
        // Runs before the null check, so the loading page closes even when no room list message
        // arrives.
        PageManager.bas(PageManager.sn);
        // Logs to the Unity console each time the handler is called, including for a null packet.
        MonoBehaviour.print("HandQueryRoomListEvent_Obsato ok");
        if (_msg != null)
        {
            var gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_QUERY_ROOMLIST queryRoomConfig = JsonUtility.FromJson<OGLOKProto.SC_SUBS_QUERY_ROOMLIST>(gameBody.body.privatedata);
            OglokRoomListEvent eventMes = new OglokRoomListEvent() { roomList = queryRoomConfig };
            // Room list results use their own event id, 31, not the shared id 9.
            Singleton<GlobalEventNotify>.GetInstance().Fire(31, eventMes);
        }
    }

    /// <summary>
    /// connector——》cashcove——》收到roulette的游戏开始消息
    /// </summary>
    /// <param name="_msg"></param>
    private void Event8(NetPacket _msg)
    {
        if (_msg != null)
        {
            var gameBody = _msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_GAME_START gameStart = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_START>(gameBody.body.privatedata);
            RouletteEvent eventMes = new RouletteEvent()
            {
                subCmd = 8,
                gameStart = gameStart
            };
            // Roulette game start shares RouletteEvent with the history detail handler and is told
            // apart by subCmd 8.
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventMes);
        }
    }

    //获取交易历史内容
    private void ParseQueryTransRecordSucc(NetPacket _msg)
    {        
        if (_msg != null)
        {
            // Parsed straight from the packet, like the bank reply, and fired on event 22.
            var body = _msg.Parse<ClientProto.SC_CMD_QUERY_TRANS_ALL>();
            ClientProto.SC_CMD_QUERY_TRANS_ALL logList = body as ClientProto.SC_CMD_QUERY_TRANS_ALL;
            TransAllEvent eventMes = new TransAllEvent();
            eventMes.transAll = logList;
            Singleton<GlobalEventNotify>.GetInstance().Fire(22, eventMes);
        }
    }

    /// <summary>
    /// 查询玩家是否在房间的回复
    /// </summary>
    public ClientProto.SC_CMD_QUICKSEAT_INFO_body SC_CMD_QUICKSEAT_INFO_body
    {
        // Write-only; the reply is stored in quickSeatInfo and read through that field elsewhere
        // in the class.
        set
        {
            // The setter only stores the reply; nothing is fired or validated here.
            quickSeatInfo = value;
        }
    }
}
