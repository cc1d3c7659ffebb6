/*
 * Serializable message holding the int jackpotVal as its only field.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CS_SUBS_BUY_JACKPOT
    {
        public int jackpotVal;
    }
}
