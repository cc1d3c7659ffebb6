using System;

namespace Big2Proto
{
    /// <summary>
    /// What a player does on his turn; sent as betType in CS_SUBS_SEND_BET.
    /// </summary>
    public enum enTPBetState
    {
        enTPBetState_WAIT = 0,
        enTPBetState_PLAY = 1,
        enTPBetState_PASS = 2,
    }

    /// <summary>
    /// Type of the cards played. CT_INVALID goes with a pass or a stand-up, which play no cards.
    /// </summary>
    public enum enCTCardType
    {
        CT_INVALID = 0,
        CT_SINGLE = 1,
    }

    /// <summary>
    /// Serializable so the messages can be filled from or written to the wire format; field names
    /// must match the server's keys exactly.
    /// </summary>
    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public enTPBetState betType;
        public enCTCardType playCardType;
        public int[] cardList;
    }

    [Serializable]
    public class ChairStatus
    {
        public int charId;
        public string playerid;
        public bool isPlaying;
        public long totalJetton;
        public int[] holeCards;
        public int cardCount;
        /// <summary>
        /// The cards this player put down last; empty when he has not played in this round.
        /// </summary>
        public int[] playCardList;
        public ClientProto.EPLAYER_ACTION playerAction;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public ChairStatus[] chairStatusList;
    }

    [Serializable]
    public class FixRoomBig2Info
    {
        public int smallStake;
        public SC_SUBS_GAME_STATUS gameStatus;
    }

    [Serializable]
    public class CmpPlayer
    {
        public int CharId;
        public string playerid;
        public string nickName;
        public long winJetton;
        /// <summary>
        /// The chips at the table after the round.
        /// </summary>
        public long totalJetton;
        /// <summary>
        /// The cards still in hand when the round ended; empty for the winner.
        /// </summary>
        public int[] leftCards;
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public int logicSeq;
    }

    /// <summary>
    /// Whose turn it is (charId) and what the chair has to beat: the last play's cards, type and,
    /// on the round's first turn, the card it must hold (mustCard, negative for none); with nothing
    /// to beat leftType is CT_INVALID and the chair leads. Times are in milliseconds.
    /// </summary>
    [Serializable]
    public class SC_SUBS_NOTICE_BET
    {
        public int logicSeq;
        public int charId;
        public bool canPass;
        public int[] leftCards;
        public enCTCardType leftType;
        public int mustCard;
        public int totalTime;
        public int restTime;
    }

    /// <summary>
    /// A chair's play or pass, as the client sent it (betType, playCardType, cardList), with the
    /// cards it has left.
    /// </summary>
    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int logicSeq;
        public int charId;
        public enTPBetState betType;
        public enCTCardType playCardType;
        public int[] cardList;
        public int leftCardNum;
    }

    /// <summary>
    /// The deal: each chair in the round with its card count; holeCards only in the receiver's own.
    /// </summary>
    [Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int logicSeq;
        public ChairStatus[] chairStatusList;
    }

    /// <summary>
    /// The round's end: each player's result; banker is the chair that led the round.
    /// </summary>
    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        public int logicSeq;
        public CmpPlayer[] cmpPlayerList;
        public int banker;
    }

    [Serializable]
    public class SC_SUBS_CANCEL_AUTOPLAY
    {
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_WILL_LOBBY
    {
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_WILL_STANDUP
    {
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_IS_ONLINE
    {
        public int uniqueId;
    }

    [Serializable]
    public class RoomUnit
    {
        public int roomId;
        public int blind;
        public int playerCount;
        public bool fast;
        /// <summary>
        /// One entry per seat, in the same order as playerName.
        /// </summary>
        public int[] playerIcon;
        public string[] playerName;
    }

    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public int roomType;
        public RoomUnit[] roomList;
        public string willShowMessage;
    }

    [Serializable]
    public class SC_SUBS_QUERY_ROOM_DETAIL
    {
        public RoomUnit[] roomList;
    }

    /// <summary>
    /// One seat of a recorded hand in the room history.
    /// </summary>
    [Serializable]
    public class hisMemberInfo
    {
        public int iChairId;
        public string name;
        public int icon;
        public long winJetton;
        public long totalJetton;
        public int cardCount;
    }

    /// <summary>
    /// One recorded hand, as the JSON text of each entry in the history list. chair is the
    /// viewer's seat in that hand (negative when he only watched); handLeftCard are his cards left.
    /// time is in seconds since 1970.
    /// </summary>
    [Serializable]
    public class GameHistory
    {
        public int roomId;
        public int uniqueId;
        public long blind;
        public int chair;
        public int[] handLeftCard;
        public hisMemberInfo[] memList;
        public long time;
    }
}
