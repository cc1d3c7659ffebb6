/*
 * Serializable comparison result for one player: ids, nickname, the directOver flag, 64-bit win,
 * fee and jetton totals, cardType, cardList and holeCards.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CmpPlayer
    {
        public int CharId;

        public string playerid;

        public string nickName;

        public bool directOver;

        public long winJetton;

        public long feeJetton;

        public int cardType;

        public int[] cardList;

        public int[] holeCards;

        public long totalJetton;

        public long allPacketJetton;
    }
}
