/*
 * Turns incoming server game messages into events on the GlobalEventNotify singleton, and removes
 * the network handlers for the lobby and for each game group. Each NetPacket handler does nothing
 * when the packet is null. Otherwise it parses the packet as SC_CMD_GAME_MESSAGE, reads the game's
 * own notice from the JSON string body.privatedata with JsonUtility, wraps it in a per-game event
 * object tagged with a sub-command number, and fires it. Most game notices share event id 9, while
 * room lists, balance, standup and lottery results fire ids of their own (40, 24, 18, 13, 44), and
 * several handlers pass the notice's logicSeq to CheckLogicSeq before firing. GetOwnChairIndex and
 * CurrentRoomEnter read room-entry data held by the LobbyManager. RegisterCommandHandlers goes
 * through a long list of lobby command ids and then through game groups keyed by a type string and
 * an integer sub-command, calling NetWorkManager's handler methods one by one.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Big2 bet notice: unpacks the Big2 notice from the shared game envelope, tags it with subCmd
    /// 2 and broadcasts it on event 9. A null packet is dropped silently, so listeners get nothing
    /// rather than an empty event.
    /// </summary>
    private void OnBig2BetNotice(NetPacket msg)
    {
        if(msg != null)
        {
            // Every game handler here parses the same SC_CMD_GAME_MESSAGE envelope first. The
            // game-specific payload is not in the binary message itself but in its
            // body.privatedata string, so a missing body or privatedata fails here or in the next
            // step.
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            // The notice type must match the JSON that the server writes for this sub-command.
            // JsonUtility fills only the fields whose names match, and leaves the rest at their
            // defaults.
            Big2Proto.SC_SUBS_NOTICE_BET notice = JsonUtility.FromJson<Big2Proto.SC_SUBS_NOTICE_BET>(scMsg.body.privatedata);

            Big2Event data = new Big2Event();

            // Listeners of event 9 receive events from many games, so they tell them apart by
            // event type and by this subCmd. The value 2 is the same sub-command under which
            // OnBig2NoticeBet is removed from group "14" in RegisterCommandHandlers.
            data.subCmd = 2;
            data.noticeBet = notice;

            // CheckLogicSeq runs before Fire, so whatever it does with the sequence number is done
            // before any event-9 listener sees this notice. A notice that came back null would
            // throw here, and no event would be fired.
            CheckLogicSeq(notice.logicSeq);
            // Event id 9 is the shared channel for per-game notices. The payload is the Big2Event
            // object, so subscribers have to cast it to the game's event type.
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Finds the local player's seat by matching the logged-in account id against the member list
    /// of the current room entry. It returns -1 when the member list is null or when no member has
    /// that id. A null account or room throws instead of returning -1.
    /// </summary>
    public int GetOwnChairIndex()
    {
        ClientProto.AccountBaseInfo account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

        // The room body is read through the LobbyManager singleton instance rather than through
        // this object, so the result depends on whatever that instance currently holds.
        ClientProto.SC_CMD_ROOM_ENTER_body room = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        ClientProto.RoomMember[] members = room.memberlist;

        // -1 is the "not seated or not found" result, and callers must check for it before using
        // the value as a chair index.
        int ret = -1;
        if(members != null)
        {
            for (int i = 0; i < members.Length; i++)
            {
                ClientProto.RoomMember m = members[i];

                // The first member whose id equals the account id wins, and the loop stops there.
                // For example, with members {id A, chair 0} and {id B, chair 3} and account id B,
                // the loop skips A, matches B, and returns 3. A member whose id is null throws
                // here.
                if (m.id.Equals(account.id))
                {
                    ret = m.chair;
                    break;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Sic Bo "same game" notice: same envelope-and-JSON path, broadcast on event 9 with subCmd 5.
    /// Unlike the Big2 and Texas handlers, it does not call CheckLogicSeq, so this notice is never
    /// passed to the sequence check.
    /// </summary>
    private void OnSicboSameGame(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            SICBOProto.SC_SUBS_SEND_SAME_GAME notice = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_SAME_GAME>(scMsg.body.privatedata);

            // subCmd 5 matches the sub-command under which OnSicboSameGame is removed from group
            // "13" in RegisterCommandHandlers.
            SicboEvent data = new SicboEvent()
            {
                subCmd = 5,
                sameGame = notice
            };

            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// 7Poker牌处理
    /// </summary>
    private void OnPoker7GameStart(NetPacket msg)
    {
        // A null packet is ignored. Otherwise the 7 Poker game-start notice follows the same
        // parse, tag and fire path as the other game handlers.
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            // The notice comes from the privatedata JSON, so a server payload that does not fit
            // SC_SUBS_GAME_START gives a notice with default fields rather than an exception from
            // the parse.
            Poker7Proto.SC_SUBS_GAME_START notice = JsonUtility.FromJson<Poker7Proto.SC_SUBS_GAME_START>(scMsg.body.privatedata);

            Poker7Event data = new Poker7Event();

            // Sub-command 9 marks a game start for event-9 listeners of 7 Poker.
            data.subCmd = 9;
            data.gameStart = notice;

            // The sequence check runs on the game-start notice before it is broadcast, as it does
            // for the Big2 bet and card comparison notices.
            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }
   /// <summary>
  /// 查询玩家余额
  /// </summary>
  private void OnCheckBalance(NetPacket msg)
    {
        // Balance reply: unlike the game handlers, this reads the balance straight from the
        // SC_CMD_CHECK_BALANCE message, without going through privatedata JSON.
        if (msg != null)
        {
            // resp is used without a null check, so a parse that gave null, or a reply without a
            // body, would throw at the balance read below.
            ClientProto.SC_CMD_CHECK_BALANCE resp = msg.Parse<ClientProto.SC_CMD_CHECK_BALANCE>();

            //查询金额返回
            Singleton<LoginManager>.GetInstance().SetAllCoin(resp.body.balance);
            Debug.LogError("balanceGet:"+ resp.body.balance);
            // The balance is stored in LoginManager before event 18 fires. The event carries a
            // null payload, so listeners have to read the new amount from LoginManager, and they
            // see the updated value because SetAllCoin ran first.
            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
        }
    }  
    
    
    /// <summary>
    /// Sakong card comparison result: parsed from privatedata, tagged subCmd 6, checked with
    /// CheckLogicSeq and fired on event 9.
    /// </summary>
    private void OnSakongCompCards(NetPacket msg)
    {
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            SAKONGProto.SC_SUBS_COMP_CARDS_RES notice = JsonUtility.FromJson<SAKONGProto.SC_SUBS_COMP_CARDS_RES>(scMsg.body.privatedata);

            SakongEvent data = new SakongEvent();

            // 6 is also the sub-command under which OnSakongCompCards is removed from group "11"
            // in RegisterCommandHandlers.
            data.subCmd = 6;
            data.compCardsRes = notice;

            // As in the other sequence-checked handlers, the check comes before Fire, so listeners
            // only run after CheckLogicSeq has seen logicSeq.
            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Returns the roomEnterBody field as it is, without any check. Callers must handle whatever
    /// state it is in, including null.
    /// </summary>
    public ClientProto.SC_CMD_ROOM_ENTER_body CurrentRoomEnter()
    {
        return roomEnterBody;
    }

    /// <summary>
    /// Joker Poker leave notice: parsed from privatedata, tagged subCmd 8 and fired on event 9,
    /// without a CheckLogicSeq call.
    /// </summary>
    private void OnJokerPokerLeave(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_LEAVE notice = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_LEAVE>(scMsg.body.privatedata);

            JokerPokerEvent data = new JokerPokerEvent();

            // 8 matches the sub-command under which OnJokerPokerLeave is removed from group "30"
            // in RegisterCommandHandlers.
            data.subCmd = 8;
            data.leave = notice;

            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// 中奖号码
    /// </summary>
    /// <param name="msg"></param>
    private void OnWinnerLottery(NetPacket msg)
    {
        // This call comes before the null check, so it runs on every invocation, even when msg is
        // null and nothing else happens.
        PageManager.bas(PageManager.sm);
        if (msg != null)
        {
            ClientProto.SC_WIN_WINNER_LOTTERY resp = msg.Parse<ClientProto.SC_WIN_WINNER_LOTTERY>();
            // The lottery winner reply is parsed directly, not from privatedata JSON, and is only
            // broadcast when parsing gave a non-null result.
            if (resp != null)
            {
                // Event 44 carries the parsed SC_WIN_WINNER_LOTTERY object itself instead of a
                // wrapper event, so subscribers cast the payload to that type.
                Singleton<GlobalEventNotify>.GetInstance().Fire(44, resp);
            }

        }
    }

    /// <summary>
    /// 德州处理
    /// </summary>
    private void OnTexasCompCards(NetPacket msg)
    {
        if (msg != null)
        {
            // Texas card comparison result: the same envelope parse as the other games, with the
            // payload read from privatedata as a TexaspokerProto type.
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            // The Texas notice type is read from JSON, so field names in the server's JSON must
            // match TexaspokerProto.SC_SUBS_COMP_CARDS_RES for its values to be filled in.
            TexaspokerProto.SC_SUBS_COMP_CARDS_RES notice = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_COMP_CARDS_RES>(scMsg.body.privatedata);

            TexasEvent data = new TexasEvent();

            data.nc = 5;
            data.nh = notice;

            // The sequence check runs before the Texas event is fired on 9. A null notice would
            // throw here.
            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }
        /// <summary>
    /// 超级龙处理
    /// </summary>
    private void OnSuperDragonRoomList(NetPacket msg)
    {
        // As in OnPoker7RoomList, this call runs before the null check with the same argument, so
        // it happens even when the packet is null.
        PageManager.bas(PageManager.sn);
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE resp = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            // The Super Dragon room list also travels in privatedata and is read as
            // SC_SUBS_QUERY_ROOMLIST before being wrapped.
            SuperDragonProto.SC_SUBS_QUERY_ROOMLIST body = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_QUERY_ROOMLIST>(resp.body.privatedata);
            SuperDragonRoomListEvent data = new SuperDragonRoomListEvent()
            {
                roomList = body
            };

            // Room lists go out on their own event id, with the body in roomList, rather than on the
            // shared game event 9.
            Singleton<GlobalEventNotify>.GetInstance().Fire(40, data);
        }
    }

    /// <summary>
    /// Standup notification: it takes an already-decoded result code and body rather than a
    /// NetPacket, so it cannot be one of the msghandler delegates. It does no null check, and the
    /// body is passed on as given.
    /// </summary>
    private void OnRoomStandup(int code, ClientProto.SC_CMD_ROOM_STANDUP_body body)
    {
        RoomStandUpEvent data = new RoomStandUpEvent();
        data.mv = code;
        data.mw = body;
        // Event 13 carries the RoomStandUpEvent, so standup listeners receive both the code and
        // the body in one object.
        Singleton<GlobalEventNotify>.GetInstance().Fire(13, data);
    }

    /// <summary>
    /// 德州处理
    /// </summary>
    private void OnTexasUpdatePotList(NetPacket msg)
    {
        // Texas pot list update: parsed from privatedata, sequence-checked and fired on event 9.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            TexaspokerProto.SC_SUBS_UPDATE_POTLIST notice = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_UPDATE_POTLIST>(scMsg.body.privatedata);

            TexasEvent data = new TexasEvent();


            data.nc = 12;
            data.nm = notice;

            // Here too the pot list notice goes through CheckLogicSeq before listeners run.
            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Texas game status notice: the same path as the other Texas handlers, but with no
    /// CheckLogicSeq call before Fire.
    /// </summary>
    private void OnTexasGameStatus(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            TexaspokerProto.SC_SUBS_GAME_STATUS notice = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_GAME_STATUS>(scMsg.body.privatedata);

            TexasEvent data = new TexasEvent();

            data.nc = 8;
            data.nj = notice;

            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Cash Cove game start: parsed from privatedata, tagged subCmd 1 and fired on event 9, with no
    /// sequence check.
    /// </summary>
    private void OnCashCoveGameStart(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            CashCoveProto.SC_SUBS_GAME_START notice = JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_START>(scMsg.body.privatedata);

            CashCoveEvent data = new CashCoveEvent()
            {
                subCmd = 1,
                gameStart = notice
            };

            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// AduQ stop-bet notice: the payload type comes from the DrariTia namespace. It is tagged
    /// subCmd 9 and sequence-checked before the event-9 broadcast.
    /// </summary>
    private void OnAduQStopBet(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            DrariTia.SC_SUBS_GAME_STOP_BET notice = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_STOP_BET>(scMsg.body.privatedata);

            AduQEvent data = new AduQEvent();

            data.subCmd = 9;
            data.stopBet = notice;

            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Super Dragon balance refresh: tagged subCmd 18 and fired on the shared event 9, not on the
    /// room-list event 40 that OnSuperDragonRoomList uses. It has no sequence check.
    /// </summary>
    private void OnSuperDragonRefreshBalance(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            SuperDragonProto.SC_SUBS_REFRESH_BALANCE notice = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_REFRESH_BALANCE>(scMsg.body.privatedata);

            SuperDragonEvent data = new SuperDragonEvent()
            {
                subCmd = 18,
                refreshBalance = notice
            };

            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Oglok bet confirmation: parsed from privatedata, tagged subCmd 2 and fired on event 9, with
    /// no CheckLogicSeq call.
    /// </summary>
    private void OnOglokBetConfirm(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            OGLOKProto.SC_SUBS_SEND_BET_CONFIRM notice = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_CONFIRM>(scMsg.body.privatedata);

            // subCmd 2 matches the sub-command under which OnOglokBetConfirm is removed from group
            // "12" in RegisterCommandHandlers.
            OglokEvent data = new OglokEvent()
            {
                subCmd = 2,
                betConfirm = notice
            };

            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Dadu "will lobby" notice: tagged subCmd 4 and passed through CheckLogicSeq before the
    /// event-9 broadcast.
    /// </summary>
    private void OnDaduWillLobby2(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            DaduProto.SC_SUBS_WILL_LOBBY notice = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_LOBBY>(scMsg.body.privatedata);

            DaduEvent data = new DaduEvent();

            data.subCmd = 4;
            data.willLobby = notice;

            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// 7 Poker room list: the same shape as the Super Dragon room list handler, but it fires event
    /// 24 with a Poker7RoomListEvent.
    /// </summary>
    private void OnPoker7RoomList(NetPacket msg)
    {
        PageManager.bas(PageManager.sn);
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE resp = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_QUERY_ROOMLIST body = JsonUtility.FromJson<Poker7Proto.SC_SUBS_QUERY_ROOMLIST>(resp.body.privatedata);
            Poker7RoomListEvent data = new Poker7RoomListEvent()
            {
                roomList = body
            };

            // Listeners for 7 Poker room lists subscribe to 24, so this payload never reaches the
            // shared game listeners on event 9.
            Singleton<GlobalEventNotify>.GetInstance().Fire(24, data);
        }
    }

    /// <summary>
    /// Big2 card comparison: tagged subCmd 4, sequence-checked and fired on event 9.
    /// </summary>
    private void OnBig2CompCards(NetPacket msg)
    {
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            Big2Proto.SC_SUBS_COMP_CARDS_RES notice = JsonUtility.FromJson<Big2Proto.SC_SUBS_COMP_CARDS_RES>(scMsg.body.privatedata);

            Big2Event data = new Big2Event();

            // 4 is the sub-command under which OnBig2CompCards is removed from group "14" in
            // RegisterCommandHandlers.
            data.subCmd = 4;
            data.compCards = notice;

            CheckLogicSeq(notice.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Removes handlers in two kinds: lobby-wide ones keyed by CommandId, then per-game ones keyed
    /// by a game type string plus an integer sub-command. It calls RegisterHandlers2 between groups
    /// "14" and "30".
    /// </summary>
    private void RegisterCommandHandlers()
    {
        // Each call builds a new delegate from a method group. C# delegates made from the same
        // method on the same instance compare equal, so each new delegate here equals one built
        // the same way earlier.
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_ROOMLIST, new NetWorkManager.msghandler(HandleRoomListQuery));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, new NetWorkManager.msghandler(HandleChangePasswordResult));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_CHANGE_HEAD, new NetWorkManager.msghandler(HandleChangeHead));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_CHANGE_NICKNAME, new NetWorkManager.msghandler(OnChangeNickname));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_JACKPOT_PUSH, new NetWorkManager.msghandler(HandleJackpotPush));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_AUTO_SITDOWN, new NetWorkManager.msghandler(OnAutoSitDownResult));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ROOM_ENTER, new NetWorkManager.msghandler(OnRoomEnterReceived));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ROOM_STANDUP, new NetWorkManager.msghandler(HandleRoomStandup));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ROOM_SITDOWN, new NetWorkManager.msghandler(OnRoomSitDown));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ROOM_COUNTDOWN, new NetWorkManager.msghandler(HandleRoomCountdown));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ROOM_BACKLOBBY, new NetWorkManager.msghandler(OnRoomBackLobby));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY, new NetWorkManager.msghandler(HandleGameHistory));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ROLLING_BROADMSG, new NetWorkManager.msghandler(HandleRollingBroadcast));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_RECONNECT_LOGIN, new NetWorkManager.msghandler(HandReloginEvent));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_CHAT, new NetWorkManager.msghandler(HandleChat));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_JACKPOT_WINLIST, new NetWorkManager.msghandler(HandleJackpotWinList));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_JACKPOT, new NetWorkManager.msghandler(HandleJackpotQuery));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_KICK_RELOGIN, new NetWorkManager.msghandler(HandReloginKick));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, new NetWorkManager.msghandler(HandleRoomPlayerCount));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_QUICKSEAT_INFO, new NetWorkManager.msghandler(HandQuickSeatInfoMsgEvent));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_MARQUEE_MSG, new NetWorkManager.msghandler(QueueMarqueeText));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK, new NetWorkManager.msghandler(HandleBankQuery));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK_DEPOSIT, new NetWorkManager.msghandler(HandleBankDeposit));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK_BONUS, new NetWorkManager.msghandler(HandleBankBonusQuery));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK_WITHDRAW, new NetWorkManager.msghandler(HandleQueryBankWithdraw));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK_STATUS, new NetWorkManager.msghandler(HandleBankStatusQuery));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK_NAME_LENGTH, new NetWorkManager.msghandler(OnBankNameLengthReceived));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_INSERT_BANK, new NetWorkManager.msghandler(HandleInsertBank));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_DOING_BANK_DEPOSIT, new NetWorkManager.msghandler(HandleBankDepositResponse));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_DOING_BANK_WTIHDRAW, new NetWorkManager.msghandler(OnDoingBankWithdraw));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, new NetWorkManager.msghandler(HandleChangePasswordResult2));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL, new NetWorkManager.msghandler(OnQueryTransAll));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, new NetWorkManager.msghandler(OnQueryTransAll2));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE, new NetWorkManager.msghandler(HandleQueryTransWinLose));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, new NetWorkManager.msghandler(HandleTransWinLoseQuery));
        // The balance command here names HandleCheckBalance, while the balance handler defined
        // above is OnCheckBalance.
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_CHECK_BALANCE, new NetWorkManager.msghandler(HandleCheckBalance));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, new NetWorkManager.msghandler(HandleGameHistoryRefresh));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOBBY_WORD_7POKER, new NetWorkManager.msghandler(HandleLobbyWord));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, new NetWorkManager.msghandler(OnQueryGameHistory));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, new NetWorkManager.msghandler(OnGameHistory));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, new NetWorkManager.msghandler(OnGameHistoryRecords));
        // HandleLobbyWordPoker7 is named here for the Big2 lobby-word command, and again below
        // under group "14" as sub-command 12.
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOBBY_WORD_BIG2, new NetWorkManager.msghandler(HandleLobbyWordPoker7));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOBBY_WORD_GAME, new NetWorkManager.msghandler(OnLobbyWordGame));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, new NetWorkManager.msghandler(HandleMailReadStatus));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_BANK_RULES, new NetWorkManager.msghandler(OnBankRuleReceived));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_ADD_CHIPS, new NetWorkManager.msghandler(HandlePurchaseSuccess));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, new NetWorkManager.msghandler(HandleLotteryHistory));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, new NetWorkManager.msghandler(HandleLotteryNumber));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, new NetWorkManager.msghandler(HandleWinnerLottery));
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, new NetWorkManager.msghandler(ShowLotteryDetail));
        /*Game 4 处理消息*/
        string gameType4 = "4";
        // Group handlers are keyed by a string game type, here "4", and an integer sub-command.
        // The sub-command numbers in a group do not have to be consecutive: group "4" skips 6, 11
        // and 13.
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 1, new NetWorkManager.msghandler(HandleTexasHandCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 2, new NetWorkManager.msghandler(HandleTexasPublicCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 3, new NetWorkManager.msghandler(OnTexasNoticeBetReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 4, new NetWorkManager.msghandler(HandleTexasSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 5, new NetWorkManager.msghandler(HandleTexasCompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 7, new NetWorkManager.msghandler(HandleTexasGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 8, new NetWorkManager.msghandler(OnTexasGameStatus));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 9, new NetWorkManager.msghandler(HandleTexasPreSelection));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 10, new NetWorkManager.msghandler(HandleTexasPreselection));
        // OnTexasGameStatus and OnTexasUpdatePotList, defined above, appear in this group under
        // sub-commands 8 and 12.
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 12, new NetWorkManager.msghandler(OnTexasUpdatePotList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 14, new NetWorkManager.msghandler(HandleTexasAddChips));
        NetWorkManager.UnregisterGroupMsgHandler(gameType4, 15, new NetWorkManager.msghandler(OnTexasIsOnline));

        /*Game 5 处理消息*/
        string gameType5 = "5";
        // Group "5" uses the same sub-command layout as group "4", plus sub-command 16.
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 1, new NetWorkManager.msghandler(OnDominoSendHandCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 2, new NetWorkManager.msghandler(HandleDominoPublicCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 3, new NetWorkManager.msghandler(HandleDominoNoticeBetEvent));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 4, new NetWorkManager.msghandler(HandleDominoBetConfirm));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 5, new NetWorkManager.msghandler(HandleDominoCompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 7, new NetWorkManager.msghandler(OnDominoGameStartReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 8, new NetWorkManager.msghandler(HandleDominoGameStatus));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 9, new NetWorkManager.msghandler(HandleDominoPreSelection));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 10, new NetWorkManager.msghandler(HandleDominoPreselection));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 12, new NetWorkManager.msghandler(HandleDominoPotList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 14, new NetWorkManager.msghandler(OnDominoAddChips));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 15, new NetWorkManager.msghandler(HandleDominoIsOnline));
        NetWorkManager.UnregisterGroupMsgHandler(gameType5, 16, new NetWorkManager.msghandler(HandleDominoLastCard));
        /*Game 6 处理消息*/
        string gameType6 = "6";
        // The group "6" calls are not in numeric order: 12 comes first and 8 comes after 13. Each
        // call names its own key, so the order of the calls does not change which keys they
        // target.
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 12, new NetWorkManager.msghandler(OnPoker7RoomList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 1, new NetWorkManager.msghandler(OnCallInReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 2, new NetWorkManager.msghandler(HandlePoker7CallIn));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 3, new NetWorkManager.msghandler(HandlePoker7SetFull));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 4, new NetWorkManager.msghandler(HandlePoker7SendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 5, new NetWorkManager.msghandler(OnPoker7SendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 6, new NetWorkManager.msghandler(OnPoker7SendHandCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 7, new NetWorkManager.msghandler(HandlePoker7CompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 9, new NetWorkManager.msghandler(HandlePoker7GameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 13, new NetWorkManager.msghandler(HandlePoker7RoomBackLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 8, new NetWorkManager.msghandler(HandlePoker7CompCardsEnd));
        NetWorkManager.UnregisterGroupMsgHandler(gameType6, 15, new NetWorkManager.msghandler(HandlePoker7RefreshBalance));
        /*Game 7 处理消息*/
        string gameType7 = "7";
        // Group "7" also lists its sub-commands out of order, covering 1 through 16 across these
        // calls.
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 1, new NetWorkManager.msghandler(HandleRouletteSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 12, new NetWorkManager.msghandler(OnRouletteRoomBackLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 6, new NetWorkManager.msghandler(HandleRouletteSendBet2x));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 3, new NetWorkManager.msghandler(HandleRouletteSendBetUndo));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 5, new NetWorkManager.msghandler(HandleRouletteSameGame));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 4, new NetWorkManager.msghandler(HandleRouletteBetClear));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 8, new NetWorkManager.msghandler(HandleRouletteGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 2, new NetWorkManager.msghandler(HandleRouletteBetConfirm));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 7, new NetWorkManager.msghandler(OnRouletteGameResult));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 10, new NetWorkManager.msghandler(OnRouletteDealing));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 9, new NetWorkManager.msghandler(HandleRouletteStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 13, new NetWorkManager.msghandler(OnRouletteQueryHistory));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 11, new NetWorkManager.msghandler(OnRouletteRoomListQueried));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 14, new NetWorkManager.msghandler(OnRouletteRowHistory));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 15, new NetWorkManager.msghandler(HandleRouletteHistoryDetail));
        NetWorkManager.UnregisterGroupMsgHandler(gameType7, 16, new NetWorkManager.msghandler(HandleRouletteBetError));
        // This CommandId call sits inside the group "7" block but uses the command-id method, not
        // the group method.
        NetWorkManager.UnregisterMsgHandler(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, new NetWorkManager.msghandler(HandleNumberGameLeave));
        /*Game 8处理消息*/
        string gameType8 = "8";
        // Group "8" covers sub-commands 1 through 12, one handler each.
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 1, new NetWorkManager.msghandler(HandleDaduHandCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 2, new NetWorkManager.msghandler(OnDaduSendBetReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 3, new NetWorkManager.msghandler(HandleDaduWillSameGame));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 4, new NetWorkManager.msghandler(OnDaduWillLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 5, new NetWorkManager.msghandler(HandleWillStandup));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 6, new NetWorkManager.msghandler(HandleDaduCompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 7, new NetWorkManager.msghandler(OnDaduGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 8, new NetWorkManager.msghandler(HandleDaduGameStatus));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 9, new NetWorkManager.msghandler(OnDaduGameStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 10, new NetWorkManager.msghandler(HandleDaduGameDealing));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 11, new NetWorkManager.msghandler(OnDaduAddChipsReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType8, 12, new NetWorkManager.msghandler(HandleIsOnlineQuery));
        /*Game 9处理消息*/
        string gameType9 = "9";
        // Group "9" covers sub-commands 1 through 13.
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 1, new NetWorkManager.msghandler(OnBandarQSendHandCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 2, new NetWorkManager.msghandler(HandleBandarQSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 3, new NetWorkManager.msghandler(OnBandarQSameGameConfirmed));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 4, new NetWorkManager.msghandler(OnBandarQWillLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 5, new NetWorkManager.msghandler(HandleBandarQWillStandup));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 6, new NetWorkManager.msghandler(HandleBandarQCompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 7, new NetWorkManager.msghandler(OnBandarQGameStartReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 8, new NetWorkManager.msghandler(HandJokerPokerAllInAndResultNotify));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 9, new NetWorkManager.msghandler(HandleBandarQStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 10, new NetWorkManager.msghandler(OnBandarQGameDealing));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 11, new NetWorkManager.msghandler(OnBandarQChipsAdded));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 12, new NetWorkManager.msghandler(OnBandarQIsOnlineReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType9, 13, new NetWorkManager.msghandler(HandleBandarQShowCard));

        // The group "10" key string is declared before its header comment, and sub-commands 1
        // through 13 follow.
        string gameType10 = "10";
        /*Game 10处理消息*/
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 1, new NetWorkManager.msghandler(OnAduQSendHandCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 2, new NetWorkManager.msghandler(HandleAduQSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 3, new NetWorkManager.msghandler(HandleAduQWillSameGame));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 4, new NetWorkManager.msghandler(OnAduQWillLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 5, new NetWorkManager.msghandler(OnAduQWillStandup));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 6, new NetWorkManager.msghandler(HandleAduQCompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 7, new NetWorkManager.msghandler(HandleAduQGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 8, new NetWorkManager.msghandler(OnAduQGameStatus));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 9, new NetWorkManager.msghandler(HandleAduqStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 10, new NetWorkManager.msghandler(HandleAduQDealing));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 11, new NetWorkManager.msghandler(OnAduQAddChips));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 12, new NetWorkManager.msghandler(RespondIsOnline));
        NetWorkManager.UnregisterGroupMsgHandler(gameType10, 13, new NetWorkManager.msghandler(HandleAduQShowCard));

        string gameType11 = "11";
        /*Game 11处理消息*/
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 1, new NetWorkManager.msghandler(HandleSakongHandCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 2, new NetWorkManager.msghandler(HandleSakongSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 3, new NetWorkManager.msghandler(HandleWillSameGame));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 4, new NetWorkManager.msghandler(HandleSakongWillLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 5, new NetWorkManager.msghandler(OnWillStandupReceived));
        // OnSakongCompCards, defined above, is the group "11" entry for sub-command 6.
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 6, new NetWorkManager.msghandler(OnSakongCompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 7, new NetWorkManager.msghandler(HandleSakongGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 8, new NetWorkManager.msghandler(HandleSakongGameStatus));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 9, new NetWorkManager.msghandler(HandleSakongStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 10, new NetWorkManager.msghandler(OnGameDealingReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 11, new NetWorkManager.msghandler(OnSakongAddChips));
        NetWorkManager.UnregisterGroupMsgHandler(gameType11, 12, new NetWorkManager.msghandler(HandleOnlineStatus));

        // Group "12" has no header comment. Its sub-commands 1 through 16 are listed out of order,
        // and sub-command 2 names OnOglokBetConfirm from above.
        string gameType12 = "12";
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 1, new NetWorkManager.msghandler(OnOglokSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 12, new NetWorkManager.msghandler(HandleOglokBackLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 6, new NetWorkManager.msghandler(OnOglokSendBet2x));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 3, new NetWorkManager.msghandler(HandleOglokBetUndo));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 5, new NetWorkManager.msghandler(OnOglokSendSameGame));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 4, new NetWorkManager.msghandler(OnOglokSendBetClear));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 8, new NetWorkManager.msghandler(HandleOglokGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 2, new NetWorkManager.msghandler(OnOglokBetConfirm));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 10, new NetWorkManager.msghandler(OnOglokGameDealing));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 9, new NetWorkManager.msghandler(HandleOglokStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 13, new NetWorkManager.msghandler(HandleOglokBallList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 7, new NetWorkManager.msghandler(HandleOglokGameResult));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 11, new NetWorkManager.msghandler(HandleOglokRoomList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 14, new NetWorkManager.msghandler(OnRouletteRowHistory2));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 15, new NetWorkManager.msghandler(HandleRouletteHistory));
        NetWorkManager.UnregisterGroupMsgHandler(gameType12, 16, new NetWorkManager.msghandler(HandleOglokBetError));

        // Group "13" runs from 1 to 17 out of order, and sub-command 5 names OnSicboSameGame from
        // above.
        string gameType13 = "13";
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 1, new NetWorkManager.msghandler(OnSicboSendBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 12, new NetWorkManager.msghandler(OnSicboRoomBackLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 6, new NetWorkManager.msghandler(OnSicboSendBet2x));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 3, new NetWorkManager.msghandler(HandleSicboBetUndo));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 5, new NetWorkManager.msghandler(OnSicboSameGame));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 4, new NetWorkManager.msghandler(HandleSicboBetClear));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 8, new NetWorkManager.msghandler(HandleSicboGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 2, new NetWorkManager.msghandler(HandleSicboBetConfirm));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 10, new NetWorkManager.msghandler(HandleSicboDealing));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 9, new NetWorkManager.msghandler(OnSicboGameStopBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 13, new NetWorkManager.msghandler(HandleSicboHistory));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 7, new NetWorkManager.msghandler(HandleSicboGameResult));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 11, new NetWorkManager.msghandler(HandleSicboRoomList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 16, new NetWorkManager.msghandler(HandSICBOAnimalHistoryResult));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 14, new NetWorkManager.msghandler(HandleRowHistory));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 15, new NetWorkManager.msghandler(OnQueryHistoryReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType13, 17, new NetWorkManager.msghandler(HandleSicboBetError));

        /*Game 14处理消息*/
        string gameType14 = "14";
        // Group "14" reuses HandleLobbyWordPoker7 for sub-command 12, and sub-commands 2 and 4
        // name the Big2 handlers OnBig2NoticeBet and OnBig2CompCards.
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 12, new NetWorkManager.msghandler(HandleLobbyWordPoker7));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 9, new NetWorkManager.msghandler(HandleBig2RoomList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 10, new NetWorkManager.msghandler(HandleBig2RoomDetail));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 1, new NetWorkManager.msghandler(OnBig2SendHandCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 3, new NetWorkManager.msghandler(OnBig2SendBetReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 5, new NetWorkManager.msghandler(HandleBig2GameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 6, new NetWorkManager.msghandler(OnBig2GameStatusReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 15, new NetWorkManager.msghandler(OnBig2IsOnlineReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 4, new NetWorkManager.msghandler(OnBig2CompCards));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 2, new NetWorkManager.msghandler(OnBig2NoticeBet));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 7, new NetWorkManager.msghandler(HandleBig2WillLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 8, new NetWorkManager.msghandler(HandleBig2WillStandup));
        NetWorkManager.UnregisterGroupMsgHandler(gameType14, 11, new NetWorkManager.msghandler(HandleBig2CancelAutoPlay));
        // RegisterHandlers2 runs after groups "4" through "14" have been processed and before
        // groups "30" and "40".
        RegisterHandlers2();

        /*Game 30处理消息*/
        string gameType30 = "30";
        // Group "30" keys are scattered between 1 and 20, and sub-command 8 names
        // OnJokerPokerLeave from above.
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 1, new NetWorkManager.msghandler(HandleJokerPokerGameStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 2, new NetWorkManager.msghandler(HandleJokerHoldCard));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 7, new NetWorkManager.msghandler(HandleJokerRoomList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 9, new NetWorkManager.msghandler(IgnoreMessageB));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 13, new NetWorkManager.msghandler(OnGambleSelectReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 12, new NetWorkManager.msghandler(HandleJokerGambleSelectStart));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 14, new NetWorkManager.msghandler(OnExitGambleReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 17, new NetWorkManager.msghandler(HandleSaveBalanceMessage));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 16, new NetWorkManager.msghandler(OnJokerPokerGmMessage));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 8, new NetWorkManager.msghandler(OnJokerPokerLeave));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 18, new NetWorkManager.msghandler(HandleBalanceRefresh));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 19, new NetWorkManager.msghandler(OnJackpotQueried));
        NetWorkManager.UnregisterGroupMsgHandler(gameType30, 20, new NetWorkManager.msghandler(OnRoomGameLogReceived));

        /*Game 40处理消息*/
        string gameType40 = "40";
        // Group "40" is the last block and has four entries, for sub-commands 1, 12, 11 and 14.
        NetWorkManager.UnregisterGroupMsgHandler(gameType40, 1, new NetWorkManager.msghandler(OnLotterySendBetReceived));
        NetWorkManager.UnregisterGroupMsgHandler(gameType40, 12, new NetWorkManager.msghandler(HandleRoomBackLobby));
        NetWorkManager.UnregisterGroupMsgHandler(gameType40, 11, new NetWorkManager.msghandler(HandleLotteryCountryList));
        NetWorkManager.UnregisterGroupMsgHandler(gameType40, 14, new NetWorkManager.msghandler(HandleLotteryBalanceRefresh));
    }
}
