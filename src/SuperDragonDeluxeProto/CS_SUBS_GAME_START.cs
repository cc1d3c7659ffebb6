/*
 * Serializable message pairing an int iBet with the bIsAuto flag.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class CS_SUBS_GAME_START
    {
        public int iBet;

        public bool bIsAuto;
    }
}
