using System;
using GameExtentions;
using LobbyLogic.NetWork.ResponseHandler;
using LobbyLogic.Number.NiuNiu;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class LobbyManager : RenteZo<LobbyManager>
{
    /// <summary>
    /// Big2 bet notice (game 14, sub 2). The game payload arrives as a JSON string in
    /// body.privatedata inside the generic game message. It is parsed twice: first as
    /// SC_CMD_GAME_MESSAGE, then with JsonUtility into the Big2 type.
    /// </summary>
    private void OnBig2BetNotice(NetPacket msg)
    {
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            Big2Proto.SC_SUBS_NOTICE_BET notice = JsonUtility.FromJson<Big2Proto.SC_SUBS_NOTICE_BET>(scMsg.body.privatedata);

            Big2Event data = new Big2Event();

            // The nc value tells listeners of the shared event 9 which payload field is filled.
            // Here nc 2 goes with nf and matches the sub-command this handler is bound to (game
            // 14, sub 2). If one of these changes, the others must change with it.
            data.nc = 2;
            data.nf = notice;

            // The sequence check runs before the event is fired, so whatever CheckLogicSeq does
            // with logicSeq has already happened by the time any screen sees this notice. Keep the
            // two calls in this order.
            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Returns the chair of the logged-in account in the current room. It returns -1 when the
    /// member list is null or no member has the account's id, and the first matching member wins.
    /// For example, members {id A, chair 3} and {id B, chair 0} with account B give 0.
    /// </summary>
    public int GetOwnChairIndex()
    {
        ClientProto.AccountBaseInfo account = RenteZo<LoginManager>.GetInstance().bxj();

        ClientProto.SC_CMD_ROOM_ENTER_body room = RenteZo<LobbyManager>.GetInstance().RoomEnterBody();

        ClientProto.RoomMember[] members = room.memberlist;

        // -1 is the "not seated" result. Callers must check for it before using the value as a
        // seat index.
        int ret = -1;
        if(members != null)
        {
            for (int i = 0; i < members.Length; i++)
            {
                ClientProto.RoomMember m = members[i];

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
    /// Sicbo same-game notice (game 13, sub 5). Unlike the Big2 and Texas card handlers, this path
    /// makes no CheckLogicSeq call, so logicSeq is not checked for this notice.
    /// </summary>
    private void OnSicboSameGame(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            SICBOProto.SC_SUBS_SEND_SAME_GAME notice = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_SAME_GAME>(scMsg.body.privatedata);

            // nc 5 equals the sub-command number this handler is bound to. The payload goes in oe.
            SicboEvent data = new SicboEvent()
            {
                nc = 5,
                oe = notice
            };

            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// 7Poker牌处理
    /// </summary>
    private void OnPoker7GameStart(NetPacket msg)
    {
        // Poker7 game-start notice. nc 9 goes with ni, and logicSeq is checked before the event
        // fires.
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            Poker7Proto.SC_SUBS_GAME_START notice = JsonUtility.FromJson<Poker7Proto.SC_SUBS_GAME_START>(scMsg.body.privatedata);

            Poker7Event data = new Poker7Event();

            data.nc = 9;
            data.ni = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }
   /// <summary>
  /// 查询玩家余额
  /// </summary>
  private void OnCheckBalance(NetPacket msg)
    {
        // The balance is handed to LoginManager before event 18 fires. The event itself carries
        // null, so listeners cannot take the amount from the event argument.
        if (msg != null)
        {
            ClientProto.SC_CMD_CHECK_BALANCE resp = msg.Parse<ClientProto.SC_CMD_CHECK_BALANCE>();

            //查询金额返回
            RenteZo<LoginManager>.GetInstance().bxk(resp.body.balance);
            Debug.LogError("balanceGet:"+ resp.body.balance);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(18, null);
        }
    }  
    
    
    /// <summary>
    /// Sakong compare-cards result (game 11, sub 6). nc 6 goes with nh and matches that
    /// sub-command, and logicSeq is checked before firing.
    /// </summary>
    private void OnSakongCompCards(NetPacket msg)
    {
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            SAKONGProto.SC_SUBS_COMP_CARDS_RES notice = JsonUtility.FromJson<SAKONGProto.SC_SUBS_COMP_CARDS_RES>(scMsg.body.privatedata);

            SakongEvent data = new SakongEvent();

            data.nc = 6;
            data.nh = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Returns the stored room-enter body as it is, with no null check.
    /// </summary>
    public ClientProto.SC_CMD_ROOM_ENTER_body CurrentRoomEnter()
    {
        return roomEnterBody;
    }

    /// <summary>
    /// Joker Poker leave (game 30, sub 8). nc 8 goes with ot. This path makes no logicSeq check.
    /// </summary>
    private void OnJokerPokerLeave(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_LEAVE notice = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_LEAVE>(scMsg.body.privatedata);

            JokerPokerEvent data = new JokerPokerEvent();

            data.nc = 8;
            data.ot = notice;

            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// 中奖号码
    /// </summary>
    /// <param name="msg"></param>
    private void OnWinnerLottery(NetPacket msg)
    {
        // This page call sits before the null check, so it runs even when msg is null and no event
        // follows.
        PageManager.bas(PageManager.sm);
        if (msg != null)
        {
            // This reply is used as a whole. There is no privatedata JSON step, and event 44 gets
            // the parsed response object itself.
            ClientProto.SC_WIN_WINNER_LOTTERY resp = msg.Parse<ClientProto.SC_WIN_WINNER_LOTTERY>();
            // Event 44 fires only when parsing gives a non-null response. Otherwise the page call
            // above is the only effect.
            if (resp != null)
            {
                RenteZo<GlobalEventNotify>.GetInstance().Fire(44, resp);
            }

        }
    }

    /// <summary>
    /// 德州处理
    /// </summary>
    private void OnTexasCompCards(NetPacket msg)
    {
        // Texas compare-cards result. nc 5 goes with nh, and logicSeq is checked before firing.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            TexaspokerProto.SC_SUBS_COMP_CARDS_RES notice = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_COMP_CARDS_RES>(scMsg.body.privatedata);

            TexasEvent data = new TexasEvent();

            data.nc = 5;
            data.nh = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }
        /// <summary>
    /// 超级龙处理
    /// </summary>
    private void OnSuperDragonRoomList(NetPacket msg)
    {
        // As with the lottery winner reply, the page call runs before the null check, so it
        // happens even when msg is null.
        PageManager.bas(PageManager.sn);
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE resp = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_QUERY_ROOMLIST body = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_QUERY_ROOMLIST>(resp.body.privatedata);
            SuperDragonRoomListEvent data = new SuperDragonRoomListEvent()
            {
                pq = body
            };

            // Room lists go out on their own event id, with the body in pq, rather than on the
            // shared game event 9.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(40, data);
        }
    }

    /// <summary>
    /// Takes a result code and body that are already split out, not a packet. The code goes in mv,
    /// the body in mw, and both go out on event 13.
    /// </summary>
    private void OnRoomStandup(int code, ClientProto.SC_CMD_ROOM_STANDUP_body body)
    {
        RoomStandUpEvent data = new RoomStandUpEvent();
        data.mv = code;
        data.mw = body;
        RenteZo<GlobalEventNotify>.GetInstance().Fire(13, data);
    }

    /// <summary>
    /// 德州处理
    /// </summary>
    private void OnTexasUpdatePotList(NetPacket msg)
    {
        // Texas pot list. nc 12 goes with nm, and logicSeq is checked before firing.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            TexaspokerProto.SC_SUBS_UPDATE_POTLIST notice = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_UPDATE_POTLIST>(scMsg.body.privatedata);

            TexasEvent data = new TexasEvent();


            data.nc = 12;
            data.nm = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Texas game status (game 4, sub 8). nc 8 goes with nj, and the event fires without a logicSeq
    /// check.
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

            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// CashCove game start. nc 1 goes with nv. This path makes no logicSeq check.
    /// </summary>
    private void OnCashCoveGameStart(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            CashCoveProto.SC_SUBS_GAME_START notice = JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_START>(scMsg.body.privatedata);

            CashCoveEvent data = new CashCoveEvent()
            {
                nc = 1,
                nv = notice
            };

            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// AduQ stop-bet notice. nc 9 goes with oa, and logicSeq is checked before firing.
    /// </summary>
    private void OnAduQStopBet(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            DrariTia.SC_SUBS_GAME_STOP_BET notice = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_STOP_BET>(scMsg.body.privatedata);

            AduQEvent data = new AduQEvent();

            data.nc = 9;
            data.oa = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// SuperDragon balance refresh. nc 18 goes with nt and is fired on event 9 with no logicSeq
    /// check.
    /// </summary>
    private void OnSuperDragonRefreshBalance(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            SuperDragonProto.SC_SUBS_REFRESH_BALANCE notice = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_REFRESH_BALANCE>(scMsg.body.privatedata);

            SuperDragonEvent data = new SuperDragonEvent()
            {
                nc = 18,
                nt = notice
            };

            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Oglok bet confirm (game 12, sub 2). nc 2 goes with og and matches that sub-command. This
    /// path makes no logicSeq check.
    /// </summary>
    private void OnOglokBetConfirm(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            OGLOKProto.SC_SUBS_SEND_BET_CONFIRM notice = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_CONFIRM>(scMsg.body.privatedata);

            OglokEvent data = new OglokEvent()
            {
                nc = 2,
                og = notice
            };

            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Dadu will-lobby notice. nc 4 goes with ns, and logicSeq is checked before firing.
    /// </summary>
    private void OnDaduWillLobby2(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

            DaduProto.SC_SUBS_WILL_LOBBY notice = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_LOBBY>(scMsg.body.privatedata);

            DaduEvent data = new DaduEvent();

            data.nc = 4;
            data.ns = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Poker7 room list (game 6, sub 12). The page call runs before the null check. The list is
    /// fired on event 24, not on event 9.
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
                pq = body
            };

            RenteZo<GlobalEventNotify>.GetInstance().Fire(24, data);
        }
    }

    /// <summary>
    /// Big2 compare-cards result (game 14, sub 4). nc 4 goes with nh and matches that sub-command,
    /// and logicSeq is checked before firing.
    /// </summary>
    private void OnBig2CompCards(NetPacket msg)
    {
        if(msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE scMsg = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            
            Big2Proto.SC_SUBS_COMP_CARDS_RES notice = JsonUtility.FromJson<Big2Proto.SC_SUBS_COMP_CARDS_RES>(scMsg.body.privatedata);

            Big2Event data = new Big2Event();

            data.nc = 4;
            data.nh = notice;

            CheckLogicSeq(notice.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, data);
        }
    }

    /// <summary>
    /// Binds every server reply to its handler. byw keys on a CommandId. byy keys on a game type
    /// string plus a sub-command number, so sub 5 of game "4" and sub 5 of game "13" reach
    /// different handlers.
    /// </summary>
    private void RegisterCommandHandlers()
    {
        SequenceController.byw(CommandId.CMD_QUERY_ROOMLIST, new SequenceController.MessageHandler(HandleRoomListQuery));
        SequenceController.byw(CommandId.CMD_CHANGE_PASSWD, new SequenceController.MessageHandler(HandleChangePasswordResult));
        SequenceController.byw(CommandId.CMD_CHANGE_HEAD, new SequenceController.MessageHandler(HandleChangeHead));
        SequenceController.byw(CommandId.CMD_CHANGE_NICKNAME, new SequenceController.MessageHandler(OnChangeNickname));
        SequenceController.byw(CommandId.CMD_JACKPOT_PUSH, new SequenceController.MessageHandler(HandleJackpotPush));
        SequenceController.byw(CommandId.CMD_AUTO_SITDOWN, new SequenceController.MessageHandler(OnAutoSitDownResult));
        SequenceController.byw(CommandId.CMD_ROOM_ENTER, new SequenceController.MessageHandler(OnRoomEnterReceived));
        SequenceController.byw(CommandId.CMD_ROOM_STANDUP, new SequenceController.MessageHandler(HandleRoomStandup));
        SequenceController.byw(CommandId.CMD_ROOM_SITDOWN, new SequenceController.MessageHandler(OnRoomSitDown));
        SequenceController.byw(CommandId.CMD_ROOM_COUNTDOWN, new SequenceController.MessageHandler(HandleRoomCountdown));
        SequenceController.byw(CommandId.CMD_ROOM_BACKLOBBY, new SequenceController.MessageHandler(OnRoomBackLobby));
        SequenceController.byw(CommandId.CMD_QUERY_GAMEHISTORY, new SequenceController.MessageHandler(HandleGameHistory));
        SequenceController.byw(CommandId.CMD_ROLLING_BROADMSG, new SequenceController.MessageHandler(HandleRollingBroadcast));
        SequenceController.byw(CommandId.CMD_RECONNECT_LOGIN, new SequenceController.MessageHandler(HandReloginEvent));
        SequenceController.byw(CommandId.CMD_CHAT, new SequenceController.MessageHandler(HandleChat));
        SequenceController.byw(CommandId.CMD_QUERY_JACKPOT_WINLIST, new SequenceController.MessageHandler(HandleJackpotWinList));
        SequenceController.byw(CommandId.CMD_QUERY_JACKPOT, new SequenceController.MessageHandler(HandleJackpotQuery));
        SequenceController.byw(CommandId.CMD_KICK_RELOGIN, new SequenceController.MessageHandler(HandReloginKick));
        SequenceController.byw(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, new SequenceController.MessageHandler(HandleRoomPlayerCount));
        SequenceController.byw(CommandId.CMD_QUERY_QUICKSEAT_INFO, new SequenceController.MessageHandler(HandQuickSeatInfoMsgEvent));
        SequenceController.byw(CommandId.CMD_MARQUEE_MSG, new SequenceController.MessageHandler(QueueMarqueeText));
        SequenceController.byw(CommandId.CMD_QUERY_BANK, new SequenceController.MessageHandler(HandleBankQuery));
        SequenceController.byw(CommandId.CMD_QUERY_BANK_DEPOSIT, new SequenceController.MessageHandler(HandleBankDeposit));
        SequenceController.byw(CommandId.CMD_QUERY_BANK_BONUS, new SequenceController.MessageHandler(HandleBankBonusQuery));
        SequenceController.byw(CommandId.CMD_QUERY_BANK_WITHDRAW, new SequenceController.MessageHandler(HandleQueryBankWithdraw));
        SequenceController.byw(CommandId.CMD_QUERY_BANK_STATUS, new SequenceController.MessageHandler(HandleBankStatusQuery));
        SequenceController.byw(CommandId.CMD_QUERY_BANK_NAME_LENGTH, new SequenceController.MessageHandler(OnBankNameLengthReceived));
        SequenceController.byw(CommandId.CMD_INSERT_BANK, new SequenceController.MessageHandler(HandleInsertBank));
        SequenceController.byw(CommandId.CMD_DOING_BANK_DEPOSIT, new SequenceController.MessageHandler(HandleBankDepositResponse));
        SequenceController.byw(CommandId.CMD_DOING_BANK_WTIHDRAW, new SequenceController.MessageHandler(OnDoingBankWithdraw));
        SequenceController.byw(CommandId.CMD_CHANGE_PASSWD, new SequenceController.MessageHandler(HandleChangePasswordResult2));
        SequenceController.byw(CommandId.CMD_QUERY_TRANS_ALL, new SequenceController.MessageHandler(OnQueryTransAll));
        SequenceController.byw(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, new SequenceController.MessageHandler(blg));
        SequenceController.byw(CommandId.CMD_QUERY_TRANS_WINLOSE, new SequenceController.MessageHandler(HandleQueryTransWinLose));
        SequenceController.byv(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, new SequenceController.MessageHandler(HandleTransWinLoseQuery));
        SequenceController.byw(CommandId.CMD_CHECK_BALANCE, new SequenceController.MessageHandler(HandleCheckBalance));
        SequenceController.byw(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, new SequenceController.MessageHandler(HandleGameHistoryRefresh));
        SequenceController.byw(CommandId.CMD_LOBBY_WORD_7POKER, new SequenceController.MessageHandler(HandleLobbyWord));
        SequenceController.byw(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, new SequenceController.MessageHandler(OnQueryGameHistory));
        SequenceController.byw(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, new SequenceController.MessageHandler(OnGameHistory));
        SequenceController.byw(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, new SequenceController.MessageHandler(OnGameHistoryRecords));
        SequenceController.byw(CommandId.CMD_LOBBY_WORD_BIG2, new SequenceController.MessageHandler(bqg));
        SequenceController.byw(CommandId.CMD_LOBBY_WORD_GAME, new SequenceController.MessageHandler(OnLobbyWordGame));
        SequenceController.byw(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, new SequenceController.MessageHandler(HandleMailReadStatus));
        SequenceController.byw(CommandId.CMD_QUERY_BANK_RULES, new SequenceController.MessageHandler(bll));
        SequenceController.byw(CommandId.CMD_ADD_CHIPS, new SequenceController.MessageHandler(HandlePurchaseSuccess));
        SequenceController.byw(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, new SequenceController.MessageHandler(HandleLotteryHistory));
        SequenceController.byw(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, new SequenceController.MessageHandler(HandleLotteryNumber));
        SequenceController.byw(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, new SequenceController.MessageHandler(HandleWinnerLottery));
        SequenceController.byw(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, new SequenceController.MessageHandler(ShowLotteryDetail));
        /*Game 4 处理消息*/
        string gameType4 = "4";
        // Game "4". The key is the game number written as a string, while sub-commands are ints.
        // The same sub numbers stand for other messages under other game keys.
        SequenceController.byy(gameType4, 1, new SequenceController.MessageHandler(HandleTexasHandCard));
        SequenceController.byy(gameType4, 2, new SequenceController.MessageHandler(bln));
        SequenceController.byy(gameType4, 3, new SequenceController.MessageHandler(OnTexasNoticeBetReceived));
        SequenceController.byy(gameType4, 4, new SequenceController.MessageHandler(HandleTexasSendBet));
        SequenceController.byy(gameType4, 5, new SequenceController.MessageHandler(HandleTexasCompCards));
        SequenceController.byy(gameType4, 7, new SequenceController.MessageHandler(HandleTexasGameStart));
        // This is bound to the Texas game-status handler above, whose nc 8 matches this
        // sub-command.
        SequenceController.byy(gameType4, 8, new SequenceController.MessageHandler(OnTexasGameStatus));
        SequenceController.byy(gameType4, 9, new SequenceController.MessageHandler(HandleTexasPreSelection));
        SequenceController.byy(gameType4, 10, new SequenceController.MessageHandler(HandleTexasPreselection));
        SequenceController.byy(gameType4, 12, new SequenceController.MessageHandler(blv));
        SequenceController.byy(gameType4, 14, new SequenceController.MessageHandler(HandleTexasAddChips));
        SequenceController.byy(gameType4, 15, new SequenceController.MessageHandler(OnTexasIsOnline));

        /*Game 5 处理消息*/
        string gameType5 = "5";
        SequenceController.byy(gameType5, 1, new SequenceController.MessageHandler(OnDominoSendHandCard));
        SequenceController.byy(gameType5, 2, new SequenceController.MessageHandler(HandleDominoPublicCards));
        SequenceController.byy(gameType5, 3, new SequenceController.MessageHandler(HandleDominoNoticeBetEvent));
        SequenceController.byy(gameType5, 4, new SequenceController.MessageHandler(HandleDominoBetConfirm));
        SequenceController.byy(gameType5, 5, new SequenceController.MessageHandler(HandleDominoCompCards));
        SequenceController.byy(gameType5, 7, new SequenceController.MessageHandler(OnDominoGameStartReceived));
        SequenceController.byy(gameType5, 8, new SequenceController.MessageHandler(HandleDominoGameStatus));
        SequenceController.byy(gameType5, 9, new SequenceController.MessageHandler(bmf));
        SequenceController.byy(gameType5, 10, new SequenceController.MessageHandler(HandleDominoPreselection));
        SequenceController.byy(gameType5, 12, new SequenceController.MessageHandler(HandleDominoPotList));
        SequenceController.byy(gameType5, 14, new SequenceController.MessageHandler(OnDominoAddChips));
        SequenceController.byy(gameType5, 15, new SequenceController.MessageHandler(HandleDominoIsOnline));
        SequenceController.byy(gameType5, 16, new SequenceController.MessageHandler(HandleDominoLastCard));
        /*Game 6 处理消息*/
        string gameType6 = "6";
        // Sub 12 for game "6" is the Poker7 room list handler, which fires event 24 instead of
        // event 9.
        SequenceController.byy(gameType6, 12, new SequenceController.MessageHandler(OnPoker7RoomList));
        SequenceController.byy(gameType6, 1, new SequenceController.MessageHandler(OnCallInReceived));
        SequenceController.byy(gameType6, 2, new SequenceController.MessageHandler(bml));
        SequenceController.byy(gameType6, 3, new SequenceController.MessageHandler(HandlePoker7SetFull));
        SequenceController.byy(gameType6, 4, new SequenceController.MessageHandler(HandlePoker7SendBet));
        SequenceController.byy(gameType6, 5, new SequenceController.MessageHandler(OnPoker7SendBet));
        SequenceController.byy(gameType6, 6, new SequenceController.MessageHandler(OnPoker7SendHandCard));
        SequenceController.byy(gameType6, 7, new SequenceController.MessageHandler(HandlePoker7CompCards));
        SequenceController.byy(gameType6, 9, new SequenceController.MessageHandler(HandlePoker7GameStart));
        SequenceController.byy(gameType6, 13, new SequenceController.MessageHandler(HandlePoker7RoomBackLobby));
        SequenceController.byy(gameType6, 8, new SequenceController.MessageHandler(bmr));
        SequenceController.byy(gameType6, 15, new SequenceController.MessageHandler(HandlePoker7RefreshBalance));
        /*Game 7 处理消息*/
        string gameType7 = "7";
        SequenceController.byy(gameType7, 1, new SequenceController.MessageHandler(HandleRouletteSendBet));
        SequenceController.byy(gameType7, 12, new SequenceController.MessageHandler(OnRouletteRoomBackLobby));
        SequenceController.byy(gameType7, 6, new SequenceController.MessageHandler(HandleRouletteSendBet2x));
        SequenceController.byy(gameType7, 3, new SequenceController.MessageHandler(HandleRouletteSendBetUndo));
        SequenceController.byy(gameType7, 5, new SequenceController.MessageHandler(HandleRouletteSameGame));
        SequenceController.byy(gameType7, 4, new SequenceController.MessageHandler(HandleRouletteBetClear));
        SequenceController.byy(gameType7, 8, new SequenceController.MessageHandler(bnb));
        SequenceController.byy(gameType7, 2, new SequenceController.MessageHandler(HandleRouletteBetConfirm));
        SequenceController.byy(gameType7, 7, new SequenceController.MessageHandler(OnRouletteGameResult));
        SequenceController.byy(gameType7, 10, new SequenceController.MessageHandler(OnRouletteDealing));
        SequenceController.byy(gameType7, 9, new SequenceController.MessageHandler(HandleRouletteStopBet));
        SequenceController.byy(gameType7, 13, new SequenceController.MessageHandler(OnRouletteQueryHistory));
        SequenceController.byy(gameType7, 11, new SequenceController.MessageHandler(OnRouletteRoomListQueried));
        SequenceController.byy(gameType7, 14, new SequenceController.MessageHandler(OnRouletteRowHistory));
        SequenceController.byy(gameType7, 15, new SequenceController.MessageHandler(bnj));
        SequenceController.byy(gameType7, 16, new SequenceController.MessageHandler(HandleRouletteBetError));
        // This is a command-level binding keyed by CommandId, not by game "7", although it sits
        // among the game 7 entries.
        SequenceController.byw(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, new SequenceController.MessageHandler(HandleNumberGameLeave));
        /*Game 8处理消息*/
        string gameType8 = "8";
        SequenceController.byy(gameType8, 1, new SequenceController.MessageHandler(HandleDaduHandCards));
        SequenceController.byy(gameType8, 2, new SequenceController.MessageHandler(OnDaduSendBetReceived));
        SequenceController.byy(gameType8, 3, new SequenceController.MessageHandler(bgp));
        SequenceController.byy(gameType8, 4, new SequenceController.MessageHandler(OnDaduWillLobby));
        SequenceController.byy(gameType8, 5, new SequenceController.MessageHandler(HandleWillStandup));
        SequenceController.byy(gameType8, 6, new SequenceController.MessageHandler(HandleDaduCompCards));
        SequenceController.byy(gameType8, 7, new SequenceController.MessageHandler(OnDaduGameStart));
        SequenceController.byy(gameType8, 8, new SequenceController.MessageHandler(HandleDaduGameStatus));
        SequenceController.byy(gameType8, 9, new SequenceController.MessageHandler(OnDaduGameStopBet));
        SequenceController.byy(gameType8, 10, new SequenceController.MessageHandler(HandleDaduGameDealing));
        SequenceController.byy(gameType8, 11, new SequenceController.MessageHandler(OnDaduAddChipsReceived));
        SequenceController.byy(gameType8, 12, new SequenceController.MessageHandler(HandleIsOnlineQuery));
        /*Game 9处理消息*/
        string gameType9 = "9";
        SequenceController.byy(gameType9, 1, new SequenceController.MessageHandler(OnBandarQSendHandCard));
        SequenceController.byy(gameType9, 2, new SequenceController.MessageHandler(HandleBandarQSendBet));
        SequenceController.byy(gameType9, 3, new SequenceController.MessageHandler(OnBandarQSameGameConfirmed));
        SequenceController.byy(gameType9, 4, new SequenceController.MessageHandler(OnBandarQWillLobby));
        SequenceController.byy(gameType9, 5, new SequenceController.MessageHandler(HandleBandarQWillStandup));
        SequenceController.byy(gameType9, 6, new SequenceController.MessageHandler(HandleBandarQCompCards));
        SequenceController.byy(gameType9, 7, new SequenceController.MessageHandler(OnBandarQGameStartReceived));
        SequenceController.byy(gameType9, 8, new SequenceController.MessageHandler(bgz));
        SequenceController.byy(gameType9, 9, new SequenceController.MessageHandler(HandleBandarQStopBet));
        SequenceController.byy(gameType9, 10, new SequenceController.MessageHandler(OnBandarQGameDealing));
        SequenceController.byy(gameType9, 11, new SequenceController.MessageHandler(OnBandarQChipsAdded));
        SequenceController.byy(gameType9, 12, new SequenceController.MessageHandler(OnBandarQIsOnlineReceived));
        SequenceController.byy(gameType9, 13, new SequenceController.MessageHandler(HandleBandarQShowCard));

        string gameType10 = "10";
        /*Game 10处理消息*/
        SequenceController.byy(gameType10, 1, new SequenceController.MessageHandler(OnAduQSendHandCard));
        SequenceController.byy(gameType10, 2, new SequenceController.MessageHandler(HandleAduQSendBet));
        SequenceController.byy(gameType10, 3, new SequenceController.MessageHandler(HandleAduQWillSameGame));
        SequenceController.byy(gameType10, 4, new SequenceController.MessageHandler(OnAduQWillLobby));
        SequenceController.byy(gameType10, 5, new SequenceController.MessageHandler(OnAduQWillStandup));
        SequenceController.byy(gameType10, 6, new SequenceController.MessageHandler(HandleAduQCompCards));
        SequenceController.byy(gameType10, 7, new SequenceController.MessageHandler(HandleAduQGameStart));
        SequenceController.byy(gameType10, 8, new SequenceController.MessageHandler(OnAduQGameStatus));
        SequenceController.byy(gameType10, 9, new SequenceController.MessageHandler(HandleAduqStopBet));
        SequenceController.byy(gameType10, 10, new SequenceController.MessageHandler(HandleAduQDealing));
        SequenceController.byy(gameType10, 11, new SequenceController.MessageHandler(OnAduQAddChips));
        SequenceController.byy(gameType10, 12, new SequenceController.MessageHandler(RespondIsOnline));
        SequenceController.byy(gameType10, 13, new SequenceController.MessageHandler(HandleAduQShowCard));

        string gameType11 = "11";
        /*Game 11处理消息*/
        SequenceController.byy(gameType11, 1, new SequenceController.MessageHandler(HandleSakongHandCards));
        SequenceController.byy(gameType11, 2, new SequenceController.MessageHandler(HandleSakongSendBet));
        SequenceController.byy(gameType11, 3, new SequenceController.MessageHandler(HandleWillSameGame));
        SequenceController.byy(gameType11, 4, new SequenceController.MessageHandler(HandleSakongWillLobby));
        SequenceController.byy(gameType11, 5, new SequenceController.MessageHandler(OnWillStandupReceived));
        // This is bound to the Sakong compare-cards handler above, whose nc 6 matches this
        // sub-command.
        SequenceController.byy(gameType11, 6, new SequenceController.MessageHandler(OnSakongCompCards));
        SequenceController.byy(gameType11, 7, new SequenceController.MessageHandler(HandleSakongGameStart));
        SequenceController.byy(gameType11, 8, new SequenceController.MessageHandler(HandleSakongGameStatus));
        SequenceController.byy(gameType11, 9, new SequenceController.MessageHandler(HandleSakongStopBet));
        SequenceController.byy(gameType11, 10, new SequenceController.MessageHandler(OnGameDealingReceived));
        SequenceController.byy(gameType11, 11, new SequenceController.MessageHandler(OnSakongAddChips));
        SequenceController.byy(gameType11, 12, new SequenceController.MessageHandler(HandleOnlineStatus));

        string gameType12 = "12";
        SequenceController.byy(gameType12, 1, new SequenceController.MessageHandler(OnOglokSendBet));
        SequenceController.byy(gameType12, 12, new SequenceController.MessageHandler(HandleOglokBackLobby));
        SequenceController.byy(gameType12, 6, new SequenceController.MessageHandler(OnOglokSendBet2x));
        SequenceController.byy(gameType12, 3, new SequenceController.MessageHandler(HandleOglokBetUndo));
        SequenceController.byy(gameType12, 5, new SequenceController.MessageHandler(OnOglokSendSameGame));
        SequenceController.byy(gameType12, 4, new SequenceController.MessageHandler(OnOglokSendBetClear));
        SequenceController.byy(gameType12, 8, new SequenceController.MessageHandler(HandleOglokGameStart));
        // This is bound to the Oglok bet confirm handler above, whose nc 2 matches this
        // sub-command.
        SequenceController.byy(gameType12, 2, new SequenceController.MessageHandler(OnOglokBetConfirm));
        SequenceController.byy(gameType12, 10, new SequenceController.MessageHandler(OnOglokGameDealing));
        SequenceController.byy(gameType12, 9, new SequenceController.MessageHandler(HandleOglokStopBet));
        SequenceController.byy(gameType12, 13, new SequenceController.MessageHandler(HandleOglokBallList));
        SequenceController.byy(gameType12, 7, new SequenceController.MessageHandler(HandleOglokGameResult));
        SequenceController.byy(gameType12, 11, new SequenceController.MessageHandler(HandleOglokRoomList));
        SequenceController.byy(gameType12, 14, new SequenceController.MessageHandler(OnRouletteRowHistory2));
        SequenceController.byy(gameType12, 15, new SequenceController.MessageHandler(HandleRouletteHistory));
        SequenceController.byy(gameType12, 16, new SequenceController.MessageHandler(HandleOglokBetError));

        string gameType13 = "13";
        SequenceController.byy(gameType13, 1, new SequenceController.MessageHandler(OnSicboSendBet));
        SequenceController.byy(gameType13, 12, new SequenceController.MessageHandler(OnSicboRoomBackLobby));
        SequenceController.byy(gameType13, 6, new SequenceController.MessageHandler(OnSicboSendBet2x));
        SequenceController.byy(gameType13, 3, new SequenceController.MessageHandler(HandleSicboBetUndo));
        // This is bound to the Sicbo same-game handler above, whose nc 5 matches this sub-command.
        SequenceController.byy(gameType13, 5, new SequenceController.MessageHandler(OnSicboSameGame));
        SequenceController.byy(gameType13, 4, new SequenceController.MessageHandler(HandleSicboBetClear));
        SequenceController.byy(gameType13, 8, new SequenceController.MessageHandler(HandleSicboGameStart));
        SequenceController.byy(gameType13, 2, new SequenceController.MessageHandler(HandleSicboBetConfirm));
        SequenceController.byy(gameType13, 10, new SequenceController.MessageHandler(HandleSicboDealing));
        SequenceController.byy(gameType13, 9, new SequenceController.MessageHandler(OnSicboGameStopBet));
        SequenceController.byy(gameType13, 13, new SequenceController.MessageHandler(HandleSicboHistory));
        SequenceController.byy(gameType13, 7, new SequenceController.MessageHandler(HandleSicboGameResult));
        SequenceController.byy(gameType13, 11, new SequenceController.MessageHandler(bnm));
        SequenceController.byy(gameType13, 16, new SequenceController.MessageHandler(bop));
        SequenceController.byy(gameType13, 14, new SequenceController.MessageHandler(HandleRowHistory));
        SequenceController.byy(gameType13, 15, new SequenceController.MessageHandler(OnQueryHistoryReceived));
        SequenceController.byy(gameType13, 17, new SequenceController.MessageHandler(HandleSicboBetError));

        /*Game 14处理消息*/
        string gameType14 = "14";
        // The same handler is also bound to CMD_LOBBY_WORD_BIG2 above, so both the command route
        // and game 14 sub 12 reach it.
        SequenceController.byy(gameType14, 12, new SequenceController.MessageHandler(bqg));
        SequenceController.byy(gameType14, 9, new SequenceController.MessageHandler(HandleBig2RoomList));
        SequenceController.byy(gameType14, 10, new SequenceController.MessageHandler(HandleBig2RoomDetail));
        SequenceController.byy(gameType14, 1, new SequenceController.MessageHandler(OnBig2SendHandCard));
        SequenceController.byy(gameType14, 3, new SequenceController.MessageHandler(OnBig2SendBetReceived));
        SequenceController.byy(gameType14, 5, new SequenceController.MessageHandler(HandleBig2GameStart));
        SequenceController.byy(gameType14, 6, new SequenceController.MessageHandler(OnBig2GameStatusReceived));
        SequenceController.byy(gameType14, 15, new SequenceController.MessageHandler(OnBig2IsOnlineReceived));
        // This is bound to the Big2 compare-cards handler above, with nc 4 for sub 4.
        SequenceController.byy(gameType14, 4, new SequenceController.MessageHandler(OnBig2CompCards));
        // This is bound to the Big2 bet notice handler above, with nc 2 for sub 2.
        SequenceController.byy(gameType14, 2, new SequenceController.MessageHandler(OnBig2NoticeBet));
        SequenceController.byy(gameType14, 7, new SequenceController.MessageHandler(HandleBig2WillLobby));
        SequenceController.byy(gameType14, 8, new SequenceController.MessageHandler(HandleBig2WillStandup));
        SequenceController.byy(gameType14, 11, new SequenceController.MessageHandler(HandleBig2CancelAutoPlay));
        // More registrations run here, after the game 14 bindings and before the game 30 ones.
        RegisterHandlers2();

        /*Game 30处理消息*/
        string gameType30 = "30";
        SequenceController.byy(gameType30, 1, new SequenceController.MessageHandler(HandleJokerPokerGameStart));
        SequenceController.byy(gameType30, 2, new SequenceController.MessageHandler(HandleJokerHoldCard));
        SequenceController.byy(gameType30, 7, new SequenceController.MessageHandler(HandleJokerRoomList));
        SequenceController.byy(gameType30, 9, new SequenceController.MessageHandler(IgnoreMessageB));
        SequenceController.byy(gameType30, 13, new SequenceController.MessageHandler(OnGambleSelectReceived));
        SequenceController.byy(gameType30, 12, new SequenceController.MessageHandler(HandleJokerGambleSelectStart));
        SequenceController.byy(gameType30, 14, new SequenceController.MessageHandler(OnExitGambleReceived));
        SequenceController.byy(gameType30, 17, new SequenceController.MessageHandler(HandleSaveBalanceMessage));
        SequenceController.byy(gameType30, 16, new SequenceController.MessageHandler(OnJokerPokerGmMessage));
        // This is bound to the Joker Poker leave handler above, with nc 8 for sub 8.
        SequenceController.byy(gameType30, 8, new SequenceController.MessageHandler(OnJokerPokerLeave));
        SequenceController.byy(gameType30, 18, new SequenceController.MessageHandler(bjh));
        SequenceController.byy(gameType30, 19, new SequenceController.MessageHandler(OnJackpotQueried));
        SequenceController.byy(gameType30, 20, new SequenceController.MessageHandler(OnRoomGameLogReceived));

        /*Game 40处理消息*/
        string gameType40 = "40";
        SequenceController.byy(gameType40, 1, new SequenceController.MessageHandler(OnLotterySendBetReceived));
        SequenceController.byy(gameType40, 12, new SequenceController.MessageHandler(bjk));
        SequenceController.byy(gameType40, 11, new SequenceController.MessageHandler(HandleLotteryCountryList));
        SequenceController.byy(gameType40, 14, new SequenceController.MessageHandler(HandleLotteryBalanceRefresh));
    }
}
