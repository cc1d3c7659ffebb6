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

        /// <summary>
        /// Delay before a gamble amount starts counting to its new value.
        /// </summary>
        internal static readonly float NumberTweenDelay = 0.5f;

        /// <summary>
        /// Seconds the settlement wait holds the buttons after a spin.
        /// </summary>
        internal static readonly int settlementWaitTime = 1;

        /// <summary>
        /// Idle time in the gamble before it collects by itself (the same 20 s the gamble's Update
        /// re-arms after collecting).
        /// </summary>
        internal static readonly float WaitPlayerTime = 20f;

        /// <summary>
        /// Box colours of the jackpot record's 12 slots: index 0 for an ordinary slot, 1 to 4 (the
        /// record's DragonIndex) for the slots of the jackpot that was won.
        /// </summary>
        internal static readonly UnityEngine.Color[] JackpotBoxColors = new UnityEngine.Color[]
        {
            UnityEngine.Color.white,
            UnityEngine.Color.yellow,
            UnityEngine.Color.yellow,
            UnityEngine.Color.yellow,
            UnityEngine.Color.yellow
        };
    }
}
