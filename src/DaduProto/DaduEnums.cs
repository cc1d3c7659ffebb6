namespace DaduProto
{
    /// <summary>
    /// Sub-command ids of the DaDu game messages the client sends.
    /// </summary>
    public enum AllProtocol
    {
        CS_SUBS_ADD_CHIPS = 11,
    }

    /// <summary>
    /// Round state carried by the stop-bet and dealing messages; SC_SUBS_GAME_STATUS carries the
    /// same values as a plain int.
    /// </summary>
    public enum GameStatus
    {
        enGameState_bet = 1,
    }

    /// <summary>
    /// One entry of the short result history. 0 means no round, and the history sprites are
    /// indexed by value - 1.
    /// </summary>
    public enum HistoryEntry
    {
        enWinShort_notPlay = 1,
        enWinShort_bandarPlayerWin = 2,
        enWinShort_bandarWin = 3,
        enWinShort_PlayerWin = 4,
    }
}
