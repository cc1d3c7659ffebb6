/*
 * Serializable message holding an autoTimes count and a logicSeq.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class SC_SUBS_SET_AUTO_TIMES
    {
        public int autoTimes;

        public int logicSeq;
    }
}
