/// <summary>
/// A SICBO (game 13) message from the server, passed with GlobalEventNotify event 9 to UIGame13Root.
/// </summary>
public class SicboEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public SICBOProto.SC_SUBS_SEND_BET sendBet;

    public SICBOProto.SC_SUBS_SEND_BET_2X sendBet2X;

    public SICBOProto.SC_SUBS_SEND_BET_UNDO betUndo;

    public SICBOProto.SC_SUBS_SEND_BET_CLEAR betClear;

    public SICBOProto.SC_SUBS_SEND_SAME_GAME sameGame;

    public SICBOProto.SC_SUBS_SEND_BET_CONFIRM betConfirm;

    public SICBOProto.SC_SUBS_GAME_START gameStart;

    public SICBOProto.SC_SUBS_GAME_STOP_BET stopBet;

    public SICBOProto.SC_SUBS_GAME_DEALING gameDealing;

    public SICBOProto.SC_SUBS_GAME_RESULET gameResult;

    public SICBOProto.SC_SUBS_ROOM_BACKLOBBY backLobby;

    public SICBOProto.SC_SUBS_QUERY_HISTORY queryHistory;

    public SICBOProto.SC_SUBS_QUERY_BALL_HISTORY ballHistory;

    public RouletteProto.SC_SUBS_QUERY_ROW_HISTORY rowHistory;

    public RouletteProto.SC_SUBS_QUERY_HISTORY_Detail historyDetail;

    public SICBOProto.SC_SUBS_BET_ERROR betError;
}

/// <summary>
/// The SICBO room list, passed with GlobalEventNotify event 32 to UIRoomSICBOPage.
/// </summary>
public class SicboRoomListEvent
{
    public SICBOProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
