/*
 * Drives the betting table's button bar: it wires the chip, confirm, clear, undo, double, same,
 * history, rule, payment and leave buttons, and each click is forwarded to the UIGame12Root
 * singleton along with a click or chip sound. Chip selection keeps one raised chip button, tracked
 * by CurJumpedChipsBtnIndex and PreJumpedChipsBtnIndex. The last chip button carries a custom
 * amount typed into mInputChips, whose OK and close callbacks either label that chip or return the
 * selection to the previous chip. Init labels the chips from the table's values and preselects
 * one. Showing and hiding the board slides eight RectTransforms with DOTween, and every tween,
 * including chip jumps, is kept in BtnTweenerLst so one kill can stop them all.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static Game6.UIGame6PositionChange;

namespace Game12
{
    /// <summary>
    /// mBetChipsButtonsK and mBetChipsButtonsTextK are read as parallel arrays at the same index
    /// throughout, and the last index is always treated as the custom-amount chip.
    /// </summary>
    public class UIGame12TableButtons : MonoBehaviour
    {
        /// <summary>
        /// Chip labels, one per chip button; each label's parent transform is moved together with
        /// its button whenever a chip is raised or lowered.
        /// </summary>
        [SerializeField] private Text[] mBetChipsButtonsTextK;
        [SerializeField] private Text mUndoButtonTextH;
        [SerializeField] private Text mUndoButtonTextV;
        [SerializeField] private Text mClearButtonTextH;
        [SerializeField] private Text mClearButtonTextV;
        [SerializeField] private Text mSameButtonTextH;
        [SerializeField] private Text mSameButtonTextV;
        [SerializeField] private Text mBet2xButtonTextH;
        [SerializeField] private Text mBet2xButtonTextV;
        [SerializeField] private Text mConfirmButtonTextH;
        [SerializeField] private Text mConfirmButtonTextV;

        [SerializeField] private Button[] mBetChipsButtonsK;
        /// <summary>
        /// Paired H and V buttons are wired to the same handler and are enabled or disabled
        /// together.
        /// </summary>
        [SerializeField] private Button mUndoButtonH;
        [SerializeField] private Button mUndoButtonV;
        [SerializeField] private Button mClearButtonH;
        [SerializeField] private Button mClearButtonV;
        [SerializeField] private Button mSameButtonH;
        [SerializeField] private Button mSameButtonV;
        [SerializeField] private Button mBet2xButtonH;
        [SerializeField] private Button mBet2xButtonV;
        [SerializeField] private Button mConfirmButtonH;
        [SerializeField] private Button mConfirmButtonV;
        [SerializeField] private Button m_HistoryButton;
        [SerializeField] private Button m_RuleButton;
        [SerializeField] private Button m_PaymentButton;
        [SerializeField] private Button mLeaveButton;
        [SerializeField] private Button mVedioPlayButton;
        [SerializeField] private Button mVedioStopButton;
        [SerializeField] private Button mLiveStreamButtom;
        [SerializeField] private UIGame12TableInputChips mInputChips;

        /// <summary>
        /// The plain sprite pair is used for the history, rule and payment buttons in horizontal
        /// screen mode, and the V pair in vertical mode, as picked in ChangeButtonBgByWindowType.
        /// </summary>
        [SerializeField] private Sprite mOnClickSprite;
        [SerializeField] private Sprite mNoClickSprite;
        [SerializeField] private Sprite m_OnClickSpriteV;
        [SerializeField] private Sprite m_NoClickSpriteV;

        /// <summary>
        /// The eight transforms slid by HideButtonLayer and ShowButtonLayer; local zero is their
        /// shown position, and the UIGame7Config offsets are their hidden one.
        /// </summary>
        [SerializeField] private RectTransform mMoveTfBgH;
        [SerializeField] private RectTransform mMoveTfBgV;
        [SerializeField] private RectTransform mMoveTfBtnBetH;
        [SerializeField] private RectTransform mMoveTfBtnBetV;
        [SerializeField] private RectTransform mMoveTfBtnTextH;
        [SerializeField] private RectTransform mMoveTfBtnTextV;
        [SerializeField] private RectTransform mMoveTfBtnChip;
        [SerializeField] private RectTransform mMoveTfBtnChipText;

        private Color m_GrayButtonColor = new Color(0.36078432f, 0.36078432f, 0.36078432f, 1.0f);
        private bool IsHideButton;
        /// <summary>
        /// Chip value per button index. Init labels only entries 0 to Length - 2, so the trailing
        /// entry (here -1) never becomes a label. Init replaces this array when it is given a
        /// non-null table.
        /// </summary>
        private long[] OneChips = new long[] { 1000, 5000, 10000, 50000, 100000, 500000, -1 };
        /// <summary>
        /// Local Y that the selected chip and its label rise to; 0 is the resting height.
        /// </summary>
        private float BetJumpY = 15f;
        private float BetJumpTime = 0.01f;
        /// <summary>
        /// Index of the raised chip, or -1 while none is raised; PreJumpedChipsBtnIndex keeps the
        /// chip raised before it, so a cancelled custom entry can return to that chip.
        /// </summary>
        private int CurJumpedChipsBtnIndex = -1;
        private int PreJumpedChipsBtnIndex = -1;
        /// <summary>
        /// Every running board or chip tween. Each removes itself on completion, and
        /// KillAllBtnTween stops and clears whatever remains.
        /// </summary>
        private System.Collections.Generic.List<Tweener> BtnTweenerLst = new System.Collections.Generic.List<Tweener>();

        private readonly float VedioButtonShowTime = 10;
        /// <summary>
        /// Local Y at which MyStart places the parent of the video play button.
        /// </summary>
        private readonly float VideoButtonHideY = -50f;
        private float CurButtonShowTime;
        private bool IsVedioButtonShow;
        private Tweener VideoButtonTweener;
        private float ShowTweenTime = 0.3f;
        private bool ShowLiveOffText;

        /// <summary>
        /// One-time setup: initializes the input pad, routes its OK and close callbacks to
        /// InputChipsValue and InputChipsClose, hides it, and adds the listeners that OnDestroy
        /// later removes.
        /// </summary>
        public void MyStart()
        {
            mInputChips.Init();
            mInputChips.onInputOk = InputChipsValue;
            mInputChips.onInputClose = InputChipsClose;
            mInputChips.gameObject.SetActive(false);
            AddButtonOnClick();
            // Only the parent moves, so the play button and whatever else shares that parent start
            // at x 0, y -50.
            mVedioPlayButton.transform.parent.localPosition = new Vector2(0, VideoButtonHideY);
        }

        private void AddButtonOnClick()
        {
            m_HistoryButton.onClick.AddListener(OnClickStats);
            m_PaymentButton.onClick.AddListener(OnClickPayment);
            m_RuleButton.onClick.AddListener(OnClickRule);
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                int index = i;
                // Copying i into index gives each lambda its own button index; capturing i itself
                // would leave every lambda with the loop's final value. A button beyond the end of
                // OneChips passes -1 as its value.
                mBetChipsButtonsK[index].onClick.AddListener(() => { UpdateChipsBtnByClick(true, mBetChipsButtonsK[index], index < OneChips.Length ? OneChips[index] : -1, index); });
            }
            mConfirmButtonH.onClick.AddListener(OnSlotOK);
            mConfirmButtonV.onClick.AddListener(OnSlotOK);
            mClearButtonH.onClick.AddListener(OnSlotClear);
            mClearButtonV.onClick.AddListener(OnSlotClear);
            mSameButtonH.onClick.AddListener(OnSameClick);
            mSameButtonV.onClick.AddListener(OnSameClick);
            mUndoButtonH.onClick.AddListener(OnClickUndo);
            mUndoButtonV.onClick.AddListener(OnClickUndo);
            mBet2xButtonH.onClick.AddListener(OnClick2x);
            mBet2xButtonV.onClick.AddListener(OnClick2x);
            mLeaveButton.onClick.AddListener(OnClickExitBtn);
        }

        /// <summary>
        /// History, payment and rule lose only their own handler, while the chip and action buttons
        /// lose every listener, including any added elsewhere.
        /// </summary>
        private void RemoveButtonOnClick()
        {
            m_HistoryButton.onClick.RemoveListener(OnClickStats);
            m_PaymentButton.onClick.RemoveListener(OnClickPayment);
            m_RuleButton.onClick.RemoveListener(OnClickRule);
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                int index = i;
                mBetChipsButtonsK[index].onClick.RemoveAllListeners();
            }
            mConfirmButtonH.onClick.RemoveAllListeners();
            mConfirmButtonV.onClick.RemoveAllListeners();
            mClearButtonH.onClick.RemoveAllListeners();
            mClearButtonV.onClick.RemoveAllListeners();
            mBet2xButtonH.onClick.RemoveAllListeners();
            mBet2xButtonV.onClick.RemoveAllListeners();
            mSameButtonH.onClick.RemoveAllListeners();
            mSameButtonV.onClick.RemoveAllListeners();
            mUndoButtonH.onClick.RemoveAllListeners();
            mUndoButtonV.onClick.RemoveAllListeners();
            mLeaveButton.onClick.RemoveAllListeners();
            mVedioPlayButton.onClick.RemoveAllListeners();
            mVedioStopButton.onClick.RemoveAllListeners();
            mLiveStreamButtom.onClick.RemoveAllListeners();
        }

        /// <summary>
        /// Listeners are removed first, while the button references are still set, and only then
        /// are the references cleared.
        /// </summary>
        private void OnDestroy()
        {
            RemoveButtonOnClick();
            mUndoButtonTextH = null;
            mUndoButtonTextV = null;
            mClearButtonTextH = null;
            mClearButtonTextV = null;
            mSameButtonTextH = null;
            mSameButtonTextV = null;
            mBet2xButtonTextH = null;
            mBet2xButtonTextV = null;
            mConfirmButtonTextH = null;
            mConfirmButtonTextV = null;

            mBetChipsButtonsK = null;
            mBetChipsButtonsTextK = null;
            mUndoButtonH = null;
            mUndoButtonV = null;
            mClearButtonH = null;
            mClearButtonV = null;
            mSameButtonH = null;
            mSameButtonV = null;
            mBet2xButtonH = null;
            mBet2xButtonV = null;
            mConfirmButtonH = null;
            mConfirmButtonV = null;
            m_HistoryButton = null;
            m_PaymentButton = null;
            m_RuleButton = null;
            mInputChips = null;
            mOnClickSprite = null;
            mNoClickSprite = null;

            mMoveTfBgH = null;
            mMoveTfBgV = null;
            mMoveTfBtnBetH = null;
            mMoveTfBtnBetV = null;
            mMoveTfBtnTextH = null;
            mMoveTfBtnTextV = null;
            mMoveTfBtnChip = null;
            mMoveTfBtnChipText = null;
            BtnTweenerLst = null;
            mVedioPlayButton = null;
            mVedioStopButton = null;
            mLiveStreamButtom = null;
        }

        /// <summary>
        /// Toggles confirm, clear, undo and double in both H and V copies; disabling also shows
        /// each label's overlay child through UpdateButtonTextColor(true), and enabling hides it.
        /// </summary>
        private void SetColableButton(bool _enable)
        {
            if (!_enable)
            {
                mConfirmButtonH.enabled = false;
                mConfirmButtonV.enabled = false;
                mClearButtonH.enabled = false;
                mClearButtonV.enabled = false;
                mUndoButtonH.enabled = false;
                mUndoButtonV.enabled = false;
                mBet2xButtonH.enabled = false;
                mBet2xButtonV.enabled = false;
                UpdateButtonTextColor(true);
            }
            else
            {
                mConfirmButtonH.enabled = true;
                mConfirmButtonV.enabled = true;
                mClearButtonH.enabled = true;
                mClearButtonV.enabled = true;
                mUndoButtonH.enabled = true;
                mUndoButtonV.enabled = true;
                mBet2xButtonH.enabled = true;
                mBet2xButtonV.enabled = true;
                UpdateButtonTextColor(false);
            }
        }

        /// <summary>
        /// 關閉所有功能按鈕
        /// </summary>
        public void DisableAllButtons()
        {
            // Action buttons and Same both off.
            SetColableButton(false);
            ChangeSameButtonEnable(false);
        }

        /// <summary>
        /// 開啟下注功能按鈕,關閉Same
        /// </summary>
        public void EnableBetButtons()
        {
            // Action buttons on, Same off.
            SetColableButton(true);
            ChangeSameButtonEnable(false);
        }

        /// <summary>
        /// 只開啟Same按鈕
        /// </summary>
        public void EnableSameButton()
        {
            // Only the Same button, which calls BetAgain, stays clickable.
            SetColableButton(false);
            ChangeSameButtonEnable(true);
        }

        //--------------------
        //功能按鈕點擊事件
        //--------------------

        //輸入要買的金額
        private void InputChipsValue(long _value)
        {
            // The root receives the entered amount first; the label below is display only.
            UIGame12Root.GetInstance().SetInputBtnChips(_value);
            // Amounts of 1000 and up are shortened with GetKg, smaller ones are printed as plain
            // digits; both are then refitted with AutoFixTextSize at 18.
            if (_value >= 1000)
            {
                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = Obsato.UIGame7Config.GetKg(_value);
                Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            }
            else
            {
                mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = _value + string.Empty;
                Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
            }
        }

        //輸入離開
        private void InputChipsClose(long _value)
        {
            // Acts only when the custom chip is the raised one.
            if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
            {
                //沒有輸入值
                Text Text = mBetChipsButtonsTextK[CurJumpedChipsBtnIndex];
                // A label still reading "?" means no amount was accepted, so the custom chip and
                // its label drop to 0, the previously raised chip goes back up to BetJumpY, and
                // the current index returns to it.
                if (Text.text.CompareTo("?") == 0)
                {
                    //計算前一個的BTN位置
                    TWeenBetButton(mBetChipsButtonsK[CurJumpedChipsBtnIndex].gameObject, 0);
                    TWeenBetButton(mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.gameObject, 0);
                    TWeenBetButton(mBetChipsButtonsK[PreJumpedChipsBtnIndex].gameObject, BetJumpY);
                    TWeenBetButton(mBetChipsButtonsTextK[PreJumpedChipsBtnIndex].transform.parent.gameObject, BetJumpY);
                    CurJumpedChipsBtnIndex = PreJumpedChipsBtnIndex;
                }
            }
        }

        /// <summary>
        /// 初始,設定籌碼文字 & 按鈕狀態
        /// </summary>
        public void Init(long[] a_Chips)
            {
            // A null table keeps the current chip values.
            if (a_Chips != null)
            {
                OneChips = a_Chips;
            }
            // Running chip or board tweens are stopped so none of their completions move a button
            // after the positions are reset below.
            KillAllBtnTween();
            CurJumpedChipsBtnIndex = -1;
            // Buttons from index 1 onward go to resting height with their X kept, and each label
            // parent takes its button's X. Button 0 is lowered later by the clamp in
            // UpdateChipsBtnByClick.
            for (int i = 1; i < mBetChipsButtonsK.Length; i++)
            {
                Vector3 localPos = mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition;
                mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, 0);
                mBetChipsButtonsTextK[i].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, 0);
            }

            // The custom chip starts as "?", the marker InputChipsClose checks to tell that
            // nothing was entered.
            mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
            Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);

            SetColableButton(false);
            ChangeSameButtonEnable(false);
            // Counts chips below the table minimum, and that count becomes the index preselected
            // at the end. Example: with the default values and a minimum of 5000, only 1000 is
            // below, so index ends at 1 and the 5000 chip is raised.
            int index = 0;
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // With the seven default values this covers buttons 0 to 5; button 6 and any later
                // one fall to the else branch, show "?" and stay enabled.
                if (i < OneChips.Length - 1)
                {
                    // Only chips of 1000 and up are reset to white and enabled here; smaller chips
                    // keep their existing tint and enabled state unless the minimum check below
                    // greys them.
                    if (OneChips[i] >= 1000)
                    {
                        mBetChipsButtonsTextK[i].text = Obsato.UIGame7Config.GetKg(OneChips[i]);
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                        mBetChipsButtonsK[i].enabled = true;
                        Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[i], 18);
                    }
                    else
                    {
                        mBetChipsButtonsTextK[i].text = OneChips[i] + string.Empty;
                        Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[i], 18);
                    }
                    // Any chip under the table minimum is greyed and disabled, whichever branch
                    // ran above.
                    if (OneChips[i] < UIGame12Root.GetInstance().GetMinBet())
                    {
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = new Color(0.454901963f, 0.454901963f, 0.454901963f, 1f);
                        mBetChipsButtonsK[i].enabled = false;
                        index++;
                    }

                }
                else
                {
                    mBetChipsButtonsTextK[i].text = "?";
                    mBetChipsButtonsK[i].enabled = true;
                    Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[i], 18);
                }

            }
            // Selects without a click, so the move is instant and no input pad opens.
            UpdateChipsBtnByClick(false, mBetChipsButtonsK[index], OneChips[index], index);
        }

        //點擊注項傳結果
        private void UpdateChipsBtnByClick(bool _is_click, Button _btn, long _chip_value, int _btn_index)
        {
            // _is_click true is a user click and animates; false comes from Init and snaps
            // positions directly. Both paths end by playing the chip sound.
            if (_is_click)
            {
                // Clicking the chip that is already raised has an effect only for the custom chip,
                // where it reopens an emptied input pad.
                if (CurJumpedChipsBtnIndex == _btn_index)
                {
                    //輸入投注金額
                    if (_btn_index == mBetChipsButtonsK.Length - 1)
                    {
                        mInputChips.RemoveAllNum();
                        mInputChips.gameObject.SetActive(true);
                    }
                }
                else
                {
                    // The newly chosen chip and its label start rising at once.
                    TWeenBetButton(_btn.gameObject, BetJumpY);
                    TWeenBetButton(mBetChipsButtonsTextK[_btn_index].transform.parent.gameObject, BetJumpY);
                    // With nothing raised yet, the indices change immediately.
                    if (CurJumpedChipsBtnIndex == -1)
                    {
                        PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                        CurJumpedChipsBtnIndex = _btn_index;
                    }
                    else
                    {

                        // Otherwise the old chip drops, and the indices change only in the
                        // completion of the button's tween, after BetJumpTime; until then
                        // CurJumpedChipsBtnIndex still names the old chip. If the tween is killed,
                        // the indices stay as they were.
                        TWeenBetButton(mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.gameObject, 0);
                        TWeenBetButton(mBetChipsButtonsK[CurJumpedChipsBtnIndex].gameObject, 0).OnComplete(delegate ()
                            {
                                // Leaving the custom chip resets its label to "?", discarding the
                                // amount it showed.
                                if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
                                {
                                    //設定輸入
                                    mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1].text = "?";
                                }
                                Obsato.UIGame7Config.AutoFixTextSize(mBetChipsButtonsTextK[mBetChipsButtonsK.Length - 1], 18);
                                PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                                CurJumpedChipsBtnIndex = _btn_index;
                            });
                    }

                    // The custom chip opens an emptied input pad instead of sending a value, and
                    // its amount reaches the root later through InputChipsValue; a preset chip
                    // within OneChips sends its value right away.
                    if (_btn_index == mBetChipsButtonsK.Length - 1)
                    {
                        //輸入投注金額
                        mInputChips.RemoveAllNum();
                        mInputChips.gameObject.SetActive(true);
                    }
                    else if (_btn_index < OneChips.Length)
                    {
                        //投注金額
                        UIGame12Root.GetInstance().SetInputBtnChips(OneChips[_btn_index]);
                    }
                }
            }
            else
            {
                if (CurJumpedChipsBtnIndex != _btn_index)
                {
                    // The clamp turns -1 (nothing raised, as right after Init) into 0, so button 0
                    // is the one snapped down before the chosen chip is snapped up.
                    CurJumpedChipsBtnIndex = Mathf.Clamp(CurJumpedChipsBtnIndex, 0, mBetChipsButtonsK.Length - 1);
                    var localPos = mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition;
                    mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, 0);
                    mBetChipsButtonsTextK[CurJumpedChipsBtnIndex].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, 0);

                    //移动新的Button
                    localPos = _btn.GetComponent<RectTransform>().localPosition;
                    // Positions are set directly rather than tweened, so they are final as soon as
                    // this returns.
                    _btn.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, BetJumpY);
                    mBetChipsButtonsTextK[_btn_index].transform.parent.GetComponent<RectTransform>().localPosition = new Vector3(localPos.x, BetJumpY);

                    PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                    CurJumpedChipsBtnIndex = _btn_index;

                    // A preset chip passes its value to the root; the custom chip passes nothing
                    // here.
                    if (_btn_index != mBetChipsButtonsK.Length - 1)
                    {
                        //投注金額
                        UIGame12Root.GetInstance().SetInputBtnChips(OneChips[_btn_index]);
                    }
                }
            }
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CHIPS));
        }

        #region BtnTween
        /// <summary>
        /// 大盤上升並隱藏
        /// </summary>
        public void HideButtonLayer(bool _is_move = true)
        {
            // Closes the input pad and kills running tweens first, so a half-finished show or chip
            // jump cannot keep moving during the hide.
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            KillAllBtnTween();
            if (_is_move)
            {
                // Animated hide: snap to the shown positions with everything active, then slide
                // each transform to its hidden offset. Only the first tween's completion calls
                // OnBoardHideComplete, which snaps all eight to their hidden offsets and
                // deactivates them.
                SetBoardPosition(true);
                BoardButtonHide(false);
                TWeenBoardButtonPosition(mMoveTfBgH, new Vector2(0f, Obsato.UIGame7Config.MoveBgYH)).OnComplete(OnBoardHideComplete);
                TWeenBoardButtonPosition(mMoveTfBgV, new Vector2(0f, Obsato.UIGame7Config.MoveBGYV));
                TWeenBoardButtonPosition(mMoveTfBtnBetV, new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f));
                TWeenBoardButtonPosition(mMoveTfBtnTextV, new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f));
                TWeenBoardButtonPosition(mMoveTfBtnBetH, new Vector2(0f, Obsato.UIGame7Config.MoveBgYH));
                TWeenBoardButtonPosition(mMoveTfBtnTextH, new Vector2(0f, Obsato.UIGame7Config.MoveBgYH));
                TWeenBoardButtonPosition(mMoveTfBtnChip, new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips));
                TWeenBoardButtonPosition(mMoveTfBtnChipText, new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips));
            }
            else
            {
                // Instant hide: jump straight to the hidden positions and deactivate.
                SetBoardPosition(false);
                BoardButtonHide(true);
            }
        }

        /// <summary>
        /// 大盤下降並顯示
        /// </summary>
        public void ShowButtonLayer(bool _is_move = true)
        {
            IsHideButton = false;
            KillAllBtnTween();
            if (_is_move)
            {
                // Animated show: start from the hidden positions with everything active and slide
                // each transform to zero; OnBoardShowComplete, hooked to the first tween only,
                // then snaps all eight to zero.
                SetBoardPosition(false);
                BoardButtonHide(false);
                TWeenBoardButtonPosition(mMoveTfBgH, Vector2.zero).OnComplete(OnBoardShowComplete);
                TWeenBoardButtonPosition(mMoveTfBgV, Vector2.zero);
                TWeenBoardButtonPosition(mMoveTfBtnBetH, Vector2.zero);
                TWeenBoardButtonPosition(mMoveTfBtnTextH, Vector2.zero);
                TWeenBoardButtonPosition(mMoveTfBtnBetV, Vector2.zero);
                TWeenBoardButtonPosition(mMoveTfBtnTextV, Vector2.zero);
                TWeenBoardButtonPosition(mMoveTfBtnChip, Vector2.zero);
                TWeenBoardButtonPosition(mMoveTfBtnChipText, Vector2.zero);
            }
            else
            {
                // Instant show: jump to zero with everything active.
                SetBoardPosition(true);
                BoardButtonHide(false);
            }
        }

        /// <summary>
        /// 設定大盤位置,true為顯示位置,false為隱藏位置
        /// </summary>
        private void SetBoardPosition(bool _is_show)
        {
            // false puts the H transforms at their Y offsets and the V bet and text transforms at
            // an X offset; true puts all eight at local zero.
            if (!_is_show)
            {
                mMoveTfBgH.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBgYH);
                mMoveTfBgV.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBGYV);
                mMoveTfBtnBetH.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnBetYH);
                mMoveTfBtnTextH.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnBetYH);
                mMoveTfBtnBetV.localPosition = new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f);
                mMoveTfBtnTextV.localPosition = new Vector2(Obsato.UIGame7Config.MoveBtnBetXV, 0f);
                mMoveTfBtnChip.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips);
                mMoveTfBtnChipText.localPosition = new Vector2(0f, Obsato.UIGame7Config.MoveBtnChips);
            }
            else
            {
                mMoveTfBgH.localPosition = Vector2.zero;
                mMoveTfBgV.localPosition = Vector2.zero;
                mMoveTfBtnBetH.localPosition = Vector2.zero;
                mMoveTfBtnTextH.localPosition = Vector2.zero;
                mMoveTfBtnBetV.localPosition = Vector2.zero;
                mMoveTfBtnTextV.localPosition = Vector2.zero;
                mMoveTfBtnChip.localPosition = Vector2.zero;
                mMoveTfBtnChipText.localPosition = Vector2.zero;
            }
        }

        private void OnBoardHideComplete()
        {
            // Final snap to the hidden offsets, then all eight are deactivated.
            SetBoardPosition(false);
            BoardButtonHide(true);
        }

        private void OnBoardShowComplete()
        {
            // Final snap to zero, keeping all eight active.
            SetBoardPosition(true);
            BoardButtonHide(false);
        }

        /// <summary>
        /// 設定大盤是否隱藏
        /// </summary>
        /// <param name="_is_hide"></param>
        private void BoardButtonHide(bool _is_hide)
        {
            // All eight are activated when _is_hide is false and deactivated when it is true.
            mMoveTfBgH.gameObject.SetActive(!_is_hide);
            mMoveTfBgV.gameObject.SetActive(!_is_hide);
            mMoveTfBtnBetH.gameObject.SetActive(!_is_hide);
            mMoveTfBtnTextH.gameObject.SetActive(!_is_hide);
            mMoveTfBtnBetV.gameObject.SetActive(!_is_hide);
            mMoveTfBtnTextV.gameObject.SetActive(!_is_hide);
            mMoveTfBtnChip.gameObject.SetActive(!_is_hide);
            mMoveTfBtnChipText.gameObject.SetActive(!_is_hide);
        }

        /// <summary>
        /// 按鈕大盤上升或下降
        /// </summary>
        private Tweener TWeenBoardButtonPosition(RectTransform _tf, Vector2 _to)
        {
            // t is declared before it is assigned so the completion lambda can remove this exact
            // tween; that lambda runs only after the tween finishes, by which point t is set. The
            // move is in local space over UIGame7Config.TweenTime without snapping.
            Tweener t = null;
            t = _tf.DOLocalMove(_to, Obsato.UIGame7Config.TweenTime, false).OnComplete(delegate ()
            {
                BtnTweenerLst.Remove(t);
            });
            BtnTweenerLst.Add(t);
            return t;
        }


        private void KillAllBtnTween()
        {
            // Kill with its default argument does not run OnComplete, so killed tweens never
            // remove themselves, which is why the list is cleared here. Board completions such as
            // OnBoardHideComplete are skipped as well.
            for (int i = 0; i < BtnTweenerLst.Count; i++)
            {
                BtnTweenerLst[i].Kill();
            }
            BtnTweenerLst.Clear();
        }
        #endregion

        #region Tween
        /// <summary>
        /// 籌碼按鈕上下移動
        /// </summary>
        private Tweener TWeenBetButton(GameObject _target, float _y)
        {
            Tweener t = null;
            // Same self-removing pattern as TWeenBoardButtonPosition; the completion then sets the
            // Y exactly, keeping X and setting Z to 0.
            t = _target.transform.DOLocalMoveY(_y, BetJumpTime, false).OnComplete(delegate ()
            {
                _target.transform.localPosition = new Vector3(_target.transform.localPosition.x, _y);
                BtnTweenerLst.Remove(t);
            });
            // Chip tweens share BtnTweenerLst with board tweens, so HideButtonLayer,
            // ShowButtonLayer and Init stop them too.
            BtnTweenerLst.Add(t);
            return t;
        }
        #endregion

        #region ClickEvent

        private void OnClickStats()
        {
            // Each click handler forwards to the root singleton first and then plays the click
            // sound.
            UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.History, true);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        private void OnClickRule()
        {
            UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.Rule, true);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));

        }
        private void OnClickPayment()
        {
            UIGame12Root.GetInstance().ShowOrHideWindow(NnWindowType.Payment, true);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }

        //視窗按鈕切換
        internal void ChangeButtonBgByWindowType(NnWindowType _type)
        {
            // In horizontal mode a Rule request changes no sprite, so the previous highlight stays
            // as it was.
            if (UIGame12Root.GetInstance().GetScreenMode() == enPositionType.HorizontalScreen && _type == NnWindowType.Rule)
            {
                return;
            }
            Sprite onClick = mOnClickSprite;
            Sprite noClick = mNoClickSprite;
            // Vertical mode switches to the V sprite pair.
            if (UIGame12Root.GetInstance().GetScreenMode() == enPositionType.VerticalScreen)
            {
                onClick = m_OnClickSpriteV;
                noClick = m_NoClickSpriteV;
            }

            // All three are reset first, so at most one ends up highlighted; a type other than
            // History, Rule or Payment leaves none highlighted.
            m_HistoryButton.GetComponent<Image>().sprite = noClick;
            m_PaymentButton.GetComponent<Image>().sprite = noClick;
            m_RuleButton.GetComponent<Image>().sprite = noClick;

            switch (_type)
            {
                case NnWindowType.History:
                    m_HistoryButton.GetComponent<Image>().sprite = onClick;
                    break;
                case NnWindowType.Rule:
                    m_RuleButton.GetComponent<Image>().sprite = onClick;
                    break;
                case NnWindowType.Payment:
                    m_PaymentButton.GetComponent<Image>().sprite = onClick;
                    break;
            }
        }

        private void OnSlotOK()
        {
            UIGame12Root.GetInstance().ConfirmAction();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        private void OnSlotClear()
        {
            UIGame12Root.GetInstance().ClearAction();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        private void OnClickUndo()
        {
            UIGame12Root.GetInstance().UndoAction();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        private void OnClick2x()
        {
            UIGame12Root.GetInstance().Double();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        private void OnSameClick()
        {
            UIGame12Root.GetInstance().BetAgain();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        private void OnClickExitBtn()
        {
            UIGame12Root.GetInstance().OnExitClick();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetOGLOKSFX(SFXOGLOK.OGLOK_CLICK));
        }
        /// <summary>
        /// 改變是否能Same
        /// </summary>
        /// <param name="_enable"></param>
        private void ChangeSameButtonEnable(bool _enable)
        {
            // Both Same buttons toggle together; the second child of each label's parent is shown
            // while they are disabled and hidden while they are enabled.
            mSameButtonH.enabled = _enable;
            mSameButtonV.enabled = _enable;
            Color sameColor = _enable ? Color.white : m_GrayButtonColor;
            mSameButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(!_enable);
            mSameButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(!_enable);
        }

        /// <summary>
        /// 開獎 & 清除按鈕文字顏色變更
        /// </summary>
        /// <param name="_is_set"></param>
        private void UpdateButtonTextColor(bool _is_set)
        {
            Color textColor = _is_set ? m_GrayButtonColor : new Color(1f, 1f, 1f, 1f);
            // true, used when the action buttons are disabled, shows the second child under each
            // of the eight action labels' parents; false hides it. GetChild(1) requires each of
            // those parents to have at least two children.
            mUndoButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mUndoButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mClearButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mClearButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mBet2xButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mBet2xButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mConfirmButtonTextH.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
            mConfirmButtonTextV.transform.parent.GetChild(1).gameObject.SetActive(_is_set);
        }
        #endregion
    }
}
