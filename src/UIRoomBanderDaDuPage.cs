/*
 * Lists the rooms of one game as a table that can be scrolled, sorted and searched, drawn twice in
 * parallel: once through the plain fields and once through the matching _v fields. OpenPage or
 * Show store the game id, subscribe to notifier events 1 (room list) and 17 (player counts) and
 * ask LobbyManager for a room list. OnRoomListReceived parses the comma- and range-encoded reply
 * into mRoomList, then ApplySortAndFilter builds the filtered, sorted mRoomListCache that both
 * tables read. Update polls the search fields, requests player counts every ten seconds once a
 * room type is known, and recycles fixed pools of row items so only rows in view are bound. Items
 * are matched to rows by comparing their mFixRoomInfo with cache entries by reference.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The serialized references are wired in the scene. OnEnable and OnDisable add and remove the
/// click handlers, while the event subscriptions are made by OpenPage or Show and dropped by
/// HandleHomeEvent or OnDestroy.
/// </summary>
public class UIRoomBanderDaDuPage : MonoBehaviour
{
    /// <summary>
    /// One room row. Entries are created only in ParseRoomList, and the same instances sit in
    /// mRoomList and mRoomListCache, so the setters below change what both lists see.
    /// </summary>
    public class RoomInfo
    {
        /// <summary>
        /// Two-character prefix followed by digits, such as AD07. The comparers strip the first two
        /// characters with Substring(2) and parse the rest, so an id without digits after its first
        /// two characters makes int.Parse throw.
        /// </summary>
        public string roomId;

        public int reserved;

        /// <summary>
        /// Position in the reply's maxMemberRoomId array whose entry listed this room; stays 0 for
        /// rooms that no entry lists.
        /// </summary>
        public int maxMemberLevel;

        /// <summary>
        /// Rewritten by ApplyPlayerCounts on each list reply and each count poll; an empty slot in
        /// the reply writes 0.
        /// </summary>
        public int playerCount;

        public long smallBlind;

        public long bigBlind;

        /// <summary>
        /// Taken from the long max value of a minMax entry through an int cast in SetRoomMaxStake;
        /// the stake comparers order by it.
        /// </summary>
        public int maxStake;
    }

    /// <summary>
    /// Sort codes held in mNowSortType. SortRoomList treats 0 and 1 alike as id descending and 2 as
    /// id ascending; 3 and 4 order by maxStake and 5 and 6 by playerCount, ascending then
    /// descending. The code below uses the numbers directly rather than these names.
    /// </summary>
    public const int TYPE_SORT_NORMAL = 0;

    public const int TYPE_SORT_ID_UP = 1;

    public const int TYPE_SORT_ID_DOWN = 2;

    public const int TYPE_SORT_JETTON_UP = 3;

    public const int TYPE_SORT_JETTON_DOWN = 4;

    public const int TYPE_SORT_PLAYER_UP = 5;

    public const int TYPE_SORT_PLAYER_DOWN = 6;

    /// <summary>
    /// Filtered and sorted view of mRoomList that both tables draw. ApplySortAndFilter rebuilds it,
    /// and the recycling passes index it by row number.
    /// </summary>
    private List<RoomInfo> mRoomListCache = new List<RoomInfo>();

    /// <summary>
    /// Each control has a _v twin below. Every handler is attached to both, so either set drives
    /// the same shared state.
    /// </summary>
    [SerializeField]
    private Button mHomeButton;

    [SerializeField]
    private Button mCashierButton;

    [SerializeField]
    private Button mQuickStartButton;

    [SerializeField]
    private Button mRoomIDSortButton;

    [SerializeField]
    private Button mRoomStakesSortButton;

    [SerializeField]
    private Button mRoomHumanCountSortButton;

    [SerializeField]
    private Button mHomeButton_v;

    [SerializeField]
    private Button mCashierButton_v;

    [SerializeField]
    private Button mQuickStartButton_v;

    [SerializeField]
    private Button mRoomIDSortButton_v;

    [SerializeField]
    private Button mRoomStakesSortButton_v;

    [SerializeField]
    private Button mRoomHumanCountSortButton_v;

    /// <summary>
    /// Room-type tabs. Each tab's GameObject name must parse as an integer, which
    /// HandleRoomTabClick uses as the tab index, and each tab needs children named Image and Text
    /// for SelectRoomTab.
    /// </summary>
    [SerializeField]
    private Button[] mRoomTapArray;

    [SerializeField]
    private Button[] mRoomTapArray_v;

    /// <summary>
    /// Read by CheckSearchInput. A non-empty value here takes precedence over the _v field.
    /// </summary>
    [SerializeField]
    private InputField mSearchInputField;

    [SerializeField]
    private InputField mSearchInputField_v;

    /// <summary>
    /// Scroll content. ApplySortAndFilter sets its height to one row height per filtered room, and
    /// its local y divided by the row height gives the first visible row.
    /// </summary>
    [SerializeField]
    private GameObject mTableRootObj;

    [SerializeField]
    private GameObject mTableRootObj_v;

    /// <summary>
    /// Reset to the top (normalized position 1) after each new room list.
    /// </summary>
    [SerializeField]
    private ScrollRect mTableScroll;

    [SerializeField]
    private ScrollRect mTableScroll_v;

    /// <summary>
    /// Template row whose RectTransform size supplies the row height and the table width.
    /// </summary>
    [SerializeField]
    private Transform mTableItemObj;

    [SerializeField]
    private Transform mTableItemObj_v;

    /// <summary>
    /// Fixed pool of row views. Rows in the visible window beyond the pool size stay unbound, so
    /// filling the window takes at least ITEM_COUNT_MAX entries.
    /// </summary>
    [SerializeField]
    private UIRoomBanderDaDuPageItem[] mItemCache;

    [SerializeField]
    private UIRoomBanderDaDuPageItem[] mItemCache_v;

    /// <summary>
    /// Full room list from the last parsed reply. It is null before the first reply and right after
    /// a tab click, and the sort and search handlers do nothing while it is null.
    /// </summary>
    private List<RoomInfo> mRoomList;

    /// <summary>
    /// Current sort code, 0 to 6. Only ApplySortAndFilter changes it, apart from a tab click
    /// resetting it to 0.
    /// </summary>
    private int mNowSortType;

    /// <summary>
    /// Number whose decimal text must end a room id for the room to pass the filter; -1 turns
    /// filtering off.
    /// </summary>
    private int mNowSearchRoomNumber = -1;

    /// <summary>
    /// Room type sent to LobbyManager, equal to tab index plus 2. Update polls player counts only
    /// while it is zero or more, and the -10 passed by OpenPage sets it to -8 until a reply
    /// supplies the real type.
    /// </summary>
    private int mNowRoomType = 2;

    private string mGameID;

    /// <summary>
    /// Rows bound at once, counted from the first visible row.
    /// </summary>
    private readonly int ITEM_COUNT_MAX = 13;

    /// <summary>
    /// Local position of row 0 in the plain table; row n sits at Y minus n times the template
    /// height.
    /// </summary>
    private readonly int ITEM_POSITION_LOCAL_X = 450;

    private readonly int ITEM_POSITION_LOCAL_Y = -25;

    /// <summary>
    /// Local position of row 0 in the _v table, whose rows are spaced a fixed 64 units apart.
    /// </summary>
    private readonly int ITEM_POSITION_LOCAL_XS = 302;

    private readonly int ITEM_POSITION_LOCAL_YS = -35;

    /// <summary>
    /// Time.time after which Update sends the next player-count request. It starts at 0, so the
    /// first eligible frame sends one.
    /// </summary>
    private float mNextQueryJeackPotTime;

    /// <summary>
    /// Comparison delegates created on first use and then reused, so repeated sorts do not wrap the
    /// static method in a new delegate each time.
    /// </summary>
    private static Comparison<RoomInfo> sCompareIdDescending;

    private static Comparison<RoomInfo> sCompareIdAscending;

    private static Comparison<RoomInfo> sCompareStakeAscending;

    private static Comparison<RoomInfo> sCompareStakeDescending;

    private static Comparison<RoomInfo> sComparePlayerAscending;

    private static Comparison<RoomInfo> sComparePlayerDescending;

    /// <summary>
    /// Both button sets feed the same handlers. OnDisable removes exactly these registrations, so a
    /// disable and re-enable cycle does not stack duplicate listeners.
    /// </summary>
    private void OnEnable()
    {
        mHomeButton.onClick.AddListener(HandleHomeEvent);
        mQuickStartButton.onClick.AddListener(HandleQuickStartEvent);
        mCashierButton.onClick.AddListener(HandleCashierEvent);
        mRoomIDSortButton.onClick.AddListener(HandleIDSortEvent);
        mRoomStakesSortButton.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortEvent);
        mHomeButton_v.onClick.AddListener(HandleHomeEvent);
        mQuickStartButton_v.onClick.AddListener(HandleQuickStartEvent);
        mCashierButton_v.onClick.AddListener(HandleCashierEvent);
        mRoomIDSortButton_v.onClick.AddListener(HandleIDSortEvent);
        mRoomStakesSortButton_v.onClick.AddListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton_v.onClick.AddListener(HandleHumanCountSortEvent);
        for (int i = 0; i < mRoomTapArray.Length; i++) {
            // Tabs use EventTriggerListener clicks, which pass the tab GameObject so its name can
            // be read as the index.
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick += HandleRoomTabClick;
        }
        for (int i = 0; i < mRoomTapArray_v.Length; i++) {
            EventTriggerListener.GetOrCreate(mRoomTapArray_v[i].gameObject).onClick += HandleRoomTabClick;
        }
    }

    /// <summary>
    /// Called after player counts are written into the shared RoomInfo objects. Only active items
    /// are refreshed; inactive ones get SetInfo when they are next bound.
    /// </summary>
    private void RefreshItems()
    {
        for (int i = 0; i < mItemCache.Length; i++) {
            if (mItemCache[i].gameObject.activeSelf) {
                mItemCache[i].SetTableMemberCount();
            }
        }
        for (int i = 0; i < mItemCache_v.Length; i++) {
            if (mItemCache_v[i].gameObject.activeSelf) {
                mItemCache_v[i].SetTableMemberCount();
            }
        }
    }

    /// <summary>
    /// Clears the highlight on every tab of both sets (Image hidden, text black), then highlights
    /// tabIndex in both sets (Image shown, text white). A negative index, such as -10, highlights
    /// tab 0. Both arrays are indexed with the same value, so each needs more than tabIndex
    /// entries.
    /// </summary>
    private void SelectRoomTab(int tabIndex)
    {
        GameObject image;
        for (int i = 0; i < mRoomTapArray.Length; i++) {
            image = mRoomTapArray[i].transform.Find("Image").gameObject;
            if (image != null) {
                image.SetActive(false);
            }
            Transform tabText = mRoomTapArray[i].transform.Find("Text");
            if (tabText != null) {
                Text textComponent = tabText.GetComponent<Text>();
                if (textComponent != null) {
                    textComponent.color = Color.black;
                }
            }
        }
        GameObject imageV;
        for (int i = 0; i < mRoomTapArray_v.Length; i++) {
            imageV = mRoomTapArray_v[i].transform.Find("Image").gameObject;
            if (imageV != null) {
                imageV.SetActive(false);
            }
            Transform tabTextV = mRoomTapArray_v[i].transform.Find("Text");
            if (tabTextV != null) {
                Text textComponentV = tabTextV.GetComponent<Text>();
                if (textComponentV != null) {
                    textComponentV.color = Color.black;
                }
            }
        }
        image = mRoomTapArray[tabIndex < 0 ? 0 : tabIndex].transform.Find("Image").gameObject;
        if (image != null) {
            image.SetActive(true);
        }
        GameObject selectedLabel = mRoomTapArray[tabIndex < 0 ? 0 : tabIndex].transform.Find("Text").gameObject;
        imageV = mRoomTapArray_v[tabIndex < 0 ? 0 : tabIndex].transform.Find("Image").gameObject;
        if (imageV != null) {
            imageV.SetActive(true);
        }
        GameObject selectedLabelV = mRoomTapArray_v[tabIndex < 0 ? 0 : tabIndex].transform.Find("Text").gameObject;
        if (selectedLabel != null) {
            Text selectedText = selectedLabel.GetComponent<Text>();
            if (selectedText != null) {
                selectedText.color = Color.white;
            }
        }
        if (selectedLabelV != null) {
            Text selectedTextV = selectedLabelV.GetComponent<Text>();
            if (selectedTextV != null) {
                selectedTextV.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Reads a compact count list: startRoomId names the first room and count holds one
    /// comma-separated value per consecutive room number. For start AD05 and count "3,,7", rooms 5,
    /// 6 and 7 get 3, 0 and 7, rebuilt as AD05, BD06 and AD07 at the width of "05".
    /// </summary>
    private void ApplyPlayerCounts(ClientProto.RoomPlayerCount playerCount)
    {
        string[] counts = playerCount.count.Split(new char[] {
            ','
        });
        // Number part of the first id; subtracting it from each room number gives that room's slot
        // in counts.
        int startId = int.Parse(playerCount.startRoomId.Substring(2));
        for (int roomNumber = int.Parse(playerCount.startRoomId.Substring(2)); roomNumber < int.Parse(playerCount.startRoomId.Substring(2)) + counts.Length; roomNumber++) {
            if (counts[roomNumber - startId] == null || counts[roomNumber - startId] == string.Empty) {
                // The prefix of startRoomId is dropped here; SetRoomPlayerCount picks AD or BD
                // from the parity of each number.
                SetRoomPlayerCount(roomNumber.ToString(), 0, playerCount.startRoomId.Substring(2).Length);
            } else {
                SetRoomPlayerCount(roomNumber.ToString(), int.Parse(counts[roomNumber - startId]), playerCount.startRoomId.Substring(2).Length);
            }
        }
    }

    /// <summary>
    /// Runs once per frame: search polling every tenth frame, player-count polling every ten
    /// seconds, and row recycling on every frame.
    /// </summary>
    private void Update()
    {
        if (Time.frameCount % 10 == 0) {
            CheckSearchInput();
        }
        // A negative room type means no list reply has arrived since OpenPage or Show, so no count
        // request goes out.
        if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0) {
            mNextQueryJeackPotTime = Time.time + 10f;
            Singleton<LobbyManager>.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType)mNowRoomType);
        }
        // Called every frame because scrolling only moves the content, and the visible window has
        // to be recomputed from its position.
        UpdateVisibleItems();
    }

    /// <summary>
    /// Linear search by id. Only the first match is updated, an id missing from the list is
    /// ignored, and mRoomList must be non-null.
    /// </summary>
    private void SetRoomBlinds(string roomId, long smallBlind, long bigBlind)
    {
        for (int i = 0; i < mRoomList.Count; i++) {
            if (mRoomList[i].roomId == roomId) {
                mRoomList[i].smallBlind = smallBlind;
                mRoomList[i].bigBlind = bigBlind;
                return;
            }
        }
    }

    /// <summary>
    /// Handler for notifier event 17. The reply's roomList uses the same start-id and count format
    /// that ApplyPlayerCounts reads during ParseRoomList.
    /// </summary>
    private void OnRoomPlayerCountReceived(int eventId, object data)
    {
        RoomPlayerCountEvent message = (RoomPlayerCountEvent)data;
        ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT response = message.roomPlayerCount;
        ApplyPlayerCounts(response.body.roomList);
        RefreshItems();
    }

    /// <summary>
    /// Rebuilds mRoomListCache under the current search, resizes both contents, sorts, and
    /// deactivates every pooled item before UpdateVisibleItems rebinds them. Without that
    /// deactivation, an item still bound to a room inside the window would keep its old position
    /// after the order changes.
    /// </summary>
    private void ApplySortAndFilter(int sortType)
    {
        mNowSortType = sortType;
        UpdateSortButtons();
        mRoomListCache.Clear();
        if (mRoomList != null) {
            for (int i = 0; i < mRoomList.Count; i++) {
                bool matches = false;
                if (mNowSearchRoomNumber == -1) {
                    matches = true;
                } else if (mRoomList[i].roomId.EndsWith(mNowSearchRoomNumber.ToString())) {
                    matches = true;
                }
                if (matches) {
                    mRoomListCache.Add(mRoomList[i]);
                }
            }
            if (mTableRootObj != null && mTableItemObj != null) {
                // Height is the template height times the filtered count, so 20 rooms at 64 units
                // give 1280; the width copies the template.
                mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }
            if (mTableRootObj_v != null && mTableItemObj_v != null) {
                mTableRootObj_v.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
            }
            SortRoomList();
            for (int i = 0; i < mItemCache.Length; i++) {
                mItemCache[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < mItemCache_v.Length; i++) {
                mItemCache_v[i].gameObject.SetActive(false);
            }
            UpdateVisibleItems();
        } else {
            Debug.Log("roomList is null");
        }
    }

    /// <summary>
    /// Drops the event 1 and 17 subscriptions so later replies do not reach this page, then goes
    /// back through whichever lobby instance exists, checking UILobby first.
    /// </summary>
    private void HandleHomeEvent()
    {
        Debug.Log("返回主界面");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null) {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1, OnRoomListReceived);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, OnRoomPlayerCountReceived);
        }
        if (UILobby.GetInstance() != null) {
            UILobby.GetInstance().BackToLobbyPage();
        } else if (UILobbyForVerticalReal.GetInstance() != null) {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
        }
    }

    private void HandleCashierEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");
        // Any identifier other than LoginManager.NORMAL_APP_LIVE_ID, or any Windows player build,
        // uses the page from PageManager.baf(). Otherwise the page from PageManager.bae() opens
        // through UIBankGartaroPage.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer) {
            GameObject bankObj = PageManager.bax(PageManager.baf(), false);
            if (bankObj != null) {
                // LoginManager.IsBankRequireRule picks which component on the fetched page is
                // opened.
                if (LoginManager.IsBankRequireRule) {
                    UIBankPageForVertical verticalPage = bankObj.GetComponent<UIBankPageForVertical>();
                    if (verticalPage != null) {
                        verticalPage.OpenBankPage(false, true, string.Empty, false);
                    }
                } else {
                    UIBankPage bankPage = bankObj.GetComponent<UIBankPage>();
                    if (bankPage != null) {
                        bankPage.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        } else {
            GameObject otherBankObj = PageManager.bax(PageManager.bae(), false);
            if (otherBankObj != null) {
                UIBankGartaroPage otherBankPage = otherBankObj.GetComponent<UIBankGartaroPage>();
                if (otherBankPage != null) {
                    otherBankPage.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }

    /// <summary>
    /// Fetches the page named by PageManager.to and mr.xg and starts its quick-seat flow for the
    /// current game id. Nothing happens if the page or its component is missing.
    /// </summary>
    private void HandleQuickStartEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject seatObj = PageManager.baw(PageManager.to, mr.xg);
        if (seatObj != null) {
            UIBdDaDuSeatPage seatPage = seatObj.GetComponent<UIBdDaDuSeatPage>();
            if (seatPage != null) {
                seatPage.OpenQuickSeatPage(mGameID);
            }
        }
    }

    /// <summary>
    /// Stakes header, toggling between codes 3 and 4. GetNextSortType updates the arrows even with
    /// no list loaded, but the sort is applied only once mRoomList exists.
    /// </summary>
    private void HandleChipsSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        int sortType = GetNextSortType(3);
        if (mRoomList != null) {
            ApplySortAndFilter(sortType);
        }
        Debug.Log("砝码排序");
    }

    /// <summary>
    /// Returns the next sort code for a header given its base code (1, 3 or 5) and sets that
    /// header's arrows, which sit under child 1, in both sets. An active header flips to its second
    /// code with the down arrow; otherwise it takes its base code with the up arrow.
    /// </summary>
    private int GetNextSortType(int sortType)
    {
        if (sortType == 1) {
            mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            // The id header also flips from code 0. Because 0 and 1 both sort by id descending, a
            // click from either gives ascending ids (2), and a click from 2 gives 1.
            if (mNowSortType == sortType || mNowSortType == 0) {
                mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                return 2;
            }
        } else if (sortType == 3) {
            mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            // Only code 3 flips to 4; from 4 or any other code the result is 3.
            if (mNowSortType == sortType) {
                mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                return 4;
            }
        } else if (sortType == 5) {
            mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
            mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
            if (mNowSortType == sortType) {
                mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
                mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
                return 6;
            }
        }
        // Also returned unchanged, with no arrow changes, for a base code other than 1, 3 or 5.
        return sortType;
    }

    /// <summary>
    /// The tab's GameObject name is parsed as its index, so a non-integer name makes int.Parse
    /// throw. The list is dropped and the sort reset before the request, so search and sort input
    /// are ignored until OnRoomListReceived parses the new list.
    /// </summary>
    private void HandleRoomTabClick(GameObject tab, PointerEventData eventData)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        int tabIndex = int.Parse(tab.name);
        SelectRoomTab(tabIndex);
        mNowSortType = 0;
        mRoomList = null;
        // Room type is tab index plus 2, matching the minus-2 offset used when a reply selects its
        // tab.
        mNowRoomType = tabIndex + 2;
        Singleton<LobbyManager>.GetInstance().RequestRoomList(mGameID, tabIndex + 2);
    }

    /// <summary>
    /// In both sets, shows child 1 (the arrow group) on the header that owns the current code and
    /// child 0 on the other two. Codes 0 to 2 mark the id header; any other value changes nothing.
    /// </summary>
    private void UpdateSortButtons()
    {
        if (mNowSortType == 0 || mNowSortType == 1 || mNowSortType == 2) {
            mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(false);
            mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(true);
            mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
            mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
            mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
            mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
            mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
        } else if (mNowSortType == 3 || mNowSortType == 4) {
            mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(true);
            mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(true);
            mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(false);
            mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(true);
            mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
            mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
            mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
            mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
        } else if (mNowSortType == 5 || mNowSortType == 6) {
            mRoomIDSortButton.transform.GetChild(0).gameObject.SetActive(true);
            mRoomIDSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton.transform.GetChild(0).gameObject.SetActive(false);
            mRoomHumanCountSortButton.transform.GetChild(1).gameObject.SetActive(true);
            mRoomStakesSortButton.transform.GetChild(0).gameObject.SetActive(true);
            mRoomStakesSortButton.transform.GetChild(1).gameObject.SetActive(false);
            mRoomIDSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
            mRoomIDSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
            mRoomHumanCountSortButton_v.transform.GetChild(0).gameObject.SetActive(false);
            mRoomHumanCountSortButton_v.transform.GetChild(1).gameObject.SetActive(true);
            mRoomStakesSortButton_v.transform.GetChild(0).gameObject.SetActive(true);
            mRoomStakesSortButton_v.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recycles the fixed item pools so only rows in view are bound. First row is content y divided
    /// by row height, truncated: y 130 and height 64 give row 2, so rows 2 to 14 are wanted. Items
    /// whose room is outside that window or no longer in mRoomListCache are hidden, then each
    /// wanted row lacking an active item takes the first inactive one.
    /// </summary>
    public void UpdateVisibleItems()
    {
        // Any missing pool or table object skips both layouts, not just its own.
        if (mItemCache == null || mRoomListCache == null) {
            return;
        }
        if (mItemCache_v == null || mRoomListCache == null) {
            return;
        }
        if (mTableRootObj == null || mTableItemObj == null) {
            return;
        }
        if (mTableRootObj_v == null || mTableItemObj_v == null) {
            return;
        }
        int firstIndex = (int)(mTableRootObj.transform.localPosition.y / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y);
        int firstIndexV = (int)(mTableRootObj_v.transform.localPosition.y / mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y);
        int endIndex = firstIndex + ITEM_COUNT_MAX;
        int endIndexV = firstIndexV + ITEM_COUNT_MAX;
        for (int i = 0; i < mItemCache.Length; i++) {
            int roomIndex = mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo);
            // IndexOf compares by reference, so an item still holding a RoomInfo from an earlier
            // list gets -1 and is freed.
            if (roomIndex < firstIndex || roomIndex >= endIndex || roomIndex == -1) {
                if (mItemCache[i].gameObject.activeSelf) {
                    mItemCache[i].gameObject.SetActive(false);
                }
            }
        }
        // A negative first row, from content pulled past its start, is clamped to 0; the count
        // bound stops at the end of the filtered list.
        for (int index = firstIndex >= 0 ? firstIndex : 0; index < endIndex && index < mRoomListCache.Count; index++) {
            RoomInfo room = mRoomListCache[index];
            bool shown = false;
            for (int j = 0; j < mItemCache.Length; j++) {
                if (mItemCache[j].gameObject.activeSelf && mItemCache[j].mFixRoomInfo == room) {
                    shown = true;
                    break;
                }
            }
            if (!shown) {
                UIRoomBanderDaDuPageItem freeItem = null;
                for (int j = 0; j < mItemCache.Length; j++) {
                    if (!mItemCache[j].gameObject.activeSelf) {
                        freeItem = mItemCache[j];
                        break;
                    }
                }
                // With every pooled item in use, the row stays empty until an item frees up on a
                // later frame.
                if (freeItem != null) {
                    freeItem.gameObject.name = room.roomId;
                    freeItem.gameObject.SetActive(true);
                    // X is fixed and Y steps down by the template height per row: row 3 with
                    // height 64 lands at -25 - 192 = -217.
                    freeItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * index);
                    freeItem.SetInfo(mGameID, room);
                }
            }
        }
        for (int i = 0; i < mItemCache_v.Length; i++) {
            int roomIndex = mRoomListCache.IndexOf(mItemCache_v[i].mFixRoomInfo);
            if (roomIndex < firstIndexV || roomIndex >= endIndexV || roomIndex == -1) {
                if (mItemCache_v[i].gameObject.activeSelf) {
                    mItemCache_v[i].gameObject.SetActive(false);
                }
            }
        }
        for (int index = firstIndexV >= 0 ? firstIndexV : 0; index < endIndexV && index < mRoomListCache.Count; index++) {
            RoomInfo room = mRoomListCache[index];
            bool shown = false;
            for (int j = 0; j < mItemCache_v.Length; j++) {
                if (mItemCache_v[j].gameObject.activeSelf && mItemCache_v[j].mFixRoomInfo == room) {
                    shown = true;
                    break;
                }
            }
            if (!shown) {
                UIRoomBanderDaDuPageItem freeItem = null;
                for (int j = 0; j < mItemCache_v.Length; j++) {
                    if (!mItemCache_v[j].gameObject.activeSelf) {
                        freeItem = mItemCache_v[j];
                        break;
                    }
                }
                if (freeItem != null) {
                    freeItem.gameObject.name = room.roomId;
                    freeItem.gameObject.SetActive(true);
                    // The _v rows use a fixed 64-unit step, so row 3 lands at -35 - 192 = -227,
                    // while the window above divides by the _v template height.
                    freeItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS - 64 * index);
                    freeItem.SetInfo(mGameID, room);
                }
            }
        }
    }

    /// <summary>
    /// Sorts mRoomListCache in place with the comparer for mNowSortType. Each comparer returns a
    /// difference of values, and the stake and player comparers break ties by ascending room
    /// number.
    /// </summary>
    private void SortRoomList()
    {
        if (mNowSortType == 0 || mNowSortType == 1) {
            if (sCompareIdDescending == null) {
                sCompareIdDescending = CompareIdDescending;
            }
            mRoomListCache.Sort(sCompareIdDescending);
        } else if (mNowSortType == 2) {
            if (sCompareIdAscending == null) {
                sCompareIdAscending = CompareIdAscending;
            }
            mRoomListCache.Sort(sCompareIdAscending);
        } else if (mNowSortType == 3) {
            if (sCompareStakeAscending == null) {
                sCompareStakeAscending = CompareStakeAscending;
            }
            mRoomListCache.Sort(sCompareStakeAscending);
        } else if (mNowSortType == 4) {
            if (sCompareStakeDescending == null) {
                sCompareStakeDescending = CompareStakeDescending;
            }
            mRoomListCache.Sort(sCompareStakeDescending);
        } else if (mNowSortType == 5) {
            if (sComparePlayerAscending == null) {
                sComparePlayerAscending = ComparePlayerAscending;
            }
            mRoomListCache.Sort(sComparePlayerAscending);
        } else if (mNowSortType == 6) {
            if (sComparePlayerDescending == null) {
                sComparePlayerDescending = ComparePlayerDescending;
            }
            mRoomListCache.Sort(sComparePlayerDescending);
        }
    }

    /// <summary>
    /// Polls both search fields. Empty, non-numeric or negative input counts as -1, meaning no
    /// filter, and the list is refiltered only when the number changes, so an unchanged field costs
    /// no rebuild. Nothing happens while mRoomList is null.
    /// </summary>
    private void CheckSearchInput()
    {
        if (mRoomList != null) {
            string searchText = null;
            // The plain field wins whenever it has text; the _v field is read only while the plain
            // one is empty.
            if (!string.IsNullOrEmpty(mSearchInputField.text)) {
                searchText = mSearchInputField.text;
            } else if (!string.IsNullOrEmpty(mSearchInputField_v.text)) {
                searchText = mSearchInputField_v.text;
            }
            int searchNumber = -1;
            if (searchText == null || searchText == string.Empty) {
                searchNumber = -1;
            } else if (!int.TryParse(searchText, out searchNumber)) {
                searchNumber = -1;
            }
            if (searchNumber < 0) {
                searchNumber = -1;
            }
            if (searchNumber != mNowSearchRoomNumber) {
                mNowSearchRoomNumber = searchNumber;
                ApplySortAndFilter(mNowSortType);
            }
        }
    }

    /// <summary>
    /// Same first-match search as SetRoomBlinds, and it also needs mRoomList to be non-null.
    /// </summary>
    private void SetRoomMaxMember(string roomId, int level)
    {
        for (int i = 0; i < mRoomList.Count; i++) {
            if (mRoomList[i].roomId == roomId) {
                mRoomList[i].maxMemberLevel = level;
                return;
            }
        }
    }

    /// <summary>
    /// Largest room number first: AD07 against BD12 gives 12 - 7 = 5, so BD12 sorts ahead.
    /// </summary>
    private static int CompareIdDescending(RoomInfo first, RoomInfo second)
    {
        return int.Parse(second.roomId.Substring(2)) - int.Parse(first.roomId.Substring(2));
    }

    private static int CompareIdAscending(RoomInfo first, RoomInfo second)
    {
        return int.Parse(first.roomId.Substring(2)) - int.Parse(second.roomId.Substring(2));
    }

    /// <summary>
    /// Lower maxStake first; equal stakes fall back to ascending room number, so equal stakes keep
    /// a fixed order by id.
    /// </summary>
    private static int CompareStakeAscending(RoomInfo first, RoomInfo second)
    {
        if (first.maxStake == second.maxStake) {
            return int.Parse(first.roomId.Substring(2)) - int.Parse(second.roomId.Substring(2));
        }
        return first.maxStake - second.maxStake;
    }

    /// <summary>
    /// Player-count header, toggling between codes 5 and 6. A fresh list starts at 6, so the first
    /// click gives 5, ascending.
    /// </summary>
    private void HandleHumanCountSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        int sortType = GetNextSortType(5);
        if (mRoomList != null) {
            ApplySortAndFilter(sortType);
        }
        Debug.Log("人数排序");
    }

    /// <summary>
    /// Mirror of OnEnable: every listener added there is removed here with the same delegate.
    /// </summary>
    private void OnDisable()
    {
        mHomeButton.onClick.RemoveListener(HandleHomeEvent);
        mQuickStartButton.onClick.RemoveListener(HandleQuickStartEvent);
        mCashierButton.onClick.RemoveListener(HandleCashierEvent);
        mRoomIDSortButton.onClick.RemoveListener(HandleIDSortEvent);
        mRoomStakesSortButton.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortEvent);
        mHomeButton_v.onClick.RemoveListener(HandleHomeEvent);
        mQuickStartButton_v.onClick.RemoveListener(HandleQuickStartEvent);
        mCashierButton_v.onClick.RemoveListener(HandleCashierEvent);
        mRoomIDSortButton_v.onClick.RemoveListener(HandleIDSortEvent);
        mRoomStakesSortButton_v.onClick.RemoveListener(HandleChipsSortEvent);
        mRoomHumanCountSortButton_v.onClick.RemoveListener(HandleHumanCountSortEvent);
        for (int i = 0; i < mRoomTapArray.Length; i++) {
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick -= HandleRoomTabClick;
        }
        for (int i = 0; i < mRoomTapArray_v.Length; i++) {
            EventTriggerListener.GetOrCreate(mRoomTapArray_v[i].gameObject).onClick -= HandleRoomTabClick;
        }
    }

    /// <summary>
    /// Callback for the notice box opened in OnRoomListReceived; it hands PageManager.bas the same
    /// PageManager.zt() key used to fetch that box.
    /// </summary>
    private void OnMessageBoxClosed(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Builds mRoomList from the reply and then fills its fields. Each room field in the reply is a
    /// comma list of single ids or a-b ranges, and the list must exist before the setter passes
    /// because they search it. A reply for another game id, a null roomList or a null roomId leaves
    /// mRoomList as it was.
    /// </summary>
    private void ParseRoomList(ClientProto.SC_CMD_QUERY_ROOMLIST response)
    {
        if (mGameID == response.body.gameid) {
            ClientProto.RoomList roomList = response.body.roomList;
            if (roomList == null) {
                return;
            }
            if (roomList.roomId == null) {
                return;
            }
            string[] parts = roomList.roomId.Split(new char[] {
                ','
            });
            mRoomList = new List<RoomInfo>();
            for (int i = 0; i < parts.Length; i++) {
                if (parts[i] == null || parts[i] == string.Empty) {
                    continue;
                }
                if (parts[i].IndexOf("-") >= 0) {
                    string[] range = parts[i].Split(new char[] {
                        '-'
                    });
                    // A part written as "a-b" expands to every id from a to b inclusive. For
                    // example "5-8" adds rooms AD5, BD6, AD7 and BD8. If a is greater than b, nothing
                    // is added, and a part that is not a number makes int.Parse throw.
                    for (int id = int.Parse(range[0]); id <= int.Parse(range[1]); id++) {
                        RoomInfo room = new RoomInfo();
                        // The padding width comes from the start text: "08-12" gives BD08, AD09,
                        // BD10, AD11 and BD12.
                        room.roomId = (id % 2 == 0 ? "BD" : "AD") + id.ToString().PadLeft(range[0].Length, '0');
                        mRoomList.Add(room);
                    }
                } else {
                    RoomInfo room = new RoomInfo();
                    // Single ids are kept verbatim, prefix included, so they must match the form
                    // the range expansion produces for the setters to find them.
                    room.roomId = parts[i];
                    mRoomList.Add(room);
                }
            }
            // Each array position is a level, and every room its entry lists gets that position as
            // maxMemberLevel. A room listed under several levels keeps the last one.
            for (int level = 0; level < roomList.maxMemberRoomId.Length; level++) {
                string[] memberParts = roomList.maxMemberRoomId[level].Split(new char[] {
                    ','
                });
                for (int j = 0; j < memberParts.Length; j++) {
                    if (memberParts[j] == null || memberParts[j] == string.Empty) {
                        continue;
                    }
                    if (memberParts[j].IndexOf("-") >= 0) {
                        string[] range = memberParts[j].Split(new char[] {
                            '-'
                        });
                        for (int id = int.Parse(range[0]); id <= int.Parse(range[1]); id++) {
                            SetRoomMaxMember((id % 2 == 0 ? "BD" : "AD") + id.ToString().PadLeft(range[0].Length, '0'), level);
                        }
                    } else {
                        SetRoomMaxMember(memberParts[j], level);
                    }
                }
            }
            // Player counts use the compact start-plus-counts form rather than id lists.
            ApplyPlayerCounts(response.body.playerCount);
            // Each blind entry carries one small and big blind pair for every room its room list
            // names.
            for (int blindIndex = 0; blindIndex < response.body.roomList.blind.Length; blindIndex++) {
                parts = response.body.roomList.blind[blindIndex].room.Split(new char[] {
                    ','
                });
                for (int j = 0; j < parts.Length; j++) {
                    if (parts[j] == null || parts[j] == string.Empty) {
                        continue;
                    }
                    if (parts[j].IndexOf("-") >= 0) {
                        string[] range = parts[j].Split(new char[] {
                            '-'
                        });
                        for (int id = int.Parse(range[0]); id <= int.Parse(range[1]); id++) {
                            SetRoomBlinds((id % 2 == 0 ? "BD" : "AD") + id.ToString().PadLeft(range[0].Length, '0'), response.body.roomList.blind[blindIndex].small, response.body.roomList.blind[blindIndex].big);
                        }
                    } else {
                        SetRoomBlinds(parts[j], response.body.roomList.blind[blindIndex].small, response.body.roomList.blind[blindIndex].big);
                    }
                }
            }
            // Each minMax entry supplies the max value for its listed rooms.
            for (int limitIndex = 0; limitIndex < response.body.roomList.minMax.Length; limitIndex++) {
                parts = response.body.roomList.minMax[limitIndex].room.Split(new char[] {
                    ','
                });
                for (int j = 0; j < parts.Length; j++) {
                    if (parts[j] == null || parts[j] == string.Empty) {
                        continue;
                    }
                    if (parts[j].IndexOf("-") >= 0) {
                        string[] range = parts[j].Split(new char[] {
                            '-'
                        });
                        for (int id = int.Parse(range[0]); id <= int.Parse(range[1]); id++) {
                            SetRoomMaxStake((id % 2 == 0 ? "BD" : "AD") + id.ToString().PadLeft(range[0].Length, '0'), response.body.roomList.minMax[limitIndex].max);
                        }
                    } else {
                        SetRoomMaxStake(parts[j], response.body.roomList.minMax[limitIndex].max);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fewer players first, with ties going to the lower room number.
    /// </summary>
    private static int ComparePlayerAscending(RoomInfo first, RoomInfo second)
    {
        if (first.playerCount == second.playerCount) {
            return int.Parse(first.roomId.Substring(2)) - int.Parse(second.roomId.Substring(2));
        }
        return first.playerCount - second.playerCount;
    }

    /// <summary>
    /// More players first, with ties still going to the lower room number.
    /// </summary>
    private static int ComparePlayerDescending(RoomInfo first, RoomInfo second)
    {
        if (first.playerCount == second.playerCount) {
            return int.Parse(first.roomId.Substring(2)) - int.Parse(second.roomId.Substring(2));
        }
        return second.playerCount - first.playerCount;
    }

    /// <summary>
    /// Handler for notifier event 1. A non-empty willShowMessage is shown in an OK box first: text
    /// that parses as an integer is looked up as a LocKey, and any other text is shown as is.
    /// </summary>
    private void OnRoomListReceived(int eventId, object data)
    {
        QueryRoomListEvent message = (QueryRoomListEvent)data;
        ClientProto.SC_CMD_QUERY_ROOMLIST response = message.roomlist;
        if (response.body.willShowMessage != null && response.body.willShowMessage.Length > 0) {
            int messageKey = 0;
            string messageText = string.Empty;
            if (int.TryParse(response.body.willShowMessage, out messageKey)) {
                messageText = Singleton<LocManager>.GetInstance().GetText((LocKey)messageKey);
            } else {
                messageText = response.body.willShowMessage;
            }
            if (messageText != null && messageText != string.Empty) {
                GameObject boxObj = PageManager.bax(PageManager.zt(), false);
                if (boxObj != null) {
                    UIMessageBoxPage messageBox = boxObj.GetComponent<UIMessageBoxPage>();
                    if (messageBox != null) {
                        messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), messageText, OnMessageBoxClosed);
                    }
                }
            }
        }
        ParseRoomList(response);
        // Null when nothing has been parsed since the last tab click, such as after a reply for
        // another game id or without room ids; then only the error is logged.
        if (mRoomList != null) {
            mNowRoomType = response.body.roomType;
            // The reply's room type sets the highlighted tab (type minus 2) and the polling type,
            // overriding what the request set.
            SelectRoomTab(response.body.roomType - 2);
            // A fresh list always starts sorted by players descending. The two scroll views are
            // then reset to their start positions at the top.
            ApplySortAndFilter(6);
            mTableScroll.verticalNormalizedPosition = 1f;
            mTableScroll_v.verticalNormalizedPosition = 1f;
            // The coin total goes to LoginManager, and event 18 fires with no data once the table
            // is drawn.
            Singleton<LoginManager>.GetInstance().SetAllCoin(response.body.allCoin);
            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
        } else {
            Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }
    }

    /// <summary>
    /// Visibility of mCashierButton follows LoginManager.OnGetIsShowCashier once, at start.
    /// </summary>
    private void Start()
    {
        if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier()) {
            mCashierButton.gameObject.SetActive(true);
        } else {
            mCashierButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Id header, toggling between codes 1 and 2 through GetNextSortType, applied only when a list
    /// is loaded.
    /// </summary>
    private void HandleIDSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        int sortType = GetNextSortType(1);
        if (mRoomList != null) {
            ApplySortAndFilter(sortType);
        }
        Debug.Log("ID排序");
    }

    /// <summary>
    /// Turns a bare room number into a full id and stores the count. An even number gets BD and an
    /// odd one AD, padded with zeros to digits characters, so "6" with digits 2 becomes BD06. A
    /// missing list or unknown id is ignored.
    /// </summary>
    private void SetRoomPlayerCount(string roomNumber, int count, int digits)
    {
        if (int.Parse(roomNumber) % 2 == 0) {
            string padded = roomNumber.PadLeft(digits, '0');
            roomNumber = "BD" + padded;
        } else {
            string padded = roomNumber.PadLeft(digits, '0');
            roomNumber = "AD" + padded;
        }
        if (mRoomList != null) {
            for (int i = 0; i < mRoomList.Count; i++) {
                if (mRoomList[i].roomId == roomNumber) {
                    mRoomList[i].playerCount = count;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Releases serialized references and drops the event subscriptions; unsubscribing happens only
    /// if GetInstanceWithoutCreate returns an instance.
    /// </summary>
    private void OnDestroy()
    {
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
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null) {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1, OnRoomListReceived);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, OnRoomPlayerCountReceived);
        }
    }

    /// <summary>
    /// Higher maxStake first, with ties going to the lower room number.
    /// </summary>
    private static int CompareStakeDescending(RoomInfo first, RoomInfo second)
    {
        if (first.maxStake == second.maxStake) {
            return int.Parse(first.roomId.Substring(2)) - int.Parse(second.roomId.Substring(2));
        }
        return second.maxStake - first.maxStake;
    }

    /// <summary>
    /// Stores the game id, subscribes to events 1 and 17 and asks for a list. Unsubscribe runs
    /// before each Subscribe, so a repeated call does not leave a second registration provided
    /// Unsubscribe removes the earlier one. The -10 highlights tab 0 and sends room type -8.
    /// </summary>
    public void OpenPage(string gameId)
    {
        mGameID = gameId;
        GlobalEventNotify.GetInstance().Unsubscribe(1, OnRoomListReceived);
        GlobalEventNotify.GetInstance().Subscribe(1, OnRoomListReceived);
        GlobalEventNotify.GetInstance().Unsubscribe(17, OnRoomPlayerCountReceived);
        GlobalEventNotify.GetInstance().Subscribe(17, OnRoomPlayerCountReceived);
        RequestRoomList(mGameID, -10);
    }

    /// <summary>
    /// Performs the same steps as OpenPage.
    /// </summary>
    public void Show(string gameId)
    {
        mGameID = gameId;
        GlobalEventNotify.GetInstance().Unsubscribe(1, OnRoomListReceived);
        GlobalEventNotify.GetInstance().Subscribe(1, OnRoomListReceived);
        GlobalEventNotify.GetInstance().Unsubscribe(17, OnRoomPlayerCountReceived);
        GlobalEventNotify.GetInstance().Subscribe(17, OnRoomPlayerCountReceived);
        RequestRoomList(mGameID, -10);
    }

    /// <summary>
    /// Stores the stake on the first room with this id, cast to int, and logs the value with its
    /// list index.
    /// </summary>
    private void SetRoomMaxStake(string roomId, long maxStake)
    {
        for (int i = 0; i < mRoomList.Count; i++) {
            if (mRoomList[i].roomId == roomId) {
                mRoomList[i].maxStake = (int)maxStake;
                Debug.Log("当前Bandar的钱数为:" + maxStake + "  当前位置为:" + i);
                return;
            }
        }
    }

    /// <summary>
    /// Highlights the tab, records tabIndex + 2 as the room type and sends the request. The guards
    /// reject only indexes greater than a tab array's length, so negative values such as -10 pass.
    /// </summary>
    private void RequestRoomList(string gameId, int tabIndex)
    {
        if (tabIndex > mRoomTapArray.Length) {
            return;
        }
        SelectRoomTab(tabIndex);
        mNowRoomType = tabIndex + 2;
        Singleton<LobbyManager>.GetInstance().RequestRoomList(gameId, tabIndex + 2);
        if (tabIndex > mRoomTapArray_v.Length) {
            return;
        }
        SelectRoomTab(tabIndex);
        mNowRoomType = tabIndex + 2;
        Singleton<LobbyManager>.GetInstance().RequestRoomList(gameId, tabIndex + 2);
    }

    /// <summary>
    /// Same recycling pass as UpdateVisibleItems, written with Array.Exists and Array.Find; it
    /// gives the same hides, bindings and positions and can be called from outside to force a pass.
    /// </summary>
    public void RefreshVisibleItems()
    {
        if (mItemCache == null || mRoomListCache == null) {
            return;
        }
        if (mItemCache_v == null || mRoomListCache == null) {
            return;
        }
        if (mTableRootObj == null || mTableItemObj == null) {
            return;
        }
        if (mTableRootObj_v == null || mTableItemObj_v == null) {
            return;
        }
        float itemHeight = mTableItemObj.GetComponent<RectTransform>().sizeDelta.y;
        int startRow = (int)(mTableRootObj.transform.localPosition.y / itemHeight);
        int startRowV = (int)(mTableRootObj_v.transform.localPosition.y / mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y);
        int stopRow = startRow + ITEM_COUNT_MAX;
        int stopRowV = startRowV + ITEM_COUNT_MAX;
        foreach (UIRoomBanderDaDuPageItem item in mItemCache) {
            int position = mRoomListCache.IndexOf(item.mFixRoomInfo);
            if ((position < startRow || position >= stopRow || position == -1) && item.gameObject.activeSelf) {
                item.gameObject.SetActive(false);
            }
        }
        for (int row = Math.Max(startRow, 0); row < stopRow && row < mRoomListCache.Count; row++) {
            RoomInfo info = mRoomListCache[row];
            if (Array.Exists(mItemCache, item => item.gameObject.activeSelf && item.mFixRoomInfo == info)) {
                continue;
            }
            // First inactive item in pool order, or null when the pool is exhausted, which leaves
            // the row empty.
            UIRoomBanderDaDuPageItem idle = Array.Find(mItemCache, item => !item.gameObject.activeSelf);
            if (idle != null) {
                idle.gameObject.name = info.roomId;
                idle.gameObject.SetActive(true);
                idle.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * row);
                idle.SetInfo(mGameID, info);
            }
        }
        foreach (UIRoomBanderDaDuPageItem item in mItemCache_v) {
            int position = mRoomListCache.IndexOf(item.mFixRoomInfo);
            if ((position < startRowV || position >= stopRowV || position == -1) && item.gameObject.activeSelf) {
                item.gameObject.SetActive(false);
            }
        }
        for (int row = Math.Max(startRowV, 0); row < stopRowV && row < mRoomListCache.Count; row++) {
            RoomInfo info = mRoomListCache[row];
            if (Array.Exists(mItemCache_v, item => item.gameObject.activeSelf && item.mFixRoomInfo == info)) {
                continue;
            }
            UIRoomBanderDaDuPageItem idle = Array.Find(mItemCache_v, item => !item.gameObject.activeSelf);
            if (idle != null) {
                idle.gameObject.name = info.roomId;
                idle.gameObject.SetActive(true);
                idle.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS - 64 * row);
                idle.SetInfo(mGameID, info);
            }
        }
    }
}
