/// <summary>
/// Abstract contract for localization backends: an Init step plus id-based lookups of sound names,
/// per-language text and a game name.
/// </summary>
internal abstract class LocManagerBase
{
	internal abstract void Init();

    internal abstract string GetSoundName(int id);

    internal abstract string GetText(int id, LocKey language);

    internal abstract mr.a GetGameName();

    public LocManagerBase()
    {
    }

    ~LocManagerBase()
	{
	}
}
