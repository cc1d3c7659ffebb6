/*
 * Serializable request pairing an int cmd with a body that gives a roomId and a 64-bit periode.
 */
using System;

namespace SuperDragonDeluxeProto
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
