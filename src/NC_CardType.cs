/// <summary>
/// Big2 hand types in rank order (a higher value beats a lower one); zero is no valid hand.
/// CardManager casts the value to Big2Proto.enCTCardType when it plays the cards.
/// </summary>
public enum NC_CardType
{
    zero,
    single,
    pair,
    triple,
    straight,
    flush,
    fullHouse,
    fourKind,
    SFlush,
}
