/*
 * Drives a betting panel that slides in when this player must act. HandleBetEvent or
 * OnBetChangeAck copy the server notice into fields, pick a cap (mMaxRaiseValue) and a floor
 * (mLessRaiseValue) for the raise, choose which buttons show, then tween the panel in. The drag
 * handle, the pot-multiple buttons and the all-in button each feed a candidate amount into
 * mConfirmValue, through ShowSlidbarValue or, for dragging, ShowPercentModule. Both clamp the
 * amount and redraw the segmented bar, the total text and the all-in effect. Fold, check, call and
 * confirm send a code and amount through LobbyManager.SendBet, then HidePointPage tweens the panel
 * out and returns it to a pool.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DominoProto;

namespace PointGame
{
    /// <summary>
    /// Holds the serialized UI parts plus the raise state shared by every handler. The notice
    /// handlers write the fields below, and the button and slider handlers read them.
    /// </summary>
    public class UIPointConfirmPage : MonoBehaviour
    {
        /// <summary>
        /// Each drag event from the slide handle maps the pointer position to a bet amount, the
        /// same way a press does in OnSlidbarStart.
        /// </summary>
        public void OnDrag(PointerEventData data) { CalPosFromTochPos(data.position); }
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
        [SerializeField]
        private UGUIGame5LocText mSliderTitle;
        [SerializeField]
        private UnityEngine.UI.Image[] mSliderShowImage;
        [SerializeField]
        private GameObject mAllInEffect;
        [SerializeField]
        private GameObject mAllInText;
        [SerializeField]
        private ButtonPointerDown mSlideButton;
        [SerializeField]
        private Text mNumPercent9;
        [SerializeField]
        private Text mNumPercent7;
        [SerializeField]
        private Text mNumPercent4;
        /// <summary>
        /// The pointer position is converted into this rect's local space, and its local y sets the
        /// slider ratio.
        /// </summary>
        [SerializeField]
        private Transform mDianDianFather;
            
        //以下部分是逻辑功能
        private long mConfirmValue = 0;
        /// <summary>
        /// Amount sent with the call action. It is set only on the RaiseButton path, so on other
        /// notices it keeps its earlier value.
        /// </summary>
        private long mCallValue = 0;
        /// <summary>
        /// Last notice received. The confirm, pot and all-in-effect code read it, so it is null
        /// until the first notice arrives.
        /// </summary>
        private SC_SUBS_NOTICE_BET mNoticeBet = null;
        /// <summary>
        /// Floor for the chosen amount. ShowSlidbarValue, ShowPercentModule and
        /// CalcBetValueFromSlider raise lower values to it.
        /// </summary>
        private long mLessRaiseValue;
        /// <summary>
        /// Read from RootForPointGame on each notice. Twice this value is the step for the slider
        /// snap and for the add and subtract handlers.
        /// </summary>
        private int mSmallBlind;
        /// <summary>
        /// Cap for the chosen amount: the player's chips when iAllInMost reaches them, otherwise
        /// iAllInMost.
        /// </summary>
        private long mMaxRaiseValue = 0;
        private long mMyJetton = 0;
        /// <summary>
        /// Chips this player already put in this turn. Confirm subtracts this from mConfirmValue
        /// when mIsBet is false.
        /// </summary>
        private long mTurnBet = 0;
        /// <summary>
        /// True on the non-RaiseButton path. It decides whether confirm sends mConfirmValue as is
        /// or minus mTurnBet.
        /// </summary>
        private bool mIsBet = false;

        /// <summary>
        /// Tints for enabled and disabled pot buttons, used by SetPotButtonState. The two image
        /// tints stay white and differ only in alpha.
        /// </summary>
        private Color mColorTextGray = new Color(0.627451f, 0.627451f, 0.627451f, 1f);
        private Color mColorTextYellow = new Color(0.98039216f, 0.7647059f, 0.1882353f, 1f);
        private Color mColorImageGray = new Color(1, 1, 1, 0.3921569f);
        private Color mColorImageYellow = new Color(1, 1, 1, 1);
        /// <summary>
        /// Hooks the buttons each time the page is enabled, and OnDisable removes the same click
        /// listeners, so a re-enabled pooled page does not add them twice. The slide handle
        /// callbacks are plain assignments, so setting them again replaces them instead of stacking
        /// them.
        /// </summary>
        private void OnEnable()
        {
            this.mFoldButton.onClick.AddListener(this.OnFoldButton);
            this.mCheckButton.onClick.AddListener(this.OnCheckButton);
            this.mCallButton.onClick.AddListener(this.OnCallButton);
            this.mConfirmButton.onClick.AddListener(this.OnConfirmButton);
            this.mAllInButton.onClick.AddListener(this.OnAllInButton);
            this.mThreePotButton.onClick.AddListener(this.OnThreePotButton);
            this.mFivePotButton.onClick.AddListener(this.OnFivePotButton);
            this.mOnePotButton.onClick.AddListener(this.OnOnePotButton);

            mSlideButton.onPointDown = OnSlidbarStart;
            mSlideButton.onDrag = OnDrag;
        }
        private void OnDisable()
        {
            this.mFoldButton.onClick.RemoveListener(this.OnFoldButton);
            this.mCheckButton.onClick.RemoveListener(this.OnCheckButton);
            this.mCallButton.onClick.RemoveListener(this.OnCallButton);
            this.mConfirmButton.onClick.RemoveListener(this.OnConfirmButton);
            this.mAllInButton.onClick.RemoveListener(this.OnAllInButton);
            this.mFivePotButton.onClick.RemoveListener(this.OnFivePotButton);
            this.mThreePotButton.onClick.RemoveListener(this.OnThreePotButton);
            this.mOnePotButton.onClick.RemoveListener(this.OnOnePotButton);
        }
        void OnDestroy()
        {
            this.mRootImage = null;
            this.mFoldButton = null;
            this.mCheckButton = null;
            this.mCallButton = null;
            this.mConfirmButton = null;
            this.mCallText = null;
            this.mTotalText = null;
            this.mAllInButton = null;
            this.mFivePotButton = null;
            this.mThreePotButton = null;
            this.mOnePotButton = null;
            this.mSliderShowImage = null;
        }
        void Start()
        {
        }
        /// <summary>
        /// A press on the handle moves the amount straight to the pressed point, before any drag.
        /// </summary>
        public void OnSlidbarStart(PointerEventData obj) { CalPosFromTochPos(obj.position); }
        
        //以上部分的功能是逻辑
        //按钮事件从这里开始
        void OnFoldButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Fold sends code 1 with a zero amount, then slides the panel away.
            LobbyManager.GetInstance().SendBet(1, 0);
            this.HidePointPage();
        }
        void OnCheckButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Check sends code 2 with a zero amount.
            LobbyManager.GetInstance().SendBet(2, 0);
            this.HidePointPage();
        }
        void OnCallButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Call sends code 4 with the amount stored from the last RaiseButton notice.
            LobbyManager.GetInstance().SendBet(4, mCallValue);
            this.HidePointPage();
        }
        void OnConfirmButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            int pointType = 0;
            // The code is 5 when the notice's bShowBet is set and 8 otherwise. mNoticeBet must
            // already be set here.
            if (mNoticeBet.bShowBet)
            {
                pointType = 5;
            }
            else
            {
                pointType = 8;
            }
            // When mIsBet is false, the chips already put in this turn are taken off. Example:
            // mConfirmValue 600 and mTurnBet 200 send 400, while with mIsBet true 600 is sent.
            long betValue = mIsBet ? mConfirmValue : mConfirmValue - mTurnBet;
            LobbyManager.GetInstance().SendBet(pointType, betValue);
            this.HidePointPage();
        }
        void OnAllInButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // All-in jumps to the cap, and ShowSlidbarValue stores it in mConfirmValue. Unlike the
            // pot buttons, no chip sound plays here.
            ShowSlidbarValue(mMaxRaiseValue);
        }
        void OnThreePotButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // The chip sound plays only when the amount would change. The target is three times
            // the pot, which ShowSlidbarValue then clamps between floor and cap. Example: pot 1000
            // and cap 2500 give 2500.
            if (mConfirmValue != mNoticeBet.iPot * 3)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            ShowSlidbarValue(mNoticeBet.iPot * 3);
        }
        void OnFivePotButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Same as the three-pot handler, using five times the pot.
            if (mConfirmValue != mNoticeBet.iPot * 5)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            ShowSlidbarValue(mNoticeBet.iPot * 5);
        }
        void OnOnePotButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Same as the three-pot handler, using one pot.
            if (mConfirmValue != mNoticeBet.iPot)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            ShowSlidbarValue(mNoticeBet.iPot);
        }


        //逻辑部分
        //下注按钮
        public void HandleBetEvent(string type, SC_SUBS_NOTICE_BET data)
        {
            // Re-enables all three pot buttons. SetPotButtonState further down then sets their
            // final state from the notice flags.
            SetButtonState();
            // The notice fields are stored first, because ShowSlidbarValue and
            // SetAllInEffectByValue below read mNoticeBet and the cap.
            mNoticeBet = data;
            mMyJetton = (long)data.iMyJetton;
            mTurnBet = (long)data.iTurnJetton;
            // The value is cast to int, and its double is the step used when snapping and stepping
            // amounts.
            mSmallBlind = (int)RootForPointGame.GetInstance().omh();
            //最大押注值
            if (data.iAllInMost >= data.iMyJetton)
            {
                // When the all-in limit covers all the player's chips, the cap is those chips and
                // the labels use the all-in keys. Otherwise the cap is iAllInMost and the max keys
                // are used. Example: chips 5000 and iAllInMost 8000 give a cap of 5000.
                this.mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_BTN);
                this.mSliderTitle.ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_TITLE);
                mMaxRaiseValue = (long)data.iMyJetton;
            }
            else
            {
                this.mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_MAX_BTN);
                this.mSliderTitle.ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_MAX);
                mMaxRaiseValue = (long)data.iAllInMost;
            }

            // The type "RaiseButton" shows Call and hides Check. The floor becomes the turn's
            // highest bet plus the minimum raise. Example: iCurTurnMaxJetton 400 and iRaiseLeast
            // 200 give a floor and starting amount of 600.
            if (type.Equals("RaiseButton"))//跟注
            {
                mIsBet = false;
                this.mCheckButton.gameObject.SetActive(false);
                this.mCallButton.gameObject.SetActive(true);
                this.mCallText.text = CoinFormat.Grouped(data.callValue);
                mCallValue = (long)data.callValue;
                mLessRaiseValue = (long)data.iCurTurnMaxJetton + (long)data.iRaiseLeast;
                mConfirmValue = (long)data.iCurTurnMaxJetton + (long)data.iRaiseLeast;
            }
            else
            {//加注               
                // Any other type shows Check instead of Call, and the floor is just iRaiseLeast.
                // mCallValue is left as it was.
                mIsBet = true;
                this.mCheckButton.gameObject.SetActive(true);
                this.mCallButton.gameObject.SetActive(false);
                mLessRaiseValue = (long)data.iRaiseLeast;
                mConfirmValue = (long)data.iRaiseLeast;         
            }

            //设置加注按钮的百分比显示
            mNumPercent9.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.9f));
            // Together with the 90 percent label above, these lines show 70 and 40 percent of the
            // cap, computed in float and cut to int before formatting. Example: cap 5000 gives
            // 4500, 3500 and 2000.
            mNumPercent7.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.7f));
            mNumPercent4.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.4f));

            //设置【1/2 POT  2POT  Min】按钮是否可用
            SetPotButtonState(data.bCanPot5, this.mFivePotButton);
            // Pot buttons follow the notice's bCanPot flags, and a disabled one is tinted gray.
            SetPotButtonState(data.bCanPot3, this.mThreePotButton);
            SetPotButtonState(data.bCanPot1, this.mOnePotButton);

            long maxALLInValue = mMaxRaiseValue;
            // The floor can lie above the cap, for example floor 600 with cap 450. The starting
            // amount is then lowered to 450.
            if (mConfirmValue > maxALLInValue)
            {
                mConfirmValue = maxALLInValue;
            }
            // Draws the bar, the total and the all-in effect for the starting amount, and stores
            // the clamped value.
            ShowSlidbarValue(mConfirmValue);

            //设置整个界面的偏移量
            DOTween.To(() => mRootImage.rectTransform.anchoredPosition, x => mRootImage.rectTransform.anchoredPosition = x, 
                new Vector2(0, mRootImage.rectTransform.anchoredPosition.y), 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                // The bar slides up only after the root has moved to x 0 over 0.2 s.
                this.ShowPointPage();
            });
        }   
        
        /// <summary>
        /// Runs the same steps as HandleBetEvent in the same order for an updated notice. Both
        /// rebuild all panel state from the notice, so neither relies on values left by the other.
        /// </summary>
        public void OnBetChangeAck(string type, SC_SUBS_NOTICE_BET data)
        {
            SetButtonState();
            mNoticeBet = data;
            mMyJetton = (long)data.iMyJetton;
            mTurnBet = (long)data.iTurnJetton;
            mSmallBlind = (int)RootForPointGame.GetInstance().omh();

            //最大押注值
            if(data.iAllInMost >= data.iMyJetton)
            {
                this.mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_BTN);
                this.mSliderTitle.ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_TITLE);
                mMaxRaiseValue = (long)data.iMyJetton;
            }
            else
            {
                this.mAllInButton.transform.Find("Text").GetComponent<UGUIGame5LocText>().ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_MAX_BTN);
                this.mSliderTitle.ChangeLocType(LocKey.KEY_GAME5_SLIDER_ALLIN_MAX);
                mMaxRaiseValue = (long)data.iAllInMost;
            }

            if (type.Equals("RaiseButton"))//跟注
            {
                mIsBet = false;
                this.mCheckButton.gameObject.SetActive(false);
                this.mCallButton.gameObject.SetActive(true);
                this.mCallText.text = CoinFormat.Grouped(data.callValue);
                mCallValue = (long)data.callValue;
                mLessRaiseValue = (long)data.iCurTurnMaxJetton + (long)data.iRaiseLeast;
                mConfirmValue = (long)data.iCurTurnMaxJetton + (long)data.iRaiseLeast;
            }
            else{//加注               
                mIsBet = true;
                this.mCheckButton.gameObject.SetActive(true);
                this.mCallButton.gameObject.SetActive(false);
                mLessRaiseValue = (long)data.iRaiseLeast;
                mConfirmValue = (long)data.iRaiseLeast;         
            }

            //设置加注按钮的百分比显示
            mNumPercent9.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.9f));  
            mNumPercent7.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.7f));   
            mNumPercent4.text = CoinFormat.Kmb2((int)(mMaxRaiseValue * 0.4f));  

            //设置【1/2 POT  2POT  Min】按钮是否可用
            SetPotButtonState(data.bCanPot5, this.mFivePotButton);
            SetPotButtonState(data.bCanPot3, this.mThreePotButton);
            SetPotButtonState(data.bCanPot1, this.mOnePotButton);

            long maxALLInValue = mMaxRaiseValue;
            // Same clamp as in HandleBetEvent: a floor above the cap leaves the starting amount at
            // the cap.
            if (mConfirmValue > maxALLInValue)
            {
                mConfirmValue = maxALLInValue;
            }
            ShowSlidbarValue(mConfirmValue);

            //设置整个界面的偏移量
            DOTween.To(() => mRootImage.rectTransform.anchoredPosition, x => mRootImage.rectTransform.anchoredPosition = x,
                new Vector2(0, mRootImage.rectTransform.anchoredPosition.y), 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                {
                    this.ShowPointPage();
                });
        }

        /// <summary>
        /// Raises the amount by twice the small blind, and ShowSlidbarValue clamps the result to
        /// the cap. The chip sound plays only while below the cap. Example: blind 50 and amount 600
        /// give 700.
        /// </summary>
        void HandleAddEvent()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            Debug.LogError("HandleAddEvent");
            if (mConfirmValue < mMaxRaiseValue)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            this.mConfirmValue += this.mSmallBlind * 2;
            ShowSlidbarValue(mConfirmValue);
            Debug.LogError("HandleAddEvent222");
        }

        /// <summary>
        /// Lowers the amount by one step, and the result is clamped back up to the floor. Example:
        /// floor 600, amount 650 and blind 50 give 550, which becomes 600.
        /// </summary>
        void HandleSubEvent()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            if (mConfirmValue > mLessRaiseValue)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            this.mConfirmValue -= this.mSmallBlind * 2;
            ShowSlidbarValue(mConfirmValue);
        }
        
        /// <summary>
        /// Shows the first ceil(value × 33) segments, with at least one. Example: 0.5 gives 16.5,
        /// so 17 are shown, and 0 still shows one.
        /// </summary>
        void SetSliderImageShowPercent(float value)
        {
            int length = (int)UnityEngine.Mathf.Ceil(value * 33);
            if (length < 1)
                length = 1;
            // Every segment is either shown or hidden on each call, so no earlier fill level is
            // left behind.
            for (int i = 0; i < mSliderShowImage.Length; i++)
            {
                if (i < length)
                {
                    this.mSliderShowImage[i].gameObject.SetActive(true);
                }
                else
                {
                    this.mSliderShowImage[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Disabling the Button component stops it reacting to clicks but leaves it visible, so the
        /// tints below show the state.
        /// </summary>
        void SetPotButtonState(bool enable, Button buttonObj)
        {
            buttonObj.enabled = enable;
            // The button must have at least one child, because GetChild(0) throws when there is
            // none.
            UnityEngine.Transform child = buttonObj.transform.GetChild(0);
            if (enable)
            {
                buttonObj.GetComponent<UnityEngine.UI.Image>().color = mColorImageYellow;
                if (child != null)
                {
                    if (child.GetComponent<UnityEngine.UI.Text>() != null)
                    {
                        child.GetComponent<UnityEngine.UI.Text>().color = mColorTextYellow;
                    }
                    if (child.GetComponent<UnityEngine.UI.Image>() != null)
                    {
                        child.GetComponent<UnityEngine.UI.Image>().color = mColorImageYellow;
                    }
                }
            }
            else
            {
                buttonObj.GetComponent<UnityEngine.UI.Image>().color = mColorImageGray;
                if (child != null)
                {
                    if (child.GetComponent<UnityEngine.UI.Text>() != null)
                    {
                        child.GetComponent<UnityEngine.UI.Text>().color = mColorTextGray;
                    }
                    if (child.GetComponent<UnityEngine.UI.Image>() != null)
                    {
                        child.GetComponent<UnityEngine.UI.Image>().color = mColorImageGray;
                    }

                }
            }
        }
        /// <summary>
        /// Only re-enables the buttons. Their tints are left as SetPotButtonState last set them.
        /// </summary>
        void SetButtonState()
        {
            mFivePotButton.enabled = true;
            mThreePotButton.enabled = true;
            mOnePotButton.enabled = true;
        }

        /// <summary>
        /// The clamp order matters: the minimum is applied first, then the cap, so when the minimum
        /// is above the cap the cap wins. A zero mMaxRaiseValue gives a division by zero, which
        /// yields Infinity or NaN in the fill percent.
        /// </summary>
        void ShowSlidbarValue(long value)
        {
            if (value < mLessRaiseValue)
            {
                value = mLessRaiseValue;
            }
            if (value > mMaxRaiseValue)
            {
                value = mMaxRaiseValue;
            }
            // Fill ratio of the clamped amount to the cap. Example: 600 of 5000 gives 0.12, and
            // ceil(3.96) gives 4 segments.
            float percent = (float)((double)value / (double)mMaxRaiseValue);
            SetSliderImageShowPercent(percent);
            if (mTotalText != null)
            {
                mTotalText.text = CoinFormat.Grouped(value);
            }
            // Resizes the text box after the text changes, so its width fits the new string.
            FitTotalTextWidth();
            // The clamped value becomes the chosen amount that confirm sends.
            mConfirmValue = value;
            SetAllInEffectByValue(value);
        }

        void FitTotalTextWidth()
        {
            // The width becomes the text's preferred width plus one, and the height is kept.
            mTotalText.GetComponent<RectTransform>().sizeDelta
                = new Vector2(mTotalText.preferredWidth + 1,
                mTotalText.GetComponent<RectTransform>().sizeDelta.y);
        }

        private void ShowPointPage()
        {
            // Tweens the bar's local y to 318 over 0.2 s, keeping the x and z read when the tween
            // starts.
            if (this.mBarObj != null)
            {
                DOTween.To(() => mBarObj.GetComponent<Image>().rectTransform.localPosition,
                    x => mBarObj.GetComponent<Image>().rectTransform.localPosition = x,
                    new Vector3(mBarObj.GetComponent<Image>().rectTransform.localPosition.x, 318,
                    mBarObj.GetComponent<Image>().rectTransform.localPosition.z), 0.2f).SetEase(Ease.OutQuad).OnComplete(() => { });
            }
        }

        public void HidePointPage()
        {
            // The exit runs in two steps: the bar drops to local y 208, then the root moves right,
            // then the page prefab goes back to the pool. When mBarObj is null, none of this runs
            // and the page stays.
            if (this.mBarObj != null)
            {
                // The target x is taken before the tweens start: root width times its x scale,
                // plus 33. Example: width 400 and scale 1.5 give 633.
                var newBarPosY = mRootImage.rectTransform.sizeDelta.x * mRootImage.rectTransform.localScale.x + 33;
                
                DOTween.To(() => this.mBarObj.GetComponent<UnityEngine.UI.Image>().rectTransform.localPosition,
                    x => this.mBarObj.GetComponent<UnityEngine.UI.Image>().rectTransform.localPosition = x, 
                    new Vector3(this.mBarObj.GetComponent<UnityEngine.UI.Image>().rectTransform.localPosition.x, 208, this.mBarObj.GetComponent<UnityEngine.UI.Image>().rectTransform.localPosition.z)
                    , 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                    {

                        DOTween.To(() => mRootImage.rectTransform.anchoredPosition, x => mRootImage.rectTransform.anchoredPosition = x,
                            new Vector2(newBarPosY, mRootImage.rectTransform.anchoredPosition.y), 0.2f).SetEase(Ease.OutQuad).OnComplete(() =>
                            {
                                UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameConfirmPagePrefab);
                            });
                    });
            }
        }

        #region CalPos
        private void CalPosFromTochPos(Vector3 position)
        {
            Vector2 localPoint;
            // Uses the Canvas on this object for the camera. Local y is then mapped to a 0–1 ratio
            // as (y + 125) / 329 and clamped. Example: y 39.5 gives 164.5 / 329 = 0.5, and y -200
            // gives 0.
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(
                mDianDianFather.GetComponent<RectTransform>(),
                new Vector2(position.x, position.y),
                gameObject.GetComponent<Canvas>().worldCamera,
                out localPoint))
            {
                // A failed conversion returns early and leaves the amount unchanged.
                Debug.LogError("Can not Get Screen point to Ugui point!!!vecword=" + localPoint);
                return;
            }
            float tmpV = (localPoint.y + 125) / 329;
            if (tmpV < 0f)
            {
                tmpV = 0;
            }
            if (tmpV > 1f)
            {
                tmpV = 1;
            }
            ShowPercentModule(tmpV);
        }
        #endregion


        #region SliderPercent
        /// <summary>
        /// Maps the ratio to an amount: ratio times cap, snapped down by CalcBetValueFromSlider,
        /// raised to the floor, then capped. When snapping or the floor changes the amount, the
        /// segment count is recomputed from the new amount so the bar matches the text.
        /// </summary>
        private void ShowPercentModule(float value)
        {
            int length = (int)(value * 33);
            long maxALLInValue = mMaxRaiseValue;
            // Example: cap 5000 and ratio 0.33 give 1650 and 10 segments. With a step of 100 this
            // snaps to 1600, and the count becomes ceil(10.56) = 11.
            long betValue = (long)((double)value * (double)maxALLInValue);
            long oriBetValue = betValue;
            betValue = CalcBetValueFromSlider(betValue);
            if (oriBetValue != betValue)
            {
                length = (int)Mathf.Ceil((float)betValue / (float)maxALLInValue * 33);
                value = length / 33f;
            }
            // A full bar (length 33) skips the floor, so when the floor is above the cap a full
            // drag still gives the cap.
            if (betValue < mLessRaiseValue && length < 33)
            {
                betValue = (long)mLessRaiseValue;
                length = (int)Mathf.Ceil((float)betValue / (float)maxALLInValue * 33);
                value = length / 33f;
            }
            SetSliderImageShowPercent(value);
            if (betValue > maxALLInValue)
            {
                betValue = maxALLInValue;
            }
            //show the text above slider
            if (mTotalText != null)
            {
                mTotalText.text = CoinFormat.Grouped(betValue);
            }

            mTotalText.GetComponent<RectTransform>().sizeDelta
                = new Vector2(mTotalText.preferredWidth + 1,
                mTotalText.GetComponent<RectTransform>().sizeDelta.y);

            // The chip sound plays only when the amount changes, so dragging within one step stays
            // silent.
            if (mConfirmValue != betValue)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_DRAGE_CHIPS));
            }
            mConfirmValue = betValue;
            SetAllInEffectByValue(betValue);
        }

        /// <summary>
        /// At or above the cap, the all-in effect shows, and the all-in text shows only when the
        /// cap is the player's full stack. Below the cap, both are hidden.
        /// </summary>
        private void SetAllInEffectByValue(long betValue)
        {
            var maxALLInValue = mMaxRaiseValue;
            if (maxALLInValue <= betValue)
            {
                if (mNoticeBet.iAllInMost >= mNoticeBet.iMyJetton)
                {
                    if (mAllInText != null)
                    {
                        mAllInText.SetActive(true);
                    }
                }
                else
                {
                    if (mAllInText != null)
                    {
                        mAllInText.SetActive(false);
                    }
                }
                if (mAllInEffect != null)
                {
                    mAllInEffect.SetActive(true);
                }

                // Both objects draw one above this page's Canvas sorting order, so the Canvas must
                // sit on this object.
                int tmpSortingOrder = this.gameObject.GetComponent<Canvas>().sortingOrder + 1;

                if (mAllInEffect != null)
                {
                    SetSortingOrder(mAllInEffect, tmpSortingOrder);
                }

                if (mAllInText != null)
                {
                    SetSortingOrder(mAllInText, tmpSortingOrder);
                }
            }
            else
            {
                if (mAllInEffect != null)
                {
                    mAllInEffect.SetActive(false);
                }

                if (mAllInText != null)
                {
                    mAllInText.SetActive(false);
                }
            }
        }

        private long CalcBetValueFromSlider(long betValue)
        {
            // Amounts at or above the cap return unchanged, without snapping.
            if (betValue >= mMaxRaiseValue)
            {
                return betValue;
            }

            //解决无法精确到个位数的问题
            long tmpRet = betValue / (mSmallBlind * 2);
            tmpRet = tmpRet * mSmallBlind * 2;
            if (tmpRet < mLessRaiseValue)
            {
                tmpRet = (long)mLessRaiseValue;
            }

            if (tmpRet > mMaxRaiseValue)
            {
                tmpRet = mMaxRaiseValue;
            }

            return tmpRet;
        }

        private void SetSortingOrder(GameObject obj, int value)
        {
            // Sets the order on the object's own Renderer and then on every Renderer found by
            // GetComponentsInChildren. That search includes the object itself, so its own renderer
            // gets the same value twice.
            Renderer tmpRenderer = obj.GetComponent<Renderer>();
            if (tmpRenderer != null)
            {
                tmpRenderer.sortingOrder = value;
            }
            Renderer[] tmpRenderers = obj.GetComponentsInChildren<Renderer>();
            if (tmpRenderers != null)
            {
                for (int i = 0; i < tmpRenderers.Length; i++)
                {
                    tmpRenderers[i].sortingOrder = value;
                }
            }
        }
        #endregion
    }
}
