namespace Evrolia
{
    #region 控制器状态
    /// <summary>
    /// 游戏情况
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        enGameState_Init,

        /// <summary>
        /// 状态一 普通状态
        /// </summary>
        enGameState_In_CommonGame,

        /// <summary>
        /// 状态二 小游戏
        /// </summary>
        enGameState_In_SmallGame,

        /// <summary>
        /// 状态三 选龙
        /// </summary>
        enGameState_In_Select_Dragons,

        /// <summary>
        /// 状态四 翻前四龙
        /// </summary>
        enGameState_In_TURNOVER_DRAGON,

        /// <summary>
        /// 状态五 翻牌
        /// </summary>
        enGameState_In_GAMBLE,
    };
    #endregion
}
