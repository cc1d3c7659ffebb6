/// <summary>
/// A seven-card poker (game 6) message from the server, passed with GlobalEventNotify event 9 to UIGame6Root.
/// </summary>
public class Poker7Event
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public Poker7Proto.SC_SUBS_CALL_IN callIn;

    public Poker7Proto.SC_SUBS_SET_FULL setFull;

    public Poker7Proto.SC_SUBS_SEND_BET sendBet;

    public Poker7Proto.SC_SUBS_SEND_HAND_CARD sendHandCard;

    public Poker7Proto.SC_SUBS_COMP_CARDS_RES compCardsRes;

    /// <summary>
    /// The compare result sent with sub-command 8, kept apart from the one of sub-command 7.
    /// </summary>
    public Poker7Proto.SC_SUBS_COMP_CARDS_RES compCards8;

    /// <summary>
    /// The compare message of sub-command 10; only its sequence number is checked.
    /// </summary>
    public Poker7Proto.SC_SUBS_COMP_CARDS_RES compCards;

    public Poker7Proto.SC_SUBS_GAME_START gameStart;

    public Poker7Proto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public Poker7Proto.SC_SUBS_ROOM_BACKLOBBY roomBackLobby;
}

/// <summary>
/// The seven-card poker room list, passed with GlobalEventNotify event 24 to UIRoomSevenPage.
/// </summary>
public class Poker7RoomListEvent
{
    public Poker7Proto.SC_SUBS_QUERY_ROOMLIST roomList;
}
