/*
 * Turns server packets into client-side events, and builds a few lobby requests. Most handlers
 * follow one path: parse the packet as SC_CMD_GAME_MESSAGE, read the game-specific JSON in
 * body.privatedata with JsonUtility, wrap it in that game's event object tagged with a sub
 * command, and fire it through the GlobalEventNotify singleton. Many handlers first pass the
 * payload's logicSeq to CheckLogicSeq. RegisterMessageHandlers binds handlers to NetWorkManager by
 * game id and sub command, so it has to run before those packets can be dispatched. Outgoing
 * requests serialize a command object to JSON and hand it to NetWorkManager.Send or
 * PageManager.bbb.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager>
{

    public const float CHECK_BALANCE_CD = 11;
    public const float QUERY_JACKPOT_AND_PLAYERCOUNT_CD = 10f;

    private string NewPassword;

    /// <summary>
    /// Read from outside through CurrentChair2; as an int field it holds 0 until it is assigned.
    /// </summary>
    private int CurrentChair;

    /// <summary>
    /// Starts null, so null means no quick-seat reply is stored yet.
    /// </summary>
    private ClientProto.SC_CMD_QUICKSEAT_INFO_body quickSeatInfo = null;

    /// <summary>
    /// The game whose quick-seat info was last asked for, so a page can tell whether the stored
    /// info belongs to its game.
    /// </summary>
    private string quickSeatReqGameId = string.Empty;

    private ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody;

    private int currentRoomType;

    private string pendingGameId;

    /// <summary>
    /// The stored logic sequence; SetTier writes it directly.
    /// </summary>
    private int logicSeq;

    private int bcj;

    private string bcg;

    /// <summary>
    /// The point game's seat cap for the current room; below zero until the game computes it.
    /// </summary>
    public int mMaxTableChairNum = -1;

    /// <summary>
    /// The point game's quick-play room order for the next auto sit-down; -1 when none is chosen.
    /// </summary>
    public int autoMach = -1;

    /// <summary>
    /// Game 5's reconnect count, set to -1 when its room is rebuilt from the cached room info.
    /// </summary>
    private int reconnectCount = -1;

    /// <summary>
    /// Static, so both callbacks are shared by every LobbyManager instance rather than held per
    /// instance.
    /// </summary>
    private static OnSelected lobbyLookupPrimary;
    private static OnSelected NoticeCallback;

    /// <summary>
    /// Calls PageManager.bas with PageManager.sn before the null check, so that call happens even
    /// when no packet arrives. Only a non-null packet fires event 40.
    /// </summary>
    private void OnSuperDragonDeluxeRoomList(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            // The room list is a second JSON layer inside privatedata, so it is deserialized
            // separately from the outer packet.
            SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST sqRlist = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST>(msg.body.privatedata);
            var obj = new RoomListEventArgs { roomList = sqRlist };
            Singleton<GlobalEventNotify>.GetInstance().Fire(40, obj);
        }
    }
    /// <summary>
    /// Same shape as OnSuperDragonDeluxeRoomList, but with the Poker7 room list type and event 24.
    /// </summary>
    private void OnPoker7RoomList2(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE mgs = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_QUERY_ROOMLIST sl = JsonUtility.FromJson<Poker7Proto.SC_SUBS_QUERY_ROOMLIST>(mgs.body.privatedata);
            var obj = new Poker7RoomListEvent { roomList = sl };
            Singleton<GlobalEventNotify>.GetInstance().Fire(24, obj);
        }
    }
    /// <summary>
    /// Sakong hand cards fire as SakongEvent sub command 1, after the payload's logicSeq goes
    /// through CheckLogicSeq.
    /// </summary>
    private void OnSakongSendHandCard(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<SAKONGProto.SC_SUBS_SEND_HAND_CARD>(msg.body.privatedata);
            var obj = new SakongEvent() { subCmd = 1, sendHandCard = jsonObj };
            // The sequence check comes before Fire, so listeners only run after CheckLogicSeq has
            // seen this packet's logicSeq.
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// The transaction list is taken straight from the parsed packet, with no inner JSON step, and
    /// fired as event 22.
    /// </summary>
    private void OnQueryTransAll(NetPacket p)
    {
        if (p != null)
        {
            ClientProto.SC_CMD_QUERY_TRANS_ALL body = p.Parse<ClientProto.SC_CMD_QUERY_TRANS_ALL>();
            var obj = new TransAllEvent { transAll = body };
            Singleton<GlobalEventNotify>.GetInstance().Fire(22, obj);
        }
    }

    /// <summary>
    /// Picks the history-detail type by game id. Unlike the per-game handlers, it reads the JSON
    /// from body.subMsg.
    /// </summary>
    private void OnSinglgGameGlobalMsg(NetPacket p)
    {
        if (p != null)
        {
            ClientProto.SC_CMD_SINGLG_GAME_GLOBAL_MSG msg = p.Parse<ClientProto.SC_CMD_SINGLG_GAME_GLOBAL_MSG>();
            // The ids are compared as exact strings. Any id not listed here, including a null one,
            // falls through and fires nothing.
            if (msg.body.gameId == "17")
            {
                Dragons5Proto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL clsData = JsonUtility.FromJson<Dragons5Proto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(msg.body.subMsg);
                // Game 17 uses CommandPacket with nc 17 and the pl field. The other games use
                // their own event class with subCmd 19 (CashCove) or 17.
                var obj = new CommandPacket() { nc = 17, pl = clsData };
                Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
            }
            else if (msg.body.gameId == "18")
            {
                CashCoveProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL clsData = JsonUtility.FromJson<CashCoveProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL>(msg.body.subMsg);
                var obj = new CashCoveEvent() { subCmd = 19, historyDetail = clsData };
                Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
            }
            else if (msg.body.gameId == "19")
            {
                SuperDragonProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL clsData = JsonUtility.FromJson<SuperDragonProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(msg.body.subMsg);
                var obj = new SuperDragonEvent() { subCmd = 17, historyDetail = clsData };
                Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
            }
            else if (msg.body.gameId == "20")
            {
                SuperDragonDeluxeProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL clsData = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(msg.body.subMsg);
                var obj = new SuperDragonDeluxeEvent() { subCmd = 17, historyDetail = clsData };
                Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
            }
            else if (msg.body.gameId == "21")
            {
                BirdsPartyProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL clsData = JsonUtility.FromJson<BirdsPartyProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(msg.body.subMsg);
                var obj = new BirdsPartyEvent() { subCmd = 17, historyDetail = clsData };
                Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
            }
            else if (msg.body.gameId == "25")
            {
                LormelixProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL clsData = JsonUtility.FromJson<LormelixProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(msg.body.subMsg);
                var obj = new LormelixEvent() { subCmd = 17,  historyDetail = clsData };
                Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
            }
            else if (msg.body.gameId == "30")
            {
                // Game 30 hands the whole packet to HandleHistoryMessage instead of parsing it
                // here.
                HandleHistoryMessage(p);
            }
        }
    }

    /// <summary>
    /// [发送]下注指令解析
    /// </summary>
    private void OnOglokSendBet(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_SEND_BET ossb = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET>(msg.body.privatedata);
            var obj = new OglokEvent { subCmd = 1, sendBet = ossb };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// JokerPoker gamble-select start, fired as sub command 12.
    /// </summary>
    private void OnJokerPokerGambleSelectStart(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START>(msg.body.privatedata);
            var obj = new JokerPokerEvent() { subCmd = 12, gambleSelectStart = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// [通知]抽奖详情
    /// </summary>
    private void ShowLotteryDetail(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            // Parsed directly as the lottery detail type rather than through SC_CMD_GAME_MESSAGE.
            var msg = p.Parse<ClientProto.SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL>();
            if (msg != null)
            {
                // The page object comes from PageManager.baw. If it is null, or has no
                // UILotteryDetailsPage, the reply is dropped without any event.
                var go = PageManager.baw(PageManager.wb, mr.xm);
                if (go != null)
                {
                    var item = go.GetComponent<UILotteryDetailsPage>();
                    // Only the first betList entry is shown. An empty list skips the call, so the
                    // page gets nothing.
                    if (item != null && msg.betList.Length > 0)
                    {
                        // Passes false and the isGameFinish flag from the reply along with the
                        // entry.
                        item.RecvTrendsHistory_Lottery(msg.betList[0], false, msg.isGameFinish);
                    }
                }
            }
        }
    }
    /// <summary>
    /// [推送]下注错误
    /// </summary>
    private void OnOglokBetError(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_BET_ERROR ossb = JsonUtility.FromJson<OGLOKProto.SC_SUBS_BET_ERROR>(msg.body.privatedata);
            var obj = new OglokEvent { subCmd = 16, betError = ossb };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// [推送]站起通知
    /// </summary>
    private void OnAduQWillStandup(NetPacket p)
    {
        if (p != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DrariTia.SC_SUBS_WILL_STANDUP>(msg.body.privatedata);
            var obj = new AduQEvent() { subCmd = 5, willStandup = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// [推送]下注结果
    /// </summary>
    private void OnOglokGameResult(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_GAME_RESULET ossb = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_RESULET>(msg.body.privatedata);
            var obj = new OglokEvent { subCmd = 7, gameResult = ossb };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Texas hand cards fire as a TexasEvent with nc 1 and the payload in nd, after the sequence
    /// check.
    /// </summary>
    private void OnTexasSendHandCard(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_SEND_HAND_CARD>(msg.body.privatedata);
            var obj = new TexasEvent() { nc = 1, nd = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// Returns CurrentChair without changing it.
    /// </summary>
    public int CurrentChair2()
    {
        return CurrentChair;
    }

    /// <summary>
    /// Binds handlers by game id and sub command. The local gameId is reassigned before each block,
    /// so each RegisterGroupMsgHandler call keys on the id set just above it. Sub commands are
    /// registered out of numeric order (7 first), which does not matter because each pair is its
    /// own key.
    /// </summary>
    private void RegisterMessageHandlers()
    {
        // This one is bound by command id alone, with no game id.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, HandleGlobalMessage);
        string gameId = "17";
        // Game 17 binds 15 sub commands, the most of any game here.
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, OnDragons5QueryRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleDragons5GameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 2, HandleDragons5SmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 3, HandleDragonsJackpotPool);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 4, OnDragons5GameStartJackpot);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 5, OnDragonJackpotTurnoverReceived);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 6, OnDragonSmallGameSelectReceived);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, HandleDragons5Leave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, OnDragons5ChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 12, HandleDragons5GambleSelectStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 13, HandleDragons5GambleSelect);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 14, NotifyLeaveGame);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, OnDragons5SetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, HandleDragons5BalanceRefresh);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, OnEventNineteen);
        // These two lobby commands sit inside the game 17 block but take no gameId, so moving them
        // does not change their binding.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_QUERY_SOLTINFO, HandleSlotInfoQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_DRAGONS5, ShowLobbyWordDialog);
        // Game 18 binds 8 sub commands. Sub command 18 goes to OnGameSignal, which fires a
        // payload-free CashCoveEvent.
        gameId = "18";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleCashCoveRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, OnCashCoveGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 2, HandleCashCoveSmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, HandleSubsLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, OnBroadcastBetChanged);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandleCashCoveSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 17, HandleCashCoveRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, OnGameSignal);
        // Games 19 and 20 bind the same seven sub commands (7, 1, 8, 10, 15, 18, 19) to different
        // handlers.
        gameId = "19";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleSuperDragonRoomList);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, OnSuperDragonGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, OnSuperDragonLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, HandleSuperDragonChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, OnSuperDragonSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, OnSuperDragonBalanceRefreshed);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleSuperDragonHoldReel);
        gameId = "20";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleSuperDragonRoomList2);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleSuperDragonGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, OnSuperDragonDeluxeLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, HandleSuperDragonDeluxeChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandleSuperDragonSetAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, OnSuperDragonDeluxeRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleSuperDragonDeluxeHoldReel);
        // Game 21 binds 8 sub commands, including small game start (2) and reset (19).
        gameId = "21";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleRoomListQuery2);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleBirdsPartyGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 2, OnBirdsPartySmallGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, HandleBirdsPartyLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 10, OnBirdsPartyChangeBet);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 15, HandleBirdsAutoTimes);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 18, HandBirdsPartyRefreshBalance);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleBirdsPartyReset);
        // Game 25 binds only sub commands 1, 8, 7 and 19.
        gameId = "25";
        NetWorkManager.RegisterGroupMsgHandler(gameId, 1, HandleLormelixGameStart);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 8, OnLormelixLeave);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 7, HandleLormelixRoomListPush);
        NetWorkManager.RegisterGroupMsgHandler(gameId, 19, HandleHoldReel);
    }

    /// <summary>
    /// Calls PageManager.bas first. On a null packet it skips the sit-down step but still fires
    /// event 8 with no payload.
    /// </summary>
    private void OnRoomSitDown2(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            ClientProto.SC_CMD_ROOM_SITDOWN msg = p.Parse<ClientProto.SC_CMD_ROOM_SITDOWN>();
            // On success the server's chair goes to NotifySitDown. On failure -1 and a null body
            // are passed instead, so -1 stands for a failed sit-down.
            if (msg.body.result)
            {
                int chair = msg.body.chair;
                CheckLogicSeq(msg.body.logicSeq);
                NotifySitDown(chair, msg.body);
            }
            else
            {
                NotifySitDown(-1, null);
            }
        }
        // Fired after either branch, and for a null packet as well.
        Singleton<GlobalEventNotify>.GetInstance().Fire(8, null);
    }

    /// <summary>
    /// Dadu game start, fired as DaduEvent sub command 7. The sequence is read back through
    /// obj.gameStart, which is the same object as jsonObj.
    /// </summary>
    private void OnDaduGameStart2(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_START>(msg.body.privatedata);
            var obj = new DaduEvent() { subCmd = 7, gameStart = jsonObj };
            CheckLogicSeq(obj.gameStart.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// [发送]开牌请求玩法指令解析
    /// </summary>
    private void OnPoker7CallIn(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<Poker7Proto.SC_SUBS_CALL_IN>(msg.body.privatedata);
            var obj = new Poker7Event() { subCmd = 1, callIn = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// Domino preselection update, fired with nc 10 and the payload in nl. There is no sequence
    /// check.
    /// </summary>
    private void OnDominoUpdatePreselection(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DominoProto.SC_SUBS_UPDATE_PRESELECTION>(msg.body.privatedata);
            var obj = new DominoEvent() { nc = 10 , nl = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// The jackpot query carries only cmd 38 and no body fields. Unlike RequestTransAll, it does
    /// not call PageManager.bax before sending.
    /// </summary>
    public void QueryJackpot()
    {
        ClientProto.CS_CMD_QUERY_JACKPOT body = new ClientProto.CS_CMD_QUERY_JACKPOT();
        body.cmd = 38;
        string msg = JsonUtility.ToJson(body);
        NetWorkManager.Send(msg, false);
    }
    /// <summary>
    /// Domino last card, fired with nc 16 and the payload in no. The print runs on each non-null
    /// packet.
    /// </summary>
    private void OnDominoShowLastCard(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DominoProto.SC_SUBS_SHOW_LAST_CARD>(msg.body.privatedata);
            print("--------get from message last card------------");
            var obj = new DominoEvent() { nc = 16, no = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Fires CommandPacket with nc 13 and the payload in pj. Game 17's registered handler for sub
    /// command 13 is HandleDragons5GambleSelect.
    /// </summary>
    private void OnDragons5GambleSelect(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAMBLE_SELECT>(msg.body.privatedata);
            var obj = new CommandPacket() { nc = 13, pj = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Bound to game 17 sub command 4. It wraps the jackpot start in CommandPacket with nc 4 and
    /// the payload in pe.
    /// </summary>
    private void OnDragons5GameStartJackpot(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_GAME_START_JACKPOT obj = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START_JACKPOT>(msg.body.privatedata);
            var objBroast = new CommandPacket { nc = 4, pe = obj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, objBroast);
        }
    }

    //查询大厅游戏游戏的的最近twinner
    public void QueryJackpotWinList(string gameId)
    {
        // Sends cmd 53, with the caller's game id string copied unchanged into body.gameid.
        ClientProto.CS_CMD_QUERY_JACKPOT_WINLIST body = new ClientProto.CS_CMD_QUERY_JACKPOT_WINLIST();
        body.cmd = 53;
        body.body = new ClientProto.CS_CMD_QUERY_JACKPOT_WINLIST_body();
        body.body.gameid = gameId;
        string msg = JsonUtility.ToJson(body);
        NetWorkManager.Send(msg, false);
    }

    /// <summary>
    /// Roulette stop-bet, fired as RouletteEvent sub command 9.
    /// </summary>
    private void OnRouletteStopBet(NetPacket p)
    {
        if (p != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_GAME_STOP_BET obj = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_STOP_BET>(msg.body.privatedata);
            var objBroast = new RouletteEvent { subCmd = 9, stopBet = obj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, objBroast);
        }
    }
    /// <summary>
    /// Calls PageManager.bax with false, then sends cmd 67. queryDate is left unset, so only the
    /// page number in hal is filled.
    /// </summary>
    public void RequestTransAll(int page)
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_TRANS_ALL body = new ClientProto.CS_CMD_QUERY_TRANS_ALL();
        body.cmd = 67;
        body.body = new ClientProto.CS_CMD_QUERY_TRANS_ALL_body();
        // The page number goes into the field named hal; no range check is made, so 0 or a
        // negative value is sent as given.
        body.body.hal = page;
        string msg = JsonUtility.ToJson(body);
        NetWorkManager.Send(msg, false);
    }

    /// <summary>
    /// Asks for one page of the lobby win/lose records of one day (cmd 70). As with RequestTransAll,
    /// the loading page stays up until something closes it.
    /// </summary>
    public void ReqBankTransactionRecord(int cmd, string queryDate, int page)
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_TRANS_ALL body = new ClientProto.CS_CMD_QUERY_TRANS_ALL();
        // The command comes from the caller, so the same request body can serve different queries.
        body.cmd = cmd;
        body.body = new ClientProto.CS_CMD_QUERY_TRANS_ALL_body();
        // queryDate is passed as a string without parsing or checking its format.
        body.body.queryDate = queryDate;
        body.body.hal = page;
        string msg = JsonUtility.ToJson(body);
        NetWorkManager.Send(msg, false);
    }

    /// <summary>
    /// The number-game twin of ReqBankTransactionRecord (cmd 89): one page of one day.
    /// </summary>
    public void ReqGameTransactionRecord(int cmd, string queryDate, int page)
    {
        // The steps match ReqBankTransactionRecord line for line; only the caller's cmd value
        // tells the two requests apart.
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_TRANS_ALL body = new ClientProto.CS_CMD_QUERY_TRANS_ALL();
        body.cmd = cmd;
        body.body = new ClientProto.CS_CMD_QUERY_TRANS_ALL_body();
        body.body.queryDate = queryDate;
        body.body.hal = page;
        string msg = JsonUtility.ToJson(body);
        NetWorkManager.Send(msg, false);
    }
    /// <summary>
    /// The roulette row history is carried in an OglokEvent with sub command 14, so it reaches
    /// listeners that handle OglokEvent.
    /// </summary>
    private void OnRouletteRowHistory2(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_ROW_HISTORY robj = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(msg.body.privatedata);
            var obj = new OglokEvent { subCmd = 14, rowHistory = robj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Calls PageManager.bas, then copies every hisList entry into a new list and fires event 11.
    /// </summary>
    private void OnGameHistory(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (msg != null)
            {
                GameHistoryEvent lh = new GameHistoryEvent();
                lh.gameHistory = new List<string>();
                // The list has just been created, so Clear leaves it empty, as it already was.
                lh.gameHistory.Clear();
                // An empty hisList yields an empty gameHistory, and event 11 still fires.
                for (int i = 0; i < msg.body.hisList.Length; i++)
                {
                    lh.gameHistory.Add(msg.body.hisList[i]);
                }
                Singleton<GlobalEventNotify>.GetInstance().Fire(11, lh);
            }
        }
    }

    /// <summary>
    /// Same steps and same event 11 as OnGameHistory, so listeners cannot tell which handler fired.
    /// </summary>
    private void OnGameHistoryList(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (msg != null)
            {
                GameHistoryEvent lh = new GameHistoryEvent();
                lh.gameHistory = new List<string>();
                lh.gameHistory.Clear();
                for (int i = 0; i < msg.body.hisList.Length; i++)
                {
                    lh.gameHistory.Add(msg.body.hisList[i]);
                }
                Singleton<GlobalEventNotify>.GetInstance().Fire(11, lh);
            }
        }
    }

    /// <summary>
    /// AduQ add-chips, fired as sub command 11 after the sequence check.
    /// </summary>
    private void OnAduQAddChips(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DrariTia.SC_SUBS_ADD_CHIPS>(msg.body.privatedata);
            var obj = new AduQEvent() { subCmd = 11, addChips = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// JokerPoker GM message, fired as sub command 16 without a sequence check.
    /// </summary>
    private void OnJokerPokerGmMessage(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GM_MESSAGE>(msg.body.privatedata);
            var obj = new JokerPokerEvent() { subCmd = 16, gmMessage = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// AduQ will-lobby, fired as sub command 4 after the sequence check.
    /// </summary>
    private void OnAduQWillLobby(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DrariTia.SC_SUBS_WILL_LOBBY>(msg.body.privatedata);
            var obj = new AduQEvent() { subCmd = 4, willLobby = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// The packet is parsed but its content is not passed on; event 16 fires with a null payload.
    /// </summary>
    private void OnJackpotBuyFalse(NetPacket p)
    {
        if (p != null)
        {
            p.Parse<ClientProto.SC_CMD_JACKPOT_BUY_FALSE>();
            Singleton<GlobalEventNotify>.GetInstance().Fire(16, null);
        }
    }
    /// <summary>
    /// Replies to an online query instead of firing an event. It sends back a fresh
    /// SC_SUBS_IS_ONLINE with only uniqueId copied, so every other field keeps its default value.
    /// </summary>
    private void OnIsOnlineQuery(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<SAKONGProto.SC_SUBS_IS_ONLINE>(msg.body.privatedata);
            var subMsg = new SAKONGProto.SC_SUBS_IS_ONLINE();
            subMsg.uniqueId = jsonObj.uniqueId;
            var subMsgString = JsonUtility.ToJson(subMsg);
            // Same argument order as SendBet: command id, game id string, sub command, JSON. Here
            // the game id is the one from the incoming packet.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, msg.gameid, 12, subMsgString);
        }
    }

    /// <summary>
    /// Overwrites logicSeq directly, without going through CheckLogicSeq as the packet handlers do.
    /// </summary>
    public void SetTier(int a)
    {
        logicSeq = a;
    }

    /// <summary>
    /// Fires SuperDragonEvent sub command 10 with the payload in changeBet. Game 19's registered
    /// handler for sub command 10 is HandleSuperDragonChangeBet.
    /// </summary>
    private void OnSuperDragonChangeBet(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_BROAD_CHANGE_BET kssb = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_BROAD_CHANGE_BET>(msg.body.privatedata);
            var obj = new SuperDragonEvent { subCmd = 10, changeBet = kssb };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// 下注
    /// </summary>
    private void OnOglokSendBetBroadcast(NetPacket p)
    {
        // Same steps and event as OnOglokSendBet (OglokEvent sub command 1), so listeners cannot
        // tell the two sources apart.
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_SEND_BET ossb = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET>(msg.body.privatedata);
            var obj = new OglokEvent { subCmd = 1, sendBet = ossb };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// Same steps as OnGameHistory, ending in event 11.
    /// </summary>
    private void OnGameHistoryItems(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (msg != null)
            {
                GameHistoryEvent lh = new GameHistoryEvent();
                lh.gameHistory = new List<string>();
                lh.gameHistory.Clear();
                for (int i = 0; i < msg.body.hisList.Length; i++)
                {
                    lh.gameHistory.Add(msg.body.hisList[i]);
                }
                Singleton<GlobalEventNotify>.GetInstance().Fire(11, lh);
            }
        }
    }


    /// <summary>
    /// Texas game status, fired with nc 8 and the payload in nj. There is no sequence check, unlike
    /// the Texas hand-card handler.
    /// </summary>
    private void OnTexasGameStatus2(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_GAME_STATUS>(msg.body.privatedata);
            var obj = new TexasEvent() { nc = 8, nj = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Same steps as OnGameHistory, ending in event 11.
    /// </summary>
    private void OnGameHistoryRecords(NetPacket p)
    {
        PageManager.bas(PageManager.sn);
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (msg != null)
            {
                GameHistoryEvent lh = new GameHistoryEvent();
                lh.gameHistory = new List<string>();
                lh.gameHistory.Clear();
                for (int i = 0; i < msg.body.hisList.Length; i++)
                {
                    lh.gameHistory.Add(msg.body.hisList[i]);
                }
                Singleton<GlobalEventNotify>.GetInstance().Fire(11, lh);
            }
        }
    }


    /// <summary>
    /// Domino hand cards, fired with nc 1 and the payload in nd after the sequence check.
    /// </summary>
    private void OnDominoSendHandCard(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<DominoProto.SC_SUBS_SEND_HAND_CARD>(msg.body.privatedata);
            var obj = new DominoEvent() { nc = 1, nd = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Poker7 hand cards, fired as sub command 6 after the sequence check.
    /// </summary>
    private void OnPoker7SendHandCard(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SEND_HAND_CARD>(msg.body.privatedata);
            var obj = new Poker7Event() { subCmd = 6, sendHandCard = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Roulette dealing, fired as RouletteEvent sub command 10.
    /// </summary>
    private void OnRouletteDealing(NetPacket p)
    {
        if (p != null)
        {
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_DEALING>(msg.body.privatedata);
            var obj = new RouletteEvent() { subCmd = 10, dealing = jsonObj };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Big2 standup, fired as Big2Event sub command 8 after the sequence check. It logs the same
    /// line as the AduQ standup handler.
    /// </summary>
    private void OnBig2WillStandup(NetPacket p)
    {
        if (p != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            var msg = p.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var jsonObj = JsonUtility.FromJson<Big2Proto.SC_SUBS_WILL_STANDUP>(msg.body.privatedata);
            var obj = new Big2Event() { subCmd = 8, willStandup = jsonObj };
            CheckLogicSeq(jsonObj.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }

    /// <summary>
    /// 请求改变头像
    /// </summary>
    public void ChangeHeadIcon(string s)
    {
        // Calls PageManager.bax with false before sending cmd 35 with the chosen head icon string.
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_CHANGE_HEAD cs = new ClientProto.CS_CMD_CHANGE_HEAD();
        cs.cmd = 35;
        cs.body = new ClientProto.CS_CMD_CHANGE_HEAD_body();
        cs.body.headicon = s;
        string msg = JsonUtility.ToJson(cs);
        NetWorkManager.Send(msg, false);
    }
    /// <summary>
    /// Always sends to game "5" with sub command 4, using Domino's bet type. type is stored as
    /// betType, and betCount is sent as a long.
    /// </summary>
    public void SendBet(int type, long betCount)
    {
        var jsonObj = new DominoProto.CS_SUBS_SEND_BET() { betCount = betCount, betType = type };
        var reqMessage = JsonUtility.ToJson(jsonObj);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "5", 4, reqMessage);
    }

    /// <summary>
    /// Stores the chair number as resultCode and fires event 12. A caller that passes -1 and null,
    /// as OnRoomSitDown2 does for failures, yields resultCode -1 with no body.
    /// </summary>
    private void NotifySitDown2(int chair, ClientProto.SC_CMD_ROOM_SITDOWN_body body)
    {
        SitDownEvent p;
        p = new SitDownEvent();
        p.resultCode = chair;
        p.sitDownBody = body;
        Singleton<GlobalEventNotify>.GetInstance().Fire(12, p);
    }

    /// <summary>
    /// Bound to game 18 sub command 18. It fires a CashCoveEvent carrying only subCmd 18, so
    /// listeners get a signal with no payload.
    /// </summary>
    private void OnGameSignal(NetPacket p)
    {
        if (p != null)
        {
            var obj = new CashCoveEvent() { subCmd = 18 };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
}
