using System;

namespace Dragons5Proto
{
    /// <summary>
    /// Sub-commands of game "17" (the subcmd of CMD_GAME_MESSAGE); the numbers are the ones
    /// LobbyManager registers its game 17 handlers under.
    /// </summary>
    public enum SubCmd
    {
        SUBS_GAME_START = 1,
        SUBS_GAME_SMALLGAME_START = 2,
        SUBS_UPDATE_JACKPOT_POOL = 3,
        SUBS_GAME_START_JACKPOT = 4,
        SUBS_GAME_JACKPOT_TURNOVER_DRAGON = 5,
        SUBS_GAME_SMALLGAME_SELECT_DRAGON = 6,
        SUBS_LEAVE = 8,
        SUBS_BROAD_CHANGE_BET = 10,
        SUBS_BROAD_CHANGE_LINE = 11,
        SUBS_GAMBLE_SELECT_START = 12,
        SUBS_GAMBLE_SELECT = 13,
        SUBS_GAMBLE_SELECT_CLOSE_WINDOW = 14,
        SUBS_SET_AUTO_TIMES = 15,
        SUBS_REFRESH_BALANCE = 18,
        SUBS_GAMBLE_SELECT_START_OVER = 19,
    }
}
