/*
 * Serializable reply with the same single 64-bit uniqueId field as the request.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_IS_ONLINE
    {
        public long uniqueId;
    }
}
