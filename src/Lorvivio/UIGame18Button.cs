/*
 * Connects a slot-game screen's buttons (leave, mute, bank, refresh, bet up/down, bet menu, spin,
 * free game, rules, skip animation) to click handlers. Most handlers play a click sound and pass
 * the action to the UIGame18Root singleton. The owning code calls MyStart or BeforeMyStart once to
 * register the listeners, and Unity's OnDestroy removes them. Internal setters let other code gray
 * out or restyle the spin button for auto-spin counts, rebuild the bet-value menu from an int
 * array, and show or hide panels. The built menu buttons and the running spin-icon tween are the
 * only state kept between calls.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Lorvivio
{
	internal sealed class UIGame18Button : MonoBehaviour
	{

		[SerializeField]
		private Button m_LeaveButton;//退出按键

		[SerializeField]
		private Button m_MusicButton;//静音

		[SerializeField]
		private Button m_BankButton;//银行按键

		[SerializeField]
		private Button m_RefreshButton;//刷新按键

		[Header("Main Game")]
		[SerializeField]
		private Button m_BetAddButton;
		[SerializeField]
		private Button m_BetCutButton;
		[SerializeField]
		private Button m_BetMenuButton;
		[SerializeField]
		private Button m_SpinButton;
		[SerializeField]
		private Button m_FreeGameButton;

		/// <summary>
		/// Parent transform for the bet-value buttons that bet_add_menu creates and
		/// bet_add_menu_clear destroys.
		/// </summary>
		[SerializeField]
		private GameObject m_BetMenuRoot;

		/// <summary>
		/// Template for each bet-value entry; it needs a Button and a Text somewhere below it, or
		/// the entry is skipped or the label write fails.
		/// </summary>
		[SerializeField]
		private GameObject m_BetMenuButtonPrefab;

		[Header("Auto")]
		[SerializeField]
		private GameObject m_AutoRootGo;

		[Header("Bet")]
		[SerializeField]
		private GameObject m_BetRootGo;

		[Header("Rule")]
		[SerializeField]
		private Button m_RuleOpenButton;

		[Header("Special")]
		[SerializeField]
		private Button m_SpecialForSkipAniButton;




		/// <summary>
		/// Registers one listener per assigned button and sets initial visibility; each button
		/// field may be left unassigned in the Inspector and is then skipped. Calling it more than
		/// once adds the same handler again, so each click would run it once per registration.
		/// </summary>
		internal void MyStart()
		{
			if (m_BetRootGo != null)
			{
				m_BetRootGo.SetActive(false);
			}
			if (m_MusicButton != null)
			{
				// The image flag is the inverse of "background music playing", so true means the
				// muted look.
				set_music_button_image(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
				m_MusicButton.onClick.AddListener(OnMusicClick);
			}
			if (m_BankButton != null)
			{
				m_BankButton.gameObject.SetActive(Singleton<LoginManager>.GetInstance().OnGetIsShowCashier());

				m_BankButton.gameObject.SetActive(!Singleton<LoginManager>.GetInstance().IsGuest());
				m_BankButton.onClick.AddListener(OnBankClick);
			}
			if (m_RefreshButton != null)
			{
				m_RefreshButton.onClick.AddListener(OnRefreshClick);
			}
			if (m_LeaveButton != null)
			{
				m_LeaveButton.onClick.AddListener(OnLeaveClick);
			}
			if (m_BetAddButton != null)
			{
				m_BetAddButton.onClick.AddListener(On_betAddButton_click);
			}
			if (m_BetCutButton != null)
			{
				m_BetCutButton.onClick.AddListener(On_betCutButton_click);
			}
			if (m_BetMenuButton != null)
			{
				m_BetMenuButton.onClick.AddListener(On_betMenuButton_click);
			}
			if (m_SpinButton != null)
			{
				m_SpinButton.onClick.AddListener(On_spinButton_click);
			}
			if (m_FreeGameButton != null)
			{
				m_FreeGameButton.onClick.AddListener(On_freeGameButton_click);
			}
			if (m_RuleOpenButton != null)
			{
				m_RuleOpenButton.onClick.AddListener(On_rule_open);
			}
			if (m_SpecialForSkipAniButton != null)
			{
				m_SpecialForSkipAniButton.onClick.AddListener(On_skip_animation_click);
			}
		
		
		}


		/// <summary>
		/// Runs the same null-checked wiring and initial state as MyStart.
		/// </summary>
		internal void BeforeMyStart()
		{
			if (m_BetRootGo != null)
			{
				m_BetRootGo.SetActive(false);
			}
			if (m_MusicButton != null)
			{
				set_music_button_image(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
				m_MusicButton.onClick.AddListener(OnMusicClick);
			}
			if (m_BankButton != null)
			{
				m_BankButton.gameObject.SetActive(Singleton<LoginManager>.GetInstance().OnGetIsShowCashier());

				m_BankButton.gameObject.SetActive(!Singleton<LoginManager>.GetInstance().IsGuest());
				m_BankButton.onClick.AddListener(OnBankClick);
			}
			if (m_RefreshButton != null)
			{
				m_RefreshButton.onClick.AddListener(OnRefreshClick);
			}
			if (m_LeaveButton != null)
			{
				m_LeaveButton.onClick.AddListener(OnLeaveClick);
			}
			if (m_BetAddButton != null)
			{
				m_BetAddButton.onClick.AddListener(On_betAddButton_click);
			}
			if (m_BetCutButton != null)
			{
				m_BetCutButton.onClick.AddListener(On_betCutButton_click);
			}
			if (m_BetMenuButton != null)
			{
				m_BetMenuButton.onClick.AddListener(On_betMenuButton_click);
			}
			if (m_SpinButton != null)
			{
				m_SpinButton.onClick.AddListener(On_spinButton_click);
			}
			if (m_FreeGameButton != null)
			{
				m_FreeGameButton.onClick.AddListener(On_freeGameButton_click);
			}
			if (m_RuleOpenButton != null)
			{
				m_RuleOpenButton.onClick.AddListener(On_rule_open);
			}
			if (m_SpecialForSkipAniButton != null)
			{
				m_SpecialForSkipAniButton.onClick.AddListener(On_skip_animation_click);
			}
		
		
		}

		/// <summary>
		/// Leave, mute and bank lose only their own handler; the other buttons lose every listener
		/// on their onClick, including any added elsewhere.
		/// </summary>
		private void OnDestroy()
		{
			if (m_LeaveButton != null)
			{
				m_LeaveButton.onClick.RemoveListener(OnLeaveClick);
			}
			if (m_MusicButton != null)
			{
				m_MusicButton.onClick.RemoveListener(OnMusicClick);
			}
			if (m_BankButton != null)
			{
				m_BankButton.onClick.RemoveListener(OnBankClick);
			}
			if (m_BetAddButton != null)
			{
				m_BetAddButton.onClick.RemoveAllListeners();
			}
			if (m_BetCutButton != null)
			{
				m_BetCutButton.onClick.RemoveAllListeners();
			}
			if (m_BetMenuButton != null)
			{
				m_BetMenuButton.onClick.RemoveAllListeners();
			}
			if (m_SpinButton != null)
			{
				m_SpinButton.onClick.RemoveAllListeners();
			}
			if (m_FreeGameButton != null)
			{
				m_FreeGameButton.onClick.RemoveAllListeners();
			}
			if (m_RuleOpenButton != null)
			{
				m_RuleOpenButton.onClick.RemoveAllListeners();
			}
			if (m_SpecialForSkipAniButton != null)
			{
				m_SpecialForSkipAniButton.onClick.RemoveAllListeners();
			}
		}



		#region --- on click ---

		/// <summary>
		/// Flips background music between pause and resume, then updates the icon to match the new
		/// state, which is the opposite of the state read before the switch.
		/// </summary>
		private void OnMusicClick()
		{
			if (Singleton<SoundManager>.GetInstance().IsBgPlaying())
			{
				Singleton<SoundManager>.GetInstance().SetPause();
				set_music_button_image(true);
			}
			else
			{
				Singleton<SoundManager>.GetInstance().SetResume();
				set_music_button_image(false);
			}
		}
		private void OnBankClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
			oj.OpenBankPage(true);
		}
		private void OnRefreshClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
			UIGame18Root.GetInstance().GetGameFee();
		}

		private void OnLeaveClick()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
			UIGame18Root.GetInstance().OnBackBuutonClick();
		}



		/// <summary>
		/// Steps the bet by +1 through ChushiClickMyJettonBtn; the cut button passes -1.
		/// </summary>
		private void On_betAddButton_click()
		{
			On_betValuechange_click(1);
		}
		private void On_betCutButton_click()
		{
			On_betValuechange_click(-1);
		}

		private void On_betValuechange_click(int a)
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
			UIGame18Root.GetInstance().ChushiClickMyJettonBtn(a);
		}

		/// <summary>
		/// Called by the generated bet-menu buttons with the array index they were built for, not
		/// the bet value.
		/// </summary>
		private void On_betValuechange_click_dice(int index)
		{
			UIGame18Root.GetInstance().SelectBetByIndex(index);
		}

		private void On_betMenuButton_click()
		{
			// Does nothing when no bet panel is assigned.
			if (m_BetRootGo != null)
			{
				// While the root reports no operation allowed, the panel is forced closed with no
				// click sound rather than toggled.
				if (!UIGame18Root.GetInstance().IsCanOperate())
				{
					m_BetRootGo.SetActive(false);
					return;
				}
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
				m_BetRootGo.SetActive(!m_BetRootGo.activeSelf);
			}
		}

		/// <summary>
		/// Only plays the spin click sound when operation is allowed; no other action is taken
		/// here.
		/// </summary>
		private void On_spinButton_click()
		{
			if (UIGame18Root.GetInstance().IsCanOperate())
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK_SPIN));
			}
		}

		private void On_freeGameButton_click()
		{
			// Free-game and skip-animation clicks are ignored unless the root's isMyPlayNow flag
			// is set.
			if (UIGame18Root.GetInstance().isMyPlayNow)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
				UIGame18Root.GetInstance().Btn_FreeGameClick();
			}
		}

		private void On_rule_open()
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
			UIGame18Root.GetInstance().ShowRuleRoot();
		}

		internal void On_bet_button_open(bool state, int during_index, bool power_state)
		{
		}


		private void On_skip_animation_click()
		{
			if (UIGame18Root.GetInstance().isMyPlayNow)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));
				UIGame18Root.GetInstance().SendStopScroll();
			}

		}

		#endregion



		/// <summary>
		/// Rebuilds the bet-value menu, one button per array entry. Old entries are destroyed
		/// first, so a null or empty array (or a missing prefab) leaves the menu empty.
		/// </summary>
		internal void bet_add_menu(int[] valueList)
		{
			bet_add_menu_clear();
			if (valueList == null || valueList.Length == 0)
			{
				return;
			}
			if (m_BetMenuButtonPrefab == null)
			{
				return;
			}
			_BetMenuButtons = new Button[valueList.Length];
			// Iterates from the last entry down, placing entry i at sibling index Length - i; for
			// three values, i=2 goes to 1, i=1 to 2 and i=0 to 3, so entries appear in ascending
			// index order after any existing child at 0.
			for (int i = valueList.Length - 1; i >= 0; i--)
			{
				// A per-iteration copy, so each lambda captures its own index instead of the
				// shared loop variable.
				int index = i;
				GameObject buttonGo = MonoBehaviour.Instantiate(this.m_BetMenuButtonPrefab, this.m_BetMenuRoot.transform);
				buttonGo.name = i.ToString();
				buttonGo.SetActive(true);
				buttonGo.transform.localScale = Vector3.one;
				buttonGo.transform.SetSiblingIndex(valueList.Length - i);
				Button button = buttonGo.GetComponent<Button>();
				if (button == null)
				{
					MonoBehaviour.Destroy(button);
					continue;
				}
				button.onClick.AddListener(delegate () { On_betValuechange_click_dice(index); });
				// Shows the value divided by ten as a float, e.g. 25 becomes "2.5" and 100 becomes
				// "10".
				button.GetComponentInChildren<Text>().text = ((float)valueList[i] / 10).ToString();
				// Entries whose prefab copy has no Button stay null in the array.
				_BetMenuButtons[i] = button;
			}
		}

		/// <summary>
		/// Most recent set of bet-menu buttons; cleared to null by bet_add_menu_clear and refilled
		/// by bet_add_menu.
		/// </summary>
		private Button[] _BetMenuButtons;

		/// <summary>
		/// Assumes the mute button's first child is the unmuted image and its second the muted one.
		/// State true shows child 1 and hides child 0. A missing child or Image throws, and the
		/// error is only logged.
		/// </summary>
		internal void set_music_button_image(bool state)
		{
			try
			{

				m_MusicButton.transform.GetChild(0).GetComponent<Image>().enabled = !state;
				m_MusicButton.transform.GetChild(1).GetComponent<Image>().enabled = state;
			}
			catch (System.Exception e)
			{
				Debug.LogError("change mute button image error ." + e.Message);
			}
		}

		/// <summary>
		/// Same image swap as set_music_button_image, under another name.
		/// </summary>
		internal void UpdateMusicButtonImage(bool state)
		{
			try
			{
				m_MusicButton.transform.GetChild(0).GetComponent<Image>().enabled = !state;
				m_MusicButton.transform.GetChild(1).GetComponent<Image>().enabled = state;
			}
			catch (System.Exception e)
			{
				Debug.LogError("change mute button image error ." + e.Message);
			}
		}

		/// <summary>
		/// Shows the child named image_mask and makes the spin button non-interactable; a missing
		/// child is logged and leaves interactable unchanged.
		/// </summary>
		internal void set_spin_button_gray()
		{
			if (m_SpinButton != null)
			{
				try
				{
					m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
					m_SpinButton.interactable = false;
				}
				catch (Exception e)
				{

					Debug.Log("spin button gray error !!!" + e.Message);
				}
			}
		}

		/// <summary>
		/// Tween returned for the auto icon, kept so the next Set_spin_button_model call can stop
		/// it.
		/// </summary>
		private Tweener _spinTurnTW;

		/// <summary>
		/// Sets the spin button's look from the auto-spin count. For example, autoTimes 5 with
		/// disable true shows "5" and the auto icon, grays the button and disables the component.
		/// With autoTimes 0, disable is forced to false, so the button is gray only while the root
		/// is in refresh state. Negative counts show the plain label.
		/// </summary>
		internal void Set_spin_button_model(bool disable, int autoTimes, bool enableTween)
		{
			try
			{
				if (_spinTurnTW != null)
				{
					// Kill(true) completes the old tween before killing it, so the icon ends in
					// its final pose before a new tween may start.
					_spinTurnTW.Kill(true);
					_spinTurnTW = null;
				}
				if (autoTimes == 0)
				{
					disable = false;
				}
				m_SpinButton.transform.Find("text_des").gameObject.SetActive(autoTimes <= 0);
				m_SpinButton.transform.Find("text_auto").gameObject.SetActive(autoTimes > 0);
				m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(autoTimes > 0);
				m_SpinButton.transform.Find("text_auto").GetComponent<Text>().text = autoTimes.ToString();
				if (disable || UIGame18Root.GetInstance().is_refresh_state())
				{
					set_spin_button_gray();
				}
				else
				{
					set_spin_button_double_check();
				}
				// Turns off the whole Button component, separate from the interactable flag that
				// the gray and double-check methods set.
				m_SpinButton.enabled = !disable;
				if (enableTween)
				{
					_spinTurnTW = oj.bhsv(m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>());
				}
			}
			catch (System.Exception e)
			{
				Debug.LogError("set spain button error! " + e.Message);
			}
		}

		/// <summary>
		/// Toggles the auto panel. Passing true always closes it, even when it is already hidden.
		/// </summary>
		internal void set_auto_button_state(bool auto_setting_open = false)
		{
			if (m_AutoRootGo != null)
			{
				if (m_AutoRootGo.activeSelf || auto_setting_open)
				{
					m_AutoRootGo.SetActive(false);
				}
				else
				{
					m_AutoRootGo.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Shows or hides bank and refresh together, overriding the bank visibility set at start.
		/// </summary>
		internal void set_bank_and_refresh_button_state(bool a)
		{
			if (m_BankButton != null)
			{
				m_BankButton.gameObject.SetActive(a);
			}
			if (m_RefreshButton != null)
			{
				m_RefreshButton.gameObject.SetActive(a);
			}
		}

		/// <summary>
		/// Reverses set_spin_button_gray: hides the mask and makes the button interactable again.
		/// </summary>
		internal void set_spin_button_double_check()
		{
			if (m_SpinButton != null)
			{
				try
				{
					m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
					m_SpinButton.interactable = true;
				}
				catch (Exception e)
				{

					Debug.Log("spin button gray error !!!" + e.Message);
				}
			}
		}

		/// <summary>
		/// Locks or unlocks bet add, cut and menu together, leaving their visibility unchanged.
		/// </summary>
		private void set_big_bet_state(bool a)
		{
			if (m_BetAddButton != null)
			{
				m_BetAddButton.interactable = a;
			}
			if (m_BetCutButton != null)
			{
				m_BetCutButton.interactable = a;
			}
			if (m_BetMenuButton != null)
			{
				m_BetMenuButton.interactable = a;
			}
		}

		internal void set_big_bet_enable()
		{
			set_big_bet_state(true);
		}

		internal void set_big_bet_disable()
		{
			set_big_bet_state(false);
		}

		/// <summary>
		/// Collects the Button components under the menu root and destroys their GameObjects. By
		/// default GetComponentsInChildren skips inactive objects and includes the root itself if
		/// it has a Button.
		/// </summary>
		private void bet_add_menu_clear()
		{
			_BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>();
			if (_BetMenuButtons != null)
			{
				for (int i = 0; i < _BetMenuButtons.Length; i++)
				{
					Destroy(_BetMenuButtons[i].gameObject);
				}
			}
			_BetMenuButtons = null;
		}

		/// <summary>
		/// Shows or hides the bet menu button only; the bet panel is closed separately through
		/// set_bet_button_close.
		/// </summary>
		internal void set_bet_menu_active_state(bool a)
		{
			if (m_BetMenuButton != null)
			{
				m_BetMenuButton.gameObject.SetActive(a);
			}
		}

		internal void set_bet_button_close()
		{
			if (m_BetRootGo != null)
			{
				m_BetRootGo.SetActive(false);
			}
		}
	}
}
