/*
 * Serializable message carrying the int iBet and the bool bIsAuto.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class CS_SUBS_GAME_START
    {
        public int iBet;

        public bool bIsAuto;
    }
}
