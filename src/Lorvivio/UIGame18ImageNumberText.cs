/*
 * Draws a number as a row of digit images: each character picks a sprite from m_TextImageSpts by
 * its digit value and puts it on one Image in m_TextImgChilds. There are two layouts. ApplyText
 * and its twin ShowText right-align the digits, hide the unused leading images and switch the
 * comma objects on by string length. SetPaddedText and its twin ShowPaddedText left-pad with '0',
 * so every image shows a digit. Only the text setter and SetText record the string in _text, which
 * the getters return.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
	internal sealed class UIGame18ImageNumberText : MonoBehaviour
	{
		internal string GetText()
		{
			return _text;
		}

		/// <summary>
		/// Same steps as ApplyText, but _text is left as it was.
		/// </summary>
		internal void ShowText(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			if (m_TextImgChilds == null || m_TextImageSpts == null)
			{
				return;
			}
			if (value.StartsWith("-"))
			{
				value = string.Empty;
			}
			string text = value.ToString();
			int num = m_TextImgChilds.Length;
			int num2 = text.Length;
			if (m_CommaLeftGo != null)
			{
				m_CommaLeftGo.SetActive(value.Length >= 7);
			}
			if (m_CommaRightGo != null)
			{
				m_CommaRightGo.SetActive(value.Length >= 4);
			}
			for (int num3 = num - 1; num3 >= 0; num3--)
			{
				if (num2 <= 0)
				{
					m_TextImgChilds[num3].gameObject.SetActive(false);
				}
				else
				{
					m_TextImgChilds[num3].gameObject.SetActive(true);
					int num4 = (int)(text[num2 - 1] - '0');
					if (0 <= num4 && num4 < m_TextImageSpts.Length)
					{
						m_TextImgChilds[num3].sprite = m_TextImageSpts[num4];
					}
					num2--;
				}
			}
		}

		/// <summary>
		/// A negative number is ignored, so the previous digits stay on screen.
		/// </summary>
		internal void SetNumber(long number)
		{
			if (m_TextImgChilds == null || m_TextImageSpts == null)
			{
				return;
			}
			if (number < 0L)
			{
				return;
			}
			string digits = number.ToString();
			SetPaddedText(digits);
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
			int num = m_TextImgChilds.Length;
			// PadLeft never truncates: "42" on five images becomes "00042", but "123456" on five
			// images shows only "12345". A blanked negative becomes all zeros.
			value = value.PadLeft(num, '0');
			for (int i = 0; i < num; i++)
			{
				int num2 = (int)(value[i] - '0');
				if (0 <= num2 && num2 < m_TextImageSpts.Length)
				{
					m_TextImgChilds[i].sprite = m_TextImageSpts[num2];
				}
			}
		}

		internal void ShowNumber(long number)
		{
			if (m_TextImgChilds == null || m_TextImageSpts == null)
			{
				return;
			}
			if (number < 0L)
			{
				return;
			}
			string digits = number.ToString();
			SetPaddedText(digits);
		}

		internal void SetDigits(string value)
		{
			SetPaddedText(value);
		}

		internal void ApplyText(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			if (m_TextImgChilds == null || m_TextImageSpts == null)
			{
				return;
			}
			// A leading minus blanks the string, so both commas turn off and the loop hides every
			// digit image.
			if (value.StartsWith("-"))
			{
				value = string.Empty;
			}
			string text = value.ToString();
			int num = m_TextImgChilds.Length;
			int num2 = text.Length;
			// Visibility follows string length: "1234" shows only the right comma, and "1234567"
			// shows both.
			if (m_CommaLeftGo != null)
			{
				m_CommaLeftGo.SetActive(value.Length >= 7);
			}
			if (m_CommaRightGo != null)
			{
				m_CommaRightGo.SetActive(value.Length >= 4);
			}
			// Images and characters are both walked right to left. With "12345" and six images,
			// images 5 to 1 get 5, 4, 3, 2 and 1, and image 0 is hidden.
			for (int num3 = num - 1; num3 >= 0; num3--)
			{
				if (num2 <= 0)
				{
					m_TextImgChilds[num3].gameObject.SetActive(false);
				}
				else
				{
					m_TextImgChilds[num3].gameObject.SetActive(true);
					// A character that is not 0-9, or a digit with no sprite, leaves the image
					// active with its old sprite.
					int num4 = (int)(text[num2 - 1] - '0');
					if (0 <= num4 && num4 < m_TextImageSpts.Length)
					{
						m_TextImgChilds[num3].sprite = m_TextImageSpts[num4];
					}
					num2--;
				}
			}
		}

		internal string GetCurrentText()
		{
			return _text;
		}

		internal string GetDisplayedText()
		{
			return _text;
		}

		internal string text
		{
			get
			{
				return _text;
			}
			// _text is stored even when ApplyText returned early on a null or empty value.
			set
			{
				ApplyText(value);
				_text = value;
			}
		}

		internal void ShowPaddedText(string value)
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
			int num = m_TextImgChilds.Length;
			value = value.PadLeft(num, '0');
			for (int i = 0; i < num; i++)
			{
				int num2 = (int)(value[i] - '0');
				if (0 <= num2 && num2 < m_TextImageSpts.Length)
				{
					m_TextImgChilds[i].sprite = m_TextImageSpts[num2];
				}
			}
		}

		internal void SetDigitText(string value)
		{
			SetPaddedText(value);
		}

		internal void SetText(string value)
		{
			ApplyText(value);
			_text = value;
		}

		/// <summary>
		/// Sprites are indexed by digit value, so index 0 holds the sprite drawn for '0'.
		/// </summary>
		[SerializeField]
		private Image[] m_TextImgChilds;

		[SerializeField]
		private Sprite[] m_TextImageSpts;

		[SerializeField]
		private GameObject m_CommaLeftGo;

		[SerializeField]
		private GameObject m_CommaRightGo;

		private string _text = string.Empty;
	}
}
