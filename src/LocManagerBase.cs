/// <summary>
/// Contract every localization manager implements: setup, sound and text lookup by id, and the game
/// name.
/// </summary>
internal abstract class LocManagerBase
{
	internal abstract void Init();

    internal abstract string GetSoundName(int id);

    internal abstract string GetText(int id, LocLanguage language);

    internal abstract GameInfo.GameName GetGameName();

    public LocManagerBase()
    {
    }

    ~LocManagerBase()
	{
	}
}
