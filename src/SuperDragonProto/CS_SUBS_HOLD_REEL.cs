/*
 * Serializable message with the single int field reel.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class CS_SUBS_HOLD_REEL
    {
        public int reel;
    }
}
