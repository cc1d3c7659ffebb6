/*
 * Serializable message whose only field is the int autoTimes.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class CS_SUBS_SET_AUTO_TIMES
    {
        public int autoTimes;
    }
}
