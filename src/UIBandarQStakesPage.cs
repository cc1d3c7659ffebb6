/*
 * Lets the player pick a bet between the table minimum and the smaller of their own coins and the
 * table maximum, then either sends it as a game message or closes on timeout. Every control exists
 * twice, once under a horizontal root and once under a vertical one. Update shows whichever
 * matches the z rotation of the object found as ButtonHoom, and both copies share one curCoin.
 * SetMsg or SetStakesMsg must supply the limits before Start, which derives curLimit and the
 * slider step once. Chips, the +/- buttons, the typed-amount page and the scrollbar all write
 * curCoin, and programmatic bar moves are stamped with the frame number so the bar's change
 * handler skips them.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;
public class UIBandarQStakesPage:MonoBehaviour
{
    [SerializeField]
    private Button mAddBtn;//+
    [SerializeField]
    private Button mSubBtn;//-
    [SerializeField]
    private Button mConfirm;//确认
    [SerializeField]
    private Button mClear;//清零
    [SerializeField]
    private Button mCloseBtn;//X关闭

    [SerializeField]
    private Text myMoney;//我的金额
    [SerializeField]
    private Text minStakes;//最低下注金额
    [SerializeField]
    private Text maxStakes;//最高下注金额
    [SerializeField]
    private Text curStakes;//当前下注金额

    [SerializeField]
    private Scrollbar mScrollbar;//滑动条
    [SerializeField]
    private ButtonPointerDown mScrollClickBar;

    [SerializeField]
    private Image mTime;//时间戳
    [SerializeField]
    private Sprite[] mTimeNums;//时间戳图片组合

    [SerializeField]
    private Transform btnList; //按钮列表

    [SerializeField]
    private Button mShowInputBtn;//输入金额按钮
    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage;//输入金额界面

    //竖列
    [SerializeField]
    private Button mAddBtn_v;//+
    [SerializeField]
    private Button mSubBtn_v;//-
    [SerializeField]
    private Button mConfirm_v;//确认
    [SerializeField]
    private Button mClear_v;//清零
    [SerializeField]
    private Button mCloseBtn_v;//X关闭

    [SerializeField]
    private Text myMoney_v;//我的金额
    [SerializeField]
    private Text minStakes_v;//最低下注金额
    [SerializeField]
    private Text maxStakes_v;//最高下注金额
    [SerializeField]
    private Text curStakes_v;//当前下注金额

    [SerializeField]
    private Scrollbar mScrollbar_v;//滑动条
    [SerializeField]
    private ButtonPointerDown mScrollClickBar_v;

    [SerializeField]
    private Image mTime_v;//时间戳

    [SerializeField]
    private Transform btnList_v; //按钮列表

    [SerializeField]
    private Button mShowInputBtn_v;//输入金额按钮
    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage_v;//输入金额界面

    private long curCoin; //当前金额

    private long myCoin;//我的金额

    private long minCoin;//最小金额

    private long maxCoin;//最大金额

    private long mStepMinMoney;//每阶的金额

    private float time;

    private int index=9;//时间倒数

    private bool countDown = true;//时间倒数开关

    private bool isBtn;

    /// <summary>
    /// Set once in Start to the smaller of myCoin and maxCoin. It caps the typed amount and the +
    /// button, sizes the step, and divides bar positions in OnInputOk and OnValueChange.
    /// </summary>
    private long curLimit;//可押注上线

    /// <summary>
    /// Start replaces any Inspector value with the object found as ButtonHoom, and a z rotation
    /// under 45 degrees selects the horizontal layout. eulerAngles.z lies in 0–360, so a tilt of
    /// -10 reads as 350 and selects the vertical one.
    /// </summary>
    [SerializeField]
    private GameObject RenRoom;

    [SerializeField]
    private GameObject Root_h;

    [SerializeField]
    private GameObject Root_v;

    /// <summary>
    /// Frame number of the last programmatic change to curCoin. Starting at -1 never matches
    /// Time.frameCount, so the first drag is honoured.
    /// </summary>
    private int mAddSubFormCount = -1;//限定OnValuechanged只被调用一次

    /// <summary>
    /// 滚动条被拖拽
    /// </summary>
    /// <param name="value"></param>
    private void OnScrollBarValueChanged(float value)
    {
        // Setting bar values from code fires onValueChanged in the same frame. Skipping when the
        // frame matches stops the slider formula from overwriting an amount that chips or typed
        // input just set.
        if (mAddSubFormCount != Time.frameCount)
        {
            long maxLimit = 0;
            if (myCoin <= maxCoin)
                maxLimit = myCoin;
            else
                maxLimit = maxCoin;

            Debug.Log("当前的Value为" + value);
            // The top end is assigned directly, so the full amount is reachable even when the
            // range is not a multiple of the step.
            if (value == 1)
            {
                curCoin = maxLimit;
            }
            else
            {
                Debug.Log("当前的钱为" + maxLimit + "mStepMinMoney" + mStepMinMoney + "minCoin" + minCoin);
                // Scales the bar over the range above minCoin, truncates down to a multiple of the
                // step, then adds minCoin back. With minCoin 1000, maxLimit 20000, step 100 and
                // value 0.337: 0.337 × 19000 = 6403, truncated to 6400, giving 7400.
                curCoin = ((long)(value * (maxLimit - minCoin))) / mStepMinMoney * mStepMinMoney + minCoin;
            }
            curStakes.text = CoinFormat.Kmb2(curCoin);
            curStakes_v.text = CoinFormat.Kmb2(curCoin);
        }
    }
    /// <summary>
    /// Add++ SubSub
    /// </summary>
    /// <param name="go"></param>
    /// <param name="eventData"></param>
    private void OnAddSubListen(GameObject go, PointerEventData eventData)
    {
        // Stamped before the bars move below, so the onValueChanged that follows is ignored.
        mAddSubFormCount = Time.frameCount;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // The chip's GameObject name is its amount, so a name that is not a number throws here.
        long number = long.Parse(go.name);
        curCoin = curCoin + number;
        long maxLimit = 0;
        if (myCoin > maxCoin)
            maxLimit = maxCoin;
        else
            maxLimit = myCoin;
        // Only the upper bound is enforced: the sum is capped at the smaller of myCoin and
        // maxCoin.
        if (curCoin >= maxLimit)
            curCoin = maxLimit;
        // The bar position is the ratio to maxLimit rather than to the range above minCoin, so
        // 5000 of 20000 gives 0.25.
        float curValue = curCoin / (float)maxLimit;
        mScrollbar.value = curValue;
        mScrollbar_v.value = curValue;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }

    // Use this for initialization
    void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");
        // Computed once, so limits passed to SetMsg after Start do not reach curLimit, the step or
        // the chip states.
        if (myCoin > maxCoin)
            curLimit = maxCoin;
        else
            curLimit = myCoin;

        // Start runs once, so these += subscriptions are not repeated. Chips above the limit lose
        // their listener component in SetBtnList right after, which drops this handler for them.
        for (int i = 0; i < btnList.childCount; i++)
        {
            EventTriggerListener.GetOrCreate(btnList.GetChild(i).gameObject).onClick += OnAddSubListen;
        }
        for (int i = 0; i < btnList_v.childCount; i++)
        {
            EventTriggerListener.GetOrCreate(btnList_v.GetChild(i).gameObject).onClick += OnAddSubListen;
        }
        // Both calls read curLimit, so they must follow its assignment.
        SetBtnList();
        SetTextInfo();

        //---输入界面
        mInputNumPage.Init();
        // Both input pages report through OnInputOk, so a typed amount is applied the same way
        // whichever layout was used.
        mInputNumPage.onInputOk = OnInputOk;

        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = OnInputOk;

        mShowInputBtn.onClick.AddListener(ShowInput);
        mShowInputBtn_v.onClick.AddListener(ShowInput);
        //---
    }

    /// <summary>
    /// Same as OnScrollClickDown: feeds one press into the drag handling of both bars so they move
    /// together.
    /// </summary>
    public void OnPointDown(PointerEventData e)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        mScrollbar.OnDrag(e);
        mScrollbar_v.OnDrag(e);
    }

    private void CountDown()
    {
        if (countDown)
        {
            // The countdown value is read from UIGame9Root on every call rather than counted here,
            // so the timer given to SetMsg is overwritten on the first Update.
            index = UIGame9Root.GetInstance().index;
            // From 3 down, the units digit comes from UIGame9Root's red sprite set instead of
            // mTimeNums.
            if (index <= 3)
            {
                mTime.sprite = UIGame9Root.GetInstance().redTimeCD[index % 10];
                mTime_v.sprite = UIGame9Root.GetInstance().redTimeCD[index % 10];
            }
            else
            {
                mTime.sprite = mTimeNums[index % 10];
                mTime_v.sprite = mTimeNums[index % 10];
            }
            // Two-digit values show the tens digit in the sibling named Image1 and shift the units
            // image right (23 horizontal, 20 vertical). For 15 this gives units sprite 5 and tens
            // sprite 1.
            if (index >= 10)
            {
                mTime.transform.parent.Find("Image1").gameObject.SetActive(true);
                mTime.transform.parent.Find("Image1").GetComponent<Image>().sprite = mTimeNums[index / 10];
                mTime.GetComponent<RectTransform>().anchoredPosition = new Vector2(23f, -4.5f);

                mTime_v.transform.parent.Find("Image1").gameObject.SetActive(true);
                mTime_v.transform.parent.Find("Image1").GetComponent<Image>().sprite = mTimeNums[index / 10];
                mTime_v.GetComponent<RectTransform>().anchoredPosition = new Vector2(20f, -4.5f);
            }
            else
            {
                mTime.transform.parent.Find("Image1").gameObject.SetActive(false);
                mTime.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -4.5f);

                mTime_v.transform.parent.Find("Image1").gameObject.SetActive(false);
                mTime_v.GetComponent<RectTransform>().anchoredPosition =new Vector2(0f, -4.5f);
            }
            // On timeout the amount returns to the minimum and the page closes without sending a
            // bet.
            if (index <= 0)
            {
                curCoin = minCoin;
                index = 9;
                OnClickClose();
            }
        }
    }
    //界面要设置的值
    private void SetTextInfo()
    {
        Debug.Log("当前我的最大钱数为" + curLimit+"当前我的钱为"+myCoin);
        // Splits curLimit into about 200 steps, with a floor of 1. A limit of 20000 gives 100,
        // while a limit of 150 gives 0 and is raised to 1.
        mStepMinMoney = ((long)curLimit / 200);
        if (mStepMinMoney < 1)
            mStepMinMoney = 1;
        Debug.Log("mStepMinMoney" + mStepMinMoney);
        minStakes.text = CoinFormat.Kmb2(minCoin);
        myMoney.text = CoinFormat.Kmb2(myCoin);
        maxStakes.text = CoinFormat.Kmb2(maxCoin);
        minStakes_v.text = CoinFormat.Kmb2(minCoin);
        myMoney_v.text = CoinFormat.Kmb2(myCoin);
        maxStakes_v.text = CoinFormat.Kmb2(maxCoin);
        // Shows minCoin as the current amount, matching the curCoin that SetMsg and SetStakesMsg
        // assign.
        curStakes.text = CoinFormat.Kmb2(minCoin);
        curStakes_v.text = CoinFormat.Kmb2(minCoin);
    }
    private void Update()
    {
        // Runs on every frame until ClickConfirm clears countDown.
        CountDown();
        // The else-if condition is the complement of this one, so exactly one of the two roots is
        // left active each frame.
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

        // Between 60 and 80 degrees the vertical layout is showing and the hidden horizontal bar
        // takes its value; between 20 and 40 the reverse happens. Between 40 and 60 neither bar is
        // copied. A changed value fires onValueChanged, which recomputes curCoin from the same
        // position.
        if (RenRoom.transform.rotation.eulerAngles.z >= 60 && RenRoom.transform.rotation.eulerAngles.z <= 80)
        {
            mScrollbar.value = mScrollbar_v.value;
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 20 && RenRoom.transform.rotation.eulerAngles.z <= 40)
        {
            mScrollbar_v.value = mScrollbar.value;
        }
        // An open input page is moved to the current layout when the device turns, keeping only
        // one of the two visible.
        if (mInputNumPage.gameObject.activeSelf || mInputNumPage_v.gameObject.activeSelf)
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

    /// <summary>
    /// 输入金额界面 回调
    /// </summary>
    /// <param name="money"></param>
    public void OnInputOk(long money)
    {
        long curMoney = money;
        // Clamps to curLimit first and then to minCoin, so minCoin wins when curLimit is below it.
        // With curLimit 20000 and minCoin 1000, 50000 becomes 20000 (bar at 1) and 500 becomes
        // 1000 (bar at 0.05).
        if (curMoney > curLimit)
            curMoney = curLimit;
        if (curMoney <= minCoin)
            curMoney = minCoin;
        // Stamped so the bar updates below do not snap the typed amount to a step.
        mAddSubFormCount = Time.frameCount;
        float value = (float)curMoney / (float)curLimit;
        curCoin = curMoney;
        curStakes.text = CoinFormat.Kmb2(curMoney);
        curStakes_v.text = CoinFormat.Kmb2(curMoney);
        mScrollbar.value = value;
        mScrollbar_v.value = value;
    }

    #region ==========================================按钮事件===========================
    /// <summary>
    /// 设置金额按钮
    /// </summary>
    private void ShowInput()
    {
        // When the player holds less than the minimum, the input page does not open and no sound
        // plays.
        if (myCoin < minCoin)
        {
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // Both pages are reset, since Update may switch between them while one is open.
        mInputNumPage.Reset();
        mInputNumPage_v.Reset();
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
    /// <summary>
    /// ScrollbarClick
    /// </summary>
    /// <param name="e"></param>
    public void OnScrollClickDown(PointerEventData e)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        mScrollbar.OnDrag(e);
        mScrollbar_v.OnDrag(e);
    }
    /// <summary>
    /// 点击关闭
    /// </summary>
    private void OnClickClose()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLOSE));
        PageManager.bas(PageManager.ua);
    }
    /// <summary>
    /// 清除
    /// </summary>
    private void ClickClear()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // If a bar was not already at 0, this fires OnScrollBarValueChanged, which yields 0 / step
        // × step + minCoin = minCoin. The assignment below covers the case where the value did not
        // change and no event fired.
        mScrollbar.GetComponent<Scrollbar>().value = 0f;
        mScrollbar_v.GetComponent<Scrollbar>().value = 0f;
        curCoin = minCoin;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }
    /// <summary>
    /// 确认
    /// </summary>
    private void ClickConfirm()
    {
        // Cleared first, so CountDown stops and cannot close the page by timeout in a later frame.
        countDown = false;
        BandarQProto.CS_SUBS_SEND_BET tmpJson = new BandarQProto.CS_SUBS_SEND_BET();
        // The amount is narrowed to int for the message.
        tmpJson.betCount = (int)curCoin;
        Debug.Log("向服务器发送的钱数为" + curCoin);
        // The bet is serialized with JsonUtility and sent with CMD_GAME_MESSAGE. The page is then
        // closed through the same call OnClickClose uses.
        string json = UnityEngine.JsonUtility.ToJson(tmpJson);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "9", 2, json);

        PageManager.bas(PageManager.ua);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
    }
    /// <summary>
    /// 增加押注金额
    /// </summary>
    private void HandleAddEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // The step added here comes from SetTextInfo. The cap is curLimit, and the bars are
        // not moved.
        curCoin += mStepMinMoney;
        // With a step of 100 and curLimit 20000, 19950 becomes 20050 and is capped to 20000.
        if (curCoin >= curLimit)
            curCoin = curLimit;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }
    #endregion

    #region =============================================购买房间界面相关设置====================================================
    /// <summary>
    /// Stores the limits and timer and starts curCoin at the minimum, without touching labels,
    /// curLimit or chips. It has to run before Start for those to reflect the new values.
    /// </summary>
    public void SetMsg(int minMoney, int maxMoney, long myMoney, int timer)
    {
        minCoin = minMoney;
        maxCoin = maxMoney;
        myCoin = myMoney;
        index = timer;
        curCoin = minMoney;
    }

    //设置每个按钮的状态
    private void SetBtnList()
    {
        // Chips worth more than curLimit are disabled, grayed and lose their EventTriggerListener.
        // Affordable chips are enabled, shown white, and given a listener if they lack one.
        // Destroy takes effect only after the current update loop.
        for (int i = 0; i < btnList.childCount; i++)
        {
            if (curLimit >= long.Parse(btnList.GetChild(i).name))
            {
                if (!btnList.GetChild(i).gameObject.GetComponent<Button>().enabled)
                {
                    btnList.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
                }
                if (!btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                {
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
                if (btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                {
                    Destroy(btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>());
                }
                btnList.GetChild(i).GetComponent<Image>().color = Color.gray;
                btnList.GetChild(i).Find("Image").GetComponent<Image>().color = Color.gray;
            }
        }
        // Applies the same rules to the vertical layout's chips.
        for (int i = 0; i < btnList_v.childCount; i++)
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
                if (btnList_v.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                {
                    Destroy(btnList_v.GetChild(i).gameObject.GetComponent<EventTriggerListener>());
                }
                btnList_v.GetChild(i).GetComponent<Image>().color = Color.gray;
                btnList_v.GetChild(i).Find("Image").GetComponent<Image>().color = Color.gray;
            }
        }
    }

    /// <summary>
    /// 设置文本信息
    /// </summary>
    public void SetStakesMsg(int minMoney, int maxMoney, long myMoney, int time)
    {
        // Identical to SetMsg, and it likewise has to run before Start.
        minCoin = minMoney;
        maxCoin = maxMoney;
        myCoin = myMoney;
        index = time;
        curCoin = minMoney;
    }

    /// <summary>
    /// 减
    /// </summary>
    private void OnBtnClickSub()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // Unlike the chips, this does not move the bars. With a step of 100 and minCoin 1000, 1050
        // drops to 950 and is raised back to 1000.
        curCoin -= mStepMinMoney;
        if (curCoin <= minCoin)
            curCoin = minCoin;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }
    #endregion

    private void OnEnable()
    {
        // Listeners added here are removed in OnDisable, so re-enabling the page does not stack
        // duplicate handlers.
        mCloseBtn.onClick.AddListener(OnClickClose);
        mClear.onClick.AddListener(ClickClear);
        mConfirm.onClick.AddListener(ClickConfirm);
        mScrollbar.onValueChanged.AddListener(OnScrollBarValueChanged);
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(OnBtnClickSub);

        mCloseBtn_v.onClick.AddListener(OnClickClose);
        mClear_v.onClick.AddListener(ClickClear);
        mConfirm_v.onClick.AddListener(ClickConfirm);
        mScrollbar_v.onValueChanged.AddListener(OnScrollBarValueChanged);
        mAddBtn_v.onClick.AddListener(HandleAddEvent);
        mSubBtn_v.onClick.AddListener(OnBtnClickSub);

        // These are plain assignments, so repeated enables replace the handler rather than add to
        // it. OnDisable leaves them set.
        mScrollClickBar.onPointDown = OnScrollClickDown;
        mScrollClickBar_v.onPointDown = OnScrollClickDown;
    }

    public void OnValueChange(long value)
    {
        // Same clamping, frame stamp and bar update as OnInputOk. For example, 7000 with curLimit
        // 20000 sets the bars to 0.35.
        long curMoney = value;
        if (curMoney > curLimit)
            curMoney = curLimit;
        if (curMoney <= minCoin)
            curMoney = minCoin;
        mAddSubFormCount = Time.frameCount;
        float valuePer = curMoney / (float)curLimit;
        curCoin = curMoney;
        curStakes.text = CoinFormat.Kmb2(curMoney);
        curStakes_v.text = CoinFormat.Kmb2(curMoney);
        mScrollbar.value = valuePer;
        mScrollbar_v.value = valuePer;
    }

    private void OnDisable()
    {
        mCloseBtn.onClick.RemoveListener(OnClickClose);
        mClear.onClick.RemoveListener(ClickClear);
        mConfirm.onClick.RemoveListener(ClickConfirm);
        mScrollbar.onValueChanged.RemoveListener(OnScrollBarValueChanged);
        mAddBtn.onClick.RemoveListener(HandleAddEvent);
        mSubBtn.onClick.RemoveListener(OnBtnClickSub);

        mCloseBtn_v.onClick.RemoveListener(OnClickClose);
        mClear_v.onClick.RemoveListener(ClickClear);
        mConfirm_v.onClick.RemoveListener(ClickConfirm);
        mScrollbar_v.onValueChanged.RemoveListener(OnScrollBarValueChanged);
        mAddBtn_v.onClick.RemoveListener(HandleAddEvent);
        mSubBtn_v.onClick.RemoveListener(OnBtnClickSub);
    }

    private void OnDestroy()
    {

    }
}
