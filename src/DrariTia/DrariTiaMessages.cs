/*
 * Message shapes for one seated card game: per-chair status, bets, chip top-ups, hand cards, card
 * comparison results, full status snapshots and round history. Every reply type (SC_) carries a
 * logicSeq. HandleAduQWillSameGame in LobbyManager shows the pattern: it passes the parsed body's
 * logicSeq to CheckLogicSeq before firing the event. SC_SUBS_GAME_STATUS nests the chair list and
 * the last comparison result, and FixRoomTexasInfo nests a whole SC_SUBS_GAME_STATUS, so one room
 * snapshot carries the entire table. Every array is left null when its key is absent from the
 * JSON.
 */
using System;

namespace DrariTia
{
    /// <summary>
    /// Sub-command ids of the AduQ game messages the client sends.
    /// </summary>
    public enum SubCommand
    {
        CMD_TYPE_SUBS_ADD_CHIPS = 11,
    }

    /// <summary>
    /// Round state carried by SC_SUBS_GAME_STOP_BET; the same values come as a plain int in
    /// SC_SUBS_GAME_STATUS.gameStatus.
    /// </summary>
    public enum GameStatus2
    {
        enGameState_bet = 1,
    }

    /// <summary>
    /// Serializable so the messages can be filled from or written to the wire format; field names
    /// must match the server's keys exactly.
    /// </summary>
    [Serializable]
    public class ChairStatus
    {
        /// <summary>
        /// charId here and CharId in CmpPlayer differ only in case. Because JsonUtility matches
        /// keys exactly, each type maps only its own spelling.
        /// </summary>
        public int charId;
        public string playerid;
        public bool bIsSet;
        public int bet;
        public int jetton;
        public int allPacketJetton;
        public bool isPlaying;
        public int[] cardList;
        public bool willStandUp;
        public bool willLobby;
        public bool isShowCard;
    }

    [Serializable]
    public class SC_SUBS_GAME_DEALING
    {
        public int waitTime;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_WILL_LOBBY
    {
        /// <summary>
        /// iCharId names the chair the notice is about. willLobby is the same flag that
        /// ChairStatus.willLobby holds for that chair; the standup and same-game notices below
        /// follow the same shape.
        /// </summary>
        public int iCharId;
        public bool willLobby;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_WILL_STANDUP
    {
        public int iCharId;
        public bool willStandUp;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_WILL_SAME_GAME
    {
        public int iCharId;
        public bool willSameGame;
        public int logicSeq;
    }

    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public int betCount;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int iCharId;
        public int betCount;
        public int totalJetton;
        public int allPacketJetton;
        public int logicSeq;
    }

    [Serializable]
    public class CS_SUBS_ADD_CHIPS
    {
        public long addToJetton;
    }

    [Serializable]
    public class SC_SUBS_ADD_CHIPS
    {
        public int iCharId;
        public int bet;
        public int addToJetton;
        public int allPacketJetton;
        public int logicSeq;
    }

    [Serializable]
    public class CmpPlayer
    {
        public int CharId;
        public string playerid;
        public int bet;
        public int winJetton;
        public int feeJetton;
        public int[] holeCards;
        public int totalJetton;
        public int allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int charId;
        public int[] cardList;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        /// <summary>
        /// Results for every compared player. The same type also comes back nested as
        /// SC_SUBS_GAME_STATUS.lastResult.
        /// </summary>
        public CmpPlayer[] AllPlayerCmpRes;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public int gameUniqueId;
        public int gameStatus;
        public int logicSeq;
        public int button;
        public ChairStatus[] chairStatusList;
        public int curOpRemainSec;
        public int curOpAllSce;
        public int[] shortHistory;
        public string vedioAddress;
        public SC_SUBS_COMP_CARDS_RES lastResult;
    }

    [Serializable]
    public class FixRoomTexasInfo
    {
        public int minGold;
        public int maxGold;
        /// <summary>
        /// The entire status message is nested here, so its chair list, history and last result all
        /// arrive together with the gold limits.
        /// </summary>
        public SC_SUBS_GAME_STATUS gameStatus;
    }

    [Serializable]
    public class hisMemberInfo
    {
        public string name;
        public int iChairId;
        public int winJetton;
    }

    [Serializable]
    public class GameHistory
    {
        public int uniqueId;
        public int Button;
        public int[] dice;
        /// <summary>
        /// Per-player lines of one past round, giving each player's name, chair and winJetton.
        /// </summary>
        public hisMemberInfo[] memList;
        public bool isVoid;
    }
}
