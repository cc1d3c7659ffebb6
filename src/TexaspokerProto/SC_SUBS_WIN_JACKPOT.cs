/*
 * Serializable message whose only field is the int val.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_WIN_JACKPOT
    {
        public int val;
    }
}
