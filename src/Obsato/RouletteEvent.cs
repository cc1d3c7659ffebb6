/// <summary>
/// A Roulette (game 7) message from the server, passed with GlobalEventNotify event 9 to UIGame7Root.
/// </summary>
public class RouletteEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public RouletteProto.SC_SUBS_SEND_BET sendBet;

    public RouletteProto.SC_SUBS_SEND_BET_2X sendBet2X;

    public RouletteProto.SC_SUBS_SEND_BET_UNDO betUndo;

    public RouletteProto.SC_SUBS_SEND_BET_CLEAR betClear;

    public RouletteProto.SC_SUBS_SEND_SAME_GAME sameGame;

    public RouletteProto.SC_SUBS_SEND_BET_CONFIRM betConfirm;

    public RouletteProto.SC_SUBS_GAME_START gameStart;

    public RouletteProto.SC_SUBS_GAME_STOP_BET stopBet;

    public RouletteProto.SC_SUBS_GAME_DEALING dealing;

    public RouletteProto.SC_SUBS_GAME_RESULET gameResult;

    public RouletteProto.SC_SUBS_ROOM_BACKLOBBY backLobby;

    public RouletteProto.SC_SUBS_QUERY_HISTORY queryHistory;

    public RouletteProto.SC_SUBS_QUERY_ROW_HISTORY rowHistory;

    public RouletteProto.SC_SUBS_QUERY_HISTORY_Detail historyDetail;

    public RouletteProto.SC_SUBS_BET_ERROR betError;
}

/// <summary>
/// The Roulette room list, passed with GlobalEventNotify event 29 to UIRoomCasinoRoulettePage.
/// </summary>
public class RoomListEvent
{
    public RouletteProto.SC_SUBS_QUERY_ROOMLIST roomList;
}

