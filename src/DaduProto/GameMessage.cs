/*
 * Declares serializable message payloads that carry no behavior; each class is only a set of
 * public fields. Larger messages nest smaller ones: SC_SUBS_GAME_STATUS holds ChairStatus entries
 * and the last SC_SUBS_COMP_CARDS_RES, which is built from CmpPlayer entries, and FixRoomTexasInfo
 * wraps a whole SC_SUBS_GAME_STATUS. Every SC_ class except SC_SUBS_IS_ONLINE carries a logicSeq
 * int. A field-based serializer reads and writes these names exactly as spelled, so renaming or
 * retyping a field changes the serialized form.
 */
using System;

namespace DaduProto
{
    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public ChairStatus[] playerIdList;
        public int gameUniqueId;
        public int button;
        public int waitTime;
        public HistoryEntry[] shortHistory;
        public int logicSeq;
    }
    #region DEALING

    [Serializable]
    public class betSure{
        /// <summary>
        /// This id field is spelled charId here, in ChairStatus and in SC_SUBS_SEND_HAND_CARD. It
        /// is iCharId in the SC_SUBS_WILL_* classes and in the SEND_BET and ADD_CHIPS classes, and
        /// CharId in CmpPlayer. Each spelling must match what the other side sends.
        /// </summary>
        public int charId;
        public long bet;
        public long totalJetton;
        public long allPacketJetton;
    }

    [Serializable]
    public class SC_SUBS_GAME_STOP_BET
    {
        public GameStatus gameStatus;
        /// <summary>
        /// gameUniqueId is a string here and in SC_SUBS_GAME_DEALING but an int in
        /// SC_SUBS_GAME_START and SC_SUBS_GAME_STATUS, so the value needs converting when moved
        /// between them.
        /// </summary>
        public string gameUniqueId;
        public betSure[] chairBetSure;
        public int waitTime;
        public int logicSeq;
    }

    [Serializable]
    public class SC_SUBS_GAME_DEALING
    {
        public GameStatus gameStatus;
        public string gameUniqueId;
        public int waitTime;
        public int logicSeq;
    }
    #endregion

    #region LOBBBY
    [Serializable]
    public class SC_SUBS_WILL_LOBBY
    {
        public int iCharId;
        public bool willLobby;
        public int logicSeq;
    }
    #endregion 

    #region STANDUP
    [Serializable]
    public class SC_SUBS_WILL_STANDUP
    {
        public int iCharId;
        public bool willStandUp;
        public int logicSeq;
    }
    #endregion 
    #region SAMEGAME
    [Serializable]
    public class SC_SUBS_WILL_SAME_GAME
    {
        public int iCharId;
        public bool willSameGame;
        public int logicSeq;
    }
    #endregion 

    #region CSSENDBET
    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        /// <summary>
        /// The request holds only betCount; SC_SUBS_SEND_BET repeats betCount and adds iCharId, two
        /// long totals and logicSeq.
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
    #endregion

    #region CSADDCHIPS
    [Serializable]
    public class CS_SUBS_ADD_CHIPS
    {
        /// <summary>
        /// SC_SUBS_ADD_CHIPS repeats addToJetton and adds iCharId, bet, allPacketJetton and
        /// logicSeq.
        /// </summary>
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
    #endregion

    [Serializable]
    public class CmpPlayer
    {
        public int CharId;
        public string playerid;
        public string nickName;
        public long bet;
        public long winJetton;
        public long feeJetton;
        public int cardType;
        public int[] holeCards;
        public long totalJetton;
        public long allPacketJetton;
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
        public CmpPlayer[] AllPlayerCmpRes;
        public int logicSeq;
    }
    #region CS_SUBS_GAME_STATUS
    [Serializable]
    public class ChairStatus
    {
        public int charId;
        public string playerid;
        public string playerNickName;
        public bool bIsSet;
        public long bet;
        public long jetton;
        public long allPacketJetton;
        public bool isPlaying;
        public int[] cardList;
        public bool willStandUp;
        public bool willLobby;
        public bool willSameGame;
        public bool isBandarSit;
    }

    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public int gameUniqueId;
        public int gameStatus;
        public int logicSeq;
        public int button;
        /// <summary>
        /// One message holds the whole table state: the ChairStatus entries, the short history and
        /// the previous comparison result in lastResult.
        /// </summary>
        public ChairStatus[] chairStatusList;
        public int curOpRemainSec;
        public int curOpAllSce;
        public HistoryEntry[] shortHistory;
        public string vedioAddress;
        public SC_SUBS_COMP_CARDS_RES lastResult;
    }
    #endregion

    [Serializable]
    public class FixRoomTexasInfo
    {
        public int minGold;
        public int maxGold;
        public int bandarBuyIn;
        /// <summary>
        /// Wraps a complete SC_SUBS_GAME_STATUS together with three int settings, so its nested
        /// layout must stay in step with that class.
        /// </summary>
        public SC_SUBS_GAME_STATUS gameStatus;
    }
    [Serializable]
    public class hisMemberInfo
    {
        public string name;
        public int iChairId;
        /// <summary>
        /// bet is an int here, while the other classes hold bet as a long, so a history entry
        /// covers a smaller range of values.
        /// </summary>
        public int bet;
        public long winJetton;
        public long feeJetton;
        public long totalJetton;
    }
    [Serializable]
    public class GameHistory 
    {
        public int uniqueId;
        public int roomType;
        public int roomId;
        public int mxPlayer;
        public int time;
        public int Button;
        public int[] dice;
        public hisMemberInfo[] memList;
        public bool isVoid;
    }

    #region getbossonline
    [Serializable]
    public class CS_SUBS_IS_ONLINE
    {
        /// <summary>
        /// The request and the SC_SUBS_IS_ONLINE class share the same single uniqueId field.
        /// </summary>
        public int uniqueId;
    }

    [Serializable]
    public class SC_SUBS_IS_ONLINE
    {
        public int uniqueId;
    }
    #endregion
}
