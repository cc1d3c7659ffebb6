/*
 * Serializable bet message: an int betType and a 64-bit betCount.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public int betType;

        public long betCount;
    }
}
