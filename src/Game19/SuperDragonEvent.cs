/// <summary>
/// A Super Dragon (game 19) message from the server, passed with GlobalEventNotify event 9 to UIGame19Root.
/// </summary>
public class SuperDragonEvent
{
    /// <summary>
    /// The sub-command of the game message (SuperDragonProto.SuperDragonSubCmd); it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public SuperDragonProto.SC_SUBS_GAME_START gameStart;

    public SuperDragonProto.SC_SUBS_LEAVE leave;

    public SuperDragonProto.SC_SUBS_BROAD_CHANGE_BET changeBet;

    public SuperDragonProto.SC_SUBS_SET_AUTO_TIMES setAutoTimes;

    public SuperDragonProto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public SuperDragonProto.SC_SUBS_HOLD_REEL holdReel;

    public SuperDragonProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL historyDetail;
}

/// <summary>
/// The Super Dragon room list (game 19), passed with GlobalEventNotify event 40 to UIRoomSuperDragonPage.
/// </summary>
public class SuperDragonRoomListEvent
{
    public SuperDragonProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
