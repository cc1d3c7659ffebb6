/*
 * Serializable message with the single int field autoTimes.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class CS_SUBS_SET_AUTO_TIMES
    {
        public int autoTimes;
    }
}
