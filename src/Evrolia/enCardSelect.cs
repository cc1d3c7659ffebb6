/// <summary>
/// The player's guess in the Five Dragon gamble, sent as selectNextCardSuit; 0 there means no
/// guess. Red and black guess the colour, the other four the suit.
/// </summary>
public enum enCardSelect
{
    enCardSelect_RED = 1,
    enCardSelect_BLACK,
    enCardSelect_HONGXIN,
    enCardSelect_FANGKUAI,
    enCardSelect_MEIHUA,
    enCardSelect_HEITAO,
}
