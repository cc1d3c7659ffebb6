/*
 * Turns an integer card code into card art, rank text or a suit badge sprite loaded from
 * Resources. Codes come in four blocks of 13 spaced 16 apart: 1–13, 17–29, 33–45 and 49–61. Each
 * block maps to one suit suffix, and the rank is the code minus the block offset of 0, 16, 32 or
 * 48. Codes in the gaps, such as 14–16 or 62 and up, match no branch, so the loaders return null
 * and the text methods return an empty string. Resources.Load also yields null when no asset
 * exists at the built path, and the as-cast yields null when the asset has another type.
 */
using UnityEngine;

public class MahjongUtility
{
    /// <summary>
    /// Loads the large card texture from the PokerBig folder, with the path built as rank plus suit
    /// suffix. Example: code 27 falls in 17–29, so the rank is 27 − 16 = 11 and the path is
    /// "PokerBig/11_red".
    /// </summary>
    public static Texture GetMahjongIcon(int cardValue)
    {
        Texture curTexture = null;
        if (cardValue >= 1 && cardValue <= 13)
        {
            int value = cardValue;
            string color = "_square";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            int value = cardValue - 16;
            string color = "_red";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            int value = cardValue - 32;
            string color = "_blossom";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            int value = cardValue - 48;
            string color = "_black";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        return curTexture;
    }

    /// <summary>
    /// Builds the very same PokerBig paths as GetMahjongIcon, so both return the same texture for a
    /// given code.
    /// </summary>
    public static Texture GetTinyMahjongIcon(int cardValue)
    {
        Texture curTexture = null;
        if (cardValue >= 1 && cardValue <= 13)
        {
            int value = cardValue;
            string color = "_square";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            int value = cardValue - 16;
            string color = "_red";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            int value = cardValue - 32;
            string color = "_blossom";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            int value = cardValue - 48;
            string color = "_black";
            curTexture = Resources.Load("PokerBig/" + value + color, typeof(Texture)) as Texture;
        }
        return curTexture;
    }

    /// <summary>
    /// Uses the same code-to-path mapping, but loads a Sprite from the Poker folder; for example,
    /// code 49 gives rank 1 and "Poker/1_black".
    /// </summary>
    public static Sprite GetMahjongSprite(int cardValue)
    {
        Sprite curSprite = null;
        if (cardValue >= 1 && cardValue <= 13)
        {
            int value = cardValue;
            string color = "_square";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            int value = cardValue - 16;
            string color = "_red";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            int value = cardValue - 32;
            string color = "_blossom";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            int value = cardValue - 48;
            string color = "_black";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        return curSprite;
    }

    /// <summary>
    /// Identical mapping and folder to GetMahjongSprite, so both resolve the same asset for a given
    /// code.
    /// </summary>
    public static Sprite GetSmallMahjongSprite(int cardValue)
    {
        Sprite curSprite = null;
        if (cardValue >= 1 && cardValue <= 13)
        {
            int value = cardValue;
            string color = "_square";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            int value = cardValue - 16;
            string color = "_red";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            int value = cardValue - 32;
            string color = "_blossom";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            int value = cardValue - 48;
            string color = "_black";
            curSprite = Resources.Load("Poker/" + value + color, typeof(Sprite)) as Sprite;
        }
        return curSprite;
    }

    /// <summary>
    /// Reduces the code to a rank from 1 to 13 and renders it as A, 2–10, J, Q or K. Example: code
    /// 45 is in 33–45, so the rank is 13 and the result is "K"; code 42 gives rank 10 and "10".
    /// </summary>
    public static string GetMahjongValue(int cardValue)
    {
        string mCardValue = string.Empty;
        int value = 0;
        if (cardValue >= 1 && cardValue <= 13)
        {
            value = cardValue;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            value = cardValue - 16;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            value = cardValue - 32;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            value = cardValue - 48;
        }
        // A code outside every block leaves value at 0, which matches none of these branches, so
        // the result stays empty.
        if(value == 1)
        {
            mCardValue = "A";
        }
        else if(value <= 10 && value > 1)
        {
            mCardValue = value.ToString();
        }
        else if(value == 11)
        {
            mCardValue = "J";
        }
        else if(value == 12)
        {
            mCardValue = "Q";
        }
        else if(value == 13)
        {
            mCardValue = "K";
        }
        return mCardValue;
    }

    /// <summary>
    /// Produces the same rank text as GetMahjongValue, branch for branch.
    /// </summary>
    public static string GetSmallMahjongValue(int cardValue)
    {
        string mCardValue = string.Empty;
        int value = 0;
        if (cardValue >= 1 && cardValue <= 13)
        {
            value = cardValue;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            value = cardValue - 16;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            value = cardValue - 32;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            value = cardValue - 48;
        }
        if (value == 1)
        {
            mCardValue = "A";
        }
        else if (value <= 10 && value > 1)
        {
            mCardValue = value.ToString();
        }
        else if (value == 11)
        {
            mCardValue = "J";
        }
        else if (value == 12)
        {
            mCardValue = "Q";
        }
        else if (value == 13)
        {
            mCardValue = "K";
        }
        return mCardValue;
    }

    /// <summary>
    /// Texture version of the Poker folder lookup; the path is the one GetMahjongSprite builds, and
    /// only the requested asset type differs.
    /// </summary>
    public static Texture GetTinyMahjongIconb(int cardValue)
    {
        Texture curTexture = null;
        if (cardValue >= 1 && cardValue <= 13)
        {
            int value = cardValue;
            string color = "_square";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            int value = cardValue - 16;
            string color = "_red";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            int value = cardValue - 32;
            string color = "_blossom";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            int value = cardValue - 48;
            string color = "_black";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        return curTexture;
    }

    /// <summary>
    /// Picks a suit badge by block alone, ignoring rank: 1–13 uses flush3, 17–29 uses flush, 33–45
    /// uses flush4 and 49–61 uses flush2, all under the Color folder.
    /// </summary>
    public static Sprite GetColorSprite(int cardValue)
    {
        string spriteName = string.Empty;
        if (cardValue >= 1 && cardValue <= 13)
        {
            spriteName = "tips_sign_flush3";
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            spriteName = "tips_sign_flush";
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            spriteName = "tips_sign_flush4";
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            spriteName = "tips_sign_flush2";
        }
        // For a code in no block, spriteName stays empty and the load is still made with just the
        // folder prefix.
        return Resources.Load("Color/" + spriteName, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Same block-to-badge mapping as GetColorSprite.
    /// </summary>
    public static Sprite GetSmallColorSprite(int cardValue)
    {
        string spriteName = string.Empty;
        if (cardValue >= 1 && cardValue <= 13)
        {
            spriteName = "tips_sign_flush3";
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            spriteName = "tips_sign_flush";
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            spriteName = "tips_sign_flush4";
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            spriteName = "tips_sign_flush2";
        }
        return Resources.Load("Color/" + spriteName, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Same Poker folder texture lookup as GetTinyMahjongIconb.
    /// </summary>
    public static Texture GetSmallMahjongIcon(int cardValue)
    {
        Texture curTexture = null;
        if (cardValue >= 1 && cardValue <= 13)
        {
            int value = cardValue;
            string color = "_square";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 17 && cardValue <= 29)
        {
            int value = cardValue - 16;
            string color = "_red";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 33 && cardValue <= 45)
        {
            int value = cardValue - 32;
            string color = "_blossom";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        else if (cardValue >= 49 && cardValue <= 61)
        {
            int value = cardValue - 48;
            string color = "_black";
            curTexture = Resources.Load("Poker/" + value + color, typeof(Texture)) as Texture;
        }
        return curTexture;
    }
}
