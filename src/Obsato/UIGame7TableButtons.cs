/*
 * Drives a roulette-style table's betting control bar: a row of chip-value buttons where the
 * selected chip sits raised, the undo/clear/repeat/double/confirm buttons in two layouts (H and
 * V), four data tabs and a leave button. MyStart wires every click listener and the custom-amount
 * input page once. Init then applies a chip list and the table's minimum blind. The
 * Set*BetButtonShow methods switch which action buttons are usable per betting phase. ShowButtons
 * and HideButtons slide the panels in and out with DOTween. All chip and panel tweens are tracked
 * in one shared list, so StopTween can kill any that are still running before a new animation
 * starts.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Obsato
{
    public class UIGame7TableButtons : MonoBehaviour
    {
        /// <summary>
        /// Default chip values, replaced by Init when it gets a non-null array. Init labels buttons
        /// only from entries before the last, and the -1 in the last slot lines up with the
        /// custom-amount button.
        /// </summary>
        private long[] OneChips = new long[] { 1000, 5000, 10000, 50000, 100000, 500000, -1 };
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
        private Button mHistoryButton;
        [SerializeField]
        private Button mStatisticButton;
        [SerializeField]
        private Button mPayoutButton;
        [SerializeField]
        private Button mLimitButton;
        [SerializeField]
        private Button mLeaveButton;
        [SerializeField]
        private UIGame7TableInputChips mInputChips;
        [SerializeField]
        private Sprite mOnClickSprite;
        [SerializeField]
        private Sprite mNoClickSprite;
        [SerializeField]
        private RectTransform mMoveTfBgH;
        [SerializeField]
        private RectTransform mMoveTfBgV;
        [SerializeField]
        private RectTransform mMoveTfBtnBetH;
        [SerializeField]
        private RectTransform mMoveTfBtnBetV;
        [SerializeField]
        private RectTransform mMoveTfBtnChip;
        /// <summary>
        /// Local Y that a selected chip button is raised to; unselected buttons sit at Y 0.
        /// </summary>
        private float BetJumpY = 15.0f;
        /// <summary>
        /// Duration of the chip raise/lower tween, in DOTween time units (seconds by default).
        /// </summary>
        private float BetJumpTime = 0.01f;
        /// <summary>
        /// Index of the currently raised chip button, or -1 before any selection;
        /// PreJumpedChipsBtnIndex keeps the one before it so a cancelled custom input can restore
        /// it.
        /// </summary>
        private int CurJumpedChipsBtnIndex = -1;
        private int PreJumpedChipsBtnIndex = -1;
        /// <summary>
        /// Running tweens from LetBetChipMoveY and LetTfMove; each removes itself on completion,
        /// and StopTween kills and clears whatever is left.
        /// </summary>
        private List<Tweener> BtnTweenerLst = new List<Tweener>();
        /// <summary>
        /// Set true by HideButtons and false by ShowButtons.
        /// </summary>
        private bool IsHideButton = false;

        // ChipButtonOnClick
        private void OnBetChipsButtonClick(bool p_isClick, Button ClickButton, long chipsCount, int _index)
        {
            // p_isClick true is a real user click and animates the change; false comes from Init
            // and snaps positions at once.
            if (p_isClick)
            {
                // A click on the already raised chip changes nothing and plays no sound, because
                // it returns before the sound call. The custom-amount button reopens its input
                // page so a new value can be typed.
                if (CurJumpedChipsBtnIndex == _index)
                {
                    if (_index == mBetChipsButtonsK.Length - 1)
                    {
                        //最後一個換碼按鈕要開啟InputText
                        mInputChips.OpenPage();
                        mInputChips.gameObject.SetActive(true);
                    }
                    return;
                }
                // Raises the new chip before the old one is lowered. The selected index only moves
                // once the lowering tween completes, so until then CurJumpedChipsBtnIndex still
                // names the old button.
                LetBetChipMoveY(ClickButton, BetJumpY);

                if (CurJumpedChipsBtnIndex != -1)
                    LetBetChipMoveY(mBetChipsButtonsK[CurJumpedChipsBtnIndex], 0).OnComplete(() =>
                    {
                        // When the previously raised button was the custom-amount one, its label
                        // goes back to "?" as it is left, so the entered value no longer shows.
                        if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length-1)
                        {
                            mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = "?";
                        }
                        UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);
                        PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                        CurJumpedChipsBtnIndex = _index;
                    });
                else
                {
                    PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                    CurJumpedChipsBtnIndex = _index;
                }

                // 最後一個換碼按鈕要開啟InputText
                if (_index == mBetChipsButtonsK.Length - 1)
                {
                    mInputChips.OpenPage();
                    mInputChips.gameObject.SetActive(true);
                }
                else if (_index < OneChips.Length)
                {
                    UIGame7Root.Instance.SetOneChips(OneChips[_index]);
                }
            }
            else
            {
                if (CurJumpedChipsBtnIndex == _index)
                    return;

                // Clamps -1, the state right after Init resets it, to 0, so the reset line below
                // always has a valid button to lower.
                CurJumpedChipsBtnIndex = Mathf.Clamp(CurJumpedChipsBtnIndex, 0, mBetChipsButtonsK.Length - 1);
                mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition = new Vector3(mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponent<RectTransform>().localPosition.x, 0);

                ClickButton.GetComponent<RectTransform>().localPosition = new Vector3(ClickButton.GetComponent<RectTransform>().localPosition.x, BetJumpY);

                PreJumpedChipsBtnIndex = CurJumpedChipsBtnIndex;
                CurJumpedChipsBtnIndex = _index;


                // The custom-amount button sets no chip value here; its value comes later through
                // InputChipsCount.
                if (_index != mBetChipsButtonsK.Length - 1)
                {
                    UIGame7Root.Instance.SetOneChips(OneChips[_index]);
                }
            }

            // Reached by both branches, so the selection Init makes also plays the chip sound.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CHIPS));
        }
        private void OnDestroy()
        {
            // Listeners are removed while the button references are still set; the nulling below
            // must come after this call.
            RemoveClickListener();

            mBetChipsButtonsK = null;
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
            mHistoryButton = null;
            mStatisticButton = null;
            mPayoutButton = null;
            mLimitButton = null;
            mInputChips = null;
            mOnClickSprite = null;
            mNoClickSprite = null;
            mMoveTfBgH = null;
            mMoveTfBgV = null;
            mMoveTfBtnBetH = null;
            mMoveTfBtnBetV = null;
            mMoveTfBtnChip = null;
            BtnTweenerLst = null;
        }

        /// <summary>
        /// Handlers added by method name are removed one by one. The rest were added as lambdas or
        /// shared handlers and are cleared with RemoveAllListeners, which drops every listener
        /// added from script to that button's onClick.
        /// </summary>
        private void RemoveClickListener()
        {
            mHistoryButton.onClick.RemoveListener(HanldeHistoryButtonClick);
            mStatisticButton.onClick.RemoveListener(HandleStatisticButtonClick);
            mPayoutButton.onClick.RemoveListener(HandlePayoutButtonClick);
            mLimitButton.onClick.RemoveListener(HandleLimitButtonClick);

            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                mBetChipsButtonsK[i].onClick.RemoveAllListeners();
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
        }


        /// <summary>
        /// Each action handler below forwards the click to UIGame7Root.Instance and then plays the
        /// roulette click sound. The history and statistic tabs send the same key strings that
        /// ShowDataClickImg later matches to highlight a tab.
        /// </summary>
        private void HanldleSameButtonClick()
        {
            UIGame7Root.Instance.SendSameBet();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HanldeHistoryButtonClick()
        {
            UIGame7Root.Instance.SendDataRequest("历史", true);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandleStatisticButtonClick()
        {
            UIGame7Root.Instance.SendDataRequest("统计", true);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandlePayoutButtonClick()
        {
            UIGame7Root.Instance.HandlePayoutClick();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandleLimitButtonClick()
        {
            UIGame7Root.Instance.HandleLimitClick();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandleClearButtonClick()
        {
            UIGame7Root.Instance.SendClearBet();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void Handle2XButtonClick()
        {
            UIGame7Root.Instance.Send2XBet();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandleUndoButtonClick()
        {
            UIGame7Root.Instance.SendUndoBet();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandleConfirmButtonClick()
        {
            UIGame7Root.Instance.SendConfirmBet();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }

        private void HandleLeaveButtonClick()
        {
            UIGame7Root.Instance.SendLeaveRequest();
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));
        }
        // Use this for initialization
        public void MyStart()
        {
            mInputChips.Init();
            mInputChips.onInputOk = InputChipsCount;
            mInputChips.onInputClose = InputChipsClose;
            mInputChips.gameObject.SetActive(false);
            AddClickListener();
        }

        public void Init(long[] _OneChips)
        {
            if (_OneChips != null)
            {
                // A null argument keeps the previous chip list, so Init can be called again only
                // to re-apply the minimum blind.
                OneChips = _OneChips;
            }
            // Kills chip tweens still in flight; killed DOTween tweens do not run OnComplete, so
            // the index update a pending lower would have made is dropped and the index is reset
            // here instead.
            StopTween();
            CurJumpedChipsBtnIndex = -1;

            for (int i = 1; i < mBetChipsButtonsK.Length; i++)
            {
                mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition = new Vector3(mBetChipsButtonsK[i].GetComponent<RectTransform>().localPosition.x, 0);
            }

            mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = "?";
            UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);


            SetButtonShowWithoutSameButton(false);
            SetSameGameButtonShow(false);

            // Counts chips below CurMinBlindForChips, which are greyed out and disabled. The count
            // is then used as the index of the first usable chip, which holds only while OneChips
            // is ascending. With the defaults and a minimum of 5000, the 1000 chip is disabled,
            // the count is 1, and the 5000 button is selected.
            int NotEnoughBlindCount = 0;
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                // Buttons from index OneChips.Length - 1 onward fall to the else branch and become
                // "?" buttons. With the seven default entries, buttons 0 to 5 get values and
                // button 6 is the custom-amount button.
                if (i < OneChips.Length - 1)
                {
                    //set text
                    if (OneChips[i] >= 1000)
                    {
                        // Values of 1000 and up go through UIGame7Config.GetKg for a shortened
                        // label; smaller values are shown as plain digits.
                        mBetChipsButtonsK[i].GetComponentInChildren<Text>().text = UIGame7Config.GetKg(OneChips[i]);
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = Color.white;
                        mBetChipsButtonsK[i].enabled = true;
                        UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[i].GetComponentInChildren<Text>(), 18);
                    }
                    else
                    {
                        mBetChipsButtonsK[i].GetComponentInChildren<Text>().text = OneChips[i] + "";
                        UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[i].GetComponentInChildren<Text>(), 18);
                    }
                    //set enable
                    if (OneChips[i] < UIGame7Root.Instance.CurMinBlindForChips)
                    {
                        mBetChipsButtonsK[i].GetComponentInChildren<Image>().color = new Color(0.45490196f, 0.45490196f, 0.45490196f);
                        mBetChipsButtonsK[i].enabled = false;
                        NotEnoughBlindCount++;
                    }

                }
                else
                {
                    mBetChipsButtonsK[i].GetComponentInChildren<Text>().text = "?";
                    mBetChipsButtonsK[i].enabled = true;
                    UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[i].GetComponentInChildren<Text>(), 18);
                }
            }
            // Selects the first enabled chip through the non-animated branch, which also sends its
            // value to UIGame7Root.
            OnBetChipsButtonClick(false, mBetChipsButtonsK[NotEnoughBlindCount], OneChips[NotEnoughBlindCount], NotEnoughBlindCount);

        }

        /// <summary>
        /// Start of betting: only the same-bet (repeat) buttons are usable. SetMidBetButtonShow is
        /// the reverse, and SetEndBetButtonShow disables all of them, matching the state Init
        /// leaves.
        /// </summary>
        public void SetStartBetButtonShow()
        {
            SetButtonShowWithoutSameButton(false);
            SetSameGameButtonShow(true);
        }

        public void SetMidBetButtonShow()
        {
            SetButtonShowWithoutSameButton(true);
            SetSameGameButtonShow(false);
        }

        public void SetEndBetButtonShow()
        {
            SetButtonShowWithoutSameButton(false);
            SetSameGameButtonShow(false);
        }

        /// <summary>
        /// Tweens the button's local Y and snaps to the exact target on completion. The tween is
        /// registered in BtnTweenerLst so StopTween can cancel it; the closure reads tr, which is
        /// assigned before the tween can complete.
        /// </summary>
        private Tweener LetBetChipMoveY(Button target, float moveY)
        {
            Tweener tr = null;
            tr = target.transform.DOLocalMoveY(moveY, BetJumpTime).OnComplete(() =>
            {
                target.transform.localPosition = new Vector3(target.transform.localPosition.x, moveY);
                BtnTweenerLst.Remove(tr);
            });
            BtnTweenerLst.Add(tr);
            return tr;
        }

        private void AddClickListener()
        {
            mHistoryButton.onClick.AddListener(HanldeHistoryButtonClick);
            mStatisticButton.onClick.AddListener(HandleStatisticButtonClick);
            mPayoutButton.onClick.AddListener(HandlePayoutButtonClick);
            mLimitButton.onClick.AddListener(HandleLimitButtonClick);

            // Copies the loop variable so each lambda keeps its own index. OneChips is read at
            // click time, so a list replaced by Init is seen, and buttons past the array get -1 as
            // their chip count.
            for (int i = 0; i < mBetChipsButtonsK.Length; i++)
            {
                int index = i;
                mBetChipsButtonsK[index].onClick.AddListener(() =>
                {
                    OnBetChipsButtonClick(true, mBetChipsButtonsK[index], index < OneChips.Length ? OneChips[index] : -1, index);
                });
            }

            mConfirmButtonH.onClick.AddListener(HandleConfirmButtonClick);
            mConfirmButtonV.onClick.AddListener(HandleConfirmButtonClick);

            mClearButtonH.onClick.AddListener(HandleClearButtonClick);
            mClearButtonV.onClick.AddListener(HandleClearButtonClick);

            mSameButtonH.onClick.AddListener(HanldleSameButtonClick);
            mSameButtonV.onClick.AddListener(HanldleSameButtonClick);

            mUndoButtonH.onClick.AddListener(HandleUndoButtonClick);
            mUndoButtonV.onClick.AddListener(HandleUndoButtonClick);

            mBet2xButtonH.onClick.AddListener(Handle2XButtonClick);
            mBet2xButtonV.onClick.AddListener(Handle2XButtonClick);

            mLeaveButton.onClick.AddListener(HandleLeaveButtonClick);
        }

        /// <summary>
        /// _close true activates the second child of each undo, clear, double and confirm button,
        /// false deactivates it; the same-bet buttons are handled separately in
        /// SetSameGameButtonShow.
        /// </summary>
        private void SetAllButtonsAlpha(bool _close)
        {
            mUndoButtonH.transform.GetChild(1).gameObject.SetActive(_close);
            mUndoButtonV.transform.GetChild(1).gameObject.SetActive(_close);

            mClearButtonH.transform.GetChild(1).gameObject.SetActive(_close);
            mClearButtonV.transform.GetChild(1).gameObject.SetActive(_close);

            mBet2xButtonH.transform.GetChild(1).gameObject.SetActive(_close);
            mBet2xButtonV.transform.GetChild(1).gameObject.SetActive(_close);

            mConfirmButtonH.transform.GetChild(1).gameObject.SetActive(_close);
            mConfirmButtonV.transform.GetChild(1).gameObject.SetActive(_close);
        }


        private void StopTween()
        {
            for (int i = 0; i < BtnTweenerLst.Count; i++)
            {
                BtnTweenerLst[i].Kill();
            }
            BtnTweenerLst.Clear();
        }


        /// <summary>
        /// 如果不出sameButton 就讓其他上面的Button變灰
        /// </summary>
        /// <param name="_Close"></param>
        private void SetButtonShowWithoutSameButton(bool _Close)
        {
            if (_Close)
            {
                mConfirmButtonH.enabled = true;
                mConfirmButtonV.enabled = true;
                mClearButtonH.enabled = true;
                mClearButtonV.enabled = true;
                mUndoButtonH.enabled = true;
                mUndoButtonV.enabled = true;
                mBet2xButtonH.enabled = true;
                mBet2xButtonV.enabled = true;
                SetAllButtonsAlpha(false);
            }
            else
            {
                mConfirmButtonH.enabled = false;
                mConfirmButtonV.enabled = false;
                mClearButtonH.enabled = false;
                mClearButtonV.enabled = false;
                mUndoButtonH.enabled = false;
                mUndoButtonV.enabled = false;
                mBet2xButtonH.enabled = false;
                mBet2xButtonV.enabled = false;
                SetAllButtonsAlpha(true);
            }
        }
        /// <summary>
        /// Same pattern for the two same-bet buttons: enabled ones have their second child hidden,
        /// disabled ones have it shown.
        /// </summary>
        private void SetSameGameButtonShow(bool _Close)
        {
            mSameButtonH.enabled = _Close;
            mSameButtonV.enabled = _Close;
            mSameButtonH.transform.GetChild(1).gameObject.SetActive(!_Close);
            mSameButtonV.transform.GetChild(1).gameObject.SetActive(!_Close);
        }

        /// <summary>
        /// Callback from the input page's OK: sends the typed amount as the current chip value and
        /// labels the custom-amount button with it, using the same 1000 threshold as Init.
        /// </summary>
        private void InputChipsCount(long chipCount)
        {
            UIGame7Root.Instance.SetOneChips(chipCount);

            if (chipCount >= 1000)
            {
                mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = UIGame7Config.GetKg(chipCount);
                UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);
            }
            else
            {
                mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>().text = chipCount + "";
                UIGame7Config.AutoFixTextSize(mBetChipsButtonsK[mBetChipsButtonsK.Length - 1].GetComponentInChildren<Text>(), 18);
            }
        }


        /// <summary>
        /// Callback from closing the input page. If the custom button is still raised and its label
        /// is still "?", no amount was accepted, so it is lowered and the previously raised chip is
        /// raised again and becomes current.
        /// </summary>
        private void InputChipsClose(long chipCount)
        {
            if (CurJumpedChipsBtnIndex == mBetChipsButtonsK.Length - 1)
            {
                Text txt = mBetChipsButtonsK[CurJumpedChipsBtnIndex].GetComponentInChildren<Text>();

                if (txt.text.CompareTo("?") == 0)
                {
                    LetBetChipMoveY(mBetChipsButtonsK[CurJumpedChipsBtnIndex], 0);
                    LetBetChipMoveY(mBetChipsButtonsK[PreJumpedChipsBtnIndex], BetJumpY);
                    CurJumpedChipsBtnIndex = PreJumpedChipsBtnIndex;
                }
            }
        }

        /// <summary>
        /// Sets the second Image under each of the four tab buttons to the unselected sprite, then
        /// marks the one whose key matches. An unknown key leaves all four unselected.
        /// </summary>
        public void ShowDataClickImg(string data)
        {
            //所有按鈕回到未點擊狀態
            mHistoryButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            mPayoutButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            mLimitButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            mStatisticButton.GetComponentsInChildren<Image>()[1].sprite = mNoClickSprite;
            switch (data)
            {
                case "历史":
                    mHistoryButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                case "统计":
                    mStatisticButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                case "赔率":
                    mPayoutButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
                case "限制":
                    mLimitButton.GetComponentsInChildren<Image>()[1].sprite = mOnClickSprite;
                    break;
            }
        }

        #region move sceneButtons


        /// <summary>
        /// open when start bet
        /// </summary>
        public void ShowButtons(bool _ShowButtons = true)
        {
            // StopTween also discards the OnComplete of any hide animation still running, so its
            // final deactivate never lands after this show.
            IsHideButton = false;
            StopTween();
            if (_ShowButtons)
            {
                // Animated show: snap the panels to their hidden offsets and activate them, then
                // tween all five to zero. Only mMoveTfBgH's completion snaps everything to the
                // final state; all five tweens use the same UIGame7Config.TweenTime.
                SetMoveRectransformPst(false);
                SetButtonHide(false);
                LetTfMove(mMoveTfBgH, Vector2.zero).OnComplete(() =>
                {
                    SetMoveRectransformPst(true);
                    SetButtonHide(false);
                });
                LetTfMove(mMoveTfBgV, Vector2.zero);
                LetTfMove(mMoveTfBtnBetH, Vector2.zero);
                LetTfMove(mMoveTfBtnBetV, Vector2.zero);
                LetTfMove(mMoveTfBtnChip, Vector2.zero);
            }
            else
            {
                SetMoveRectransformPst(true);
                SetButtonHide(false); //用SetActive的方式來稍微優化
            }
        }

        /// <summary>
        /// close when start bet
        /// </summary>
        public void HideButtons(bool _HideButtons = true)
        {
            // Closes any open custom-amount input before the bar hides.
            mInputChips.gameObject.SetActive(false);
            IsHideButton = true;
            StopTween();
            if (_HideButtons)
            {
                // Animated hide mirrors ShowButtons: start from zero, tween to the offsets, and on
                // mMoveTfBgH's completion snap to the hidden offsets and deactivate all five
                // panels.
                SetMoveRectransformPst(true);
                SetButtonHide(false);
                LetTfMove(mMoveTfBgH, new Vector2(0, UIGame7Config.MoveBgYH)).OnComplete(() =>
                {
                    SetMoveRectransformPst(false);
                    SetButtonHide(true);
                });
                LetTfMove(mMoveTfBgV, new Vector2(0, UIGame7Config.MoveBGYV));
                LetTfMove(mMoveTfBtnBetV, new Vector2(UIGame7Config.MoveBtnBetXV, 0));
                LetTfMove(mMoveTfBtnBetH, new Vector2(0, UIGame7Config.MoveBgYH));
                LetTfMove(mMoveTfBtnChip, new Vector2(0, UIGame7Config.MoveBtnChips));
            }
            else
            {
                SetMoveRectransformPst(false);
                SetButtonHide(true);

            }
        }

        /// <summary>
        /// _Show true puts all five panels at local zero, the on-screen position; false puts each
        /// at its UIGame7Config offset, the hidden position.
        /// </summary>
        private void SetMoveRectransformPst(bool _Show)
        {
            if (_Show)
            {
                mMoveTfBgH.localPosition = Vector2.zero;
                mMoveTfBgV.localPosition = Vector2.zero;
                mMoveTfBtnBetH.localPosition = Vector2.zero;
                mMoveTfBtnBetV.localPosition = Vector2.zero;
                mMoveTfBtnChip.localPosition = Vector2.zero;
            }
            else
            {
                mMoveTfBgH.localPosition = new Vector2(0, UIGame7Config.MoveBgYH);
                mMoveTfBgV.localPosition = new Vector2(0, UIGame7Config.MoveBGYV);
                mMoveTfBtnBetH.localPosition = new Vector2(0, UIGame7Config.MoveBtnBetYH);
                mMoveTfBtnBetV.localPosition = new Vector2(UIGame7Config.MoveBtnBetXV, 0);
                mMoveTfBtnChip.localPosition = new Vector2(0, UIGame7Config.MoveBtnChips);
            }
        }

        /// <summary>
        /// Activates or deactivates the five moving panels together, so hidden panels are not left
        /// active off-screen.
        /// </summary>
        private void SetButtonHide(bool _HideButtons)
        {
            mMoveTfBgH.gameObject.SetActive(!_HideButtons);
            mMoveTfBgV.gameObject.SetActive(!_HideButtons);
            mMoveTfBtnBetH.gameObject.SetActive(!_HideButtons);
            mMoveTfBtnBetV.gameObject.SetActive(!_HideButtons);
            mMoveTfBtnChip.gameObject.SetActive(!_HideButtons);
        }

        /// <summary>
        /// Tweens a panel's local position over UIGame7Config.TweenTime and registers it in
        /// BtnTweenerLst, the same list the chip tweens use, so one StopTween call cancels both
        /// kinds.
        /// </summary>
        Tweener LetTfMove(RectTransform target, Vector2 moveXY)
        {
            Tweener tn = null;
            tn = target.DOLocalMove(moveXY, UIGame7Config.TweenTime).OnComplete(() =>
            {
                BtnTweenerLst.Remove(tn);
            });
            BtnTweenerLst.Add(tn);
            return tn;
        }
        #endregion

        void Update()
        {

        }
    }
}
