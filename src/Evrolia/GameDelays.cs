namespace Evrolia
{
    /// <summary>
    /// Waits of the Five Dragon free game, gamble and jackpot sequences that have no counterpart in
    /// oj. Times are in seconds.
    /// </summary>
    internal static class GameDelays
    {
        internal static readonly float FreeExcitingActionTime = 1.5f;

        internal static readonly float GambleExcitingActionTime = 1.5f;

        internal static readonly float ContactAnimationTime = 1f;

        internal static readonly float DragonWinWaitReadExitTime = 3f;

        internal static readonly float FreeWaitExitTime = 2f;

        internal static readonly float HideBigBagDelay = 1f;

        internal static readonly float DelayShowJackpotTime = 1f;

        internal static readonly float JackpotAnimationStayTime = 3f;

        internal static readonly float StayTime = 1f;

        internal static readonly float xOutTime = 0.5f;

        internal static readonly float PlayBeginTime = 0.5f;

        internal static readonly float aniEnterTime = 1f;

        internal static readonly float psShowTime = 0.5f;

        /// <summary>
        /// Delay before a gamble amount starts counting to its new value.
        /// </summary>
        internal static readonly float GambleNumberDelay = 0.5f;

        /// <summary>
        /// Idle time in the gamble before it collects by itself (the same 20 s the gamble's Update
        /// re-arms after collecting).
        /// </summary>
        internal static readonly float GambleIdleTime = 20f;
    }
}
