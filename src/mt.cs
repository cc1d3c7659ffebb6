/// <summary>
/// Clip names of the lobby's general UI sounds, played with SoundManager.playSoundBasedOnVolume.
/// </summary>
internal static class mt
{
    /// <summary>
    /// 按钮类型音效: a button press.
    /// </summary>
    internal static readonly string xs = "ButtonClick";

    /// <summary>
    /// Closing a page or box, or leaving.
    /// </summary>
    internal static readonly string xu = "ButtonClose";

    /// <summary>
    /// The login and lobby background music, played with playLoopBackgroundingEffectSound.
    /// </summary>
    internal static readonly string LobbyBgm = "LobbyBgm";
}
