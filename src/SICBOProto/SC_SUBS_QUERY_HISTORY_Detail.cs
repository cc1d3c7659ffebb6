/*
 * Serializable detail of one periode: type string, ball values and HistoryBet entries.
 */
using System;

namespace SICBOProto
{
    [Serializable]
    public class SC_SUBS_QUERY_HISTORY_Detail
    {
        public int periode;

        public string type;

        public int[] ball;

        public HistoryBet[] betLists;
    }
}
