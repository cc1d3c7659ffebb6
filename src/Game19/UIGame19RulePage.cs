/*
 * Shows the game's rule page in a horizontal and a vertical layout, filling both layouts' odds
 * labels from server odds data. Close buttons are wired when the component is enabled and unwired
 * when disabled; clicking either one plays a click sound and asks the game root to close the
 * rules. InitRule must be called with the odds to fill the labels.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

namespace Game19
{
    /// <summary>
    /// Rule page. When start, must bind event
    /// </summary>
    internal sealed class UIGame19RulePage : MonoBehaviour
    {
        #region Horizontal
        [Header("Horizontal")]
        [SerializeField]
        private Button m_RuleCloseButton;


        /// <summary>
        /// Indexed directly by each odds unit's type value, so an out-of-range type makes InitRule
        /// zero every label.
        /// </summary>
        [Tooltip("It's index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText[] m_OddsText;


        #endregion


        #region Vertical 
        [Header("Vertical")]
        [SerializeField]
        private Button m_RuleCloseButtonV;

        [Tooltip("It's index must be same with enWinSuperDragonDeluxeType")]
        [SerializeField]
        private Lorvivio.UIGame18ImageNumberText[] m_OddsTextV;

        #endregion

        #region Special
        [Header("Special")]
        [SerializeField]
        private UIWhirlScp m_whirlScp;
        #endregion

        #region override

        /// <summary>
        /// Clears only the horizontal close button's click listeners.
        /// </summary>
        void OnDispose()
        {
            if (m_RuleCloseButton != null)
            {
                m_RuleCloseButton.onClick.RemoveAllListeners();
            }
        }

        /// <summary>
        /// Listeners are added on every enable and removed in OnDisable, so repeated show and hide
        /// cycles leave one close handler per button.
        /// </summary>
        void OnEnable()
        {
            if (m_RuleCloseButton != null)
            {
                m_RuleCloseButton.onClick.AddListener(OnRuleCloseButtonClick);
            }
            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.AddListener(OnRuleCloseButtonClick);
            }
            if (m_whirlScp != null)
            {
                m_whirlScp.onWhirlChange += whilrStopListener;
            }
        }



        void OnDisable()
        {
            if (m_RuleCloseButton != null)
            {
                m_RuleCloseButton.onClick.RemoveAllListeners();
            }
            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.RemoveAllListeners();
            }
        }
        #endregion

        #region public functions

        /// <summary>
        /// Any exception in the fill loop, such as a null array or a type of 5 against a four-entry
        /// array, sends every existing label in both layouts to "0", overwriting values already
        /// written.
        /// </summary>
        internal void InitRule(SuperDragonProto.GameOddsUnit[] oddsUnits)
        {
            try
            {
                for (int i = 0; i < oddsUnits.Length; i++)
                {
                    if (m_OddsText[oddsUnits[i].type] != null)
                    {
                        m_OddsText[oddsUnits[i].type].text = oddsUnits[i].odds.ToString();
                    }
                    if (m_OddsTextV[oddsUnits[i].type] != null)
                    {
                        // Copies the horizontal label's text, so a null horizontal entry with a
                        // non-null vertical one throws and triggers the zero reset.
                        m_OddsTextV[oddsUnits[i].type].text = m_OddsText[oddsUnits[i].type].text;
                    }
                }
            }
            catch (Exception)
            {
                if (m_OddsText != null)
                {
                    for (int i = 0; i < m_OddsText.Length; i++)
                    {
                        if (m_OddsText[i] != null)
                        {
                            m_OddsText[i].text = "0";
                        }
                    }
                }
                if (m_OddsTextV != null)
                {
                    for (int i = 0; i < m_OddsTextV.Length; i++)
                    {
                        if (m_OddsTextV[i] != null)
                        {
                            m_OddsTextV[i].text = "0";
                        }
                    }
                }
            }
        }
        #endregion

        #region internal functions

        private void OnRuleCloseButtonClick()
        {
            // Plays the click sound at the current volume before closing, so it still plays while
            // the page is shut.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
            UIGame19Root.GetInstance().CloseRule();
        }

        private void whilrStopListener(UIWhirlScp.EN_WhirlForward type)
        {

        }


        #endregion
    }
}
