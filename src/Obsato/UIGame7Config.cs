/*
 * Holds static lookups and constants for the three table types T24, T36 and T50 of a
 * roulette-style game. Number counts, midpoints, colors, column indexes and ten-number band
 * indexes are derived per table type, with 24 or -1 as the fallback for other types. Color lookups
 * pick a pair of static arrays and test membership with a private binary search, so those arrays
 * must stay in ascending order. Chip amounts become text with a k suffix from 1000 up, Text
 * components are shrunk in steps of 2 to fit their width, and layout and tween values are kept as
 * readonly fields.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 功能基本配置
/// </summary>
namespace Obsato
{
    /// <summary>
    /// UTGame7Config
    /// </summary>
    public class UIGame7Config
    {

        /// <summary>
        /// Returns the count of numbers on a table of the given type. Any type other than the three
        /// listed falls back to 24, the same as GetBetNumber.
        /// </summary>
        public static int GetMaxIndex(enTableType tableType)
        {
            switch (tableType)
            {
                case enTableType.T24:
                    return 24;
                case enTableType.T36:
                    return 36;
                case enTableType.T50:
                    return 50;
            }

            return 24;
        }

        /// <summary>
        /// Gets the dozen or head number index.
        /// </summary>
        /// <returns>The index.</returns>
        /// <param name="tableType">Table type.</param>
        /// <param name="num">Number.</param>
        public static int GetDozenOrHeadIndex(enTableType tableType, int num)
        {
            // Groups a number into a band. On T36, 0 to 12 give 0, 13 to 24 give 1 and anything
            // above 24 gives 2, e.g. 30 → 2. On T50, 0 to 9 and also 50 give 0, then each run of
            // ten gets the next index, e.g. 37 → 3, and a value above 50 gives -1. T24 and other
            // types give -1.
            switch (tableType)
            {
                case enTableType.T36:
                    if (num <= 12)
                        return 0;
                    else if (num <= 24)
                        return 1;
                    return 2;
                case enTableType.T50:
                    if ((num >= 0 && num <= 9) || num == 50)
                        return 0;
                    else if (num <= 19)
                        return 1;
                    else if (num <= 29)
                        return 2;
                    else if (num <= 39)
                        return 3;
                    else if (num <= 49)
                        return 4;
                    return -1;
            }
            return -1;
        }

        /// <summary>
        /// 筹码数值+
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetKg(long number)
        {
            // Amounts below 1000 are returned as plain digits, so 999 stays "999". From 1000 up
            // the value is integer-divided by 1000, which drops the remainder, so 1500 becomes
            // CoinFormat.Grouped(1) followed by "k".
            string backStr = string.Empty;
            if (number < 1000)
                backStr = number.ToString();
            else
            {
                number = number / 1000;
                backStr = CoinFormat.Grouped(number) + "k";
            }
            return backStr;
        }

        /// <summary>
        /// 对text内容进行调整
        /// </summary>
        /// <param name="text"></param>
        /// <param name="max"></param>
        public static void AutoFixTextSize(Text text, int max)
        {
            // Starts at max and steps down by 2 while the text's preferred width exceeds its rect
            // width and the size is still above 10. With max 20, a long text goes 20, 18, …, 10
            // and stops at 10 even if it still overflows; an odd max such as 15 goes 13, 11, 9 and
            // ends at 9. preferredWidth is read again after each change, so every test measures at
            // the new size.
            text.fontSize = max;
            int size = max;
            while (size > 10)
            {
                if (text.preferredWidth > text.rectTransform.sizeDelta.x)
                {
                    text.fontSize -= 2;
                    size = text.fontSize;
                }
                else
                {
                    // Stops as soon as the text fits and keeps that size.
                    break;
                }
            }
        }

        /// <summary>
        /// All six color arrays must stay sorted ascending, since FindNumInArray binary-searches
        /// them. A number placed out of order may not be found and would then come back as yellow.
        /// </summary>
        public static readonly int[] NUM_TABLE_24_BLACK = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24 };//24盘数字中黑色下注区域的数字
        public static readonly int[] NUM_TABLE_24_RED = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23 };//24盘数字中红色下注区域的数字
        public static readonly int[] NUM_TABLE_36_BLACK = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };//36盘数字中黑色下注区域的数字
        public static readonly int[] NUM_TABLE_36_RED = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };//36盘数字中红色下注区域的数字
        /// <summary>
        /// On the 50 table, 0 is in the blue set, but 50 is in neither array and so gets the
        /// fallback color.
        /// </summary>
        public static readonly int[] NUM_TABLE_50_BLUE = new int[] { 0, 2, 4, 6, 8, 11, 13, 15, 17, 19, 20, 22, 24, 26, 28, 31, 33, 35, 37, 39, 40, 42, 44, 46, 48 };//50盘数字中蓝色下注区域的数字
        public static readonly int[] NUM_TABLE_50_RED = new int[] { 1, 3, 5, 7, 9, 10, 12, 14, 16, 18, 21, 23, 25, 27, 29, 30, 32, 34, 36, 38, 41, 43, 45, 47, 49 };//50盘数字中红色下注区域的数字
        public static readonly float MoveBgYH = -100;//横屏背景图移动距离
        public static readonly float MoveBGYV = -100;//竖屏背景图移动距离
        public static readonly float MoveBtnBetYH = -100;//下注按钮移动距离
        public static readonly float MoveBtnBetXV = 150f;
        public static readonly float MoveBtnChips = -100f;//筹码区域布局器移动的距离
        public static readonly Vector2 Table3DPositionH = new Vector2(0, -25);//横屏模式下roulette桌子的位置
        public static readonly Vector2 Table3DPositionV = new Vector2(34, -146);//竖屏模式下roulette桌子的位置
        public static readonly Vector2 Table3DRotationH = new Vector2(16, 0);//横屏模式下roulette桌子的旋转
        public static readonly Vector3 Table3DScaleH = new Vector3(0.93f, 0.93f, 1f);//横屏模式下roulette桌子的大小
        public static readonly Vector3 Table3DScaleV = new Vector3(0.8f, 0.8f, 1f);//竖屏模式下roulette桌子的大小
        public static readonly float TWEEN_TIME_TEXTJUMP = 0.5f;//筹码飞向玩家头像和筹码飞向结算的时间
        public static readonly float TWEEN_CHIP_FLYTIME = 0.5f;//筹码飞行动画时间  玩家下注
        /// <summary>
        /// These bet start indexes are independent constants that often share a value;
        /// BET_START_RED, BET_START_SMALL and BET_START_ODD are all 1, so changing one leaves the
        /// others as they are.
        /// </summary>
        public static readonly int BET_START_RED = 1;//红色投注区域从那个下标开始
        public static readonly int BET_START_BLACK = 2;//黑色投注区域从那个下标开始
        public static readonly int BET_START_SMALL = 1;//1-18投注下标
        public static readonly int BET_START_BIG_2436 = 20;//19-36投注下标
        public static readonly int BET_START_BIG_50 = 49;//26-50投注下标
        public static readonly int BET_START_EVEN = 2;//偶数投注下标
        public static readonly int BET_START_ODD = 1;//奇数投注下标
        public static readonly int BET_START_TWOTOONE1 = 1;//2to1zi0投注下标
        public static readonly int BET_START_TWOTOONE2 = 2;//2to1zi1投注下标
        public static readonly int BET_START_TWOTOONE3 = 3;//2to1zi2投注下标
        public static readonly int BET_START_BIGEVEN_2436 = 20;//大偶数下注下标
        public static readonly int BET_START_BIGEVEN_50 = 48;//大偶数下注下标
        public static readonly int BET_START_BIGODD_2436 = 19;//大奇数下注下标
        public static readonly int BET_START_BIGODD_50 = 49;//大奇数下注下标
        public static readonly int BET_START_SMALLEVEN = 2;//小偶数下注下标
        public static readonly int BET_START_SMALLODD = 1;//小奇数下注下标
        public static readonly int BET_START_HEAD0 = 1;//0头投注下标
        public static readonly int BET_START_HEAD1 = 11;//1头投注下标
        public static readonly int BET_START_HEAD2 = 21;//2头投注下标
        public static readonly int BET_START_HEAD3 = 31;//3头投注下标
        public static readonly int BET_START_HEAD4 = 41;//4头投注下标
        public static readonly int BET_START_FIRSTTWELVE = 1;//第1组12数投注下标
        public static readonly int BET_START_SECONDTWELVE = 13;//第2组12数投注下标
        public static readonly int BET_START_THIRDTWELVE = 31;//第3组12数投注下标
        public static readonly string HISTORY_SPECIAL_TYEP_BET = "BET";//下注时的历史类型
        public static readonly string HISTORY_SPECIAL_TYEP_WIN = "WIN";//开奖时的历史类型

        public static readonly float TweenTime = 0.5f;//表示动作持续时间的数据
        public static readonly float TweenShanShuoTime = 0.5f;//闪烁时间

        /// <summary>
        /// Gets the number color.
        /// </summary>
        /// <returns>The number color.</returns>
        /// <param name="tableType">Table type.</param>
        /// <param name="num">Number.</param>
        public static Color GetNumberColor(enTableType tableType, int num)
        {
            // 判断黑色区域里有没有Num
            int[] blackNums = null;
            int[] redNums = null;
            // Picks the two color sets for the table, using the 24 sets for an unknown type. The
            // arrays are cloned, so the search reads copies rather than the shared static arrays.
            switch (tableType)
            {
                case enTableType.T24:
                    blackNums = UIGame7Config.NUM_TABLE_24_BLACK.Clone() as int[];
                    redNums = UIGame7Config.NUM_TABLE_24_RED.Clone() as int[];
                    break;
                case enTableType.T36:
                    blackNums = UIGame7Config.NUM_TABLE_36_BLACK.Clone() as int[];
                    redNums = UIGame7Config.NUM_TABLE_36_RED.Clone() as int[];
                    break;
                case enTableType.T50:
                    blackNums = UIGame7Config.NUM_TABLE_50_BLUE.Clone() as int[];
                    redNums = UIGame7Config.NUM_TABLE_50_RED.Clone() as int[];
                    break;
                default:
                    blackNums = UIGame7Config.NUM_TABLE_24_BLACK.Clone() as int[];
                    redNums = UIGame7Config.NUM_TABLE_24_RED.Clone() as int[];
                    break;
            }
            // A number in the first set is blue on T50 and black otherwise, and a number in the
            // red set is red. Anything else is yellow, such as 0 on T24 or T36, and 50 on T50.
            if (FindNumInArray(blackNums, num))
            {
                if (tableType == enTableType.T50)
                    return Color.blue;
                return Color.black;
            }
            else if (FindNumInArray(redNums, num))
                return Color.red;
            else
                return Color.yellow;
        }

        /// <summary>
        /// Gets the table mid number.
        /// </summary>
        /// <returns>The table mid number.</returns>
        /// <param name="tableType">Table type.</param>
        public static int GetTableMidNum(enTableType tableType)
        {
            // Returns half the table size (24 → 12, 36 → 18, 50 → 25); any other type gives -1.
            if (tableType == enTableType.T24)
                return 12;
            else if (tableType == enTableType.T36)
                return 18;
            else if (tableType == enTableType.T50)
                return 25;
            else
                return -1;
        }

        /// <summary>
        /// Gets the head index.
        /// </summary>
        /// <returns>The index.</returns>
        /// <param name="tableType">Table type.</param>
        /// <param name="num">Number.</param>
        public static int GetHeadIndex(enTableType tableType, int num)
        {
            // Uses the same banding as GetDozenOrHeadIndex. T36 splits at 12 and 24, and T50 uses
            // runs of ten with 50 joined to band 0, e.g. 50 → 0 and 41 → 4. Other types give -1.
            switch (tableType)
            {
                case enTableType.T36:
                    if (num <= 12)
                        return 0;
                    else if (num <= 24)
                        return 1;
                    return 2;
                case enTableType.T50:
                    if ((num >= 0 && num <= 9) || num == 50)
                        return 0;
                    else if (num <= 19)
                        return 1;
                    else if (num <= 29)
                        return 2;
                    else if (num <= 39)
                        return 3;
                    else if (num <= 49)
                        return 4;
                    return -1;
            }
            return -1;
        }


        /// <summary>
        /// 查找num是否在数组array中
        /// </summary>
        /// <returns><c>true</c>, if num in array was found, <c>false</c> otherwise.</returns>
        /// <param name="array">Array.</param>
        /// <param name="num">Number.</param>
        private static bool FindNumInArray(int[] array, int num)
        {
            // Binary search over an ascending array that halves [begin, end] each step. Looking
            // for 13 in the 24 table's black set, it checks index 5 (11), then 8 (17), then 6
            // (13), and returns true. An empty array gives end -1, so the loop is skipped and
            // false is returned.
            int begin = 0;
            int end = array.Length - 1;
            while (begin <= end)
            {
                int curIndex = (begin + end) / 2;
                if (array[curIndex] == num)
                    return true;
                else if (array[curIndex] > num)
                    end = curIndex - 1;
                else
                    begin = curIndex + 1;
            }
            return false;
        }

        /// <summary>
        /// Gets the bet number.
        /// </summary>
        /// <returns>The bet number.</returns>
        /// <param name="table">Table.</param>
        public static int GetBetNumber(enTableType table)
        {
            // Same mapping as GetMaxIndex: the table size, with 24 for unknown types.
            switch (table)
            {
                case enTableType.T24:
                    return 24;
                case enTableType.T36:
                    return 36;
                case enTableType.T50:
                    return 50;
                default:
                    return 24;
            }
        }

        /// <summary>
        /// 获取数字对应的文本颜色
        /// </summary>
        /// <returns>The number color.</returns>
        /// <param name="tableType">Table type.</param>
        /// <param name="num">Number.</param>
        public static Color GetNumberTextColor(enTableType tableType, int num)
        {
            // Gives the same result as GetNumberColor, reached with if/else instead of a switch;
            // any type other than T36 or T50 uses the 24 sets.
            int[] firstColorNums;
            int[] redNums;
            if (tableType == enTableType.T36)
            {
                firstColorNums = UIGame7Config.NUM_TABLE_36_BLACK.Clone() as int[];
                redNums = UIGame7Config.NUM_TABLE_36_RED.Clone() as int[];
            }
            else if (tableType == enTableType.T50)
            {
                firstColorNums = UIGame7Config.NUM_TABLE_50_BLUE.Clone() as int[];
                redNums = UIGame7Config.NUM_TABLE_50_RED.Clone() as int[];
            }
            else
            {
                firstColorNums = UIGame7Config.NUM_TABLE_24_BLACK.Clone() as int[];
                redNums = UIGame7Config.NUM_TABLE_24_RED.Clone() as int[];
            }

            if (FindNumInArray(firstColorNums, num))
                return tableType == enTableType.T50 ? Color.blue : Color.black;
            if (FindNumInArray(redNums, num))
                return Color.red;
            return Color.yellow;
        }

        /// <summary>
        /// 获取桌子从什么数字开始
        /// </summary>
        /// <returns>The table start number.</returns>
        /// <param name="tableType">Table type.</param>
        public static int GetTableStartNum(enTableType tableType)
        {
            // Returns the same values as GetTableMidNum for each of the three types, and -1 for
            // any other.
            switch (tableType)
            {
                case enTableType.T24:
                    return 12;
                case enTableType.T36:
                    return 18;
                case enTableType.T50:
                    return 25;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 根据下注的Type获取bet区域 0 1-12  13-24   25-36   50第二区
        /// </summary>
        /// <returns>The two number bet index.</returns>
        /// <param name="betIndex">Bet index.</param>
        public static int Get2To1Index(enTableType tableType, int betIndex)
        {
            // Maps a bet index to one of three columns by its remainder mod 3: 1 → 0, 2 → 1 and 0
            // → 2, e.g. 7 → 0, 8 → 1 and 36 → 2. T50 always gets -1.
            if (tableType != enTableType.T50)
            {
                if (betIndex % 3 == 1)
                    return 0;
                else if (betIndex % 3 == 2)
                    return 1;
                else
                    return 2;
            }
            else
            {
                return -1;
            }

        }

        /// <summary>
        /// 获取2to1投注的下标
        /// </summary>
        /// <returns>The column index.</returns>
        /// <param name="tableType">Table type.</param>
        /// <param name="betIndex">Bet index.</param>
        public static int Get2To1BetIndex(enTableType tableType, int betIndex)
        {
            // Same column mapping as Get2To1Index; for T50, -1 is returned before the remainder is
            // taken.
            if (tableType == enTableType.T50)
                return -1;

            int rest = betIndex % 3;
            if (rest == 1)
                return 0;
            if (rest == 2)
                return 1;
            return 2;
        }

        /// <summary>
        /// 对text内容进行调整
        /// </summary>
        /// <param name="text"></param>
        /// <param name="max"></param>
        public static void FitTextSize(Text text, int max)
        {
            // Gives the same result as AutoFixTextSize with the fit test moved into the loop
            // condition: shrink by 2 from max while the text is wider than its rect and the size
            // is above 10.
            text.fontSize = max;
            int currentSize = max;
            while (currentSize > 10 && text.preferredWidth > text.rectTransform.sizeDelta.x)
            {
                text.fontSize -= 2;
                currentSize = text.fontSize;
            }
        }

        /// <summary>
        /// 筹码数值
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetChipText(long number)
        {
            // Same output as GetKg. Amounts below 1000 are returned as is; otherwise the thousands
            // part, with the remainder dropped, is grouped and suffixed with k, e.g. 25400 →
            // Grouped(25) + "k".
            if (number < 1000)
                return number.ToString();
            return CoinFormat.Grouped(number / 1000) + "k";
        }
    }
}
