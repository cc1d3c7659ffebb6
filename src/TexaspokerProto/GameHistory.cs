/*
 * Serializable history of one hand. GameHistory holds room and table data, blinds, the ShowKeyCard
 * and public card lists, and one hisMemberInfo per member in memList.
 */
using System;

namespace TexaspokerProto
{
    /// <summary>
    /// Per-member entry: seat and play flags, name, iChairId, 64-bit win, fee and total jetton,
    /// icon, handCards and betState.
    /// </summary>
    [Serializable]
    public class hisMemberInfo
    {
        public bool bIsSet;

        public bool bIsPlay;

        public string name;

        public int iChairId;

        public long winJetton;

        public long feeJetton;

        public long totalJetton;

        public string icon;

        public int[] handCards;

        public int betState;
    }

    /// <summary>
    /// The blind amounts smallBlind and bigBlind are stored beside the separate smallBlindCount and
    /// bigBlindCount ints. Button, JackPot and time are plain ints.
    /// </summary>
    [Serializable]
    public class GameHistory
    {
        public int uniqueId;

        public int roomType;

        public int roomId;

        public int mxPlayer;

        public int time;

        public int selfChair;

        public int Button;

        public int JackPot;

        public int[] ShowKeyCard;

        public int[] publicCardList;

        public int smallBlind;

        public int bigBlind;

        public hisMemberInfo[] memList;

        public int smallBlindCount;

        public int bigBlindCount;
    }
}
