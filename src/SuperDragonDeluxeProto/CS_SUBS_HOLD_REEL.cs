/*
 * Serializable message whose only field is the int reel.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class CS_SUBS_HOLD_REEL
    {
        public int reel;
    }
}
