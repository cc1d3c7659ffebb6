/*
 * Serializable leave notice: result flag, levelPlayerId, 64-bit jetton, a reason text and
 * bMustOut.
 */
using System;

namespace SuperDragonDeluxeProto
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
