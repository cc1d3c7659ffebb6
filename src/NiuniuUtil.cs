/*
 * A static holder for fixed lookup tables, layout, timing and status constants, plus two display
 * helpers: one shortens large numbers and one shrinks a Text's font until it fits.
 */
using UnityEngine;
using UnityEngine.UI;

static class NiuniuUtil {
	/// <summary>
	/// Takes no input and always returns 51.
	/// </summary>
	static public int IndexOf() {
		return 51;
	}
	/// <summary>
	/// Each Black/Red pair is disjoint and together they cover a contiguous range: the Short pair
	/// covers 1–24, the plain pair 1–36, and the Long pair 0–49. Keep that property when editing
	/// one list of a pair.
	/// </summary>
	internal static readonly int[] BlackNumsShort = { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24 };
	internal static readonly int[] RedNumsShort = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23 };
	internal static readonly int[] BlackNums = { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };
	internal static readonly int[] REdNums = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
	internal static readonly int[] BlackNumsLong = { 0, 2, 4, 6, 8, 11, 13, 15, 17, 19, 20, 22, 24, 26, 28, 31, 33, 35, 37, 39, 40, 42, 44, 46, 48 };
	internal static readonly int[] RedNumsLong = { 1, 3, 5, 7, 9, 10, 12, 14, 16, 18, 21, 23, 25, 27, 29, 30, 32, 34, 36, 38, 41, 43, 45, 47, 49 };
	internal static readonly int[] ComboCodes = { 123, 1345, 2345, 3124 };
	/// <summary>
	/// Holds the single digits 1–5, followed by every ascending two-digit combination of distinct
	/// digits 1–5, giving 15 entries.
	/// </summary>
	internal static readonly int[] PairCodes = { 1, 2, 3, 4, 5, 12, 13, 14, 15, 23, 24, 25, 34, 35, 45 };
	internal static readonly float PosOffset1 = -100f;
	internal static readonly float PosOffset2 = -100f;
	internal static readonly float PosOffset3 = -100f;
	internal static readonly float PosOffset4 = 150f;
	internal static readonly float PosOffset5 = -100f;
	internal static readonly Vector2 AnchorOffset1 = new Vector2(0f, 17f);
	internal static readonly Vector2 AnchorOffset2 = new Vector2(34f, -166f);
	internal static readonly Vector2 AnchorOffset3 = new Vector2(16f, 0f);
	internal static readonly Vector3 ScaleNormal = new Vector3(0.95f, 0.95f, 1f);
	internal static readonly Vector3 ScaleSmall = new Vector3(0.75f, 0.75f, 1f);
	internal static readonly float AnimDuration1 = 0.5f;
	internal static readonly float AnimDuration2 = 0.5f;
	internal static readonly int IntValue1 = 1;
	internal static readonly int IntValue2 = 2;
	internal static readonly int IntValue3 = 1;
	internal static readonly int IntValue4 = 20;
	internal static readonly int IntValue5 = 49;
	internal static readonly int IntValue6 = 2;
	internal static readonly int IntValue7 = 1;
	internal static readonly int IntValue8 = 1;
	internal static readonly int IntValue9 = 2;
	internal static readonly int IntValue10 = 3;
	internal static readonly int IntValue11 = 20;
	internal static readonly int IntValue12 = 48;
	internal static readonly int IntValue13 = 19;
	internal static readonly int IntValue14 = 49;
	internal static readonly int IntValue15 = 2;
	internal static readonly int IntValue16 = 1;
	internal static readonly int RowStart1 = 1;
	internal static readonly int RowStart2 = 11;
	internal static readonly int RowStart3 = 21;
	internal static readonly int RowStart4 = 31;
	internal static readonly int RowStart5 = 41;
	internal static readonly int IntValue17 = 1;
	internal static readonly int IntValue18 = 13;
	internal static readonly int IntValue19 = 31;
	internal static readonly string StatusBet = "BET";
	internal static readonly string StatusWin = "WIN";
	internal static readonly string StatusVoid = "VOID";
	internal static readonly string StatusPending = "PENDING";
	internal static readonly float FadeTime1 = 0.5f;
	internal static readonly float FadeTime2 = 0.5f;

	/// <summary>
	/// Values under 1000, including negatives, print as-is. Larger values are integer-divided by
	/// 1000 before grouping, so the thousands part is truncated: 1999 is grouped as 1 before the k
	/// suffix.
	/// </summary>
	internal static string FormatNumber(long value) {
		string result = string.Empty;
		if (value < 1000L) {
			result = value.ToString();
		} else {
			value /= 1000L;
			result = CoinFormat.Grouped(value) + "k";
		}
		return result;
	}

	/// <summary>
	/// Font size drops by 2 while the preferred width exceeds the rect width and the size is still
	/// above 10. Example: starting at 15 with text that never fits, the size goes 13, 11, 9, then
	/// stops at 9. A starting size of 10 or less is never checked.
	/// </summary>
	internal static void FitFontSize(Text text, int size) {
		text.fontSize = size;
		int current = size;
		while (current > 10) {
			if (text.preferredWidth > text.rectTransform.sizeDelta.x) {
				text.fontSize -= 2;
				current = text.fontSize;
			} else {
				break;
			}
		}
	}
}
