/*
 * Serializable balance update: 64-bit nowCoin and allPacketJetton, plus logicSeq.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public long nowCoin;

        public long allPacketJetton;

        public int logicSeq;
    }
}
