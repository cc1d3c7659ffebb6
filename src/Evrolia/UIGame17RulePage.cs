/*
 * Runs the rules page that opens over the game, with a horizontal and a vertical set of controls.
 * On enable it wires the close buttons, removes the gamble pages when gamble is off, resets both
 * dragon views to their first page and subscribes to layout switches. The close buttons call back
 * into UIGame17Root.instance, and on a layout switch the view being shown jumps to the page the
 * other one was on.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evrolia
{
	public sealed class UIGame17RulePage : MonoBehaviour
	{
		private void OnEnable()
		{
			if (this.m_RuleCloseButton != null)
			{
				// OnDisable clears these listeners, so enabling the page again does not add the
				// handler twice.
				this.m_RuleCloseButton.onClick.AddListener(new UnityAction(this.OnClickRuleBack));
			}
			if (this.m_RuleCloseButtonV != null)
			{
				this.m_RuleCloseButtonV.onClick.AddListener(new UnityAction(this.OnClickRuleBack));
			}
			// When gamble is off, both gamble pages are destroyed at once and their fields are set
			// to null.
			if (!UIGame17Root.instance.IsGambleOpen)
			{
				if (this.m_GamblePage != null)
				{
					UnityEngine.Object.DestroyImmediate(this.m_GamblePage);
				}
				if (this.m_GamblePageV != null)
				{
					UnityEngine.Object.DestroyImmediate(this.m_GamblePageV);
				}
				this.m_GamblePage = null;
				this.m_GamblePageV = null;
			}
			if (this.m_ViewForDragon != null)
			{
				// MyStart comes before ScrollToIndex(0), so each view opens on its first page
				// whenever the page is enabled.
				this.m_ViewForDragon.MyStart();
				this.m_ViewForDragon.ScrollToIndex(0);
			}
			if (this.m_ViewForDragonV != null)
			{
				this.m_ViewForDragonV.MyStart();
				this.m_ViewForDragonV.ScrollToIndex(0);
			}
			if (this.m_whirlScp != null)
			{
				this.m_whirlScp.onWhirlChange += new UIWhirlScp.WhirlHandler(this.OnSwitchEffect);
			}
		}

		private void OnDisable()
		{
			if (this.m_RuleCloseButton != null)
			{
				this.m_RuleCloseButton.onClick.RemoveAllListeners();
			}
			if (this.m_RuleCloseButtonV != null)
			{
				this.m_RuleCloseButtonV.onClick.RemoveAllListeners();
			}
		}

		/// <summary>
		/// Mode is the layout now in use, and that view takes its page from the other one. For
		/// example, switching to Horizontal while the vertical view sits on page 3 scrolls the
		/// horizontal view to page 3.
		/// </summary>
		private void OnSwitchEffect(UIWhirlScp.EN_WhirlForward mode)
		{
			if (mode == UIWhirlScp.EN_WhirlForward.Horizontal)
			{
				this.m_ViewForDragon.ScrollToIndex(this.m_ViewForDragonV.GetCurIndex());
			}
			else if (mode == UIWhirlScp.EN_WhirlForward.Vertical)
			{
				this.m_ViewForDragonV.ScrollToIndex(this.m_ViewForDragon.GetCurIndex());
			}
		}

		private void OnClickRuleBack()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
			// Closing is handed to the game root, after the click sound plays.
			UIGame17Root.instance.HideRule_CB();
		}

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
	}
}
