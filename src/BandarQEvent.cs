/// <summary>
/// A Bandar Q (game 9) message from the server, passed with GlobalEventNotify event 9 to UIGame9Root.
/// </summary>
public class BandarQEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int subCmd;

    public BandarQProto.SC_SUBS_ADD_CHIPS addChips;

    public BandarQProto.SC_SUBS_SEND_BET sendBet;

    public BandarQProto.SC_SUBS_GAME_START gameStart;

    public BandarQProto.SC_SUBS_SEND_HAND_CARD sendHandCard;

    public BandarQProto.SC_SUBS_GAME_DEALING gameDealing;

    public BandarQProto.SC_SUBS_COMP_CARDS_RES compCardsRes;

    public BandarQProto.SC_SUBS_SHOW_CARD showCard;

    public BandarQProto.SC_SUBS_GAME_STATUS gameStatus;

    public BandarQProto.SC_SUBS_GAME_STOP_BET stopBet;

    public BandarQProto.SC_SUBS_WILL_LOBBY willLobby;

    public BandarQProto.SC_SUBS_WILL_SAME_GAME willSameGame;

    public BandarQProto.SC_SUBS_WILL_STANDUP willStandup;
}
