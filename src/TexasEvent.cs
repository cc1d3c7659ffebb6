/// <summary>
/// A Texas Hold'em (game 4) table message from the server, passed with GlobalEventNotify event 9 to the
/// Texas table.
/// </summary>
public class TexasEvent
{
    /// <summary>
    /// The sub-command of the game message; it tells which one of the messages below is set.
    /// </summary>
    public int nc;

    /// <summary>Sub-command 1.</summary>
    public TexaspokerProto.SC_SUBS_SEND_HAND_CARD nd;

    /// <summary>Sub-command 2.</summary>
    public TexaspokerProto.SC_SUBS_SEND_PUBLIC_CARDS ne;

    /// <summary>Sub-command 3.</summary>
    public TexaspokerProto.SC_SUBS_NOTICE_BET nf;

    /// <summary>Sub-command 4.</summary>
    public TexaspokerProto.SC_SUBS_SEND_BET ng;

    /// <summary>Sub-command 5.</summary>
    public TexaspokerProto.SC_SUBS_COMP_CARDS_RES nh;

    /// <summary>Sub-command 7.</summary>
    public TexaspokerProto.SC_SUBS_GAME_START ni;

    /// <summary>Sub-command 8.</summary>
    public TexaspokerProto.SC_SUBS_GAME_STATUS nj;

    /// <summary>Sub-command 9.</summary>
    public TexaspokerProto.SC_SUBS_PRE_SELECTION nk;

    /// <summary>Sub-command 10.</summary>
    public TexaspokerProto.SC_SUBS_UPDATE_PRESELECTION nl;

    /// <summary>Sub-command 12.</summary>
    public TexaspokerProto.SC_SUBS_UPDATE_POTLIST nm;

    /// <summary>Sub-command 14.</summary>
    public TexaspokerProto.SC_SUBS_ADD_CHIPS nn;
}
