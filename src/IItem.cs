/// <summary>
/// A bet row of the quick-bet page (Game16QuickBet): its index, its picked bet type and odds, and
/// clearing the pick.
/// </summary>
public interface IItem
{
    void Type1Choose(int a);

    int GetBetType();

    float GetOdds();

    void ResetBetType();
}
