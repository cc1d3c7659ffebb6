using System;
using UnityEngine;

public partial class LobbyManager : RenteZo<LobbyManager>
{
    /// <summary>
    /// Handles row history for game "13", sub-command 14. The payload is RouletteProto row history
    /// carried in a SicboEvent, with nc 14, in field on. Listeners on event 9 must read it from
    /// that field.
    /// </summary>
    private void HandleRowHistory(NetPacket a)
    {
        // A null packet is dropped with no event fired. The same holds for every handler in this
        // file except HandleRoomStandup, which always fires.
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            // privatedata is a JSON string nested inside the envelope, so each game message is
            // parsed twice: once for the envelope and once for the game-specific body.
            RouletteProto.SC_SUBS_QUERY_ROW_HISTORY data = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { nc = 14, @on = data };
            // Every game message in this file is fired on event 9. Only the event type and nc tell
            // them apart.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }

    /// <summary>
    /// Sends a big2 will-lobby message as a Big2Event with nc 7, payload in field oo.
    /// </summary>
    private void HandleBig2WillLobby2(NetPacket evt)
    {
        if (evt != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_WILL_LOBBY recieve = JsonUtility.FromJson<Big2Proto.SC_SUBS_WILL_LOBBY>(_outcome.body.privatedata);
            Big2Event eventRoleData;
            eventRoleData = new Big2Event();
            eventRoleData.nc = 7;
            eventRoleData.oo = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }

    //查询余额
    public void SendCheckBalance()
    {
        // The request carries only cmd, and no body is set.
        ClientProto.CS_CMD_CHECK_BALANCE json = new ClientProto.CS_CMD_CHECK_BALANCE();
        json.cmd = 81;
        string message = JsonUtility.ToJson(json);
        SequenceController.byu(message, false);
    }
    private void HandleBandarQCompCards(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_COMP_CARDS_RES data = JsonUtility.FromJson<BandarQProto.SC_SUBS_COMP_CARDS_RES>(_result.body.privatedata);
            BandarQEvent eventRoleData;
            eventRoleData = new BandarQEvent();
            // nc 6 matches sub-command 6, which HandleBandarQCompCards is registered under for
            // game "9". Keep the two in step if either changes.
            eventRoleData.nc = 6;
            eventRoleData.nh = data;
            //刷新最大logicSeq
            CheckLogicSeq(data.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Sends a sicbo stop-bet message as a SicboEvent with nc 9, payload in field oa. Unlike the
    /// Big2, BandarQ and Poker7 handlers, it records no logicSeq.
    /// </summary>
    private void HandleSicboStopBet(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_GAME_STOP_BET data = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_STOP_BET>(_outcome.body.privatedata);
            SicboEvent notify = new SicboEvent() { nc = 9, oa = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Asks the server to seat the player automatically. gameid, roomType, playerCount and isFast
    /// are sent as given, with no range or null check here.
    /// </summary>
    public void SendAutoSitdown(string gameid, int roomType, int playerCount, int isFast)
    {
        // The page call runs before the request is built and sent, so it happens even if sending
        // fails afterwards.
        PageManager.bax(PageManager.sn, false);
        UnityEngine.Debug.LogError("AutoSeat:" + roomType);
        ClientProto.CS_CMD_AUTO_SITDOWN protocal = new ClientProto.CS_CMD_AUTO_SITDOWN();
        protocal.cmd = 45;
        protocal.body = new ClientProto.CS_CMD_AUTO_SITDOWN_body();
        protocal.body.roomType = roomType;
        protocal.body.gameid = gameid;
        protocal.body.playerCount = playerCount;
        protocal.body.isFast = isFast;
        string msg = JsonUtility.ToJson(protocal);
        SequenceController.byu(msg, false);
    }
    /// <summary>
    /// Sends an AduQ game status message as an AduQEvent with nc 8, payload in field nj. No
    /// logicSeq is recorded.
    /// </summary>
    private void HandleAduQGameStatus(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_GAME_STATUS data = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_STATUS>(_result.body.privatedata);
            AduQEvent notify = new AduQEvent() { nc = 8, nj = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Sends a roulette bet message as a RouletteEvent with nc 1, payload in field nu.
    /// </summary>
    private void HandleRouletteSendBet2(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET data = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET>(_result.body.privatedata);
            RouletteEvent notify = new RouletteEvent() { nc = 1, nu = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// nc 8 matches sub-command 8 of game "14", where this handler is registered. The payload goes
    /// in field ol.
    /// </summary>
    private void HandleBig2WillStandup(NetPacket evt)
    {
        if (evt != null)
        {
            UnityEngine.Debug.Log("进入Standup方法");
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_WILL_STANDUP recieve = JsonUtility.FromJson<Big2Proto.SC_SUBS_WILL_STANDUP>(_outcome.body.privatedata);
            Big2Event eventRoleData;
            eventRoleData = new Big2Event();
            eventRoleData.nc = 8;
            eventRoleData.ol = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Bank replies arrive as top-level commands, not game messages. So the whole parsed packet is
    /// passed on, on event 21 instead of 9.
    /// </summary>
    private void HandleInsertBank(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_INSERT_BANK _result = a.Parse<ClientProto.SC_CMD_INSERT_BANK>();
            BankDepositEvent eventData;
            eventData = new BankDepositEvent();
            eventData.pz = _result;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(21, eventData);
        }
    }
    /// <summary>
    /// Also a top-level bank reply. The parsed packet goes out on event 20 in field pv.
    /// </summary>
    private void HandleQueryBankWithdraw(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_QUERY_BANK_WITHDRAW _result = a.Parse<ClientProto.SC_CMD_QUERY_BANK_WITHDRAW>();
            BankNameLengthEvent eventData;
            eventData = new BankNameLengthEvent();
            eventData.pv = _result;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(20, eventData);
        }
    }
    /// <summary>
    /// Sends a BandarQ show-card message as a BandarQEvent with nc 13, payload in field om.
    /// </summary>
    private void HandleBandarQShowCard2(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_SHOW_CARD data = JsonUtility.FromJson<BandarQProto.SC_SUBS_SHOW_CARD>(_result.body.privatedata);
            BandarQEvent notify = new BandarQEvent() { nc = 13, om = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// nc 3 matches sub-command 3 of game "6", where this handler is registered. The payload goes
    /// in field nq.
    /// </summary>
    private void HandlePoker7SetFull(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SET_FULL data = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SET_FULL>(_result.body.privatedata);
            Poker7Event eventRoleData;
            eventRoleData = new Poker7Event();
            eventRoleData.nc = 3;
            eventRoleData.nq = data;
            //刷新最大logicSeq
            CheckLogicSeq(data.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Answers an online check from the server instead of raising a screen event. Only uniqueId is
    /// copied into the reply, and the other fields of the received message are not sent back.
    /// </summary>
    private void RespondIsOnline(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_IS_ONLINE recieve = JsonUtility.FromJson<DrariTia.SC_SUBS_IS_ONLINE>(_outcome.body.privatedata);
            DrariTia.SC_SUBS_IS_ONLINE data =
                    new DrariTia.SC_SUBS_IS_ONLINE
                    {
                        uniqueId = recieve.uniqueId
                    };

            string msg = JsonUtility.ToJson(data);
            // The reply goes to the game id taken from the incoming packet, with sub-command 12.
            // That is the same sub-command this handler is registered under for game "10".
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, _outcome.gameid, 12, msg);
        }
    }
    /// <summary>
    /// Carries roulette history detail in a SicboEvent with nc 15, in field oi.
    /// </summary>
    private void HandleRouletteHistoryDetail2(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_HISTORY_Detail data = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { nc = 15, oi = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// nc 3 matches sub-command 3 of game "7", where this handler is registered. The payload goes
    /// in field oc.
    /// </summary>
    private void HandleRouletteSendBetUndo(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_UNDO data = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_UNDO>(_result.body.privatedata);
            RouletteEvent notify = new RouletteEvent() { nc = 3, oc = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Sends a sicbo double-bet message as a SicboEvent with nc 6, payload in field nw.
    /// </summary>
    private void HandleSicboSendBet2x(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_SEND_BET_2X data = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_2X>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { nc = 6, nw = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Maps top-level commands through byv, and per-game sub-commands through byx, to their
    /// handlers. byx is keyed by a game id string and a sub-command number. Some handlers serve
    /// more than one entry: bqg is registered both for CMD_LOBBY_WORD_BIG2 and for sub-command 12
    /// of game "14".
    /// </summary>
    private void RegisterHandlers()
    {
        SequenceController.byv(CommandId.CMD_QUERY_ROOMLIST, new SequenceController.MessageHandler(HandleRoomListQuery));
        SequenceController.byv(CommandId.CMD_CHANGE_PASSWD, new SequenceController.MessageHandler(HandleChangePasswordResult));
        SequenceController.byv(CommandId.CMD_CHANGE_HEAD, new SequenceController.MessageHandler(HandleChangeHead));
        SequenceController.byv(CommandId.CMD_CHANGE_NICKNAME, new SequenceController.MessageHandler(OnChangeNickname));
        SequenceController.byv(CommandId.CMD_JACKPOT_PUSH, new SequenceController.MessageHandler(HandleJackpotPush));
        SequenceController.byv(CommandId.CMD_AUTO_SITDOWN, new SequenceController.MessageHandler(OnAutoSitDownResult));
        SequenceController.byv(CommandId.CMD_ROOM_ENTER, new SequenceController.MessageHandler(OnRoomEnterReceived));
        SequenceController.byv(CommandId.CMD_ROOM_STANDUP, new SequenceController.MessageHandler(HandleRoomStandup));
        SequenceController.byv(CommandId.CMD_ROOM_SITDOWN, new SequenceController.MessageHandler(OnRoomSitDown));
        SequenceController.byv(CommandId.CMD_ROOM_COUNTDOWN, new SequenceController.MessageHandler(HandleRoomCountdown));
        SequenceController.byv(CommandId.CMD_ROOM_BACKLOBBY, new SequenceController.MessageHandler(OnRoomBackLobby));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY, new SequenceController.MessageHandler(HandleGameHistory));
        SequenceController.byv(CommandId.CMD_ROLLING_BROADMSG, new SequenceController.MessageHandler(HandleRollingBroadcast));
        SequenceController.byv(CommandId.CMD_RECONNECT_LOGIN, new SequenceController.MessageHandler(HandReloginEvent));
        SequenceController.byv(CommandId.CMD_CHAT, new SequenceController.MessageHandler(HandleChat));
        SequenceController.byv(CommandId.CMD_QUERY_JACKPOT_WINLIST, new SequenceController.MessageHandler(HandleJackpotWinList));
        SequenceController.byv(CommandId.CMD_QUERY_JACKPOT, new SequenceController.MessageHandler(HandleJackpotQuery));
        SequenceController.byv(CommandId.CMD_KICK_RELOGIN, new SequenceController.MessageHandler(HandReloginKick));
        SequenceController.byv(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, new SequenceController.MessageHandler(HandleRoomPlayerCount));
        SequenceController.byv(CommandId.CMD_QUERY_QUICKSEAT_INFO, new SequenceController.MessageHandler(HandQuickSeatInfoMsgEvent));
        SequenceController.byv(CommandId.CMD_MARQUEE_MSG, new SequenceController.MessageHandler(QueueMarqueeText));
        SequenceController.byv(CommandId.CMD_QUERY_BANK, new SequenceController.MessageHandler(HandleBankQuery));
        SequenceController.byv(CommandId.CMD_QUERY_BANK_DEPOSIT, new SequenceController.MessageHandler(HandleBankDeposit));
        SequenceController.byv(CommandId.CMD_QUERY_BANK_BONUS, new SequenceController.MessageHandler(HandleBankBonusQuery));
        SequenceController.byv(CommandId.CMD_QUERY_BANK_WITHDRAW, new SequenceController.MessageHandler(HandleQueryBankWithdraw));
        SequenceController.byv(CommandId.CMD_QUERY_BANK_STATUS, new SequenceController.MessageHandler(HandleBankStatusQuery));
        SequenceController.byv(CommandId.CMD_QUERY_BANK_NAME_LENGTH, new SequenceController.MessageHandler(OnBankNameLengthReceived));
        SequenceController.byv(CommandId.CMD_INSERT_BANK, new SequenceController.MessageHandler(HandleInsertBank));
        SequenceController.byv(CommandId.CMD_DOING_BANK_DEPOSIT, new SequenceController.MessageHandler(HandleBankDepositResponse));
        SequenceController.byv(CommandId.CMD_DOING_BANK_WTIHDRAW, new SequenceController.MessageHandler(OnDoingBankWithdraw));
        SequenceController.byv(CommandId.CMD_CHANGE_PASSWD, new SequenceController.MessageHandler(HandleChangePasswordResult2));
        SequenceController.byv(CommandId.CMD_QUERY_TRANS_ALL, new SequenceController.MessageHandler(OnQueryTransAll));
        SequenceController.byv(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, new SequenceController.MessageHandler(blg));
        SequenceController.byv(CommandId.CMD_QUERY_TRANS_WINLOSE, new SequenceController.MessageHandler(HandleQueryTransWinLose));
        SequenceController.byv(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, new SequenceController.MessageHandler(HandleTransWinLoseQuery));
        SequenceController.byv(CommandId.CMD_CHECK_BALANCE, new SequenceController.MessageHandler(HandleCheckBalance));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, new SequenceController.MessageHandler(HandleGameHistoryRefresh));
        SequenceController.byv(CommandId.CMD_LOBBY_WORD_7POKER, new SequenceController.MessageHandler(HandleLobbyWord));
        SequenceController.byv(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, new SequenceController.MessageHandler(HandleMailReadStatus));
        SequenceController.byv(CommandId.CMD_QUERY_BANK_RULES, new SequenceController.MessageHandler(bll));
        SequenceController.byv(CommandId.CMD_ADD_CHIPS, new SequenceController.MessageHandler(HandlePurchaseSuccess));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, new SequenceController.MessageHandler(OnQueryGameHistory));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, new SequenceController.MessageHandler(OnGameHistory));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY_ADUQ, new SequenceController.MessageHandler(OnGameHistoryItems));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, new SequenceController.MessageHandler(OnGameHistoryRecords));
        SequenceController.byv(CommandId.CMD_LOBBY_WORD_BIG2, new SequenceController.MessageHandler(bqg));
        SequenceController.byv(CommandId.CMD_LOBBY_WORD_GAME, new SequenceController.MessageHandler(OnLobbyWordGame));
        SequenceController.byv(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, new SequenceController.MessageHandler(HandleLotteryHistory));
        SequenceController.byv(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, new SequenceController.MessageHandler(HandleLotteryNumber));
        SequenceController.byv(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, new SequenceController.MessageHandler(HandleWinnerLottery));
        SequenceController.byv(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, new SequenceController.MessageHandler(ShowLotteryDetail));

        // Each block below registers the sub-commands of one game id. The numbers are only unique
        // within a game, so sub-command 12 means a different message in each block.
        string texasGame = "4";
        SequenceController.byx(texasGame, 1, new SequenceController.MessageHandler(HandleTexasHandCard));
        SequenceController.byx(texasGame, 2, new SequenceController.MessageHandler(bln));
        SequenceController.byx(texasGame, 3, new SequenceController.MessageHandler(OnTexasNoticeBetReceived));
        SequenceController.byx(texasGame, 4, new SequenceController.MessageHandler(HandleTexasSendBet));
        SequenceController.byx(texasGame, 5, new SequenceController.MessageHandler(HandleTexasCompCards));
        SequenceController.byx(texasGame, 7, new SequenceController.MessageHandler(HandleTexasGameStart));
        SequenceController.byx(texasGame, 8, new SequenceController.MessageHandler(OnTexasGameStatus));
        SequenceController.byx(texasGame, 9, new SequenceController.MessageHandler(HandleTexasPreSelection));
        SequenceController.byx(texasGame, 10, new SequenceController.MessageHandler(HandleTexasPreselection));
        SequenceController.byx(texasGame, 12, new SequenceController.MessageHandler(blv));
        SequenceController.byx(texasGame, 14, new SequenceController.MessageHandler(HandleTexasAddChips));
        SequenceController.byx(texasGame, 15, new SequenceController.MessageHandler(OnTexasIsOnline));

        string dominoGame = "5";
        SequenceController.byx(dominoGame, 1, new SequenceController.MessageHandler(OnDominoSendHandCard));
        SequenceController.byx(dominoGame, 2, new SequenceController.MessageHandler(HandleDominoPublicCards));
        SequenceController.byx(dominoGame, 3, new SequenceController.MessageHandler(HandleDominoNoticeBetEvent));
        SequenceController.byx(dominoGame, 4, new SequenceController.MessageHandler(HandleDominoBetConfirm));
        SequenceController.byx(dominoGame, 5, new SequenceController.MessageHandler(HandleDominoCompCards));
        SequenceController.byx(dominoGame, 7, new SequenceController.MessageHandler(OnDominoGameStartReceived));
        SequenceController.byx(dominoGame, 8, new SequenceController.MessageHandler(HandleDominoGameStatus));
        SequenceController.byx(dominoGame, 9, new SequenceController.MessageHandler(bmf));
        SequenceController.byx(dominoGame, 10, new SequenceController.MessageHandler(HandleDominoPreselection));
        SequenceController.byx(dominoGame, 12, new SequenceController.MessageHandler(HandleDominoPotList));
        SequenceController.byx(dominoGame, 14, new SequenceController.MessageHandler(OnDominoAddChips));
        SequenceController.byx(dominoGame, 15, new SequenceController.MessageHandler(HandleDominoIsOnline));
        SequenceController.byx(dominoGame, 16, new SequenceController.MessageHandler(HandleDominoLastCard));

        string poker7Game = "6";
        SequenceController.byx(poker7Game, 12, new SequenceController.MessageHandler(OnPoker7RoomList));
        SequenceController.byx(poker7Game, 1, new SequenceController.MessageHandler(OnCallInReceived));
        SequenceController.byx(poker7Game, 2, new SequenceController.MessageHandler(bml));
        SequenceController.byx(poker7Game, 3, new SequenceController.MessageHandler(HandlePoker7SetFull));
        SequenceController.byx(poker7Game, 4, new SequenceController.MessageHandler(HandlePoker7SendBet));
        SequenceController.byx(poker7Game, 5, new SequenceController.MessageHandler(OnPoker7SendBet));
        SequenceController.byx(poker7Game, 6, new SequenceController.MessageHandler(OnPoker7SendHandCard));
        SequenceController.byx(poker7Game, 7, new SequenceController.MessageHandler(HandlePoker7CompCards));
        SequenceController.byx(poker7Game, 9, new SequenceController.MessageHandler(HandlePoker7GameStart));
        SequenceController.byx(poker7Game, 13, new SequenceController.MessageHandler(HandlePoker7RoomBackLobby));
        SequenceController.byx(poker7Game, 8, new SequenceController.MessageHandler(bmr));
        SequenceController.byx(poker7Game, 15, new SequenceController.MessageHandler(HandlePoker7RefreshBalance));

        string rouletteGame = "7";
        SequenceController.byx(rouletteGame, 1, new SequenceController.MessageHandler(HandleRouletteSendBet));
        SequenceController.byx(rouletteGame, 12, new SequenceController.MessageHandler(OnRouletteRoomBackLobby));
        SequenceController.byx(rouletteGame, 6, new SequenceController.MessageHandler(HandleRouletteSendBet2x));
        SequenceController.byx(rouletteGame, 3, new SequenceController.MessageHandler(HandleRouletteSendBetUndo));
        SequenceController.byx(rouletteGame, 5, new SequenceController.MessageHandler(HandleRouletteSameGame));
        SequenceController.byx(rouletteGame, 4, new SequenceController.MessageHandler(HandleRouletteBetClear));
        SequenceController.byx(rouletteGame, 8, new SequenceController.MessageHandler(bnb));
        SequenceController.byx(rouletteGame, 2, new SequenceController.MessageHandler(HandleRouletteBetConfirm));
        SequenceController.byx(rouletteGame, 7, new SequenceController.MessageHandler(OnRouletteGameResult));
        SequenceController.byx(rouletteGame, 10, new SequenceController.MessageHandler(OnRouletteDealing));
        SequenceController.byx(rouletteGame, 9, new SequenceController.MessageHandler(HandleRouletteStopBet));
        SequenceController.byx(rouletteGame, 13, new SequenceController.MessageHandler(OnRouletteQueryHistory));
        SequenceController.byx(rouletteGame, 11, new SequenceController.MessageHandler(OnRouletteRoomListQueried));
        SequenceController.byx(rouletteGame, 14, new SequenceController.MessageHandler(OnRouletteRowHistory));
        SequenceController.byx(rouletteGame, 15, new SequenceController.MessageHandler(bnj));
        SequenceController.byx(rouletteGame, 16, new SequenceController.MessageHandler(HandleRouletteBetError));
        // This is a top-level command registered through byv. It sits inside the roulette block
        // but is not keyed to game "7".
        SequenceController.byv(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, new SequenceController.MessageHandler(HandleNumberGameLeave));

        string daduGame = "8";
        SequenceController.byx(daduGame, 1, new SequenceController.MessageHandler(HandleDaduHandCards));
        SequenceController.byx(daduGame, 2, new SequenceController.MessageHandler(OnDaduSendBetReceived));
        SequenceController.byx(daduGame, 3, new SequenceController.MessageHandler(bgp));
        SequenceController.byx(daduGame, 4, new SequenceController.MessageHandler(OnDaduWillLobby));
        SequenceController.byx(daduGame, 5, new SequenceController.MessageHandler(HandleWillStandup));
        SequenceController.byx(daduGame, 6, new SequenceController.MessageHandler(HandleDaduCompCards));
        SequenceController.byx(daduGame, 7, new SequenceController.MessageHandler(OnDaduGameStart));
        SequenceController.byx(daduGame, 8, new SequenceController.MessageHandler(HandleDaduGameStatus));
        SequenceController.byx(daduGame, 9, new SequenceController.MessageHandler(OnDaduGameStopBet));
        SequenceController.byx(daduGame, 10, new SequenceController.MessageHandler(HandleDaduGameDealing));
        SequenceController.byx(daduGame, 11, new SequenceController.MessageHandler(OnDaduAddChipsReceived));
        SequenceController.byx(daduGame, 12, new SequenceController.MessageHandler(HandleIsOnlineQuery));

        string bandarQGame = "9";
        SequenceController.byx(bandarQGame, 1, new SequenceController.MessageHandler(OnBandarQSendHandCard));
        SequenceController.byx(bandarQGame, 2, new SequenceController.MessageHandler(HandleBandarQSendBet));
        SequenceController.byx(bandarQGame, 3, new SequenceController.MessageHandler(OnBandarQSameGameConfirmed));
        SequenceController.byx(bandarQGame, 4, new SequenceController.MessageHandler(OnBandarQWillLobby));
        SequenceController.byx(bandarQGame, 5, new SequenceController.MessageHandler(HandleBandarQWillStandup));
        SequenceController.byx(bandarQGame, 6, new SequenceController.MessageHandler(HandleBandarQCompCards));
        SequenceController.byx(bandarQGame, 7, new SequenceController.MessageHandler(OnBandarQGameStartReceived));
        SequenceController.byx(bandarQGame, 8, new SequenceController.MessageHandler(bgz));
        SequenceController.byx(bandarQGame, 9, new SequenceController.MessageHandler(HandleBandarQStopBet));
        SequenceController.byx(bandarQGame, 10, new SequenceController.MessageHandler(OnBandarQGameDealing));
        SequenceController.byx(bandarQGame, 11, new SequenceController.MessageHandler(OnBandarQChipsAdded));
        SequenceController.byx(bandarQGame, 12, new SequenceController.MessageHandler(OnBandarQIsOnlineReceived));
        SequenceController.byx(bandarQGame, 13, new SequenceController.MessageHandler(HandleBandarQShowCard));

        string aduQGame = "10";
        SequenceController.byx(aduQGame, 1, new SequenceController.MessageHandler(OnAduQSendHandCard));
        SequenceController.byx(aduQGame, 2, new SequenceController.MessageHandler(HandleAduQSendBet));
        SequenceController.byx(aduQGame, 3, new SequenceController.MessageHandler(HandleAduQWillSameGame));
        SequenceController.byx(aduQGame, 4, new SequenceController.MessageHandler(OnAduQWillLobby));
        SequenceController.byx(aduQGame, 5, new SequenceController.MessageHandler(OnAduQWillStandup));
        SequenceController.byx(aduQGame, 6, new SequenceController.MessageHandler(HandleAduQCompCards));
        SequenceController.byx(aduQGame, 7, new SequenceController.MessageHandler(HandleAduQGameStart));
        SequenceController.byx(aduQGame, 8, new SequenceController.MessageHandler(OnAduQGameStatus));
        SequenceController.byx(aduQGame, 9, new SequenceController.MessageHandler(HandleAduqStopBet));
        SequenceController.byx(aduQGame, 10, new SequenceController.MessageHandler(HandleAduQDealing));
        SequenceController.byx(aduQGame, 11, new SequenceController.MessageHandler(OnAduQAddChips));
        SequenceController.byx(aduQGame, 12, new SequenceController.MessageHandler(RespondIsOnline));
        SequenceController.byx(aduQGame, 13, new SequenceController.MessageHandler(HandleAduQShowCard));

        string sakongGame = "11";
        SequenceController.byx(sakongGame, 1, new SequenceController.MessageHandler(HandleSakongHandCards));
        SequenceController.byx(sakongGame, 2, new SequenceController.MessageHandler(HandleSakongSendBet));
        SequenceController.byx(sakongGame, 3, new SequenceController.MessageHandler(HandleWillSameGame));
        SequenceController.byx(sakongGame, 4, new SequenceController.MessageHandler(HandleSakongWillLobby));
        SequenceController.byx(sakongGame, 5, new SequenceController.MessageHandler(OnWillStandupReceived));
        SequenceController.byx(sakongGame, 6, new SequenceController.MessageHandler(OnSakongCompCards));
        SequenceController.byx(sakongGame, 7, new SequenceController.MessageHandler(HandleSakongGameStart));
        SequenceController.byx(sakongGame, 8, new SequenceController.MessageHandler(HandleSakongGameStatus));
        SequenceController.byx(sakongGame, 9, new SequenceController.MessageHandler(HandleSakongStopBet));
        SequenceController.byx(sakongGame, 10, new SequenceController.MessageHandler(OnGameDealingReceived));
        SequenceController.byx(sakongGame, 11, new SequenceController.MessageHandler(OnSakongAddChips));
        SequenceController.byx(sakongGame, 12, new SequenceController.MessageHandler(HandleOnlineStatus));

        string oglokGame = "12";
        SequenceController.byx(oglokGame, 1, new SequenceController.MessageHandler(OnOglokSendBet));
        SequenceController.byx(oglokGame, 12, new SequenceController.MessageHandler(HandleOglokBackLobby));
        SequenceController.byx(oglokGame, 6, new SequenceController.MessageHandler(OnOglokSendBet2x));
        SequenceController.byx(oglokGame, 3, new SequenceController.MessageHandler(HandleOglokBetUndo));
        SequenceController.byx(oglokGame, 5, new SequenceController.MessageHandler(OnOglokSendSameGame));
        SequenceController.byx(oglokGame, 4, new SequenceController.MessageHandler(OnOglokSendBetClear));
        SequenceController.byx(oglokGame, 8, new SequenceController.MessageHandler(HandleOglokGameStart));
        SequenceController.byx(oglokGame, 2, new SequenceController.MessageHandler(OnOglokBetConfirm));
        SequenceController.byx(oglokGame, 10, new SequenceController.MessageHandler(OnOglokGameDealing));
        SequenceController.byx(oglokGame, 9, new SequenceController.MessageHandler(HandleOglokStopBet));
        SequenceController.byx(oglokGame, 7, new SequenceController.MessageHandler(HandleOglokGameResult));
        SequenceController.byx(oglokGame, 13, new SequenceController.MessageHandler(HandleOglokBallList));
        SequenceController.byx(oglokGame, 11, new SequenceController.MessageHandler(HandleOglokRoomList));
        // Game "12" uses roulette-named handlers for sub-commands 14 and 15.
        SequenceController.byx(oglokGame, 14, new SequenceController.MessageHandler(OnRouletteRowHistory2));
        SequenceController.byx(oglokGame, 15, new SequenceController.MessageHandler(HandleRouletteHistory));
        SequenceController.byx(oglokGame, 16, new SequenceController.MessageHandler(HandleOglokBetError));

        string sicboGame = "13";
        SequenceController.byx(sicboGame, 1, new SequenceController.MessageHandler(OnSicboSendBet));
        SequenceController.byx(sicboGame, 12, new SequenceController.MessageHandler(OnSicboRoomBackLobby));
        SequenceController.byx(sicboGame, 6, new SequenceController.MessageHandler(OnSicboSendBet2x));
        SequenceController.byx(sicboGame, 3, new SequenceController.MessageHandler(HandleSicboBetUndo));
        SequenceController.byx(sicboGame, 5, new SequenceController.MessageHandler(OnSicboSameGame));
        SequenceController.byx(sicboGame, 4, new SequenceController.MessageHandler(HandleSicboBetClear));
        SequenceController.byx(sicboGame, 8, new SequenceController.MessageHandler(HandleSicboGameStart));
        SequenceController.byx(sicboGame, 2, new SequenceController.MessageHandler(HandleSicboBetConfirm));
        SequenceController.byx(sicboGame, 10, new SequenceController.MessageHandler(HandleSicboDealing));
        SequenceController.byx(sicboGame, 9, new SequenceController.MessageHandler(OnSicboGameStopBet));
        SequenceController.byx(sicboGame, 13, new SequenceController.MessageHandler(HandleSicboHistory));
        SequenceController.byx(sicboGame, 7, new SequenceController.MessageHandler(HandleSicboGameResult));
        SequenceController.byx(sicboGame, 11, new SequenceController.MessageHandler(bnm));
        SequenceController.byx(sicboGame, 16, new SequenceController.MessageHandler(bop));
        // Sub-command 14 of game "13" goes to HandleRowHistory, which reads roulette row history
        // data rather than a SICBOProto type.
        SequenceController.byx(sicboGame, 14, new SequenceController.MessageHandler(HandleRowHistory));
        SequenceController.byx(sicboGame, 15, new SequenceController.MessageHandler(OnQueryHistoryReceived));
        SequenceController.byx(sicboGame, 17, new SequenceController.MessageHandler(HandleSicboBetError));

        string big2Game = "14";
        SequenceController.byx(big2Game, 12, new SequenceController.MessageHandler(bqg));
        SequenceController.byx(big2Game, 9, new SequenceController.MessageHandler(HandleBig2RoomList));
        SequenceController.byx(big2Game, 10, new SequenceController.MessageHandler(HandleBig2RoomDetail));
        SequenceController.byx(big2Game, 1, new SequenceController.MessageHandler(OnBig2SendHandCard));
        SequenceController.byx(big2Game, 3, new SequenceController.MessageHandler(OnBig2SendBetReceived));
        SequenceController.byx(big2Game, 5, new SequenceController.MessageHandler(HandleBig2GameStart));
        SequenceController.byx(big2Game, 6, new SequenceController.MessageHandler(OnBig2GameStatusReceived));
        SequenceController.byx(big2Game, 15, new SequenceController.MessageHandler(OnBig2IsOnlineReceived));
        SequenceController.byx(big2Game, 4, new SequenceController.MessageHandler(OnBig2CompCards));
        SequenceController.byx(big2Game, 2, new SequenceController.MessageHandler(OnBig2NoticeBet));
        SequenceController.byx(big2Game, 7, new SequenceController.MessageHandler(HandleBig2WillLobby));
        SequenceController.byx(big2Game, 8, new SequenceController.MessageHandler(HandleBig2WillStandup));
        SequenceController.byx(big2Game, 11, new SequenceController.MessageHandler(HandleBig2CancelAutoPlay));
        // Runs between the big2 and joker poker blocks, so whatever it registers is added before
        // the handlers for games "30" and "40".
        RegisterMessageHandlers();

        string jokerPokerGame = "30";
        SequenceController.byx(jokerPokerGame, 1, new SequenceController.MessageHandler(HandleJokerPokerGameStart));
        SequenceController.byx(jokerPokerGame, 2, new SequenceController.MessageHandler(HandleJokerHoldCard));
        SequenceController.byx(jokerPokerGame, 7, new SequenceController.MessageHandler(HandleJokerRoomList));
        SequenceController.byx(jokerPokerGame, 9, new SequenceController.MessageHandler(IgnoreMessageB));
        SequenceController.byx(jokerPokerGame, 13, new SequenceController.MessageHandler(OnGambleSelectReceived));
        SequenceController.byx(jokerPokerGame, 12, new SequenceController.MessageHandler(HandleJokerGambleSelectStart));
        SequenceController.byx(jokerPokerGame, 14, new SequenceController.MessageHandler(OnExitGambleReceived));
        SequenceController.byx(jokerPokerGame, 17, new SequenceController.MessageHandler(HandleSaveBalanceMessage));
        SequenceController.byx(jokerPokerGame, 16, new SequenceController.MessageHandler(OnJokerPokerGmMessage));
        SequenceController.byx(jokerPokerGame, 8, new SequenceController.MessageHandler(OnJokerPokerLeave));
        SequenceController.byx(jokerPokerGame, 18, new SequenceController.MessageHandler(bjh));
        SequenceController.byx(jokerPokerGame, 19, new SequenceController.MessageHandler(OnJackpotQueried));
        SequenceController.byx(jokerPokerGame, 20, new SequenceController.MessageHandler(OnRoomGameLogReceived));

        string lotteryGame = "40";
        SequenceController.byx(lotteryGame, 1, new SequenceController.MessageHandler(OnLotterySendBetReceived));
        SequenceController.byx(lotteryGame, 12, new SequenceController.MessageHandler(bjk));
        SequenceController.byx(lotteryGame, 11, new SequenceController.MessageHandler(HandleLotteryCountryList));
        SequenceController.byx(lotteryGame, 14, new SequenceController.MessageHandler(HandleLotteryBalanceRefresh));
    }
    /// <summary>
    /// nc 8 matches sub-command 8 of game "5", where this handler is registered. No logicSeq is
    /// recorded.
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
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    /// <summary>
    /// nc 12 matches sub-command 12 of game "30", where this handler is registered. The payload
    /// goes in field os.
    /// </summary>
    private void HandleJokerGambleSelectStart(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START data = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START>(_result.body.privatedata);
            JokerPokerEvent notify;
            notify = new JokerPokerEvent();
            notify.nc = 12;
            notify.os = data;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// The order is fixed: state is reset first, then the handlers are registered, and chat items
    /// load last.
    /// </summary>
    public void ResetAndRegister()
    {
        Reset();
        RegisterHandlers();
        LoadChatItems();
    }
    /// <summary>
    /// nc 6 matches sub-command 6 of game "7", where this handler is registered. The payload goes
    /// in field nw.
    /// </summary>
    private void HandleRouletteSendBet2x(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_2X data = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_2X>(_result.body.privatedata);
            RouletteEvent notify = new RouletteEvent() { nc = 6, nw = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// The page call at the top and Fire(7, null) at the bottom run for every packet. That includes
    /// a null packet and a failed stand-up. Only a successful result records logicSeq and applies
    /// the stand-up.
    /// </summary>
    private void HandleRoomStandup(NetPacket a)
    {
        PageManager.bas(PageManager.sm);
        if (a != null)
        {
            ClientProto.SC_CMD_ROOM_STANDUP _result = a.Parse<ClientProto.SC_CMD_ROOM_STANDUP>();
            if (_result.body.result)
            {
                int a12 = _result.body.chair;
                // logicSeq is recorded before OnRoomStandup runs, so the stand-up is applied after
                // the sequence is updated.
                CheckLogicSeq(_result.body.logicSeq);
                OnRoomStandup(a12, _result.body);
            }
        }
        // Event 7 carries a null payload, so listeners get no stand-up data from the event itself.
        RenteZo<GlobalEventNotify>.GetInstance().Fire(7, null);
    }
    /// <summary>
    /// nc 7 matches sub-command 7 of game "13", where this handler is registered. The payload goes
    /// in field ny.
    /// </summary>
    private void HandleSicboGameResult(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_GAME_RESULET data = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_RESULET>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { nc = 7, ny = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Does the same parsing and fires the same event as HandlePoker7SetFull: nc 3, payload in nq,
    /// logicSeq recorded before Fire.
    /// </summary>
    private void HandlePoker7SetFullSeq(NetPacket a)
    {
        if (a != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = a.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SET_FULL data = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SET_FULL>(_result.body.privatedata);
            Poker7Event eventRoleData;
            eventRoleData = new Poker7Event();
            eventRoleData.nc = 3;
            eventRoleData.nq = data;
            //刷新最大logicSeq
            CheckLogicSeq(data.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Does the same as HandleRowHistory: roulette row history sent as a SicboEvent with nc 14 in
    /// field on.
    /// </summary>
    private void HandleRowHistoryRefresh(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_QUERY_ROW_HISTORY data = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(_result.body.privatedata);
            SicboEvent notify = new SicboEvent() { nc = 14, @on = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
    /// <summary>
    /// Sends a big2 hand-card message as a Big2Event with nc 1, payload in field nd. logicSeq is
    /// recorded before Fire.
    /// </summary>
    private void HandleBig2SendHandCard(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Big2Proto.SC_SUBS_SEND_HAND_CARD recieve = JsonUtility.FromJson<Big2Proto.SC_SUBS_SEND_HAND_CARD>(_outcome.body.privatedata);
            Big2Event eventRoleData;
            eventRoleData = new Big2Event();
            eventRoleData.nc = 1;
            eventRoleData.nd = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Works out the chair the local player holds in the room just entered and returns it.
    /// RoomEnterBody() and its roomInfo are read without a null check, so a room must have been
    /// entered first. memberlist may be null, and then the player counts as not listed.
    /// </summary>
    public int ResolveSeatChair()
    {
        ClientProto.AccountBaseInfo accountinfo = RenteZo<LoginManager>.GetInstance().bxj();
        ClientProto.SC_CMD_ROOM_ENTER_body _enter_room = RenteZo<LobbyManager>.GetInstance().RoomEnterBody();
        // A stored chair at or above maxmember cannot be a seat in this room, so state is reset to
        // 0 before the member search. With maxmember 4, a stored chair of 4 is reset and a stored
        // chair of 3 is kept.
        if (GetCurrentChair() >= _enter_room.roomInfo.maxmember)
        {
            SetState(0);
        }
        ClientProto.RoomMember[] members = _enter_room.memberlist;
        // -1 marks "not found in memberlist". It never leaves this method, because both branches
        // below replace it.
        int seatId = -1;
        if (members != null)
        {
            for (int i = 0; i < members.Length; i++)
            {
                ClientProto.RoomMember one = members[i];
                // Members are matched by account id and the first match wins, so a later duplicate
                // entry is ignored. A member with a null id makes this call throw.
                if (one.id.Equals(accountinfo.id))
                {
                    seatId = one.chair;
                    break;
                }
            }
        }
        // GetCurrentChair() is read again here, after any reset above. A player who is not listed
        // but has a stored chair above 0 keeps that chair, and SetState is not called. For
        // example, absent with stored chair 2 returns 2. A stored chair of 0 counts as no chair.
        if (GetCurrentChair() > 0 && seatId < 0)
        {
            seatId = GetCurrentChair();
        }
        else
        {
            // Reached when the player was found, or when neither memberlist nor the stored chair
            // gives a seat. In the second case the seat defaults to chair 0, so absent with stored
            // chair 0 returns 0.
            if (seatId < 0)
            {
                seatId = 0;
            }
            // A listed chair is stored even when a different chair was stored before, so
            // memberlist wins whenever the player appears in it. Found at chair 3 with stored
            // chair 1 returns 3 and stores 3.
            SetState(seatId);
        }
        return seatId;
    }
    /// <summary>
    /// nc 5 matches sub-command 5 of game "9", where this handler is registered. The payload goes
    /// in field ol.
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
            eventRoleData.nc = 5;
            eventRoleData.ol = recieve;
            //刷新最大logicSeq
            CheckLogicSeq(recieve.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventRoleData);
        }
    }
    /// <summary>
    /// Sends a CashCove balance refresh as a CashCoveEvent with nc 17, payload in field nt. No
    /// logicSeq is recorded.
    /// </summary>
    private void HandleCashCoveRefreshBalance(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _outcome = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_REFRESH_BALANCE recieve = JsonUtility.FromJson<CashCoveProto.SC_SUBS_REFRESH_BALANCE>(_outcome.body.privatedata);
            CashCoveEvent eventCashCove = new CashCoveEvent() { nc = 17, nt = recieve };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventCashCove);
        }
    }
    /// <summary>
    /// Sends a SuperDragon game start as a SuperDragonEvent with nc 1, payload in field nv.
    /// </summary>
    private void HandleSuperDragonGameStart2(NetPacket evt)
    {
        if (evt != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE _result = evt.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_GAME_START data = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_GAME_START>(_result.body.privatedata);
            SuperDragonEvent notify = new SuperDragonEvent() { nc = 1, nv = data };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, notify);
        }
    }
}
