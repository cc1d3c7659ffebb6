/*
 * Drives the rules page, which has one scroll view and one close button for each screen
 * orientation. On enable it hooks both close buttons to one handler, starts each scroll view at
 * index 0, and subscribes to the whirl component's orientation change. When the orientation
 * changes, the view for the new orientation jumps to the index the other view was showing, so the
 * reader stays on the same entry.
 */
using Evrolia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game21
{
    /// <summary>
    /// 封鳥在UI上的規則視圖
    /// </summary>
    internal sealed class UIGame21RulePage : MonoBehaviour
    {
        /// <summary>
        ///   <para>規則界面關閉按鈕</para>
        /// </summary>
        [SerializeField] private Button m_RuleCloseButton;

        [SerializeField] private ViewForDragons m_ViewForDragon;

        [SerializeField] private Button m_RuleCloseButtonV;

        [SerializeField] private ViewForDragons m_ViewForDragonV;

        [SerializeField] UIWhirlScp m_whirlScp;

        private void ChangeWheel(UIWhirlScp.EN_WhirlForward obj)
        {
            // Each view copies the other's current index. For example, if the vertical view is on
            // index 3 when the orientation turns horizontal, the horizontal view scrolls to 3.
            if (obj == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                m_ViewForDragon.ScrollToIndex((int)m_ViewForDragonV.GetCurIndex());
            }
            else if (obj == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                m_ViewForDragonV.ScrollToIndex((int)m_ViewForDragon.GetCurIndex());
            }

        }

        /// <summary>
        ///   <para>規則界面關閉按鈕被點擊回調</para>
        /// </summary>
        private void OnClickRuleCloseButton()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_BUTTON_CLICL));
            PageManager.bas(PageManager.vp);
        }

        private void OnEnable()
        {
            // 设置关闭规则界面按钮回调
            if (this.m_RuleCloseButton != null)
            {
                this.m_RuleCloseButton.onClick.AddListener(new UnityAction(this.OnClickRuleCloseButton));
            }

            if (this.m_RuleCloseButtonV != null)
            {
                this.m_RuleCloseButtonV.onClick.AddListener(new UnityAction(this.OnClickRuleCloseButton));
            }
            
            if (this.m_ViewForDragon != null)
            {
                // MyStart runs before ScrollToIndex(0), so every enable reopens the rules at the
                // first entry.
                this.m_ViewForDragon.MyStart();
                this.m_ViewForDragon.ScrollToIndex(0);
            }

            if (this.m_ViewForDragonV != null)
            {
                this.m_ViewForDragonV.MyStart();
                this.m_ViewForDragonV.ScrollToIndex(0);
            }

            if (m_whirlScp != null)
            {
                m_whirlScp.onWhirlChange += ChangeWheel;
            }

        }

        private void OnDisable()
        {
            // 取消注册回调
            if (m_RuleCloseButton != null)
            {
                // RemoveAllListeners clears every onClick listener on the button. This stops the
                // AddListener calls in OnEnable from stacking a second handler on the next enable.
                m_RuleCloseButton.onClick.RemoveAllListeners();
            }

            if (m_RuleCloseButtonV != null)
            {
                m_RuleCloseButtonV.onClick.RemoveAllListeners();
            }
        }
    }
}
