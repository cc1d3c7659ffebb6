/*
 * Serializable message whose only field is the int selectRes.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CS_SUBS_PRE_SELECTION
    {
        public int selectRes;
    }
}
