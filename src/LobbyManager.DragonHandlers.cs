/*
 * Turns server packets into events on GlobalEventNotify, and turns lobby actions into JSON
 * requests sent through NetWorkManager.Send or PageManager.bbb. Most game handlers follow one
 * path: return on a null packet, parse it as SC_CMD_GAME_MESSAGE, deserialize body.privatedata
 * with JsonUtility into that game's proto type, wrap it in an event tagged with a sub-command
 * number, and fire it on channel 9. Some handlers pass the payload's logicSeq to CheckLogicSeq
 * before firing, so that call runs before any listener sees the event. Room lists, details,
 * countdowns, history and bank results use their own channel numbers. RegisterHandlers5 binds
 * handlers to a game number and sub-command id.
 */
using UnityEngine;
using System.Collections.Generic;
using FenbeNex;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager> {
    #region 消息

    /// <summary>
    /// 离开房间事件
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSubsLeave(NetPacket packet)
    {
        if (packet == null)
            return;
        // The outer SC_CMD_GAME_MESSAGE is only an envelope: the game payload is a JSON string in
        // body.privatedata, so it needs a second deserialization into the CashCove leave type.
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<CashCoveProto.SC_SUBS_LEAVE>(response.body.privatedata);
        // subCmd 8 is the same number under which RegisterHandlers5 binds this handler for game
        // "18". Listeners on channel 9 use the event type and subCmd together to tell this leave
        // apart from other events.
        CashCoveEvent use = new CashCoveEvent()
        {
            subCmd = 8,
            leave = info,
        };
        // Channel 9 is the shared channel that every game-level handler in this class fires on.
        // Listeners select by event type, not by channel.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void RequestLogout()
    {
        // Logout is a top-level command (82) with no body. It is sent directly rather than wrapped
        // as a game message.
        var request = new CS_CMD_LOGIN_OUT()
        {
            cmd = 82,
        };
        var package = JsonUtility.ToJson(request);
        NetWorkManager.Send(package, false);
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    /// <param name="packet"></param>
    private void HandleOglokGameStart(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_START>(response.body.privatedata);
        // Oglok game start also uses subCmd 8, the number CashCove uses for leave. Only the event
        // type (OglokEvent versus CashCoveEvent) separates the two on channel 9.
        OglokEvent use = new OglokEvent()
        {
            subCmd = 8,
            gameStart = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 添加金额
    /// </summary>
    /// <param name="gameNo"></param>
    /// <param name="amount"></param>
    public void AddChips(string gameNo, long amount)
    {
        // This is a string comparison, so only the exact text "4" selects the Texas poker payload;
        // "04" or " 4" fall to the Domino branch. For example, AddChips("4", 500) serializes a
        // TexaspokerProto request with addToJetton 500.
        if (gameNo == "4")
        {
            var requset = new TexaspokerProto.CS_SUBS_ADD_CHIPS()
            {
                addToJetton = amount,
            };
            var package = JsonUtility.ToJson(requset);
            // Both branches send sub-command 14 under CMD_GAME_MESSAGE, with gameNo routing it.
            // Only the serialized proto type differs between them.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameNo, 14, package);
        }
        else
        {
            var requset = new DominoProto.CS_SUBS_ADD_CHIPS()
            {
                addToJetton = amount,
            };
            var package = JsonUtility.ToJson(requset);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameNo, 14, package);
        }
    }

    /// <summary>
    /// 添加金额
    /// </summary>
    /// <param name="gameNo"></param>
    /// <param name="amount"></param>
    public void AddJetton(string gameNo,long amount)
    {
        // Builds and sends the same request that AddChips does for the same arguments, including
        // the exact-match test on "4".
        if(gameNo == "4")
        {
            var requset = new TexaspokerProto.CS_SUBS_ADD_CHIPS()
            {
                addToJetton = amount,
            };
            var package = JsonUtility.ToJson(requset);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameNo, 14, package);
        }
        else
        {
            var requset = new DominoProto.CS_SUBS_ADD_CHIPS()
            {
                addToJetton = amount,
            };
            var package = JsonUtility.ToJson(requset);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameNo, 14, package);
        }
    }

    /// <summary>
    /// Calls PageManager.bax with PageManager.sn before building the request, as QueryTransWinLose3
    /// also does. The amount goes into depositAmount and the logSeq argument into body.date, under
    /// command 63.
    /// </summary>
    public void RequestBankDeposit(long n, string logSeq)
    {
        PageManager.bax(PageManager.sn, false);
        CS_CMD_DOING_BANK_DEPOSIT request = new CS_CMD_DOING_BANK_DEPOSIT();
        request.cmd = 63;
        request.body = new CS_CMD_DOING_BANK_DEPOSIT_body();
        request.body.depositAmount = n;
        request.body.date = logSeq;
        string package = JsonUtility.ToJson(request);
        NetWorkManager.Send(package, false);
    }

    //重複登入
    private void HandleKickRelogin(NetPacket stream)
    {
        // Logged at error level on every kick, before the state test, so it also appears when the
        // client is already on the login screen.
        Debug.LogError("HandReloginKick");
        // A kick that arrives while the current state is CStateLogin is ignored entirely. The
        // packet is not parsed and no state change is requested.
        if (StateMachine.GetCurrentStateName() != "CStateLogin")
        {
            SC_CMD_KICK_RELOGIN response = stream.Parse<SC_CMD_KICK_RELOGIN>();
            // A positive numeric reason wins and is looked up as a LocKey. The server string is
            // used only when reason is zero or negative and reasonStr is non-empty; if both are
            // absent, mBackLoginReason keeps its previous value. For example, reason 0 with
            // reasonStr "X" sets it from GameManager.GetLocalizedText("X").
            if (response.reason > 0)
            {
                Singleton<LoginManager>.GetInstance().mBackLoginReason = Singleton<LocManager>.GetInstance().GetText((LocKey)response.reason);
            }
            else if (response.reasonStr != null && response.reasonStr.Length > 0)
            {
                Singleton<LoginManager>.GetInstance().mBackLoginReason = GameManager.GetLocalizedText(response.reasonStr);
            }
            // Runs after whichever reason branch applied, so mBackLoginReason is already set when
            // the change to CStateLogin is requested.
            StateMachine.ChangeState("CStateLogin", false);
        }
    }

    /// <summary>
    /// 停止下注
    /// </summary>
    /// <param name="packet"></param>
    private void HandleAduqStopBet(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_STOP_BET>(response.body.privatedata);
        AduQEvent use = new AduQEvent();
        use.subCmd = 9;
        use.stopBet = info;
        // CheckLogicSeq runs on the payload's logicSeq before Fire, so its effect precedes any
        // listener reacting to the stop-bet event.
        CheckLogicSeq(info.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 推送跑馬燈消息
    /// </summary>
    /// <param name="packet"></param>
    private void HandleLobbyWord7Poker(NetPacket packet)
    {
        if (packet == null)
            return;
        // This push uses its own top-level message type, not the game envelope, and fires only the
        // raw word string on channel 26. Unlike ShowLobbyWordDialog, it forwards empty or null
        // text unchanged.
        var response = packet.Parse<SC_SUBS_LOBBY_WORD_7POKER>();
        var info = response.word;
        Singleton<GlobalEventNotify>.GetInstance().Fire(26, info);
    }

    /// <summary>
    /// Group handlers are keyed by a game number plus a sub-command id. The gameNo local is
    /// reassigned for each block; each call receives the string value current at that moment, so
    /// later reassignments do not move earlier registrations.
    /// </summary>
    private void RegisterHandlers5()
    {
        // This message, and the two lobby commands at the end of the game 17 block, are registered
        // by command id alone, not per game.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, HandleGlobalMessage);

        // Game 17 has the widest set. It is the only game here that registers sub-commands 3 to 6,
        // 12, 13 and 14.
        string gameNo = "17";
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 7, OnDragons5QueryRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 1, HandleDragons5GameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 2, HandleDragons5SmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 3, HandleDragonsJackpotPool);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 4, OnDragons5GameStartJackpot);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 5, OnDragonJackpotTurnoverReceived);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 6, OnDragonSmallGameSelectReceived);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 8, HandleDragons5Leave);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 10, OnDragons5ChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 12, HandleDragons5GambleSelectStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 13, HandleDragons5GambleSelect);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 14, NotifyLeaveGame);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 15, OnDragons5SetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 18, HandleDragons5BalanceRefresh);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 19, OnEventNineteen);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_QUERY_SOLTINFO, HandleSlotInfoQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_DRAGONS5, ShowLobbyWordDialog);

        gameNo = "18";
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 7, HandleCashCoveRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 1, OnCashCoveGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 2, HandleCashCoveSmallGameStart);
        // HandleSubsLeave sets subCmd 8 on its CashCoveEvent, matching this sub-command id.
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 8, HandleSubsLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 10, OnBroadcastBetChanged);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 15, HandleCashCoveSetAutoTimes);
        // Game 18 is the only game here that registers sub-command 17.
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 17, HandleCashCoveRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 18, OnGameSignal);

        gameNo = "19";
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 7, HandleSuperDragonRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 1, OnSuperDragonGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 8, OnSuperDragonLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 10, HandleSuperDragonChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 15, OnSuperDragonSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 18, OnSuperDragonBalanceRefreshed);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 19, HandleSuperDragonHoldReel);

        gameNo = "20";
        // The game 20 room-list, start and auto-times handlers all parse SuperDragonDeluxeProto
        // payloads. The start and auto-times handlers fire subCmd 1 and 15, matching their
        // sub-command ids here.
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 7, HandleSuperDragonRoomList2);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 1, HandleSuperDragonGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 8, OnSuperDragonDeluxeLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 10, HandleSuperDragonDeluxeChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 15, HandleSuperDragonSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 18, OnSuperDragonDeluxeRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 19, HandleSuperDragonDeluxeHoldReel);

        gameNo = "21";
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 7, HandleRoomListQuery2);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 1, HandleBirdsPartyGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 2, OnBirdsPartySmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 8, HandleBirdsPartyLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 10, OnBirdsPartyChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 15, HandleBirdsAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 18, HandBirdsPartyRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 19, HandleBirdsPartyReset);

        // Game 25 registers four sub-commands: 1, 8, 7 and 19.
        gameNo = "25";
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 1, HandleLormelixGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 8, OnLormelixLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 7, HandleLormelixRoomListPush);
        NetWorkManager.RegisterGroupMsgHandler(gameNo, 19, HandleHoldReel);
    }

    /// <summary>
    /// 查询Big2房间列表
    /// </summary>
    /// <param name="packet"></param>
    private void HandleBig2RoomList(NetPacket packet)
    {
        // bas runs before the null check, so it is called even when the packet is null. The
        // room-detail and history handlers use the same order.
        PageManager.bas(PageManager.sn);
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Big2Proto.SC_SUBS_QUERY_ROOMLIST>(response.body.privatedata);
        Big2RoomListEvent use = new Big2RoomListEvent()
        {
            roomList = info,
        };
        // Room lists go on a per-game channel rather than channel 9: 34 here, and 37, 40 and 42 in
        // the other room-list handlers. The event carries no sub-command.
        Singleton<GlobalEventNotify>.GetInstance().Fire(34, use);
    }

    /// <summary>
    /// 校验逻辑序号
    /// </summary>
    /// <param name="seq"></param>
    private void CheckLogicSeq2(int seq)
    {
        // Logs the received sequence next to CurrentRoomType() every time. It logs a second,
        // marked line when seq differs from CurrentRoomType() + 2. For example, with room type 3,
        // seq 5 logs once and seq 7 logs twice.
        Debug.LogError("LogicSeq:" + seq + ":" + CurrentRoomType());
        if (seq != CurrentRoomType() + 2)
        {
            Debug.LogError("===========:" + seq + ":" + CurrentRoomType());
        }
        // Stored unconditionally, so a mismatching seq still overwrites ReservedSeat. The
        // comparison only affects logging.
        ReservedSeat = seq;
    }

    /// <summary>
    /// 查询5POKER房间列表
    /// </summary>
    /// <param name="packet"></param>
    private void HandleJokerRoomList2(NetPacket packet)
    {
        PageManager.bas(PageManager.sn);
        Debug.Log("查询5POKER房间列表");
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOMLIST>(response.body.privatedata);
        JokerRoomListEvent use = new JokerRoomListEvent()
        {
            roomList = info,
        };
        // JokerPoker room lists use channel 42, separate from the Big2, Dragons5 and Super Dragon
        // list channels.
        Singleton<GlobalEventNotify>.GetInstance().Fire(42, use);
    }

    /// <summary>
    /// 广播同局信息
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSicboSameGame(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_SAME_GAME>(response.body.privatedata);
        SicboEvent use = new SicboEvent()
        {
            subCmd = 5,
            sameGame = info,
        };
        // Sicbo same-game info fires as subCmd 5, with no logicSeq check.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 即将返回大厅
    /// </summary>
    /// <param name="packet"></param>
    private void HandleBandarWillLobby(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<BandarQProto.SC_SUBS_WILL_LOBBY>(response.body.privatedata);
        BandarQEvent use = new BandarQEvent();
        use.subCmd = 4;
        use.willLobby = info;
        // Unlike the Sicbo and Roulette handlers, BandarQ runs CheckLogicSeq on the payload before
        // the event fires.
        CheckLogicSeq(info.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 更新奖池列表
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDominoPotList2(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<DominoProto.SC_SUBS_UPDATE_POTLIST>(response.body.privatedata);
        DominoEvent use = new DominoEvent();
        // DominoEvent takes the value 12 in nc and the parsed pot list in nm. CheckLogicSeq then
        // runs on the list's logicSeq before firing.
        use.nc = 12;
        use.nm = info;
        CheckLogicSeq(info.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 查询龙5房间列表
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDragonsRoomList(NetPacket packet)
    {
        PageManager.bas(PageManager.sn);
        print("HandQueryRoomListEvent_Obsato ok");
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_QUERY_ROOMLIST>(response.body.privatedata);
        Dragons5RoomListEvent use = new Dragons5RoomListEvent()
        {
            roomList = info,
        };
        // Dragons5 room lists use channel 37.
        Singleton<GlobalEventNotify>.GetInstance().Fire(37, use);
    }

    /// <summary>
    /// JPK比倍选择结果
    /// </summary>
    /// <param name="packet"></param>
    private void HandleJokerGambleSelect(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAMBLE_SELECT>(response.body.privatedata);
        JokerPokerEvent use = new JokerPokerEvent()
        {
            subCmd = 13,
            gambleSelect = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 比牌结果
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDaduCompCards2(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<DaduProto.SC_SUBS_COMP_CARDS_RES>(response.body.privatedata);
        DaduEvent use = new DaduEvent();
        use.subCmd = 6;
        use.compCardsRes = info;
        // The Dadu compare and dealing handlers (subCmd 6 and 10) check logicSeq, but the status
        // handler (subCmd 8) does not.
        CheckLogicSeq(info.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 龙5开始Jackpot
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDragonsJackpotStart(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START_JACKPOT>(response.body.privatedata);
        // Uses CommandPacket rather than a Dragons5-named event. The jackpot-start payload goes in
        // pe with nc 4; the turnover, bet-change and refresh handlers use pf, ph and nt with nc 5,
        // 10 and 18.
        CommandPacket use = new CommandPacket()
        {
            nc = 4,
            pe = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 龙5Jackpot翻牌
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDragonsJackpotTurnover(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(response.body.privatedata);
        CommandPacket use = new CommandPacket()
        {
            nc = 5,
            pf = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 骰宝下注失败
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSicboBetError(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SICBOProto.SC_SUBS_BET_ERROR>(response.body.privatedata);
        // subCmd 17 separates a bet error from Sicbo's start (8) and same-game (5) events on
        // channel 9.
        SicboEvent use = new SicboEvent()
        {
            subCmd = 17,
            betError = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 显示大厅公告弹窗
    /// </summary>
    /// <param name="packet"></param>
    private void ShowLobbyWordDialog(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_SUBS_LOBBY_WORD_7POKER>();
        // Null or empty text shows no dialog at all.
        if (string.IsNullOrEmpty(response.word))
            return;
        // PageManager.bax with PageManager.zt() returns the GameObject that hosts the box. A null
        // page, or a page without UIMessageBoxPage, skips the notice without any log.
        GameObject page = PageManager.bax(PageManager.zt(), false);
        if (page != null)
        {
            UIMessageBoxPage messageBox = page.GetComponent<UIMessageBoxPage>();
            if (messageBox != null)
            {
                string title = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE);
                // The delegate is created once and cached in NoticeCallback, so every later notice
                // reuses the same OnLobbyReturn delegate.
                if (NoticeCallback == null)
                {
                    NoticeCallback = new OnSelected(OnLobbyReturn);
                }
                // Shows an OK-only box with the localized notice title and the server text as its
                // body. NoticeCallback is passed as the selection callback.
                messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK, title, response.word, NoticeCallback);
            }
        }
    }

    /// <summary>
    /// 停止下注
    /// </summary>
    /// <param name="packet"></param>
    private void HandleOglokStopBet(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_STOP_BET>(response.body.privatedata);
        OglokEvent use = new OglokEvent()
        {
            subCmd = 9,
            stopBet = info,
        };
        // Oglok stop-bet uses subCmd 9, the same number AduQ uses, but fires without a logicSeq
        // check.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 开奖球列表查询结果
    /// </summary>
    /// <param name="packet"></param>
    private void HandleOglokBallList(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<OGLOKProto.SC_SUBS_QUERY_BALL_LIST>(response.body.privatedata);
        OglokEvent use = new OglokEvent()
        {
            subCmd = 13,
            ballList = info,
        };
        // Ball-list query results use subCmd 13 on channel 9, like the other Oglok events.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 龙5修改下注
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDragonsChangeBet(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET>(response.body.privatedata);
        CommandPacket use = new CommandPacket()
        {
            nc = 10,
            ph = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Reset runs before RegisterHandlers, so whatever it resets is done before any packet
        // handler is bound. LoadChatItems runs last.
        Reset();
        RegisterHandlers();
        LoadChatItems();
    }

    /// <summary>
    /// 骰宝开始游戏
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSicboGameStart(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_START>(response.body.privatedata);
        SicboEvent use = new SicboEvent()
        {
            subCmd = 8,
            gameStart = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// Accepts a packet and does nothing with it. Any message bound to it produces no event.
    /// </summary>
    private void IgnoreMessageA(NetPacket packet)
    {
        
    }

    /// <summary>
    /// 龙5刷新余额
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDragonsRefreshBalance(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_REFRESH_BALANCE>(response.body.privatedata);
        CommandPacket use = new CommandPacket()
        {
            nc = 18,
            nt = info,
        };
        // nc 18 with the refresh payload in nt. The envelope-then-privatedata parse is the same as
        // in the other Dragons5 handlers.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 正在开牌
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDaduGameDealing(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_DEALING>(response.body.privatedata);
        DaduEvent use = new DaduEvent();
        use.subCmd = 10;
        use.gameDealing = info;
        CheckLogicSeq(info.logicSeq);
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 房间倒计时
    /// </summary>
    /// <param name="packet"></param>
    private void HandleRoomCountdown2(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_ROOM_COUNTDOWN>();
        // Uses the top-level SC_CMD_ROOM_COUNTDOWN type rather than the game envelope. A null
        // parse result fires nothing.
        if (response != null)
        {
            bool isCancel = response.body.isCancel;
            int time = response.body.time;
            CountdownEvent use = new CountdownEvent();
            use.isCancel = isCancel;
            use.time = time;
            use.logicSeq = response.body.logicSeq;
            // Channel 10 carries countdowns, including cancellations flagged by isCancel, with the
            // body's logicSeq copied onto the event.
            Singleton<GlobalEventNotify>.GetInstance().Fire(10, use);
        }
    }

    /// <summary>
    /// 查询大厅老虎机信息
    /// </summary>
    internal void RequestLobbySlotInfo()
    {
        // Command 301 with no body, sent directly like the logout request.
        CS_CMD_LOBBY_QUERY_SOLTINFO request = new CS_CMD_LOBBY_QUERY_SOLTINFO()
        {
            cmd = 301,
        };
        string package = JsonUtility.ToJson(request);
        NetWorkManager.Send(package, false);
    }

    /// <summary>
    /// 开始
    /// </summary>
    /// <param name="packet"></param>
    private void HandleDaduGameStatus(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_STATUS>(response.body.privatedata);
        DaduEvent use = new DaduEvent();
        use.subCmd = 8;
        use.gameStatus = info;
        // Fires as subCmd 8 with no CheckLogicSeq call, unlike the dealing and compare-cards Dadu
        // handlers.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 返回大厅
    /// </summary>
    /// <param name="packet"></param>
    private void HandleRouletteBackLobby(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<RouletteProto.SC_SUBS_ROOM_BACKLOBBY>(response.body.privatedata);
        RouletteEvent use = new RouletteEvent()
        {
            subCmd = 12,
            backLobby = info,
        };
        // Roulette back-to-lobby uses subCmd 12. Roulette events here never call CheckLogicSeq.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 查询国家列表结果
    /// </summary>
    /// <param name="packet"></param>
    private void HandleLotteryCountryList2(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<LotteryProto.SC_SUBS_QUERY_COUNTRYLIST>(response.body.privatedata);
        LotteryEvent use = new LotteryEvent()
        {
            subCmd = 11,
            countryList = info,
        };
        // The country-list result is subCmd 11 on channel 9.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 查询银行名称长度返回
    /// </summary>
    /// <param name="packet"></param>
    private void HandleBankNameLength(NetPacket packet)
    {
        if (packet == null)
            return;
        // This is a top-level message, so there is no privatedata step. The whole parsed response
        // becomes the payload on channel 20.
        var response = packet.Parse<SC_CMD_QUERY_BANK_NAME_LENGTH>();
        BankNameLengthEvent use = new BankNameLengthEvent()
        {
            bankNameLength = response
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(20, use);
    }

    /// <summary>
    /// 获取聊天配置
    /// </summary>
    /// <param name="ThirdGame"></param>
    public List<ChatCommonItem> GetChatItemsByGame(string ThirdGame)
    {
        List<ChatCommonItem> list = new List<ChatCommonItem>();
        // int.Parse throws on null or non-numeric text, so ThirdGame must be a plain integer
        // string such as "17". That value then matches items whose mGameID is 17.
        int gameKind = int.Parse(ThirdGame);
        // Walks every entry of chatCommonItems. With no match, the result is an empty list, not
        // null, and its order follows the collection's enumeration.
        foreach (var item in chatCommonItems)
        {
            if (item.Value.mGameID == gameKind)
            {
                list.Add(item.Value);
            }
        }
        return list;
    }

    /// <summary>
    /// 查询记录结果
    /// </summary>
    /// <param name="packet"></param>
    private void HandleGameHistory3(NetPacket packet)
    {
        // As in HandleBig2RoomList, bas runs even when the packet is null.
        PageManager.bas(PageManager.sn);
        if (packet == null)
            return;
        var body = packet.Parse<SC_CMD_QUERY_GAMEHISTORY>();
        if (body != null)
        {
            GameHistoryEvent use = new GameHistoryEvent();
            use.gameHistory = new List<string>();
            use.gameHistory.Clear();
            // Copies each hisList entry in order into a new list, so listeners on channel 11
            // receive a list separate from the packet's array.
            for (int i = 0; i < body.body.hisList.Length; i++)
            {
                use.gameHistory.Add(body.body.hisList[i]);
            }

            Singleton<GlobalEventNotify>.GetInstance().Fire(11, use);
        }
    }

    /// <summary>
    /// 查询超级龙房间列表
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSuperDragonRoomList2(NetPacket packet)
    {
        PageManager.bas(PageManager.sn);
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST>(response.body.privatedata);
        RoomListEventArgs use = new RoomListEventArgs()
        {
            roomList = info,
        };
        // Super Dragon Deluxe room lists use channel 40, with RoomListEventArgs as the wrapper.
        Singleton<GlobalEventNotify>.GetInstance().Fire(40, use);
    }

    /// <summary>
    /// Reads the logicSeq field, which SetLogicSeq writes.
    /// </summary>
    public int GetLogicSeq()
    {
        return logicSeq;
    }

    /// <summary>
    /// 接收发牌
    /// </summary>
    /// <param name="stream"></param>
    private void HandleAduqHandCard(NetPacket stream)
    {
        if (stream == null)
            return;
        SC_CMD_GAME_MESSAGE response = stream.Parse<SC_CMD_GAME_MESSAGE>();
        var res = JsonUtility.FromJson<DrariTia.SC_SUBS_SEND_HAND_CARD>(response.body.privatedata);

        AduQEvent use = new AduQEvent();
        use.subCmd = 1;
        use.sendHandCard = res;
        // CheckLogicSeq runs on the hand-card payload before the event fires.
        CheckLogicSeq(res.logicSeq);

        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 下注广播
    /// </summary>
    /// <param name="packet"></param>
    private void HandleRouletteSendBet(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET>(response.body.privatedata);
        RouletteEvent use = new RouletteEvent()
        {
            subCmd = 1,
            sendBet = info,
        };
        // Roulette bet broadcasts are subCmd 1; same-game info from the same game is subCmd 5.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 聊天广播
    /// </summary>
    /// <param name="packet"></param>
    private void HandleChat(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_CHAT>();
        if (response == null)
            return;
        // Only the first live root, in the order Game4, Game5, Game14, point game, receives the
        // chat. If none exists, the message is dropped.
        if (UIGame4Root.GetInstance() != null)
        {
            UIGame4Root.GetInstance().ReceiveChat(response);
        }
        else if (UIGame5Root.GetInstance() != null)
        {
            UIGame5Root.GetInstance().ReceiveChat(response);
        }
        else if (UIGame14Root.GetInstance() != null)
        {
            UIGame14Root.GetInstance().ReceiveChat(response);
        }
        else if(RootForPointGame.GetInstance() != null)
        {
            RootForPointGame.GetInstance().ReceiveChat(response);
        }
    }

    /// <summary>
    /// 广播同局信息
    /// </summary>
    /// <param name="packet"></param>
    private void HandleRouletteSameGame(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_SAME_GAME>(response.body.privatedata);
        RouletteEvent use = new RouletteEvent()
        {
            subCmd = 5,
            sameGame = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 超级龙自动次数
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSuperDragonSetAutoTimes(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES>(response.body.privatedata);
        SuperDragonDeluxeEvent use = new SuperDragonDeluxeEvent()
        {
            subCmd = 15,
            setAutoTimes = info,
        };
        // Fires as subCmd 15 with a SuperDragonDeluxeProto auto-times payload. RegisterHandlers5
        // binds this method to game 20, sub-command 15.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 超级龙自动次数更新
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSuperDragonAutoTimesUpdate(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES>(response.body.privatedata);
        SuperDragonDeluxeEvent use = new SuperDragonDeluxeEvent()
        {
            subCmd = 15,
            setAutoTimes = info,
        };
        // Builds the same subCmd 15 event from the same payload type as
        // HandleSuperDragonSetAutoTimes.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// Overwrites logicSeq with no range or order check.
    /// </summary>
    public void SetLogicSeq(int value)
    {
        logicSeq = value;
    }

    /// <summary>
    /// 存款结果返回
    /// </summary>
    /// <param name="packet"></param>
    private void HandleBankDeposit2(NetPacket packet)
    {
        if (packet == null)
            return;
        var info = packet.Parse<SC_CMD_DOING_BANK_DEPOSIT>();
        // Wraps the parsed deposit response in a BankDepositEvent and fires it on channel 21.
        Singleton<GlobalEventNotify>.GetInstance().Fire(21, new BankDepositEvent() { deposit = info});
    }

    /// <summary>
    /// 查询转入转出结果
    /// </summary>
    /// <param name="n"></param>
    /// <param name="day"></param>
    /// <param name="selectCashType"></param>
    public void QueryTransWinLose3(int n, string day, int selectCashType)
    {
        // Makes the same bax call as RequestBankDeposit before sending command 89. day goes into
        // queryDate and selectCashType into hal.
        PageManager.bax(PageManager.sn, false);
        CS_CMD_QUERY_TRANS_WINLOSE request = new CS_CMD_QUERY_TRANS_WINLOSE();
        request.cmd = 89;
        request.body = new CS_CMD_QUERY_TRANS_WINLOSE_body();
        request.body.queryDate = day;
        request.body.hal = selectCashType;
        string package = JsonUtility.ToJson(request);
        NetWorkManager.Send(package, false);
    }

    /// <summary>
    /// 超级龙开始游戏
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSuperDragonGameStart(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_GAME_START>(response.body.privatedata);
        SuperDragonDeluxeEvent use = new SuperDragonDeluxeEvent()
        {
            subCmd = 1,
            gameStart = info,
        };
        // subCmd 1 with a SuperDragonDeluxeProto start payload. RegisterHandlers5 binds this
        // method to game 20, sub-command 1.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// Like IgnoreMessageA, this accepts a packet and produces no event.
    /// </summary>
    private void IgnoreMessageB(NetPacket packet)
    {

    }

    /// <summary>
    /// 超级龙保留转轴
    /// </summary>
    /// <param name="packet"></param>
    private void HandleSuperDragonHoldReel2(NetPacket packet)
    {
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_HOLD_REEL>(response.body.privatedata);
        SuperDragonDeluxeEvent use = new SuperDragonDeluxeEvent()
        {
            subCmd = 19,
            holdReel = info,
        };
        // subCmd 19 is the same number registered as a sub-command for games 17, 19, 20, 21 and
        // 25.
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, use);
    }

    /// <summary>
    /// 查询Big2房间详情
    /// </summary>
    /// <param name="packet"></param>
    private void HandleBig2RoomDetail(NetPacket packet)
    {
        // bas again precedes the null check. Detail results use channel 33, one below the Big2
        // room-list channel 34.
        PageManager.bas(PageManager.sn);
        if (packet == null)
            return;
        var response = packet.Parse<SC_CMD_GAME_MESSAGE>();
        var info = JsonUtility.FromJson<Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL>(response.body.privatedata);
        Big2RoomDetailEvent use = new Big2RoomDetailEvent()
        {
            roomDetail = info,
        };
        Singleton<GlobalEventNotify>.GetInstance().Fire(33, use);
    }
    #endregion
}
