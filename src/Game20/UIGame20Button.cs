/*
 * Unity component that runs a slot game's button bar. MyStart or BtnInit wires each assigned
 * button to a handler. Handlers forward clicks to the UIGame20Root singleton, which decides
 * whether the action goes ahead; most handlers play a click sound only when the root returns true.
 * The game then calls the internal setters to gray or restore the spin button, show the autoplay
 * count, disable chosen hold buttons, toggle panels and rebuild the bet list from credit values.
 * The spin-icon tween and the bet-menu button array are the state shared between calls, and
 * OnDestroy removes the runtime listeners again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

namespace Game20
{
    internal sealed class UIGame20Button : MonoBehaviour
    {
		/// <summary>
		/// Leave, music, bank and refresh buttons are each optional; MyStart and BtnInit skip the
		/// wiring for any left empty in the Inspector.
		/// </summary>
		[SerializeField]
        private Button m_LeaveButton = null;
        [SerializeField]
        private Button m_MusicButton = null;
        [SerializeField]
        private Button m_BankButton = null;
        [SerializeField]
        private Button m_RefreshButton = null;

        [Header("Main Game")]
        [SerializeField]
        private Button m_BetAddButton = null;
        [SerializeField]
        private Button m_BetCutButton = null;
        [SerializeField]
        private Button m_BetMenuButton = null;
        [SerializeField]
        private Button m_SpinButton = null;
        /// <summary>
        /// Hold buttons and hold-reel buttons are paired by position: both send the same index to
        /// OnReelClick, and one index list in SetHoldButtonsDisable disables the entry at that
        /// position in each array.
        /// </summary>
        [SerializeField]
        private Button[] m_HoldButton = null;
        [SerializeField]
        private Button[] m_HoldReelButton = null;

        /// <summary>
        /// Parent that SetBetMenu clones the prefab under, once per credit value.
        /// RemoveAllBetMenuButton reads its child Buttons, so it must be assigned before either
        /// runs.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuRoot = null;
        [SerializeField]
        private GameObject m_BetMenuButtonPrefab = null;


        /// <summary>
        /// Panel toggled by SetAutoMenu and ShowAutoSpinMenu.
        /// </summary>
        [Header("Auto")]
        [SerializeField]
        private GameObject m_AutoRootGo = null;


        /// <summary>
        /// Bet panel opened by the bet menu button. It starts hidden and is forced closed whenever
        /// the root refuses a bet change.
        /// </summary>
        [Header("Bet")]
        [SerializeField]
        private GameObject m_BetRootGo = null;

        [Header("Rule")]
        [SerializeField]
        private Button m_RuleOpenButton = null;
		
		/// <summary>
		/// Tapping this asks the root to quick-stop, but only while the local player is the one
		/// playing.
		/// </summary>
		[Header("Special")]
        [SerializeField]
        private Button m_SpecialForSkipAniButton = null;

        /// <summary>
        /// Tween kept from the last spin-state call that asked for a turning icon, so the next call
        /// can complete and kill it before starting another and two tweens never drive the icon at
        /// once.
        /// </summary>
        private Tweener _spinTurnTW;

        /// <summary>
        /// Buttons built by SetBetMenu, indexed like the credit array it was given; null while the
        /// menu is cleared or when no credits were passed.
        /// </summary>
        private Button[] _BetMenuButtons = null;

        /// <summary>
        /// Wires every assigned button and sets starting visibility. AddListener appends rather
        /// than replaces, so running this and BtnInit, or this twice, registers each handler again
        /// and one click then runs it twice.
        /// </summary>
        internal void MyStart()
        {
            if (m_BetRootGo != null)
            {
                // The bet panel starts closed, whatever state the scene was saved in.
                m_BetRootGo.SetActive(false);
            }

            if (m_MusicButton != null)
            {
                // The icon takes the mute state, the inverse of "music enabled", so it matches the
                // stored setting before any click.
                UpdateMusicButton(!GameUIHelper.IsMusicEnabled());

                m_MusicButton.onClick.AddListener(OnMusicButtonClick);
            }

            if (m_BankButton != null)
            {
                // Both calls set the same object's active state and the later one wins, so after
                // start the bank button is shown for non-guests and hidden for guests.
                m_BankButton.gameObject.SetActive(Singleton<LoginManager>.GetInstance().OnGetIsShowCashier());
                m_BankButton.gameObject.SetActive(!Singleton<LoginManager>.GetInstance().IsGuest());
                m_BankButton.onClick.AddListener(OnBankButtonClick);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefreshButtonClick);
            }

            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.AddListener(OnLeaveButtonClick);
            }

            if (m_BetAddButton != null)
            {
                m_BetAddButton.onClick.AddListener(OnClickBetAdd);
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.AddListener(OnClickBetCut);
            }

            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.AddListener(OnBetConfigButtonClick);
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.AddListener(OnSpinButtonClick);
            }

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.AddListener(OnRuleOpenButtonClick);
            }
			
			if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.AddListener(SpecialForSkipAniButtonClick);
            }

            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; i++)
                {
                    // The loop variable is copied so each lambda keeps its own index. A C# for
                    // loop shares one variable, so capturing i directly would give every listener
                    // the value left after the loop, the array length.
                    var t_index = i;
                    m_HoldButton[t_index].onClick.AddListener(() =>
                    {
                        OnHoldButtonClick(t_index);
                    });
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; i++)
                {
                    // Same per-button copy as the hold loop above, so reel button i reports index
                    // i.
                    var t_index = i;
                    m_HoldReelButton[t_index].onClick.AddListener(() =>
                    {
                        OnHoldReelButtonClick(t_index);
                    });
                }
            }
        }

        /// <summary>
        /// Plays the click and starts a spin only while the local player is playing; otherwise the
        /// click is ignored without sound. No return value is checked, so the sound plays even if
        /// the root then declines the spin.
        /// </summary>
        private void OnNormalSpinButtonClick()
        {
            if (UIGame20Root.GetInstance().IsMyPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
                UIGame20Root.GetInstance().OnSpinClick();
            }
        }

        /// <summary>
        /// The sound plays before the request is sent, so it is heard even if the root rejects the
        /// index.
        /// </summary>
        private void OnBetMenuButtonClick(int index)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().SendChangeBetIndex(index);
        }

        /// <summary>
        /// Same body as SetSpinButtonState; the comments there trace how the arguments pick the
        /// look.
        /// </summary>
        private void SpinButtonState(bool isNeedTime, int autoNum, bool isNeedTurn)
        {
            try
            {
                if (m_SpinButton == null)
                    return;

                if (_spinTurnTW != null)
                {
                    // Kill(true) completes the running tween before killing it, so the icon lands
                    // on its end pose instead of freezing mid-turn.
                    _spinTurnTW.Kill(true);
                    _spinTurnTW = null;
                }

                // A zero count always leaves the button usable, whatever the caller passed; a
                // negative count does not clear the flag.
                if (autoNum == 0)
                {
                    isNeedTime = false;
                }

                // With autoNum 3, text_des hides and text_auto shows "3" beside icon_auto; with 0
                // or below only text_des shows.
                m_SpinButton.transform.Find("text_des").gameObject.SetActive(autoNum <= 0);

                m_SpinButton.transform.Find("text_auto").gameObject.SetActive(autoNum > 0);

                m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(autoNum > 0);

                m_SpinButton.transform.Find("text_auto").GetComponent<Text>().text = autoNum.ToString();

                if (isNeedTime || UIGame20Root.GetInstance().IsSpinning)
                {
                    SpinButtonGray();
                }
                else
                {
                    SpinButtonNormal();
                }

                m_SpinButton.enabled = !isNeedTime;

                if (isNeedTurn)
                {
                    // The returned tweener is stored so the next call can stop it at the top of
                    // this method.
                    _spinTurnTW = oj.bhsv(m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>(), null);
                }

            }
            catch (System.Exception e)
            {
                // A missing child name makes Find return null and the next access throw. The error
                // is logged here, and any steps done before the failure stay applied.
                Debug.LogError("set spain button error! " + e.Message);
            }
        }

        private void OnRefreshButtonClick()
        {
            // The sound plays first and the refresh request goes out regardless of its outcome.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().SendRefreshBalance();
        }

        /// <summary>
        /// Grays the spin button by showing its image_mask child and clearing interactable. If
        /// image_mask is missing, the exception fires before interactable changes, so the button
        /// stays clickable and the error is only logged.
        /// </summary>
        internal void SpinButtonGray()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
                    m_SpinButton.interactable = false;
                }
                catch (System.Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Toggles the bet panel. When the root says the bet can't change, the panel is forced
        /// closed with no sound, so a panel left open from earlier closes too.
        /// </summary>
        private void OnBetConfigButtonClick()
        {
            if (m_BetRootGo != null)
            {
                if (UIGame20Root.GetInstance().CanChangeBet() == false)
                {
                    m_BetRootGo.SetActive(false);
                    return;
                }

                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));

                if (m_BetRootGo.activeSelf)
                {
                    m_BetRootGo.SetActive(false);
                }
                else
                {
                    m_BetRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Shows or hides the whole bet menu button object; SetBetChangeButtonsClick instead keeps
        /// it visible and changes only whether it reacts.
        /// </summary>
        internal void SetBetMenuButtonEnabled(bool isActive)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.gameObject.SetActive(isActive);
            }
        }

        /// <summary>
        /// Toggles the auto panel. Passing forHided true always hides it, so callers can close it
        /// without knowing its current state. Same body as ShowAutoSpinMenu.
        /// </summary>
        internal void SetAutoMenu(bool forHided = false)
        {
            if (m_AutoRootGo != null)
            {
                if (m_AutoRootGo.activeSelf || forHided)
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
        /// Same as OnHoldButtonClick: the root decides whether the reel click counts, and the sound
        /// plays only when it returns true.
        /// </summary>
        private void OnHoldBtnClick(int index)
        {
            if (UIGame20Root.GetInstance().OnReelClick(index))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// Rebuilds the bet list from credit values. Old buttons are cleared first, so a null or
        /// empty array, or a missing prefab, leaves the list empty rather than showing stale bets.
        /// </summary>
        internal void SetBetMenu(int[] credits)
        {
            RemoveAllBetMenuButton();

            if (credits == null || credits.Length == 0)
            {
                return;
            }

            if (m_BetMenuButtonPrefab == null)
            {
                return;
            }

            // The array matches credits in length, so _BetMenuButtons[i] lines up with credits[i]
            // and with the index sent on click.
            _BetMenuButtons = new Button[credits.Length];

            for (int i = 0; i < credits.Length; i++)
            {
                var t_index = i;
                // m_BetMenuRoot must be assigned; each clone is parented to it and keeps the
                // prefab's local transform.
                var t_go = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);

                // Named by index, so a clone's name matches its position and its credit index.
                t_go.name = i.ToString();

                t_go.SetActive(true);

                // Forces unit scale whatever scale the prefab was saved with.
                t_go.transform.localScale = Vector3.one;

                // Destroyed buttons linger until the end of the frame and still sit among the
                // children, so the sibling index is set explicitly to put this clone at position i
                // ahead of them.
                t_go.transform.SetSiblingIndex(i);

                var t_com = t_go.GetComponent<Button>();

                // A clone without a Button is skipped: its slot stays null and it gets no listener
                // or label.
                if (t_com == null)
                {
                    GameObject.Destroy(t_com);

                    continue;
                }

                t_com.onClick.AddListener(() =>
                {
                    OnBetMenuSetBetButtonClick(t_index);
                });

                // Credit values are shown divided by ten as a float: 25 reads "2.5" and 100 reads
                // "10".
                t_com.GetComponentInChildren<Text>().text = (credits[i] / 10.0f).ToString();

                _BetMenuButtons[i] = t_com;
            }
        }

        /// <summary>
        /// Same as OnNormalSpinButtonClick: it needs IsMyPlayNow, and the sound plays before the
        /// spin request.
        /// </summary>
        private void OnNormalSpinBtnClick()
        {
            if (UIGame20Root.GetInstance().IsMyPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
                UIGame20Root.GetInstance().OnSpinClick();
            }
        }

        /// <summary>
        /// Undoes SpinButtonGray by hiding image_mask and setting interactable. It does not touch
        /// the component's enabled flag, which SetSpinButtonState sets separately.
        /// </summary>
        internal void SpinButtonNormal()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
                    m_SpinButton.interactable = true;
                }
                catch (System.Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// The step is passed to the root as given, and the click is heard only when the root
        /// reports that it applied it.
        /// </summary>
        private void OnBetButtonClicked(int add)
        {
            if (UIGame20Root.GetInstance().SendChangeBetStep(add))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// Uses the spin-specific sound, and only when SendGameStart returns true, so a refused
        /// spin stays silent.
        /// </summary>
        private void OnSpinButtonClick()
        {
            if (UIGame20Root.GetInstance().SendGameStart())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK_SPIN));
            }
        }

        /// <summary>
        /// Re-enables every hold and hold-reel button, then disables those at the listed indexes.
        /// With five buttons and {0, 2}, buttons 0 and 2 end non-interactable and 1, 3 and 4
        /// interactable. A null list leaves all enabled, and an index out of range for one array is
        /// skipped for that array only.
        /// </summary>
        internal void SetHoldButtonsDisable(int[] holdBtnIndex)
        {
            // Without hold buttons nothing changes, not even the hold-reel buttons.
            if (m_HoldButton == null)
            {
                return;
            }

            // Reset first, so a button disabled by an earlier call comes back unless it is listed
            // again.
            SetHoldButtonEnabled();

            if (holdBtnIndex != null)
            {
                for (int i = 0; i < holdBtnIndex.Length; ++i)
                {
                    if (0 <= holdBtnIndex[i] && holdBtnIndex[i] < m_HoldButton.Length)
                    {
                        m_HoldButton[holdBtnIndex[i]].interactable = false;
                    }

                    if (m_HoldReelButton != null && 0 <= holdBtnIndex[i] && holdBtnIndex[i] < m_HoldReelButton.Length)
                    {
                        m_HoldReelButton[holdBtnIndex[i]].interactable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same as OnBankButtonClick.
        /// </summary>
        private void OnBankBtnClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            oj.OpenBankPage(true);
        }

        /// <summary>
        /// Unity calls this when the object is destroyed. Named handlers are removed one by one;
        /// the rest, including the hold lambdas, go through RemoveAllListeners, because a lambda
        /// can't be matched for removal once it has been added. RemoveAllListeners leaves listeners
        /// set in the Inspector.
        /// </summary>
        private void OnDestroy()
        {
            if (m_LeaveButton != null)
            {
                // A new delegate for the same method on this instance compares equal to the one
                // added, so RemoveListener finds and removes it.
                m_LeaveButton.onClick.RemoveListener(OnLeaveButtonClick);
            }

            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.RemoveListener(OnMusicButtonClick);
            }

            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(OnBankButtonClick);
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

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.RemoveAllListeners();
            }
			
			if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.RemoveAllListeners();
            }

            if (m_HoldButton != null)
            {
                // Each hold button's index lambda is dropped here along with any other runtime
                // listener on it.
                for (int i = 0; i < m_HoldButton.Length; ++i)
                {
                    var t_index = i;
                    m_HoldButton[t_index].onClick.RemoveAllListeners();
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; ++i)
                {
                    var t_index = i;
                    m_HoldReelButton[t_index].onClick.RemoveAllListeners();
                }
            }
        }

        private void OnRuleOpenButtonClick()
        {
            // The sound plays first; the root then shows the rules.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().ShowRule();
        }

        private void SetAutoSpinButtonState(bool isActive, int autoNum = 0)
        {
            try
            {
            }
            catch (System.Exception e)
            {
                Debug.LogError("set auto button error! " + e.Message);
            }
        }

        /// <summary>
        /// Sets interactable on the bet menu, minus and plus buttons together, so EnableBetButtons
        /// and DisableBetButtons keep the three in step.
        /// </summary>
        private void SetBetChangeButtonsClick(bool isClick)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.interactable = isClick;
            }
            if (m_BetCutButton != null)
            {
                m_BetCutButton.interactable = isClick;
            }
            if (m_BetAddButton != null)
            {
                m_BetAddButton.interactable = isClick;
            }
        }

        /// <summary>
        /// Shows or hides the bank and refresh buttons together. This overrides the guest-based
        /// visibility set at start.
        /// </summary>
        internal void SetBankState(bool isActive)
        {
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(isActive);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(isActive);
            }
        }

        /// <summary>
        /// Closes the bet panel without checking its state; same body as HideBetMenu.
        /// </summary>
        internal void CloseBetMenu()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
        }

        /// <summary>
        /// Same body as OnMusicButtonClick.
        /// </summary>
        private void OnMusicBtnClick()
        {
            if (GameUIHelper.IsMusicEnabled())
            {
                GameUIHelper.SetMusicMuted(true);

                UpdateMusicButton(true);
            }
            else
            {
                GameUIHelper.SetMusicMuted(false);

                UpdateMusicButton(false);
            }
        }

        /// <summary>
        /// Same body as OnSpinButtonClick.
        /// </summary>
        private void OnSpinBtnClick()
        {
            if (UIGame20Root.GetInstance().SendGameStart())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK_SPIN));
            }
        }

        /// <summary>
        /// Hold button i reports reel i to the root; the sound plays only when OnReelClick returns
        /// true.
        /// </summary>
        private void OnHoldButtonClick(int index)
        {
            if (UIGame20Root.GetInstance().OnReelClick(index))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// Applies the spin-button look, with isActive as the wait flag, num as the autoplay count
        /// and turn as the icon tween request, then passes isActive and num to
        /// ShowAutoSpinMenuButtonState. Same body as EnableAutoSpin.
        /// </summary>
        internal void SetAutoSpin(bool isActive, int num, bool turn)
        {
            SetSpinButtonState(isActive, num, turn);

            ShowAutoSpinMenuButtonState(isActive, num);
        }

        private void OnLeaveBtnClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            // The sound plays first; the root then shows its quit box.
            UIGame20Root.GetInstance().ShowQuitBox();
        }

        internal void HideBetMenu()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
        }

        /// <summary>
        /// The params form of SetHoldButtonsDisable, so callers can list indexes directly, as in
        /// SetHoldButtonDisable(1, 3). Called with no arguments it gets an empty array and
        /// re-enables all.
        /// </summary>
        internal void SetHoldButtonDisable(params int[] holdBtnIndex)
        {
            if (m_HoldButton == null)
            {
                return;
            }

            SetHoldButtonEnabled();

            if (holdBtnIndex != null)
            {
                for (int i = 0; i < holdBtnIndex.Length; ++i)
                {
                    if (0 <= holdBtnIndex[i] && holdBtnIndex[i] < m_HoldButton.Length)
                    {
                        m_HoldButton[holdBtnIndex[i]].interactable = false;
                    }

                    if (m_HoldReelButton != null && 0 <= holdBtnIndex[i] && holdBtnIndex[i] < m_HoldReelButton.Length)
                    {
                        m_HoldReelButton[holdBtnIndex[i]].interactable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same body as SetAutoMenu.
        /// </summary>
        internal void ShowAutoSpinMenu(bool forHided = false)
        {
            if (m_AutoRootGo != null)
            {
                if (m_AutoRootGo.activeSelf || forHided)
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
        /// Collects Buttons under m_BetMenuRoot and destroys their objects. GetComponentsInChildren
        /// without arguments skips inactive objects, so inactive children are left in place.
        /// </summary>
        private void RemoveAllBetMenuButton()
        {
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>();

            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; ++i)
                {
                    // Destroy takes effect at the end of the frame, so the objects are still
                    // present when SetBetMenu adds the new ones right after.
                    GameObject.Destroy(_BetMenuButtons[i].gameObject);
                }
            }

            // Cleared so nothing reads the destroyed buttons through this field before SetBetMenu
            // refills it.
            _BetMenuButtons = null;
        }

        /// <summary>
        /// Plus button handler: asks the root for a step of +1.
        /// </summary>
        private void OnClickBetAdd()
        {
            OnBetChangeButtonClick(1);
        }

        /// <summary>
        /// Same wiring as MyStart; calling both adds every listener twice.
        /// </summary>
        internal void BtnInit()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }

            if (m_MusicButton != null)
            {
                UpdateMusicButton(!GameUIHelper.IsMusicEnabled());

                m_MusicButton.onClick.AddListener(OnMusicButtonClick);
            }

            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(Singleton<LoginManager>.GetInstance().OnGetIsShowCashier());
                m_BankButton.gameObject.SetActive(!Singleton<LoginManager>.GetInstance().IsGuest());
                m_BankButton.onClick.AddListener(OnBankButtonClick);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefreshButtonClick);
            }

            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.AddListener(OnLeaveButtonClick);
            }

            if (m_BetAddButton != null)
            {
                m_BetAddButton.onClick.AddListener(OnClickBetAdd);
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.AddListener(OnClickBetCut);
            }

            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.AddListener(OnBetConfigButtonClick);
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.AddListener(OnSpinButtonClick);
            }

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.AddListener(OnRuleOpenButtonClick);
            }
			
			if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.AddListener(SpecialForSkipAniButtonClick);
            }

            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; ++i)
                {
                    var t_index = i;
                    m_HoldButton[t_index].onClick.AddListener(() =>
                    {
                        OnHoldButtonClick(t_index);
                    });
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; ++i)
                {
                    var t_index = i;
                    m_HoldReelButton[t_index].onClick.AddListener(() =>
                    {
                        OnHoldReelButtonClick(t_index);
                    });
                }
            }
        }

        /// <summary>
        /// Same body as SpinButtonGray.
        /// </summary>
        internal void SpinBtnGray()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
                    m_SpinButton.interactable = false;
                }
                catch (System.Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Reel button i reports reel i, the same index its paired hold button sends.
        /// </summary>
        private void OnHoldReelButtonClick(int index)
        {
            if (UIGame20Root.GetInstance().OnReelClick(index))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// Makes every hold and hold-reel button interactable; same body as SetHoldButtonEnabled.
        /// </summary>
        private void SetHoldButtonsEnabled()
        {
            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; ++i)
                {
                    m_HoldButton[i].interactable = true;
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; ++i)
                {
                    m_HoldReelButton[i].interactable = true;
                }
            }
        }

        /// <summary>
        /// Lets the bet menu, minus and plus buttons react again.
        /// </summary>
        internal void EnableBetButtons()
        {
            SetBetChangeButtonsClick(true);
        }

        /// <summary>
        /// Ignored unless the player is the one playing, so a watcher's clicks do nothing and make no
        /// sound.
        /// </summary>
        private void SpecialForSkipAniButtonClick()
        {
            if (UIGame20Root.GetInstance().IsMyPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
                UIGame20Root.GetInstance().QuickStop();
            }
        }

        /// <summary>
        /// Sets the spin button's look from the autoplay count. With autoNum 10 and isNeedTime true
        /// it shows "10" with the auto icon and is grayed and dead. With autoNum 0 it shows
        /// text_des and is usable, unless the root reports IsSpinning; that grays it but keeps the
        /// component enabled.
        /// </summary>
        private void SetSpinButtonState(bool isNeedTime, int autoNum, bool isNeedTurn)
        {
            try
            {
                // With no spin button the tween is not stopped either.
                if (m_SpinButton == null)
                    return;

                // Any earlier turning tween is finished and dropped first, so a call with
                // isNeedTurn false leaves the icon still.
                if (_spinTurnTW != null)
                {
                    _spinTurnTW.Kill(true);
                    _spinTurnTW = null;
                }

                // Zero autoplay means the button must be usable, so the wait flag is ignored.
                if (autoNum == 0)
                {
                    isNeedTime = false;
                }

                // The description label and the count label never show together: a positive count
                // shows text_auto and icon_auto, and zero or less shows only text_des.
                m_SpinButton.transform.Find("text_des").gameObject.SetActive(autoNum <= 0);

                m_SpinButton.transform.Find("text_auto").gameObject.SetActive(autoNum > 0);

                m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(autoNum > 0);

                // Written even when hidden, so the count label reads "0" after a zero call.
                m_SpinButton.transform.Find("text_auto").GetComponent<Text>().text = autoNum.ToString();

                // A spin in progress grays the button even when no wait was asked for.
                if (isNeedTime || UIGame20Root.GetInstance().IsSpinning)
                {
                    SpinButtonGray();
                }
                else
                {
                    SpinButtonNormal();
                }

                // A disabled Button component does not respond to clicks, so while waiting the
                // button stays dead even if SpinButtonNormal later sets interactable back to true.
                m_SpinButton.enabled = !isNeedTime;

                if (isNeedTurn)
                {
                    // A new tween starts only after the old one was killed above, and is stored
                    // for the next call.
                    _spinTurnTW = oj.bhsv(m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>(), null);
                }

            }
            catch (System.Exception e)
            {
                // The message is logged at error level, unlike the gray and normal helpers, which
                // log at info level.
                Debug.LogError("set spain button error! " + e.Message);
            }
        }

        /// <summary>
        /// Same body as EnableBetButtons.
        /// </summary>
        internal void EnableBetBtns()
        {
            SetBetChangeButtonsClick(true);
        }

        /// <summary>
        /// Same body as OnBetConfigButtonClick.
        /// </summary>
        private void OnBetConfigBtnClick()
        {
            if (m_BetRootGo != null)
            {
                if (UIGame20Root.GetInstance().CanChangeBet() == false)
                {
                    m_BetRootGo.SetActive(false);
                    return;
                }

                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));

                if (m_BetRootGo.activeSelf)
                {
                    m_BetRootGo.SetActive(false);
                }
                else
                {
                    m_BetRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Same body as OnRuleOpenButtonClick.
        /// </summary>
        private void OnRuleOpenBtnClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().ShowRule();
        }

        /// <summary>
        /// Sends the chosen bet index with no sound. The index is the button's position, which
        /// matches the credit array given to SetBetMenu.
        /// </summary>
        private void OnBetMenuSetBetButtonClick(int index)
        {
            UIGame20Root.GetInstance().SendChangeBetIndex(index);
        }

        /// <summary>
        /// Enables the Image on the music button's second child when muted. If no music button is
        /// assigned, or it has no second child or Image, the error is logged instead of thrown.
        /// </summary>
        internal void SetMuteButton(bool isMute)
        {
            try
            {
                m_MusicButton.transform.GetChild(1).GetComponent<Image>().enabled = isMute;
            }
            catch (System.Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// Same body as OnHoldReelButtonClick.
        /// </summary>
        private void OnHoldReelBtnClick(int index)
        {
            if (UIGame20Root.GetInstance().OnReelClick(index))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// Same body as SetBetMenuButtonEnabled.
        /// </summary>
        internal void ShowMenuBetButton(bool isActive)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.gameObject.SetActive(isActive);
            }
        }

        /// <summary>
        /// Minus button handler: asks the root for a step of -1.
        /// </summary>
        private void OnClickBetCut()
        {
            OnBetChangeButtonClick(-1);
        }

        /// <summary>
        /// Same body as SetBankState.
        /// </summary>
        internal void ShowBankButton(bool isActive)
        {
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(isActive);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(isActive);
            }
        }

        /// <summary>
        /// Same body as SetMuteButton. Start passes the inverse of "music enabled" and the music
        /// handlers pass the new mute state, so the icon always shows the muted state.
        /// </summary>
        internal void UpdateMusicButton(bool isMute)
        {
            try
            {
                m_MusicButton.transform.GetChild(1).GetComponent<Image>().enabled = isMute;
            }
            catch (System.Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// Same body as SetAutoSpin.
        /// </summary>
        internal void EnableAutoSpin(bool isActive, int num, bool turn)
        {
            SetSpinButtonState(isActive, num, turn);

            ShowAutoSpinMenuButtonState(isActive, num);
        }

        /// <summary>
        /// Same body as RemoveAllBetMenuButton.
        /// </summary>
        private void RemoveAllBetMenuButtons()
        {
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>();

            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; ++i)
                {
                    GameObject.Destroy(_BetMenuButtons[i].gameObject);
                }
            }

            _BetMenuButtons = null;
        }

        /// <summary>
        /// Same step as OnClickBetCut, -1.
        /// </summary>
        private void OnClickBetMinus()
        {
            OnBetChangeButtonClick(-1);
        }

        /// <summary>
        /// Shared by the plus and minus handlers. The root applies the step and returns whether it
        /// took effect, and only then is the click heard, so pressing plus at the top bet stays
        /// silent if the root refuses it.
        /// </summary>
        private void OnBetChangeButtonClick(int add)
        {
            if(UIGame20Root.GetInstance().SendChangeBetStep(add))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// Same body as SpinButtonNormal.
        /// </summary>
        internal void SpinBtnNormal()
        {
            if (m_SpinButton != null)
            {
                try
                {
                    m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
                    m_SpinButton.interactable = true;
                }
                catch (System.Exception e)
                {
                    Debug.Log("spin button gray error !!!" + e.Message);
                }
            }
        }

        /// <summary>
        /// Same body as OnMusicBtnClick. Music that plays is muted and muted music plays again,
        /// and the icon takes the new mute state.
        /// </summary>
        private void OnMusicButtonClick()
        {
            if (GameUIHelper.IsMusicEnabled())
            {
                GameUIHelper.SetMusicMuted(true);

                UpdateMusicButton(true);
            }
            else
            {
                GameUIHelper.SetMusicMuted(false);

                UpdateMusicButton(false);
            }
        }

        /// <summary>
        /// The sound plays before the bank page is requested, whatever the request's result.
        /// </summary>
        private void OnBankButtonClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            oj.OpenBankPage(true);
        }

        private void ShowAutoSpinMenuButtonState(bool isActive, int autoNum = 0)
        {
            try
            {
            }
            catch (System.Exception e)
            {
                Debug.LogError("set auto button error! " + e.Message);
            }

        }

        /// <summary>
        /// Called by both hold-disable methods to clear earlier disables before the new list is
        /// applied.
        /// </summary>
        private void SetHoldButtonEnabled()
        {
            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; ++i)
                {
                    m_HoldButton[i].interactable = true;
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; ++i)
                {
                    m_HoldReelButton[i].interactable = true;
                }
            }
        }

        /// <summary>
        /// Same body as OnBetMenuButtonClick: the sound plays before the index is sent.
        /// </summary>
        private void OnBetMenuBtnClick(int index)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().SendChangeBetIndex(index);
        }

        /// <summary>
        /// Same body as SetBetMenu, and it clears through RemoveAllBetMenuButton in the same way.
        /// </summary>
        internal void SetBetMenus(int[] credits)
        {
            RemoveAllBetMenuButton();

            if (credits == null || credits.Length == 0)
            {
                return;
            }

            if (m_BetMenuButtonPrefab == null)
            {
                return;
            }

            _BetMenuButtons = new Button[credits.Length];

            for (int i = 0; i < credits.Length; i++)
            {
                var t_index = i;
                var t_go = GameObject.Instantiate(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);

                t_go.name = i.ToString();

                t_go.SetActive(true);

                t_go.transform.localScale = Vector3.one;

                t_go.transform.SetSiblingIndex(i);

                var t_com = t_go.GetComponent<Button>();

                if (t_com == null)
                {
                    GameObject.Destroy(t_com);

                    continue;
                }

                t_com.onClick.AddListener(() =>
                {
                    OnBetMenuSetBetButtonClick(t_index);
                });

                t_com.GetComponentInChildren<Text>().text = (credits[i] / 10.0f).ToString();

                _BetMenuButtons[i] = t_com;
            }
        }

        /// <summary>
        /// Same body as OnRefreshButtonClick.
        /// </summary>
        private void OnRefreshBtnClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().SendRefreshBalance();
        }

        /// <summary>
        /// Blocks the bet menu, minus and plus buttons without hiding them.
        /// </summary>
        internal void DisableBetButtons()
        {
            SetBetChangeButtonsClick(false);
        }

        /// <summary>
        /// Same body as OnBetMenuSetBetButtonClick.
        /// </summary>
        private void OnBetMenuSetBetBtnClick(int index)
        {
            UIGame20Root.GetInstance().SendChangeBetIndex(index);
        }

        /// <summary>
        /// Same body as DisableBetButtons.
        /// </summary>
        internal void DisableBetBtns()
        {
            SetBetChangeButtonsClick(false);
        }

        /// <summary>
        /// Same removals as OnDestroy: named handlers by reference, everything else through
        /// RemoveAllListeners.
        /// </summary>
        private void ClearButtonListeners()
        {
            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.RemoveListener(OnLeaveButtonClick);
            }

            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.RemoveListener(OnMusicButtonClick);
            }

            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(OnBankButtonClick);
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

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.RemoveAllListeners();
            }

            if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.RemoveAllListeners();
            }

            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; ++i)
                {
                    var t_index = i;
                    m_HoldButton[t_index].onClick.RemoveAllListeners();
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; ++i)
                {
                    var t_index = i;
                    m_HoldReelButton[t_index].onClick.RemoveAllListeners();
                }
            }
        }

        private void OnLeaveButtonClick()
        {
            // The sound plays first; whether the player really leaves is decided by the quit box
            // the root shows.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            UIGame20Root.GetInstance().ShowQuitBox();
        }

        /// <summary>
        /// Same body as SetBetChangeButtonsClick.
        /// </summary>
        private void SetBetChangeBtnsClick(bool canClick)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.interactable = canClick;
            }
            if (m_BetCutButton != null)
            {
                m_BetCutButton.interactable = canClick;
            }
            if (m_BetAddButton != null)
            {
                m_BetAddButton.interactable = canClick;
            }
        }

        /// <summary>
        /// Same step as OnClickBetAdd, +1.
        /// </summary>
        private void OnClickBetPlus()
        {
            OnBetChangeButtonClick(1);
        }

        /// <summary>
        /// Same body as SpecialForSkipAniButtonClick: it acts only while IsMyPlayNow is true.
        /// </summary>
        private void SpecialForSkipAniBtnClick()
        {
            if (UIGame20Root.GetInstance().IsMyPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
                UIGame20Root.GetInstance().QuickStop();
            }
        }
    }
}
