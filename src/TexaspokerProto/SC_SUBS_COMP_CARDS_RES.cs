/*
 * Serializable comparison result: PotCmpRes entries in GameResult, CmpPlayer entries, JackpotRes
 * wins and logicSeq.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_COMP_CARDS_RES
    {
        public PotCmpRes[] GameResult;

        public CmpPlayer[] AllPlayerCmpRes;

        public JackpotRes[] AllJackpotWinRes;

        public int logicSeq;
    }
}
