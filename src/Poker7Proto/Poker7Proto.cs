using System;

namespace Poker7Proto
{
    /// <summary>
    /// Serializable so the messages can be filled from the wire format; field names must match the
    /// server's keys exactly.
    /// </summary>
    [Serializable]
    public class ChairStatus
    {
        public string playerid;
        public string playerNickName;
        public long totalJetton;
        public long allPacketJetton;
        public int[] holeCards;
        public int[] betLists;
        public int fullSet;
        public long winJetton;
        public long murniWin;
        public long shadowWin;
        public long jpWin;
        public long fullWin;
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public ChairStatus nowPlayer;
        public SevenPokerGameState gameStatus;
        public int gameUniqueId;
        public int[] murniWinGet;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_CALL_IN
    {
        public long nowCoin;
        public long allPacketJetton;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int betType;
        public int[] betLists;
        public long totalJetton;
        public long allPacketJetton;
        /// <summary>
        /// The game state after this bet, as the integer value of SevenPokerGameState.
        /// </summary>
        public int mGameState;
        public int[] murniWinGet;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int[] cardList;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_SET_FULL
    {
        public int card;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        /// <summary>
        /// Only the win fields and totalJetton are filled here.
        /// </summary>
        public ChairStatus nowPlayer;
        public int cardType;
        public int jPCardType;
        public int[] cardList;
        public int[] ShowKeyCard;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public SevenPokerGameState gameStatus;
        public int gameUniqueId;
        public int logicSeq;
        public ChairStatus nowPlayer;
        public int[] bBet;
        public int[] mWinGet;
        public int fullSet;
        public SC_SUBS_COMP_CARDS_RES gameResult;
    }

    [Serializable]
    public class PveRoomPoker7Info
    {
        public int blind;
        public int coinToCash;
        public int callInCoin;
        public SC_SUBS_GAME_STATUS gameStatus;
    }

    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public int logicSeq;
        public long allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        /// <summary>
        /// true for a normal leave, when levelPlayerId and jetton are valid; false when the player
        /// was put out, and reason says why.
        /// </summary>
        public bool result;
        public string levelPlayerId;
        public long jetton;
        public string reason;
    }

    [Serializable]
    public class oneRoom
    {
        public int roomId;
        public string nowName;
        public long royal;
        public long k5;
        public long str;
        public long k4;
        public int[] hisToday;
        public int[] hisYesterday;
    }

    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public int roomType;
        public int[] roomTypeList;
        public oneRoom[] roomList;
        public string willShowMessage;
    }

    [Serializable]
    public class GameHistory
    {
        public int roomId;
        public int uniqueId;
        public string tipe;
        public string name;
        public long bet;
        public long score;
        public int[] cardList;
        public int[] ShowKeyCard;
        public int time;
    }

    /// <summary>
    /// Sub 1 (call in) and sub 2 (call out): moves callCoinCount chips between the wallet and the
    /// table; nowCoin is the table balance before the move.
    /// </summary>
    [Serializable]
    public class CS_SUBS_CALL_IN
    {
        public long nowCoin;
        public int callCoinCount;
    }

    /// <summary>
    /// Sub 4 (bet) with the chosen betType; sent empty as sub 8 (save).
    /// </summary>
    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public int betType;
    }

    /// <summary>
    /// Sub 3 (set the poker type) with the chosen card; sent empty as sub 14 (stop win).
    /// </summary>
    [Serializable]
    public class CS_SUBS_SET_FULL
    {
        public int card;
    }
}
