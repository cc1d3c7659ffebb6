/// <summary>
/// A Big2 (game 14) message from the server, passed with GlobalEventNotify event 9.
/// </summary>
public class Big2Event
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public Big2Proto.SC_SUBS_SEND_HAND_CARD sendHandCard;

    public Big2Proto.SC_SUBS_NOTICE_BET noticeBet;

    public Big2Proto.SC_SUBS_SEND_BET sendBet;

    public Big2Proto.SC_SUBS_GAME_START gameStart;

    public Big2Proto.SC_SUBS_GAME_STATUS gameStatus;

    public Big2Proto.SC_SUBS_COMP_CARDS_RES compCards;

    public Big2Proto.SC_SUBS_WILL_STANDUP willStandup;

    public Big2Proto.SC_SUBS_WILL_LOBBY willLobby;

    public Big2Proto.SC_SUBS_CANCEL_AUTOPLAY cancelAutoPlay;
}

/// <summary>
/// The Big2 room list, passed with GlobalEventNotify event 34 to UIBig2RoomPage.
/// </summary>
public class Big2RoomListEvent
{
    public Big2Proto.SC_SUBS_QUERY_ROOMLIST roomList;
}

/// <summary>
/// The players of one Big2 room tier, passed with GlobalEventNotify event 33 to UIBig2RoomPage.
/// </summary>
public class Big2RoomDetailEvent
{
    public Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL roomDetail;
}
