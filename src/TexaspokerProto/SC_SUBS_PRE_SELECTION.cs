/*
 * Serializable reply with the same single int field, selectRes, as the request.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_PRE_SELECTION
    {
        public int selectRes;
    }
}
