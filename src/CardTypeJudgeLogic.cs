/*
 * Sorts a four-card hand into one of four named patterns and returns the matching localized label.
 * JudgeCardType splits each card code into its tens and ones digits and stores them in a shared
 * static table. The private checks read only that table, so they are meaningful only right after
 * JudgeCardType has filled it. The checks run from rarest to most common, and the first match
 * wins.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 牌型结果逻辑处理类
/// </summary>
public class CardTypeJudgeLogic
{
	/// <summary>
	/// 牌型结果值
	/// </summary>
	private static List<int> LIST_CARD_VALUE = new List<int>();
	private static List<int> LIST_CARD_COLOR = new List<int>();
	private static List<int> LIST_CARD_FLOWER = new List<int>();

	//2维每列一个牌的大小与花色 第二维0白色大小 1红色大小 
	private static int[,] m_Full_card_two_value = new int[4, 2];

	/// <summary>
	/// 根据牌判断牌型
	/// </summary>
	public static string GetCardShowTypeByCards(int[] Cards)
    {
		// Any count other than four logs an error and returns an empty string, which is also what
		// a hand matching no pattern returns.
		if (Cards.Length != 4)
		{
			Debug.LogError("CardTypeJudgeLogic : Error cards count: " + Cards.Length);
			return string.Empty;
		}
		var type = JudgeCardType(Cards);

		if (type == LocKey.KEY_NONE)
        {
			return string.Empty;
        }
        else
        {
			return LocManager.GetInstance().GetText(type);
		}
	}
    #region Panda Poker
    /// <summary>
    /// 拼点游戏 1
    /// </summary>
    /// <param name="cards"></param>
    /// <returns></returns>
    public static LocKey JudgeCardType(int[] cards)
	{
		//牌值初始化
		for (var i = 0; i < 4; i++)
		{
			m_Full_card_two_value[i, 1] = 0;
			m_Full_card_two_value[i, 0] = 0;
		}

		LIST_CARD_VALUE.Clear();
		LIST_CARD_COLOR.Clear();
		LIST_CARD_FLOWER.Clear();
		// The null test guards only this copy; the digit split below still indexes cards directly
		// and needs at least four entries.
		if (cards != null)
			for (var i = 0; i < cards.Length; i++)
			{
				LIST_CARD_VALUE.Add(cards[i]);
			}
		for (var i = 0; i < 4; i++)
		{
			// Card 42 stores 2 in column 1 and 4 in column 0; digits above the tens place are
			// dropped, so 123 stores 3 and 2.
			m_Full_card_two_value[i, 1] = cards[i] % 10;
			m_Full_card_two_value[i, 0] = cards[i] / 10 % 10;
		}

		// Order matters: four 33 cards are both paired and sum to 6 per card, and they are
		// reported as the six-god pattern because that check runs first.
		if (CheckPanda())
			return LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD;
		if (CheckSymetry())
			return LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES;
		if (CheckBig())
			return LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES;
		if (CheckSmall())
			return LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES;

		return LocKey.KEY_NONE;
	}


	/// <summary>
	/// 小牌型
	/// </summary>
	/// <returns></returns>
    static bool CheckSmall()
    {
        // For example, 10, 10, 20, 30 sum to 1+1+2+3 = 7, which is at most 9.
        return (GetDotValue(false) <= 9);
    }


    /// <summary>
    /// 大牌型
    /// </summary>
    /// <returns></returns>
    static bool CheckBig()
    {
		// For example, 99, 99, 99, 66 sum to 18+18+18+12 = 66, which reaches the threshold of 39.
		return (GetDotValue(true) >= 39);
    }

    /// <summary>
    /// 成对类型
    /// </summary>
    /// <returns></returns>
    static bool CheckSymetry()
    {
        for (int i = 0; i < 4; i++)
        {
            if (m_Full_card_two_value[i, 0] != m_Full_card_two_value[i, 1])
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 熊猫类型
    /// </summary>
    /// <returns></returns>
    static bool CheckPanda()
    {
        for (int i = 0; i < 4; i++)
        {
            if ((m_Full_card_two_value[i, 0] + m_Full_card_two_value[i, 1]) != 6)
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    #region OpenPoker Mstd
    /// <summary>
    /// 获取点数
    /// </summary>
    /// <param name="status"></param>
    /// <returns></returns>
    private static int GetDotValue(bool status)
    {
        int dot = 0;
        for (int i = 0; i < 4; i++)
        {
            if (m_Full_card_two_value[i, 0] == 0 && m_Full_card_two_value[i, 1] == 0 && status)
            {
                continue;
            }
            else
            {
                dot += m_Full_card_two_value[i, 0] + m_Full_card_two_value[i, 1];
            }
        }
        return dot;
    }
    #endregion
}
