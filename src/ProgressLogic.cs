/// <summary>
/// Progress of the download bar: the value it moves towards (0 to 1).
/// </summary>
internal class ProgressLogic
{
    public float TargetValue;
}
