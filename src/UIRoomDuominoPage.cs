/*
 * Shows one game's room list as a grid of pooled item views, with room-type tabs, sort buttons, a
 * room-number search and a jackpot display. InitPage stores the game ID and requests a list, and
 * Start subscribes to the global room-list and player-count events, whose handlers parse the
 * server strings into mRoomList. hasChanged filters mRoomList by the search into mRoomListCache,
 * sorts it and sizes the content. resizeHorizontalTableContent, run every frame from Update, then
 * places pooled items for the visible window. A GameObject name ending in "h" selects the
 * horizontal layout, and sort presses are forwarded to a sibling page so both update.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class UIRoomDuominoPage : MonoBehaviour
{
    /** 正常 */
    public const int TYPE_SORT_NORMAL = 0;
    /** ID正序 */
    public const int TYPE_SORT_ID_UP = 1;
    /** ID倒序 */
    public const int TYPE_SORT_ID_DOWN = 2;
    /** 砝码正序 */
    public const int TYPE_SORT_JETTON_UP = 3;
    /** 砝码倒序 */
    public const int TYPE_SORT_JETTON_DOWN = 4;
    /** 人数正序 */
    public const int TYPE_SORT_PLAYER_UP = 5;
    /** 人数倒序 */
    public const int TYPE_SORT_PLAYER_DOWN = 6;

    /// <summary>
    /// Global event IDs: the page subscribes to the room-list and player-count events, and fires
    /// EVENT_ROOM_LIST_READY with a null payload once a list for its game has been applied.
    /// </summary>
    const int EVENT_QUERY_ROOMLIST = 1;
    const int EVENT_QUERY_ROOM_PLAYER_COUNT = 17;
    const int EVENT_ROOM_LIST_READY = 18;

    /// <summary>
    /// Room-number search; -1 means no filter, and any other value keeps only rooms whose ID string
    /// ends with its digits.
    /// </summary>
    private int mNowSearchRoomNumber = -1;

    [SerializeField]
    Button mHomeButton;
    [SerializeField]
    Button mQuickStartButton;
    [SerializeField]
    Button mCashierButton;
    [SerializeField]
    Button mRoomIDSortButton;
    [SerializeField]
    Button mRoomChipsSortButton;
    [SerializeField]
    Button mRoomHumanCountSortButton;
    [SerializeField]
    Image mRoomIDSortArrow;
    [SerializeField]
    Image mRoomChipsSortArrow;
    [SerializeField]
    Image mRoomHumanSortArrow;
    /// <summary>
    /// Room-type tabs; each tab's GameObject name must be its index as an integer because
    /// HandleTapSortEvent parses it, and each needs "Image" and "Text" children for
    /// InitTableRankingButtonTap.
    /// </summary>
    [SerializeField]
    Button[] mRoomTapArray;
    [SerializeField]
    GameObject mTableItemObj;
    /// <summary>
    /// Content rect of the scroll view: hasChanged sizes it from the row count, and its position
    /// decides which list indices resizeHorizontalTableContent shows.
    /// </summary>
    [SerializeField]
    GameObject mTableRootObj;
    [SerializeField]
    ScrollRect mTableScroll;
    [SerializeField]
    Scrollbar mTableScrollBar;

    [SerializeField]
    Text mJackpotNameText;
    [SerializeField]
    Text mJackpotVlaueText;
    [SerializeField]
    InputField mSearchInputField;

    GameObject mEscapeMessageBox;
    int mNowSortType = TYPE_SORT_NORMAL;//0 is default
    /// <summary>
    /// Server room type, equal to tab index plus 2; InitPage makes it negative, which keeps Update
    /// from polling until a tab is tapped.
    /// </summary>
    int mNowRoomType = 2;
    /// <summary>
    /// Full parsed list for the current room type; null before the first matching response and
    /// right after a tab tap, and the sort and search handlers do nothing while it is null.
    /// </summary>
    List<RoomListInfo> mRoomList;
    /// <summary>
    /// Filtered and sorted view of mRoomList that the item pool renders; it holds the same
    /// RoomListInfo objects, so items are matched to entries by reference.
    /// </summary>
    List<RoomListInfo> mRoomListCache = new List<RoomListInfo>();
    [SerializeField]
    public UIRoomDuominoPageItem[] mItemCache;

    /// <summary>
    /// Removes the same listeners OnEnable adds, so toggling the page does not stack duplicate
    /// handlers.
    /// </summary>
    void OnDisable()
    {
        this.mHomeButton.onClick.RemoveListener(HandleHomeEvent);
        this.mQuickStartButton.onClick.RemoveListener(HandleQuickStartEvent);
        this.mCashierButton.onClick.RemoveListener(HandleCashierEvent);
        this.mRoomIDSortButton.onClick.RemoveListener(HandleIDSortButtonClick);
        this.mRoomChipsSortButton.onClick.RemoveListener(HandleChipsSortButtonClick);
        this.mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortButtonClick);
        for (int i = 0; i < this.mRoomTapArray.Length; i++)
        {
            EventTriggerListener.GetOrCreate(this.mRoomTapArray[i].gameObject).onClick -= this.HandleTapSortEvent;
        }
    }

    /// <summary>
    /// Maps a sort-button press to the next mode: pressing while the button's ascending mode is
    /// active gives its descending mode, and any other press gives the ascending mode. For ID,
    /// NORMAL also counts as ascending because sort and SortArrowButtonHighlight treat the two
    /// alike, so the first ID press goes to ID_DOWN and the next returns to ID_UP.
    /// </summary>
    private int GetNextSortType(int a)
    {
        if (a == TYPE_SORT_ID_UP)
        {
            if (mNowSortType == a || mNowSortType == TYPE_SORT_NORMAL)
            {
                return TYPE_SORT_ID_DOWN;
            }
        }
        else if (a == TYPE_SORT_JETTON_UP)
        {
            if (mNowSortType == a)
            {
                return TYPE_SORT_JETTON_DOWN;
            }
        }
        else if (a == TYPE_SORT_PLAYER_UP)
        {
            if (mNowSortType == a)
            {
                return TYPE_SORT_PLAYER_DOWN;
            }
        }

        return a;
    }

    void OnEnable()
    {
        this.mHomeButton.onClick.AddListener(HandleHomeEvent);
        this.mQuickStartButton.onClick.AddListener(HandleQuickStartEvent);
        this.mCashierButton.onClick.AddListener(HandleCashierEvent);
        this.mRoomIDSortButton.onClick.AddListener(HandleIDSortButtonClick);
        this.mRoomChipsSortButton.onClick.AddListener(HandleChipsSortButtonClick);
        this.mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortButtonClick);
        for (int i = 0; i < this.mRoomTapArray.Length; i++)
        {
            // Tabs use EventTriggerListener rather than Button.onClick, so the handler receives
            // the tab's GameObject, whose name holds the tab index.
            EventTriggerListener.GetOrCreate(this.mRoomTapArray[i].gameObject).onClick += this.HandleTapSortEvent;
        }
    }

    /// <summary>
    /// Player-count response handler; the payload must be a RoomPlayerCountEvent or the cast
    /// throws. It caps the jackpot at 999999999 before formatting, writes per-room counts into
    /// mRoomList and refreshes the active items. It does not re-sort, so a player-count order can
    /// go stale until the next hasChanged.
    /// </summary>
    private void HandleLocatePagePart(int this_day, object this_data)
    {
        RoomPlayerCountEvent mdata = (RoomPlayerCountEvent)this_data;
        SC_CMD_QUERY_ROOM_PLAYER_COUNT response = mdata.roomPlayerCount;
        long jackpot = response.body.jackpotCoin;
        if (jackpot > 999999999)
        {
            jackpot = 999999999;
        }
        string message = CoinFormat.Grouped(jackpot);
        string name = response.body.jackpotName;
        mJackpotNameText.text = name;
        mJackpotVlaueText.text = message;

        // mRoomList may be null here after a tab tap; HandleRoomMemberCountUpdateEvent checks for
        // that.
        InitRoomMemberCount(response.body.roomList);
        // HideAllRoomInfo calls UpdateNum on each active item view so the new counts appear.
        HideAllRoomInfo();
    }

    /// <summary>
    /// Each frame, polls the player count every 10 seconds, but only on an object whose name ends
    /// in an uppercase "H" and once mNowRoomType is non-negative. It then reruns the windowed
    /// layout, so scrolling brings new items in.
    /// </summary>
    private void Update()
    {
        if (this.gameObject.name.EndsWith("H") && Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0)
        {
            mNextQueryJeackPotTime = Time.time + 10;
            LobbyManager.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType)mNowRoomType);
        }

        resizeHorizontalTableContent();
    }

    /// <summary>
    /// Works out a window of 14 list indices from the scroll offset, frees items outside it, and
    /// gives free items to window entries not yet shown. There are two entries per column
    /// (horizontal) or per row (vertical), and the window starts two columns or rows before the
    /// visible one.
    /// </summary>
    public void resizeHorizontalTableContent()
    {
        int startIndex = 0;
        if (this.gameObject.name.ToLower().EndsWith("h"))
        {
            // Horizontal: columns are 300 wide. Content at x = -1000 gives 1000 / 300 = 3, minus 2
            // is 1, times 2 is startIndex 2, so the window is indices 2 to 15. At x = 0 startIndex
            // is -4, which the placing loop clamps to 0, so only indices 0 to 9 are placed.
            startIndex = ((int)(0f - mTableRootObj.transform.localPosition.x) / 300 - 2) * 2;
        }
        else
        {
            // Vertical: rows are 203 high and anchoredPosition.y grows as the view scrolls down; y
            // = 609 gives (3 - 2) * 2 = 2.
            startIndex = ((int)mTableRootObj.GetComponent<RectTransform>().anchoredPosition.y / 203 - 2) * 2;
        }
        int endIndex = startIndex + 14;
        for (int i = 0; i < mItemCache.Length; i++)
        {
            // IndexOf matches by reference, so an item whose entry is not in the cache gets -1.
            int cacheIndex = mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo);
            if (cacheIndex < startIndex || cacheIndex >= endIndex)
            {
                mItemCache[i].gameObject.SetActive(false);
            }
        }

        UIRoomDuominoPageItem item = null;
        RoomListInfo info = null;
        for (int i = startIndex >= 0 ? startIndex : 0; i < mRoomListCache.Count && i < endIndex; i++)
        {
            info = mRoomListCache[i];
            // A room already shown by an active item keeps that item and its position.
            bool isShown = false;
            for (int j = 0; j < mItemCache.Length; j++)
            {
                if (mItemCache[j].gameObject.activeSelf && mItemCache[j].mFixRoomInfo.Equals(info))
                {
                    isShown = true;
                }
            }
            if (!isShown)
            {
                item = null;
                // Take the first free item; if the pool is exhausted, the entry is skipped this
                // frame and placed once an item is freed.
                for (int j = 0; j < mItemCache.Length; j++)
                {
                    if (!mItemCache[j].gameObject.activeSelf)
                    {
                        item = mItemCache[j];
                        break;
                    }
                }
                if (item != null)
                {
                    item.gameObject.name = info.roomId;
                    item.gameObject.SetActive(true);
                    Vector2 position = Vector2.zero;
                    if (this.gameObject.name.ToLower().EndsWith("h"))
                    {
                        // Horizontal: index i goes to column i / 2, top row when even and bottom
                        // row when odd; i = 5 lands in column 2 at x = 750, y = -305.
                        position.x = i / 2 * 300f + 150f;
                        position.y = i % 2 == 0 ? -101f : -305f;
                    }
                    else
                    {
                        // Vertical: even indices sit on the left at x = 150 and odd on the right
                        // at 450, in row i / 2; i = 5 gives x = 450 and y = -(2 * 203 + 101) =
                        // -507.
                        position.x = i % 2 == 0 ? 150f : 450f;
                        position.y = -(i / 2 * 203f + 101f);
                    }
                    item.GetComponent<RectTransform>().anchoredPosition = position;
                    item.SetInfo(mGameID, info);
                }
            }
        }
    }

    /// <summary>
    /// Unsubscribes only when a notifier instance already exists, using the accessor that does not
    /// create one, then drops the serialized references.
    /// </summary>
    private void OnDestroy()
    {
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(EVENT_QUERY_ROOMLIST, OnQueryRoomListRespone);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(EVENT_QUERY_ROOM_PLAYER_COUNT, HandleLocatePagePart);
        }
        mHomeButton = null;
        mQuickStartButton = null;
        mCashierButton = null;
        mRoomIDSortButton = null;
        mRoomChipsSortButton = null;
        mRoomHumanCountSortButton = null;
        mRoomTapArray = null;
        mTableItemObj = null;
        mTableRootObj = null;
        mJackpotNameText = null;
        mJackpotVlaueText = null;
        mSearchInputField = null;
    }
    /// <summary>
    /// Each event is unsubscribed before being subscribed with the same handler, so the page ends
    /// up with one registration per event.
    /// </summary>
    private void Start()
    {
        GlobalEventNotify.GetInstance().Unsubscribe(EVENT_QUERY_ROOMLIST, OnQueryRoomListRespone);
        GlobalEventNotify.GetInstance().Subscribe(EVENT_QUERY_ROOMLIST, OnQueryRoomListRespone);

        GlobalEventNotify.GetInstance().Unsubscribe(EVENT_QUERY_ROOM_PLAYER_COUNT, HandleLocatePagePart);
        GlobalEventNotify.GetInstance().Subscribe(EVENT_QUERY_ROOM_PLAYER_COUNT, HandleLocatePagePart);

        // Visibility follows OnGetIsShowCashier, but the IsQYSkin check after it turns the button
        // on regardless, so that check must stay second.
        if (LoginManager.GetInstance().OnGetIsShowCashier())
        {
            this.mCashierButton.gameObject.SetActive(true);
        }
        else
        {
            this.mCashierButton.gameObject.SetActive(false);
        }

        if (LoginManager.GetInstance().IsQYSkin)
        {
            this.mCashierButton.gameObject.SetActive(true);
        }
        UnityEngine.Debug.LogError("start");
    }
    /// <summary>
    /// 初始化 类型 房间范围
    /// </summary>
    public void InitPage(string gameIndex)
    {
        // Entry point called with the game ID. It hides all sort arrows, hooks the search field,
        // delays the first poll by 10 seconds and requests the list.
        mRoomIDSortArrow.gameObject.SetActive(false);
        mRoomChipsSortArrow.gameObject.SetActive(false);
        mRoomHumanSortArrow.gameObject.SetActive(false);
        // The search reruns on every change of the field text.
        this.mSearchInputField.onValueChanged.AddListener(onInputFieldChanged);
        mNextQueryJeackPotTime = Time.time + 10;
        mGameID = gameIndex;

        // -10 highlights tab 0, because negative indices fall back to it, and requests room type
        // -8, which leaves mNowRoomType negative so Update does not poll yet.
        InitPageWithType(gameIndex, -10);
        // Quick-seat info is requested only while LobbyManager holds none.
        if (LobbyManager.GetInstance().QuickSeatInfo == null)
        {
            LobbyManager.GetInstance().RequestQuickSeatInfo(gameIndex);
        }
    }

    /// <summary>
    /// Tab index maps to server room type by adding 2, the inverse of the roomType - 2 used when a
    /// response arrives; types above the tab count are ignored and send no request.
    /// </summary>
    private void InitPageWithType(string gameIndex, int type)
    {
        if (type > this.mRoomTapArray.Length)
        {
            return;
        }
        InitTableRankingButtonTap(type);
        this.mNowRoomType = type + 2;
        LobbyManager.GetInstance().RequestRoomList(gameIndex, type + 2);
    }

    /// <summary>
    /// The tab's name is parsed as its index, so a non-numeric name throws a FormatException. The
    /// handler resets the sort to NORMAL and nulls mRoomList, so sort and search presses do nothing
    /// until the new list arrives. The old items stay on screen meanwhile because mRoomListCache
    /// and the search number are kept.
    /// </summary>
    private void HandleTapSortEvent(GameObject go, PointerEventData eventData)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int index = Int32.Parse(go.name);
        InitTableRankingButtonTap(index);
        this.mNowSortType = TYPE_SORT_NORMAL;
        this.mRoomList = null;
        this.mNowRoomType = 2 + index;
        LobbyManager.GetInstance().RequestRoomList(mGameID, 2 + index);
    }

    private void HandleQuickStartEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        Debug.Log("快速开始");
        // If the page or its UIQuickSeatPage component is missing, the press only plays the click
        // sound.
        GameObject quickSeatPage = PageManager.bax(PageManager.sx, false);
        if (quickSeatPage != null)
        {
            UIQuickSeatPage script = quickSeatPage.GetComponent<UIQuickSeatPage>();
            if (script != null)
            {
                script.OpenQuickSeatPage(mGameID);
            }
        }

    }
    private void HandleCashierEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        Debug.Log("现金兑换");
        // Builds whose identifier differs from NORMAL_APP_LIVE_ID, and any Windows player, get the
        // UIBankPage family; only the live identifier on other platforms gets UIBankGartaroPage.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject bankPage = PageManager.bax(PageManager.uyb(), false);
            if (bankPage != null)
            {
                // IsBankRequireRule selects the vertical bank page, whose OpenBankPage takes one
                // more flag.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical script = bankPage.GetComponent<UIBankPageForVertical>();
                    if (script != null)
                    {
                        script.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage script = bankPage.GetComponent<UIBankPage>();
                    if (script != null)
                    {
                        script.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        }
        else
        {
            GameObject bankwLunixPage = PageManager.bax(PageManager.bae(), false);
            if (bankwLunixPage != null)
            {
                UIBankGartaroPage script = bankwLunixPage.GetComponent<UIBankGartaroPage>();
                if (script != null)
                {
                    script.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Applies the ID sort here, then sends the same handler to the other of the first two children
    /// of the parent, so a paired page at index 0 or 1 updates too. Each page runs GetNextSortType
    /// on its own state, so the two pages end up in the same mode only while their modes already
    /// match. At sibling index 2 or more, GetChild gets a negative index and throws, which is
    /// caught and only logged.
    /// </summary>
    private void HandleIDSortButtonClick()
    {
        HandleIDSortEvent();
        try
        {
            int index = this.transform.GetSiblingIndex();
            this.transform.parent.GetChild(1 - index).SendMessage("HandleIDSortEvent");
        }
        catch (Exception e)
        {
            Debug.Log("send message to another script is error " + e.Message);
        }
    }

    /// <summary>
    /// Same forwarding as HandleIDSortButtonClick, for the chip sort.
    /// </summary>
    private void HandleChipsSortButtonClick()
    {
        HandleChipsSortEvent();
        try
        {
            int index = this.transform.GetSiblingIndex();
            this.transform.parent.GetChild(1 - index).SendMessage("HandleChipsSortEvent");
        }
        catch (Exception e)
        {
            Debug.Log("send message to another script is error " + e.Message);
        }
    }

    /// <summary>
    /// Same forwarding as HandleIDSortButtonClick, for the player-count sort.
    /// </summary>
    private void HandleHumanCountSortButtonClick()
    {
        HandleHumanCountSortEvent();
        try
        {
            int index = this.transform.GetSiblingIndex();
            this.transform.parent.GetChild(1 - index).SendMessage("HandleHumanCountSortEvent");
        }
        catch (Exception e)
        {
            Debug.Log("send message to another script is error " + e.Message);
        }
    }

    /// <summary>
    /// The new mode is only recorded through hasChanged, so with mRoomList null the press changes
    /// nothing but plays the sound.
    /// </summary>
    private void HandleIDSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int sortType = GetNextSortType(TYPE_SORT_ID_UP);

        if (this.mRoomList != null)
        {
            hasChanged(sortType);
        }
        Debug.Log("ID排序");
    }

    private void HandleChipsSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int sortType = GetNextSortType(TYPE_SORT_JETTON_UP);
        if (this.mRoomList != null)
        {
            hasChanged(sortType);
        }
        Debug.Log("砝码排序");
    }

    private void HandleHumanCountSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int sortType = GetNextSortType(TYPE_SORT_PLAYER_UP);
        if (this.mRoomList != null)
        {
            hasChanged(sortType);
        }
        Debug.Log("人数排序");
    }

    private void HandleHomeEvent()
    {
        Debug.Log("返回主界面");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(EVENT_QUERY_ROOMLIST, OnQueryRoomListRespone);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(EVENT_QUERY_ROOM_PLAYER_COUNT, HandleLocatePagePart);
        }
        if (UILobby.GetInstance() != null)
        {
            UILobby.GetInstance().BackToLobbyPage();
        }

        if (UILobbyForVerticalReal.GetInstance() != null)
        {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
        }
    }

    /// <summary>
    /// Comparisons for List.Sort parse room IDs as integers, so a non-numeric ID throws. This one
    /// sorts descending by numeric ID.
    /// </summary>
    private static int idDownComparison(RoomListInfo a, RoomListInfo b)
    {
        return int.Parse(b.roomId) - int.Parse(a.roomId);
    }

    /// <summary>
    /// Ascending by minChip, the blind's small value, with ties broken by ascending room ID; chips
    /// 10 against 20 give -10, so the 10-chip room comes first.
    /// </summary>
    private static int jettonUpComparison(RoomListInfo a, RoomListInfo b)
    {
        if (a.minChip == b.minChip)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return a.minChip - b.minChip;
        }
    }

    /// <summary>
    /// Descending by minChip; ties still fall back to ascending room ID, so equal-chip rooms keep
    /// the same relative order in both directions.
    /// </summary>
    private static int jettonDownComparison(RoomListInfo a, RoomListInfo b)
    {
        if (a.minChip == b.minChip)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return b.minChip - a.minChip;
        }
    }

    /// <summary>
    /// Ascending by current member count, with ties broken by ascending room ID.
    /// </summary>
    private static int playerUpComparison(RoomListInfo a, RoomListInfo b)
    {
        if (a.memberCount == b.memberCount)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return a.memberCount - b.memberCount;
        }
    }

    /// <summary>
    /// Descending by member count, with ties by ascending room ID; a newly received list is first
    /// shown in this order.
    /// </summary>
    private static int playerDownComparison(RoomListInfo a, RoomListInfo b)
    {
        if (a.memberCount == b.memberCount)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return b.memberCount - a.memberCount;
        }
    }
    /// <summary>
    /// Time.time after which Update may send the next player-count request; InitPage sets it 10
    /// seconds ahead.
    /// </summary>
    float mNextQueryJeackPotTime = 0.0f;
    /// <summary>
    /// Game this page shows; room-list responses for any other game ID are ignored.
    /// </summary>
    string mGameID;
    /// <summary>
    /// A non-empty willShowMessage is shown first, even when the list is for another game: an
    /// integer is used as a LocKey and looked up, and any other string is shown as it is. A list
    /// for this game is then parsed, its room type's tab is highlighted, and it is shown sorted by
    /// player count, busiest first.
    /// </summary>
    private void OnQueryRoomListRespone(int this_day, object this_data)
    {
        // The payload must be a QueryRoomListEvent, or this cast throws.
        QueryRoomListEvent mdata = (QueryRoomListEvent)this_data;
        SC_CMD_QUERY_ROOMLIST response = mdata.roomlist;
        if (response.body.willShowMessage != null && response.body.willShowMessage.Length > 0)
        {
            int key = 0;
            string test = String.Empty;
            // "12" becomes LocKey 12 and shows its localized text, while "hello" fails to parse
            // and is shown verbatim.
            if (Int32.TryParse(response.body.willShowMessage, out key))
            {
                test = LocManager.GetInstance().GetText((LocKey)key);
            }
            else
            {
                test = response.body.willShowMessage;
            }

            // A lookup that yields null or empty text shows no box.
            if (test != null && test != String.Empty)
            {
                GameObject setNickName = PageManager.bax(PageManager.zt(), false);
                if (setNickName != null)
                {
                    UIMessageBoxPage script = setNickName.GetComponent<UIMessageBoxPage>();
                    if (script != null)
                    {
                        script.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), test, this.CloseMsgBox);
                    }
                }
            }
        }
        // The room-list event is shared by every game's page: a list for another game leaves
        // this page's game, rooms, tab and sort as they are.
        if (mGameID != response.body.gameid)
        {
            return;
        }

        HandleRoomListEvent(response);
        if (this.mRoomList != null)
        {
            // Server room types start at 2, so roomType - 2 is the tab index.
            InitTableRankingButtonTap(response.body.roomType - 2);

            // 6 is TYPE_SORT_PLAYER_DOWN, so each new list is shown by player count, busiest
            // first, with the search filter kept.
            hasChanged(6);
            bool haveJackpot = response.body.haveJackpot;
            long jackpotCoin = response.body.jackpotCoin;
            string jackpotName = response.body.jackpotName;
            if (haveJackpot)
            {
                mJackpotNameText.text = jackpotName;
                mJackpotVlaueText.text = CoinFormat.Grouped(jackpotCoin);
            }
            else
            {
                // Without a jackpot the labels show fixed placeholder text.
                mJackpotNameText.text = "Jack Captain";
                mJackpotVlaueText.text = "888,888,888";
            }

            // Scroll back to the first column so the new list starts in view.
            mTableScroll.horizontalNormalizedPosition = 0.0f;
            LoginManager.GetInstance().SetAllCoin(response.body.allCoin);

            // Fired only after mRoomList, the view, the jackpot labels and the coin total are
            // updated, so listeners see the new state.
            GlobalEventNotify.GetInstance().Fire(EVENT_ROOM_LIST_READY, null);
        }
        else
        {
            UnityEngine.Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }

    }

    /// <summary>
    /// Closes the page opened for the message, whatever result the box reports.
    /// </summary>
    private void CloseMsgBox(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    private void onInputFieldChanged(string content)
    {
        buttonSearchNumber();
    }

    /// <summary>
    /// Empty, non-numeric and negative text all mean no filter (-1). Parsing drops leading zeros,
    /// so "007" searches for 7 and matches IDs ending in 7, such as 17 or 107. While no list is
    /// loaded the text is ignored and the previous filter stays.
    /// </summary>
    private void buttonSearchNumber()
    {
        if (this.mRoomList != null)
        {
            string content = mSearchInputField.text;
            int number = -1;
            if (content == null || content == String.Empty)
            {
                number = -1;
            }
            else if (!Int32.TryParse(content, out number))
            {
                number = -1;
            }
            if (number < 0)
            {
                number = -1;
            }
            mNowSearchRoomNumber = number;
            hasChanged(mNowSortType);
        }
    }

    /// <summary>
    /// Rebuilds the view for a sort mode: it stores the mode and updates the arrows, filters
    /// mRoomList into mRoomListCache, sorts, sizes the content and moves it back to the start. All
    /// pooled items are deactivated before resizeHorizontalTableContent reassigns them, because any
    /// index may now hold a different room.
    /// </summary>
    private void hasChanged(int sortType)
    {
        mNowSortType = sortType;
        SortArrowButtonHighlight();
        mRoomListCache.Clear();
        if (this.mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                bool matched = false;
                if (mNowSearchRoomNumber == -1)
                {
                    matched = true;
                }
                else if (mRoomList[i].roomId.EndsWith(mNowSearchRoomNumber.ToString()))
                {
                    matched = true;
                }
                if (matched)
                {
                    mRoomListCache.Add(mRoomList[i]);
                }
            }
            sort();

            RectTransform tableRect = mTableRootObj.GetComponent<RectTransform>();
            // Two entries per column or row, rounded up: 7 rooms give 3 + 1 = 4.
            int rowCount = mRoomListCache.Count / 2 + mRoomListCache.Count % 2;
            if (this.gameObject.name.ToLower().EndsWith("h"))
            {
                // Horizontal: width is 300 per column, so 4 columns give 1200; the height is kept.
                tableRect.sizeDelta = new Vector2(rowCount * 300f, tableRect.sizeDelta.y);
            }
            else
            {
                Vector2 size = tableRect.sizeDelta;
                // Vertical: height is 203 per row, so 4 rows give 812.
                size.y = rowCount * 203f;
                tableRect.sizeDelta = size;
            }
            tableRect.anchoredPosition = Vector2.zero;
            for (int i = 0; i < mItemCache.Length; i++)
            {
                mItemCache[i].gameObject.SetActive(false);
            }
            resizeHorizontalTableContent();
        }
        else
        {
            Debug.Log("roomList is null");
        }
    }

    /// <summary>
    /// Builds a new mRoomList from the server's compact room strings. Each is a comma list whose
    /// entries are one ID or an inclusive range "a-b", and empty entries are skipped; "1-3,7"
    /// yields rooms 1, 2, 3 and 7 in that order, which is the NORMAL display order. The later
    /// passes only update rooms already in the list: lucky flag, capacity, member counts, coin
    /// range, then blinds.
    /// </summary>
    private void HandleRoomListEvent(SC_CMD_QUERY_ROOMLIST r)
    {
        if (mGameID == r.body.gameid)
        {
            RoomList infos = r.body.roomList;
            string[] roomList = infos.roomId.Split(',');

            mRoomList = new List<RoomListInfo>();
            for (int i = 0; i < roomList.Length; i++)
            {
                if (roomList[i] == null || roomList[i] == String.Empty)
                {
                    continue;
                }
                if (roomList[i].IndexOf("-") >= 0)
                {
                    string[] temp = roomList[i].Split('-');

                    // Range bounds are parsed, so expanded IDs lose leading zeros while single
                    // entries keep their text, and all later lookups compare ID strings exactly. A
                    // range whose start is above its end adds nothing.
                    for (int j = Int32.Parse(temp[0]); j <= Int32.Parse(temp[1]); j++)
                    {
                        RoomListInfo info = new RoomListInfo();
                        info.roomId = j.ToString();
                        mRoomList.Add(info);
                    }
                }
                else
                {
                    RoomListInfo info = new RoomListInfo();
                    info.roomId = roomList[i].ToString();
                    mRoomList.Add(info);
                }
            }

            // fastRoom uses the same format and marks the listed rooms as lucky; IDs not in the
            // list are ignored.
            roomList = infos.fastRoom.Split(',');
            for (int i = 0; i < roomList.Length; i++)
            {
                if (roomList[i] == null || roomList[i] == String.Empty)
                {
                    continue;
                }
                if (roomList[i].IndexOf("-") >= 0)
                {
                    string[] temp = roomList[i].Split('-');
                    for (int j = Int32.Parse(temp[0]); j <= Int32.Parse(temp[1]); j++)
                    {
                        setLuckyRoomState(j.ToString());
                    }
                }
                else
                {
                    setLuckyRoomState(roomList[i]);
                }
            }

            // maxMemberRoomId is indexed by capacity: rooms listed in element i get maxMemberCount
            // i, so element 4 holding "10-12" gives rooms 10, 11 and 12 a capacity of 4.
            for (int i = 0; i < infos.maxMemberRoomId.Length; i++)
            {
                string[] maxMemberRoomIdList = infos.maxMemberRoomId[i].Split(',');
                for (int j = 0; j < maxMemberRoomIdList.Length; j++)
                {
                    if (maxMemberRoomIdList[j] == null || maxMemberRoomIdList[j] == String.Empty)
                    {
                        continue;
                    }
                    if (maxMemberRoomIdList[j].IndexOf("-") >= 0)
                    {
                        string[] temp = maxMemberRoomIdList[j].Split('-');
                        for (int k = Int32.Parse(temp[0]); k <= Int32.Parse(temp[1]); k++)
                        {
                            HandleMaxMemberRoomIDEvent(k.ToString(), i);
                        }
                    }
                    else
                    {
                        HandleMaxMemberRoomIDEvent(maxMemberRoomIdList[j], i);
                    }
                }
            }

            // Member counts come in a separate start-ID form, handled by InitRoomMemberCount.
            InitRoomMemberCount(r.body.playerCount);

            // minMax entries give a coin range to the rooms they list; the blind entries below set
            // minChip and maxChip from small and big, which the chip sort uses.
            for (int i = 0; i < r.body.roomList.minMax.Length; i++)
            {
                roomList = r.body.roomList.minMax[i].room.Split(',');
                for (int j = 0; j < roomList.Length; j++)
                {
                    if (roomList[j] == null || roomList[j] == String.Empty)
                    {
                        continue;
                    }
                    if (roomList[j].IndexOf("-") >= 0)
                    {
                        string[] temp = roomList[j].Split('-');
                        for (int k = Int32.Parse(temp[0]); k <= Int32.Parse(temp[1]); k++)
                        {
                            HandleMinMaxEvent(k.ToString(), r.body.roomList.minMax[i].min, r.body.roomList.minMax[i].max);
                        }
                    }
                    else
                    {
                        HandleMinMaxEvent(roomList[j], r.body.roomList.minMax[i].min, r.body.roomList.minMax[i].max);
                    }
                }
            }

            for (int i = 0; i < r.body.roomList.blind.Length; i++)
            {
                roomList = r.body.roomList.blind[i].room.Split(',');
                for (int j = 0; j < roomList.Length; j++)
                {
                    if (roomList[j] == null || roomList[j] == String.Empty)
                    {
                        continue;
                    }
                    if (roomList[j].IndexOf("-") >= 0)
                    {
                        string[] temp = roomList[j].Split('-');
                        for (int k = Int32.Parse(temp[0]); k <= Int32.Parse(temp[1]); k++)
                        {
                            HandleBlindEvent(k.ToString(), r.body.roomList.blind[i].small, r.body.roomList.blind[i].big);
                        }
                    }
                    else
                    {
                        HandleBlindEvent(roomList[j], r.body.roomList.blind[i].small, r.body.roomList.blind[i].big);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The flag is only ever set, never cleared; each response builds new RoomListInfo objects,
    /// which start unflagged.
    /// </summary>
    private void setLuckyRoomState(string luckyRoom)
    {
        for (int i = 0; i < this.mRoomList.Count; i++)
        {
            if (this.mRoomList[i].roomId == luckyRoom)
            {
                this.mRoomList[i].isLuckyRoom = true;
                break;
            }
        }
    }

    /// <summary>
    /// Every child of the content root must carry a UIRoomDuominoPageItem, or the activeSelf access
    /// throws.
    /// </summary>
    private void HideAllRoomInfo()
    {
        UIRoomDuominoPageItem temp;
        for (int i = 0; i < this.mTableRootObj.transform.childCount; i++)
        {
            temp = this.mTableRootObj.transform.GetChild(i).GetComponent<UIRoomDuominoPageItem>();
            if (temp.gameObject.activeSelf)
            {
                temp.UpdateNum();
            }
        }
    }

    /// <summary>
    /// Stops at the first match, so with duplicate room IDs only the first entry is updated; the
    /// other per-room setters below do the same.
    /// </summary>
    private void HandleMaxMemberRoomIDEvent(string roomID, int maxCount)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomID)
            {
                mRoomList[i].maxMemberCount = maxCount;
                break;
            }
        }
    }

    /// <summary>
    /// The only setter that allows a null mRoomList, since the player-count handler also calls it
    /// and can run after a tab tap cleared the list.
    /// </summary>
    private void HandleRoomMemberCountUpdateEvent(string roomID, int count)
    {
        if (this.mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                if (mRoomList[i].roomId == roomID)
                {
                    mRoomList[i].memberCount = count;
                    break;
                }
            }
        }
    }


    private void HandleMinMaxEvent(string roomID, long min, long max)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomID)
            {
                mRoomList[i].minCoin = min;
                mRoomList[i].maxCoin = max;
                break;
            }
        }
    }

    private void HandleBlindEvent(string roomID, int min, int max)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomID)
            {
                mRoomList[i].minChip = min;
                mRoomList[i].maxChip = max;
                break;
            }
        }
    }

    /// <summary>
    /// count is a comma list of member counts for consecutive rooms starting at startRoomId, and an
    /// empty entry means 0. Example: startRoomId "100" with "3,,5" sets room 100 to 3, room 101 to
    /// 0 and room 102 to 5. The generated IDs are plain integer text, so rooms absent from
    /// mRoomList are skipped.
    /// </summary>
    private void InitRoomMemberCount(RoomPlayerCount r)
    {
        string[] playerCountList = r.count.Split(',');
        int startRoomId = int.Parse(r.startRoomId);
        for (int i = int.Parse(r.startRoomId); i < int.Parse(r.startRoomId) + playerCountList.Length; i++)
        {
            if (playerCountList[i - startRoomId] == null || playerCountList[i - startRoomId] == String.Empty)
            {
                HandleRoomMemberCountUpdateEvent(i.ToString(), 0);
            }
            else
            {
                HandleRoomMemberCountUpdateEvent(i.ToString(), Int32.Parse(playerCountList[i - startRoomId]));
            }
        }
    }

    /// <summary>
    /// NORMAL and ID_UP leave the cache in the order it was filtered from mRoomList, which is the
    /// server order after range expansion; every other mode sorts in place with its comparison.
    /// List.Sort is not stable, but the chip and player comparisons break ties by room ID, so their
    /// order is still fixed.
    /// </summary>
    private void sort()
    {
        if (this.mNowSortType == TYPE_SORT_NORMAL || this.mNowSortType == TYPE_SORT_ID_UP)
        {
        }
        else if (this.mNowSortType == TYPE_SORT_ID_DOWN)
        {
            this.mRoomListCache.Sort(idDownComparison);
        }
        else if (this.mNowSortType == TYPE_SORT_JETTON_UP)
        {
            this.mRoomListCache.Sort(jettonUpComparison);
        }
        else if (this.mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            this.mRoomListCache.Sort(jettonDownComparison);
        }
        else if (this.mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            this.mRoomListCache.Sort(playerUpComparison);
        }
        else if (this.mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            this.mRoomListCache.Sort(playerDownComparison);
        }
    }

    /// <summary>
    /// Resets every tab to its off look, with the "Image" child hidden and black text, then turns
    /// on the tab at index a; any negative index falls back to tab 0.
    /// </summary>
    private void InitTableRankingButtonTap(int a)
    {
        GameObject offObj;
        for (int i = 0; i < this.mRoomTapArray.Length; i++)
        {
            offObj = this.mRoomTapArray[i].transform.Find("Image").gameObject;
            if (offObj != null)
            {
                offObj.SetActive(false);
            }
            Transform tran = this.mRoomTapArray[i].transform.Find("Text");
            if (tran != null)
            {
                Text text = tran.GetComponent<Text>();
                if (text != null)
                {
                    text.color = Color.black;
                }
            }
        }
        offObj = this.mRoomTapArray[a < 0 ? 0 : a].transform.Find("Image").gameObject;
        if (offObj != null)
        {
            offObj.SetActive(true);
        }

        GameObject textObj = this.mRoomTapArray[a < 0 ? 0 : a].transform.Find("Text").gameObject;
        if (textObj != null)
        {
            Text text = textObj.GetComponent<Text>();
            if (text != null)
            {
                text.color = Color.white;
            }
        }
    }

    /// <summary>
    /// The active sort button shows full white, and the others a light gray at about half alpha.
    /// </summary>
    private Color mOrderButtonNormalColor = new Color(255f / 255, 255f / 255, 255f / 255, 255f / 255);
    private Color mOrderButtonGrayColor = new Color(200f / 255, 200f / 255, 200f / 255, 128f / 255);

    /// <summary>
    /// Both blocks start as copies of the ID button's ColorBlock, a struct, so all three buttons
    /// share its transition settings and differ only in normalColor. The active sort's button gets
    /// the white block and its arrow is shown while the others are hidden; a 180-degree turn about
    /// X flips the arrow for descending modes. NORMAL looks the same as ID ascending, and modes
    /// outside 0 to 6 change nothing.
    /// </summary>
    private void SortArrowButtonHighlight()
    {
        ColorBlock highlightColorBlock;
        highlightColorBlock = new ColorBlock();
        highlightColorBlock = mRoomIDSortButton.colors;
        highlightColorBlock.normalColor = mOrderButtonNormalColor;

        ColorBlock grayColorBlock;
        grayColorBlock = new ColorBlock();
        grayColorBlock = mRoomIDSortButton.colors;
        grayColorBlock.normalColor = mOrderButtonGrayColor;

        if (this.mNowSortType == TYPE_SORT_NORMAL || this.mNowSortType == TYPE_SORT_ID_UP)
        {
            this.mRoomIDSortButton.colors = highlightColorBlock;
            this.mRoomChipsSortButton.colors = grayColorBlock;
            this.mRoomHumanCountSortButton.colors = grayColorBlock;

            this.mRoomIDSortArrow.gameObject.SetActive(true);
            this.mRoomChipsSortArrow.gameObject.SetActive(false);
            this.mRoomHumanSortArrow.gameObject.SetActive(false);

            this.mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
        else if (this.mNowSortType == TYPE_SORT_ID_DOWN)
        {
            this.mRoomIDSortButton.colors = highlightColorBlock;
            this.mRoomChipsSortButton.colors = grayColorBlock;
            this.mRoomHumanCountSortButton.colors = grayColorBlock;

            this.mRoomIDSortArrow.gameObject.SetActive(true);
            this.mRoomChipsSortArrow.gameObject.SetActive(false);
            this.mRoomHumanSortArrow.gameObject.SetActive(false);

            this.mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }

        else if (this.mNowSortType == TYPE_SORT_JETTON_UP)
        {
            this.mRoomIDSortButton.colors = grayColorBlock;
            this.mRoomChipsSortButton.colors = highlightColorBlock;
            this.mRoomHumanCountSortButton.colors = grayColorBlock;

            this.mRoomIDSortArrow.gameObject.SetActive(false);
            this.mRoomChipsSortArrow.gameObject.SetActive(true);
            this.mRoomHumanSortArrow.gameObject.SetActive(false);

            this.mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

        else if (this.mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            this.mRoomIDSortButton.colors = grayColorBlock;
            this.mRoomChipsSortButton.colors = highlightColorBlock;
            this.mRoomHumanCountSortButton.colors = grayColorBlock;

            this.mRoomIDSortArrow.gameObject.SetActive(false);
            this.mRoomChipsSortArrow.gameObject.SetActive(true);
            this.mRoomHumanSortArrow.gameObject.SetActive(false);

            this.mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
        else if (this.mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            this.mRoomIDSortButton.colors = grayColorBlock;
            this.mRoomChipsSortButton.colors = grayColorBlock;
            this.mRoomHumanCountSortButton.colors = highlightColorBlock;

            this.mRoomIDSortArrow.gameObject.SetActive(false);
            this.mRoomChipsSortArrow.gameObject.SetActive(false);
            this.mRoomHumanSortArrow.gameObject.SetActive(true);

            this.mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(0, 0, 0);
        }

        else if (this.mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            this.mRoomIDSortButton.colors = grayColorBlock;
            this.mRoomChipsSortButton.colors = grayColorBlock;
            this.mRoomHumanCountSortButton.colors = highlightColorBlock;

            this.mRoomIDSortArrow.gameObject.SetActive(false);
            this.mRoomChipsSortArrow.gameObject.SetActive(false);
            this.mRoomHumanSortArrow.gameObject.SetActive(true);

            this.mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(180, 0, 0);
        }
    }

    /// <summary>
    /// Mutable per-room record, created anew for each room-list response and filled in by the
    /// parsing passes; roomId is the decimal ID string used for every lookup and for the numeric
    /// sorts.
    /// </summary>
    public class RoomListInfo
    {
        public string roomId;
        public int reserved;
        /// <summary>
        /// Capacity, taken from the index of the maxMemberRoomId element that listed the room.
        /// </summary>
        public int maxMemberCount;
        public int memberCount;
        /// <summary>
        /// Set from the fastRoom list.
        /// </summary>
        public bool isLuckyRoom;
        /// <summary>
        /// Coin range from the minMax entries.
        /// </summary>
        public long minCoin;
        public long maxCoin;
        /// <summary>
        /// From the blind entries' small and big values; minChip drives the chip sort.
        /// </summary>
        public int minChip;
        public int maxChip;
    }
}
