/*
 * Serializable bet result: iCharId, betType, 64-bit betCount, totalJetton and allPacketJetton,
 * plus logicSeq.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int iCharId;

        public int betType;

        public long betCount;

        public long totalJetton;

        public long allPacketJetton;

        public int logicSeq;
    }
}
