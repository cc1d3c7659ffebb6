/// <summary>
/// A Domino (game 5) table message from the server, passed with GlobalEventNotify event 9 to the 2-D
/// table (UIGame5Root) and the point-game table (RootForPointGame).
/// </summary>
public class DominoEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int nc;

    /// <summary>Sub-command 1.</summary>
    public DominoProto.SC_SUBS_SEND_HAND_CARD nd;

    /// <summary>Sub-command 2.</summary>
    public DominoProto.SC_SUBS_SEND_PUBLIC_CARDS ne;

    /// <summary>Sub-command 3.</summary>
    public DominoProto.SC_SUBS_NOTICE_BET nf;

    /// <summary>Sub-command 4.</summary>
    public DominoProto.SC_SUBS_SEND_BET ng;

    /// <summary>Sub-command 5.</summary>
    public DominoProto.SC_SUBS_COMP_CARDS_RES nh;

    /// <summary>Sub-command 7.</summary>
    public DominoProto.SC_SUBS_GAME_START ni;

    /// <summary>Sub-command 8.</summary>
    public DominoProto.SC_SUBS_GAME_STATUS nj;

    /// <summary>Sub-command 9.</summary>
    public DominoProto.SC_SUBS_PRE_SELECTION nk;

    /// <summary>Sub-command 10.</summary>
    public DominoProto.SC_SUBS_UPDATE_PRESELECTION nl;

    /// <summary>Sub-command 12.</summary>
    public DominoProto.SC_SUBS_UPDATE_POTLIST nm;

    /// <summary>Sub-command 14.</summary>
    public DominoProto.SC_SUBS_ADD_CHIPS nn;

    /// <summary>Sub-command 16.</summary>
    public DominoProto.SC_SUBS_SHOW_LAST_CARD no;
}
