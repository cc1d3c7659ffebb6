/*
 * Runs the client side of one card-table room. It subscribes to global notify events for
 * connection, room entry, sit-down, stand-up and game socket messages. Each sequenced message has
 * its logic sequence checked before it is dispatched by sub-command to handlers that update the
 * UIGame10Player seat views, the two countdowns and the horizontal or vertical hand-card panels.
 * Room entry and reconnection both go through HandleGameFirstEnterRoom, which stops coroutines,
 * rebuilds the seats and then restores the round from the server's game status. Button clicks send
 * JSON bodies through PageManager.bbb with sub-commands that match the response cases handled
 * here, and Update drives the countdowns and keyboard shortcuts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ClientProto;
using DrariTia;
using GameBD;
using static Game6.UIGame6PositionChange;

/// <summary>
/// MonoBehaviour that owns the whole room view; the static _instance set in Awake lets other
/// components reach it through GetInstance, and CardNumCalculate itself resolves sprites through
/// GetInstance().
/// </summary>
public class UIGame10Root : MonoBehaviour
{
    /// <summary>
    /// Read by OnDragEndCallBack. In CuoPai a reveal is sent only for two drag ends less than 2
    /// seconds apart; in PaiZhuoZi every drag end sends it. isZa resets the value to CuoPai each
    /// time the peek panel opens.
    /// </summary>
    enum EN_CurHandleType
    {
        CuoPai = 0,             // 处于有卡牌可砸状态
        PaiZhuoZi = 1,          // 处于无卡牌状态
        Temp,
    };
    [SerializeField]
    private Text roomNum, minStakes, roomNum_v, minStakes_v, maxStakes, pGameNum, myStakes, AllStakes;
    [SerializeField]
    private Button renRoom, rules, history, history_v, standUp, sameGame;
    /// <summary>
    /// btnDelay supplies the three button looks used by the button helpers: [0] goes with a
    /// disabled button in SetSitBtnState, [1] with the default enabled look, and [2] with a
    /// confirmed pending request such as stand-up, lobby or same-game. See holds the ShowCard icons
    /// for cardDis true ([0]) and false ([1]).
    /// </summary>
    [SerializeField]
    private Sprite[] hisRecord, times, Tips, cardPoint, btnDelay, See;
    [SerializeField]
    private GameObject contentHis, contentHis_v, ImgWin, TipsImg, HandCard, HandCard_v, tipsPage, TipsTime, WinCoin, FeeCoin, timePg, ImgChip;//显示自己输的钱win和输的钱fee
    /// <summary>
    /// Seat views; HandleGameFirstEnterRoom_SetMyChairStatus assigns this array to curTableS
    /// whatever the room size, and every seat loop in the class iterates curTableS.
    /// </summary>
    [SerializeField]
    private UIGame10Player[] tab9;
    /// <summary>
    /// Digit sprites indexed 0 to 9 for the deal-wait countdown drawn by TimeCount; times and
    /// redTimeCD serve the betting countdown drawn by TimeChangeToNum.
    /// </summary>
    [SerializeField]
    private Sprite[] CD;
    public Sprite[] redTimeCD;
    [SerializeField]
    private Image TimeCD;
    [SerializeField]
    private Button ShowCard;
    [SerializeField]
    private UIGameWhirlManager mWhirlMgScp;
    [SerializeField]
    private UIBandarLiveStream m_LiveStream;
    [SerializeField]
    public GameObject mHistoryObj;
    [SerializeField]
    private Button SHSwitch;

    private Coroutine coroutine = null;
    /// <summary>
    /// Set to -1 after a gap is detected, and reloaded from the game status by
    /// HandleGameFirstEnterRoom.
    /// </summary>
    private int mLogicSeq;             // 恢复服务端时间用
    private bool isShu = false;
    /// <summary>
    /// Null until HandleGameFirstEnterRoom_SetMyChairStatus runs, so Colse and the seat loops
    /// depend on that call happening first.
    /// </summary>
    private UIGame10Player[] curTableS;       //当前桌子
    /// <summary>
    /// Zero-based seat numbers currently occupied; SitPlayers keeps it free of duplicates,
    /// ComeOutPlayers removes seats, and UpdataPlayerInfor rebuilds it from scratch.
    /// </summary>
    private List<int> tablePeople = new List<int>();
    /// <summary>
    /// Seats whose bet was already drawn during betting by HandleGameStart or HandleGameBetResp;
    /// HandleGameStopBetResp uses it to choose the last ChangeAddCoinNum flag and then clears it.
    /// </summary>
    private List<int> betPeople = new List<int>();
    /// <summary>
    /// While true, TimeChangeToNum runs the betting countdown; it is cleared once index drops below
    /// 0.
    /// </summary>
    private bool gameStar = false;
    private float time = 0f;
    private long tableMoney = 0;
    private bool sameGameBet = false;      //是否是连续下注
    private bool breakRoom = false;  //是否退出房间
    private int minCoin;                       //房间最小可下注数目
    private int maxCoin;                       //房间最大可下注数目
    /// <summary>
    /// Set equal to the room's minGold on entry; CheckGameHasBander treats a seat whose chips reach
    /// this value as able to be banker, and JudgeToChouMa compares amounts against it.
    /// </summary>
    private int banderBuy = 0;              //坐下需要的钱
    private int roomId1;                    //当前房间ID
    private int curMaxTable;                //当前最大桌子数
    /// <summary>
    /// Seats that have already revealed their cards this round; IE_InitGame skips them when
    /// flipping the rest, and Colse clears the list.
    /// </summary>
    private List<int> hitCardP = new List<int>();
    /// <summary>
    /// True from Colse until IE_InitGame fires; while false, HandleGameShowCardReq drops reveal
    /// messages.
    /// </summary>
    private bool zaiPai = true;

    /// <summary>
    /// Seconds remaining, shared by TimeChangeToNum and TimeCount; both reset it to 9 when it goes
    /// below 0, and server wait times in milliseconds are divided by 1000 before being stored here.
    /// </summary>
    public int index = 9;                   //倒计时
    /// <summary>
    /// Zero-based; -1 means the local player is not seated. It starts at 5 until room entry sets
    /// it.
    /// </summary>
    private int myChair = 5;                //我的座位号
    /// <summary>
    /// Banker seat from the last game start; -1 means no banker this round, which suppresses the
    /// tips in the stop-bet and hand-card handlers.
    /// </summary>
    private int bandarId = -1;

    private bool isSite = false;            //是否坐下
    private bool isPlay = false;            //是否可以玩游戏
    /// <summary>
    /// Set to true by CheckGameHasBander when two or more seats hold chips and one can be banker;
    /// while it is true, JudgeToChouMa returns false.
    /// </summary>
    private bool roomPlya = false;         //右侧位置上是否有bander
    private bool tipsCD = false;

    /// <summary>
    /// Makes Escape alternate between the stand-up and back-to-lobby requests while seated.
    /// </summary>
    private bool btnState = false;          //退出键判断

    GameStatus2 gameState;

    static UIGame10Root _instance;
    /// <summary>
    /// Toggled by ShowCardListener; when false, the peek panel is not opened automatically when our
    /// cards arrive.
    /// </summary>
    private bool cardDis = true;//牌癿可见性
    private float canRotateScreenTime;

    /// <summary>
    /// Awake runs before any Start, so other components can already call GetInstance from their own
    /// Start.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 删除Prefab unity报错会调用此函数
    /// </summary>
    void OnDestroy()
    {
        renRoom = null;
        rules = null;
        history = null;
        history_v = null;
        m_LiveStream = null;

        // The five handlers registered in Start are removed only when GetInstanceWithoutCreate
        // returns an instance; otherwise nothing is unsubscribed.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(6, OnGameConnected);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, OnGameSocketRecvMessage);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(12, SitPlayers);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(13, ComeOutPlayers);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(14, EnterRoomEventHandle);
        }
    }


    /// <summary>
    /// Every listener added here is removed one-for-one in OnDisable, so disabling and re-enabling
    /// the object does not stack duplicate click handlers.
    /// </summary>
    void OnEnable()
    {

        renRoom.onClick.AddListener(BackLobbyEvenHandle);
        rules.onClick.AddListener(OpenRuleEventHandle);
        history.onClick.AddListener(OpenForeseeEventHandle);
        history_v.onClick.AddListener(OpenForeseeEventHandle);
        sameGame.onClick.AddListener(SameGameBet);
        standUp.onClick.AddListener(ComeOutEvenHandle);
        ShowCard.onClick.AddListener(ShowCardListener);
        SHSwitch.onClick.AddListener(_ScreenExchange);

    }
    void OnDisable()
    {
        renRoom.onClick.RemoveListener(BackLobbyEvenHandle);
        rules.onClick.RemoveListener(OpenRuleEventHandle);
        history.onClick.RemoveListener(OpenForeseeEventHandle);
        history_v.onClick.RemoveListener(OpenForeseeEventHandle);
        sameGame.onClick.RemoveListener(SameGameBet);
        standUp.onClick.RemoveListener(ComeOutEvenHandle);
        ShowCard.onClick.RemoveListener(ShowCardListener);
        SHSwitch.onClick.RemoveListener(_ScreenExchange);

    }
    /// <summary>
    /// Notifier subscriptions are made here rather than in OnEnable, so they are registered once
    /// per lifetime and matched by the removals in OnDestroy.
    /// </summary>
    private void Start()
    {
        AllStakes.text = " ";
        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_BG), true);

        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_VelviRo);

        //添加网络和房间消息监听
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, OnGameConnected);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGameSocketRecvMessage);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, SitPlayers);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, ComeOutPlayers);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, EnterRoomEventHandle);
        // The stream is started before HandleGameFirstEnterRoom, which passes it the video path
        // from the game status.
        m_LiveStream.MyStart();
        HandleGameFirstEnterRoom();
        renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
        renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        // Update does nothing until this flag is set, so the countdowns cannot run before the
        // entry handling above has filled index and the seats.
        canDoUpdate = true;
        canRotateScreenTime = Time.time + 0.5f;
    }

    /// <summary>
    /// Exposes the last accepted logic sequence to other components.
    /// </summary>
    public int GetLogicSeq()
    {
        return mLogicSeq;
    }
    /// <summary>
    /// Returns true when the caller must drop the message. A seq passes if it equals the stored
    /// value or is one or two ahead, and it then becomes the stored value: with mLogicSeq 10, seq
    /// 10, 11 or 12 pass, while 9 or 13 trigger a revert. On a revert the stored value becomes -1,
    /// the heartbeat time is pushed 2 seconds ahead and a revert request is sent. With -1 stored,
    /// only seq -1, 0 or 1 pass, so normal traffic is dropped until HandleGameFirstEnterRoom
    /// reloads the value.
    /// </summary>
    private bool CheckSeqAvailable(int seq)
    {
        Debug.LogError("ISEQ:" + seq + ":" + mLogicSeq);
        if ((mLogicSeq != seq) && (mLogicSeq != (seq - 1)) && (mLogicSeq != (seq - 2)))
        {
            Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + mLogicSeq);
            mLogicSeq = -1;
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2);

            NetWorkManager.SendRevertGame();
            return true;
        }

        mLogicSeq = seq;    // 保证所有的数据包都是连续的 或者是掉一个包的

        return false;
    }
    /// <summary>
    /// 是否进行砸牌
    /// </summary>
    private void isZa(int[] arrayPok)
    {
        // Opens the peek panel that matches the current rotation (a z angle below 45 degrees on
        // renRoom picks the horizontal HandCard), resets both drag controllers and binds
        // OnDragEndCallBack to them, then starts OtherCardUp as the auto-reveal timer. The
        // coroutine handle is kept so the compare and show-card handlers can stop it.
        Debug.Log("是否进行砸牌");
        if (renRoom.transform.rotation.eulerAngles.z < 45)
            HandCard.SetActive(true);
        else if (renRoom.transform.rotation.eulerAngles.z >= 45)
            HandCard_v.SetActive(true);
        curTableS[myChair].OpenCard(false, false, false);
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddi();
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddk(OnDragEndCallBack);
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().ResetCard();
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().BindClickEvent(OnDragEndCallBack);
        // Reset on each opening, so a single drag end only plays the peek sound and a second one
        // within 2 seconds sends the reveal.
        enCurHandleType = EN_CurHandleType.CuoPai;
        coroutine = StartCoroutine(OtherCardUp(arrayPok));
    }

    /// <summary>
    /// 网络重连
    /// </summary>
    /// <param name="aEvetType"></param>
    /// <param name="aEvent"></param>
    void OnGameConnected(int aEvetType, object aEvent)
    {
        // A (re)connection rebuilds the whole room from the stored room-enter body rather than
        // patching the existing state.
        HandleGameFirstEnterRoom();
    }
    /// <summary>
    /// 进入房间完成
    /// </summary>
    /// <param name="aEvetType"></param>
    /// <param name="aEvent"></param>
    void EnterRoomEventHandle(int aEvetType, object aEvent)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (roomEnter == null)
            return;

        ClientProto.FixRoomInfo roomInfo = roomEnter.roomInfo;
        DrariTia.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DrariTia.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
        // A reconnect whose game status carries a non-zero logicSeq equal to the current one is
        // skipped, because the local state is already at that sequence; a zero sequence or a first
        // entry always rebuilds.
        if (roomEnter.isReconnect && fixRoomTexasInfo.gameStatus.logicSeq != 0 && fixRoomTexasInfo.gameStatus.logicSeq == mLogicSeq)
            return;

        HandleGameFirstEnterRoom();
    }
    /// <summary>
    /// 处理首次进入房间的逻辑界面
    /// </summary>
    void HandleGameFirstEnterRoom()
    {
        // Every coroutine is stopped first, so a pending auto-reveal, flip or reset from the
        // previous state cannot fire on the rebuilt room; the deal countdown is also hidden and
        // stopped.
        StopAllCoroutines();
        TipsTime.SetActive(false);
        tipsCD = false;
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        if (roomEnter != null)
        {
            PageManager.bas(PageManager.ue);
            if (roomEnter.isReconnect)
            {
                ShowStatusTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_REVERT_OVER));
            }
            


            ClientProto.FixRoomInfo roomInfo = roomEnter.roomInfo;
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }


            string fixRoomPrivate = roomInfo.fixRoomPrivate;
            if (fixRoomPrivate == null)
            {
                Debug.LogError("fixRoomPrivate is null !!");
            }

            DrariTia.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DrariTia.FixRoomTexasInfo>(fixRoomPrivate);
            if (fixRoomTexasInfo == null)
            {
                Debug.LogError("fixRoomTexasInfo is null !!");
            }

            //玩法显示房间编号等信息

            roomNum.text = "<color=#FFDE00>" + LocRoomType((RoomType)roomInfo.roomtype) + "</color>    " + roomInfo.roomId;
            roomNum_v.text = "<color=#FFDE00>" + LocRoomType((RoomType)roomInfo.roomtype) + "</color>    " + roomInfo.roomId;
            minStakes.text = CoinFormat.Grouped(fixRoomTexasInfo.minGold);
            minStakes_v.text = CoinFormat.Grouped(fixRoomTexasInfo.minGold);
            // minGold serves three purposes: the minimum stake shown, minCoin for the top-up check
            // and, just below, banderBuy for the banker check.
            minCoin = fixRoomTexasInfo.minGold;
            maxStakes.text = CoinFormat.Grouped(fixRoomTexasInfo.maxGold);
            maxCoin = fixRoomTexasInfo.maxGold;
            banderBuy = fixRoomTexasInfo.minGold;
            pGameNum.text = ":" + fixRoomTexasInfo.gameStatus.gameUniqueId;
            // This is the base value that CheckSeqAvailable compares later messages against,
            // including after it has reset the value to -1.
            mLogicSeq = fixRoomTexasInfo.gameStatus.logicSeq;
            Debug.Log("当前赋值 的数字为" + mLogicSeq);
            // The remaining countdown and whether it is running are copied straight from the entry
            // body, so TimeChangeToNum continues a countdown already in progress.
            index = roomEnter.countDownTime;
            gameStar = roomEnter.isCountDownStart;


            m_LiveStream.SetVideoPath(fixRoomTexasInfo.gameStatus.vedioAddress, true);

            // The order matters: SetMyChairStatus assigns curTableS, which Colse iterates next,
            // and Colse must run before RestoreGame or it would wipe the restored round.
            HandleGameFirstEnterRoom_SetMyChairStatus(roomEnter);
            Colse();
            Debug.LogError("isContDownStart:" + roomEnter.isCountDownStart);

            HandleGameFirstEnterRoom_RestoreGame(fixRoomTexasInfo.gameStatus, roomEnter.isCountDownStart);
        }
    }
    /// <summary>
    /// 房间类型的显示文字
    /// </summary>
    /// <param name="aRoomType"></param>
    /// <returns></returns>
    private string LocRoomType(RoomType aRoomType)
    {
        // A room type that matches no case leaves the label empty, so the title shows only the
        // room id.
        string typeName = string.Empty;
        switch (aRoomType)
        {
            case RoomType.enRoomType_Smallest:
                typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                break;
        }
        return typeName;
    }
    /// <summary>
    /// 谁坐下了
    /// </summary>
    /// <param name="aEvettype"></param>
    /// <param name="aEvent"></param>
    void SitPlayers(int aEvettype, object aEvent)
    {
        SitDownEvent mEvent = (SitDownEvent)aEvent;
        if (CheckSeqAvailable(mEvent.sitDownBody.logicSeq))
            return;

        // resultCode doubles as the seat index: a negative value means the sit-down failed and
        // only the message box is shown; otherwise it indexes curTableS directly.
        int posId = mEvent.resultCode;
        if (posId < 0)
        {
            GameObject tipPageObj = PageManager.bax(PageManager.zt(), false);
            if (tipPageObj != null)
            {
                UIMessageBoxPage pTip = tipPageObj.GetComponent<UIMessageBoxPage>();
                if (pTip != null)
                {
                    pTip.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT), MessageCallBackUnSucceedSit);
                }
            }

            return;
        }

        ClientProto.RoomMember roomMem = mEvent.sitDownBody.member;

        ClientProto.AccountBaseInfo AccountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

        tableMoney = roomMem.jetton;               //获得玩家带入的钱包的钱

        // Sitters are told apart by account id here, whereas ComeOutPlayers compares display
        // names.
        if (roomMem.id != AccountInfo.id)
        {
            Debug.Log("别人坐下了++++++++++++++++++++");
            bool isPlaying = mEvent.sitDownBody.isPlaying;
            curTableS[posId].date(!isPlaying);
            curTableS[posId].ShowEmailAni(!isPlaying);
            curTableS[posId].UpdateInfo(roomMem, false);

        }
        else
        {
            PageManager.bas(PageManager.ue);  // 坐下成功才能会回退
            myChair = posId;
            isPlay = mEvent.sitDownBody.isPlaying;
            Debug.Log("当前坐下时是否可以加入游戏" + isPlay);
            curTableS[posId].date(!isPlay);
            curTableS[posId].ShowEmailAni(!isPlay);
            // The wallet label shows account coin minus the chips just taken to the table; for
            // example, 10,000 coin with 2,000 brought shows 8,000.
            myStakes.text = (CoinFormat.Grouped(AccountInfo.coin - tableMoney)).ToString();
            Debug.Log("我坐下了++++++++++++++++++++");
            SetSitBtnState(true);
            isSite = true;
            curTableS[posId].UpdateInfo(roomMem, true);
        }
        // Guards against the same seat being reported twice, which would otherwise inflate the
        // occupied count used by SetAllBtnCanPlay and JudgeToChouMa.
        if (!tablePeople.Contains(posId))
        {
            tablePeople.Add(posId);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前坐下的座位号为" + posId);
        Debug.Log("座位号为" + posId);
        curTableS[posId].ChangeAddCoinNum(isPlay, 0, tableMoney, true);
        // SetAllBtnCanPlay refreshes the empty-seat icons from the updated tablePeople before the
        // banker check updates the tip.
        SetAllBtnCanPlay(isSite);
        CheckGameHasBander();//谁来了可以检测哦(检测是否需要的提示)
    }
    /// <summary>
    /// 坐下失败提示框的回调
    /// </summary>
    /// <param name="aResult"></param>
    private void MessageCallBackUnSucceedSit(MessageBoxResult aResult)
    {
        PageManager.bas(PageManager.zt());
    }
    //谁站起来了
    void ComeOutPlayers(int aEvettype, object aEvent)
    {
        Debug.Log(" ========================== BandarDAdu UpdataSit ==========================");
        // The chair read here is compared with the event's chair further down to decide whether a
        // stand-up reason is shown to us.
        int curSit = Singleton<LobbyManager>.GetInstance().GetCurrentChair();//我当前坐下的座位号
        RoomStandUpEvent mEvent = (RoomStandUpEvent)aEvent;
        if (CheckSeqAvailable(mEvent.mw.logicSeq))
            return;
        int posId = mEvent.mv;//谁站起了

        ClientProto.AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        curTableS[posId].date(false);
        if (tablePeople.Contains(posId))
        {
            tablePeople.Remove(posId);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前站起来的座位号为" + posId);
        // The local player is recognised by comparing the account name with the seat's MyName;
        // only then are myChair set to -1, the wallet label reset and the seated controls
        // disabled.
        if (myInfo.name == curTableS[posId].MyName)
        {
            Debug.Log("我站起来了++++++++++++++++++++");
            myChair = -1;
            Debug.Log("当前我的钱为" + myInfo.coin);
            Debug.Log("当前桌子上的钱为" + tableMoney);
            myStakes.text = CoinFormat.Grouped(myInfo.coin);
            SetSitBtnState(false);
            isSite = false;
        }
        else
        {
            Debug.Log("别人站起来了++++++++++++++++++++");
        }
        Debug.Log("座位号为" + posId);
        curTableS[posId].UpdateInfo(string.Empty, posId);
        SetAllBtnCanPlay(isSite);
        CheckGameHasBander();
        // A non-empty reason is parsed as an integer LocKey and shown only when the event's chair
        // is ours and the code is positive; a reason that is not numeric makes int.Parse throw a
        // FormatException.
        if (mEvent.mw.reason != null && mEvent.mw.reason.Length > 0)
        {
            if (mEvent.mw.chair == curSit && int.Parse(mEvent.mw.reason) > 0)
            {
                Debug.Log("坐不下去的原因" + mEvent.mw.reason);
                ShowStatusTips(Singleton<LocManager>.GetInstance().GetText((LocKey)int.Parse(mEvent.mw.reason)));
            }
        }


    }


    /// <summary>
    /// 检查庄是否存在
    /// </summary>
    private void CheckGameHasBander()
    {
        // Counts the seats whose CurChairJeeton is above zero, and looks for any seat holding at
        // least banderBuy. With two or more players and no such seat, Tips[0] is shown; with one,
        // the tip hides and roomPlya is set. A single player shows Tips[1] if a seat qualifies and
        // Tips[0] otherwise, and no players hides the tip. Example with banderBuy 1000: chips of
        // 500 and 1200 give two players and a qualifying seat, so the tip hides.
        int playerNum = 0;
        bool exsitBander = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].CurChairJeeton > 0)
            {
                playerNum++;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].CurChairJeeton >= banderBuy)
            {
                exsitBander = true;
                break;
            }
        }
        Debug.Log("当前玩家的人数为" + playerNum + "当前是否有Bandar" + exsitBander);
        if (playerNum >= 2 && !exsitBander)
        {
            ShowTips(true);
            Debug.Log("玩家人数》2  等待bander");

        }
        else if (playerNum >= 2 && exsitBander)
        {
            ShowTips(false);
            roomPlya = true;
        }
        if (playerNum == 1)
        {
            if (exsitBander)
            {
                ShowTips(true, 1);
                Debug.Log("只有自己一个玩家 顺便进来一个玩家");
            }
            else
            {
                ShowTips(true);
                Debug.Log("只有自己一个玩家 等待其他玩家成为Bander");
            }
        }
        if (playerNum <= 0)
        {
            ShowTips(false);
        }
    }
    /// <summary>
    /// 断线重连时候根据定位状态传过来的数组显示自己座子上的数字
    /// </summary>
    /// <param name="list"></param>
    /// <param name="aHuiF"></param>
    private void HuiFuBet(ChairStatus[] list, DrariTia.SC_SUBS_GAME_STATUS aHuiF)
    {
        // Redraws bets after a reconnect. Each set and playing chair updates the seat at its
        // charId: the button seat shows chips only and the ImgBher mark, while the others show bet
        // and chips. Set but idle chairs get the idle look at array position i. The pot text is
        // the count of playing chairs times the last bet read; for example, three playing chairs
        // whose last bet is 200 show 600.
        int curPeople = 0;
        int stakes = 0;
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].bIsSet)
            {
                if (list[i].isPlaying)
                {
                    curPeople++;
                    for (int j = 0; j < curTableS.Length; j++)
                    {
                        if (j == list[i].charId)
                        {
                            stakes = list[i].bet;                      //所有玩家池子中金币数一致
                            curTableS[j].date(false);
                            curTableS[j].ShowEmailAni(false);
                            if (j == aHuiF.button)
                            {
                                curTableS[j].ChangeAddCoinNum(false, 0, list[i].jetton, true);

                                curTableS[j].ShowImgBher(true);
                            }
                            else
                            {
                                curTableS[j].ChangeAddCoinNum(true, list[i].bet, list[i].jetton, true);
                                curTableS[j].ShowImgBher(false);
                            }
                            break;
                        }
                    }
                }
                else
                {
                    curTableS[i].date(true);
                    curTableS[i].ShowEmailAni(true);
                    curTableS[i].ShowImgBher(false);
                }
            }
        }
        AllStakes.text = ((CoinFormat.Grouped(curPeople * stakes))).ToString();
    }
    /// <summary>
    /// 所有玩家状态检查
    /// </summary>
    /// <param name="list"></param>
    private void CheckPlayStatus(ChairStatus[] list = null)
    {
        // Resets every seat to ShowEmailAni(true), then for each set entry applies false to both
        // the animation and date when playing, and true to both when seated but idle. Entries are
        // addressed by charId, not by their array position.
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowEmailAni(true);
        }
        Debug.Log("当前座位的玩家个数" + list.Length);
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].bIsSet)
            {
                if (list[i].isPlaying)
                {
                    curTableS[list[i].charId].ShowEmailAni(false);
                    curTableS[list[i].charId].date(false);
                }
                else
                {
                    curTableS[list[i].charId].ShowEmailAni(true);
                    curTableS[list[i].charId].date(true);
                }
            }
        }
    }

    /// <summary>
    /// 接受服务器消息
    /// </summary>
    /// <param name="aEvetType"></param>
    /// <param name="aEvent"></param>
    void OnGameSocketRecvMessage(int aEvetType, object aEvent)
    {

        Debug.Log(aEvent.ToString());
        AduQEvent mEvent = (AduQEvent)aEvent;
        Debug.Log(mEvent);
        // Works in two passes: the first switch only checks the sequence of the payload that
        // matches subCmd, and the second dispatches. Sub-command 13 skips the sequence check, and
        // an unknown sub-command passes through both switches untouched.
        bool needRevert = false;
        Debug.Log("显示当前的CMD" + mEvent.subCmd);

        switch (mEvent.subCmd)
        {
            case 11:
                needRevert = CheckSeqAvailable(mEvent.addChips.logicSeq);
                break;
            case 7:
                needRevert = CheckSeqAvailable(mEvent.gameStart.logicSeq);
                break;
            case 1:
                needRevert = CheckSeqAvailable(mEvent.sendHandCard.logicSeq);
                break;
            case 6:
                needRevert = CheckSeqAvailable(mEvent.compCardsRes.logicSeq);
                break;
            case 4:
                needRevert = CheckSeqAvailable(mEvent.willLobby.logicSeq);
                break;
            case 3:
                needRevert = CheckSeqAvailable(mEvent.willSameGame.logicSeq);
                break;
            case 5:
                needRevert = CheckSeqAvailable(mEvent.willStandup.logicSeq);
                break;
            case 2:
                needRevert = CheckSeqAvailable(mEvent.sendBet.logicSeq);
                Debug.Log("发送赌注后接收赌注" + needRevert);
                break;
            case 9:
                needRevert = CheckSeqAvailable(mEvent.stopBet.logicSeq);
                break;
            case 10:
                needRevert = CheckSeqAvailable(mEvent.gameDealing.logicSeq);
                break;
        }

        // A revert request has already been sent, so the out-of-order message is dropped rather
        // than applied to state that is about to be restored.
        if (needRevert)
        {
            return;
        }

        switch (mEvent.subCmd)
        {
            case 11:
                HandleGameAddChipsResp(mEvent.addChips);//继续玩游戏提示金币足够可以呆下去了
                break;
            case 7:
                HandleGameStart(mEvent.gameStart);
                break;
            case 1:
                HandleGameSendHandCard_Req(mEvent.sendHandCard);//游戏开始给出筛子状态
                break;
            case 10:
                HandleGameWaitingForDeal_Req(mEvent.gameDealing);
                break;
            case 6:
                HandleGameCompCards_Req(mEvent.compCardsRes);
                break;
            case 4:
                HandleGameLobbyResp(mEvent.willLobby);//返回大厅反馈
                break;
            case 3:
                HandleGameSameGameResp(mEvent.willSameGame);//持续玩游戏
                break;
            case 5:
                HandleGameStandupResponse(mEvent.willStandup);//站起反馈
                break;
            case 2:
                HandleGameBetResp(mEvent.sendBet);//接收玩家的赌注反馈
                break;
            case 9:
                HandleGameStopBetResp(mEvent.stopBet);//下完注等待下发筛子
                break;
            case 13:
                HandleGameShowCardReq(mEvent.showCard);//首先砸牌反馈
                break;
        }
    }

    #region 游戏区域提示逻辑
    /// <summary>
    /// 显示游戏倒计时开始
    /// </summary>
    /// <param name="resp"></param>
    void HandleGameStart(DrariTia.SC_SUBS_GAME_START resp)
    {
        Debug.Log("游戏开始");
        // Coroutines from the previous round (the delayed reset, reveals, auto-flip) are stopped
        // and the table is cleared before the new round is drawn.
        StopAllCoroutines();
        Colse();
        pGameNum.text = ":" + resp.gameUniqueId;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_START));
        ClientProto.AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        // waitTime is in milliseconds; 15000 gives index 15, which TimeChangeToNum draws as two
        // digits.
        index = resp.waitTime / 1000;
        Debug.Log("当前倒计时从" + index + "开始");
        timePg.SetActive(true);
        gameStar = true;
        ShowHistory(resp.shortHistory);
        CheckPlayStatus(resp.playerIdList);
        bandarId = resp.button;
        if (resp.button == -1)
        {
            //没有庄家等待下注 所有玩家都不能玩
            Debug.Log("当前没有Bander 无人参加游戏");
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < curTableS.Length; i++)
            {
                curTableS[i].ShowImgBher(false);
            }
        }
        else
        {
            gameState = GameStatus2.enGameState_bet;
            Debug.Log("游戏开始++++++++++++++玩家下注");
            //当前能玩的玩家
            Debug.Log("当前Bander的座位号为" + resp.button);
            Debug.Log("当前的座位有" + resp.playerIdList.Length);
            // Bets already placed when the round starts are drawn now and recorded in betPeople,
            // so the stop-bet handler does not draw them as new.
            for (int i = 0; i < resp.playerIdList.Length; i++)
            {
                if (resp.playerIdList[i].bet > 0)
                {
                    betPeople.Add(resp.playerIdList[i].charId);
                    curTableS[resp.playerIdList[i].charId].ChangeAddCoinNum(true, resp.playerIdList[i].bet, resp.playerIdList[i].jetton, true);
                }
            }
            // With sameGameBet set, the loop below is skipped, so the stakes page is not opened
            // and myChair and isPlay keep their previous values.
            if (sameGameBet) //是否设置连续下注 是的话不走下面的逻辑
            {
                Debug.Log("我点击了自动下注");
                return;
            }
            for (int i = 0; i < resp.playerIdList.Length; i++)
            {
                //获得自己的金币池和能够上桌的钱和座位号
                if (resp.playerIdList[i].playerid == myInfo.id)
                {
                    myChair = resp.playerIdList[i].charId;
                    isPlay = resp.playerIdList[i].isPlaying;
                    Debug.Log("自己的座位号为" + myChair);
                    // The stakes page opens only when our seat is not the banker, and receives the
                    // min and max stake, our chips on the table and the remaining countdown.
                    if (resp.button != resp.playerIdList[i].charId)  //自己如果不是bander 则是自己上桌子的钱
                    {
                        Debug.Log("当前我拿上桌子的钱为" + resp.playerIdList[i].jetton);
                        curTableS[myChair].ShowStakesPage(minCoin, maxCoin, resp.playerIdList[i].jetton, index);
                        break;
                    }
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 接收其他人的赌注
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameBetResp(DrariTia.SC_SUBS_SEND_BET resp)
    {
        Debug.Log("接收其他人的赌注");
        // A zero betCount is ignored. A valid seat is added to betPeople so HandleGameStopBetResp
        // knows its bet is already on screen.
        if (resp.betCount == 0)
        {
            return;
        }
        if (resp.iCharId > -1)
        {
            Debug.Log("当前座位ID为" + resp.iCharId + "赌注为" + resp.betCount + "我还剩下的钱为" + resp.allPacketJetton);
            betPeople.Add(resp.iCharId);
            curTableS[resp.iCharId].ChangeAddCoinNum(true, resp.betCount, resp.totalJetton, true);
        }
    }
    /// <summary>
    /// Returns true when the local account is not in the member list, which tells UpdataPlayerInfor
    /// to disable the seated controls. When the account is found, it sets myChair and the wallet
    /// label (allPacketJetton minus the chips on the table), stores the total coin, and restores
    /// the stand-up, back-to-lobby and same-game looks.
    /// </summary>
    private bool CheckStandBtnState()
    {
        bool needSetFalse = true;
        ClientProto.AccountBaseInfo AccountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        ClientProto.SC_CMD_ROOM_ENTER_body enterResp = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        ClientProto.FixRoomInfo roomInfo = enterResp.roomInfo;

        DrariTia.FixRoomTexasInfo fixRoomPrivate = JsonUtility.FromJson<DrariTia.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
        ChairStatus[] playersStatus = fixRoomPrivate.gameStatus.chairStatusList;
        if (AccountInfo != null && enterResp != null)
        {
            string uid = AccountInfo.id;
            // Cleared before the search, so a player absent from the member list ends up unseated
            // and not playing.
            myChair = -1;
            isPlay = false;
            //找到自己座位上的钱和自己拿上桌子的钱用于坐下时给人显示
            for (int i = 0; i < enterResp.memberlist.Length; i++)
            {
                RoomMember member = enterResp.memberlist[i];
                if (member.id == uid)
                {
                    myChair = member.chair;
                    Debug.Log("我的座位为++++++++++++++++" + myChair);
                    needSetFalse = false;
                    Debug.Log("当前我的筹码为" + member.jetton);
                    Debug.Log("当前我钱包的钱为" + playersStatus[member.chair].allPacketJetton);
                    myStakes.text = (CoinFormat.Grouped(playersStatus[member.chair].allPacketJetton - member.jetton)).ToString();
                    tableMoney = member.jetton;
                    Singleton<LoginManager>.GetInstance().SetAllCoin(playersStatus[member.chair].allPacketJetton);

                    bool willStandUp = playersStatus[member.chair].willStandUp;

                    breakRoom = playersStatus[member.chair].willLobby;
                    isPlay = playersStatus[member.chair].isPlaying;
                    Debug.Log("断线重连后各个按钮状态为  坐下" + isSite + "返回房间" + breakRoom + "是否在游戏中" + isPlay);
                    SetStandBtnState(willStandUp);

                    SetBackIsLobby(breakRoom);
                    setSameGameButtonOption(sameGameBet);
                    break;
                }
            }
        }

        return needSetFalse;
    }

    #endregion

    /// <summary>
    /// 更新各个座位上的人
    /// </summary>
    /// <param name="aTableSize"></param>
    /// <param name="mem"></param>
    /// <param name="roomId"></param>
    private void UpdataPlayerInfor(int aTableSize, RoomMember[] mem, string roomId)
    {
        // Clears every seat view, then refills each occupied chair from the member whose chair
        // matches its charId, marking the local account's seat. playersStatus is indexed with the
        // same i as curTableS, so the status list needs at least as many entries as there are seat
        // views.
        ClientProto.SC_CMD_ROOM_ENTER_body enterResp = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        DrariTia.FixRoomTexasInfo fixRoomPrivate = JsonUtility.FromJson<DrariTia.FixRoomTexasInfo>(enterResp.roomInfo.fixRoomPrivate);
        ChairStatus[] playersStatus = fixRoomPrivate.gameStatus.chairStatusList;

        tablePeople.Clear();
        ClientProto.AccountBaseInfo info = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].UpdateInfo(roomId, i);
            // Occupied chairs are taken from the status list, not from the member list, so
            // tablePeople matches the server's chair flags.
            if (playersStatus[i].bIsSet)
            {
                tablePeople.Add(i);
                for (int k = 0; k < mem.Length; k++)
                {
                    if (playersStatus[i].charId == mem[k].chair)
                    {
                        if (info.id == mem[k].id)
                        {
                            curTableS[playersStatus[i].charId].UpdateInfo(mem[k], true);
                        }
                        else
                        {
                            curTableS[playersStatus[i].charId].UpdateInfo(mem[k], false);
                        }
                        break;
                    }
                }

            }
        }
        Debug.Log("当前座位上的人数为" + tablePeople.Count);
        CheckGameHasBander();
        myStakes.text = CoinFormat.Grouped(info.coin);
        if (CheckStandBtnState())
        {
            SetSitBtnState(false);
            SetAllBtnCanPlay(false);
        }
        else
        {
            SetSitBtnState(true);
            SetAllBtnCanPlay(true);
        }
    }
    #region 游戏区域关键字
    //返回大厅
    private void BackLobbyEvenHandle()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        StopCoroutine("BackLobby");
        ClientProto.SC_CMD_ROOM_ENTER_body roomEnter = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (roomEnter != null)
        {
            Singleton<GameManager>.GetInstance().bfq(roomEnter.roomInfo.roomtype);
        }
        // breakRoom is set locally before any reply; the server's answer arrives as sub-command 4
        // and is handled by HandleGameLobbyResp, which updates the button look.
        breakRoom = true;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        // The body reuses CS_SUBS_SEND_BET with betCount 0, and the request kind travels in the
        // sub-command argument (4 here). The same pattern serves 3 for same-game, 5 for stand-up
        // and 13 for the reveal.
        string mesLobby = JsonUtility.ToJson(new CS_SUBS_SEND_BET()
        {
            betCount = 0,//押注金币数

        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "10", 4, mesLobby);
    }
    //规则栏
    private void OpenRuleEventHandle()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        PageManager.baw(PageManager.uf, mr.xg);
    }
    //历史记录栏
    private void OpenForeseeEventHandle()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Both orientation history buttons share this handler; the panel is activated before
        // QueryHistory is called on its component.
        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame10History>().QueryHistory();
    }
    /// <summary>
    /// 连续下注
    /// </summary>
    private void SameGameBet()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Only sends the request; sameGameBet itself changes when HandleGameSameGameResp receives
        // sub-command 3 for our chair.
        string mesTgBet = JsonUtility.ToJson(new CS_SUBS_SEND_BET()
        {
            betCount = 0,//押注金币数

        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "10", 3, mesTgBet);
    }

    /// <summary>
    /// Applies the same sprite and colour pair as HandleGameSameGameResp; CheckStandBtnState calls
    /// it to restore the look after a reconnect.
    /// </summary>
    private void setSameGameButtonOption(bool flag)
    {
        if (flag)
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }

    /// <summary>
    /// 站起
    /// </summary>
    private void ComeOutEvenHandle()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_UICLICK));
        // Sends sub-command 5 without changing any local flag; the button look changes only when
        // HandleGameStandupResponse confirms it.
        string mesBand = JsonUtility.ToJson(new CS_SUBS_SEND_BET()
        {
            betCount = 0,//押注金币数

        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "10", 5, mesBand);
    }
    //发送站起反馈
    private void HandleGameStandupResponse(DrariTia.SC_SUBS_WILL_STANDUP resp)
    {
        // Responses for other chairs are ignored. Confirming a pending stand-up resets the
        // back-to-lobby look, and HandleGameLobbyResp does the reverse, so these two handlers
        // never leave both pending looks shown.
        if (resp.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (resp.willStandUp)
            {
                standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                ShowStatusTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_STANDUP));
                SetBackIsLobby(false);
            }
            else
            {
                standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            }
        }
    }
    //发送返回大厅反馈
    private void HandleGameLobbyResp(DrariTia.SC_SUBS_WILL_LOBBY resp)
    {
        // Mirror of the stand-up response: a confirmed lobby request darkens this button and
        // resets the stand-up look through SetStandBtnState(false).
        if (resp.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (resp.willLobby)
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                ShowStatusTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_LOBBY));
                SetStandBtnState(false);
            }
            else
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            }
        }
    }
    //发送下注反馈
    private void HandleGameStopBetResp(DrariTia.SC_SUBS_GAME_STOP_BET resp)
    {
        Debug.Log("接收所有人的赌注成功");
        // Closes the betting phase: every seat turns to the face-down look, each bet above zero is
        // drawn and summed into the pot text, and betPeople is cleared at the end for the next
        // round.
        PageManager.bas(PageManager.uh);
        if (bandarId != -1)
        {
            ShowTips(true, 2);
        }
        gameState = resp.gameStatus;//下完注之后
        Debug.Log("此时应该是停止下注状态" + gameState);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].OpenCard(false, true, true);
            curTableS[i].ShowLeftCard();
        }
        int stakes = 0;
        betSure[] bet = resp.chairBetSure;

        for (int i = 0; i < bet.Length; i++)
        {
            if (bet[i].bet <= 0)        //赌注为0出现两次以上这个消息就说明玩家没有参加游戏
            {
                Debug.Log("赌注为0 出现两次以上这个消息就说明玩家没有参加游戏");
            }
            else
            {
                Debug.Log("其他人的赌注为" + bet[i].bet);
                // The last ChangeAddCoinNum flag is true only for seats whose bet was not already
                // drawn during betting.
                if (!(betPeople.Contains(bet[i].charId)))
                {
                    curTableS[bet[i].charId].ChangeAddCoinNum(true, bet[i].bet, bet[i].totalJetton, true);
                }
                else
                {
                    curTableS[bet[i].charId].ChangeAddCoinNum(true, bet[i].bet, bet[i].totalJetton, false);
                }
                stakes += bet[i].bet;
                if (bet[i].charId == myChair)
                {
                    // If our chips left after the bet fall below minCoin, a UIBandarADQTip page
                    // opens. For example, with minCoin 1000, totalJetton 1500 and bet 800, 700
                    // remain, so it receives allPacketJetton minus totalJetton, minCoin,
                    // banderBuy, the room id and the one-based chair.
                    if (bet[i].totalJetton - bet[i].bet < minCoin)
                    {
                        GameObject obj = PageManager.baw(PageManager.ui, mr.xg);
                        if (obj != null)
                        {
                            UIBandarADQTip tips = obj.GetComponent<UIBandarADQTip>();
                            if (tips != null)
                            {
                                tips.Setcpon(bet[i].allPacketJetton - bet[i].totalJetton, minCoin, banderBuy, roomId1, myChair + 1);
                            }
                        }
                    }
                    Debug.Log("我的座位是" + myChair + "当前下发的座位是" + bet[i].charId + "我拿上桌子的赌注" + bet[i].totalJetton + "我的押注" + bet[i].bet);
                    Debug.Log("接收自己的赌注成功");
                    Singleton<LoginManager>.GetInstance().SetAllCoin(bet[i].allPacketJetton);
                }
            }
        }
        // The pot is the plain sum of the positive bets in this message, replacing whatever
        // HuiFuBet or earlier rounds wrote.
        AllStakes.text = ((CoinFormat.Grouped(stakes))).ToString();
        betPeople.Clear();
    }
    /// <summary>
    /// 发送筛子信息反馈
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameWaitingForDeal_Req(DrariTia.SC_SUBS_GAME_DEALING resp)
    {
        Debug.Log("等待接收卡牌信息");
        // Starts the second countdown: tipsCD lets TimeCount run, and the wait in milliseconds
        // becomes whole seconds, for example 8000 becomes 8. When it runs out, TimeCount starts
        // IE_InitGame.
        tipsCD = true;
        index = resp.waitTime / 1000;
    }
    /// <summary>
    /// 发送游戏开始筛子的反馈
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameSendHandCard_Req(DrariTia.SC_SUBS_SEND_HAND_CARD resp)
    {
        Debug.Log("已经接收到卡牌信息");
        // The tip is hidden only in rounds that have a banker, matching HandleGameStopBetResp,
        // which only shows it then.
        if (bandarId != -1)
        {
            ShowTips(false);
        }

        timePg.SetActive(false);
        // One message arrives per seat and draws that charId's result. The log reads cardList[1],
        // so a non-empty list is expected to hold at least two values.
        if (resp.cardList.Length > 0)
        {
            Debug.Log("当前筛子一值为" + resp.cardList[0] + "二值为" + resp.cardList[1]);
            curTableS[resp.charId].CalculateResultSieve(resp.cardList);
            if (resp.charId == myChair)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_PLAYRSELF));
            }
        }
        else
        {
            Debug.LogError("筛子没收到值");
        }

        // Only for our own seat while playing is the peek panel loaded in both orientations; it
        // opens through isZa only when cardDis is set, otherwise the cards wait hidden.
        if (myChair == resp.charId && isPlay)
        {
            Debug.Log("当前我的座位号为" + myChair + "出现偷看界面");
            TipsTime.SetActive(true);

            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddg(resp.cardList);
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().UpLoadCard(resp.cardList);
            if (cardDis)
            {
                isZa(resp.cardList);
            }
        }


    }
    /// <summary>
    /// 发送比较卡牌反馈界面
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameCompCards_Req(DrariTia.SC_SUBS_COMP_CARDS_RES resp)
    {
        Debug.Log("进入卡牌比较页面");
        // Closes the peek panels and stops the auto-reveal before settling, so OtherCardUp cannot
        // reopen or move cards during the result display.
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        if (coroutine != null)
            StopCoroutine(coroutine);
        Debug.Log("当前砸牌的人数为" + hitCardP.Count);
        Debug.Log("当前的玩家数量为" + resp.AllPlayerCmpRes.Length);
        if (resp.AllPlayerCmpRes.Length > 0)
        {
            CmpPlayer[] result = resp.AllPlayerCmpRes;
            for (int i = 0; i < result.Length; i++)
            {
                Debug.Log("座位号为" + result[i].CharId + "得的人当前下了多少注" + result[i].bet + "当前赢得钱" + result[i].winJetton + "当前输的钱?" + result[i].feeJetton + "当前拿上桌子的筹码" + result[i].totalJetton);
                // Winners are drawn after a 1-second delay through ShowWinCOin. For the local
                // winner, the win image, sound and coin totals are set, and continue skips the
                // rest of that iteration, including the CalculateResultSieve call below. Losers
                // are drawn at once with ShowWinner(false, ...).
                if (result[i].winJetton > 0)
                {
                    StartCoroutine(ShowWinCOin(result[i]));
                    if (result[i].playerid == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
                    {
                        ImgWin.SetActive(true);
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_WIN));
                        tableMoney = result[i].totalJetton;
                        Singleton<LoginManager>.GetInstance().SetAllCoin(result[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + result[i].allPacketJetton);
                        continue;
                    }
                    else
                    {
                        curTableS[result[i].CharId].Show(true);
                    }
                }
                else
                {
                    curTableS[result[i].CharId].ShowWinner(false, 0, result[i].winJetton, result[i].totalJetton, result[i].bet);
                    if (result[i].playerid == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
                    {
                        tableMoney = result[i].totalJetton;
                        Singleton<LoginManager>.GetInstance().SetAllCoin(result[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + result[i].allPacketJetton);
                    }
                }

                if (result[i].holeCards.Length > 0)
                {
                    curTableS[result[i].CharId].CalculateResultSieve(result[i].holeCards);
                }
            }
            // Only the first entry's hole cards decide whether the network tip is shown.
            if (result[0].holeCards.Length <= 0)
            {
                Debug.Log("没收到筛子的值");
                ShowStatusTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_NETPROBLEM));
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowSieve();
            curTableS[i].OpenCard(true, false, false);
        }
        // Every seat then shows its result, and the table resets itself through Colse after 15
        // seconds unless a new game start stops the coroutine first.
        StartCoroutine(ShowInitGame(15f));
    }
    /// <summary>
    /// 赢钱时候动效
    /// </summary>
    /// <param name="aWelcomeToPokerKingUser"></param>
    /// <returns></returns>
    IEnumerator ShowWinCOin(CmpPlayer aWelcomeToPokerKingUser)
    {
        // Delays the winner display by 1 second relative to the loser displays, which
        // HandleGameCompCards_Req draws immediately.
        yield return new WaitForSeconds(1);
        curTableS[aWelcomeToPokerKingUser.CharId].ShowWinner(true, aWelcomeToPokerKingUser.winJetton, 0, aWelcomeToPokerKingUser.totalJetton, aWelcomeToPokerKingUser.bet);
    }
    /// <summary>
    /// 其次砸牌反馈
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameShowCardReq(DrariTia.SC_SUBS_SHOW_CARD resp)
    {
        // Reveals are ignored once zaiPai is false, that is after IE_InitGame has flipped the
        // remaining cards. When the revealing seat is ours, the peek panels close and the
        // auto-reveal stops.
        if (!zaiPai)
        {
            Debug.Log("进入转牌动画了 不能再砸牌");
            return;
        }
        if (resp.charId == myChair)
        {
            Debug.Log("已经砸过卡牌 停止继续往下走");
            HandCard.SetActive(false);
            HandCard_v.SetActive(false);
            StopCoroutine(coroutine);
        }
        // Recording the seat stops IE_InitGame from flipping it again; the reveal animation runs
        // as a coroutine on this object, so StopAllCoroutines in a later game start or rebuild
        // also stops it.
        hitCardP.Add(resp.charId);
        StartCoroutine(curTableS[resp.charId].YelHandlePetResult(resp.cardList));
    }
    /// <summary>
    /// 发送继续游戏反馈
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameSameGameResp(DrariTia.SC_SUBS_WILL_SAME_GAME resp)
    {
        // The sameGameBet value stored here decides whether HandleGameStart opens the stakes page
        // in the next round.
        if (resp.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (resp.willSameGame)
            {
                sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                sameGameBet = true;
            }
            else
            {
                sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
                sameGameBet = false;
            }
        }
    }
    /// <summary>
    /// 发送金币足够继续玩游戏的反馈
    /// </summary>
    /// <param name="resp"></param>
    private void HandleGameAddChipsResp(DrariTia.SC_SUBS_ADD_CHIPS resp)
    {
        Debug.Log("接收我新添加的筹码");
        // Only our own seat is updated. For example, with allPacketJetton 10000, addToJetton 3000
        // and bet 500, the seat shows 2500, and both the wallet label and the stored total become
        // 7000.
        if (myChair == resp.iCharId)
        {
            curTableS[myChair].SetJetton(resp.addToJetton - resp.bet);
            Debug.Log("当前我接收的筹码为" + resp.addToJetton + "添加前我所有的筹码" + resp.allPacketJetton + "当前我的押注为" + resp.bet);
            int stakes = resp.allPacketJetton - resp.addToJetton;
            myStakes.text = (CoinFormat.Grouped(stakes));
            Singleton<LoginManager>.GetInstance().SetAllCoin(stakes);
        }
        PageManager.bas(PageManager.ue);
    }
    #endregion
    #region 隔代加载
    /// <summary>
    /// 延时结束砸牌 未砸牌的其他玩家翻开牌
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    IEnumerator IE_InitGame(float num = 8)
    {
        // Started by TimeCount with a 1-second wait once the deal countdown ends. It then closes
        // the reveal window and, only when the local player is playing, flips every other seat not
        // in hitCardP by passing null to SetCards.
        yield return new WaitForSeconds(num);
        zaiPai = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (isPlay && i != myChair && !hitCardP.Contains(i))
            {
                curTableS[i].SetCards(null);
            }
        }
    }
    /// <summary>
    /// 是否砸牌逻辑 超时后自动翻开自己的牌
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    IEnumerator OtherCardUp(int[] num)
    {
        // Auto-reveal timeline of 6 + 0.5 + 1.5 = 8 seconds. At 6 s both drag controllers are
        // forced to end and unbound; at 6.5 s each flips the cards if its static card2 is still
        // false; at 8 s the panels close and the cards are handed to our seat with ReycCard. The
        // 8-second total matches the 8000 ms limit RestoreGame uses before reopening the peek.
        yield return new WaitForSeconds(6);
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddj(UIGame10DragCard.card2);
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddl();
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().MyOnEndDrag(UIGame10DragCards.card2);
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().UnBindClickEvent();
        yield return new WaitForSeconds(0.5f);
        if (!UIGame10DragCard.card2)
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddn(num);
        if (!UIGame10DragCards.card2)
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().OpenCard(num);
        yield return new WaitForSeconds(1.5f);
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        curTableS[myChair].ReycCard(num);
    }
    /// <summary>
    /// 延时重置本局显示
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    IEnumerator ShowInitGame(float num)
    {
        // Used with 15 seconds after a live comparison and 5.5 seconds when restoring into the
        // result state; either way it ends in Colse.
        yield return new WaitForSeconds(num);
        Colse();
    }
    #endregion

    #region 系统状态栏提示
    /// <summary>
    /// 系统状态栏提示
    /// </summary>
    /// <param name="str"></param>
    public void ShowStatusTips(string str)
    {
        // Does nothing when tipsPage is unassigned.
        if ((tipsPage != null))
        {
            tipsPage.GetComponent<UIGameBDPrompt>().ShowTishi(str, 2);
        }
    }
    #endregion
    /// <summary>
    /// 筹码添加
    /// </summary>
    /// <param name="aDyNum"></param>
    public bool JudgeToChouMa(long aDyNum)
    {

        if (myChair != -1 || roomPlya)
            return false;    //当自己已经坐下了 谁也不能叫谁去上桌子和是否右边有bander
        // Example with curMaxTable 9 and banderBuy 1000: with 8 seats taken, an amount of 500
        // returns true and 1500 returns false; with 7 seats taken the result is false whatever the
        // amount.
        return tablePeople.Count >= curMaxTable - 1 && aDyNum < banderBuy;
    }
    /// <summary>
    /// 座位上(编号从1开始)是否有其他玩家
    /// </summary>
    /// <param name="aChairNo"></param>
    /// <returns></returns>
    public bool CheckChairHasPlayer(int aChairNo)
    {
        // aChairNo is 1-based and tablePeople is 0-based, hence the +1 below. The player's own
        // chair is compared with the same offset.
        if (aChairNo == myChair + 1)
            return false;
        if (aChairNo < 0)
            return false;
        if (tablePeople == null)
            return false;
        // Example: with tablePeople {0, 3} and myChair 3, chair number 4 is ours and returns
        // false, 1 returns true and 2 returns false.
        for (int i = 0; i < tablePeople.Count; i++)
        {
            if (tablePeople[i] + 1 == aChairNo && tablePeople[i] + 1 > 0)
                return true;
        }
        return false;
    }
    /// <summary>
    /// 显示提示
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="num">0为等待提示创建Bandar  2为下注显示 1为另外一个玩家进来</param>
    private void ShowTips(bool flag, int num = 0)
    {
        // Tips must hold an entry for num; the sprite is swapped even when the tip is being
        // hidden.
        TipsImg.transform.Find("Image").GetComponent<Image>().sprite = Tips[num];
        TipsImg.SetActive(flag);
    }
    /// <summary>
    /// Drives the deal-wait countdown while tipsCD is set, using the same index field as
    /// TimeChangeToNum.
    /// </summary>
    private void TimeCount()
    {
        if (tipsCD)
        {
            timeCD += Time.deltaTime;
            // Two-digit values draw CD[index / 10] on TimeCD and CD[index % 10] on the ImCD1
            // child, so 12 draws 1 then 2. Below 10 the child is hidden and TimeCD alone draws the
            // digit at a different offset.
            if (index >= 10)
            {
                TimeCD.sprite = CD[index / 10];
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(true);
                TimeCD.transform.Find("ImCD1").GetComponent<Image>().sprite = CD[index % 10];
                TimeCD.transform.localPosition = new Vector3(17.3f, 7, 0);
            }
            else
            {
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(false);
                TimeCD.sprite = CD[(int)index];
                TimeCD.transform.localPosition = new Vector3(26, 8, 0);
            }
            // index drops once per accumulated second of deltaTime; the accumulator restarts at 0,
            // so fractions beyond one second are discarded.
            if (timeCD >= 1)
            {
                timeCD = 0;
                index--;
            }
            // Running out stops this countdown, resets index to 9, hides TipsTime and, after 1
            // second, lets IE_InitGame flip the unrevealed cards.
            if (index < 0)
            {
                tipsCD = false;
                index = 9;
                TipsTime.SetActive(false);
                StartCoroutine(IE_InitGame(1f));
            }
        }
    }

    /// <summary>
    /// Set at the end of Start; until then Update returns immediately.
    /// </summary>
    bool canDoUpdate = false;
    /// <summary>
    /// The countdowns advance first each frame, then keyboard input is read, then the peek panel is
    /// matched to the screen rotation.
    /// </summary>
    private void Update()
    {
        if (!canDoUpdate)
            return;
        TimeChangeToNum();
        TimeCount();

        // While seated, Escape alternates: the first press requests stand-up, the next
        // back-to-lobby, and so on. When not seated, every press requests the lobby.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSite)
            {
                if (!btnState)
                {
                    ComeOutEvenHandle();
                    btnState = true;
                }
                else
                {
                    BackLobbyEvenHandle();
                    btnState = false;
                }
            }
            else
            {
                BackLobbyEvenHandle();//返回大厅
            }
        }
        // Q and W force the vertical or horizontal layout and hide or show ImgChip's image; they
        // do not change isShu, which _ScreenExchange toggles.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
            ImgChip.GetComponent<Image>().enabled = false;
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
            ImgChip.GetComponent<Image>().enabled = true;
        }

        // While either peek panel is open, only the one matching renRoom's z rotation stays
        // active, so rotating the screen mid-peek swaps panels without closing the peek.
        if (HandCard.activeSelf==true || HandCard_v.activeSelf==true)
        {
            if (renRoom.transform.rotation.eulerAngles.z < 45)
            {
                HandCard.SetActive(true);
                HandCard_v.SetActive(false);
            }
            else if (renRoom.transform.rotation.eulerAngles.z >= 45)
            {
                HandCard_v.SetActive(true);
                HandCard.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the instance from the most recent Awake, or null if none has run.
    /// </summary>
    public static UIGame10Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// 卡牌资源根据logic获取一个卡牌雪碧
    /// </summary>
    /// <param name="aNum"></param>
    /// <returns></returns>
    public Sprite LogicReqPapeSpriteInstance(int aNum)
    {
        // aNum is a zero-based index into cardPoint; an out-of-range value throws before the
        // fallback applies, while a null entry falls back to cardPoint[0].
        return cardPoint[aNum] ?? cardPoint[0];
    }
    /// <summary>
    /// 其余三张牌显示/
    /// </summary>
    /// <param name="otherPapeSp"></param>
    /// <param name="centreValue"></param>
    public void CardNumCalculate(Image otherPapeSp, int centreValue)
    {
        // Splits the value into two decimal digits, each drawn through LogicReqPapeSpriteInstance
        // with the digit minus 1. 37 sets PokerUp to cardPoint[2] and PokerDown to cardPoint[6]; 5
        // hides PokerUp and sets PokerDown to cardPoint[4]. Only the last two digits matter, so
        // 137 draws like 37, and a zero digit hides its image.
        int down = centreValue % 10;
        int up = centreValue / 10 % 10;
        Debug.Log("拼接牌：" + down + " " + up);
        if (up > 0)
        {
            otherPapeSp.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = true;
            otherPapeSp.gameObject.transform.Find("PokerUp").GetComponent<Image>().sprite = GetInstance().LogicReqPapeSpriteInstance(up - 1);

        }
        else
        {
            otherPapeSp.gameObject.transform.Find("PokerUp").GetComponent<Image>().enabled = false;
        }
        if (down > 0)
        {
            otherPapeSp.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = true;
            otherPapeSp.gameObject.transform.Find("PokerDown").GetComponent<Image>().sprite = GetInstance().LogicReqPapeSpriteInstance(down - 1);
        }
        else
        {
            otherPapeSp.gameObject.transform.Find("PokerDown").GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Set only by isZa in this class, to CuoPai.
    /// </summary>
    private EN_CurHandleType enCurHandleType;
    /// <summary>
    /// realtimeSinceStartup stamps of the previous and current drag end, compared by
    /// OnDragEndCallBack to detect a double drag.
    /// </summary>
    private float mOnclickTimeFirst = 0, mOnclickTimeSecond = 0;
    /// <summary>
    /// Accumulates deltaTime for TimeCount and is reset after each whole second.
    /// </summary>
    float timeCD = 0;
    private void OnDragEndCallBack()
    {
        mOnclickTimeSecond = Time.realtimeSinceStartup;
        if (enCurHandleType == EN_CurHandleType.CuoPai)
        {
            // The gap must be positive and at most 2 seconds: drag ends at 100.0 s and 101.2 s
            // send a reveal, while 100.0 s and 103.0 s only play the peek sound. The first stamp
            // starts at 0, so an early first drag compares against startup time.
            if (mOnclickTimeSecond - mOnclickTimeFirst <= 2 && mOnclickTimeSecond - mOnclickTimeFirst > 0)
            {
                Debug.Log("我要砸牌+++++++++++++");
                HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddl();
                BigZaPai();
            }
            else
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_SEE));
            }
        }
        else if (enCurHandleType == EN_CurHandleType.PaiZhuoZi)
        {
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddl();
            BigZaPai();
        }
        mOnclickTimeFirst = mOnclickTimeSecond;
    }
    /// <summary>
    /// 发送砸牌协议
    /// </summary>
    private void BigZaPai()
    {

        // Sends sub-command 13; the server's answer comes back through case 13 to
        // HandleGameShowCardReq, which closes the panel and records the seat. The loss sound plays
        // when the request is sent, not on the answer.
        string mes = JsonUtility.ToJson(new CS_SUBS_SEND_BET()
        {
            betCount = 0,//押注金币数

        });
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_LOST));
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "10", 13, mes);
        Debug.Log("发送砸牌协议");

    }
    /// <summary>
    /// cardDis only affects the next automatic peek in HandleGameSendHandCard_Req; a panel already
    /// open is not closed by this toggle.
    /// </summary>
    private void ShowCardListener()
    {
        if (cardDis)
        {
            cardDis = false;
            ShowCard.GetComponent<Image>().sprite = See[1];
        }
        else
        {
            cardDis = true;
            ShowCard.GetComponent<Image>().sprite = See[0];
        }
    }

    /// <summary>
    /// Returns without changes when the entry body is null, which leaves curTableS as it was.
    /// </summary>
    private void HandleGameFirstEnterRoom_SetMyChairStatus(SC_CMD_ROOM_ENTER_body aRoomEnterInfo)
    {
        if (aRoomEnterInfo == null)
            return;

        // 房间固有信息
        ClientProto.FixRoomInfo roomInfo = aRoomEnterInfo.roomInfo;

        //玩家个人对象池信息
        ClientProto.RoomMember[] mems = aRoomEnterInfo.memberlist;
        //当前房间人数
        curMaxTable = roomInfo.maxmember;
        // curTableS is always tab9; maxmember is kept as curMaxTable for the seat-full and
        // JudgeToChouMa checks, and the 5-or-9 argument below is the only size-dependent
        // difference.
        curTableS = tab9;
        if (curMaxTable == 5)
        {
            UpdataPlayerInfor(5, mems, roomInfo.roomId);
        }
        else
        {
            UpdataPlayerInfor(9, mems, roomInfo.roomId);
        }
    }

    /// <summary>
    /// Maps the server's gameStatus onto the UI. 0 only marks who plays; 1 resumes the bet
    /// countdown and redraws bets; 2 reloads our hand cards for the dealing stage; 3 redraws
    /// revealed seats and may reopen the peek; 4 shows cards and winners and schedules the reset.
    /// Any other value only redraws the history.
    /// </summary>
    private void HandleGameFirstEnterRoom_RestoreGame(DrariTia.SC_SUBS_GAME_STATUS aHuiF, bool isContinue)
    {
        int[] DataHis = aHuiF.shortHistory;
        ShowHistory(DataHis);

        ChairStatus[] playersStatus = aHuiF.chairStatusList;
        switch (aHuiF.gameStatus)   // status = gameStatus
        {
            case 0: // 等待下注界面
                {
                    Debug.Log("等待下注界面");
                    CheckPlayStatus(playersStatus);                 //表示当前座子上的状态
                    break;
                }
            case 1: // 发牌前下注进行中
                {
                    Debug.Log("进入下注阶段===========");
                    HandCard.SetActive(false);
                    HandCard_v.SetActive(false);
                    // curOpRemainSec is in milliseconds; 12500 gives an index of 12.
                    index = (int)(aHuiF.curOpRemainSec / 1000);
                    Debug.Log("当前剩余时间为" + index);
                    gameStar = true;
                    timePg.SetActive(true);
                    CheckPlayStatus(playersStatus);
                    HuiFuBet(playersStatus, aHuiF);

                    break;
                }
            case 2: // 发牌动画中
                {
                    CheckPlayStatus(playersStatus);
                    HuiFuBet(playersStatus, aHuiF);
                    Debug.Log("进入筛子转动页面");
                    timePg.SetActive(false);
                    // Cases 2 and 3 stop here when the seat count differs from the status list,
                    // because both of their loops index the two arrays with the same i.
                    if (curTableS.Length != playersStatus.Length)
                    {
                        Debug.LogError("当前的桌子和人数不匹配");
                        return;
                    }
                    for (int i = 0; i < curTableS.Length; i++)
                    {
                        curTableS[i].OpenCard(false, true, true);
                        curTableS[i].ShowLeftCard();
                    }
                    for (int i = 0; i < playersStatus.Length; i++)
                    {
                        if (playersStatus[i].charId == myChair && playersStatus[i].isPlaying && playersStatus[i].cardList.Length > 0)
                        {
                            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddg(playersStatus[i].cardList);
                            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().UpLoadCard(playersStatus[i].cardList);
                            break;
                        }
                    }
                    break;
                }
            case 3: // 砸牌结果对比中
                {
                    CheckPlayStatus(playersStatus);
                    HuiFuBet(playersStatus, aHuiF);
                    Debug.Log("显示各个卡片的转动结果==========");
                    if (curTableS.Length != playersStatus.Length)
                    {
                        Debug.LogError("当前的桌子和人数不匹配");
                        return;
                    }
                    // Elapsed time of the reveal stage in milliseconds; for example, a 15000 ms
                    // stage with 10000 ms remaining gives 5000, which is below 8000, so our
                    // unrevealed peek reopens.
                    float tickRemain = aHuiF.curOpAllSce - aHuiF.curOpRemainSec;       //代表砸牌时间已经进行的时间戳

                    for (int i = 0; i < curTableS.Length; i++)
                    {
                        curTableS[i].OpenCard(true, true, true);
                        if (playersStatus[i].cardList.Length > 0)
                        {
                            Debug.Log("当前筛子一值为" + playersStatus[i].cardList[0] + "二值为" + playersStatus[i].cardList[1]);
                            curTableS[i].CalculateResultSieve(playersStatus[i].cardList);
                        }
                        // Seats already revealed on the server are drawn open and recorded in
                        // hitCardP, so IE_InitGame will not flip them again.
                        if (playersStatus[i].isShowCard)
                        {
                            curTableS[playersStatus[i].charId].SetCards(playersStatus[i].cardList);
                            hitCardP.Add(playersStatus[i].charId);
                        }
                        else
                        {
                            if (playersStatus[i].charId == myChair && ((int)tickRemain) < 8000)
                            {
                                isZa(playersStatus[i].cardList);
                            }
                        }

                    }
                    for (int i = 0; i < playersStatus.Length; i++)
                    {
                        if (playersStatus[i].charId == myChair && playersStatus[i].isPlaying && playersStatus[i].cardList.Length > 0)
                        {
                            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame10DragCard>().ddg(playersStatus[i].cardList);
                            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame10DragCards>().UpLoadCard(playersStatus[i].cardList);

                            break;
                        }
                    }
                    break;
                }
            case 4: // 砸牌结果展示中
                {
                    CheckPlayStatus(playersStatus);
                    HuiFuBet(playersStatus, aHuiF);
                    for (int i = 0; i < curTableS.Length; i++)
                    {
                        curTableS[i].SetCards(playersStatus[i].cardList);
                    }
                    Debug.Log("进入结算状态 让每个玩家都和Bander 比较大小");
                    if (aHuiF.lastResult.AllPlayerCmpRes.Length > 0)
                    {
                        CmpPlayer[] result = aHuiF.lastResult.AllPlayerCmpRes;
                        for (int i = 0; i < result.Length; i++)
                        {
                            if (result[i].winJetton > 0)
                            {
                                Debug.Log("当前 赢家筹码为" + result[i].feeJetton);
                                Debug.Log("当前 赢家筹码为" + result[i].bet);
                                curTableS[result[i].CharId].ShowWinner(true, result[i].winJetton, 0, result[i].totalJetton, result[i].bet);
                            }
                        }
                    }
                    StartCoroutine(ShowInitGame(5.5f));
                    break;
                }
        }
    }
    /// <summary>
    /// 设置是否可以站起
    /// </summary>
    /// <param name="flag"></param>
    private void SetStandBtnState(bool flag)
    {
        // Only the look changes; the button stays enabled either way.
        if (flag)
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }
    /// <summary>
    /// 坐下后站起和连续下注按钮是否可用
    /// </summary>
    /// <param name="flag"></param>
    private void SetSitBtnState(bool flag)
    {
        // True enables stand-up and same-game with the idle look; false disables both with the
        // btnDelay[0] look, so they can only be clicked while seated. The true branch also
        // overwrites any pending look.
        if (flag)
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
        else
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            sameGame.enabled = false;
        }
    }
    /// <summary>
    /// 设置各座位是否可以坐下
    /// </summary>
    /// <param name="flag"></param>
    private void SetAllBtnCanPlay(bool flag)
    {
        // Also stores flag in isSite, so every caller updates the seated state through this call.
        isSite = flag;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (flag)
            {
                curTableS[i].ShowImgSit(false);
            }
            else
            {
                Debug.Log("我没有坐下");
                // When we are not seated, a seat's sit icon shows only if it is empty and the
                // table is not full; with curMaxTable 5 and five seats taken, every icon hides.
                if (tablePeople.Contains(i) || tablePeople.Count >= curMaxTable)
                {
                    Debug.Log("当前的最大人数为" + curMaxTable + "当前已经坐了" + tablePeople.Count + "人");
                    curTableS[i].ShowImgSit(false);
                }
                else
                {
                    curTableS[i].ShowImgSit(true);
                }
            }
        }
    }

    /// <summary>
    /// Same three-look pattern as SetStandBtnState, applied to the back-to-lobby button; used when
    /// restoring after a reconnect and by the stand-up response.
    /// </summary>
    private void SetBackIsLobby(bool flag)
    {
        if (flag)
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    } 

    /// <summary>
    /// 重置本局的显示
    /// </summary>
    private void Colse()
    {
        // Per-round reset: coin markers return to their start positions, the peek panels close,
        // hitCardP is emptied, reveals are accepted again and every seat resets. curTableS must
        // already be assigned.
        FeeCoin.SetActive(false);
        WinCoin.SetActive(false);
        FeeCoin.transform.localPosition = new Vector3(-36, 0, 0);
        WinCoin.transform.localPosition = new Vector3(0, 0, 0);
        ImgWin.SetActive(false);
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        hitCardP.Clear();
        zaiPai = true;
        AllStakes.text = " ";
        ResetBigCard();
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetPlayer();
        }
    }
    /// <summary>
    /// 还原大牌的位置和角度
    /// </summary>
    private void ResetBigCard()
    {
        // Puts both orientations' big card back face-down at rest, with the second card hidden, so
        // the next peek starts from the same pose.
        HandCard.transform.Find("BigDragCard/CardMain").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain").localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard_v.transform.Find("BigDragCard/CardMain/Card").localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        Transform cardBack = HandCard.transform.Find("BigDragCard/CardMain/Card/BigDragCardBack");
        Transform cardBack_v = HandCard_v.transform.Find("BigDragCard/CardMain/Card/BigDragCardBack");
        cardBack.gameObject.SetActive(true);
        cardBack.localPosition = new Vector3(0, 5, 0);
        cardBack.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        cardBack_v.gameObject.SetActive(true);
        cardBack_v.localPosition = new Vector3(0, 5, 0);
        cardBack_v.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard.transform.Find("BigDragCard/CardMain/Card2").localPosition = new Vector3(76, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card2").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card2").gameObject.SetActive(false);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").localPosition = new Vector3(76, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").gameObject.SetActive(false);
    }
    /// <summary>
    /// 庄家标记移动到指定座位
    /// </summary>
    /// <param name="aChair"></param>
    private void MoveBanderMark(int aChair)
    {
        // Takes the first seat whose GetBanker returns a transform as the mark's current owner,
        // hides the mark on every seat, then shows it on aChair, passing the old transform when
        // one was found and null otherwise.
        int fromChair = -1;
        Transform markTrans = null;
        for (int i = 0; i < curTableS.Length; i++)
        {
            markTrans = curTableS[i].GetBanker();
            if (markTrans != null)
            {
                fromChair = i;
                break;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowBanker(false, null, false);
        }
        if (fromChair >= 0)
        {
            curTableS[aChair].ShowBanker(true, markTrans, false).OnComplete(() => { });
        }
        else
        {
            curTableS[aChair].ShowBanker(true, null, false).OnComplete(() => { });
        }
    }
    /// <summary>
    /// 将收到的时间戳转化为倒计时
    /// </summary>
    private void TimeChangeToNum()
    {
        // Draws the betting countdown while gameStar is set. The units digit comes from redTimeCD
        // when index is 3 or less and from times otherwise; from 10 up, a tens digit goes to Img1
        // and Img shifts right. Example: 15 draws times[1] and times[5].
        if (gameStar)
        {
            time += Time.deltaTime;
            if (index <= 3)
            {
                timePg.transform.Find("Img").GetComponent<Image>().sprite = redTimeCD[index % 10];
            }
            else
            {
                timePg.transform.Find("Img").GetComponent<Image>().sprite = times[index % 10];
            }
            if (index >= 10)
            {
                //时间大于9
                timePg.transform.Find("Img1").gameObject.SetActive(true);
                timePg.transform.Find("Img1").GetComponent<Image>().sprite = times[index / 10];

                timePg.transform.Find("Img").GetComponent<RectTransform>().anchoredPosition = new Vector2(20.5f, -4.5f);

            }
            else
            {
                timePg.transform.Find("Img1").gameObject.SetActive(false);
                timePg.transform.Find("Img").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, -4.5f);

            }
            // After each full second (strictly more than 1), index drops by one, and a tick sound
            // plays on reaching 3, 2, 1 and 0.
            if (time > 1)
            {
                time = 0;
                index--;
                #region  倒计时最后几秒播放音效
                if (index <= 3 && index >= 0)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_TIME));
                }
                #endregion
            }
            // Below 0 the countdown stops and index returns to 9; this is the same field TimeCount
            // uses.
            if (index < 0)
            {
                gameStar = false;
                index = 9;
            }
        }
    }
    /// <summary>
    /// 历史记录
    /// </summary>
    /// <param name="list"></param>
    private void ShowHistory(int[] list)
    {
        // Shows at most the first 9 entries in both the horizontal and vertical lists, and both
        // contents need at least that many children.
        int count = 0;
        if (list.Length >= 9)
        {
            count = 9;
        }
        else
        {
            count = list.Length;
        }
        for (int i = 0; i < count; i++)
        {
            // A value v selects hisRecord[v - 1], while 0 leaves the slot as it was: {2, 0, 1}
            // sets child 0 to hisRecord[1], skips child 1 and sets child 2 to hisRecord[0].
            if (list[i] == 0)
            {
                continue;
            }
            contentHis.transform.GetChild(i).gameObject.SetActive(true);
            contentHis.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = hisRecord[list[i] - 1];
            contentHis_v.transform.GetChild(i).gameObject.SetActive(true);
            contentHis_v.transform.GetChild(i).gameObject.GetComponent<Image>().sprite = hisRecord[list[i] - 1];
        }
    }

    /// <summary>
    /// Each click flips isShu and asks the whirl manager for the matching orientation; the first
    /// click after start goes to vertical.
    /// </summary>
    private void _ScreenExchange()
    {
        if (isShu)
        {
            isShu = false;
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
        }
        else
        {
            isShu = true;
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
        }
    }

}
