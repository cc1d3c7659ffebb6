/*
 * Serializable update holding the pot amounts as a 64-bit potList, plus logicSeq.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_UPDATE_POTLIST
    {
        public long[] potList;

        public int logicSeq;
    }
}
