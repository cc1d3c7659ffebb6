using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
    /// <summary>
    /// One round of the Birds Party record page: a title, the symbol images of the round and the
    /// lines of text under them. A winning round shows each winning symbol with its count; a lost
    /// round shows the symbols of the board.
    /// </summary>
    internal sealed class UIGame21RecordPageItem : MonoBehaviour
    {
        [SerializeField] private Text m_TitleText;
        [SerializeField] private Image[] m_SymbolImgs;
        [SerializeField] private Text[] m_SymbolCountTexts;
        [SerializeField] private Text[] m_InfoTexts;

        internal void ShowWinRound(string title, string[] infoTexts, Sprite[] symbols, int[] symbolCounts)
        {
            ShowRound(title, infoTexts, symbols, symbolCounts);
        }

        internal void ShowLoseRound(string title, string[] infoTexts, Sprite[] symbols)
        {
            ShowRound(title, infoTexts, symbols, null);
        }

        /// <summary>
        /// Images and texts past the given data are hidden, so a shorter round leaves nothing of
        /// the template's content; counts are shown only where one is given.
        /// </summary>
        private void ShowRound(string title, string[] infoTexts, Sprite[] symbols, int[] symbolCounts)
        {
            if (m_TitleText != null)
            {
                m_TitleText.text = title;
            }
            if (m_SymbolImgs != null)
            {
                for (int i = 0; i < m_SymbolImgs.Length; i++)
                {
                    bool show = symbols != null && i < symbols.Length;
                    m_SymbolImgs[i].gameObject.SetActive(show);
                    if (show)
                    {
                        m_SymbolImgs[i].sprite = symbols[i];
                    }
                }
            }
            if (m_SymbolCountTexts != null)
            {
                for (int i = 0; i < m_SymbolCountTexts.Length; i++)
                {
                    bool show = symbolCounts != null && i < symbolCounts.Length;
                    m_SymbolCountTexts[i].gameObject.SetActive(show);
                    if (show)
                    {
                        m_SymbolCountTexts[i].text = symbolCounts[i].ToString();
                    }
                }
            }
            if (m_InfoTexts != null)
            {
                for (int i = 0; i < m_InfoTexts.Length; i++)
                {
                    bool show = infoTexts != null && i < infoTexts.Length;
                    m_InfoTexts[i].gameObject.SetActive(show);
                    if (show)
                    {
                        m_InfoTexts[i].text = infoTexts[i];
                    }
                }
            }
        }
    }
}
