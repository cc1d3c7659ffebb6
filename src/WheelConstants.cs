/*
 * Holds shared read-only tuning values for the wheel screens: timing values, a table of index
 * rows, color names and animation colors. Most fields get their values from initializers.
 * WHEEL_INDEX, WHEEL_QTY and WHEEL_COLOR are assigned in the static constructor. The tween helpers
 * in the other part of this partial class read several of the durations directly.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

internal static partial class WheelConstants
{
    /// <summary>
    /// 31 rows of five entries each; the first row is all 7s and every other row uses only 0, 1 and
    /// 2. readonly fixes only the array references, so the rows can still be written at run time.
    /// </summary>
    internal static readonly int[][] WHEEL_INDEX;
    /// <summary>
    /// Set to 10 in the static constructor.
    /// </summary>
    internal static readonly float WHEEL_QTY;
    /// <summary>
    /// Five color names, indexed 0 to 4.
    /// </summary>
    internal static readonly string[] WHEEL_COLOR;
    internal static readonly float PRIZE_VOLUME_DISTANCE_PER = 2f;
    internal static readonly int PRIZE_VOLUME_MAX = 5;
    internal static readonly float PRIZE_BIG_COUNTER_INTERVAL = 3f;
    internal static readonly float PRIZE_SKIP_TIME = 0.1f;
    internal static readonly float PRIZE_COUNTER_INTERVAL = 1.5f;
    internal static readonly float PRIZE_SUBTRACT_INTERVAL = 0.5f;
    internal static readonly float PRIZE_CALL_INTERVAL = 0.3f;
    internal static readonly float PRIZE_CALL_INTERVAL_LOW = 0.5f;
    internal static readonly int SKIP_THISPRIZE_LIMIT = 10;
    internal static readonly float AUTOPAGE_PRIZE_DISTANCE_PER_LOW = 1f;
    internal static readonly float AUTOPAGE_PRIZE_DISTANCE_PER = 3f;
    internal static readonly float AUTOPAGE_PRIZE_FLY_UP_TIME = 0.2f;
    internal static readonly float AUTOPAGE_PRIZE_FLY_TIME = 0.2f;
    internal static readonly float AUTOPAGE_PRIZE_FLAPPING_UP_TIME = 6.5f;
    internal static readonly float AUTOPAGE_PRIZE_SFX_TIME = 0.3f;
    internal static readonly float AUTOPAGE_PRIZE_ANIM_TIME_LOW = 0.05f;
    internal static readonly float AUTOPAGE_PRIZE_ANIM_TIME = 0.6f;
    /// <summary>
    /// Used as the length in seconds of the full-turn rotation tween.
    /// </summary>
    internal static readonly float AUTOPAGE_PRIZE_FLY_UP_INTERVAL_LOW = 1f;
    internal static readonly float AUTOPAGE_PRIZE_FLY_UP_INTERVAL = 1f;
    internal static readonly float AUTOPAGE_PRIZE_FLY_UP_INTERVAL_QUICKLY = 1f;
    internal static readonly float AUTOPAGE_PRIZE_LIMIT = 20f;
    internal static readonly float START_AUTOPAGE_INTERVAL = 1f;
    internal static readonly float WHEEL_INDEX_DELAY_TIME_LOW = 2f;
    internal static readonly float WHEEL_INDEX_DELAY_TIME = 5f;
    internal static readonly float BEFORESLOW_INTERVAL = 0.5f;
    internal static readonly float PAUSE_TO_START_CONTI_INTERVAL = 1f;
    internal static readonly float BONUS_ROLLING_INTERVAL = 0.5f;
    internal static readonly float BONUS_ROLLING_INTERVAL_QUICKLY = 2f;
    internal static readonly float BONUS_TO_RESULT_INTERVAL = 2f;
    internal static readonly float RESULT_TO_PRIZE_INTERVAL = 0.5f;
    internal static readonly float BONUS_PRIZE_TIMESCALE = 8f;
    /// <summary>
    /// Five entries, zero at both ends and symmetric around the middle; each nonzero entry is half
    /// the matching speed-up entry (60/120, 75/150).
    /// </summary>
    internal static readonly float[] BONUS_WHEEL_SLOWDOWN_INTERVAL = { 0f, 60f, 75f, 60f, 0f };
    internal static readonly float[] BONUS_WHEEL_SPEEDUP_INTERVAL = { 0f, 120f, 150f, 120f, 0f };
    internal static readonly float BONUS_WHEEL_SPEED = 3f;
    internal static readonly float BONUS_WHEEL_SPEED_INTERVAL = 1f;
    internal static readonly float MAX_BONUS_QUANTITY = 0.7f;
    internal static readonly float BONUS_NORMAL_ROLLING_TIME = 600f;
    internal static readonly float BONUS_CHANCE_CONFIRM_INTERVAL = 2f;
    internal static readonly float BONUS_RESULT_DURATION = 4f;
    /// <summary>
    /// Used as the normal duration of CountToChangeText, while USE_CHIP_TO_BUY_DURATION applies
    /// when isSkip is true.
    /// </summary>
    internal static readonly float USER_TOUCH_RESET_TIMESCALE_INTERVAL = 0.25f;
    internal static readonly float USE_CHIP_TO_BUY_DURATION = 3f;
    /// <summary>
    /// Length in seconds of the free-game total-win count, also used for bet counts.
    /// </summary>
    internal static readonly float BIG_WIN_DURATION = 2f;
    /// <summary>
    /// Length in seconds of the one-way scale tween in CountToChange.
    /// </summary>
    internal static readonly float BIG_WIN_SHINE_SPEED = 1f;
    internal static readonly float BIG_WIN_MOVE_UP_TIME = 0.9f;
    internal static readonly float BIG_WIN_WAIT_INTERVAL = 1.5f;
    internal static readonly float BIG_WIN_BREAK_SPEED = 1.5f;
    internal static readonly float REEL_STRIP_COMEOUT_SPEED = 3f;
    /// <summary>
    /// Nine colors; the three-argument Color constructor sets alpha to 1.
    /// </summary>
    internal static readonly Color[] SLOT_ANIM_COLOR= {new Color(1, 0, 1), new Color(1, .5f, 1),
        new Color(1, 1, 0), new Color(1, 1, .5f),new Color(0, .5f, 1),
        new Color(0, 1, 1),new Color(0, 1, 0),new Color(0, 1, .5f),
        new Color(1, .5f, .5f) };

    /// <summary>
    /// The field initializers above run before this body, so every other constant already holds its
    /// value when these three are assigned.
    /// </summary>
    static WheelConstants()
    {
        // Row order matters to any code indexing by row number, so add new rows at the end.
        WHEEL_INDEX = new int[][] {
            new int[] { 7,7,7,7,7 },
            new int[] { 1,1,1,1,1 },
            new int[] { 2,2,2,2,2 },
            new int[] { 0,0,0,0,0 },
            new int[] { 2,1,0,1,2 },
            new int[] { 0,1,2,1,0 },
            new int[] { 2,2,1,0,0 },
            new int[] { 0,0,1,2,2 },
            new int[] { 1,2,1,0,1 },
            new int[] { 1,0,1,2,1 },
            new int[] { 2,1,1,1,0 },
            new int[] { 0,1,1,1,2 },
            new int[] { 1,2,2,1,0 },
            new int[] { 1,0,0,1,2 },
            new int[] { 1,1,2,1,0 },
            new int[] { 1,1,0,1,2 },
            new int[] { 2,2,1,0,1 },
            new int[] { 0,0,1,2,1 },
            new int[] { 1,2,1,0,0 },
            new int[] { 1,0,1,2,2 },
            new int[] { 2,2,2,1,0 },
            new int[] { 0,0,0,1,2 },
            new int[] { 2,1,0,0,0 },
            new int[] { 0,1,2,2,2 },
            new int[] { 2,1,2,1,2 },
            new int[] { 0,1,0,1,0 },
            new int[] { 2,1,1,1,2 },
            new int[] { 0,1,1,1,0 },
            new int[] { 1,2,2,2,1 },
            new int[] { 1,0,0,0,1 },
            new int[] { 2,1,2,1,0 },
        };

        // Kept as float, although the value is whole, for float arithmetic at the call sites.
        WHEEL_QTY = 10f;
        WHEEL_COLOR = new string[] { "White", "Red", "Black", "Blue", "Yellow" };
    }


}
