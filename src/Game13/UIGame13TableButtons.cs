/*
 * Drives the chip-selection row and the bet action buttons of a table UI. MyStart wires each
 * button to a handler that forwards to UIGame13Root and plays a sound. Init then labels the chips
 * from an amount list, grays and disables chips below the root's minimum bet, and raises the first
 * usable chip. Selecting a chip raises it by a short DOTween offset and lowers the previous one,
 * tracked by CurJumpedChipsBtnIndex and PreJumpedChipsBtnIndex; the last chip button opens an
 * amount-entry panel whose callbacks either label it or restore the earlier choice. ShowButtonUI
 * and CloseButtonUI slide the button strips between offset and zero positions, and chip and strip
 * tweens are kept in BtnTweenerLst so they can be cancelled.
 */
namespace Game13
{
    using DG.Tweening;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    /// <summary>
    /// All serialized references must be assigned, because the methods use them without null
    /// checks. MyStart must run once before any button responds. Init reads MinBetNumber, so it is
    /// the call that refreshes which chips are usable.
    /// </summary>
    public class UIGame13TableButtons : MonoBehaviour
    {
        /// <summary>
        /// Chip labels, index-matched with mBetChipsButtonsK. The code moves each label's parent
        /// together with its button. The last entry shows "?" or the custom amount.
        /// </summary>
        [SerializeField]
        private Text[] mBetChipsButtonsTextK;
        /// <summary>
        /// Each action has an H and a V copy of both its button and its label. Every method treats
        /// a pair the same way: both copies are wired to one handler and colored together.
        /// </summary>
        [SerializeField]
        private Text mUndoButtonTextH;
        [SerializeField]
        private Text mUndoButtonTextV;
        [SerializeField]
        private Text mClearButtonTextH;
        [SerializeField]
        private Text mClearButtonTextV;
        [SerializeField]
        private Text mSameButtonTextH;
        [SerializeField]
        private Text mSameButtonTextV;
        [SerializeField]
        private Text mBet2xButtonTextH;
        [SerializeField]
        private Text mBet2xButtonTextV;
        [SerializeField]
        private Text mConfirmButtonTextH;
        [SerializeField]
        private Text mConfirmButtonTextV;
        /// <summary>
        /// Chip buttons. The last one is the custom-amount button, which opens mInputChips instead
        /// of setting a fixed amount.
        /// </summary>
        [SerializeField]
        private Button[] mBetChipsButtonsK;
        [SerializeField]
        private Button mUndoButtonH;
        [SerializeField]
        private Button mUndoButtonV;
        [SerializeField]
        private Button mClearButtonH;
        [SerializeField]
        private Button mClearButtonV;
        [SerializeField]
        private Button mSameButtonH;
        [SerializeField]
        private Button mSameButtonV;
        [SerializeField]
        private Button mBet2xButtonH;
        [SerializeField]
        private Button mBet2xButtonV;
        [SerializeField]
        private Button mConfirmButtonH;
        [SerializeField]
        private Button mConfirmButtonV;
        [SerializeField]
        private Button m_PaymentButton;
        [SerializeField]
        private Button m_HistoryButton;
        [SerializeField]
        private Button m_RuleButton;
        [SerializeField]
        private Button mLeaveButton;
        [SerializeField]
        private Button m_RecordButton;
        /// <summary>
        /// Amount-entry panel. MyStart binds its onInputOk and onInputClose to OnOneBetEqualClick
        /// and OnCloseInput.
        /// </summary>
        [SerializeField]
        private UIGame13TableInputChips mInputChips;
        /// <summary>
        /// Sprites swapped by SetTabButtonSprite: mOnClickSprite marks the open panel's tab and
        /// mNoClickSprite marks the rest.
        /// </summary>
        [SerializeField]
        private Sprite mOnClickSprite;
        [SerializeField]
        private Sprite mNoClickSprite;
        /// <summary>
        /// Semi-transparent gray that SetBtnColor and SetSameButtonStatus apply to disabled action
        /// buttons and their labels.
        /// </summary>
        private Color m_GrayButtonColor = new Color(0.3607843f, 0.3607843f, 0.3607843f, 0.5411765f);
        /// <summary>
        /// Default chip amounts, replaced by Init when it receives a non-null array. Init labels
        /// only the entries before the last one, so with this default the six amounts go to buttons
        /// 0 to 5 and the trailing -1 is never shown. 0x3e8 (1000) is also the threshold at which
        /// labels switch from the plain number to GetKg text.
        /// </summary>
        private int[] OneChips = new int[] { 0x3e8, 0x1388, 0x2710, 0xc350, 0x186a0, 0x7a120, -1 };
        /// <summary>
        /// Strips moved as one group by setTableButtonUIType, ShowAndHideButtonBack, ShowButtonUI
        /// and CloseButtonUI. Zero is their resting position; the Move values in
        /// Obsato.UIGame7Config give the offset position.
        /// </summary>
        [SerializeField]
        private RectTransform mMoveTfBgH;
        [SerializeField]
        private RectTransform mMoveTfBgV;
        [SerializeField]
        private RectTransform mMoveTfBtnBetH;
        [SerializeField]
        private RectTransform mMoveTfBtnBetV;
        [SerializeField]
        private RectTransform mMoveTfBtnTextH;
        [SerializeField]
        private RectTransform mMoveTfBtnTextV;
        [SerializeField]
        private RectTransform mMoveTfBtnChip;
        [SerializeField]
        private RectTransform mMoveTfBtnChipText;
        /// <summary>
        /// Moved only by CheckVideoBtnTime, through its own tweener rather than BtnTweenerLst.
        /// </summary>
        [SerializeField]
        private RectTransform mMoveVideoRoot;
        /// <summary>
        /// A raised chip sits BetJumpY (15) above zero. BetJumpTime (0.01 s) makes the raise nearly
        /// instant.
        /// </summary>
        private float BetJumpY = 15f;
        private float BetJumpTime = 0.01f;
        /// <summary>
        /// Index of the raised chip button, or -1 when none is raised. PreJumpedChipsBtnIndex holds
        /// the chip raised before it, so OnCloseInput can return to it.
        /// </summary>
        private int CurJumpedChipsBtnIndex = -1;
        private int PreJumpedChipsBtnIndex = -1;
        /// <summary>
        /// Live tweens from moveOffset and moveTo. Each removes itself from the list when it
        /// completes, and BtnTweenerLst is emptied by BtnCancelAllButtonTween, which kills whatever
        /// remains.
        /// </summary>
        private List<Tweener> BtnTweenerLst = new List<Tweener>();
        private bool IsHideButton;
        private readonly float VedioButtonShowTime = 10f;
        private float CurButtonShowTime;
        private readonly float VideoButtonHideY = -50f;
        private bool IsVedioButtonShow;
        private Tweener VideoButtonTweener;
        private float ShowTweenTime = 0.3f;
        private bool ShowLiveOffText;

        /// <summary>
        /// Selects chip nIndex. IsPress is true when called from a button click, which animates; it
        /// is false when called from Init, which snaps positions without tweens. For example, with
        /// chip 2 raised, pressing chip 4 tweens chip 4 and its label up by 15 and tweens chip 2
        /// down. When that tween ends, Pre becomes 2 and Cur becomes 4. The method then asks
        /// UIGame13Root to use OneChips[4]. The chip sound plays on every call, including the one
        /// from Init.
        /// </summary>
        private void addBetBtnClickEvent(bool IsPress, Button btnChip, long baseBet, int nIndex)
        {
            if (IsPress)
            {
                // Pressing the fixed chip that is already raised does nothing beyond playing the
                // sound.
                if (this.CurJumpedChipsBtnIndex != nIndex)
                {
                    this.moveOffset(btnChip.gameObject, this.BetJumpY);
                    this.moveOffset(this.mBetChipsButtonsTextK[nIndex].transform.parent.gameObject, this.BetJumpY);
                    // When a chip is already raised, the index update waits for its lowering tween
                    // to finish, so Cur still names the old chip until then.
                    if (this.CurJumpedChipsBtnIndex != -1)
                    {
                        this.moveOffset(this.mBetChipsButtonsTextK[this.CurJumpedChipsBtnIndex].transform.parent.gameObject, 0f);
                        this.moveOffset(this.mBetChipsButtonsK[this.CurJumpedChipsBtnIndex].gameObject, 0f).OnComplete(delegate {
                            // Cur still names the previous chip here, so the custom button's label
                            // resets to "?" only when the custom button is the one being lowered.
                            if (this.CurJumpedChipsBtnIndex == (this.mBetChipsButtonsK.Length - 1))
                            {
                                this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1].text = "?";
                            }
                            Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1], 0x12);
                            this.PreJumpedChipsBtnIndex = this.CurJumpedChipsBtnIndex;
                            this.CurJumpedChipsBtnIndex = nIndex;
                        });
                    }
                    else
                    {
                        this.PreJumpedChipsBtnIndex = this.CurJumpedChipsBtnIndex;
                        this.CurJumpedChipsBtnIndex = nIndex;
                    }
                    // The custom button does not set an amount itself. The panel is reset and
                    // shown, and the amount arrives later through OnOneBetEqualClick.
                    if (nIndex == (this.mBetChipsButtonsK.Length - 1))
                    {
                        this.mInputChips.ResetInput();
                        this.mInputChips.gameObject.SetActive(true);
                    }
                    else if (nIndex < this.OneChips.Length)
                    {
                        // The bounds check skips buttons past the end of OneChips; those buttons
                        // set no amount.
                        UIGame13Root.GetInstance().SetInitChips(this.OneChips[nIndex]);
                    }
                }
                else if (nIndex == (this.mBetChipsButtonsK.Length - 1))
                {
                    // Pressing the custom button again while it is raised reopens the panel with a
                    // fresh input.
                    this.mInputChips.ResetInput();
                    this.mInputChips.gameObject.SetActive(true);
                }
            }
            else if (this.CurJumpedChipsBtnIndex != nIndex)
            {
                // Clamping turns -1, as set by Init, into 0, so chip 0 is lowered even when
                // nothing was raised.
                this.CurJumpedChipsBtnIndex = Mathf.Clamp(this.CurJumpedChipsBtnIndex, 0, this.mBetChipsButtonsK.Length - 1);
                // Positions are written directly. Each label holder gets its button's x, so the
                // two stay aligned.
                Vector3 localPosition = this.mBetChipsButtonsK[this.CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition;
                this.mBetChipsButtonsK[this.CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                this.mBetChipsButtonsTextK[this.CurJumpedChipsBtnIndex].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                localPosition = btnChip.GetComponent<RectTransform>().localPosition;
                btnChip.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, this.BetJumpY);
                this.mBetChipsButtonsTextK[nIndex].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, this.BetJumpY);
                this.PreJumpedChipsBtnIndex = this.CurJumpedChipsBtnIndex;
                this.CurJumpedChipsBtnIndex = nIndex;
                // The custom button only moves here; its amount stays unset until one is entered.
                if (nIndex != (this.mBetChipsButtonsK.Length - 1))
                {
                    UIGame13Root.GetInstance().SetInitChips(this.OneChips[nIndex]);
                }
            }
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CHIPS));
        }

        /// <summary>
        /// Kill(false) ends each tween without running its OnComplete. As a result, no callback
        /// removes items from the list during the loop, and no snap or panel switch fires. The list
        /// is then emptied in one step.
        /// </summary>
        private void BtnCancelAllButtonTween()
        {
            foreach (Tweener tweener in this.BtnTweenerLst)
            {
                tweener.Kill(false);
            }
            this.BtnTweenerLst.Clear();
        }

        /// <summary>
        /// Kills any earlier tween first so two moves never run at once, then tweens
        /// mMoveVideoRoot's local Y to disY over ShowTweenTime (0.3 s). On completion the position
        /// is set to exactly (0, disY), which also forces x to 0.
        /// </summary>
        private void CheckVideoBtnTime(float disY)
        {
            if (this.VideoButtonTweener != null)
            {
                this.VideoButtonTweener.Kill(false);
                this.VideoButtonTweener = null;
            }
            this.VideoButtonTweener = this.mMoveVideoRoot.DOLocalMoveY(disY, this.ShowTweenTime, false).OnComplete(delegate {
                this.mMoveVideoRoot.localPosition = new Vector2(0f, disY);
            });
        }

        /// <summary>
        /// Brings the strips back to their zero positions. With isTween, the strips are first
        /// snapped to the offset positions and activated, then tweened back to zero, and
        /// SetMainPanelIn runs when the mMoveTfBgH tween ends. Without isTween, they snap to zero
        /// at once. Earlier tweens are cancelled first so they cannot finish afterwards and move
        /// the strips back out.
        /// </summary>
        public void CloseButtonUI(bool isTween = true)
        {
            this.IsHideButton = false;
            this.BtnCancelAllButtonTween();
            if (isTween)
            {
                this.setTableButtonUIType(false);
                this.ShowAndHideButtonBack(false);
                this.moveTo(this.mMoveTfBgH, Vector2.zero).OnComplete(new TweenCallback(this.SetMainPanelIn));
                this.moveTo(this.mMoveTfBgV, Vector2.zero);
                this.moveTo(this.mMoveTfBtnBetH, Vector2.zero);
                this.moveTo(this.mMoveTfBtnTextH, Vector2.zero);
                this.moveTo(this.mMoveTfBtnBetV, Vector2.zero);
                this.moveTo(this.mMoveTfBtnTextV, Vector2.zero);
                this.moveTo(this.mMoveTfBtnChip, Vector2.zero);
                this.moveTo(this.mMoveTfBtnChipText, Vector2.zero);
            }
            else
            {
                this.setTableButtonUIType(true);
                this.ShowAndHideButtonBack(false);
            }
        }

        /// <summary>
        /// Leaves only the same-game pair usable; the eight action buttons are disabled and grayed.
        /// </summary>
        public void ShowSameButtonOnly()
        {
            this.SetBetButtonsEnable(false);
            this.SetSameButtonStatus(true);
        }

        /// <summary>
        /// The reverse of ShowSameButtonOnly: the eight action buttons become usable and the
        /// same-game pair is disabled.
        /// </summary>
        public void ShowBetButtonsOnly()
        {
            this.SetBetButtonsEnable(true);
            this.SetSameButtonStatus(false);
        }

        /// <summary>
        /// Grays and disables all ten action buttons, the same state Init leaves them in.
        /// </summary>
        public void DisableAllButtons()
        {
            this.SetBetButtonsEnable(false);
            this.SetSameButtonStatus(false);
        }

        private void HideVideoButton()
        {
            if (this.IsVedioButtonShow && (this.CurButtonShowTime < Time.realtimeSinceStartup))
            {
                this.IsVedioButtonShow = false;
                this.CheckVideoBtnTime(this.VideoButtonHideY);
            }
        }

        /// <summary>
        /// Resets the chip row for a new set of amounts; a null oneChips keeps the current array.
        /// It cancels tweens, lowers the chip buttons, and labels and enables the chips. It then
        /// grays and disables each chip below UIGame13Root's MinBetNumber and counts those chips.
        /// The count is the index passed to addBetBtnClickEvent. For example, amounts {1000, 5000,
        /// ...} with MinBetNumber 5000 disable chip 0, give index 1, raise chip 1 and set 5000.
        /// </summary>
        public void Init(int[] oneChips)
        {
            if (oneChips != null)
            {
                this.OneChips = oneChips;
            }
            this.BtnCancelAllButtonTween();
            // Cur is cleared so that the addBetBtnClickEvent call at the end always takes its
            // non-press branch, which also lowers chip 0 through the clamp.
            this.CurJumpedChipsBtnIndex = -1;
            for (int i = 1; i < this.mBetChipsButtonsK.Length; i++)
            {
                Vector3 localPosition = this.mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition;
                this.mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
                this.mBetChipsButtonsTextK[i].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPosition.x, 0f);
            }
            this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1].text = "?";
            Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1], 0x12);
            // Action and same-game buttons start disabled and gray until ShowBetButtonsOnly or
            // ShowSameButtonOnly is called.
            this.SetBetButtonsEnable(false);
            this.SetSameButtonStatus(false);
            int index = 0;
            for (int j = 0; j < this.mBetChipsButtonsK.Length; j++)
            {
                // Only entries before the last one in OneChips get an amount label. Buttons from
                // that position on become "?" custom-amount buttons and stay enabled.
                if (j < (this.OneChips.Length - 1))
                {
                    // Amounts of 1000 and up get GetKg text and are reset to white and enabled,
                    // undoing an earlier gray-out. Smaller amounts get the plain number and keep
                    // their current color and enabled state.
                    if (this.OneChips[j] >= 0x3e8)
                    {
                        this.mBetChipsButtonsTextK[j].text = Obsato.UIGame7Config.GetKg(this.OneChips[j]);
                        this.mBetChipsButtonsK[j].GetComponentInChildren<Image>().color = Color.white;
                        this.mBetChipsButtonsK[j].enabled = true;
                        Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[j], 0x12);
                    }
                    else
                    {
                        this.mBetChipsButtonsTextK[j].text = $"{this.OneChips[j]}";
                        Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[j], 0x12);
                    }
                    // Chips under the minimum are grayed, disabled and counted in index, whichever
                    // branch labeled them.
                    if (this.OneChips[j] < UIGame13Root.GetInstance().MinBetNumber)
                    {
                        this.mBetChipsButtonsK[j].GetComponentInChildren<Image>().color = new Color(0.454902f, 0.454902f, 0.454902f);
                        this.mBetChipsButtonsK[j].enabled = false;
                        index++;
                    }
                }
                else
                {
                    this.mBetChipsButtonsTextK[j].text = "?";
                    this.mBetChipsButtonsK[j].enabled = true;
                    Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[j], 0x12);
                }
            }
            this.addBetBtnClickEvent(false, this.mBetChipsButtonsK[index], this.OneChips[index], index);
        }

        /// <summary>
        /// One-time setup: binds the input panel's callbacks, hides the panel and adds the button
        /// listeners. UnityEvent.AddListener does not skip duplicates, so a second call would make
        /// each click fire twice.
        /// </summary>
        public void MyStart()
        {
            this.mInputChips.Init();
            this.mInputChips.onInputOk = this.OnOneBetEqualClick;
            this.mInputChips.onInputClose = this.OnCloseInput;
            this.mInputChips.gameObject.SetActive(false);
            this.ResetButtonUI();
        }

        /// <summary>
        /// Clears all four tab sprites, then marks the tab for state. Any other PanelType leaves
        /// all four unmarked.
        /// </summary>
        internal void SetTabButtonSprite(PanelType state)
        {
            this.m_RecordButton.GetComponent<Image>().sprite = this.mNoClickSprite;
            this.m_HistoryButton.GetComponent<Image>().sprite = this.mNoClickSprite;
            this.m_RuleButton.GetComponent<Image>().sprite = this.mNoClickSprite;
            this.m_PaymentButton.GetComponent<Image>().sprite = this.mNoClickSprite;
            switch (state)
            {
                case PanelType.History:
                    this.m_HistoryButton.GetComponent<Image>().sprite = this.mOnClickSprite;
                    break;
                case PanelType.Rule:
                    this.m_RuleButton.GetComponent<Image>().sprite = this.mOnClickSprite;
                    break;
                case PanelType.Record:
                    this.m_RecordButton.GetComponent<Image>().sprite = this.mOnClickSprite;
                    break;
                case PanelType.Payment:
                    this.m_PaymentButton.GetComponent<Image>().sprite = this.mOnClickSprite;
                    break;
            }
        }

        /// <summary>
        /// Each click handler forwards one request to UIGame13Root and plays the click sound. The H
        /// and V copies of a button share one handler.
        /// </summary>
        private void OnClickBet2xBtn()
        {
            UIGame13Root.GetInstance().MySend2X();
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickBetConfirmBtn()
        {
            UIGame13Root.GetInstance().MySendConfirm();
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickClearBetBtn()
        {
            UIGame13Root.GetInstance().MySendClear();
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        /// <summary>
        /// The leave button asks the root to show its leave box rather than leaving directly.
        /// </summary>
        private void OnClickCloseButtonBtn()
        {
            UIGame13Root.GetInstance().ShowLeaveBox();
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickDoCircleBtn()
        {
            UIGame13Root.GetInstance().MySendSameGame();
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickHistoryButtonBtn()
        {
            UIGame13Root.GetInstance().OpenPanel(PanelType.History, true);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickPaymentButtonBtn()
        {
            UIGame13Root.GetInstance().OpenPanel(PanelType.Payment, true);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickRecordBtn()
        {
            UIGame13Root.GetInstance().OpenPanel(PanelType.Record, true);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickRuleBtn()
        {
            UIGame13Root.GetInstance().OpenPanel(PanelType.Rule, true);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        private void OnClickUndoBtn()
        {
            UIGame13Root.GetInstance().MySendUndo();
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));
        }

        /// <summary>
        /// Runs when the input panel closes. If the custom button is raised but still shows "?", no
        /// amount was accepted. The custom button is then lowered, and the previously raised chip
        /// goes back up and becomes current again, while PreJumpedChipsBtnIndex stays unchanged.
        /// Once OnOneBetEqualClick has set a label, the custom button stays raised.
        /// </summary>
        private void OnCloseInput(long inputCoins)
        {
            if (this.CurJumpedChipsBtnIndex == (this.mBetChipsButtonsK.Length - 1))
            {
                Text text = this.mBetChipsButtonsTextK[this.CurJumpedChipsBtnIndex];
                if (text.text.CompareTo("?") == 0)
                {
                    this.moveOffset(this.mBetChipsButtonsK[this.CurJumpedChipsBtnIndex].gameObject, 0f);
                    this.moveOffset(this.mBetChipsButtonsTextK[this.CurJumpedChipsBtnIndex].transform.parent.gameObject, 0f);
                    this.moveOffset(this.mBetChipsButtonsK[this.PreJumpedChipsBtnIndex].gameObject, this.BetJumpY);
                    this.moveOffset(this.mBetChipsButtonsTextK[this.PreJumpedChipsBtnIndex].transform.parent.gameObject, this.BetJumpY);
                    this.CurJumpedChipsBtnIndex = this.PreJumpedChipsBtnIndex;
                }
            }
        }

        /// <summary>
        /// Accepts an entered amount and passes it to UIGame13Root. It labels the custom button
        /// with CoinFormat.Kmb2 for 1000 and up, and with the plain number below that, so 999 shows
        /// as "999". The label then no longer reads "?", which is what OnCloseInput checks.
        /// </summary>
        private void OnOneBetEqualClick(long ncurBaseBet)
        {
            UIGame13Root.GetInstance().SetInitChips(ncurBaseBet);
            if (ncurBaseBet >= 0x3e8L)
            {
                this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1].text = CoinFormat.Kmb2(ncurBaseBet);
                Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1], 0x12);
            }
            else
            {
                this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1].text = $"{ncurBaseBet}";
                Obsato.UIGame7Config.AutoFixTextSize(this.mBetChipsButtonsTextK[this.mBetChipsButtonsK.Length - 1], 0x12);
            }
        }

        /// <summary>
        /// Detaches the listeners that ResetButtonUI attached. The tab handlers are removed one by
        /// one; this works because a new UnityAction for the same method on the same object
        /// compares equal. The other buttons drop all their listeners, including the per-chip
        /// lambdas, which cannot be removed by reference.
        /// </summary>
        private void removeAllBetListenerBtn()
        {
            this.m_RecordButton.onClick.RemoveListener(new UnityAction(this.OnClickRecordBtn));
            this.m_HistoryButton.onClick.RemoveListener(new UnityAction(this.OnClickHistoryButtonBtn));
            this.m_RuleButton.onClick.RemoveListener(new UnityAction(this.OnClickRuleBtn));
            this.m_PaymentButton.onClick.RemoveListener(new UnityAction(this.OnClickPaymentButtonBtn));
            for (int i = 0; i < this.mBetChipsButtonsK.Length; i++)
            {
                this.mBetChipsButtonsK[i].onClick.RemoveAllListeners();
            }
            this.mConfirmButtonH.onClick.RemoveAllListeners();
            this.mConfirmButtonV.onClick.RemoveAllListeners();
            this.mClearButtonH.onClick.RemoveAllListeners();
            this.mClearButtonV.onClick.RemoveAllListeners();
            this.mBet2xButtonH.onClick.RemoveAllListeners();
            this.mBet2xButtonV.onClick.RemoveAllListeners();
            this.mSameButtonH.onClick.RemoveAllListeners();
            this.mSameButtonV.onClick.RemoveAllListeners();
            this.mUndoButtonH.onClick.RemoveAllListeners();
            this.mUndoButtonV.onClick.RemoveAllListeners();
            this.mLeaveButton.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Toggles the eight confirm, clear, undo and 2x buttons together and recolors them, gray
        /// when disabled. The same-game pair is handled separately by SetSameButtonStatus.
        /// </summary>
        private void SetBetButtonsEnable(bool bEnable)
        {
            if (!bEnable)
            {
                this.mConfirmButtonH.enabled = false;
                this.mConfirmButtonV.enabled = false;
                this.mClearButtonH.enabled = false;
                this.mClearButtonV.enabled = false;
                this.mUndoButtonH.enabled = false;
                this.mUndoButtonV.enabled = false;
                this.mBet2xButtonH.enabled = false;
                this.mBet2xButtonV.enabled = false;
                this.SetBtnColor(true);
            }
            else
            {
                this.mConfirmButtonH.enabled = true;
                this.mConfirmButtonV.enabled = true;
                this.mClearButtonH.enabled = true;
                this.mClearButtonV.enabled = true;
                this.mUndoButtonH.enabled = true;
                this.mUndoButtonV.enabled = true;
                this.mBet2xButtonH.enabled = true;
                this.mBet2xButtonV.enabled = true;
                this.SetBtnColor(false);
            }
        }

        /// <summary>
        /// Applies one color to both the button image and the label of each of the eight action
        /// buttons, white or m_GrayButtonColor.
        /// </summary>
        private void SetBtnColor(bool isGray)
        {
            Color color = !isGray ? new Color(1f, 1f, 1f, 1f) : this.m_GrayButtonColor;
            this.mUndoButtonH.GetComponent<Image>().color = color;
            this.mUndoButtonTextH.color = color;
            this.mUndoButtonV.GetComponent<Image>().color = color;
            this.mUndoButtonTextV.color = color;
            this.mClearButtonH.GetComponent<Image>().color = color;
            this.mClearButtonTextH.color = color;
            this.mClearButtonV.GetComponent<Image>().color = color;
            this.mClearButtonTextV.color = color;
            this.mBet2xButtonH.GetComponent<Image>().color = color;
            this.mBet2xButtonTextH.color = color;
            this.mBet2xButtonV.GetComponent<Image>().color = color;
            this.mBet2xButtonTextV.color = color;
            this.mConfirmButtonH.GetComponent<Image>().color = color;
            this.mConfirmButtonTextH.color = color;
            this.mConfirmButtonV.GetComponent<Image>().color = color;
            this.mConfirmButtonTextV.color = color;
        }

        /// <summary>
        /// Completion callback for CloseButtonUI: places the strips exactly at zero and keeps them
        /// active.
        /// </summary>
        private void SetMainPanelIn()
        {
            this.setTableButtonUIType(true);
            this.ShowAndHideButtonBack(false);
        }

        /// <summary>
        /// Completion callback for ShowButtonUI: places the strips exactly at their offsets and
        /// deactivates them.
        /// </summary>
        private void SetMainPanelOut()
        {
            this.setTableButtonUIType(false);
            this.ShowAndHideButtonBack(true);
        }

        /// <summary>
        /// Either enables the same-game pair and colors it white, or disables it and applies the
        /// gray color.
        /// </summary>
        private void SetSameButtonStatus(bool value)
        {
            this.mSameButtonH.enabled = value;
            this.mSameButtonV.enabled = value;
            Color color = !value ? this.m_GrayButtonColor : Color.white;
            this.mSameButtonH.GetComponent<Image>().color = color;
            this.mSameButtonTextH.color = color;
            this.mSameButtonV.GetComponent<Image>().color = color;
            this.mSameButtonTextV.color = color;
        }

        /// <summary>
        /// isH true puts all eight strips at zero. isH false puts them at the offsets from
        /// Obsato.UIGame7Config: the V bet strip and its text are offset on x, the others on y.
        /// </summary>
        private void setTableButtonUIType(bool isH)
        {
            if (!isH)
            {
                this.mMoveTfBgH.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBgYH);
                this.mMoveTfBgV.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBGYV);
                this.mMoveTfBtnBetH.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnBetYH);
                this.mMoveTfBtnTextH.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnBetYH);
                this.mMoveTfBtnBetV.localPosition = new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f);
                this.mMoveTfBtnTextV.localPosition = new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f);
                this.mMoveTfBtnChip.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips);
                this.mMoveTfBtnChipText.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips);
            }
            else
            {
                this.mMoveTfBgH.localPosition = Vector2.zero;
                this.mMoveTfBgV.localPosition = Vector2.zero;
                this.mMoveTfBtnBetH.localPosition = Vector2.zero;
                this.mMoveTfBtnTextH.localPosition = Vector2.zero;
                this.mMoveTfBtnBetV.localPosition = Vector2.zero;
                this.mMoveTfBtnTextV.localPosition = Vector2.zero;
                this.mMoveTfBtnChip.localPosition = Vector2.zero;
                this.mMoveTfBtnChipText.localPosition = Vector2.zero;
            }
        }

        /// <summary>
        /// bH true deactivates all eight strips; bH false activates them.
        /// </summary>
        private void ShowAndHideButtonBack(bool bH)
        {
            this.mMoveTfBgH.gameObject.SetActive(!bH);
            this.mMoveTfBgV.gameObject.SetActive(!bH);
            this.mMoveTfBtnBetH.gameObject.SetActive(!bH);
            this.mMoveTfBtnTextH.gameObject.SetActive(!bH);
            this.mMoveTfBtnBetV.gameObject.SetActive(!bH);
            this.mMoveTfBtnTextV.gameObject.SetActive(!bH);
            this.mMoveTfBtnChip.gameObject.SetActive(!bH);
            this.mMoveTfBtnChipText.gameObject.SetActive(!bH);
        }

        /// <summary>
        /// Moves the strips out to their offsets and then deactivates them, after hiding the input
        /// panel. With isTween, the strips are snapped to zero and activated, then tweened out, and
        /// SetMainPanelOut finishes the move when the mMoveTfBgH tween ends. Without isTween, the
        /// snap and deactivation happen at once.
        /// </summary>
        public void ShowButtonUI(bool isTween = true)
        {
            this.mInputChips.gameObject.SetActive(false);
            this.IsHideButton = true;
            this.BtnCancelAllButtonTween();
            if (isTween)
            {
                this.setTableButtonUIType(true);
                this.ShowAndHideButtonBack(false);
                this.moveTo(this.mMoveTfBgH, new Vector2(0f, Obsato.UIGame7Config.MoveBgYH)).OnComplete(new TweenCallback(this.SetMainPanelOut));
                this.moveTo(this.mMoveTfBgV, new Vector2(0f, Obsato.UIGame7Config.MoveBGYV));
                this.moveTo(this.mMoveTfBtnBetV, new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f));
                this.moveTo(this.mMoveTfBtnTextV, new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f));
                this.moveTo(this.mMoveTfBtnBetH, new Vector2(0f, Obsato.UIGame7Config.MoveBgYH));
                this.moveTo(this.mMoveTfBtnTextH, new Vector2(0f, Obsato.UIGame7Config.MoveBgYH));
                this.moveTo(this.mMoveTfBtnChip, new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips));
                this.moveTo(this.mMoveTfBtnChipText, new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips));
            }
            else
            {
                this.setTableButtonUIType(false);
                this.ShowAndHideButtonBack(true);
            }
        }

        private void Update()
        {
            this.HideVideoButton();
        }

        /// <summary>
        /// Listeners are removed before the references are cleared, because removeAllBetListenerBtn
        /// reads those fields.
        /// </summary>
        private void OnDestroy()
        {
            this.removeAllBetListenerBtn();
            this.mUndoButtonTextH = null;
            this.mUndoButtonTextV = null;
            this.mClearButtonTextH = null;
            this.mClearButtonTextV = null;
            this.mSameButtonTextH = null;
            this.mSameButtonTextV = null;
            this.mBet2xButtonTextH = null;
            this.mBet2xButtonTextV = null;
            this.mConfirmButtonTextH = null;
            this.mConfirmButtonTextV = null;
            this.mBetChipsButtonsK = null;
            this.mBetChipsButtonsTextK = null;
            this.mUndoButtonH = null;
            this.mUndoButtonV = null;
            this.mClearButtonH = null;
            this.mClearButtonV = null;
            this.mSameButtonH = null;
            this.mSameButtonV = null;
            this.mBet2xButtonH = null;
            this.mBet2xButtonV = null;
            this.mConfirmButtonH = null;
            this.mConfirmButtonV = null;
            this.m_HistoryButton = null;
            this.m_RecordButton = null;
            this.m_RuleButton = null;
            this.mInputChips = null;
            this.mOnClickSprite = null;
            this.mNoClickSprite = null;
            this.m_PaymentButton = null;
            this.mMoveTfBgH = null;
            this.mMoveTfBgV = null;
            this.mMoveTfBtnBetH = null;
            this.mMoveTfBtnBetV = null;
            this.mMoveTfBtnTextH = null;
            this.mMoveTfBtnTextV = null;
            this.mMoveTfBtnChip = null;
            this.mMoveTfBtnChipText = null;
            this.BtnTweenerLst = null;
        }

        /// <summary>
        /// Attaches every handler. The chip loop copies i into index because a C# for loop shares
        /// one variable across iterations; without the copy, every lambda would see the final
        /// value. The amount is read from OneChips at click time, so a chip past the end of the
        /// array passes -1.
        /// </summary>
        private void ResetButtonUI()
        {
            this.m_HistoryButton.onClick.AddListener(new UnityAction(this.OnClickHistoryButtonBtn));
            this.m_RuleButton.onClick.AddListener(new UnityAction(this.OnClickRuleBtn));
            this.m_RecordButton.onClick.AddListener(new UnityAction(this.OnClickRecordBtn));
            this.m_PaymentButton.onClick.AddListener(new UnityAction(this.OnClickPaymentButtonBtn));
            for (int i = 0; i < this.mBetChipsButtonsK.Length; i++)
            {
                int index = i;
                this.mBetChipsButtonsK[index].onClick.AddListener(delegate {
                    this.addBetBtnClickEvent(true, this.mBetChipsButtonsK[index], index < this.OneChips.Length ? this.OneChips[index] : -1, index);
                });
            }
            this.mConfirmButtonH.onClick.AddListener(new UnityAction(this.OnClickBetConfirmBtn));
            this.mConfirmButtonV.onClick.AddListener(new UnityAction(this.OnClickBetConfirmBtn));
            this.mClearButtonH.onClick.AddListener(new UnityAction(this.OnClickClearBetBtn));
            this.mClearButtonV.onClick.AddListener(new UnityAction(this.OnClickClearBetBtn));
            this.mSameButtonH.onClick.AddListener(new UnityAction(this.OnClickDoCircleBtn));
            this.mSameButtonV.onClick.AddListener(new UnityAction(this.OnClickDoCircleBtn));
            this.mUndoButtonH.onClick.AddListener(new UnityAction(this.OnClickUndoBtn));
            this.mUndoButtonV.onClick.AddListener(new UnityAction(this.OnClickUndoBtn));
            this.mBet2xButtonH.onClick.AddListener(new UnityAction(this.OnClickBet2xBtn));
            this.mBet2xButtonV.onClick.AddListener(new UnityAction(this.OnClickBet2xBtn));
            this.mLeaveButton.onClick.AddListener(new UnityAction(this.OnClickCloseButtonBtn));
        }

        /// <summary>
        /// Tweens target's local Y to y over BetJumpTime and tracks the tweener in BtnTweenerLst.
        /// tweener is declared before it is assigned so the completion lambda can capture it and
        /// remove itself from the list. On completion the position is snapped to (x, y), which also
        /// sets z to 0.
        /// </summary>
        private Tweener moveOffset(GameObject target, float y)
        {
            Tweener tweener = null;
            tweener = target.transform.DOLocalMoveY(y, this.BetJumpTime, false).OnComplete(delegate {
                target.transform.localPosition = new Vector3(target.transform.localPosition.x, y);
                this.BtnTweenerLst.Remove(tweener);
            });
            this.BtnTweenerLst.Add(tweener);
            return tweener;
        }

        /// <summary>
        /// Works like moveOffset, but moves both axes to pos over Obsato.UIGame7Config.TweenTime
        /// and does not snap at the end.
        /// </summary>
        private Tweener moveTo(RectTransform target, Vector2 pos)
        {
            Tweener tweener = null;
            tweener = target.DOLocalMove(pos, Obsato.UIGame7Config.TweenTime, false).OnComplete(delegate {
                this.BtnTweenerLst.Remove(tweener);
            });
            this.BtnTweenerLst.Add(tweener);
            return tweener;
        }
    }
}
