/// <summary>
/// A Bandar Sakong (game 11) message from the server, passed with GlobalEventNotify event 9 to UIGame11Root.
/// </summary>
public class SakongEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public SAKONGProto.SC_SUBS_ADD_CHIPS addChips;

    public SAKONGProto.SC_SUBS_SEND_BET sendBet;

    public SAKONGProto.SC_SUBS_GAME_START gameStart;

    public SAKONGProto.SC_SUBS_SEND_HAND_CARD sendHandCard;

    public SAKONGProto.SC_SUBS_GAME_DEALING gameDealing;

    public SAKONGProto.SC_SUBS_COMP_CARDS_RES compCardsRes;

    public SAKONGProto.SC_SUBS_GAME_STATUS gameStatus;

    public SAKONGProto.SC_SUBS_GAME_STOP_BET stopBet;

    public SAKONGProto.SC_SUBS_WILL_LOBBY willLobby;

    public SAKONGProto.SC_SUBS_WILL_SAME_GAME willSameGame;

    public SAKONGProto.SC_SUBS_WILL_STANDUP willStandup;
}
