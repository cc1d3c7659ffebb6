using System;

namespace JokerPokerProto
{
    /// <summary>
    /// Stage of the table in TableInfo.gameStatus, used to restore the screen after entering or
    /// reconnecting.
    /// </summary>
    public enum gameStatus
    {
        enGameState_Init = 0,       //还没发牌
        enGameState_In_DRAW = 1,    //保牌阶段
        enGameState_In_RESULT = 2,  //结算阶段
        enGameState_In_GAMBOL = 3,  //猜大小阶段
    }
}
