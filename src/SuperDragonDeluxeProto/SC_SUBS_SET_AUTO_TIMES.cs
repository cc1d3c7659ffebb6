/*
 * Serializable message carrying an autoTimes count along with logicSeq.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class SC_SUBS_SET_AUTO_TIMES
    {
        public int autoTimes;

        public int logicSeq;
    }
}
