/// <summary>
/// A lottery (game 40) message from the server, passed with GlobalEventNotify event 9 to UIGame40Root
/// and UILotteryPage.
/// </summary>
public class LotteryEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public LotteryProto.SC_SUBS_SEND_BET sendBet;

    public LotteryProto.SC_SUBS_QUERY_COUNTRYLIST countryList;

    public LotteryProto.SC_SUBS_ROOM_BACKLOBBY roomBackLobby;

    public LotteryProto.SC_SUBS_REFRESH_BALANCE refreshBalance;
}
