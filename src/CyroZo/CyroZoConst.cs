namespace CyroZo
{
    /// <summary>
    /// Waits and thresholds of the Five Dragon New client that have no counterpart in oj. Times are
    /// in seconds.
    /// </summary>
    internal static class CyroZoConst
    {
        /// <summary>
        /// A round win above this many times the total bet opens the big-win page.
        /// </summary>
        internal static readonly int bigWinMultiple = 10;

        internal static readonly float waitTimeToWin = 1f;

        internal static readonly float fNextGambleGradeWaitTime = 0.5f;

        internal static readonly float fAfterResultGambleGradeWaitTime = 1f;

        internal static readonly float fAfterLastGambleMultiWaitTime = 1f;
    }
}
