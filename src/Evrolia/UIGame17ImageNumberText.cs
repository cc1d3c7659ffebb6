/*
 * Draws a number as a row of Image slots, picking each slot's sprite by the digit's value. There
 * are two layouts. SetImageNumberText and SetTextScore right-align the digits, hide unused leading
 * slots and toggle two separator objects by length. SetAsBackgroundCardGetCount and SetShowPayout
 * zero-pad to the slot count and fill every slot from the left. Only SetData and the text setter
 * store the string that GetText, GetScoreText and GetTimeText return.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


namespace Evrolia
{
  internal sealed class UIGame17ImageNumberText : MonoBehaviour
  {
    [SerializeField]
    private Image[] m_TextImgChilds;
    [SerializeField]
    private Sprite[] m_TextImageSpts;

    [SerializeField]
    private GameObject m_CommaLeftGo;
    [SerializeField]
    private GameObject m_CommaRightGo;

    /// <summary>
    /// Set after rendering even when rendering returned early, so it can hold a string that was
    /// never drawn.
    /// </summary>
    private string _text = string.Empty;



    internal void SetData(string text)
    {
      SetImageNumberText(text);
      this._text = text;
    }

    internal void SetAsBackgroundPlayCount(string a)
    {
      SetAsBackgroundCardGetCount(a);
    }

    internal void SetAsBackgroundCardGetCount(string a)
    {
      if (m_TextImgChilds == null || m_TextImageSpts == null) return;
      if (string.IsNullOrEmpty(a)) return;
      // A leading minus becomes an empty string, which pads to all zeros, e.g. "-5" on three slots
      // shows 000.
      if (a.StartsWith("-")) a = string.Empty;

      int textLength = m_TextImgChilds.Length;

      // PadLeft leaves longer strings unchanged, so only the first textLength characters are
      // drawn; e.g. "12345" on three slots shows 123.
      a = a.PadLeft(textLength, '0');

      for (int i = 0; i < textLength; i++)
      {
        // Subtracting 48, the code of '0', turns a digit character into its sprite index; other
        // characters fail the range check and the slot keeps its old sprite.
        int num = a[i] - 48;
        if (0 <= num && num < m_TextImageSpts.Length)
        {
          m_TextImgChilds[i].sprite = m_TextImageSpts[num];
        }
      }
    }

    internal string GetText()
    {
      return _text;
    }

    internal string GetScoreText()
    {
      return _text;
    }

    internal string text
    {
      get
      {
        return _text;
      }
      set
      {
        SetImageNumberText(value);
        this._text = value;
      }
    }

    internal void SetTextScore(string inputString)
    {
      if (string.IsNullOrEmpty(inputString)) return;
      if (m_TextImgChilds == null || m_TextImageSpts == null) return;
      if (inputString.StartsWith("-")) inputString = string.Empty;

      string str = inputString.ToString();
      int len = m_TextImgChilds.Length;
      int strLen = str.Length;

      if (m_CommaLeftGo != null)
      {
        // The length check uses the input string, e.g. "12345" (five characters) activates only
        // the right object; an emptied negative hides both.
        m_CommaLeftGo.SetActive(inputString.Length >= 7);
      }
      if (m_CommaRightGo != null)
      {
        m_CommaRightGo.SetActive(inputString.Length >= 4);
      }
      // Slots are filled from last to first while characters are consumed from the end,
      // right-aligning the number; e.g. "42" on four slots hides slots 0 and 1, then sets slot 2
      // to 4 and slot 3 to 2. Leading characters beyond the slot count are dropped.
      for (int num = len - 1; num >= 0; num--)
      {
        if (strLen <= 0)
        {
          m_TextImgChilds[num].gameObject.SetActive(false);
        }
        else
        {
          m_TextImgChilds[num].gameObject.SetActive(true);
          int num2 = str[strLen - 1] - 48;
          if (0 <= num2 && num2 < m_TextImageSpts.Length)
          {
            m_TextImgChilds[num].sprite = m_TextImageSpts[num2];
          }
          strLen--;
        }
      }
    }

    internal void SetResultScore(long inputNum)
    {
      if (m_TextImgChilds == null || m_TextImageSpts == null) return;

      // Negative values return without drawing, unlike a "-" string, which is zero-filled.
      if (inputNum < 0) return;

      string str = inputNum.ToString();
      SetAsBackgroundCardGetCount(str);
    }

    internal void SetShowPayout(string payout)
    {
      if (m_TextImgChilds == null || m_TextImageSpts == null) return;
      if (string.IsNullOrEmpty(payout)) return;

      if (payout.StartsWith("-")) payout = string.Empty;

      int len = m_TextImgChilds.Length;
      payout = payout.PadLeft(len, '0');

      for (int i = 0; i < len; i++)
      {
        int num2 = payout[i] - 48;
        if (0 <= num2 && num2 < m_TextImageSpts.Length)
        {
          m_TextImgChilds[i].sprite = m_TextImageSpts[num2];
        }
      }
    }

    internal string GetTimeText()
    {
      return _text;
    }

    internal void SetResultCount(string a)
    {
      SetAsBackgroundCardGetCount(a);
    }

    internal void SetResultCount(long a)
    {
      if (m_TextImgChilds == null || m_TextImageSpts == null) return;
      if (a < 0) return;

      string str = a.ToString();
      SetAsBackgroundCardGetCount(str);
    }

    /// <summary>
    /// The renderer behind SetData and the text setter, with the same steps as SetTextScore.
    /// </summary>
    internal void SetImageNumberText(string a)
    {
      if (string.IsNullOrEmpty(a)) return;
      if (m_TextImgChilds == null || m_TextImageSpts == null) return;
      if (a.StartsWith("-")) a = string.Empty;

      string str = a.ToString();
      int len = m_TextImgChilds.Length;
      int strLen = str.Length;

      if (m_CommaLeftGo != null)
      {
        m_CommaLeftGo.SetActive(a.Length >= 7);
      }
      if (m_CommaRightGo != null)
      {
        m_CommaRightGo.SetActive(a.Length >= 4);
      }
      for (int num = len - 1; num >= 0; num--)
      {
        if (strLen <= 0)
        {
          m_TextImgChilds[num].gameObject.SetActive(false);
        }
        else
        {
          m_TextImgChilds[num].gameObject.SetActive(true);
          int num2 = str[strLen - 1] - 48;
          if (0 <= num2 && num2 < m_TextImageSpts.Length)
          {
            m_TextImgChilds[num].sprite = m_TextImageSpts[num2];
          }
          strLen--;
        }
      }
    }
  }
}
