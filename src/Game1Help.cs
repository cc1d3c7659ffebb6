/*
 * Turns a numeric card ID into a card resource or rank label. Each ID packs a suit block and a
 * rank from 1 to 13. The blocks start at 1, 17, 33 and 49, so subtracting 0, 16, 32 or 48 gives
 * the rank. IDs in the gaps, such as 14 to 16 or above 61, match no block. The loaders build a
 * path from the rank and a suit suffix and load it through Resources.Load, while GetCardTextName
 * maps the rank to A, 2 to 10, J, Q or K.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 转换牌面 工具类
/// </summary>
public class Game1Help
{
    //1~13 方块;17~29 红桃;33~45 梅花;49~61 黑桃
    public static Sprite GetCardSpecialLineA(int nValue)
    {
        string specialLineAColor = string.Empty;

        // Only a suit-dependent sprite name is chosen here; the rank within the block is not used.
        if (nValue >= 1 && nValue <= 13)
            specialLineAColor = "tips_sign_flush3";
        else if (nValue >= 17 && nValue <= 29)
            specialLineAColor = "tips_sign_flush";
        else if (nValue >= 33 && nValue <= 45)
            specialLineAColor = "tips_sign_flush4";
        else if (nValue >= 49 && nValue <= 61)
            specialLineAColor = "tips_sign_flush2";

        // The result is cast with 'as', so a missing or non-Sprite asset comes back as null.
        return Resources.Load("Color/" + specialLineAColor, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// 获取卡牌贴图(小牌图片,单色)
    /// </summary>
    /// <param name="nValue">牌的ID</param>
    /// <returns></returns>
    public static Texture GetCardTexture(int nValue)
    {
        Texture Card = null;
        int index = 0;
        string cardType = string.Empty;
        // Example: 35 falls in the third block, so index 3 and the suffix "_blossom" give the path
        // "Poker/3_blossom".
        if (nValue >= 1 && nValue <= 13)
        {
            index = nValue;
            cardType = "_square";
        }
        else if (nValue >= 17 && nValue <= 29)
        {
            index = nValue - 16;
            cardType = "_red";
        }
        else if (nValue >= 33 && nValue <= 45)
        {
            index = nValue - 32;
            cardType = "_blossom";
        }
        else if (nValue >= 49 && nValue <= 61)
        {
            index = nValue - 48;
            cardType = "_black";
        }

        // index stays 0 for any ID outside the four blocks, so such IDs return null without
        // touching Resources.
        if (index == 0 || cardType.Length == 0)
            return null;

        Card = Resources.Load("Poker/" + index + cardType, typeof(Texture)) as Texture;
        return Card;
    }

    /// <summary>
    /// 卡牌资源2(中牌图片,单色)
    /// </summary>
    /// <param name="nValue">牌ID</param>
    /// <returns></returns>
    public static Texture GetCardTexture2(int nValue)
    {
        Texture Card = null;
        int index = 0;
        string cardType = string.Empty;
        if (nValue >= 1 && nValue <= 13)
        {
            index = nValue;
            cardType = "_square";
        }
        else if (nValue >= 17 && nValue <= 29)
        {
            index = nValue - 16;
            cardType = "_red";
        }
        else if (nValue >= 33 && nValue <= 45)
        {
            index = nValue - 32;
            cardType = "_blossom";
        }
        else if (nValue >= 49 && nValue <= 61)
        {
            index = nValue - 48;
            cardType = "_black";
        }

        if (index == 0 || cardType.Length == 0)
            return null;

        // Uses the same ID mapping as GetCardTexture; only the resource folder differs.
        Card = Resources.Load("PokerBig/" + index + cardType, typeof(Texture)) as Texture;
        return Card;
    }

    /// <summary>
    /// 牌名字显示
    /// </summary>
    /// <param name="nValue">牌的ID</param>
    /// <returns></returns>
    public static string GetCardTextName(int nValue)
    {
        string str = string.Empty;
        int index = 0;
        if (nValue >= 1 && nValue <= 13)
        {
            index = nValue;
        }
        else if (nValue >= 17 && nValue <= 29)
        {
            index = nValue - 16;
        }
        else if (nValue >= 33 && nValue <= 45)
        {
            index = nValue - 32;
        }
        else if (nValue >= 49 && nValue <= 61)
        {
            index = nValue - 48;
        }

        // An ID outside the blocks leaves index 0, which matches no branch, so the result stays
        // empty. Example: 59 minus 48 is 11, which gives "J".
        if (index == 1)
        {
            str = "A";
        }
        else if (index <= 10 && index > 1)
        {
            str = index.ToString();
        }
        else if (index == 11)
        {
            str = "J";
        }
        else if (index == 12)
        {
            str = "Q";
        }
        else if (index == 13)
        {
            str = "K";
        }

        return str;
    }

    //1~13 方块;17~29 红桃;33~45 梅花;49~61 黑桃

    /// <summary>
    /// 根据牌的ID获取到对应的Sprite
    /// </summary>
    /// <param name="cardId"></param>
    /// <returns></returns>
    public static Sprite GetCardSprite(int cardId)
    {
        Sprite Card = null;
        int index = 0;
        string cardType = string.Empty;
        if (cardId >= 1 && cardId <= 13)
        {
            index = cardId;
            cardType = "_square";
        }
        else if (cardId >= 17 && cardId <= 29)
        {
            index = cardId - 16;
            cardType = "_red";
        }
        else if (cardId >= 33 && cardId <= 45)
        {
            index = cardId - 32;
            cardType = "_blossom";
        }
        else if (cardId >= 49 && cardId <= 61)
        {
            index = cardId - 48;
            cardType = "_black";
        }

        if (index == 0 || cardType.Length == 0)
            return null;

        // Uses the same folder and name as GetCardTexture but requests a Sprite; the 'as' cast
        // yields null when no asset of that type is loaded.
        Card = Resources.Load("Poker/" + index + cardType, typeof(Sprite)) as Sprite;
        return Card;
    }
}
