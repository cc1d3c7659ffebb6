/*
 * Serializable message with the single int field bet.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class CS_SUBS_BROAD_CHANGE_BET
    {
        public int bet;
    }
}
