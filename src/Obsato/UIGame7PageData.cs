namespace Obsato
{
    /// <summary>
    /// Rows of the payout and limit pages: each bet type holds two values, either {1, odds} or
    /// {minimum, maximum}. A row is shown only when its second value is non-zero.
    /// </summary>
    public class PayoutData
    {
        public float[] straight;
        public float[] redblack;
        public float[] smallbig;
        public float[] evenodd;
        public float[] dozen;
        public float[] head;
        public float[] evenoddbig;
        public float[] evenoddsmall;
    }

    /// <summary>
    /// One row of the bet history page. isAdd false clears the list instead of adding a row.
    /// </summary>
    public class HistoryData
    {
        public string game;
        public string periode;
        public string type;
        public long amount;
        public long balance;
        public int roomId;
        public bool isAdd;
    }

    /// <summary>
    /// The statistic page's trend boards and the plain list of recent balls.
    /// </summary>
    public class StatisticData
    {
        public RouletteProto.historyBall[] evenLst;
        public RouletteProto.historyBall[] bigLst;
        public int[] historys;
    }
}
