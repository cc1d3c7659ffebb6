/*
 * Receives and sends lobby, bank, chat and per-game traffic, all on one Unity singleton. A handler
 * takes a NetPacket, returns at once when it is null, and parses it with Parse<T>. For game
 * traffic, the outer SC_CMD_GAME_MESSAGE holds a JSON string in body.privatedata, which
 * JsonUtility parses a second time into the game's own type. The result is wrapped in an event
 * object tagged with a sub-command number and fired through the GlobalEventNotify singleton under
 * a numeric id; most game events share id 9. Senders fill a CS_ object, set cmd, serialize it with
 * JsonUtility and pass it to NetWorkManager.Send after calling PageManager.bax.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientProto;

/// <summary>
/// Unity客户端消息收发管理器
/// </summary>
public partial class LobbyManager : Singleton<LobbyManager>
{
    public int ServerIndex
    {
        // Read-only view of the logicSeq field. There is no setter, so only code inside this class
        // changes the value.
        get { return logicSeq; }
    }

    /// <summary>
    /// 滚动消息通知
    /// </summary>
    private void HandleRollingBroadcast(NetPacket ba)
    {
        // Called before the null check, so it runs even when no packet is given.
        PageManager.bas(PageManager.sn);
        if (ba == null)
            return;
        ClientProto.SC_CMD_ROLLING_BROADMSG data = ba.Parse<ClientProto.SC_CMD_ROLLING_BROADMSG>();
        if (data != null)
        {
            // Only the msg string is queued; the rest of the reply is dropped. Messages enter
            // BroadcastQueue in arrival order.
            BroadcastQueue.Enqueue(data.body.msg);
        }
    }

    /// <summary>
    /// 玩家是否在线
    /// </summary>
    private void HandleIsOnlineQuery2(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        DaduProto.SC_SUBS_IS_ONLINE body = JsonUtility.FromJson<DaduProto.SC_SUBS_IS_ONLINE>(data.body.privatedata);
        // Builds a fresh message that holds only uniqueId, so every other field goes out at its
        // default. The message is sent back through PageManager.bbb as sub-command 12 of the same
        // gameid, and nothing is fired locally.
        string ack = JsonUtility.ToJson(new DaduProto.SC_SUBS_IS_ONLINE()
        {
            uniqueId = body.uniqueId
        });
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, data.gameid, 12, ack);

    }

    /// <summary>
    /// 转账流水记录
    /// </summary>
    private void HandleQueryTransWinLose(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_QUERY_TRANS_WINLOSE data = ba.Parse<ClientProto.SC_CMD_QUERY_TRANS_WINLOSE>();
        TransAllEvent arg = new TransAllEvent();
        // The whole parsed reply is handed over as transWinLose, and no field is read here.
        // Listeners on event 22 receive the reply exactly as parsed.
        arg.transWinLose = data;
        Singleton<GlobalEventNotify>.GetInstance().Fire(22, arg);
    }

    /// <summary>
    /// 小玛利游戏开始
    /// </summary>
    void HandleCashCoveSmallGameStart(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        // The body is tagged subCmd 2 and fired as event 9, the id most game handlers here use. A
        // listener on 9 therefore receives several event types and must check the type before
        // reading subCmd.
        CashCoveProto.SC_SUBS_GAME_SMALLGAME_START body = JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_SMALLGAME_START>(data.body.privatedata);
        CashCoveEvent arg = new CashCoveEvent
        {
            subCmd = 2,
            smallGameStart = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 修改昵称
    /// </summary>
    public void ChangeNickname(string newName)
    {
        // bax runs before the request is built, so it has already run if serializing or sending
        // fails afterwards.
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_CHANGE_NICKNAME cs = new ClientProto.CS_CMD_CHANGE_NICKNAME();
        cs.cmd = 37;
        // body must exist before nickName can be assigned; otherwise the next line throws a
        // NullReferenceException.
        cs.body = new ClientProto.CS_CMD_CHANGE_NICKNAME_body();
        cs.body.nickName = newName;
        string p = JsonUtility.ToJson(cs);
        NetWorkManager.Send(p, false);
    }

    /// <summary>
    /// 修改密码结果
    /// </summary>
    private void HandleChangePasswordResult(NetPacket ba)
    {
        // bas runs before the null check, as in HandleRollingBroadcast.
        PageManager.bas(PageManager.sn);
        if (ba == null)
            return;
        ClientProto.SC_CMD_CHANGE_PASSWD data = ba.Parse<ClientProto.SC_CMD_CHANGE_PASSWD>();
        // Only on success does the NewPassword field overwrite the value stored under
        // ConstDefine.PASSWORD. On failure the stored value stays as it was.
        if (data.body.result)
        {
            PlayerPrefs.SetString(ConstDefine.PASSWORD, NewPassword);
        }
    }

    public string GetBackReason()
    {
        // Returns mBackReason unchanged. Reading it does not clear it, so repeated calls return
        // the same value until the field is reassigned.
        return mBackReason;
    }

    /// <summary>
    /// Asks a lottery game for its country list (sub-command 11); the reply reaches the page as
    /// LotteryEvent.countryList through HandleLotteryCountryList.
    /// </summary>
    public void sendSubsQueryCountrylist(string gameId, int roomType)
    {
        ClientProto.CS_SUBS_QUERY_COUNTRYLIST request = new ClientProto.CS_SUBS_QUERY_COUNTRYLIST();
        request.roomType = roomType;
        // Only roomType travels in the payload. gameId picks the target game as an argument to
        // PageManager.bbb, next to the sub-command 11.
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameId, 11, JsonUtility.ToJson(request));
    }


    /// <summary>
    /// 多米诺，下注通知
    /// </summary>
    void HandleDominoNoticeBetEvent(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        DominoProto.SC_SUBS_NOTICE_BET body = JsonUtility.FromJson<DominoProto.SC_SUBS_NOTICE_BET>(data.body.privatedata);

        DominoEvent arg = new DominoEvent
        {
            nc = 3,
            nf = body
        };
        // CheckLogicSeq runs after the event object is built but before Fire, so listeners receive
        // the event only after the sequence number has been passed on.
        CheckLogicSeq(body.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 聊天消息
    /// </summary>
    private void HandleChatMessage(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_CHAT data = ba.Parse<ClientProto.SC_CMD_CHAT>();
        if (data != null)
        {
            // The chat goes to exactly one root: the first that exists, checked in the order
            // UIGame4Root, UIGame5Root, UIGame14Root, RootForPointGame. If none exists, the
            // message is dropped.
            if (UIGame4Root.GetInstance() != null)
            {
                UIGame4Root.GetInstance().ReceiveChat(data);
            }
            else if (UIGame5Root.GetInstance() != null)
            {
                UIGame5Root.GetInstance().ReceiveChat(data);
            }
            else if (UIGame14Root.GetInstance() != null)
            {
                UIGame14Root.GetInstance().ReceiveChat(data);
            }
            else if (RootForPointGame.GetInstance() != null)
            {
                RootForPointGame.GetInstance().ReceiveChat(data);
            }
        }
    }

    /// <summary>
    /// 德州，发送手牌
    /// </summary>
    private void HandleTexasHandCard(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        TexaspokerProto.SC_SUBS_SEND_HAND_CARD body = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_SEND_HAND_CARD>(data.body.privatedata);

        // Sets nc to 1 and nd to the parsed body. The body's logicSeq is then checked before the
        // event is fired.
        TexasEvent arg = new TexasEvent
        {
            nc = 1,
            nd = body
        };
        CheckLogicSeq(body.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 骰宝，下注结果确认
    /// </summary>
    private void HandleSicboBetConfirm(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        SICBOProto.SC_SUBS_SEND_BET_CONFIRM body = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_CONFIRM>(data.body.privatedata);

        // No CheckLogicSeq call here, unlike the Texas and Domino handlers. The body goes out as
        // SicboEvent.betConfirm with subCmd 2.
        SicboEvent arg = new SicboEvent
        {
            subCmd = 2,
            betConfirm = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 轮盘，游戏开始
    /// </summary>
    private void HandleRouletteGameStart(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        RouletteProto.SC_SUBS_GAME_START body = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_START>(data.body.privatedata);

        // Only gameStart is set, so a listener must read the member that matches subCmd 8.
        RouletteEvent arg = new RouletteEvent
        {
            subCmd = 8,
            gameStart = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 轮盘，发牌开始
    /// </summary>
    private void HandleRouletteDealing(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        RouletteProto.SC_SUBS_GAME_DEALING body = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_DEALING>(data.body.privatedata);

        // Same pattern with subCmd 10; only dealing is set.
        RouletteEvent arg = new RouletteEvent
        {
            subCmd = 10,
            dealing = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 轮盘，双倍下注
    /// </summary>
    private void HandleRouletteBet2x(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        RouletteProto.SC_SUBS_SEND_BET_2X body = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_2X>(data.body.privatedata);

        // subCmd 6 with sendBet2X as the only member set.
        RouletteEvent arg = new RouletteEvent
        {
            subCmd = 6,
            sendBet2X = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 骰子，下注撤销
    /// </summary>
    private void HandleOglokBetUndo(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        OGLOKProto.SC_SUBS_SEND_BET_UNDO body = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_UNDO>(data.body.privatedata);

        // subCmd 3 with betUndo as the only member set.
        OglokEvent arg = new OglokEvent
        {
            subCmd = 3,
            betUndo = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 轮盘，下注结果确认
    /// </summary>
    private void HandleRouletteBetConfirm2(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        RouletteProto.SC_SUBS_SEND_BET_CONFIRM body = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_CONFIRM>(data.body.privatedata);

        // subCmd 2, the same number the Sicbo bet confirm uses. Only the event type, RouletteEvent
        // versus SicboEvent, separates the two.
        RouletteEvent arg = new RouletteEvent
        {
            subCmd = 2,
            betConfirm = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 五龙，博弈选择开始
    /// </summary>
    private void HandleDragonsGambleSelectStart(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START body = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START>(data.body.privatedata);

        // Uses the generic CommandPacket rather than a game-specific event type: nc is 12 and pi
        // holds the body.
        CommandPacket arg = new CommandPacket
        {
            nc = 12,
            pi = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 玩家下注错误
    /// </summary>
    private void HandleOglokBetError(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        OGLOKProto.SC_SUBS_BET_ERROR body = JsonUtility.FromJson<OGLOKProto.SC_SUBS_BET_ERROR>(data.body.privatedata);

        // subCmd 16 with betError as the only member set; no sequence check.
        OglokEvent arg = new OglokEvent
        {
            subCmd = 16,
            betError = body
        };
      
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 查询房间列表响应_
    /// </summary>
    private void HandleOglokRoomList(NetPacket ba)
    {
        // bas precedes the log line and the null check, so both run even for a null packet. The
        // parsed list goes out alone in OglokRoomListEvent under id 31, not 9.
        PageManager.bas(PageManager.sn);
        print("HandQueryRoomListEvent_Obsato ok");
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        OGLOKProto.SC_SUBS_QUERY_ROOMLIST body = JsonUtility.FromJson<OGLOKProto.SC_SUBS_QUERY_ROOMLIST>(data.body.privatedata);

        OglokRoomListEvent arg = new OglokRoomListEvent
        {
            roomList = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(31, arg);
    }

    /// <summary>
    /// 查询房间列表响应_
    /// </summary>
    private void HandleBirdsRoomList(NetPacket ba)
    {
        // Same steps as the Oglok list handler, but without the log line; fired under id 40.
        PageManager.bas(PageManager.sn);
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST body = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST>(data.body.privatedata);

        BirdsRoomListEvent arg = new BirdsRoomListEvent
        {
            roomList = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(40, arg);
    }

    /// <summary>
    /// 查询房间列表响应_
    /// </summary>
    private void HandleSicboRoomList(NetPacket ba)
    {
        // Same steps again, fired under id 32.
        PageManager.bas(PageManager.sn);
        print("HandQueryRoomListEvent_Obsato ok");
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        SICBOProto.SC_SUBS_QUERY_ROOMLIST body = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_ROOMLIST>(data.body.privatedata);

        SicboRoomListEvent arg = new SicboRoomListEvent
        {
            roomList = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(32, arg);

    }

    /// <summary>
    /// 房间人数
    /// </summary>
    private void HandleRoomPlayerCount2(NetPacket ba)
    {
        if (ba == null)
            return;
        // Parses the lobby reply directly rather than any privatedata, and fires it as event 17.
        ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT data = ba.Parse<ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT>();
        RoomPlayerCountEvent arg = new RoomPlayerCountEvent();
        arg.roomPlayerCount = data;
        Singleton<GlobalEventNotify>.GetInstance().Fire(17, arg);
    }

    /// <summary>
    /// 玩家离开房间
    /// </summary>
    private void HandleLormelixLeave(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        LormelixProto.SC_SUBS_LEAVE body = JsonUtility.FromJson<LormelixProto.SC_SUBS_LEAVE>(data.body.privatedata);

        // subCmd 8 with leave as the only member set; no sequence check.
        LormelixEvent arg = new LormelixEvent
        {
            subCmd = 8,
            leave = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);

    }

    /// <summary>
    /// BandarQ，游戏开始
    /// </summary>
    private void HandleBandarQGameStart(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        BandarQProto.SC_SUBS_GAME_START body = JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_START>(data.body.privatedata);

        BandarQEvent arg = new BandarQEvent
        {
            subCmd = 7,
            gameStart = body
        };
        // Reads logicSeq through arg.gameStart, which is the same object as body, so the check
        // sees the parsed value.
        CheckLogicSeq(arg.gameStart.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 多米诺，游戏开始
    /// </summary>
    private void HandleDominoGameStart(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        // The body is parsed inside the initializer and then read back through arg.ni for the
        // check. If privatedata has no logicSeq key, the value passed is 0.
        DominoEvent arg = new DominoEvent
        {
            nc = 7,
            ni = JsonUtility.FromJson<DominoProto.SC_SUBS_GAME_START>(data.body.privatedata)
        };
        CheckLogicSeq(arg.ni.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// BandarQ，停止下注
    /// </summary>
    private void HandleBandarQStopBet(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        BandarQProto.SC_SUBS_GAME_STOP_BET body = JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_STOP_BET>(data.body.privatedata);

        BandarQEvent arg = new BandarQEvent
        {
            subCmd = 9,
            stopBet = body
        };
        // subCmd 9; the stop-bet body's logicSeq is checked before the event is fired.
        CheckLogicSeq(body.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 续投通知_
    /// </summary>
    private void HandleAduQWillSameGame(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        // Parses into DrariTia.SC_SUBS_WILL_SAME_GAME and fires an AduQEvent with subCmd 3. Its
        // logicSeq is checked first, as in the other sequence-checked handlers.
        DrariTia.SC_SUBS_WILL_SAME_GAME body = JsonUtility.FromJson<DrariTia.SC_SUBS_WILL_SAME_GAME>(data.body.privatedata);

        AduQEvent arg = new AduQEvent
        {
            subCmd = 3,
            willSameGame = body
        };
        CheckLogicSeq(body.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 多米诺，下注通知
    /// </summary>
    private void HandleDominoNoticeBet(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        // Same steps as HandleDominoNoticeBetEvent: nc 3, nf set to the body, sequence check, then
        // Fire on 9.
        DominoProto.SC_SUBS_NOTICE_BET body = JsonUtility.FromJson<DominoProto.SC_SUBS_NOTICE_BET>(data.body.privatedata);

        DominoEvent arg = new DominoEvent
        {
            nc = 3,
            nf = body
        };
        CheckLogicSeq(body.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 多米诺，预选骰子
    /// </summary>
    private void HandleDominoPreselection(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        DominoProto.SC_SUBS_UPDATE_PRESELECTION body = JsonUtility.FromJson<DominoProto.SC_SUBS_UPDATE_PRESELECTION>(data.body.privatedata);
        // The braces after the constructor call form a plain block, not an object initializer. The
        // two assignments inside still run before Fire, setting nc to 10 and nl to the body; there
        // is no sequence check.
        DominoEvent args = new DominoEvent();
        {
            args.nc = 10;
            args.nl = body;
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, args);
    }

    /// <summary>
    /// 推送中奖结果_
    /// </summary>
    private void HandleLotteryNumber(NetPacket ba)
    {
        // bas runs before the null check.
        PageManager.bas(PageManager.sn);
        if (ba == null)
            return;
        ClientProto.SC_WIN_NUMBER_LOTTERY data = ba.Parse<ClientProto.SC_WIN_NUMBER_LOTTERY>();
        if (data != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Fire(43, data);
        }
    }

    /// <summary>
    /// 德州，刷新余额
    /// </summary>
    private void HandlePoker7RefreshBalance(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        // subCmd 15 with refreshBalance as the only member set; no sequence check.
        Poker7Proto.SC_SUBS_REFRESH_BALANCE body = JsonUtility.FromJson<Poker7Proto.SC_SUBS_REFRESH_BALANCE>(data.body.privatedata);

        Poker7Event arg = new Poker7Event
        {
            subCmd = 15,
            refreshBalance = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }


    /// <summary>
    /// 玩家提款（卡取现）
    /// </summary>
    /// <param name="money"></param>
    public void SendBankWithdraw(long money)
    {
        // Logs the amount at error level before sending. Command 64 carries withdrawAmount in
        // body.
        Debug.LogError("SendDoingWithdraw:" + money);
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_DOING_BANK_WITHDRAW cs = new ClientProto.CS_CMD_DOING_BANK_WITHDRAW();
        cs.cmd = 64;
        cs.body = new ClientProto.CS_CMD_DOING_BANK_WITHDRAW_body();
        cs.body.withdrawAmount = money;
        string p = JsonUtility.ToJson(cs);
        NetWorkManager.Send(p, false);
    }

    /// <summary>
    /// 玩家提款（卡取现）
    /// </summary>
    /// <param name="money"></param>
    public void RequestBankWithdraw(long money)
    {
        // Same steps and the same command 64 as SendBankWithdraw, log line included.
        Debug.LogError("SendDoingWithdraw:" + money);
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_DOING_BANK_WITHDRAW cs = new ClientProto.CS_CMD_DOING_BANK_WITHDRAW();
        cs.cmd = 64;
        cs.body = new ClientProto.CS_CMD_DOING_BANK_WITHDRAW_body();
        cs.body.withdrawAmount = money;
        string p = JsonUtility.ToJson(cs);
        NetWorkManager.Send(p, false);
    }

    /// <summary>
    /// info is serialized right away into the JSON string, so changes made to it after this call do
    /// not alter the request already sent under command 62.
    /// </summary>
    public void SendInsertBank(ClientProto.bankInfo info)
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_INSERT_BANK cs = new ClientProto.CS_CMD_INSERT_BANK();
        cs.cmd = 62;
        cs.body = new ClientProto.CS_CMD_INSERT_BANK_body();
        cs.body.bank = info;
        string p = JsonUtility.ToJson(cs);
        NetWorkManager.Send(p, false);
    }

    /// <summary>
    /// 骰子，下注结果清除
    /// </summary>
    private void HandleSicboBetClear2(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        // subCmd 4 with betClear as the only member set.
        SICBOProto.SC_SUBS_SEND_BET_CLEAR body = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_CLEAR>(data.body.privatedata);

        SicboEvent arg = new SicboEvent
        {
            subCmd = 4,
            betClear = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 骰子，游戏结果
    /// </summary>
    private void HandleSicboGameResult2(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        // subCmd 7 with gameResult as the only member set.
        SICBOProto.SC_SUBS_GAME_RESULET body = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_RESULET>(data.body.privatedata);

        SicboEvent arg = new SicboEvent
        {
            subCmd = 7,
            gameResult = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);

    }

    /// <summary>
    /// 玩家存入（卡存入）
    /// </summary>
    /// <param name="money">元</param>
    public void SendBankDeposit(long money, string data)
    {
        // Command 63: money goes to depositAmount and the second argument, named data, goes to
        // body.date.
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_DOING_BANK_DEPOSIT cs = new ClientProto.CS_CMD_DOING_BANK_DEPOSIT();
        cs.cmd = 63;
        cs.body = new ClientProto.CS_CMD_DOING_BANK_DEPOSIT_body();
        cs.body.depositAmount = money;
        cs.body.date = data;
        string p = JsonUtility.ToJson(cs);
        NetWorkManager.Send(p, false);
    }

    /// <summary>
    /// 取款结果
    /// </summary>
    private void HandleBankWithdrawResponse(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_DOING_BANK_WITHDRAW data = ba.Parse<ClientProto.SC_CMD_DOING_BANK_WITHDRAW>();
        // Both bank replies share event 21 and BankDepositEvent. This handler fills only withdraw
        // and the deposit handler below fills only deposit, so a listener must check which member
        // is set.
        BankDepositEvent arg = new BankDepositEvent();
        arg.withdraw = data;
        Singleton<GlobalEventNotify>.GetInstance().Fire(21, arg);
    }

    /// <summary>
    /// 存款结果
    /// </summary>
    private void HandleBankDepositResponse(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_DOING_BANK_DEPOSIT data = ba.Parse<ClientProto.SC_CMD_DOING_BANK_DEPOSIT>();
        // Fills only deposit, the counterpart of the withdraw handler above.
        BankDepositEvent arg = new BankDepositEvent();
        arg.deposit = data;
        Singleton<GlobalEventNotify>.GetInstance().Fire(21, arg);
    }

    /// <summary>
    /// 骰子，续投结果返回
    /// </summary>
    private void HandleOglokSendSameGame(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        OGLOKProto.SC_SUBS_SEND_SAME_GAME body = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_SAME_GAME>(data.body.privatedata);

        // subCmd 5 with sameGame as the only member set.
        OglokEvent arg = new OglokEvent
        {
            subCmd = 5,
            sameGame = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 骰子，发牌开始
    /// </summary>
    private void HandleSicboDealing2(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        SICBOProto.SC_SUBS_GAME_DEALING body = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_DEALING>(data.body.privatedata);

        // subCmd 10 with gameDealing, the same number RouletteEvent uses for its dealing step.
        SicboEvent arg = new SicboEvent
        {
            subCmd = 10,
            gameDealing = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// Unwraps the Sicbo back-to-lobby notice from privatedata and fires it as SicboEvent subCmd 12
    /// under id 9.
    /// </summary>
    private void HandleSicboRoomBackLobby(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        SICBOProto.SC_SUBS_ROOM_BACKLOBBY body = JsonUtility.FromJson<SICBOProto.SC_SUBS_ROOM_BACKLOBBY>(data.body.privatedata);

        SicboEvent arg = new SicboEvent
        {
            subCmd = 12,
            backLobby = body
        };

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// Loads the ChatCommon and ChatEmoj tables through GameRes, then copies each list into
    /// chatCommonItems and chatEmojItems, keyed by mID. A null list leaves its table's existing
    /// entries untouched.
    /// </summary>
    private void LoadChatItems()
    {
        // 聊天内容初始化
        Singleton<GameRes>.GetInstance().Load<FenbeNex.ChatCommon, FenbeNex.ChatCommonItem>("ChatCommon", false, false);
        Singleton<GameRes>.GetInstance().Load<FenbeNex.ChatEmoj, FenbeNex.ChatEmojItem>("ChatEmoj", false, false);

        List<FenbeNex.ChatCommonItem> commonlist = Singleton<GameRes>.GetInstance().GetList<FenbeNex.ChatCommonItem>();

        if (commonlist != null)
        {
            for (int i = 0; i < commonlist.Count; i++)
            {
                // Assigning by index means a repeated mID overwrites the earlier item, so the last
                // row with that id wins.
                chatCommonItems[commonlist[i].mID] = commonlist[i];
            }
        }

        List<FenbeNex.ChatEmojItem> emojList = Singleton<GameRes>.GetInstance().GetList<FenbeNex.ChatEmojItem>();

        if (emojList != null)
        {
            for (int i = 0; i < emojList.Count; i++)
            {
                chatEmojItems[emojList[i].mID] = emojList[i];
            }
        }
    }

    /// <summary>
    /// 小丑扑克，保留手牌
    /// </summary>
    private void HandleJokerHoldCard(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        JokerPokerProto.SC_SUBS_HOLD_CARD body = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(data.body.privatedata);

        // subCmd 2 with holdCard as the only member set.
        JokerPokerEvent arg = new JokerPokerEvent
        {
            subCmd = 2,
            holdCard = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);
    }

    /// <summary>
    /// 小丑扑克，房间游戏记录
    /// </summary>
    private void HandleJokerRoomGameLog(NetPacket ba)
    {
        if (ba == null)
            return;
        ClientProto.SC_CMD_GAME_MESSAGE data = ba.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG body = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG>(data.body.privatedata);

        // subCmd 20 with roomGameLog as the only member set; no sequence check.
        JokerPokerEvent arg = new JokerPokerEvent
        {
            subCmd = 20,
            roomGameLog = body
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, arg);

    }
}
