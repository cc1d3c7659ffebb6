/*
 * Holds shared constants for the Game6 UI: tween durations, tip strings, prefab resource paths and
 * card-suit symbols. It also has static helpers that turn card keys and card strings into display
 * values. Everything is static, so callers read the fields and call the helpers without an
 * instance. The history page path is chosen on each read from the login orientation mode, while
 * the prefab list copies it once when the class initializes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6Config : MonoBehaviour
    {
        public delegate void CountJumpDelegate();

        // 时间静态变量
        public static readonly float TWEEN_JPTEXT_TIME = 0.5f;
        // jpappy 摇奖需要的时间
        public static readonly float TWEEN_JAPPY_TIME_ALL = 9f;
        // 比例时间动态
        public static readonly float TWEEN_PLAY_TIME = 0.5f;
        // 跳动需要的时间
        public static readonly float TWEEN_COUNT_JUMP_TIME = 0.5f;
        // 闪烁类别动画时间
        public static readonly float TWEEN_FLASHING_TIME_IMG = 0.1f;
        // 文本闪烁动画时间
        public static readonly float TWEEN_FLASHING_TIME_TEXT = 0.2f;
        // 扑克牌显示动画时间
        public static readonly float TWEEN_SHOWCARD_TIME = 0.15f;
        // jpappy 摇奖需要循环的次数
        public static readonly float TWEEN_JAPPY_COUNT = 2f;
        // 下注卡飞的 动画时间
        public static readonly float TWEEN_BUTTON_FLY_TIME = 1f;
        // 比倍的时候选中动画延迟的时间
        public static readonly float TWEEN_SELECT_WITE_TIME = 0.4f;

        public static readonly string TIPS_NO_LEAVE_CHIPS = "The game is not over yet or There are still chips not taken out";

        public static readonly string TIPS_DAY_FIRST_IN_ROOM = "Cash/Chips: 10/1 in this room";

        public static readonly string S_GAME6_TIPSPAGE = "Prefabs/Game6/Game6TipsPage";

        public static readonly string S_GAME6_EDITFULPAGE = "Prefabs/Game6/Game6EditFULPage";

        public static readonly string S_GAME6_CHIPSPAGE = "Prefabs/Game6/Game6BuyChipsPage";

        /// <summary>
        /// Evaluated on each read, so it follows LoginManager.IsVerticalMode as it is at that
        /// moment.
        /// </summary>
        public static string S_GAME6_HISTORYPAGE{get{if (LoginManager.IsVerticalMode){return "Prefabs/Special/Game6HistoryPageVertical";}return "Prefabs/Game6/Game6HistoryPage";}}

        public static readonly string S_GAME6_TISHIPAGE = "Prefabs/Game6/Game6TishiPage";

        public static readonly string S_GAME6_RULERPAGE = "Prefabs/Game6/Game6RulesPage";

        /// <summary>
        /// Filled once during static initialization; the history entry keeps whatever path the
        /// property returned then and does not change if the orientation mode changes later.
        /// </summary>
        public static string[] S_GAME6_PREFABS = new string[]
        {
            UIGame6Config.S_GAME6_TIPSPAGE,
            UIGame6Config.S_GAME6_EDITFULPAGE,
            UIGame6Config.S_GAME6_CHIPSPAGE,
            UIGame6Config.S_GAME6_HISTORYPAGE,
            UIGame6Config.S_GAME6_TISHIPAGE,
            UIGame6Config.S_GAME6_RULERPAGE
        };

        /// <summary>
        /// Indexed 0 to 3 in the order diamonds, hearts, clubs, spades; GetPokerString maps the
        /// suffixes D, H, C and S onto these slots.
        /// </summary>
        public static string[] CARD_TYPE_SHOW = new string[] { "♦", "♥", "♣", "♠" };

        // 通过 传过来的 牌的key 得到显示牌花色的 index 和 数值和字体的颜色
        public static void GetSportModeImage(int endIndex, out int iconIndex, out int iconVal, out Color fontColor)
        {
            // Keys come in blocks 16 apart, each with 13 valid values; iconIndex is the position
            // 1–13 within the block and iconVal is a fixed code per block. Example: 20 falls in
            // 17–29, giving iconIndex 4, iconVal 4 and red.
            if (endIndex >= 1 && endIndex <= 13)
            {
                iconIndex = endIndex;
                iconVal = 2;
                fontColor = Color.red;
            }
            else if (endIndex >= 17 && endIndex <= 29)
            {
                iconIndex = endIndex - 16;
                iconVal = 4;
                fontColor = Color.red;
            }
            else if (endIndex >= 33 && endIndex <= 45)
            {
                iconIndex = endIndex - 32;
                iconVal = 1;
                fontColor = Color.blue;
            }
            else if (endIndex >= 49 && endIndex <= 61)
            {
                iconIndex = endIndex - 48;
                iconVal = 3;
                fontColor = Color.blue;
            }
            else if (endIndex == 65)
            {
                // Keys 65 and 66 have no position within a block, so iconIndex is -1 and only
                // iconVal (6 or 5) tells them apart.
                iconIndex = -1;
                iconVal = 6;
                fontColor = Color.white;
            }
            else if (endIndex == 66)
            {
                iconIndex = -1;
                iconVal = 5;
                fontColor = Color.white;
            }
            else
            {
                // Any other key, including 0, 14–16 and negatives, yields -1 for both outputs with
                // white text.
                iconIndex = -1;
                iconVal = -1;
                fontColor = Color.white;
            }
        }

        public static string GetPokerString(string[] pokers)
        {
            string result = string.Empty;
            // A null array and an array holding only null or empty entries both give an empty
            // string.
            if (pokers == null)
            {
                return string.Empty;
            }
            for (int i = 0; i < pokers.Length; i++)
            {
                if (!string.IsNullOrEmpty(pokers[i]))
                {
                    // Remove(1) keeps only the first character as the rank and places it after the
                    // suit symbol; an entry with no known suit suffix is copied unchanged.
                    if (pokers[i].EndsWith("H"))
                    {
                        result = result + UIGame6Config.CARD_TYPE_SHOW[1] + pokers[i].Remove(1) + "-";
                    }
                    else if (pokers[i].EndsWith("C"))
                    {
                        result = result + UIGame6Config.CARD_TYPE_SHOW[2] + pokers[i].Remove(1) + "-";
                    }
                    else if (pokers[i].EndsWith("D"))
                    {
                        result = result + UIGame6Config.CARD_TYPE_SHOW[0] + pokers[i].Remove(1) + "-";
                    }
                    else if (pokers[i].EndsWith("S"))
                    {
                        result = result + UIGame6Config.CARD_TYPE_SHOW[3] + pokers[i].Remove(1) + "-";
                    }
                    else
                    {
                        result = result + pokers[i] + "-";
                    }
                }
            }
            // Ranks are one character, so 0 is widened to 10 here; the replace runs over the whole
            // joined string. Example: {"AH", "0S"} becomes "♥A-♠0-", then "♥A-♠10-", and the trim
            // gives "♥A-♠10".
            result = result.Replace("0", "10");
            // Drops the separator left after the last card.
            return result.TrimEnd(new char[]
            {
                '-'
            });
        }

        internal static string GetPeriodeStr(int value)
        {
            // Zero yields an empty string; 5 yields "P :5".
            return (value != 0) ? ("P :" + value) : string.Empty;
        }
    }
}
