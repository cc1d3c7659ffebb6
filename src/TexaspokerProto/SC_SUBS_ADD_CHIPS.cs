/*
 * Serializable chip-add result: iCharId, 64-bit addToJetton and allPacketJetton, and logicSeq.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_ADD_CHIPS
    {
        public int iCharId;

        public long addToJetton;

        public long allPacketJetton;

        public int logicSeq;
    }
}
