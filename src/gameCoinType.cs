/// <summary>
/// Coin kind a UIPlayerInfo panel shows (its serialized CurId); 0 is the ordinary game coin.
/// USDT amounts are stored in hundredths.
/// </summary>
internal enum gameCoinType
{
    USDT = 1,
}
