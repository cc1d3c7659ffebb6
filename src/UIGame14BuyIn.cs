/*
 * Buy-in panel that lets the player choose how many coins to take to a seat. The caller invokes
 * meb_VisbleSelf or MEB_VisbleSelf with the player's coins and a base coin; this sets myCoin and
 * sets minCoin to 37 times the base, capped at the coins. The chosen amount mCurMoney changes with
 * the add and subtract buttons in steps of mStepMinMoney, with the scrollbar, or with a value
 * typed on the input page. The buy button sends a sit-down request with chair, room and amount as
 * JSON through NetWorkManager. The isTrue flag stops the scrollbar callback from recomputing an
 * amount that code has just set.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;


public class UIGame14BuyIn : MonoBehaviour {

    [SerializeField]
    private Button mAddBtn = null;
    [SerializeField]
    private Button mSubBtn = null;
    [SerializeField]
    private Button mBuyBtn = null;
    [SerializeField]
    private Button mCloseBtn = null;
    [SerializeField]
    private Text curMoney = null;
    [SerializeField]
    private Text curMyMoney = null;
    [SerializeField]
    private Scrollbar mScrollbar = null;
    [SerializeField]
    private ButtonPointerDown mScrollClickBar;
    [SerializeField]
    private Button mShowInputBtn = null;
    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage = null;
    [SerializeField]
    private Image bkg = null;
    [SerializeField]
    private Text curMinCoin = null;
    [SerializeField]
    private Transform myObj = null;
    [SerializeField]
    private Transform myObj1 = null;
    //最小带入坐下金额
    private long minCoin = 0;
    //赌场的钱
    private long bandarCoin = 0;

    /// <summary>
    /// Player's total coins and the upper bound for the chosen amount.
    /// </summary>
    private long myCoin = 0;

    /// <summary>
    /// Amount moved by one add or subtract press, derived from myCoin in MEB_updata.
    /// </summary>
    private long mStepMinMoney = 0;

    private long mCurMoney;
    private int mChairId = 0;
    private string mRoomId = null;
    /// <summary>
    /// Set when code moves the scrollbar, so the next onValueChanged keeps mCurMoney instead of
    /// recomputing it.
    /// </summary>
    private bool isTrue;
    private bool isScend;

    void Start () {
        // The step is computed from myCoin as it stands at Start. If VisbleSelf has not run yet,
        // myCoin is 0 and the step stays 0.
        MEB_updata();

        mInputNumPage.Init();
        // Typed values come back through MEB_OnInputOk, which clamps them like meb_SetProgress.
        mInputNumPage.onInputOk = MEB_OnInputOk;
        // The chosen amount starts at all of the player's coins.
        mCurMoney = myCoin;
    }

    private void MEB_Start()
    {
        MEB_updata();

        mInputNumPage.Init();
        mInputNumPage.onInputOk = MEB_OnInputOk;
        mCurMoney = myCoin;
    }

    /// <summary>
    /// Wires every control. OnDisable removes the same handlers, and onPointDown is assigned rather
    /// than added, so it holds one handler at a time.
    /// </summary>
    private void OnEnable()
    {
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(MEB_OnSubBtnFunc);
        mCloseBtn.onClick.AddListener(MEB_OnCloseBtnFunc);
        mBuyBtn.onClick.AddListener(MEB_OnBuyBtnFunc);
        mScrollbar.onValueChanged.AddListener(MEB_OnSlideValueChanged);
        mScrollClickBar.onPointDown = MEB_OnPoint;
        mShowInputBtn.onClick.AddListener(MEB_OnInputBtnClick);

    }

    private void MEB_OnEnable()
    {
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(MEB_OnSubBtnFunc);
        mCloseBtn.onClick.AddListener(MEB_OnCloseBtnFunc);
        mBuyBtn.onClick.AddListener(MEB_OnBuyBtnFunc);
        mScrollbar.onValueChanged.AddListener(MEB_OnSlideValueChanged);
        mScrollClickBar.onPointDown = MEB_OnPoint;
        mShowInputBtn.onClick.AddListener(MEB_OnInputBtnClick);
    }

    public void meb_VisbleSelf(long coin, long bscCoin, string roomid,  int posIndex, bool isSecend = false)
    {
        myCoin = coin;
        Debug.Log("当前我所有的钱为" + coin);
        // For example, bscCoin 100 and coin 5000 give minCoin 3700, while coin 3000 gives minCoin
        // 3000.
        if (bscCoin * 37L <= coin)
        {
            this.minCoin = bscCoin * 37L;
        }
        else
        {
            this.minCoin = coin;
        }
        string strMinCoin = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_MinBuyIn);
        // Fills the {FEE} placeholder in the localized text with the grouped minimum.
        strMinCoin = strMinCoin.Replace("{FEE}", CoinFormat.Grouped(this.minCoin));
        Debug.Log(strMinCoin);
        curMinCoin.GetComponent<Text>().text = strMinCoin;

        mRoomId = roomid;
        mChairId = posIndex;
        isScend = isSecend;
        curMoney.text = CoinFormat.Grouped(coin);

        curMyMoney.text = CoinFormat.Grouped(coin);
    }

    public void meb_SetProgress(long value)
    {
        long tempCurMoney = value;
        // The cap at myCoin is applied before the floor at minCoin, so minCoin wins if it exceeds
        // myCoin. For example, value 9000 with myCoin 5000 gives 5000.
        if(tempCurMoney >= myCoin)
        {
            tempCurMoney = myCoin;
        }
        if(tempCurMoney <= minCoin)
        {
            tempCurMoney = minCoin;
        }

        // Setting mScrollbar.value below can raise onValueChanged, and this flag makes that
        // callback keep the amount chosen here.
        isTrue = true;
        // The scrollbar shows the amount as a fraction of all coins, so 3700 of 5000 gives 0.74.
        float temp = (float)tempCurMoney / (float)myCoin;
        mCurMoney = tempCurMoney;
        mScrollbar.value = temp;
        curMoney.text = CoinFormat.Grouped(tempCurMoney);
    }
    /// <summary>
    /// 对应ui的增加操作
    /// </summary>
    private void MEB_OnAddBtnFunc()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));
        // Adds one step and caps the amount at myCoin. The scrollbar position is not updated here.
        mCurMoney += mStepMinMoney;
        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
    }
    /// <summary>
    /// 对应ui的增加操作
    /// </summary>
    private void HandleAddEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));
        // Same add-and-cap step as MEB_OnAddBtnFunc; this is the handler attached in OnEnable.
        mCurMoney += mStepMinMoney;
        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
    }
    /// <summary>
    /// 对应ui关闭的操作
    /// </summary>
    private void MEB_OnCloseBtnFunc()
    {
        // Plays the Pungtng close sound and then calls PageManager.bas.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
        PageManager.bas(PageManager.ux);
    }
    private void OnCloseBtnFunc()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));
        PageManager.bas(PageManager.ux);
    }
    public void MEB_OnInputOk(long value)
    {
        long tempCurMoney = value;
        if (tempCurMoney >= myCoin)
        {
            tempCurMoney = myCoin;
        }
        if (tempCurMoney <= minCoin)
        {
            tempCurMoney = minCoin;
        }

        isTrue = true;
        float temp = (float)tempCurMoney / (float)myCoin;
        mCurMoney = tempCurMoney;
        mScrollbar.value = temp;
        curMoney.text = CoinFormat.Grouped(tempCurMoney);
    }
    /// <summary>
    /// 对应ui的购买操作
    /// </summary>
    private void MEB_OnBuyBtnFunc()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));
        PageManager.bas(PageManager.ux);
        // A taken chair shows a tip and returns before any request is built.
        if (UIGame14Root.GetInstance().CheckSeatDownPlayer(mChairId))
        {
            UIGame14Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
            PageManager.bas(PageManager.zt());
            Debug.Log("已经有玩家坐下了");
            return;
        }
        // mIsSitDown is set only when the amount reaches minCoin, but the request below is sent in
        // either case.
        if (minCoin<= mCurMoney)
        {
            UIGame14Root.GetInstance().mIsSitDown = true;
        }
        CS_CMD_ROOM_SITDOWN cs_CMD_ROOM_SITDOWN = new CS_CMD_ROOM_SITDOWN();
        cs_CMD_ROOM_SITDOWN.cmd = 29;
        cs_CMD_ROOM_SITDOWN.body = new CS_CMD_ROOM_SITDOWN_body();
        cs_CMD_ROOM_SITDOWN.body.chair = mChairId;
        cs_CMD_ROOM_SITDOWN.body.roomid = mRoomId.ToString();
        cs_CMD_ROOM_SITDOWN.body.takeInJetton = mCurMoney;
        // JsonUtility serializes the request's serializable fields into the JSON string sent to
        // the server.
        string json = JsonUtility.ToJson(cs_CMD_ROOM_SITDOWN);
        Debug.Log("发送的赌注为" + mCurMoney + "座位号为:" + mChairId);
        NetWorkManager.Send(json, false);
    }
    /// <summary>
    /// 对应ui的购买操作
    /// </summary>
    private void OnBuyBtnFunc()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));
        PageManager.bas(PageManager.ux);
        UIGame14Root root = UIGame14Root.GetInstance();
        if (root.CheckSeatDownPlayer(mChairId))
        {
            root.ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
            PageManager.bas(PageManager.zt());
            Debug.Log("已经有玩家坐下了");
            return;
        }
        if (minCoin <= mCurMoney)
        {
            UIGame14Root.GetInstance().mIsSitDown = true;
        }
        CS_CMD_ROOM_SITDOWN sitDownReq = new CS_CMD_ROOM_SITDOWN();
        sitDownReq.cmd = 29;
        sitDownReq.body = new CS_CMD_ROOM_SITDOWN_body();
        sitDownReq.body.chair = mChairId;
        sitDownReq.body.roomid = mRoomId.ToString();
        sitDownReq.body.takeInJetton = mCurMoney;
        string reqJson = JsonUtility.ToJson(sitDownReq);
        Debug.Log("发送的赌注为" + mCurMoney + "座位号为:" + mChairId);
        NetWorkManager.Send(reqJson, false);
    }
    /// <summary>
    /// 对应ui的减少操作
    /// </summary>
    private void MEB_OnSubBtnFunc()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));
        // Subtracts one step and raises the amount to minCoin if it falls to or below it.
        mCurMoney -= mStepMinMoney;
        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);

    }
    private void MEB_OnSlideValueChanged(float value)
    {
        long tempMoney = 0;
        // With no coins, the method returns before clearing isTrue or updating the fill.
        if (myCoin == 0)
        {
            return;
        }
        // Only user moves recompute the amount. A change made by code keeps mCurMoney, and the
        // flag is cleared either way.
        if (!isTrue)
        {
            // At the top end the amount is exactly myCoin, so the step rounding below cannot leave
            // it short of the maximum.
            if(value == 1)
            {
                tempMoney = myCoin;
            }
            else
            {
                // The step is floored at 1 to avoid dividing by zero when myCoin is under 2000.
                // For example, myCoin 10000, minCoin 3700, step 5 and value 0.5 give 3150, which
                // rounds down to a multiple of 5 as 3150, plus 3700 for 6850.
                long step = mStepMinMoney > 0 ? mStepMinMoney : 1;
                tempMoney = (long)(value * (myCoin - minCoin))/ step * step + minCoin;
            }
            
            curMoney.text = CoinFormat.Grouped(tempMoney);
            mCurMoney = tempMoney;
        }
        isTrue = false;
        // The background fill follows the scrollbar for both user and code changes.
        bkg.GetComponent<Image>().fillAmount = value;
    }
    private void OnSlideValueChanged(float value)
    {
        long tempMoney = 0;
        if (myCoin == 0)
        {
            return;
        }
        if (!isTrue)
        {
            if (value == 1)
            {
                tempMoney = myCoin;
            }
            else
            {
                long step = mStepMinMoney > 0 ? mStepMinMoney : 1;
                tempMoney = (long)(value * (myCoin - minCoin)) / step * step + minCoin;
            }

            curMoney.text = CoinFormat.Grouped(tempMoney);
            mCurMoney = tempMoney;
        }
        isTrue = false;
        bkg.GetComponent<Image>().fillAmount = value;
    }
    private void OnDisable()
    {
        // Reverses every subscription made in OnEnable.
        mAddBtn.onClick.RemoveListener(HandleAddEvent);
        mSubBtn.onClick.RemoveListener(MEB_OnSubBtnFunc);
        mCloseBtn.onClick.RemoveListener(MEB_OnCloseBtnFunc);
        mBuyBtn.onClick.RemoveListener(MEB_OnBuyBtnFunc);
        mScrollbar.onValueChanged.RemoveListener(MEB_OnSlideValueChanged);
        mScrollClickBar.onPointDown = null;
        mShowInputBtn.onClick.RemoveListener(MEB_OnInputBtnClick);

    }
    private void MEB_OnDisable()
    {
        mAddBtn.onClick.RemoveListener(HandleAddEvent);
        mSubBtn.onClick.RemoveListener(MEB_OnSubBtnFunc);
        mCloseBtn.onClick.RemoveListener(MEB_OnCloseBtnFunc);
        mBuyBtn.onClick.RemoveListener(MEB_OnBuyBtnFunc);
        mScrollbar.onValueChanged.RemoveListener(MEB_OnSlideValueChanged);
        mScrollClickBar.onPointDown = null;
        mShowInputBtn.onClick.RemoveListener(MEB_OnInputBtnClick);
    }
    private void OnSubBtnFunc()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));
        mCurMoney -= mStepMinMoney;
        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
    }

    private void MEB_OnInputBtnClick()
    {
        // Opens only when the player's coins reach minCoin.
        if (myCoin< minCoin)
        {
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));

        // Reset runs before activation so the page opens cleared.
        mInputNumPage.Reset();
        mInputNumPage.gameObject.SetActive(true);
      
    }
    private void OnInputBtnClick()
    {
        if (myCoin < minCoin)
        {
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Click));

        mInputNumPage.Reset();
        mInputNumPage.gameObject.SetActive(true);
    }
    /// <summary>
    /// 滑动
    /// </summary>
    /// <param name="_data"></param>
    public void OnPoint(PointerEventData _data)
    {
        // Forwards the press to Scrollbar.OnDrag so the scrollbar updates from the pointer
        // position.
        mScrollbar.OnDrag(_data);
    }

    private void meb_OnpdateSelf()
    {
        if (Screen.width > Screen.height)
        {
            myObj.localScale = new Vector3(1f,1,1);
            myObj1.localScale = new Vector3(0.7f, 0.7f, 1);
        }
        else
        {
            myObj.localScale = new Vector3(1.45f, 1.45f, 1);
            myObj1.localScale = new Vector3(1.1f, 1.1f, 1);
        }
    }
    private void Update()
    {
        // Landscape scales myObj to 1 and myObj1 to 0.7. Portrait, which includes a square screen,
        // scales them to 1.45 and 1.1.
        if (Screen.width > Screen.height)
        {
            myObj.localScale = new Vector3(1f, 1, 1);
            myObj1.localScale = new Vector3(0.7f, 0.7f, 1);
        }
        else
        {
            myObj.localScale = new Vector3(1.45f, 1.45f, 1);
            myObj1.localScale = new Vector3(1.1f, 1.1f, 1);
        }
    }
    /// <summary>
    /// 滑动
    /// </summary>
    /// <param name="_data"></param>
    public void MEB_OnPoint(PointerEventData _data)
    {
        mScrollbar.OnDrag(_data);
    }

    private void MEB_updata()
    {
        // Integer division makes the step 1/2000 of the coins, so 5000 gives 2 and 1999 gives 0.
        mStepMinMoney = myCoin / 2000L;
        curMoney.text = CoinFormat.Grouped(myCoin);
    }
    private void updata()
    {
        mStepMinMoney = myCoin / 2000L;
        curMoney.text = CoinFormat.Grouped(myCoin);
    }
    /// <summary>
    /// Same setup as meb_VisbleSelf. It must run before the panel's controls are used, since
    /// minCoin and myCoin bound every amount.
    /// </summary>
    public void MEB_VisbleSelf(long coin, long bscCoin, string roomid, int posIndex, bool isSecend = false)
    {
        myCoin = coin;
        Debug.Log("当前我所有的钱为" + coin);
        if (bscCoin * 37L <= coin)
        {
            this.minCoin = bscCoin * 37L;
        }
        else
        {
            this.minCoin = coin;
        }
        string strMinCoin = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_MinBuyIn);
        strMinCoin = strMinCoin.Replace("{FEE}", CoinFormat.Grouped(this.minCoin));

        Debug.Log(strMinCoin);

        curMinCoin.GetComponent<Text>().text = strMinCoin;
        mRoomId = roomid;
        mChairId = posIndex;
        isScend = isSecend;
        curMoney.text = CoinFormat.Grouped(coin);

        curMyMoney.text = CoinFormat.Grouped(coin);
    }
}
