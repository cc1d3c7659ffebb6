/// <summary>
/// A Birds Party (game 21) message from the server, passed with GlobalEventNotify event 9 to UIGame21Root.
/// </summary>
public class BirdsPartyEvent
{
    /// <summary>
    /// The sub-command of the game message (BirdsPartySubCmd); it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public BirdsPartyProto.SC_SUBS_GAME_START gameStart;

    public BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START smallGameStart;

    public BirdsPartyProto.SC_SUBS_LEAVE leave;

    public BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET changeBet;

    public BirdsPartyProto.SC_SUBS_SET_AUTO_TIMES setAutoTimes;

    public BirdsPartyProto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public BirdsPartyProto.SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL historyDetail;
}

/// <summary>
/// The Birds Party room list (game 21), passed with GlobalEventNotify event 40 to UIRoomBirdsPartyPage.
/// </summary>
public class BirdsRoomListEvent
{
    public BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
