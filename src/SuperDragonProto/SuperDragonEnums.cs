using System;

namespace SuperDragonProto
{
    /// <summary>
    /// Sub-commands of game "19" (the subcmd of CMD_GAME_MESSAGE); the numbers are the root's
    /// Subcmd constants.
    /// </summary>
    public enum SuperDragonSubCmd
    {
        SUBS_GAME_START = 1,
        SUBS_LEAVE = 8,
        SUBS_BROAD_CHANGE_BET = 10,
        SUBS_SET_AUTO_TIMES = 15,
        SUBS_REFRESH_BALANCE = 18,
        SUBS_HOLD_REEL = 19,
    }

    /// <summary>
    /// Reel symbols of game "19", in the order the server numbers them.
    /// </summary>
    public enum enDragon
    {
        enDragon_EMPTY,
        enDragon_BLUE,
        enDragon_BLACK,
        enDragon_RED,
    }

    /// <summary>
    /// Win kinds of game "19" (SC_SUBS_GAME_START.winType).
    /// </summary>
    public enum enWinSuperDragonType
    {
        enWinSuperDragonType_NONE,
        enWinSuperDragonType_BLUE,
        enWinSuperDragonType_BLACK,
        enWinSuperDragonType_RED,
        enWinSuperDragonType_ANY,
    }
}
