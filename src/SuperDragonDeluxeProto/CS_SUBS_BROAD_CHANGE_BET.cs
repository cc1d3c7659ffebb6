/*
 * Serializable message whose only field is the int bet.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class CS_SUBS_BROAD_CHANGE_BET
    {
        public int bet;
    }
}
