namespace SICBOProto
{
    /// <summary>
    /// SICBO bet area kinds; sent as betType and used as the index of the odds and limit lists.
    /// Values 7 to 20 are the point totals 4 to 17.
    /// </summary>
    public enum OddsType
    {
        enOdds_1In6 = 0,
        enOdds_3sameIn1 = 1,
        enOdds_3sameIn6 = 2,
        enOdds_2In15 = 3,
        enOdds_BigSmall = 4,
        enOdds_OddEven = 5,
        enOdds_2sameIn6 = 6,
    }

    /// <summary>
    /// What a triple (leopard) does to the other bets of the round.
    /// </summary>
    public enum LeopardType
    {
        EAT_EXCEPT_DICE = 1,
        EAT_EXCEPT_NUMBER_DICE = 2,
    }
}
