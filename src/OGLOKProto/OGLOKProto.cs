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
        public int logicSeq;
        public string gameUniqueId;
        public int waitTime;
    }

    [Serializable]
    public class SC_SUBS_GAME_STOP_BET
    {
        public int logicSeq;
        public string gameUniqueId;
    }

    [Serializable]
    public class SC_SUBS_GAME_DEALING
    {
        public int logicSeq;
        public string gameUniqueId;
    }

    [Serializable]
    public class SC_SUBS_GAME_RESULET
    {
        public int logicSeq;
        public RouletteProto.CmpPlayer nowPlayer;
        public RouletteProto.winBetInfo[] winBet;
        /// <summary>
        /// The three balls drawn, by their config id.
        /// </summary>
        public int[] ball;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int logicSeq;
        public string playerid;
        public RouletteProto.oneBet bet;
        public long totalJetton;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_2X
    {
        public int logicSeq;
        public string playerid;
        public RouletteProto.oneBet[] newBetLists;
        public string errorMsg;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_UNDO
    {
        public int logicSeq;
        public string playerid;
        public RouletteProto.oneBet[] newBetLists;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CLEAR
    {
        public int logicSeq;
        public string playerid;
    }

    [Serializable]
    public class SC_SUBS_SEND_BET_CONFIRM
    {
        public int logicSeq;
        public string playerid;
        public RouletteProto.oneBet[] betConfirm;
    }

    [Serializable]
    public class SC_SUBS_SEND_SAME_GAME
    {
        public int logicSeq;
        public string playerid;
        public RouletteProto.oneBet[] newBetLists;
        public string errorMsg;
    }

    [Serializable]
    public class SC_SUBS_BET_ERROR
    {
        public int logicSeq;
        public string errorMsg;
    }

    /// <summary>
    /// One drawn round of the table: its three balls, by their config id.
    /// </summary>
    [Serializable]
    public class oneBallList
    {
        public int[] ball;
    }

    /// <summary>
    /// The table's history (sub 13): its last rounds, oldest first, and for each bet area (its
    /// symbol) the percentage of those rounds whose balls showed it.
    /// </summary>
    [Serializable]
    public class SC_SUBS_QUERY_BALL_LIST
    {
        public oneBallList[] ballList;
        public float[] winPercent;
    }

    /// <summary>
    /// The table info of the room enter reply (its fixRoomPrivate): the round as it stands, the
    /// chip values, and each bet area's limits and odds (indexed by the area).
    /// </summary>
    [Serializable]
    public class PveRoomOGLOKInfo
    {
        public RouletteProto.SC_SUBS_GAME_STATUS gameStatus;
        public int[] odds;
        public long blindMin;
        public long blindMax;
        public long[] blindShow;
        public long[] blindMinLists;
        public long[] blindMaxLists;
    }

    [Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        public bool result;
        public string levelPlayerId;
        public long jetton;
        public string reason;
    }
}
