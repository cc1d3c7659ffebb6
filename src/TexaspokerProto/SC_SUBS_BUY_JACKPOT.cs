/*
 * Serializable reply with a result flag and the jackpotVal it concerns.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_BUY_JACKPOT
    {
        public bool result;

        public int jackpotVal;
    }
}
