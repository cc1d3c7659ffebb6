/*
 * Drives a stake-entry panel that exists in two copies, a horizontal set of controls and a
 * vertical set suffixed _v, with every change written to both copies. UpdateData must run before
 * Start, because Start derives the cap curLimit from the balance and the table maximum, and
 * Update_Label derives the step size from that cap. The stake curCoin can change through the
 * preset amount buttons, the add and subtract buttons, the scrollbar, or the numeric input page.
 * mAddSubFormCount stops a scrollbar update made in code from being recomputed in the same frame.
 * Each frame, Update picks the visible copy from RenRoom's z rotation and runs the countdown,
 * which closes the panel when it reaches zero. Confirm sends the stake as JSON and closes the
 * page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using ClientProto;

public class UIBandarADQStakesPage : MonoBehaviour
{
    /// <summary>
    /// Horizontal-layout controls; each one has a counterpart in the _v group below, and every
    /// handler updates both.
    /// </summary>
    [SerializeField]
    Button mAddBtn;
    [SerializeField]
    Button mSubBtn;
    [SerializeField]
    Button mConfirm;
    [SerializeField]
    Button mClear;
    [SerializeField]
    Button mCloseBtn;
    [SerializeField]
    Text myMoney;
    [SerializeField]
    Text minStakes;
    [SerializeField]
    Text maxStakes;
    [SerializeField]
    Text curStakes;
    [SerializeField]
    Scrollbar mScrollbar;
    [SerializeField]
    ButtonPointerDown mScrollClickBar;
    [SerializeField]
    Image mTime;
    [SerializeField]
    Sprite[] mTimeNums;
    [SerializeField]
    Transform btnList;
    [SerializeField]
    Button mShowInputBtn;
    [SerializeField]
    UITakeCoinInputNumPage mInputNumPage;

    [SerializeField]
    Button mAddBtn_v;
    [SerializeField]
    Button mSubBtn_v;
    [SerializeField]
    Button mConfirm_v;
    [SerializeField]
    Button mClear_v;
    [SerializeField]
    Button mCloseBtn_v;
    [SerializeField]
    Text myMoney_v;
    [SerializeField]
    Text minStakes_v;
    [SerializeField]
    Text maxStakes_v;
    [SerializeField]
    Text curStakes_v;
    [SerializeField]
    Scrollbar mScrollbar_v;
    [SerializeField]
    ButtonPointerDown mScrollClickBar_v;
    [SerializeField]
    Image mTime_v;
    [SerializeField]
    Transform btnList_v;
    [SerializeField]
    Button mShowInputBtn_v;
    [SerializeField]
    UITakeCoinInputNumPage mInputNumPage_v;


    /// <summary>
    /// Overwritten in Start by a scene lookup; its z rotation selects which layout is shown.
    /// </summary>
    [SerializeField]
    GameObject RenRoom;

    [SerializeField]
    GameObject Root_h;
    [SerializeField]
    GameObject Root_v;
    //当前钱数
    private long curCoin;
    //自己的钱数
    private long myCoin;
    //最小钱数
    private long minCoin;
    //最大钱数
    private long maxCoin;
    //自己钱数的200份
    private long mStepMinMoney;
    //当前纸牌消失倒计时
    int index = 9;

    float time;
    bool countDown = true;
    //是否点击了按钮
    bool isBtn;
    //动态控制加减按钮和进度条增长
    long curLimit;
    //这一帧是否可以计算
    int mAddSubFormCount = -1;

    private void OnbtnClickItem(GameObject go, PointerEventData eventData)
    {
        // Stamping the frame here keeps the scrollbar assignment below from re-quantizing the
        // exact sum into step multiples.
        mAddSubFormCount = Time.frameCount;

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Each preset button's GameObject name is its amount, so every child of btnList must be
        // named with a plain integer, or long.Parse throws.
        long curMoney = long.Parse(go.name);

        curCoin += curMoney;
        long maxMoney = 0;
        // The cap here is taken from the fields directly instead of curLimit, with the same rule:
        // the lower of the table maximum and the balance.
        if(myCoin > maxCoin)
        {
            maxMoney = maxCoin;
        }
        else
        {
            maxMoney = myCoin;
        }
        if(curCoin >= maxMoney)
        {
            curCoin = maxMoney;
        }
        // The scrollbar position is the stake as a fraction of the cap, for example 2500 of 10000
        // gives 0.25.
        float value = curCoin*1.0f / maxMoney ;
        mScrollbar.value = value;
        mScrollbar_v.value = value;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }

    private void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");
        if (myCoin > maxCoin)
        {
            curLimit = maxCoin;
        }
        else
        {
            curLimit = myCoin;
        }
        // Registered only once in Start, not in OnEnable, so enabling the panel again does not
        // stack more preset handlers.
        for (int i = 0; i < btnList.childCount; i++)
        {
            EventTriggerListener.GetOrCreate(btnList.GetChild(i).gameObject).onClick += OnbtnClickItem;
        }
        for (int i = 0; i < btnList_v.childCount; i++)
        {
            EventTriggerListener.GetOrCreate(btnList_v.GetChild(i).gameObject).onClick += OnbtnClickItem;
        }
        // Runs after the handlers are attached, because it destroys the listener, and with it the
        // handler, on any preset above curLimit.
        UpdateButtonVisiable();
        Update_Label();

        mInputNumPage.Init();
        mInputNumPage.onInputOk = takeCoinTest;

        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = takeCoinTest;

        mShowInputBtn.onClick.AddListener(addMoneyTest);
        mShowInputBtn_v.onClick.AddListener(addMoneyTest);
    }

    /// <summary>
    /// 更新label信息
    /// </summary>
    void Update_Label()
    {
        Debug.Log("当前我的最大钱数为" + curLimit + "当前我的钱为" + myCoin);
        // The step is one two-hundredth of the cap, using integer division; a cap under 200 gives
        // a step of 0, which turns add and subtract into no-ops and makes the scrollbar
        // unquantized.
        mStepMinMoney = curLimit / 200;
        Debug.Log("mStepMinMoney" + mStepMinMoney);
       
        minStakes.text = CoinFormat.Kmb2(minCoin);
        myMoney.text = CoinFormat.Kmb2(myCoin);
        maxStakes.text = CoinFormat.Kmb2(maxCoin);

        minStakes_v.text = CoinFormat.Kmb2(minCoin);
        myMoney_v.text = CoinFormat.Kmb2(myCoin);
        maxStakes_v.text = CoinFormat.Kmb2(maxCoin);

        //初始化当前下注为最小值
        curStakes.text = CoinFormat.Kmb2(minCoin);
        curStakes_v.text = CoinFormat.Kmb2(minCoin);
    }

    /// <summary>
    /// 注册登记
    /// </summary>
    private void OnEnable()
    {
        // Listeners are added on every enable and removed in OnDisable, so they never stack.
        mCloseBtn.onClick.AddListener(ClickCloseButton);
        mClear.onClick.AddListener(ClickMaxButton);
        mConfirm.onClick.AddListener(ClickConfirmButton);
        mScrollbar.onValueChanged.AddListener(OnScrollbarChange);
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(HandleSubEvent);

        mCloseBtn_v.onClick.AddListener(ClickCloseButton);
        mClear_v.onClick.AddListener(ClickMaxButton);
        mConfirm_v.onClick.AddListener(ClickConfirmButton);
        mScrollbar_v.onValueChanged.AddListener(OnScrollbarChange);
        mAddBtn_v.onClick.AddListener(HandleAddEvent);
        mSubBtn_v.onClick.AddListener(HandleSubEvent);

        // These are plain assignments, not subscriptions, so they replace any earlier handler and
        // are not undone in removeButtonEvents.
        mScrollClickBar.onPointDown = OnDragImage;
        mScrollClickBar_v.onPointDown = OnDragImage;
    }
    /// <summary>
    /// 取消登记
    /// </summary>
    void removeButtonEvents()
    {
        mCloseBtn.onClick.RemoveListener(ClickCloseButton);
        mClear.onClick.RemoveListener(ClickMaxButton);
        mConfirm.onClick.RemoveListener(ClickConfirmButton);

        mCloseBtn_v.onClick.RemoveListener(ClickCloseButton);
        mClear_v.onClick.RemoveListener(ClickMaxButton);
        mConfirm_v.onClick.RemoveListener(ClickConfirmButton);

        mScrollbar.onValueChanged.RemoveListener(OnScrollbarChange);
        mAddBtn.onClick.RemoveListener(HandleAddEvent);
        mSubBtn.onClick.RemoveListener(HandleSubEvent);
        mScrollbar_v.onValueChanged.RemoveListener(OnScrollbarChange);
        mAddBtn_v.onClick.RemoveListener(HandleAddEvent);
        mSubBtn_v.onClick.RemoveListener(HandleSubEvent);
    }
    private void OnDisable()
    {
        removeButtonEvents();
    }
    void ClickCloseButton()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLOSE));
        PageManager.bas(PageManager.uh);
    }
    /// <summary>
    /// Stores the table limits and the balance, resets the stake to the minimum, and seeds the
    /// countdown value; it needs to be called before Start.
    /// </summary>
    public void UpdateData(int min, int max, long money,int i)
    {
        minCoin = min;
        maxCoin = max;
        myCoin = money;
        index = i;
        curCoin = min;
    }
    void OnScrollbarChange(float value)
    {
        // Skips frames in which a preset or typed value has already set curCoin and moved the
        // scrollbar in code.
        if (mAddSubFormCount != Time.frameCount)
        {
            long maxCoinTest = 0;
            if (myCoin > maxCoin)
            {
                maxCoinTest = maxCoin;
            }
            else
            {
                maxCoinTest = myCoin;
            }
            Debug.Log("当前的Value为" + value);
            // The top of the bar maps exactly to the cap, so rounding down to steps never leaves
            // the maximum unreachable.
            if(value ==1 )
            {
                curCoin = maxCoinTest;
            }
            else
            {
                Debug.Log("当前的钱为" + maxCoinTest + "mStepMinMoney" + mStepMinMoney + "minCoin" + minCoin);
                // Maps value onto the range from minCoin to the cap and floors the result to a
                // multiple of the step, then adds minCoin back. Example: minCoin 100, cap 10000,
                // step 50, value 0.5 gives 4950, which is 99 steps of 50, plus 100, for a stake of
                // 5050.
                curCoin = mStepMinMoney > 0 ? ((long)(value * (maxCoinTest - minCoin)) / (mStepMinMoney)) * (mStepMinMoney) + minCoin : (long)(value * (maxCoinTest - minCoin)) + minCoin;
            }
            curStakes.text = CoinFormat.Kmb2(curCoin);
            curStakes_v.text = CoinFormat.Kmb2(curCoin);
        }
        
    }

    private void OnDestroy()
    {
    }

    void addMoneyTest()
    {
        // If the balance is below the table minimum, the typed-input page does not open.
        if (myCoin < minCoin)
        {
            return;
        }

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        mInputNumPage.Reset();
        mInputNumPage_v.Reset();
        // Opens only the input page that matches the current layout; Update keeps swapping them
        // while one is open.
        if (RenRoom.transform.rotation.eulerAngles.z < 45)
        {
            mInputNumPage.gameObject.SetActive(true);
            mInputNumPage_v.gameObject.SetActive(false);
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
        {
            mInputNumPage_v.gameObject.SetActive(true);
            mInputNumPage.gameObject.SetActive(false);
        }
    }

    void HandleSubEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Lowers the stake by one step and never goes below the minimum; the scrollbar is not
        // moved here.
        curCoin -= mStepMinMoney;
        if (curCoin <= minCoin)
        {
            curCoin = minCoin;
        }
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }

    public void OnDragImage(PointerEventData data)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Passes a pointer press on the bar area to both scrollbars, so the handle jumps to the
        // pressed point and OnScrollbarChange recomputes the stake.
        mScrollbar.OnDrag(data);
        mScrollbar_v.OnDrag(data);
    }
    void ClickMaxButton()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Moves both bars to the bottom and resets the stake to the table minimum.
        mScrollbar.GetComponent<Scrollbar>().value = 0;
        mScrollbar_v.GetComponent<Scrollbar>().value = 0;
        curCoin = minCoin;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }


    void ClickConfirmButton()
    {
        // Stops the countdown, so the auto-close in Update_Time_Controller can no longer fire
        // after the bet is sent.
        countDown = false;
        DrariTia.CS_SUBS_SEND_BET bet = new DrariTia.CS_SUBS_SEND_BET();
        // The stake is sent narrowed to int, inside a JsonUtility-serialized message.
        bet.betCount = (int)curCoin;
        Debug.Log("向服务器发送的钱数为"+curCoin);
        string value = JsonUtility.ToJson(bet);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "10", 2, value);
        PageManager.bas(PageManager.uh);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
    }

    /// <summary>
    /// Callback for both input pages. It clamps the typed amount to the cap first and to the
    /// minimum second, so the minimum wins when the cap is below it. Example: cap 10000, input
    /// 25000 gives 10000 and progress 1.
    /// </summary>
    public void takeCoinTest(long coin)
    {
        long coinNew = coin;
        if (coinNew > curLimit)
        {
            coinNew = curLimit;
        }
        if (coinNew <= minCoin)
        {
            coinNew = minCoin;
        }
        // Stamps the frame before the scrollbars move, so OnScrollbarChange keeps the exact typed
        // amount instead of snapping it to a step.
        mAddSubFormCount = Time.frameCount;
        float progress = (coinNew * 1.0f) / curLimit;
        
        curCoin = coinNew;
        curStakes.text = CoinFormat.Kmb2(coinNew);
        curStakes_v.text = CoinFormat.Kmb2(coinNew);
        mScrollbar.value = progress;
        mScrollbar_v.value = progress;
    }

    /// <summary>
    /// 开启或关闭按钮
    /// </summary>
    void UpdateButtonVisiable()
    {
        for (int i = 0; i < btnList.childCount; i++)
        {
            // A preset stays usable only if its amount, parsed from the child name, is within
            // curLimit; otherwise it is disabled, tinted gray, and loses its EventTriggerListener.
            if (curLimit >= long.Parse(btnList.GetChild(i).name))
            {
                if (!btnList.GetChild(i).gameObject.GetComponent<Button>().enabled)
                {
                    btnList.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
                }
                if (!btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                {
                    // A listener added here is a new component with no onClick handlers attached.
                    btnList.GetChild(i).gameObject.AddComponent<EventTriggerListener>();
                }
                btnList.GetChild(i).GetComponent<Image>().color = Color.white;
                btnList.GetChild(i).Find("Image").GetComponent<Image>().color = Color.white;

            }
            else
            {
                if (btnList.GetChild(i).gameObject.GetComponent<Button>().enabled)
                {
                    btnList.GetChild(i).gameObject.GetComponent<Button>().enabled = false;
                }
                Destroy(btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>());
                btnList.GetChild(i).GetComponent<Image>().color = Color.gray;
                btnList.GetChild(i).Find("Image").GetComponent<Image>().color = Color.gray;
            }
        }
        // Same pass for the vertical layout's presets.
        for(int i = 0; i < btnList_v.childCount; i++)
        {
            if (curLimit >= long.Parse(btnList_v.GetChild(i).name))
            {
                if (!btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled)
                {
                    btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
                }
                if (!btnList_v.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                {
                    btnList_v.GetChild(i).gameObject.AddComponent<EventTriggerListener>();
                }
                btnList_v.GetChild(i).GetComponent<Image>().color = Color.white;
                btnList_v.GetChild(i).Find("Image").GetComponent<Image>().color = Color.white;

            }
            else
            {
                if (btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled)
                {
                    btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled = false;
                }
                Destroy(btnList_v.GetChild(i).gameObject.GetComponent<EventTriggerListener>());
                btnList_v.GetChild(i).GetComponent<Image>().color = Color.gray;
                btnList_v.GetChild(i).Find("Image").GetComponent<Image>().color = Color.gray;
            }
        }
    }

    void Update_Time_Controller()
    {
        if (countDown)
        {
            // The remaining seconds come from UIGame10Root each frame, not from a local timer.
            index = UIGame10Root.GetInstance().index;
            if (index <= 3)
            {
                // Values of 3 and below use the red digit sprites from UIGame10Root.
                mTime.sprite = UIGame10Root.GetInstance().redTimeCD[index % 10];
            }
            else
            {
                mTime.sprite = mTimeNums[index % 10];
            }

            //单位 个位
            if (index >= 10)
            {
                mTime.transform.parent.Find("Image1").gameObject.SetActive(true);
                mTime.transform.parent.Find("Image1").GetComponent<Image>().sprite = mTimeNums[index / 10];
                mTime.GetComponent<RectTransform>().anchoredPosition = new Vector2(23, -4.5f);
            }
            else
            {
                mTime.transform.parent.Find("Image1").gameObject.SetActive(false);
                mTime.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4.5f);
            }
            // When the countdown runs out, the stake resets to the minimum and the panel closes
            // without sending a bet.
            if (index <= 0)
            {
                curCoin = minCoin;
                index = 9;
                ClickCloseButton();
                return;
            }
        }
    }

    void HandleAddEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Stepping up is capped at the lower of the table maximum and the balance.
        curCoin += mStepMinMoney;
        if (curCoin >= curLimit)
        {
            curCoin = curLimit;
        }
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }

    private void Update()
    {
        Update_Time_Controller();
        // Below 45 degrees of z rotation the horizontal layout is shown; at 45 and above, the
        // vertical one.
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
        // In the bands of 60 to 80 and 20 to 40 degrees, one bar copies the other, so the layout
        // about to appear already shows the same position.
        if(RenRoom.transform.rotation.eulerAngles.z <= 80 && RenRoom.transform.rotation.eulerAngles.z >= 60)
        {
            mScrollbar.value = mScrollbar_v.value;
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 20 && RenRoom.transform.rotation.eulerAngles.z <= 40)
        {
            mScrollbar_v.value = mScrollbar.value;
        }
        // While either input page is open, only the copy that matches the current orientation
        // stays visible.
        if (mInputNumPage.gameObject.activeSelf == true || mInputNumPage_v.gameObject.activeSelf == true)
        {
            if (RenRoom.transform.rotation.eulerAngles.z < 45)
            {
                mInputNumPage.gameObject.SetActive(true);
                mInputNumPage_v.gameObject.SetActive(false);
            }
            else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
            {
                mInputNumPage_v.gameObject.SetActive(true);
                mInputNumPage.gameObject.SetActive(false);
            }
        }

    }
}
