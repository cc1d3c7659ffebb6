using System;
using System.Collections.Generic;

namespace ClientProto
{
    [Serializable]
    public class AccountBaseInfo
    {
        public long coin;

        public string icon;

        public string id;

        public string name;
    }

    [Serializable]
    public class CS_CMD_AUTO_SITDOWN
    {
        public CS_CMD_AUTO_SITDOWN_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_AUTO_SITDOWN_body
    {
        public string gameid;

        public int isFast;

        public int playerCount;

        public int roomType;
    }

    [Serializable]
    public class CS_CMD_CHANGE_HEAD
    {
        public CS_CMD_CHANGE_HEAD_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_CHANGE_HEAD_body
    {
        public string headicon;
    }

    [Serializable]
    public class CS_CMD_CHANGE_NICKNAME
    {
        public CS_CMD_CHANGE_NICKNAME_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_CHANGE_NICKNAME_body
    {
        public string nickName;
    }

    [Serializable]
    public class CS_CMD_CHANGE_PASSWD
    {
        public CS_CMD_CHANGE_PASSWD_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_CHANGE_PASSWD_body
    {
        public string newpasswd;

        public string oldpasswd;
    }

    [Serializable]
    public class CS_CMD_CHAT
    {
        public CS_CMD_CHAT_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_CHAT_body
    {
        public chatContent content;
    }

    [Serializable]
    public class CS_CMD_CHECK_BALANCE
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_DEPOSIT
    {
        public CS_CMD_DOING_BANK_DEPOSIT_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_DEPOSIT_body
    {
        public string date;

        public long depositAmount;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_WITHDRAW
    {
        public CS_CMD_DOING_BANK_WITHDRAW_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_DOING_BANK_WITHDRAW_body
    {
        public long withdrawAmount;
    }

    [Serializable]
    public class CS_CMD_GAME_MESSAGE
    {
        public CS_CMD_GAME_MESSAGE_body body;

        public int cmd;

        public string gameid;

        public int subcmd;
    }

    [Serializable]
    public class CS_CMD_GAME_MESSAGE_body
    {
        public string privatedata;
    }

    [Serializable]
    public class CS_CMD_INSERT_BANK
    {
        public CS_CMD_INSERT_BANK_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_INSERT_BANK_body
    {
        public bankInfo bank;
    }

    [Serializable]
    public class CS_CMD_LOBBY_WORD_GAME
    {
        public CS_CMD_LOBBY_WORD_GAME_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_LOBBY_WORD_GAME_body
    {
        public string gameId;
    }

    [Serializable]
    public class CS_CMD_LOGIN
    {
        public CS_CMD_LOGIN_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_LOGIN_body
    {
        public string account;

        public string appId;

        public string deviceToken;

        public bool isLoginTwice;

        public string language;

        public string media;

        public string password;

        public int version;

        public bool website;
    }

    [Serializable]
    public class CS_CMD_QUERY_BANK
    {
        public CS_CMD_QUERY_BANK_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_BANK_NAME_LENGTH
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_BANK_body
    {
        public bool isLobby;

        public int queryType;

        public string tbcode;
    }

    [Serializable]
    public class CS_CMD_QUERY_CURRENTFIXROOM
    {
        public CS_CMD_QUERY_CURRENTFIXROOM_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_CURRENTFIXROOM_body
    {
        public string gameid;
    }

    [Serializable]
    public class CS_CMD_QUERY_GAMEHISTORY
    {
        public int cmd;

        public string gameid;
    }

    [Serializable]
    public class CS_CMD_QUERY_GAMEHISTORY_POKER7
    {
        public int cmd;

        public string gameid;

        public int roomid;
    }

    [Serializable]
    public class CS_CMD_QUERY_JACKPOT
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_JACKPOT_WINLIST
    {
        public CS_CMD_QUERY_JACKPOT_WINLIST_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_JACKPOT_WINLIST_body
    {
        public string gameid;
    }

    [Serializable]
    public class CS_CMD_QUERY_MAILBOX
    {
        public CS_CMD_QUERY_MAILBOX_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_MAILBOX_body
    {
        public bool isInBox;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOMLIST
    {
        public CS_CMD_QUERY_ROOMLIST_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOMLIST_body
    {
        public string gameid;

        public int roomtype;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_ALL
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_WINLOSE
    {
        public CS_CMD_QUERY_TRANS_WINLOSE_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_TRANS_WINLOSE_body
    {
        public int hal;

        public string queryDate;
    }

    [Serializable]
    public class CS_CMD_QUICKSEAT_INFO
    {
        public CS_CMD_QUICKSEAT_INFO_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUICKSEAT_INFO_body
    {
        public string gameid;
    }

    [Serializable]
    public class CS_CMD_READ_MAIL
    {
        public CS_CMD_READ_MAIL_body body;

        public uint cmd;
    }

    [Serializable]
    public class CS_CMD_READ_MAIL_body
    {
        public bool isRead;

        public string mailId;
    }

    [Serializable]
    public class CS_CMD_REGISTER
    {
        public CS_CMD_REGISTER_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_REGISTER_body
    {
        public string account;

        public string appid;

        public string email;

        public string language;

        public string media;

        public string password;

        public string phone;

        public int version;

        public bool website;
    }

    [Serializable]
    public class CS_CMD_ROOM_BACKLOBBY
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_ROOM_ENTER
    {
        public CS_CMD_ROOM_ENTER_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_ROOM_ENTER_body
    {
        public string gameid;

        public string roomid;

        public long takeInJetton;
    }

    [Serializable]
    public class CS_CMD_ROOM_SITDOWN
    {
        public CS_CMD_ROOM_SITDOWN_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_ROOM_SITDOWN_body
    {
        public int chair;

        public string roomid;

        public long takeInJetton;
    }

    [Serializable]
    public class CS_CMD_ROOM_STANDUP
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_SEND_MAIL
    {
        public CS_CMD_SEND_MAIL_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_SEND_MAIL_body
    {
        public string message;

        public string title;
    }

    [Serializable]
    public class CS_CMD_SINGLG_GAME_GLOBAL_MSG
    {
        public CS_CMD_SINGLG_GAME_GLOBAL_MSG_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_SINGLG_GAME_GLOBAL_MSG_body
    {
        public string gameId;

        public string subMsg;

        public int subMsgId;
    }

    [Serializable]
    public class CS_GET_URL_AD
    {
        public string appId;

        public int cmd;
    }

    [Serializable]
    public class CS_LANGUAGE_CHOOSE
    {
        public int cmd;

        public string language;
    }

    [Serializable]
    public class CS_OPEN_INPUT_MONEY
    {
        public int cmd;

        public string gameid;

        public int sitNum;
    }

    [Serializable]
    public class CS_OPEN_INPUT_MONEY_REQ
    {
    }

    [Serializable]
    public class CS_SUBS_HOME_RESULT_RES
    {
        public List<winNumber_Lottery> lotteryResult;
    }

    [Serializable]
    public class CS_SUBS_LEAVE_NUMBERGAME_LOBBY
    {
        public int cmd;
    }

    [Serializable]
    public class CS_SUBS_LOBBY_WORD_7POKER
    {
        public int cmd;
    }

    [Serializable]
    public class CS_SUBS_QUERY_LOTTERY_HISTORY
    {
        public int cmd;

        public int countryType;

        public bool isBetList;
    }

    [Serializable]
    public class CS_SUBS_QUERY_MAIL_ISREAD
    {
        public int cmd;
    }

    [Serializable]
    public class CS_WIN_NUMBER_LOTTERY
    {
        public int cmd;

        public int countryType;
    }

    [Serializable]
    public class DutyPlayer
    {
    }

    [Serializable]
    public class FixRoomInfo
    {
        public string fixRoomPrivate;

        public int maxmember;

        public string roomId;

        public int roomtype;
    }

    [Serializable]
    public class FixRoomTexasInfo
    {
        public int fourKindTimes;

        public int fullHouseTimes;

        public long maxGold;

        public long minGold;

        public int royalFlushTimes;

        public int straightFlushTimes;
    }

    [Serializable]
    public class JackPotGroup
    {
        public JackPotItem[] itemList;

        public int nextSaveIndex;

        public int jackPotType;
    }

    [Serializable]
    public class JackPotItem
    {
        public string date;

        public string name;

        public int roomId;

        public long win;
    }

    [Serializable]
    public class MailItem
    {
        public string date;

        public string information;

        public bool isReaded;

        public string mailid;

        public string title;
    }

    [Serializable]
    public class RoomList
    {
        public string fastRoom;

        public string[] maxMemberRoomId;

        public string roomId;

        public RoomBlind[] blind;

        public RoomMinMax[] minMax;
    }

    [Serializable]
    public class RoomMember
    {
        public bool bReady;

        public int chair;

        public string icon;

        public string id;

        public string ip;

        public long jetton;

        public string name;
    }

    [Serializable]
    public class RoomPlayerCount
    {
        public string count;

        public string startRoomId;
    }

    [Serializable]
    public class SC_CMD_AUTO_SITDOWN
    {
        public SC_CMD_AUTO_SITDOWN_body body;
    }

    [Serializable]
    public class SC_CMD_BANK_RULE
    {
    }

    [Serializable]
    public class SC_CMD_CHANGE_HEAD
    {
        public SC_CMD_CHANGE_HEAD_body body;
    }

    [Serializable]
    public class SC_CMD_CHANGE_NICKNAME
    {
        public SC_CMD_CHANGE_NICKNAME_body body;
    }

    [Serializable]
    public class SC_CMD_CHANGE_PASSWD
    {
        public SC_CMD_CHANGE_PASSWD_body body;
    }

    [Serializable]
    public class SC_CMD_CHAT
    {
        public SC_CMD_CHAT_body body;
    }

    [Serializable]
    public class SC_CMD_CHECK_BALANCE
    {
        public SC_CMD_CHECK_BALANCE_body body;
    }

    [Serializable]
    public class SC_CMD_DOING_BANK_DEPOSIT
    {
    }

    [Serializable]
    public class SC_CMD_DOING_BANK_WITHDRAW
    {
    }

    [Serializable]
    public class SC_CMD_GAMELIST
    {
        public SC_CMD_GAMELIST_body body;
    }

    [Serializable]
    public class SC_CMD_GAMELIST_body
    {
        public GameListItem[] gamelist;
    }

    [Serializable]
    public class SC_CMD_GAME_MESSAGE
    {
        public SC_CMD_GAME_MESSAGE_body body;

        public string gameid;

        public int subcmd;
    }

    [Serializable]
    public class SC_CMD_INSERT_BANK
    {
    }

    [Serializable]
    public class SC_CMD_JACKPOT_BUY_FALSE
    {
    }

    [Serializable]
    public class SC_CMD_JACKPOT_PUSH
    {
        public SC_CMD_JACKPOT_PUSH_body body;
    }

    [Serializable]
    public class SC_CMD_JACKPOT_PUSH_body
    {
        public long coin;

        public string name;
    }

    [Serializable]
    public class SC_CMD_KICK_RELOGIN
    {
        public int reason;

        public string reasonStr;
    }

    [Serializable]
    public class SC_CMD_LOBBY_QUERY_SOLTINFO
    {
        public SC_CMD_LOBBY_QUERY_SOLTINFO_body body;
    }

    [Serializable]
    public class SC_CMD_LOBBY_WORD_GAME
    {
        public SC_CMD_LOBBY_WORD_GAME_body body;
    }

    [Serializable]
    public class SC_CMD_LOBBY_WORD_GAME_body
    {
        public string word;
    }

    [Serializable]
    public class SC_CMD_LOGIN
    {
        public SC_CMD_LOGIN_body body;
    }

    [Serializable]
    public class SC_CMD_MARQUEE_MSG
    {
        public SC_CMD_MARQUEE_MSG_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK
    {
        public SC_CMD_QUERY_BANK_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_BONUS
    {
        public SC_CMD_QUERY_BANK_BONUS_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_DEPOSIT
    {
        public SC_CMD_QUERY_BANK_DEPOSIT_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_NAME_LENGTH
    {
        public SC_CMD_QUERY_BANK_NAME_LENGTH_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_STATUS
    {
        public SC_CMD_QUERY_BANK_STATUS_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_WITHDRAW
    {
        public SC_CMD_QUERY_BANK_WITHDRAW_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_CURRENTFIXROOM
    {
        public SC_CMD_QUERY_CURRENTFIXROOM_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_GAMEHISTORY
    {
        public SC_CMD_QUERY_GAMEHISTORY_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_GAMEHISTORY_POKER7
    {
        public List<string> history;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT
    {
        public SC_CMD_QUERY_JACKPOT_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT_WINLIST
    {
        public SC_CMD_QUERY_JACKPOT_WINLIST_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_MAILBOX
    {
        public SC_CMD_QUERY_MAILBOX_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOMLIST
    {
        public SC_CMD_QUERY_ROOMLIST_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOM_PLAYER_COUNT
    {
        public SC_CMD_QUERY_ROOM_PLAYER_COUNT_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_ALL
    {
        public SC_CMD_QUERY_TRANS_ALL_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_WINLOSE
    {
        public SC_CMD_QUERY_TRANS_WINLOSE_body body;
    }

    [Serializable]
    public class SC_CMD_QUICKSEAT_INFO
    {
        public SC_CMD_QUICKSEAT_INFO_body body;
    }

    [Serializable]
    public class SC_CMD_QUICKSEAT_INFO_body
    {
        public QuickSeatThing[] openThings;
    }

    [Serializable]
    public class SC_CMD_READ_MAIL
    {
        public SC_CMD_READ_MAIL_body body;
    }

    [Serializable]
    public class SC_CMD_RECONNECT_LOGIN
    {
        public SC_CMD_RECONNECT_LOGIN_body body;
    }

    [Serializable]
    public class SC_CMD_REGISTER
    {
        public SC_CMD_REGISTER_body body;
    }

    [Serializable]
    public class SC_CMD_ROLLING_BROADMSG
    {
        public SC_CMD_ROLLING_BROADMSG_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_BACKLOBBY
    {
        public SC_CMD_ROOM_BACKLOBBY_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_COUNTDOWN
    {
        public SC_CMD_ROOM_COUNTDOWN_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_ENTER
    {
        public SC_CMD_ROOM_ENTER_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_ENTER_body
    {
        public int countDownTime;

        public string gameid;

        public bool isCountDownStart;

        public bool isReconnect;

        public RoomMember[] memberlist;

        public string roomid;

        public FixRoomInfo roomInfo;

        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_ROOM_SITDOWN
    {
        public SC_CMD_ROOM_SITDOWN_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_SITDOWN_body
    {
        public int chair;

        public int logicSeq;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_ROOM_STANDUP
    {
        public SC_CMD_ROOM_STANDUP_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_STANDUP_body
    {
        public int chair;

        public int logicSeq;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_SEND_MAIL
    {
        public SC_CMD_SEND_MAIL_body body;
    }

    [Serializable]
    public class SC_CMD_SERVERLIST
    {
        public SC_CMD_SERVERLIST_body body;
    }

    [Serializable]
    public class SC_CMD_SERVERLIST_body
    {
    }

    [Serializable]
    public class SC_CMD_SINGLG_GAME_GLOBAL_MSG
    {
        public SC_CMD_SINGLG_GAME_GLOBAL_MSG_body body;
    }

    [Serializable]
    public class SC_GET_URL_AD
    {
        public bool isShow;

        public string url;
    }

    [Serializable]
    public class SC_SUBS_ADD_CHIPS
    {
        public long addMoney;

        public long balance;
    }

    [Serializable]
    public class SC_SUBS_LEAVE_NUMBERGAME_LOBBY
    {
        public long blindMax;

        public long blindMin;

        public string inGameId;

        public int inRoomId;

        public bool isOk;

        public int roomType;
    }

    [Serializable]
    public class SC_SUBS_LOBBY_WORD_7POKER
    {
        public string word;
    }

    [Serializable]
    public class SC_SUBS_QUERY_LOTTERY_HISTORY
    {
        public int countryType;

        public int error;

        public bool isBetList;

        public bool isOK;

        public oneMoveListHistory_Lottery[] betList;
    }

    [Serializable]
    public class SC_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL
    {
        public bool isGameFinish;

        public oneMoveListHistory_Lottery[] betList;
    }

    [Serializable]
    public class SC_SUBS_QUERY_MAIL_ISREAD
    {
    }

    [Serializable]
    public class SC_WIN_NUMBER_LOTTERY
    {
        public winNumber_Lottery[] lists;
    }

    [Serializable]
    public class SC_WIN_WINNER_LOTTERY
    {
        public int countryType;

        public string periode;

        public winnerDetail_Lottery[] detail;
    }

    [Serializable]
    public class SoltUnitInfo
    {
        public string gameId;

        public int playerCnt;

        public string privateData;
    }

    [Serializable]
    public class bankInfo
    {
        public string accName;

        public string accNumber;

        public string bankName;
    }

    [Serializable]
    public class bankNameLengthInfo
    {
        public int accNumberLength;

        public string bankName;
    }

    [Serializable]
    public class chatContent
    {
        public string tent;

        public int type;
    }

    [Serializable]
    public class oneBetHistory_Lottery
    {
        public long actualBetJetton;

        public long betJetton;

        public string betNumber;

        public int betType;

        public int betType2;

        public float disc;

        public int odds;

        public int odds_1;

        public int odds_2;

        public long win;

        public string wlShow;
    }

    [Serializable]
    public class oneMoveListHistory_Lottery
    {
        public int balance;

        public int countryType;

        public string date;

        public string periode;

        public string resultNumber_1;

        public string resultNumber_2;

        public string resultNumber_3;

        public int roomType;

        public string strRef;

        public oneBetHistory_Lottery[] betDetail;
    }

    [Serializable]
    public class winNumber_Lottery
    {
        public bool bebas;

        public bool bebas2d;

        public int countryType;

        public bool d3d3d2Specail;

        public bool d4d3d2;

        public bool dasar;

        public bool jitu;

        public bool kembangKempis;

        public bool kombinasi;

        public bool naga;

        public string number1st;

        public string number2st;

        public string number3st;

        public string periode;

        public bool s5050;

        public bool shio;

        public int shioWinBetType;

        public bool silangHomo;

        public bool tepi;

        public string time;
    }

    [Serializable]
    public class SC_CMD_AUTO_SITDOWN_body
    {
        public string reason;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_CHANGE_HEAD_body
    {
        public string headicon;
    }

    [Serializable]
    public class SC_CMD_CHANGE_NICKNAME_body
    {
        public string nickName;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_CHANGE_PASSWD_body
    {
        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_CHAT_body
    {
        public chatContent content;

        public string playerId;
    }

    [Serializable]
    public class SC_CMD_CHECK_BALANCE_body
    {
        public long balance;
    }

    [Serializable]
    public class SC_CMD_GAME_MESSAGE_body
    {
        public string privatedata;
    }

    [Serializable]
    public class SC_CMD_LOBBY_QUERY_SOLTINFO_body
    {
        public SoltUnitInfo[] soltList;
    }

    [Serializable]
    public class SC_CMD_LOGIN_body
    {
        public int centerGameId;

        public AccountBaseInfo data;

        public string errmsg;

        public string gameDownloadUrlBase;

        public int[] gameId;

        public bool isChips;

        public bool isShowCashier;

        public bool isShowChat;

        public bool isShowChat_game5;

        public string logoUrl;

        public int[] newIconGameId;

        public bool result;

        public string updateUrl;
    }

    [Serializable]
    public class SC_CMD_MARQUEE_MSG_body
    {
        public string gameid;

        public string[] szParamList;

        public int tmpId;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_body
    {
        public string errmsg;

        public bool isShowInsertBank;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_BONUS_body
    {
        public BankBonusItem[] bonus;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_DEPOSIT_body
    {
        public string date;

        public long depositAmount;

        public bankInfo transToBan;

        public bankInfo yourBank;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_NAME_LENGTH_body
    {
        public bankNameLengthInfo[] bank;

        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_STATUS_body
    {
        public BankTransItem[] trans;
    }

    [Serializable]
    public class SC_CMD_QUERY_BANK_WITHDRAW_body
    {
        public long balance;

        public bankInfo bank;
    }

    [Serializable]
    public class SC_CMD_QUERY_CURRENTFIXROOM_body
    {
        public string gameid;

        public bool isInRoom;

        public string roomid;
    }

    [Serializable]
    public class SC_CMD_QUERY_GAMEHISTORY_body
    {
        public string[] hisList;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT_body
    {
        public long jackpot;

        public string name;
    }

    [Serializable]
    public class SC_CMD_QUERY_JACKPOT_WINLIST_body
    {
        public JackPotGroup[] jackpotGroupList;
    }

    [Serializable]
    public class SC_CMD_QUERY_MAILBOX_body
    {
        public bool isInBox;

        public MailItem[] mailList;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOM_PLAYER_COUNT_body
    {
        public long jackpotCoin;

        public string jackpotName;

        public RoomPlayerCount roomList;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOMLIST_body
    {
        public long allCoin;

        public string gameid;

        public bool haveJackpot;

        public long jackpotCoin;

        public string jackpotName;

        public RoomPlayerCount playerCount;

        public RoomList roomList;

        public int roomType;

        public string willShowMessage;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_ALL_body
    {
        public TransAllItem[] info;
    }

    [Serializable]
    public class SC_CMD_QUERY_TRANS_WINLOSE_body
    {
        public int hal;

        public TransWinLoseItem[] info;

        public string queryDate;

        public float totalrec;
    }

    [Serializable]
    public class SC_CMD_READ_MAIL_body
    {
        public string errmsg;

        public bool isRead;

        public string mailId;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_RECONNECT_LOGIN_body
    {
        public bool isBindServer;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_REGISTER_body
    {
        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_ROLLING_BROADMSG_body
    {
        public string msg;
    }

    [Serializable]
    public class SC_CMD_ROOM_BACKLOBBY_body
    {
        public long jetton;

        public int reason;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_ROOM_COUNTDOWN_body
    {
        public bool isCancel;

        public int logicSeq;

        public int time;
    }

    [Serializable]
    public class SC_CMD_SEND_MAIL_body
    {
        public string errmsg;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_SINGLG_GAME_GLOBAL_MSG_body
    {
        public string gameId;

        public string subMsg;

        public int subMsgId;
    }

    [Serializable]
    public class GameListItem
    {
        public string gameid;

        public string name;
    }

    [Serializable]
    public class BankBonusItem
    {
        public long amount;

        public long bonus;

        public string time;
    }

    [Serializable]
    public class BankTransItem
    {
        public string ket;

        public string nominal;

        public string status;

        public string time;
    }

    [Serializable]
    public class TransAllItem
    {
        public string dep;

        public string transdate;

        public string wd;

        public string wl;
    }

    [Serializable]
    public class TransWinLoseItem
    {
        public string after;

        public string before;

        public string card;

        public string category;

        public string chair;

        public string change;

        public string periode;

        public string refStr;

        public string table;

        public string time;
    }

    [Serializable]
    public class QuickSeatThing
    {
        public bool isFast;

        public int maxPlayer;

        public int roomType;
    }

    [Serializable]
    public class RoomBlind
    {
        public int big;

        public string room;

        public int small;
    }

    [Serializable]
    public class RoomMinMax
    {
        public long max;

        public long min;

        public string room;
    }

    [Serializable]
    public class winnerDetail_Lottery
    {
        public string gameShow;

        public string winner;
    }

    [Serializable]
    public class CS_CMD_ANSWER_GAMEHISTORY
    {
        public List<string> historylist;
    }

    [Serializable]
    public class CS_CMD_BANK_RULE
    {
        public CS_CMD_BANK_RULE_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_BANK_RULE_body
    {
        public int ruleType;
    }

    [Serializable]
    public class CS_CMD_LOBBY_QUERY_SOLTINFO
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_LOGIN_OUT
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOM_PLAYER_COUNT
    {
        public CS_CMD_QUERY_ROOM_PLAYER_COUNT_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOM_PLAYER_COUNT_body
    {
        public string gameid;

        public int roomtype;
    }

    [Serializable]
    public class CS_CMD_RECONNECT_LOGIN
    {
        public CS_CMD_RECONNECT_LOGIN_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_RECONNECT_LOGIN_body
    {
        public string gameid;

        public string playerId;

        public string token;
    }

    [Serializable]
    public class CS_CMD_REVERT_GAME
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_RULES_NEWS
    {
        public CS_CMD_RULES_NEWS_body body;

        public int cmd;
    }

    [Serializable]
    public class CS_CMD_RULES_NEWS_body
    {
        public bool isRules;
    }

    [Serializable]
    public class CS_HEARTBEAT
    {
        public int cmd;

        public int isInRoom;

        public int logicSeq;
    }

    [Serializable]
    public class CS_SUBS_QUERY_LOTTERY_TRANSATION_DETAIL
    {
        public int cmd;

        public string refStr;
    }

    [Serializable]
    public class CS_WIN_WINNER_Lottery
    {
        public int cmd;

        public int countryType;

        public string periode;
    }

    [Serializable]
    public class SC_CMD_RULES_NEWS
    {
        public SC_CMD_RULES_NEWS_body body;
    }

    [Serializable]
    public class SC_CMD_RULES_NEWS_body
    {
        public string content;

        public bool isRules;

        public bool result;
    }

    [Serializable]
    public class CS_SUBS_ADD_CHIPS
    {
        public int cmd;

        public string productId;

        public string receipt;

        public string transactionID;
    }
}
