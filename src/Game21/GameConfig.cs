namespace Game21
{
    /// <summary>
    /// Birds Party (game 21) settings: the number of common levels and the times of the level and
    /// win animations.
    /// </summary>
    internal static class GameConfig
    {
        /// <summary>
        /// The highest common level (1..4); the free game uses the slot after it.
        /// </summary>
        internal const int CURR_MAX_LEVEL = 4;

        internal const float kGameOverRiseDelayTime = 1f;

        internal const float kSpinButtonStartDelayTime = 1f;

        internal const float CamAnimTime = 1f;

        internal const float WinTextTweenTime = 0.5f;

        internal const float LevelLightCommonScaleASTweenTimeHalf = 0.5f;

        internal const float LevelLightLongestScaleASTweenTime = 1f;

        /// <summary>
        /// The grid of a level is square and grows by one column per level, up to the six columns
        /// of the top level.
        /// </summary>
        internal static int GetColumnCount(int level)
        {
            return level + 2;
        }
    }
}
