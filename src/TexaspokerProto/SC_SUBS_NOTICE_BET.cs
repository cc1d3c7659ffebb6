/*
 * Serializable turn prompt for iCharId. It gives remaindSec, flags for the check, bet, full-pot
 * and half-pot options, and 64-bit amounts for the call, all-in, pot sizes, the least raise, the
 * turn and the player's own jetton.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_NOTICE_BET
    {
        public int iCharId;

        public int remaindSec;

        public bool bShowCheck;

        public bool bShowBet;

        public long callValue;

        public long iAllInVal;

        public bool bCanFullPot;

        public bool bCanHalfPot;

        public long iFullPot;

        public long iHalfPot;

        public long iCurTurnMaxJetton;

        public long iRaiseLeast;

        public long iTurnJetton;

        public long iAllInMost;

        public long iMyJetton;

        public int logicSeq;
    }
}
