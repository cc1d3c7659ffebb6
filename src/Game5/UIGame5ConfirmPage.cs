/*
 * Drives the bet/raise confirmation panel of a Game5 betting round. Show takes the server's bet
 * notice, works out a floor and a cap for the amount, sets the call/check buttons and the
 * pot-preset buttons, and slides the panel in. The amount then changes through presets, all-in,
 * one-blind steps or pointer drags on a vertical slider. SetValue and OnSlider each keep
 * mConfirmValue, the amount label, the slider's lit segments and the all-in effect in step. Fold,
 * check, call and confirm each send one bet message through LobbyManager and then slide the panel
 * out with Hide.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Game5
{
    /// <summary>
    /// Show must run before any handler, because the handlers read mNoticeBet, the blinds and the
    /// floor and cap it sets.
    /// </summary>
    public class UIGame5ConfirmPage : MonoBehaviour
    {
        [SerializeField]
        private Image mRootImage;

        [SerializeField]
        private GameObject mBarObj;

        [SerializeField]
        private Button mFoldButton;
        [SerializeField]
        private Button mCheckButton;
        [SerializeField]
        private Button mCallButton;
        [SerializeField]
        private Button mConfirmButton;
        [SerializeField]
        private Text mCallText;
        [SerializeField]
        private Text mTotalText;
        [SerializeField]
        private Button mAllInButton;
        [SerializeField]
        private Button mFivePotButton;
        [SerializeField]
        private Button mThreePotButton;
        [SerializeField]
        private Button mOnePotButton;

        // 滑动条末端文字
        [SerializeField]
        private UGUIGame5LocText mSliderTitle;
        // 滑动条显示图片
        [SerializeField]
        private Image[] mSliderShowImage;

        /// <summary>
        /// Enabled by CalTotalText whenever the chosen amount reaches the cap.
        /// </summary>
        [SerializeField]
        private GameObject mAllInEffect;
        /// <summary>
        /// Shown with the effect only when the cap is the player's whole stack.
        /// </summary>
        [SerializeField]
        private GameObject mAllInText;

        // 滑动按钮
        [SerializeField]
        private ButtonPointerDown mSlideButton;

        [SerializeField]
        private Text mNumPercent9;
        [SerializeField]
        private Text mNumPercent7;
        [SerializeField]
        private Text mNumPercent4;

        [SerializeField]
        private Transform mDianDianFather;

        /// <summary>
        /// Amount currently chosen on the slider; HandleConfirm sends it, minus mTurnBet on the
        /// raise path.
        /// </summary>
        private long mConfirmValue;
        /// <summary>
        /// Call amount taken from the notice in Show and sent unchanged by HandleCall.
        /// </summary>
        private long mCallValue;

        private DominoProto.SC_SUBS_NOTICE_BET mNoticeBet = null;

        /// <summary>
        /// Floor of the slider: iRaiseLeast when betting, or the turn's highest stake plus
        /// iRaiseLeast when raising.
        /// </summary>
        private long mLessRaiseValue;

        private int mSmallBlind;
        /// <summary>
        /// Cap of the slider: the player's stack when iAllInMost covers it, otherwise iAllInMost.
        /// </summary>
        private long mMaxRaiseValue;

        private long mMyJetton;
        /// <summary>
        /// Chips this player has already put in this turn, subtracted from a raise before it is
        /// sent.
        /// </summary>
        private long mTurnBet;

        /// <summary>
        /// True unless Show was opened with the "RaiseButton" tag; it decides whether HandleConfirm
        /// subtracts mTurnBet.
        /// </summary>
        private bool mIsBet;

        /// <summary>
        /// Text and image tints that SetButtonsEnabled applies to the pot preset buttons; the gray
        /// image keeps full color but lowers alpha.
        /// </summary>
        Color mColorTextGray = new Color(160f / 255f, 160f / 255f, 160f / 255f);
        Color mColorTextYellow = new Color(250f / 255f, 195f / 255f, 48f / 255f);
        Color mColorImageGray = new Color(1, 1, 1, 100f / 255f);
        Color mColorImageYellow = new Color(1, 1, 1, 1f);

        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Listeners are added here and removed in OnDisable, so disabling and re-enabling the
        /// panel does not register each handler twice. The slide callbacks are assigned instead of
        /// added, so each assignment replaces the previous delegate.
        /// </summary>
        void OnEnable()
        {
            mFoldButton.onClick.AddListener(HandleFold);
            mCheckButton.onClick.AddListener(HandleCheck);
            mCallButton.onClick.AddListener(HandleCall);
            mConfirmButton.onClick.AddListener(HandleConfirm);
            mAllInButton.onClick.AddListener(HandleAllIn);

            mThreePotButton.onClick.AddListener(HandleThreePot);
            mFivePotButton.onClick.AddListener(HandleFivePot);
            mOnePotButton.onClick.AddListener(HandleOnePot);

            mSlideButton.onPointDown = OnPointDown;

            mSlideButton.onDrag = OnDrag;
        }

        /// <summary>
        /// Dragging and pressing take the same path, so the amount follows the pointer both on the
        /// first touch and while it moves.
        /// </summary>
        public void OnDrag(PointerEventData data)
        {
            CalOnePot(data.position);
        }

        void OnDisable()
        {
            mFoldButton.onClick.RemoveListener(HandleFold);
            mCheckButton.onClick.RemoveListener(HandleCheck);
            mCallButton.onClick.RemoveListener(HandleCall);
            mConfirmButton.onClick.RemoveListener(HandleConfirm);
            mAllInButton.onClick.RemoveListener(HandleAllIn);
            mFivePotButton.onClick.RemoveListener(HandleFivePot);
            mThreePotButton.onClick.RemoveListener(HandleThreePot);
            mOnePotButton.onClick.RemoveListener(HandleOnePot);
        }

        /// <summary>
        /// Fold and check send an amount of 0, because neither puts chips in.
        /// </summary>
        void HandleFold()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            Singleton<LobbyManager>.GetInstance().SendDominoBet((int)enTPBetState.enTPBetState_FOLD, 0);
            Hide();
        }

        void HandleCheck()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            Singleton<LobbyManager>.GetInstance().SendDominoBet((int)enTPBetState.enTPBetState_CHECK, 0);
            Hide();
        }

        /// <summary>
        /// Sends the call amount captured in Show, not anything chosen on the slider.
        /// </summary>
        void HandleCall()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            Singleton<LobbyManager>.GetInstance().SendDominoBet((int)enTPBetState.enTPBetState_CALL, mCallValue);
            Hide();
        }

        /// <summary>
        /// Widens the amount label to its preferred width plus one unit, so a longer grouped number
        /// is not cut off or wrapped.
        /// </summary>
        void UpdateSliderText()
        {
            mTotalText.GetComponent<RectTransform>().sizeDelta = new Vector2(mTotalText.preferredWidth + 1f, this.mTotalText.GetComponent<RectTransform>().sizeDelta.y);
        }

        /// <summary>
        /// Toggles the all-in visuals for a chosen amount. Both are raised to one above the canvas
        /// sorting order so their renderers draw over the panel.
        /// </summary>
        void CalTotalText(long value)
        {
            long maxRaiseValue = mMaxRaiseValue;
            if (maxRaiseValue <= value)
            {
                if (mNoticeBet.iAllInMost >= mNoticeBet.iMyJetton)
                {
                    mAllInText.SetActive(true);
                }
                else
                {
                    mAllInText.SetActive(false);
                }
                mAllInEffect.SetActive(true);
                int sortingOrder = this.gameObject.GetComponent<Canvas>().sortingOrder + 1;
                SetGameObjectSortingOrder(mAllInEffect, sortingOrder);
                SetGameObjectSortingOrder(mAllInText, sortingOrder);
            }
            else
            {
                mAllInEffect.SetActive(false);
                mAllInText.SetActive(false);
            }
        }

        /// <summary>
        /// Rounds an amount down to a whole big blind (twice mSmallBlind) and then clamps it to the
        /// floor and cap. With a small blind of 50, 1234 becomes 1200; with a floor of 1500 it
        /// becomes 1500. An amount at or above the cap is returned as is, so a full drag can reach
        /// an all-in that is not a blind multiple.
        /// </summary>
        long CalMathValue(long value)
        {
            if (value >= mMaxRaiseValue)
            {
                return value;
            }
            long whichBigBlind = value / (mSmallBlind * 2);
            whichBigBlind = whichBigBlind * (mSmallBlind * 2);
            if (whichBigBlind < mLessRaiseValue)
            {
                whichBigBlind = mLessRaiseValue;
            }
            if (whichBigBlind > mMaxRaiseValue)
            {
                whichBigBlind = mMaxRaiseValue;
            }
            return whichBigBlind;
        }

        /// <summary>
        /// Goes through SetValue, so reaching the cap also turns on the all-in effect.
        /// </summary>
        void HandleAllIn()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            SetValue(mMaxRaiseValue);
        }

        /// <summary>
        /// Steps up by one big blind. The chip sound plays only if the amount was still below the
        /// cap, and SetValue clamps the result.
        /// </summary>
        void HandleAddEvent()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            Debug.LogError("HandleAddEvent");
            if (mConfirmValue < mMaxRaiseValue)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue = mConfirmValue + (mSmallBlind * 2);
            SetValue(mConfirmValue);
            Debug.LogError("HandleAddEvent222");
        }

        /// <summary>
        /// Every preset and button path ends here. The value is raised to the floor first, then
        /// clamped to the max, so the max wins if the floor exceeds the max.
        /// </summary>
        void SetValue(long value)
        {
            if (value < mLessRaiseValue)
            {
                value = mLessRaiseValue;
            }
            if (value > mMaxRaiseValue)
            {
                value = mMaxRaiseValue;
            }
            // Fill fraction of the cap; for example 600 of a 1200 cap gives 0.5, which lights 17
            // of the 33 segments.
            float percent = (float)((double)value / (double)mMaxRaiseValue);
            OnSliderNumFall(percent);
            if (mTotalText != null)
            {
                mTotalText.text = CoinFormat.Grouped(value);
            }
            UpdateSliderText();
            mConfirmValue = value;
            CalTotalText(value);
        }

        /// <summary>
        /// Steps down by one big blind. The chip sound plays only while above the floor, and
        /// SetValue raises the result back to the floor.
        /// </summary>
        void HandleSubAdd()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            if (mConfirmValue > mLessRaiseValue)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue = mConfirmValue - (mSmallBlind * 2);
            SetValue(mConfirmValue);
        }

        void HandleConfirm()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            int type = 0;
            // The notice decides whether the message is a bet or a raise, independently of mIsBet.
            if (mNoticeBet.bShowBet)
            {
                type = (int)enTPBetState.enTPBetState_BET;
            }
            else
            {
                type = (int)enTPBetState.enTPBetState_RAISE;
            }
            // On the raise path only the extra chips are sent: raising to 600 after putting in 200
            // this turn sends 400.
            Singleton<LobbyManager>.GetInstance().SendDominoBet(type, mIsBet ? mConfirmValue : mConfirmValue - mTurnBet);
            Hide();
        }

        /// <summary>
        /// Reverses Show: first the bar tween to local Y 208, then the root slides right by its
        /// scaled width plus 33. The PageManager call runs only after both tweens finish. Nothing
        /// happens if mBarObj is null.
        /// </summary>
        public void Hide()
        {
            if (mBarObj != null)
            {
                float num = mRootImage.rectTransform.sizeDelta.x * mRootImage.rectTransform.localScale.x + 33f;
                mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(208f, 0.2f).SetEase(Ease.OutQuad).OnComplete(delegate ()
                {
                    mRootImage.rectTransform.DOAnchorPosX(num, 0.2f).SetEase(Ease.OutQuad).OnComplete(delegate ()
                    {
                        PageManager.bas(PageManager.te);
                    });
                });
            }
        }

        /// <summary>
        /// All three presets are enabled here, and then Show sets each one again from the notice
        /// flags.
        /// </summary>
        void ResetPotButtons()
        {
            mFivePotButton.enabled = true;
            mThreePotButton.enabled = true;
            mOnePotButton.enabled = true;
        }

        /// <summary>
        /// Clears the serialized references so they are not held after destruction.
        /// </summary>
        void OnDestroy()
        {
            mRootImage = null;
            mFoldButton = null;
            mCheckButton = null;
            mCallButton = null;
            mConfirmButton = null;
            mCallText = null;
            mTotalText = null;
            mAllInButton = null;
            mFivePotButton = null;
            mThreePotButton = null;
            mOnePotButton = null;
            mSliderShowImage = null;
        }

        /// <summary>
        /// The order matters. The cap must be known before the floor, the percent labels and
        /// SetValue use it, and SetValue runs before the slide-in so the panel appears already
        /// filled.
        /// </summary>
        public void Show(string buttonTag, DominoProto.SC_SUBS_NOTICE_BET notice_data)
        {
            ResetPotButtons();
            mNoticeBet = notice_data;
            this.mMyJetton = notice_data.iMyJetton;
            this.mTurnBet = notice_data.iTurnJetton;
            mSmallBlind = UIGame5Root.GetInstance().GetSmallBlind();
            // When iAllInMost covers the whole stack, the top of the slider is a true all-in and
            // is labeled that way; otherwise it is labeled as a maximum and capped at iAllInMost.
            if (notice_data.iAllInMost >= notice_data.iMyJetton)
            {
                mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_BTN);
                mSliderTitle.ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_TITLE);
                mMaxRaiseValue = notice_data.iMyJetton;
            }
            else
            {
                mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_MAX_BTN);
                mSliderTitle.ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_MAX);
                mMaxRaiseValue = notice_data.iAllInMost;
            }

            if (buttonTag.Equals("RaiseButton"))
            {
                mIsBet = false;
                mCheckButton.gameObject.SetActive(false);
                mCallButton.gameObject.SetActive(true);
                mCallText.text = CoinFormat.Grouped(notice_data.callValue);
                mCallValue = notice_data.callValue;
                // Raise path floor: for example, a turn high of 200 plus a minimum raise of 200
                // gives 400.
                mLessRaiseValue = notice_data.iCurTurnMaxJetton + notice_data.iRaiseLeast;
                mConfirmValue = notice_data.iCurTurnMaxJetton + notice_data.iRaiseLeast;
            }
            else
            {
                mIsBet = true;
                mCheckButton.gameObject.SetActive(true);
                mCallButton.gameObject.SetActive(false);
                mLessRaiseValue = notice_data.iRaiseLeast;
                mConfirmValue = notice_data.iRaiseLeast;
            }

            // Reference labels at 90, 70 and 40 percent of the cap, shown in short form.
            mNumPercent9.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.9f));
            mNumPercent7.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.7f));
            mNumPercent4.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.4f));

            SetButtonsEnabled(notice_data.bCanPot5, mFivePotButton);
            SetButtonsEnabled(notice_data.bCanPot3, mThreePotButton);
            SetButtonsEnabled(notice_data.bCanPot1, mOnePotButton);

            // if confirm value > max value, right
            long maxRaiseValue = mMaxRaiseValue;
            // Caps the starting amount; SetValue then raises it to the floor if needed.
            if (mConfirmValue > maxRaiseValue)
            {
                mConfirmValue = maxRaiseValue;
            }
            SetValue(mConfirmValue);
            // Slides the root to anchor X 0 first, then moves the bar up to local Y 318, the
            // opposite of Hide.
            mRootImage.rectTransform.DOAnchorPosX(0f, 0.2f).SetEase(Ease.OutQuad).OnComplete(delegate ()
            {
                if (this.mBarObj != null)
                {
                    this.mBarObj.GetComponent<Image>().rectTransform.DOLocalMoveY(318f, 0.2f).SetEase(Ease.OutQuad).OnComplete(delegate ()
                    {
                    });
                }
            });
        }

        public void OnPointDown(PointerEventData data)
        {
            CalOnePot(data.position);
        }

        /// <summary>
        /// Turns a screen point into a slider fraction. The point is converted into the local space
        /// of mDianDianFather using the canvas camera. Local Y of -125 maps to 0 and 204 maps to 1,
        /// and values outside that range are clamped. If the conversion fails, the press is
        /// ignored.
        /// </summary>
        void CalOnePot(Vector3 position)
        {
            //将屏幕坐标系转换为UGUI坐标系
            Vector2 v2;
            bool worldvec = RectTransformUtility.ScreenPointToLocalPointInRectangle(mDianDianFather.GetComponent<RectTransform>(), new Vector2(position.x, position.y), gameObject.GetComponent<Canvas>().worldCamera, out v2);
            if (!worldvec)
            {
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + v2);
                return;
            }

            float num = (v2.y - -125f) / 329f;
            if (num < 0f)
            {
                num = 0;
            }
            if (num > 1f)
            {
                num = 1f;
            }
            OnSlider(num);
        }

        /// <summary>
        /// Turns a fraction into an amount on a 33-step slider. The amount is value times the cap,
        /// snapped by CalMathValue. If snapping changed it, the fraction is recomputed from the
        /// snapped amount so the lit segments match. For example, 0.51 of a 1000 cap gives 510,
        /// which snaps to 500, and the level becomes ceil(16.5), or 17.
        /// </summary>
        void OnSlider(float value)
        {
            int raiselevel = (int)(value * 33f);
            long maxRaiseValue = mMaxRaiseValue;
            long thisValue = (long)((double)value * (double)maxRaiseValue);
            long preValue = thisValue;
            thisValue = CalMathValue(thisValue);
            if (preValue != thisValue)
            {
                raiselevel = (int)Mathf.Ceil((float)thisValue / (float)maxRaiseValue * 33f);
                value = raiselevel / 33f;
            }
            // Below the top step, an amount under the floor is lifted to the floor, and the level
            // is recomputed from it.
            if (thisValue < mLessRaiseValue && raiselevel < 33)
            {
                thisValue = mLessRaiseValue;
                raiselevel = (int)Mathf.Ceil((float)thisValue / (float)maxRaiseValue * 33f);
                value = raiselevel / 33f;
            }

            OnSliderNumFall(value);

            if (thisValue > maxRaiseValue)
            {
                thisValue = maxRaiseValue;    
            }
            if (mTotalText != null)
            {
                mTotalText.text = CoinFormat.Grouped(thisValue);
            }
            UpdateSliderText();
            // The chip sound plays only when the amount actually changes, so a drag that stays in
            // one blind step is silent.
            if (mConfirmValue != thisValue)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue = thisValue;
            CalTotalText(thisValue);
        }

        /// <summary>
        /// Pot presets go through SetValue, so a multiple beyond the cap is clamped. With a pot of
        /// 400 and a cap of 1500, the five-pot preset gives 1500 and shows the all-in effect.
        /// </summary>
        void HandleOnePot()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            if (mConfirmValue != mNoticeBet.iPot)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            SetValue(mNoticeBet.iPot);
        }

        void HandleThreePot()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            if (mConfirmValue != (mNoticeBet.iPot * 3))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            SetValue(mNoticeBet.iPot * 3);
        }

        void HandleFivePot()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            if (mConfirmValue != (mNoticeBet.iPot * 5))
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            SetValue(mNoticeBet.iPot * 5);
        }

        //设置滑动条
        void OnSliderNumFall(float value)
        {
            int num = (int)Mathf.Ceil((float)value * 33f);
            if (num < 1)
            {
                num = 1;
            }
            for (int i = 0; i < mSliderShowImage.Length; i++)
            {
                if (i < num)
                {
                    mSliderShowImage[i].gameObject.SetActive(true);
                }
                else
                {
                    mSliderShowImage[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// GetComponentsInChildren also returns the object's own renderer, so every renderer under
        /// obj, the root included, gets the new order.
        /// </summary>
        void SetGameObjectSortingOrder(GameObject obj, int value)
        {
            Renderer render = obj.GetComponent<Renderer>();
            if (render != null)
            {
                render.sortingOrder = value;
            }
            Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
            if (renderers != null)
            {
                for (int i = 0; i < renderers.Length; ++i)
                {
                    render = renderers[i];
                    render.sortingOrder = value;
                }
            }
        }

        //设置按钮是否可用
        void SetButtonsEnabled(bool a, Button button)
        {
            button.enabled = a;
            Transform obj = button.transform.GetChild(0);
            if (a)
            {
                button.GetComponent<Image>().color = mColorImageYellow;
                if (obj != null)
                {
                    if (obj.GetComponent<Text>() != null)
                    {
                        obj.GetComponent<Text>().color = mColorTextYellow;
                    }
                    if (obj.GetComponent<Image>() != null)
                    {
                        obj.GetComponent<Image>().color = mColorImageYellow;
                    }
                }
            }
            else
            {
                button.GetComponent<Image>().color = mColorImageGray;
                if (obj != null)
                {
                    if (obj.GetComponent<Text>() != null)
                    {
                        obj.GetComponent<Text>().color = mColorTextGray;
                    }
                    if (obj.GetComponent<Image>() != null)
                    {
                        obj.GetComponent<Image>().color = mColorImageGray;
                    }
                }
            }
        }
    }
}
