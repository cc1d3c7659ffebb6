using System;
using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using FenbeNex;

/// <summary>
/// 大厅管理器
/// </summary>
public partial class LobbyManager : RenteZo<LobbyManager>
{
    /// <summary>
    /// 大厅初始化协议事件
    /// </summary>
    private void RegisterHandlers4()
    {
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_ROOMLIST, HandleRoomListQuery);

        SequenceController.RegisterMsgEvent(CommandId.CMD_CHANGE_PASSWD, HandleChangePasswordResult);
        SequenceController.RegisterMsgEvent(CommandId.CMD_CHANGE_HEAD, HandleChangeHead);
        SequenceController.RegisterMsgEvent(CommandId.CMD_CHANGE_NICKNAME, OnChangeNickname);
        SequenceController.RegisterMsgEvent(CommandId.CMD_JACKPOT_PUSH, HandleJackpotPush);
        SequenceController.RegisterMsgEvent(CommandId.CMD_AUTO_SITDOWN, OnAutoSitDownResult);
        SequenceController.RegisterMsgEvent(CommandId.CMD_ROOM_ENTER, OnRoomEnterReceived);
        SequenceController.RegisterMsgEvent(CommandId.CMD_ROOM_STANDUP, HandleRoomStandup);
        SequenceController.RegisterMsgEvent(CommandId.CMD_ROOM_SITDOWN, OnRoomSitDown);
        SequenceController.RegisterMsgEvent(CommandId.CMD_ROOM_COUNTDOWN, HandleRoomCountdown);
        SequenceController.RegisterMsgEvent(CommandId.CMD_ROOM_BACKLOBBY, OnRoomBackLobby);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_GAMEHISTORY, HandleGameHistory);
        SequenceController.RegisterMsgEvent(CommandId.CMD_ROLLING_BROADMSG, HandleRollingBroadcast);
        SequenceController.RegisterMsgEvent(CommandId.CMD_RECONNECT_LOGIN, HandReloginEvent);
        SequenceController.RegisterMsgEvent(CommandId.CMD_CHAT, HandleChat);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_JACKPOT_WINLIST, HandleJackpotWinList);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_JACKPOT, HandleJackpotQuery);
        SequenceController.RegisterMsgEvent(CommandId.CMD_KICK_RELOGIN, HandReloginKick);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, HandleRoomPlayerCount);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_QUICKSEAT_INFO, HandQuickSeatInfoMsgEvent);
        SequenceController.RegisterMsgEvent(CommandId.CMD_MARQUEE_MSG, QueueMarqueeText);

        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK, HandleBankQuery);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK_DEPOSIT, HandleBankDeposit);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK_BONUS, HandleBankBonusQuery);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK_WITHDRAW, HandleQueryBankWithdraw);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK_STATUS, HandleBankStatusQuery);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK_NAME_LENGTH, OnBankNameLengthReceived);
        SequenceController.RegisterMsgEvent(CommandId.CMD_INSERT_BANK, HandleInsertBank);
        SequenceController.RegisterMsgEvent(CommandId.CMD_DOING_BANK_DEPOSIT, HandleBankDepositResponse);
        SequenceController.RegisterMsgEvent(CommandId.CMD_DOING_BANK_WTIHDRAW, OnDoingBankWithdraw);
        // CMD_CHANGE_PASSWD is registered a second time here with a different handler. Which
        // handler runs depends on how RegisterMsgEvent treats a repeated command id.
        SequenceController.RegisterMsgEvent(CommandId.CMD_CHANGE_PASSWD, HandleChangePasswordResult2);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_TRANS_ALL, OnQueryTransAll);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, HandleQueryTransAllNumberGame);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_TRANS_WINLOSE, HandleQueryTransWinLose);
        SequenceController.RegisterMsgEventAlt(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, HandleTransWinLoseQuery);
        SequenceController.RegisterMsgEvent(CommandId.CMD_CHECK_BALANCE, HandleCheckBalance);

        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, HandleGameHistoryRefresh);
        SequenceController.RegisterMsgEvent(CommandId.CMD_LOBBY_WORD_7POKER, HandleLobbyWord);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, OnQueryGameHistory);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, OnGameHistory);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, OnGameHistoryRecords);

        #region big2
        SequenceController.RegisterMsgEvent(CommandId.CMD_LOBBY_WORD_BIG2, HandleBig2LobbyWord);
        SequenceController.RegisterMsgEvent(CommandId.CMD_LOBBY_WORD_GAME, OnLobbyWordGame);
        #endregion

        #region 邮件系统
        SequenceController.RegisterMsgEvent(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, HandleMailReadStatus);
        #endregion
        #region 银行优惠
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_BANK_RULES, HandleBankRules);
        #endregion

        SequenceController.RegisterMsgEvent(CommandId.CMD_ADD_CHIPS, HandlePurchaseSuccess);

        #region 福彩20
        //游戏历史记录回调
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, HandleLotteryHistory);
        //大厅获取当前期数
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, HandleLotteryNumber);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, HandleWinnerLottery);
        SequenceController.RegisterMsgEvent(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, ShowLotteryDetail);
        #endregion

        // Game messages are keyed by a game id string plus a sub-message number. The same number
        // in different games therefore reaches different handlers; for example, sub 1 goes to
        // HandleTexasHandCard for "4" and OnDominoSendHandCard for "5". The numbers must match
        // what the server sends for that game.
        string texasGameId = "4";
        SequenceController.RegisterGameMsgEvent(texasGameId, 1, HandleTexasHandCard);
        SequenceController.RegisterGameMsgEvent(texasGameId, 2, HandleTexasPublicCards);
        SequenceController.RegisterGameMsgEvent(texasGameId, 3, OnTexasNoticeBetReceived);
        SequenceController.RegisterGameMsgEvent(texasGameId, 4, HandleTexasSendBet);
        SequenceController.RegisterGameMsgEvent(texasGameId, 5, HandleTexasCompCards);
        SequenceController.RegisterGameMsgEvent(texasGameId, 7, HandleTexasGameStart);
        SequenceController.RegisterGameMsgEvent(texasGameId, 8, OnTexasGameStatus);
        SequenceController.RegisterGameMsgEvent(texasGameId, 9, HandleTexasPreSelection);
        SequenceController.RegisterGameMsgEvent(texasGameId, 10, HandleTexasPreselection);
        SequenceController.RegisterGameMsgEvent(texasGameId, 12, HandleTexasPotList);
        SequenceController.RegisterGameMsgEvent(texasGameId, 14, HandleTexasAddChips);
        SequenceController.RegisterGameMsgEvent(texasGameId, 15, OnTexasIsOnline);

        string dominoGameId = "5";
        SequenceController.RegisterGameMsgEvent(dominoGameId, 1, OnDominoSendHandCard);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 2, HandleDominoPublicCards);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 3, HandleDominoNoticeBetEvent);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 4, HandleDominoBetConfirm);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 5, HandleDominoCompCards);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 7, OnDominoGameStartReceived);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 8, HandleDominoGameStatus);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 9, HandleDominoPreSelectionNotice);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 10, HandleDominoPreselection);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 12, HandleDominoPotList);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 14, OnDominoAddChips);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 15, HandleDominoIsOnline);
        SequenceController.RegisterGameMsgEvent(dominoGameId, 16, HandleDominoLastCard);

        string poker7GameId = "6";
        SequenceController.RegisterGameMsgEvent(poker7GameId, 12, OnPoker7RoomList);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 1, OnCallInReceived);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 2, HandlePoker7NoticeBet);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 3, HandlePoker7SetFull);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 4, HandlePoker7SendBet);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 5, OnPoker7SendBet);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 6, OnPoker7SendHandCard);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 7, HandlePoker7CompCards);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 9, HandlePoker7GameStart);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 13, HandlePoker7RoomBackLobby);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 8, HandlePoker7GameStatus);
        SequenceController.RegisterGameMsgEvent(poker7GameId, 15, HandlePoker7RefreshBalance);

        string rouletteGameId = "7";
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 1, HandleRouletteSendBet);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 12, OnRouletteRoomBackLobby);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 6, HandleRouletteSendBet2x);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 3, HandleRouletteSendBetUndo);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 5, HandleRouletteSameGame);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 4, HandleRouletteBetClear);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 8, HandleRouletteGameStart);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 2, HandleRouletteBetConfirm);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 7, OnRouletteGameResult);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 10, OnRouletteDealing);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 9, HandleRouletteStopBet);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 13, OnRouletteQueryHistory);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 11, OnRouletteRoomListQueried);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 14, OnRouletteRowHistory);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 15, HandleRouletteHistoryList);
        SequenceController.RegisterGameMsgEvent(rouletteGameId, 16, HandleRouletteBetError);

        SequenceController.RegisterMsgEvent(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, HandleNumberGameLeave);

        string daduGameId = "8";
        SequenceController.RegisterGameMsgEvent(daduGameId, 1, HandleDaduHandCards);
        SequenceController.RegisterGameMsgEvent(daduGameId, 2, OnDaduSendBetReceived);
        SequenceController.RegisterGameMsgEvent(daduGameId, 3, HandleDaduSameGame);
        SequenceController.RegisterGameMsgEvent(daduGameId, 4, OnDaduWillLobby);
        SequenceController.RegisterGameMsgEvent(daduGameId, 5, HandleWillStandup);
        SequenceController.RegisterGameMsgEvent(daduGameId, 6, HandleDaduCompCards);
        SequenceController.RegisterGameMsgEvent(daduGameId, 7, OnDaduGameStart);
        SequenceController.RegisterGameMsgEvent(daduGameId, 8, HandleDaduGameStatus);
        SequenceController.RegisterGameMsgEvent(daduGameId, 9, OnDaduGameStopBet);
        SequenceController.RegisterGameMsgEvent(daduGameId, 10, HandleDaduGameDealing);
        SequenceController.RegisterGameMsgEvent(daduGameId, 11, OnDaduAddChipsReceived);
        SequenceController.RegisterGameMsgEvent(daduGameId, 12, HandleIsOnlineQuery);

        string bandarQGameId = "9";
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 1, OnBandarQSendHandCard);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 2, HandleBandarQSendBet);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 3, OnBandarQSameGameConfirmed);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 4, OnBandarQWillLobby);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 5, HandleBandarQWillStandup);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 6, HandleBandarQCompCards);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 7, OnBandarQGameStartReceived);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 8, HandleBandarQGameStatus);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 9, HandleBandarQStopBet);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 10, OnBandarQGameDealing);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 11, OnBandarQChipsAdded);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 12, OnBandarQIsOnlineReceived);
        SequenceController.RegisterGameMsgEvent(bandarQGameId, 13, HandleBandarQShowCard);

        string aduQGameId = "10";
        SequenceController.RegisterGameMsgEvent(aduQGameId, 1, OnAduQSendHandCard);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 2, HandleAduQSendBet);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 3, HandleAduQWillSameGame);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 4, OnAduQWillLobby);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 5, OnAduQWillStandup);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 6, HandleAduQCompCards);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 7, HandleAduQGameStart);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 8, OnAduQGameStatus);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 9, HandleAduqStopBet);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 10, HandleAduQDealing);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 11, OnAduQAddChips);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 12, RespondIsOnline);
        SequenceController.RegisterGameMsgEvent(aduQGameId, 13, HandleAduQShowCard);

        string sakongGameId = "11";
        SequenceController.RegisterGameMsgEvent(sakongGameId, 1, HandleSakongHandCards);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 2, HandleSakongSendBet);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 3, HandleWillSameGame);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 4, HandleSakongWillLobby);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 5, OnWillStandupReceived);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 6, OnSakongCompCards);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 7, HandleSakongGameStart);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 8, HandleSakongGameStatus);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 9, HandleSakongStopBet);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 10, OnGameDealingReceived);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 11, OnSakongAddChips);
        SequenceController.RegisterGameMsgEvent(sakongGameId, 12, HandleOnlineStatus);

        string oglokGameId = "12";
        SequenceController.RegisterGameMsgEvent(oglokGameId, 1, OnOglokSendBet);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 12, HandleOglokBackLobby);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 6, OnOglokSendBet2x);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 3, HandleOglokBetUndo);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 5, OnOglokSendSameGame);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 4, OnOglokSendBetClear);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 8, HandleOglokGameStart);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 2, OnOglokBetConfirm);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 10, OnOglokGameDealing);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 9, HandleOglokStopBet);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 13, HandleOglokBallList);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 7, HandleOglokGameResult);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 11, HandleOglokRoomList);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 14, OnRouletteRowHistory2);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 15, HandleRouletteHistory);
        SequenceController.RegisterGameMsgEvent(oglokGameId, 16, HandleOglokBetError);

        string sicboGameId = "13";
        SequenceController.RegisterGameMsgEvent(sicboGameId, 1, OnSicboSendBet);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 12, OnSicboRoomBackLobby);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 6, OnSicboSendBet2x);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 3, HandleSicboBetUndo);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 5, OnSicboSameGame);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 4, HandleSicboBetClear);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 8, HandleSicboGameStart);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 2, HandleSicboBetConfirm);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 10, HandleSicboDealing);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 9, OnSicboGameStopBet);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 13, HandleSicboHistory);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 7, HandleSicboGameResult);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 11, HandleSicboRoomList);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 16, HandleSicboResultList);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 14, HandleRowHistory);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 15, OnQueryHistoryReceived);
        SequenceController.RegisterGameMsgEvent(sicboGameId, 17, HandleSicboBetError);

        string big2GameId = "14";
        // HandleBig2LobbyWord is also bound to CMD_LOBBY_WORD_BIG2 above, so it receives packets
        // arriving by both routes.
        SequenceController.RegisterGameMsgEvent(big2GameId, 12, HandleBig2LobbyWord);
        SequenceController.RegisterGameMsgEvent(big2GameId, 9, HandleBig2RoomList);
        SequenceController.RegisterGameMsgEvent(big2GameId, 10, HandleBig2RoomDetail);
        SequenceController.RegisterGameMsgEvent(big2GameId, 1, OnBig2SendHandCard);
        SequenceController.RegisterGameMsgEvent(big2GameId, 3, OnBig2SendBetReceived);
        SequenceController.RegisterGameMsgEvent(big2GameId, 5, HandleBig2GameStart);
        SequenceController.RegisterGameMsgEvent(big2GameId, 6, OnBig2GameStatusReceived);
        SequenceController.RegisterGameMsgEvent(big2GameId, 15, OnBig2IsOnlineReceived);
        SequenceController.RegisterGameMsgEvent(big2GameId, 4, OnBig2CompCards);
        SequenceController.RegisterGameMsgEvent(big2GameId, 2, OnBig2NoticeBet);
        SequenceController.RegisterGameMsgEvent(big2GameId, 7, HandleBig2WillLobby);
        SequenceController.RegisterGameMsgEvent(big2GameId, 8, HandleBig2WillStandup);
        SequenceController.RegisterGameMsgEvent(big2GameId, 11, HandleBig2CancelAutoPlay);

        RegisterHandlers2();

        string jokerGameId = "30";
        SequenceController.RegisterGameMsgEvent(jokerGameId, 1, HandleJokerPokerGameStart);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 2, HandleJokerHoldCard);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 7, HandleJokerRoomList);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 9, IgnoreMessageB);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 13, OnGambleSelectReceived);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 12, HandleJokerGambleSelectStart);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 14, OnExitGambleReceived);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 17, HandleSaveBalanceMessage);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 16, OnJokerPokerGmMessage);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 8, OnJokerPokerLeave);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 18, HandleJokerPokerJackpotPush);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 19, OnJackpotQueried);
        SequenceController.RegisterGameMsgEvent(jokerGameId, 20, OnRoomGameLogReceived);

        string lotteryGameId = "40";
        SequenceController.RegisterGameMsgEvent(lotteryGameId, 1, OnLotterySendBetReceived);
        SequenceController.RegisterGameMsgEvent(lotteryGameId, 12, HandleLotteryBackLobby);
        SequenceController.RegisterGameMsgEvent(lotteryGameId, 11, HandleLotteryCountryList);
        SequenceController.RegisterGameMsgEvent(lotteryGameId, 14, HandleLotteryBalanceRefresh);
    }

    private void HandleSuperDragonDeluxeChangeBet(NetPacket msg)
    {
        if (msg != null)
        {
            // Game messages arrive wrapped in SC_CMD_GAME_MESSAGE. The game's own payload is JSON
            // in body.privatedata and is parsed into the game's proto type with JsonUtility.
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET sc_subs_broad_change_bet = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET>(body.body.privatedata);
            SuperDragonDeluxeEvent eventBody = new SuperDragonDeluxeEvent();
            // messageId 10 marks the broadcast bet change for SuperDragonDeluxeEvent listeners.
            eventBody.messageId = 10;
            eventBody.changeBet = sc_subs_broad_change_bet;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleSicboBetConfirm2(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_SEND_BET_CONFIRM sc_subs_send_bet_confim = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_CONFIRM>(body.body.privatedata);
            SicboEvent eventBody = new SicboEvent();
            // messageId 2 matches Sicbo sub 2, the bet-confirm message, so listeners treat this
            // like that message.
            eventBody.messageId = 2;
            eventBody.sendBetConfirm = sc_subs_send_bet_confim;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleCashCoveLeave(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_LEAVE sc_subs_leave = JsonUtility.FromJson<CashCoveProto.SC_SUBS_LEAVE>(body.body.privatedata);
            CashCoveEvent eventBD = new CashCoveEvent();
            // messageId 8 marks a leave message for CashCoveEvent listeners on channel 9.
            eventBD.messageId = 8;
            eventBD.leave = sc_subs_leave;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBD);
        }
    }

    public void SendTexasPokerBet(int betzone, long betcount)
    {
        TexaspokerProto.CS_SUBS_SEND_BET req = new TexaspokerProto.CS_SUBS_SEND_BET();
        req.betCount = betcount;
        // betzone fills betType and betcount fills betCount; the names differ between the
        // signature and the request.
        req.betType = betzone;
        string data = JsonUtility.ToJson(req);
        // Uses game id "4" and sub 4, the same pair registered to HandleTexasSendBet. Keep the two
        // in step if either number changes.
        PageManager.SendGameMessage(CommandId.CMD_GAME_MESSAGE, "4", 4, data);
    }

    private void HandleSakongGameStart(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_GAME_START sCSubsGameStart = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_START>(body.body.privatedata);
            SakongEvent eventSakong_Game_Start_Body = new SakongEvent();
            // messageId 7 matches Sakong sub 7 registered above. Channel 9 is shared by every
            // game, so listeners tell messages apart by event type and messageId.
            eventSakong_Game_Start_Body.messageId = 7;
            eventSakong_Game_Start_Body.gameStart = sCSubsGameStart;
            // The sequence number is checked before the event fires, so the check has already run
            // when listeners see the event.
            CheckLogicSeq(eventSakong_Game_Start_Body.gameStart.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventSakong_Game_Start_Body);
        }
    }

    /// <summary>
    /// 返回玩家使用的表情资源
    /// </summary>
    public ChatEmojItem GetChatEmojItem(int iResourceID)
    {
        // Returns null for an id that is not loaded, so callers must check before use.
        if (chatEmojItems.ContainsKey(iResourceID))
        {
            return chatEmojItems[iResourceID];
        }
        return null;
    }

    #region 查询奖池

    public void QueryJackpot2()
    {
        CS_CMD_QUERY_JACKPOT req = new CS_CMD_QUERY_JACKPOT();
        req.cmd = 38;
        string data = JsonUtility.ToJson(req);
        SequenceController.SendLobbyMessage(data, false);
    }
    #endregion

    #region 查询当前房间人数
    public void QueryRoomPlayerCount(string gameID, RoomType eRoomType)
    {
        CS_CMD_QUERY_ROOM_PLAYER_COUNT req = new CS_CMD_QUERY_ROOM_PLAYER_COUNT();
        req.cmd = 56;
        req.body = new CS_CMD_QUERY_ROOM_PLAYER_COUNT_body();
        req.body.gameid = gameID;
        // The enum's int value is sent as roomtype, so RoomType values must match the server's
        // numbering.
        req.body.roomtype = (int)eRoomType;
        SequenceController.SendLobbyMessage(JsonUtility.ToJson(req), false);
    }
    #endregion

    private void HandlePoker7LobbyWord(NetPacket msg)
    {
        if (msg != null)
        {
            SC_SUBS_LOBBY_WORD_7POKER message = msg.Parse<SC_SUBS_LOBBY_WORD_7POKER>();

            // A null or empty word shows no box.
            if (string.IsNullOrEmpty(message.word))
            {
                return;
            }

            // If the box or its UIMessageBoxPage is missing, the word is dropped without being
            // shown.
            var gobj = PageManager.CreateMessageBox(PageManager.GetCommonTag(), false);
            if (gobj != null)
            {
                UIMessageBoxPage comNode = gobj.GetComponent<UIMessageBoxPage>();
                if (comNode != null)
                {
                    // The box has only a confirm button; OnLobbyReturn is passed as its callback.
                    comNode.UpdateComNodeByTipType(
                    MessageBoxType.OnlyConfirmBtn
                    , RenteZo<LocManager>.GetInstance().GetText(Loc.KEY_NOTICE_TITLE)
                    , message.word
                    , OnLobbyReturn);
                }
            }
        }
    }

    #region 查询JackPotWinList
    private void HandleJackpotWinList(NetPacket messsage)
    {
        if (messsage != null)
        {
            SC_CMD_QUERY_JACKPOT_WINLIST recMsg = messsage.Parse<SC_CMD_QUERY_JACKPOT_WINLIST>();
            JackpotWinListEvent data = new JackpotWinListEvent();
            data.winListMessage = recMsg;
            GlobalEventNotify instance = RenteZo<GlobalEventNotify>.GetInstance();
            // Channel 15 receives the whole parsed win list with no further processing.
            instance.Fire(15, data);
        }
    }
    #endregion

    private void HandleDragons5GambleSelectStart(NetPacket messsage)
    {
        if (messsage != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = messsage.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START sc_subs_gamble_select_start = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START>(body.body.privatedata);
            CommandPacket eventBody = new CommandPacket();
            // messageId 12 marks the gamble-select start inside the shared channel 9.
            eventBody.messageId = 12;
            eventBody.gambleSelectStart = sc_subs_gamble_select_start;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    /// <summary>
    /// 得到待进入的游戏ID
    /// </summary>
    /// <returns></returns>
    internal string GetCurrentGameId()
    {
        // Null unless the last successful room-enter reply named a game that is owned but not in
        // the supported list.
        return pendingGameId;
    }

    #region 超级龙
    /// <summary>
    /// 接收超级龙房间列表
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSuperDragonRoomList(NetPacket msg)
    {
        // The loading box is closed before the null check, so it goes away even when msg is null.
        PageManager.DestroyByTag(PageManager.TagLoading);
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_QUERY_ROOMLIST sc_subs_query_roomlist = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_QUERY_ROOMLIST>(body.body.privatedata);
            SuperDragonRoomListEvent eventBody = new SuperDragonRoomListEvent();
            eventBody.roomList = sc_subs_query_roomlist;
            // The room list goes to channel 40 without a messageId; the event type alone
            // identifies it.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(40, eventBody);
        }
    }

    #endregion End

    private void HandlePoker7GameStart(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_GAME_START sCSubsGameStart = JsonUtility.FromJson<Poker7Proto.SC_SUBS_GAME_START>(body.body.privatedata);
            Poker7Event eventBody = new Poker7Event();
            // messageId 9 matches Poker7 sub 9, the number this handler is registered under.
            eventBody.messageId = 9;
            eventBody.gameStart = sCSubsGameStart;
            // Checked before firing, as in the other game-start handlers.
            CheckLogicSeq(sCSubsGameStart.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    /// <summary>
    /// 返回指定游戏的常用聊天项
    /// </summary>
    public List<ChatCommonItem> GetChatCommonItemsByGame(string gameName)
    {
        // A new list is always returned, empty when no item matches. Its order follows the
        // dictionary's enumeration.
        List<ChatCommonItem> roomList = new List<ChatCommonItem>();
        // gameName must be a decimal integer string. Int32.Parse throws on null, on non-numeric
        // text and on values outside the int range.
        int gameID = Int32.Parse(gameName);
        foreach (KeyValuePair<int, ChatCommonItem> item in chatCommonItems)
        {
            if (item.Value.mGameID == gameID)
            {
                roomList.Add(item.Value);
            }
        }

        return roomList;
    }

    #region RoomEnter,RoomSitdown,RoomStandup,RoomCountdown相关逻辑
    /// <summary>
    /// 接收玩家选择进入房间的消息
    /// </summary>
    private void HandleRoomEnter(NetPacket message)
    {
        Debug.Log("===========HandRoomEnterEvent===========");
        if (message != null)
        {
            Debug.LogError("TIME:" + System.DateTime.Now.Second + ":" + System.DateTime.Now.Millisecond);
            //进入房间了 可以隐藏各种弹框了
            PageManager.DestroyByTag(PageManager.TagAll);
            // Event 8 fires with a null payload before the reply is parsed. Its listeners
            // therefore run on every room-enter reply, success or failure, and must not read the
            // argument.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(8, null);
            SC_CMD_ROOM_ENTER received_msg = message.Parse<SC_CMD_ROOM_ENTER>();
            if (received_msg.body.result)
            {
                // A successful reply passes two checks in turn. The game must first be among the
                // player's own games, then among the supported game ids. Failing the first ends
                // the handler. Failing the second parks the id in pendingGameId and returns to the
                // home state.
                string gameid = received_msg.body.gameid;
                // 没有Game资源
                if (!RenteZo<GameManager>.GetInstance().IsGameInSelfGames(gameid))
                {
                    PageManager.DestroyByTag(PageManager.TagLoading);
                    string tip = RenteZo<LocManager>.GetInstance().GetText(Loc.KEY_LOAD_SCENE_ERROR);
                    // The localized template carries {GAMENAME} and {HC} placeholders. The game
                    // name from GameNameLookup goes into the first, and {HC} becomes a line break.
                    tip = tip.Replace("{GAMENAME}", GameNameLookup.GameIdToName(gameid));
                    tip = tip.Replace("{HC}", "\n");

                    string str = StateManager.GetCurStateType();
                    // On the login screen the tip is shown in place. In any other state the text
                    // is stored as mBackLoginReason and the state switches to login.
                    if (str == "CStateLogin")
                    {
                        PageManager.DestroyByTag(PageManager.TagMessage);
                        // The tip is skipped when a common-tag box is already the current tip box,
                        // so a second box is not stacked over it.
                        if (PageManager.GetCurrentTipBoxTag() != PageManager.GetCommonTag())
                        {
                            GameManager.StaticShowMessage(tip, GameManager.TipKind.enType_Box, string.Empty);
                        }
                    }
                    else
                    {
                        RenteZo<LoginManager>.GetInstance().mBackLoginReason = tip;

                        StateManager.SwitchState("CStateLogin", false);
                    }

                    return;
                }


                bool isFind = false;
                string[] gameIds = RenteZo<GameManager>.GetInstance().GetSupportGameIds();
                for (int j = 0; j < gameIds.Length; j++)
                {
                    // A CompareTo result of 0 is taken as equality of the two id strings.
                    if (gameIds[j].CompareTo(received_msg.body.gameid) == 0)
                    {
                        isFind = true;
                        break;
                    }
                }

                if (!isFind)
                {
                    Debug.Log("have no game !");
                    // pendingGameId is set only here. GetCurrentGameId returns it, and a later
                    // reply for a supported game resets it to null.
                    pendingGameId = received_msg.body.gameid;
                    StateManager.SwitchState("CStateHome", false);
                    RenteZo<LobbyManager>.GetInstance().PendingMessage(RenteZo<LocManager>.GetInstance().GetText(Loc.KEY_STILL_AT_GAME).Replace("{GAMENAME}", GameNameLookup.GameIdToName(pendingGameId)));
                }
                else
                {
                    pendingGameId = null;
                    // Stored before the state switch or event 14, so the new body is already in
                    // place when either runs.
                    roomEnterBody = received_msg.body;
                    // When already in the game state there is no state switch; event 14 fires
                    // instead. From the login state the body is stored, but this handler neither
                    // switches state nor fires the event.
                    if (StateManager.GetCurStateType() == "CStateGame")
                    {
                        Debug.LogError("reEnter:" + message);
                        EmptyEvent e = new EmptyEvent();
                        RenteZo<GlobalEventNotify>.GetInstance().Fire(14, e);
                    }
                    else if (StateManager.GetCurStateType() != "CStateLogin")
                    {
                        StateManager.SwitchState("CStateGame", false);
                    }
                }
            }
            else
            {
                // The failure path clears every page and the loading box before the tip is shown.
                PageManager.DestroyByTag(PageManager.TagAll);
                PageManager.DestroyByTag(PageManager.TagLoading);
                GameObject comNode = PageManager.CreateMessageBox(PageManager.GetTipsTag(), false);
                if (comNode != null)
                {
                    UITipsPage tipsPage = comNode.GetComponent<UITipsPage>();
                    if (tipsPage != null)
                    {
                        int result = 0;
                        // errmsg is either a number, used as a Loc key, or plain text shown as is.
                        // "12" shows the text for (Loc)12, while "Room full" is shown unchanged.
                        if (int.TryParse(received_msg.body.errmsg, out result))
                        {
                            tipsPage.PrivateShowTips(RenteZo<LocManager>.GetInstance().GetText((Loc)result), 1f);
                        }
                        else
                        {
                            tipsPage.PrivateShowTips(received_msg.body.errmsg, 1f);
                        }
                    }
                }
            }
        }
    }
    #endregion

    private static void HandleScreenNavigate(MessageBoxResult result)
    {
        // The result is ignored; every outcome closes the common-tag box.
        PageManager.DestroyByTag(PageManager.GetCommonTag());
    }

    #region 福彩20
    private void HandleLotteryHistory(NetPacket msg)
    {
        // Every page is closed before the null check, so the screen is cleared even when nothing
        // is parsed.
        PageManager.DestroyByTag(PageManager.TagAll);
        if (msg != null)
        {
            ClientProto.SC_SUBS_QUERY_LOTTERY_HISTORY received_obj = msg.Parse<ClientProto.SC_SUBS_QUERY_LOTTERY_HISTORY>();
            if (received_obj != null)
            {
                LotteryHistoryEvent msgQueryGameHistory = new LotteryHistoryEvent();
                msgQueryGameHistory.historyList = new List<ClientProto.oneMoveListHistory_Lottery>();
                msgQueryGameHistory.historyList.Clear();

                msgQueryGameHistory.countryType = received_obj.countryType;
                msgQueryGameHistory.error = received_obj.error;
                msgQueryGameHistory.isBetList = received_obj.isBetList;
                msgQueryGameHistory.isOK = received_obj.isOK;
                // betList must be present. An empty array gives an empty historyList while the
                // flags above are still copied.
                for (int i = 0; i < received_obj.betList.Length; i++)
                {
                    msgQueryGameHistory.historyList.Add(received_obj.betList[i]);
                }

                GlobalEventNotify instance = RenteZo<GlobalEventNotify>.GetInstance();
                // Channel 11 is shared with GameHistoryEvent from HandleGameHistory2, so listeners
                // must tell the two event types apart.
                instance.Fire(11, msgQueryGameHistory);
            }
        }
    }

    //押注回执
    private void HandleLotterySendBet(NetPacket msg)
    {
        if (msg != null)
        {
            UnityEngine.Debug.Log("接收押注返回");
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            LotteryProto.SC_SUBS_SEND_BET send_bet_response = JsonUtility.FromJson<LotteryProto.SC_SUBS_SEND_BET>(body.body.privatedata);
            LotteryEvent obj = new LotteryEvent();
            // messageId 1 matches lottery sub 1, the bet reply.
            obj.messageId = 1;
            obj.sendBet = send_bet_response;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    #endregion

    private void HandleBirdsPartyLeave(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BirdsPartyProto.SC_SUBS_LEAVE sc_subs_leave = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_LEAVE>(body.body.privatedata);
            BirdsPartyEvent eventBD = new BirdsPartyEvent();
            // messageId 8 marks a leave message for BirdsPartyEvent listeners on channel 9.
            eventBD.messageId = 8;
            eventBD.leave = sc_subs_leave;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBD);
        }
    }

    private void HandleAduQGameDealing(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_GAME_DEALING sCsubsGameDealing = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_DEALING>(body.body.privatedata);
            AduQEvent eventBD = new AduQEvent();
            // messageId 10 matches AduQ sub 10, the dealing message.
            eventBD.messageId = 10;
            eventBD.gameDealing = sCsubsGameDealing;
            // The sequence number is checked before listeners on channel 9 run.
            CheckLogicSeq(sCsubsGameDealing.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBD);
        }
    }

    public void QueryTransWinLose(int iPageIndex, string sQueryDate, int iHal)
    {
        // The loading box is shown before sending and stays until something destroys TagLoading.
        PageManager.CreateMessageBox(PageManager.TagLoading, false);
        CS_CMD_QUERY_TRANS_WINLOSE req = new CS_CMD_QUERY_TRANS_WINLOSE();
        req.cmd = 70;
        req.body = new CS_CMD_QUERY_TRANS_WINLOSE_body();
        req.body.queryDate = sQueryDate;
        req.body.hal = iHal;

        string data = JsonUtility.ToJson(req);
        SequenceController.SendLobbyMessage(data, false);
    }

    private void HandleLobbyWordPoker7(NetPacket msg)
    {
        if (msg != null)
        {
            SC_SUBS_LOBBY_WORD_7POKER message = msg.Parse<SC_SUBS_LOBBY_WORD_7POKER>();
            string word = message.word;
            // Channel 26 receives a plain string here but an SC_CMD_LOBBY_WORD_GAME_body in
            // HandleLobbyWordGame. Its listeners must check which payload type they were given.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(26, word);
        }
    }

    /// <summary>
    /// 接收游戏回退大厅
    /// </summary>
    /// <param name="msg"></param>
    private void HandleOglokRoomBackLobby(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_ROOM_BACKLOBBY sc_subs_room_backlobby = JsonUtility.FromJson<OGLOKProto.SC_SUBS_ROOM_BACKLOBBY>(body.body.privatedata);
            OglokEvent eventBody = new OglokEvent();
            eventBody.messageId = 12;
            eventBody.roomBackLobby = sc_subs_room_backlobby;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleGameHistory2(NetPacket a)
    {
        // Every page is closed before the null check, so it happens even when a is null.
        PageManager.DestroyByTag(PageManager.TagAll);
        if (a != null)
        {
            SC_CMD_QUERY_GAMEHISTORY query = a.Parse<SC_CMD_QUERY_GAMEHISTORY>();
            if (query != null)
            {
                GameHistoryEvent msgQueryGameHistory = new GameHistoryEvent();
                msgQueryGameHistory.historyList = new List<string>();
                msgQueryGameHistory.historyList.Clear();
                // hisList must be present; an empty array fires an event with an empty list.
                for (int i = 0; i < query.body.hisList.Length; i++)
                {
                    msgQueryGameHistory.historyList.Add(query.body.hisList[i]);
                }

                GlobalEventNotify instance = RenteZo<GlobalEventNotify>.GetInstance();
                // Channel 11 also carries LotteryHistoryEvent from HandleLotteryHistory.
                instance.Fire(11, msgQueryGameHistory);
            }
        }
    }

    private void HandleLobbyWordGame(NetPacket msg)
    {
        if (msg != null)
        {
            SC_CMD_LOBBY_WORD_GAME message = msg.Parse<SC_CMD_LOBBY_WORD_GAME>();
            SC_CMD_LOBBY_WORD_GAME_body name = message.body;
            // The same channel 26 that receives a plain string from HandleLobbyWordPoker7.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(26, name);
        }
    }

    private void HandleDaduSendBet(NetPacket msg)
    {
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DaduProto.SC_SUBS_SEND_BET sc_subs_send_bet = JsonUtility.FromJson<DaduProto.SC_SUBS_SEND_BET>(body.body.privatedata);
            DaduEvent eventBody = new DaduEvent();
            // messageId 2 matches Dadu sub 2.
            eventBody.messageId = 2;
            eventBody.sendBet = sc_subs_send_bet;
            CheckLogicSeq(sc_subs_send_bet.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleChangeHead2(NetPacket msg)
    {
        // Every page is closed before the null check, so it happens even when msg is null.
        PageManager.DestroyByTag(PageManager.TagAll);
        if (msg != null)
        {
            SC_CMD_CHANGE_HEAD received_msg = msg.Parse<SC_CMD_CHANGE_HEAD>();
            AccountBaseInfo accountInfo = RenteZo<LoginManager>.GetInstance().GetAccountInfo();
            // The cached account info is changed in place before event 3 fires, so listeners that
            // read it see the new icon.
            accountInfo.icon = received_msg.body.headicon;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(3, null);
        }
    }
}
