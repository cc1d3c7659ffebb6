/*
 * Binds server command ids and per-game (game id, sub id) pairs to handler methods, and holds a
 * set of those handlers plus a few request senders for the lobby. Most game handlers follow one
 * path: parse the packet as SC_CMD_GAME_MESSAGE, read body.body.privatedata as JSON into that
 * game's proto type, wrap it in the game's event with a subCmd, sometimes pass its logicSeq to
 * CheckLogicSeq, and fire it through GlobalEventNotify under code 9. Lobby handlers parse their
 * own message types and fire other codes, such as 11 for history lists and 26 for lobby words.
 * Requests go out as JsonUtility-serialized objects carrying a numeric cmd. Room entry shares
 * pendingGameId with the get/set pair: HandleRoomEnter sets it when the entered game is not listed
 * and clears it on a normal entry.
 */
using System;
using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using FenbeNex;

/// <summary>
/// 大厅管理器
/// </summary>
public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// 大厅初始化协议事件
    /// </summary>
    private void RegisterHandlers4()
    {
        // Plain commands are keyed by a CommandId value alone, and each call here binds one
        // handler to one id; these bindings must exist before the server sends the matching
        // replies, or the packets have nowhere to go.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_ROOMLIST, HandleRoomListQuery);

        // Account and lobby notices follow: profile changes, jackpot push, seating and room flow,
        // history, chat, reconnect and kick, room player counts, quick-seat info and marquee text.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, HandleChangePasswordResult);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_HEAD, HandleChangeHead);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_NICKNAME, OnChangeNickname);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_JACKPOT_PUSH, HandleJackpotPush);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_AUTO_SITDOWN, OnAutoSitDownResult);
        // CMD_ROOM_ENTER is routed to OnRoomEnterReceived, not to HandleRoomEnter further down, so
        // changes to room-entry handling must be made in the method bound here.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_ENTER, OnRoomEnterReceived);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_STANDUP, HandleRoomStandup);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_SITDOWN, OnRoomSitDown);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_COUNTDOWN, HandleRoomCountdown);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_BACKLOBBY, OnRoomBackLobby);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY, HandleGameHistory);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROLLING_BROADMSG, HandleRollingBroadcast);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_RECONNECT_LOGIN, HandReloginEvent);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHAT, HandleChat);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_JACKPOT_WINLIST, HandleJackpotWinList);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_JACKPOT, HandleJackpotQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_KICK_RELOGIN, HandReloginKick);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, HandleRoomPlayerCount);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_QUICKSEAT_INFO, HandQuickSeatInfoMsgEvent);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_MARQUEE_MSG, QueueMarqueeText);

        // Bank and transaction-record replies; each transaction query has a separate number-game
        // command with its own handler, so the two families stay apart.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK, HandleBankQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_DEPOSIT, HandleBankDeposit);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_BONUS, HandleBankBonusQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_WITHDRAW, HandleQueryBankWithdraw);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_STATUS, HandleBankStatusQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_NAME_LENGTH, OnBankNameLengthReceived);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_INSERT_BANK, HandleInsertBank);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_DOING_BANK_DEPOSIT, HandleBankDepositResponse);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_DOING_BANK_WTIHDRAW, OnDoingBankWithdraw);
        // CMD_CHANGE_PASSWD was already bound to HandleChangePasswordResult above; this call binds
        // HandleChangePasswordResult2 to the same command id.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, HandleChangePasswordResult2);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL, OnQueryTransAll);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, OnQueryTransAll2);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE, HandleQueryTransWinLose);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, HandleTransWinLoseQuery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHECK_BALANCE, HandleCheckBalance);

        // Per-game history replies are separate commands per game, each with its own handler,
        // instead of one history command with a game field.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, HandleGameHistoryRefresh);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_7POKER, HandleLobbyWord);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, OnQueryGameHistory);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, OnGameHistory);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, OnGameHistoryRecords);

        #region big2
        // HandleLobbyWordPoker7 parses every packet as SC_SUBS_LOBBY_WORD_7POKER, so the big2
        // lobby-word reply has to carry a word field in that same shape.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_BIG2, HandleLobbyWordPoker7);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_GAME, OnLobbyWordGame);
        #endregion

        #region 邮件系统
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, HandleMailReadStatus);
        #endregion
        #region 银行优惠
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_RULES, OnBankRuleReceived);
        #endregion

        // Chip purchase results arrive as CMD_ADD_CHIPS and go to HandlePurchaseSuccess.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ADD_CHIPS, HandlePurchaseSuccess);

        #region 福彩20
        //游戏历史记录回调
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, HandleLotteryHistory);
        //大厅获取当前期数
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, HandleLotteryNumber);
        // Lottery winner and transaction-detail replies complete the plain lottery commands; the
        // lottery's in-game messages are bound under game id "40" below.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, HandleWinnerLottery);
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, ShowLotteryDetail);
        #endregion

        // Group messages are keyed by a game id string plus a sub id. The string must equal what
        // senders use: SendTexasPokerBet passes "4" with sub id 4, the same pair
        // HandleTexasSendBet is bound to here.
        string texasGameId = "4";
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 1, HandleTexasHandCard);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 2, HandleTexasPublicCards);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 3, OnTexasNoticeBetReceived);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 4, HandleTexasSendBet);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 5, HandleTexasCompCards);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 7, HandleTexasGameStart);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 8, OnTexasGameStatus);
        // Sub ids 9 and 10 go to two distinct methods whose names differ only in the case of one
        // letter; the same pattern repeats for domino below.
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 9, HandleTexasPreSelection);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 10, HandleTexasPreselection);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 12, OnTexasUpdatePotList);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 14, HandleTexasAddChips);
        NetWorkManager.RegisterGroupMsgHandler(texasGameId, 15, OnTexasIsOnline);

        // Domino reuses the texas sub-id layout one for one and adds sub id 16 for the last card.
        string dominoGameId = "5";
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 1, OnDominoSendHandCard);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 2, HandleDominoPublicCards);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 3, HandleDominoNoticeBetEvent);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 4, HandleDominoBetConfirm);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 5, HandleDominoCompCards);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 7, OnDominoGameStartReceived);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 8, HandleDominoGameStatus);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 9, HandleDominoPreSelection);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 10, HandleDominoPreselection);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 12, HandleDominoPotList);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 14, OnDominoAddChips);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 15, HandleDominoIsOnline);
        NetWorkManager.RegisterGroupMsgHandler(dominoGameId, 16, HandleDominoLastCard);

        // Poker7 uses its own sub-id layout; the calls are not in numeric order, so read the
        // numbers rather than the position when matching a handler to a sub id.
        string poker7GameId = "6";
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 12, OnPoker7RoomList);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 1, OnCallInReceived);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 2, HandlePoker7CallIn);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 3, HandlePoker7SetFull);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 4, HandlePoker7SendBet);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 5, OnPoker7SendBet);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 6, OnPoker7SendHandCard);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 7, HandlePoker7CompCards);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 9, HandlePoker7GameStart);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 13, HandlePoker7RoomBackLobby);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 8, HandlePoker7CompCardsEnd);
        NetWorkManager.RegisterGroupMsgHandler(poker7GameId, 15, HandlePoker7RefreshBalance);

        // Roulette's layout: 1 to 6 cover bet sending, confirm, undo, clear, same-game and double
        // bet, 7 to 10 the round, 11 to 15 room list and history, 16 bet errors.
        string rouletteGameId = "7";
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 1, HandleRouletteSendBet);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 12, OnRouletteRoomBackLobby);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 6, HandleRouletteSendBet2x);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 3, HandleRouletteSendBetUndo);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 5, HandleRouletteSameGame);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 4, HandleRouletteBetClear);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 8, HandleRouletteGameStart);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 2, HandleRouletteBetConfirm);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 7, OnRouletteGameResult);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 10, OnRouletteDealing);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 9, HandleRouletteStopBet);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 13, OnRouletteQueryHistory);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 11, OnRouletteRoomListQueried);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 14, OnRouletteRowHistory);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 15, HandleRouletteHistoryDetail);
        NetWorkManager.RegisterGroupMsgHandler(rouletteGameId, 16, HandleRouletteBetError);

        // A plain command bound in the middle of the group blocks; it is keyed by CommandId, not
        // by a game id string.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, HandleNumberGameLeave);

        // Dadu, bandarQ, aduQ and sakong share one layout for sub ids 1 to 12; bandarQ and aduQ
        // add 13 for showing cards.
        string daduGameId = "8";
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 1, HandleDaduHandCards);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 2, OnDaduSendBetReceived);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 3, HandleDaduWillSameGame);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 4, OnDaduWillLobby);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 5, HandleWillStandup);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 6, HandleDaduCompCards);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 7, OnDaduGameStart);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 8, HandleDaduGameStatus);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 9, OnDaduGameStopBet);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 10, HandleDaduGameDealing);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 11, OnDaduAddChipsReceived);
        NetWorkManager.RegisterGroupMsgHandler(daduGameId, 12, HandleIsOnlineQuery);

        string bandarQGameId = "9";
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 1, OnBandarQSendHandCard);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 2, HandleBandarQSendBet);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 3, OnBandarQSameGameConfirmed);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 4, OnBandarQWillLobby);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 5, HandleBandarQWillStandup);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 6, HandleBandarQCompCards);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 7, OnBandarQGameStartReceived);
        // BandarQ sub id 8 is handled by a method named for joker poker rather than a
        // bandarQ-specific one.
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 8, HandJokerPokerAllInAndResultNotify);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 9, HandleBandarQStopBet);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 10, OnBandarQGameDealing);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 11, OnBandarQChipsAdded);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 12, OnBandarQIsOnlineReceived);
        NetWorkManager.RegisterGroupMsgHandler(bandarQGameId, 13, HandleBandarQShowCard);

        string aduQGameId = "10";
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 1, OnAduQSendHandCard);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 2, HandleAduQSendBet);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 3, HandleAduQWillSameGame);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 4, OnAduQWillLobby);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 5, OnAduQWillStandup);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 6, HandleAduQCompCards);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 7, HandleAduQGameStart);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 8, OnAduQGameStatus);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 9, HandleAduqStopBet);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 10, HandleAduQDealing);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 11, OnAduQAddChips);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 12, RespondIsOnline);
        NetWorkManager.RegisterGroupMsgHandler(aduQGameId, 13, HandleAduQShowCard);

        string sakongGameId = "11";
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 1, HandleSakongHandCards);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 2, HandleSakongSendBet);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 3, HandleWillSameGame);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 4, HandleSakongWillLobby);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 5, OnWillStandupReceived);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 6, OnSakongCompCards);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 7, HandleSakongGameStart);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 8, HandleSakongGameStatus);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 9, HandleSakongStopBet);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 10, OnGameDealingReceived);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 11, OnSakongAddChips);
        NetWorkManager.RegisterGroupMsgHandler(sakongGameId, 12, HandleOnlineStatus);

        // Oglok reuses roulette's sub-id layout, including 12 for returning to the lobby and 16
        // for bet errors.
        string oglokGameId = "12";
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 1, OnOglokSendBet);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 12, HandleOglokBackLobby);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 6, OnOglokSendBet2x);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 3, HandleOglokBetUndo);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 5, OnOglokSendSameGame);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 4, OnOglokSendBetClear);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 8, HandleOglokGameStart);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 2, OnOglokBetConfirm);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 10, OnOglokGameDealing);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 9, HandleOglokStopBet);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 13, HandleOglokBallList);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 7, HandleOglokGameResult);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 11, HandleOglokRoomList);
        // Oglok sub ids 14 and 15 go to roulette-named handlers, which are different methods from
        // those roulette itself binds for 14 and 15.
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 14, OnRouletteRowHistory2);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 15, HandleRouletteHistory);
        NetWorkManager.RegisterGroupMsgHandler(oglokGameId, 16, HandleOglokBetError);

        // Sicbo follows the roulette layout up to 15 but shifts bet errors to 17, using 16 for
        // animal history.
        string sicboGameId = "13";
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 1, OnSicboSendBet);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 12, OnSicboRoomBackLobby);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 6, OnSicboSendBet2x);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 3, HandleSicboBetUndo);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 5, OnSicboSameGame);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 4, HandleSicboBetClear);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 8, HandleSicboGameStart);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 2, HandleSicboBetConfirm);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 10, HandleSicboDealing);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 9, OnSicboGameStopBet);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 13, HandleSicboHistory);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 7, HandleSicboGameResult);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 11, HandleSicboRoomList);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 16, HandSICBOAnimalHistoryResult);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 14, HandleRowHistory);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 15, OnQueryHistoryReceived);
        NetWorkManager.RegisterGroupMsgHandler(sicboGameId, 17, HandleSicboBetError);

        // Big2 has its own layout, with 9 and 10 for room list and room detail and 11 for
        // cancelling auto play.
        string big2GameId = "14";
        // HandleLobbyWordPoker7 is also bound to CMD_LOBBY_WORD_BIG2 above, so it receives packets
        // arriving by both routes.
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 12, HandleLobbyWordPoker7);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 9, HandleBig2RoomList);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 10, HandleBig2RoomDetail);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 1, OnBig2SendHandCard);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 3, OnBig2SendBetReceived);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 5, HandleBig2GameStart);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 6, OnBig2GameStatusReceived);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 15, OnBig2IsOnlineReceived);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 4, OnBig2CompCards);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 2, OnBig2NoticeBet);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 7, HandleBig2WillLobby);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 8, HandleBig2WillStandup);
        NetWorkManager.RegisterGroupMsgHandler(big2GameId, 11, HandleBig2CancelAutoPlay);

        // RegisterHandlers2's bindings are made after the big2 block and before the joker and
        // lottery blocks.
        RegisterHandlers2();

        // Joker poker is game id "30"; sub id 9 is bound to IgnoreMessageB.
        string jokerGameId = "30";
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 1, HandleJokerPokerGameStart);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 2, HandleJokerHoldCard);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 7, HandleJokerRoomList);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 9, IgnoreMessageB);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 13, OnGambleSelectReceived);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 12, HandleJokerGambleSelectStart);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 14, OnExitGambleReceived);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 17, HandleSaveBalanceMessage);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 16, OnJokerPokerGmMessage);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 8, OnJokerPokerLeave);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 18, HandleBalanceRefresh);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 19, OnJackpotQueried);
        NetWorkManager.RegisterGroupMsgHandler(jokerGameId, 20, OnRoomGameLogReceived);

        // Lottery is game id "40"; its sub id 1 bet reply is bound to OnLotterySendBetReceived,
        // not to HandleLotterySendBet further down.
        string lotteryGameId = "40";
        NetWorkManager.RegisterGroupMsgHandler(lotteryGameId, 1, OnLotterySendBetReceived);
        NetWorkManager.RegisterGroupMsgHandler(lotteryGameId, 12, HandleRoomBackLobby);
        NetWorkManager.RegisterGroupMsgHandler(lotteryGameId, 11, HandleLotteryCountryList);
        NetWorkManager.RegisterGroupMsgHandler(lotteryGameId, 14, HandleLotteryBalanceRefresh);
    }

    private void HandleSuperDragonDeluxeChangeBet(NetPacket msg)
    {
        // A null packet is ignored and no event fires; otherwise JsonUtility fills only the fields
        // that SC_SUBS_BROAD_CHANGE_BET declares, leaving the rest at their defaults.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET sc_subs_broad_change_bet = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET>(body.body.privatedata);
            SuperDragonDeluxeEvent eventBody = new SuperDragonDeluxeEvent();
            // subCmd 10 tells subscribers of event 9 which field of SuperDragonDeluxeEvent carries
            // data, here changeBet.
            eventBody.subCmd = 10;
            eventBody.changeBet = sc_subs_broad_change_bet;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleSicboBetConfirm2(NetPacket msg)
    {
        // Same parse-and-fire path as the other game handlers; a null packet does nothing.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_SEND_BET_CONFIRM sc_subs_send_bet_confim = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_CONFIRM>(body.body.privatedata);
            SicboEvent eventBody = new SicboEvent();
            // subCmd 2 is the same sub id that sicbo's bet confirm is registered under, so
            // subscribers can treat this like a HandleSicboBetConfirm event.
            eventBody.subCmd = 2;
            eventBody.betConfirm = sc_subs_send_bet_confim;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleCashCoveLeave(NetPacket msg)
    {
        // A null packet is ignored; otherwise the leave payload is wrapped with subCmd 8 and fired
        // under code 9 like the other game events.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_LEAVE sc_subs_leave = JsonUtility.FromJson<CashCoveProto.SC_SUBS_LEAVE>(body.body.privatedata);
            CashCoveEvent eventBD = new CashCoveEvent();
            eventBD.subCmd = 8;
            eventBD.leave = sc_subs_leave;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBD);
        }
    }

    /// <summary>
    /// Builds a texas bet request from the bet zone and amount and passes it, serialized with
    /// JsonUtility, to PageManager.bbb. For betzone 2 and betcount 500 the JSON carries betType 2
    /// and betCount 500, sent with game id "4" and sub id 4.
    /// </summary>
    public void SendTexasPokerBet(int betzone, long betcount)
    {
        TexaspokerProto.CS_SUBS_SEND_BET req = new TexaspokerProto.CS_SUBS_SEND_BET();
        req.betCount = betcount;
        req.betType = betzone;
        string data = JsonUtility.ToJson(req);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "4", 4, data);
    }

    private void HandleSakongGameStart(NetPacket msg)
    {
        // A null packet is ignored; otherwise the game-start payload is deserialized from
        // privatedata.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_GAME_START sCSubsGameStart = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_START>(body.body.privatedata);
            SakongEvent eventSakong_Game_Start_Body = new SakongEvent();
            eventSakong_Game_Start_Body.subCmd = 7;
            eventSakong_Game_Start_Body.gameStart = sCSubsGameStart;
            // The logicSeq is handed to CheckLogicSeq before the event fires, so that check always
            // runs ahead of any subscriber seeing this game start.
            CheckLogicSeq(eventSakong_Game_Start_Body.gameStart.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventSakong_Game_Start_Body);
        }
    }

    /// <summary>
    /// 返回玩家使用的表情资源
    /// </summary>
    public ChatEmojItem GetChatEmojItem(int iResourceID)
    {
        // Returns the entry for the resource id, or null when the id is not a key in
        // chatEmojItems, so callers must handle null.
        if (chatEmojItems.ContainsKey(iResourceID))
        {
            return chatEmojItems[iResourceID];
        }
        return null;
    }

    #region 查询奖池

    /// <summary>
    /// Sends a jackpot query with cmd 38 and no body; the reply arrives as CMD_QUERY_JACKPOT, bound
    /// to HandleJackpotQuery above.
    /// </summary>
    public void QueryJackpot2()
    {
        CS_CMD_QUERY_JACKPOT req = new CS_CMD_QUERY_JACKPOT();
        req.cmd = 38;
        string data = JsonUtility.ToJson(req);
        NetWorkManager.Send(data, false);
    }
    #endregion

    #region 查询当前房间人数
    /// <summary>
    /// Sends cmd 56 carrying the game id and room type; the reply comes back as
    /// CMD_QUERY_ROOMPLAYERCOUNT and goes to HandleRoomPlayerCount.
    /// </summary>
    public void QueryRoomPlayerCount(string gameID, RoomType eRoomType)
    {
        CS_CMD_QUERY_ROOM_PLAYER_COUNT req = new CS_CMD_QUERY_ROOM_PLAYER_COUNT();
        req.cmd = 56;
        req.body = new CS_CMD_QUERY_ROOM_PLAYER_COUNT_body();
        req.body.gameid = gameID;
        // The enum is sent as its int value, so the server must use the same numbering as
        // RoomType.
        req.body.roomtype = (int)eRoomType;
        NetWorkManager.Send(JsonUtility.ToJson(req), false);
    }
    #endregion

    private void HandlePoker7LobbyWord(NetPacket msg)
    {
        // A null packet is ignored; this handler parses the lobby-word message directly, not
        // through SC_CMD_GAME_MESSAGE.
        if (msg != null)
        {
            SC_SUBS_LOBBY_WORD_7POKER message = msg.Parse<SC_SUBS_LOBBY_WORD_7POKER>();

            // A null or empty word ends the handler here, so no box is opened for it.
            if (string.IsNullOrEmpty(message.word))
            {
                return;
            }

            // Each lookup is null-checked, so when the page object or its UIMessageBoxPage
            // component is missing, the word is dropped without an error.
            var gobj = PageManager.bax(PageManager.zt(), false);
            if (gobj != null)
            {
                UIMessageBoxPage comNode = gobj.GetComponent<UIMessageBoxPage>();
                if (comNode != null)
                {
                    // OK-only box with the localized notice title and the server's word as body;
                    // pressing OK calls OnLobbyReturn.
                    comNode.ShowMessage(
                    MessageBoxType.enMessageBoxType_OK
                    , Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE)
                    , message.word
                    , OnLobbyReturn);
                }
            }
        }
    }

    #region 查询JackPotWinList
    private void HandleJackpotWinList(NetPacket messsage)
    {
        // A null packet is ignored; otherwise the whole parsed win-list message is fired under
        // code 15, not a per-game event.
        if (messsage != null)
        {
            SC_CMD_QUERY_JACKPOT_WINLIST recMsg = messsage.Parse<SC_CMD_QUERY_JACKPOT_WINLIST>();
            JackpotWinListEvent data = new JackpotWinListEvent();
            data.winListMessage = recMsg;
            GlobalEventNotify instance = Singleton<GlobalEventNotify>.GetInstance();
            instance.Fire(15, data);
        }
    }
    #endregion

    private void HandleDragons5GambleSelectStart(NetPacket messsage)
    {
        // A null packet is ignored; otherwise the gamble-select payload is deserialized from
        // privatedata.
        if (messsage != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = messsage.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START sc_subs_gamble_select_start = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START>(body.body.privatedata);
            // Unlike the other game handlers, the payload goes out inside a CommandPacket instead
            // of a game-specific event, still under code 9, so subscribers must check for that
            // type.
            CommandPacket eventBody = new CommandPacket();
            eventBody.nc = 12;
            eventBody.pi = sc_subs_gamble_select_start;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    /// <summary>
    /// 得到待进入的游戏ID
    /// </summary>
    /// <returns></returns>
    internal string GetCurrentGameId()
    {
        // Returns pendingGameId as last set here or by HandleRoomEnter; it can be null.
        return pendingGameId;
    }

    /// <summary>
    /// Sets the game to enter; null stops the next game list from going straight into a game.
    /// </summary>
    public void SetCurrentGameId(string gameId)
    {
        // No check is made, so any string, including one that is not a known game id, is stored as
        // is.
        pendingGameId = gameId;
    }

    #region 超级龙
    /// <summary>
    /// 接收超级龙房间列表
    /// </summary>
    /// <param name="msg"></param>
    private void HandleSuperDragonRoomList(NetPacket msg)
    {
        // This call runs before the null check, so it happens even when msg is null.
        PageManager.bas(PageManager.sn);
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            SuperDragonProto.SC_SUBS_QUERY_ROOMLIST sc_subs_query_roomlist = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_QUERY_ROOMLIST>(body.body.privatedata);
            SuperDragonRoomListEvent eventBody = new SuperDragonRoomListEvent();
            eventBody.roomList = sc_subs_query_roomlist;
            // Room lists are fired under code 40 in their own event type, not under code 9 with a
            // subCmd.
            Singleton<GlobalEventNotify>.GetInstance().Fire(40, eventBody);
        }
    }

    #endregion End

    private void HandlePoker7GameStart(NetPacket msg)
    {
        // A null packet is ignored; otherwise the game start is parsed and tagged subCmd 9, the
        // sub id poker7 game start is registered under.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_GAME_START sCSubsGameStart = JsonUtility.FromJson<Poker7Proto.SC_SUBS_GAME_START>(body.body.privatedata);
            Poker7Event eventBody = new Poker7Event();
            eventBody.subCmd = 9;
            eventBody.gameStart = sCSubsGameStart;
            // CheckLogicSeq runs before the event fires, matching the order in the other
            // game-start handlers.
            CheckLogicSeq(sCSubsGameStart.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    /// <summary>
    /// 返回指定游戏的常用聊天项
    /// </summary>
    public List<ChatCommonItem> GetChatCommonItemsByGame(string gameName)
    {
        // Collects every chat item whose mGameID equals the numeric value of gameName; an empty
        // list comes back when none match, in dictionary enumeration order.
        List<ChatCommonItem> roomList = new List<ChatCommonItem>();
        // Int32.Parse throws for null, non-numeric or out-of-range input. For example "4" gives 4
        // and selects items with mGameID 4, while "texas" throws FormatException.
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
        // A null packet only logs; all entry handling sits inside the null check below.
        Debug.Log("===========HandRoomEnterEvent===========");
        if (message != null)
        {
            Debug.LogError("TIME:" + System.DateTime.Now.Second + ":" + System.DateTime.Now.Millisecond);
            //进入房间了 可以隐藏各种弹框了
            PageManager.bas(PageManager.sm);
            // Event 8 fires with no payload before the reply is parsed, so its subscribers run for
            // both successful and failed entries.
            Singleton<GlobalEventNotify>.GetInstance().Fire(8, null);
            SC_CMD_ROOM_ENTER received_msg = message.Parse<SC_CMD_ROOM_ENTER>();
            // result true means the server accepted the entry; the else branch shows the server's
            // error text.
            if (received_msg.body.result)
            {
                string gameid = received_msg.body.gameid;
                // 没有Game资源
                if (!Singleton<GameManager>.GetInstance().HasGame(gameid))
                {
                    // When the client has no game resource for the id, a localized error is built
                    // and the player ends up at the login state in either branch.
                    PageManager.bas(PageManager.sn);
                    string tip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LOAD_SCENE_ERROR);
                    // Both placeholders are replaced in the localized template: {GAMENAME} with
                    // the value mr.bee returns for the game id, and {HC} with a newline, so
                    // "{GAMENAME}{HC}retry" gives that value, a line break, then "retry".
                    tip = tip.Replace("{GAMENAME}", mr.bee(gameid));
                    tip = tip.Replace("{HC}", "\n");

                    string str = StateMachine.GetCurrentStateName();
                    // Already at login, the message box is shown directly, but only when
                    // PageManager.bau() differs from PageManager.zt().
                    if (str == "CStateLogin")
                    {
                        PageManager.bas(PageManager.sq);
                        if (PageManager.bau() != PageManager.zt())
                        {
                            GameManager.ShowMessage(tip, GameManager.MessageType.enType_Box, string.Empty);
                        }
                    }
                    else
                    {
                        // Outside login, the tip is stored on LoginManager before the state
                        // change, so the login state can read the reason after the switch.
                        Singleton<LoginManager>.GetInstance().mBackLoginReason = tip;

                        StateMachine.ChangeState("CStateLogin", false);
                    }

                    // Returning here keeps the code below, which stores roomEnterBody and changes
                    // state, from running for a game the client cannot load.
                    return;
                }


                // A second check: the game has resources, but it must also appear in GameManager's
                // GameNames list. CompareTo returning 0 means the strings compare equal.
                bool isFind = false;
                string[] gameIds = Singleton<GameManager>.GetInstance().GameNames;
                for (int j = 0; j < gameIds.Length; j++)
                {
                    if (gameIds[j].CompareTo(received_msg.body.gameid) == 0)
                    {
                        isFind = true;
                        break;
                    }
                }

                if (!isFind)
                {
                    Debug.Log("have no game !");
                    // The id is kept in pendingGameId so it can be read back through
                    // GetCurrentGameId after the switch to CStateHome, and the pending message
                    // names the game.
                    pendingGameId = received_msg.body.gameid;
                    StateMachine.ChangeState("CStateHome", false);
                    Singleton<LobbyManager>.GetInstance().PendingMessage(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_STILL_AT_GAME).Replace("{GAMENAME}", mr.bee(pendingGameId)));
                }
                else
                {
                    // A normal entry clears any pending id and stores the reply body for the game
                    // state to use.
                    pendingGameId = null;
                    roomEnterBody = received_msg.body;
                    // Already in the game state, event 14 fires instead of a state change, so the
                    // running game handles the re-entry.
                    if (StateMachine.GetCurrentStateName() == "CStateGame")
                    {
                        Debug.LogError("reEnter:" + message);
                        EmptyEvent e = new EmptyEvent();
                        Singleton<GlobalEventNotify>.GetInstance().Fire(14, e);
                    }
                    else if (StateMachine.GetCurrentStateName() != "CStateLogin")
                    {
                        StateMachine.ChangeState("CStateGame", false);
                    }
                }
            }
            else
            {
                // Failure path: PageManager.bas is called with both sm and sn before the tips page
                // is fetched.
                PageManager.bas(PageManager.sm);
                PageManager.bas(PageManager.sn);
                GameObject comNode = PageManager.bax(PageManager.zx(), false);
                if (comNode != null)
                {
                    UITipsPage tipsPage = comNode.GetComponent<UITipsPage>();
                    if (tipsPage != null)
                    {
                        int result = 0;
                        // A numeric errmsg is treated as a LocKey and shown localized, so "12"
                        // shows the text for LocKey 12, while text such as "full" is shown
                        // unchanged; both show with 1f as the second argument.
                        if (int.TryParse(received_msg.body.errmsg, out result))
                        {
                            tipsPage.SetContent(Singleton<LocManager>.GetInstance().GetText((LocKey)result), 1f);
                        }
                        else
                        {
                            tipsPage.SetContent(received_msg.body.errmsg, 1f);
                        }
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// The message box result is ignored; any button leads to the same PageManager.bas call with
    /// PageManager.zt().
    /// </summary>
    private static void HandleScreenNavigate(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    #region 福彩20
    private void HandleLotteryHistory(NetPacket msg)
    {
        // This call runs before the null checks, so it happens even when the packet is null or
        // fails to parse.
        PageManager.bas(PageManager.sm);
        if (msg != null)
        {
            // The lottery history is parsed directly from the packet, not through
            // SC_CMD_GAME_MESSAGE privatedata.
            ClientProto.SC_SUBS_QUERY_LOTTERY_HISTORY received_obj = msg.Parse<ClientProto.SC_SUBS_QUERY_LOTTERY_HISTORY>();
            if (received_obj != null)
            {
                LotteryHistoryEvent msgQueryGameHistory = new LotteryHistoryEvent();
                msgQueryGameHistory.historyList = new List<ClientProto.oneMoveListHistory_Lottery>();
                msgQueryGameHistory.historyList.Clear();

                // Scalar fields are copied one by one, and then each betList entry is added to
                // historyList in its original order.
                msgQueryGameHistory.countryType = received_obj.countryType;
                msgQueryGameHistory.error = received_obj.error;
                msgQueryGameHistory.isBetList = received_obj.isBetList;
                msgQueryGameHistory.isOK = received_obj.isOK;
                for (int i = 0; i < received_obj.betList.Length; i++)
                {
                    msgQueryGameHistory.historyList.Add(received_obj.betList[i]);
                }

                GlobalEventNotify instance = Singleton<GlobalEventNotify>.GetInstance();
                // Code 11 is the same code HandleGameHistory2 fires, so subscribers tell the two
                // apart by event type.
                instance.Fire(11, msgQueryGameHistory);
            }
        }
    }

    //押注回执
    private void HandleLotterySendBet(NetPacket msg)
    {
        // A null packet is ignored; the bet reply is tagged subCmd 1, the sub id lottery bet
        // replies are registered under for game "40".
        if (msg != null)
        {
            UnityEngine.Debug.Log("接收押注返回");
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            LotteryProto.SC_SUBS_SEND_BET send_bet_response = JsonUtility.FromJson<LotteryProto.SC_SUBS_SEND_BET>(body.body.privatedata);
            LotteryEvent obj = new LotteryEvent();
            obj.subCmd = 1;
            obj.sendBet = send_bet_response;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, obj);
        }
    }
    #endregion

    private void HandleBirdsPartyLeave(NetPacket msg)
    {
        // A null packet is ignored; otherwise the leave payload is tagged subCmd 8 and fired under
        // code 9, like HandleCashCoveLeave.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            BirdsPartyProto.SC_SUBS_LEAVE sc_subs_leave = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_LEAVE>(body.body.privatedata);
            BirdsPartyEvent eventBD = new BirdsPartyEvent();
            eventBD.subCmd = 8;
            eventBD.leave = sc_subs_leave;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBD);
        }
    }

    private void HandleAduQGameDealing(NetPacket msg)
    {
        // A null packet is ignored; otherwise the dealing payload is read with the DrariTia proto
        // type and tagged subCmd 10, the aduQ dealing sub id.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_GAME_DEALING sCsubsGameDealing = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_DEALING>(body.body.privatedata);
            AduQEvent eventBD = new AduQEvent();
            eventBD.subCmd = 10;
            eventBD.gameDealing = sCsubsGameDealing;
            // CheckLogicSeq gets the dealing logicSeq before subscribers see the event.
            CheckLogicSeq(sCsubsGameDealing.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBD);
        }
    }

    /// <summary>
    /// Sends cmd 70 with the query date and hal value; the reply comes back as
    /// CMD_QUERY_TRANS_WINLOSE and goes to HandleQueryTransWinLose.
    /// </summary>
    public void QueryTransWinLose(int iPageIndex, string sQueryDate, int iHal)
    {
        // PageManager.bax is called with PageManager.sn before the request is sent.
        PageManager.bax(PageManager.sn, false);
        CS_CMD_QUERY_TRANS_WINLOSE req = new CS_CMD_QUERY_TRANS_WINLOSE();
        req.cmd = 70;
        req.body = new CS_CMD_QUERY_TRANS_WINLOSE_body();
        req.body.queryDate = sQueryDate;
        req.body.hal = iHal;

        string data = JsonUtility.ToJson(req);
        NetWorkManager.Send(data, false);
    }

    private void HandleLobbyWordPoker7(NetPacket msg)
    {
        // A null packet is ignored; the word, even when null or empty, is fired as a plain string
        // under code 26 with no check.
        if (msg != null)
        {
            SC_SUBS_LOBBY_WORD_7POKER message = msg.Parse<SC_SUBS_LOBBY_WORD_7POKER>();
            string word = message.word;
            // Code 26 is also fired by HandleLobbyWordGame with an SC_CMD_LOBBY_WORD_GAME_body
            // object, so code 26 subscribers receive either a string or that body and must check
            // the type.
            Singleton<GlobalEventNotify>.GetInstance().Fire(26, word);
        }
    }

    /// <summary>
    /// 接收游戏回退大厅
    /// </summary>
    /// <param name="msg"></param>
    private void HandleOglokRoomBackLobby(NetPacket msg)
    {
        // A null packet is ignored; otherwise the payload is tagged subCmd 12, the sub id oglok's
        // back-lobby message is registered under.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_ROOM_BACKLOBBY sc_subs_room_backlobby = JsonUtility.FromJson<OGLOKProto.SC_SUBS_ROOM_BACKLOBBY>(body.body.privatedata);
            OglokEvent eventBody = new OglokEvent();
            eventBody.subCmd = 12;
            eventBody.backLobby = sc_subs_room_backlobby;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleGameHistory2(NetPacket a)
    {
        // This call runs before the null checks, so it happens whatever the packet holds.
        PageManager.bas(PageManager.sm);
        if (a != null)
        {
            SC_CMD_QUERY_GAMEHISTORY query = a.Parse<SC_CMD_QUERY_GAMEHISTORY>();
            if (query != null)
            {
                GameHistoryEvent msgQueryGameHistory = new GameHistoryEvent();
                msgQueryGameHistory.gameHistory = new List<string>();
                msgQueryGameHistory.gameHistory.Clear();
                // Each history string is copied from hisList into the event's list in order, and
                // the list is fired under code 11.
                for (int i = 0; i < query.body.hisList.Length; i++)
                {
                    msgQueryGameHistory.gameHistory.Add(query.body.hisList[i]);
                }

                GlobalEventNotify instance = Singleton<GlobalEventNotify>.GetInstance();
                instance.Fire(11, msgQueryGameHistory);
            }
        }
    }

    private void HandleLobbyWordGame(NetPacket msg)
    {
        // A null packet is ignored; otherwise the whole message body, not just a word string, is
        // fired under code 26.
        if (msg != null)
        {
            SC_CMD_LOBBY_WORD_GAME message = msg.Parse<SC_CMD_LOBBY_WORD_GAME>();
            SC_CMD_LOBBY_WORD_GAME_body name = message.body;
            Singleton<GlobalEventNotify>.GetInstance().Fire(26, name);
        }
    }

    private void HandleDaduSendBet(NetPacket msg)
    {
        // A null packet is ignored; otherwise the bet is tagged subCmd 2, the dadu send-bet sub
        // id.
        if (msg != null)
        {
            ClientProto.SC_CMD_GAME_MESSAGE body = msg.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            DaduProto.SC_SUBS_SEND_BET sc_subs_send_bet = JsonUtility.FromJson<DaduProto.SC_SUBS_SEND_BET>(body.body.privatedata);
            DaduEvent eventBody = new DaduEvent();
            eventBody.subCmd = 2;
            eventBody.sendBet = sc_subs_send_bet;
            // CheckLogicSeq receives the bet's logicSeq before the event fires.
            CheckLogicSeq(sc_subs_send_bet.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, eventBody);
        }
    }

    private void HandleChangeHead2(NetPacket msg)
    {
        // This call runs before the null check, whatever the packet holds.
        PageManager.bas(PageManager.sm);
        if (msg != null)
        {
            SC_CMD_CHANGE_HEAD received_msg = msg.Parse<SC_CMD_CHANGE_HEAD>();
            AccountBaseInfo accountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
            // The new head icon is written onto the object GetAccountBaseInfo returns, and only
            // after that does event 3 fire, with no payload.
            accountInfo.icon = received_msg.body.headicon;
            Singleton<GlobalEventNotify>.GetInstance().Fire(3, null);
        }
    }
}
