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

    /// <summary>
    /// PlayerPrefs keys: the saved account, password and language, the login logo URL and whether the
    /// server turned the cashier check on (CHECK_CASHIER) or off (UNCHECK_CASHIER).
    /// </summary>
    public const string USERNAME = "USERNAME";

    public const string PASSWORD = "PASSWORD";

    public const string LANGUAGE = "LANGUAGE";

    public const string GAMELOGOURL = "GAMELOGOURL";

    public const string SERVERCKECKTAG = "SERVERCKECKTAG";

    public const int CHECK_CASHIER = 1;

    public const int UNCHECK_CASHIER = 0;

    /// <summary>
    /// PlayerPrefs key of the chosen language code ("EN", "TH" or "IN").
    /// </summary>
    public const string PLAYER_PREFS_LANGUAGE = "Language";

    /// <summary>
    /// CashCove (Lorvivio) timings in seconds: the wait before the next auto spin and before a request is
    /// sent again, and the steps of the free-game entry and exit.
    /// </summary>
    public const float LORVIVIO_AUTONEXT_TIME = 1f;

    public const float LORVIVIO_RESENTGOWENET_TIME = 2f;

    public const float LORVIVIO_FREEGAMEFREEGAMEFREE_TIME = 0.5f;

    public const float LORVIVIO_FREEGAME_FREETRIGLE_TIME = 2f;

    public const float LORVIVIO_FREEGAMEPLAY_TIME = 1f;

    public const float LORVIVIO_FREEGAMEPLAYOVER_TIME = 2f;

    /// <summary>
    /// A win amount in display units, rounded to a whole number.
    /// </summary>
    public static long GetShowNumberByUserFLoat(float value)
    {
        return (long)System.Math.Round(value);
    }

    /// <summary>
    /// Seconds a slot game's spin button must be held before the press counts as a long press
    /// (games 18, 19 and 20).
    /// </summary>
    public const float SLOT_SPIN_LONG_PRESS_TIME = 1f;
}
