/*
 * Serializable leave notice: a result flag, levelPlayerId, 64-bit jetton, the reason string and
 * the bMustOut flag.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class SC_SUBS_LEAVE
    {
        public bool result;

        public string levelPlayerId;

        public long jetton;

        public string reason;

        public bool bMustOut;
    }
}
