/*
 * Message shapes for a chair-based card game. The server sends round start, stop-bet, dealing,
 * hand cards and the comparison result, plus per-chair flags for leaving, standing up or staying.
 * Nearly every server message carries logicSeq. The status snapshot bundles the chairs, timers,
 * short history and the previous comparison, and FixRoomTexasInfo wraps that snapshot with gold
 * and buy-in limits. Client requests carry only an amount, and the matching server messages add
 * the chair and the updated totals.
 */
using System;

namespace SAKONGProto
{
    /// <summary>
    /// Serializable so the messages can be filled from or written to the wire format; field names
    /// must match the server's keys exactly.
    /// </summary>
    [Serializable]
    public class ChairStatus
    {
        /// <summary>
        /// Spelled charId here, while other messages use iCharId or CharId. Each spelling must
        /// match its own server key.
        /// </summary>
        public int charId;
        public string playerid;
        public bool bIsSet;
        public long bet;
        public long jetton;
        public long allPacketJetton;
        public bool isPlaying;
        public int[] cardList;
        public bool willStandUp;
        public bool willLobby;
        public bool willSameGame;
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        /// <summary>
        /// Holds full ChairStatus entries despite the name playerIdList.
        /// </summary>
        public ChairStatus[] playerIdList;
        public int gameUniqueId;
        public int button;
        public int waitTime;
        public DaduProto.HistoryEntry[] shortHistory;
        public int logicSeq;
    }

    [Serializable]
    public class betSure
    {
        public int charId;
        public long bet;
        public long totalJetton;
        public long allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_GAME_STOP_BET
    {
        public DaduProto.GameStatus gameStatus;
        public betSure[] chairBetSure;
        public int logicSeq;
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
        /// <summary>
        /// The request carries only an int amount. SC_SUBS_SEND_BET adds the chair and the long
        /// totals.
        /// </summary>
        public int betCount;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int iCharId;
        public int betCount;
        public long totalJetton;
        public long allPacketJetton;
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
        public long bet;
        public long addToJetton;
        public long allPacketJetton;
        public int logicSeq;
    }

    [Serializable]
    public class CmpPlayer
    {
        /// <summary>
        /// CharId begins with a capital C, unlike ChairStatus.charId, and AllPlayerCmpRes is
        /// capitalized the same way.
        /// </summary>
        public int CharId;
        public string playerid;
        public long bet;
        public long winJetton;
        public long feeJetton;
        public int[] holeCards;
        public long totalJetton;
        public long allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int[] cardList;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        public CmpPlayer[] AllPlayerCmpRes;
        public int logicSeq;
    }

    /// <summary>
    /// gameStatus is a plain int here, while the stop-bet message uses the state enum.
    /// </summary>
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
        public DaduProto.HistoryEntry[] shortHistory;
        public string vedioAddress;
        /// <summary>
        /// The previous comparison is nested in the same shape as its own message, so both can be
        /// read by the same code.
        /// </summary>
        public SC_SUBS_COMP_CARDS_RES lastResult;
    }

    [Serializable]
    public class FixRoomTexasInfo
    {
        public int minGold;
        public int maxGold;
        public int bandarBuyIn;
        /// <summary>
        /// Nests the whole status snapshot, so one message carries the room limits and the current
        /// table together.
        /// </summary>
        public SC_SUBS_GAME_STATUS gameStatus;
    }

    [Serializable]
    public class hisMemberInfo
    {
        public string name;
        public int iChairId;
        public long winJetton;
    }

    [Serializable]
    public class GameHistory
    {
        public int uniqueId;
        /// <summary>
        /// Button is capitalized here, while the start and status messages use button. They are
        /// separate keys.
        /// </summary>
        public int Button;
        public int[] dice;
        public hisMemberInfo[] memList;
        public bool isVoid;
    }

    [Serializable]
    public class SC_SUBS_IS_ONLINE
    {
        public int uniqueId;
    }
}
