namespace Game13
{
    /// <summary>
    /// Dice of the last rounds for the record page: count rows of data, three dice a row.
    /// </summary>
    public class GameResult
    {
        public int[,] data;
        public int count;
    }
}
