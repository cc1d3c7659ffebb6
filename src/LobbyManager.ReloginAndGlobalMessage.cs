/*
 * Turns server packets into client events and state changes for the lobby, and builds a few
 * outgoing lobby requests. Most handlers follow one path: parse the NetPacket into a ClientProto
 * envelope, decode the game-specific JSON in body.privatedata (or body.subMsg for the single-game
 * global message) with JsonUtility, wrap it in a game event with a subCmd, and pass it to
 * GlobalEventNotify. Game handlers share event 9 and are told apart by event type and subCmd. Some
 * handlers first give the logicSeq to CheckLogicSeq, store data in LoginManager, or switch the
 * StateMachine state for relogin and kick replies. Outgoing requests serialize a CS_CMD object
 * with a fixed cmd value and send the JSON through NetWorkManager, while RegisterHandlers2 removes
 * handlers for the same game ids that HandleGlobalMessage dispatches on.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientProto;

/// <summary>
/// 大厅逻辑 处理大厅内信息的拿取交互等
/// </summary>
public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Wraps the parsed deposit reply unchanged in a BankNameLengthEvent and fires event 20. A null
    /// packet does nothing, and listeners reach the raw SC_CMD_QUERY_BANK_DEPOSIT object through
    /// depositData.deposit.
    /// </summary>
    void HandleBankDeposit(NetPacket packData)
    {
        if (packData != null)
        {
            ClientProto.SC_CMD_QUERY_BANK_DEPOSIT recvData = packData.Parse<ClientProto.SC_CMD_QUERY_BANK_DEPOSIT>();
            BankNameLengthEvent depositData = new BankNameLengthEvent();

            depositData.deposit = recvData;
            GlobalEventNotify.GetInstance().Fire(20, depositData);
        }
    }

    
    /// <summary>
    /// Unlike the game handlers, event 26 carries the bare word string rather than an event object,
    /// so listeners must treat the argument as a string.
    /// </summary>
    void HandleLobbyWord(NetPacket packData)
    {
        if (packData != null)
        {
            ClientProto.SC_SUBS_LOBBY_WORD_7POKER recvData = packData.Parse<ClientProto.SC_SUBS_LOBBY_WORD_7POKER>();
            string WordPoker = recvData.word;
            GlobalEventNotify.GetInstance().Fire(26, WordPoker);     
        }
    }

    //relogin manager
    void HandReloginEvent(NetPacket packData)
    {
        // The reconnect wait is cleared before anything else, so it is released even when packData
        // is null or fails to parse and the rest of the method does nothing.
        NetWorkManager.ClearReconnectLoginWait();
        // Inside a game, the PageManager.bas call runs on every relogin reply, before the result
        // is known.
        if (StateMachine.GetCurrentStateName() == "CStateGame")
        {
            PageManager.bas(PageManager.sn);
        }

        Debug.LogError("HandReloginEvent");
        if(packData != null)
        {
            ClientProto.SC_CMD_RECONNECT_LOGIN recvData = packData.Parse<ClientProto.SC_CMD_RECONNECT_LOGIN>();
            if(recvData != null)
            {
                // Result true with isBindServer true leaves the state alone, so a player in
                // CStateGame stays there. Result true with isBindServer false moves a CStateGame
                // player to CStateHome and leaves any other state unchanged.
                if (recvData.body.result == true)
                {
                    if(!recvData.body.isBindServer)
                    {
                        if (StateMachine.GetCurrentStateName() == "CStateGame")
                        {
                            StateMachine.ChangeState("CStateHome", false);
                        }
                    }

                }
                else
                {
                    // login fail  --> login 
                    if (StateMachine.GetCurrentStateName() != "CStateLogin")
                    {
                        // Any failed relogin ends in CStateLogin, and the check keeps the login
                        // state from being entered again when it is already current.
                        StateMachine.ChangeState("CStateLogin", false);
                    }
                }
            }
        }
    }


    /// <summary>
    /// PageManager.bas runs before the null check, so it happens for every reply, including a null
    /// packet. The history strings are copied one by one, in server order, into a new list. An
    /// empty hisList still fires event 11 with an empty list.
    /// </summary>
    void HandleGameHistory(NetPacket packData)
    {
        PageManager.bas(PageManager.sn);
        if (packData != null)
        {
            ClientProto.SC_CMD_QUERY_GAMEHISTORY recvData = packData.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if(recvData!=null)
            {
                GameHistoryEvent roadlist = new GameHistoryEvent();
                roadlist.gameHistory = new List<string>();
                roadlist.gameHistory.Clear();

                for (int i = 0; i < recvData.body.hisList.Length; i++)
                {
                    roadlist.gameHistory.Add(recvData.body.hisList[i]);
                }

                GlobalEventNotify.GetInstance().Fire(11, roadlist);
            }

        }
    }

    /// <summary>
    /// Two-stage decode: the envelope's privatedata string is parsed again as Big2 JSON.
    /// CheckLogicSeq gets the sequence before event 9 fires, so whatever it does happens before
    /// listeners see the game start with subCmd 5.
    /// </summary>
    void HandleBig2GameStart(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_GAME_START data = JsonUtility.FromJson<Big2Proto.SC_SUBS_GAME_START>(gameStart.body.privatedata);

            Big2Event gameEvent = new Big2Event();
            gameEvent.subCmd = 5;
            gameEvent.gameStart = data;
            CheckLogicSeq(gameEvent.gameStart.logicSeq);

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }
    /// <summary>
    ///  查询银行金币数量
    /// </summary>
    //==========Lobby=======================//
    public void QueryBank(int _queryType, bool _inLobby = true, string _tbcode = "")
    {
        // PageManager.bax is called with sn before the request is built and sent.
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_BANK sendMsg = new ClientProto.CS_CMD_QUERY_BANK();
        // Command 58 is also used by QueryBankRecords, which fills the body the same way, so both
        // methods send identical messages for identical arguments.
        sendMsg.cmd = 58;
        sendMsg.body = new ClientProto.CS_CMD_QUERY_BANK_body();
        sendMsg.body.isLobby = _inLobby;
        sendMsg.body.tbcode = _tbcode;
        sendMsg.body.queryType = _queryType;

        // With the defaults, a call of QueryBank(1) serializes queryType 1, isLobby true and an
        // empty tbcode.
        string Query = JsonUtility.ToJson(sendMsg);
        NetWorkManager.Send(Query, false);

    }
    /// <summary>
    /// Copies isCancel, time and logicSeq out of the reply into a CountdownEvent for event 10. A
    /// null parse result fires nothing, and listeners get logicSeq exactly as received.
    /// </summary>
    void HandleRoomCountdown(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_ROOM_COUNTDOWN>();
            if (gameStart != null)
            {
                bool isCancel = gameStart.body.isCancel;
                int time = gameStart.body.time;
                CountdownEvent gameEvent = new CountdownEvent();
                gameEvent.isCancel = isCancel;
                gameEvent.time = time;
                gameEvent.logicSeq = gameStart.body.logicSeq;
                GlobalEventNotify.GetInstance().Fire(10, gameEvent);
            }
        }
    }

    /// <summary>
    /// Stores the caller's queue object itself, not a copy, so a later ClearSession empties the
    /// same queue the caller holds.
    /// </summary>
    public void SetMessageQueue(Queue<string> _queue)
    {
        BroadcastQueue = _queue;
    }

    /// <summary>
    /// The decoded start message goes out as a BirdsPartyEvent with subCmd 1 on event 9. The
    /// sequence check used by the Big2, Sakong and AduQ handlers is not applied here.
    /// </summary>
    private void HandleBirdsPartyGameStart2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BirdsPartyProto.SC_SUBS_GAME_START startMsg = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_START>(gameStart.body.privatedata);
            BirdsPartyEvent gameEvent = new BirdsPartyEvent();
            gameEvent.subCmd = 1;
            gameEvent.gameStart = startMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// The add-chips payload's logicSeq goes through CheckLogicSeq before event 9 fires with subCmd
    /// 11.
    /// </summary>
    private void HandleSakongAddChips(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_ADD_CHIPS add_chip = JsonUtility.FromJson<SAKONGProto.SC_SUBS_ADD_CHIPS>(gameStart.body.privatedata);
            SakongEvent gameEvent = new SakongEvent();

            gameEvent.subCmd = 11;
            gameEvent.addChips = add_chip;
            CheckLogicSeq(add_chip.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// PageManager.bas runs before the null check. The room list decoded from privatedata goes out
    /// on its own event id, 42, in a JokerRoomListEvent, not on the shared game event 9.
    /// </summary>
    void HandleJokerRoomList(NetPacket packData)   //查询5poker房间列表的协议
    {
        PageManager.bas(PageManager.sn);
        Debug.Log("查询5POKER房间列表");
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_QUERY_ROOMLIST roomReplyList = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOMLIST>(gameStart.body.privatedata);
            JokerRoomListEvent _eventdata = new JokerRoomListEvent();
            _eventdata.roomList = roomReplyList;
            GlobalEventNotify.GetInstance().Fire(42, _eventdata);
        }
    }

    /// <summary>
    /// Sends command 57 with only the game id in the body. Unlike the bank queries, no PageManager
    /// call is made first.
    /// </summary>
    public void QuickSeat(string _gameid)  //快速匹配发送的协议
    {
        ClientProto.CS_CMD_QUICKSEAT_INFO sendMsg = new ClientProto.CS_CMD_QUICKSEAT_INFO();

        sendMsg.cmd = 57;
        sendMsg.body = new ClientProto.CS_CMD_QUICKSEAT_INFO_body();
        sendMsg.body.gameid = _gameid;

        string tempCS = JsonUtility.ToJson(sendMsg);
        NetWorkManager.Send(tempCS, false);
    }

    /// <summary>
    /// The roulette history detail is wrapped in an OglokEvent, not a RouletteEvent, with subCmd 15
    /// on event 9. Listeners filtering by event type must therefore look for OglokEvent.
    /// </summary>
    private void HandleRouletteHistory(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_HISTORY_Detail msg = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(gameStart.body.privatedata);
            OglokEvent gameEvent = new OglokEvent();

            gameEvent.subCmd = 15;
            gameEvent.historyDetail = msg;

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Decodes DrariTia dealing data, checks its logicSeq, then fires an AduQEvent with subCmd 10
    /// on event 9.
    /// </summary>
    void HandleAduQDealing(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_GAME_DEALING startMsg = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_DEALING>(gameStart.body.privatedata);

            AduQEvent gameEvent = new AduQEvent();
            gameEvent.subCmd = 10;
            gameEvent.gameDealing = startMsg;
            CheckLogicSeq(startMsg.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Fires the decoded Domino status on event 9 as a DominoEvent, with no sequence check.
    /// </summary>
    private void HandleDominoGameStatus2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DominoProto.SC_SUBS_GAME_STATUS data = JsonUtility.FromJson<DominoProto.SC_SUBS_GAME_STATUS>(gameStart.body.privatedata);

            DominoEvent gameEvent = new DominoEvent();
            gameEvent.nc = 8;
            gameEvent.nj = data;

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    ///清楚队列
    /// </summary>
    public void ClearSession()
    {
        // BroadcastQueue is the object handed to SetMessageQueue, so this also empties the
        // caller's queue. The three fields below are set to null so the next session starts with
        // NewPassword, roomEnterBody and pendingGameId unset.
        BroadcastQueue.Clear();
        NewPassword = null;
        roomEnterBody = null;
        pendingGameId = null;
    }

    public void SetBackReason(string _tag)
    {
        mBackReason = _tag;
    }

    /// <summary>
    /// Overwrites the counter with the value as given. Zero or negative counts are stored
    /// unchanged.
    /// </summary>
    public void SetReconnectCount(int count)
    {
        reconnectCount = count;
    }


    /// <summary>
    /// Sicbo history query result, sent as subCmd 13 on event 9. The Sicbo game start uses subCmd
    /// 8.
    /// </summary>
    private void HandleSicboHistory2 (NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_QUERY_HISTORY startMsg = JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_HISTORY>(gameStart.body.privatedata);

            SicboEvent gameEvent = new SicboEvent();
            gameEvent.subCmd = 13;
            gameEvent.queryHistory = startMsg;

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }
    /// <summary>
    /// PageManager.bas runs first, before the null check. The new head icon is written onto the
    /// object LoginManager returns, then event 3 fires with a null payload, so listeners must read
    /// the icon back from the account info.
    /// </summary>
    private void HandleChangeHead(NetPacket packData)
    {
        PageManager.bas(PageManager.sn);
        if (packData != null)
        {
            var recvData = packData.Parse<ClientProto.SC_CMD_CHANGE_HEAD>();
            ClientProto.AccountBaseInfo accountinfo = LoginManager.GetInstance().GetAccountBaseInfo();
            accountinfo.icon = recvData.body.headicon;
            GlobalEventNotify.GetInstance().Fire(3, null);
        }
    }    

    /// <summary>
    /// Roulette same-game notice, sent as a RouletteEvent with subCmd 5 on event 9.
    /// </summary>
    void HandleRouletteSameGame2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_SAME_GAME sameGameMsg = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_SAME_GAME>(gameStart.body.privatedata);
            RouletteEvent gameEvent = new RouletteEvent();
            gameEvent.subCmd = 5;
            gameEvent.sameGame = sameGameMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }


    /// <summary>
    /// Joker Poker hold-card reply, sent as subCmd 2 on event 9.
    /// </summary>
    void HandleJokerHoldCard2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_HOLD_CARD startMsg = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_HOLD_CARD>(gameStart.body.privatedata);

            JokerPokerEvent gameEvent = new JokerPokerEvent();
            gameEvent.subCmd = 2;
            gameEvent.holdCard = startMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }
    void HandleCheckBalance(NetPacket packData)
    {
        if (packData != null)
        {
            var recvData = packData.Parse<ClientProto.SC_CMD_CHECK_BALANCE>();
            // The balance is stored in LoginManager before event 18 fires with a null payload, so
            // listeners must read the coin total from LoginManager rather than from the event.
            LoginManager.GetInstance().SetAllCoin(recvData.body.balance);
            Debug.LogError("balanceGet:"+recvData.body.balance);

            GlobalEventNotify.GetInstance().Fire(18, null);
        }
    }

    /// <summary>
    /// Same path as HandleJackpotUpdate: the parsed push becomes jackpotMsg on event 4, so
    /// listeners cannot tell which of the two handlers produced it.
    /// </summary>
    void HandleJackpotPush(NetPacket packData)
    {
        if (packData != null)
        {
             var recvData = packData.Parse<ClientProto.SC_CMD_JACKPOT_PUSH>();
            JackpotEventArgs noticeMsg = new JackpotEventArgs();
            noticeMsg.jackpotMsg = recvData;
            GlobalEventNotify.GetInstance().Fire(4, noticeMsg);
        }
    }

    /// <summary>
    /// Sakong game start: logicSeq is checked before the SakongEvent with subCmd 7 fires.
    /// HandleSakongAddChips uses the same event type with subCmd 11.
    /// </summary>
    void HandleSakongGameStart2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_GAME_START startMsg = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_START>(gameStart.body.privatedata);

            SakongEvent gameEvent = new SakongEvent();
            gameEvent.subCmd = 7;
            gameEvent.gameStart = startMsg;

            CheckLogicSeq(startMsg.logicSeq);

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }



    //relogin manager
    void HandReloginKick(NetPacket packData)
    {
        Debug.LogError("HandReloginKick");

        // A kick is ignored while already in CStateLogin, so a repeated kick neither re-enters
        // that state nor overwrites the stored reason.
        if(StateMachine.GetCurrentStateName() != "CStateLogin")
        {
            ClientProto.SC_CMD_KICK_RELOGIN recvData = packData.Parse<ClientProto.SC_CMD_KICK_RELOGIN>();
            // A positive numeric reason wins and is cast to LocKey for LocManager. Only when
            // reason is zero or negative is a non-empty reasonStr localized through GameManager.
            // If both are empty, mBackLoginReason keeps whatever value it held before, for example
            // a reason left by an earlier kick.
            if (recvData.reason > 0)
            {
                LoginManager.GetInstance().mBackLoginReason = LocManager.GetInstance().GetText((LocKey)recvData.reason);
            }
            else if (recvData.reasonStr != null && recvData.reasonStr.Length > 0)
            {
                LoginManager.GetInstance().mBackLoginReason = GameManager.GetLocalizedText(recvData.reasonStr);
            }
            // The switch to the login state happens whether or not a reason was set.
            StateMachine.ChangeState("CStateLogin", false);
        }

    }

    /// <summary>
    /// Poker7 balance refresh, sent as subCmd 15 on event 9.
    /// </summary>
    void HandlePoker7RefreshBalance2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_REFRESH_BALANCE gameMsg = JsonUtility.FromJson<Poker7Proto.SC_SUBS_REFRESH_BALANCE>(gameStart.body.privatedata);
            Poker7Event gameEvent = new Poker7Event();
            gameEvent.subCmd = 15;
            gameEvent.refreshBalance = gameMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Oglok back-to-lobby notice, sent as an OglokEvent with subCmd 12. HandleRouletteHistory also
    /// emits OglokEvent, with subCmd 15.
    /// </summary>
    void HandleOglokBackLobby(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_ROOM_BACKLOBBY backMsg = JsonUtility.FromJson<OGLOKProto.SC_SUBS_ROOM_BACKLOBBY>(gameStart.body.privatedata);
            OglokEvent gameEvent = new OglokEvent();
            gameEvent.subCmd = 12;
            gameEvent.backLobby = backMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Texas preselection update, sent as a TexasEvent on event 9. HandleTexasPreSelection2 uses
    /// the same event type with a different nc value.
    /// </summary>
    void HandleTexasPreselectionUpdate (NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_UPDATE_PRESELECTION gameMsg = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_UPDATE_PRESELECTION>(gameStart.body.privatedata);
            TexasEvent gameEvent = new TexasEvent();
            gameEvent.nc = 10;
            gameEvent.nl = gameMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// AduQ bet broadcast: logicSeq is checked, then subCmd 2 fires. HandleAduQDealing shares the
    /// event type with subCmd 10.
    /// </summary>
    void HandleAduQSendBet(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_SEND_BET startMsg = JsonUtility.FromJson<DrariTia.SC_SUBS_SEND_BET>(gameStart.body.privatedata);

            AduQEvent gameEvent = new AduQEvent();
            gameEvent.subCmd = 2;
            gameEvent.sendBet = startMsg;
            CheckLogicSeq(startMsg.logicSeq);

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Takes the same steps as HandReloginEvent, in the same order. It clears the reconnect wait,
    /// calls PageManager.bas inside a game, then moves to CStateHome or CStateLogin according to
    /// result and isBindServer.
    /// </summary>
    void HandleReloginResult(NetPacket packData)
    {
        NetWorkManager.ClearReconnectLoginWait();
        if (StateMachine.GetCurrentStateName() == "CStateGame")
        {
            PageManager.bas(PageManager.sn);
        }

        Debug.LogError("HandReloginEvent");
        if (packData != null)
        {
            ClientProto.SC_CMD_RECONNECT_LOGIN recvData = packData.Parse<ClientProto.SC_CMD_RECONNECT_LOGIN>();
            if (recvData != null)
            {
                if (recvData.body.result == true)
                {
                    if (!recvData.body.isBindServer)
                    {
                        if (StateMachine.GetCurrentStateName() == "CStateGame")
                        {
                            StateMachine.ChangeState("CStateHome", false);
                        }
                    }

                }
                else
                {
                    // login fail  --> login 
                    if (StateMachine.GetCurrentStateName() != "CStateLogin")
                    {
                        StateMachine.ChangeState("CStateLogin", false);
                    }
                }
            }
        }
    }


    void HandlePurchaseSuccess(NetPacket packData)
    {
        if (packData != null)
        {
            var recvData = packData.Parse<ClientProto.SC_SUBS_ADD_CHIPS>();
            // The new balance is stored before any UI work, so it is kept even when no message box
            // object comes back.
            LoginManager.GetInstance().SetAllCoin(recvData.balance);
            GameObject temp = PageManager.bax(PageManager.zt(), false);
            // Unity's bool conversion of a GameObject is false both for null and for destroyed
            // objects, so the message box is skipped in either case.
            if (temp)
            {
                PageManager.bas(PageManager.sn);
                UIMessageBoxPage mPageScript = temp.GetComponent<UIMessageBoxPage>();
                if (mPageScript != null)
                {
                    // The added amount is formatted with CoinFormat.Grouped, and OnSessionReset is
                    // passed as the box's callback.
                    mPageScript.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                        "Purchase Success",
                        string.Format("Purchase {0} success.", CoinFormat.Grouped(recvData.addMoney)),
                        OnSessionReset);
                }

            }

        }
    }

    /// <summary>
    /// The Dragons5 leave notice goes out as a CommandPacket on event 9. HandleGlobalMessage and
    /// HandleDragons5SmallGameStart use the same type for game id 17.
    /// </summary>
    void HandleDragons5Leave(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_LEAVE startMsg = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_LEAVE>(gameStart.body.privatedata);
            CommandPacket gameEvent = new CommandPacket();
            gameEvent.nc = 8;
            gameEvent.ot = startMsg;

            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Every call here unregisters: the global single-game message handler, the per-game group
    /// handlers keyed by game id string and sub-command number, and two lobby command handlers. The
    /// game ids 17, 18, 19, 20, 21 and 25 are the same strings HandleGlobalMessage dispatches on.
    /// </summary>
    void RegisterHandlers2()       // single game bind message
    {


        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, HandleGlobalMessage);

        // Group handlers are keyed by this id string plus a sub-command number. The same numbers
        // recur in the other groups, and 7 and 8 appear in all six.
        string curGameID = "17";
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 7, OnDragons5QueryRoomList);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 1, HandleDragons5GameStart);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 2, HandleDragons5SmallGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 3, HandleDragonsJackpotPool);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 4, OnDragons5GameStartJackpot);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 5, OnDragonJackpotTurnoverReceived);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 6, OnDragonSmallGameSelectReceived);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 8, HandleDragons5Leave);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 10, OnDragons5ChangeBet);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 12, HandleDragons5GambleSelectStart);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 13, HandleDragons5GambleSelect);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 14, NotifyLeaveGame);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 15, OnDragons5SetAutoTimes);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 18, HandleDragons5BalanceRefresh);
        NetWorkManager.UnregisterGroupMsgHandler(curGameID, 19, OnEventNineteen);

        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOBBY_QUERY_SOLTINFO, HandleSlotInfoQuery);
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOBBY_WORD_DRAGONS5, ShowLobbyWordDialog);

        string CashCoveCurGameID = "18";
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 7, HandleCashCoveRoomList);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 1, OnCashCoveGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 2, HandleCashCoveSmallGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 8, HandleSubsLeave);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 10, OnBroadcastBetChanged);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 15, HandleCashCoveSetAutoTimes);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 17, HandleCashCoveRefreshBalance);
        NetWorkManager.UnregisterGroupMsgHandler(CashCoveCurGameID, 18, OnGameSignal);


        string SpecialProCurGameID = "19";
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 7, HandleSuperDragonRoomList);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 1, OnSuperDragonGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 8, OnSuperDragonLeave);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 10, HandleSuperDragonChangeBet);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 15, OnSuperDragonSetAutoTimes);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 18, OnSuperDragonBalanceRefreshed);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurGameID, 19, HandleSuperDragonHoldReel);

        string SpecialProCurDeluxeGameID = "20";
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 7, HandleSuperDragonRoomList2);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 1, HandleSuperDragonGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 8, OnSuperDragonDeluxeLeave);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 10, HandleSuperDragonDeluxeChangeBet);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 15, HandleSuperDragonSetAutoTimes);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 18, OnSuperDragonDeluxeRefreshBalance);
        NetWorkManager.UnregisterGroupMsgHandler(SpecialProCurDeluxeGameID, 19, HandleSuperDragonDeluxeHoldReel);

        string BirdPatyCurGameID = "21";
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 7, HandleRoomListQuery2);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 1, HandleBirdsPartyGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 2, OnBirdsPartySmallGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 8, HandleBirdsPartyLeave);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 10, OnBirdsPartyChangeBet);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 15, HandleBirdsAutoTimes);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 18, HandBirdsPartyRefreshBalance);
        NetWorkManager.UnregisterGroupMsgHandler(BirdPatyCurGameID, 19, HandleBirdsPartyReset);

        // Game id 25 has only four group handlers here: sub-commands 1, 8, 7 and 19.
        string NostarmCurGameID = "25";
        NetWorkManager.UnregisterGroupMsgHandler(NostarmCurGameID, 1, HandleLormelixGameStart);
        NetWorkManager.UnregisterGroupMsgHandler(NostarmCurGameID, 8, OnLormelixLeave);
        NetWorkManager.UnregisterGroupMsgHandler(NostarmCurGameID, 7, HandleLormelixRoomListPush);
        NetWorkManager.UnregisterGroupMsgHandler(NostarmCurGameID, 19, HandleHoldReel);
    }

    /// <summary>
    /// Dispatches on the gameId string in the body. For ids 17, 18, 19, 20, 21 and 25, subMsg holds
    /// game-specific history-detail JSON, while id 30 hands the whole packet to
    /// HandleHistoryMessage. Any other id, including null, is dropped without an event.
    /// </summary>
    void HandleGlobalMessage(NetPacket packData)
    {
        if (packData != null)
        {
            var globalMsg = packData.Parse<ClientProto.SC_CMD_SINGLG_GAME_GLOBAL_MSG>();
            if (globalMsg.body.gameId == "17")
            {
                Dragons5Proto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL detail = JsonUtility.FromJson<Dragons5Proto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(globalMsg.body.subMsg);
                CommandPacket gameEvent = new CommandPacket();
                // Id 17 uses a CommandPacket with nc 17, while the others set subCmd: CashCove
                // uses 19 and the rest use 17. Listeners must match both event type and number.
                gameEvent.nc = 17;
                gameEvent.pl = detail;
                GlobalEventNotify.GetInstance().Fire(9, gameEvent);
            }
            else if (globalMsg.body.gameId == "18")
            {
                CashCoveProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL detail = JsonUtility.FromJson<CashCoveProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL>(globalMsg.body.subMsg);
                CashCoveEvent gameEvent = new CashCoveEvent();
                gameEvent.subCmd = 19;
                gameEvent.historyDetail = detail;
                GlobalEventNotify.GetInstance().Fire(9, gameEvent);
            }
            else if (globalMsg.body.gameId == "19")
            {
                SuperDragonProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL detail = JsonUtility.FromJson<SuperDragonProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(globalMsg.body.subMsg);
                SuperDragonEvent gameEvent = new SuperDragonEvent();
                gameEvent.subCmd = 17;
                gameEvent.historyDetail = detail;
                GlobalEventNotify.GetInstance().Fire(9, gameEvent);
            }
            else if (globalMsg.body.gameId == "20")
            {
                SuperDragonDeluxeProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL detail = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(globalMsg.body.subMsg);
                SuperDragonDeluxeEvent gameEvent = new SuperDragonDeluxeEvent();
                gameEvent.subCmd = 17;
                gameEvent.historyDetail = detail;
                GlobalEventNotify.GetInstance().Fire(9, gameEvent);
            }
            else if (globalMsg.body.gameId == "21")
            {
                BirdsPartyProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL detail = JsonUtility.FromJson<BirdsPartyProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(globalMsg.body.subMsg);
                BirdsPartyEvent gameEvent = new BirdsPartyEvent();
                gameEvent.subCmd = 17;
                gameEvent.historyDetail = detail;
                GlobalEventNotify.GetInstance().Fire(9, gameEvent);
            }
            else if (globalMsg.body.gameId == "25")
            {
                LormelixProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL detail = JsonUtility.FromJson<LormelixProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(globalMsg.body.subMsg);
                LormelixEvent gameEvent = new LormelixEvent();
                gameEvent.subCmd = 17;
                gameEvent.historyDetail = detail;
                GlobalEventNotify.GetInstance().Fire(9, gameEvent);
            }
            else if (globalMsg.body.gameId == "30")
            {
                // The raw packet is passed on rather than the parsed message, so
                // HandleHistoryMessage receives it undecoded.
                HandleHistoryMessage(packData);
            }
        }
    }

    /// <summary>
    /// Builds and sends the same command-58 message as QueryBank from the same three arguments,
    /// including the PageManager.bax call first.
    /// </summary>
    public void QueryBankRecords(int _queryType, bool _inLobby = true, string _tbcode = "")
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_BANK recordMsg = new ClientProto.CS_CMD_QUERY_BANK();
        recordMsg.cmd = 58;
        recordMsg.body = new ClientProto.CS_CMD_QUERY_BANK_body();
        recordMsg.body.isLobby = _inLobby;
        recordMsg.body.tbcode = _tbcode;
        recordMsg.body.queryType = _queryType;

        string recordJson = JsonUtility.ToJson(recordMsg);
        NetWorkManager.Send(recordJson, false);
    }

    /// <summary>
    /// Big2 compare-cards result: the sequence is checked, then subCmd 4 goes out on event 9.
    /// HandleBig2GameStart uses subCmd 5.
    /// </summary>
    void HandleBig2CompCards(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_COMP_CARDS_RES compMsg = JsonUtility.FromJson<Big2Proto.SC_SUBS_COMP_CARDS_RES>(gameStart.body.privatedata);

            Big2Event gameEvent = new Big2Event();
            gameEvent.subCmd = 4;
            gameEvent.compCards = compMsg;
            CheckLogicSeq(compMsg.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Dragons5 small-game start, sent as a CommandPacket on event 9 with no sequence check.
    /// </summary>
    void HandleDragons5SmallGameStart(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START smallMsg = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START>(gameStart.body.privatedata);
            CommandPacket gameEvent = new CommandPacket();
            gameEvent.nc = 2;
            gameEvent.pc = smallMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Sicbo game start, sent as subCmd 8 on event 9 with no sequence check. The history handler
    /// uses subCmd 13.
    /// </summary>
    void HandleSicboGameStart2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_GAME_START startMsg = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_START>(gameStart.body.privatedata);
            SicboEvent gameEvent = new SicboEvent();
            gameEvent.subCmd = 8;
            gameEvent.gameStart = startMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// Texas preselection, sent with nc 9. The update handler uses nc 10 on the same event type.
    /// </summary>
    void HandleTexasPreSelection2(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_PRE_SELECTION selectMsg = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_PRE_SELECTION>(gameStart.body.privatedata);
            TexasEvent gameEvent = new TexasEvent();
            gameEvent.nc = 9;
            gameEvent.nk = selectMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }

    /// <summary>
    /// PageManager.bas runs regardless of the packet. The CashCove room list then fires on its own
    /// event id, 38.
    /// </summary>
    void HandleCashCoveRoomList(NetPacket packData)
    {
        PageManager.bas(PageManager.sn);
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_QUERY_ROOMLIST roomReplyList = JsonUtility.FromJson<CashCoveProto.SC_SUBS_QUERY_ROOMLIST>(gameStart.body.privatedata);
            CashCoveRoomListEvent _eventdata = new CashCoveRoomListEvent();
            _eventdata.roomList = roomReplyList;
            GlobalEventNotify.GetInstance().Fire(38, _eventdata);
        }
    }

    /// <summary>
    /// Same path as HandleJackpotPush: both produce event 4 with a JackpotEventArgs.
    /// </summary>
    void HandleJackpotUpdate(NetPacket packData)
    {
        if (packData != null)
        {
            var jackpotData = packData.Parse<ClientProto.SC_CMD_JACKPOT_PUSH>();
            JackpotEventArgs jackpotEvent = new JackpotEventArgs();
            jackpotEvent.jackpotMsg = jackpotData;
            GlobalEventNotify.GetInstance().Fire(4, jackpotEvent);
        }
    }

    /// <summary>
    /// Builds a reply instead of firing an event. Only uniqueId is copied from the incoming online
    /// check into a fresh SC_SUBS_IS_ONLINE, whose other fields keep their defaults. The serialized
    /// reply goes to PageManager.bbb with CMD_GAME_MESSAGE, the envelope's gameid and sub-command
    /// 12, so it carries the same gameid as the request.
    /// </summary>
    void HandleOnlineStatus(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_IS_ONLINE onlineMsg = JsonUtility.FromJson<SAKONGProto.SC_SUBS_IS_ONLINE>(gameStart.body.privatedata);
            SAKONGProto.SC_SUBS_IS_ONLINE replyMsg = new SAKONGProto.SC_SUBS_IS_ONLINE();
            replyMsg.uniqueId = onlineMsg.uniqueId;
            string replyJson = JsonUtility.ToJson(replyMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameStart.gameid, 12, replyJson);
        }
    }

    /// <summary>
    /// Sets only cmd 71 before serializing. The PageManager.bax call comes first, as in the bank
    /// queries.
    /// </summary>
    public void QueryBankNameLength()
    {
        PageManager.bax(PageManager.sn, false);
        ClientProto.CS_CMD_QUERY_BANK_NAME_LENGTH sendMsg = new ClientProto.CS_CMD_QUERY_BANK_NAME_LENGTH();
        sendMsg.cmd = 71;
        string lengthQuery = JsonUtility.ToJson(sendMsg);
        NetWorkManager.Send(lengthQuery, false);
    }

    void HandleQuickSeatInfo(NetPacket packData)
    {
        Debug.LogError("HandQuickSeatInfoMsgEvent");
        if (packData != null)
        {
            ClientProto.SC_CMD_QUICKSEAT_INFO recvData = packData.Parse<ClientProto.SC_CMD_QUICKSEAT_INFO>();
            if (recvData != null)
            {
                // The body is stored through SetQuickSeatInfo before event 19 fires with a null
                // payload, so listeners read the seat info from the manager, not the event.
                SetQuickSeatInfo(recvData.body);
                GlobalEventNotify.GetInstance().Fire(19, null);
            }
        }
    }

    /// <summary>
    /// Big2 room detail, fired on event 33 in a Big2RoomDetailEvent. PageManager.bas runs before
    /// the null check.
    /// </summary>
    void HandleBig2RoomDetail2(NetPacket packData)
    {
        PageManager.bas(PageManager.sn);
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL detailMsg = JsonUtility.FromJson<Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL>(gameStart.body.privatedata);
            Big2RoomDetailEvent detailEvent = new Big2RoomDetailEvent();
            detailEvent.roomDetail = detailMsg;
            GlobalEventNotify.GetInstance().Fire(33, detailEvent);
        }
    }

    /// <summary>
    /// Same steps as HandlePurchaseSuccess: store the balance, fetch the box through
    /// PageManager.bax with zt(), and if it exists call bas and show the OK message with
    /// OnSessionReset as the callback.
    /// </summary>
    void HandlePurchaseNotice(NetPacket packData)
    {
        if (packData != null)
        {
            var chipsData = packData.Parse<ClientProto.SC_SUBS_ADD_CHIPS>();
            LoginManager.GetInstance().SetAllCoin(chipsData.balance);
            GameObject boxObj = PageManager.bax(PageManager.zt(), false);
            if (boxObj)
            {
                PageManager.bas(PageManager.sn);
                UIMessageBoxPage boxPage = boxObj.GetComponent<UIMessageBoxPage>();
                if (boxPage != null)
                {
                    boxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                        "Purchase Success",
                        string.Format("Purchase {0} success.", CoinFormat.Grouped(chipsData.addMoney)),
                        OnSessionReset);
                }
            }
        }
    }

    /// <summary>
    /// Super Dragon Deluxe balance refresh, sent as subCmd 18 on event 9. HandleGlobalMessage uses
    /// the same event type with subCmd 17 for history detail.
    /// </summary>
    void HandleSuperDragonDeluxeBalance(NetPacket packData)
    {
        if (packData != null)
        {
            var gameStart = packData.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE balanceMsg = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE>(gameStart.body.privatedata);
            SuperDragonDeluxeEvent gameEvent = new SuperDragonDeluxeEvent();
            gameEvent.subCmd = 18;
            gameEvent.refreshBalance = balanceMsg;
            GlobalEventNotify.GetInstance().Fire(9, gameEvent);
        }
    }
}
