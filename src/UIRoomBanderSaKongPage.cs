/*
 * Drives a room-selection lobby page that exists in two layouts, a landscape set of controls and a
 * portrait set with the _v suffix, which share every handler and are updated together. OpenPage
 * subscribes to global events 1 and 17 and requests a room list. The room-list reply is parsed
 * into mRoomList, then filtered by the search box and sorted into mRoomListCache. Both tables draw
 * only the rows of mRoomListCache inside their scroll window, using small pools of item views.
 * Update polls the search fields, requests fresh player counts every ten seconds and re-lays the
 * visible rows each frame, while header clicks switch the sort and tab clicks request another room
 * type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using ClientProto;

/// <summary>
/// The GameObject must have every serialized field assigned, because OnEnable, OnDisable and
/// SetRoomSelectShow dereference the buttons and tab arrays without null checks.
/// </summary>
public class UIRoomBanderSaKongPage : MonoBehaviour
{
    /// <summary>
    /// One table row. roomId is filled when the list is parsed. The numeric fields start at zero
    /// and are filled later by matching roomId against the other sections of the response, so a
    /// room absent from a section keeps zero there.
    /// </summary>
    public class RoomInfoStruct
    {
        /// <summary>
        /// A two-character prefix followed by digits, for example AS007. Sort and the player-count
        /// lookup both depend on this form.
        /// </summary>
        public string roomId;
        public int chipType;
        public int maxHumanCount;
        public int humanCount;
        public long blindBetChip;
        public long chaseBetChip;
        public int maxBackCoin;
    }

    /// <summary>
    /// Every room of the last accepted room-list response, in response order. It is set to null
    /// when a room tab is clicked, so sort and search rebuilds are skipped until the next response
    /// arrives.
    /// </summary>
    private List<RoomInfoStruct> mRoomList;
    /// <summary>
    /// The rows actually shown: mRoomList filtered by the search number and sorted by mNowSortType.
    /// RefreshTableItemList indexes into it, so a row's index here is its vertical slot in both
    /// tables.
    /// </summary>
    private List<RoomInfoStruct> mRoomListCache = new List<RoomInfoStruct>();

    // 已有按钮
    [SerializeField] private Button mHomeButton;
    [SerializeField] private Button mCashierButton;
    [SerializeField] private Button mQuickStartButton;
    [SerializeField] private Button mRoomIDSortButton;
    [SerializeField] private Button mRoomStakesSortButton;
    [SerializeField] private Button mRoomHumanCountSortButton;

    // ✅ 竖版 Line
    [SerializeField] private Button mHomeButton_v;
    [SerializeField] private Button mCashierButton_v;
    [SerializeField] private Button mQuickStartButton_v;
    [SerializeField] private Button mRoomIDSortButton_v;
    [SerializeField] private Button mRoomStakesSortButton_v;
    [SerializeField] private Button mRoomHumanCountSortButton_v;

    // 房间类型
    [SerializeField] private Button[] mRoomTapArray;
    [SerializeField] private Button[] mRoomTapArray_v;

    // 搜索框
    [SerializeField] private InputField mSearchInputField;
    [SerializeField] private InputField mSearchInputField_v;
    /// <summary>
    /// The room number taken from the search box, or -1 when the box is empty, non-numeric or
    /// negative. A value of -1 turns filtering off.
    /// </summary>
    private int mNowSearchRoomNumber = -1;

    // 表格
    [SerializeField] private GameObject mTableRootObj;
    [SerializeField] private ScrollRect mTableScroll;
    [SerializeField] private GameObject mTableRootObj_v;
    [SerializeField] private ScrollRect mTableScroll_v;

    [SerializeField] private Transform mTableItemObj;
    /// <summary>
    /// Fixed pool of landscape row views. Visible rows beyond the pool size are not drawn until a
    /// view is freed.
    /// </summary>
    [SerializeField] private UIRoomBanderSaKongPageItem[] mItemCache;

    [SerializeField] private Transform mTableItemObj_v;
    [SerializeField] private UIRoomBanderSaKongPageItem[] mItemCache_v;

    /// <summary>
    /// Number of landscape rows treated as visible from the top index; the portrait table uses 13
    /// instead.
    /// </summary>
    private readonly int ITEM_COUNT_MAX = 10;

    /// <summary>
    /// Local position of the first landscape row; each later row sits one item height lower.
    /// </summary>
    private readonly int ITEM_POSITION_LOCAL_X = 450;
    private readonly int ITEM_POSITION_LOCAL_Y = -25;

    /// <summary>
    /// Local position of the first portrait row; each later row sits 64 units lower.
    /// </summary>
    private readonly int ITEM_POSITION_LOCAL_XS = 302;
    private readonly int ITEM_POSITION_LOCAL_YS = -35;

    /// <summary>
    /// Sort modes come in ascending and descending pairs per column. TYPE_SORT_NORMAL orders rows
    /// the same way as TYPE_SORT_ID_UP.
    /// </summary>
    public const int TYPE_SORT_NORMAL = 0;
    public const int TYPE_SORT_ID_UP = 1;
    public const int TYPE_SORT_ID_DOWN = 2;
    public const int TYPE_SORT_JETTON_UP = 3;
    public const int TYPE_SORT_JETTON_DOWN = 4;
    public const int TYPE_SORT_PLAYER_UP = 5;
    public const int TYPE_SORT_PLAYER_DOWN = 6;

    private int mNowSortType = TYPE_SORT_NORMAL;
    /// <summary>
    /// The room type currently shown, equal to the tab index plus 2. OpenPage sets it to -8, which
    /// stops Update from requesting player counts until a room-list response supplies a real type.
    /// </summary>
    private int mNowRoomType = 2;
    private string mGameID;

    /// <summary>
    /// The Time.time after which Update may send the next player-count request. Starting at zero
    /// lets the first eligible frame send at once.
    /// </summary>
    private float mNextQueryJeackPotTime = 0f;

    #region Unity 基本回调

    /// <summary>
    /// Drops references to the serialized controls and removes the two global event handlers added
    /// in OpenPage, so a destroyed page stops receiving room-list and player-count events.
    /// </summary>
    private void OnDestroy()
    {
        mHomeButton = null;
        mQuickStartButton = null;
        mCashierButton = null;
        mRoomIDSortButton = null;
        mRoomStakesSortButton = null;
        mRoomHumanCountSortButton = null;

        // 竖版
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

        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1, OnHandle_SC_CMD_QUERY_ROOMLIST);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, OnHandle_SC_CMD_QUERY_ROOM_PLAYER_COUNT);
        }
    }

    /// <summary>
    /// 当对象启用
    /// </summary>
    private void OnEnable()
    {
        // Each landscape control and its portrait twin are wired to the same handler, so both
        // layouts behave the same. OnDisable removes exactly these listeners, which keeps repeated
        // enable and disable cycles from stacking duplicates.
        mHomeButton.onClick.AddListener(OnHandle_HomeButtonClick);
        mQuickStartButton.onClick.AddListener(OnHandle_QuickStartButtonClick);
        mCashierButton.onClick.AddListener(OnHandle_CashierButtonClick);
        mRoomIDSortButton.onClick.AddListener(HandleIDSortEvent);
        mRoomStakesSortButton.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortEvent);

        // ✅ 竖版按钮事件
        mHomeButton_v.onClick.AddListener(OnHandle_HomeButtonClick);
        mQuickStartButton_v.onClick.AddListener(OnHandle_QuickStartButtonClick);
        mCashierButton_v.onClick.AddListener(OnHandle_CashierButtonClick);
        mRoomIDSortButton_v.onClick.AddListener(HandleIDSortEvent);
        mRoomStakesSortButton_v.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton_v.onClick.AddListener(HandleHumanCountSortEvent);

        for (int tCount = 0; tCount < mRoomTapArray.Length; tCount++)
        {
            // Tab clicks come through EventTriggerListener rather than Button.onClick. The handler
            // reads the tab index from the GameObject name, so every tab must be named with an
            // integer.
            EventTriggerListener.GetOrCreate(mRoomTapArray[tCount].gameObject).onClick += OnHandle_RoomTapButtonClick;
        }

        for (int tCount = 0; tCount < mRoomTapArray_v.Length; tCount++)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray_v[tCount].gameObject).onClick += OnHandle_RoomTapButtonClick;
        }
    }

    /// <summary>
    /// 当对象禁用
    /// </summary>
    private void OnDisable()
    {
        // Mirrors OnEnable one for one, so any listener added there must also be removed here.
        mHomeButton.onClick.RemoveListener(OnHandle_HomeButtonClick);
        mQuickStartButton.onClick.RemoveListener(OnHandle_QuickStartButtonClick);
        mCashierButton.onClick.RemoveListener(OnHandle_CashierButtonClick);
        mRoomIDSortButton.onClick.RemoveListener(HandleIDSortEvent);
        mRoomStakesSortButton.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortEvent);

        // ✅ 竖版按钮事件
        mHomeButton_v.onClick.RemoveListener(OnHandle_HomeButtonClick);
        mQuickStartButton_v.onClick.RemoveListener(OnHandle_QuickStartButtonClick);
        mCashierButton_v.onClick.RemoveListener(OnHandle_CashierButtonClick);
        mRoomIDSortButton_v.onClick.RemoveListener(HandleIDSortEvent);
        mRoomStakesSortButton_v.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton_v.onClick.RemoveListener(HandleHumanCountSortEvent);

        for (int tCount = 0; tCount < mRoomTapArray.Length; tCount++)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray[tCount].gameObject).onClick -= OnHandle_RoomTapButtonClick;
        }

        for (int tCount = 0; tCount < mRoomTapArray_v.Length; tCount++)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray_v[tCount].gameObject).onClick -= OnHandle_RoomTapButtonClick;
        }
    }

    private void Start()
    {
        // Only the landscape cashier button is shown or hidden here; the portrait one keeps its
        // scene state.
        if (LoginManager.GetInstance().OnGetIsShowCashier() == true)
        {
            mCashierButton.gameObject.SetActive(true);
        }
        else
        {
            mCashierButton.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        // The search text is checked on every tenth frame rather than every frame, so a change is
        // picked up within ten frames.
        if (Time.frameCount % 10 == 0)
        {
            HandleCheckSearch();
        }

        //查询奖池
        if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0)
        {
            // Player counts are requested at most once every ten seconds, and only while
            // mNowRoomType holds a non-negative type. The reply arrives as event 17.
            mNextQueryJeackPotTime = Time.time + 10f;
            LobbyManager.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType) mNowRoomType);
        }

        // Rows are re-laid every frame, so the pooled views follow the scroll position without a
        // scroll callback.
        RefreshTableItemList();
    }

    /// <summary>
    /// Reads the search text, turns it into a room number or -1, and re-filters the table only when
    /// that number changes. The current sort mode is kept.
    /// </summary>
    private void HandleCheckSearch()
    {
        if (mRoomList != null)
        {
            //查询id
            string tSearchStr = null;
            // The landscape field wins when it has text; otherwise the portrait field is used.
            // Example: an empty landscape field and a portrait field of "12" give 12.
            if (mSearchInputField.text != null && mSearchInputField.text != string.Empty)
            {
                tSearchStr = mSearchInputField.text;
            }
            else if (mSearchInputField_v.text != null)
            {
                tSearchStr = mSearchInputField_v.text;
            }

            // Empty, non-numeric or negative text all map to -1. Examples: "abc" gives -1, "-3"
            // gives -1 and "007" gives 7.
            int tSearchId = -1;
            if (tSearchStr == null || tSearchStr == string.Empty)
            {
                tSearchId = -1;
            }
            else if (Int32.TryParse(tSearchStr, out tSearchId) == false)
            {
                tSearchId = -1;
            }

            if (tSearchId < 0)
            {
                tSearchId = -1;
            }

            // Comparing with the stored number avoids rebuilding the table on every tenth frame
            // when nothing has changed.
            if (tSearchId != mNowSearchRoomNumber)
            {
                mNowSearchRoomNumber = tSearchId;
                HandleSearchSort(mNowSortType);
            }
        }
    }

    #endregion

    #region 暴露给外部的接口

    /// <summary>
    /// Entry point. Stores the game ID used by every later request and subscribes to the room-list
    /// (1) and player-count (17) events. Each Subscribe follows an Unsubscribe of the same handler,
    /// so a second OpenPage call still leaves one registration. The tab index -10 highlights tab 0
    /// on screen, because negative indexes are clamped. It also sets mNowRoomType to -8, so the
    /// first request carries room type -8.
    /// </summary>
    public void OpenPage(string aGameID)
    {
        mGameID = aGameID;
        GlobalEventNotify.GetInstance().Unsubscribe(1, OnHandle_SC_CMD_QUERY_ROOMLIST);
        GlobalEventNotify.GetInstance().Subscribe(1, OnHandle_SC_CMD_QUERY_ROOMLIST);
        GlobalEventNotify.GetInstance().Unsubscribe(17, OnHandle_SC_CMD_QUERY_ROOM_PLAYER_COUNT);
        GlobalEventNotify.GetInstance().Subscribe(17, OnHandle_SC_CMD_QUERY_ROOM_PLAYER_COUNT);
        HandleQueryRoomList(mGameID, -10);
    }

    #endregion

    #region 数据处理

    /// <summary>
    /// Highlights a tab and requests the list for room type aRoomTapIndex + 2. The reply is handled
    /// later by OnHandle_SC_CMD_QUERY_ROOMLIST. An index larger than either tab array's length
    /// returns without doing anything.
    /// </summary>
    private void HandleQueryRoomList(string aGameID, int aRoomTapIndex)
    {
        if (aRoomTapIndex > mRoomTapArray.Length)
        {
            return;
        }

        if (aRoomTapIndex > mRoomTapArray_v.Length)
        {
            return;
        }

        SetRoomSelectShow(aRoomTapIndex);

        mNowRoomType = aRoomTapIndex + 2;
        LobbyManager.GetInstance().RequestRoomList(aGameID, aRoomTapIndex + 2);
    }

    /// <summary>
    /// Handles event 1. It shows any server message first and rebuilds mRoomList from the payload.
    /// If a list was built, it resets the view to player count descending, scrolls both tables to
    /// the top and updates the coin balance.
    /// </summary>
    private void OnHandle_SC_CMD_QUERY_ROOMLIST(int aliEvtID, object aData)
    {
        QueryRoomListEvent tArg = (QueryRoomListEvent) aData;
        ClientProto.SC_CMD_QUERY_ROOMLIST tData = tArg.roomlist;

        //消息提示
        if (tData.body.willShowMessage != null && tData.body.willShowMessage.Length > 0)
        {
            int tMessageID = 0;
            string tShowText = string.Empty;
            // A numeric message is treated as a LocKey value and localised; any other text is
            // shown as sent. Example: "Server busy" is shown word for word.
            if (Int32.TryParse(tData.body.willShowMessage, out tMessageID) == true)
            {
                tShowText = LocManager.GetInstance().GetText((LocKey) tMessageID);
            }
            else
            {
                tShowText = tData.body.willShowMessage;
            }

            if (tShowText != null && tShowText != string.Empty)
            {
                // The dialog's OK callback, OnDialogFunc, closes it again through PageManager.bas,
                // using the same PageManager.zt() value as here.
                GameObject tMessageObj = PageManager.bax(PageManager.zt(), false);
                if (tMessageObj != null)
                {
                    UIMessageBoxPage tPage = tMessageObj.GetComponent<UIMessageBoxPage>();
                    if (tPage != null)
                    {
                        tPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), tShowText, OnDialogFunc);
                    }
                }
            }
        }

        // Overload resolution picks the parser that takes the response, not the tab-index version.
        // The parser leaves mRoomList unchanged when the game ID differs or the room list is
        // missing.
        HandleQueryRoomList(tData);

        // mRoomList is still null here when the response was rejected after a tab click or right
        // after OpenPage. That case goes to the error-log branch.
        if (mRoomList != null)
        {
            // The tab highlight follows the room type in the response, so the selected tab matches
            // the data shown, whichever tab was clicked last.
            mNowRoomType = (int) tData.body.roomType;
            SetRoomSelectShow((int) tData.body.roomType - 2);
            // Every fresh list starts sorted by player count, descending, and this call also
            // resets the sort-header icons.
            HandleUIRoomList(TYPE_SORT_PLAYER_DOWN);

            // A normalized position of 1 is the top of a Unity ScrollRect.
            mTableScroll.verticalNormalizedPosition = 1f;
            mTableScroll_v.verticalNormalizedPosition = 1f;

            // Stores the balance from the response. Event 18 then tells the lobby to redraw it.
            LoginManager.GetInstance().SetAllCoin(tData.body.allCoin);

            //通知LOBBY更新余额
            GlobalEventNotify.GetInstance().Fire(18, null);
        }
        else
        {
            Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }
    }

    /// <summary>
    /// Builds a fresh mRoomList from roomList.roomId, then fills in maximum members, player counts,
    /// blinds and maximum buy-in by matching room IDs. Each section uses the same comma list of
    /// single IDs and numeric ranges. Range members get the same parity prefix and padding, so they
    /// match the rows created from roomId.
    /// </summary>
    private void HandleQueryRoomList(ClientProto.SC_CMD_QUERY_ROOMLIST aData)
    {
        // Responses for another game are ignored and the current list is kept.
        if (mGameID != aData.body.gameid)
        {
            return;
        }

        if (null == aData.body.roomList)
        {
            return;
        }

        if (null == aData.body.roomList.roomId)
        {
            return;
        }

        // Empty entries, for example from a trailing comma, are skipped. A range like "3-5" adds
        // rooms "AS3", "BS4" and "AS5", zero-padded to the width of the range start. Both ends are
        // inclusive and parsed as int, so a non-numeric end throws.
        string[] tRoomIDArray = aData.body.roomList.roomId.Split(new char[] {','});
        // The list is replaced, not merged, so rooms missing from this response disappear from the
        // table.
        mRoomList = new List<RoomInfoStruct>();
        for (int tRoomCount = 0; tRoomCount < tRoomIDArray.Length; tRoomCount++)
        {
            if (tRoomIDArray[tRoomCount] == null || tRoomIDArray[tRoomCount] == string.Empty)
            {
                continue;
            }

            if (tRoomIDArray[tRoomCount].IndexOf("-") >= 0)
            {
                string[] tStrArray = tRoomIDArray[tRoomCount].Split(new char[] {'-'});
                // int.Parse runs on every loop test. A range whose start is greater than its end
                // adds nothing.
                for (int tCount = int.Parse(tStrArray[0]); tCount <= int.Parse(tStrArray[1]); tCount++)
                {
                    var tRoomInfoObj = new RoomInfoStruct();
                    // Parity decides the prefix: 7 gives "AS" and 8 gives "BS". Padding uses the
                    // length of the start text, so "08-10" yields BS08, AS09 and BS10.
                    tRoomInfoObj.roomId = (tCount % 2 == 0 ? "BS" : "AS") + tCount.ToString().PadLeft(tStrArray[0].Length, '0');
                    mRoomList.Add(tRoomInfoObj);
                }
            }
            else
            {
                var tRoomInfoObj = new RoomInfoStruct();
                // Single entries are stored exactly as written. Sort and the player-count lookup
                // expect the first two characters to be a prefix followed by digits.
                tRoomInfoObj.roomId = tRoomIDArray[tRoomCount].ToString();
                mRoomList.Add(tRoomInfoObj);
            }
        }

        //设置最高人数
        for (int tCount = 0; tCount < aData.body.roomList.maxMemberRoomId.Length; tCount++)
        {
            // Each element of maxMemberRoomId is a comma list of rooms, and the value stored is
            // the element's position, not a parsed number. Example: rooms listed in element 2
            // receive maxHumanCount 2.
            string[] tStrArray = aData.body.roomList.maxMemberRoomId[tCount].Split(new char[] {','});
            for (int tInnerCount = 0; tInnerCount < tStrArray.Length; tInnerCount++)
            {
                if (tStrArray[tInnerCount] == null || tStrArray[tInnerCount] == string.Empty)
                {
                    continue;
                }

                if (tStrArray[tInnerCount].IndexOf("-") >= 0)
                {
                    string[] tInnnerStrArray = tStrArray[tInnerCount].Split(new char[] {'-'});
                    for (int tInnerStrCount = int.Parse(tInnnerStrArray[0]); tInnerStrCount <= int.Parse(tInnnerStrArray[1]); tInnerStrCount++)
                    {
                        SetRoomMaxHuman((tInnerStrCount % 2 == 0 ? "BS" : "AS") + tInnerStrCount.ToString().PadLeft(tInnnerStrArray[0].Length, '0'), tCount);
                    }
                }
                else
                {
                    SetRoomMaxHuman(tStrArray[tInnerCount], tCount);
                }
            }
        }

        //设置在线人数
        HandleSetPeopleNumber(aData.body.playerCount);

        //设置盲注
        for (int tCount = 0; tCount < aData.body.roomList.blind.Length; tCount++)
        {
            // Each blind entry pairs a room list with a small and a big value, stored in
            // blindBetChip and chaseBetChip. tRoomIDArray is reused here as a scratch array.
            tRoomIDArray = aData.body.roomList.blind[tCount].room.Split(new char[] {','});
            for (int tRoomCount = 0; tRoomCount < tRoomIDArray.Length; tRoomCount++)
            {
                if (tRoomIDArray[tRoomCount] == null || tRoomIDArray[tRoomCount] == string.Empty)
                {
                    continue;
                }

                if (tRoomIDArray[tRoomCount].IndexOf("-") >= 0)
                {
                    string[] tStrArray = tRoomIDArray[tRoomCount].Split(new char[] {'-'});
                    for (int tStrCount = int.Parse(tStrArray[0]); tStrCount <= int.Parse(tStrArray[1]); tStrCount++)
                    {
                        SetRoomBlind((tStrCount % 2 == 0 ? "BS" : "AS") + tStrCount.ToString().PadLeft(tStrArray[0].Length, '0'), aData.body.roomList.blind[tCount].small, aData.body.roomList.blind[tCount].big);
                    }
                }
                else
                {
                    SetRoomBlind(tRoomIDArray[tRoomCount], aData.body.roomList.blind[tCount].small, aData.body.roomList.blind[tCount].big);
                }
            }
        }

        //带入
        for (int tCount = 0; tCount < aData.body.roomList.minMax.Length; tCount++)
        {
            // Only the max of each min/max entry is kept, as maxBackCoin, which the stakes sort
            // orders by.
            tRoomIDArray = aData.body.roomList.minMax[tCount].room.Split(new char[] {','});
            for (int tRoomCount = 0; tRoomCount < tRoomIDArray.Length; tRoomCount++)
            {
                if (tRoomIDArray[tRoomCount] == null || tRoomIDArray[tRoomCount] == string.Empty)
                {
                    continue;
                }

                if (tRoomIDArray[tRoomCount].IndexOf("-") >= 0)
                {
                    string[] tStrArray = tRoomIDArray[tRoomCount].Split(new char[] {'-'});
                    for (int tStrCount = int.Parse(tStrArray[0]); tStrCount <= int.Parse(tStrArray[1]); tStrCount++)
                    {
                        SetRoombackMinMaxCoin((tStrCount % 2 == 0 ? "BS" : "AS") + tStrCount.ToString().PadLeft(tStrArray[0].Length, '0'), aData.body.roomList.minMax[tCount].max);
                    }
                }
                else
                {
                    SetRoombackMinMaxCoin(tRoomIDArray[tRoomCount], aData.body.roomList.minMax[tCount].max);
                }
            }
        }
    }

    /// <summary>
    /// Linear search by roomId: the first match is updated and unknown IDs are ignored.
    /// SetRoomBlind and SetRoombackMinMaxCoin follow the same rule.
    /// </summary>
    private void SetRoomMaxHuman(string aRoomID, int aMaxHumanIndex)
    {
        for (int tCount = 0; tCount < mRoomList.Count; tCount++)
        {
            if (mRoomList[tCount].roomId == aRoomID)
            {
                mRoomList[tCount].maxHumanCount = aMaxHumanIndex;
                return;
            }
        }
    }

    private void SetRoomBlind(string aRoomID, long aSmallBlind, long aBigBlind)
    {
        for (int tCount = 0; tCount < mRoomList.Count; tCount++)
        {
            if (mRoomList[tCount].roomId == aRoomID)
            {
                mRoomList[tCount].blindBetChip = aSmallBlind;
                mRoomList[tCount].chaseBetChip = aBigBlind;
                return;
            }
        }
    }

    private void SetRoombackMinMaxCoin(string aRoomID, long aMaxCoin)
    {
        for (int tCount = 0; tCount < mRoomList.Count; tCount++)
        {
            if (mRoomList[tCount].roomId == aRoomID)
            {
                // The long is cast to int to fit the field. In an unchecked context, values above
                // int.MaxValue keep only their low 32 bits.
                mRoomList[tCount].maxBackCoin = (int) aMaxCoin;
                return;
            }
        }
    }

    /// <summary>
    /// Turns a bare room number into a row ID, using the same parity prefix and padding as the
    /// range parser, then sets that row's player count. Example: "7" with length 3 becomes "AS007",
    /// and "12" becomes "BS012". Does nothing while mRoomList is null, as between a tab click and
    /// the next list.
    /// </summary>
    private void SetRoomPlayerNumber(string aRoomNumber, int aPlayerNumber, int aNumberLength)
    {
        if (int.Parse(aRoomNumber) % 2 == 0)
        {
            string tPadStr = aRoomNumber.PadLeft(aNumberLength, '0');
            aRoomNumber = "BS" + tPadStr;
        }
        else
        {
            string tPadStr = aRoomNumber.PadLeft(aNumberLength, '0');
            aRoomNumber = "AS" + tPadStr;
        }

        if (mRoomList != null)
        {
            for (int tCount = 0; tCount < mRoomList.Count; tCount++)
            {
                if (mRoomList[tCount].roomId == aRoomNumber)
                {
                    mRoomList[tCount].humanCount = aPlayerNumber;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Handles event 17. The jackpot value is capped at 99999999 and formatted, and the counts are
    /// applied to mRoomList. Only the pooled views that are currently active are refreshed; the
    /// sort order is not recomputed.
    /// </summary>
    private void OnHandle_SC_CMD_QUERY_ROOM_PLAYER_COUNT(int aliEvtID, object aData)
    {
        RoomPlayerCountEvent tArg = (RoomPlayerCountEvent) aData;
        ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT tData = tArg.roomPlayerCount;

        long tTotalMoney = tData.body.jackpotCoin;
        if (tTotalMoney > (99999999))
        {
            tTotalMoney = 99999999;
        }

        string tJackpotStr = CoinFormat.Grouped(tTotalMoney);
        string tJackpotName = tData.body.jackpotName;
        HandleSetPeopleNumber(tData.body.roomList);

        //刷新显示
        RefreshTableItemInfo();
    }

    /// <summary>
    /// Spreads a comma list of counts over consecutive room numbers, starting at startRoomId
    /// without its two-character prefix. Example: startRoomId "AS005" with count "3,,8" sets AS005
    /// to 3, BS006 to 0 and AS007 to 8, padded to three digits. Empty entries count as zero, and a
    /// non-numeric entry throws.
    /// </summary>
    private void HandleSetPeopleNumber(ClientProto.RoomPlayerCount aData)
    {
        string[] tPlayerNumberArray = aData.count.Split(new char[] {','});
        int tStaerRoomId = int.Parse((aData.startRoomId.Substring(2)));

        // The loop bounds re-parse the start ID on every pass. tCount - tStaerRoomId is the offset
        // into the count array.
        for (int tCount = int.Parse((aData.startRoomId.Substring(2))); tCount < int.Parse((aData.startRoomId.Substring(2))) + tPlayerNumberArray.Length; tCount++)
        {
            if (tPlayerNumberArray[tCount - tStaerRoomId] == null || tPlayerNumberArray[tCount - tStaerRoomId] == string.Empty)
            {
                SetRoomPlayerNumber(tCount.ToString(), 0, aData.startRoomId.Substring(2).Length);
            }
            else
            {
                SetRoomPlayerNumber(tCount.ToString(), int.Parse(tPlayerNumberArray[tCount - tStaerRoomId]), aData.startRoomId.Substring(2).Length);
            }
        }
    }

    #endregion

    #region 按钮事件

    /// <summary>
    /// OK callback for the server-message dialog opened by the room-list handler. It closes the
    /// dialog whatever result value arrives.
    /// </summary>
    private void OnDialogFunc(MessageBoxResult aMessageType)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Switches the room type: highlights the tab, resets the sort to TYPE_SORT_NORMAL and clears
    /// mRoomList, so sort and search rebuilds are skipped until the reply. It then requests type
    /// index + 2. int.Parse throws if the tab's name is not an integer.
    /// </summary>
    private void OnHandle_RoomTapButtonClick(GameObject aGameObject, PointerEventData aData)
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        int tRoomTapIndex = int.Parse(aGameObject.name);

        SetRoomSelectShow(tRoomTapIndex);

        mNowSortType = TYPE_SORT_NORMAL;
        mRoomList = null;

        mNowRoomType = tRoomTapIndex + 2;
        LobbyManager.GetInstance().RequestRoomList(mGameID, tRoomTapIndex + 2);
    }

    /// <summary>
    /// Toggles the player-count sort through SortTypeUpdateUI and rebuilds the shown rows. The
    /// header icons change even when no list is loaded; only the rebuild, and with it mNowSortType,
    /// waits for mRoomList.
    /// </summary>
    private void HandleHumanCountSortEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        int tNowSortType = SortTypeUpdateUI(TYPE_SORT_PLAYER_UP);

        if (mRoomList != null)
        {
            HandleSearchSort(tNowSortType);
        }

        Debug.Log("人数排序");
    }

    /// <summary>
    /// Opens a bank page. The first branch runs for any app identifier other than
    /// LoginManager.NORMAL_APP_LIVE_ID, or on Windows player builds. It picks the vertical or
    /// standard bank page by LoginManager.IsBankRequireRule; otherwise UIBankGartaroPage is opened.
    /// Each branch does nothing if the page object or its component is missing.
    /// </summary>
    private void OnHandle_CashierButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        Debug.Log("现金兑换");

        Debug.Log("现金兑换");
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject tPageObj = PageManager.bax(PageManager.baf(), false);
            if (tPageObj != null)
            {
                if (LoginManager.IsBankRequireRule == true)
                {
                    UIBankPageForVertical tPage = tPageObj.GetComponent<UIBankPageForVertical>();

                    if (tPage != null)
                    {
                        tPage.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage tPage = tPageObj.GetComponent<UIBankPage>();

                    if (tPage != null)
                    {
                        tPage.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        }
        else
        {
            GameObject tPageObj = PageManager.bax(PageManager.bae(), false);
            if (tPageObj != null)
            {
                UIBankGartaroPage tPage = tPageObj.GetComponent<UIBankGartaroPage>();

                if (tPage != null)
                {
                    tPage.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Opens the quick-seat page through PageManager.baw and hands it the current game ID. Nothing
    /// happens if the page or its UIBdSKSeatPage component is missing.
    /// </summary>
    private void OnHandle_QuickStartButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        GameObject tPageObj = PageManager.baw(PageManager.uk, mr.xg);
        if (tPageObj != null)
        {
            UIBdSKSeatPage tPage = tPageObj.GetComponent<UIBdSKSeatPage>();

            if (tPage != null)
            {
                tPage.OpenQuickSeatPage(mGameID);
            }
        }
    }

    /// <summary>
    /// Removes both event handlers before leaving, then returns through UILobby when it exists,
    /// otherwise through UILobbyForVerticalReal.
    /// </summary>
    private void OnHandle_HomeButtonClick()
    {
        Debug.Log("返回主界面");

        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1, OnHandle_SC_CMD_QUERY_ROOMLIST);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, OnHandle_SC_CMD_QUERY_ROOM_PLAYER_COUNT);
        }

        if (UILobby.GetInstance() != null)
        {
            UILobby.GetInstance().BackToLobbyPage();
        }
        else if (UILobbyForVerticalReal.GetInstance() != null)
        {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
        }
    }

    #endregion

    #region UI 设置

    /// <summary>
    /// Resets every tab in both arrays to unselected, with Image hidden and Text black. It then
    /// marks one tab in each array as selected, with Image shown and Text white. Negative indexes
    /// are clamped to 0, and both arrays must have an element at the resulting index.
    /// </summary>
    private void SetRoomSelectShow(int aSelectIndex)
    {
        for (int tCount = 0; tCount < mRoomTapArray.Length; tCount++)
        {
            GameObject tObj = mRoomTapArray[tCount].transform.Find("Image").gameObject;
            if (tObj != null)
            {
                tObj.SetActive(false);
            }

            Transform tTransform = mRoomTapArray[tCount].transform.Find("Text");
            if (tTransform != null)
            {
                Text tTextComponent = tTransform.GetComponent<Text>();
                if (tTextComponent != null)
                {
                    tTextComponent.color = Color.black;
                }
            }
        }

        // 竖版
        for (int tCount = 0; tCount < mRoomTapArray_v.Length; tCount++)
        {
            GameObject tObj = mRoomTapArray_v[tCount].transform.Find("Image").gameObject;
            if (tObj != null)
            {
                tObj.SetActive(false);
            }

            Transform tTransform = mRoomTapArray_v[tCount].transform.Find("Text");
            if (tTransform != null)
            {
                Text tTextComponent = tTransform.GetComponent<Text>();
                if (tTextComponent != null)
                {
                    tTextComponent.color = Color.black;
                }
            }
        }

        {
            GameObject tObj = mRoomTapArray[aSelectIndex < 0 ? 0 : aSelectIndex].transform.Find("Image").gameObject;
            if (tObj != null)
            {
                tObj.SetActive(true);
            }

            GameObject tTextObj = mRoomTapArray[aSelectIndex < 0 ? 0 : aSelectIndex].transform.Find("Text").gameObject;
            if (tTextObj != null)
            {
                Text tTextComponent = tTextObj.GetComponent<Text>();
                if (tTextComponent != null)
                {
                    tTextComponent.color = Color.white;
                }
            }
        }

        {
            GameObject tObj = mRoomTapArray_v[aSelectIndex < 0 ? 0 : aSelectIndex].transform.Find("Image").gameObject;
            if (tObj != null)
            {
                tObj.SetActive(true);
            }

            GameObject tTextObj = mRoomTapArray_v[aSelectIndex < 0 ? 0 : aSelectIndex].transform.Find("Text").gameObject;
            if (tTextObj != null)
            {
                Text tTextComponent = tTextObj.GetComponent<Text>();
                if (tTextComponent != null)
                {
                    tTextComponent.color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// Recycles the pooled row views so that only rows inside the scroll window are active. The top
    /// index is the content's local y divided by one row height, truncated. Example: y 250 with
    /// height 50 gives rows 5 to 14 in landscape (ten rows) and rows 5 to 17 in portrait (thirteen
    /// rows).
    /// </summary>
    public void RefreshTableItemList()
    {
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

        // A negative y, with the content pulled down past the top, gives a negative index, which
        // the drawing loops clamp to 0.
        int tItemTopIndex = (int) (mTableRootObj.transform.localPosition.y / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y);
        int tItemTopIndex_v = (int) (mTableRootObj_v.transform.localPosition.y / mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y);

        int tItemEndIndex = tItemTopIndex + ITEM_COUNT_MAX;
        int tItemEndIndex_v = tItemTopIndex_v + 13;

        // Pass one frees views whose room is no longer in the cache (IndexOf returns -1) or lies
        // outside the window. mFixRoomInfo is compared by reference.
        for (int tCount = 0; tCount < mItemCache.Length; tCount++)
        {
            int tIndex = mRoomListCache.IndexOf(mItemCache[tCount].mFixRoomInfo);
            if (tIndex < tItemTopIndex || tIndex >= tItemEndIndex || tIndex == -1)
            {
                if (mItemCache[tCount].gameObject.activeSelf == true)
                {
                    mItemCache[tCount].gameObject.SetActive(false);
                }
            }
        }

        // Pass two fills each visible slot that no active view already shows. If every view is
        // busy, the slot stays empty until a later frame frees one.
        for (int tCount = tItemTopIndex >= 0 ? tItemTopIndex : 0; tCount < tItemEndIndex && tCount < mRoomListCache.Count; tCount++)
        {
            RoomInfoStruct tRoomInfoObj = mRoomListCache[tCount];

            bool tHave = false;
            for (int tInnerCount = 0; tInnerCount < mItemCache.Length; tInnerCount++)
            {
                if (mItemCache[tInnerCount].gameObject.activeSelf == true && mItemCache[tInnerCount].mFixRoomInfo == tRoomInfoObj)
                {
                    tHave = true;
                    break;
                }
            }

            if (tHave == false)
            {
                UIRoomBanderSaKongPageItem tItemObj = null;
                for (int tInnerCount = 0; tInnerCount < mItemCache.Length; tInnerCount++)
                {
                    if (mItemCache[tInnerCount].gameObject.activeSelf == false)
                    {
                        tItemObj = mItemCache[tInnerCount];
                        break;
                    }
                }

                if (tItemObj != null)
                {
                    tItemObj.gameObject.name = tRoomInfoObj.roomId;
                    tItemObj.gameObject.SetActive(true);
                    // Row y is the first-row offset minus one item height per index, so row 3 with
                    // height 50 sits at -25 - 150 = -175.
                    tItemObj.transform.localPosition = new Vector3 (ITEM_POSITION_LOCAL_X, (ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * tCount));
                    tItemObj.UpdateWithData(mGameID, tRoomInfoObj, tCount);
                }
            }
        }

        // ✅ 竖版刷新
        for (int tCount = 0; tCount < mItemCache_v.Length; tCount++)
        {
            // The same two passes for the portrait pool, using its own window.
            int tIndex = mRoomListCache.IndexOf(mItemCache_v[tCount].mFixRoomInfo);
            if (tIndex < tItemTopIndex_v || tIndex >= tItemEndIndex_v || tIndex == -1)
            {
                if (mItemCache_v[tCount].gameObject.activeSelf == true)
                {
                    mItemCache_v[tCount].gameObject.SetActive(false);
                }
            }
        }

        for (int tCount = tItemTopIndex_v >= 0 ? tItemTopIndex_v : 0; tCount < tItemEndIndex_v && tCount < mRoomListCache.Count; tCount++)
        {
            RoomInfoStruct tRoomInfoObj = mRoomListCache[tCount];

            bool tHave = false;
            for (int tInnerCount = 0; tInnerCount < mItemCache_v.Length; tInnerCount++)
            {
                if (mItemCache_v[tInnerCount].gameObject.activeSelf == true && mItemCache_v[tInnerCount].mFixRoomInfo == tRoomInfoObj)
                {
                    tHave = true;
                    break;
                }
            }

            if (tHave == false)
            {
                UIRoomBanderSaKongPageItem tItemObj = null;
                for (int tInnerCount = 0; tInnerCount < mItemCache_v.Length; tInnerCount++)
                {
                    if (mItemCache_v[tInnerCount].gameObject.activeSelf == false)
                    {
                        tItemObj = mItemCache_v[tInnerCount];
                        break;
                    }
                }

                if (tItemObj != null)
                {
                    tItemObj.gameObject.name = tRoomInfoObj.roomId;
                    tItemObj.gameObject.SetActive(true);
                    // Portrait rows are spaced by a fixed 64 units rather than by the item height,
                    // so row 3 sits at -35 - 192 = -227.
                    tItemObj.transform.localPosition = new Vector3 (ITEM_POSITION_LOCAL_XS, (ITEM_POSITION_LOCAL_YS - (64 * tCount)));
                    tItemObj.UpdateWithData(mGameID, tRoomInfoObj, tCount);
                }
            }
        }
    }

    /// <summary>
    /// Refreshes only the active views in both pools, for example after player counts change. Rows
    /// are neither re-sorted nor moved.
    /// </summary>
    private void RefreshTableItemInfo()
    {
        for (int tCount = 0; tCount < mItemCache.Length; tCount++)
        {
            if (mItemCache[tCount].gameObject.activeSelf == true)
            {
                mItemCache[tCount].Refresh();
            }
        }

        for (int tCount = 0; tCount < mItemCache_v.Length; tCount++)
        {
            if (mItemCache_v[tCount].gameObject.activeSelf == true)
            {
                mItemCache_v[tCount].Refresh();
            }
        }
    }

    /// <summary>
    /// Works out which sort mode a header click should apply and sets that header's arrow icons,
    /// IconArrowUp and IconArrowDown under child index 1. The up icon is shown first. If the
    /// current mode already equals the column's up mode, the down icon is shown instead and the
    /// descending mode is returned. For the ID column TYPE_SORT_NORMAL also counts as up, so the
    /// first ID click after a tab change gives TYPE_SORT_ID_DOWN. mNowSortType is only read here.
    /// </summary>
    private int SortTypeUpdateUI(int aSortType)
    {
        if (aSortType == TYPE_SORT_ID_UP)
        {
            {
                mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
                mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            }
            {
                mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
                mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            }

            if (mNowSortType == aSortType || mNowSortType == TYPE_SORT_NORMAL)
            {
                {
                    mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                    mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                }
                {
                    mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                    mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                }

                return TYPE_SORT_ID_DOWN;
            }
        }
        else if (aSortType == TYPE_SORT_JETTON_UP)
        {
            {
                mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
                mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            }
            {
                mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
                mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            }

            if (mNowSortType == aSortType)
            {
                {
                    mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                    mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                }
                {
                    mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                    mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                }

                return TYPE_SORT_JETTON_DOWN;
            }
        }
        else if (aSortType == TYPE_SORT_PLAYER_UP)
        {
            {
                mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
                mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            }
            {
                mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
                mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            }

            if (mNowSortType == aSortType)
            {
                {
                    mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                    mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                }
                {
                    mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                    mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                }

                return TYPE_SORT_PLAYER_DOWN;
            }
        }

        // Any other current mode returns the up variant, so clicking a column that is in its down
        // mode switches it back to up.
        return aSortType;
    }

    /// <summary>
    /// Rebuilds mRoomListCache from mRoomList with the given sort. It filters by the search number,
    /// resizes both table contents to row height times row count, sorts, deactivates every pooled
    /// view and then redraws the window. Deactivating all views matters because
    /// RefreshTableItemList only positions views it activates, so a view left active would keep its
    /// old slot after a re-sort.
    /// </summary>
    private void HandleUIRoomList(int aSortType)
    {
        mNowSortType = aSortType;
        SortButtonStateUpdateUI();

        mRoomListCache.Clear();
        if (mRoomList != null)
        {
            for (int tCount = 0; tCount < mRoomList.Count; tCount++)
            {
                bool tCanUse = false;

                if (mNowSearchRoomNumber == -1)
                {
                    tCanUse = true;
                }
                else
                {
                    // The filter matches on the end of the ID text: a search for 12 keeps BS012
                    // and BS112, but not AS121.
                    if (mRoomList[tCount].roomId.EndsWith(mNowSearchRoomNumber.ToString()) == true)
                    {
                        tCanUse = true;
                    }
                }

                if (tCanUse == true)
                {
                    mRoomListCache.Add(mRoomList[tCount]);
                }
            }

            if (mTableRootObj != null || mTableItemObj != null)
            {
                mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }

            if (mTableRootObj_v != null || mTableItemObj_v != null)
            {
                mTableRootObj_v.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }

            Sort();

            for (int tCount = 0; tCount < mItemCache.Length; tCount++)
            {
                mItemCache[tCount].gameObject.SetActive(false);
            }

            for (int tCount = 0; tCount < mItemCache_v.Length; tCount++)
            {
                mItemCache_v[tCount].gameObject.SetActive(false);
            }

            RefreshTableItemList();
        }
        else
        {
            Debug.Log("roomList is null");
        }
    }

    /// <summary>
    /// Follows the same steps as HandleUIRoomList. Search changes and sort-header clicks call it
    /// with the mode chosen by SortTypeUpdateUI.
    /// </summary>
    private void HandleSearchSort(int aSortType)
    {
        mNowSortType = aSortType;
        SortButtonStateUpdateUI();

        mRoomListCache.Clear();
        if (mRoomList != null)
        {
            for (int tCount = 0; tCount < mRoomList.Count; tCount++)
            {
                bool tCanUse = false;

                if (mNowSearchRoomNumber == -1)
                {
                    tCanUse = true;
                }
                else
                {
                    if (mRoomList[tCount].roomId.EndsWith(mNowSearchRoomNumber.ToString()) == true)
                    {
                        tCanUse = true;
                    }
                }

                if (tCanUse == true)
                {
                    mRoomListCache.Add(mRoomList[tCount]);
                }
            }

            if (mTableRootObj != null || mTableItemObj != null)
            {
                mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }

            if (mTableRootObj_v != null || mTableItemObj_v != null)
            {
                mTableRootObj_v.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }

            Sort();

            for (int tCount = 0; tCount < mItemCache.Length; tCount++)
            {
                mItemCache[tCount].gameObject.SetActive(false);
            }

            for (int tCount = 0; tCount < mItemCache_v.Length; tCount++)
            {
                mItemCache_v[tCount].gameObject.SetActive(false);
            }

            RefreshTableItemList();
        }
        else
        {
            Debug.Log("roomList is null");
        }
    }

    /// <summary>
    /// Orders mRoomListCache by mNowSortType. IDs are compared by the number after their
    /// two-character prefix, so an ID that is too short or non-numeric throws. TYPE_SORT_NORMAL and
    /// TYPE_SORT_ID_UP put higher numbers first, and TYPE_SORT_ID_DOWN puts lower numbers first.
    /// </summary>
    private void Sort()
    {
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
            mRoomListCache.Sort((aLeft, aRight) =>
            {
                // Right minus left sorts descending: comparing AS007 with BS012 gives 12 - 7 = 5,
                // so AS007 goes after BS012.
                return int.Parse(aRight.roomId.Substring(2)) - int.Parse(aLeft.roomId.Substring(2));
            });
        }
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomListCache.Sort((aLeft, aRight) =>
            {
                return int.Parse(aLeft.roomId.Substring(2)) - int.Parse(aRight.roomId.Substring(2));
            });
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomListCache.Sort((aLeft, aRight) =>
            {
                // Equal values fall back to ascending room number, so rows with the same buy-in
                // keep a fixed order. The player-count sorts below use the same tie rule.
                if (aLeft.maxBackCoin == aRight.maxBackCoin)
                {
                    return int.Parse(aLeft.roomId.Substring(2)) - int.Parse(aRight.roomId.Substring(2));
                }

                // maxBackCoin ascending. TYPE_SORT_JETTON_DOWN reverses only this term, not the
                // tie-break.
                return aLeft.maxBackCoin - aRight.maxBackCoin;
            });
        }
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomListCache.Sort((aLeft, aRight) =>
            {
                if (aLeft.maxBackCoin == aRight.maxBackCoin)
                {
                    return int.Parse(aLeft.roomId.Substring(2)) - int.Parse(aRight.roomId.Substring(2));
                }

                return aRight.maxBackCoin - aLeft.maxBackCoin;
            });
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomListCache.Sort((aLeft, aRight) =>
            {
                if (aLeft.humanCount == aRight.humanCount)
                {
                    return int.Parse(aLeft.roomId.Substring(2)) - int.Parse(aRight.roomId.Substring(2));
                }

                return aLeft.humanCount - aRight.humanCount;
            });
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomListCache.Sort((aLeft, aRight) =>
            {
                if (aLeft.humanCount == aRight.humanCount)
                {
                    return int.Parse(aLeft.roomId.Substring(2)) - int.Parse(aRight.roomId.Substring(2));
                }

                return aRight.humanCount - aLeft.humanCount;
            });
        }
    }

    /// <summary>
    /// Same flow as the player-count header, applied to the ID column.
    /// </summary>
    private void HandleIDSortEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        int tNowSortType = SortTypeUpdateUI(TYPE_SORT_ID_UP);
        if (mRoomList != null)
        {
            HandleSearchSort(tNowSortType);
        }

        Debug.Log("ID排序");
    }

    /// <summary>
    /// Same flow, applied to the stakes column, which sorts by maxBackCoin.
    /// </summary>
    private void HandleChipsSortEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);

        int tNowSortType = SortTypeUpdateUI(TYPE_SORT_JETTON_UP);
        if (mRoomList != null)
        {
            HandleSearchSort(tNowSortType);
        }

        Debug.Log("砝码排序");
    }

    /// <summary>
    /// In both layouts, shows child 1, which holds the arrows that SortTypeUpdateUI sets, on the
    /// active column's header and child 0 on the other two. TYPE_SORT_NORMAL counts as the ID
    /// column.
    /// </summary>
    private void SortButtonStateUpdateUI()
    {
        if (mNowSortType == TYPE_SORT_ID_UP || mNowSortType == TYPE_SORT_ID_DOWN || mNowSortType == TYPE_SORT_NORMAL)
        {
            {
                mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(false);
                mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(true);

                mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(true);
                mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(false);

                mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(true);
                mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(false);
            }

            {
                mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
                mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(true);

                mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
                mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(false);

                mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
                mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP || mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            {
                mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(true);
                mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(false);

                mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(true);
                mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(false);

                mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(false);
                mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(true);
            }

            {
                mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
                mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(false);

                mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
                mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(false);

                mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
                mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP || mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            {
                mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(true);
                mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(false);

                mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(false);
                mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(true);

                mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(true);
                mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(false);
            }

            {
                mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
                mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(false);

                mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
                mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(true);

                mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
                mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            }
        }
    }

    #endregion
}
