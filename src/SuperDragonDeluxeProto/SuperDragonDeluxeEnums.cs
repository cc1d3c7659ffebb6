using System;

namespace SuperDragonDeluxeProto
{
    /// <summary>
    /// Sub-commands of game "20" (the subcmd of CMD_GAME_MESSAGE).
    /// </summary>
    public enum SuperDragonDeluxeSubCmd
    {
        SUBS_GAME_START = 1,
        SUBS_LEAVE = 8,
        SUBS_BROAD_CHANGE_BET = 10,
        SUBS_SET_AUTO_TIMES = 15,
        SUBS_REFRESH_BALANCE = 18,
        SUBS_HOLD_REEL = 19,
    }

    /// <summary>
    /// Reel symbols of game "20", in the order the server numbers them.
    /// </summary>
    public enum enDragon
    {
        enDragon_EMPTY,
        enDragon_BLUE,
        enDragon_BLACK,
        enDragon_RED,
        enDragon_GOLD,
    }

    /// <summary>
    /// Win kinds of game "20" (SC_SUBS_GAME_START.winType).
    /// </summary>
    public enum enWinSuperDragonDeluxeType
    {
        enWinSuperDragonDeluxeType_NONE,
        enWinSuperDragonDeluxeType_BLUE,
        enWinSuperDragonDeluxeType_BLACK,
        enWinSuperDragonDeluxeType_RED,
        enWinSuperDragonDeluxeType_ANY,
        enWinSuperDragonDeluxeType_GOLD,
        enWinSuperDragonDeluxeType_GOLD1_ANY,
    }
}
