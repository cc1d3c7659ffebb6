/*
 * Serializable message carrying an int bet and a logicSeq.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class SC_SUBS_BROAD_CHANGE_BET
    {
        public int bet;

        public int logicSeq;
    }
}
