/*
 * Drives a rules page that has a horizontal and a vertical layout, each with its own close button
 * and paged view. On enable it hooks up the close buttons, resets both views to the first page and
 * listens for orientation changes. When the orientation changes, the newly shown view jumps to the
 * page the other view was on. Closing plays a click sound and asks the game root to close the rule
 * panel.
 */
using Evrolia;
using UnityEngine;
using UnityEngine.UI;

namespace Lorvivio
{
	public sealed class UIGame18RulePage : MonoBehaviour
	{
		[Header("Horizontal"), SerializeField]
		private Button m_RuleCloseButton;
		[SerializeField]
		private ViewForDragons m_ViewForDragon;
		[Header("Vertical"), SerializeField]
		private Button m_RuleCloseButtonV;
		[SerializeField]
		private ViewForDragons m_ViewForDragonV;
		[Header("Special"), SerializeField]
		private UIWhirlScp m_whirlScp;

		public UIGame18RulePage()
		{
		}

		/// <summary>
		/// Clears all listeners on both close buttons, so the listener added on each enable does
		/// not pile up across repeated enable/disable cycles.
		/// </summary>
		private void OnDisable()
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

		private void OnEnable()
		{
			if (m_RuleCloseButton != null)
			{
				m_RuleCloseButton.onClick.AddListener(OnCloseClick);
			}
			if (m_RuleCloseButtonV != null)
			{
				m_RuleCloseButtonV.onClick.AddListener(OnCloseClick);
			}
			if (m_ViewForDragon != null)
			{
				// MyStart runs on every enable, before ScrollToIndex, so the view is prepared before the
				// page is reset to the first one.
				m_ViewForDragon.MyStart();
				m_ViewForDragon.ScrollToIndex(0);
			}
			if (m_ViewForDragonV != null)
			{
				m_ViewForDragonV.MyStart();
				m_ViewForDragonV.ScrollToIndex(0);
			}
			if (m_whirlScp != null)
			{
				m_whirlScp.onWhirlChange += OnOrientationChanged;
			}
		}

		private void OnCloseClick()
		{
			// The click sound is played before the root closes the panel.
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
			UIGame18Root.GetInstance().CloseRulePanel();
		}

		/// <summary>
		/// Copies the page index from the layout being left to the one being shown. For example, if
		/// the vertical view is on page 3, switching to horizontal scrolls the horizontal view to
		/// page 3.
		/// </summary>
		private void OnOrientationChanged(UIWhirlScp.EN_WhirlForward orientation)
		{
			if (orientation == UIWhirlScp.EN_WhirlForward.Horizontal)
			{
				m_ViewForDragon.ScrollToIndex(m_ViewForDragonV.GetCurIndex());
			}
			else if (orientation == UIWhirlScp.EN_WhirlForward.Vertical)
			{
				m_ViewForDragonV.ScrollToIndex(m_ViewForDragon.GetCurIndex());
			}
		}
	}
}
