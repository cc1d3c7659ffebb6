/// <summary>
/// A Five Joker (game 30) message from the server, passed with GlobalEventNotify event 9 to UIGame30Root
/// (and, for the jackpot and the room game log, to UIRoomFivePage and UIGame30RecordPage).
/// </summary>
public class JokerPokerEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public JokerPokerProto.SC_SUBS_GAME_START gameStart;

    public JokerPokerProto.SC_SUBS_HOLD_CARD holdCard;

    public JokerPokerProto.SC_SUBS_LEAVE leave;

    public JokerPokerProto.SC_SUBS_GAMBLE_SELECT_START gambleSelectStart;

    public JokerPokerProto.SC_SUBS_GAMBLE_SELECT gambleSelect;

    public JokerPokerProto.SC_SUBS_GM_MESSAGE gmMessage;

    public JokerPokerProto.SC_SUBS_REFRESH_BALANCE refreshBalance;

    public JokerPokerProto.SC_SUBS_QUERY_JACKPOT jackpot;

    public JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG roomGameLog;
}

/// <summary>
/// The Five Joker room list (game 30), passed with GlobalEventNotify event 42 to UIRoomFivePage.
/// </summary>
public class JokerRoomListEvent
{
    public JokerPokerProto.SC_SUBS_QUERY_ROOMLIST roomList;
}
