/*
 * Serializable pot result: CmpPlayer entries, WinnerList ints, ShowKeyCard and winNoticeType.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class PotCmpRes
    {
        public CmpPlayer[] CmpPlayerList;

        public int[] WinnerList;

        public int[] ShowKeyCard;

        public int winNoticeType;
    }
}
