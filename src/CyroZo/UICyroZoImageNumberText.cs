/*
 * Shows a non-negative number as a row of digit images, mapping each digit character to a sprite
 * by its value. SetTextWithCommas right-aligns the digits, hides unused leading images and toggles
 * two comma objects. SetNumber and SetPaddedText instead left-pad with zeros, so every image shows
 * a digit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CyroZo
{
    internal sealed class UICyroZoImageNumberText : MonoBehaviour
    {
        [SerializeField] private Image[] m_TextImgChilds;
        /// <summary>
        /// Indexed by digit value, so element 0 is the sprite for '0' and element 9 the sprite for
        /// '9'.
        /// </summary>
        [SerializeField] private Sprite[] m_TextImageSpts;
        [SerializeField] private GameObject m_CommaLeftGo;
        [SerializeField] private GameObject m_CommaRightGo;
        private string _text = string.Empty;

        internal string text
        {
            get { return _text; }
            // The field is stored even when SetTextWithCommas returns early on an empty value or
            // missing arrays.
            set
            {
                SetTextWithCommas(value);
                _text = value;
            }
        }

        internal void SetTextWithCommas(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            // A negative value is emptied, so every digit image and both comma objects end up
            // hidden.
            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            string digits = value.ToString();
            int length = m_TextImgChilds.Length;
            int remaining = digits.Length;
            // The thresholds follow the digit count: four or more digits show the right comma and
            // seven or more the left, so "1234567" shows both.
            if (m_CommaLeftGo != null)
            {
                m_CommaLeftGo.SetActive(value.Length >= 7);
            }

            if (m_CommaRightGo != null)
            {
                m_CommaRightGo.SetActive(value.Length >= 4);
            }

            // Digits fill from the last image backwards. With five images and "123", images 2 to 4
            // show 1, 2 and 3, and images 0 and 1 are hidden.
            for (int index = length - 1; index >= 0; --index)
            {
                if (remaining <= 0)
                {
                    m_TextImgChilds[index].gameObject.SetActive(false);
                }
                else
                {
                    m_TextImgChilds[index].gameObject.SetActive(true);
                    // A non-digit character leaves its image active but keeps the sprite it
                    // already had.
                    int result = digits[remaining - 1] - '0';
                    if (0 <= result && result < m_TextImageSpts.Length)
                    {
                        m_TextImgChilds[index].sprite = m_TextImageSpts[result];
                    }

                    --remaining;
                }
            }
        }

        internal void SetNumber(long value)
        {
            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (value < 0L)
            {
                return;
            }

            var digits = value.ToString();
            SetPaddedText(digits);
        }

        internal string paddedText
        {
            get { return _text; }
            set { SetPaddedText(value); }
        }

        internal void SetPaddedText(string value)
        {
            if (m_TextImgChilds == null || m_TextImageSpts == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            if (value.StartsWith("-"))
            {
                value = string.Empty;
            }

            int length = m_TextImgChilds.Length;
            // With three images, "7" becomes "007". A longer value is not cut, so only its
            // leftmost characters are shown. An emptied negative value pads to all zeros. Active
            // states are not changed here.
            value = value.PadLeft(length, '0');
            for (int i = 0; i < length; ++i)
            {
                int result = value[i] - '0';
                if (0 <= result && result < m_TextImageSpts.Length)
                {
                    m_TextImgChilds[i].sprite = m_TextImageSpts[result];
                }
            }
        }
    }
}
