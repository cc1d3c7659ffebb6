using System;

namespace BirdsPartyProto
{
    /// <summary>
    /// Sub-commands of game "21" (the subcmd of CMD_GAME_MESSAGE); the numbers are the ones
    /// LobbyManager registers its game 21 handlers under (17 is the history query of the slot games,
    /// 16 their GM message; no handler is registered for IS_ONLINE).
    /// </summary>
    public enum BirdsPartySubCmd
    {
        SUBS_GAME_START = 1,
        SUBS_GAME_SMALLGAME_START = 2,
        SUBS_LEAVE = 8,
        SUBS_IS_ONLINE = 9,
        SUBS_BROAD_CHANGE_BET = 10,
        SUBS_SET_AUTO_TIMES = 15,
        SUBS_GM_MESSAGE = 16,
        SUBS_QUERY_ROOM_HISTROY_DETAIL = 17,
        SUBS_REFRESH_BALANCE = 18,
        SUBS_STOP_SHOWRESULT = 19,
    }
}
