/// <summary>
/// Game ids of the slot hub and the switches that choose between the old and the new client of
/// Five Dragon and Cash Cove. The ids equal the names of the hub's items; a new client's id is
/// its room id in mn's page table (1000 plus the game id).
/// </summary>
internal static class GameDefine
{
    internal enum GameId
    {
        SlotMachine = 17,
        CashCove = 18,
        SuperDragon = 19,
        SuperDragonDeluxe = 20,
        BirdsParty = 21,
        LormelixGems = 25,
        FiveDragonNew = 1017,
        CashCoveNew = 1018,
    }

    /// <summary>
    /// Off: the lobby returns to Five Dragon through enFunc_FiveDragon and the hub reopens the
    /// Evrolia room page, and no CashCoveNew client exists.
    /// </summary>
    internal static readonly bool IsNewFiveDragonOpen = false;
    internal static readonly bool IsNewCashCoveOpen = false;

    internal static readonly string FiveDragonName = "FiveDragon";
    internal static readonly string LormelixGemsName = "LormelixGems";
}
