using ClientProto;
using DaduProto;
using Dragons5Proto;
using JokerPokerProto;
using LotteryProto;
using LormelixProto;
using OGLOKProto;
using SAKONGProto;
using UnityEngine;

public partial class LobbyManager : RenteZo<LobbyManager>
{
    /// <summary>
    /// Connects server pushes to handlers. There are two kinds of key. Lobby commands use a
    /// CommandId. Game messages use a pair: a game id string and a sub-message id. A sub id only
    /// means something within its game. For example, 8 maps to OnTexasGameStatus under "4" but to
    /// HandleRouletteGameStart under "7". Check the game string before reusing a number.
    /// </summary>
    private void RegisterHandlers3()
    {
        // Lobby commands are keyed by CommandId alone. The game-specific pairs follow below.
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_ROOMLIST, new SequenceController.MessageHandler(HandleRoomListQuery));	// 获取房间
        SequenceController.AddServerNotify(CommandId.CMD_CHANGE_PASSWD, new SequenceController.MessageHandler(HandleChangePasswordResult));	
        SequenceController.AddServerNotify(CommandId.CMD_CHANGE_HEAD, new SequenceController.MessageHandler(HandleChangeHead));	
        SequenceController.AddServerNotify(CommandId.CMD_CHANGE_NICKNAME, new SequenceController.MessageHandler(OnChangeNickname));	
        SequenceController.AddServerNotify(CommandId.CMD_JACKPOT_PUSH, new SequenceController.MessageHandler(HandleJackpotPush));	
        SequenceController.AddServerNotify(CommandId.CMD_AUTO_SITDOWN, new SequenceController.MessageHandler(OnAutoSitDownResult));	
        SequenceController.AddServerNotify(CommandId.CMD_ROOM_ENTER, new SequenceController.MessageHandler(OnRoomEnterReceived));	
        SequenceController.AddServerNotify(CommandId.CMD_ROOM_STANDUP, new SequenceController.MessageHandler(HandleRoomStandup));	
        SequenceController.AddServerNotify(CommandId.CMD_ROOM_SITDOWN, new SequenceController.MessageHandler(OnRoomSitDown));	
        SequenceController.AddServerNotify(CommandId.CMD_ROOM_COUNTDOWN, new SequenceController.MessageHandler(HandleRoomCountdown));//倒计时推送
        SequenceController.AddServerNotify(CommandId.CMD_ROOM_BACKLOBBY, new SequenceController.MessageHandler(OnRoomBackLobby));//返回大厅推送
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY, new SequenceController.MessageHandler(HandleGameHistory));//请求历史投注记录
        SequenceController.AddServerNotify(CommandId.CMD_ROLLING_BROADMSG, new SequenceController.MessageHandler(HandleRollingBroadcast));//全服滚动消息
        SequenceController.AddServerNotify(CommandId.CMD_RECONNECT_LOGIN, new SequenceController.MessageHandler(HandReloginEvent));//断线重连
        SequenceController.AddServerNotify(CommandId.CMD_CHAT, new SequenceController.MessageHandler(HandleChat));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_JACKPOT_WINLIST, new SequenceController.MessageHandler(HandleJackpotWinList));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_JACKPOT, new SequenceController.MessageHandler(HandleJackpotQuery));//获取奖池金额
        SequenceController.AddServerNotify(CommandId.CMD_KICK_RELOGIN, new SequenceController.MessageHandler(HandReloginKick));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, new SequenceController.MessageHandler(HandleRoomPlayerCount));	//请求房间人数
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_QUICKSEAT_INFO, new SequenceController.MessageHandler(HandQuickSeatInfoMsgEvent));	//获取快速进入游戏房间信息
        SequenceController.AddServerNotify(CommandId.CMD_MARQUEE_MSG, new SequenceController.MessageHandler(QueueMarqueeText));//公告跑马灯
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK, new SequenceController.MessageHandler(HandleBankQuery));//请求银行
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK_DEPOSIT, new SequenceController.MessageHandler(HandleBankDeposit));//请求存款
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK_BONUS, new SequenceController.MessageHandler(HandleBankBonusQuery));//请求优惠
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK_WITHDRAW, new SequenceController.MessageHandler(HandleQueryBankWithdraw));//请求提款
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK_STATUS, new SequenceController.MessageHandler(HandleBankStatusQuery));//请求银行可用状态
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK_NAME_LENGTH, new SequenceController.MessageHandler(OnBankNameLengthReceived));//请求银行户名长度
        SequenceController.AddServerNotify(CommandId.CMD_INSERT_BANK, new SequenceController.MessageHandler(HandleInsertBank));//绑定成功
        SequenceController.AddServerNotify(CommandId.CMD_DOING_BANK_DEPOSIT, new SequenceController.MessageHandler(HandleBankDepositResponse));//存款中
        SequenceController.AddServerNotify(CommandId.CMD_DOING_BANK_WTIHDRAW, new SequenceController.MessageHandler(OnDoingBankWithdraw));//提款中
        SequenceController.AddServerNotify(CommandId.CMD_CHANGE_PASSWD, new SequenceController.MessageHandler(HandleChangePasswordResult2));//修改密码
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_TRANS_ALL, new SequenceController.MessageHandler(OnQueryTransAll));//获取所有游戏下注金额
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_TRANS_ALL_NUMBERGAME, new SequenceController.MessageHandler(HandleQueryTransAllNumberGame));//获取lobby号码游戏所有游戏下注金额
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_TRANS_WINLOSE, new SequenceController.MessageHandler(HandleQueryTransWinLose));//获取游戏输赢分
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_TRANS_WINLOSE_NUMBERGAME, new SequenceController.MessageHandler(HandleTransWinLoseQuery));//获取lobby号码游戏游戏输赢分
        SequenceController.AddServerNotify(CommandId.CMD_CHECK_BALANCE, new SequenceController.MessageHandler(HandleCheckBalance));//查询额度
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, new SequenceController.MessageHandler(HandleGameHistoryRefresh));//请求历史投注记录
        SequenceController.AddServerNotify(CommandId.CMD_LOBBY_WORD_7POKER, new SequenceController.MessageHandler(HandleLobbyWord));
        SequenceController.AddServerNotify(CommandId.CMD_LOBBY_QUERY_MAIL_ISREAD, new SequenceController.MessageHandler(HandleMailReadStatus));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_BANK_RULES, new SequenceController.MessageHandler(HandleBankRules));//获取银行卡规则
        SequenceController.AddServerNotify(CommandId.CMD_ADD_CHIPS, new SequenceController.MessageHandler(HandlePurchaseSuccess));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY_BandarDadu, new SequenceController.MessageHandler(OnQueryGameHistory));//请求历史投注记录
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY_BandarQ, new SequenceController.MessageHandler(OnGameHistory));//通用历史 bandarQ
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY_ADUQ, new SequenceController.MessageHandler(OnGameHistoryItems));//通用历史 ADUQ
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY_SAKONG, new SequenceController.MessageHandler(OnGameHistoryRecords));//通用历史 SAKONG
        SequenceController.AddServerNotify(CommandId.CMD_LOBBY_WORD_BIG2, new SequenceController.MessageHandler(HandleBig2LobbyWord));
        SequenceController.AddServerNotify(CommandId.CMD_LOBBY_WORD_GAME, new SequenceController.MessageHandler(OnLobbyWordGame));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_GAMEHISTORY_LOTTERY, new SequenceController.MessageHandler(HandleLotteryHistory));//通用历史 LOTTERY
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_WINNUMBER_LOTTERY, new SequenceController.MessageHandler(HandleLotteryNumber));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_WINNUMBER_WINNER_LOTTERY, new SequenceController.MessageHandler(HandleWinnerLottery));
        SequenceController.AddServerNotify(CommandId.CMD_QUERY_TRANSATION_DETAIL_LOTTERY, new SequenceController.MessageHandler(ShowLotteryDetail));
        // Each game block puts the game id in a string and each sub id in a local named after its
        // number. A literal such as 14 further down registers the same way. Under "4" no handler
        // is added here for sub ids 6, 11 or 13.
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
        SequenceController.AddServerNotify(g4, g4_1, new SequenceController.MessageHandler(HandleTexasHandCard));
        SequenceController.AddServerNotify(g4, g4_2, new SequenceController.MessageHandler(HandleTexasPublicCards));
        SequenceController.AddServerNotify(g4, g4_3, new SequenceController.MessageHandler(OnTexasNoticeBetReceived));
        SequenceController.AddServerNotify(g4, g4_4, new SequenceController.MessageHandler(HandleTexasSendBet));
        SequenceController.AddServerNotify(g4, g4_5, new SequenceController.MessageHandler(HandleTexasCompCards));
        SequenceController.AddServerNotify(g4, g4_7, new SequenceController.MessageHandler(HandleTexasGameStart));
        SequenceController.AddServerNotify(g4, g4_8, new SequenceController.MessageHandler(OnTexasGameStatus));
        SequenceController.AddServerNotify(g4, g4_9, new SequenceController.MessageHandler(HandleTexasPreSelection));
        SequenceController.AddServerNotify(g4, g4_10, new SequenceController.MessageHandler(HandleTexasPreselection));
        SequenceController.AddServerNotify(g4, g4_12, new SequenceController.MessageHandler(HandleTexasPotList));
        // This literal works the same as a named local would.
        SequenceController.AddServerNotify(g4, 14, new SequenceController.MessageHandler(HandleTexasAddChips));
        SequenceController.AddServerNotify(g4, g4_15, new SequenceController.MessageHandler(OnTexasIsOnline));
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
        SequenceController.AddServerNotify(g5, g5_1, new SequenceController.MessageHandler(OnDominoSendHandCard));
        SequenceController.AddServerNotify(g5, g5_2, new SequenceController.MessageHandler(HandleDominoPublicCards));
        SequenceController.AddServerNotify(g5, g5_3, new SequenceController.MessageHandler(HandleDominoNoticeBetEvent));
        SequenceController.AddServerNotify(g5, g5_4, new SequenceController.MessageHandler(HandleDominoBetConfirm));
        SequenceController.AddServerNotify(g5, g5_5, new SequenceController.MessageHandler(HandleDominoCompCards));
        SequenceController.AddServerNotify(g5, g5_7, new SequenceController.MessageHandler(OnDominoGameStartReceived));
        SequenceController.AddServerNotify(g5, g5_8, new SequenceController.MessageHandler(HandleDominoGameStatus));
        SequenceController.AddServerNotify(g5, g5_9, new SequenceController.MessageHandler(HandleDominoPreSelection));
        SequenceController.AddServerNotify(g5, g5_10, new SequenceController.MessageHandler(HandleDominoPreselection));
        SequenceController.AddServerNotify(g5, g5_12, new SequenceController.MessageHandler(HandleDominoPotList));
        SequenceController.AddServerNotify(g5, 14, new SequenceController.MessageHandler(OnDominoAddChips));
        SequenceController.AddServerNotify(g5, g5_15, new SequenceController.MessageHandler(HandleDominoIsOnline));
        SequenceController.AddServerNotify(g5, 16, new SequenceController.MessageHandler(HandleDominoLastCard));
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
        SequenceController.AddServerNotify(g6, g6_12, new SequenceController.MessageHandler(OnPoker7RoomList));
        SequenceController.AddServerNotify(g6, g6_1, new SequenceController.MessageHandler(OnCallInReceived));
        SequenceController.AddServerNotify(g6, g6_2, new SequenceController.MessageHandler(HandlePoker7NoticeBet));
        SequenceController.AddServerNotify(g6, g6_3, new SequenceController.MessageHandler(HandlePoker7SetFull));
        SequenceController.AddServerNotify(g6, g6_4, new SequenceController.MessageHandler(HandlePoker7SendBet));
        SequenceController.AddServerNotify(g6, g6_5, new SequenceController.MessageHandler(OnPoker7SendBet));
        SequenceController.AddServerNotify(g6, g6_6, new SequenceController.MessageHandler(OnPoker7SendHandCard));
        SequenceController.AddServerNotify(g6, g6_7, new SequenceController.MessageHandler(HandlePoker7CompCards));
        SequenceController.AddServerNotify(g6, g6_9, new SequenceController.MessageHandler(HandlePoker7GameStart));
        SequenceController.AddServerNotify(g6, g6_13, new SequenceController.MessageHandler(HandlePoker7RoomBackLobby));
        SequenceController.AddServerNotify(g6, 8, new SequenceController.MessageHandler(HandlePoker7GameStatus));
        SequenceController.AddServerNotify(g6, 15, new SequenceController.MessageHandler(HandlePoker7RefreshBalance));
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
        SequenceController.AddServerNotify(g7, g7_1, new SequenceController.MessageHandler(HandleRouletteSendBet));
        SequenceController.AddServerNotify(g7, g7_12, new SequenceController.MessageHandler(OnRouletteRoomBackLobby));
        SequenceController.AddServerNotify(g7, g7_6, new SequenceController.MessageHandler(HandleRouletteSendBet2x));
        SequenceController.AddServerNotify(g7, g7_3, new SequenceController.MessageHandler(HandleRouletteSendBetUndo));
        SequenceController.AddServerNotify(g7, g7_5, new SequenceController.MessageHandler(HandleRouletteSameGame));
        SequenceController.AddServerNotify(g7, g7_4, new SequenceController.MessageHandler(HandleRouletteBetClear));
        SequenceController.AddServerNotify(g7, g7_8, new SequenceController.MessageHandler(HandleRouletteGameStart));
        SequenceController.AddServerNotify(g7, g7_2, new SequenceController.MessageHandler(HandleRouletteBetConfirm));
        SequenceController.AddServerNotify(g7, g7_7, new SequenceController.MessageHandler(OnRouletteGameResult));
        SequenceController.AddServerNotify(g7, g7_10, new SequenceController.MessageHandler(OnRouletteDealing));
        SequenceController.AddServerNotify(g7, g7_9, new SequenceController.MessageHandler(HandleRouletteStopBet));
        SequenceController.AddServerNotify(g7, g7_13, new SequenceController.MessageHandler(OnRouletteQueryHistory));
        SequenceController.AddServerNotify(g7, g7_11, new SequenceController.MessageHandler(OnRouletteRoomListQueried));
        SequenceController.AddServerNotify(g7, g7_14, new SequenceController.MessageHandler(OnRouletteRowHistory));
        SequenceController.AddServerNotify(g7, g7_15, new SequenceController.MessageHandler(HandleRouletteHistoryList));
        SequenceController.AddServerNotify(g7, g7_16, new SequenceController.MessageHandler(HandleRouletteBetError));
        // A lobby command registered among the game blocks. It uses CommandId, not a game string
        // and sub id.
        SequenceController.AddServerNotify(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, new SequenceController.MessageHandler(HandleNumberGameLeave));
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
        SequenceController.AddServerNotify(g8, g8_1, new SequenceController.MessageHandler(HandleDaduHandCards));
        SequenceController.AddServerNotify(g8, g8_2, new SequenceController.MessageHandler(OnDaduSendBetReceived));
        SequenceController.AddServerNotify(g8, g8_3, new SequenceController.MessageHandler(HandleDaduWillSameGame));
        SequenceController.AddServerNotify(g8, g8_4, new SequenceController.MessageHandler(OnDaduWillLobby));
        SequenceController.AddServerNotify(g8, g8_5, new SequenceController.MessageHandler(HandleWillStandup));
        SequenceController.AddServerNotify(g8, g8_6, new SequenceController.MessageHandler(HandleDaduCompCards));
        SequenceController.AddServerNotify(g8, g8_7, new SequenceController.MessageHandler(OnDaduGameStart));
        SequenceController.AddServerNotify(g8, g8_8, new SequenceController.MessageHandler(HandleDaduGameStatus));
        SequenceController.AddServerNotify(g8, g8_9, new SequenceController.MessageHandler(OnDaduGameStopBet));
        SequenceController.AddServerNotify(g8, 10, new SequenceController.MessageHandler(HandleDaduGameDealing));
        SequenceController.AddServerNotify(g8, g8_11, new SequenceController.MessageHandler(OnDaduAddChipsReceived));
        SequenceController.AddServerNotify(g8, g8_12, new SequenceController.MessageHandler(HandleIsOnlineQuery));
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
        SequenceController.AddServerNotify(g9, g9_1, new SequenceController.MessageHandler(OnBandarQSendHandCard));
        SequenceController.AddServerNotify(g9, g9_2, new SequenceController.MessageHandler(HandleBandarQSendBet));
        SequenceController.AddServerNotify(g9, g9_3, new SequenceController.MessageHandler(OnBandarQSameGameConfirmed));
        SequenceController.AddServerNotify(g9, g9_4, new SequenceController.MessageHandler(OnBandarQWillLobby));
        SequenceController.AddServerNotify(g9, g9_5, new SequenceController.MessageHandler(HandleBandarQWillStandup));
        SequenceController.AddServerNotify(g9, g9_6, new SequenceController.MessageHandler(HandleBandarQCompCards));
        SequenceController.AddServerNotify(g9, g9_7, new SequenceController.MessageHandler(OnBandarQGameStartReceived));
        SequenceController.AddServerNotify(g9, g9_8, new SequenceController.MessageHandler(HandleBandarQGameStatus));
        SequenceController.AddServerNotify(g9, g9_9, new SequenceController.MessageHandler(HandleBandarQStopBet));
        SequenceController.AddServerNotify(g9, 10, new SequenceController.MessageHandler(OnBandarQGameDealing));
        SequenceController.AddServerNotify(g9, 11, new SequenceController.MessageHandler(OnBandarQChipsAdded));
        SequenceController.AddServerNotify(g9, 12, new SequenceController.MessageHandler(OnBandarQIsOnlineReceived));
        SequenceController.AddServerNotify(g9, 13, new SequenceController.MessageHandler(HandleBandarQShowCard));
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
        SequenceController.AddServerNotify(g10, g10_1, new SequenceController.MessageHandler(OnAduQSendHandCard));
        SequenceController.AddServerNotify(g10, g10_2, new SequenceController.MessageHandler(HandleAduQSendBet));
        SequenceController.AddServerNotify(g10, g10_3, new SequenceController.MessageHandler(HandleAduQWillSameGame));
        SequenceController.AddServerNotify(g10, g10_4, new SequenceController.MessageHandler(OnAduQWillLobby));
        SequenceController.AddServerNotify(g10, g10_5, new SequenceController.MessageHandler(OnAduQWillStandup));
        SequenceController.AddServerNotify(g10, g10_6, new SequenceController.MessageHandler(HandleAduQCompCards));
        SequenceController.AddServerNotify(g10, g10_7, new SequenceController.MessageHandler(HandleAduQGameStart));
        SequenceController.AddServerNotify(g10, g10_8, new SequenceController.MessageHandler(OnAduQGameStatus));
        SequenceController.AddServerNotify(g10, g10_9, new SequenceController.MessageHandler(HandleAduqStopBet));
        SequenceController.AddServerNotify(g10, g10_10, new SequenceController.MessageHandler(HandleAduQDealing));
        SequenceController.AddServerNotify(g10, g10_11, new SequenceController.MessageHandler(OnAduQAddChips));
        SequenceController.AddServerNotify(g10, g10_12, new SequenceController.MessageHandler(RespondIsOnline));
        SequenceController.AddServerNotify(g10, 13, new SequenceController.MessageHandler(HandleAduQShowCard))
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
        SequenceController.AddServerNotify(g11, g11_1, new SequenceController.MessageHandler(HandleSakongHandCards));
        SequenceController.AddServerNotify(g11, g11_2, new SequenceController.MessageHandler(HandleSakongSendBet));
        SequenceController.AddServerNotify(g11, g11_3, new SequenceController.MessageHandler(HandleWillSameGame));
        SequenceController.AddServerNotify(g11, g11_4, new SequenceController.MessageHandler(HandleSakongWillLobby));
        SequenceController.AddServerNotify(g11, g11_5, new SequenceController.MessageHandler(OnWillStandupReceived));
        SequenceController.AddServerNotify(g11, g11_6, new SequenceController.MessageHandler(OnSakongCompCards));
        SequenceController.AddServerNotify(g11, g11_7, new SequenceController.MessageHandler(HandleSakongGameStart));
        SequenceController.AddServerNotify(g11, g11_8, new SequenceController.MessageHandler(HandleSakongGameStatus));
        SequenceController.AddServerNotify(g11, g11_9, new SequenceController.MessageHandler(HandleSakongStopBet));
        SequenceController.AddServerNotify(g11, g11_10, new SequenceController.MessageHandler(OnGameDealingReceived));
        SequenceController.AddServerNotify(g11, g11_11, new SequenceController.MessageHandler(OnSakongAddChips));
        SequenceController.AddServerNotify(g11, g11_12, new SequenceController.MessageHandler(HandleOnlineStatus));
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
        SequenceController.AddServerNotify(g12, g12_1, new SequenceController.MessageHandler(OnOglokSendBet));
        SequenceController.AddServerNotify(g12, g12_12, new SequenceController.MessageHandler(HandleOglokBackLobby));
        SequenceController.AddServerNotify(g12, g12_6, new SequenceController.MessageHandler(OnOglokSendBet2x));
        SequenceController.AddServerNotify(g12, g12_3, new SequenceController.MessageHandler(HandleOglokBetUndo));
        SequenceController.AddServerNotify(g12, g12_5, new SequenceController.MessageHandler(OnOglokSendSameGame));
        SequenceController.AddServerNotify(g12, g12_4, new SequenceController.MessageHandler(OnOglokSendBetClear));
        SequenceController.AddServerNotify(g12, g12_8, new SequenceController.MessageHandler(HandleOglokGameStart));
        SequenceController.AddServerNotify(g12, g12_2, new SequenceController.MessageHandler(OnOglokBetConfirm));
        SequenceController.AddServerNotify(g12, g12_10, new SequenceController.MessageHandler(OnOglokGameDealing));
        SequenceController.AddServerNotify(g12, g12_9, new SequenceController.MessageHandler(HandleOglokStopBet));
        SequenceController.AddServerNotify(g12, g12_7, new SequenceController.MessageHandler(HandleOglokGameResult));
        SequenceController.AddServerNotify(g12, g12_13, new SequenceController.MessageHandler(HandleOglokBallList));
        SequenceController.AddServerNotify(g12, g12_11, new SequenceController.MessageHandler(HandleOglokRoomList));
        SequenceController.AddServerNotify(g12, g12_14, new SequenceController.MessageHandler(OnRouletteRowHistory2));
        SequenceController.AddServerNotify(g12, g12_15, new SequenceController.MessageHandler(HandleRouletteHistory));
        SequenceController.AddServerNotify(g12, g12_16, new SequenceController.MessageHandler(HandleOglokBetError));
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
        SequenceController.AddServerNotify(g13, g13_1, new SequenceController.MessageHandler(OnSicboSendBet));
        SequenceController.AddServerNotify(g13, g13_12, new SequenceController.MessageHandler(OnSicboRoomBackLobby));
        SequenceController.AddServerNotify(g13, g13_6, new SequenceController.MessageHandler(OnSicboSendBet2x));
        SequenceController.AddServerNotify(g13, g13_3, new SequenceController.MessageHandler(HandleSicboBetUndo));
        SequenceController.AddServerNotify(g13, g13_5, new SequenceController.MessageHandler(OnSicboSameGame));
        SequenceController.AddServerNotify(g13, g13_4, new SequenceController.MessageHandler(HandleSicboBetClear));
        SequenceController.AddServerNotify(g13, g13_8, new SequenceController.MessageHandler(HandleSicboGameStart));
        SequenceController.AddServerNotify(g13, g13_2, new SequenceController.MessageHandler(HandleSicboBetConfirm));
        SequenceController.AddServerNotify(g13, g13_10, new SequenceController.MessageHandler(HandleSicboDealing));
        SequenceController.AddServerNotify(g13, g13_9, new SequenceController.MessageHandler(OnSicboGameStopBet));
        SequenceController.AddServerNotify(g13, g13_13, new SequenceController.MessageHandler(HandleSicboHistory));
        SequenceController.AddServerNotify(g13, g13_7, new SequenceController.MessageHandler(HandleSicboGameResult));
        SequenceController.AddServerNotify(g13, g13_11, new SequenceController.MessageHandler(HandleSicboRoomList));
        SequenceController.AddServerNotify(g13, g13_16, new SequenceController.MessageHandler(HandleSicboResultList));
        SequenceController.AddServerNotify(g13, g13_14, new SequenceController.MessageHandler(HandleRowHistory));
        SequenceController.AddServerNotify(g13, g13_15, new SequenceController.MessageHandler(OnQueryHistoryReceived));
        SequenceController.AddServerNotify(g13, g13_17, new SequenceController.MessageHandler(HandleSicboBetError));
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
        // HandleBig2LobbyWord is also reached through CMD_LOBBY_WORD_BIG2 above. It is entered
        // from both routes, so it must accept both packets.
        SequenceController.AddServerNotify(g14, g14_12, new SequenceController.MessageHandler(HandleBig2LobbyWord));//BIG2
        SequenceController.AddServerNotify(g14, g14_9, new SequenceController.MessageHandler(HandleBig2RoomList));//BIG2
        SequenceController.AddServerNotify(g14, g14_10, new SequenceController.MessageHandler(HandleBig2RoomDetail));//BIG2
        SequenceController.AddServerNotify(g14, g14_1, new SequenceController.MessageHandler(OnBig2SendHandCard));//BIG2
        SequenceController.AddServerNotify(g14, g14_3, new SequenceController.MessageHandler(OnBig2SendBetReceived));//BIG2
        SequenceController.AddServerNotify(g14, g14_5, new SequenceController.MessageHandler(HandleBig2GameStart));//BIG2
        SequenceController.AddServerNotify(g14, g14_6, new SequenceController.MessageHandler(OnBig2GameStatusReceived));//BIG2
        SequenceController.AddServerNotify(g14, g14_15, new SequenceController.MessageHandler(OnBig2IsOnlineReceived));//BIG2
        SequenceController.AddServerNotify(g14, g14_4, new SequenceController.MessageHandler(OnBig2CompCards));	//BIG2
        SequenceController.AddServerNotify(g14, g14_2, new SequenceController.MessageHandler(OnBig2NoticeBet));	//BIG2
        SequenceController.AddServerNotify(g14, g14_7, new SequenceController.MessageHandler(HandleBig2WillLobby));	//BIG2
        SequenceController.AddServerNotify(g14, g14_8, new SequenceController.MessageHandler(HandleBig2WillStandup));//BIG2
        SequenceController.AddServerNotify(g14, g14_11, new SequenceController.MessageHandler(HandleBig2CancelAutoPlay));	//BIG2
        RegisterMessageHandlers();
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
        SequenceController.AddServerNotify(g30, g30_1, new SequenceController.MessageHandler(HandleJokerPokerGameStart));
        SequenceController.AddServerNotify(g30, g30_2, new SequenceController.MessageHandler(HandleJokerHoldCard));
        SequenceController.AddServerNotify(g30, g30_7, new SequenceController.MessageHandler(HandleJokerRoomList));
        SequenceController.AddServerNotify(g30, g30_9, new SequenceController.MessageHandler(IgnoreMessageB));
        SequenceController.AddServerNotify(g30, g30_13, new SequenceController.MessageHandler(OnGambleSelectReceived));
        SequenceController.AddServerNotify(g30, g30_12, new SequenceController.MessageHandler(HandleJokerGambleSelectStart));
        SequenceController.AddServerNotify(g30, g30_14, new SequenceController.MessageHandler(OnExitGambleReceived));
        SequenceController.AddServerNotify(g30, g30_17, new SequenceController.MessageHandler(HandleSaveBalanceMessage));
        SequenceController.AddServerNotify(g30, g30_16, new SequenceController.MessageHandler(OnJokerPokerGmMessage));
        SequenceController.AddServerNotify(g30, g30_8, new SequenceController.MessageHandler(OnJokerPokerLeave));
        SequenceController.AddServerNotify(g30, g30_18, new SequenceController.MessageHandler(HandleJokerPokerHistory));
        SequenceController.AddServerNotify(g30, g30_19, new SequenceController.MessageHandler(OnJackpotQueried));
        SequenceController.AddServerNotify(g30, g30_20, new SequenceController.MessageHandler(OnRoomGameLogReceived));
        var g40 = "40";
        var g40_1 = 1;
        var g40_12 = 12;
        var g40_11 = 11;
        var g40_14 = 14;
        SequenceController.AddServerNotify(g40, g40_1, new SequenceController.MessageHandler(OnLotterySendBetReceived));
        SequenceController.AddServerNotify(g40, g40_12, new SequenceController.MessageHandler(HandleLotteryRoomBackLobby));
        SequenceController.AddServerNotify(g40, g40_11, new SequenceController.MessageHandler(HandleLotteryCountryList));
        SequenceController.AddServerNotify(g40, g40_14, new SequenceController.MessageHandler(HandleLotteryBalanceRefresh));
    }

    /// <summary>
    /// Parses an Oglok game start and fires it as OglokEvent sub id 8. That matches the sub id the
    /// "12" block registers for HandleOglokGameStart.
    /// </summary>
    private void HandleOglokGameStart2(NetPacket packet)
    {
        if (packet != null)
        {
            // There are two parsing stages. First the packet becomes the outer
            // SC_CMD_GAME_MESSAGE. Then body.privatedata, a JSON string inside it, is parsed into
            // the game-specific proto type.
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_GAME_START gameStart = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
            OglokEvent oglokEvent = new OglokEvent
            {
                subMsgId = 8,
                gameStart = gameStart
            };
            // Channel 9 is shared by every game's events. Listeners tell them apart by the event
            // class (OglokEvent, SakongEvent and so on) and its subMsgId.
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, oglokEvent);
        }
    }

    /// <summary>
    /// The loading overlay is hidden before any checks. A null packet or a failed parse still
    /// clears it, and in that case no event fires.
    /// </summary>
    private void HandleHistoryMessage(NetPacket packet)
    {
        PageManager.Hide(PageManager.Loading);
        Debug.Log("接收历史消息");
        if (packet != null)
        {
            // This envelope carries its payload in body.subMsg, not body.privatedata as the
            // game-message handlers do. Reading the wrong field gives an empty parse.
            SC_CMD_SINGLG_GAME_GLOBAL_MSG sC_CMD_SINGLG_GAME_GLOBAL_MSG = packet.Parse<SC_CMD_SINGLG_GAME_GLOBAL_MSG>();
            if (sC_CMD_SINGLG_GAME_GLOBAL_MSG != null)
            {
                // 20 is the sub id that the "30" block maps to OnRoomGameLogReceived. Only this
                // value produces a room game log event.
                if (sC_CMD_SINGLG_GAME_GLOBAL_MSG.body.subMsgId == 20)
                {
                    JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG sC_SUBS_QUERY_ROOM_GAME_LOG = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG>(sC_CMD_SINGLG_GAME_GLOBAL_MSG.body.subMsg);
                    JokerPokerEvent jokerPokerEvent = new JokerPokerEvent
                    {
                        subMsgId = 20,
                        roomGameLog = sC_SUBS_QUERY_ROOM_GAME_LOG
                    };
                    RenteZo<GlobalEventNotify>.GetInstance().Fire(9, jokerPokerEvent);
                }
                else
                {
                    JokerPokerProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL sC_SUBS_QUERY_ROOM_HISTROY_DETAIL = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL>(sC_CMD_SINGLG_GAME_GLOBAL_MSG.body.subMsg);
                    RenteZo<GlobalEventNotify>.GetInstance().Fire(11, sC_SUBS_QUERY_ROOM_HISTROY_DETAIL);
                }
            }
        }
    }

    /// <summary>
    /// Logs the incoming logicSeq against CurrentRoomType() on every call, then stores it in
    /// ReservedSeat. The expected value is CurrentRoomType() + 2. For example, a room type of 1
    /// expects 3, so a logicSeq of 5 logs the "===" line and is still stored. Both log lines go out
    /// at error level, so the first one shows up as an error even when the values match.
    /// </summary>
    private void CheckLogicSeq(int logicSeq)
    {
        Debug.LogError("LogicSeq:"+logicSeq+":"+CurrentRoomType());
        if (logicSeq != CurrentRoomType() + 2)
        {
            Debug.LogError("===========:" + logicSeq + ":" + CurrentRoomType());
        }
        // This runs whether or not the check above matched. The comparison only reports; it never
        // rejects the value or stops the handler.
        ReservedSeat = logicSeq;
    }

    /// <summary>
    /// Sakong game status. subMsgId 8 matches the sub id under "11" for game status, and screens
    /// switch on this number.
    /// </summary>
    private void HandleGameStatus(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // If privatedata lacks a field, JsonUtility leaves that field at its default instead
            // of failing.
            SAKONGProto.SC_SUBS_GAME_STATUS gameStatus = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_STATUS>(sC_CMD_GAME_MESSAGE.body.privatedata);
            SakongEvent sakongEvent;
            sakongEvent = new SakongEvent();
            sakongEvent.subMsgId = 8;
            sakongEvent.gameStatus = gameStatus;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, sakongEvent);
        }
    }

    /// <summary>
    /// Registered under game "11" with sub id 3. It forwards a Sakong same-game notice and records
    /// its logicSeq.
    /// </summary>
    private void HandleWillSameGame(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_WILL_SAME_GAME willSameGame = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_SAME_GAME>(sC_CMD_GAME_MESSAGE.body.privatedata);
            SakongEvent sakongEvent;
            sakongEvent = new SakongEvent();
            // Keep this equal to the registration sub id. Listeners on channel 9 pick their branch
            // by subMsgId, not by packet type.
            sakongEvent.subMsgId = 3;
            sakongEvent.willSameGame = willSameGame;
            // This runs before Fire, so ReservedSeat already holds the new logicSeq while
            // listeners handle the event. JsonUtility leaves fields missing from the JSON at their
            // defaults, so a payload without logicSeq stores 0 here.
            CheckLogicSeq(willSameGame.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, sakongEvent);
        }
    }

    /// <summary>
    /// Lormelix hold-reel message. It is fired as LormelixEvent sub id 19.
    /// </summary>
    private void HandleHoldReel(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LormelixProto.SC_SUBS_HOLD_REEL holdReel = JsonUtility.FromJson<LormelixProto.SC_SUBS_HOLD_REEL>(sC_CMD_GAME_MESSAGE.body.privatedata);
            LormelixEvent dict;
            dict = new LormelixEvent();
            dict.subMsgId = 19;
            dict.holdReel = holdReel;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, dict);
        }
    }

    /// <summary>
    /// The event carries only subMsgId 19. Nothing from the packet body is attached, so listeners
    /// get no payload fields from this path.
    /// </summary>
    private void HandleSimpleGameEvent(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            BirdsPartyEvent dict = new BirdsPartyEvent
            {
                subMsgId = 19
            };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, dict);
        }
    }

    /// <summary>
    /// A Dragons5 game start is wrapped in CommandPacket with sub id 1 and goes out on the shared
    /// channel 9.
    /// </summary>
    private void HandleDragons5GameStart(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_GAME_START gameStart = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
            CommandPacket commandPacket = new CommandPacket
            {
                subMsgId = 1,
                gameStart = gameStart
            };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, commandPacket);
        }
    }

    /// <summary>
    /// Replaces any earlier quick-seat info. The last call wins, and null is stored as given.
    /// </summary>
    public void SetQuickSeatInfo(SC_CMD_QUICKSEAT_INFO_body info)
    {
        quickSeatInfo = info;
    }


    /// <summary>
    /// The loading overlay is hidden first, so it clears even when the packet or its parse is null.
    /// The winner list fires on channel 44 only for a non-null parse.
    /// </summary>
    private void HandleWinnerLottery(NetPacket packet)
    {
        PageManager.Hide(PageManager.Loading);
        if (packet != null)
        {
            SC_WIN_WINNER_LOTTERY sC_WIN_WINNER_LOTTERY = packet.Parse<SC_WIN_WINNER_LOTTERY>();
            if (sC_WIN_WINNER_LOTTERY != null)
            {
                RenteZo<GlobalEventNotify>.GetInstance().Fire(44, sC_WIN_WINNER_LOTTERY);
            }
        }
    }

    /// <summary>
    /// Asks the server for a room's player count. The request only goes out; any answer comes back
    /// through the handlers registered above, not as a return value.
    /// </summary>
    public void RequestRoomPlayerCount(string gameId, RoomType roomType)
    {
        CS_CMD_QUERY_ROOM_PLAYER_COUNT cS_CMD_QUERY_ROOM_PLAYER_COUNT = new CS_CMD_QUERY_ROOM_PLAYER_COUNT();
        // The command number is written inline, not taken from CommandId. It must stay equal to
        // the number the server expects for this request.
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.cmd = 56;
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.body = new CS_CMD_QUERY_ROOM_PLAYER_COUNT_body();
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.body.gameid = gameId;
        // The room type is sent as the enum's underlying number. The enum's numeric values must
        // stay in step with what the server reads.
        cS_CMD_QUERY_ROOM_PLAYER_COUNT.body.roomtype = (int)roomType;
        // JsonUtility.ToJson writes only fields it can serialize. A body type that loses
        // [Serializable] would be left out of the message.
        string msg = JsonUtility.ToJson(cS_CMD_QUERY_ROOM_PLAYER_COUNT);
        SequenceController.SendMsg(msg, false);
    }

    /// <summary>
    /// Requests quick-seat info for one game. This is the same one-way send as the player-count
    /// request, and the answer arrives through a registered handler.
    /// </summary>
    public void RequestQuickSeatInfo(string gameId)
    {
        CS_CMD_QUICKSEAT_INFO cS_CMD_QUICKSEAT_INFO = new CS_CMD_QUICKSEAT_INFO();
        // The inline command number must match the server's quick-seat request id.
        cS_CMD_QUICKSEAT_INFO.cmd = 57;
        cS_CMD_QUICKSEAT_INFO.body = new CS_CMD_QUICKSEAT_INFO_body();
        cS_CMD_QUICKSEAT_INFO.body.gameid = gameId;
        string msg = JsonUtility.ToJson(cS_CMD_QUICKSEAT_INFO);
        SequenceController.SendMsg(msg, false);
    }


    /// <summary>
    /// Oglok double bet. subMsgId 6 matches the "12" block's sub id 6 registration.
    /// </summary>
    private void HandleSendBet2x(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_SEND_BET_2X sendBet2x = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_2X>(sC_CMD_GAME_MESSAGE.body.privatedata);
            OglokEvent oglokEvent = new OglokEvent
            {
                subMsgId = 6,
                sendBet2x = sendBet2x
            };
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, oglokEvent);
        }
    }

    /// <summary>
    /// Lottery room back-to-lobby. subMsgId 12 matches the "40" block's sub id 12 registration.
    /// </summary>
    private void HandleRoomBackLobby(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LotteryProto.SC_SUBS_ROOM_BACKLOBBY sC_SUBS_ROOM_BACKLOBBY = JsonUtility.FromJson<LotteryProto.SC_SUBS_ROOM_BACKLOBBY>(sC_CMD_GAME_MESSAGE.body.privatedata);
            LotteryEvent lotteryEvent;
            lotteryEvent = new LotteryEvent();
            lotteryEvent.subMsgId = 12;
            lotteryEvent.roomBackLobby = sC_SUBS_ROOM_BACKLOBBY;
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, lotteryEvent);
        }
    }

    /// <summary>
    /// Registered under game "8" with sub id 5, and it parses DaduProto types. Despite its general
    /// name, it is wired only to the dice game here.
    /// </summary>
    private void HandleWillStandup(NetPacket packet)
    {
        if (packet != null)
        {
            // This log line is written before parsing, so it appears even when parsing fails.
            Debug.Log("进入Standup方法");
            SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DaduProto.SC_SUBS_WILL_STANDUP willStandup = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_STANDUP>(sC_CMD_GAME_MESSAGE.body.privatedata);
            DaduEvent daduEvent;
            daduEvent = new DaduEvent();
            daduEvent.subMsgId = 5;
            daduEvent.willStandup = willStandup;
            // Same order as the Sakong path: ReservedSeat is updated before Fire, so listeners
            // read the new value. A payload without logicSeq stores 0.
            CheckLogicSeq(willStandup.logicSeq);
            RenteZo<GlobalEventNotify>.GetInstance().Fire(9, daduEvent);
        }
    }
}
