/// <summary>
/// How a seat's chips are shown on the table. The first six values index the chip colours of the
/// player chip widgets (a fold shows the chips its seat put in that turn, in the fourth colour);
/// NONE and ALLIN never show chips of their own.
/// </summary>
public enum JetType
{
    MIN_BLIND = 0,
    BIG_BLIND = 1,
    CALL = 2,
    FOLD = 3,
    CHECK = 4,
    RIASE = 5,
    NONE = 6,
    ALLIN = 7
}
