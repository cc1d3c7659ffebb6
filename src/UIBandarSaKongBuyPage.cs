/*
 * Buy-in dialog where the player picks a stake between minCoin and myCoin and then sits down or
 * adds chips. The stake can be set with a slider, with add and subtract buttons, or with a numeric
 * input page. Every control exists twice, once for landscape and once for portrait; Update shows
 * the root that matches RenRoom's z rotation and keeps the two sliders in step, and every handler
 * writes both copies of the amount label. mCurMoney is the stake that gets sent, and each input
 * path updates it. InitBuyGame must run before Start, because Start formats the labels, derives
 * the step and copies myCoin into mCurMoney.
 */
using UnityEngine;


using UnityEngine.UI;

using UnityEngine.EventSystems;
using ClientProto;
/// <summary>
/// Bandar Sa Kong买入界面
/// </summary>
public class UIBandarSaKongBuyPage : MonoBehaviour {
    [SerializeField] Button mAddBtn;//增加按钮

    [SerializeField] Button mSubBtn;//减少按钮

    [SerializeField] Button mBuyBtn;//买入按钮横屏

    [SerializeField] Button mCloseBtn;//关闭按钮

    [SerializeField] Text curMoney;//当前保险金额横屏

    [SerializeField] Text minStakes;//最小入场赌注横屏

    [SerializeField] Text mBandarStakes;//Bandar入场赌注横屏

    [SerializeField] Scrollbar mScrollbar;//滑动条横屏

    [SerializeField] ButtonPointerDown mScrollClickBar;//滑动条通过点击移动横屏

    [SerializeField] Button mShowInputBtn;//弹出输入数值框按钮横屏

    [SerializeField] UITakeCoinInputNumPage mInputNumPage;//输入数值框横屏

    [SerializeField] Button mAddBtn_v;//增加按钮竖屏

    [SerializeField] Button mSubBtn_v;//减少按钮竖屏

    [SerializeField] Button mBuyBtn_v;//买入按钮竖屏

    [SerializeField] Button mCloseBtn_v;//关闭按钮竖屏

    [SerializeField] Text curMoney_v;//当前保险金额竖屏

    [SerializeField] Text minStakes_v;//最小入场赌注竖屏

    [SerializeField] Text mBandarStakes_v;//Bandar入场赌注竖屏

    [SerializeField] Scrollbar mScrollbar_v;//滑动条竖屏

    [SerializeField] ButtonPointerDown mScrollClickBar_v;//滑动条通过点击移动竖屏

    [SerializeField] Button mShowInputBtn_v;//弹出输入数值框按钮竖屏

    [SerializeField] UITakeCoinInputNumPage mInputNumPage_v;//输入数值框竖屏

    [SerializeField] GameObject mInputNumPages; //横屏这个预制内的所有东西

    [SerializeField] GameObject mInputNumPages_v;//竖屏这个预制内的所有东西

    /// <summary>
    /// Start replaces this with a lookup by name. A z rotation below 45 degrees means landscape.
    /// </summary>
    [SerializeField] GameObject RenRoom;

    [SerializeField] GameObject Root_h;//横屏模式

    [SerializeField] GameObject Root_v;//竖屏模式
    private long minCoin;//最小入场金额
    private long bandarCoin;//Bandar入场金额
    private long myCoin;//我的金额
    /// <summary>
    /// This is myCoin / 2000; for example, 1,000,000 gives 500. Below 2000 coins it is 0, so the
    /// buttons add or subtract nothing, while the slider falls back to a step of 1.
    /// </summary>
    private long mStepMinMoney;//每次增减的值
    /// <summary>
    /// The stake sent on buy. It starts at the full balance in Start.
    /// </summary>
    private long mCurMoney;//当前金额
    /// <summary>
    /// Sent minus 1 in the sit-down request.
    /// </summary>
    private int mChairId;
    private string mRoomId;
    /// <summary>
    /// Set before HandleInputOk moves the sliders, so that the first slider callback skips its
    /// recompute; that callback then clears the flag.
    /// </summary>
    private bool isTrue;
    /// <summary>
    /// When true, buying sends an add-chips message instead of a sit-down request.
    /// </summary>
    private bool isScend;


    /// <summary>
    /// Only stores the values and touches no UI.
    /// </summary>
    public void InitBuyGame(long _myCoin, long _minCoin, long _bandarCoin, string _roomId, int _chairId,bool _isScend=false)
    {
        myCoin = _myCoin;
        minCoin = _minCoin;
        bandarCoin = _bandarCoin;
        mRoomId = _roomId;
        mChairId = _chairId;
        isScend = _isScend;

    }
    void Start()
    {
        // Looked up by name on every Start, overriding the serialized reference.
        RenRoom = GameObject.Find("ButtonHoom");
        mAddBtn.onClick.AddListener(HandleAddEvent);//增加按钮点击

        mSubBtn.onClick.AddListener(HandleSubEvent);//减少按钮点击

        mCloseBtn.onClick.AddListener(HandleCloseEvent);//关闭按钮点击

        mBuyBtn.onClick.AddListener(HandleBuyEvent);//买入按钮点击
        
        //-------------竖屏
        mAddBtn_v.onClick.AddListener(HandleAddEvent);//增加按钮点击

        mSubBtn_v.onClick.AddListener(HandleSubEvent);//减少按钮点击

        mCloseBtn_v.onClick.AddListener(HandleCloseEvent);//关闭按钮点击

        mBuyBtn_v.onClick.AddListener(HandleBuyEvent);//买入按钮点击



        mScrollbar.onValueChanged.AddListener(HandleScrollbarValue);//滑动条滑动
        mScrollbar_v.onValueChanged.AddListener(HandleScrollbarValue);//滑动条滑动

        // Assigned rather than added, so this replaces any earlier pointer-down handler.
        mScrollClickBar.onPointDown = HandleScrolPointDown;
        mScrollClickBar_v.onPointDown = HandleScrolPointDown;


 

        HandUpdateMoney();


        mInputNumPage.Init();
        mInputNumPage.onInputOk = HandleInputOk;
        mShowInputBtn.onClick.AddListener(OnMoneyInit);


        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = HandleInputOk;
        mShowInputBtn_v.onClick.AddListener(OnMoneyInit);


        // Matches the balance label that HandUpdateMoney just wrote.
        mCurMoney = myCoin;
    }
    void HandUpdateMoney()
    {
        // The step is derived from the balance, not from minCoin.
        mStepMinMoney = myCoin / 2000;

        minStakes.text = CoinFormat.Grouped(minCoin);

        mBandarStakes.text = CoinFormat.Grouped(bandarCoin);

        minStakes_v.text = CoinFormat.Grouped(minCoin);

        mBandarStakes_v.text = CoinFormat.Grouped(bandarCoin);

        curMoney.text = CoinFormat.Grouped(myCoin);

        curMoney_v.text = CoinFormat.Grouped(myCoin);
    }

    //点击关闭按钮
    void HandleCloseEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLOSE));
        PageManager.bas(PageManager.ul);
    }

    //滑动条值改变
    void HandleScrollbarValue(float _value)
    {
        // A zero balance leaves the stake and the labels unchanged.
        long curMoney = 0;
        if (myCoin == 0)
            return;
        if (isTrue == false)
        {
            // A full slider returns exactly myCoin, so rounding down to the step cannot drop the
            // maximum.
            if (_value == 1.0f)
            {
                curMoney = myCoin;
            }
            else
            {
                long step = mStepMinMoney > 0 ? mStepMinMoney : 1;
                // Maps the slider onto the range from minCoin to myCoin and rounds down to the
                // step. Example: myCoin 10000, minCoin 1000 and value 0.5 give step 5, then 4500,
                // then 5500.
                curMoney = ((long)(_value * (myCoin - minCoin))) / step * step + minCoin;
            }
            this.curMoney.text = CoinFormat.Grouped(curMoney);
            curMoney_v.text = CoinFormat.Grouped(curMoney);
            mCurMoney = curMoney;
            Debug.Log(curMoney + "!!!");
        }
        isTrue = false;
    }
    void OnMoneyInit()
    {
        // This also keeps the input page from clamping against an empty range.
        if (myCoin < minCoin)//当前金额不足最小入场金额就不显示输入框
            return;

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        mInputNumPage.Reset();
        mInputNumPage_v.Reset();
        // Both pages are reset, but only the one that matches the current orientation is opened.
        if (RenRoom.transform.rotation.eulerAngles.z < 45)//横屏模式
        {
            mInputNumPage.gameObject.SetActive(true);
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)//竖屏模式
        {
            mInputNumPage_v.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 横竖屏切换适配
    /// </summary>
    void Update()
    {
        // Runs every frame so that a rotation swaps the visible root straight away.
        if (RenRoom.transform.rotation.eulerAngles.z < 45)//横屏模式
        {
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)//竖屏模式
        {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
        }
        // Between 60 and 80 degrees the landscape slider copies the portrait one, and between 20
        // and 40 it is the reverse, so that whichever root appears shows the same position.
        // Changing a value fires HandleScrollbarValue.
        if (RenRoom.transform.rotation.eulerAngles.z <= 80 && RenRoom.transform.rotation.eulerAngles.z >= 60)
        {
            mScrollbar.value = mScrollbar_v.value;
        }

        if (RenRoom.transform.rotation.eulerAngles.z >= 20 && RenRoom.transform.rotation.eulerAngles.z <= 40)
        {
            mScrollbar_v.value = mScrollbar.value;
        }
        //////-------------------输入框界面在切换时根据横竖屏向对应的输入框界面切换
        if (mInputNumPages.activeSelf || mInputNumPages_v.activeSelf)
        {

            if (RenRoom.transform.rotation.eulerAngles.z < 45)//横屏模式
            {
                mInputNumPages.SetActive(true);
                mInputNumPages_v.SetActive(false);
            }
            else if (RenRoom.transform.rotation.eulerAngles.z >= 45)//竖屏模式
            {

                mInputNumPages_v.SetActive(true);
                mInputNumPages.SetActive(false);
            }
        }


    }
    //点击加按钮
    void HandleAddEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // Example: step 500 at 999,800 with myCoin 1,000,000 clamps to 1,000,000. The sliders are
        // not moved.
        mCurMoney += mStepMinMoney;
        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
        curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }
    //点击减按钮
    void HandleSubEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        // Clamps at minCoin.
        mCurMoney -= mStepMinMoney;
        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
        curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }

    /// <summary>
    /// 点击买入按钮
    /// </summary>
    void HandleBuyEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        // The page closes before the checks, so a rejected buy leaves the dialog already gone.
        PageManager.bas(PageManager.ul);//关闭本界面


        // When this returns true, a seat-taken tip is shown and nothing is sent.
        if (UIGame11Root.GetInstance().CanStakesBander(mChairId))//检测该位置上是否已有玩家


        {
            UIGame11Root.GetInstance().ShowTipsTxt(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
            PageManager.bas(PageManager.bau());//这个暂时只是用于打开prompt界面
            Debug.Log("已经有玩家坐下了");
            return;
        }


        // When this returns true, the not-Bandar tip is shown and nothing is sent.
        if (UIGame11Root.GetInstance().CanStakes(mCurMoney))


        {
            UIGame11Root.GetInstance().ShowTipsTxt(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_NotBANDAR));
            PageManager.bas(PageManager.bau());//这个暂时只是用于打开prompt界面
            Debug.Log("必须成为Bandar才能坐下");
            return;
        }





        // The add-chips message goes through PageManager, while the sit-down request goes straight
        // to NetWorkManager, with its chair index reduced by 1.
        if (isScend)
        {
            SAKONGProto.CS_SUBS_ADD_CHIPS subscend = new SAKONGProto.CS_SUBS_ADD_CHIPS();
            subscend.addToJetton = mCurMoney;
            Debug.Log("发送二次添加的钱为" + mCurMoney);
            string jsoncon = JsonUtility.ToJson(subscend);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "11", 11, jsoncon);
        }
        else
        {
            ClientProto.CS_CMD_ROOM_SITDOWN sendPro = new ClientProto.CS_CMD_ROOM_SITDOWN();//传递协议
            sendPro.cmd = 29;
            sendPro.body = new ClientProto.CS_CMD_ROOM_SITDOWN_body();//传递协议
            sendPro.body.chair = mChairId - 1;
            sendPro.body.roomid = mRoomId;
            sendPro.body.takeInJetton = mCurMoney;
            string con = JsonUtility.ToJson(sendPro);
            Debug.Log("发送的赌注为" + mCurMoney);
            NetWorkManager.Send(con, false);
        }
    }
    /// <summary>
    /// Bar
    /// </summary>
    /// <param name="_eventData"></param>
    public void HandleScrolPointDown(PointerEventData _eventData)
    {
        // Feeds the tap to both scrollbars as a drag, so the handle jumps to the pointer.
        mScrollbar.OnDrag(_eventData);
        mScrollbar_v.OnDrag(_eventData);
    }


    /// <summary>
    /// Runs the same steps as HandleScrolPointDown.
    /// </summary>
    public void HandleScrolPointDown0(PointerEventData _eventData)
    {
        mScrollbar.OnDrag(_eventData);
        mScrollbar_v.OnDrag(_eventData);
    }
    /// <summary>
    /// 输入框输入金额时
    /// </summary>
    /// <param name="_money"></param>
    public void HandleInputOk(long _money)
    {
        // Example: with myCoin 10000 and minCoin 1000, an input of 50000 becomes 10000 and sets
        // the slider to 1.0, and 5500 sets it to 0.55. mCurMoney and the labels are written after
        // the sliders move, so the typed amount is what remains.
        long curMoney = _money;
        if (curMoney >= myCoin)
        {
            curMoney = myCoin;
        }
        if (curMoney <= minCoin)
        {
            curMoney = minCoin;
        }
        isTrue = true;
        float value = (float)curMoney / (float)myCoin;
        mScrollbar.value = value;
        mScrollbar_v.value = value;

        mCurMoney = curMoney;

        this.curMoney.text = CoinFormat.Grouped(curMoney);
        Debug.Log(curMoney);
        curMoney_v.text = CoinFormat.Grouped(curMoney);
    }

    /// <summary>
    /// Runs the same steps as HandleInputOk.
    /// </summary>
    public void HandleInputOk0(long _money)
    {
        long curMoney = _money;
        if (curMoney >= myCoin)
        {
            curMoney = myCoin;
        }
        if (curMoney <= minCoin)
        {
            curMoney = minCoin;
        }
        isTrue = true;
        float value = (float)curMoney / (float)myCoin;
        mScrollbar.value = value;
        mScrollbar_v.value = value;

        mCurMoney = curMoney;

        this.curMoney.text = CoinFormat.Grouped(curMoney);
        Debug.Log(curMoney);
        curMoney_v.text = CoinFormat.Grouped(curMoney);
    }

    /// <summary>
    /// Runs the same steps as InitBuyGame.
    /// </summary>
    public void InitBuyGame0(long _myCoin, long _minCoin, long _bandarCoin, string _roomId, int _chairId, bool _isScend = false)
    {
        myCoin = _myCoin;
        minCoin = _minCoin;
        bandarCoin = _bandarCoin;
        mRoomId = _roomId;
        mChairId = _chairId;
        isScend = _isScend;
    }
}
