/*
 * Drives a rules panel that shows game odds in both a horizontal and a vertical layout. The close
 * buttons in either layout play the click sound and ask UIGame20Root to hide the panel. bjdh and
 * kxu fill the odds texts from server odds units, writing the horizontal text first and copying it
 * into the matching vertical slot. If anything in that fill throws, every odds text in both
 * layouts shows -1. OnEnable subscribes the handlers and OnDisable clears the button listeners.
 */
using SuperDragonDeluxeProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game20
{
	internal sealed class UIGame20RulePage : MonoBehaviour
	{
		[Header("Horizontal")]
		[SerializeField]
		private UnityEngine.UI.Button m_RuleCloseButton = null;

		[Tooltip("It's index must be same with enWinSuperDragonDeluxeType")]
		[SerializeField]
		private UnityEngine.UI.Text[] m_OddsText = null;

		[Header("Vertical")]
		[SerializeField]
		private UnityEngine.UI.Button m_RuleCloseButtonV = null;

		[Tooltip("It's index must be same with enWinSuperDragonDeluxeType")]
		[SerializeField]
		private UnityEngine.UI.Text[] m_OddsTextV = null;

		[Header("Special")]
		[SerializeField]
		private UIWhirlScp m_whirlScp = null;

		/// <summary>
		/// Each call adds one more listener, so calling it twice makes a single click run
		/// OnRuleCloseClicked twice.
		/// </summary>
		private void AddListeners()
		{
			if (this.m_RuleCloseButton != null)
			{
				this.m_RuleCloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
			}
			if (this.m_RuleCloseButtonV != null)
			{
				this.m_RuleCloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
			}
			if (this.m_whirlScp != null)
			{
				this.m_whirlScp.onWhirlChange += new UIWhirlScp.WhirlHandler(this.OnWhirl);
			}
		}

		public UIGame20RulePage()
		{
		}

		/// <summary>
		/// RemoveAllListeners clears every runtime listener on both buttons, including ones added
		/// elsewhere, but leaves the whirl subscription in place.
		/// </summary>
		private void RemoveListeners()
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
		/// Each unit's type is used directly as the index into both text arrays. Example: a unit
		/// with type 2 and odds 50 sets m_OddsText[2] to the localized format filled with 3 and 50,
		/// then copies that string to m_OddsTextV[2]. An empty array changes nothing.
		/// </summary>
		internal void bjdh(SuperDragonDeluxeProto.GameOddsUnit[] oddsUnits)
		{
			try
			{
				string format = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME20_RULE_ODDS);
				for (int i = 0; i < oddsUnits.Length; i++)
				{
					if (this.m_OddsText[oddsUnits[i].type] != null)
					{
						this.m_OddsText[oddsUnits[i].type].text = string.Format(format, 3, oddsUnits[i].odds);
					}
					if (this.m_OddsTextV[oddsUnits[i].type] != null)
					{
						// Reads from the horizontal slot, so a null horizontal slot paired with a
						// non-null vertical one throws here and sends control to the catch.
						this.m_OddsTextV[oddsUnits[i].type].text = this.m_OddsText[oddsUnits[i].type].text;
					}
				}
			}
			catch
			{
				// Any failure, such as a null array, a type outside either array's range, or a
				// format string that doesn't fit its arguments, sets every slot in both layouts to
				// -1. This also overwrites values written earlier in the loop.
				if (this.m_OddsText != null)
				{
					for (int j = 0; j < this.m_OddsText.Length; j++)
					{
						if (this.m_OddsText[j] != null)
						{
							this.m_OddsText[j].text = "-1";
						}
					}
				}
				if (this.m_OddsTextV != null)
				{
					for (int l = 0; l < this.m_OddsTextV.Length; l++)
					{
						if (this.m_OddsTextV[l] != null)
						{
							this.m_OddsTextV[l].text = "-1";
						}
					}
				}
			}
		}

		/// <summary>
		/// Plays the localized click sound before hiding the panel.
		/// </summary>
		private void OnRuleCloseClicked()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
			UIGame20Root.GetInstance().HideRule();
		}

		/// <summary>
		/// Runs each time the object becomes active. OnDisable removes the button listeners, so
		/// clicks stay single-fired across enable cycles.
		/// </summary>
		private void OnEnable()
		{
			if (this.m_RuleCloseButton != null)
			{
				this.m_RuleCloseButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
			}
			if (this.m_RuleCloseButtonV != null)
			{
				this.m_RuleCloseButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(this.OnRuleCloseClicked));
			}
			if (this.m_whirlScp != null)
			{
				this.m_whirlScp.onWhirlChange += new UIWhirlScp.WhirlHandler(this.OnWhirl);
			}
		}

		private void OnWhirlAlt(UIWhirlScp.EN_WhirlForward whirlEvent)
		{
		}

		private void OnRuleCloseClickedAlt()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
			UIGame20Root.GetInstance().HideRule();
		}

		/// <summary>
		/// Same indexing and -1 fallback as bjdh.
		/// </summary>
		internal void kxu(SuperDragonDeluxeProto.GameOddsUnit[] oddsUnits)
		{
			try
			{
				string format = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME20_RULE_ODDS);
				for (int i = 0; i < oddsUnits.Length; i++)
				{
					if (this.m_OddsText[oddsUnits[i].type] != null)
					{
						this.m_OddsText[oddsUnits[i].type].text = string.Format(format, 3, oddsUnits[i].odds);
					}
					if (this.m_OddsTextV[oddsUnits[i].type] != null)
					{
						this.m_OddsTextV[oddsUnits[i].type].text = this.m_OddsText[oddsUnits[i].type].text;
					}
				}
			}
			catch
			{
				if (this.m_OddsText != null)
				{
					for (int j = 0; j < this.m_OddsText.Length; j++)
					{
						if (this.m_OddsText[j] != null)
						{
							this.m_OddsText[j].text = "-1";
						}
					}
				}
				if (this.m_OddsTextV != null)
				{
					for (int l = 0; l < this.m_OddsTextV.Length; l++)
					{
						if (this.m_OddsTextV[l] != null)
						{
							this.m_OddsTextV[l].text = "-1";
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the button listeners that OnEnable added.
		/// </summary>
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

		private void OnWhirl(UIWhirlScp.EN_WhirlForward whirlEvent)
		{
		}
	}
}
