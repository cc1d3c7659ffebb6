using System;

namespace CashCoveProto
{
    /// <summary>
    /// Sub-commands of game "18" (the subcmd of CMD_GAME_MESSAGE); the numbers are the ones
    /// LobbyManager registers its game 18 handlers under.
    /// </summary>
    public enum CashCoveSubCmd
    {
        SUBS_GAME_START = 1,
        SUBS_GAME_SMALLGAME_START = 2,
        SUBS_LEAVE = 8,
        SUBS_BROAD_CHANGE_BET = 10,
        SUBS_BROAD_CHANGE_LINE = 11,
        SUBS_SET_AUTO_TIMES = 15,
        SUBS_REFRESH_BALANCE = 17,
        SUBS_STOP_SCROLL = 18,
    }
}
