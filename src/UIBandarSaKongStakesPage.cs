/*
 * Runs a bet-amount panel: it keeps a current stake between a minimum and a bettable limit, and
 * the player changes it by scrollbar, step buttons, chip buttons named by their amount, or a typed
 * number. Init must run before Start, because Start derives curLimit from myCoin and maxCoin and
 * then uses it to grey out unaffordable chips and size the step. A horizontal and a vertical copy
 * of most controls share the same fields. Each frame, OnUpdate shows the copy that matches the
 * rotation of ButtonHoom and draws countdown digits read from UIGame11Root. Confirm sends the
 * stake as JSON through PageManager; the countdown reaching zero calls EventHandler, which sends
 * no bet.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using DaduProto;
using ClientProto;

/// <summary>
/// 下注页面
/// </summary>
public class UIBandarSaKongStakesPage : MonoBehaviour {
    //水平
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
    Scrollbar mScrollbar;   //比例. 
    [SerializeField]
    ButtonPointerDown mScrollClickBar; //滚动条事件.
    [SerializeField]
    Image mTime;//时间.
    [SerializeField]
    Sprite[] mTimeNums; //时间集合. 
    [SerializeField]
    Transform btnList;
    [SerializeField]
    Button mShowInputBtn;
    [SerializeField]
    UITakeCoinInputNumPage mInputNumPage;


    //垂直.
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
    Scrollbar mScrollbar_v;   //比例. 
    [SerializeField]
    ButtonPointerDown mScrollClickBar_v; //滚动条事件.
    [SerializeField]
    Image mTime_v;//时间.
    [SerializeField]
    Transform btnList_v;
    [SerializeField]
    Button mShowInputBtn_v;
    [SerializeField]
    UITakeCoinInputNumPage mInputNumPage_v;


    /// <summary>
    /// Two copies of the panel. OnUpdate keeps only one of them active, chosen by the z rotation of
    /// RenRoom, and every stake change is written into both copies so the one shown stays current.
    /// </summary>
    [SerializeField]
    GameObject Root_h;
    [SerializeField]
    GameObject Root_v;
    /// <summary>
    /// Found by the name ButtonHoom in Start. Its z Euler angle picks the layout, so OnUpdate and
    /// ShowInputNum need that object to exist.
    /// </summary>
    GameObject RenRoom;
    /// <summary>
    /// Countdown value. While countDown is true, OnUpdate overwrites it every frame from
    /// UIGame11Root, so the value passed to Init is replaced on the first update.
    /// </summary>
    int index = 9;
    /// <summary>
    /// Cleared on confirm, so the countdown stops redrawing and can no longer close the page
    /// through EventHandler.
    /// </summary>
    bool countDown = true;
    /// <summary>
    /// The stake that confirm sends. Handlers keep it between minCoin and the bettable limit, and
    /// Init and Clear reset it to minCoin.
    /// </summary>
    long curCoin;  //当前下注数.
    long myCoin;  //当前个人筹码.
    long minCoin; //当前限注最小
    long maxCoin; //当前限注最大.
    long mStepMinMoney;//最小下注单位.
    float time;
    /// <summary>
    /// Frame number of the last programmatic stake change. ScrollbarValueChanged ignores callbacks
    /// in that same frame, so an exact amount isn't replaced by one derived from the slider. The
    /// starting value of -1 matches no frame.
    /// </summary>
    int mAddSubFormCount = -1;
    bool isBtn;//是否点击按钮.
    /// <summary>
    /// Set once in Start as the smaller of myCoin and maxCoin; for example, myCoin 3000 and maxCoin
    /// 10000 give 3000. Calling Init after Start leaves it unchanged.
    /// </summary>
    long curLimit;//能下注的最大筹码.

    /// <summary>
    /// Unity runs this after OnEnable, so RegClick's listeners already exist. The chip and input
    /// listeners are added here, once per component, because OnClose does not remove them.
    /// </summary>
    private void Start() {
        RenRoom = GameObject.Find("ButtonHoom");
        if (myCoin > maxCoin) {
            curLimit = maxCoin;
        } else {
            curLimit = myCoin;
        }
        for (int i = 0; i < btnList.childCount; i++) {
            EventTriggerListener.GetOrCreate(btnList.GetChild(i).gameObject).onClick += BetBtnEvent;
        }
        for (int i = 0; i < btnList_v.childCount; i++) {
            EventTriggerListener.GetOrCreate(btnList_v.GetChild(i).gameObject).onClick += BetBtnEvent;
        }
        // InitChip and InitData both read curLimit, so it has to be set above before they run.
        InitChip();
        InitData();
        mInputNumPage.Init();
        // A typed amount goes through the same clamp as the other inputs; for example, typing
        // 50000 with curLimit 20000 sets 20000.
        mInputNumPage.onInputOk = (value) => { SetSliderValue(value); };
        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = (value) => { SetSliderValue(value); };
        mShowInputBtn.onClick.AddListener(ShowInputNum);
        mShowInputBtn_v.onClick.AddListener(ShowInputNum);
    }

    /// <summary>
    /// 判断快捷按钮显示，加载下注选项.
    /// </summary>
    void InitChip() {
        // Each chip's name is parsed as its amount, so a non-numeric child name throws
        // FormatException. With curLimit 5000, a chip named 1000 stays white and clickable, while
        // one named 10000 is greyed, its Button is disabled and its EventTriggerListener is
        // destroyed.
        for (int i = 0; i < btnList.childCount; i++) {
            if (curLimit >= long.Parse(btnList.GetChild(i).name)) {
                if (btnList.GetChild(i).gameObject.GetComponent<Button>().enabled == false)
                    btnList.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
                if (!btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                    btnList.GetChild(i).gameObject.AddComponent<EventTriggerListener>();
                btnList.GetChild(i).GetComponent<Image>().color = Color.white;
                btnList.GetChild(i).Find("Image").GetComponent<Image>().color = Color.white;
            } else {
                if (btnList.GetChild(i).gameObject.GetComponent<Button>().enabled)
                    btnList.GetChild(i).gameObject.GetComponent<Button>().enabled = false;
                Destroy(btnList.GetChild(i).gameObject.GetComponent<EventTriggerListener>());
                btnList.GetChild(i).GetComponent<Image>().color = Color.gray;
                btnList.GetChild(i).Find("Image").GetComponent<Image>().color = Color.gray;
            }
        }

        // The same affordability rule, applied to the vertical chip row.
        for (int i = 0; i < btnList_v.childCount; i++) {
            if (curLimit >= long.Parse(btnList_v.GetChild(i).name)) {
                if (btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled == false)
                    btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled = true;
                if (!btnList_v.GetChild(i).gameObject.GetComponent<EventTriggerListener>())
                    btnList_v.GetChild(i).gameObject.AddComponent<EventTriggerListener>();
                btnList_v.GetChild(i).GetComponent<Image>().color = Color.white;
                btnList_v.GetChild(i).Find("Image").GetComponent<Image>().color = Color.white;
            } else {
                if (btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled)
                    btnList_v.GetChild(i).gameObject.GetComponent<Button>().enabled = false;
                Destroy(btnList_v.GetChild(i).gameObject.GetComponent<EventTriggerListener>());
                btnList_v.GetChild(i).GetComponent<Image>().color = Color.gray;
                btnList_v.GetChild(i).Find("Image").GetComponent<Image>().color = Color.gray;
            }
        }
    }



    void OnUpdate() {
        if (countDown) {
            index = UIGame11Root.GetInstance().index;
            // The ones digit comes from redTimeCD at 3 or below and from mTimeNums otherwise. From
            // 10 upward a tens digit appears on the sibling Image1 and the ones digit moves right
            // to x 23. For example, 12 shows mTimeNums[1] then mTimeNums[2], and 3 shows
            // redTimeCD[3] centred.
            if (index <= 3) {
                mTime.sprite = UIGame11Root.GetInstance().redTimeCD[index % 10];
                mTime_v.sprite = UIGame11Root.GetInstance().redTimeCD[index % 10];
            } else {
                mTime.sprite = mTimeNums[index % 10];
                mTime_v.sprite = mTimeNums[index % 10];
            }
            if (index >= 10) {
                mTime.transform.parent.Find("Image1").gameObject.SetActive(true);
                mTime.transform.parent.Find("Image1").GetComponent<Image>().sprite = mTimeNums[index / 10];
                mTime.GetComponent<RectTransform>().anchoredPosition = new Vector2(23f, -4.5f);

                mTime_v.transform.parent.Find("Image1").gameObject.SetActive(true);
                mTime_v.transform.parent.Find("Image1").GetComponent<Image>().sprite = mTimeNums[index / 10];
                mTime_v.GetComponent<RectTransform>().anchoredPosition = new Vector2(23f, -4.5f);
            } else {
                mTime.transform.parent.Find("Image1").gameObject.SetActive(false);
                mTime.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4.5f);

                mTime_v.transform.parent.Find("Image1").gameObject.SetActive(false);
                mTime_v.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4.5f);

            }

            // At zero the stake resets to minCoin and EventHandler runs; no bet is sent on this
            // path.
            if (index <= 0) {
                curCoin = minCoin;
                index = 9;
                EventHandler();
            }

        }
        //获取当前的水平方向.
        if (RenRoom.transform.rotation.eulerAngles.z < 45f) {
            Root_h.SetActive(true);
            Root_v.SetActive(false);
        } else if (RenRoom.transform.rotation.eulerAngles.z >= 45f) {
            Root_v.SetActive(true);
            Root_h.SetActive(false);
        }
        // The scrollbar value is copied only inside two bands: 60 to 80 (vertical to horizontal)
        // and 20 to 40 (horizontal to vertical). Writing the value fires onValueChanged, which
        // recomputes curCoin from the new position.
        if (RenRoom.transform.rotation.eulerAngles.z <= 80f && RenRoom.transform.rotation.eulerAngles.z >= 60f) {
            mScrollbar.value = mScrollbar_v.value;
        } else if (RenRoom.transform.rotation.eulerAngles.z >= 20f && RenRoom.transform.rotation.eulerAngles.z <= 40f) {
            mScrollbar_v.value = mScrollbar.value;
        }
        // An already open number-input page follows the rotation, but this method never opens one.
        if (mInputNumPage.gameObject.activeSelf || mInputNumPage_v.gameObject.activeSelf) {
            if (RenRoom.transform.rotation.eulerAngles.z < 45f) {
                mInputNumPage.gameObject.SetActive(true);
                mInputNumPage_v.gameObject.SetActive(false);
            } else if (RenRoom.transform.rotation.eulerAngles.z >= 45f) {
                mInputNumPage_v.gameObject.SetActive(true);
                mInputNumPage.gameObject.SetActive(false);
            }
        }
    }

    #region 外部调用 

    /// <summary>
    /// 数据初始化.
    /// </summary>
    /// <param name="minCoin">最小限制</param>
    /// <param name="maxCoin">最大限制</param>
    /// <param name="myCoin">我的筹码</param>
    public void Init(int minCoin, int maxCoin, long myCoin, int index) {
        // Has to be called before Start runs. The index argument is overwritten by OnUpdate.
        this.minCoin = minCoin;
        this.maxCoin = maxCoin;
        this.myCoin = myCoin;
        this.index = index;
        curCoin = minCoin;
    }

    #endregion

    #region 事件处理 
    /// <summary>
    /// Maps the slider position to a stake between minCoin and the limit, rounded down to a
    /// multiple of mStepMinMoney above minCoin.
    /// </summary>
    void ScrollbarValueChanged(float value) {
        if (mAddSubFormCount != Time.frameCount) {
            long limit = 0;
            if (myCoin <= maxCoin) {
                limit = myCoin;
            } else {
                limit = maxCoin;
            }
            Debug.Log("当前的Value为" + value);
            // A value of exactly 1 gives the limit itself, so rounding can't keep the full amount
            // out of reach.
            if (value == 1f) {
                curCoin = limit;
            } else {
                Debug.Log("当前的钱为" + limit + "mStepMinMoney" + mStepMinMoney + "minCoin" + minCoin);
                // For example, with minCoin 100, limit 20100, step 100 and value 0.5: 0.5×20000 =
                // 10000, divided by 100 and multiplied back gives 10000, plus 100 gives 10100. A
                // step of 0 skips the rounding.
                curCoin = mStepMinMoney > 0 ? (long)(value * (limit - minCoin)) / mStepMinMoney * mStepMinMoney + minCoin : (long)(value * (limit - minCoin)) + minCoin;
            }
            curStakes.text = CoinFormat.Kmb2(curCoin);
            curStakes_v.text = CoinFormat.Kmb2(curCoin);
        }
    }

    /// <summary>
    /// Clamps to curLimit first and to minCoin second, so if curLimit is below minCoin the result
    /// is minCoin. The slider is placed at money/curLimit (for example, 5000 of 20000 gives 0.25).
    /// The frame stamp makes the callbacks this causes skip recomputing curCoin.
    /// </summary>
    public void SetSliderValue(long money) {
        long curMoney = money;

        if (curMoney > curLimit) curMoney = curLimit;
        if (curMoney <= minCoin) curMoney = minCoin;
        mAddSubFormCount = Time.frameCount;//同帧不处理slider value changed 赋值的修改.
        float value = (float)curMoney / (float)curLimit;
        curCoin = curMoney;
        curStakes.text = CoinFormat.Kmb2(curMoney);
        mScrollbar.value = value;
        curStakes_v.text = CoinFormat.Kmb2(curMoney);
        mScrollbar_v.value = value;
    }

    //清空按钮问题.
    void ClearBtnClickEvent() {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        mScrollbar.GetComponent<Scrollbar>().value = 0;
        mScrollbar_v.GetComponent<Scrollbar>().value = 0;
        curCoin = minCoin;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }

    /// <summary>
    /// Leaves without sending a bet, using the same steps as EventHandler.
    /// </summary>
    void OnCloseBtnClickEvent() {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLOSE));
        PageManager.bas(PageManager.uo);
    }
    void OnConfirmBtnClickEvent() {
        // countDown is cleared first so the timeout branch in OnUpdate can't fire afterwards. The
        // stake is wrapped in CS_SUBS_SEND_BET, serialized with JsonUtility and handed to
        // PageManager.bbb, followed by the same PageManager.bas call that closing uses.
        countDown = false;
        CS_SUBS_SEND_BET sendData = new CS_SUBS_SEND_BET();
        sendData.betCount = (int)curCoin;
        Debug.Log("向服务器发送的钱数为" + curCoin);
        var json = JsonUtility.ToJson(sendData);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "11", 2, json);
        PageManager.bas(PageManager.uo);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
    }

    /// <summary>
    /// 点击相关快捷按钮.
    /// </summary>
    /// <param name="go"></param>
    /// <param name="edata"></param>
    void BetBtnEvent(GameObject go, PointerEventData edata) {
        // Chip amounts add to the current stake rather than replace it, capped at the smaller of
        // myCoin and maxCoin, with no step rounding. For example, stake 100, chip 1000 and limit
        // 5000 give 1100 and slider 0.22. The frame stamp stops the scrollbar writes from
        // re-rounding that amount.
        mAddSubFormCount = Time.frameCount;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        long amount = long.Parse(go.name);
        curCoin += amount;
        long limit = 0;
        if (myCoin > maxCoin) {
            limit = maxCoin;
        } else {
            limit = myCoin;
        }
        if (curCoin >= limit) {
            curCoin = limit;
        }
        float value = (float)curCoin / (float)limit;
        mScrollbar.value = value;
        mScrollbar_v.value = value;
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);

    }
    #endregion

    #region 私有方法

    void ShowInputNum() {
        // Does nothing when the player's chips are below the minimum bet. Otherwise both input
        // pages are reset and only the one for the current orientation is shown.
        if (myCoin < minCoin) {
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        mInputNumPage.Reset();
        mInputNumPage_v.Reset();
        if (RenRoom.transform.rotation.eulerAngles.z < 45f) {
            mInputNumPage.gameObject.SetActive(true);
            mInputNumPage_v.gameObject.SetActive(false);
        } else if (RenRoom.transform.rotation.eulerAngles.z >= 45f) {
            mInputNumPage_v.gameObject.SetActive(true);
            mInputNumPage.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 减按钮.
    /// </summary>
    void HandleSubEvent() {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        // Steps down by mStepMinMoney and floors at minCoin; for example, 250 with step 100 and
        // minCoin 200 gives 200. Only the stake text changes, and the scrollbars keep their
        // position.
        curCoin -= mStepMinMoney;
        if (curCoin <= minCoin) {
            curCoin = minCoin;
        }
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }

    public void UpdateLogic(long curMoney) {
        // Applies the same clamp, frame stamp and slider placement as SetSliderValue.
        if (curMoney > curLimit) curMoney = curLimit;
        if (curMoney <= minCoin) curMoney = minCoin;
        mAddSubFormCount = Time.frameCount;//同帧不处理slider value changed 赋值的修改.
        float value = (float)curMoney / (float)curLimit;
        curCoin = curMoney;
        curStakes.text = CoinFormat.Kmb2(curMoney);
        mScrollbar.value = value;
        curStakes_v.text = CoinFormat.Kmb2(curMoney);
        mScrollbar_v.value = value;
    }

    /// <summary>
    /// 注册事件.
    /// </summary>
    void RegClick() {
        // Called from OnEnable and undone by OnClose in OnDisable, so listeners don't pile up
        // across enable cycles. onPointDown is assigned rather than added, so a repeated call
        // replaces it.
        mCloseBtn.onClick.AddListener(OnCloseBtnClickEvent);
        mClear.onClick.AddListener(ClearBtnClickEvent);
        mConfirm.onClick.AddListener(OnConfirmBtnClickEvent);
        mScrollbar.onValueChanged.AddListener(ScrollbarValueChanged);
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(HandleSubEvent);

        mCloseBtn_v.onClick.AddListener(OnCloseBtnClickEvent);
        mClear_v.onClick.AddListener(ClearBtnClickEvent);
        mConfirm_v.onClick.AddListener(OnConfirmBtnClickEvent);
        mScrollbar_v.onValueChanged.AddListener(ScrollbarValueChanged);
        mAddBtn_v.onClick.AddListener(HandleAddEvent);

        mSubBtn_v.onClick.AddListener(HandleSubEvent);
        mScrollClickBar.onPointDown = ScrollBarPointDown;
        mScrollClickBar_v.onPointDown = ScrollBarPointDown;

    }

    public void ScrollBarPointDown(PointerEventData edata) {
        // Press events from both click bars arrive here and are passed to the horizontal
        // scrollbar's OnDrag, so a press is handled as a drag at the pointer. The value change
        // that results then goes through ScrollbarValueChanged.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        mScrollbar.OnDrag(edata);
    }
    //关闭页面时销毁事件监听.
    void OnClose() {
        // Removes what RegClick added, apart from the onPointDown assignments. The chip and input
        // listeners added in Start remain.
        mCloseBtn.onClick.RemoveListener(OnCloseBtnClickEvent);
        mClear.onClick.RemoveListener(ClearBtnClickEvent);
        mConfirm.onClick.RemoveListener(OnConfirmBtnClickEvent);

        mCloseBtn_v.onClick.RemoveListener(OnCloseBtnClickEvent);
        mClear_v.onClick.RemoveListener(ClearBtnClickEvent);
        mConfirm_v.onClick.RemoveListener(OnConfirmBtnClickEvent);

        mScrollbar.onValueChanged.RemoveListener(ScrollbarValueChanged);
        mAddBtn.onClick.RemoveListener(HandleAddEvent);
        mSubBtn.onClick.RemoveListener(HandleSubEvent);
        mScrollbar_v.onValueChanged.RemoveListener(ScrollbarValueChanged);
        mAddBtn_v.onClick.RemoveListener(HandleAddEvent);
        mSubBtn_v.onClick.RemoveListener(HandleSubEvent);
    }

    void HandleAddEvent() {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        // Steps up by mStepMinMoney and caps at curLimit. Like HandleSubEvent, it leaves the
        // scrollbars where they are.
        curCoin += mStepMinMoney;
        if (curCoin >= curLimit) {
            curCoin = curLimit;
        }
        curStakes.text = CoinFormat.Kmb2(curCoin);
        curStakes_v.text = CoinFormat.Kmb2(curCoin);
    }


    /// <summary>
    /// 初始化Data.
    /// </summary>
    void InitData() {
        Debug.Log("当前我的最大钱数为" + curLimit + "当前我的钱为" + myCoin);
        // The step is 1/200 of the bettable limit, so a limit below 200 gives a step of 0; the add
        // and sub buttons then change nothing and the slider in ScrollbarValueChanged skips the
        // step rounding.
        mStepMinMoney = curLimit / 200L;
        Debug.Log("mStepMinMoney" + mStepMinMoney);
        // Both layouts get the same labels. The current stake starts at minCoin, which matches the
        // curCoin set by Init.
        minStakes.text = CoinFormat.Kmb2(minCoin);
        myMoney.text = CoinFormat.Kmb2(myCoin);
        maxStakes.text = CoinFormat.Kmb2(maxCoin);
        minStakes_v.text = CoinFormat.Kmb2(minCoin);
        myMoney_v.text = CoinFormat.Kmb2(myCoin);
        maxStakes_v.text = CoinFormat.Kmb2(maxCoin);

        curStakes.text = CoinFormat.Kmb2(minCoin);
        curStakes_v.text = CoinFormat.Kmb2(minCoin);
    }

    void EventHandler() {
        // Reached only from the countdown in OnUpdate.
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLOSE));
        PageManager.bas(PageManager.uo);
    }
    #endregion


    private void OnEnable() {
        RegClick();
    }

    private void OnDisable() {
        OnClose();
    }

    private void Update() {
        // Drives the countdown and orientation handling every frame while the component is
        // enabled.
        OnUpdate();
    }

    private void OnDestroy() {
    }
}
