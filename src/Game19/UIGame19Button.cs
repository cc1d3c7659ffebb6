/*
 * Collects every button handler of the Game19 screen in one MonoBehaviour, with UIGame19Root as
 * the single place where game actions are decided. MyStart attaches the listeners and sets the
 * initial sound images, and OnDestroy detaches them. Most click handlers ask the UIGame19Root
 * singleton to act and play a click sound only when it accepts. The internal methods let other
 * code lock and unlock the bet and hold controls, rebuild the bet menu from a list of levels, and
 * redraw the spin button for the current auto-spin count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Game19
{
    /// <summary>
    /// 在這裡，整理所有按鈕事件，盡量不要再與其他Script內使用
    /// </summary>
    internal sealed class UIGame19Button : MonoBehaviour
    {
        #region 遊戲相關按鈕
        /// <summary>
        /// When left unassigned, this button and the other optional ones below are simply not
        /// wired, because MyStart checks each for null before adding a listener.
        /// </summary>
        [SerializeField]
        private Button m_LeaveButton;
        #endregion 遊戲相關按鈕

        /// <summary>
        /// Needs at least two child objects: child 0 is shown while music plays and child 1 while
        /// it is muted, and SetMusicButtonImage switches between them.
        /// </summary>
        [SerializeField]
        private Button m_MusicButton;

        /// <summary>
        /// Uses the same two-child layout as m_MusicButton, here for the sound effects state.
        /// </summary>
        [SerializeField]
        private Button m_SoundButton;

        /// <summary>
        /// Its visibility is set once in MyStart and again whenever SetBankAndRefreshVisible is
        /// called.
        /// </summary>
        [SerializeField]
        private Button m_BankButton;

        [SerializeField]
        private Button m_RefreshButton;

        /// <summary>
        /// Plus and minus step the bet one level at a time through ChangeBet, and the three bet
        /// controls are always locked or unlocked together by SetBetButtonsInteractable.
        /// </summary>
        [Header("Main Game")]
        [SerializeField]
        private Button m_BetAddButton;

        [SerializeField]
        private Button m_BetCutButton;

        /// <summary>
        /// Opens and closes m_BetRootGo, but only while the root allows the bet to change.
        /// </summary>
        [SerializeField]
        private Button m_BetMenuButton;

        /// <summary>
        /// Expects child objects named image_mask, text_des, text_auto (with a Text) and icon_auto
        /// (with a RectTransform), which are looked up by name on every update.
        /// </summary>
        [SerializeField]
        private Button m_SpinButton;

        /// <summary>
        /// Paired by index with m_HoldReelButton: entry i in either array calls SpinOrHoldReel(i),
        /// and LockHoldButtons locks both entries together, so the two arrays must list the reels
        /// in the same order.
        /// </summary>
        [SerializeField]
        private Button[] m_HoldButton;

        [SerializeField]
        private Button[] m_HoldReelButton;


        /// <summary>
        /// Parent of the generated bet-level buttons; all of its Button children are destroyed on
        /// every rebuild.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuRoot;
        /// <summary>
        /// Template cloned once per bet level by BuildBetMenu; without it the menu stays empty.
        /// </summary>
        [SerializeField]
        private GameObject m_BetMenuButtonPrefab;

        /// <summary>
        /// Shown and hidden only through ToggleAutoPanel.
        /// </summary>
        [Header("Auto")]
        [SerializeField]
        private GameObject m_AutoRootGo;


        /// <summary>
        /// The bet panel opened by the bet menu button and closed by HideBetPanel, MyStart, or a
        /// refused open.
        /// </summary>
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
        /// Tween on the spin button's icon_auto, kept so that the next UpdateSpinButton can stop it
        /// before starting another.
        /// </summary>
        private Tweener _spinTurnTW;

        /// <summary>
        /// Buttons created by the last BuildBetMenu, indexed by bet level; set to null while the
        /// menu is being cleared.
        /// </summary>
        private Button[] _BetMenuButtons;


        #region MUSIC & SFX按鈕相關
        /// <summary>
        /// 改變音樂按鈕的顯示圖案
        /// </summary>
        /// <param name="baseon"></param>
        internal void SetMusicButtonImage(bool baseon)
        {
            // A missing child or button is logged instead of thrown, which can happen after child
            // 0 has already been switched.
            try
            {
                m_MusicButton.transform.GetChild(0).gameObject.SetActive(!baseon);
                m_MusicButton.transform.GetChild(1).gameObject.SetActive(baseon);
            }
            catch (System.Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// 音樂按鈕的事件
        /// </summary>
        private void OnMusicButtonClick()
        {
            // Reads the current state from GameUIHelper rather than keeping a flag here, then
            // flips it. For example, if music is on, it becomes muted and the image call with true
            // shows child 1.
            if (GameUIHelper.IsMusicEnabled())
            {
                GameUIHelper.SetMusicMuted(true);
                this.SetMusicButtonImage(true);
            }
            else
            {
                GameUIHelper.SetMusicMuted(false);
                this.SetMusicButtonImage(false);
            }
        }

        /// <summary>
        /// 改變音效按鈕的顯示圖案
        /// </summary>
        /// <param name="baseon"></param>
        internal void SetSoundButtonImage(bool baseon)
        {
            try
            {
                m_SoundButton.transform.GetChild(0).gameObject.SetActive(!baseon);
                m_SoundButton.transform.GetChild(1).gameObject.SetActive(baseon);
            }
            catch (System.Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// 音效按鈕的事件
        /// </summary>
        private void OnSoundButtonClick()
        {
            // Same flip as the music handler, applied to sound effects.
            if (GameUIHelper.IsSoundEnabled())
            {
                GameUIHelper.SetSoundMuted(true);
                this.SetSoundButtonImage(true);
            }
            else
            {
                GameUIHelper.SetSoundMuted(false);
                this.SetSoundButtonImage(false);
            }
        }
        #endregion MUSIC & SFX按鈕相關

        #region 遊戲界面的功能按鈕（退出、銀行、刷新）

        /// <summary>
        /// 清除下注區事件
        /// </summary>
        internal void ClearBetArea()
        {
            // Only makes the plus, minus and menu buttons clickable again; menu items and the bet
            // amount are left untouched.
            SetBetButtonsInteractable(true);
        }

        /// <summary>
        /// 下注區禁用事件
        /// </summary>
        internal void LockBetArea()
        {
            this.SetBetButtonsInteractable(false);
        }

        /// <summary>
        /// 銀行與刷新兩個grid隱藏顯示
        /// </summary>
        /// <param name="isVisible"></param>
        internal void SetBankAndRefreshVisible(bool isVisible)
        {
            if (m_BankButton != null)
            {
                m_BankButton.gameObject.SetActive(isVisible);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.gameObject.SetActive(isVisible);
            }
        }

        /// <summary>
        /// 退出按鈕事件
        /// </summary>
        private void OnLeaveButtonClick()
        {
            // The sound is played before the root is asked to show the leave dialog.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));

            UIGame19Root.GetInstance().ShowTuichuMg();
        }


        internal void SetBetMenuButtonVisible(bool isVisible)
        {
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.gameObject.SetActive(isVisible);
            }
        }

        /// <summary>
        /// 銀行按鈕點擊事件
        /// </summary>
        private void OnBankButtonClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
            oj.OpenBankPage(true);
        }

        /// <summary>
        /// 刷新按鈕點擊事件
        /// </summary>
        private void OnRefreshButtonClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
            UIGame19Root.GetInstance().RequestRefreshJetton();
        }
        #endregion 遊戲界面的功能按鈕（退出、銀行、刷新）


        #region IngameGame的player控制事件
        /// <summary>
        /// 改變下注按鈕事件
        /// </summary>
        private void ChangeBet(int index)
        {
            // The index is a step (+1 or -1), not a level; the click sound plays only when the
            // root accepts the step, so a refused change stays silent.
            if (UIGame19Root.GetInstance().ChangeBetByStep(index))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
            }
        }
        private void OnBetAddButtonClick()
        {
            this.ChangeBet(1);
        }
        /// <summary>
        /// HOLD按鈕點擊事件
        /// </summary>
        private void OnHoldButtonClick(int index)
        {
            // Calls the same root method as the reel-area buttons; the two handlers differ only in
            // the click sound they play.
            if (UIGame19Root.GetInstance().SpinOrHoldReel(index))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
            }
        }
        /// <summary>
        /// 減下注
        /// </summary>
        private void OnBetCutButtonClick()
        {
            this.ChangeBet(-1);
        }
        /// <summary>
        /// 設置HOLD按鈕狀態的同時，對於上半部面板點擊，進行SFX播放
        /// </summary>
        /// <param name="holdBtnIndex"></param>
        private void OnHoldReelButtonClick(int holdBtnIndex)
        {
            if (UIGame19Root.GetInstance().SpinOrHoldReel(holdBtnIndex))
            {
                // Plays the click from a different sound set than the hold buttons.
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            }
        }

        /// <summary>
        /// 改變玩家下注總額面板
        /// </summary>
        /// <param name="index"></param>
        private void OnBetMenuItemClick(int index)
        {
            // The index is the item's position in the level list given to BuildBetMenu, not the
            // bet amount itself.
            UIGame19Root.GetInstance().ChangeSugarerValue(index);
        }

        /// <summary>
        /// Spin按鈕事件
        /// </summary>
        private void OnSpinButtonClick()
        {
            // The spin sound plays only when the root reports that a request was started.
            if (UIGame19Root.GetInstance().TryStartRequest())
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_SPINCLICK));
            }

        }

        /// <summary>
        /// 打開下注面板的點擊事件
        /// </summary>
        private void OnBetMenuButtonClick()
        {
            if (m_BetRootGo != null)
            {
                // When the bet cannot change, the panel is forced closed with no sound, even if it
                // was already closed.
                if (!UIGame19Root.GetInstance().CanChangeBet())
                {
                    m_BetRootGo.SetActive(false);
                    return;
                }
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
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
        /// 玩家玩法相關內容的開關按鈕事件
        /// </summary>
        private void OnRuleButtonClick()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
            UIGame19Root.GetInstance().ShowRule();
        }
        /// <summary>
        /// 快轉版點擊事件
        /// </summary>
        private void OnSkipAnimationButtonClick()
        {
            // The skip action runs only while the player is the one playing.
            if (UIGame19Root.GetInstance().IsMyPlayNow)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_CLICK));
                UIGame19Root.GetInstance().QuickStop();
            }
        }
        #endregion  IngameGame的player控制事件

        #region 關於TOPBAR呼叫相關Function

        /// <summary>
        /// 設置spin按鈕不可按
        /// </summary>
        internal void DisableSpinButton()
        {
            // transform.Find returns null when image_mask is missing, and the resulting exception
            // is caught. Because the mask line runs first, interactable then keeps its old value,
            // and the message goes to Debug.Log rather than the error log.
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
        /// 設置spin按鈕可以按
        /// </summary>
        internal void EnableSpinButton()
        {
            // Mirrors DisableSpinButton: a missing image_mask leaves the button non-interactable
            // and only logs a message.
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
        /// 執行HOLD按鈕相關設定
        /// </summary>
        /// <param name="holdBtnIndex"></param>
        internal void LockHoldButtons(params int[] holdBtnIndex)
        {
            if (m_HoldButton == null)
            {
                return;
            }

            // Resets every hold button before locking, so each call describes the whole locked
            // set. For example, with five reels, LockHoldButtons(0, 2) leaves reels 1, 3 and 4
            // clickable, and a call with no arguments unlocks all of them.
            this.UnlockAllHoldButtons();

            if (holdBtnIndex != null)
            {
                for (int i = 0; i < holdBtnIndex.Length; i++)
                {
                    // Each array is range-checked separately, so an index outside one array is
                    // skipped there and still applied to the other.
                    if (0 <= holdBtnIndex[i] && holdBtnIndex[i] < m_HoldButton.Length)
                    {
                        m_HoldButton[holdBtnIndex[i]].interactable = false;
                    }

                    if (m_HoldReelButton != null)
                    {
                        if (0 <= holdBtnIndex[i] && holdBtnIndex[i] < m_HoldReelButton.Length)
                        {
                            m_HoldReelButton[holdBtnIndex[i]].interactable = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region  設置HOLD按鈕狀態的方法
        /// <summary>
        /// 把HOLD按鈕設定成都可以按
        /// </summary>
        private void UnlockAllHoldButtons()
        {
            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; i++)
                {
                    m_HoldButton[i].interactable = true;
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; i++)
                {
                    m_HoldReelButton[i].interactable = true;
                }
            }
        }

        /// <summary>
        /// 設置SPIN按鈕被Block後，要處理的事件
        /// </summary>
        /// <param name="isBlocked"></param>
        /// <param name="autoCount"></param>
        /// <param name="enableTween"></param>
        private void UpdateSpinButton(bool isBlocked, int autoCount, bool enableTween)
        {
            try
            {
                if (m_SpinButton == null)
                {
                    return;
                }

                if (_spinTurnTW != null)
                {
                    // Kill(true) completes the tween before killing it, so the icon ends in its
                    // final pose instead of stopping partway; clearing the field afterwards
                    // prevents a second kill.
                    _spinTurnTW.Kill(true);
                    _spinTurnTW = null;
                }

                // A count of exactly zero always leaves the button usable, whatever the caller
                // passed; a negative count does not override isBlocked.
                if (autoCount == 0)
                {
                    isBlocked = false;
                }

                // For example, autoCount 3 hides text_des and shows text_auto reading "3" next to
                // icon_auto, while 0 shows only text_des.
                m_SpinButton.transform.Find("text_des").gameObject.SetActive(autoCount <= 0);
                m_SpinButton.transform.Find("text_auto").gameObject.SetActive(autoCount > 0);
                m_SpinButton.transform.Find("icon_auto").gameObject.SetActive(autoCount > 0);
                m_SpinButton.transform.Find("text_auto").GetComponent<Text>().text = autoCount.ToString();

                // The spin button is also greyed while the reels are locked in a spin, even if not
                // blocked; the two conditions are independent.
                if (isBlocked || UIGame19Root.GetInstance().IsLocked)
                {
                    this.DisableSpinButton();
                }
                else
                {
                    this.EnableSpinButton();
                }

                // Disabling the Button component stops clicks only while blocked. When the root is
                // merely locked, the component stays enabled but non-interactable, with the grey
                // mask shown.
                m_SpinButton.enabled = !isBlocked;

                if (enableTween)
                {
                    // The new tween is stored so that the next call can complete and replace it.
                    _spinTurnTW = oj.bhsv(m_SpinButton.transform.Find("icon_auto").GetComponent<RectTransform>(), null);
                }
            }
            catch (System.Exception e)
            {
                // A missing child aborts the remaining steps, so the text, the mask and the tween
                // may be left partly updated.
                Debug.LogError("set spain button error! " + e.Message);
            }
        }


        /// <summary>
        /// 設置自動按鈕顯示
        /// </summary>
        /// <param name="isAuto"></param>
        /// <param name="count"></param>
        private void UpdateAutoButton(bool isAuto, int count = 0)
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
        /// 建立下注按鈕清單
        /// </summary>
        /// <param name="betLevels"></param>
        internal void BuildBetMenu(int[] betLevels)
        {
            // Clearing happens before the input checks, so a null or empty level list, or a
            // missing prefab, leaves an empty menu rather than stale buttons.
            ClearBetMenuButtons();
            if (betLevels == null || betLevels.Length == 0)
            {
                return;
            }
            if (m_BetMenuButtonPrefab == null)
            {
                return;
            }

            _BetMenuButtons = new Button[betLevels.Length];
            for (int i = 0; i < betLevels.Length; i++)
            {
                // A per-iteration copy is needed because a C# for-loop variable is shared across
                // iterations; without it, every listener would receive betLevels.Length.
                int index = i;
                GameObject buttonGo = GameObject.Instantiate<GameObject>(m_BetMenuButtonPrefab, m_BetMenuRoot.transform);
                buttonGo.name = i.ToString();
                buttonGo.SetActive(true);
                buttonGo.transform.localScale = Vector3.one;
                // Objects passed to Destroy stay in the hierarchy until the end of the frame, so
                // setting the sibling index keeps the new buttons in level order ahead of them.
                buttonGo.transform.SetSiblingIndex(i);

                Button button = buttonGo.GetComponent<Button>();
                // When the clone has no Button, its slot in _BetMenuButtons stays null.
                if (button == null)
                {
                    GameObject.Destroy(button);
                }
                else
                {
                    button.onClick.AddListener(() => OnBetMenuItemClick(index));
                    // The label is the level divided by ten; for example, 25 shows as "2.5" and
                    // 100 as "10". The listener passes the index, not this value.
                    button.GetComponentInChildren<Text>().text = (betLevels[i] / 10f).ToString();
                    _BetMenuButtons[i] = button;
                }
            }
        }

        /// <summary>
        /// 清除下注按鈕清單
        /// </summary>
        private void ClearBetMenuButtons()
        {
            _BetMenuButtons = m_BetMenuRoot.GetComponentsInChildren<Button>();
            if (_BetMenuButtons != null)
            {
                for (int i = 0; i < _BetMenuButtons.Length; i++)
                {
                    // Destroy is deferred to the end of the frame, so the old items are still
                    // found by hierarchy queries until then.
                    GameObject.Destroy(_BetMenuButtons[i].gameObject);
                }
            }
            _BetMenuButtons = null;

        }

        /// <summary>
        /// 設置下注按鈕是否可按
        /// </summary>
        /// <param name="isEnable"></param>
        private void SetBetButtonsInteractable(bool isEnable)
        {
            // Only the three bet controls in the main panel are affected; the generated menu items
            // keep their own state.
            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.interactable = isEnable;
            }
            if (m_BetCutButton != null)
            {
                m_BetCutButton.interactable = isEnable;
            }
            if (m_BetAddButton != null)
            {
                m_BetAddButton.interactable = isEnable;
            }
        }

        #endregion

        #region 方便調用的API

        internal void SetSpinState(bool isStart, int count, bool enableTween)
        {
            // isStart is passed on as the blocked flag, so a started spin with a nonzero count
            // greys and disables the spin button.
            UpdateSpinButton(isStart, count, enableTween);
            UpdateAutoButton(isStart, count);
        }
        internal void ToggleAutoPanel(bool forceClose = false)
        {
            if (m_AutoRootGo != null)
            {
                // With forceClose set, the panel always ends up closed; otherwise its visibility
                // is flipped.
                if (m_AutoRootGo.activeSelf || forceClose)
                {
                    m_AutoRootGo.SetActive(false);
                }
                else
                {
                    m_AutoRootGo.SetActive(true);
                }
            }
        }
        #endregion

        internal void HideBetPanel()
        {
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }
        }

        #region Unity Event
        /// <summary>
        /// Not a Unity callback, so it must be called explicitly before any button responds. Each
        /// further call adds another listener to every button, making a click run its handler more
        /// than once.
        /// </summary>
        internal void MyStart()
        {
            
            if (m_BetRootGo != null)
            {
                m_BetRootGo.SetActive(false);
            }

            if (m_MusicButton != null)
            {
                // The inverse of the enabled state is passed, so muted audio shows child 1,
                // matching what the click handlers do.
                SetMusicButtonImage(!GameUIHelper.IsMusicEnabled());
                m_MusicButton.onClick.AddListener(OnMusicButtonClick);
            }

            if (m_SoundButton != null)
            {
                SetSoundButtonImage(!GameUIHelper.IsSoundEnabled());
                m_SoundButton.onClick.AddListener(OnSoundButtonClick);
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
                m_BetAddButton.onClick.AddListener(OnBetAddButtonClick);
            }

            if (m_BetCutButton != null)
            {
                m_BetCutButton.onClick.AddListener(OnBetCutButtonClick);
            }

            if (m_BetMenuButton != null)
            {
                m_BetMenuButton.onClick.AddListener(OnBetMenuButtonClick);
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.onClick.AddListener(OnSpinButtonClick);
            }

            if (m_RuleOpenButton != null)
            {
                m_RuleOpenButton.onClick.AddListener(OnRuleButtonClick);
            }

            if (m_SpecialForSkipAniButton != null)
            {
                m_SpecialForSkipAniButton.onClick.AddListener(OnSkipAnimationButtonClick);
            }

            if (m_HoldButton != null)
            {
                for (int i = 0; i < m_HoldButton.Length; i++)
                {
                    // Copied per iteration so that each closure keeps its own reel index instead
                    // of the shared loop variable.
                    int holdBtnIndex = i;
                    m_HoldButton[holdBtnIndex].onClick.AddListener(() => OnHoldButtonClick(holdBtnIndex));
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; i++)
                {
                    int holdBtnIndex = i;
                    m_HoldReelButton[holdBtnIndex].onClick.AddListener(() => OnHoldReelButtonClick(holdBtnIndex));
                }
            }
        }

        private void OnDestroy()
        {
            // RemoveListener works with method groups because the delegates compare equal by
            // target and method. RemoveAllListeners drops every runtime listener, including any
            // added outside this class, but neither removes listeners set in the Inspector.
            if (m_LeaveButton != null)
            {
                m_LeaveButton.onClick.RemoveListener(OnLeaveButtonClick);
            }
            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.RemoveListener(OnMusicButtonClick);
            }
            if (m_SoundButton != null)
            {
                m_SoundButton.onClick.RemoveListener(OnSoundButtonClick);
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
                for (int i = 0; i < m_HoldButton.Length; i++)
                {
                    int index = i;
                    m_HoldButton[index].onClick.RemoveAllListeners();
                }
            }

            if (m_HoldReelButton != null)
            {
                for (int i = 0; i < m_HoldReelButton.Length; i++)
                {
                    int index = i;
                    m_HoldReelButton[index].onClick.RemoveAllListeners();
                }
            }
        }
        #endregion
    }
}
