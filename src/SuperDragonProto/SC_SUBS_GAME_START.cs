/*
 * Serializable game-start reply: SymbolList rows in iLineBolck, winPayLineInfo, 64-bit win score,
 * periode and jetton, plus the iBet, autoTimes, logicSeq, timestamp and winType ints.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public SymbolList[] iLineBolck;

        public int[] winPayLineInfo;

        public long iTotalWinScore;

        public int autoTimes;

        public int iBet;

        public long periode;

        public long curJetton;

        public int logicSeq;

        public int timestamp;

        public int winType;
    }
}
