/*
 * Messages for finding, entering and leaving rooms and seats: room lists and player counts per
 * game, quick-seat options, entering with a buy-in, sitting down, standing up and returning to the
 * lobby. Requests follow the cmd-plus-body pattern and replies wrap their data in body. The
 * exceptions are CS_OPEN_INPUT_MONEY and the number-game lobby leave pair, whose fields sit at the
 * top level. The sit-down, stand-up and countdown replies carry a logicSeq field, like the game
 * bodies whose logicSeq LobbyManager passes to CheckLogicSeq. Chip amounts such as jetton,
 * takeInJetton and the min and max limits are longs.
 */
using System;

namespace ClientProto
{
    [Serializable]
    public class CS_CMD_AUTO_SITDOWN
    {
        public int cmd;

        public CS_CMD_AUTO_SITDOWN_body body;
    }

    [Serializable]
    public class CS_CMD_AUTO_SITDOWN_body
    {
        public string gameid;

        /// <summary>
        /// isFast is an int here, but QuickSeatThing.isFast is a bool. A QuickSeatThing value must
        /// therefore be converted before it is put into this request.
        /// </summary>
        public int isFast;

        public int playerCount;

        public int roomType;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOM_PLAYER_COUNT
    {
        public int cmd;

        public CS_CMD_QUERY_ROOM_PLAYER_COUNT_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOM_PLAYER_COUNT_body
    {
        public string gameid;

        /// <summary>
        /// roomtype is lower-case here, while CS_CMD_AUTO_SITDOWN_body uses roomType. JsonUtility
        /// matches keys by exact case, so each type must keep its own spelling.
        /// </summary>
        public int roomtype;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOMLIST
    {
        public int cmd;

        public CS_CMD_QUERY_ROOMLIST_body body;
    }

    [Serializable]
    public class CS_CMD_QUERY_ROOMLIST_body
    {
        public string gameid;

        public int roomtype;
    }

    [Serializable]
    public class CS_CMD_QUICKSEAT_INFO
    {
        public int cmd;

        public CS_CMD_QUICKSEAT_INFO_body body;
    }

    [Serializable]
    public class CS_CMD_QUICKSEAT_INFO_body
    {
        public string gameid;
    }

    [Serializable]
    public class CS_CMD_ROOM_BACKLOBBY
    {
        public int cmd;
    }

    [Serializable]
    public class CS_CMD_ROOM_ENTER
    {
        public int cmd;

        public CS_CMD_ROOM_ENTER_body body;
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
        public int cmd;

        public CS_CMD_ROOM_SITDOWN_body body;
    }

    [Serializable]
    public class CS_CMD_ROOM_SITDOWN_body
    {
        /// <summary>
        /// chair is the seat index, matching the chair field that the sit-down and stand-up replies
        /// report.
        /// </summary>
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
    public class CS_OPEN_INPUT_MONEY
    {
        /// <summary>
        /// Fields sit at the top level with no body. The empty CS_OPEN_INPUT_MONEY_REQ below has no
        /// fields and serializes to an empty JSON object.
        /// </summary>
        public int cmd;

        public string gameid;

        public int sitNum;
    }

    [Serializable]
    public class CS_OPEN_INPUT_MONEY_REQ
    {
    }

    [Serializable]
    public class CS_SUBS_LEAVE_NUMBERGAME_LOBBY
    {
        public int cmd;
    }

    /// <summary>
    /// No fields, so parsing into this type discards every key.
    /// </summary>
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

    /// <summary>
    /// Not the same type as DrariTia.FixRoomTexasInfo: the two share a name in different
    /// namespaces, and this one has long gold limits and no nested game status. Code that imports
    /// both namespaces must qualify the name.
    /// </summary>
    [Serializable]
    public class FixRoomTexasInfo
    {
        public int buyjackpot1;

        public int buyjackpot2;

        public int buyjackpot3;

        public int fourKindTimes;

        public int fullHouseTimes;

        public long maxGold;

        public long minGold;

        public int royalFlushTimes;

        public int straightFlushTimes;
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
    public class RoomList
    {
        public string fastRoom;

        /// <summary>
        /// An array of room ids, next to the single roomId and fastRoom strings. blind and minMax
        /// hold per-room limits, each tied to a room through its own room string.
        /// </summary>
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
    public class RoomMinMax
    {
        public long max;

        public long min;

        public string room;
    }

    [Serializable]
    public class RoomPlayerCount
    {
        /// <summary>
        /// count is a string, not a number, so callers must parse it before doing any arithmetic.
        /// </summary>
        public string count;

        public string startRoomId;
    }

    [Serializable]
    public class SC_CMD_AUTO_SITDOWN
    {
        public SC_CMD_AUTO_SITDOWN_body body;
    }

    [Serializable]
    public class SC_CMD_AUTO_SITDOWN_body
    {
        public string reason;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOM_PLAYER_COUNT
    {
        public SC_CMD_QUERY_ROOM_PLAYER_COUNT_body body;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOM_PLAYER_COUNT_body
    {
        public long jackpotCoin;

        public string jackpotName;

        /// <summary>
        /// A single RoomPlayerCount, not an array. HandleRoomPlayerCount2 forwards the whole parsed
        /// reply as RoomPlayerCountEvent.roomPlayerCount under event 17.
        /// </summary>
        public RoomPlayerCount roomList;
    }

    [Serializable]
    public class SC_CMD_QUERY_ROOMLIST
    {
        public SC_CMD_QUERY_ROOMLIST_body body;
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
    public class SC_CMD_ROOM_BACKLOBBY
    {
        public SC_CMD_ROOM_BACKLOBBY_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_BACKLOBBY_body
    {
        public long jetton;

        public string reason;

        public bool result;
    }

    [Serializable]
    public class SC_CMD_ROOM_COUNTDOWN
    {
        public SC_CMD_ROOM_COUNTDOWN_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_COUNTDOWN_body
    {
        public bool isCancel;

        public int logicSeq;

        public int time;
    }

    [Serializable]
    public class SC_CMD_ROOM_ENTER
    {
        public SC_CMD_ROOM_ENTER_body body;
    }

    [Serializable]
    public class SC_CMD_ROOM_ENTER_body
    {
        /// <summary>
        /// result and errmsg report the outcome. memberlist is an array of RoomMember; an absent
        /// key leaves it null rather than empty.
        /// </summary>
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

        /// <summary>
        /// member holds the seated player's RoomMember, while chair and logicSeq repeat the seat
        /// and the sequence number at body level.
        /// </summary>
        public RoomMember member;

        public bool isPlaying;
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

        public string reason;
    }

    [Serializable]
    public class SC_SUBS_LEAVE_NUMBERGAME_LOBBY
    {
        /// <summary>
        /// Reply with top-level fields. inRoomId is an int, while the other room ids in this file
        /// are strings.
        /// </summary>
        public long blindMax;

        public long blindMin;

        public string inGameId;

        public int inRoomId;

        public bool isOk;

        public int roomType;
    }
}
