/// <summary>
/// Games of the J package family: the package ids, normal and red, each row-aligned with its list of
/// game ids in gameNameJ. Row 0 is also the list for an unknown package.
/// </summary>
public static class GameListJ
{
    public static string[] packageNameShortsJ = new string[]
    {
        "com.psnwer.nsp"
    };

    public static string[] packageNameRedShortsJ = new string[0];

    public static string[][] gameNameJ = new string[][]
    {
        new string[] { "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "17", "18", "19", "20", "21", "25", "30", "40" }
    };
}
