/// <summary>
/// An OGLOK (game 12) message from the server, passed with GlobalEventNotify event 9.
/// </summary>
public class OglokEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public OGLOKProto.SC_SUBS_SEND_BET sendBet;

    public OGLOKProto.SC_SUBS_SEND_BET_2X sendBet2X;

    public OGLOKProto.SC_SUBS_SEND_BET_UNDO betUndo;

    public OGLOKProto.SC_SUBS_SEND_BET_CLEAR betClear;

    public OGLOKProto.SC_SUBS_SEND_SAME_GAME sameGame;

    public OGLOKProto.SC_SUBS_SEND_BET_CONFIRM betConfirm;

    public OGLOKProto.SC_SUBS_GAME_START gameStart;

    public OGLOKProto.SC_SUBS_GAME_STOP_BET stopBet;

    public OGLOKProto.SC_SUBS_GAME_DEALING gameDealing;

    public OGLOKProto.SC_SUBS_GAME_RESULET gameResult;

    public OGLOKProto.SC_SUBS_ROOM_BACKLOBBY backLobby;

    public OGLOKProto.SC_SUBS_QUERY_BALL_LIST ballList;

    public OGLOKProto.SC_SUBS_BET_ERROR betError;

    public RouletteProto.SC_SUBS_QUERY_ROW_HISTORY rowHistory;

    public RouletteProto.SC_SUBS_QUERY_HISTORY_Detail historyDetail;
}

/// <summary>
/// The OGLOK room list, passed with GlobalEventNotify event 31 to UIRoomOGLKPage.
/// </summary>
public class OglokRoomListEvent
{
    public OGLOKProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
