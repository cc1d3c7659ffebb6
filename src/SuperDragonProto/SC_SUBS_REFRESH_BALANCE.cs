/*
 * Serializable balance update: nowCoin is a 32-bit int here, and allPacketJetton is 64-bit.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public int nowCoin;

        public long allPacketJetton;

        public int logicSeq;
    }
}
