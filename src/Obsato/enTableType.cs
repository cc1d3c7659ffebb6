namespace Obsato
{
    /// <summary>
    /// Roulette table size. The values are the lobby room types of the three tables, and the
    /// whirl picks its table sprites by them.
    /// </summary>
    public enum enTableType
    {
        T24 = 2,
        T36 = 3,
        T50 = 4,
    }
}
