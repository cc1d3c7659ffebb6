/*
 * Classifies a four-card hand into one of four winning patterns and turns the result into
 * localized text. Each card is an int whose tens digit and ones digit are its two halves. Get
 * splits the cards into the shared static mShow table, then tries the pattern checks in a fixed
 * order and returns the first match or KEY_NONE. Judge is the public entry: it checks the card
 * count first.
 */
using CaltaTec;
using System.Collections.Generic;
using UnityEngine;
using GameModule;

public class CardTypeJudgeLogic
{
    /// <summary>
    /// Static buffers shared by every call; Get resets them each time, so a result depends only on
    /// the cards passed.
    /// </summary>
    private static List<int> mListCards = new List<int>();
    private static List<int> mHanddown = new List<int>();
    private static List<int> mFiveCards = new List<int>();
    /// <summary>
    /// Row j holds card j: column 0 is the tens digit and column 1 is the ones digit.
    /// </summary>
    private static int[,] mShow = new int[4, 2];

    public static KEY_POINTGAME5_WIN_TYPE Get(int[] cards)
    {
        for (int j = 0; j < 4; j++)
        {
            CardTypeJudgeLogic.mShow[j, 1] = 0;
            CardTypeJudgeLogic.mShow[j, 0] = 0;
        }
        CardTypeJudgeLogic.mListCards.Clear();
        CardTypeJudgeLogic.mHanddown.Clear();
        CardTypeJudgeLogic.mFiveCards.Clear();
        if (cards != null)
        {
            for (int k = 0; k < cards.Length; k++)
            {
                CardTypeJudgeLogic.mListCards.Add(cards[k]);
            }
        }
        // Only the first four entries are read, and higher digits are dropped, so 123 gives tens 2
        // and ones 3, and 42 gives 4 and 2.
        for (int j = 0; j < 4; j++)
        {
            CardTypeJudgeLogic.mShow[j, 1] = cards[j] % 10;
            CardTypeJudgeLogic.mShow[j, 0] = cards[j] / 10 % 10;
        }
        // The order of checks sets precedence: a hand of four 33 cards fits both six-god and twin,
        // and returns six-god.
        if (CardTypeJudgeLogic.IsSixGod())
        {
            return LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD;
        }
        if (CardTypeJudgeLogic.IsTwinSeries())
        {
            return LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES;
        }
        if (CardTypeJudgeLogic.IsBigSeries())
        {
            return LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES;
        }
        if (CardTypeJudgeLogic.IsSmallSeries())
        {
            return LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES;
        }
        return LocKey.KEY_NONE;
    }

    /// <summary>
    /// True when every card's two digits add to 6, as in 15, 24, 33, 60.
    /// </summary>
    private static bool IsSixGod()
    {
        for (int j = 0; j < 4; j++)
        {
            if (CardTypeJudgeLogic.mShow[j, 0] + CardTypeJudgeLogic.mShow[j, 1] != 6)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// True when every card shows the same digit twice, as in 11, 22, 33, 44.
    /// </summary>
    private static bool IsTwinSeries()
    {
        for (int i = 0; i < 4; i++)
        {
            if (CardTypeJudgeLogic.mShow[i, 0] != CardTypeJudgeLogic.mShow[i, 1])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The total of all eight digits must be at least 39, e.g. 66, 66, 55, 43 gives 12+12+10+7 =
    /// 41.
    /// </summary>
    private static bool IsBigSeries()
    {
        return CardTypeJudgeLogic.SumPoints(true) >= 39;
    }

    /// <summary>
    /// The total of all eight digits must be at most 9, e.g. 10, 2, 30, 11 gives 1+2+3+2 = 8.
    /// </summary>
    private static bool IsSmallSeries()
    {
        return CardTypeJudgeLogic.SumPoints(false) <= 9;
    }

    private static int SumPoints(bool skipBlank)
    {
        int num = 0;
        for (int j = 0; j < 4; j++)
        {
            // With skipBlank set, a card whose digits are both 0 is skipped; it would add 0
            // anyway, so both callers get the plain digit sum.
            if (CardTypeJudgeLogic.mShow[j, 0] == 0 && CardTypeJudgeLogic.mShow[j, 1] == 0 && skipBlank)
            {
                num = num;
            }
            else
            {
                num += CardTypeJudgeLogic.mShow[j, 0] + CardTypeJudgeLogic.mShow[j, 1];
            }
        }
        return num;
    }

    public static string Judge(int[] cards)
    {
        // Any count other than four logs an error and yields an empty string instead of reaching
        // Get, which indexes four cards.
        if (cards.Length != 4)
        {
            Debug.LogError("CardTypeJudgeLogic : Error cards count: " + cards.Length);
            return string.Empty;
        }
        KEY_POINTGAME5_WIN_TYPE key = CardTypeJudgeLogic.Get(cards);
        if (key != LocKey.KEY_NONE)
        {
            // A match resolves to localized text through LocManager; no match also gives an empty
            // string.
            return Singleton<LocManager>.GetInstance().btv(key);
        }
        return string.Empty;
    }
}
