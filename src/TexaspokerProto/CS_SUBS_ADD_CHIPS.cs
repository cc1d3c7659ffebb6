/*
 * Serializable message whose only field is the 64-bit addToJetton amount.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class CS_SUBS_ADD_CHIPS
    {
        public long addToJetton;
    }
}
