/*
 * Message shapes for a dice betting game: single bets, bulk bet-list replies, round state, result,
 * room list and history. One bet is the triple of OddsType, betStart and betCount. The status
 * snapshot holds the player's chair with unconfirmed and confirmed lists, everyone's confirmed
 * bets and the previous result. The round state type is taken from RouletteProto, not declared
 * here.
 */
using System;

namespace SICBOProto
{
    /// <summary>
    /// Serializable so the messages can be filled from or written to the wire format; field names
    /// must match the server's keys exactly. The shapes follow RouletteProto, with three dice in
    /// place of one ball.
    /// </summary>
    [Serializable]
    public class oneBet
    {
        /// <summary>
        /// The request below repeats these three fields flat rather than nesting a oneBet, so the
        /// two shapes must change together.
        /// </summary>
        public OddsType betType;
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
        /// <summary>
        /// The server reply nests the bet as a oneBet and adds the player's totalJetton beside it.
        /// </summary>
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
        /// <summary>
        /// errorMsg appears only on the 2x and same-game replies. Undo, clear and confirm carry
        /// none.
        /// </summary>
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
        /// <summary>
        /// Clear carries no bet list, unlike the other replies.
        /// </summary>
        public string playerid;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CONFIRM
    {
        public int logicSeq;
        public string playerid;
        /// <summary>
        /// The confirmed set arrives under betConfirm, not newBetLists.
        /// </summary>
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
    public class SC_SUBS_GAME_START
    {
        public int logicSeq;
        /// <summary>
        /// gameUniqueId is a string here, whereas SAKONGProto sends an int.
        /// </summary>
        public string gameUniqueId;
        public int waitTime;
        public string vedioAddress;
    }

    [Serializable]
    public class SC_SUBS_GAME_STOP_BET
    {
        public int logicSeq;
        /// <summary>
        /// The stop-bet and dealing messages carry the same three fields and differ only in their
        /// type.
        /// </summary>
        public RouletteProto.GameState gameStatus;
        public string gameUniqueId;
    }

    [Serializable]
    public class SC_SUBS_GAME_DEALING
    {
        public int logicSeq;
        public RouletteProto.GameState gameStatus;
        public string gameUniqueId;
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
        /// <summary>
        /// The three dice.
        /// </summary>
        public int[] ball;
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
        public RouletteProto.GameState gameStatus;
        public string gameUniqueId;
        public int logicSeq;
        public int curOpAllSce;
        /// <summary>
        /// curOpRemainSec and curOpAllSce are both ints sent by the server. The client reads the
        /// remaining time from here, not from a local timer.
        /// </summary>
        public int curOpRemainSec;
        public LeopardType leopardType;
        public string vedioAddress;
        public ChairStatus nowPlayer;
        public oneBet[] allConfirmBetLists;
        /// <summary>
        /// Nests the full result message, so the previous dice arrive together with the status.
        /// </summary>
        public SC_SUBS_GAME_RESULET lastResult;
    }

    [Serializable]
    public class PveRoomSICBOInfo
    {
        public SC_SUBS_GAME_STATUS gameStatus;
        /// <summary>
        /// A float per entry, whereas HistoryBet.odds is an int.
        /// </summary>
        public float[] odds;
        public int blindMin;
        public int blindMax;
        public int[] blindShow;
        /// <summary>
        /// Indexed by OddsType; a zero first maximum means the room sets no per-area limits.
        /// </summary>
        public int[] blindMinLists;
        /// <summary>
        /// Both limit lists are indexed by OddsType, so their length must cover the highest
        /// OddsType value in use.
        /// </summary>
        public int[] blindMaxLists;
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
    public class historyBall
    {
        /// <summary>
        /// Each entry carries its own row and column, so the two grid lists can place results
        /// without the client working out cells.
        /// </summary>
        public int row;
        public int column;
        public int ball;
    }

    [Serializable]
    public class historyBallLists
    {
        public historyBall[] evenLists;
        public historyBall[] bigLists;
        public int[] balls;
    }

    [Serializable]
    public class SC_SUBS_QUERY_HISTORY
    {
        public historyBallLists bigBallList;
    }

    [Serializable]
    public class GameHistory
    {
        public int periode;
        public long amount;
        public long finalJetton;
        public long historyUniqueId;
    }

    [Serializable]
    public class HistoryBet
    {
        public oneBet bet;
        public int odds;
        public long win;
        /// <summary>
        /// time and winTime are longs whose unit is not stated in the message.
        /// </summary>
        public long time;
        public long winTime;
    }
}
