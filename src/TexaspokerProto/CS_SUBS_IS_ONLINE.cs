/*
 * Serializable message carrying one 64-bit uniqueId.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CS_SUBS_IS_ONLINE
    {
        public long uniqueId;
    }
}
