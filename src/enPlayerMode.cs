/// <summary>
/// How a seat is shown at the card tables (Texas, Domino, point game, Big2): a seated player in
/// the game, a watcher, or the empty default.
/// </summary>
public enum enPlayerMode
{
    enPlayerMode_Default,
    enPlayerMode_Watch,
    enPlayerMode_Game
}
