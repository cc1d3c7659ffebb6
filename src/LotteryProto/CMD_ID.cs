using System;

namespace LotteryProto
{
    /// <summary>
    /// Top-level command ids the lottery pages send; the values equal ClientProto.CommandId.
    /// </summary>
    public enum CMD_ID
    {
        CMD_GAME_MESSAGE = 10,
    }
}
