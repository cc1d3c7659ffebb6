/*
 * Serializable message delivering the cardList ints together with logicSeq.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_SEND_HAND_CARD
    {
        public int[] cardList;

        public int logicSeq;
    }
}
