/*
 * Turns incoming server packets into game notifications and sends two lobby requests.
 * RegisterHandlers binds top-level command ids and, for each game id string, numbered sub-commands
 * to handler methods; ResetAndRegister runs it after Reset. Most game handlers follow one path:
 * parse the packet as an SC_CMD_GAME_MESSAGE envelope, deserialize its body.privatedata JSON
 * string into a game-specific message, wrap that in a per-game event, and pass it to
 * GlobalEventNotify.Fire with id 9. Several handlers first pass the message's logicSeq to
 * CheckLogicSeq. The bank handlers skip the privatedata step and fire ids 20 and 21.
 */
using System;
using UnityEngine;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Registered for sub-command 14 of game "13". It decodes the row-history payload with the
    /// RouletteProto type and wraps it in a SicboEvent with subCmd 14, the same number it is
    /// registered under. A null packet is ignored: nothing is parsed and nothing fires.
    /// </summary>
    private void HandleRowHistory(NetPacket a)
    {
        if (a != null)
        {
            // The envelope is the same for every game; only the JSON text in body.privatedata
            // differs, and the next line decodes it in a second step.
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            // JsonUtility keeps a field's initial value when the JSON omits it, so a missing
            // member reads as its default rather than causing a failure.
            RouletteProto.SC_SUBS_QUERY_ROW_HISTORY data = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { subCmd = 14, @rowHistory = data };
            // Every game handler in this file fires id 9, so the event's type together with its
            // subCmd is what tells one message apart from another under that id.
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }

    /// <summary>
    /// Decodes a Big2 will-lobby message into a Big2Event with subCmd 7, the number under which
    /// HandleBig2WillLobby is registered for game "14".
    /// </summary>
    private void HandleBig2WillLobby2(NetPacket evt)
    {
        if (evt != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            // Precondition: the packet must decode to an envelope with a body. Only a null packet
            // is checked for.
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_WILL_LOBBY recieve = JsonUtility.FromJson<Big2Proto.SC_SUBS_WILL_LOBBY>(_outcome.body.privatedata);
            // Only subCmd and willLobby are set on the event; every other field keeps its initial
            // value.
            Big2Event eventRoleData;
            eventRoleData = new Big2Event();
            eventRoleData.subCmd = 7;
            eventRoleData.willLobby = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            // Fire is called only after CheckLogicSeq has returned, so the sequence value has been
            // updated before the event is handed over.
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }

    //查询余额
    public void SendCheckBalance()
    {
        // Builds a balance request. Only cmd is set on it. Replies that arrive as
        // CMD_CHECK_BALANCE are routed to HandleCheckBalance by the table in RegisterHandlers.
        ClientProto.CS_CMD_CHECK_BALANCE json = new ClientProto.CS_CMD_CHECK_BALANCE();
        json.cmd = 81;
        // The request goes out as JSON text. With only cmd set, it carries cmd 81 and the initial
        // values of any other serialized fields.
        string message = JsonUtility.ToJson(json);
        NetWorkManager.Send(message, false);
    }
    /// <summary>
    /// Registered for sub-command 6 of game "9". Publishes compare-cards results as a BandarQEvent
    /// with subCmd 6, after the message's logicSeq has been checked.
    /// </summary>
    private void HandleBandarQCompCards(NetPacket a)
    {
        if (a != null)
        {
            // Parse reads the whole packet as the generic envelope. The BandarQ-specific part is
            // only the JSON string decoded on the next line.
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_COMP_CARDS_RES data = JsonUtility.FromJson<BandarQProto.SC_SUBS_COMP_CARDS_RES>(_result.body.privatedata);
            BandarQEvent eventRoleData;
            eventRoleData = new BandarQEvent();
            eventRoleData.subCmd = 6;
            eventRoleData.compCardsRes = data;
            //刷新最大logicSeq
            CheckLogicSeq(data.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Decodes a Sicbo stop-bet message into a SicboEvent with subCmd 9. Unlike the Big2 and
    /// BandarQ handlers, it does not pass logicSeq to CheckLogicSeq.
    /// </summary>
    private void HandleSicboStopBet(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_GAME_STOP_BET data = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_STOP_BET>(_outcome.body.privatedata);
            SicboEvent notify = new SicboEvent() { subCmd = 9, stopBet = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Sends an auto-seat request with cmd 45. The four arguments are copied unchanged into the
    /// request body, and no range or null checks are made. Replies under CMD_AUTO_SITDOWN are
    /// routed to OnAutoSitDownResult.
    /// </summary>
    public void SendAutoSitdown(string gameid, int roomType, int playerCount, int isFast)
    {
        PageManager.bax(PageManager.sn, false);
        // Logs roomType at error level on every call, so the value appears even in logs filtered
        // to errors.
        UnityEngine.Debug.LogError("AutoSeat:" + roomType);
        ClientProto.CS_CMD_AUTO_SITDOWN protocal = new ClientProto.CS_CMD_AUTO_SITDOWN();
        protocal.cmd = 45;
        // A new body object is created before its fields are written. Apart from cmd, the four
        // values below are the request's only data.
        protocal.body = new ClientProto.CS_CMD_AUTO_SITDOWN_body();
        protocal.body.roomType = roomType;
        protocal.body.gameid = gameid;
        protocal.body.playerCount = playerCount;
        protocal.body.isFast = isFast;
        // The body is serialized as a nested JSON object inside the request, for example roomType
        // and gameid under a body key next to cmd 45.
        string msg = JsonUtility.ToJson(protocal);
        NetWorkManager.Send(msg, false);
    }
    /// <summary>
    /// Decodes AduQ game status using DrariTia.SC_SUBS_GAME_STATUS and publishes it as an AduQEvent
    /// with subCmd 8. That is the number under which OnAduQGameStatus is registered for game "10".
    /// No logicSeq check is made.
    /// </summary>
    private void HandleAduQGameStatus(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_GAME_STATUS data = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_STATUS>(_result.body.privatedata);
            AduQEvent notify = new AduQEvent() { subCmd = 8, gameStatus = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Decodes a roulette bet message into a RouletteEvent with subCmd 1, the number under which
    /// HandleRouletteSendBet is registered for game "7".
    /// </summary>
    private void HandleRouletteSendBet2(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET data = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET>(_result.body.privatedata);
            RouletteEvent notify = new RouletteEvent() { subCmd = 1, sendBet = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Registered for sub-command 8 of game "14". Decodes a Big2 will-standup message, checks its
    /// logicSeq, then publishes it as a Big2Event with subCmd 8.
    /// </summary>
    private void HandleBig2WillStandup(NetPacket evt)
    {
        if (evt != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            // The decoded message supplies both the event payload and the logicSeq passed to
            // CheckLogicSeq below. If the JSON omits logicSeq, the field's initial value is what
            // gets checked.
            Big2Proto.SC_SUBS_WILL_STANDUP recieve = JsonUtility.FromJson<Big2Proto.SC_SUBS_WILL_STANDUP>(_outcome.body.privatedata);
            Big2Event eventRoleData;
            eventRoleData = new Big2Event();
            eventRoleData.subCmd = 8;
            eventRoleData.willStandup = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Handler for the top-level CMD_INSERT_BANK command. The packet is parsed directly as
    /// SC_CMD_INSERT_BANK, with no privatedata step, and the whole parsed object is published in a
    /// BankDepositEvent with Fire id 21.
    /// </summary>
    private void HandleInsertBank(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_INSERT_BANK _result = a.Parse<ClientProto.SC_CMD_INSERT_BANK>();
            BankDepositEvent eventData;
            eventData = new BankDepositEvent();
            eventData.insertBank = _result;
            Singleton<GlobalEventNotify>.GetInstance().Fire(21, eventData);
        }
    }
    /// <summary>
    /// Handler for CMD_QUERY_BANK_WITHDRAW. The packet is parsed directly and published with Fire
    /// id 20. Listeners under that id receive the withdraw data through the withdraw field of a
    /// BankNameLengthEvent.
    /// </summary>
    private void HandleQueryBankWithdraw(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_QUERY_BANK_WITHDRAW _result = a.Parse<ClientProto.SC_CMD_QUERY_BANK_WITHDRAW>();
            BankNameLengthEvent eventData;
            eventData = new BankNameLengthEvent();
            eventData.withdraw = _result;
            Singleton<GlobalEventNotify>.GetInstance().Fire(20, eventData);
        }
    }
    /// <summary>
    /// Decodes a BandarQ show-card message into a BandarQEvent with subCmd 13, the number under
    /// which HandleBandarQShowCard is registered for game "9". No logicSeq check is made.
    /// </summary>
    private void HandleBandarQShowCard2(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_SHOW_CARD data = JsonUtility.FromJson<BandarQProto.SC_SUBS_SHOW_CARD>(_result.body.privatedata);
            BandarQEvent notify = new BandarQEvent() { subCmd = 13, showCard = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Registered for sub-command 3 of game "6". Decodes a Poker7 set-full message, checks its
    /// logicSeq, and publishes it as a Poker7Event with subCmd 3.
    /// </summary>
    private void HandlePoker7SetFull(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SET_FULL data = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SET_FULL>(_result.body.privatedata);
            Poker7Event eventRoleData;
            eventRoleData = new Poker7Event();
            eventRoleData.subCmd = 3;
            eventRoleData.setFull = data;
            //刷新最大logicSeq
            CheckLogicSeq(data.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Registered for sub-command 12 of game "10". Instead of firing a local event, it builds a
    /// reply: it takes uniqueId from the incoming message and passes reply JSON to PageManager.bbb,
    /// together with the incoming gameid and sub-command 12. Example: an incoming uniqueId "u1"
    /// yields reply JSON with uniqueId "u1" and every other field of SC_SUBS_IS_ONLINE at its
    /// initial value.
    /// </summary>
    private void RespondIsOnline(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_IS_ONLINE recieve = JsonUtility.FromJson<DrariTia.SC_SUBS_IS_ONLINE>(_outcome.body.privatedata);
            // A fresh object is built so that only uniqueId carries over into the reply. All other
            // fields the server sent are dropped.
            DrariTia.SC_SUBS_IS_ONLINE data =
                    new DrariTia.SC_SUBS_IS_ONLINE
                    {
                        uniqueId = recieve.uniqueId
                    };

            string msg = JsonUtility.ToJson(data);
            // gameid is taken from the incoming envelope, so the reply names the same game as the
            // request. The 12 mirrors the sub-command this handler is registered under.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, _outcome.gameid, 12, msg);
        }
    }
    /// <summary>
    /// Decodes a history-detail message with the RouletteProto type and publishes it as a
    /// SicboEvent with subCmd 15. No logicSeq check is made.
    /// </summary>
    private void HandleRouletteHistoryDetail2(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_HISTORY_Detail data = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { subCmd = 15, historyDetail = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Registered for sub-command 3 of game "7". Publishes the bet-undo result as a RouletteEvent
    /// with subCmd 3, without a logicSeq check.
    /// </summary>
    private void HandleRouletteSendBetUndo(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_UNDO data = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_UNDO>(_result.body.privatedata);
            RouletteEvent notify = new RouletteEvent() { subCmd = 3, betUndo = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Decodes a Sicbo double-bet message into a SicboEvent with subCmd 6, the number under which
    /// OnSicboSendBet2x is registered for game "13".
    /// </summary>
    private void HandleSicboSendBet2x(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_SEND_BET_2X data = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_2X>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { subCmd = 6, sendBet2X = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Maps top-level commands through byv, and per-game sub-commands through byx, to their
    /// handlers. byx is keyed by a game id string and a sub-command number. Some handlers serve
    /// more than one entry: HandleLobbyWordPoker7 is registered both for CMD_LOBBY_WORD_BIG2 and for
    /// sub-command 12 of game "14".
    /// </summary>
    private void RegisterHandlers()
    {
        // Each delegate wraps an instance method, so every handler runs against this LobbyManager
        // instance and can read and change its state.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_ROOMLIST, new NetWorkManager.msghandler(HandleRoomListQuery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, new NetWorkManager.msghandler(HandleChangePasswordResult));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_HEAD, new NetWorkManager.msghandler(HandleChangeHead));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_NICKNAME, new NetWorkManager.msghandler(OnChangeNickname));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_JACKPOT_PUSH, new NetWorkManager.msghandler(HandleJackpotPush));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_AUTO_SITDOWN, new NetWorkManager.msghandler(OnAutoSitDownResult));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_ENTER, new NetWorkManager.msghandler(OnRoomEnterReceived));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_STANDUP, new NetWorkManager.msghandler(HandleRoomStandup));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_SITDOWN, new NetWorkManager.msghandler(OnRoomSitDown));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_COUNTDOWN, new NetWorkManager.msghandler(HandleRoomCountdown));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_BACKLOBBY, new NetWorkManager.msghandler(OnRoomBackLobby));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY, new NetWorkManager.msghandler(HandleGameHistory));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROLLING_BROADMSG, new NetWorkManager.msghandler(HandleRollingBroadcast));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_RECONNECT_LOGIN, new NetWorkManager.msghandler(HandReloginEvent));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHAT, new NetWorkManager.msghandler(HandleChat));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_JACKPOT_WINLIST, new NetWorkManager.msghandler(HandleJackpotWinList));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_JACKPOT, new NetWorkManager.msghandler(HandleJackpotQuery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_KICK_RELOGIN, new NetWorkManager.msghandler(HandReloginKick));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, new NetWorkManager.msghandler(HandleRoomPlayerCount));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_QUICKSEAT_INFO, new NetWorkManager.msghandler(HandQuickSeatInfoMsgEvent));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_MARQUEE_MSG, new NetWorkManager.msghandler(QueueMarqueeText));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK, new NetWorkManager.msghandler(HandleBankQuery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_DEPOSIT, new NetWorkManager.msghandler(HandleBankDeposit));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_BONUS, new NetWorkManager.msghandler(HandleBankBonusQuery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_WITHDRAW, new NetWorkManager.msghandler(HandleQueryBankWithdraw));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_STATUS, new NetWorkManager.msghandler(HandleBankStatusQuery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_NAME_LENGTH, new NetWorkManager.msghandler(OnBankNameLengthReceived));
        // HandleInsertBank and HandleQueryBankWithdraw in this file publish with Fire ids 21 and
        // 20 respectively, not with the game id 9.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_INSERT_BANK, new NetWorkManager.msghandler(HandleInsertBank));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_DOING_BANK_DEPOSIT, new NetWorkManager.msghandler(HandleBankDepositResponse));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_DOING_BANK_WTIHDRAW, new NetWorkManager.msghandler(OnDoingBankWithdraw));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, new NetWorkManager.msghandler(HandleChangePasswordResult2));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL, new NetWorkManager.msghandler(OnQueryTransAll));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, new NetWorkManager.msghandler(OnQueryTransAll2));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE, new NetWorkManager.msghandler(HandleQueryTransWinLose));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, new NetWorkManager.msghandler(HandleTransWinLoseQuery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHECK_BALANCE, new NetWorkManager.msghandler(HandleCheckBalance));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, new NetWorkManager.msghandler(HandleGameHistoryRefresh));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_7POKER, new NetWorkManager.msghandler(HandleLobbyWord));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, new NetWorkManager.msghandler(HandleMailReadStatus));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_RULES, new NetWorkManager.msghandler(OnBankRuleReceived));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ADD_CHIPS, new NetWorkManager.msghandler(HandlePurchaseSuccess));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, new NetWorkManager.msghandler(OnQueryGameHistory));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, new NetWorkManager.msghandler(OnGameHistory));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_ADUQ, new NetWorkManager.msghandler(OnGameHistoryItems));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, new NetWorkManager.msghandler(OnGameHistoryRecords));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_BIG2, new NetWorkManager.msghandler(HandleLobbyWordPoker7));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_GAME, new NetWorkManager.msghandler(OnLobbyWordGame));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, new NetWorkManager.msghandler(HandleLotteryHistory));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, new NetWorkManager.msghandler(HandleLotteryNumber));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, new NetWorkManager.msghandler(HandleWinnerLottery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, new NetWorkManager.msghandler(ShowLotteryDetail));

        // Game ids are strings, so the group key here is the text "4" and not a number. From this
        // point each block binds sub-command numbers for one game. The same number means different
        // things in different games: for example, 12 goes to OnPoker7RoomList for "6" but to
        // HandleIsOnlineQuery for "8".
        string texasGame = "4";
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 1, new NetWorkManager.msghandler(HandleTexasHandCard));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 2, new NetWorkManager.msghandler(HandleTexasPublicCards));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 3, new NetWorkManager.msghandler(OnTexasNoticeBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 4, new NetWorkManager.msghandler(HandleTexasSendBet));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 5, new NetWorkManager.msghandler(HandleTexasCompCards));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 7, new NetWorkManager.msghandler(HandleTexasGameStart));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 8, new NetWorkManager.msghandler(OnTexasGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 9, new NetWorkManager.msghandler(HandleTexasPreSelection));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 10, new NetWorkManager.msghandler(HandleTexasPreselection));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 12, new NetWorkManager.msghandler(OnTexasUpdatePotList));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 14, new NetWorkManager.msghandler(HandleTexasAddChips));
        NetWorkManager.RegisterGroupMsgHandler(texasGame, 15, new NetWorkManager.msghandler(OnTexasIsOnline));

        // Domino uses sub-commands 1 to 16 with gaps at 6, 11 and 13. A number with no entry gets
        // no handler from this method.
        string dominoGame = "5";
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 1, new NetWorkManager.msghandler(OnDominoSendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 2, new NetWorkManager.msghandler(HandleDominoPublicCards));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 3, new NetWorkManager.msghandler(HandleDominoNoticeBetEvent));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 4, new NetWorkManager.msghandler(HandleDominoBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 5, new NetWorkManager.msghandler(HandleDominoCompCards));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 7, new NetWorkManager.msghandler(OnDominoGameStartReceived));
        // HandleDominoGameStatus, defined in this file, serves Domino sub-command 8.
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 8, new NetWorkManager.msghandler(HandleDominoGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 9, new NetWorkManager.msghandler(HandleDominoPreSelection));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 10, new NetWorkManager.msghandler(HandleDominoPreselection));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 12, new NetWorkManager.msghandler(HandleDominoPotList));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 14, new NetWorkManager.msghandler(OnDominoAddChips));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 15, new NetWorkManager.msghandler(HandleDominoIsOnline));
        NetWorkManager.RegisterGroupMsgHandler(dominoGame, 16, new NetWorkManager.msghandler(HandleDominoLastCard));

        // Poker7 entries are listed out of numeric order; each call names its key explicitly.
        // Sub-commands 10, 11 and 14 get no entry here.
        string poker7Game = "6";
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 12, new NetWorkManager.msghandler(OnPoker7RoomList));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 1, new NetWorkManager.msghandler(OnCallInReceived));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 2, new NetWorkManager.msghandler(HandlePoker7CallIn));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 3, new NetWorkManager.msghandler(HandlePoker7SetFull));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 4, new NetWorkManager.msghandler(HandlePoker7SendBet));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 5, new NetWorkManager.msghandler(OnPoker7SendBet));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 6, new NetWorkManager.msghandler(OnPoker7SendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 7, new NetWorkManager.msghandler(HandlePoker7CompCards));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 9, new NetWorkManager.msghandler(HandlePoker7GameStart));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 13, new NetWorkManager.msghandler(HandlePoker7RoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 8, new NetWorkManager.msghandler(HandlePoker7CompCardsEnd));
        NetWorkManager.RegisterGroupMsgHandler(poker7Game, 15, new NetWorkManager.msghandler(HandlePoker7RefreshBalance));

        // Roulette binds every sub-command from 1 to 16. Its bet-undo handler at 3 and its
        // double-bet handler at 6 are defined in this file.
        string rouletteGame = "7";
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 1, new NetWorkManager.msghandler(HandleRouletteSendBet));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 12, new NetWorkManager.msghandler(OnRouletteRoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 6, new NetWorkManager.msghandler(HandleRouletteSendBet2x));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 3, new NetWorkManager.msghandler(HandleRouletteSendBetUndo));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 5, new NetWorkManager.msghandler(HandleRouletteSameGame));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 4, new NetWorkManager.msghandler(HandleRouletteBetClear));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 8, new NetWorkManager.msghandler(HandleRouletteGameStart));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 2, new NetWorkManager.msghandler(HandleRouletteBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 7, new NetWorkManager.msghandler(OnRouletteGameResult));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 10, new NetWorkManager.msghandler(OnRouletteDealing));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 9, new NetWorkManager.msghandler(HandleRouletteStopBet));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 13, new NetWorkManager.msghandler(OnRouletteQueryHistory));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 11, new NetWorkManager.msghandler(OnRouletteRoomListQueried));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 14, new NetWorkManager.msghandler(OnRouletteRowHistory));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 15, new NetWorkManager.msghandler(HandleRouletteHistoryDetail));
        NetWorkManager.RegisterGroupMsgHandler(rouletteGame, 16, new NetWorkManager.msghandler(HandleRouletteBetError));
        // This top-level registration sits among the game blocks but goes through
        // RegisterMsgHandler. It is therefore keyed by CommandId alone and belongs to no game id.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, new NetWorkManager.msghandler(HandleNumberGameLeave));

        // Dadu binds every sub-command from 1 to 12.
        string daduGame = "8";
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 1, new NetWorkManager.msghandler(HandleDaduHandCards));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 2, new NetWorkManager.msghandler(OnDaduSendBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 3, new NetWorkManager.msghandler(HandleDaduWillSameGame));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 4, new NetWorkManager.msghandler(OnDaduWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 5, new NetWorkManager.msghandler(HandleWillStandup));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 6, new NetWorkManager.msghandler(HandleDaduCompCards));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 7, new NetWorkManager.msghandler(OnDaduGameStart));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 8, new NetWorkManager.msghandler(HandleDaduGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 9, new NetWorkManager.msghandler(OnDaduGameStopBet));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 10, new NetWorkManager.msghandler(HandleDaduGameDealing));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 11, new NetWorkManager.msghandler(OnDaduAddChipsReceived));
        NetWorkManager.RegisterGroupMsgHandler(daduGame, 12, new NetWorkManager.msghandler(HandleIsOnlineQuery));

        // BandarQ binds every sub-command from 1 to 13. Sub-commands 5 and 6 go to handlers
        // defined in this file, both of which check logicSeq.
        string bandarQGame = "9";
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 1, new NetWorkManager.msghandler(OnBandarQSendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 2, new NetWorkManager.msghandler(HandleBandarQSendBet));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 3, new NetWorkManager.msghandler(OnBandarQSameGameConfirmed));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 4, new NetWorkManager.msghandler(OnBandarQWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 5, new NetWorkManager.msghandler(HandleBandarQWillStandup));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 6, new NetWorkManager.msghandler(HandleBandarQCompCards));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 7, new NetWorkManager.msghandler(OnBandarQGameStartReceived));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 8, new NetWorkManager.msghandler(HandJokerPokerAllInAndResultNotify));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 9, new NetWorkManager.msghandler(HandleBandarQStopBet));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 10, new NetWorkManager.msghandler(OnBandarQGameDealing));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 11, new NetWorkManager.msghandler(OnBandarQChipsAdded));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 12, new NetWorkManager.msghandler(OnBandarQIsOnlineReceived));
        NetWorkManager.RegisterGroupMsgHandler(bandarQGame, 13, new NetWorkManager.msghandler(HandleBandarQShowCard));

        // AduQ binds 1 to 13. Its sub-command 12 goes to RespondIsOnline, which sends a reply
        // instead of firing an event.
        string aduQGame = "10";
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 1, new NetWorkManager.msghandler(OnAduQSendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 2, new NetWorkManager.msghandler(HandleAduQSendBet));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 3, new NetWorkManager.msghandler(HandleAduQWillSameGame));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 4, new NetWorkManager.msghandler(OnAduQWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 5, new NetWorkManager.msghandler(OnAduQWillStandup));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 6, new NetWorkManager.msghandler(HandleAduQCompCards));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 7, new NetWorkManager.msghandler(HandleAduQGameStart));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 8, new NetWorkManager.msghandler(OnAduQGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 9, new NetWorkManager.msghandler(HandleAduqStopBet));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 10, new NetWorkManager.msghandler(HandleAduQDealing));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 11, new NetWorkManager.msghandler(OnAduQAddChips));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 12, new NetWorkManager.msghandler(RespondIsOnline));
        NetWorkManager.RegisterGroupMsgHandler(aduQGame, 13, new NetWorkManager.msghandler(HandleAduQShowCard));

        // Sakong binds every sub-command from 1 to 12.
        string sakongGame = "11";
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 1, new NetWorkManager.msghandler(HandleSakongHandCards));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 2, new NetWorkManager.msghandler(HandleSakongSendBet));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 3, new NetWorkManager.msghandler(HandleWillSameGame));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 4, new NetWorkManager.msghandler(HandleSakongWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 5, new NetWorkManager.msghandler(OnWillStandupReceived));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 6, new NetWorkManager.msghandler(OnSakongCompCards));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 7, new NetWorkManager.msghandler(HandleSakongGameStart));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 8, new NetWorkManager.msghandler(HandleSakongGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 9, new NetWorkManager.msghandler(HandleSakongStopBet));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 10, new NetWorkManager.msghandler(OnGameDealingReceived));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 11, new NetWorkManager.msghandler(OnSakongAddChips));
        NetWorkManager.RegisterGroupMsgHandler(sakongGame, 12, new NetWorkManager.msghandler(HandleOnlineStatus));

        // Oglok binds 1 to 16 and keeps its bet-error handler at 16, as Roulette does.
        string oglokGame = "12";
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 1, new NetWorkManager.msghandler(OnOglokSendBet));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 12, new NetWorkManager.msghandler(HandleOglokBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 6, new NetWorkManager.msghandler(OnOglokSendBet2x));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 3, new NetWorkManager.msghandler(HandleOglokBetUndo));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 5, new NetWorkManager.msghandler(OnOglokSendSameGame));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 4, new NetWorkManager.msghandler(OnOglokSendBetClear));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 8, new NetWorkManager.msghandler(HandleOglokGameStart));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 2, new NetWorkManager.msghandler(OnOglokBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 10, new NetWorkManager.msghandler(OnOglokGameDealing));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 9, new NetWorkManager.msghandler(HandleOglokStopBet));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 7, new NetWorkManager.msghandler(HandleOglokGameResult));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 13, new NetWorkManager.msghandler(HandleOglokBallList));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 11, new NetWorkManager.msghandler(HandleOglokRoomList));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 14, new NetWorkManager.msghandler(OnRouletteRowHistory2));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 15, new NetWorkManager.msghandler(HandleRouletteHistory));
        NetWorkManager.RegisterGroupMsgHandler(oglokGame, 16, new NetWorkManager.msghandler(HandleOglokBetError));

        // Sicbo binds 1 to 17, and its bet-error handler sits at 17 rather than 16. Sub-command 14
        // goes to HandleRowHistory, defined in this file.
        string sicboGame = "13";
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 1, new NetWorkManager.msghandler(OnSicboSendBet));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 12, new NetWorkManager.msghandler(OnSicboRoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 6, new NetWorkManager.msghandler(OnSicboSendBet2x));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 3, new NetWorkManager.msghandler(HandleSicboBetUndo));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 5, new NetWorkManager.msghandler(OnSicboSameGame));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 4, new NetWorkManager.msghandler(HandleSicboBetClear));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 8, new NetWorkManager.msghandler(HandleSicboGameStart));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 2, new NetWorkManager.msghandler(HandleSicboBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 10, new NetWorkManager.msghandler(HandleSicboDealing));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 9, new NetWorkManager.msghandler(OnSicboGameStopBet));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 13, new NetWorkManager.msghandler(HandleSicboHistory));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 7, new NetWorkManager.msghandler(HandleSicboGameResult));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 11, new NetWorkManager.msghandler(HandleSicboRoomList));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 16, new NetWorkManager.msghandler(HandSICBOAnimalHistoryResult));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 14, new NetWorkManager.msghandler(HandleRowHistory));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 15, new NetWorkManager.msghandler(OnQueryHistoryReceived));
        NetWorkManager.RegisterGroupMsgHandler(sicboGame, 17, new NetWorkManager.msghandler(HandleSicboBetError));

        // Big2 binds 1 to 12 plus 15, leaving 13 and 14 unbound. Sub-command 8 goes to
        // HandleBig2WillStandup in this file.
        string big2Game = "14";
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 12, new NetWorkManager.msghandler(HandleLobbyWordPoker7));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 9, new NetWorkManager.msghandler(HandleBig2RoomList));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 10, new NetWorkManager.msghandler(HandleBig2RoomDetail));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 1, new NetWorkManager.msghandler(OnBig2SendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 3, new NetWorkManager.msghandler(OnBig2SendBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 5, new NetWorkManager.msghandler(HandleBig2GameStart));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 6, new NetWorkManager.msghandler(OnBig2GameStatusReceived));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 15, new NetWorkManager.msghandler(OnBig2IsOnlineReceived));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 4, new NetWorkManager.msghandler(OnBig2CompCards));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 2, new NetWorkManager.msghandler(OnBig2NoticeBet));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 7, new NetWorkManager.msghandler(HandleBig2WillLobby));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 8, new NetWorkManager.msghandler(HandleBig2WillStandup));
        NetWorkManager.RegisterGroupMsgHandler(big2Game, 11, new NetWorkManager.msghandler(HandleBig2CancelAutoPlay));
        // RegisterMessageHandlers runs between the Big2 and Joker Poker blocks, so whatever it
        // registers is added before the Joker Poker and lottery entries.
        RegisterMessageHandlers();

        // Joker Poker uses the highest sub-command numbers in this method, up to 20. It leaves 3
        // to 6, 10, 11 and 15 unbound. Its sub-command 12 goes to HandleJokerGambleSelectStart in
        // this file.
        string jokerPokerGame = "30";
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 1, new NetWorkManager.msghandler(HandleJokerPokerGameStart));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 2, new NetWorkManager.msghandler(HandleJokerHoldCard));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 7, new NetWorkManager.msghandler(HandleJokerRoomList));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 9, new NetWorkManager.msghandler(IgnoreMessageB));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 13, new NetWorkManager.msghandler(OnGambleSelectReceived));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 12, new NetWorkManager.msghandler(HandleJokerGambleSelectStart));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 14, new NetWorkManager.msghandler(OnExitGambleReceived));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 17, new NetWorkManager.msghandler(HandleSaveBalanceMessage));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 16, new NetWorkManager.msghandler(OnJokerPokerGmMessage));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 8, new NetWorkManager.msghandler(OnJokerPokerLeave));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 18, new NetWorkManager.msghandler(HandleBalanceRefresh));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 19, new NetWorkManager.msghandler(OnJackpotQueried));
        NetWorkManager.RegisterGroupMsgHandler(jokerPokerGame, 20, new NetWorkManager.msghandler(OnRoomGameLogReceived));

        // The lottery game binds only four sub-commands: 1, 11, 12 and 14.
        string lotteryGame = "40";
        NetWorkManager.RegisterGroupMsgHandler(lotteryGame, 1, new NetWorkManager.msghandler(OnLotterySendBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(lotteryGame, 12, new NetWorkManager.msghandler(HandleRoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(lotteryGame, 11, new NetWorkManager.msghandler(HandleLotteryCountryList));
        NetWorkManager.RegisterGroupMsgHandler(lotteryGame, 14, new NetWorkManager.msghandler(HandleLotteryBalanceRefresh));
    }
    /// <summary>
    /// Registered for sub-command 8 of game "5". Decodes the Domino game status and fires it with
    /// id 9 inside a DominoEvent. No logicSeq check is made.
    /// </summary>
    private void HandleDominoGameStatus(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DominoProto.SC_SUBS_GAME_STATUS recieve = JsonUtility.FromJson<DominoProto.SC_SUBS_GAME_STATUS>(_outcome.body.privatedata);
            DominoEvent obj;
            obj = new DominoEvent();
            obj.nc = 8;
            obj.nj = recieve;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// Registered for sub-command 12 of game "30". Publishes the gamble-select-start payload as a
    /// JokerPokerEvent with subCmd 12.
    /// </summary>
    private void HandleJokerGambleSelectStart(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START data = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START>(_result.body.privatedata);
            JokerPokerEvent notify;
            notify = new JokerPokerEvent();
            notify.subCmd = 12;
            notify.gambleSelectStart = data;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Reset runs first, registration second and chat loading last, so the handler table is built
    /// after the reset. Each call repeats every registration in RegisterHandlers.
    /// </summary>
    public void ResetAndRegister()
    {
        Reset();
        RegisterHandlers();
        LoadChatItems();
    }
    /// <summary>
    /// Registered for sub-command 6 of game "7". Publishes the double-bet payload as a
    /// RouletteEvent with subCmd 6, without a logicSeq check.
    /// </summary>
    private void HandleRouletteSendBet2x(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_2X data = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_2X>(_result.body.privatedata);
            RouletteEvent notify = new RouletteEvent() { subCmd = 6, sendBet2X = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Handler for the top-level CMD_ROOM_STANDUP command. The PageManager call and the Fire with
    /// id 7 both run unconditionally, even for a null packet or a failed stand-up. Only the
    /// logicSeq check and OnRoomStandup depend on body.result being true.
    /// </summary>
    private void HandleRoomStandup(NetPacket a)
    {
        PageManager.bas(PageManager.sm);
        if (a != null)
        {
            ClientProto.SC_CMD_ROOM_STANDUP _result = a.Parse<ClientProto.SC_CMD_ROOM_STANDUP>();
            // A false result skips all seat handling. Example: a result of false with chair 2
            // means OnRoomStandup is not called, but id 7 is still fired.
            if (_result.body.result)
            {
                int a12 = _result.body.chair;
                // logicSeq is checked before OnRoomStandup runs, so the sequence is already
                // updated when the seat change is applied.
                CheckLogicSeq(_result.body.logicSeq);
                OnRoomStandup(a12, _result.body);
            }
        }
        // Fired with a null payload, so listeners under id 7 get only the signal and must read any
        // stand-up details from elsewhere.
        Singleton<GlobalEventNotify>.GetInstance().Fire(7, null);
    }
    /// <summary>
    /// Registered for sub-command 7 of game "13". Publishes the game result as a SicboEvent with
    /// subCmd 7, without a logicSeq check.
    /// </summary>
    private void HandleSicboGameResult(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_GAME_RESULET data = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_RESULET>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { subCmd = 7, gameResult = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Takes the same steps as HandlePoker7SetFull above: decodes a set-full message, checks its
    /// logicSeq, and publishes a Poker7Event with subCmd 3.
    /// </summary>
    private void HandlePoker7SetFullSeq(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SET_FULL data = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SET_FULL>(_result.body.privatedata);
            Poker7Event eventRoleData;
            eventRoleData = new Poker7Event();
            eventRoleData.subCmd = 3;
            eventRoleData.setFull = data;
            //刷新最大logicSeq
            CheckLogicSeq(data.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Takes the same steps as HandleRowHistory: decodes the row history with the RouletteProto
    /// type and publishes it as a SicboEvent with subCmd 14.
    /// </summary>
    private void HandleRowHistoryRefresh(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_ROW_HISTORY data = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { subCmd = 14, @rowHistory = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Decodes a Big2 hand-card message and checks its logicSeq. It then publishes a Big2Event with
    /// subCmd 1, the number under which OnBig2SendHandCard is registered for game "14".
    /// </summary>
    private void HandleBig2SendHandCard(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_SEND_HAND_CARD recieve = JsonUtility.FromJson<Big2Proto.SC_SUBS_SEND_HAND_CARD>(_outcome.body.privatedata);
            Big2Event eventRoleData;
            eventRoleData = new Big2Event();
            eventRoleData.subCmd = 1;
            eventRoleData.sendHandCard = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Works out this player's chair in the entered room, stores it through SetState and returns
    /// it. An explicit match in the member list takes priority. Otherwise a positive current chair
    /// is kept. Otherwise the result is 0.
    /// </summary>
    public int ResolveSeatChair()
    {
        // The account id is what identifies this player among the room members.
        ClientProto.AccountBaseInfo accountinfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        ClientProto.SC_CMD_ROOM_ENTER_body _enter_room = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        // A current chair not below maxmember lies outside the room's seats, so state is set to 0
        // first. Example: with maxmember 4 and current chair 4, SetState(0) runs.
        if (GetCurrentChair() >= _enter_room.roomInfo.maxmember)
        {
            SetState(0);
        }
        // memberlist may be null. In that case the loop is skipped and seatId stays at -1, meaning
        // the player was not found.
        ClientProto.RoomMember[] members = _enter_room.memberlist;
        int seatId = -1;
        if (members != null)
        {
            for (int i = 0; i < members.Length; i++)
            {
                ClientProto.RoomMember one = members[i];
                // The first member whose id equals the account id wins; the break stops the
                // search, so later entries with the same id are ignored.
                if (one.id.Equals(accountinfo.id))
                {
                    seatId = one.chair;
                    break;
                }
            }
        }
        // GetCurrentChair is read again here, after any SetState(0) above. A positive current
        // chair is used only when the player was not found, and it is returned without calling
        // SetState.
        if (GetCurrentChair() > 0 && seatId < 0)
        {
            seatId = GetCurrentChair();
        }
        else
        {
            // Clamps not-found to 0 before storing. Examples: found at chair 2 gives 2; not found
            // with current chair 0 gives 0. Not found with current chair 3 takes the branch above
            // and returns 3.
            if (seatId < 0)
            {
                seatId = 0;
            }
            SetState(seatId);
        }
        return seatId;
    }
    /// <summary>
    /// Registered for sub-command 5 of game "9". Decodes a will-standup message, checks its
    /// logicSeq, and publishes it as a BandarQEvent with subCmd 5.
    /// </summary>
    private void HandleBandarQWillStandup(NetPacket evt)
    {
        if (evt != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_WILL_STANDUP recieve = JsonUtility.FromJson<BandarQProto.SC_SUBS_WILL_STANDUP>(_outcome.body.privatedata);
            BandarQEvent eventRoleData;
            eventRoleData = new BandarQEvent();
            eventRoleData.subCmd = 5;
            eventRoleData.willStandup = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Decodes a CashCove balance refresh and publishes it as a CashCoveEvent with subCmd 17, fired
    /// with id 9 like the other game events.
    /// </summary>
    private void HandleCashCoveRefreshBalance(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_REFRESH_BALANCE recieve = JsonUtility.FromJson<CashCoveProto.SC_SUBS_REFRESH_BALANCE>(_outcome.body.privatedata);
            CashCoveEvent eventCashCove = new CashCoveEvent() { subCmd = 17, refreshBalance = recieve };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventCashCove);
        }
    }
    /// <summary>
    /// Decodes a SuperDragon game-start message and publishes it as a SuperDragonEvent with subCmd
    /// 1. No logicSeq check is made.
    /// </summary>
    private void HandleSuperDragonGameStart2(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_GAME_START data = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_GAME_START>(_result.body.privatedata);
            SuperDragonEvent notify = new SuperDragonEvent() { subCmd = 1, gameStart = data };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
}
