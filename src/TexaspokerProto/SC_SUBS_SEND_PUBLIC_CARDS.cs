/*
 * Serializable message carrying the publicCardList ints and a logicSeq value.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_SEND_PUBLIC_CARDS
    {
        public int[] publicCardList;

        public int logicSeq;
    }
}
