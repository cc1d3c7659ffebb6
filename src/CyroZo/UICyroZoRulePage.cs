/*
 * Drives the rule page for both the horizontal and the vertical layout. OnEnable wires both close
 * buttons and destroys the gamble pages unless the root reports drag play mode. It then restarts
 * both dragon views at index 0 and listens for whirl changes. A close click plays a sound and asks
 * the root to close the page. A whirl change copies the page index from one layout to the other.
 */
using Evrolia;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace CyroZo
{
	public sealed class UICyroZoRulePage : MonoBehaviour
	{
		[Header("Horizontal")]
		[SerializeField]
		private Button m_RuleCloseButton;

		[SerializeField]
		private ViewForDragons m_ViewForDragon;

		[SerializeField]
		private GameObject m_GamblePage;

		[Header("Vertical")]
		[SerializeField]
		private Button m_RuleCloseButtonV;

		[SerializeField]
		private ViewForDragons m_ViewForDragonV;

		[SerializeField]
		private GameObject m_GamblePageV;

		[Header("Special")]
		[SerializeField]
		private UIWhirlScp m_whirlScp;

		private void OnEnable()
		{
			if ((UnityEngine.Object)m_RuleCloseButton != (UnityEngine.Object)null)
			{
				(m_RuleCloseButton.onClick as UnityEvent).AddListener(_OnClickRuleCloseButton);
			}
			if ((UnityEngine.Object)m_RuleCloseButtonV != (UnityEngine.Object)null)
			{
				(m_RuleCloseButtonV.onClick as UnityEvent).AddListener(_OnClickRuleCloseButton);
			}
			// Outside drag play mode the gamble pages are destroyed immediately and the fields
			// cleared, so later enables skip them through the null checks.
			if (!UICyroZoRoot.GetInstance().CheckIsDragPlayMode())
			{
				if ((UnityEngine.Object)m_GamblePage != (UnityEngine.Object)null)
				{
					UnityEngine.Object.DestroyImmediate(m_GamblePage);
				}
				if ((UnityEngine.Object)m_GamblePageV != (UnityEngine.Object)null)
				{
					UnityEngine.Object.DestroyImmediate(m_GamblePageV);
				}
				m_GamblePage = null;
				m_GamblePageV = null;
			}
			if ((UnityEngine.Object)m_ViewForDragon != (UnityEngine.Object)null)
			{
				// Every enable restarts each view and scrolls it back to the first page.
				m_ViewForDragon.MyStart();
				m_ViewForDragon.ScrollToIndex(0);
			}
			if ((UnityEngine.Object)m_ViewForDragonV != (UnityEngine.Object)null)
			{
				m_ViewForDragonV.MyStart();
				m_ViewForDragonV.ScrollToIndex(0);
			}
			if ((UnityEngine.Object)m_whirlScp != (UnityEngine.Object)null)
			{
				m_whirlScp.onWhirlChange += _onWaittingFroWhirlScpDone;
			}
		}

		private void OnDisable()
		{
			if ((UnityEngine.Object)m_RuleCloseButton != (UnityEngine.Object)null)
			{
				// RemoveAllListeners drops every listener on the button, not only the one added in
				// OnEnable.
				m_RuleCloseButton.onClick.RemoveAllListeners();
			}
			if ((UnityEngine.Object)m_RuleCloseButtonV != (UnityEngine.Object)null)
			{
				m_RuleCloseButtonV.onClick.RemoveAllListeners();
			}
		}

		private void _OnClickRuleCloseButton()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_CLICK);
			UICyroZoRoot.GetInstance().CloseRulePage();
		}

		/// <summary>
		/// On Horizontal the horizontal view takes the vertical view's index, and on Vertical the
		/// reverse. For example, with the vertical view at page 3, a Horizontal change scrolls the
		/// horizontal view to page 3.
		/// </summary>
		private void _onWaittingFroWhirlScpDone(UIWhirlScp.EN_WhirlForward ctype)
		{
			if (ctype == UIWhirlScp.EN_WhirlForward.Horizontal)
			{
				m_ViewForDragon.ScrollToIndex(m_ViewForDragonV.GetCurrentIndex());
			}
			else if (ctype == UIWhirlScp.EN_WhirlForward.Vertical)
			{
				m_ViewForDragonV.ScrollToIndex(m_ViewForDragon.GetCurrentIndex());
			}
		}
	}
}
