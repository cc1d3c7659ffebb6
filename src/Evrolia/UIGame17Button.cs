/*
 * Connects a slot game's on-screen buttons to the game root object returned by UIGame17Root.idm()
 * and keeps the buttons' look in step with the game state. MyStart registers one click handler for
 * each button assigned in the Inspector. Most handlers play a click sound and then forward the
 * request to the root, and OnDestroy removes those listeners again. Callers push state back in
 * through the internal methods: the bet-amount list through SetBetMenus, the auto-spin count and
 * lock through UpdateAutoButtons, and show/hide or interactable switches for the bank, gamble and
 * bet controls. Missing references are mostly skipped by null checks, while the text and icon
 * updates catch and log the exception instead.
 */
namespace Evrolia
{
    using DG.Tweening;
    using System;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    internal sealed class UIGame17Button : MonoBehaviour
    {
        /// <summary>
        /// Makes the bet menu, bet cut and bet add buttons interactable again;
        /// ChangeBetMenuButtonsVisible is the matching call that turns them off.
        /// </summary>
        internal void EnableBetMenuButtons()
        {
            this.ChangeBetMenuButtonsEnableSwitch(true);
        }
        /// <summary>
        /// Shows or hides the bank and refresh buttons together with one flag; an unassigned button
        /// is skipped.
        /// </summary>
        internal void SetBankButtonsVisible(bool pnb)
        {
            if (this.m_BankButton != null)
            {
                this.m_BankButton.gameObject.SetActive(pnb);
            }
            if (this.m_RefreshButton != null)
            {
                this.m_RefreshButton.gameObject.SetActive(pnb);
            }
        }
        /// <summary>
        /// Forwards the lock flag and auto count to the spin-button update and the auto-menu
        /// update. Only the spin-button update uses the third flag, which decides whether the auto
        /// icon starts a new tween.
        /// </summary>
        internal void UpdateAutoButtons(bool png, int pnh, bool pni)
        {
            this.OnAutoButtonUpdateAutoText(png, pnh, pni);
            this.OnAutoButtonUpdateAutoMenuText(png, pnh);
        }
        internal void HideBetMenu()
        {
            if (this.m_BetRootGo != null)
            {
                this.m_BetRootGo.SetActive(false);
            }
        }
        internal void SetBetMenuButtonVisible(bool pnl)
        {
            if (this.m_BetMenuButton != null)
            {
                this.m_BetMenuButton.gameObject.SetActive(pnl);
            }
        }
        /// <summary>
        /// Destroys the Button objects found under m_BetMenuRoot. GetComponentsInChildren without
        /// arguments finds only active objects, and it also returns a Button on the root itself.
        /// Unity defers Destroy to the end of the frame, so the old children still exist while
        /// SetBetMenus adds the new ones.
        /// </summary>
        private void ClearBetMenus()
        {
            this._BetMenuButtons = this.m_BetMenuRoot.GetComponentsInChildren<Button>();
            if (this._BetMenuButtons != null)
            {
                for (int i = 0; i < this._BetMenuButtons.Length; i++)
                {
                    UnityEngine.Object.Destroy(this._BetMenuButtons[i].gameObject);
                }
            }
            this._BetMenuButtons = null;
        }
        /// <summary>
        /// The root's IfOpenGamble setting overrides the request. When the root exists and gamble
        /// is off, the button is hidden even if true was passed. When idm() returns null, the
        /// requested value is used as given.
        /// </summary>
        internal void SetGambleButtonVisible(bool a)
        {
            if ((UIGame17Root.idm() != null) && !UIGame17Root.idm().IfOpenGamble)
            {
                a = false;
            }
            if (this.m_GambleButton != null)
            {
                this.m_GambleButton.gameObject.SetActive(a);
            }
        }
        /// <summary>
        /// Rebuilds the bet-amount buttons from a list of values in tenths. The old buttons are
        /// always cleared first, so a null or empty array, or a missing prefab, leaves the menu
        /// empty and _BetMenuButtons null.
        /// </summary>
        internal void SetBetMenus(int[] a)
        {
            this.ClearBetMenus();
            if (((a != null) && (a.Length != 0)) && (this.m_BetMenuButtonPrefab != null))
            {
                this._BetMenuButtons = new Button[a.Length];
                // Walks the values from last to first and gives each new button the sibling index
                // Length - i. For a = {10, 20, 50}: i=2 gets index 1 and label "5", i=1 gets index
                // 2 and label "2", and i=0 gets index 3 and label "1". The object name and the
                // array slot still follow the original position i.
                for (int i = a.Length - 1; i >= 0; i--)
                {
                    // A separate copy of i for each pass, so every click lambda captures its own
                    // position. Pressing the button built for i=1 calls OnButtonBetMenuItem(1).
                    int index = i;
                    GameObject target = UnityEngine.Object.Instantiate<GameObject>(this.m_BetMenuButtonPrefab, this.m_BetMenuRoot.transform);
                    target.name = index.ToString();
                    target.SetActive(true);
                    target.transform.localScale = Vector3.one;
                    target.transform.SetSiblingIndex(a.Length - i);
                    Button component = target.GetComponent<Button>();
                    if (component == null)
                    {
                        UnityEngine.Object.Destroy(component);
                        continue;
                    }
                    component.onClick.AddListener(() => this.OnButtonBetMenuItem(index));
                    // Shows the stored value divided by ten, so 25 becomes "2.5". The first Text
                    // found in the prefab's children receives the label.
                    component.GetComponentInChildren<Text>().text = (((float) a[i]) / 10f).ToString();
                    this._BetMenuButtons[i] = component;
                }
            }
        }
        public UIGame17Button()
        {
        }
        /// <summary>
        /// Must be called by the owner before any button responds, because it is not Unity's Start.
        /// Each call adds listeners again, so calling it twice would run every handler twice per
        /// click. It also closes the bet panel and sets the music icon from the current
        /// background-music state.
        /// </summary>
        internal void MyStart()
        {
            if (this.m_BetRootGo != null)
            {
                this.m_BetRootGo.SetActive(false);
            }
            if (this.m_MusicButton != null)
            {
                this.SetMusicButtonIcon(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
                this.m_MusicButton.onClick.AddListener(new UnityAction(this.OnButtonMusicOffOn));
            }
            if (this.m_BankButton != null)
            {
                // Both lines set the same object, so the guest check runs last and decides the
                // bank button's final visibility. Only non-guests see it.
                this.m_BankButton.gameObject.SetActive(Singleton<global::LoginManager>.GetInstance().OnGetIsShowCashier());
                this.m_BankButton.gameObject.SetActive(!Singleton<global::LoginManager>.GetInstance().IsGuest());
                this.m_BankButton.onClick.AddListener(new UnityAction(this.OnButtonBankPage));
            }
            if (this.m_RefreshButton != null)
            {
                this.m_RefreshButton.onClick.AddListener(new UnityAction(this.OnButtonRefresh));
            }
            if (this.m_LeaveButton != null)
            {
                this.m_LeaveButton.onClick.AddListener(new UnityAction(this.OnButtonLeave));
            }
            if (this.m_GambleButton != null)
            {
                this.m_GambleButton.onClick.AddListener(new UnityAction(this.OnButtonGamble));
            }
            if (this.m_BetAddButton != null)
            {
                this.m_BetAddButton.onClick.AddListener(new UnityAction(this.OnButtonBetAdd));
            }
            if (this.m_BetCutButton != null)
            {
                this.m_BetCutButton.onClick.AddListener(new UnityAction(this.OnButtonBetCut));
            }
            if (this.m_BetMenuButton != null)
            {
                this.m_BetMenuButton.onClick.AddListener(new UnityAction(this.OnButtonBetMenuOpen));
            }
            if (this.m_SpinButton != null)
            {
                this.m_SpinButton.onClick.AddListener(new UnityAction(this.OnButtonSpin));
            }
            if (this.m_FreeGameButton != null)
            {
                this.m_FreeGameButton.onClick.AddListener(new UnityAction(this.OnButtonFreeGame));
            }
            if (this.m_AutoButton != null)
            {
                this.m_AutoButton.onClick.AddListener(new UnityAction(this.OnButtonAutoMenuOpen));
            }
            if (this.m_Auto50Button != null)
            {
                this.m_Auto50Button.onClick.AddListener(new UnityAction(this.Auto50));
            }
            if (this.m_Auto100Button != null)
            {
                this.m_Auto100Button.onClick.AddListener(new UnityAction(this.Auto100));
            }
            if (this.m_Auto200Button != null)
            {
                this.m_Auto200Button.onClick.AddListener(new UnityAction(this.Auto200));
            }
            if (this.m_Auto500Button != null)
            {
                this.m_Auto500Button.onClick.AddListener(new UnityAction(this.Auto500));
            }
            if (this.m_AutoStartButton != null)
            {
                this.m_AutoStartButton.onClick.AddListener(new UnityAction(this.OnButtonAutoStart));
            }
            if (this.m_AutoStopButton != null)
            {
                this.m_AutoStopButton.onClick.AddListener(new UnityAction(this.OnButtonAutoStop));
            }
            if (this.m_RuleOpenButton != null)
            {
                this.m_RuleOpenButton.onClick.AddListener(new UnityAction(this.OnButtonRuleOpen));
            }
            if (this.m_SpecialForSkipAniButton != null)
            {
                this.m_SpecialForSkipAniButton.onClick.AddListener(new UnityAction(this.OnButtonSpecialForSkipAni));
            }
        }

        /// <summary>
        /// Plays the click sound and asks the root to toggle its exit box; it does not leave the
        /// game directly.
        /// </summary>
        private void OnButtonLeave()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().ToggleExitBox();
        }

        /// <summary>
        /// Toggles background music. Passing true to SetMusicButtonIcon after pausing shows the
        /// second child icon, and false after resuming shows the first.
        /// </summary>
        private void OnButtonMusicOffOn()
        {
            if (Singleton<SoundManager>.GetInstance().IsBgPlaying())
            {
                Singleton<SoundManager>.GetInstance().SetPause();
                this.SetMusicButtonIcon(true);
            }
            else
            {
                Singleton<SoundManager>.GetInstance().SetResume();
                this.SetMusicButtonIcon(false);
            }
        }

        private void OnButtonBankPage()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            DragonNewUtility.OpenBankPage(true);
        }
        private void OnButtonRefresh()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().igf();
        }

        /// <summary>
        /// Does nothing, not even the sound, unless the root's curPlayNow flag is set. The
        /// free-game and skip-animation handlers below use the same guard.
        /// </summary>
        private void OnButtonGamble()
        {
            if (UIGame17Root.idm().curPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
                UIGame17Root.idm().PopGambleRoot();
            }
        }

        /// <summary>
        /// The add and cut buttons share OnButtonBetMenu and differ only in the step passed to the
        /// root's ChangeBet: +1 or -1.
        /// </summary>
        private void OnButtonBetAdd()
        {
            this.OnButtonBetMenu(1);
        }
        private void OnButtonBetCut()
        {
            this.OnButtonBetMenu(-1);
        }

        private void OnButtonBetMenu(int a)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().ChangeBet(a);
        }

        /// <summary>
        /// Receives the position in the array given to SetBetMenus and passes it unchanged to the
        /// root. Unlike most handlers, it plays no click sound.
        /// </summary>
        private void OnButtonBetMenuItem(int a)
        {
            UIGame17Root.idm().ifz(a);
        }

        /// <summary>
        /// When the root reports CanSpin false, the panel is forced closed without a sound.
        /// Otherwise each press plays the click and flips the panel between shown and hidden.
        /// </summary>
        private void OnButtonBetMenuOpen()
        {
            if (this.m_BetRootGo != null)
            {
                if (!UIGame17Root.idm().CanSpin())
                {
                    this.m_BetRootGo.SetActive(false);
                    return;
                }
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
                if (this.m_BetRootGo.activeSelf)
                {
                    this.m_BetRootGo.SetActive(false);
                }
                else
                {
                    this.m_BetRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// The spin sound plays only when SendGameStart returns true, so a refused start makes no
        /// sound.
        /// </summary>
        private void OnButtonSpin()
        {
            if (UIGame17Root.idm().SendGameStart())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK_SPIN));
            }
        }

        private void OnButtonFreeGame()
        {
            if (UIGame17Root.idm().curPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
                UIGame17Root.idm().SendFreeGame();
            }
        }

        /// <summary>
        /// Despite its name, this only plays the click and calls the root's OnStopAutoClick; it
        /// does not toggle m_AutoRootGo itself.
        /// </summary>
        private void OnButtonAutoMenuOpen()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().OnStopAutoClick();
        }

        private void Auto50()
        {
            this.OnButtonAutoMenu(50);
        }

        private void Auto100()
        {
            this.OnButtonAutoMenu(100);
        }

        private void Auto200()
        {
            this.OnButtonAutoMenu(200);
        }

        private void Auto500()
        {
            this.OnButtonAutoMenu(500);
        }

        /// <summary>
        /// Auto50 through Auto500 all route here with their fixed count, which is passed on to the
        /// root's SendAutoTimes.
        /// </summary>
        private void OnButtonAutoMenu(int a)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().SendAutoTimes(a);
        }

        private void OnButtonAutoStart()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().SendSetAutoTimesRequest();
        }

        private void OnButtonAutoStop()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().igj();
        }

        private void OnButtonRuleOpen()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            UIGame17Root.idm().ShowRuleBox();
        }

        private void OnButtonSpecialForSkipAni()
        {
            if (UIGame17Root.idm().curPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<global::LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
                UIGame17Root.idm().m_sendSpinStopReq();
            }
        }

        /// <summary>
        /// Passing true always closes the auto panel. With the default false, the call toggles the
        /// panel, so two calls in a row return it to its first state.
        /// </summary>
        internal void OnButtonAutoMenuVisible(bool a = false)
        {
            if (this.m_AutoRootGo != null)
            {
                if (this.m_AutoRootGo.activeSelf || a)
                {
                    this.m_AutoRootGo.SetActive(false);
                }
                else
                {
                    this.m_AutoRootGo.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Updates the spin button for a lock flag a, an auto count b and a flag c that starts the
        /// icon tween. A count of zero clears the lock. For b = 50, the "text_des" child is hidden,
        /// "text_auto" and "icon_auto" are shown, and the label reads "50". The button is greyed
        /// while locked or while the root reports bHaveWhirlScrolling.
        /// </summary>
        private void OnAutoButtonUpdateAutoText(bool a, int b, bool c)
        {
            try
            {
                // Kill(true) finishes the previous tween before dropping it, so the auto icon
                // stops before a new tween is created.
                if (this._spinTurnTW != null)
                {
                    this._spinTurnTW.Kill(true);
                    this._spinTurnTW = null;
                }
                if (b == 0)
                {
                    a = false;
                }
                this.m_SpinButton.transform.Find("text_des").gameObject.SetActive(b <= 0);
                this.m_SpinButton.transform.Find("text_auto").gameObject.SetActive(b > 0);
                this.m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(b > 0);
                this.m_SpinButton.transform.Find("text_auto").GetComponent<Text>().text = b.ToString();
                if (a || UIGame17Root.idm().bHaveWhirlScrolling)
                {
                    this.SetSpinButtonGray();
                }
                else
                {
                    this.SetSpinButtonUnGray();
                }
                // Turns off the whole Button component while locked. This is separate from the
                // interactable flag set by the grey/ungrey calls, so an ungreyed button can still
                // ignore clicks.
                this.m_SpinButton.enabled = !a;
                if (c)
                {
                    // Keeps the Tweener returned by oj.bhsv so the next update can kill it.
                    this._spinTurnTW = oj.bhsv(this.m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>(), null);
                }
            }
            catch (Exception exception)
            {
                Debug.LogError("set spain button error! " + exception.Message);
            }
        }

        /// <summary>
        /// The auto start and stop buttons appear only when the count is above zero, and the start
        /// button shows the count in brackets, such as "(100)". The auto button's label switches
        /// between the localized stop and auto texts using the lock flag.
        /// </summary>
        private void OnAutoButtonUpdateAutoMenuText(bool a, int b = 0)
        {
            try
            {
                this.m_AutoStopButton.gameObject.SetActive(b > 0);
                this.m_AutoStartButton.gameObject.SetActive(b > 0);
                this.m_AutoStartButton.transform.Find("text_unknow").GetComponent<Text>().text = "(" + b.ToString() + ")";
                this.m_AutoButton.GetComponentInChildren<Text>().text = a ? Singleton<global::LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_STOP) : Singleton<global::LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_BUTTON_AUTO);
            }
            catch (Exception exception)
            {
                Debug.LogError("set auto button error! " + exception.Message);
            }
        }

        /// <summary>
        /// Sets the same interactable state on the bet menu, bet cut and bet add buttons, skipping
        /// any that are unassigned. EnableBetMenuButtons passes true and
        /// ChangeBetMenuButtonsVisible passes false.
        /// </summary>
        private void ChangeBetMenuButtonsEnableSwitch(bool a)
        {
            if (this.m_BetMenuButton != null)
            {
                this.m_BetMenuButton.interactable = a;
            }
            if (this.m_BetCutButton != null)
            {
                this.m_BetCutButton.interactable = a;
            }
            if (this.m_BetAddButton != null)
            {
                this.m_BetAddButton.interactable = a;
            }
        }

        internal void ChangeBetMenuButtonsVisible()
        {
            this.ChangeBetMenuButtonsEnableSwitch(false);
        }

        /// <summary>
        /// The leave, music, bank and gamble buttons remove only the handler MyStart added. The
        /// rest use RemoveAllListeners, which also drops any listener other code put on those
        /// buttons.
        /// </summary>
        private void OnDestroy()
        {
            if (this.m_LeaveButton != null)
            {
                this.m_LeaveButton.onClick.RemoveListener(new UnityAction(this.OnButtonLeave));
            }
            if (this.m_MusicButton != null)
            {
                this.m_MusicButton.onClick.RemoveListener(new UnityAction(this.OnButtonMusicOffOn));
            }
            if (this.m_BankButton != null)
            {
                this.m_BankButton.onClick.RemoveListener(new UnityAction(this.OnButtonBankPage));
            }
            if (this.m_GambleButton != null)
            {
                this.m_GambleButton.onClick.RemoveListener(new UnityAction(this.OnButtonGamble));
            }
            if (this.m_BetAddButton != null)
            {
                this.m_BetAddButton.onClick.RemoveAllListeners();
            }
            if (this.m_BetCutButton != null)
            {
                this.m_BetCutButton.onClick.RemoveAllListeners();
            }
            if (this.m_BetMenuButton != null)
            {
                this.m_BetMenuButton.onClick.RemoveAllListeners();
            }
            if (this.m_SpinButton != null)
            {
                this.m_SpinButton.onClick.RemoveAllListeners();
            }
            if (this.m_FreeGameButton != null)
            {
                this.m_FreeGameButton.onClick.RemoveAllListeners();
            }
            if (this.m_AutoButton != null)
            {
                this.m_AutoButton.onClick.RemoveAllListeners();
            }
            if (this.m_Auto50Button != null)
            {
                this.m_Auto50Button.onClick.RemoveAllListeners();
            }
            if (this.m_Auto100Button != null)
            {
                this.m_Auto100Button.onClick.RemoveAllListeners();
            }
            if (this.m_Auto200Button != null)
            {
                this.m_Auto200Button.onClick.RemoveAllListeners();
            }
            if (this.m_Auto500Button != null)
            {
                this.m_Auto500Button.onClick.RemoveAllListeners();
            }
            if (this.m_AutoStartButton != null)
            {
                this.m_AutoStartButton.onClick.RemoveAllListeners();
            }
            if (this.m_AutoStopButton != null)
            {
                this.m_AutoStopButton.onClick.RemoveAllListeners();
            }
            if (this.m_RuleOpenButton != null)
            {
                this.m_RuleOpenButton.onClick.RemoveAllListeners();
            }
            if (this.m_SpecialForSkipAniButton != null)
            {
                this.m_SpecialForSkipAniButton.onClick.RemoveAllListeners();
            }
        }

        /// <summary>
        /// Expects the music button to have at least two children with an Image. true shows the
        /// second image and hides the first, and false does the reverse. MyStart and
        /// OnButtonMusicOffOn pass true when background music is not playing.
        /// </summary>
        internal void SetMusicButtonIcon(bool a)
        {
            try
            {
                this.m_MusicButton.transform.GetChild(0).GetComponent<Image>().enabled = !a;
                this.m_MusicButton.transform.GetChild(1).GetComponent<Image>().enabled = a;
            }
            catch (Exception exception)
            {
                Debug.LogError("change mute button image error ." + exception.Message);
            }
        }

        /// <summary>
        /// Shows the "image_mask" child and makes the spin button non-interactable.
        /// SetSpinButtonUnGray undoes both. A missing mask child is logged and interactable is left
        /// unchanged.
        /// </summary>
        internal void SetSpinButtonGray()
        {
            if (this.m_SpinButton != null)
            {
                try
                {
                    this.m_SpinButton.transform.Find("image_mask").gameObject.SetActive(true);
                    this.m_SpinButton.interactable = false;
                }
                catch (Exception exception)
                {
                    Debug.Log("spin button gray error !!!" + exception.Message);
                }
            }
        }

        internal void SetSpinButtonUnGray()
        {
            if (this.m_SpinButton != null)
            {
                try
                {
                    this.m_SpinButton.transform.Find("image_mask").gameObject.SetActive(false);
                    this.m_SpinButton.interactable = true;
                }
                catch (Exception exception)
                {
                    Debug.Log("spin button gray error !!!" + exception.Message);
                }
            }
        }

        [SerializeField]
        private Button m_LeaveButton;
        [SerializeField]
        private Button m_MusicButton;
        [SerializeField]
        private Button m_BankButton;
        [SerializeField]
        private Button m_RefreshButton;
        /// <summary>
        /// Header attributes only group fields in the Inspector; they do not change behavior.
        /// </summary>
        [SerializeField, Header("Main Game")]
        private Button m_GambleButton;
        [SerializeField]
        private Button m_BetAddButton;
        [SerializeField]
        private Button m_BetCutButton;
        [SerializeField]
        private Button m_BetMenuButton;
        [SerializeField]
        private Button m_AutoButton;
        [SerializeField]
        private Button m_Auto50Button;
        [SerializeField]
        private Button m_Auto100Button;
        [SerializeField]
        private Button m_Auto200Button;
        [SerializeField]
        private Button m_Auto500Button;
        [SerializeField]
        private Button m_AutoStartButton;
        [SerializeField]
        private Button m_AutoStopButton;
        /// <summary>
        /// Expected to have children named "text_des", "text_auto", "icon_auto" and "image_mask",
        /// which the spin-button updates look up by name.
        /// </summary>
        [SerializeField]
        private Button m_SpinButton;
        [SerializeField]
        private Button m_FreeGameButton;
        /// <summary>
        /// Parent for the generated bet-amount buttons. ClearBetMenus destroys the active Buttons
        /// under it, so it should hold nothing else with a Button.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuRoot;
        /// <summary>
        /// Template copied once for each bet value. It needs a Button and a child Text, or that
        /// entry gets no label and no click handler.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuButtonPrefab;
        /// <summary>
        /// Auto-spin panel, shown and hidden only through OnButtonAutoMenuVisible.
        /// </summary>
        [SerializeField, Header("Auto")]
        private GameObject m_AutoRootGo;
        /// <summary>
        /// Bet-amount panel. MyStart and HideBetMenu close it, and OnButtonBetMenuOpen toggles it.
        /// </summary>
        [SerializeField, Header("Bet")]
        private GameObject m_BetRootGo;
        [SerializeField, Header("Rule")]
        private Button m_RuleOpenButton;
        [SerializeField, Header("Special")]
        private Button m_SpecialForSkipAniButton;
        /// <summary>
        /// The running auto-icon tween, or null. OnAutoButtonUpdateAutoText kills it before each
        /// update.
        /// </summary>
        private Tweener _spinTurnTW = null;
        /// <summary>
        /// Generated bet buttons indexed by their position in the last array passed to SetBetMenus.
        /// It is null after a clear, or when that array was empty.
        /// </summary>
        private Button[] _BetMenuButtons = null;
    }
}
