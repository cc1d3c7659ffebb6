/*
 * Holds shared static tables and layout, timing and count constants as readonly fields, plus three
 * static helpers: one shrinks a UI Text's font until its preferred width fits its rect, one
 * returns a fixed card total, and one shortens amounts of a thousand or more to a "k" form through
 * CoinFormat.Grouped. The class keeps no state between calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Obsato;

internal class NumberFormat {

	/// <summary>
	/// Each A, B and C pair of slot tables splits a range between its two arrays, with every value
	/// appearing exactly once: A covers 1 to 24, B covers 1 to 36, and C covers 0 to 49 in two
	/// arrays of 25.
	/// </summary>
	internal static readonly int[] EvenSlotsA = new int[] { 2,4,6,8,10,11,13,15,17,20,22,24 };
	internal static readonly int[] OddSlotsA = new int[] { 1,3,5,7,9,12,14,16,18,19,21,23 };

	internal static readonly int[] EvenSlotsB = new int[] { 2,4,6,8,10,11,13,15,17
, 20,22,24,26,28,29,31,33,35 };
	internal static readonly int[] OddSlotsB = new int[] { 1,3,5,7,9,12,14,16,18
, 19,21,23,25,27,30,32,34,36 };

	internal static readonly int[] EvenSlotsC = new int[] { 0,2,4,6,8,11,13,15,17,19
, 20,22,24,26,28,31,33,35,37,39,40,42,44,46,48 };

	internal static readonly int[] OddSlotsC = new int[] { 1,3,5,7,9,10,12,14,16,18
, 21,23,25,27,29,30,32,34,36,38,41,43,45,47,49 };

	internal static readonly int[] FourCardSetsA = new int[] { 123,1345,2345,3124 };
	internal static readonly int[] FourCardSetsB = new int[] { 1234,2456,3456,4235 };

	/// <summary>
	/// Lists the digits 1 to 5, then every pair of distinct digits from 1 to 5 as a two-digit
	/// number with the smaller digit first; SixPairSets lists all fifteen such pairs drawn from 1
	/// to 6.
	/// </summary>
	internal static readonly int[] FivePairSets = new int[] { 1, 2, 3, 4, 5, 12, 13, 14, 15, 23, 24, 25, 34, 35, 45 };
	internal static readonly int[] SixPairSets = new int[] { 12, 13, 14, 15, 16, 23, 24, 25, 26, 34, 35, 36, 45, 46, 56 };

    internal static readonly float OffsetXLeft = -100;
    internal static readonly float OffsetXCenter = -100;
    internal static readonly float OffsetXRight = -100;

    internal static readonly float PanelWidth = 150;
    internal static readonly float OffsetYBottom = -100;

    internal static readonly Vector2 LabelOffset = new Vector2(0, 17);
    internal static readonly Vector2 ChipOffset = new Vector2(34, -117);

    internal static readonly Vector2 IconOffset = new Vector2(16, 0);

    internal static readonly Vector3 HoverScale = new Vector3(0.95f, 0.95f, 1f);
	internal static readonly Vector3 PressedScale = new Vector3(0.8f, 0.8f, 1f);

    internal static readonly float FadeInTime = 0.5f;
    internal static readonly float FadeOutTime = 0.5f;

    internal static readonly int StartStep = 1;
    internal static readonly int StepCount = 2;
    internal static readonly int MinStep = 1;
    internal static readonly int MaxRounds = 20;
    internal static readonly int DeckSize = 49;
    internal static readonly int PlayerLimit = 2;
    internal static readonly int BaseRate = 1;
    internal static readonly int MinBet = 1;
    internal static readonly int BetStep = 2;
    internal static readonly int BonusStep = 3;
    internal static readonly int MaxBonusRounds = 20;
    internal static readonly int MaxDrawCount = 48;
    internal static readonly int LastIndex = 19;
    internal static readonly int TableSize = 49;
    internal static readonly int RetryLimit = 2;
    internal static readonly int FirstLevel = 1;
    internal static readonly int MinLevel = 1;
    internal static readonly int LevelStepA = 11;
    internal static readonly int LevelStepB = 21;
    internal static readonly int LevelStepC = 31;
    internal static readonly int LevelStepD = 41;
    internal static readonly int DefaultLevel = 1;
    internal static readonly int SeatCount = 13;
    internal static readonly int MaxSeatIndex = 31;

    internal static readonly string BetLabel = "BET";
    internal static readonly string WinLabel = "WIN";
    internal static readonly string VoidLabel = "VOID";
    internal static readonly string PendingLabel = "PENDING";

    internal static readonly float ShortDelay = 0.5f;
    internal static readonly float LongDelay = 0.5f;

    /// <summary>
    /// Starts at the given size and lowers it by 2 per pass while the text's preferred width
    /// exceeds its rect width. The check runs only while the size is above 10, so a start of 13
    /// that never fits ends at 9, and a start of 10 or less is left unchanged.
    /// </summary>
    internal static void ShrinkTextToFit(Text text, int size)
    {
        text.fontSize = size;
        int get = size;
        while (get > 10) // 初始固定 fontsize最小
        {
            if (text.preferredWidth > text.rectTransform.sizeDelta.x)
            {
                text.fontSize -= 2;
                get = text.fontSize;
            }
            else
            {
                break;
            }
        }
    }

    internal static int GetCardTotal()
    {
        return 37;
    }

    /// <summary>
    /// Amounts below 1000, including every negative one, print as plain digits. Larger ones are
    /// divided by 1000 with truncation, so 25999 becomes 25, which is passed to CoinFormat.Grouped
    /// with "k" appended.
    /// </summary>
    internal static string FormatShortAmount(long local_number)
    {
        string local_get = string.Empty;
        if (local_number < 1000)
        {
            local_get = local_number.ToString();
        }
        else
        {
            local_number = local_number / 1000;
            local_get = CoinFormat.Grouped(local_number) + "k";
        }
        return local_get;
    }
}
