/*
 * Serializable reply with an int cmd and a body carrying roomId, the 64-bit periode and a
 * GameRecord in recode.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public int roomId;

        public long periode;

        public GameRecord recode;
    }

    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public int cmd;

        public SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    }
}
