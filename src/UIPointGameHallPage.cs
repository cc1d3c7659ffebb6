/*
 * Shows a scrolling list of rooms for one game and room-type tab, rebuilt each time a room-list
 * event arrives for this page's game. HandleQueryRoomList expands the comma-and-range strings in
 * that reply into RoomInfo objects, and the event handler then highlights the tab, fills in the
 * jackpot and sorts by player count. RefreshList filters mRoomList by the search suffix into
 * mRoomListCache, sorts that copy and sizes the content. UpdateListTable, called every frame,
 * places only about 14 visible rows using the pooled mItemCache items. While mNowRoomType is
 * non-negative, Update asks every 10 seconds for player counts, which come back through event 17
 * and update the active rows.
 */
using System;
using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class UIPointGameHallPage : MonoBehaviour
{
	/// <summary>
	/// Current TYPE_SORT_* value; 0 (TYPE_SORT_NORMAL) keeps the order in which the server listed
	/// the rooms.
	/// </summary>
	private int mNowSortType;
	/// <summary>
	/// Every room for the current game and tab, rebuilt by HandleQueryRoomList. It is set to null
	/// when a tab is clicked, and the sort handlers and search do nothing until the new list
	/// arrives.
	/// </summary>
	private List<RoomInfo> mRoomList;
	/// <summary>
	/// Filtered and sorted view of mRoomList that the table shows; a row's position in this list
	/// sets its vertical offset.
	/// </summary>
	private List<RoomInfo> mRoomListCache = new List<RoomInfo>();
	/// <summary>
	/// Room type sent with the periodic player-count request; it is the tab index plus 2. While it
	/// is negative, Update sends no request.
	/// </summary>
	private int mNowRoomType = 2;
	public const int TYPE_SORT_NORMAL = 0;
	public const int TYPE_SORT_ID_UP = 1; 
	public const int TYPE_SORT_ID_DOWN = 2;
	public const int TYPE_SORT_JETTON_UP = 3;
	public const int TYPE_SORT_JETTON_DOWN = 4;
	public const int TYPE_SORT_PLAYER_UP = 5;
	public const int TYPE_SORT_PLAYER_DOWN = 6;
	[SerializeField] private Button mHomeButton;
	[SerializeField] private Button mQuickStartButton;
	[SerializeField] private Button mCashierButton;
	[SerializeField] private Button mRoomIDSortButton;
	[SerializeField] private Button mRoomChipsSortButton;
	[SerializeField] private Button mRoomHumanCountSortButton;
	[SerializeField] private Image mRoomIDSortArrow;
	[SerializeField] private Image mRoomChipsSortArrow;
	[SerializeField] private Image mRoomHumanSortArrow;
	[SerializeField] private Button[] mRoomTapArray;
	[SerializeField] private GameObject mTableItemObj;
	[SerializeField] private GameObject mTableRootObj;
	[SerializeField] private ScrollRect mTableScroll;
	[SerializeField] private Scrollbar mTableScrollBar;
	[SerializeField] private Text mJackpotNameText;
	[SerializeField] private Text mJackpotVlaueText;
	[SerializeField] private InputField mSearchInputField;
	[SerializeField] public UIPointGameHallPageItem[] mItemCache;
	/// <summary>
	/// Not used by any method shown here.
	/// </summary>
	GameObject mEscapeMessageBox;
    /// <summary>
    /// Search filter; -1 means no filter, and any other value keeps only rooms whose id ends with
    /// its digits.
    /// </summary>
    int mNowSearchRoomNumber = -1;
    Color mOrderButtonNormalColor = new Color(1, 1, 1, 1);
    /// <summary>
    /// Normal color given to the two sort buttons that are not the active sort.
    /// </summary>
    Color mOrderButtonGrayColor = new Color(200 / 255f, 200 / 255f, 200 / 255f, 128 / 255f);
    /// <summary>
    /// Time.time at or after which Update sends the next player-count request; each request moves
    /// it 10 seconds forward.
    /// </summary>
    private float mNextQueryJeackPotTime;


    private string mGameID;
    /// <summary>
    /// Runs after Awake. It relaxes the forced LandscapeLeft to auto-rotation limited to the two
    /// landscape sides. Each event is unsubscribed before it is subscribed, so running this again
    /// never registers a handler twice. It then loads the default game "5".
    /// </summary>
    private void Start()
    {
		Screen.orientation = ScreenOrientation.AutoRotation;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
        GlobalEventNotify.GetInstance().Unsubscribe( 1 , OnEventProcRoomList );
        GlobalEventNotify.GetInstance().Subscribe( 1 , OnEventProcRoomList );
		GlobalEventNotify.GetInstance().Unsubscribe( 17 , HandleRefreshJettonMessage );
		GlobalEventNotify.GetInstance().Subscribe( 17 , HandleRefreshJettonMessage );
		// The cashier button is shown if either LoginManager check is true; the second check can
		// only turn it on.
		if(LoginManager.GetInstance().OnGetIsShowCashier())
		{
			mCashierButton.gameObject.SetActive(true);
		}else
		{
			mCashierButton.gameObject.SetActive(false);
		}
		//海外平台打开现金兑换入口
		if(LoginManager.GetInstance().IsQYSkin)
		{
			mCashierButton.gameObject.SetActive(true);
		}
		Debug.LogError("start");
		mRoomIDSortArrow.gameObject.SetActive(false);
		mRoomChipsSortArrow.gameObject.SetActive(false);
		mRoomHumanSortArrow.gameObject.SetActive(false);
		mSearchInputField.onValueChanged.AddListener(onSearchChanged);
        mNextQueryJeackPotTime = Time.time + 10.0f;
        mGameID = "5";
        // An index of -10 passes the bounds check in UpdateSelectTapInfo(string,int) and
        // highlights tab 0. It also sets mNowRoomType to -8, so no player-count polling happens
        // until a tab is clicked.
        UpdateSelectTapInfo( mGameID , -10 );
    }

    /// <summary>
    /// Public entry that switches the page to another game. It resets the sort arrows, restarts the
    /// 10 second timer and requests that game's room list in the same way Start does. Quick-seat
    /// info is requested only if LobbyManager does not hold any yet.
    /// </summary>
    public void OpenHallPage( string gameID )
    {
		mRoomIDSortArrow.gameObject.SetActive(false);
		mRoomChipsSortArrow.gameObject.SetActive(false);
		mRoomHumanSortArrow.gameObject.SetActive(false);
		// Adds one more search listener on each call; each listener re-filters the list from the
		// input field's current text.
		mSearchInputField.onValueChanged.AddListener( (str) => RefreshListOnSearchRoomChanged() );
        mNextQueryJeackPotTime = Time.time + 10.0f;
        mGameID = gameID;
        UpdateSelectTapInfo( gameID , -10 );
        if( LobbyManager.GetInstance().QuickSeatInfo == null )
        {
            LobbyManager.GetInstance().RequestQuickSeatInfo( gameID );
        }
    }

    /// <summary>
    /// Handles event 1, the room-list reply. An optional server message is shown first, whatever
    /// game the reply is for. The list is only applied when the reply's game id matches mGameID.
    /// </summary>
    private void OnEventProcRoomList( int nEventID, object EventObj )
    {
        QueryRoomListEvent receivedData = (QueryRoomListEvent)EventObj;
        ClientProto.SC_CMD_QUERY_ROOMLIST cmd = receivedData.roomlist;

        if( cmd.body.willShowMessage != null && cmd.body.willShowMessage.Length > 0 )
		{
			int implidID = 0;
            string showStr = string.Empty;
			// A numeric message is treated as a LocKey and replaced by its localized text;
			// anything else is shown as sent. For example "12" is looked up as key 12, while
			// "Server busy" is shown unchanged.
			if( int.TryParse( cmd.body.willShowMessage , out implidID ) == true )
			{
				showStr = LocManager.GetInstance().GetText((LocKey) implidID );
			}else
			{
				showStr = cmd.body.willShowMessage;
			}

			if( showStr != null && showStr != string.Empty )
			{
				GameObject uimsgbox = PageManager.bax(PageManager.zt(), false);
				if( uimsgbox != null )
				{
					UIMessageBoxPage uiPageScrip = uimsgbox.GetComponent<UIMessageBoxPage>();
					if( uiPageScrip != null )
					{
                        // The message box's callback passes the same PageManager.zt() value to
                        // PageManager.bas.
                        uiPageScrip.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), showStr, (ok) =>
                        {
                            PageManager.bas(PageManager.zt());
                        });
					}
				}
			}
		}

		// The room-list event is shared by every game's page: a list for another game leaves
		// this page's game, rooms, tab and sort as they are.
		if (mGameID != cmd.body.gameid)
		{
			return;
		}
        HandleQueryRoomList( cmd );
        if( mRoomList != null )
        {
            // The reply's roomType is the tab index plus 2, so subtracting 2 gives the tab to
            // highlight. This overload does not change mNowRoomType.
            UpdateSelectTapInfo( cmd.body.roomType - 2 );
            // 6 is TYPE_SORT_PLAYER_DOWN, so each new list starts sorted by player count, highest
            // first, whatever sort was chosen before.
            RefreshList( 6 );
            bool bHaveJackpot = cmd.body.haveJackpot;
            long jackpotValue = cmd.body.jackpotCoin;
            string jackpotName = cmd.body.jackpotName;
            if( bHaveJackpot == true )
            {
                mJackpotNameText.text = jackpotName;
                mJackpotVlaueText.text = CoinFormat.Grouped(jackpotValue);
            }else
            {
                mJackpotNameText.text = "Jack Captain";
                mJackpotVlaueText.text = "888,888,888";
            }
            // Scrolls back to the start after the list has been rebuilt.
            mTableScroll.horizontalNormalizedPosition = 0;
			LoginManager.GetInstance().SetAllCoin(cmd.body.allCoin);
			GlobalEventNotify.GetInstance().Fire(18,null);
        }else
        {
            Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }

    }

	/// <summary>
	/// Handles event 17, the periodic player-count reply. It updates the jackpot labels and writes
	/// the new counts into mRoomList. It then asks each visible row to refresh, without sorting or
	/// filtering the list again.
	/// </summary>
	private void HandleRefreshJettonMessage( int nEventID, object EventObj )
	{
        var cmd = (RoomPlayerCountEvent)EventObj;
        ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT refreshCmd = cmd.roomPlayerCount;
        long jackpotValue = refreshCmd.body.jackpotCoin;
        // Caps the jackpot at 999999999, so the grouped text never has more than nine digits.
        if (jackpotValue > 999999999)
        {
            jackpotValue = 999999999;
        }
        string jtbstr = CoinFormat.Grouped(jackpotValue);
        string jackpotName = refreshCmd.body.jackpotName;
        mJackpotNameText.text = jackpotName;
        mJackpotVlaueText.text = jtbstr;
        UpdatePlayerCount( refreshCmd.body.roomList );
        RefreshItemInfo();
    }
    
    /// <summary>
    /// Toggles the room-id sort and plays the click sound; the sort is only applied once a room
    /// list has arrived. The sort button calls this handler directly, and the sibling page reaches
    /// it by name through SendMessage, so renaming it would break that call.
    /// </summary>
    private void HandleIDSortEvent()
    {
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int nowSortType = GetSortType(TYPE_SORT_ID_UP);
        if( mRoomList != null )
        {
            RefreshList(nowSortType);
        }

		Debug.Log( "ID排序" );
    }

    /// <summary>
    /// Same as HandleIDSortEvent but for the chips sort, which uses blindSmall. The sibling page
    /// reaches it by name through SendMessage.
    /// </summary>
    private void HandleChipsSortEvent()
    {
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int nowSortType = GetSortType(TYPE_SORT_JETTON_UP);
        if( mRoomList != null )
        {
            RefreshList(nowSortType);
        }

		Debug.Log( "砝码排序" );
    }

    /// <summary>
    /// Same as HandleIDSortEvent but for the player-count sort. The sibling page reaches it by name
    /// through SendMessage.
    /// </summary>
    private void HandleHumanCountSortEvent()
    {
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        int nowSortType = GetSortType(TYPE_SORT_PLAYER_UP);
        if( mRoomList != null )
        {
            RefreshList(nowSortType);
        }

		Debug.Log( "人数排序" );
    }

    /// <summary>
    /// A page whose GameObject name ends with "v" never sends the player-count request. Every page
    /// lays out its visible rows each frame, so scrolling needs no other callback.
    /// </summary>
    void Update()
    {
        if (gameObject.name.EndsWith("v") == false)
        {
            if (Time.time > mNextQueryJeackPotTime)
            {
                // The timer is only pushed forward when a request is sent. While mNowRoomType is
                // negative the check runs every frame and sends nothing.
                if (mNowRoomType >= 0)
                {
                    mNextQueryJeackPotTime = Time.time + 10.0f;
                    LobbyManager.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType)mNowRoomType);
                }
            }
        }
        UpdateListTable();
    }

    /// <summary>
    /// Unsubscribes only if the notifier still exists, which avoids creating it again during
    /// teardown. It also restores all four screen orientations for whatever page comes next.
    /// </summary>
    void OnDestroy()
    {
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1, OnEventProcRoomList);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, HandleRefreshJettonMessage);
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
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = true;
    }

    /// <summary>
    /// Listeners added here are removed in OnDisable, so disabling and enabling the page does not
    /// stack them. Tab clicks go through EventTriggerListener and not through Button.onClick.
    /// </summary>
    void OnEnable()
    {
        mHomeButton.onClick.AddListener(OnHomeClick);
        mQuickStartButton.onClick.AddListener(OnQuickStartClick);
        mCashierButton.onClick.AddListener(OnCashierClick);
        mRoomIDSortButton.onClick.AddListener(OnRoomIDSortButtonClick);
        mRoomChipsSortButton.onClick.AddListener(OnRoomChitsSortButtonClick);
        mRoomHumanCountSortButton.onClick.AddListener(OnRoomHumanCountSortButtonClick);
        for ( int i = 0 ; i != mRoomTapArray.Length ; ++i )
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick += onTapClicked;
        }
    }

    void OnDisable()
    {
        mHomeButton.onClick.RemoveListener(OnHomeClick);
        mQuickStartButton.onClick.RemoveListener(OnQuickStartClick);
        mCashierButton.onClick.RemoveListener(OnCashierClick);
        mRoomIDSortButton.onClick.RemoveListener(OnRoomIDSortButtonClick);
        mRoomChipsSortButton.onClick.RemoveListener(OnRoomChitsSortButtonClick);
        mRoomHumanCountSortButton.onClick.RemoveListener(OnRoomHumanCountSortButtonClick);
        for ( int i = 0 ; i != mRoomTapArray.Length ; ++i )
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick -= onTapClicked;
        }
    }

	/// <summary>
	/// Unsubscribes the room-list and player-count events before leaving, so this page stops
	/// handling replies. It subscribes again only if Start runs again.
	/// </summary>
	private void OnHomeClick()
	{
        Debug.Log( "返回主界面" );
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
		if( GlobalEventNotify.GetInstanceWithoutCreate() != null )
		{
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe( 1 , OnEventProcRoomList );
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe( 17 , HandleRefreshJettonMessage );
		}
		if( UILobbyForVerticalReal.GetInstance() != null )
		{
			UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
		}
	}

    private void OnQuickStartClick()
    {
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        Debug.Log( "快速开始" );
        // Opens the quick-seat page with this page's game id. If PageManager.bax returns null, or
        // the object has no UIQuickSeatPage, nothing happens.
        GameObject quickPageObj = PageManager.bax(PageManager.sx, false);
        if( quickPageObj != null )
        {
            UIQuickSeatPage quickSeatPage = quickPageObj.GetComponent<UIQuickSeatPage>();
            if( quickSeatPage != null )
            {
                quickSeatPage.OpenQuickSeatPage( mGameID );
            }
        }
    }

	private void OnCashierClick()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        Debug.Log("现金兑换");

        // Any build other than NORMAL_APP_LIVE_ID, and any Windows player, opens the page from
        // PageManager.uyb(). The live app on other platforms opens the UIBankGartaroPage from
        // PageManager.bae().
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
			GameObject bankpage = PageManager.bax(PageManager.uyb(), false);
            if (bankpage != null)
            {
                // IsBankRequireRule chooses which bank component is looked up on the same page
                // object. The vertical variant also takes a fourth argument, false.
                if (LoginManager.IsBankRequireRule)
                {
                    var bankPageVertical = bankpage.GetComponent<UIBankPageForVertical>();
                    if(bankPageVertical!=null)
                    {
                        bankPageVertical.OpenBankPage(false, true, string.Empty, false);                
                    }
                }
                else
                {
                    var bankPageScrip = bankpage.GetComponent<UIBankPage>();
                    if (bankPageScrip != null)
                    {
                        bankPageScrip.OpenBankPage(false, true, string.Empty);
                    }
                }
            }

        }
        else
        {
            GameObject bankpage = PageManager.bax(PageManager.bae(), false);
            if (bankpage != null)
            {
                var bankPageScrip = bankpage.GetComponent<UIBankGartaroPage>();
                if (bankPageScrip != null)
                {
                    bankPageScrip.OpenBankPage(false, true, string.Empty);
                }
            }
        }

	}

    /// <summary>
    /// Sorts this page, then calls the same handler by name on the other child of the parent. 1 -
    /// siblingIndex maps index 0 to 1 and 1 to 0, so the parent is expected to hold two copies of
    /// the page at those indices. Any exception, such as a missing sibling, is only logged.
    /// </summary>
    private void OnRoomIDSortButtonClick()
    {
        HandleIDSortEvent();
        try
        {
            int siblingIndex = transform.GetSiblingIndex();
            transform.parent.GetChild(1 - siblingIndex).SendMessage("HandleIDSortEvent");
        }
        catch (Exception e)
        {
            Debug.Log("send message to another script is error " + e.Message);
        }
    }

    private void OnRoomChitsSortButtonClick()
    {
        HandleChipsSortEvent();
        try
        {
            int siblingIndex = transform.GetSiblingIndex();
            transform.parent.GetChild(1 - siblingIndex).SendMessage("HandleChipsSortEvent");
        }
        catch (Exception e)
        {
            Debug.Log("send message to another script is error " + e.Message);
        }
    }

    private void OnRoomHumanCountSortButtonClick()
    {
        HandleHumanCountSortEvent();
        try
        {
            int siblingIndex = transform.GetSiblingIndex();
            transform.parent.GetChild(1 - siblingIndex).SendMessage("HandleHumanCountSortEvent");
        }
        catch (Exception e)
        {
            Debug.Log("send message to another script is error " + e.Message);
        }
    }

    /// <summary>
    /// Works out the sort that a header click should apply from the current sort. The first click
    /// on a column gives ascending, and a click on the column already ascending gives descending.
    /// The id column is the exception: because NORMAL looks like id ascending, its first click
    /// gives ID_DOWN. Example: the current sort is JETTON_DOWN and the chips header is clicked; the
    /// type is not JETTON_UP, so JETTON_UP (3) is returned.
    /// </summary>
    private int GetSortType( int typeNow )
    {
        if( typeNow == TYPE_SORT_ID_UP ) 
        {
            if( mNowSortType == typeNow || mNowSortType == TYPE_SORT_NORMAL )
            {
                return TYPE_SORT_ID_DOWN;
            }
        }else if( typeNow == TYPE_SORT_JETTON_UP )
        {
            if( mNowSortType == typeNow )
            {
                return TYPE_SORT_JETTON_DOWN;
            }
        }else if( typeNow == TYPE_SORT_PLAYER_UP )
        {
            if( mNowSortType == typeNow )
            {
                return TYPE_SORT_PLAYER_DOWN;
            }
        }

        return typeNow;
    }

    /// <summary>
    /// Rebuilds the table for a sort type. It stores the sort, updates the header UI, filters
    /// mRoomList into mRoomListCache, sorts it, and sizes the content to count times row height. It
    /// then scrolls to the top, hides every pooled row and places the visible rows again. All rows
    /// are hidden first so that rows for rooms that were filtered out or moved are not reused at
    /// old offsets.
    /// </summary>
    private void RefreshList( int sortType )
    {
        mNowSortType = sortType;
        UpdateSortButtonUI();
        mRoomListCache.Clear();
        if (mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                bool bIsConcat = false;
                if(mNowSearchRoomNumber == -1)
                {
                    bIsConcat = true;
                }else
                {
                    // Matches by suffix on the id string. A search of 7 keeps rooms "7", "17" and
                    // "107", and a search typed as "07" parses to 7 and matches the same rooms.
                    if (mRoomList[i].roomId.EndsWith(mNowSearchRoomNumber.ToString()))
                    {
                        bIsConcat = true;
                    }
                }

                if(bIsConcat == true)
                {
                    mRoomListCache.Add(mRoomList[i]);
                }
            }
            UpdateSortInfo();
            var tmpSizeV2 = mTableRootObj.GetComponent<RectTransform>().sizeDelta;
            // Every row has the height of the first pooled item, so mItemCache must have at least
            // one entry. Example: 30 rooms with 80-unit rows give a content height of 2400.
            tmpSizeV2.y = mRoomListCache.Count * mItemCache[0].GetComponent<RectTransform>().sizeDelta.y;
            mTableRootObj.GetComponent<RectTransform>().sizeDelta = tmpSizeV2;
            mTableRootObj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            for (int i = 0; i < mItemCache.Length; i++)
            {
                mItemCache[i].gameObject.SetActive(false);
            }
            UpdateListTable();

        }else
        {
            Debug.Log( "roomList is null" );
        }
    }

    /// <summary>
    /// Virtualized layout: only rows from two above the scroll position to 14 rows past that start
    /// are shown, using the fixed pool of items. Example: item height 80 and content y 410 give
    /// 410/80 = 5, minus 2, so the start is 3 and rows 3 to 16 are shown. Both values are cast to
    /// int before dividing, so the division truncates.
    /// </summary>
    public void UpdateListTable()
    {
        int tmpFirstIndex = 0;
        float itemHeight = mItemCache[0].gameObject.GetComponent<RectTransform>().sizeDelta.y;
        tmpFirstIndex = (int)mTableRootObj.GetComponent<RectTransform>().anchoredPosition.y / (int)itemHeight - 2;
        int tmpEndIndex = tmpFirstIndex + 14;
        for ( int i = 0; i < mItemCache.Length; i++)
		{
			// IndexOf returns -1 for a room that is no longer in mRoomListCache, and -1 is below
			// any start of 0 or more, so such rows are hidden.
			if (mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) < tmpFirstIndex || mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) >= tmpEndIndex )
			{
				mItemCache[i].gameObject.SetActive(false);
			}
		}
        UIPointGameHallPageItem tmpItemCache = null;
        RoomInfo tmpInfo = null;
        // A negative start, which happens near the top, is clamped to 0. The end is not clamped,
        // so near the top fewer than 14 rows are shown.
        for (int i = tmpFirstIndex >= 0 ? tmpFirstIndex : 0; i < mRoomListCache.Count && i < tmpEndIndex; i++ )
		{
            tmpInfo = mRoomListCache[i];
            bool bIsExist = false;
            for (int j = 0; j < mItemCache.Length; j++)
            {
                // A room is taken as already shown when an active row holds the same RoomInfo.
                // Rows that stay in range keep their place and are not rebuilt.
                if (mItemCache[j].gameObject.activeSelf && mItemCache[j].mFixRoomInfo.Equals(tmpInfo) )
                {
                    bIsExist = true;
                }
            }
            if (bIsExist == false)
            {
                
                tmpItemCache = null;
                for (int j = 0; j < mItemCache.Length; j++)
                {
                    if (mItemCache[j].gameObject.activeSelf == false)
                    {
                        tmpItemCache = mItemCache[j];
                        break;
                    }
                }
                // If every pooled item is active, the room gets no row until one is freed, so the
                // pool size limits how many rows can be visible at once.
                if (tmpItemCache != null)
                {
                    tmpItemCache.gameObject.name = tmpInfo.roomId;
                    tmpItemCache.gameObject.SetActive(true);
                    Vector2 tmpPos = Vector2.zero;
                    // Rows are placed down from the top by their index in mRoomListCache, not by
                    // their slot in the pool.
                    tmpPos.y = -(i * itemHeight);
                    tmpItemCache.GetComponent<RectTransform>().anchoredPosition = tmpPos;

                    tmpItemCache.SetRoomInfo( mGameID , tmpInfo );
                }
            }
		}
    }

    void onSearchChanged( string str )
    {
		RefreshListOnSearchRoomChanged();
    }
    /// <summary>
    /// Parses the search box text. An empty, non-numeric or negative entry becomes -1, which turns
    /// the filter off. The list is then rebuilt with the current sort. Nothing happens while no
    /// room list is loaded.
    /// </summary>
    private void RefreshListOnSearchRoomChanged()
    {
        if (mRoomList != null)
        {
            string searchRoomStr = mSearchInputField.text;
            int SearchRoomNumber = -1;
            if( searchRoomStr == null || searchRoomStr == string.Empty )
            {
                SearchRoomNumber = -1;
            }else
            {
                if( int.TryParse( searchRoomStr , out SearchRoomNumber ) == false )
                {
                    SearchRoomNumber = -1;
                }
            }
            if( SearchRoomNumber < 0 )
            {
                SearchRoomNumber = -1;
            }
            mNowSearchRoomNumber = SearchRoomNumber;
            RefreshList(mNowSortType);
        }
    }

    /// <summary>
    /// Highlights the button for the active sort and grays the other two. It shows only that
    /// column's arrow, turned 180 degrees about X for descending. NORMAL is shown the same as id
    /// ascending.
    /// </summary>
    private void UpdateSortButtonUI()
	{
        // Both color blocks are copies of the id button's colors and differ only in normalColor,
        // so all three buttons end up sharing the id button's other state colors.
        ColorBlock bt3Color = new ColorBlock();
        bt3Color = mRoomIDSortButton.colors;
        bt3Color.normalColor = mOrderButtonNormalColor;

        ColorBlock btGrayColor = new ColorBlock();
        btGrayColor = mRoomIDSortButton.colors;
        btGrayColor.normalColor = mOrderButtonGrayColor;

        if ( mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP )
        {
            mRoomIDSortButton.colors = bt3Color;
            mRoomChipsSortButton.colors = btGrayColor;
            mRoomHumanCountSortButton.colors = btGrayColor;
            mRoomIDSortArrow.gameObject.SetActive(true);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomIDSortArrow.transform.localRotation = Quaternion.Euler( 0 , 0 , 0 );
        }else if( mNowSortType == TYPE_SORT_ID_DOWN )
        {
            mRoomIDSortButton.colors = bt3Color;
            mRoomChipsSortButton.colors = btGrayColor;
            mRoomHumanCountSortButton.colors = btGrayColor;
            mRoomIDSortArrow.gameObject.SetActive(true);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomIDSortArrow.transform.localRotation = Quaternion.Euler( 180 , 0 , 0 );
        }else if( mNowSortType == TYPE_SORT_JETTON_UP )
        {
            mRoomIDSortButton.colors = btGrayColor;
            mRoomChipsSortButton.colors = bt3Color;
            mRoomHumanCountSortButton.colors = btGrayColor;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler( 0 , 0 , 0 );
        }else if( mNowSortType == TYPE_SORT_JETTON_DOWN )
        {
            mRoomIDSortButton.colors = btGrayColor;
            mRoomChipsSortButton.colors = bt3Color;
            mRoomHumanCountSortButton.colors = btGrayColor;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler( 180 , 0 , 0 );
        }else if( mNowSortType == TYPE_SORT_PLAYER_UP )
        {
            mRoomIDSortButton.colors = btGrayColor;
            mRoomChipsSortButton.colors = btGrayColor;
            mRoomHumanCountSortButton.colors = bt3Color;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler( 0 , 0 , 0 );
        }else if( mNowSortType == TYPE_SORT_PLAYER_DOWN )
        {
            mRoomIDSortButton.colors = btGrayColor;
            mRoomChipsSortButton.colors = btGrayColor;
            mRoomHumanCountSortButton.colors = bt3Color;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler( 180 , 0 , 0 );
        }

    }
    /// <summary>
    /// Builds mRoomList from the reply and then adds attributes in passes: fast rooms, max-member
    /// group, player counts, min/max coins and blinds. Each field is a comma list whose entries are
    /// either single ids or inclusive "a-b" ranges; for example "1-3,7" gives rooms 1, 2, 3 and 7.
    /// Empty entries, such as the one after a trailing comma, are skipped.
    /// </summary>
    private void HandleQueryRoomList(ClientProto.SC_CMD_QUERY_ROOMLIST cmd)
    {
        if (mGameID != cmd.body.gameid)
        {
            return;
        }
        ClientProto.RoomList roomList = cmd.body.roomList;
        string[] totalRoomArray = roomList.roomId.Split(',');
        mRoomList = new List<RoomInfo>();
        for (int i = 0; i < totalRoomArray.Length; i++)
        {
            if (totalRoomArray[i] == null || totalRoomArray[i] == string.Empty)
            {
                continue;
            }
            if (totalRoomArray[i].IndexOf("-") >= 0)
            {
                string[] tmpArr = totalRoomArray[i].Split('-');
                // The range ends are parsed as integers, so the ids stored are the numbers written
                // as text; "01-02" becomes rooms "1" and "2". A range with a start above its end
                // adds no rooms.
                for (int j = int.Parse(tmpArr[0]); j <= int.Parse(tmpArr[1]); j++)
                {
                    RoomInfo tmpRoomInfo = new RoomInfo();
                    tmpRoomInfo.roomId = "" + j;
                    mRoomList.Add(tmpRoomInfo);
                }
            
            }else
            {
                RoomInfo tmpRoomInfo = new RoomInfo();
                tmpRoomInfo.roomId = "" +totalRoomArray[i];
                mRoomList.Add(tmpRoomInfo);
            }
        }
        // From here on, ids only change rooms already in mRoomList. An id with no matching room is
        // ignored, and if an id appears twice only its first room is updated.
        totalRoomArray = roomList.fastRoom.Split(',');
        for (int i = 0; i < totalRoomArray.Length; i++)
        {
            if (totalRoomArray[i] == null || totalRoomArray[i] == string.Empty)
            {
                continue;
            }
            if (totalRoomArray[i].IndexOf("-") >= 0)
            {
                string[] tmpArr = totalRoomArray[i].Split('-');
                for (int j = int.Parse(tmpArr[0]); j <= int.Parse(tmpArr[1]); j++)
                {
                    UpdateFastList(j+"");
                }
            
            }else
            {
                UpdateFastList(totalRoomArray[i]);
            }
        }
        // Each string in maxMemberRoomId is a group; rooms listed in the string at position l get
        // maxMemberRoomInt = l.
        for (int l = 0; l < roomList.maxMemberRoomId.Length; l++)
        {
            totalRoomArray = roomList.maxMemberRoomId[l].Split(',');
            for (int i = 0; i < totalRoomArray.Length; i++)
            {
                if (totalRoomArray[i] == null || totalRoomArray[i] == string.Empty)
                {
                    continue;
                }
                if (totalRoomArray[i].IndexOf("-") >= 0)
                {
                    string[] tmpArr = totalRoomArray[i].Split('-');
                    for (int j = int.Parse(tmpArr[0]); j <= int.Parse(tmpArr[1]); j++)
                    {
                        UpdateMaxMemberList(j + "" , l);
                    }

                }
                else
                {
                    UpdateMaxMemberList(totalRoomArray[i] , l);
                }
            }
        }
        // Player counts use a different format, a start id plus consecutive counts; see
        // UpdatePlayerCount.
        UpdatePlayerCount( cmd.body.playerCount );


        for (int j = 0; j < cmd.body.roomList.minMax.Length; j++)
        {
            totalRoomArray = cmd.body.roomList.minMax[j].room.Split(',');
            for (int i = 0; i < totalRoomArray.Length; i++)
            {
                if (totalRoomArray[i] == null || totalRoomArray[i] == string.Empty)
                {
                    continue;
                }
                if (totalRoomArray[i].IndexOf("-") >= 0)
                {
                    string[] tmpArr = totalRoomArray[i].Split('-');
                    for (int k = int.Parse(tmpArr[0]); k <= int.Parse(tmpArr[1]); k++)
                    {
                        UpdateMinMaxInfo(k+"" , cmd.body.roomList.minMax[j].min , cmd.body.roomList.minMax[j].max );
                    }

                }
                else
                {
                    UpdateMinMaxInfo(totalRoomArray[i] , cmd.body.roomList.minMax[j].min , cmd.body.roomList.minMax[j].max);
                }
            }
        }

        for (int j = 0; j < cmd.body.roomList.blind.Length; j++)
        {
            totalRoomArray = cmd.body.roomList.blind[j].room.Split(',');
            for (int i = 0; i < totalRoomArray.Length; i++)
            {
                if (totalRoomArray[i] == null || totalRoomArray[i] == string.Empty)
                {
                    continue;
                }
                if (totalRoomArray[i].IndexOf("-") >= 0)
                {
                    string[] tmpArr = totalRoomArray[i].Split('-');
                    for (int k = int.Parse(tmpArr[0]); k <= int.Parse(tmpArr[1]); k++)
                    {
                        UpdateBlindInfo(k + "", cmd.body.roomList.blind[j].small, cmd.body.roomList.blind[j].big);
                    }
                }
                else
                {
                    UpdateBlindInfo(totalRoomArray[i], cmd.body.roomList.blind[j].small, cmd.body.roomList.blind[j].big);
                }
            }
        }

    }

    /// <summary>
    /// Writes consecutive counts starting at startRoomId. Example: startRoomId "10" and count
    /// "3,,5" give room 10 three players, room 11 zero and room 12 five. The method does nothing
    /// when the message or its count string is null.
    /// </summary>
    private void UpdatePlayerCount(ClientProto.RoomPlayerCount cmd)
    {
        if( cmd == null || cmd.count == null )
        {
            return;
        }
        string[] countArr = cmd.count.Split( ',' );
        int startInt = int.Parse( cmd.startRoomId );
        for ( int i = int.Parse( cmd.startRoomId ); i < int.Parse( cmd.startRoomId) + countArr.Length; i++)
        {
            if( countArr[ i - startInt ] == null || countArr[i - startInt ] == string.Empty )
            {
                UpdatePlayerCountByID( i + "" , 0 );
            }else
            {
                UpdatePlayerCountByID( i + "" , int.Parse( countArr[ i - startInt ] ) );
            }
        }
    }

    /// <summary>
    /// Asks each active row under the table root to refresh its member count from the data
    /// UpdatePlayerCount has just written. It does not sort or filter again, so the row order can
    /// fall behind the counts until the next RefreshList.
    /// </summary>
    private void RefreshItemInfo()
    {
        UIPointGameHallPageItem tmpItemObj;
		for ( int i = 0 ; i < mTableRootObj.transform.childCount ; ++i )
		{
			tmpItemObj = mTableRootObj.transform.GetChild(i).GetComponent<UIPointGameHallPageItem>();
            if(tmpItemObj.gameObject.activeSelf)
            {
                tmpItemObj.RefreshMemberCount();
            }
		}

    }
	/// <summary>
	/// Sorts mRoomListCache in place for the current sort. NORMAL and ID_UP keep the server's
	/// order. The chips and player sorts break ties by ascending room id, even when the main order
	/// is descending. Every comparer parses roomId as an integer.
	/// </summary>
	private void UpdateSortInfo()
	{
        if( mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP )
        {

        }else if( mNowSortType == TYPE_SORT_ID_DOWN )
        {
            mRoomListCache.Sort(delegate(RoomInfo a, RoomInfo b){
                return int.Parse(b.roomId)-int.Parse(a.roomId);
            });
        }else if( mNowSortType == TYPE_SORT_JETTON_UP )
        {
            mRoomListCache.Sort(delegate(RoomInfo a, RoomInfo b){
                if (a.blindSmall == b.blindSmall)
                {
                    return int.Parse(a.roomId)-int.Parse(b.roomId);
                }else
                {
                    return a.blindSmall-b.blindSmall;
                }
            });
        }else if( mNowSortType == TYPE_SORT_JETTON_DOWN )
        {
            mRoomListCache.Sort(delegate(RoomInfo a, RoomInfo b){
                if (a.blindSmall == b.blindSmall)
                {
                    return int.Parse(a.roomId)-int.Parse(b.roomId);
                }else
                {
                    return b.blindSmall-a.blindSmall;
                }
            });
        }else if( mNowSortType == TYPE_SORT_PLAYER_UP )
        {
            mRoomListCache.Sort(delegate(RoomInfo a, RoomInfo b){
                if (a.playerCount == b.playerCount)
                {
                    return int.Parse(a.roomId)-int.Parse(b.roomId);
                }else
                {
                    return a.playerCount-b.playerCount;
                }
            });
        }else if( mNowSortType == TYPE_SORT_PLAYER_DOWN )
        {
            mRoomListCache.Sort(delegate(RoomInfo a, RoomInfo b){
                if (a.playerCount == b.playerCount)
                {
                    return int.Parse(a.roomId)-int.Parse(b.roomId);
                }else
                {
                    return b.playerCount-a.playerCount;
                }
            });
        }
	}
    /// <summary>
    /// Sets the coin limits on the first room with this id and returns; an unknown id does nothing.
    /// </summary>
    private void UpdateMinMaxInfo(string roomId, long min, long max)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomId)
            {
                mRoomList[i].minCoin = min;
                mRoomList[i].maxCoin = max;
                return;
            }
        }
    }
    /// <summary>
    /// Marks the first room with this id as a fast room.
    /// </summary>
    private void UpdateFastList(string roomId)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomId)
            {
                mRoomList[i].isFastRoom = true;
                return;
            }
        }
    }
    /// <summary>
    /// Stores the position of the maxMemberRoomId string that listed this room.
    /// </summary>
    private void UpdateMaxMemberList(string roomId , int index)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomId)
            {
                mRoomList[i].maxMemberRoomInt = index;
                return;
            }
        }
    }
    /// <summary>
    /// Unlike the other setters this checks for null, because HandleRefreshJettonMessage reaches it
    /// through UpdatePlayerCount even while mRoomList is null after a tab click.
    /// </summary>
    private void UpdatePlayerCountByID(string roomId, int playerCount)
    {
        if (mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                if (mRoomList[i].roomId == roomId)
                {
                    mRoomList[i].playerCount = playerCount;
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Sets both blinds on the first room with this id; blindSmall is the value the chips sort
    /// compares.
    /// </summary>
    private void UpdateBlindInfo(string roomId, int small , int big )
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == roomId)
            {
                mRoomList[i].blindSmall = small;
                mRoomList[i].blindBig = big;
                return;
            }
        }
    }

	/// <summary>
	/// Tab objects must be named with their index as an integer, because the name is parsed here.
	/// The list is cleared and the sort is reset so that no sort or search acts on the old tab's
	/// rooms. The request uses room type index + 2, the same value used for polling.
	/// </summary>
	private void onTapClicked(GameObject go, PointerEventData evt)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
		int index = int.Parse(go.name);
		UpdateSelectTapInfo(index);
        mNowSortType = 0;
        mRoomList = null;
        mNowRoomType = index + 2;
        LobbyManager.GetInstance().RequestRoomList(mGameID, index + 2);
    }

    /// <summary>
    /// Highlights the tab, stores the room type and requests that list. The check only rejects
    /// indices above the tab count. A negative index still requests index + 2 but highlights tab 0.
    /// </summary>
    private void UpdateSelectTapInfo(string gameID, int index)
    {
		if( index > mRoomTapArray.Length )
		{
			return;
		}
		UpdateSelectTapInfo( index );
        mNowRoomType = index + 2;
        LobbyManager.GetInstance().RequestRoomList(gameID, index + 2);
    }

    /// <summary>
    /// Resets every tab, hiding its child "Image" and making its "Text" black, then marks one tab
    /// with the image and white text. A negative roomType selects tab 0.
    /// </summary>
    void UpdateSelectTapInfo(int roomType )
    {
        for (int i = 0; i < mRoomTapArray.Length; i++)
        {
            
            var tmpGo = mRoomTapArray[i].transform.Find("Image").gameObject;
            if (tmpGo != null)
            {
                tmpGo.SetActive(false);
            }
            var tmpTextTra = mRoomTapArray[i].transform.Find("Text");
            if (tmpTextTra != null)
            {
                var tmpText = tmpTextTra.GetComponent<Text>();
                if (tmpText != null)
                {
                    tmpText.color = Color.black;
                }
            }
            
            
        }

        var tmpGo1 = mRoomTapArray[roomType < 0 ? 0 : roomType].transform.Find("Image").gameObject ;
        if (tmpGo1 != null)
        {
            tmpGo1.SetActive(true);
        }
        var tmpTextGo1 = mRoomTapArray[roomType < 0 ? 0 : roomType].transform.Find("Text").gameObject ;
        if (tmpTextGo1 != null)
        {
            var tmpText = tmpTextGo1.GetComponent<Text>();
            if (tmpText != null)
            {
                tmpText.color = Color.white;
            }
        }       

    }

    /// <summary>
    /// Forces LandscapeLeft as soon as the page is created; Start later allows both landscape
    /// sides.
    /// </summary>
    void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;

    }

    /// <summary>
    /// One room row. HandleQueryRoomList sets roomId, which must parse as an integer for sorting,
    /// and the later passes fill in the other fields. Rows are matched to rooms by object
    /// reference.
    /// </summary>
    public class RoomInfo
    {
        public string roomId;
        public int roomIndex;
        /// <summary>
        /// Index of the maxMemberRoomId group that listed this room; 0 if no group did.
        /// </summary>
        public int maxMemberRoomInt;
        public int playerCount;
        public bool isFastRoom;
        public long minCoin;
        public long maxCoin;
        public int blindSmall;
        public int blindBig;
    }
}
