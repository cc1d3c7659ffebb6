namespace Poker7Proto
{
    /// <summary>
    /// Round state of the seven-card table: a bet round follows each deal, then the cards are
    /// compared; sent as gameStatus (and as the integer mGameState).
    /// </summary>
    public enum SevenPokerGameState
    {
        enGameState_noStart = 0,
        enGameState_waitBet_1 = 1,
        enGameState_sendCard_1 = 2,
        enGameState_waitBet_2 = 3,
        enGameState_sendCard_2 = 4,
        enGameState_waitBet_3 = 5,
        enGameState_sendCard_3 = 6,
        enGameState_waitBet_4 = 7,
        enGameState_sendCard_4 = 8,
        enGameState_waitCompareCard = 9,
        enGameState_CompareCard = 10,
        enGameState_CompareCard_2 = 11,
    }
}
