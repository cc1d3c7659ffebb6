using System.Collections.Generic;

/// <summary>
/// The lottery bet history from the server (SC_SUBS_QUERY_LOTTERY_HISTORY), passed with
/// GlobalEventNotify event 11 to UIGame40HisBetList.
/// </summary>
public class LotteryHistoryEvent
{
    public List<ClientProto.oneMoveListHistory_Lottery> historyList;

    public int countryType;

    public int error;

    public bool isBetList;

    public bool isOK;
}
