/*
 * Lets the player choose an amount between a minimum stake and their coin balance with a
 * scrollbar, add and subtract buttons or a numeric input page, then sends it as a sit-down or an
 * add-chips request. Every control exists twice, in a horizontal and a vertical layout, and each
 * handler writes both copies so switching layout keeps the shown amount; Update picks the layout
 * from the z rotation of a scene object found by name. SetCpon must run before Start, whose
 * SetMonery derives the step and labels from the stored coins, and mCurMoney holds the amount
 * HandleBuyEvent sends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;

public class UIBdADQBuyPage : MonoBehaviour
{
    [SerializeField]
    private Button mAddBtn;
    [SerializeField]
    private Button mSubBtn;
    [SerializeField]
    private Button mBuyBtn;
    [SerializeField]
    private Button mCloseBtn;
    [SerializeField]
    private Text curMoney;
    [SerializeField]
    private Text minStakes;
    [SerializeField]
    private Text mBandarStakes;
    [SerializeField]
    private Scrollbar mScrollbar;
    [SerializeField]
    private ButtonPointerDown mScrollClickBar;
    [SerializeField]
    private Button mShowInputBtn;
    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage;
    [SerializeField]
    private GameObject mInputNumPages;



    [SerializeField]
    private Button mAddBtn_v;
    [SerializeField]
    private Button mSubBtn_v;
    [SerializeField]
    private Button mBuyBtn_v;
    [SerializeField]
    private Button mCloseBtn_v;
    [SerializeField]
    private Text curMoney_v;
    [SerializeField]
    private Text minStakes_v;
    [SerializeField]
    private Text mBandarStakes_v;
    [SerializeField]
    private Scrollbar mScrollbar_v;
    [SerializeField]
    private ButtonPointerDown mScrollClickBar_v;
    [SerializeField]
    private Button mShowInputBtn_v;
    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage_v;
    [SerializeField]
    private GameObject mInputNumPages_v;
    [SerializeField]
    private GameObject RenRoom;
    [SerializeField]
    private GameObject Root_h;
    [SerializeField]
    private GameObject Root_v;


    private long minCoin = 0;
    private long bandarCoin = 0;
    private long myCoin = 0;
    /// <summary>
    /// Step for the add and subtract buttons and rounding unit for the scrollbar, set in SetMonery;
    /// it is 0 when myCoin is under 2000, so the buttons then only clamp the amount and no rounding
    /// happens.
    /// </summary>
    private long mStepMinMoney = 0;
    private long mCurMoney = 0;
    private int mChairId;
    private string mRoomId;

    /// <summary>
    /// Set by OnInput so the onValueChanged callback fired by its own scrollbar update skips
    /// recomputing mCurMoney; OnValueChanged clears it on that call.
    /// </summary>
    private bool isTrue = false;
    private bool isScend = false;//二次购入

    void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");

        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(HandleSubEvent);
        mCloseBtn.onClick.AddListener(HandCloseEvent);
        mBuyBtn.onClick.AddListener(HandleBuyEvent);


        mAddBtn_v.onClick.AddListener(HandleAddEvent);
        mSubBtn_v.onClick.AddListener(HandleSubEvent);
        mCloseBtn_v.onClick.AddListener(HandCloseEvent);
        mBuyBtn_v.onClick.AddListener(HandleBuyEvent);

        mScrollbar.onValueChanged.AddListener(OnValueChanged);
        mScrollbar_v.onValueChanged.AddListener(OnValueChanged);


        mScrollClickBar.onPointDown = OnScrollbarClick;
        mScrollClickBar_v.onPointDown = OnScrollbarClick;
        SetMonery();

        mInputNumPage.Init();
        mInputNumPage.onInputOk = OnInput;
        mShowInputBtn.onClick.AddListener(OnShowInputPage);

        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = OnInput;
        mShowInputBtn_v.onClick.AddListener(OnShowInputPage);

        // Starts the chosen amount at the full balance, matching the labels SetMonery just wrote.
        mCurMoney = myCoin;
    }



    void Update()
    {

        if (RenRoom.transform.rotation.eulerAngles.z < 45)
        {

            Root_h.SetActive(true);
            Root_v.SetActive(false);

        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
        {

            Root_v.SetActive(true);
            Root_h.SetActive(false);


        }

        // Between 60 and 80 degrees the horizontal bar copies the vertical one, and between 20 and
        // 40 the vertical copies the horizontal, so the hidden bar matches the visible one; each
        // assignment can fire OnValueChanged.
        if (RenRoom.transform.rotation.eulerAngles.z <= 80)
        {
            
            if (RenRoom.transform.rotation.eulerAngles.z >= 60)
            {
                mScrollbar.value = mScrollbar_v.value;

            }

        }
        if (RenRoom.transform.rotation.eulerAngles.z >= 20)
        {
          
            if (RenRoom.transform.rotation.eulerAngles.z <= 40)
            {
                mScrollbar_v.value = mScrollbar.value;
            }

        }


        // Only an already open input page is moved to the layout matching the current rotation;
        // closed pages stay closed.
        if (mInputNumPages.activeSelf || mInputNumPages_v.activeSelf)
        {
            if (RenRoom.transform.rotation.eulerAngles.z < 45)
            {

                mInputNumPages.SetActive(true);
                mInputNumPages_v.SetActive(false);

            }
            else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
            {

                mInputNumPages_v.SetActive(true);
                mInputNumPages.SetActive(false);


            }
        }


    }

    void OnValueChanged(float value)
    {
        long currentValue = 0;
        if (myCoin == 0) return;
        if (!isTrue)
        {
            if (value != 1.0f)
            {
                // Maps the bar onto minCoin..myCoin and rounds down to a step multiple, e.g.
                // myCoin 10000, minCoin 1000, step 5 and value 0.5 give 4500, still 4500 after
                // rounding, plus 1000 = 5500; only a value of exactly 1 yields the full balance.
                currentValue = (long)(value * (myCoin - minCoin));
                currentValue = mStepMinMoney > 0 ? (currentValue / mStepMinMoney) * mStepMinMoney + minCoin : currentValue + minCoin;
            }
            else
            {
                currentValue = myCoin;
            }

            curMoney.text = CoinFormat.Grouped(currentValue);
            curMoney_v.text = CoinFormat.Grouped(currentValue);
            mCurMoney = currentValue;
        }
        isTrue = false;


    }

    void OnShowInputPage()
    {
        if (myCoin < minCoin)
        {
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        mInputNumPage.Reset();
        mInputNumPage_v.Reset();

        // Only the page of the current layout is shown; Update moves it if the rotation later
        // crosses 45 degrees.
        if (RenRoom.transform.rotation.eulerAngles.z < 45)
        {
            mInputNumPage.gameObject.SetActive(true);

        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
        {
            mInputNumPage_v.gameObject.SetActive(true);

        }



        

    }

    public void OnInput(long takeCoin)
    {
        long curCoin = takeCoin;
        // Clamps the typed amount into minCoin..myCoin; the minimum check runs last, so if myCoin
        // is below minCoin the result is minCoin.
        if (curCoin >= myCoin)
        {
            curCoin = myCoin;
        }

        if (curCoin <= minCoin)
        {
            curCoin = minCoin;
        }
        isTrue = true;
        // Bar position is the amount's share of the balance, e.g. 5500 of 10000 gives 0.55;
        // mCurMoney and the labels are then set directly rather than through the callback.
        var dist = (float)curCoin / (float)myCoin;
        mScrollbar.value = dist;
        mScrollbar_v.value = dist;
        mCurMoney = curCoin;
        curMoney.text = CoinFormat.Grouped(curCoin);
        curMoney_v.text = CoinFormat.Grouped(curCoin);

    }
    /// <summary>
    /// Stores the context read by SetMonery and HandleBuyEvent; Start reads it once, so this must
    /// be called first. isScend true makes a buy send an add-chips message instead of a sit-down
    /// request.
    /// </summary>
    public void SetCpon(long myCoin, long minCoin, long bandar, string mRoomId, int mChairId, bool isScend=false)
    {
        this.myCoin = myCoin;
        this.minCoin = minCoin;
        this.bandarCoin = bandar;
        this.mRoomId = mRoomId;
        this.mChairId = mChairId;
        this.isScend = isScend;

    }

    void HandleAddEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        // Adds one step and caps at the balance, e.g. 9998 plus 5 becomes 10000 when myCoin is
        // 10000; the scrollbar itself is not moved.
        mCurMoney += mStepMinMoney;
        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
        curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }
    void HandleSubEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));

        mCurMoney -= mStepMinMoney;
        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }
        curMoney.text = CoinFormat.Grouped(mCurMoney);
        curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }
    void HandCloseEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLOSE));

        PageManager.bas(PageManager.ue);
    }

    /// <summary>
    /// Passes a press on the bar's click area to both scrollbars as a drag event, so a tap moves
    /// them as dragging would.
    /// </summary>
    public void OnScrollbarClick(PointerEventData data)
    {
        mScrollbar.OnDrag(data);
        mScrollbar_v.OnDrag(data);
    }
    void HandleBuyEvent()

    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // This runs before the checks below, so it happens even when one of them returns early.
        PageManager.bas(PageManager.ue);

        // An occupied seat, or a true result from JudgeToChouMa for the chosen amount, shows a
        // status tip, passes PageManager.bau() to PageManager.bas and sends nothing.
        if (UIGame10Root.GetInstance().CheckChairHasPlayer(mChairId))
        {
            UIGame10Root.GetInstance().ShowStatusTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
            PageManager.bas(PageManager.bau());
            UnityEngine.Debug.Log("已经有玩家坐下了");
            return;
        }
        if (UIGame10Root.GetInstance().JudgeToChouMa(mCurMoney))
        {
            UIGame10Root.GetInstance().ShowStatusTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_NotBANDAR));
            PageManager.bas(PageManager.bau());
            UnityEngine.Debug.Log("必须成为Bandar才能坐下");

            return;
        }
        if (isScend)
        {
            DrariTia.CS_SUBS_ADD_CHIPS m_sendBetInfo = new DrariTia.CS_SUBS_ADD_CHIPS();
            m_sendBetInfo.addToJetton = mCurMoney;
            Debug.Log( "发送二次添加的钱为" + mCurMoney);
            string str = JsonUtility.ToJson(m_sendBetInfo);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "10", (int)DrariTia.SubCommand.CMD_TYPE_SUBS_ADD_CHIPS, str);
        }
        else
        {
            ClientProto.CS_CMD_ROOM_SITDOWN body = new ClientProto.CS_CMD_ROOM_SITDOWN();
            body.cmd = (int)ClientProto.CommandId.CMD_ROOM_SITDOWN;
            body.body = new ClientProto.CS_CMD_ROOM_SITDOWN_body();
            body.body.chair = mChairId - 1;  //客户端传0-4，而不是1-5
            body.body.roomid = mRoomId;
            body.body.takeInJetton = mCurMoney;
            var json = JsonUtility.ToJson(body);
            Debug.Log("发送的赌注为" + mCurMoney);
            NetWorkManager.Send(json, false);
        }
    }
    void SetMonery()
    {
        // Integer division by 2000, e.g. a balance of 10000 gives a step of 5 and 1999 gives 0.
        mStepMinMoney = (long)myCoin / 2000;
        minStakes.text = CoinFormat.Grouped(minCoin);
        mBandarStakes.text = CoinFormat.Grouped(bandarCoin);

        minStakes_v.text = CoinFormat.Grouped(minCoin);
        mBandarStakes_v.text = CoinFormat.Grouped(bandarCoin);

        curMoney.text = CoinFormat.Grouped(myCoin);
        curMoney_v.text = CoinFormat.Grouped(myCoin);
    }


}
