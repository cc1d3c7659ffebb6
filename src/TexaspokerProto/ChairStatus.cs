/*
 * Serializable seat state: charId, playerid and nickname, the bIsSet and isPlaying flags, 64-bit
 * jetton totals, betType, holeCards, and the jackpot buys for this turn and the last.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class ChairStatus
    {
        public int charId;

        public string playerid;

        public string playerNickName;

        public bool bIsSet;

        public long iTurnJetton;

        public long totalJetton;

        public long allPacketJetton;

        public int betType;

        public bool isPlaying;

        public int[] holeCards;

        public int thisTurnBuyJackpot;

        public int lastTurnBuyJackpot;
    }
}
