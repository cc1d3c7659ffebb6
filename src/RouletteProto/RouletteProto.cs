using System;

namespace RouletteProto
{
    /// <summary>
    /// Sub-command ids of the roulette game messages the client sends.
    /// </summary>
    public enum MsgCode
    {
        CODE_BET = 1,
        CODE_BET_CONFIRM = 2,
        CODE_BET_UNDO = 3,
        CODE_BET_CLEAR = 4,
        CODE_BET_SAME = 5,
        CODE_BET_2X = 6,
        CODE_QUERY_ROW_HISTORY = 14,
        CODE_QUERY_HISTORY_Detail = 15,
    }

    /// <summary>
    /// Serializable so the messages can be filled from or written to the wire format; field names
    /// must match the server's keys exactly.
    /// </summary>
    [Serializable]
    public class oneBet
    {
        /// <summary>
        /// The integer value of OddsType.
        /// </summary>
        public int betType;
        /// <summary>
        /// The number the bet starts at; with betType it picks the table slot.
        /// </summary>
        public int betStart;
        public long betCount;
    }

    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public OddsType betType;
        public int betStart;
        public long betCount;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int logicSeq;
        public string playerid;
        public oneBet bet;
        public long totalJetton;
    }

    /// <summary>
    /// The reply messages to a 2x, undo, clear, confirm or same-game request. newBetLists is the
    /// player's whole unconfirmed set after the change.
    /// </summary>
    [Serializable]
    public class SC_SUBS_SEND_BET_2X
    {
        public int logicSeq;
        public string playerid;
        public oneBet[] newBetLists;
        public string errorMsg;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_UNDO
    {
        public int logicSeq;
        public string playerid;
        public oneBet[] newBetLists;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CLEAR
    {
        public int logicSeq;
        public string playerid;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CONFIRM
    {
        public int logicSeq;
        public string playerid;
        public oneBet[] betConfirm;
    }

    [Serializable]
    public class SC_SUBS_SEND_SAME_GAME
    {
        public int logicSeq;
        public string playerid;
        public oneBet[] newBetLists;
        public string errorMsg;
    }

    [Serializable]
    public class SC_SUBS_BET_ERROR
    {
        public int logicSeq;
        public string errorMsg;
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public int logicSeq;
        public string gameUniqueId;
        public int waitTime;
        public string vedioAddress;
    }

    [Serializable]
    public class SC_SUBS_GAME_STOP_BET
    {
        public int logicSeq;
        public GameState gameStatus;
        public string gameUniqueId;
    }

    [Serializable]
    public class SC_SUBS_GAME_DEALING
    {
        public int logicSeq;
        public GameState gameStatus;
        public string gameUniqueId;
    }

    [Serializable]
    public class historyBall
    {
        public int row;
        public int column;
        public int ball;
    }

    /// <summary>
    /// The trend boards: balls is the plain list of recent results, evenLists and bigLists place
    /// each result on the odd/even and big/small grids.
    /// </summary>
    [Serializable]
    public class historyBallLists
    {
        public historyBall[] evenLists;
        public historyBall[] bigLists;
        public int[] balls;
    }

    [Serializable]
    public class CmpPlayer
    {
        public string playerid;
        public string nickName;
        public long bet;
        public long confirmBet;
        public long winLose;
        public long totalJetton;
    }

    [Serializable]
    public class winBetInfo
    {
        public OddsType betType;
        public long winJetton;
    }

    [Serializable]
    public class SC_SUBS_GAME_RESULET
    {
        public int logicSeq;
        public CmpPlayer nowPlayer;
        public winBetInfo[] winBet;
        public int ball;
        public historyBallLists bigBallList;
    }

    [Serializable]
    public class ChairStatus
    {
        public string playerid;
        public string playerNickName;
        public long jetton;
        public oneBet[] notSureBetList;
        public oneBet[] confirmBetLists;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public GameState gameStatus;
        public string gameUniqueId;
        public int logicSeq;
        public int curOpAllSce;
        public int curOpRemainSec;
        public string vedioAddress;
        public ChairStatus nowPlayer;
        /// <summary>
        /// Every player's confirmed bets on the table.
        /// </summary>
        public oneBet[] allConfirmBetLists;
        public historyBallLists bigBallList;
        public SC_SUBS_GAME_RESULET lastResult;
    }

    [Serializable]
    public class PveRoomRouletteInfo
    {
        public SC_SUBS_GAME_STATUS gameStatus;
        /// <summary>
        /// odds, blindMinLists and blindMaxLists are indexed by OddsType.
        /// </summary>
        public float[] odds;
        public long blindMin;
        public long blindMax;
        public long[] blindShow;
        public long[] blindMinLists;
        public long[] blindMaxLists;
    }

    [Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        public bool result;
        public string levelPlayerId;
        public long jetton;
        public string reason;
    }

    [Serializable]
    public class oneRoom
    {
        public int roomId;
        public int roomType;
        public long blindMin;
        public long blindMax;
        public int playerCount;
        public int[] balls;
    }

    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public oneRoom[] roomList;
        public string willShowMessage;
    }

    [Serializable]
    public class SC_SUBS_QUERY_HISTORY
    {
        public historyBallLists bigBallList;
    }

    [Serializable]
    public class GameHistory
    {
        /// <summary>
        /// The game the record belongs to, as its id string ("7", "12", "13").
        /// </summary>
        public string gameId;
        public int periode;
        public string type;
        public long amount;
        public long finalJetton;
        public int roomType;
        public int historyUniqueId;
    }

    [Serializable]
    public class SC_SUBS_QUERY_ROW_HISTORY
    {
        public GameHistory[] his;
    }

    [Serializable]
    public class HistoryBet
    {
        public oneBet bet;
        public int odds;
        public long win;
        /// <summary>
        /// Milliseconds since 1970.
        /// </summary>
        public long time;
        public long winTime;
    }

    [Serializable]
    public class CS_SUBS_QUERY_HISTORY_DETAIL
    {
        public int historyUniqueId;
    }

    [Serializable]
    public class SC_SUBS_QUERY_HISTORY_Detail
    {
        public string gameId;
        public int[] ball;
        public HistoryBet[] betLists;
    }
}
