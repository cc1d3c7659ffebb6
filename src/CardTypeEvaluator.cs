/*
 * Classifies a poker-style hand from two card arrays, such as hole and board cards, into a numeric
 * type, and can turn that type into a localized name. Each card is an int whose value / 16 is the
 * suit (0–3) and whose value % 16 is the rank, with 1 as ace. GetCardType clears and refills four
 * shared static collections, then runs checks from strongest to weakest over them. The private
 * checks read only that shared state, so they are valid only right after GetCardType fills it.
 * Overlapping calls would overwrite each other's data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CardTypeEvaluator
{
	public static int EvaluateCards(int[] firstCards, int[] secondCards)
	{
		return CardTypeEvaluator.GetCardType(firstCards, secondCards);
	}

	public CardTypeEvaluator()
	{
	}

	/// <summary>
	/// Relies on cardSuits being sorted so that equal suits sit together. It counts runs of equal
	/// values and succeeds as soon as one run reaches 5.
	/// </summary>
	private static bool IsFlush()
	{
		int num = 0;
		int num2 = -1;
		for (int i = 0; i < CardTypeEvaluator.cardSuits.Count; i++)
		{
			bool flag = num2 != CardTypeEvaluator.cardSuits[i];
			if (flag)
			{
				num2 = CardTypeEvaluator.cardSuits[i];
				num = 1;
			}
			else
			{
				num++;
			}
			bool flag2 = num == 5;
			if (flag2)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Scans each suit's row of suitRankGrid over columns 1–14 for five set cells in a row. Because
	/// an ace is also marked at column 14, both A-2-3-4-5 (columns 1–5) and 10-J-Q-K-A (columns
	/// 10–14) count.
	/// </summary>
	private static bool IsStraightFlush()
	{
		int num = 0;
		int num2 = 0;
		for (int i = 1; i < 15; i++)
		{
			bool flag = CardTypeEvaluator.suitRankGrid[num, i] == 1;
			if (flag)
			{
				num2++;
			}
			else
			{
				num2 = 0;
			}
			bool flag2 = num2 == 5;
			if (flag2)
			{
				return true;
			}
		}
		num = 1;
		num2 = 0;
		for (int i = 1; i < 15; i++)
		{
			bool flag3 = CardTypeEvaluator.suitRankGrid[num, i] == 1;
			if (flag3)
			{
				num2++;
			}
			else
			{
				num2 = 0;
			}
			bool flag4 = num2 == 5;
			if (flag4)
			{
				return true;
			}
		}
		num = 2;
		num2 = 0;
		for (int i = 1; i < 15; i++)
		{
			bool flag5 = CardTypeEvaluator.suitRankGrid[num, i] == 1;
			if (flag5)
			{
				num2++;
			}
			else
			{
				num2 = 0;
			}
			bool flag6 = num2 == 5;
			if (flag6)
			{
				return true;
			}
		}
		num = 3;
		num2 = 0;
		for (int i = 1; i < 15; i++)
		{
			bool flag7 = CardTypeEvaluator.suitRankGrid[num, i] == 1;
			if (flag7)
			{
				num2++;
			}
			else
			{
				num2 = 0;
			}
			bool flag8 = num2 == 5;
			if (flag8)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Walks the sorted ranks, skipping duplicates and extending the run when a rank is one more
	/// than the last. For example, 3,4,4,5,6,7 reaches a run of 5 at the 7.
	/// </summary>
	private static bool IsStraight()
	{
		int num = 0;
		int num2 = -10;
		for (int i = 0; i < CardTypeEvaluator.cardRanks.Count; i++)
		{
			bool flag = num2 == CardTypeEvaluator.cardRanks[i];
			if (!flag)
			{
				bool flag2 = num2 + 1 != CardTypeEvaluator.cardRanks[i];
				if (flag2)
				{
					num2 = CardTypeEvaluator.cardRanks[i];
					num = 1;
				}
				else
				{
					num2 = CardTypeEvaluator.cardRanks[i];
					num++;
				}
			}
			bool flag3 = num == 5;
			if (flag3)
			{
				return true;
			}
		}
		// Handles an ace that ends a straight above a king: the run still open after the loop
		// gains one. For 1,10,11,12,13 the loop ends with a run of 4 (10–13), and the ace makes 5.
		bool flag4 = CardTypeEvaluator.cardRanks[CardTypeEvaluator.cardRanks.Count - 1] == 13 && CardTypeEvaluator.cardRanks.Count > 0 && CardTypeEvaluator.cardRanks[0] == 1;
		if (flag4)
		{
			num++;
			bool flag5 = num == 5;
			if (flag5)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Types 0 and 1 give an empty string. Higher types map by an offset to a LocKey value, so type
	/// 5 reads LocKey 5 - 2 + 154 = 157.
	/// </summary>
	public static string GetCardTypeName(int[] a, int[] b)
	{
		int num = CardTypeEvaluator.GetCardType(a, b);
		Debug.LogError("GetCardType:::::" + num);
		bool flag = num == 0 || num == 1;
		string result;
		if (flag)
		{
			result = string.Empty;
		}
		else
		{
			result = Singleton<LocManager>.GetInstance().GetText((LocKey)(num - 2 + 154));
		}
		return result;
	}

	/// <summary>
	/// Subtraction gives ascending order. Ranks are under 16, so it cannot overflow.
	/// </summary>
	private static int CompareRanks(int a, int b)
	{
		return a - b;
	}

	/// <summary>
	/// Has the same logic as GetCardTypeName.
	/// </summary>
	public static string GetCardTypeText(int[] firstCards, int[] secondCards)
	{
		int num = CardTypeEvaluator.GetCardType(firstCards, secondCards);
		Debug.LogError("GetCardType:::::" + num);
		bool flag = num == 0 || num == 1;
		string result;
		if (flag)
		{
			result = string.Empty;
		}
		else
		{
			result = Singleton<LocManager>.GetInstance().GetText((LocKey)(num - 2 + 154));
		}
		return result;
	}

	/// <summary>
	/// Returns 10 for a royal flush, 9 for a straight flush, 6 for a flush and 5 for a straight.
	/// Otherwise it returns the rank-group result: 8, 7, 4, 3, 2 or 1.
	/// </summary>
	public static int GetCardType(int[] a, int[] b)
	{
		// Resetting here is required because the grid and lists are static and keep the previous
		// call's cards.
		for (int i = 0; i < 4; i++)
		{
			for (int j = 0; j < 15; j++)
			{
				CardTypeEvaluator.suitRankGrid[i, j] = 0;
			}
		}
		CardTypeEvaluator.allCards.Clear();
		CardTypeEvaluator.cardRanks.Clear();
		CardTypeEvaluator.cardSuits.Clear();
		// A null array is treated as contributing no cards.
		bool flag = a != null;
		if (flag)
		{
			for (int i = 0; i < a.Length; i++)
			{
				CardTypeEvaluator.allCards.Add(a[i]);
			}
		}
		bool flag2 = b != null;
		if (flag2)
		{
			for (int i = 0; i < b.Length; i++)
			{
				CardTypeEvaluator.allCards.Add(b[i]);
			}
		}
		for (int i = 0; i < CardTypeEvaluator.allCards.Count; i++)
		{
			CardTypeEvaluator.cardRanks.Add(CardTypeEvaluator.allCards[i] % 16);
			CardTypeEvaluator.cardSuits.Add(CardTypeEvaluator.allCards[i] / 16);
			CardTypeEvaluator.suitRankGrid[CardTypeEvaluator.allCards[i] / 16, CardTypeEvaluator.allCards[i] % 16] = 1;
			bool flag3 = CardTypeEvaluator.allCards[i] % 16 == 1;
			if (flag3)
			{
				// Marks an ace again at column 14 so that runs in the grid can end on an ace.
				CardTypeEvaluator.suitRankGrid[CardTypeEvaluator.allCards[i] / 16, 14] = 1;
			}
		}
		CardTypeEvaluator.cardRanks.Sort(CardTypeEvaluator.CompareRanks);
		CardTypeEvaluator.cardSuits.Sort(CardTypeEvaluator.CompareSuits);
		int num = 1;
		// With fewer than five cards, only pair, trips and quads groupings are possible, so the
		// straight and flush checks are skipped.
		bool flag4 = CardTypeEvaluator.allCards.Count < 5;
		if (flag4)
		{
			num = CardTypeEvaluator.GetRankGroupType();
		}
		else
		{
			bool flag5 = CardTypeEvaluator.IsRoyalFlush();
			if (flag5)
			{
				return 10;
			}
			bool flag6 = CardTypeEvaluator.IsStraightFlush();
			if (flag6)
			{
				return 9;
			}
			num = CardTypeEvaluator.GetRankGroupType();
			// Quads and full house (8, 7) come from the rank groups but outrank a flush and a
			// straight, so they return before those checks.
			bool flag7 = num == 8 || num == 7;
			if (flag7)
			{
				return num;
			}
			bool flag8 = CardTypeEvaluator.IsFlush();
			if (flag8)
			{
				return 6;
			}
			bool flag9 = CardTypeEvaluator.IsStraight();
			if (flag9)
			{
				return 5;
			}
		}
		return num;
	}

	/// <summary>
	/// Checks columns 10–14 of each suit in turn. Column 14 is the ace copy set in GetCardType.
	/// </summary>
	private static bool IsRoyalFlush()
	{
		int num = 0;
		bool flag = CardTypeEvaluator.suitRankGrid[num, 10] == 1 && CardTypeEvaluator.suitRankGrid[num, 11] == 1 && CardTypeEvaluator.suitRankGrid[num, 12] == 1 && CardTypeEvaluator.suitRankGrid[num, 13] == 1 && CardTypeEvaluator.suitRankGrid[num, 14] == 1;
		bool result;
		if (flag)
		{
			result = true;
		}
		else
		{
			num = 1;
			bool flag2 = CardTypeEvaluator.suitRankGrid[num, 10] == 1 && CardTypeEvaluator.suitRankGrid[num, 11] == 1 && CardTypeEvaluator.suitRankGrid[num, 12] == 1 && CardTypeEvaluator.suitRankGrid[num, 13] == 1 && CardTypeEvaluator.suitRankGrid[num, 14] == 1;
			if (flag2)
			{
				result = true;
			}
			else
			{
				num = 2;
				bool flag3 = CardTypeEvaluator.suitRankGrid[num, 10] == 1 && CardTypeEvaluator.suitRankGrid[num, 11] == 1 && CardTypeEvaluator.suitRankGrid[num, 12] == 1 && CardTypeEvaluator.suitRankGrid[num, 13] == 1 && CardTypeEvaluator.suitRankGrid[num, 14] == 1;
				if (flag3)
				{
					result = true;
				}
				else
				{
					num = 3;
					bool flag4 = CardTypeEvaluator.suitRankGrid[num, 10] == 1 && CardTypeEvaluator.suitRankGrid[num, 11] == 1 && CardTypeEvaluator.suitRankGrid[num, 12] == 1 && CardTypeEvaluator.suitRankGrid[num, 13] == 1 && CardTypeEvaluator.suitRankGrid[num, 14] == 1;
					if (flag4)
					{
						result = true;
					}
					else
					{
						result = false;
					}
				}
			}
		}
		return result;
	}

	private static int CompareSuits(int a, int b)
	{
		return a - b;
	}

	/// <summary>
	/// Counts groups of equal ranks in the sorted list: num2 counts pairs, num counts triples and
	/// result counts four-or-more. A group is tallied when the rank changes, and the last group is
	/// tallied after the loop.
	/// </summary>
	private static int GetRankGroupType()
	{
		int result = 0;
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		int num4 = -1;
		for (int i = 0; i < CardTypeEvaluator.cardRanks.Count; i++)
		{
			bool flag = num4 != CardTypeEvaluator.cardRanks[i];
			if (flag)
			{
				bool flag2 = num3 == 2;
				if (flag2)
				{
					num2++;
				}
				else
				{
					bool flag3 = num3 == 3;
					if (flag3)
					{
						num++;
					}
					else
					{
						bool flag4 = num3 >= 4;
						if (flag4)
						{
							result++;
						}
					}
				}
				num4 = CardTypeEvaluator.cardRanks[i];
				num3 = 1;
			}
			else
			{
				num3++;
			}
		}
		bool flag5 = num3 == 2;
		if (flag5)
		{
			num2++;
		}
		else
		{
			bool flag6 = num3 == 3;
			if (flag6)
			{
				num++;
			}
			else
			{
				bool flag7 = num3 >= 4;
				if (flag7)
				{
					result++;
				}
			}
		}
		bool flag8 = result > 0;
		int result2;
		if (flag8)
		{
			result2 = 8;
		}
		else
		{
			// Two triples, or a triple with a pair, both give 7. For example, ranks 3,3,3,7,7 give
			// num = 1 and num2 = 1, so the result is 7.
			bool flag9 = num > 1;
			if (flag9)
			{
				result2 = 7;
			}
			else
			{
				bool flag10 = num > 0 && num2 > 0;
				if (flag10)
				{
					result2 = 7;
				}
				else
				{
					bool flag11 = num > 0;
					if (flag11)
					{
						result2 = 4;
					}
					else
					{
						bool flag12 = num2 > 1;
						if (flag12)
						{
							result2 = 3;
						}
						else
						{
							bool flag13 = num2 > 0;
							if (flag13)
							{
								result2 = 2;
							}
							else
							{
								result2 = 1;
							}
						}
					}
				}
			}
		}
		return result2;
	}

	/// <summary>
	/// Both input arrays joined in order. The list is rebuilt on every GetCardType call.
	/// </summary>
	private static List<int> allCards = new List<int>();

	/// <summary>
	/// Ranks (card % 16), kept sorted for IsStraight and GetRankGroupType.
	/// </summary>
	private static List<int> cardRanks = new List<int>();

	/// <summary>
	/// Suits (card / 16), kept sorted for IsFlush.
	/// </summary>
	private static List<int> cardSuits = new List<int>();

	/// <summary>
	/// Rows are suits and columns are ranks. A cell is 1 when that card is present, and column 14
	/// also holds aces.
	/// </summary>
	private static int[,] suitRankGrid = new int[4, 15];
}
