/*
 * Serializable message listing haveHoldReel ints together with a logicSeq value.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class SC_SUBS_HOLD_REEL
    {
        public int[] haveHoldReel;

        public int logicSeq;
    }
}
