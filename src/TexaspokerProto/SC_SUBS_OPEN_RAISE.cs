/*
 * Serializable reply holding a result flag and logicSeq, with no other data.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_OPEN_RAISE
    {
        public bool result;

        public int logicSeq;
    }
}
