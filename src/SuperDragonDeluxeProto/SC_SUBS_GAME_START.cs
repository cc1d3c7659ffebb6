/*
 * Serializable game-start reply: SymbolList rows in iLineBolck, winPayLineInfo, 64-bit
 * iTotalWinScore, periode and curJetton, plus int bet, auto, sequence and timing fields.
 */
using System;

namespace SuperDragonDeluxeProto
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
