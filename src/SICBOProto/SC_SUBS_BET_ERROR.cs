/*
 * Serializable message carrying a bet error text together with logicSeq.
 */
using System;

namespace SICBOProto
{
    [Serializable]
    public class SC_SUBS_BET_ERROR
    {
        public string errorMsg;

        public int logicSeq;
    }
}
