/// <summary>
/// Game names: the room ids of the new clients (their enum names are the games' resource folders, see
/// PageManager.baq), the resource folders PageManager.baw loads a game's pages from, the sound and music preference keys,
/// and the name shown for a game id.
/// </summary>
internal static class mr
{
    /// <summary>
    /// Values equal GameDefine.GameId and the room ids of PageManager's page table. End (one past the highest
    /// game id) marks no game, e.g. a download item whose object name is no game id.
    /// </summary>
    internal enum a
    {
        SuperDragonDeluxe = 20,
        FiveDragonNew = 1017,
        End = 1019,
    }

    internal static readonly string xg = "Bandar";
    internal static readonly string xh = "BigTwo";
    internal static readonly string xi = GameDefine.FiveDragonName;
    internal static readonly string xk = "FiveJoker";
    internal static readonly string xm = "Lottery";
    internal static readonly string xn = "Number";

    /// <summary>
    /// PlayerPrefs keys: 1 means sound effects (wt) or music (wu) are off, a missing key means on.
    /// </summary>
    internal static readonly string wt = "SoundOff";
    internal static readonly string wu = "MusicOff";

    /// <summary>
    /// A log line tagged with the step number the caller gives.
    /// </summary>
    internal static string bed(int step, string message)
    {
        return "[" + step + "] " + message;
    }

    /// <summary>
    /// The game's name for a game id; an id that names no known game is returned as it is.
    /// </summary>
    internal static string bee(string gameId)
    {
        int id;
        if (int.TryParse(gameId, out id) && System.Enum.IsDefined(typeof(GameDefine.GameId), id))
        {
            return ((GameDefine.GameId)id).ToString();
        }
        return gameId;
    }
}
