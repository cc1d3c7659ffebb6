/// <summary>
/// A Lormelix Gems (game 25) message from the server, passed with GlobalEventNotify to UIGame25Root
/// (event 9) and UIGame25RecordPage (the history detail).
/// </summary>
public class LormelixEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public LormelixProto.SC_SUBS_GAME_START gameStart;

    public LormelixProto.SC_SUBS_LEAVE leave;

    public LormelixProto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public LormelixProto.SC_SUBS_HOLD_REEL holdReel;

    public LormelixProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL historyDetail;
}

/// <summary>
/// The Lormelix Gems room list (game 25), passed with GlobalEventNotify event 41 to UIRoom25Page.
/// </summary>
public class LormelixRoomListEventArgs
{
    public LormelixProto.SC_SUBS_QUERY_ROOMLIST roomlist;
}
