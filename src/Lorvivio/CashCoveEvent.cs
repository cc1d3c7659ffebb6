/// <summary>
/// A CashCove (game 18) message from the server, passed with GlobalEventNotify event 9 to UIGame18Root.
/// </summary>
public class CashCoveEvent
{
    /// <summary>
    /// The sub-command of the game message (CashCoveSubCmd); it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public CashCoveProto.SC_SUBS_GAME_START gameStart;

    public CashCoveProto.SC_SUBS_GAME_SMALLGAME_START smallGameStart;

    public CashCoveProto.SC_SUBS_LEAVE leave;

    public CashCoveProto.SC_SUBS_BROAD_CHANGE_BET changeBet;

    public CashCoveProto.SC_SUBS_SET_AUTO_TIMES setAutoTimes;

    public CashCoveProto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public CashCoveProto.SC_SUBS_QUERY_ROOM_HISTROY_DETAIL historyDetail;
}

/// <summary>
/// The CashCove room list (game 18), passed with GlobalEventNotify to UIRoomCashCovePage.
/// </summary>
public class CashCoveRoomListEvent
{
    public CashCoveProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
