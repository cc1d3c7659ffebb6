using ClientProto;
using LotteryProto;

/// <summary>
/// A row of the lottery bet lists (one DetailsDataItem per room type): fills itself from a live bet
/// with its status text, or from a settled history entry of the given room type.
/// </summary>
public interface IBetDetailsItem
{
    void OnDataUpdate(oneBet itemData, string huiText);

    void OnDataUpdate(oneBetHistory_Lottery itemData, int roomType, bool isBet, bool isHui = false);
}
