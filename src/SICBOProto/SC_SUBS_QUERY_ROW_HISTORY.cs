/*
 * Serializable reply wrapping an array of GameHistory entries in the field his.
 */
using System;

namespace SICBOProto
{
    [Serializable]
    public class SC_SUBS_QUERY_ROW_HISTORY
    {
        public GameHistory[] his;
    }
}
