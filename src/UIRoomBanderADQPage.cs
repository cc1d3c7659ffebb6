/*
 * Drives a room-list page that shows the same data in two parallel layouts, a plain set of widgets
 * and a set with the _v suffix, and keeps both in step. MakeRoomList subscribes to the room-list
 * and player-count events and requests a list. ParseResposeData turns the room-list reply into
 * mRoomList, and HandleRefreshRoomList filters it by the search suffix into mRoomListCache, sorts
 * that view and sizes the scroll content. Each frame Update polls the search field every tenth
 * frame, asks for player counts every ten seconds, and calls RefreshVisibleItem, which recycles a
 * fixed pool of rows over the visible slice of mRoomListCache. Room IDs carry a two-character
 * prefix chosen by parity, and both sorting and player-count updates depend on that format.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientProto;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 红黑大战 ADQ房间界面
/// </summary>
public class UIRoomBanderADQPage : MonoBehaviour
{
	#region 变量
    /// <summary>
    /// 类型，不排序
    /// </summary>
    public const int TYPE_SORT_NORMAL = 0;
    /// <summary>
    /// 类型，按照房间ID排序（升）
    /// </summary>
    public const int TYPE_SORT_ID_UP = 1;
    /// <summary>
    /// 类型，按照房间ID排序（降）
    /// </summary>
    public const int TYPE_SORT_ID_DOWN = 2;
    /// <summary>
    /// 类型，按照房间砝码（投注额度）排序（升）
    /// </summary>
    public const int TYPE_SORT_JETTON_UP = 3;
    /// <summary>
    /// 类型，按照房间砝码（投注额度）排序（降）
    /// </summary>
    public const int TYPE_SORT_JETTON_DOWN = 4;
    /// <summary>
    /// 类型，按照房间人数排序（升）
    /// </summary>
    public const int TYPE_SORT_PLAYER_UP = 5;
    /// <summary>
    /// 类型，按照房间人数排序（降）
    /// </summary>
    public const int TYPE_SORT_PLAYER_DOWN = 6;
    #region SerializeField属性
    /// <summary>
    /// Sort and navigation buttons for the plain layout; each has a twin with the _v suffix, and
    /// OnEnable wires both twins to the same handlers so either layout drives one shared state.
    /// </summary>
    [SerializeField] private Button mHomeButton;
    [SerializeField] private Button mCashierButton;
    [SerializeField] private Button mQuickStartButton;
    [SerializeField] private Button mRoomIDSortButton;
    [SerializeField] private Button mRoomStakesSortButton;
    [SerializeField] private Button mRoomHumanCountSortButton;
 
    [SerializeField] private Button mHomeButton_v;
    [SerializeField] private Button mCashierButton_v;
    [SerializeField] private Button mQuickStartButton_v;
    [SerializeField] private Button mRoomIDSortButton_v;
    [SerializeField] private Button mRoomStakesSortButton_v;
    [SerializeField] private Button mRoomHumanCountSortButton_v;
    /// <summary>
    /// Room-type tabs. HandleRoomTap parses each tab's GameObject name as an integer index, and
    /// HandleRoomTapClickEvent highlights that same index in both arrays, so both arrays need
    /// matching order and must cover every index used.
    /// </summary>
    [SerializeField] private Button[] mRoomTapArray;
    [SerializeField] private Button[] mRoomTapArray_v;
    [SerializeField] private InputField mSearchInputField;
    [SerializeField] private InputField mSearchInputField_v;
    /// <summary>
    /// Scroll content roots. HandleRefreshRoomList resizes them to row height times the filtered
    /// room count, and RefreshVisibleItem reads their local y position to find the first visible
    /// row.
    /// </summary>
    [SerializeField] private GameObject mTableRootObj;
    [SerializeField] private GameObject mTableRootObj_v;
    [SerializeField] private ScrollRect mTableScroll;
    [SerializeField] private ScrollRect mTableScroll_v;
    /// <summary>
    /// Row templates whose RectTransform height is the row pitch used for content sizing and scroll
    /// math.
    /// </summary>
    [SerializeField] private Transform mTableItemObj;
    [SerializeField] private Transform mTableItemObj_v;
    /// <summary>
    /// Fixed pools of row items reused for whichever rooms are in view; an inactive item counts as
    /// free.
    /// </summary>
    [SerializeField] private UIRoomBanderADQPageItem[] mItemCache;
    [SerializeField] private UIRoomBanderADQPageItem[] mItemCache_v;
    #endregion
    /// <summary>
    /// Full list built from the last accepted room-list reply. It is set to null when a tab is
    /// clicked, which makes the sort and search handlers skip until a new reply is parsed.
    /// </summary>
    List<RoomInfo> mRoomList;                // 房间列表
    /// <summary>
    /// Filtered and sorted view of mRoomList holding the same RoomInfo instances; row positions and
    /// pool matching use indices into this list.
    /// </summary>
    List<RoomInfo> mRoomListCache = new List<RoomInfo>();   // 房间列表（实时排序后的）
    /// <summary>
    /// One of the TYPE_SORT_* values; GetNowSortType reads it to decide whether a click flips the
    /// direction.
    /// </summary>
    private int mNowSortType = TYPE_SORT_NORMAL;            // 现在的排序类型
    /// <summary>
    /// -1 means no filter; otherwise only rooms whose ID ends with this number's decimal text are
    /// kept.
    /// </summary>
    private int mNowSearchRoomNumber = -1;       // 现在的搜索房间
    /// <summary>
    /// Number of rows kept live from the first visible index, so a start of 2 covers indices 2 to
    /// 14.
    /// </summary>
    private readonly int ITEM_COUNT_MAX = 13;    // Item可见的最大数量
    private readonly int ITEM_POSITION_LOCAL_X = 450;       // Item基础位置（X轴）
    private readonly int ITEM_POSITION_LOCAL_Y = -25;       // Item基础位置（Y轴）
    private readonly int ITEM_POSITION_LOCAL_XS = 302;       // _v列表Item基础位置（X轴）
    private readonly int ITEM_POSITION_LOCAL_YS = -35;       // _v列表Item基础位置（Y轴）
    private string mGameID;                         // 游戏ID
    /// <summary>
    /// Server room type, equal to tab index plus 2. Update only requests player counts while it is
    /// zero or more, so the -10 sent by MakeRoomList (giving -8) pauses those requests until the
    /// reply sets the real type.
    /// </summary>
    private int mNowRoomType = 2;  // 当前房间类型
    #region 奖池
    /// <summary>
    /// Time.time after which Update sends the next player-count request; it starts at 0, so the
    /// first Update sends one at once when mNowRoomType allows.
    /// </summary>
    private float mNextQueryJeackPotTime;    // 下一个查询奖池的时间
    #endregion
    #endregion

    #region 数据类
    /// <summary>
    /// 房间信息
    /// </summary>
    public class RoomInfo
    {
        /// <summary>
        /// Prefix plus number, for example AA09; GetRoomNumber drops the first two characters, so
        /// sorting needs two prefix characters followed by an integer.
        /// </summary>
        public string roomId;           // 房间号
        public int id;
        /// <summary>
        /// Index of the group in maxMemberRoomId that listed this room, set by ParseResposeData.
        /// </summary>
        public int maxMemberType;       // 人数上限配置序号
        public int playerCount;         // 房间人数
        public long bbMin;              // 最小盲注
        public long bbMax;              // 最大盲注
        /// <summary>
        /// Filled through an int cast in SetRoomMaxMoney; it is the key for the TYPE_SORT_JETTON_*
        /// sorts.
        /// </summary>
        public int maxMoney;            // 最大投注额度
    }
    #endregion

    #region 消息处理
    /// <summary>
    /// 消息处理，房间信息
    /// @param vNotifyType 消息类型，见GlobalEventNotify::TYPE_*
    /// @param vNotifyUserArg 附加参数
    /// @return void
    /// </summary>
    private void OnLobbyProc_QueryRoomList (int vNotifyType, System.Object vNotifyUserArg)
    {
        // The event argument must be a QueryRoomListEvent; the as cast gives null for any other
        // type.
        ClientProto.SC_CMD_QUERY_ROOMLIST lresp = (vNotifyUserArg as QueryRoomListEvent).roomlist;
        // 注册广播兼容处理，显示
        if (lresp.body.willShowMessage != null && lresp.body.willShowMessage.Length > 0)
        {
            int retcode = 0;
            string willshow = string.Empty;
            // A numeric message is treated as a localization key, so "12" looks up LocKey 12; any
            // other text is shown as it arrives.
            if (int.TryParse(lresp.body.willShowMessage, out retcode))
            {
                willshow = Singleton<LocManager>.GetInstance().GetText((LocKey)retcode);
            }
            else
            {
                willshow = lresp.body.willShowMessage;
            }
            
            if (willshow != null && willshow != string.Empty)
            {
                // The notice is shown only when the page object and its UIMessageBoxPage component
                // are both found; HandleMessageBoxClickEvent closes it again.
                GameObject gobj = PageManager.bax(PageManager.zt(), false);
                if (gobj != null)
                {
                    UIMessageBoxPage page = gobj.GetComponent<UIMessageBoxPage>();
                    if (page != null)
                    {
                        page.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), willshow, HandleMessageBoxClickEvent);
                    }
                }
            }
        }

        //将数据处理成客户端需要的格式
        ParseResposeData(lresp);

        // 调用生成房间列表，进行整体数据的按照人数逆序排序
        if (mRoomList != null)
        {
            // Tabs are indexed by server room type minus 2, so room type 3 highlights tab 1. The
            // list then opens sorted by player count, most first, and both scroll views jump to
            // the top, since a vertical normalized position of 1 is the top.
            mNowRoomType = lresp.body.roomType;
            HandleRoomTapClickEvent(lresp.body.roomType - 2);
            HandleRefreshRoomList(TYPE_SORT_PLAYER_DOWN);
            mTableScroll.verticalNormalizedPosition = 1;
            mTableScroll_v.verticalNormalizedPosition = 1;

            // 设置当前的金币
            Singleton<LoginManager>.GetInstance().SetAllCoin(lresp.body.allCoin);

            // 刷新房间界面显示
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(18, null);
        }
        else
        {
            Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }
    }
    /// <summary>
    /// 消息处理，房间玩家数量
    /// @param vNotifyType 消息类型，见GlobalEventNotify::TYPE_*
    /// @param vNotifyUserArg 附加参数
    /// @return void
    /// </summary>
    private void OnLobbyProc_QueryRoomPlayerCount(int vNotifyType, System.Object vNotifyUserArg)
    {
        // These replies come from the ten-second request in Update, which only runs while a real
        // room type is set.
        ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT lresp = (vNotifyUserArg as RoomPlayerCountEvent).roomPlayerCount;
       
        // 解析奖池信息
        long nJack = lresp.body.jackpotCoin;
        if(nJack > 99999999)//封顶显示
        {
			nJack = 99999999;
        }
		string strJackPot = CoinFormat.Grouped(nJack);
        string strJackPotName = lresp.body.jackpotName;

        // 设置房间人数
        SetRoomPlayer(lresp.body.roomList);
        RefreshCircleView();
    }
    #endregion

    #region 方法类
    /// <summary>
    /// 生成房间列表
    /// @return void
    /// </summary>
    public void MakeRoomList(string vGameID)
    {
        // mGameID is set first because ParseResposeData rejects replies whose game ID differs, and
        // every request below sends it.
        mGameID = vGameID;
        // 【1】注册房间信息（房间列表）
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(1, OnLobbyProc_QueryRoomList);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(1, OnLobbyProc_QueryRoomList);
        // 【2】注册房间玩家数量（客户端）
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(17, OnLobbyProc_QueryRoomPlayerCount);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(17, OnLobbyProc_QueryRoomPlayerCount);

        // 发送协议
        HandleRoomTap(mGameID, -10);
    }
    /// <summary>
    /// 初始化，根据是否游客显示兑换按钮
    /// @return void
    /// </summary>
    private void Start()
    { 
        // Only the plain-layout cashier button is toggled here: shown for guests, hidden
        // otherwise; the _v cashier button keeps its scene state.
        if (Singleton<LoginManager>.GetInstance().IsGuest() == true)
        {
            mCashierButton.gameObject.SetActive(true); 
        }
        else
        {
            mCashierButton.gameObject.SetActive(false); 
        }
    }
    /// <summary>
    /// 将服务器的房间数据解析为房间列表
    /// @param vResp 房间列表协议
    /// @return void
    /// </summary>
    private void ParseResposeData(ClientProto.SC_CMD_QUERY_ROOMLIST vResp)
    {
        // Replies for another game are dropped without touching mRoomList.
        if (mGameID != vResp.body.gameid)
        {
            return;
        }

        ClientProto.RoomList lRoomList = vResp.body.roomList;
        if (lRoomList == null || lRoomList.roomId == null)
        {
            return;
        }

        // 房间号
        mRoomList = new List<RoomInfo>();
        foreach (string lRoomId in ExpandRoomIds(lRoomList.roomId))
        {
            RoomInfo lInfo = new RoomInfo();
            lInfo.roomId = lRoomId;
            mRoomList.Add(lInfo);
        }

        // 人数上限配置
        for (int i = 0; i < lRoomList.maxMemberRoomId.Length; i++)
        {
            foreach (string lRoomId in ExpandRoomIds(lRoomList.maxMemberRoomId[i]))
            {
                SetRoomMaxMember(lRoomId, i);
            }
        }

        // 房间人数
        SetRoomPlayer(vResp.body.playerCount);

        // 盲注
        for (int i = 0; i < vResp.body.roomList.blind.Length; i++)
        {
            foreach (string lRoomId in ExpandRoomIds(vResp.body.roomList.blind[i].room))
            {
                SetRoomBlind(lRoomId, vResp.body.roomList.blind[i].small, vResp.body.roomList.blind[i].big);
            }
        }

        // 最大投注额度
        for (int i = 0; i < vResp.body.roomList.minMax.Length; i++)
        {
            foreach (string lRoomId in ExpandRoomIds(vResp.body.roomList.minMax[i].room))
            {
                SetRoomMaxMoney(lRoomId, vResp.body.roomList.minMax[i].max);
            }
        }
    }
    /// <summary>
    /// 展开房间号串，逗号分隔，"a-b"表示区间
    /// @param vRooms 房间号串
    /// @return 房间号列表
    /// </summary>
    private static List<string> ExpandRoomIds(string vRooms)
    {
        // Ranges get a parity prefix, but single entries are added exactly as written, so a single
        // entry must already carry its prefix to match. Trace for "08-10,AA13": the range pads to
        // two digits and gives BA08, AA09 and BA10, then AA13 is added unchanged.
        List<string> lResult = new List<string>();
        string[] lParts = vRooms.Split(',');
        for (int i = 0; i < lParts.Length; i++)
        {
            // Empty parts from doubled or trailing commas are skipped, so "AA1,,BA2," yields two
            // entries.
            if (lParts[i] == null || lParts[i] == string.Empty)
            {
                continue;
            }
            if (lParts[i].IndexOf("-") >= 0)
            {
                string[] lRange = lParts[i].Split('-');
                // Both ends are inclusive, and a range whose start is above its end, such as
                // "5-3", adds nothing.
                for (int n = int.Parse(lRange[0]); n <= int.Parse(lRange[1]); n++)
                {
                    // Each expanded number gets the same parity prefix and zero padding as SetRoomPlayerCount.
                    lResult.Add((n % 2 == 0 ? "BA" : "AA") + n.ToString().PadLeft(lRange[0].Length, '0'));
                }
            }
            else
            {
                lResult.Add(lParts[i]);
            }
        }
        return lResult;
    }
    /// <summary>
    /// 根据起始房间号与人数串设置各房间人数
    /// @param vPlayerCount 房间人数信息
    /// @return void
    /// </summary>
    private void SetRoomPlayer(ClientProto.RoomPlayerCount vPlayerCount)
    {
        // Trace: startRoomId BA08 with count "3,,5" gives start 8 and width 2, so BA08 gets 3,
        // AA09 gets 0 because its entry is empty, and BA10 gets 5.
        string[] lCounts = vPlayerCount.count.Split(',');
        // The first two characters of startRoomId are dropped as the prefix; the rest must parse
        // as an integer, and its length sets the zero padding of every ID built from it.
        string lStartNumber = vPlayerCount.startRoomId.Substring(2);
        int lStart = int.Parse(lStartNumber);
        for (int i = 0; i < lCounts.Length; i++)
        {
            int lCount = (lCounts[i] == null || lCounts[i] == string.Empty) ? 0 : int.Parse(lCounts[i]);
            SetRoomPlayerCount((lStart + i).ToString(), lCount, lStartNumber.Length);
        }
    }
    /// <summary>
    /// 设置房间的玩家数量，房间号按奇偶补全前缀
    /// @param vRoomNumber 房间数字编号
    /// @param vCount 人数
    /// @param vLength 数字编号长度
    /// @return void
    /// </summary>
    private void SetRoomPlayerCount(string vRoomNumber, int vCount, int vLength)
    {
        // Even numbers get BA and odd numbers AA, the same rule ExpandRoomIds uses, so IDs built
        // here match IDs expanded from ranges.
        if (int.Parse(vRoomNumber) % 2 == 0)
        {
            vRoomNumber = "BA" + vRoomNumber.PadLeft(vLength, '0');
        }
        else
        {
            vRoomNumber = "AA" + vRoomNumber.PadLeft(vLength, '0');
        }

        // Only the first room with that ID is updated; unknown IDs and a null list are ignored.
        if (mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                if (mRoomList[i].roomId == vRoomNumber)
                {
                    mRoomList[i].playerCount = vCount;
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 刷新可见房间的资源
    /// @return void
    /// </summary>
    private void RefreshCircleView()
    {
        for (int i = 0; i < mItemCache.Length; ++i)
        {
            if (mItemCache[i].gameObject.activeSelf == true)
            {
                mItemCache[i].UpdateMemberCount();
            }
        }

        for (int i = 0; i < mItemCache_v.Length; ++i)
        {
            if (mItemCache_v[i].gameObject.activeSelf == true)
            {
                mItemCache_v[i].UpdateMemberCount();
            }
        }
    }
    /// <summary>
    /// 根据滚动位置刷新可见的Item
    /// @return void
    /// </summary>
    public void RefreshVisibleItem()
    {
        // This runs every frame from Update, so it returns early rather than failing while any
        // pool, list or layout reference is missing.
        if (mItemCache == null || mRoomListCache == null)
        {
            return;
        }
        if (mItemCache_v == null || mRoomListCache == null)
        {
            return;
        }
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }
        if (mTableRootObj_v == null || mTableItemObj_v == null)
        {
            return;
        }

        float lItemHeight = mTableItemObj.GetComponent<RectTransform>().sizeDelta.y;
        // The first visible index is the content's local y divided by row height, truncated toward
        // zero; y 130 with height 60 gives 2. Over-scrolling past the top gives 0 or less, which
        // RefreshItemCache clamps.
        int lStart = (int)(mTableRootObj.transform.localPosition.y / lItemHeight);
        int lStart_v = (int)(mTableRootObj_v.transform.localPosition.y / mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y);

        RefreshItemCache(mItemCache, lStart, ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y, lItemHeight);
        RefreshItemCache(mItemCache_v, lStart_v, ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS, 64);
    }
    /// <summary>
    /// 刷新一组Item，隐藏范围外的，为范围内未显示的房间分配空闲Item
    /// @return void
    /// </summary>
    private void RefreshItemCache(UIRoomBanderADQPageItem[] vItems, int vStart, float vPosX, float vPosY, float vItemHeight)
    {
        // The window runs from vStart up to but not including vStart plus ITEM_COUNT_MAX.
        int lEnd = vStart + ITEM_COUNT_MAX;

        for (int i = 0; i < vItems.Length; ++i)
        {
            // IndexOf compares by reference because RoomInfo has no equality override, so a row
            // whose room left the filtered list gets -1 and is hidden along with rows outside the
            // window.
            int lIndex = mRoomListCache.IndexOf(vItems[i].mFixRoomInfo);
            if (lIndex < vStart || lIndex >= lEnd || lIndex == -1)
            {
                if (vItems[i].gameObject.activeSelf)
                {
                    vItems[i].gameObject.SetActive(false);
                }
            }
        }

        // The second pass fills gaps: each index in the window with no active row takes the first
        // inactive item. When the pool runs out, that room stays unshown until a later frame frees
        // an item.
        for (int i = vStart >= 0 ? vStart : 0; i < lEnd && i < mRoomListCache.Count; ++i)
        {
            RoomInfo lInfo = mRoomListCache[i];
            bool lShown = false;
            for (int n = 0; n < vItems.Length; ++n)
            {
                if (vItems[n].gameObject.activeSelf && vItems[n].mFixRoomInfo == lInfo)
                {
                    lShown = true;
                    break;
                }
            }
            if (lShown)
            {
                continue;
            }

            UIRoomBanderADQPageItem lFree = null;
            for (int n = 0; n < vItems.Length; ++n)
            {
                if (!vItems[n].gameObject.activeSelf)
                {
                    lFree = vItems[n];
                    break;
                }
            }
            if (lFree != null)
            {
                lFree.gameObject.name = lInfo.roomId;
                lFree.gameObject.SetActive(true);
                // Row y is vPosY minus row pitch times list index; index 3 with pitch 60 and base
                // -25 gives -205, so each room sits at a fixed slot in the content whichever pool
                // item shows it.
                lFree.transform.localPosition = new Vector3(vPosX, vPosY - vItemHeight * i);
                lFree.UpdateItem(mGameID, lInfo, i);
            }
        }
    }
    /// <summary>
    /// 每一帧刷新
    /// @return void
    /// </summary>
    private void Update()
    {
        // 60FPS下每10帧刷新一次（1s/6次）
        if (Time.frameCount % 10 == 0)
        {
            // Search is polled rather than driven by input events; HandleSearchRoom only rebuilds
            // the list when the parsed ID changes.
            HandleSearchRoom();
        }

        // 刷新房间奖池
        if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0)
        {
            // The next time is set before the request is sent, so player counts are requested at
            // most once every ten seconds.
            mNextQueryJeackPotTime = Time.time + 10;
            Singleton<LobbyManager>.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType)mNowRoomType);
        }

        // Called every frame so that scrolling, which moves the content roots, is reflected
        // without a scroll callback.
        RefreshVisibleItem();
    }
    /// <summary>
    /// 点击事件：房间类型
    /// </summary>
    private void HandleRoomTap(GameObject vGameObj, PointerEventData vPointerEvent)
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        // Tab objects must be named with their integer index, otherwise Int32.Parse throws; index
        // 0 becomes server room type 2.
        int nowtype = System.Int32.Parse(vGameObj.name);
        HandleRoomTapClickEvent(nowtype);
        // 设置为默认排序
        mNowSortType = TYPE_SORT_NORMAL;
        // Clearing mRoomList makes sort clicks and search polling do nothing until the new reply
        // is parsed; the sort type is reset here, but the reply handler re-sorts by player count
        // anyway.
        mRoomList = null;

        // 强制设置房间类型
        mNowRoomType = nowtype + 2;

        // 发送刷新房间列表协议
        Singleton<LobbyManager>.GetInstance().RequestRoomList(mGameID, nowtype + 2);
    }
    /// <summary>
    /// 点击事件：房间类型
    /// @return void
    /// </summary>
    private void HandleRoomTap(string vGameID, int vNowType)
    {
        if (vNowType > mRoomTapArray.Length)
        {
            return;
        }

        HandleRoomTapClickEvent(vNowType);

        // 强制设置房间类型
        mNowRoomType = vNowType + 2;

        // 发送刷新房间列表协议
        Singleton<LobbyManager>.GetInstance().RequestRoomList(vGameID, vNowType + 2);

        //横屏
        if (vNowType > mRoomTapArray_v.Length)
        {
            return;
        }

        HandleRoomTapClickEvent(vNowType);

        // 强制设置房间类型
        mNowRoomType = vNowType + 2;

        // 发送刷新房间列表协议
        Singleton<LobbyManager>.GetInstance().RequestRoomList(vGameID, vNowType + 2);
    }
    /// <summary>
    /// 处理事件，点击快速开始按钮
    /// @return void
    /// </summary>
    private void HandleQuickStartEvent()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        // Opens the seat page returned by PageManager and asks it for a quick seat in the current
        // game; nothing happens if the object or its UIBdADQSeatPage component is missing.
        GameObject gobj = PageManager.baw(PageManager.ud, mr.xg);
        if (gobj != null)
        {
            UIBdADQSeatPage page = gobj.GetComponent<UIBdADQSeatPage>();
            if (page != null)
            {
                page.OpenQuickSeatPage(mGameID);
            }
        }
    }
    /// <summary>
    /// 处理事件，点击现金兑换砝码
    /// @return void
    /// </summary>
    private void HandleBankEvent()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");
        Debug.Log("现金兑换");
        // The Gartaro bank page is used only on the live app identifier when not running as a
        // Windows player. Every other build uses the rule page, whose component depends on
        // IsBankRequireRule.
        if(Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Under IsBankRequireRule the same page object is asked for UIBankPageForVertical,
            // which takes one extra false argument; otherwise it is asked for UIBankPage.
            GameObject inst = PageManager.bax(PageManager.baf(), false);
            if (inst != null)
            {
				if(LoginManager.IsBankRequireRule)
				{
					UIBankPageForVertical page = inst.GetComponent<UIBankPageForVertical>();
					if(page != null)
					{
						page.OpenBankPage(false, true, string.Empty, false);
					}
				}
				else
				{
					UIBankPage page = inst.GetComponent<UIBankPage>();
					if (page != null)
					{
						page.OpenBankPage(false, true, string.Empty);
					}
				} 
            } 
        }
        else
        {
            GameObject inst = PageManager.bax(PageManager.bae(), false);
            if (inst != null)
            {
                UIBankGartaroPage page = inst.GetComponent<UIBankGartaroPage>();
                if (page != null)
                {
                    page.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    } 
    /// <summary>
    /// 处理事件，返回主界面
    /// @return void
    /// </summary>
    private void HandleBackEvent()
    {
        Debug.Log("返回主界面");
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        // Unsubscribing before leaving stops list and player-count replies from reaching this
        // page; the instance from GetInstanceWithoutCreate is checked so leaving works even when
        // the notifier is absent.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(1, OnLobbyProc_QueryRoomList);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(17, OnLobbyProc_QueryRoomPlayerCount);
        }

        // UILobby is preferred; UILobbyForVerticalReal is used only when no UILobby instance is
        // found.
        if (UILobby.GetInstance() != null)
        {
            UILobby.GetInstance().BackToLobbyPage();
        }
        else if (UILobbyForVerticalReal.GetInstance() != null)
        {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
        }
    }
    /// <summary>
    /// 设置房间的最大投注额度
    /// @param vRoomID 房间号（唯一标识）
    /// @param vMaxMoney 最大投注额度
    /// @return void
    /// </summary>
    private void SetRoomMaxMoney(string vRoomID, long vMaxMoney)
    {
        // Called only from ParseResposeData after mRoomList is built; it updates the first
        // matching room, and the long value is narrowed to int.
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == vRoomID)
            {
                mRoomList[i].maxMoney = (int)vMaxMoney;
                return;
            }
        }
    }
    /// <summary>
    /// 设置房间的人数上限配置序号
    /// @param vRoomID 房间号（唯一标识）
    /// @param vMaxMemberType 人数上限配置序号
    /// @return void
    /// </summary>
    private void SetRoomMaxMember(string vRoomID, int vMaxMemberType)
    {
        // Linear search by ID; only the first match is updated and unknown IDs are ignored.
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == vRoomID)
            {
                mRoomList[i].maxMemberType = vMaxMemberType;
                return;
            }
        }
    }
    /// <summary>
    /// 设置房间的盲注
    /// @param vRoomID 房间号（唯一标识）
    /// @param vBBMin 最小进入砝码（最低战斗力）
    /// @param vBBMax 最大进入砝码（最高战斗力）
    /// @return void
    /// </summary>
    private void SetRoomBlind(string vRoomID, long vBBMin, long vBBMax)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == vRoomID)
            {
                // bbMin and bbMax take the group's small and big values as given.
                mRoomList[i].bbMin = vBBMin;
                mRoomList[i].bbMax = vBBMax;
                return;
            }
        }
    }
    #endregion

    #region 控件消息
    /// <summary>
    /// 【消息】界面可见
    /// @return void
    /// </summary>
    private void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so toggling the page does not stack
        // duplicate handlers; each pair of twin buttons shares one handler.
        mHomeButton.onClick.AddListener(HandleBackEvent);
		
		mQuickStartButton.onClick.AddListener(HandleQuickStartEvent);
        mCashierButton.onClick.AddListener(HandleBankEvent);
		
		mRoomIDSortButton.onClick.AddListener(HandleIDSortEvent);
        mRoomStakesSortButton.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortEvent);

		mHomeButton_v.onClick.AddListener(HandleBackEvent);
		
		mQuickStartButton_v.onClick.AddListener(HandleQuickStartEvent);
        mCashierButton_v.onClick.AddListener(HandleBankEvent);
		
		mRoomIDSortButton_v.onClick.AddListener(HandleIDSortEvent);
        mRoomStakesSortButton_v.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton_v.onClick.AddListener(HandleHumanCountSortEvent);

        // Tabs use EventTriggerListener, whose click passes the GameObject, which is why
        // HandleRoomTap has the GameObject overload that reads the tab's name.
        for (int i = 0; i < mRoomTapArray.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick += HandleRoomTap;
        }
        for (int i = 0; i < mRoomTapArray_v.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray_v[i].gameObject).onClick += HandleRoomTap;
        }
    }
    /// <summary>
    /// 【消息】界面消失
    /// @return void
    /// </summary>
    private void OnDisable()
    {
        mHomeButton.onClick.RemoveListener(HandleBackEvent);
        mQuickStartButton.onClick.RemoveListener(HandleQuickStartEvent);
        mCashierButton.onClick.RemoveListener(HandleBankEvent);
        mRoomIDSortButton.onClick.RemoveListener(HandleIDSortEvent);
        mRoomStakesSortButton.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortEvent);
        
        mHomeButton_v.onClick.RemoveListener(HandleBackEvent);
        mQuickStartButton_v.onClick.RemoveListener(HandleQuickStartEvent);
        mCashierButton_v.onClick.RemoveListener(HandleBankEvent);
        mRoomIDSortButton_v.onClick.RemoveListener(HandleIDSortEvent);
        mRoomStakesSortButton_v.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton_v.onClick.RemoveListener(HandleHumanCountSortEvent);

        for (int i = 0; i < mRoomTapArray.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick -= HandleRoomTap;
        }
        for (int i = 0; i < mRoomTapArray_v.Length; ++i)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray_v[i].gameObject).onClick -= HandleRoomTap;
        }
    }
    /// <summary>
    /// 【消息】界面销毁
    /// @return void
    /// </summary>
    private void OnDestroy()
    {
        // Subscriptions are also removed here, so the page stops receiving replies when it is
        // destroyed without going through the back button.
        mHomeButton = null;
        mQuickStartButton = null;
        mCashierButton = null;
        mRoomIDSortButton = null;
        mRoomStakesSortButton = null;
        mRoomHumanCountSortButton = null;
        mHomeButton_v = null;
        mQuickStartButton_v = null;
        mCashierButton_v = null;
        mRoomIDSortButton_v = null;
        mRoomStakesSortButton_v = null;
        mRoomHumanCountSortButton_v = null;
        mRoomTapArray = null;
        mRoomTapArray_v = null;
        mSearchInputField = null;
        mSearchInputField_v = null;

        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(1, OnLobbyProc_QueryRoomList);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(17, OnLobbyProc_QueryRoomPlayerCount);
        }
    }
    /// <summary>
    /// 处理事件，点击房间列表类型（三个类型）
    /// @return void
    /// </summary>
    private void HandleRoomTapClickEvent(int vIndex)
    {
        // Resets every tab in both layouts to a hidden highlight image and black text, then
        // highlights one tab in each layout. A negative index is clamped to 0, so the -10 from
        // MakeRoomList highlights tab 0; the index must be valid in both arrays.
        GameObject lbtnArr;
        for (int i = 0; i < mRoomTapArray.Length; ++i)
        {
            // 按钮动画
            lbtnArr = mRoomTapArray[i].transform.Find("Image").gameObject;
            if (lbtnArr != null)
            {
                lbtnArr.SetActive(false);
            }
            Transform lbtnTransform = mRoomTapArray[i].transform.Find("Text");
            if (lbtnTransform != null)
            {
                Text lbtnText = lbtnTransform.GetComponent<Text>();
                if(lbtnText != null)
                {
                    lbtnText.color = Color.black;
                }
            }
        }

        lbtnArr = mRoomTapArray[vIndex < 0 ? 0 : vIndex].transform.Find("Image").gameObject;
        if (lbtnArr != null)
        {
            lbtnArr.SetActive(true);
        }
        GameObject lbtnTextGameObject = mRoomTapArray[vIndex < 0 ? 0 : vIndex].transform.Find("Text").gameObject;
        if (lbtnTextGameObject != null)
        {
            Text lbtnText = lbtnTextGameObject.GetComponent<Text>();
            if(lbtnText != null)
            {
                lbtnText.color = Color.white;
            }
        }

		for (int i = 0; i < mRoomTapArray_v.Length; ++i)
        {
            // 按钮动画
            lbtnArr = mRoomTapArray_v[i].transform.Find("Image").gameObject;
            if (lbtnArr != null)
            {
                lbtnArr.SetActive(false);
            }
            Transform lbtnTransform = mRoomTapArray_v[i].transform.Find("Text");
            if (lbtnTransform != null)
            {
                Text lbtnText = lbtnTransform.GetComponent<Text>();
                if(lbtnText != null)
                {
                    lbtnText.color = Color.black;
                }
            }
        }

        lbtnArr = mRoomTapArray_v[vIndex < 0 ? 0 : vIndex].transform.Find("Image").gameObject;
        if (lbtnArr != null)
        {
            lbtnArr.SetActive(true);
        }
        lbtnTextGameObject = mRoomTapArray_v[vIndex < 0 ? 0 : vIndex].transform.Find("Text").gameObject;
        if (lbtnTextGameObject != null)
        {
            Text lbtnText = lbtnTextGameObject.GetComponent<Text>();
            if(lbtnText != null)
            {
                lbtnText.color = Color.white;
            }
        }
	}
    /// <summary>
    /// 处理事件，刷新整体房间信息
    /// @return void
    /// </summary>
    private void HandleRefreshRoomList(int vNowSortType)
    {
        // Steps run in this order: store the sort type and update the sort icons, rebuild the
        // filtered view, resize the content, sort, then hide every row so that RefreshVisibleItem
        // reassigns rows from scratch.
        mNowSortType = vNowSortType;
        JudgeSortTypeImage();
        mRoomListCache.Clear();

        if (mRoomList != null)
        {
            // 根据搜索房间号重新刷新房间列表
            for (int i = 0; i < mRoomList.Count; ++i)
            {
                bool bAdd = false;
                if (mNowSearchRoomNumber == -1)
                {
                    bAdd = true;
                }
                else
                {
                    // 按照后缀搜，比如12搜到，12，112，212
                    if (mRoomList[i].roomId.EndsWith(mNowSearchRoomNumber.ToString()))
                    {
                        bAdd = true;
                    }
                }
                if (bAdd)
                {
                    mRoomListCache.Add(mRoomList[i]);
                }
            }

            // 刷新表格滚动界面高度(根据房间数量来刷新)
            if (mTableRootObj != null || mTableItemObj != null)
            {
                // Content height equals row height times filtered room count, so 20 rooms at 60
                // gives 1200, which bounds scrolling and the start-index math.
                mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }
            if (mTableRootObj_v != null || mTableItemObj_v != null)
            {
                mTableRootObj_v.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }

            // 对列表进行排序
            RefreshMainList();
            
            // All rows are hidden because indices in mRoomListCache changed. RefreshItemCache
            // keeps any active row whose room is still inside the window, so without this step
            // such rows would stay at the y positions of the old order.
            for (int i = 0; i < mItemCache.Length; ++i)
            {
                mItemCache[i].gameObject.SetActive(false);
            }
			for (int i = 0; i < mItemCache_v.Length; ++i)
            {
				mItemCache_v[i].gameObject.SetActive(false);
            }
            
            RefreshVisibleItem();
        }
        else
        {
            Debug.Log("roomList is null");
        }
    }
    /// <summary>
    /// 按照当前排序类型对房间列表排序
    /// @return void
    /// </summary>
    private void RefreshMainList()
    {
        // 房间号降序
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
            // NORMAL and ID_UP share this branch: a larger room number sorts first, so BA10 comes
            // before AA09, which comes before BA08.
            mRoomListCache.Sort((a, b) => GetRoomNumber(b) - GetRoomNumber(a));
        }
        // 房间号升序
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomListCache.Sort((a, b) => GetRoomNumber(a) - GetRoomNumber(b));
        }
        // 砝码升序，相同按房间号
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            // Ties on maxMoney fall back to room number ascending, so equal stakes get a fixed
            // order; the player-count sorts below use the same tie rule.
            mRoomListCache.Sort((a, b) => a.maxMoney == b.maxMoney ? GetRoomNumber(a) - GetRoomNumber(b) : a.maxMoney - b.maxMoney);
        }
        // 砝码降序，相同按房间号
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomListCache.Sort((a, b) => a.maxMoney == b.maxMoney ? GetRoomNumber(a) - GetRoomNumber(b) : b.maxMoney - a.maxMoney);
        }
        // 人数升序，相同按房间号
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomListCache.Sort((a, b) => a.playerCount == b.playerCount ? GetRoomNumber(a) - GetRoomNumber(b) : a.playerCount - b.playerCount);
        }
        // 人数降序，相同按房间号
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomListCache.Sort((a, b) => a.playerCount == b.playerCount ? GetRoomNumber(a) - GetRoomNumber(b) : b.playerCount - a.playerCount);
        }
    }
    /// <summary>
    /// 房间号去掉前缀后的数字
    /// </summary>
    private static int GetRoomNumber(RoomInfo vInfo)
    {
        // Expects a two-character prefix followed by an integer; AA09 gives 9.
        return int.Parse(vInfo.roomId.Substring(2));
    }
    /// <summary>
    /// 处理事件，点击按照ID排序
    /// @return void
    /// </summary>
    private void HandleIDSortEvent()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // GetNowSortType flips the arrow icons and returns the new direction even when mRoomList
        // is null, but mNowSortType itself only changes inside HandleRefreshRoomList.
        int lNowSelectType = GetNowSortType(TYPE_SORT_ID_UP);
        if (mRoomList != null)
        {
            HandleRefreshRoomList(lNowSelectType);
        }
        Debug.Log("ID排序");
    }
    /// <summary>
    /// 处理事件，点击按照砝码排序
    /// @return void
    /// </summary>
    private void HandleChipsSortEvent()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        int lNowSelectType = GetNowSortType(TYPE_SORT_JETTON_UP);
        if (mRoomList != null)
        {
            HandleRefreshRoomList(lNowSelectType);
        }
        Debug.Log("砝码排序");
    }
    /// <summary>
    /// 处理事件，点击按照人数排序
    /// @return void
    /// </summary>
    private void HandleHumanCountSortEvent()
    {
        // 播放按键音效
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        int lNowSelectType = GetNowSortType(TYPE_SORT_PLAYER_UP);
        if (mRoomList != null)
        {
            HandleRefreshRoomList(lNowSelectType);
        }
        Debug.Log("人数排序");
    }
    /// <summary>
    /// 搜索房间
    /// @return void
    /// </summary>
    private void HandleSearchRoom()
    {
        if (mRoomList != null)
        {
            string lText = null;
            // The plain layout's field wins when it is not empty; otherwise the _v field is read.
            if (!string.IsNullOrEmpty(mSearchInputField.text))
            {
                lText = mSearchInputField.text;
            }
            else if (mSearchInputField_v.text != null)
            {
                lText = mSearchInputField_v.text;
            }
            int lId = -1; ;
            if (lText == null || lText == string.Empty)
            {
                lId = -1;
            }
            else
            {
                // Text that is empty, not an integer or negative maps to -1, meaning no filter;
                // "012" parses to 12, so the suffix test uses "12".
                if (System.Int32.TryParse(lText, out lId) == false)
                {
                    lId = -1;
                }
            }

            if (lId < 0)
            {
                lId = -1;
            }

            // 与最后一次搜索的id相同，就不刷新
            if (lId == mNowSearchRoomNumber)
            {
                return;
            }
            else
            {
                mNowSearchRoomNumber = lId;
                // The current sort type is passed back so a new search keeps the chosen order.
                HandleRefreshRoomList(mNowSortType);
            }
        }
    }

    /// <summary>
    /// 处理消息弹框，关闭弹框
    /// @return void
    /// </summary>
    private void HandleMessageBoxClickEvent(MessageBoxResult vResult)
    {
        // Every result is handled the same way, closing the notice opened in
        // OnLobbyProc_QueryRoomList.
        PageManager.bas(PageManager.zt());
    }
    /// <summary>
    /// 判断当前砝码类型过来，将状态图片设置正确
    /// @param vSortType 类型
    /// @return 改变并且设置之后的类型
    /// </summary>
    private int GetNowSortType(int vSortType)
    {
        #region 更改方式设置，改为图片切换，并且调用同一个图片的显示切换
        // 原始
        if (vSortType == TYPE_SORT_ID_UP)
        {
            // Each branch first shows the up arrow on both layouts' button, and on a repeat click
            // shows the down arrow and returns the descending type. For ID, NORMAL or ID_UP gives
            // ID_DOWN and ID_DOWN gives ID_UP. For stakes and players only a repeat of the up type
            // flips, so after the reply's default PLAYER_DOWN the first player click gives
            // PLAYER_UP.
            mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);

            mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);

            // 还原
            if (mNowSortType == vSortType || mNowSortType == TYPE_SORT_NORMAL)
            {
                mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);

                mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);

                return TYPE_SORT_ID_DOWN;
            }
        }
        // 投注
        else if (vSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);

            mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);

            // 还原
            if (mNowSortType == vSortType)
            {
                mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);

                mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);

                return TYPE_SORT_JETTON_DOWN;
            }
        }
        // 人数
        else if (vSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);

            mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);

            // 还原
            if (mNowSortType == vSortType)
            {
                mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);

                mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);

                return TYPE_SORT_PLAYER_DOWN;
            }
        }
        #endregion
        // Any other value is returned unchanged without touching the icons.
        return vSortType;
    }
    /// <summary>
    /// 根据排序类型设置图片
    /// @return void
    /// </summary>
    void JudgeSortTypeImage()
    {
        // 【1】不排序或跟ID有关的，不置灰ID按钮
        if(mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP||  mNowSortType == TYPE_SORT_ID_DOWN)
        {
            // Child 1 of each sort button holds the arrow icons and child 0 the other look; the
            // button of the active sort shows child 1 while the other two show child 0, in both
            // layouts.
            mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(true);
            mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(false);

            mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(true);

            mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(true);


            mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
            mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(false);

            mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(true);

            mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
        }
        // 【2】跟砝码有关的，不置灰砝码按钮
        else if(mNowSortType == TYPE_SORT_JETTON_DOWN || mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(true);

            mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(true);

            mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(true);
            mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(false);


            mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(true);

            mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(true);

            mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
            mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
        }
        // 【3】跟人数有关的，不置灰人数按钮
        else if(mNowSortType == TYPE_SORT_PLAYER_UP || mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(true);

            mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(false);

            mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(true);


            mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(true);

            mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
            mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(false);

            mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
        }
    }
    #endregion
}
