/// <summary>
/// The session GameManager.Session holds.
/// </summary>
public class SessionInfo
{
}
