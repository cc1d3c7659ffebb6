/// <summary>
/// A Bandar DaDu (game 8) message from the server, passed with GlobalEventNotify event 9 to UIGame8Root.
/// </summary>
public class DaduEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public DaduProto.SC_SUBS_ADD_CHIPS addChips;

    public DaduProto.SC_SUBS_SEND_BET sendBet;

    public DaduProto.SC_SUBS_GAME_START gameStart;

    public DaduProto.SC_SUBS_SEND_HAND_CARD sendHandCard;

    public DaduProto.SC_SUBS_GAME_DEALING gameDealing;

    public DaduProto.SC_SUBS_COMP_CARDS_RES compCardsRes;

    public DaduProto.SC_SUBS_GAME_STATUS gameStatus;

    public DaduProto.SC_SUBS_GAME_STOP_BET stopBet;

    public DaduProto.SC_SUBS_WILL_LOBBY willLobby;

    public DaduProto.SC_SUBS_WILL_SAME_GAME willSameGame;

    public DaduProto.SC_SUBS_WILL_STANDUP willStandup;
}
