namespace Obsato
{
    /// <summary>
    /// Outside-bet cells of the roulette table, in the order of their buttons. The values are the
    /// bet indices UIGame7Root.TransformTypeFromIndexType turns into a bet type and start
    /// (Red = 60 … ThirdTwelve = 80); Begin and End bound the range and are no cell.
    /// </summary>
    public enum enExternalType
    {
        Begin = 59,
        Red,
        Black,
        Small,
        Big,
        Even,
        Odd,
        TwoToOne1,
        TwoToOne2,
        TwoToOne3,
        BigEven,
        BigOdd,
        SmallEven,
        SmallOdd,
        Head0,
        Head1,
        Head2,
        Head3,
        Head4,
        FirstTwelve,
        SecondTwelve,
        ThirdTwelve,
        End,
    }
}
