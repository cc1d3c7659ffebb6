/// <summary>
/// Where the client's start-up config comes from.
/// </summary>
public static class ConstDefine
{
    /// <summary>
    /// On: the config is fetched from NGameHTTPAddress. Off: it is read from NGameDataFilePath under Resources.
    /// </summary>
    public const bool NGameStage = false;

    public const string NGameHTTPAddress = "";

    public const string NGameDataFilePath = "Config/NGameConfig";
}
