/// <summary>
/// A Super Dragon Deluxe (game 20) message from the server, passed with GlobalEventNotify event 9 to UIGame20Root.
/// </summary>
public class SuperDragonDeluxeEvent
{
    /// <summary>
    /// The sub-command of the game message (SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd); it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public SuperDragonDeluxeProto.SC_SUBS_GAME_START gameStart;

    public SuperDragonDeluxeProto.SC_SUBS_LEAVE leave;

    public SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET changeBet;

    public SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES setAutoTimes;

    public SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public SuperDragonDeluxeProto.SC_SUBS_HOLD_REEL holdReel;

    public SuperDragonDeluxeProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL historyDetail;
}

/// <summary>
/// The Super Dragon Deluxe room list (game 20), passed with GlobalEventNotify event 40 to UIRoomSDDeluxePage.
/// </summary>
public class RoomListEventArgs
{
    public SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
