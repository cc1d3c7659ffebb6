using System;

namespace OGLOKProto
{
    /// <summary>
    /// Serializable so the messages can be filled from or written to the wire format; field names
    /// must match the server's keys exactly. Most of these reach the table through event 9 and
    /// are read there, so a class lists only the fields its readers use.
    /// </summary>
    [Serializable]
    public class oneRoom
    {
        public int roomId;
        public int roomType;
        public long blindMin;
        public long blindMax;
        public int playerCount;
        public int[] balls;
    }

    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public oneRoom[] roomList;
        public string willShowMessage;
    }

    [Serializable]
    public class CS_SUBS_QUERY_HISTORY_Detail
    {
        public int historyUniqueId;
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
    }

    [Serializable]
    public class SC_SUBS_GAME_STOP_BET
    {
    }

    [Serializable]
    public class SC_SUBS_GAME_DEALING
    {
    }

    [Serializable]
    public class SC_SUBS_GAME_RESULET
    {
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_2X
    {
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_UNDO
    {
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CLEAR
    {
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CONFIRM
    {
    }

    [Serializable]
    public class SC_SUBS_SEND_SAME_GAME
    {
    }

    [Serializable]
    public class SC_SUBS_BET_ERROR
    {
    }

    [Serializable]
    public class SC_SUBS_QUERY_BALL_LIST
    {
    }

    [Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
    }
}
