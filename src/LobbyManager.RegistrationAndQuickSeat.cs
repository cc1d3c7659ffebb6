/*
 * Wires server messages to lobby and per-game handlers, and turns incoming game packets into
 * client-side events. RegisterHandlers3 binds methods in two ways: plain commands by CommandId
 * through RegisterMsgHandler, and game messages by a group string plus an integer sub id through
 * RegisterGroupMsgHandler. Most handler methods below do the same three things. They parse an
 * SC_CMD_GAME_MESSAGE, decode its JSON body.privatedata into a game-specific proto type, and fire
 * the result on GlobalEventNotify, usually on channel 9 inside an event whose subCmd repeats the
 * sub id. Two handlers first pass the server's logicSeq through CheckLogicSeq, which stores it in
 * ReservedSeat. The quick-seat members hold the last stored reply and the requested game id, and
 * the two Request methods send JSON requests without waiting for an answer.
 */
using ClientProto;
using DaduProto;
using Dragons5Proto;
using JokerPokerProto;
using LotteryProto;
using LormelixProto;
using OGLOKProto;
using SAKONGProto;
using UnityEngine;

public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Binds instance methods of this LobbyManager as msghandler delegates, so the handlers run
    /// against this object's state such as ReservedSeat. Plain CommandId bindings come first, then
    /// the game blocks keyed by group strings "4" to "14", "30" and "40". Each group numbers its
    /// own sub ids, so the same sub id, for example 12, means an unrelated message in each group.
    /// </summary>
    private void RegisterHandlers3()
    {
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_ROOMLIST, new NetWorkManager.msghandler(HandleRoomListQuery));	// 获取房间
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, new NetWorkManager.msghandler(HandleChangePasswordResult));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_HEAD, new NetWorkManager.msghandler(HandleChangeHead));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_NICKNAME, new NetWorkManager.msghandler(OnChangeNickname));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_JACKPOT_PUSH, new NetWorkManager.msghandler(HandleJackpotPush));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_AUTO_SITDOWN, new NetWorkManager.msghandler(OnAutoSitDownResult));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_ENTER, new NetWorkManager.msghandler(OnRoomEnterReceived));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_STANDUP, new NetWorkManager.msghandler(HandleRoomStandup));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_SITDOWN, new NetWorkManager.msghandler(OnRoomSitDown));	
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_COUNTDOWN, new NetWorkManager.msghandler(HandleRoomCountdown));//倒计时推送
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROOM_BACKLOBBY, new NetWorkManager.msghandler(OnRoomBackLobby));//返回大厅推送
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY, new NetWorkManager.msghandler(HandleGameHistory));//请求历史投注记录
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ROLLING_BROADMSG, new NetWorkManager.msghandler(HandleRollingBroadcast));//全服滚动消息
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_RECONNECT_LOGIN, new NetWorkManager.msghandler(HandReloginEvent));//断线重连
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHAT, new NetWorkManager.msghandler(HandleChat));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_JACKPOT_WINLIST, new NetWorkManager.msghandler(HandleJackpotWinList));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_JACKPOT, new NetWorkManager.msghandler(HandleJackpotQuery));//获取奖池金额
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_KICK_RELOGIN, new NetWorkManager.msghandler(HandReloginKick));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, new NetWorkManager.msghandler(HandleRoomPlayerCount));	//请求房间人数
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_QUICKSEAT_INFO, new NetWorkManager.msghandler(HandQuickSeatInfoMsgEvent));	//获取快速进入游戏房间信息
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_MARQUEE_MSG, new NetWorkManager.msghandler(QueueMarqueeText));//公告跑马灯
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK, new NetWorkManager.msghandler(HandleBankQuery));//请求银行
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_DEPOSIT, new NetWorkManager.msghandler(HandleBankDeposit));//请求存款
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_BONUS, new NetWorkManager.msghandler(HandleBankBonusQuery));//请求优惠
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_WITHDRAW, new NetWorkManager.msghandler(HandleQueryBankWithdraw));//请求提款
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_STATUS, new NetWorkManager.msghandler(HandleBankStatusQuery));//请求银行可用状态
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_NAME_LENGTH, new NetWorkManager.msghandler(OnBankNameLengthReceived));//请求银行户名长度
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_INSERT_BANK, new NetWorkManager.msghandler(HandleInsertBank));//绑定成功
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_DOING_BANK_DEPOSIT, new NetWorkManager.msghandler(HandleBankDepositResponse));//存款中
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_DOING_BANK_WTIHDRAW, new NetWorkManager.msghandler(OnDoingBankWithdraw));//提款中
        // This is the second binding for CMD_CHANGE_PASSWD; the first, to
        // HandleChangePasswordResult, is near the top of this method. Whether this one replaces
        // the earlier handler or runs alongside it is decided inside RegisterMsgHandler, so check
        // that method before changing either line.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHANGE_PASSWD, new NetWorkManager.msghandler(HandleChangePasswordResult2));//修改密码
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL, new NetWorkManager.msghandler(OnQueryTransAll));//获取所有游戏下注金额
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, new NetWorkManager.msghandler(OnQueryTransAll2));//获取lobby号码游戏所有游戏下注金额
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE, new NetWorkManager.msghandler(HandleQueryTransWinLose));//获取游戏输赢分
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, new NetWorkManager.msghandler(HandleTransWinLoseQuery));//获取lobby号码游戏游戏输赢分
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_CHECK_BALANCE, new NetWorkManager.msghandler(HandleCheckBalance));//查询额度
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, new NetWorkManager.msghandler(HandleGameHistoryRefresh));//请求历史投注记录
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_7POKER, new NetWorkManager.msghandler(HandleLobbyWord));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, new NetWorkManager.msghandler(HandleMailReadStatus));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_BANK_RULES, new NetWorkManager.msghandler(OnBankRuleReceived));//获取银行卡规则
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_ADD_CHIPS, new NetWorkManager.msghandler(HandlePurchaseSuccess));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, new NetWorkManager.msghandler(OnQueryGameHistory));//请求历史投注记录
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, new NetWorkManager.msghandler(OnGameHistory));//通用历史 bandarQ
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_ADUQ, new NetWorkManager.msghandler(OnGameHistoryItems));//通用历史 ADUQ
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, new NetWorkManager.msghandler(OnGameHistoryRecords));//通用历史 SAKONG
        // CMD_LOBBY_WORD_7POKER is bound to HandleLobbyWord and CMD_LOBBY_WORD_BIG2 to
        // HandleLobbyWordPoker7. When tracing a game's lobby text, follow these bindings rather
        // than the handler names.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_BIG2, new NetWorkManager.msghandler(HandleLobbyWordPoker7));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LOBBY_WORD_GAME, new NetWorkManager.msghandler(OnLobbyWordGame));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, new NetWorkManager.msghandler(HandleLotteryHistory));//通用历史 LOTTERY
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, new NetWorkManager.msghandler(HandleLotteryNumber));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, new NetWorkManager.msghandler(HandleWinnerLottery));
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, new NetWorkManager.msghandler(ShowLotteryDetail));
        // Group "4". The group key is a string and each sub id an int, and the g4_n locals only
        // give those ints a name. Changing g4_3, for example, moves OnTexasNoticeBetReceived to a
        // different sub id. This group binds sub ids 1 to 5, 7 to 10, 12, 14 and 15; 14 is passed
        // as a literal, and 6, 11 and 13 have no handler here.
        var g4 = "4";
        var g4_1 = 1;
        var g4_2 = 2;
        var g4_3 = 3;
        var g4_4 = 4;
        var g4_5 = 5;
        var g4_7 = 7;
        var g4_8 = 8;
        var g4_9 = 9;
        var g4_10 = 10;
        var g4_12 = 12;
        var g4_15 = 15;
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_1, new NetWorkManager.msghandler(HandleTexasHandCard));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_2, new NetWorkManager.msghandler(HandleTexasPublicCards));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_3, new NetWorkManager.msghandler(OnTexasNoticeBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_4, new NetWorkManager.msghandler(HandleTexasSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_5, new NetWorkManager.msghandler(HandleTexasCompCards));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_7, new NetWorkManager.msghandler(HandleTexasGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_8, new NetWorkManager.msghandler(OnTexasGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_9, new NetWorkManager.msghandler(HandleTexasPreSelection));
        // Sub ids 9 and 10 go to HandleTexasPreSelection and HandleTexasPreselection. These are
        // two separate methods whose names differ only in letter case, so a rename must keep them
        // apart.
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_10, new NetWorkManager.msghandler(HandleTexasPreselection));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_12, new NetWorkManager.msghandler(OnTexasUpdatePotList));
        NetWorkManager.RegisterGroupMsgHandler(g4, 14, new NetWorkManager.msghandler(HandleTexasAddChips));
        NetWorkManager.RegisterGroupMsgHandler(g4, g4_15, new NetWorkManager.msghandler(OnTexasIsOnline));
        // Group "5" follows the same sub id layout as group "4" (1 to 5, 7 to 10, 12, 14, 15),
        // plus sub id 16, which is bound with a literal to HandleDominoLastCard.
        var g5 = "5";
        var g5_1 = 1;
        var g5_2 = 2;
        var g5_3 = 3;
        var g5_4 = 4;
        var g5_5 = 5;
        var g5_7 = 7;
        var g5_8 = 8;
        var g5_9 = 9;
        var g5_10 = 10;
        var g5_12 = 12;
        var g5_15 = 15;
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_1, new NetWorkManager.msghandler(OnDominoSendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_2, new NetWorkManager.msghandler(HandleDominoPublicCards));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_3, new NetWorkManager.msghandler(HandleDominoNoticeBetEvent));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_4, new NetWorkManager.msghandler(HandleDominoBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_5, new NetWorkManager.msghandler(HandleDominoCompCards));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_7, new NetWorkManager.msghandler(OnDominoGameStartReceived));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_8, new NetWorkManager.msghandler(HandleDominoGameStatus));
        // As in group "4", sub ids 9 and 10 map to two methods whose names differ only in the case
        // of one letter.
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_9, new NetWorkManager.msghandler(HandleDominoPreSelection));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_10, new NetWorkManager.msghandler(HandleDominoPreselection));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_12, new NetWorkManager.msghandler(HandleDominoPotList));
        NetWorkManager.RegisterGroupMsgHandler(g5, 14, new NetWorkManager.msghandler(OnDominoAddChips));
        NetWorkManager.RegisterGroupMsgHandler(g5, g5_15, new NetWorkManager.msghandler(HandleDominoIsOnline));
        NetWorkManager.RegisterGroupMsgHandler(g5, 16, new NetWorkManager.msghandler(HandleDominoLastCard));
        // Group "6" binds sub ids 1 to 9, 12, 13 and 15, with 8 and 15 passed as literals. The
        // locals are declared out of numeric order, with 12 first, so match each binding by the
        // local's name, not by its position.
        var g6 = "6";
        var g6_12 = 12;
        var g6_1 = 1;
        var g6_2 = 2;
        var g6_3 = 3;
        var g6_4 = 4;
        var g6_5 = 5;
        var g6_6 = 6;
        var g6_7 = 7;
        var g6_9 = 9;
        var g6_13 = 13;
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_12, new NetWorkManager.msghandler(OnPoker7RoomList));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_1, new NetWorkManager.msghandler(OnCallInReceived));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_2, new NetWorkManager.msghandler(HandlePoker7CallIn));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_3, new NetWorkManager.msghandler(HandlePoker7SetFull));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_4, new NetWorkManager.msghandler(HandlePoker7SendBet));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_5, new NetWorkManager.msghandler(OnPoker7SendBet));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_6, new NetWorkManager.msghandler(OnPoker7SendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_7, new NetWorkManager.msghandler(HandlePoker7CompCards));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_9, new NetWorkManager.msghandler(HandlePoker7GameStart));
        NetWorkManager.RegisterGroupMsgHandler(g6, g6_13, new NetWorkManager.msghandler(HandlePoker7RoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(g6, 8, new NetWorkManager.msghandler(HandlePoker7CompCardsEnd));
        NetWorkManager.RegisterGroupMsgHandler(g6, 15, new NetWorkManager.msghandler(HandlePoker7RefreshBalance));
        // Group "7" binds every sub id from 1 to 16 exactly once. The locals and the calls are in
        // scrambled order, so check a sub id by reading the local's value.
        var g7 = "7";
        var g7_1 = 1;
        var g7_12 = 12;
        var g7_6 = 6;
        var g7_3 = 3;
        var g7_5 = 5;
        var g7_4 = 4;
        var g7_8 = 8;
        var g7_2 = 2;
        var g7_7 = 7;
        var g7_10 = 10;
        var g7_9 = 9;
        var g7_13 = 13;
        var g7_11 = 11;
        var g7_14 = 14;
        var g7_15 = 15;
        var g7_16 = 16;
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_1, new NetWorkManager.msghandler(HandleRouletteSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_12, new NetWorkManager.msghandler(OnRouletteRoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_6, new NetWorkManager.msghandler(HandleRouletteSendBet2x));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_3, new NetWorkManager.msghandler(HandleRouletteSendBetUndo));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_5, new NetWorkManager.msghandler(HandleRouletteSameGame));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_4, new NetWorkManager.msghandler(HandleRouletteBetClear));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_8, new NetWorkManager.msghandler(HandleRouletteGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_2, new NetWorkManager.msghandler(HandleRouletteBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_7, new NetWorkManager.msghandler(OnRouletteGameResult));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_10, new NetWorkManager.msghandler(OnRouletteDealing));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_9, new NetWorkManager.msghandler(HandleRouletteStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_13, new NetWorkManager.msghandler(OnRouletteQueryHistory));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_11, new NetWorkManager.msghandler(OnRouletteRoomListQueried));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_14, new NetWorkManager.msghandler(OnRouletteRowHistory));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_15, new NetWorkManager.msghandler(HandleRouletteHistoryDetail));
        NetWorkManager.RegisterGroupMsgHandler(g7, g7_16, new NetWorkManager.msghandler(HandleRouletteBetError));
        // This is a plain CommandId binding even though it sits between the group "7" and group
        // "8" blocks; it uses no group key.
        NetWorkManager.RegisterMsgHandler(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, new NetWorkManager.msghandler(HandleNumberGameLeave));
        // Group "8" binds sub ids 1 to 12, with 10 given as a literal. Sub id 5 goes to
        // HandleWillStandup, defined at the end of this file, which also updates ReservedSeat.
        var g8 = "8";
        var g8_1 = 1;
        var g8_2 = 2;
        var g8_3 = 3;
        var g8_4 = 4;
        var g8_5 = 5;
        var g8_6 = 6;
        var g8_7 = 7;
        var g8_8 = 8;
        var g8_9 = 9;
        var g8_11 = 11;
        var g8_12 = 12;
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_1, new NetWorkManager.msghandler(HandleDaduHandCards));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_2, new NetWorkManager.msghandler(OnDaduSendBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_3, new NetWorkManager.msghandler(HandleDaduWillSameGame));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_4, new NetWorkManager.msghandler(OnDaduWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_5, new NetWorkManager.msghandler(HandleWillStandup));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_6, new NetWorkManager.msghandler(HandleDaduCompCards));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_7, new NetWorkManager.msghandler(OnDaduGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_8, new NetWorkManager.msghandler(HandleDaduGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_9, new NetWorkManager.msghandler(OnDaduGameStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g8, 10, new NetWorkManager.msghandler(HandleDaduGameDealing));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_11, new NetWorkManager.msghandler(OnDaduAddChipsReceived));
        NetWorkManager.RegisterGroupMsgHandler(g8, g8_12, new NetWorkManager.msghandler(HandleIsOnlineQuery));
        // Group "9" binds sub ids 1 to 13. Sub ids 1 to 9 go through locals and 10 to 13 are
        // literals, so a search for a g9_ name will not find the last four.
        var g9 = "9";
        var g9_1 = 1;
        var g9_2 = 2;
        var g9_3 = 3;
        var g9_4 = 4;
        var g9_5 = 5;
        var g9_6 = 6;
        var g9_7 = 7;
        var g9_8 = 8;
        var g9_9 = 9;
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_1, new NetWorkManager.msghandler(OnBandarQSendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_2, new NetWorkManager.msghandler(HandleBandarQSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_3, new NetWorkManager.msghandler(OnBandarQSameGameConfirmed));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_4, new NetWorkManager.msghandler(OnBandarQWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_5, new NetWorkManager.msghandler(HandleBandarQWillStandup));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_6, new NetWorkManager.msghandler(HandleBandarQCompCards));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_7, new NetWorkManager.msghandler(OnBandarQGameStartReceived));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_8, new NetWorkManager.msghandler(HandJokerPokerAllInAndResultNotify));
        NetWorkManager.RegisterGroupMsgHandler(g9, g9_9, new NetWorkManager.msghandler(HandleBandarQStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g9, 10, new NetWorkManager.msghandler(OnBandarQGameDealing));
        NetWorkManager.RegisterGroupMsgHandler(g9, 11, new NetWorkManager.msghandler(OnBandarQChipsAdded));
        NetWorkManager.RegisterGroupMsgHandler(g9, 12, new NetWorkManager.msghandler(OnBandarQIsOnlineReceived));
        NetWorkManager.RegisterGroupMsgHandler(g9, 13, new NetWorkManager.msghandler(HandleBandarQShowCard));
        // Group "10" binds sub ids 1 to 13, with 13 passed as a literal. The next group's key is
        // declared on the same source line as the closing semicolon of the sub id 13 binding.
        var g10 = "10";
        var g10_1 = 1;
        var g10_2 = 2;
        var g10_3 = 3;
        var g10_4 = 4;
        var g10_5 = 5;
        var g10_6 = 6;
        var g10_7 = 7;
        var g10_8 = 8;
        var g10_9 = 9;
        var g10_10 = 10;
        var g10_11 = 11;
        var g10_12 = 12;
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_1, new NetWorkManager.msghandler(OnAduQSendHandCard));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_2, new NetWorkManager.msghandler(HandleAduQSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_3, new NetWorkManager.msghandler(HandleAduQWillSameGame));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_4, new NetWorkManager.msghandler(OnAduQWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_5, new NetWorkManager.msghandler(OnAduQWillStandup));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_6, new NetWorkManager.msghandler(HandleAduQCompCards));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_7, new NetWorkManager.msghandler(HandleAduQGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_8, new NetWorkManager.msghandler(OnAduQGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_9, new NetWorkManager.msghandler(HandleAduqStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_10, new NetWorkManager.msghandler(HandleAduQDealing));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_11, new NetWorkManager.msghandler(OnAduQAddChips));
        NetWorkManager.RegisterGroupMsgHandler(g10, g10_12, new NetWorkManager.msghandler(RespondIsOnline));
        NetWorkManager.RegisterGroupMsgHandler(g10, 13, new NetWorkManager.msghandler(HandleAduQShowCard))
        ; var g11 = "11";
        var g11_1 = 1;
        var g11_2 = 2;
        var g11_3 = 3;
        var g11_4 = 4;
        var g11_5 = 5;
        var g11_6 = 6;
        var g11_7 = 7;
        var g11_8 = 8;
        var g11_9 = 9;
        var g11_10 = 10;
        var g11_11 = 11;
        var g11_12 = 12;
        // Group "11" binds sub ids 1 to 12. Sub id 3 goes to HandleWillSameGame below, which
        // records logicSeq through CheckLogicSeq before firing its SakongEvent.
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_1, new NetWorkManager.msghandler(HandleSakongHandCards));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_2, new NetWorkManager.msghandler(HandleSakongSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_3, new NetWorkManager.msghandler(HandleWillSameGame));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_4, new NetWorkManager.msghandler(HandleSakongWillLobby));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_5, new NetWorkManager.msghandler(OnWillStandupReceived));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_6, new NetWorkManager.msghandler(OnSakongCompCards));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_7, new NetWorkManager.msghandler(HandleSakongGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_8, new NetWorkManager.msghandler(HandleSakongGameStatus));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_9, new NetWorkManager.msghandler(HandleSakongStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_10, new NetWorkManager.msghandler(OnGameDealingReceived));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_11, new NetWorkManager.msghandler(OnSakongAddChips));
        NetWorkManager.RegisterGroupMsgHandler(g11, g11_12, new NetWorkManager.msghandler(HandleOnlineStatus));
        // Group "12" binds every sub id from 1 to 16. Its locals follow the same scrambled order
        // as group "7".
        var g12 = "12";
        var g12_1 = 1;
        var g12_12 = 12;
        var g12_6 = 6;
        var g12_3 = 3;
        var g12_5 = 5;
        var g12_4 = 4;
        var g12_8 = 8;
        var g12_2 = 2;
        var g12_10 = 10;
        var g12_9 = 9;
        var g12_7 = 7;
        var g12_13 = 13;
        var g12_11 = 11;
        var g12_14 = 14;
        var g12_15 = 15;
        var g12_16 = 16;
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_1, new NetWorkManager.msghandler(OnOglokSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_12, new NetWorkManager.msghandler(HandleOglokBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_6, new NetWorkManager.msghandler(OnOglokSendBet2x));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_3, new NetWorkManager.msghandler(HandleOglokBetUndo));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_5, new NetWorkManager.msghandler(OnOglokSendSameGame));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_4, new NetWorkManager.msghandler(OnOglokSendBetClear));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_8, new NetWorkManager.msghandler(HandleOglokGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_2, new NetWorkManager.msghandler(OnOglokBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_10, new NetWorkManager.msghandler(OnOglokGameDealing));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_9, new NetWorkManager.msghandler(HandleOglokStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_7, new NetWorkManager.msghandler(HandleOglokGameResult));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_13, new NetWorkManager.msghandler(HandleOglokBallList));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_11, new NetWorkManager.msghandler(HandleOglokRoomList));
        // Sub ids 14 and 15 here go to OnRouletteRowHistory2 and HandleRouletteHistory. These are
        // different methods from those bound to the same sub ids in group "7"
        // (OnRouletteRowHistory and HandleRouletteHistoryDetail).
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_14, new NetWorkManager.msghandler(OnRouletteRowHistory2));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_15, new NetWorkManager.msghandler(HandleRouletteHistory));
        NetWorkManager.RegisterGroupMsgHandler(g12, g12_16, new NetWorkManager.msghandler(HandleOglokBetError));
        // Group "13" binds every sub id from 1 to 17. 16 is bound before 14 and 15, which only
        // affects reading order.
        var g13 = "13";
        var g13_1 = 1;
        var g13_12 = 12;
        var g13_6 = 6;
        var g13_3 = 3;
        var g13_5 = 5;
        var g13_4 = 4;
        var g13_8 = 8;
        var g13_2 = 2;
        var g13_10 = 10;
        var g13_9 = 9;
        var g13_13 = 13;
        var g13_7 = 7;
        var g13_11 = 11;
        var g13_16 = 16;
        var g13_14 = 14;
        var g13_15 = 15;
        var g13_17 = 17;
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_1, new NetWorkManager.msghandler(OnSicboSendBet));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_12, new NetWorkManager.msghandler(OnSicboRoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_6, new NetWorkManager.msghandler(OnSicboSendBet2x));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_3, new NetWorkManager.msghandler(HandleSicboBetUndo));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_5, new NetWorkManager.msghandler(OnSicboSameGame));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_4, new NetWorkManager.msghandler(HandleSicboBetClear));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_8, new NetWorkManager.msghandler(HandleSicboGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_2, new NetWorkManager.msghandler(HandleSicboBetConfirm));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_10, new NetWorkManager.msghandler(HandleSicboDealing));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_9, new NetWorkManager.msghandler(OnSicboGameStopBet));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_13, new NetWorkManager.msghandler(HandleSicboHistory));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_7, new NetWorkManager.msghandler(HandleSicboGameResult));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_11, new NetWorkManager.msghandler(HandleSicboRoomList));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_16, new NetWorkManager.msghandler(HandSICBOAnimalHistoryResult));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_14, new NetWorkManager.msghandler(HandleRowHistory));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_15, new NetWorkManager.msghandler(OnQueryHistoryReceived));
        NetWorkManager.RegisterGroupMsgHandler(g13, g13_17, new NetWorkManager.msghandler(HandleSicboBetError));
        // Group "14" binds sub ids 1 to 12 and 15.
        var g14 = "14";
        var g14_12 = 12;
        var g14_9 = 9;
        var g14_10 = 10;
        var g14_1 = 1;
        var g14_3 = 3;
        var g14_5 = 5;
        var g14_6 = 6;
        var g14_15 = 15;
        var g14_4 = 4;
        var g14_2 = 2;
        var g14_7 = 7;
        var g14_8 = 8;
        var g14_11 = 11;
        // HandleLobbyWordPoker7 is also reached through CMD_LOBBY_WORD_BIG2 above. It is entered
        // from both routes, so it must accept both packets.
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_12, new NetWorkManager.msghandler(HandleLobbyWordPoker7));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_9, new NetWorkManager.msghandler(HandleBig2RoomList));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_10, new NetWorkManager.msghandler(HandleBig2RoomDetail));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_1, new NetWorkManager.msghandler(OnBig2SendHandCard));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_3, new NetWorkManager.msghandler(OnBig2SendBetReceived));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_5, new NetWorkManager.msghandler(HandleBig2GameStart));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_6, new NetWorkManager.msghandler(OnBig2GameStatusReceived));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_15, new NetWorkManager.msghandler(OnBig2IsOnlineReceived));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_4, new NetWorkManager.msghandler(OnBig2CompCards));	//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_2, new NetWorkManager.msghandler(OnBig2NoticeBet));	//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_7, new NetWorkManager.msghandler(HandleBig2WillLobby));	//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_8, new NetWorkManager.msghandler(HandleBig2WillStandup));//BIG2
        NetWorkManager.RegisterGroupMsgHandler(g14, g14_11, new NetWorkManager.msghandler(HandleBig2CancelAutoPlay));	//BIG2
        // RegisterMessageHandlers runs here, after group "14" and before groups "30" and "40", so
        // its bindings are made in between. Keep it in this position unless you have checked that
        // none of its keys repeat one bound in this method.
        RegisterMessageHandlers();
        // Group "30" binds sub ids 1, 2, 7 to 9, 12 to 14 and 16 to 20, and leaves 3 to 6, 10, 11
        // and 15 unbound. Sub id 9 is bound to IgnoreMessageB.
        var g30 = "30";
        var g30_1 = 1;
        var g30_2 = 2;
        var g30_7 = 7;
        var g30_9 = 9;
        var g30_13 = 13;
        var g30_12 = 12;
        var g30_14 = 14;
        var g30_17 = 17;
        var g30_16 = 16;
        var g30_8 = 8;
        var g30_18 = 18;
        var g30_19 = 19;
        var g30_20 = 20;
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_1, new NetWorkManager.msghandler(HandleJokerPokerGameStart));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_2, new NetWorkManager.msghandler(HandleJokerHoldCard));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_7, new NetWorkManager.msghandler(HandleJokerRoomList));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_9, new NetWorkManager.msghandler(IgnoreMessageB));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_13, new NetWorkManager.msghandler(OnGambleSelectReceived));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_12, new NetWorkManager.msghandler(HandleJokerGambleSelectStart));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_14, new NetWorkManager.msghandler(OnExitGambleReceived));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_17, new NetWorkManager.msghandler(HandleSaveBalanceMessage));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_16, new NetWorkManager.msghandler(OnJokerPokerGmMessage));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_8, new NetWorkManager.msghandler(OnJokerPokerLeave));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_18, new NetWorkManager.msghandler(HandleBalanceRefresh));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_19, new NetWorkManager.msghandler(OnJackpotQueried));
        NetWorkManager.RegisterGroupMsgHandler(g30, g30_20, new NetWorkManager.msghandler(OnRoomGameLogReceived));
        // Group "40" binds only sub ids 1, 11, 12 and 14. Sub id 12 goes to HandleRoomBackLobby in
        // this file, which fires a LotteryEvent with subCmd 12.
        var g40 = "40";
        var g40_1 = 1;
        var g40_12 = 12;
        var g40_11 = 11;
        var g40_14 = 14;
        NetWorkManager.RegisterGroupMsgHandler(g40, g40_1, new NetWorkManager.msghandler(OnLotterySendBetReceived));
        NetWorkManager.RegisterGroupMsgHandler(g40, g40_12, new NetWorkManager.msghandler(HandleRoomBackLobby));
        NetWorkManager.RegisterGroupMsgHandler(g40, g40_11, new NetWorkManager.msghandler(HandleLotteryCountryList));
        NetWorkManager.RegisterGroupMsgHandler(g40, g40_14, new NetWorkManager.msghandler(HandleLotteryBalanceRefresh));
    }

    /// <summary>
    /// Produces an OglokEvent with subCmd 8, the sub id that group "12" binds to
    /// HandleOglokGameStart. A null packet fires nothing. If Parse returns null, the body access
    /// throws NullReferenceException before anything is fired.
    /// </summary>
    private void HandleOglokGameStart2(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // The envelope's privatedata is itself a JSON string, so it is decoded a second time.
            // JsonUtility fills fields whose names match and leaves the rest at their defaults.
            // The namespace is written out because Dragons5Proto also defines SC_SUBS_GAME_START.
            OGLOKProto.SC_SUBS_GAME_START gameStart = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
            OglokEvent oglokEvent = new OglokEvent
            {
                subCmd = 8,
                gameStart = gameStart
            };
            // Every game-event wrapper in this file goes out on channel 9, so only the event class
            // and its subCmd tell one message from another.
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, oglokEvent);
        }
    }

    private void HandleHistoryMessage(NetPacket packet)
    {
        // PageManager.bas runs before the null check, so it runs even when the packet is null.
        PageManager.bas(PageManager.sn);
        Debug.Log("接收历史消息");
        if (packet != null)
        {
            // This handler reads an SC_CMD_SINGLG_GAME_GLOBAL_MSG and its body.subMsg instead of
            // the game-message envelope. Unlike most handlers here, it checks the parse result for
            // null and then stops silently.
            SC_CMD_SINGLG_GAME_GLOBAL_MSG sC_CMD_SINGLG_GAME_GLOBAL_MSG = packet.Parse<SC_CMD_SINGLG_GAME_GLOBAL_MSG>();
            if (sC_CMD_SINGLG_GAME_GLOBAL_MSG != null)
            {
                // Only subMsgId 20 is treated as the room game log. Every other value, including
                // unknown ones, falls through to the history-detail branch. For example, subMsgId
                // 21 is decoded as SC_SUBS_QUERY_ROOM_HISTROY_DETAIL.
                if (sC_CMD_SINGLG_GAME_GLOBAL_MSG.body.subMsgId == 20)
                {
                    JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG sC_SUBS_QUERY_ROOM_GAME_LOG = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG>(sC_CMD_SINGLG_GAME_GLOBAL_MSG.body.subMsg);
                    JokerPokerEvent jokerPokerEvent = new JokerPokerEvent
                    {
                        subCmd = 20,
                        roomGameLog = sC_SUBS_QUERY_ROOM_GAME_LOG
                    };
                    Singleton<GlobalEventNotify>.GetInstance().Fire(9, jokerPokerEvent);
                }
                else
                {
                    JokerPokerProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL sC_SUBS_QUERY_ROOM_HISTROY_DETAIL = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL>(sC_CMD_SINGLG_GAME_GLOBAL_MSG.body.subMsg);
                    // The detail is fired unwrapped on channel 11, not inside a JokerPokerEvent on
                    // channel 9, so code that wants it must listen on channel 11.
                    Singleton<GlobalEventNotify>.GetInstance().Fire(11, sC_SUBS_QUERY_ROOM_HISTROY_DETAIL);
                }
            }
        }
    }

    /// <summary>
    /// Compares the server's logicSeq with CurrentRoomType() + 2. It logs both values through
    /// Debug.LogError on every call and adds a second marked line when they differ. For example, if
    /// CurrentRoomType() gives 1, the expected value is 3: logicSeq 3 logs once, while logicSeq 4
    /// logs twice. Either way ReservedSeat takes the received value, so the comparison affects only
    /// the log.
    /// </summary>
    private void CheckLogicSeq(int logicSeq)
    {
        Debug.LogError("LogicSeq:"+logicSeq+":"+CurrentRoomType());
        if (logicSeq != CurrentRoomType() + 2)
        {
            Debug.LogError("===========:" + logicSeq + ":" + CurrentRoomType());
        }
        // The two callers in this file, HandleWillSameGame and HandleWillStandup, write the same
        // field, so the most recent of their messages decides ReservedSeat.
        ReservedSeat = logicSeq;
    }

    private void HandleGameStatus(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // Decoded as the SAKONGProto status type. subCmd 8 matches the sub id that group "11"
            // binds to HandleSakongGameStatus.
            SAKONGProto.SC_SUBS_GAME_STATUS gameStatus = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_STATUS>(sC_CMD_GAME_MESSAGE.body.privatedata);
            SakongEvent sakongEvent;
            sakongEvent = new SakongEvent();
            sakongEvent.subCmd = 8;
            sakongEvent.gameStatus = gameStatus;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, sakongEvent);
        }
    }

    private void HandleWillSameGame(NetPacket packet)
    {
        if (packet != null)
        {
            // Bound to group "11" sub id 3, and subCmd 3 below repeats that id so listeners on
            // channel 9 can tell this message apart.
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_WILL_SAME_GAME willSameGame = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_SAME_GAME>(sC_CMD_GAME_MESSAGE.body.privatedata);
            SakongEvent sakongEvent;
            sakongEvent = new SakongEvent();
            sakongEvent.subCmd = 3;
            sakongEvent.willSameGame = willSameGame;
            // CheckLogicSeq runs before Fire, so ReservedSeat already holds this logicSeq when the
            // event goes out. A payload without a logicSeq field decodes to 0, and 0 is then
            // stored.
            CheckLogicSeq(willSameGame.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, sakongEvent);
        }
    }

    /// <summary>
    /// Lormelix hold-reel message. It is fired as LormelixEvent sub id 19.
    /// </summary>
    private void HandleHoldReel(NetPacket packet)
    {
        // A null packet is ignored, as in the other handlers. The local named dict holds a
        // LormelixEvent, not a dictionary.
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LormelixProto.SC_SUBS_HOLD_REEL holdReel = JsonUtility.FromJson<LormelixProto.SC_SUBS_HOLD_REEL>(sC_CMD_GAME_MESSAGE.body.privatedata);
            LormelixEvent dict;
            dict = new LormelixEvent();
            dict.subCmd = 19;
            dict.holdReel = holdReel;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, dict);
        }
    }

    private void HandleSimpleGameEvent(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // The event carries only subCmd 19 and no data from the packet, so listeners receive
            // the notification alone.
            BirdsPartyEvent dict = new BirdsPartyEvent
            {
                subCmd = 19
            };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, dict);
        }
    }

    private void HandleDragons5GameStart(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // Decoded with the Dragons5Proto type, which shares its name with the OGLOK start
            // message.
            Dragons5Proto.SC_SUBS_GAME_START gameStart = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
            // Unlike the other game handlers, this wraps the result in a CommandPacket, with nc
            // set to 1 and nv holding the decoded start, while still firing on channel 9.
            CommandPacket commandPacket = new CommandPacket
            {
                nc = 1,
                nv = gameStart
            };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, commandPacket);
        }
    }

    public void SetQuickSeatInfo(SC_CMD_QUICKSEAT_INFO_body info)
    {
        // Overwrites the stored quick-seat reply without merging or checking it; passing null
        // leaves no stored reply.
        quickSeatInfo = info;
    }

    public string getQuickSeatReqGameId()
    {
        // Returns whatever setQuickSeatReqGameId last stored; nothing in this class validates it.
        return quickSeatReqGameId;
    }

    public void setQuickSeatReqGameId(string gameId)
    {
        quickSeatReqGameId = gameId;
    }


    private void HandleWinnerLottery(NetPacket packet)
    {
        // As in HandleHistoryMessage, PageManager.bas runs before the packet check, so it runs for
        // null packets too.
        PageManager.bas(PageManager.sn);
        if (packet != null)
        {
            SC_WIN_WINNER_LOTTERY sC_WIN_WINNER_LOTTERY = packet.Parse<SC_WIN_WINNER_LOTTERY>();
            if (sC_WIN_WINNER_LOTTERY != null)
            {
                // The parsed message is fired as-is on channel 44, not wrapped in a LotteryEvent
                // on channel 9. A null parse result fires nothing.
                Singleton<GlobalEventNotify>.GetInstance().Fire(44, sC_WIN_WINNER_LOTTERY);
            }
        }
    }

    /// <summary>
    /// Builds the request object, serializes it with JsonUtility.ToJson and hands the JSON string
    /// to NetWorkManager.Send. The method returns right after sending, and nothing here waits for a
    /// reply.
    /// </summary>
    public void RequestRoomPlayerCount(string gameId, RoomType roomType)
    {
        CS_CMD_QUERY_ROOM_PLAYER_COUNT cS_CMD_QUERY_ROOM_PLAYER_COUNT = new CS_CMD_QUERY_ROOM_PLAYER_COUNT();
        // cmd is the literal 56, not a CommandId member, so it must stay in step with the server's
        // numbering by hand.
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.cmd = 56;
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.body = new CS_CMD_QUERY_ROOM_PLAYER_COUNT_body();
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.body.gameid = gameId;
        // roomType is sent as its underlying int, so changing the numeric values of RoomType
        // changes what the server receives.
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.body.roomtype = (int)roomType;
        string msg = JsonUtility.ToJson(cS_CMD_QUERY_ROOM_PLAYER_COUNT);
        NetWorkManager.Send(msg, false);
    }

    public void RequestQuickSeatInfo(string gameId)
    {
        CS_CMD_QUICKSEAT_INFO cS_CMD_QUICKSEAT_INFO = new CS_CMD_QUICKSEAT_INFO();
        // cmd is the literal 57, written by hand like the player-count request. Only gameid is
        // filled in the body.
        cS_CMD_QUICKSEAT_INFO.cmd = 57;
        cS_CMD_QUICKSEAT_INFO.body = new CS_CMD_QUICKSEAT_INFO_body();
        cS_CMD_QUICKSEAT_INFO.body.gameid = gameId;
        string msg = JsonUtility.ToJson(cS_CMD_QUICKSEAT_INFO);
        NetWorkManager.Send(msg, false);
    }


    private void HandleSendBet2x(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // Decodes the OGLOK double-bet payload. subCmd 6 matches the sub id that group "12"
            // binds to OnOglokSendBet2x, and the event field is spelled sendBet2X.
            OGLOKProto.SC_SUBS_SEND_BET_2X sendBet2x = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_2X>(sC_CMD_GAME_MESSAGE.body.privatedata);
            OglokEvent oglokEvent = new OglokEvent
            {
                subCmd = 6,
                sendBet2X = sendBet2x
            };
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, oglokEvent);
        }
    }

    private void HandleRoomBackLobby(NetPacket packet)
    {
        if (packet != null)
        {
            // Bound to group "40" sub id 12. Despite its general name, it decodes the LotteryProto
            // back-to-lobby type and fires a LotteryEvent.
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LotteryProto.SC_SUBS_ROOM_BACKLOBBY sC_SUBS_ROOM_BACKLOBBY = JsonUtility.FromJson<LotteryProto.SC_SUBS_ROOM_BACKLOBBY>(sC_CMD_GAME_MESSAGE.body.privatedata);
            LotteryEvent lotteryEvent;
            lotteryEvent = new LotteryEvent();
            lotteryEvent.subCmd = 12;
            lotteryEvent.roomBackLobby = sC_SUBS_ROOM_BACKLOBBY;
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, lotteryEvent);
        }
    }

    private void HandleWillStandup(NetPacket packet)
    {
        if (packet != null)
        {
            // The log line is written only for non-null packets.
            Debug.Log("进入Standup方法");
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // Bound to group "8" sub id 5, so the payload is decoded with the DaduProto standup
            // type and subCmd 5 repeats that id.
            DaduProto.SC_SUBS_WILL_STANDUP willStandup = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_STANDUP>(sC_CMD_GAME_MESSAGE.body.privatedata);
            DaduEvent daduEvent;
            daduEvent = new DaduEvent();
            daduEvent.subCmd = 5;
            daduEvent.willStandup = willStandup;
            // As in HandleWillSameGame, logicSeq reaches ReservedSeat before the DaduEvent is
            // fired, so anything reacting to the event already sees the new value.
            CheckLogicSeq(willStandup.logicSeq);
            Singleton<GlobalEventNotify>.GetInstance().Fire(9, daduEvent);
        }
    }
}
