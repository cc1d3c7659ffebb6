namespace RouletteProto
{
    /// <summary>
    /// Round state of the ball tables (roulette and SICBO); sent as gameStatus.
    /// </summary>
    public enum GameState
    {
        enGameState_noStart = 0,
        enGameState_bet = 1,
        enGameState_waitDealing = 2,
        enGameState_dealing = 3,
        enGameState_result = 4,
    }

    /// <summary>
    /// Roulette bet area kinds; sent as betType and used as the index of the odds and limit lists,
    /// in the order UIGame7Root.UpdateRoom reads them (4 dozen, 6 head, 7 and 8 the parity bets).
    /// </summary>
    public enum OddsType
    {
        enOdds_straightSingle = 0,
        enOdds_redBlack = 1,
        enOdds_smallBig = 2,
        enOdds_evenOdd = 3,
        enOdds_dozen = 4,
        enOdds_2to1 = 5,
        enOdds_head = 6,
        enOdds_bigEvenOdd = 7,
        enOdds_smallEvenOdd = 8,
    }
}
