/*
 * Drives the UI of a Bandar table room. It builds the table from the stored room-enter data, then
 * reacts to game messages that arrive through GlobalEventNotify. OnGetPlayerAddingCmd is the hub:
 * it checks each message's logicSeq with ProcessNeedRevertGame, drops the message if a revert was
 * requested, and otherwise routes it by subCmd to a handler that updates the UIGame9Player seats,
 * the labels and the drag-to-reveal hand card. Button clicks pass requests to PageManager.bbb with
 * subcommands 3, 4, 5 and 13, and the dispatcher routes those same numbers to the result handlers.
 * Handlers share myChair, bandarId, the tablePeople, betPeople and hitCardP chair lists, and the
 * index field, which both per-frame countdowns read and decrement.
 */
using DG.Tweening;
using GameBD;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using static Game6.UIGame6PositionChange;

/// <summary>
/// Kept as a single live instance in _instance, so other scripts reach it through GetInstance, and
/// SetCardPointImage uses that same route for its sprites.
/// </summary>
public class UIGame9Root : MonoBehaviour
{
    #region Button: BtnBackRoom
    /// <summary>
    /// Each label below has a _v twin, and every update writes both, so the horizontal and vertical
    /// layouts show the same room name, stakes, game id and wallet amount.
    /// </summary>
    [SerializeField]
    private Text roomNum;
    [SerializeField]
    private Text roomNum_v;
    [SerializeField]
    private Text minStakes;
    [SerializeField]
    private Text minStakes_v;
    [SerializeField]
    private Text maxStakes;
    [SerializeField]
    private Text maxStakes_v;
    [SerializeField]
    private Text pGameNum;
    [SerializeField]
    private Text pGameNum_v;
    [SerializeField]
    private Text myStakes;
    [SerializeField]
    private Text myStakes_v;
    [SerializeField]
    private Button renRoom;
    [SerializeField]
    private Button rules;
    [SerializeField]
    private Button history;
    [SerializeField]
    private Button history_v;
    [SerializeField]
    private Button standUp;
    [SerializeField]
    private Button sameGame;
    [SerializeField]
    private Sprite[] hisRecord;
    [SerializeField]
    private Sprite[] times;
    /// <summary>
    /// Shared seconds counter. Handlers set it from server milliseconds divided by 1000, and
    /// UpdateGameCountDown and UpdateTipsCountDown both display and decrement it. Either resets it
    /// to 9 once it passes below zero, and PlayerAddCoin passes its current value to
    /// UpdateBandarQDK as the remaining bet time.
    /// </summary>
    public int index = 9;
    /// <summary>
    /// Seat widgets indexed by chair number; curTableS points at this same array. The no-bandar
    /// loop in OnGetGameThemeTypeHander touches the first nine entries directly.
    /// </summary>
    [SerializeField]
    private UIGame9Player[] tab9;
    [SerializeField]
    private Sprite[] Tips;
    [SerializeField]
    private GameObject timePg;
    [SerializeField]
    private Sprite[] cardPoint;
    /// <summary>
    /// Button face sprites. Index 0 with 0.3804 grey text is the disabled look, index 1 with 0.651
    /// grey text is the idle look, and index 2 with dark 0.165 text is the switched-on look.
    /// </summary>
    [SerializeField]
    private Sprite[] btnDelay;

    //开牌历史
    private bool cardDis = true;
    /// <summary>
    /// Short-history strips; setHistory fills their first children, one child per record, up to
    /// nine in each strip.
    /// </summary>
    [SerializeField]
    private GameObject contentHis;
    [SerializeField]
    private GameObject contentHis_v;
    /// <summary>
    /// Orientation last chosen through SwithCards: true after it switched to vertical, false after
    /// it switched to horizontal.
    /// </summary>
    private bool isShu;
    #endregion

    //获胜结算页面
    [SerializeField]
    private GameObject ImgWin;
    [SerializeField]
    private GameObject TipsImg;


    //手牌No1
    [SerializeField]
    private GameObject HandCard;
    /// <summary>
    /// Horizontal and vertical copies of the large drag card. Update and ShowHandCardDragCard pick
    /// between them using the z rotation of renRoom.
    /// </summary>
    [SerializeField]
    private GameObject HandCard_v;
    [SerializeField]
    private GameObject TipsTime;
    [SerializeField]
    private GameObject tipsPage;
    /// <summary>
    /// Handle of the running FourTurnHand auto-flip, kept so a reveal or comparison message can
    /// stop it before it hides the card and writes the seat numbers.
    /// </summary>
    Coroutine coroutine;
    [SerializeField]
    private UIBandarLiveStream m_LiveStream;


    [SerializeField]
    private Sprite[] CD;
    [SerializeField]
    public Sprite[] redTimeCD;
    [SerializeField]
    private Image TimeCD;
    [SerializeField]
    private Button ShowCard;
    [SerializeField]
    private Sprite[] See;
    [SerializeField]
    private UIGameWhirlManager mWhirlMgScp;
    [SerializeField]
    private Button SHSwitch;
    #region 参数value
    //Bander的座位号
    private int bandarId = -1;

    //金额
    private long tableMoney;

    //handle type
    private eHandleType enCurHandleType;
    /// <summary>
    /// Click mode read by ShowTheWinOrLose: cuopai needs a second click within two seconds to send
    /// the throw, paizhuozi sends on any click. ShowHandCardDragCard sets cuopai.
    /// </summary>
    private enum eHandleType
    {
        cuopai = 0,
        paizhuozi = 1,
        temp = 2
    }

    //点击事件计时
    private float mOnclickTimeFirst = 0f;
    /// <summary>
    /// Real-time stamps of the previous and current click on the drag card; their difference
    /// decides whether a click counts as the second of a pair.
    /// </summary>
    private float mOnclickTimeSecond = 0f;

    //历史记录
    [SerializeField]
    public GameObject mHistoryObj;

    /// <summary>
    /// Last accepted server logic sequence. It is set to -1 when a revert is requested and replaced
    /// from the room-enter data by dealReconnectUIDisplay.
    /// </summary>
    private int mLogicSeq;

    /// <summary>
    /// 砸牌和坐桌子事件
    /// </summary>
    private UIGame9Player[] curTableS;
    /// <summary>
    /// Zero-based chair numbers currently occupied. Filled from chair status on room enter, added
    /// to on sit-down, removed from on stand-up, and read to decide which sit buttons appear and
    /// whether the table is full.
    /// </summary>
    private List<int> tablePeople = new List<int>();
    //已经下注的人
    private List<int> betPeople = new List<int>();
    //已经砸牌的人
    private List<int> hitCardP = new List<int>();
    //赌注状态-开牌状态
    private bool gameStar, isSite, isPlay, roomPlya;
    /// <summary>
    /// Seconds accumulated since the last bet countdown tick; once it goes over 1, index drops by
    /// one and this restarts at 0.
    /// </summary>
    private float time;
    //自己的座位号
    private int myChair = 5;

    //最小赌注和最大赌注
    private int minCoin, maxCoin, banderBuy;
    /// <summary>
    /// curMaxTable is the room's maxmember, compared with tablePeople.Count to tell when the table
    /// is full.
    /// </summary>
    private int roomId1, curMaxTable;
    /// <summary>
    /// True while the drag-card countdown runs; GameDealingHandle sets it and UpdateTipsCountDown
    /// clears it once index passes below zero.
    /// </summary>
    private bool tipsCD;
    private float timeCD;
    //按钮状态码
    private bool btnState;
    //自动下注
    private bool sameGameBet;
    //是否回大厅
    private bool breakRoom;

    /// <summary>
    /// PlayerAddCoin opens the bet panel only while this equals enGameState_bet; the stop-bet
    /// handler overwrites it from the message.
    /// </summary>
    private DaduProto.GameStatus gameState;

    /// <summary>
    /// Set in Awake; a later Awake on another copy replaces it.
    /// </summary>
    private static UIGame9Root _instance;
    #endregion

    /// <summary>
    /// Removes exactly the listeners OnEnable adds, so disabling and re-enabling the object never
    /// registers a button handler twice.
    /// </summary>
    private void OnDisable()
    {
        renRoom.onClick.RemoveListener(BackLobby);
        rules.onClick.RemoveListener(LookRule);
        history.onClick.RemoveListener(History);
        history_v.onClick.RemoveListener(History);
        sameGame.onClick.RemoveListener(BetSameGame);
        standUp.onClick.RemoveListener(OnClickEvent);
        ShowCard.onClick.RemoveListener(DisCardNums);
        SHSwitch.onClick.RemoveListener(SwithCards);
    }
    private void OnEnable()
    {
        renRoom.onClick.AddListener(BackLobby);
        rules.onClick.AddListener(LookRule);
        history.onClick.AddListener(History);
        history_v.onClick.AddListener(History);
        sameGame.onClick.AddListener(BetSameGame);
        standUp.onClick.AddListener(OnClickEvent);
        ShowCard.onClick.AddListener(DisCardNums);
        SHSwitch.onClick.AddListener(SwithCards);
    }

    /// <summary>
    /// Registers this object as the one GetInstance returns; scripts calling GetInstance before
    /// this Awake get null.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Unsubscribes the five event ids that Start subscribed, but only when
    /// GlobalEventNotify.GetInstanceWithoutCreate returns an instance.
    /// </summary>
    private void OnDestroy()
    {
        renRoom = null;
        m_LiveStream = null;
        rules = null;
        history = null;
        history_v = null;
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().Unsubscribe(6, OnRoomEnterHandle);
            GlobalEventNotify.GetInstance().Unsubscribe(9, OnGetPlayerAddingCmd);
            GlobalEventNotify.GetInstance().Unsubscribe(12, OnPlayerSitHandle);
            GlobalEventNotify.GetInstance().Unsubscribe(13, OnUpdataSitHandle);
            GlobalEventNotify.GetInstance().Unsubscribe(14, OnRefreshRoomList);
        }
    }

    public static UIGame9Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Returns mLogicSeq as last set by ProcessNeedRevertGame or dealReconnectUIDisplay; -1 means a
    /// revert has been requested and not yet answered by new room data.
    /// </summary>
    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// 正常进入竞技场界面调用方法
    /// </summary>
    private void Start()
    {
        //播放音效
        SoundManager.GetInstance().playLoopBackgroundingEffectSound(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_BG), true);
        //执行进入某个 游戏类型的消息
        GameManager.GetInstance().bfo(eFuncEnterNames.enFunc_BanderQ);
        // Event ids 6 and 14 can lead to a full table rebuild, 9 carries game subcommands, and 12
        // and 13 carry sit-down and stand-up events. OnDestroy removes the same five.
        GlobalEventNotify.GetInstance().Subscribe(6, OnRoomEnterHandle);
        GlobalEventNotify.GetInstance().Subscribe(9, OnGetPlayerAddingCmd);
        GlobalEventNotify.GetInstance().Subscribe(12, OnPlayerSitHandle);
        GlobalEventNotify.GetInstance().Subscribe(13, OnUpdataSitHandle);
        GlobalEventNotify.GetInstance().Subscribe(14, OnRefreshRoomList);
        ///视频训连
        m_LiveStream.MyStart();
        // Builds the whole table from the stored room-enter data before Update is allowed to do
        // anything.
        dealReconnectUIDisplay();

        ((Image)renRoom.gameObject.GetComponent<Image>()).sprite = btnDelay[1];
        // Puts the back-to-lobby button in its idle look, sprite 1 with 0.651 grey text, the same
        // look as SetBackRoomState(false).
        renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);

        // Update returns at once until this flag is set, so countdowns and key handling never
        // reach curTableS before it exists.
        canDoUpdate = true;
        canRotateScreenTime = Time.time + 0.5f;

    }
    bool canDoUpdate = false;
    float canRotateScreenTime = 0.0f;
    /// <summary>
    /// 整个脚本的可用的初始化
    /// </summary>
    void dealReconnectUIDisplay()
    {
        // Stops every coroutine on this component, including pending PlayerAddCoin, FourTurnHand
        // and FourToHide, so nothing scheduled for the old state runs after the rebuild.
        StopAllCoroutines();
        TipsTime.SetActive(false);
        tipsCD = false;
        //房间数据
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        if (roomInfo != null)
        {

            PageManager.bas(PageManager.tx);
            // A reconnect shows a two-second prompt through DisPlayTips before the table is
            // rebuilt.
            if (roomInfo.isReconnect)
            {
                Debug.Log("显示断线重连++++");
                DisPlayTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME4_REVERT_OVER));
            }

            //房间信息
            ClientProto.FixRoomInfo fixRoomInfo = roomInfo.roomInfo;
            if (fixRoomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            //获得具体的房间私有化信息
            string jsonStr = fixRoomInfo.fixRoomPrivate;
            if (jsonStr == null)
            {
                Debug.LogError("fixRoomPrivate is null !!");
            }
            // fixRoomPrivate holds JSON for FixRoomTexasInfo. The same string is parsed again in
            // InitTableChairs, IsNotSitDown and OnRefreshRoomList rather than kept.
            BandarQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<BandarQProto.FixRoomTexasInfo>(jsonStr);
            if (fixRoomTexasInfo == null)
            {
                Debug.LogError("fixRoomTexasInfo is null !!");
            }
            // Room type name is wrapped in a rich-text colour tag and followed by four spaces and
            // the room id; GetTypeName returns an empty string for room types it does not list.
            roomNum.text = "<color=#FFDE00>" + GetTypeName((RoomType)fixRoomInfo.roomtype) + "</color>" + "    " + fixRoomInfo.roomId;
            roomNum_v.text = "<color=#FFDE00>" + GetTypeName((RoomType)fixRoomInfo.roomtype) + "</color>" + "    " + fixRoomInfo.roomId;
            minStakes.text = CoinFormat.Grouped(fixRoomTexasInfo.minGold);
            minStakes_v.text = CoinFormat.Grouped(fixRoomTexasInfo.minGold);
            // minCoin, maxCoin and banderBuy drive later checks: the bet panel range, the
            // low-chips prompt after betting, and the bandar threshold in RefreshWaitBandarTips
            // and IsNeedBandarCoin.
            minCoin = fixRoomTexasInfo.minGold;
            maxStakes.text = CoinFormat.Grouped(fixRoomTexasInfo.maxGold);
            maxStakes_v.text = CoinFormat.Grouped(fixRoomTexasInfo.maxGold);
            maxCoin = fixRoomTexasInfo.maxGold;
            banderBuy = fixRoomTexasInfo.bandarBuyIn;
            pGameNum.text = ":" + fixRoomTexasInfo.gameStatus.gameUniqueId;
            pGameNum_v.text = ":" + fixRoomTexasInfo.gameStatus.gameUniqueId;
            // Resets the sequence baseline, so the next game message is checked against the
            // server's current state rather than the old one.
            mLogicSeq = fixRoomTexasInfo.gameStatus.logicSeq;
            Debug.Log("当前赋值 的数字为" + mLogicSeq);
            //倒计时
            index = roomInfo.countDownTime;
            gameStar = roomInfo.isCountDownStart;
            m_LiveStream.SetVideoPath(fixRoomTexasInfo.gameStatus.vedioAddress, true);
            // Order matters: seats must be built first, because hideUselessComponentByReconnect
            // and DealGameThemeTypeLogOn both loop over curTableS.
            DealPlayerSitInfo(roomInfo);
            hideUselessComponentByReconnect();
            Debug.LogError("isContDownStart:" + roomInfo.isCountDownStart);
            //主题
            DealGameThemeTypeLogOn(fixRoomTexasInfo.gameStatus, roomInfo.isCountDownStart);
        }
    }

    /// <summary>
    /// 处理座位上的玩家信息
    /// </summary>
    void DealPlayerSitInfo(ClientProto.SC_CMD_ROOM_ENTER_body roomInfo)
    {
        if (roomInfo == null)
        {
            return;
        }
        ClientProto.FixRoomInfo fixRoomInfo = roomInfo.roomInfo;
        ClientProto.RoomMember[] members = roomInfo.memberlist;
        // The only branch is on maxmember 5. The seat array is tab9 either way.
        curMaxTable = fixRoomInfo.maxmember;
        curTableS = tab9;
        if (curMaxTable == 5)
        {
            InitTableChairs(5, members, fixRoomInfo.roomId);
        }
        else
        {
            InitTableChairs(9, members, fixRoomInfo.roomId);
        }
    }

    /// <summary>
    /// 初始化桌子上的座位
    /// </summary>
    void InitTableChairs(int count, ClientProto.RoomMember[] members, string roomId)
    {
        // Rebuilds every seat from the chair status list. chairsInfo is indexed with the seat
        // index, so the server must send at least as many chair statuses as there are seats.
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        BandarQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<BandarQProto.FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);
        BandarQProto.ChairStatus[] chairsInfo = fixRoomTexasInfo.gameStatus.chairStatusList;
        tablePeople.Clear();
        Debug.Log("当前的椅子数为" + chairsInfo.Length);
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        for (int i = 0; i < curTableS.Length; i++)
        {
            // Each seat first returns to the empty state, so seats vacated while the client was
            // away do not keep old players.
            curTableS[i].UpdateStandUp(roomId, i);
            Debug.Log("i  " + i);
            if (chairsInfo[i].bIsSet)
            {
                tablePeople.Add(i);
                for (int j = 0; j < members.Length; j++)
                {
                    // Members are matched to chairs by chair number. The local player is flagged
                    // by comparing account ids.
                    if (chairsInfo[i].charId == members[j].chair)
                    {
                        curTableS[chairsInfo[i].charId].UpdateBaseInfo(members[j], info.id == members[j].id);
                        break;
                    }
                }
            }
        }
        Debug.Log("当前座位上的人数为" + tablePeople.Count);
        // Called only after the seats are refreshed, because it reads M_CurChairJeeton from each
        // seat.
        RefreshWaitBandarTips();
        // Wallet labels start at the full account coin. IsNotSitDown overwrites them with wallet
        // minus table chips when the local player is seated.
        myStakes.text = CoinFormat.Grouped(info.coin);
        myStakes_v.text = CoinFormat.Grouped(info.coin);
        // When seated, the stand-up and repeat buttons are enabled and all sit buttons are hidden.
        // When not seated, those buttons are disabled and sit buttons show on free chairs.
        if (IsNotSitDown())
        {
            OnSitJedge(false);
            SetCanSiteBool(false);
        }
        else
        {
            OnSitJedge(true);
            SetCanSiteBool(true);
        }
    }

    /// <summary>
    /// 断线重连后找自己的座位 没有坐下返回true
    /// </summary>
    bool IsNotSitDown()
    {
        // Defaults to not seated. myChair and isPlay are cleared before the search, so they stay
        // -1 and false unless the local account id is found in the member list.
        bool notSit = true;
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        BandarQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<BandarQProto.FixRoomTexasInfo>(roomInfo.roomInfo.fixRoomPrivate);
        BandarQProto.ChairStatus[] chairsInfo = fixRoomTexasInfo.gameStatus.chairStatusList;
        if (info != null && roomInfo != null)
        {
            string myId = info.id;
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < roomInfo.memberlist.Length; i++)
            {
                ClientProto.RoomMember member = roomInfo.memberlist[i];
                if (member.id == myId)
                {
                    myChair = member.chair;
                    Debug.Log("我的座位为++++++++++++++++" + myChair);
                    notSit = false;
                    BandarQProto.ChairStatus myStatus = chairsInfo[member.chair];
                    Debug.Log("当前我的筹码为" + member.jetton);
                    Debug.Log("当前我钱包的钱为" + myStatus.allPacketJetton);
                    // Wallet label shows the wallet minus the chips on the table: 50,000 in the
                    // wallet with 10,000 on the table shows 40,000.
                    myStakes.text = CoinFormat.Grouped(myStatus.allPacketJetton - member.jetton);
                    myStakes_v.text = CoinFormat.Grouped(myStatus.allPacketJetton - member.jetton);
                    tableMoney = member.jetton;
                    LoginManager.GetInstance().SetAllCoin(myStatus.allPacketJetton);
                    // Restores the server's pending flags for repeat bet, stand-up and return to
                    // lobby onto the three buttons, so requests made before a reconnect still show
                    // as switched on.
                    sameGameBet = myStatus.willSameGame;
                    bool willStandUp = myStatus.willStandUp;
                    breakRoom = myStatus.willLobby;
                    isPlay = myStatus.isPlaying;
                    Debug.Log("断线重连后各个按钮状态为  坐下" + isSite + "返回房间" + breakRoom + "是否在游戏中" + isPlay);
                    SetStandUpBntStates(willStandUp);
                    SetBackRoomState(breakRoom);
                    SetSameGameBtnState(sameGameBet);
                    break;
                }
            }
        }
        return notSit;
    }

    /// <summary>
    /// 根据桌上的人数显示等待Bander的提示
    /// </summary>
    void RefreshWaitBandarTips()
    {
        // Counts seats holding any chips, and separately checks whether any seat holds at least
        // banderBuy. With banderBuy 100,000, seats at 20,000 and 150,000 give two players with a
        // bandar, so the tip hides and roomPlya becomes true. A single seat at 20,000 shows tip 0.
        int playerCount = 0;
        bool hasBandar = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].M_CurChairJeeton > 0)
            {
                playerCount++;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].M_CurChairJeeton >= banderBuy)
            {
                hasBandar = true;
                break;
            }
        }
        Debug.Log("当前玩家的人数为" + playerCount + "当前是否有Bandar" + hasBandar);
        if (playerCount >= 2 && !hasBandar)
        {
            SetBuyBanderState(true, 0);
            Debug.Log("玩家人数》2  等待bander");
        }
        else if (playerCount >= 2 && hasBandar)
        {
            SetBuyBanderState(false, 0);
            roomPlya = true;
        }
        // The one-player cases pick the tip image: 1 when that player can cover banderBuy, 0
        // otherwise. Two or more players were handled above.
        if (playerCount == 1)
        {
            if (hasBandar)
            {
                SetBuyBanderState(true, 1);
                Debug.Log("只有自己一个玩家 顺便进来一个玩家");
            }
            else
            {
                SetBuyBanderState(true, 0);
                Debug.Log("只有自己一个玩家 等待其他玩家成为Bander");
            }
        }
        // An empty table hides the tip.
        if (playerCount <= 0)
        {
            SetBuyBanderState(false, 0);
        }
    }

    /// <summary>
    /// 显示等待提示
    /// </summary>
    void SetBuyBanderState(bool state, int tipsIdx = 0)
    {
        // tipsIdx indexes Tips. Callers pass 0, 1 and 2, so the array needs at least three
        // sprites.
        TipsImg.transform.Find("Image").GetComponent<Image>().sprite = Tips[tipsIdx];
        TipsImg.SetActive(state);
    }

    /// <summary>
    /// 房间类型名称
    /// </summary>
    string GetTypeName(RoomType type)
    {
        // Unlisted room types fall through the switch and return the empty string.
        string name = string.Empty;
        switch (type)
        {
            case RoomType.enRoomType_Smallest:
                name = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                name = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                name = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                name = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                name = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                break;
        }
        return name;
    }

    /// <summary>
    /// 短的历史记录
    /// </summary>
    void setHistory(DaduProto.HistoryEntry[] records)
    {
        // Shows at most nine records, in the order received. Each shown slot is activated in both
        // strips and given the sprite for its outcome; slots past the record count keep whatever
        // state they had.
        int count = 0;
        if (records.Length >= 9)
        {
            count = 9;
        }
        else
        {
            count = records.Length;
        }
        for (int i = 0; i < count; i++)
        {
            contentHis.transform.GetChild(i).gameObject.SetActive(true);
            contentHis_v.transform.GetChild(i).gameObject.SetActive(true);
            // Outcome to sprite: bandar win uses 2, bandar-player win 1, player win 3, not played
            // 0. Any other value leaves the slot's sprite unchanged.
            switch (records[i])
            {
                case DaduProto.HistoryEntry.enWinShort_bandarWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    break;
                case DaduProto.HistoryEntry.enWinShort_bandarPlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    break;
                case DaduProto.HistoryEntry.enWinShort_PlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    break;
                case DaduProto.HistoryEntry.enWinShort_notPlay:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    break;
            }
        }
    }

    /// <summary>
    /// 检查消息序号 不连续时重新连接
    /// </summary>
    bool ProcessNeedRevertGame(int seq)
    {
        // Accepts a sequence equal to the stored one or up to two ahead. With mLogicSeq 10, seq
        // 10, 11 or 12 is stored and processing goes on. Seq 9 or 13 clears mLogicSeq to -1,
        // pushes the heartbeat time two seconds ahead, requests a revert and returns true, so the
        // caller drops the message.
        Debug.LogError("ISEQ:" + seq + ":" + mLogicSeq);
        if (mLogicSeq != seq && mLogicSeq != seq - 1 && mLogicSeq != seq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + mLogicSeq);
            // After -1, only sequences -1 to 1 pass, so later messages keep being dropped until
            // room-enter data resets mLogicSeq through dealReconnectUIDisplay.
            mLogicSeq = -1;
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.SendRevertGame();
            return true;
        }
        mLogicSeq = seq;
        return false;
    }

    /// <summary>
    /// 重置页面
    /// </summary>
    void hideUselessComponentByReconnect()
    {
        // Clears the per-round display: the win banner, both drag cards, the list of revealed
        // chairs and each seat's round state. Runs on rebuild, on game start, and 5.5 seconds
        // after results.
        Debug.Log("隐藏多余UI");
        ImgWin.SetActive(false);
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        hitCardP.Clear();
        //重置砸牌的坐标位置
        resetHandCardPosition();
        //砸牌的时候隐藏桌子上牌的东西
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetGame();
        }
    }
    /// <summary>
    /// 重置牌桌位置
    /// </summary>
    void resetHandCardPosition()
    {
        // Returns both drag-card layouts to their starting pose: rotations cleared, the card back
        // active at (0,5,0), and the second card moved back to x 76 and hidden. Both hierarchies
        // must contain the BigDragCard/CardMain paths.
        HandCard.transform.Find("BigDragCard/CardMain").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card").localRotation = new Quaternion(0, 0, 0, 0);
        Transform cardBack = HandCard.transform.Find("BigDragCard/CardMain/Card/BigDragCardBack");
        cardBack.gameObject.SetActive(true);
        cardBack.localPosition = new Vector3(0, 5, 0);
        cardBack.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard.transform.Find("BigDragCard/CardMain/Card2").localPosition = new Vector3(76, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card2").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard.transform.Find("BigDragCard/CardMain/Card2").gameObject.SetActive(false);
        HandCard_v.transform.Find("BigDragCard/CardMain").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card").localRotation = new Quaternion(0, 0, 0, 0);
        Transform cardBack_v = HandCard_v.transform.Find("BigDragCard/CardMain/Card/BigDragCardBack");
        cardBack_v.gameObject.SetActive(true);
        cardBack_v.localPosition = new Vector3(0, 5, 0);
        cardBack_v.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").localPosition = new Vector3(76, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").localRotation = new Quaternion(0, 0, 0, 0);
        HandCard_v.transform.Find("BigDragCard/CardMain/Card2").gameObject.SetActive(false);
    }

    /// <summary>
    /// 游戏主题类型处理
    /// </summary>
    void DealGameThemeTypeLogOn(BandarQProto.SC_SUBS_GAME_STATUS data1, bool OnIsCountDown)
    {
        // Restores the table for the phase the server reports on entering or reconnecting: 0
        // waiting, 1 betting, 2 dealing animation, 3 cards shown, 4 settlement. History is
        // refreshed first in every phase.
        DaduProto.HistoryEntry[] hisRecord1 = data1.shortHistory;
        setHistory(hisRecord1);
        BandarQProto.ChairStatus[] chairsInfo = data1.chairStatusList;
        switch (data1.gameStatus)
        {
            case 0:
                Debug.Log("等待下注界面");
                DisPlayPlayerSitInChairInfo(chairsInfo);
                break;
            case 1:
                Debug.Log("进入下注阶段===========");
                HandCard.SetActive(false);
                HandCard_v.SetActive(false);
                // curOpRemainSec is in milliseconds, so 12,500 gives 12 seconds by integer
                // division.
                index = data1.curOpRemainSec / 1000;
                Debug.Log("当前剩余时间为" + index);
                gameStar = true;
                timePg.SetActive(true);
                bandarId = data1.button;
                // The bet panel reopens only for a seated player who has bet nothing and is not
                // the bandar. The remaining seconds are passed in so the panel matches the
                // countdown.
                if (myChair > -1 && chairsInfo[myChair].bet == 0 && myChair != bandarId)
                {
                    curTableS[myChair].UpdateBandarQDK(minCoin, maxCoin, chairsInfo[myChair].jetton, index);
                }
                //当前的座位信息处理
                DisPlayPlayerSitInChairInfo(chairsInfo);
                //处理各个座位的人的赌注信息
                DisPlayPlayerBetInChairInfo(chairsInfo, data1, false);
                break;
            case 2:
                DisPlayPlayerSitInChairInfo(chairsInfo);
                DisPlayPlayerBetInChairInfo(chairsInfo, data1, false);
                Debug.Log("进入筛子转动页面");
                timePg.SetActive(false);
                // Chair statuses are indexed by seat, so a length mismatch stops the restore
                // before the animation loop.
                if (curTableS.Length != chairsInfo.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }
                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ShowAnimCardState(false, true);
                    curTableS[i].AnimCard1();
                }
                break;
            case 3:
                DisPlayPlayerSitInChairInfo(chairsInfo);
                DisPlayPlayerBetInChairInfo(chairsInfo, data1, false);
                Debug.Log("显示各个卡片的转动结果==========");
                if (curTableS.Length != chairsInfo.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }
                for (int i = 0; i < curTableS.Length; i++)
                {
                    //结果显示
                    if (chairsInfo[i].cardList.Length > 0)
                    {
                        // The log reads two entries, so a non-empty card list is expected to hold
                        // at least two.
                        Debug.Log("当前筛子一值为" + chairsInfo[i].cardList[0] + "二值为" + chairsInfo[i].cardList[1]);
                        curTableS[i].UpdateCardNopNum(chairsInfo[i].cardList);
                    }
                    //显示点数
                    curTableS[i].ShowAnimCardState(true, true);
                    // A shown hand is drawn face-up on its seat. An unshown hand belonging to the
                    // local player reopens the drag card so it can still be revealed.
                    if (chairsInfo[i].isShowCard)
                    {
                        curTableS[chairsInfo[i].charId].UpdateCardNumberNopNum(chairsInfo[i].cardList);
                    }
                    else
                    {
                        if (chairsInfo[i].charId == myChair)
                        {
                            ShowHandCardDragCard(chairsInfo[i].cardList);
                        }
                    }
                }
                break;
            case 4:
                DisPlayPlayerSitInChairInfo(chairsInfo);
                DisPlayPlayerBetInChairInfo(chairsInfo, data1, true);
                for (int i = 0; i < curTableS.Length; i++)
                {
                    //翻牌在上面
                    curTableS[i].UpdateCardNumberNopNum(chairsInfo[i].cardList);
                }
                Debug.Log("进入结算状态 让每个玩家都和Bander 比较大小");
                // Settlement replays the last result: a positive winJetton shows a win amount,
                // anything else a loss. The round is then cleared after 5.5 seconds.
                if (data1.lastResult.AllPlayerCmpRes.Length > 0)
                {
                    BandarQProto.CmpPlayer[] temp = data1.lastResult.AllPlayerCmpRes;
                    for (int i = 0; i < temp.Length; i++)
                    {
                        if (temp[i].winJetton > 0)
                        {
                            Debug.Log("当前 赢家筹码为" + temp[i].feeJetton);
                            Debug.Log("当前 赢家筹码为" + temp[i].bet);
                            curTableS[temp[i].CharId].ShowWinOrLossStatus(true, temp[i].winJetton, 0, temp[i].totalJetton, temp[i].bet);
                        }
                        else
                        {
                            Debug.Log("当前输家筹码为" + temp[i].feeJetton);
                            Debug.Log("当前输家筹码为" + temp[i].bet);
                            curTableS[temp[i].CharId].ShowWinOrLossStatus(false, 0, temp[i].winJetton, temp[i].totalJetton, temp[i].bet);
                        }
                    }
                }
                StartCoroutine(FourToHide(5.5f));
                break;
        }
    }
    #region MyRegion 主题相关消息处理
    private void OnGetGameThemeTypeHander(BandarQProto.SC_SUBS_GAME_START data)
    {

        // Starts a new round: clears leftovers and pending coroutines, restarts the bet countdown
        // from waitTime milliseconds, redraws history and seats, and places the bandar marker.
        Debug.Log("游戏开始");
        StopAllCoroutines();
        hideUselessComponentByReconnect();
        pGameNum.text = ":" + data.gameUniqueId;
        pGameNum_v.text = ":" + data.gameUniqueId;
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_START));
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        index = data.waitTime / 1000;
        Debug.Log("当前倒计时从" + index + "开始");
        timePg.SetActive(true);
        gameStar = true;
        setHistory(data.shortHistory);
        DisPlayPlayerSitInChairInfo(data.playerIdList);
        bandarId = data.button;
        // A button of -1 means there is no bandar. The local player is treated as not playing, and
        // the marker icon is cleared on the first nine seats.
        if (data.button == -1)
        {
            Debug.Log("当前没有Bander 无人参加游戏");
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < 9; i++)
            {
                curTableS[i].ShowBanderIcon(false);
            }
        }
        else
        {
            gameState = DaduProto.GameStatus.enGameState_bet;
            Debug.Log("游戏开始++++++++++++++玩家下注");
            Debug.Log("当前Bander的座位号为" + data.button);
            SetBandarInGame(data.button);
            Debug.Log("当前的座位有" + data.playerIdList.Length);
            for (int i = 0; i < data.playerIdList.Length; i++)
            {
                // Bets already present at start are drawn and recorded in betPeople, so the
                // stop-bet handler can tell them apart.
                if (data.playerIdList[i].bet > 0)
                {
                    betPeople.Add(data.playerIdList[i].charId);
                    curTableS[data.playerIdList[i].charId].UpdateAddCoinState(
                    true, data.playerIdList[i].bet, data.playerIdList[i].jetton, true, false
                    );
                }
            }
            //判断是不是玩家
            if (sameGameBet)
            {
                // With repeat bet on, the handler returns here, before myChair, isPlay and the bet
                // panel are set from this message.
                Debug.Log("我点击了自动下注");
                return;
            }
            for (int i = 0; i < data.playerIdList.Length; i++)
            {
                if (data.playerIdList[i].playerid == info.id)
                {
                    myChair = data.playerIdList[i].charId;
                    isPlay = true;
                    Debug.Log("自己的座位号为" + myChair);
                    // The bandar seat gets no bet panel; any other local seat gets it after a
                    // one-second delay.
                    if (data.button != data.playerIdList[i].charId)
                    {
                        Debug.Log("当前我拿上桌子的钱为" + data.playerIdList[i].jetton);
                        StartCoroutine(PlayerAddCoin(data.playerIdList[i].charId, data.playerIdList[i].jetton));
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 下注阶段显示下注界面
    /// </summary>
    IEnumerator PlayerAddCoin(int chairId, long jetton)
    {
        // Waits one second, then opens the bet panel only if betting is still open. A stop-bet
        // message during that second changes gameState and cancels it. By then index holds the
        // seconds left.
        yield return new WaitForSeconds(1f);
        if (gameState == DaduProto.GameStatus.enGameState_bet)
        {
            curTableS[chairId].UpdateBandarQDK(minCoin, maxCoin, jetton, index);
        }
    }

    /// <summary>
    /// 处理接受的赌注
    /// </summary>
    void OnGetChairBetHander(BandarQProto.SC_SUBS_GAME_STOP_BET data)
    {
        // Closes betting: starts each seat's card animation and draws every non-zero bet from the
        // message.
        Debug.Log("接收所有人的赌注成功");
        PageManager.bas(PageManager.ua);
        // Tip 2 replaces the waiting tip whenever a bandar exists.
        if (bandarId != -1)
        {
            SetBuyBanderState(true, 2);
        }
        gameState = data.gameStatus;
        Debug.Log("此时应该是停止下注状态" + gameState);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowAnimCardState(false, true);
            curTableS[i].AnimCard1();
        }
        BandarQProto.betSure[] temp = data.chairBetSure;
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i].bet <= 0)
            {
                Debug.Log("赌注为0 出现两次以上这个消息就说明玩家没有参加游戏");
                continue;
            }
            Debug.Log("其他人的赌注为" + temp[i].bet);
            // The fourth UpdateAddCoinState argument is true only for chairs not already recorded
            // in betPeople by game start or a bet message.
            if (!betPeople.Contains(temp[i].charId))
            {
                curTableS[temp[i].charId].UpdateAddCoinState(true, temp[i].bet, temp[i].totalJetton, true, false);
            }
            else
            {
                curTableS[temp[i].charId].UpdateAddCoinState(true, temp[i].bet, temp[i].totalJetton, false, false);
            }
            if (temp[i].charId == myChair)
            {
                //当前玩家的筹码不够上桌子的携带的资金
                if (temp[i].totalJetton - temp[i].bet < minCoin)
                {
                    // Raised when the chips left on the table after betting fall under minCoin.
                    // For example, 15,000 on the table with an 8,000 bet leaves 7,000, below a
                    // minCoin of 10,000. The tip receives the wallet amount off the table.
                    GameObject msgBox = PageManager.baw(PageManager.ub, mr.xg);
                    if (msgBox != null)
                    {
                        UIBandarQTip msgScp = msgBox.GetComponent<UIBandarQTip>();
                        if (msgScp != null)
                        {
                            msgScp.SetData(temp[i].allPacketJetton - temp[i].totalJetton, minCoin, banderBuy, roomId1, myChair);
                        }
                    }
                }
                Debug.Log("我的座位是" + myChair + "当前下发的座位是" + temp[i].charId + "我拿上桌子的赌注" + temp[i].totalJetton + "我的押注" + temp[i].bet);
                Debug.Log("接收自己的赌注成功");
                LoginManager.GetInstance().SetAllCoin((long)temp[i].allPacketJetton);
            }
        }
        // betPeople holds one round's bets only, so it is emptied for the next round.
        betPeople.Clear();
    }

    /// <summary>
    /// 接收其他人的赌注
    /// </summary>
    void OnGetCoinOfOtherPlayer(BandarQProto.SC_SUBS_SEND_BET msg)
    {
        Debug.Log("接收其他人的赌注");
        // Zero bets and chair -1 are ignored. Other bets are drawn and recorded in betPeople for
        // the stop-bet handler.
        if (msg.betCount == 0)
        {
            return;
        }
        if (msg.iCharId > -1)
        {
            Debug.Log("当前座位ID为" + msg.iCharId + "赌注为" + msg.betCount + "我还剩下的钱为" + msg.allPacketJetton);
            betPeople.Add(msg.iCharId);
            curTableS[msg.iCharId].UpdateAddCoinState(true, msg.betCount, msg.totalJetton, true, false);
        }
    }

    /// <summary>
    /// 发送是不是同一把下注的命令
    /// </summary>
    void BetSameGame()
    {
        // Passes subcommand 3 with a zero-bet body to PageManager.bbb. The dispatcher routes
        // subcommand 3 to OnGetBetSameGame, which updates the button.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        string json = JsonUtility.ToJson(new BandarQProto.CS_SUBS_SEND_BET { betCount = 0 });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "9", 3, json);
    }
    /// <summary>
    /// 发送是不是同一把下注的结果
    /// </summary>
    void OnGetBetSameGame(BandarQProto.SC_SUBS_WILL_SAME_GAME msg)
    {
        // Only the result for the local chair changes the button and sameGameBet. True shows the
        // switched-on sprite, false the idle one.
        if (msg.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (msg.willSameGame)
            {
                ((Image)sameGame.transform.GetComponent<Image>()).sprite = btnDelay[2];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                sameGameBet = true;
            }
            else
            {
                ((Image)sameGame.transform.GetComponent<Image>()).sprite = btnDelay[1];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
                sameGameBet = false;
            }
        }
    }
    /// <summary>
    /// 设置自动下注的按钮状态
    /// </summary>
    private void SetSameGameBtnState(bool state)
    {
        // Same two looks as OnGetBetSameGame, but sameGameBet is left alone; IsNotSitDown calls
        // this after a reconnect.
        if (state)
        {
            ((Image)sameGame.transform.GetComponent<Image>()).sprite = btnDelay[2];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            ((Image)sameGame.transform.GetComponent<Image>()).sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }
    /// <summary>
    /// 设置站起按钮的状态
    /// </summary>
    private void SetStandUpBntStates(bool state)
    {
        // Switched-on look when true, idle look when false; the Button's enabled state is not
        // touched here.
        if (state)
        {
            ((Image)standUp.transform.GetComponent<Image>()).sprite = btnDelay[2];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            ((Image)standUp.transform.GetComponent<Image>()).sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }
    /// <summary>
    /// 处理是否回大厅按钮消息
    /// </summary>
    void BackLobby()
    {
        // Passes subcommand 4 to PageManager.bbb; the dispatcher routes 4 to OnGetIsBackLobbyCmd.
        // breakRoom is set true here without waiting for the result.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        StopCoroutine("BackLobby");
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        if (roomInfo != null)
        {
            // Hands the room type to GameManager.bfq before the request goes to PageManager.bbb.
            GameManager.GetInstance().bfq(roomInfo.roomInfo.roomtype);
        }
        breakRoom = true;
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xu);
        string json = JsonUtility.ToJson(new BandarQProto.CS_SUBS_SEND_BET { betCount = 0 });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "9", 4, json);
    }

    /// <summary>
    /// 处理是否回大厅按钮消息
    /// </summary>
    void OnGetIsBackLobbyCmd(BandarQProto.SC_SUBS_WILL_LOBBY msg)
    {
        // Returning to the lobby and standing up are shown as exclusive. Switching this on resets
        // the stand-up button to idle, and OnGetIsStandUpCmd does the reverse.
        if (msg.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (msg.willLobby)
            {
                ((Image)renRoom.gameObject.GetComponent<Image>()).sprite = btnDelay[2];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                DisPlayTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_LOBBY));
                SetStandUpBntStates(false);
            }
            else
            {
                ((Image)renRoom.gameObject.GetComponent<Image>()).sprite = btnDelay[1];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            }
        }
    }
    /// <summary>
    /// 设置是否回大厅的状态
    /// </summary>
    private void SetBackRoomState(bool state)
    {
        // Same looks as OnGetIsBackLobbyCmd without its tip or stand-up reset, used when restoring
        // state after a reconnect.
        if (state)
        {
            ((Image)renRoom.gameObject.GetComponent<Image>()).sprite = btnDelay[2];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
            
        }
        else
        {
            ((Image)renRoom.gameObject.GetComponent<Image>()).sprite = btnDelay[1];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }

    /// <summary>
    /// 为游戏中的椭圆座位添加Bander按钮
    /// </summary>
    void SetBandarInGame(int id)
    {
        // Finds the first seat that still holds the bandar marker and clears the marker on every
        // seat. It then moves the marker to seat id, starting from the old transform if one was
        // found or from null otherwise. id must be a valid seat index.
        int chairId = -1;
        Transform trans = null;
        for (int i = 0; i < curTableS.Length; i++)
        {
            trans = curTableS[i].GetBanderTransform();
            if (trans != null)
            {
                chairId = i;
                break;
            }
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].OnBanderMove(false, null, false);
        }
        if (chairId >= 0)
        {
            curTableS[id].OnBanderMove(true, trans, false).OnComplete(() => { });
        }
        else
        {
            curTableS[id].OnBanderMove(true, null, false).OnComplete(() => { });
        }
    }

    #endregion


    #region MyRegion 主题相关UI 界面

    void OnRoomEnterHandle(int a, object obj)
    {
        // Any room-enter event rebuilds the whole table.
        dealReconnectUIDisplay();
    }
    /// <summary>
    /// 补充筹码消息
    /// </summary>
    void OnGetNewBettingCmd(BandarQProto.SC_SUBS_ADD_CHIPS msg)
    {
        // For the local chair, the seat shows the added chips minus the current bet, and the
        // wallet label shows the wallet minus the added chips. Wallet 80,000, add 20,000, bet
        // 5,000 gives 15,000 on the seat and 60,000 in the label.
        Debug.Log("接收我新添加的筹码");
        if (myChair == msg.iCharId)
        {
            //显示传出去是多少
            curTableS[myChair].SetChairJetton(msg.addToJetton - msg.bet);
            Debug.Log("当前我接收的筹码为" + msg.addToJetton + "添加前我所有的筹码" + msg.allPacketJetton + "当前我的押注为" + msg.bet);
            long temp = msg.allPacketJetton - msg.addToJetton;
            myStakes.text = CoinFormat.Grouped(temp);
            myStakes_v.text = CoinFormat.Grouped(temp);
            LoginManager.GetInstance().SetAllCoin((long)temp);
        }
        // Runs for every chip message, including those for other chairs.
        PageManager.bas(PageManager.tx);
    }

    void OnRefreshRoomList(int a, object obj)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();
        if (roomInfo == null)
        {
            return;
        }
        ClientProto.FixRoomInfo fixRoomInfo = roomInfo.roomInfo;
        BandarQProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<BandarQProto.FixRoomTexasInfo>(fixRoomInfo.fixRoomPrivate);
        // Nothing happens without room data. A reconnect whose nonzero sequence equals the stored
        // one needs no rebuild; every other case rebuilds the whole table.
        if (roomInfo.isReconnect && fixRoomTexasInfo.gameStatus.logicSeq != 0 && fixRoomTexasInfo.gameStatus.logicSeq == mLogicSeq)
        {
            return;
        }
        dealReconnectUIDisplay();
    }

    /// <summary>
    /// 桌子上坐几个人 显示卡片
    /// </summary>
    void DisPlayPlayerSitInChairInfo(BandarQProto.ChairStatus[] chairsInfo = null)
    {
        // Every seat first gets its card back. Occupied chairs are then split: playing seats drop
        // the back and the grey mask, and seated non-players keep the back and get the mask.
        // chairsInfo must be non-null because its Length is read.
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowScreenCardBack(true);
        }
        Debug.Log("当前座位的玩家个数" + chairsInfo.Length);
        for (int i = 0; i < chairsInfo.Length; i++)
        {
            if (chairsInfo[i].bIsSet)
            {
                if (chairsInfo[i].isPlaying)
                {
                    curTableS[chairsInfo[i].charId].ShowScreenCardBack(false);
                    curTableS[chairsInfo[i].charId].UpdateGreyMaskStatus(false);
                }
                else
                {
                    curTableS[chairsInfo[i].charId].ShowScreenCardBack(true);
                    curTableS[chairsInfo[i].charId].UpdateGreyMaskStatus(true);
                }
            }
        }
    }

    /// <summary>
    /// 游戏消息分发
    /// </summary>
    void OnGetPlayerAddingCmd(int a, object obj)
    {
        // Two passes over subCmd. The first checks the payload's logicSeq; the second runs the
        // handler only if no revert was requested. Subcommand 8 is neither checked nor handled, 13
        // is handled without a check, and unknown values do nothing.
        UnityEngine.Debug.Log(obj.ToString());
        BandarQEvent msg = (BandarQEvent)obj;
        bool ret = false;
        switch (msg.subCmd)
        {
            case 11:
                ret = ProcessNeedRevertGame(msg.addChips.logicSeq);
                break;
            case 7:
                ret = ProcessNeedRevertGame(msg.gameStart.logicSeq);
                break;
            case 1:
                ret = ProcessNeedRevertGame(msg.sendHandCard.logicSeq);
                break;
            case 8:
                //玩家下注大于最低赌注返回数据先不处理--防卡顿不主动刷新
                break;
            case 6:
                ret = ProcessNeedRevertGame(msg.compCardsRes.logicSeq);
                break;

            case 4:
                ret = ProcessNeedRevertGame(msg.willLobby.logicSeq);
                break;
            case 3:
                ret = ProcessNeedRevertGame(msg.willSameGame.logicSeq);
                break;
            case 5:
                ret = ProcessNeedRevertGame(msg.willStandup.logicSeq);
                break;
            case 2:
                ret = ProcessNeedRevertGame(msg.sendBet.logicSeq);
                UnityEngine.Debug.Log("发送赌注后接收赌注" + ret);
                break;
            //服务器发送所有玩家押注筹码和Bander筹码后停止发送赌注
            case 9:
                ret = ProcessNeedRevertGame(msg.stopBet.logicSeq);
                break;
            //服务器发送倒计时开始时间和结束时间用于倒计时
            case 10:
                ret = ProcessNeedRevertGame(msg.gameDealing.logicSeq);
                break;
        }

        if (ret)
        {
            return;
        }

        switch (msg.subCmd)
        {
            case 11:
                OnGetNewBettingCmd(msg.addChips);
                break;
            case 7:
                OnGetGameThemeTypeHander(msg.gameStart);
                break;
            case 1:
                ShowHandCard(msg.sendHandCard);
                break;
            case 10:
                GameDealingHandle(msg.gameDealing);
                break;
            case 6:
                GameTableToStartCmp(msg.compCardsRes);
                break;
            case 8:
                break;
            case 4:
                OnGetIsBackLobbyCmd(msg.willLobby);
                break;
            case 3:
                OnGetBetSameGame(msg.willSameGame);
                break;
            case 5:
                OnGetIsStandUpCmd(msg.willStandup);
                break;
            case 2:
                OnGetCoinOfOtherPlayer(msg.sendBet);
                break;
            case 9:
                OnGetChairBetHander(msg.stopBet);
                break;
            case 13:
                OnGetShowCurOtherCard(msg.showCard);
                break;
        }
    }
    /// <summary>
    /// 发送筛子消息
    /// </summary>
    void ShowHandCard(BandarQProto.SC_SUBS_SEND_HAND_CARD msg)
    {
        // Cards for one chair: hides the waiting tip and the bet timer and draws the cards on that
        // seat. For the local playing chair it also loads both drag layouts and shows the drag
        // countdown.
        if (bandarId != -1)
        {
            SetBuyBanderState(false);
        }
        timePg.SetActive(false);
        if (msg.cardList.Length > 0)
        {
            if (msg.charId == myChair)
            {
                Debug.Log("当前筛子一值为" + msg.cardList[0] + "二值为" + msg.cardList[1] + "我的座位是" + msg.charId);
            }
            curTableS[msg.charId].UpdateCardNopNum(msg.cardList);
            if (msg.charId == myChair)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_PLAYRSELF));
            }
        }
        else
        {
            Debug.LogError("筛子没收到值");
        }
        //玩家自己并且允许进行砸牌操作
        if (myChair == msg.charId && isPlay)
        {
            TipsTime.SetActive(true);
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().setServeCards(msg.cardList);
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().RestMainCard(msg.cardList);

            // The drag card opens by itself only while cardDis is on; DisCardNums toggles it.
            if (cardDis)
            {
                ShowHandCardDragCard(msg.cardList);
            }

        }
    }

    #endregion

    #region MyRegion 下方桌子的操作
    /// <summary>
    /// 是不是竖屏幕
    /// </summary>
    public void SwithCards()
    {
        // Each press flips isShu and tells mWhirlMgScp the new orientation.
        if (isShu)
        {
            //突变到横屏幕
            isShu = false;
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
        }
        else
        {
            isShu = true;
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
        }
    }

    /// <summary>
    /// 是否自动显示手牌
    /// </summary>
    public void DisCardNums()
    {
        // See[0] marks auto-show on and See[1] off. ShowHandCard reads cardDis when the local
        // cards arrive.
        if (cardDis)
        {
            cardDis = false;
            ((Image)ShowCard.GetComponent<Image>()).sprite = See[1];
        }
        else
        {
            cardDis = true;
            ((Image)ShowCard.GetComponent<Image>()).sprite = See[0];
        }
    }

    /// <summary>
    /// 活动规则
    /// </summary>
    void LookRule()
    {
        // Opens the rules page and plays the click sound.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        PageManager.baw(PageManager.ty, mr.xg);
    }


    #endregion
    #region MyRegion 其它的消息

    /// <summary>
    /// 发送玩家自动站起来的消息
    /// </summary>
    void OnClickEvent()
    {
        // Stand-up request: subcommand 5, which the dispatcher routes to OnGetIsStandUpCmd. Update
        // also calls this on the first Escape press while seated.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        string json = JsonUtility.ToJson(new BandarQProto.CS_SUBS_SEND_BET { betCount = 0 });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "9", 5, json);
    }

    /// <summary>
    /// 玩家打开历史记录的界面
    /// </summary>
    void History()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_UICLICK));
        // Shows the history panel and asks UIGame9History to load its data.
        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame9History>().NetRequestData();
    }



    /// <summary>
    /// 检查是否断线重连替换桌子状态
    /// </summary>
    void DisPlayPlayerBetInChairInfo(BandarQProto.ChairStatus[] chairsInfo, BandarQProto.SC_SUBS_GAME_STATUS msg, bool isLastResult = false)
    {
        // Reapplies bets after a reconnect. For each occupied, playing chair, the matching seat
        // loses its mask and card back. The bandar seat, msg.button, shows its chips with no bet
        // and with the marker; the others show their bet and chips. isLastResult is passed through
        // to each seat.
        for (int i = 0; i < chairsInfo.Length; i++)
        {
            if (chairsInfo[i].bIsSet)
            {
                Debug.Log("当前座位" + chairsInfo[i].charId + "有人+++++++++++");
                if (chairsInfo[i].isPlaying)
                {
                    Debug.Log("当前座位有玩家下注 座位为" + chairsInfo[i].charId);
                    for (int j = 0; j < curTableS.Length; j++)
                    {
                        if (j == chairsInfo[i].charId)
                        {
                            curTableS[j].UpdateGreyMaskStatus(false);
                            curTableS[j].ShowScreenCardBack(false);
                            Debug.Log("Bander为" + msg.button);
                            if (j == msg.button)
                            {
                                Debug.Log("当前座位" + j + "是Bander");
                                curTableS[j].UpdateAddCoinState(false, 0, chairsInfo[i].jetton, true, isLastResult);
                                curTableS[j].ShowBanderIcon(true);
                            }
                            else
                            {
                                curTableS[j].UpdateAddCoinState(true, chairsInfo[i].bet, chairsInfo[i].jetton, true, isLastResult);
                                curTableS[j].ShowBanderIcon(false);
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // A seated player who is not playing is masked, shows the card back, and gets
                    // no marker.
                    curTableS[i].UpdateGreyMaskStatus(true);
                    curTableS[i].ShowScreenCardBack(true);
                    curTableS[i].ShowBanderIcon(false);
                }
            }
        }
    }
    #region 用户站起消息
    /// <summary>
    /// Callback of the sit-down failure box; passes PageManager.zt() to PageManager.bas.
    /// </summary>
    void SitDownFail(MessageBoxResult _ng)
    {
        PageManager.bas(PageManager.zt());
    }
    /// <summary>
    /// Stand-up event. After the sequence check, the chair is freed in tablePeople and on its seat,
    /// the sit buttons and the bandar tip are recalculated, and a reason code may be shown.
    /// </summary>
    void OnUpdataSitHandle(int a, object obj)
    {
        Debug.Log(" ========================== BandarDAdu UpdataSit ==========================");
        int chairId = LobbyManager.GetInstance().GetCurrentChair();
        RoomStandUpEvent updataSitBean = (RoomStandUpEvent)obj;
        if (ProcessNeedRevertGame(updataSitBean.mw.logicSeq))
        {
            return;
        }

        int mChairID = updataSitBean.mv;
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        curTableS[mChairID].UpdateGreyMaskStatus(false);
        if (tablePeople.Contains(mChairID))
        {
            tablePeople.Remove(mChairID);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前站起来的座位号为" + mChairID);
        // The local player is recognised by display name against the seat's M_myName. Then myChair
        // becomes -1 and the wallet label goes back to the full account coin.
        if (info.name == curTableS[mChairID].M_myName)
        {
            Debug.Log("我站起来了++++++++++++++++++++");
            myChair = -1;
            Debug.Log("当前我的钱为" + info.coin);
            Debug.Log("当前桌子上的钱为" + tableMoney);
            myStakes.text = CoinFormat.Grouped(info.coin);
            myStakes_v.text = CoinFormat.Grouped(info.coin);
            OnSitJedge(false);
            isSite = false;
        }
        else
        {
            Debug.Log("别人站起来了++++++++++++++++++++");
        }
        Debug.Log("座位号为" + mChairID);
        // Clears the seat only after the name check, which needs M_myName still set.
        curTableS[mChairID].UpdateStandUp(string.Empty, mChairID);
        SetCanSiteBool(isSite);
        RefreshWaitBandarTips();
        // A reason is shown only for the current chair and only when it parses to a positive
        // number, which is cast to a LocKey: "12" shows the text for LocKey 12. A non-numeric
        // reason makes int.Parse throw.
        if (updataSitBean.mw.reason != null && updataSitBean.mw.reason.Length > 0 && updataSitBean.mw.chair == chairId && int.Parse(updataSitBean.mw.reason) > 0)
        {
            Debug.Log("坐不下去的原因" + updataSitBean.mw.reason);
            DisPlayTips(LocManager.GetInstance().GetText((LocKey)int.Parse(updataSitBean.mw.reason)));
        }
    }

    /// <summary>
    /// 处理站起消息
    /// </summary>
    void OnGetIsStandUpCmd(BandarQProto.SC_SUBS_WILL_STANDUP msg)
    {
        // Switching stand-up on shows a tip and resets the back-to-lobby look to idle. Only the
        // local chair's result changes anything.
        if (msg.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (msg.willStandUp)
            {
                ((Image)standUp.transform.GetComponent<Image>()).sprite = btnDelay[2];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                DisPlayTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_STANDUP));
                SetBackRoomState(false);
            }
            else
            {
                ((Image)standUp.transform.GetComponent<Image>()).sprite = btnDelay[1];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            }
        }
    }
    #endregion
    /// <summary>
    /// 显示其他人的卡牌(这里只是显示玩家手中的卡牌)
    /// </summary>
    void OnGetShowCurOtherCard(BandarQProto.SC_SUBS_SHOW_CARD msg)
    {
        // Reveal for one chair. For the local chair, the drag card closes and the auto-flip
        // coroutine stops. The chair is added to hitCardP, so GameTableToStartCmp does not clear
        // its cards.
        if (msg.charId == myChair)
        {
            Debug.Log("已经砸过卡牌 停止继续往下走");
            HandCard.SetActive(false);
            HandCard_v.SetActive(false);
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }
        hitCardP.Add(msg.charId);
        StartCoroutine(curTableS[msg.charId].ShowSurpriseCard(msg.cardList));
    }
    #region Function 点数图片
    /// <summary>
    /// 得到点数图片
    /// </summary>
    public Sprite GetSpriteNumber(int num)
    {
        // Returns cardPoint[num], or cardPoint[0] when that slot is null. A num outside the array
        // throws.
        return cardPoint[num] ?? cardPoint[0];
    }

    /// <summary>
    /// 设置牌上的点数
    /// </summary>
    public void SetCardPointImage(Image image, int point)
    {
        // Splits point into tens and units and maps digit d to sprite d-1. For example, 27 shows
        // sprites 1 and 6, 30 shows 2 with the units image hidden, and 5 hides the tens image.
        // Values of 100 or more keep only their last two digits.
        int downPoint = point % 10;
        int upPoint = point / 10 % 10;
        Image upImage = image.gameObject.transform.Find("PokerUp").GetComponent<Image>();
        if (upPoint > 0)
        {
            upImage.enabled = true;
            upImage.sprite = GetInstance().GetSpriteNumber(upPoint - 1);
        }
        else
        {
            upImage.enabled = false;
        }
        Image downImage = image.gameObject.transform.Find("PokerDown").GetComponent<Image>();
        if (downPoint > 0)
        {
            downImage.enabled = true;
            downImage.sprite = GetInstance().GetSpriteNumber(downPoint - 1);
        }
        else
        {
            downImage.enabled = false;
        }
    }
    #endregion
    /// <summary>
    /// 处理砸牌消息
    /// </summary>
    void ShowHandCardDragCard(int[] cardArray)
    {
        // Opens only the layout that matches the current rotation: horizontal below 45 degrees,
        // vertical otherwise.
        if (renRoom.transform.rotation.eulerAngles.z < 45)
        {
            HandCard.SetActive(true);
        }
        else if (renRoom.transform.rotation.eulerAngles.z >= 45)
        {
            HandCard_v.SetActive(true);
        }
        // Hides the seat's card animation, resets both drag components and registers
        // ShowTheWinOrLose as their click handler.
        curTableS[myChair].ShowAnimCardState(false, false);
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().initDragCard();
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().SetButtonClick(ShowTheWinOrLose);
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().reback();
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().reback(ShowTheWinOrLose);
        enCurHandleType = eHandleType.cuopai;
        // Stored in coroutine so the reveal and comparison handlers can stop the auto-flip.
        coroutine = StartCoroutine(FourTurnHand(cardArray));
    }

    /// <summary>
    /// 游戏最终结果显示
    /// </summary>
    void ShowTheWinOrLose()
    {
        // In cuopai mode, two clicks 1.2 seconds apart send the throw and remove both click
        // handlers, while clicks 2.5 seconds apart only play a sound. At the end of each click the
        // current time becomes the previous click.
        mOnclickTimeSecond = Time.realtimeSinceStartup;
        if (enCurHandleType == eHandleType.cuopai)
        {
            if ((mOnclickTimeSecond - mOnclickTimeFirst) <= 2f && (mOnclickTimeSecond - mOnclickTimeFirst) > 0f)
            {
                Debug.Log("我要砸牌+++++++++++++");
                HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().RemoveButtonClick();
                HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().RemoveClick();
                SendThrowCardsEventHandle();
            }
            else
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_SEE));
            }
        }
        else if (enCurHandleType == eHandleType.paizhuozi)
        {
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().RemoveButtonClick();
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().RemoveClick();
            SendThrowCardsEventHandle();
        }
        mOnclickTimeFirst = mOnclickTimeSecond;
    }

    /// <summary>
    /// 手牌自动翻开
    /// </summary>
    IEnumerator FourTurnHand(int[] cardArray)
    {
        // Auto-reveal timeline. After 6 s both layouts flip and lose their click handlers. After
        // 0.5 s more, each component whose static card2 is false refreshes its cards. After 1.5 s
        // more, both close and the seat shows the numbers, eight seconds in all.
        yield return (new WaitForSeconds(6));
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().setViewBool(UIGame9DragCard.card2);
        HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().RemoveButtonClick();

        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().BacKToHand(UIGame9DragCards.card2);
        HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().RemoveClick();
        yield return new WaitForSeconds(0.5f);
        if (!UIGame9DragCard.card2)
        {
            HandCard.transform.Find("BigCardBkg").GetComponent<UIGame9DragCard>().setUpdateCard(cardArray);
        }
        if (!UIGame9DragCards.card2)
        {
            HandCard_v.transform.Find("BigCardBkg").GetComponent<UIGame9DragCards>().Refesh(cardArray);
        }
        yield return new WaitForSeconds(1.5f);
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        curTableS[myChair].ShowNopNumberToRegion(cardArray);
    }
    /// <summary>
    /// 发送砸牌消息
    /// </summary>
    void SendThrowCardsEventHandle()
    {
        // Subcommand 13 with a zero-bet body; the dispatcher routes 13 to OnGetShowCurOtherCard.
        string json = JsonUtility.ToJson(new BandarQProto.CS_SUBS_SEND_BET { betCount = 0 });
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_LOST));
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "9", 13, json);
        Debug.Log("发送砸牌协议");
    }
    #endregion

    #region 比较大小相关
    /// <summary>
    /// 处理TIps的消息
    /// </summary>
    public void DisPlayTips(string str1)
    {
        // Shows the text for two seconds; does nothing when tipsPage is unset.
        if (tipsPage != null)
        {
            tipsPage.GetComponent<UIGameBDPrompt>().PromptText(str1, 2f);
        }
    }

    /// <summary>
    /// 比较大小开始
    /// </summary>
    void GameTableToStartCmp(BandarQProto.SC_SUBS_COMP_CARDS_RES msg)
    {
        // Round result. It closes the drag card and stops the auto-flip, clears the cards on
        // unrevealed seats and shows the local seat's numbers. It then draws each comparison and
        // clears the round after 5.5 seconds.
        HandCard.SetActive(false);
        HandCard_v.SetActive(false);
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
        }
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (i != myChair && !hitCardP.Contains(i))
            {
                curTableS[i].UpdateCardNumberNopNum(null);
            }
            if (i == myChair)
            {
                curTableS[i].ShowSieveNum();
                curTableS[i].ShowAnimCardState(true, false);
            }
        }
        Debug.Log("当前砸牌的人数为" + hitCardP.Count);

        Debug.Log("当前的玩家数量为" + msg.AllPlayerCmpRes.Length);
        if (msg.AllPlayerCmpRes.Length > 0)
        {
            BandarQProto.CmpPlayer[] temp = msg.AllPlayerCmpRes;
            for (int i = 0; i < temp.Length; i++)
            {
                Debug.Log("座位号为" + temp[i].CharId + "得的人当前下了多少注" + temp[i].bet + "当前赢得钱" + temp[i].winJetton + "当前输的钱?" + temp[i].feeJetton + "当前拿上桌子的筹码" + temp[i].totalJetton);


                // A positive winJetton is a win. For the local account, the win banner and sound
                // play, and tableMoney and the wallet are updated from the result.
                if (temp[i].winJetton > 0)
                {
                    curTableS[temp[i].CharId].ShowWinOrLossStatus(true, temp[i].winJetton, 0, temp[i].totalJetton, temp[i].bet);
                    if(temp[i].playerid == LoginManager.GetInstance().GetAccountBaseInfo().id)
                    {
                        ImgWin.SetActive(true);
                        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_WIN));
                        tableMoney = temp[i].totalJetton;
                        LoginManager.GetInstance().SetAllCoin((long)temp[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + temp[i].allPacketJetton);
                        continue;
                    }
                    else
                    {
                        curTableS[temp[i].CharId].ShowWinStatus(true);
                    }
                }
                else
                {
                    curTableS[temp[i].CharId].ShowWinStatus(false);
                    curTableS[temp[i].CharId].ShowWinOrLossStatus(false, 0, temp[i].winJetton, temp[i].totalJetton, temp[i].bet);
                    if (temp[i].playerid == LoginManager.GetInstance().GetAccountBaseInfo().id)
                    {
                        tableMoney = temp[i].totalJetton;
                        LoginManager.GetInstance().SetAllCoin((long)temp[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + temp[i].allPacketJetton);
                    }
                }
                if (temp[i].holeCards.Length > 0)
                {
                    curTableS[temp[i].CharId].UpdateCardNopNum(temp[i].holeCards);
                }
            }
            // Only the first entry's card list is checked; an empty list there shows a
            // network-problem tip.
            if (temp[0].holeCards.Length <= 0)
            {
                Debug.Log("没收到筛子的值");
                DisPlayTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_NETPROBLEM));
            }
        }
        StartCoroutine(FourToHide(5.5f));
    }
    #endregion

    /// <summary>
    /// 是否隐藏牌和手牌
    /// </summary>
    IEnumerator FourToHide(float time)
    {
        yield return new WaitForSeconds(time);
        hideUselessComponentByReconnect();
    }

    /// <summary>
    /// Starts the drag countdown in the shared index field: waitTime milliseconds become seconds,
    /// so 15,000 gives 15.
    /// </summary>
    void GameDealingHandle(BandarQProto.SC_SUBS_GAME_DEALING msg)
    {
        tipsCD = true;
        index = msg.waitTime / 1000;
    }


    void Update()
    {
        if (!canDoUpdate)
        {
            return;
        }
        UpdateGameCountDown();
        UpdateTipsCountDown();

        // Escape while seated alternates between two requests: the first press sends the stand-up
        // request, the next the lobby request. When not seated, Escape always asks for the lobby.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSite)
            {
                if (!btnState)
                {
                    OnClickEvent();
                    btnState = true;
                }
                else
                {
                    BackLobby();
                    btnState = false;
                }
            }
            else
            {
                BackLobby();
            }
           
        }

        //横竖屏切换
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Q and W force the vertical and horizontal layouts.
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
        }

        // While a drag card is open, the visible layout follows renRoom's z rotation every frame.
        if (HandCard.activeSelf == true || HandCard_v.activeSelf == true)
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
    /// 下注倒计时
    /// </summary>
    void UpdateGameCountDown()
    {
        //timePg
        if (gameStar)
        {
            // Redraws the digits from index every frame: red sprites for 3 and below, plus a tens
            // digit from 10 up. With index 12, Img shows times[2] and Img1 shows times[1], and Img
            // shifts to x 20.5.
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
                timePg.transform.Find("Img1").gameObject.SetActive(true);
                timePg.transform.Find("Img1").GetComponent<Image>().sprite = times[index / 10];
                timePg.transform.Find("Img").GetComponent<RectTransform>().anchoredPosition = new Vector2(20.5f, -4.5f);
            }
            else
            {
                timePg.transform.Find("Img1").gameObject.SetActive(false);
                timePg.transform.Find("Img").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4.5f);
            }
            // After a little over one second, index drops by one, with a tick sound on 3, 2, 1 and
            // 0. Below zero the timer stops and index resets to 9.
            if (time > 1)
            {
                time = 0;
                Debug.Log("当前倒计时为" + index);
                index--;
                if (index <= 3 && index >= 0)
                {
                    SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetTungkrabogSFX(SFXTungkrabog.BANDERQ_TIME));
                }
            }
            if (index < 0)
            {
                gameStar = false;
                index = 9;
            }
        }
    }

    /// <summary>
    /// 砸牌倒计时
    /// </summary>
    void UpdateTipsCountDown()
    {
        if (tipsCD)
        {
            // Uses the same index as the bet timer. At 15, TimeCD shows CD[1] with ImCD1 at CD[5]
            // and sits at x 37; under 10 it shows CD[index] alone at x 29. Each full second index
            // drops by one; below zero the display hides and index resets to 9.
            timeCD += Time.deltaTime;
            
            if (index >= 10)
            {
                TimeCD.sprite = CD[index / 10];
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(true);
                TimeCD.transform.Find("ImCD1").GetComponent<Image>().sprite = CD[index % 10];
                TimeCD.transform.localPosition = new Vector3(37, 10, 0);
            }
            else
            {
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(false);
                TimeCD.sprite = CD[index];
                TimeCD.transform.localPosition = new Vector3(29, 10, 0);
            }
            if (timeCD >= 1)
            {
                timeCD = 0;
                index--;
            }

            if (index < 0)
            {
                tipsCD = false;
                index = 9;
                TipsTime.SetActive(false);
            }
        }
    }


    #region 设置是否坐下的按钮状态  


    /// <summary>
    /// 设置是否坐下的状态
    /// </summary>
    private void SetCanSiteBool(bool state)
    {
        // When seated, all sit buttons are hidden. Otherwise a seat's button shows only if its
        // chair is free and the table is not full; with curMaxTable 5 and five chairs taken, none
        // show.
        isSite = state;

        for (int i = 0; i < curTableS.Length; i++)
        {
            if (state)
            {
                //如果ta是坐下的状态 所有的坐桌都不能坐下
                Debug.Log("我是坐下的");
                curTableS[i].ShowSitButton(false);
            }
            else
            {
                Debug.Log("我没有坐下");
                if (tablePeople.Contains(i) || tablePeople.Count >= curMaxTable)
                {
                    Debug.Log("当前的最大人数为" + curMaxTable + "当前已经坐了" + tablePeople.Count + "人");
                    curTableS[i].ShowSitButton(false);
                }
                else
                {
                    curTableS[i].ShowSitButton(true);
                }
            }
        }
    }

    /// <summary>
    /// 座位上是否有玩家
    /// </summary>
    public bool IsChairHasPlayer(int chair)
    {
        // The local chair and negative values give false. Other chairs are compared one above the
        // stored indices: chair 3 matches stored index 2.
        if (chair == myChair)
        {
            return false;
        }
        if (chair < 0)
        {
            return false;
        }
        if (tablePeople == null)
        {
            return false;
        }
        for (int i = 0; i < tablePeople.Count; i++)
        {
            if (tablePeople[i] + 1 == chair && tablePeople[i] + 1 > 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 最后一个座位需要足够成为Bander的筹码
    /// </summary>
    public bool IsNeedBandarCoin(long coin)
    {
        // True only for a player who is not seated while roomPlya is false, when at most one seat
        // remains and coin is below banderBuy. With 9 seats, 8 taken, banderBuy 100,000 and coin
        // 50,000, it returns true.
        if (myChair != -1 || roomPlya)
        {
            return false;
        }
        if (tablePeople.Count >= curMaxTable - 1 && coin < banderBuy)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region 玩家坐下消息
    void OnPlayerSitHandle(int a, object obj)
    {
        // Sit-down event. resultCode is the chair number, or negative on failure, which opens a
        // message box and stops.
        if (ProcessNeedRevertGame(((SitDownEvent)obj).sitDownBody.logicSeq))
        {
            return;
        }

        int mChairID = ((SitDownEvent)obj).resultCode;
        if (mChairID < 0)
        {
            GameObject msgBox = PageManager.bax(PageManager.zt(), false);
            if (msgBox != null)
            {
                UIMessageBoxPage msgScp = msgBox.GetComponent<UIMessageBoxPage>();
                if (msgScp != null)
                {
                    msgScp.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE), LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT), SitDownFail);
                }
            }
            return;
        }
        ClientProto.RoomMember mPlayInfo = ((SitDownEvent)obj).sitDownBody.member;
        ClientProto.AccountBaseInfo info = LoginManager.GetInstance().GetAccountBaseInfo();
        //把我的筹码传出去
        tableMoney = mPlayInfo.jetton;
        // tableMoney has just taken the chips of whoever sat. The final UpdateAddCoinState draws
        // the seat with it.
        if (mPlayInfo.id != info.id)
        {
            Debug.Log("别人坐下了++++++++++++++++++++");
            bool isplay = ((SitDownEvent)obj).sitDownBody.isPlaying;
            curTableS[((SitDownEvent)obj).resultCode].UpdateGreyMaskStatus(!isplay);
            curTableS[((SitDownEvent)obj).resultCode].ShowScreenCardBack(!isplay);
            curTableS[((SitDownEvent)obj).resultCode].UpdateBaseInfo(mPlayInfo, false);
        }
        else
        {
            PageManager.bas(PageManager.tx);
            myChair = mChairID;
            isPlay = ((SitDownEvent)obj).sitDownBody.isPlaying;
            Debug.Log("当前坐下时是否可以加入游戏" + isPlay);
            curTableS[((SitDownEvent)obj).resultCode].UpdateGreyMaskStatus(!isPlay);
            curTableS[((SitDownEvent)obj).resultCode].ShowScreenCardBack(!isPlay);
            // Wallet label shows the account coin minus the chips brought to the table.
            myStakes.text = CoinFormat.Grouped(info.coin - tableMoney);
            myStakes_v.text = CoinFormat.Grouped(info.coin - tableMoney);
            Debug.Log("我坐下了++++++++++++++++++++");
            OnSitJedge(true);
            isSite = true;
            curTableS[((SitDownEvent)obj).resultCode].UpdateBaseInfo(mPlayInfo, true);
            // A player who can join at once gets the delayed bet panel. gameState is set first so
            // PlayerAddCoin does not skip it.
            if (isPlay)
            {
                gameState = DaduProto.GameStatus.enGameState_bet;
                StartCoroutine(PlayerAddCoin(((SitDownEvent)obj).resultCode, mPlayInfo.jetton));
            }
        }
        // Avoids duplicate chair entries, so the full-table count stays right.
        if (!tablePeople.Contains(mChairID))
        {
            tablePeople.Add(mChairID);
        }
        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前坐下的座位号为" + mChairID);
        Debug.Log("座位号为" + mChairID);
        curTableS[((SitDownEvent)obj).resultCode].UpdateAddCoinState(isPlay, 0, tableMoney, true, false);
        SetCanSiteBool(isSite);
        RefreshWaitBandarTips();
    }
    /// <summary>
    /// 设置是否可以坐下
    /// </summary>
    void OnSitJedge(bool _cansit)
    {
        // True enables the stand-up and repeat-bet buttons with the idle look. False gives them
        // the disabled look and turns off their Button components, so clicks do nothing.
        if (_cansit)
        {
            //按钮打开了
            ((UnityEngine.UI.Button)standUp.transform.GetComponent<UnityEngine.UI.Button>()).enabled = true;
            ((Image)standUp.transform.GetComponent<Image>()).sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            ((UnityEngine.UI.Button)sameGame.transform.GetComponent<UnityEngine.UI.Button>()).enabled = true;
            ((Image)sameGame.transform.GetComponent<Image>()).sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
        else
        {
            ((Image)standUp.transform.GetComponent<Image>()).sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            ((UnityEngine.UI.Button)standUp.transform.GetComponent<UnityEngine.UI.Button>()).enabled = false;
            ((Image)sameGame.transform.GetComponent<Image>()).sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            ((UnityEngine.UI.Button)sameGame.transform.GetComponent<UnityEngine.UI.Button>()).enabled = false;
        }
    }
    #endregion

}
