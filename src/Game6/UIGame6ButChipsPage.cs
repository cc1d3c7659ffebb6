/*
 * Runs a Game6 dialog where the player picks an amount to move between a balance and chips, in a
 * coin-in or coin-out direction. OpenBuyChipPage must run first: it sets the direction, the unit
 * size and the ratio, loads the balance and clears the selection. The four step buttons all go
 * through HandleAddChipsEvent, which moves value between mCurChips and mAllChips and refreshes
 * both texts. Confirm divides the selection by the unit size and passes it to UIGame6Root.
 * Listeners are attached in Start and removed in OnDestroy, along with the widget references.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game6
{
    public class UIGame6ButChipsPage : UIGame6DialogBase
    {
        [SerializeField]
        private Button mCloseButton;
        [SerializeField]
        private Button mMaskButton;
        [SerializeField]
        private Button mConfirmButton;

        [SerializeField]
        private Button mAddOneButton;
        [SerializeField]
        private Button mAddTenButton;
        [SerializeField]
        private Button mReduceOneButton;
        [SerializeField]
        private Button mReduceTenButton;
        [SerializeField]
        private Text mCashText;
        [SerializeField]
        private Text mBuyCountText;
        [SerializeField]
        private Text mRatioText;
        [SerializeField]
        private Text mTitleText;

        /// <summary>
        /// Set from nType in OpenBuyChipPage; Default takes the coin-in title and confirm path but
        /// the coin-out step arithmetic.
        /// </summary>
        private ENCurType enCurType;
        private enum ENCurType
        {
            Default,
            CoinIn,
            CoinOut,
        }

        /// <summary>
        /// Selected amount; in CoinIn it moves by whole units, in CoinOut by units times
        /// mCurMultipe.
        /// </summary>
        private int mCurChips;
        /// <summary>
        /// Copy of bili set on open, used as the balance cost per step.
        /// </summary>
        private int mCurMultipe;

        private int bili; // 金额转比例值
        private int oneCashCoin; // 一阿拉米特币
        private int beishu; // 合并倍数

        private string countText = string.Empty; //当前手持联盟金额
        private long mAllChips; // 目前换算出来的可持有联盟金额
        private long AllValue; //换算前的金额

        // 按钮监听添加
        private void AddButtonListener()
        {
            mCloseButton.onClick.AddListener(HandleCloseEvent);
            mMaskButton.onClick.AddListener(HandleCloseEvent);
            mConfirmButton.onClick.AddListener(HandleConfirmEvent);

            mAddOneButton.onClick.AddListener(OnAddOne);
            mAddTenButton.onClick.AddListener(OnAddTen);
            mReduceOneButton.onClick.AddListener(OnMinusOne);
            mReduceTenButton.onClick.AddListener(OnMinusTen);
        }

        // 按钮监听移除
        private void RemoveButtonListener()
        {
            // Each listener is removed before its field is nulled; the reverse order would throw
            // on the null reference.
            mCloseButton.onClick.RemoveListener(HandleCloseEvent);
            mCloseButton = null;
            mMaskButton.onClick.RemoveListener(HandleCloseEvent);
            mMaskButton = null;
            mAddOneButton.onClick.RemoveListener(OnAddOne);
            mAddOneButton = null;
            mAddTenButton.onClick.RemoveListener(OnAddTen);
            mAddTenButton = null;
            mReduceOneButton.onClick.RemoveListener(OnMinusOne);
            mReduceOneButton = null;
            mReduceTenButton.onClick.RemoveListener(OnMinusTen);
            mReduceTenButton = null;
            mConfirmButton.onClick.RemoveListener(HandleConfirmEvent);
            mConfirmButton = null;
        }

        // 减10
        private void OnMinusTen()
        {
            HandleAddChipsEvent(10, false);
        }

        // 减1
        private void OnMinusOne()
        {
            HandleAddChipsEvent(1, false);
        }

        private void DestoryText()
        {
            mCashText = null;
            mBuyCountText = null;
            mRatioText = null;
            mTitleText = null;
        }

        private void HandleCloseEvent()
        {
            // Passes this page's config key to PageManager.bas, then plays the close sound.
            PageManager.bas(UIGame6Config.S_GAME6_CHIPSPAGE);
            SoundManager instance2 = Singleton<SoundManager>.GetInstance();
            instance2.playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLOSE));
        }

        private void HandleConfirmEvent()
        {
            // A zero selection does nothing and leaves the dialog open.
            if (mCurChips != 0)
            {
                if (enCurType == ENCurType.CoinOut)
                {
                    // oneCashCoin is the divisor here, so it must be nonzero; with oneCashCoin 100
                    // and mCurChips 1000 this sends 10.
                    UIGame6Root.GetInstance().CallOut((mCurChips / oneCashCoin));
                }
                else
                {
                    UIGame6Root.GetInstance().CallIn((mCurChips / oneCashCoin));
                }
                HandleCloseEvent();
            }
        }

        private void OnAddOne()
        {
            HandleAddChipsEvent(1, true);
        }

        private void OnAddTen()
        {
            HandleAddChipsEvent(10, true);
        }


        private void HandleAddChipsEvent(int step, bool isCheck)
        {
            // Only steps 1 and 10 move anything, and isCheck picks the sign; any other step gives
            // 0.
            int currChipCount = 0;
            switch (step)
            {
                case 1:
                    currChipCount = isCheck ? oneCashCoin : -1 * oneCashCoin;
                    break;
                case 10:
                    currChipCount = isCheck ? 10 * oneCashCoin : -10 * oneCashCoin;
                    break;
                default:
                    currChipCount = 0 * oneCashCoin;
                    break;
            }

            // Example: with mCurChips 0 and a minus-one step of -100, the sum is -100, so the else
            // branch restores the opening balance and clears the selection.
            if (mCurChips + currChipCount > -1)
            {
                if (enCurType == ENCurType.CoinIn)
                {
                    // The modulo check compares against 1, not 0, and runs only for a positive
                    // step.
                    if (currChipCount > 0 && mAllChips % currChipCount * mCurMultipe == 1)
                    {
                        // When that check holds, every whole unit left in the balance is moved
                        // into the selection at once.
                        int tempChip = Mathf.FloorToInt(mAllChips / oneCashCoin);
                        if (tempChip > 0) //可以转换
                        {
                            int tempCost = tempChip * oneCashCoin;
                            mCurChips += tempCost;
                            mAllChips -= tempCost;
                        }
                    }
                    else if (mAllChips - (long)currChipCount * mCurMultipe >= 0)
                    {
                        // Example with oneCashCoin 100, mCurMultipe 10 and balance 5000: 5000 %
                        // 100 is 0, so the step goes here, mCurChips becomes 100 and the balance
                        // 4000.
                        mCurChips += currChipCount;
                        // A step is applied only when the balance stays at zero or above.
                        mAllChips -= currChipCount * mCurMultipe;
                    }
                }
                else
                {
                    // Precedence makes this (mAllChips % currChipCount) * mCurMultipe, which
                    // equals 1 only when both the remainder and the multiplier are 1.
                    if (currChipCount > 0 && mAllChips % currChipCount * mCurMultipe == 1)
                    {
                        // Converts as many whole multiples of mCurMultipe as the balance holds,
                        // adding the count to the selection.
                        int tempChip = Mathf.FloorToInt(mAllChips / mCurMultipe);
                        if (tempChip > 0) //可以转换
                        {
                            int tempCost = tempChip * mCurMultipe;
                            mCurChips += tempChip;
                            mAllChips -= tempCost;
                        }
                    }
                    else if (mAllChips - (long)currChipCount * mCurMultipe >= 0)
                    {
                        // Same numbers as the CoinIn example: mCurChips gains 1000 and the balance
                        // drops to 4000, so confirm sends 1000 / 100 = 10.
                        mCurChips += currChipCount * mCurMultipe;
                        mAllChips -= currChipCount * mCurMultipe;
                    }
                }
            }
            else
            {
                // AllValue holds the balance given on open, so a reset returns to the starting
                // state.
                mAllChips = AllValue;
                mCurChips = 0;
            }
            mBuyCountText.text = string.Empty + mCurChips;
            SetCashText(mAllChips);
        }

        private void SetCashText(long cash)
        {
            // countText is the localized label chosen on open, followed by the grouped number.
            mCashText.text = countText + CoinFormat.Grouped(cash);
        }

        #region 外部调用 买阿拉米特币
        /// <summary>
        /// Opens the dialog for one conversion, resetting the selection and balance so no earlier
        /// state carries over.
        /// </summary>
        public void OpenBuyChipPage(int bili, int oneChangeCoin, long coreValue, int nType)
        {
            this.bili = bili;
            this.oneCashCoin = oneChangeCoin;
            // 1 maps to CoinIn, 2 to CoinOut, and any other value to Default.
            if (nType == 1)
            {
                enCurType = ENCurType.CoinIn;
            }
            else if (nType == 2)
            {
                enCurType = ENCurType.CoinOut;
            }
            else
            {
                enCurType = ENCurType.Default;
            }

            if (enCurType == ENCurType.CoinOut)
            {
                mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUYCHIPS_TITLE_COINOUT);
                countText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUYCHIPS_COIN);
            }
            else
            {
                mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUYCHIPS_TITLE_COININ);
                countText = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUYCHIPS_CASH);
            }

            SetCashText(coreValue);
            mBuyCountText.text = string.Empty + 0;
            // Shows the ratio as "<label> = bili: 1".
            mRatioText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_BUYCHIPS_COIN) + " = " + bili + ": 1";
            mCurChips = 0;
            mAllChips = coreValue;
            AllValue = coreValue;
            mCurMultipe = bili;
        }
        #endregion

        #region 生命周期函数

        private void Start()
        {
            // Listeners are attached only once, here, and are removed only in OnDestroy.
            base.Start();
            AddButtonListener();
        }

        private void OnDestroy()
        {
            base.OnDestroy();
            RemoveButtonListener();
            DestoryText();
        }
        #endregion
    }
}
