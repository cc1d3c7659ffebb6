/*
 * Lets a player pick an amount between a minimum and their balance, then either requests a seat or
 * adds chips. Init or OnClickBuy must store the balance, minimum, bandar amount, room, chair and
 * second-add flag before Start, because Start derives the step size and the labels from them. The
 * amount can be changed with a slider, with plus and minus buttons, or by typing a number. Each of
 * these paths writes mCurMoney and both the horizontal and vertical labels. Update keeps each pair
 * of roots, sliders and input pages matched to the rotation of the ButtonHoom object, and
 * HandleSitDown sends mCurMoney.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ClientProto;

public class UIBdDaDuBuyPage : MonoBehaviour {

    [SerializeField]
    private Button  mAddBtn;
    [SerializeField]
    private Button  mSubBtn;
    [SerializeField]
    private Button  mBuyBtn;
    [SerializeField]
    private Button  mCloseBtn;

    [SerializeField]
    private Text    curMoney;
    [SerializeField]
    private Text    minStakes;

    [SerializeField]
    private Text    mBandarStakes;

    [SerializeField]
    private Scrollbar mScrollbar;
    [SerializeField]
    private ButtonPointerDown mScrollClickBar;
    [SerializeField]
    private Button  mShowInputBtn;

    [SerializeField]
    private UITakeCoinInputNumPage mInputNumPage;



    #region 40以上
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
    GameObject RenRoom;

    [SerializeField]
    GameObject Root_h;
    [SerializeField]
    GameObject Root_v;

    [SerializeField]
    GameObject mInputNumPages;

    [SerializeField]
    GameObject mInputNumPages_v;

    #endregion



    private long    minCoin;

    private long    bandarCoin;

    private long    myCoin;
    private long    mStepMinMoney;
    private long    mCurMoney;

    private int     mChairId;

    private string  mRoomId;

    /// <summary>
    /// Set after a typed amount moves the sliders, so the next slider callback skips recomputing
    /// and mCurMoney keeps the typed value.
    /// </summary>
    private bool    isTrue;

    /// <summary>
    /// When true, HandleSitDown sends an add-chips game message instead of a sit-down request.
    /// </summary>
    private bool    isScend = false;


    #region Unity Lifetime

    void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");
        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(HandleSubEvent);
        mCloseBtn.onClick.AddListener(HandleCloseEvent);
        mBuyBtn.onClick.AddListener(HandleSitDown);

        mAddBtn_v.onClick.AddListener(HandleAddEvent);
        mSubBtn_v.onClick.AddListener(HandleSubEvent);
        mCloseBtn_v.onClick.AddListener(HandleCloseEvent);
        mBuyBtn_v.onClick.AddListener(HandleSitDown);

        mScrollbar.onValueChanged.AddListener(OnTxtValueChanged);
        mScrollbar_v.onValueChanged.AddListener(OnTxtValueChanged);
        // A press on the click bar goes to OnPointDown, which moves both sliders as if they were
        // dragged.
        mScrollClickBar.onPointDown = OnPointDown;

        mScrollClickBar_v.onPointDown = OnPointDown;
       
        InitLabel(); 

        mInputNumPage.Init();
        mInputNumPage.onInputOk = OnTakeNumInputOk;
        mShowInputBtn.onClick.AddListener(HandleBuyInput);

        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = OnTakeNumInputOk;
        mShowInputBtn_v.onClick.AddListener(HandleBuyInput);
        // Starts at the full balance, the same value InitLabel puts in the labels.
        mCurMoney = myCoin;
       
    }

    private void HandleBuyInput()
    {
        // With a balance under the minimum no valid amount exists, so neither input page opens and
        // no sound plays.
        if (myCoin < minCoin)
        {
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        // Both pages are reset but only the one for the current orientation is shown. If the
        // screen rotates while it is open, Update moves it to the other layout.
        mInputNumPage.Reset();
        mInputNumPage_v.Reset();
        if (RenRoom.transform.rotation.eulerAngles.z < 45)
        {
            mInputNumPage.gameObject.SetActive(true);
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 45)
        {
            mInputNumPage_v.gameObject.SetActive(true);
        }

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
        // Copies only when clearly in one orientation. Between 60 and 80 degrees the vertical
        // slider is the source, and between 20 and 40 the horizontal one is. Other angles leave
        // both sliders as they are.
        if (RenRoom.transform.rotation.eulerAngles.z <= 80 && RenRoom.transform.rotation.eulerAngles.z >= 60)
        {
            mScrollbar.value = mScrollbar_v.value;
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 20 && RenRoom.transform.rotation.eulerAngles.z <= 40)
        {
            mScrollbar_v.value = mScrollbar.value;
        }

        // Acts only while an input page is open, then shows the one that matches the rotation.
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

    #endregion
    public void OnDragEvent(PointerEventData eventData)
    {
        mScrollbar.OnDrag(eventData);
        mScrollbar_v.OnDrag(eventData);
    }

    private void HandleAddEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        // Plus adds one step and clamps at the balance without moving the sliders. For example,
        // balance 1,000,000, amount 999,800 and step 500 give 1,000,000.
        mCurMoney += mStepMinMoney;

        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }

        curMoney.text = CoinFormat.Grouped(mCurMoney);
        curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }

    public void OnTakeNumInputOk(long takeNumMoney)
    {
        long curMon = takeNumMoney;
        // Clamps to the balance first and then to the minimum, so if the balance is below the
        // minimum, the minimum wins.
        if (curMon >= myCoin)
        {
            curMon = myCoin;
        }
        if (curMon <= minCoin)
        {
            curMon = minCoin;
        }

        // Set before the slider values are assigned, so OnTxtValueChanged does not replace the
        // typed amount with a rounded slider amount.
        this.isTrue = true;
        // The slider position is the amount divided by the balance, so 250,000 of 1,000,000 gives
        // 0.25.
        float val = (float)curMon / myCoin;
        mScrollbar.value = val;
        mScrollbar_v.value = val;
        mCurMoney = curMon;
        curMoney.text = CoinFormat.Grouped(curMon);
        curMoney_v.text = CoinFormat.Grouped(curMon);
    }

    private void InitLabel()
    {
        // Step is one two-thousandth of the balance, e.g. 1,000,000 gives 500. A balance under
        // 2000 uses a step of 1, so the slider division in OnTxtValueChanged always has a divisor.
        mStepMinMoney = System.Math.Max(1L, myCoin / 2000);

        minStakes.text = CoinFormat.Grouped(minCoin);
        mBandarStakes.text = CoinFormat.Grouped(bandarCoin);

        minStakes_v.text = CoinFormat.Grouped(minCoin);
        mBandarStakes_v.text = CoinFormat.Grouped(bandarCoin);

        curMoney.text = CoinFormat.Grouped(myCoin);
        curMoney_v.text = CoinFormat.Grouped(myCoin);
    }

    private void HandleCloseEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLOSE));

        PageManager.bas(PageManager.tp);
    }

    public void OnClickBuy(long mycoin, long mincoin, long bandCoin, string roomId, int chairId, bool isScend1 = false)
    {
        this.myCoin = mycoin;

        this.minCoin = mincoin;

        this.bandarCoin = bandCoin;

        this.mRoomId = roomId;

        this.mChairId = chairId;

        this.isScend = isScend1;
    }

    private void HandleSitDown()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        // The page closes before any check runs, so a rejected seat still closes it. On a
        // rejection a tip is shown and the page returned by PageManager.bau() is passed to
        // PageManager.bas.
        PageManager.bas(PageManager.tp);

        if (UIGame8Root.GetInstance().IsOtherPlayerSeat(mChairId))
        {
            UIGame8Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));

            PageManager.bas(PageManager.bau());

            Debug.Log("已经有玩家坐下了");
            return;
        }


        // The chosen amount is passed in, and a true result shows the not-bandar tip and stops
        // before anything is sent.
        if (UIGame8Root.GetInstance().IsBanderSeatReserved(mCurMoney ))
        {
            UIGame8Root.GetInstance().ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_NotBANDAR ));

            PageManager.bas(PageManager.bau());

            Debug.Log("必须成为Bandar才能坐下");
            return;
        }

        if (isScend)
        {
            var obj = new DaduProto.CS_SUBS_ADD_CHIPS();
            obj.addToJetton = mCurMoney;
            Debug.Log("发送二次添加的钱为" + mCurMoney);
            var msg = JsonUtility.ToJson(obj);
            // The add-chips body is serialized to JSON and passed to PageManager.bbb together with
            // the string "8" and the add-chips protocol number.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", (int)DaduProto.AllProtocol.CS_SUBS_ADD_CHIPS, msg);
        }
        else
        {
            ClientProto.CS_CMD_ROOM_SITDOWN obj = new ClientProto.CS_CMD_ROOM_SITDOWN();
            obj.cmd = (int)ClientProto.CommandId.CMD_ROOM_SITDOWN;
            obj.body = new ClientProto.CS_CMD_ROOM_SITDOWN_body();
            // This page counts chairs from one while the request carries mChairId minus one, so
            // chair 3 is sent as 2.
            obj.body.chair = mChairId - 1;
            obj.body.roomid = mRoomId;
            obj.body.takeInJetton = mCurMoney;
            var text = JsonUtility.ToJson(obj);

            Debug.Log("发送的赌注为" + mCurMoney);
            NetWorkManager.Send(text, false);
        }

    }

    public void Init(long mccoin, long mincoin, long bcoin, string roomId, int chairId, bool isScend1 = false)
    {
        this.myCoin = mccoin;

        this.minCoin = mincoin;

        this.bandarCoin = bcoin;

        this.mRoomId = roomId;

        this.mChairId = chairId;

        this.isScend = isScend1;
    }

    private void OnTxtValueChanged(float changeValue)
    {
        // With a zero balance, a slider change leaves the labels and mCurMoney untouched.
        if (myCoin == 0)
            return;

        long curMoney = 0;
        // A callback arriving right after a typed amount is skipped once, and isTrue is cleared
        // below.
        if (isTrue == false)
        {
            if (changeValue == 1)
            {
                curMoney = myCoin;
            }
            else
            {
                // Maps the slider onto the range from minimum to balance, rounded down to a whole
                // step. For example, balance 1,000,000, minimum 100,000, step 500 and value 0.3333
                // give 299,970, then 299,500, then 399,500. A value of exactly 1 takes the full
                // balance instead, because the rounding could fall short of it.
                curMoney = (long)(changeValue * (myCoin  - minCoin)) / mStepMinMoney * mStepMinMoney + minCoin;
            }
            this.curMoney.text = CoinFormat.Grouped(curMoney);
            curMoney_v.text = CoinFormat.Grouped(curMoney);
            mCurMoney = curMoney;
        }
        isTrue = false;

    }

    /// <summary>
    /// Applies the same clamping and slider update as OnTakeNumInputOk to a number passed in
    /// directly.
    /// </summary>
    public void InputNumLabCallback(long a)
    {
        long curMon = a;
        if (curMon >= myCoin)
        {
            curMon = myCoin;
        }
        if (curMon <= minCoin)
        {
            curMon = minCoin;
        }

        this.isTrue = true;
        float val = (float)curMon / myCoin;
        mScrollbar.value = val;
        mScrollbar_v.value = val;
        mCurMoney = curMon;
        curMoney.text = CoinFormat.Grouped(curMon);
        curMoney_v.text = CoinFormat.Grouped(curMon);
    }

    /// <summary>
    /// Passes a press to the drag handling of both sliders, so the press moves them the same way a
    /// drag would.
    /// </summary>
    public void OnPointDown(PointerEventData eventData)
    {
        mScrollbar.OnDrag(eventData);
        mScrollbar_v.OnDrag(eventData);
    }

    private void HandleSubEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        // Minus removes one step and clamps at the minimum, leaving the sliders where they are.
        mCurMoney -= mStepMinMoney;

        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }

        curMoney.text = CoinFormat.Grouped(mCurMoney);
        curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }

}
