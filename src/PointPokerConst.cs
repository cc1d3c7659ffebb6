/*
 * Maps a card id to its rank text, a suit marker sprite and its face image. Ids fall in four
 * blocks of 13 spaced 16 apart (1–13, 17–29, 33–45, 49–61). The block picks a suit suffix or
 * marker name, and subtracting 0, 16, 32 or 48 gives the rank 1–13. The loaders build a Resources
 * path from rank and suffix and return null when the id is in no block; the text helpers return an
 * empty string instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointPokerConst
{
    /// <summary>
    /// Example: 59 is in the last block, and 59 - 48 = 11, returned as "J". Ids 0, 14–16, 30–32,
    /// 46–48 or above 61 leave the rank at 0 and return an empty string.
    /// </summary>
    public static string GetPointGame4BigShowPokerValue(int _pokerID)
    {
        string _pokerValue = string.Empty;

        int _tempValue = 0;
        if (_pokerID >= 1 && _pokerID <= 13)
        {
            _tempValue = _pokerID;
        }
        else if (_pokerID >= 17 && _pokerID <= 29)
        {
            _tempValue = _pokerID - 16;
        }
        else if (_pokerID >= 33 && _pokerID <= 45)
        {
            _tempValue = _pokerID - 32;
        }
        else if (_pokerID >= 49 && _pokerID <= 61)
        {
            _tempValue = _pokerID - 48;
        }

        // Checks run in order, so rank 1 becomes A, 2–10 their digits, and 11, 12, 13 become J, Q,
        // K.
        if (_tempValue == 1)
        {
            _pokerValue = "A";
        }
        else if (_tempValue <= 10 && _tempValue > 1)
        {
            _pokerValue = _tempValue.ToString();
        }
        else if (_tempValue == 11)
        {
            _pokerValue = "J";
        }
        else if (_tempValue == 12)
        {
            _pokerValue = "Q";
        }
        else if (_tempValue == 13)
        {
            _pokerValue = "K";
        }

        return _pokerValue;
    }

    /// <summary>
    /// Example: 35 gives rank 3 and suffix "_blossom", so it loads Poker/3_blossom as a Sprite.
    /// </summary>
    public static Sprite GetLoadPointPoker(int _tempValue)
    {
        Sprite _tempSprite = null;

        int _pPokerValue = 0;
        string _pPokerColor = string.Empty;

        // Each branch checks both ends of its block, so gap ids such as 14–16 fall through with
        // rank 0 and an empty suffix.
        if (_tempValue >= 1 && _tempValue <= 13)
        {
            _pPokerValue = _tempValue;
            _pPokerColor = "_square";
        }
        else if (_tempValue >= 17 && _tempValue <= 29)
        {
            _pPokerValue = _tempValue - 16;
            _pPokerColor = "_red";
        }
        else if (_tempValue >= 33 && _tempValue <= 45)
        {
            _pPokerValue = _tempValue - 32;
            _pPokerColor = "_blossom";
        }
        else if (_tempValue >= 49 && _tempValue <= 61)
        {
            _pPokerValue = _tempValue - 48;
            _pPokerColor = "_black";
        }

        // Rank 0 means the id is in none of the blocks, so nothing is loaded.
        if (_pPokerValue == 0 || _pPokerColor.Length == 0)
        {
            return null;
        }

        // Resources.Load returns null when no asset exists at the path, and the as cast yields
        // null if the asset is not a Sprite.
        _tempSprite = Resources.Load("Poker/" + _pPokerValue + _pPokerColor, typeof(Sprite)) as Sprite;

        return _tempSprite;
    }

    /// <summary>
    /// Same mapping as GetLoadPointPoker, but loads the Poker asset as a Texture; for example, id
    /// 17 loads Poker/1_red.
    /// </summary>
    public static Texture GetLoadPointPokerText(int _tempV)
    {
        Texture _tempSprite = null;

        int _pPokerValue = 0;
        string _pPokerColor = string.Empty;

        if (_tempV >= 1 && _tempV <= 13)
        {
            _pPokerValue = _tempV;
            _pPokerColor = "_square";
        }
        else if (_tempV >= 17 && _tempV <= 29)
        {
            _pPokerValue = _tempV - 16;
            _pPokerColor = "_red";
        }
        else if (_tempV >= 33 && _tempV <= 45)
        {
            _pPokerValue = _tempV - 32;
            _pPokerColor = "_blossom";
        }
        else if (_tempV >= 49 && _tempV <= 61)
        {
            _pPokerValue = _tempV - 48;
            _pPokerColor = "_black";
        }

        if (_pPokerValue == 0 || _pPokerColor.Length == 0)
        {
            return null;
        }

        _tempSprite = Resources.Load("Poker/" + _pPokerValue + _pPokerColor, typeof(Texture)) as Texture;

        return _tempSprite;
    }


    /// <summary>
    /// Identical path and asset type to GetLoadPointPokerText.
    /// </summary>
    public static Texture GetLoadPointPokerTexture(int _pokerID)
    {
        Texture _tempSprite = null;

        int _pPokerValue = 0;
        string _pPokerColor = string.Empty;

        if (_pokerID >= 1 && _pokerID <= 13)
        {
            _pPokerValue = _pokerID;
            _pPokerColor = "_square";
        }
        else if (_pokerID >= 17 && _pokerID <= 29)
        {
            _pPokerValue = _pokerID - 16;
            _pPokerColor = "_red";
        }
        else if (_pokerID >= 33 && _pokerID <= 45)
        {
            _pPokerValue = _pokerID - 32;
            _pPokerColor = "_blossom";
        }
        else if (_pokerID >= 49 && _pokerID <= 61)
        {
            _pPokerValue = _pokerID - 48;
            _pPokerColor = "_black";
        }

        if (_pPokerValue == 0 || _pPokerColor.Length == 0)
        {
            return null;
        }

        _tempSprite = Resources.Load("Poker/" + _pPokerValue + _pPokerColor, typeof(Texture)) as Texture;

        return _tempSprite;
    }

    /// <summary>
    /// Same as GetLoadPointPoker, returning the Poker folder asset as a Sprite.
    /// </summary>
    public static Sprite GetLoadPointPokerSprite(int _cardID)
    {
        Sprite _cardSprite = null;

        int _cardPoint = 0;
        string _cardSuit = string.Empty;

        // The suffix follows the block: _square, _red, _blossom and _black for the first through
        // fourth block.
        if (_cardID >= 1 && _cardID <= 13)
        {
            _cardPoint = _cardID;
            _cardSuit = "_square";
        }
        else if (_cardID >= 17 && _cardID <= 29)
        {
            _cardPoint = _cardID - 16;
            _cardSuit = "_red";
        }
        else if (_cardID >= 33 && _cardID <= 45)
        {
            _cardPoint = _cardID - 32;
            _cardSuit = "_blossom";
        }
        else if (_cardID >= 49 && _cardID <= 61)
        {
            _cardPoint = _cardID - 48;
            _cardSuit = "_black";
        }

        if (_cardPoint == 0 || _cardSuit.Length == 0)
        {
            return null;
        }

        _cardSprite = Resources.Load("Poker/" + _cardPoint + _cardSuit, typeof(Sprite)) as Sprite;

        return _cardSprite;
    }
    
    /// <summary>
    /// Reads from the PokerBig folder instead of Poker; for example, id 61 gives rank 13 and loads
    /// PokerBig/13_black as a Texture.
    /// </summary>
    public static Texture GetLoadPointPokerBigTexture(int _tempValue)
    {
        Texture _tempSprite = null;

        int _pPokerValue = 0;
        string _pPokerColor = string.Empty;

        if (_tempValue >= 1 && _tempValue <= 13)
        {
            _pPokerValue = _tempValue;
            _pPokerColor = "_square";
        }
        else if (_tempValue >= 17 && _tempValue <= 29)
        {
            _pPokerValue = _tempValue - 16;
            _pPokerColor = "_red";
        }
        else if (_tempValue >= 33 && _tempValue <= 45)
        {
            _pPokerValue = _tempValue - 32;
            _pPokerColor = "_blossom";
        }
        else if (_tempValue >= 49 && _tempValue <= 61)
        {
            _pPokerValue = _tempValue - 48;
            _pPokerColor = "_black";
        }

        if (_pPokerValue == 0 || _pPokerColor.Length == 0)
        {
            return null;
        }

        // The path is built from the same rank and suffix as the Poker loaders, with only the
        // folder changed.
        _tempSprite = Resources.Load("PokerBig/" + _pPokerValue + _pPokerColor, typeof(Texture)) as Texture;

        return _tempSprite;
    }

    /// <summary>
    /// Same PokerBig lookup as GetLoadPointPokerBigTexture.
    /// </summary>
    public static Texture GetLoadPointPoker4BigTexture(int _cards)
    {
        Texture _tempSprite = null;

        int _pPokerValue = 0;
        string _pPokerColor = string.Empty;

        if (_cards >= 1 && _cards <= 13)
        {
            _pPokerValue = _cards;
            _pPokerColor = "_square";
        }
        else if (_cards >= 17 && _cards <= 29)
        {
            _pPokerValue = _cards - 16;
            _pPokerColor = "_red";
        }
        else if (_cards >= 33 && _cards <= 45)
        {
            _pPokerValue = _cards - 32;
            _pPokerColor = "_blossom";
        }
        else if (_cards >= 49 && _cards <= 61)
        {
            _pPokerValue = _cards - 48;
            _pPokerColor = "_black";
        }

        if (_pPokerValue == 0 || _pPokerColor.Length == 0)
        {
            return null;
        }

        _tempSprite = Resources.Load("PokerBig/" + _pPokerValue + _pPokerColor, typeof(Texture)) as Texture;

        return _tempSprite;
    }

    /// <summary>
    /// Picks a marker sprite from the Color folder by block only, so every rank in a block shares
    /// one sprite; for example, 20 and 29 both load Color/tips_sign_flush.
    /// </summary>
    public static Sprite GetPointChipsSprite(int _tempValue)
    {
        string _tempColorSprite = string.Empty;

        if (_tempValue >= 1 && _tempValue <= 13)
        {
            _tempColorSprite = "tips_sign_flush3";
        }
        else if (_tempValue >= 17 && _tempValue <= 29)
        {
            _tempColorSprite = "tips_sign_flush";
        }
        else if (_tempValue >= 33 && _tempValue <= 45)
        {
            _tempColorSprite = "tips_sign_flush4";
        }
        else if (_tempValue >= 49 && _tempValue <= 61)
        {
            _tempColorSprite = "tips_sign_flush2";
        }

        var iconSprite = Resources.Load("Color/" + _tempColorSprite, typeof(Sprite)) as Sprite;
        return iconSprite;
    }

    /// <summary>
    /// Same rank text as GetPointGame4BigShowPokerValue; for example, 2 returns "2" and 45 returns
    /// "K" (45 - 32 = 13).
    /// </summary>
    public static string GetPointGame4ShowPokerValue(int _pokerID)
    {
        string _pokerValue = string.Empty;

        int _tempValue = 0;
        if (_pokerID >= 1 && _pokerID <= 13)
        {
            _tempValue = _pokerID;
        }
        else if (_pokerID >= 17 && _pokerID <= 29)
        {
            _tempValue = _pokerID - 16;
        }
        else if (_pokerID >= 33 && _pokerID <= 45)
        {
            _tempValue = _pokerID - 32;
        }
        else if (_pokerID >= 49 && _pokerID <= 61)
        {
            _tempValue = _pokerID - 48;
        }

        if (_tempValue == 1)
        {
            _pokerValue = "A";
        }
        else if (_tempValue <= 10 && _tempValue > 1)
        {
            _pokerValue = _tempValue.ToString();
        }
        else if (_tempValue == 11)
        {
            _pokerValue = "J";
        }
        else if (_tempValue == 12)
        {
            _pokerValue = "Q";
        }
        else if (_tempValue == 13)
        {
            _pokerValue = "K";
        }

        return _pokerValue;
    }

    /// <summary>
    /// Same block-to-marker mapping as GetPointChipsSprite.
    /// </summary>
    public static Sprite GetPointGame4PointChipsSprite(int _pokerID)
    {
        string _tempColorSprite = string.Empty;

        if (_pokerID >= 1 && _pokerID <= 13)
        {
            _tempColorSprite = "tips_sign_flush3";
        }
        else if (_pokerID >= 17 && _pokerID <= 29)
        {
            _tempColorSprite = "tips_sign_flush";
        }
        else if (_pokerID >= 33 && _pokerID <= 45)
        {
            _tempColorSprite = "tips_sign_flush4";
        }
        else if (_pokerID >= 49 && _pokerID <= 61)
        {
            _tempColorSprite = "tips_sign_flush2";
        }

        // Loads from the Color folder like GetPointChipsSprite; for example, id 5 loads
        // Color/tips_sign_flush3.
        var iconSprite = Resources.Load("Color/" + _tempColorSprite, typeof(Sprite)) as Sprite;
        return iconSprite;
        
    }

}
