/*
 * Lets the player pick a buy-in amount between a minimum and their balance, then sends it as a
 * sit-down or add-chips request. SetMinBandarCoin supplies the figures, and Start derives a step
 * size, fills the labels and wires the horizontal and vertical controls to the same handlers, so
 * both layouts share one amount in mCurMoney. The amount changes through the scrollbars, the plus
 * and minus buttons or the number input page. Update keeps the two scrollbars and the visible
 * layout in step with the rotation of RenRoom.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BandarQProto;

public class UIBdQBuyPage : MonoBehaviour
{
    //UI通过序列化
    [SerializeField] private Button mAddBtn;//选择+按钮
    [SerializeField] private Button mSubBtn;//选择-按钮
    [SerializeField] private Button mBuyBtn;// BUYIN按钮
    [SerializeField] private Button mCloseBtn;//退出按钮
    [SerializeField] private Text curMoney;//当前可用余额
    [SerializeField] private Text minStakes;//最低下注门槛
    [SerializeField] private Text mBandarStakes;//BANDAR下注门槛
    [SerializeField] private Scrollbar mScrollbar;

    [SerializeField] private ButtonPointerDown mScrollClickBar; 

    [SerializeField] private Button mShowInputBtn;//文字按钮
    [SerializeField] private UITakeCoinInputNumPage mInputNumPage;//文字板块

    [SerializeField] private Button mAddBtn_v;//选择+按钮
    [SerializeField] private Button mSubBtn_v;//选择-按钮
    [SerializeField] private Button mBuyBtn_v;// BUYIN按钮
    [SerializeField] private Button mCloseBtn_v;//退出按钮
    [SerializeField] private Text curMoney_v;//当前可用余额
    [SerializeField] private Text minStakes_v;//最低下注门槛
    [SerializeField] private Text mBandarStakes_v;//BANDAR下注门槛
    [SerializeField] private Scrollbar mScrollbar_v;

    [SerializeField] private ButtonPointerDown mScrollClickBar_v;

    [SerializeField] private Button mShowInputBtn_v;//文字按钮
    [SerializeField] private UITakeCoinInputNumPage mInputNumPage_v;//文字板块

    [SerializeField]  private GameObject mInputNumPages;
    [SerializeField]  private GameObject mInputNumPages_v;

    [SerializeField] private GameObject RenRoom;                        // 根据交界线旋转和切换状态
    [SerializeField] private GameObject Root_h;                         // 放横屏
    [SerializeField] private GameObject Root_v;                        // 放竖屏

    private long minCoin;//以下部分通过传参数来赋值
    private long bandarCoin;
    private long myCoin;
    private long mStepMinMoney;
    private long mCurMoney;

    private int mChairId;
    private string mRoomId;

    /// <summary>
    /// Set by SetParmMoney just before it moves the scrollbars, so the next value-change callback
    /// leaves the typed amount unsnapped; HandleScrollValueChange clears it.
    /// </summary>
    private bool isTrue;
    /// <summary>
    /// True for a second buy-in, which makes HandleBuyBtnEvent send add-chips instead of a sit-down
    /// request.
    /// </summary>
    private bool isScend;

    #region 公用函数监听
    //公用监听
    private void Start()
    {
        RenRoom = GameObject.Find("ButtonHoom");

        mAddBtn.onClick.AddListener(HandleAddEvent);
        mSubBtn.onClick.AddListener(HandleSubEvent);
        mCloseBtn.onClick.AddListener(HandleCloseEvent);
        mBuyBtn.onClick.AddListener(HandleBuyBtnEvent);

        mAddBtn_v.onClick.AddListener(HandleAddEvent);
        mSubBtn_v.onClick.AddListener(HandleSubEvent);
        mCloseBtn_v.onClick.AddListener(HandleCloseEvent);
        mBuyBtn_v.onClick.AddListener(HandleBuyBtnEvent);

        mScrollbar.onValueChanged.AddListener(HandleScrollValueChange);
        mScrollbar_v.onValueChanged.AddListener(HandleScrollValueChange);

        mScrollClickBar.onPointDown = HandleScrollBarOnPointDown;
        mScrollClickBar_v.onPointDown = HandleScrollBarOnPointDown;

        // Reads myCoin, minCoin and bandarCoin, so SetMinBandarCoin has to run before Start; Unity
        // calls Start before the object's first Update, not at creation.
        SetInitMinMoney();

        mInputNumPage.Init();
        mInputNumPage.onInputOk = SetParmMoney;
        mShowInputBtn.onClick.AddListener(HandleShowInputNumPage);

        mInputNumPage_v.Init();
        mInputNumPage_v.onInputOk = SetParmMoney;
        mShowInputBtn_v.onClick.AddListener(HandleShowInputNumPage);
        
        mCurMoney = myCoin;
    }
    //序列化后才使用自身方法HandleShowInputNumPage()
    private void HandleShowInputNumPage()
    {
        // With a balance under the minimum no valid amount exists, so the input page stays closed.
        if (myCoin < minCoin) { return; }//判断余额是否大于最低下注

        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));//播放横竖屏点开buyin按钮音效

        // Both input pages are reset, but only the one for the current orientation is shown, using
        // the same 45 degree split as Update.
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
    //自身函数
    public void HandleScrollBarOnPointDown(PointerEventData eventData)
    {
        // Passing the pointer-down event to OnDrag moves each handle to the pointer at once, so a
        // click on the bar jumps there without a drag.
        mScrollbar.OnDrag(eventData);
        mScrollbar_v.OnDrag(eventData);
    }

    public void SetParmMoney(long value)
    {
        // Clamps to myCoin first and then to minCoin, so a balance below the minimum yields
        // minCoin. Example: with balance 10000 and minimum 1000, an input of 20000 becomes 10000
        // with scrollbar 1.0, and 500 becomes 1000 with scrollbar 0.1.
        long curChangedMoney = value;
        if (curChangedMoney > myCoin)
        {
            curChangedMoney = myCoin;
        }

        if (curChangedMoney <= minCoin)
        {
            curChangedMoney = minCoin;
        }
        isTrue = true;

        float valueSet = (float)curChangedMoney / (float)myCoin;

        // Each scrollbar move fires HandleScrollValueChange. The first call clears isTrue, so the
        // second may recompute an amount, which is why mCurMoney and the labels are written after
        // both moves.
        mScrollbar.value = valueSet;
        mScrollbar_v.value = valueSet;
        this.mCurMoney = curChangedMoney;
        this.curMoney.text = CoinFormat.Grouped(curChangedMoney);
        this.curMoney_v.text = CoinFormat.Grouped(curChangedMoney);
    }

    //独有监听
    private void Update()
    {
        // 两个界面 状态刷新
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

        // 拖动条互联互通
        if (RenRoom.transform.rotation.eulerAngles.z <= 80 && RenRoom.transform.rotation.eulerAngles.z >=60)
        {
            mScrollbar.value = mScrollbar_v.value;
        }
        else if (RenRoom.transform.rotation.eulerAngles.z >= 20 && RenRoom.transform.rotation.eulerAngles.z <= 40)
        {
            mScrollbar_v.value = mScrollbar.value;
        }

        //变更横竖屏自适应，差文字板块是否变更为横竖屏版。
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
    //监听成为BANDAR求情获取等待
    private void HandleBuyBtnEvent()
    {
      
        // BUYIN按钮音效
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));

        // PageManager.bas(PageManager.tx) runs before any check, so it happens even when the
        // request is refused. Each refusal shows a localized tip and calls PageManager.bas with
        // PageManager.bau().
        PageManager.bas(PageManager.tx);

        //已有人坐下
        if (UIGame9Root.GetInstance().IsChairHasPlayer(mChairId))
        {
            UIGame9Root.GetInstance().DisPlayTips(LocManager.GetInstance().GetText(LocKey.KEY_SEAT_HAVE_PLAYER));
            PageManager.bas(PageManager.bau());
            Debug.Log("已经有玩家坐下了");
            return;
        }

        //下注金额不符合成为BANDAR条件
        if (UIGame9Root.GetInstance().IsNeedBandarCoin(mCurMoney))
        {
            UIGame9Root.GetInstance().DisPlayTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_NotBANDAR));
            PageManager.bas(PageManager.bau());
            Debug.Log("必须成为Bandar才能坐下");
            return;
        }

        if (isScend)
        {
            var addMoney = new CS_SUBS_ADD_CHIPS();

            addMoney.addToJetton = mCurMoney;
            Debug.Log("发送二次添加的钱为" + mCurMoney);
            string strMsg = JsonUtility.ToJson(addMoney);
            // The add-chips body is serialized with JsonUtility and handed to PageManager.bbb
            // along with CMD_GAME_MESSAGE, "9" and 11.
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "9", 11, strMsg);
        }
        else 
        {
            var itemCS = new ClientProto.CS_CMD_ROOM_SITDOWN();
            itemCS.cmd = 29;
            itemCS.body = new ClientProto.CS_CMD_ROOM_SITDOWN_body();
            //发送座位号，bandarCoin
            itemCS.body.chair = mChairId - 1;
            itemCS.body.roomid = mRoomId;
            itemCS.body.takeInJetton = mCurMoney;
            var itemStr = JsonUtility.ToJson(itemCS);
            Debug.Log("发送的赌注为" + mCurMoney);
            NetWorkManager.Send(itemStr, false);
        }
    }
    #endregion

    //自身函数
    private void HandleCloseEvent()//退出方法
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLOSE));//播放横竖屏点开退出

        PageManager.bas(PageManager.tx);
    }
    //自身函数
    private void HandleSubEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // Lowers the amount by one step and stops at minCoin; with minimum 1000 and step 5, 1003
        // becomes 1000. The scrollbars do not move.
        mCurMoney -= mStepMinMoney;
        if (mCurMoney <= minCoin)
        {
            mCurMoney = minCoin;
        }
        this.curMoney.text = CoinFormat.Grouped(mCurMoney);
        this.curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }
    //自身函数
    private void SetInitMinMoney()
    {
        // Integer division splits the balance into 2000 steps; a balance under 2000 gives a step
        // of 0, so the plus and minus buttons leave the amount unchanged.
        mStepMinMoney = myCoin / 2000;
        this.minStakes.text = CoinFormat.Grouped(minCoin);
        this.mBandarStakes.text = CoinFormat.Grouped(bandarCoin);

        this.minStakes_v.text = CoinFormat.Grouped(minCoin);
        this.mBandarStakes_v.text = CoinFormat.Grouped(bandarCoin);
        this.curMoney_v.text = CoinFormat.Grouped(myCoin);
    }
    //自身函数
    private void HandleAddEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        mCurMoney += mStepMinMoney;
        if (mCurMoney >= myCoin)
        {
            mCurMoney = myCoin;
        }
        this.curMoney.text = CoinFormat.Grouped(mCurMoney);
        this.curMoney_v.text = CoinFormat.Grouped(mCurMoney);
    }
    //自身函数
    private void HandleScrollValueChange(float value)
    {
        if (myCoin == 0)
        {
            return;
        }
        long realSet = 0;
        if (!isTrue)
        {
            // An exact 1 takes the whole balance because snapping rounds down: with balance 10001,
            // minimum 1000 and step 5, snapping would give 10000.
            if (value == 1)
            {
                realSet = myCoin;
            }
            else
            {
                // Snaps the slider position to minCoin plus a whole number of steps. Example:
                // myCoin 10000, minCoin 1000, step 5, value 0.5 gives 4500 / 5 * 5 + 1000 = 5500.
                // A step of zero (balance under 2000) leaves the position unsnapped.
                realSet = mStepMinMoney > 0
                    ? (long)(value * (myCoin - minCoin)) / mStepMinMoney * mStepMinMoney + minCoin// 取minCoin加步长的整数倍
                    : (long)(value * (myCoin - minCoin)) + minCoin;
            }

            curMoney.text = CoinFormat.Grouped(realSet);
            curMoney_v.text = CoinFormat.Grouped(realSet);
            mCurMoney = realSet;
        }
        // Cleared on every call, so isTrue only skips the first value change after SetParmMoney.
        isTrue = false;
    }

    /// <summary>
    /// 设置界面
    /// </summary>
    /// <param name="curMoney">余额</param>
    /// <param name="minBandarCoin">最低下注额</param>
    /// <param name="bandarCoin">BANDAR下注额</param>
    /// <param name="mRoomId">房间号</param>
    /// <param name="mChairId">座位号</param>
    /// <param name="isTow">是否二次注入</param>
    public void SetMinBandarCoin(long curMoney, long minBandarCoin, long bandarCoin, string mRoomId, int mChairId, bool isTow = false)
    {
        this.myCoin = curMoney;//余额
        this.minCoin = minBandarCoin;//最小下注金额
        this.bandarCoin = bandarCoin;//bandar这次下注金额
        this.mRoomId = mRoomId;
        this.mChairId = mChairId;
        // When isTow is true, as UIBandarQTip passes, HandleBuyBtnEvent sends add-chips; the
        // default false leads to a sit-down request.
        this.isScend = isTow;
        this.curMoney.text = CoinFormat.Grouped(myCoin);
        this.curMoney_v.text = CoinFormat.Grouped(myCoin);
    }



}
