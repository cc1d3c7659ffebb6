/*
 * Serializable request: an int cmd plus a body that holds roomId and the 64-bit periode.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public int roomId;

        public long periode;
    }

    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public int cmd;

        public CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    }
}
