namespace Game12
{
    /// <summary>
    /// Draw history for the OGLOK history list: count rows of three ball config ids, and the win
    /// percentage of each bet group.
    /// </summary>
    public class SFourBarData
    {
        public int[,] SSingleBarData;
        public int count;
        public float[] fWinPercent;
    }
}
