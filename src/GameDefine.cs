/// <summary>
/// Game ids of the slot hub and the switches that choose between the old and the new client of
/// Five Dragon and Cash Cove. The ids equal the names of the hub's items; a new client's id is
/// its room id in PageManager's page table (1000 plus the game id).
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
    /// The client's config (five_dragon_new, off when absent) picks the new Five Dragon client
    /// (CyroZo); off, the lobby returns to Five Dragon through enFunc_FiveDragon and the hub
    /// reopens the Evrolia room page. No CashCoveNew client exists.
    /// </summary>
    internal static bool IsNewFiveDragonOpen
    {
        get { return GameManager.GetInstance().JsonConfig != null && GameManager.GetInstance().JsonConfig.five_dragon_new; }
    }
    internal static readonly bool IsNewCashCoveOpen = false;

    internal static readonly string FiveDragonName = "FiveDragon";
    internal static readonly string LormelixGemsName = "LormelixGems";
}
