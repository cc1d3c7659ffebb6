namespace Game13
{
    /// <summary>
    /// Draw history for the SICBO dice list: count rows of three dice, and the round number of each
    /// row.
    /// </summary>
    public class Game13_GameResult
    {
        public int[,] Dice;
        public int[] Result;
        public int count;
    }
}
