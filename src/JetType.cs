/// <summary>
/// How a seat's chips are shown on the table. The first six values index the chip colours of the
/// player chip widgets; fold and check show no chips.
/// </summary>
public enum JetType
{
    NONE = 0,
    BIG_BLIND = 1,
    MIN_BLIND = 2,
    RIASE = 3,
    CALL = 4,
    ALLIN = 5,
    FOLD = 6,
    CHECK = 7
}
