/*
 * Serializable update with two ints, canSelect and selectRes.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_UPDATE_PRESELECTION
    {
        public int canSelect;

        public int selectRes;
    }
}
