/// <summary>
/// A Bandar ADU Q (game 10) message from the server, passed with GlobalEventNotify event 9 to UIGame10Root.
/// </summary>
public class AduQEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public DrariTia.SC_SUBS_ADD_CHIPS addChips;

    public DrariTia.SC_SUBS_SEND_BET sendBet;

    public DrariTia.SC_SUBS_GAME_START gameStart;

    public DrariTia.SC_SUBS_SEND_HAND_CARD sendHandCard;

    public DrariTia.SC_SUBS_GAME_DEALING gameDealing;

    public DrariTia.SC_SUBS_COMP_CARDS_RES compCardsRes;

    public DrariTia.SC_SUBS_SHOW_CARD showCard;

    public DrariTia.SC_SUBS_GAME_STATUS gameStatus;

    public DrariTia.SC_SUBS_GAME_STOP_BET stopBet;

    public DrariTia.SC_SUBS_WILL_LOBBY willLobby;

    public DrariTia.SC_SUBS_WILL_SAME_GAME willSameGame;

    public DrariTia.SC_SUBS_WILL_STANDUP willStandup;
}
