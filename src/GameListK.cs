/// <summary>
/// Games of the K package family: the package ids, normal and red, each row-aligned with its list of
/// game ids in gameNameK.
/// </summary>
public static class GameListK
{
    public static string[] packageNameShortsK = new string[0];

    public static string[] packageNameRedShortsK = new string[0];

    public static string[][] gameNameK = new string[0][];
}
