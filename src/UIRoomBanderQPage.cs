/*
 * Runs a room list page that shows the same rooms in two layouts at once: fields without the _v
 * suffix drive one layout and their _v twins drive the other. Room data comes in through
 * GlobalEventNotify events 1 and 17. Event 1 rebuilds mRoomList from range-encoded id strings and
 * fills in capacity, blinds, limits and player counts; event 17 refreshes player counts, and
 * Update asks for it again every 10 seconds. freshRoomList filters mRoomList by the search number
 * into mRoomListCache and sorts it. RefreshPosTableItem then rebinds a fixed pool of row views to
 * the rows near the scroll position. initRoomBanderQ or initRoomBanderQ_v must run first to set
 * the game id and subscribe.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using ClientProto;

/// <summary>
/// All serialized references must be assigned in the inspector, because OnEnable, the sort handlers
/// and the tab code use them without null checks.
/// </summary>
public class UIRoomBanderQPage : MonoBehaviour
{
    //砝码按钮，人数按钮，返回按钮，现金兑换按钮，快速开始按钮， ID按钮
    [SerializeField]
    private UnityEngine.UI.Button mHomeButton;
    [SerializeField]
    private UnityEngine.UI.Button mCashierButton;
    [SerializeField]
    private UnityEngine.UI.Button mQuickStartButton;
    [SerializeField]
    private UnityEngine.UI.Button mRoomIDSortButton;
    [SerializeField]
    private UnityEngine.UI.Button mRoomStakesSortButton;
    [SerializeField]
    private UnityEngine.UI.Button mRoomHumanCountSortButton;

    /// <summary>
    /// The _v fields mirror the fields above for the second layout, and most handlers update both
    /// sets together, so a behaviour change to one set usually needs the same change to its twin.
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Button mHomeButton_v;
    [SerializeField]
    private UnityEngine.UI.Button mCashierButton_v;
    [SerializeField]
    private UnityEngine.UI.Button mQuickStartButton_v;
    [SerializeField]
    private UnityEngine.UI.Button mRoomIDSortButton_v;
    [SerializeField]
    private UnityEngine.UI.Button mRoomStakesSortButton_v;
    [SerializeField]
    private UnityEngine.UI.Button mRoomHumanCountSortButton_v;


    /// <summary>
    /// Each tab's GameObject name must be integer text, because HandleRoomTapClickEvent parses it
    /// as the tab index. Tab index i maps to room type i + 2, and each tab needs children named
    /// "Image" and "Text".
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Button[] mRoomTapArray;

    [SerializeField]
    private UnityEngine.UI.Button[] mRoomTapArray_v;

    //搜索房間號
    [SerializeField]
    private UnityEngine.UI.InputField mSearchInputField;

    [SerializeField]
    private UnityEngine.UI.InputField mSearchInputField_v;

    //列表根節點
    [SerializeField]
    private GameObject mTableRootObj;
    [SerializeField]
    private GameObject mTableRootObj_v;

    //列表滚动
    [SerializeField]
    private UnityEngine.UI.ScrollRect mTableScroll;
    [SerializeField]
    private UnityEngine.UI.ScrollRect mTableScroll_v;

    /// <summary>
    /// Template row whose RectTransform height sets both the row spacing of the first layout and
    /// the content height of the scroll area.
    /// </summary>
    [SerializeField]
    private UnityEngine.Transform mTableItemObj;

    [SerializeField]
    private Transform mTableItemObj_v;

    //item cache
    [SerializeField]
    private UIRoomBanderQPageItem[] mItemCache;
    [SerializeField]
    private UIRoomBanderQPageItem[] mItemCache_v;

    /// <summary>
    /// Holds one room's state, filled in several passes by UpdateRoomList. memberCountToChange
    /// receives player counts and is the key for the player sorts; memberCount receives the minMax
    /// max value and is the key for the chip sorts; memberMaxCount receives a group index.
    /// </summary>
    public class FixRoomInfo
    {
        public string roomId;			//房间ID
        public int memberMaxCount;		//总人数
        public int memberCount;			//当前人数
        public int memberCountToChange;	//需要变化的人数
        public long minChips;			//最小砝码
        public long maxChips;			//最大砝码
        public int playerCount;			//牌桌上人的个数
    };
    //成功進入房間后，返回的房間信息
    private List<FixRoomInfo> mRoomList;
    //自己缓存的排序数组
    private List<FixRoomInfo> mRoomListCache = new List<FixRoomInfo>();

    //當前可使用排序 RankType	
    public const int TYPE_SORT_NORMAL		= 0;
    /// <summary>
    /// A sort button passes its odd value to ResetSortTag, which returns the even partner when that
    /// button is already active, so repeated presses toggle 1/2, 3/4 or 5/6.
    /// </summary>
    public const int TYPE_SORT_ID_UP		= 1;
    public const int TYPE_SORT_ID_DOWN		= 2;
    public const int TYPE_SORT_JETTON_UP	= 3;
    public const int TYPE_SORT_JETTON_DOWN	= 4;
    public const int TYPE_SORT_PLAYER_UP	= 5;
    public const int TYPE_SORT_PLAYER_DOWN	= 6;
    /// <summary>
    /// Sort applied by the last freshRoomList call. A tab click resets it to TYPE_SORT_NORMAL, and
    /// each room list reply sets it to TYPE_SORT_PLAYER_DOWN.
    /// </summary>
    private int mNowSortType;

    /// <summary>
    /// -1 means no search filter. Any other value keeps only rooms whose id ends with that number's
    /// decimal text.
    /// </summary>
    private int mNowSearchRoomNumber = -1;

    /// <summary>
    /// Number of rows kept bound from the first visible index, e.g. a first visible index of 5
    /// keeps indexes 5 to 16.
    /// </summary>
    private readonly int ITEM_COUNT_MAX	= 12;
    /// <summary>
    /// First-layout row origin; row x is placed at Y minus x times the template row height.
    /// </summary>
    private readonly int ITEM_POSITION_LOCAL_X = 450;
    private readonly int ITEM_POSITION_LOCAL_Y	= -25;
    /// <summary>
    /// Second-layout row origin; rows there step down by a fixed 64 units.
    /// </summary>
    private readonly int ITEM_POSITION_LOCAL_XS = 302;
    private readonly int ITEM_POSITION_LOCAL_YS	= -35;

    string mGameID;//游戏id
    /// <summary>
    /// Room type used for the periodic player-count request. It is tab index + 2, so the default 2
    /// is the first tab. Update polls only while this is non-negative.
    /// </summary>
    int mNowRoomType = 2;

	/// <summary>
	/// Time.time after which Update sends the next player-count request. It starts at 0, so the
	/// first eligible Update sends one at once.
	/// </summary>
	float mNextQueryJeackPotTime;	
	/// <summary>
	/// ResetSortTag(5) returns 5 or 6. Without a room list, only the arrow icons change and the
	/// sort type is not stored, because mNowSortType is set only inside freshRoomList.
	/// </summary>
	void HandleHumanCountSortEvent()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		
		int nNowSortType = ResetSortTag(5);

		if(mRoomList != null)
		{
			freshRoomList(nNowSortType);
		}
		Debug.Log("人数排序");
	}
	
	/// <summary>
	/// Same flow as the player sort, toggling between TYPE_SORT_JETTON_UP and
	/// TYPE_SORT_JETTON_DOWN.
	/// </summary>
	void HandleChipsSortEvent()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		
		int nNowSortType = ResetSortTag(3);

		if(mRoomList != null)
		{
			freshRoomList(nNowSortType);
		}
		Debug.Log("砝码排序");
	}
	
	/// <summary>
	/// Same flow as the other sort buttons, toggling between TYPE_SORT_ID_UP and TYPE_SORT_ID_DOWN.
	/// </summary>
	void HandleIDSortEvent()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		
		int nNowSortType = ResetSortTag(1);

		if(mRoomList != null)
		{
			freshRoomList(nNowSortType);
		}
		Debug.Log("ID排序");
	}
	
	/// <summary>
	/// The unsubscribe-then-subscribe pairs let this be called again, e.g. for a new game id. Tab
	/// -10 passes clickRoomTab's guards, highlights tab 0 because the sprite update clamps
	/// negatives to 0, and requests room type -8. mNowRoomType therefore becomes -8, which pauses
	/// Update's polling until a reply sets it from the server's room type.
	/// </summary>
	public void initRoomBanderQ(string gameID)
	{		
		mGameID = gameID;

		GlobalEventNotify.GetInstance().Unsubscribe(1,REQ_ROOM_LIST);
		GlobalEventNotify.GetInstance().Subscribe(1,REQ_ROOM_LIST);
		GlobalEventNotify.GetInstance().Unsubscribe(17, REQ_QUERY_ROOM_PLAYER_COUNT);
		GlobalEventNotify.GetInstance().Subscribe(17,REQ_QUERY_ROOM_PLAYER_COUNT);
		
		//标签页.分为快速区与竞技区		
		clickRoomTab(mGameID,-10);
	}
	
	/// <summary>
	/// Same body as initRoomBanderQ, so either entry point sets the page up for both layouts.
	/// </summary>
	public void initRoomBanderQ_v(string gameID)
	{		
		mGameID = gameID;

		GlobalEventNotify.GetInstance().Unsubscribe(1,REQ_ROOM_LIST);
		GlobalEventNotify.GetInstance().Subscribe(1,REQ_ROOM_LIST);
		GlobalEventNotify.GetInstance().Unsubscribe(17, REQ_QUERY_ROOM_PLAYER_COUNT);
		GlobalEventNotify.GetInstance().Subscribe(17,REQ_QUERY_ROOM_PLAYER_COUNT);
		
		//标签页.分为快速区与竞技区		
		clickRoomTab(mGameID,-10);
	}
	
	/// <summary>
	/// 點擊標籤頁
	/// </summary>
	/// <param name="Button">Button.</param>
	/// <param name="eventData">Event data.</param>
	void HandleRoomTapClickEvent (GameObject Button, PointerEventData eventData)
	{
		// int.Parse below throws if a tab's object name is not integer text.
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		
		//取得標籤的索引值
		int Index = int.Parse (Button.name);
		
		UpdateRoomTapButtonSprite(Index);
		
		// Dropping mRoomList makes sort clicks and search checks do nothing until the reply for
		// the new room type arrives and rebuilds the list.
		mNowSortType = 0;
		mRoomList = null;
		
		// e.g. tab 1 requests room type 3, and Update uses the same value for its player-count
		// polling.
		mNowRoomType = Index + 2;
		LobbyManager.GetInstance().RequestRoomList(mGameID, Index + 2);
	}
	/// <summary>
	/// 选择房间类型
	/// </summary>
	void clickRoomTab (string gameid,int tab)
	{
		// Both tab arrays are checked because UpdateRoomTapButtonSprite indexes into each of them
		// with the same index.
		if (tab > mRoomTapArray.Length)
			return;
		
		if (tab > mRoomTapArray_v.Length)
			return;
		
		UpdateRoomTapButtonSprite (tab);
		mNowRoomType = tab + 2;
		LobbyManager.GetInstance().RequestRoomList(gameid, tab + 2);
	}
	/// <summary>
	/// 砝碼人數商品化點擊選事件.
	/// </summary>
	/// <param name="nType">N type.</param>
	private int ResetSortTag(int nType)
	{
		
		// Each branch first shows the up arrow on both copies of the pressed button. If that
		// button's sort is already active, it flips to the down arrow and returns the even type.
		// Each button's child 1 must contain children named "IconArrowUp" and "IconArrowDown".
		// Arrows on the other buttons are not touched here.
		if(nType == 1)
		{
			mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
			mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
			
			mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
			mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
			
			
			// ID also flips when no sort has been applied yet (type 0), so the first ID press
			// after a tab change returns TYPE_SORT_ID_DOWN.
			if(mNowSortType == nType || mNowSortType == TYPE_SORT_NORMAL)
			{
				mRoomIDSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
				mRoomIDSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
				
				mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
				mRoomIDSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
				return TYPE_SORT_ID_DOWN;
			}
		}
		else if(nType == 3)
		{
			mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
			mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
			
			mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
			mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
			
			if(mNowSortType == nType)
			{
				mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
				mRoomStakesSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
				
				mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
				mRoomStakesSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
				return TYPE_SORT_JETTON_DOWN;
			}
		}
		else if(nType == 5)
		{
			mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
			mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
			
			mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(true);
			mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(false);
			
			if(mNowSortType == nType)
			{
				mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
				mRoomHumanCountSortButton.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
				
				mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowUp").gameObject.SetActive(false);
				mRoomHumanCountSortButton_v.transform.GetChild(1).Find("IconArrowDown").gameObject.SetActive(true);
				return TYPE_SORT_PLAYER_DOWN;
			}
		}
		// Switching from another column returns the odd type unchanged, e.g. 3. Any value other
		// than 1, 3 or 5 is returned as given.
		return nType;
	}

	//更新排序按钮的选中状态
	void UpdateSortTagButton()
	{
		// TYPE_SORT_NORMAL counts as ID selected. A sort type outside 0 to 6 leaves every button
		// as it was.
		if(mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP || mNowSortType == TYPE_SORT_ID_DOWN)
		{
			SetSortButtonSelected(mRoomIDSortButton, true);
			SetSortButtonSelected(mRoomHumanCountSortButton, false);
			SetSortButtonSelected(mRoomStakesSortButton, false);
			SetSortButtonSelected(mRoomIDSortButton_v, true);
			SetSortButtonSelected(mRoomHumanCountSortButton_v, false);
			SetSortButtonSelected(mRoomStakesSortButton_v, false);
		}
		else if(mNowSortType == TYPE_SORT_JETTON_UP || mNowSortType == TYPE_SORT_JETTON_DOWN)
		{
			SetSortButtonSelected(mRoomIDSortButton, false);
			SetSortButtonSelected(mRoomHumanCountSortButton, false);
			SetSortButtonSelected(mRoomStakesSortButton, true);
			SetSortButtonSelected(mRoomIDSortButton_v, false);
			SetSortButtonSelected(mRoomHumanCountSortButton_v, false);
			SetSortButtonSelected(mRoomStakesSortButton_v, true);
		}
		else if(mNowSortType == TYPE_SORT_PLAYER_UP || mNowSortType == TYPE_SORT_PLAYER_DOWN)
		{
			SetSortButtonSelected(mRoomIDSortButton, false);
			SetSortButtonSelected(mRoomHumanCountSortButton, true);
			SetSortButtonSelected(mRoomStakesSortButton, false);
			SetSortButtonSelected(mRoomIDSortButton_v, false);
			SetSortButtonSelected(mRoomHumanCountSortButton_v, true);
			SetSortButtonSelected(mRoomStakesSortButton_v, false);
		}
	}

	//第0个子节点为未选中，第1个子节点为选中
	void SetSortButtonSelected(UnityEngine.UI.Button sortButton, bool bSelected)
	{
		// ResetSortTag draws the arrows under child 1, so arrows are visible only on the selected
		// button.
		sortButton.transform.GetChild(0).gameObject.SetActive(!bSelected);
		sortButton.transform.GetChild(1).gameObject.SetActive(bSelected);
	}
	
	//竞技区
	private void REQ_ROOM_LIST(int id, object msgObj)
	{	
		// Handles event 1. The cast throws if the payload is not a QueryRoomListEvent.
		QueryRoomListEvent fsMsg = (QueryRoomListEvent)msgObj;
		SC_CMD_QUERY_ROOMLIST info = fsMsg.roomlist;
		
		//房间维护提示
		if(info.body.willShowMessage != null  && info.body.willShowMessage.Length > 0 )
		{
			int value = 0;
			string strMsg = string.Empty;
			// A numeric message is looked up as a LocKey, e.g. "105" becomes the localized text
			// for key 105. Any other text is shown as it is.
			if(int.TryParse(info.body.willShowMessage, out value)== true)
			{
				strMsg = LocManager.GetInstance().GetText((LocKey)value);
			}
			else
			{
				strMsg = info.body.willShowMessage;
			}

			if(strMsg != null && strMsg != string.Empty)
			{
				// Nothing is shown when the page object or its UIMessageBoxPage component is
				// missing.
				GameObject obj = PageManager.bax(PageManager.zt(), false);
				if(obj != null)
				{
					UIMessageBoxPage messagebox = obj.GetComponent<UIMessageBoxPage>();
					if(messagebox != null)
					{
						messagebox.ShowMessage(MessageBoxType.enMessageBoxType_OK,LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),strMsg,OnMessageBoxCallback);
					}
				}
			}
		}

		// UpdateRoomList replaces mRoomList only when the reply's gameid matches mGameID and an id
		// string is present. If an older list is still held, the steps below run on that older
		// list; if the list is null, as after a tab click, the error branch logs instead.
		UpdateRoomList(info);
		
		if(mRoomList != null)
		{
			// e.g. a reply with room type 3 highlights tab 1. This also resumes Update's polling
			// after init's negative room type.
			mNowRoomType = info.body.roomType;
			UpdateRoomTapButtonSprite( info.body.roomType - 2);
			
			// Each reply starts sorted by player count descending, whatever sort the user chose
			// before.
			freshRoomList(TYPE_SORT_PLAYER_DOWN);
			
			//发送消息给个人中心，显示这个玩家所有人拥有的现金
			mTableScroll.verticalNormalizedPosition = 1;
			mTableScroll_v.verticalNormalizedPosition = 1;
			LoginManager.GetInstance().SetAllCoin(info.body.allCoin);
			GlobalEventNotify.GetInstance().Fire(18,null);
		}
		else
		{
			Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
		}
	}

	private void OnMessageBoxCallback(MessageBoxResult btnStatus)
	{
		PageManager.bas(PageManager.zt());
	}

	//快速区
	void REQ_QUERY_ROOM_PLAYER_COUNT(int id, object msgObj)
	{
		// 刷新当前的房间人数，牌桌人数，竞技区砝码的上下限数值
		RoomPlayerCountEvent frMsg = (RoomPlayerCountEvent)msgObj;
		SC_CMD_QUERY_ROOM_PLAYER_COUNT RoomPlayerInfo = frMsg.roomPlayerCount;

		long jackpotCoin = RoomPlayerInfo.body.jackpotCoin;
		if(jackpotCoin > 99999999)
		{
			jackpotCoin = 99999999;
		}

		string jackpotCoinStr = CoinFormat.Grouped(jackpotCoin);
		string jackpotPlayerName = RoomPlayerInfo.body.jackpotName;

		// Counts are written into memberCountToChange of matching rooms, and visible rows then
		// redraw. The list is not re-sorted here, so under a player sort the order reflects counts
		// from the last freshRoomList call.
		HandleGetRoomPlayerCount(RoomPlayerInfo.body.roomList);

		refreshAll ();
	}

	//刷新所有显示中的房间
	void refreshAll()
	{
		// Only active rows are refreshed. Inactive pool rows are rebound through initItem when
		// RefreshPosTableItem reuses them.
		for(int x = 0; x < mItemCache.Length; x ++)
		{
			if(mItemCache[x].gameObject.activeSelf)
			{
				mItemCache[x].RefreshMemberCount();
			}
		}
		for(int x = 0; x < mItemCache_v.Length; x ++)
		{
			if(mItemCache_v[x].gameObject.activeSelf)
			{
				mItemCache_v[x].RefreshMemberCount();
			}
		}
	}

	/// <summary>
	/// Id strings are comma-separated. An entry containing "-" is an inclusive numeric range: each
	/// number gets "BQ" if even or "AQ" if odd, zero-padded to the width of the range start, e.g.
	/// "08-11" becomes BQ08, AQ09, BQ10, AQ11. Other entries are kept verbatim, so they must
	/// already carry the prefix for later lookups to match.
	/// </summary>
	void UpdateRoomList(ClientProto.SC_CMD_QUERY_ROOMLIST info){


		if (this.mGameID == info.body.gameid){
			ClientProto.RoomList room = info.body.roomList;				//房间列表
			if (room == null) 
				return;
			if (room.roomId == null) 
				return;
			
			string[] ids = room.roomId.Split (',');					//房间ID
			// The new list holds new FixRoomInfo objects. Pool rows still pointing at old objects
			// get an IndexOf of -1 and are released on the next refresh.
			mRoomList = new List<FixRoomInfo>();
			int i, j;
			for (i = 0; i < ids.Length; i++) {
				if (ids [i] == null || ids [i] == string.Empty) {
					continue;
				}
				if (ids [i].IndexOf ("-") >= 0) {
					string[] begendId = ids[i].Split('-');
					// Both bounds are parsed on every iteration. Non-numeric bounds throw
					// FormatException, and a start greater than the end adds nothing.
					for(j = int.Parse(begendId[0]); j <= int.Parse(begendId[1]); j ++)
					{
						FixRoomInfo model = new FixRoomInfo();
						model.roomId = (j % 2 == 0 ? "BQ" : "AQ") + j.ToString().PadLeft(begendId[0].Length, '0');
						mRoomList.Add(model);							
					}
				} else {
					FixRoomInfo model = new FixRoomInfo();
					model.roomId = ids[i].ToString();
					mRoomList.Add(model);
				}
			}
			
			int k;
			// The group's array index is the value stored as memberMaxCount, e.g. "10-11" at index
			// 4 gives BQ10 and AQ11 a memberMaxCount of 4. Ids not in mRoomList are ignored.
			for (i = 0; i < room.maxMemberRoomId.Length; i++) {//最大。扑克4人，龙虎是7或8
				string[] maxMebIds = room.maxMemberRoomId [i].Split (',');				
				for (j = 0; j < maxMebIds.Length; j++) {
					if (maxMebIds [j] == null || maxMebIds [j] == string.Empty) {
						continue;
					}
					if (maxMebIds [j].IndexOf ("-") >= 0) {
						string[] begendId = maxMebIds[j].Split('-');
						for(k = int.Parse(begendId[0]); k <= int.Parse(begendId[1]); k ++)
						{
							UpdateMaxMember((k % 2 == 0 ? "BQ" : "AQ") + k.ToString().PadLeft(begendId[0].Length, '0'),i);				
						}
					} else {
						UpdateMaxMember(maxMebIds[j],i);
					}
				}
			}

			//查询房间人数
			HandleGetRoomPlayerCount(info.body.playerCount);
			
			//赋值快速区的下限值
			for ( i = 0; i < info.body.roomList.blind.Length; i++) {
				// Counts, blinds and limits are applied only after the id list exists, because
				// each Update helper changes an existing row and skips ids it cannot find. Here
				// each group's small and big values become minChips and maxChips.
				ids = info.body.roomList.blind[i].room.Split (',');					//房间ID
				for (j = 0; j < ids.Length; j++) {
					if (ids [j] == null || ids [j] == string.Empty) {
						continue;
					}
					
					if (ids [j].IndexOf ("-") >= 0) {
						string[] begendId = ids[j].Split('-');
						
						for(k = int.Parse(begendId[0]); k <= int.Parse(begendId[1]); k ++)
						{
							UpdateMinMax((k % 2 == 0 ? "BQ" : "AQ") + k.ToString().PadLeft(begendId[0].Length, '0'),info.body.roomList.blind[i].small,info.body.roomList.blind[i].big);				
						}
					} else {
						UpdateMinMax(ids[j],info.body.roomList.blind[i].small,info.body.roomList.blind[i].big);
					}
				}
			}
			
			//赋值快速区的上限值
			for ( i = 0; i < info.body.roomList.minMax.Length; i++) {
				// The group's max value goes into memberCount, which is the key the chip sorts
				// compare.
				ids = info.body.roomList.minMax[i].room.Split (',');					//房间ID
				for (j = 0; j < ids.Length; j++) {
					if (ids [j] == null || ids [j] == string.Empty) {
						continue;
					}
					
					if (ids [j].IndexOf ("-") >= 0) {
						string[] begendId = ids[j].Split('-');

						for(k = int.Parse(begendId[0]); k <= int.Parse(begendId[1]); k ++)
						{
							UpdateMaxCoin((k % 2 == 0 ? "BQ" : "AQ") + k.ToString().PadLeft(begendId[0].Length, '0'),info.body.roomList.minMax[i].max);				
						}
					} else {
						UpdateMaxCoin(ids[j],info.body.roomList.minMax[i].max);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// startRoomId is two prefix characters followed by a number. Comma-separated position p
	/// belongs to room number start + p. e.g. startRoomId "BQ08" with counts "3,,5" gives room 08 a
	/// count of 3, room 09 a count of 0 (empty entry) and room 10 a count of 5. The prefix is
	/// rebuilt from parity and padded to a width of 2.
	/// </summary>
	private void HandleGetRoomPlayerCount(ClientProto.RoomPlayerCount roomPlayer)
	{
		string[] ids = roomPlayer.count.Split(',');
		int nStart	= int.Parse(roomPlayer.startRoomId.Substring(2));	//起始ID
		
		// The bound is recomputed on each pass but equals nStart + ids.Length, so every count
		// position is visited once.
		for(int tableId = int.Parse(roomPlayer.startRoomId.Substring(2)); tableId < int.Parse(roomPlayer.startRoomId.Substring(2)) + ids.Length; tableId ++)
		{
			if(ids[tableId - nStart] == null || ids[tableId - nStart] == string.Empty)
			{
				UpdateRoomMemberCount(tableId.ToString(), 0, roomPlayer.startRoomId.Substring(2).Length);
			}else
			{
				UpdateRoomMemberCount(tableId.ToString(), int.Parse(ids[tableId - nStart]), roomPlayer.startRoomId.Substring(2).Length);
			}
		}
		
	}
	
	/// <summary>
	/// Called only from UpdateRoomList after mRoomList is built, so there is no null check. Only
	/// the first row with a matching id is changed.
	/// </summary>
	private void UpdateMaxMember(string roomID, int nValue)
	{
		for(int x = 0; x < mRoomList.Count; x ++)
		{
			if(mRoomList[x].roomId == roomID)
			{
				mRoomList[x].memberMaxCount = nValue;
				return;
			}
		}
	}
	
	//设置需要变化的人数
	private void UpdateRoomMemberCount(string roomID, int nValue, int roomIdLength)
	{
		//数字显示 ，奇数为百人场
		if (int.Parse(roomID) % 2 == 0) {
			// Uses the same parity rule as the range expansion in UpdateRoomList, e.g. "9" with
			// length 2 becomes "AQ09".
			string strSubZero = roomID.PadLeft(roomIdLength,'0');
			roomID =  "BQ" + strSubZero;			
		} else {
			string strSubZero = roomID.PadLeft(roomIdLength,'0');
			roomID = "AQ" + strSubZero;			
		}

		// Event 17 can arrive before any list exists or after a tab click clears it; the counts
		// are then dropped.
		if(mRoomList != null)
		{
			for(int x = 0; x < mRoomList.Count; x ++)
			{
				if(mRoomList[x].roomId == roomID)
				{
					mRoomList[x].memberCountToChange = nValue;//值保留，在freshRoomList中使用
					return;
				}
			}
		}
	}

	//最小砝码
	private void UpdateMinMax(string roomID, long nValue, long nValue2)
	{
		// Called only after mRoomList is built. Only the first row with a matching id gets the
		// pair.
		for(int x = 0; x < mRoomList.Count; x ++)
		{
			if(mRoomList[x].roomId == roomID)
			{
				mRoomList[x].minChips = nValue;
				mRoomList[x].maxChips = nValue2;
				return;
			}
		}
	}

	//快速区人數上限
	private void UpdateMaxCoin(string roomID, long nValue)
	{
		for(int x = 0; x < mRoomList.Count; x ++)
		{
			if(mRoomList[x].roomId == roomID)
			{
				// The long is narrowed to int with the default unchecked conversion, so values
				// above int.MaxValue wrap.
				mRoomList[x].memberCount = (int)nValue;
				return;
			}
		}
	}
	
	//需要变化的人数降序
	private static int CompRoomC(FixRoomInfo a, FixRoomInfo b){
		//比较人数，如果人数一样，比较id大小
		if(a.memberCountToChange == b.memberCountToChange)
			return int.Parse(a.roomId.Substring(2)) - int.Parse(b.roomId.Substring(2));
		// Larger count first. Ties go by ascending numeric part of the id (text after the first
		// two characters), e.g. AQ09 before BQ10 at equal counts.
		return b.memberCountToChange - a.memberCountToChange;
	}

	//需要变化的人数升序
	static private int CompRoomHumanAsc(FixRoomInfo a, FixRoomInfo b){
		//比较人数，如果人数一样，比较id大小
		if(a.memberCountToChange == b.memberCountToChange)			
			return int.Parse(a.roomId.Substring(2)) - int.Parse(b.roomId.Substring(2));
		// Smaller count first, with the same id tie-break.
		return a.memberCountToChange - b.memberCountToChange;
	}

	//砝码升序
	static private int CompRoomAscC(FixRoomInfo a, FixRoomInfo b){
		//比较人数，如果人数一样，比较id大小
		if(a.memberCount == b.memberCount)
			return int.Parse(a.roomId.Substring(2)) - int.Parse(b.roomId.Substring(2));
		// Smaller memberCount first, with the same id tie-break.
		return a.memberCount - b.memberCount;
	}

	//砝码降序
	static private int CompRoomDescC(FixRoomInfo a, FixRoomInfo b){
		//比较人数，如果人数一样，比较id大小
		if(a.memberCount == b.memberCount)
			return int.Parse(a.roomId.Substring(2)) - int.Parse(b.roomId.Substring(2));
		// Larger memberCount first, with the same id tie-break.
		return b.memberCount - a.memberCount;
	}
	
	//默认排序
	private static int CompRoomDescN(FixRoomInfo a, FixRoomInfo b){
		// Highest numeric id first. Used for both TYPE_SORT_NORMAL and TYPE_SORT_ID_UP. Any id
		// whose text after two characters is not numeric throws during the sort.
		return int.Parse(b.roomId.Substring(2)) - int.Parse(a.roomId.Substring(2));
	}
	private static int commRoomAscHum(FixRoomInfo a, FixRoomInfo b){
		// Lowest numeric id first. Used for TYPE_SORT_ID_DOWN.
		return int.Parse(a.roomId.Substring(2)) - int.Parse(b.roomId.Substring(2));
	}
	/// <summary>
	/// 筛选房间
	/// </summary>
	/// <param name="nType">N type.</param>
	void freshRoomList(int nType)
	{	
		// The type is stored first, so later re-filters from checkRoomListNumber reuse the same
		// sort.
		mNowSortType = nType;
		//更新排序标记按钮
		UpdateSortTagButton();
			
		//重新填充元素
		mRoomListCache.Clear();
		if(mRoomList != null)
		{
			for(int x = 0; x < mRoomList.Count; x ++)
			{
				bool bIsOk = false;
				
				// The filter matches on decimal text, so search 5 keeps AQ05, BQ15 and AQ105.
				// Typed leading zeros are lost by the integer parse, e.g. "05" is treated as 5.
				if(mNowSearchRoomNumber == -1)
				{
					bIsOk = true;
				}
				else if(mRoomList[x].roomId.EndsWith(mNowSearchRoomNumber.ToString()))
				{
					bIsOk = true;
				}
				
				if(bIsOk)
				{
					mRoomListCache.Add(mRoomList[x]);
				}
			}
			
			//设置底部
			if(mTableRootObj != null || mTableItemObj != null)
			{
				mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
			}
			if(mTableRootObj_v != null || mTableItemObj_v != null)
			{
				mTableRootObj_v.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y * mRoomListCache.Count);
			}
			
			//执行排序
			doSortRoomList();
			
			//清空缓存item的顯示
			for(int x = 0; x < mItemCache.Length; x ++)
			{
				// All rows are hidden first so the refresh rebinds them in the new order. A row
				// that stayed active with the same room would otherwise keep its old position.
				mItemCache[x].gameObject.SetActive(false);
			}
			for(int x = 0; x < mItemCache_v.Length; x ++)
			{
				mItemCache_v[x].gameObject.SetActive(false);
			}
			
			//根据滚动条位置，刷新item
			RefreshPosTableItem();
		}
		else
		{
			Debug.Log("roomList is null");
		}
		
	}
	
	private void doSortRoomList()
	{		
		// A sort type outside 0 to 6 leaves mRoomListCache in mRoomList order.
		if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP) {
			mRoomListCache.Sort (CompRoomDescN);
		} else if(mNowSortType == TYPE_SORT_ID_DOWN) {
			mRoomListCache.Sort (commRoomAscHum);
		} else if(mNowSortType == TYPE_SORT_JETTON_UP){
			mRoomListCache.Sort (CompRoomAscC);
		} else if(mNowSortType == TYPE_SORT_JETTON_DOWN){
			mRoomListCache.Sort (CompRoomDescC);
		} else if(mNowSortType == TYPE_SORT_PLAYER_UP){
			mRoomListCache.Sort (CompRoomHumanAsc);
		} else if(mNowSortType == TYPE_SORT_PLAYER_DOWN){
			mRoomListCache.Sort (CompRoomC);
		} 	
	}
	
	
	/// <summary>
	/// 滚动刷新ITEM	
	/// </summary>
	public void RefreshPosTableItem()
	{
		// Called every frame from Update. It returns early unless both layouts have their pool,
		// content root and template assigned.
		if(mItemCache == null || mRoomListCache == null)
			return;
		
		if(mItemCache_v == null || mRoomListCache == null)
			return;

		if(mTableRootObj == null || mTableItemObj == null)
			return;
		
		if(mTableRootObj_v == null || mTableItemObj_v == null)
			return;
		
		// First visible index is the content's local y divided by the row height, truncated toward
		// zero, e.g. y 250 with 100-unit rows gives 2, so rows 2 to 13 stay bound. An overscroll
		// above the top gives 0 or a negative value, and the bind loop starts at 0.
		int nMin = (int)(mTableRootObj.transform.localPosition.y / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y);
		int nMin_v = (int)(mTableRootObj_v.transform.localPosition.y / mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y);

		int nMax = nMin + ITEM_COUNT_MAX;
		int nMax_v = nMin_v + ITEM_COUNT_MAX;
		
		for(int x = 0; x < mItemCache.Length; x ++)
		{
			// Releases pool rows whose room is outside the window or no longer filtered in.
			// FixRoomInfo does not override Equals, so IndexOf matches by reference.
			int indx = mRoomListCache.IndexOf(mItemCache[x].mFixRoomInfo);
			
			if(indx < nMin || indx >= nMax || indx == -1)
			{
				if(mItemCache[x].gameObject.activeSelf)
				{
					mItemCache[x].gameObject.SetActive(false);
				}
			}
		}
		
		// Binds each index in the window that no active row shows to the first inactive pool row.
		// If the pool runs out, the remaining rooms stay blank until a row frees up.
		for(int x = nMin >= 0?nMin:0; x < nMax && x < mRoomListCache.Count; x ++)
		{
			FixRoomInfo model = mRoomListCache[x];	

			bool bIsCreate = false;			
			for(int y = 0; y < mItemCache.Length; y ++)
			{
				if(mItemCache[y].gameObject.activeSelf && mItemCache[y].mFixRoomInfo == model)
				{
					bIsCreate = true;
					break;
				}
			}
			
			if(bIsCreate == false)
			{
				UIRoomBanderQPageItem item = null;
				
				for(int y = 0; y < mItemCache.Length; y ++)
				{
					if(!mItemCache[y].gameObject.activeSelf)
					{
						item = mItemCache[y];
						break;
					}
				}
				
				if(item != null)
				{
					item.gameObject.name = model.roomId;
					item.gameObject.SetActive(true);
					//设置位置
					item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * x, 0);
					item.initItem(mGameID,model, x);
				}
			}
		}
		
		
		// The second layout keeps its own window but reads the same mRoomListCache, so both
		// layouts show the same filter and order.
		for(int x = 0; x < mItemCache_v.Length; x ++)
		{
			int indx = mRoomListCache.IndexOf(mItemCache_v[x].mFixRoomInfo);
			
			if(indx < nMin_v || indx >= nMax_v || indx == -1)
			{
				if(mItemCache_v[x].gameObject.activeSelf)
				{
					mItemCache_v[x].gameObject.SetActive(false);
				}
			}
		}
		
		for(int x = nMin_v >= 0?nMin_v:0; x < nMax_v && x < mRoomListCache.Count; x ++)
		{
			FixRoomInfo model = mRoomListCache[x];	
			
			bool bIsCreate = false;			
			for(int y = 0; y < mItemCache_v.Length; y ++)
			{
				if(mItemCache_v[y].gameObject.activeSelf && mItemCache_v[y].mFixRoomInfo == model)
				{
					bIsCreate = true;
					break;
				}
			}
			
			if(bIsCreate == false)
			{
				UIRoomBanderQPageItem item = null;
				
				for(int y = 0; y < mItemCache_v.Length; y ++)
				{
					if(!mItemCache_v[y].gameObject.activeSelf)
					{
						item = mItemCache_v[y];
						break;
					}
				}
				
				if(item != null)
				{
					item.gameObject.name = model.roomId;
					item.gameObject.SetActive(true);
					//设置位置
					item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS- 64 * x, 0);
					item.initItem(mGameID,model, x);
				}
			}
		}
	}
	
	//点击返回大厅
	void OnReturnHome()
	{
		Debug.Log("返回主界面");
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		// Both room data handlers are removed here, so another init call is needed before this
		// page receives room lists again.
		if(GlobalEventNotify.GetInstanceWithoutCreate() != null)
		{
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1,REQ_ROOM_LIST);
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, REQ_QUERY_ROOM_PLAYER_COUNT);
		}
		// UILobby takes precedence; the vertical lobby is used only when no UILobby instance
		// exists.
		if(UILobby.GetInstance()!=null)
		{
			UILobby.GetInstance().BackToLobbyPage();
		}else if(UILobbyForVerticalReal.GetInstance()!=null)
		{
			UILobbyForVerticalReal.GetInstance().BackToLobbyPage();//返回
		}
	}

	/// <summary>
	/// Start runs once, so the cashier button's visibility stays at whatever LoginManager reports
	/// at that moment.
	/// </summary>
	void Start()
	{
		//根据开关显示现金兑换按钮
		if(LoginManager.GetInstance().OnGetIsShowCashier())
		{
			mCashierButton.gameObject.SetActive(true);
		}
		else
		{
			mCashierButton.gameObject.SetActive(false);
		}
	}
	
	//砝碼 人數 ID商品化按鈕回呼方法初始化
	void OnEnable()
	{
		// OnDisable removes each listener added here, so disabling and re-enabling the page keeps
		// one registration per button.
		mHomeButton.onClick.AddListener(OnReturnHome);
		mQuickStartButton.onClick.AddListener(OnQuickStartClicked);
		mCashierButton.onClick.AddListener(OnCashierClicked);
		mRoomIDSortButton.onClick.AddListener(HandleIDSortEvent);
		mRoomStakesSortButton.onClick.AddListener(HandleChipsSortEvent);
		mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortEvent);
		
		mHomeButton_v.onClick.AddListener(OnReturnHome);
		mQuickStartButton_v.onClick.AddListener(OnQuickStartClicked);
		mCashierButton_v.onClick.AddListener(OnCashierClicked);
		mRoomIDSortButton_v.onClick.AddListener(HandleIDSortEvent);
		mRoomStakesSortButton_v.onClick.AddListener(HandleChipsSortEvent);
		mRoomHumanCountSortButton_v.onClick.AddListener(HandleHumanCountSortEvent);
		//标签点击回呼
		for(int x = 0; x < mRoomTapArray.Length; x ++)
		{
			EventTriggerListener.GetOrCreate(mRoomTapArray[x].gameObject).onClick += HandleRoomTapClickEvent;
		}
		for(int x = 0; x < mRoomTapArray.Length; x ++)
		{
			EventTriggerListener.GetOrCreate(mRoomTapArray_v[x].gameObject).onClick += HandleRoomTapClickEvent;
		}
	}

	/// <summary>
	/// The global event handlers stay subscribed while the page is disabled, so room replies still
	/// update mRoomList in the background.
	/// </summary>
	void OnDisable()
	{
		mHomeButton.onClick.RemoveListener(OnReturnHome);
		mQuickStartButton.onClick.RemoveListener(OnQuickStartClicked);
		mCashierButton.onClick.RemoveListener(OnCashierClicked);
		mRoomIDSortButton.onClick.RemoveListener(HandleIDSortEvent);
		mRoomStakesSortButton.onClick.RemoveListener(HandleChipsSortEvent);
		mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortEvent);
		
		mHomeButton_v.onClick.RemoveListener(OnReturnHome);
		mQuickStartButton_v.onClick.RemoveListener(OnQuickStartClicked);
		mCashierButton_v.onClick.RemoveListener(OnCashierClicked);
		mRoomIDSortButton_v.onClick.RemoveListener(HandleIDSortEvent);
		mRoomStakesSortButton_v.onClick.RemoveListener(HandleChipsSortEvent);
		mRoomHumanCountSortButton_v.onClick.RemoveListener(HandleHumanCountSortEvent);
		//标签点击移除
		for(int x = 0; x < mRoomTapArray.Length; x ++)
		{
			EventTriggerListener.GetOrCreate(mRoomTapArray[x].gameObject).onClick -= HandleRoomTapClickEvent;
		}
		for(int x = 0; x < mRoomTapArray.Length; x ++)
		{
			EventTriggerListener.GetOrCreate(mRoomTapArray_v[x].gameObject).onClick -= HandleRoomTapClickEvent;
		}
	}

	//更新房间标签按钮图片
	void UpdateRoomTapButtonSprite(int index)
	{		
		//更换背景
		//将所有的按钮设为暗
		GameObject _SpriteImg;
		// Every tab is dimmed first (Image hidden, Text black), then the chosen one is lit (Image
		// shown, Text white). Every tab must have children named "Image" and "Text".
		for(int x = 0; x < mRoomTapArray.Length; x ++)
		{
			_SpriteImg = mRoomTapArray[x].transform.Find("Image").gameObject;
			if(_SpriteImg != null)
			{
				_SpriteImg.SetActive(false);
			}
			
			Transform TextObj = mRoomTapArray[x].transform.Find("Text");
			if(TextObj != null)
			{
				Text TextCom = TextObj.GetComponent<Text>();
				if(TextCom != null)
				{
					TextCom.color = Color.black;
				}
			}
		}

		for(int x = 0; x < mRoomTapArray_v.Length; x ++)
		{
			_SpriteImg = mRoomTapArray_v[x].transform.Find("Image").gameObject;
			if(_SpriteImg != null)
			{
				_SpriteImg.SetActive(false);
			}
			
			Transform TextObj = mRoomTapArray_v[x].transform.Find("Text");
			if(TextObj != null)
			{
				Text TextCom = TextObj.GetComponent<Text>();
				if(TextCom != null)
				{
					TextCom.color = Color.black;
				}
			}
		}

		//将当前按钮设为亮
		_SpriteImg = mRoomTapArray[index < 0?0:index].transform.Find("Image").gameObject;
		if(_SpriteImg != null)
		{
			_SpriteImg.SetActive(true);
		}
		
		GameObject TextObj_ = mRoomTapArray[index < 0?0:index].transform.Find("Text").gameObject;
		if(TextObj_ != null)
		{
			Text TextCom = TextObj_.GetComponent<Text>();
			if(TextCom != null)
			{
				TextCom.color = Color.white;
			}
		}
		
		_SpriteImg = mRoomTapArray_v[index < 0?0:index].transform.Find("Image").gameObject;
		if(_SpriteImg != null)
		{
			_SpriteImg.SetActive(true);
		}
		
		GameObject TextObj_2 = mRoomTapArray_v[index < 0?0:index].transform.Find("Text").gameObject;
		if(TextObj_2 != null)
		{
			Text TextCom = TextObj_2.GetComponent<Text>();
			if(TextCom != null)
			{
				TextCom.color = Color.white;
			}
		}
		
	}

	/// <summary>
	/// Removing both handlers stops the notifier from calling into this destroyed component.
	/// </summary>
	void OnDestroy(){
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
		
		if(GlobalEventNotify.GetInstanceWithoutCreate() != null)
		{
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1,REQ_ROOM_LIST);
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, REQ_QUERY_ROOM_PLAYER_COUNT);
		}
		
	}

	/// <summary>
	/// Same body as RefreshPosTableItem: it recomputes the bound rows for both layouts, not only
	/// the _v one.
	/// </summary>
	public void RefreshPosTableItem_v()
	{
		if (mItemCache == null || mRoomListCache == null)
			return;

		if (mItemCache_v == null || mRoomListCache == null)
			return;
		
		if (mTableRootObj == null || mTableItemObj == null)
			return;
		
		if (mTableRootObj_v == null || mTableItemObj_v == null)
			return;
		
		int nMin = (int)(mTableRootObj.transform.localPosition.y / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y);
		int nMin_v = (int)(mTableRootObj_v.transform.localPosition.y / mTableItemObj_v.GetComponent<RectTransform>().sizeDelta.y);;
		
		int nMax = nMin + ITEM_COUNT_MAX;
		int nMax_v = nMin_v + ITEM_COUNT_MAX;
		
		for (int x = 0; x < mItemCache.Length; x ++) {
			int indx = mRoomListCache.IndexOf (mItemCache [x].mFixRoomInfo);
			
			if (indx < nMin || indx >= nMax || indx == -1) {
				if (mItemCache [x].gameObject.activeSelf) {
					mItemCache [x].gameObject.SetActive (false);
				}
			}
		}
		
		for (int x = nMin >= 0?nMin:0; x < nMax && x < mRoomListCache.Count; x ++) {
			FixRoomInfo model = mRoomListCache [x];	
			
			bool bIsCreate = false;			
			for (int y = 0; y < mItemCache.Length; y ++) {
				if (mItemCache [y].gameObject.activeSelf && mItemCache [y].mFixRoomInfo == model) {
					bIsCreate = true;
					break;
				}
			}
			
			if (bIsCreate == false) {
				UIRoomBanderQPageItem item = null;
				
				for (int y = 0; y < mItemCache.Length; y ++) {
					if (!mItemCache [y].gameObject.activeSelf) {
						item = mItemCache [y];
						break;
					}
				}
				
				if (item != null) {
					item.gameObject.name = model.roomId;
					item.gameObject.SetActive (true);
					//设置位置
					item.transform.localPosition = new Vector3 (ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * x, 0);
					item.initItem(mGameID, model, x);
				}
			}
		}
		
		
		for (int x = 0; x < mItemCache_v.Length; x ++) {
			int indx = mRoomListCache.IndexOf (mItemCache_v [x].mFixRoomInfo);
			
			if (indx < nMin_v || indx >= nMax_v || indx == -1) {
				if (mItemCache_v [x].gameObject.activeSelf) {
					mItemCache_v [x].gameObject.SetActive (false);
				}
			}
		}
		for (int x = nMin_v >= 0?nMin_v:0; x < nMax_v && x < mRoomListCache.Count; x ++) {
			FixRoomInfo model = mRoomListCache [x];	
			
			bool bIsCreate = false;			
			for (int y = 0; y < mItemCache_v.Length; y ++) {
				if (mItemCache_v [y].gameObject.activeSelf && mItemCache_v [y].mFixRoomInfo == model) {
					bIsCreate = true;
					break;
				}
			}
			
			if (bIsCreate == false) {
				UIRoomBanderQPageItem item = null;
				
				for (int y = 0; y < mItemCache_v.Length; y ++) {
					if (!mItemCache_v [y].gameObject.activeSelf) {
						item = mItemCache_v [y];
						break;
					}
				}
				
				if (item != null) {
					item.gameObject.name = model.roomId;
					item.gameObject.SetActive (true);
					//设置位置
					item.transform.localPosition = new Vector3 (ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS - 64 * x, 0);
					item.initItem(mGameID, model, x);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//n帧刷新1次
		if(Time.frameCount % 10 == 0)
		{
			// The search boxes are re-read on every tenth frame, e.g. about six times a second at
			// 60 fps.
			checkRoomListNumber();
		}

		// Requests player counts every 10 seconds while the room type is non-negative. Init's
		// negative type blocks polling until a room list reply arrives.
		if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0) {
			mNextQueryJeackPotTime = Time.time + 10.0f;
			LobbyManager.GetInstance().RequestRoomPlayerCount(mGameID,(RoomType)mNowRoomType);
		}
		// Runs every frame so the bound rows follow the current scroll position.
		RefreshPosTableItem();
	}

	/// <summary>
	/// 检查筛选房间
	/// </summary>
	void checkRoomListNumber()
	{
		// Searches are ignored until a room list exists, and a tab click clears that list.
		if(mRoomList != null)
		{
			string findRoomID = null;
			// The first layout's field takes precedence when both fields hold text.
			if(!string.IsNullOrEmpty(mSearchInputField.text))
			{
				findRoomID = mSearchInputField.text;
			}
			else if(!string.IsNullOrEmpty(mSearchInputField_v.text))
			{
				findRoomID = mSearchInputField_v.text;
			}

			int nFindRoomIDValue = -1;
			
			if(findRoomID == null || findRoomID == string.Empty)
			{
				nFindRoomIDValue = -1;
			}
			else if(int.TryParse(findRoomID, out nFindRoomIDValue) == false)
			{
				nFindRoomIDValue = -1;
			}
			
			// Negative input such as "-3" and numbers too large for int both end up as -1, meaning
			// no filter.
			if(nFindRoomIDValue < 0)
			{
				nFindRoomIDValue = -1;
			}
			
			// The list is re-filtered only when the value changes, so an unchanged search box does
			// not re-sort every tenth frame.
			if(nFindRoomIDValue != mNowSearchRoomNumber)
			{
				mNowSearchRoomNumber = nFindRoomIDValue;
				freshRoomList(mNowSortType);
			}
		}
	}

	void OnCashierClicked()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		
		Debug.Log("现金兑换");
		Debug.Log("现金兑换");

		// Builds other than NORMAL_APP_LIVE_ID, and any Windows player build, take the first
		// branch. Inside it, IsBankRequireRule picks UIBankPageForVertical over UIBankPage. Other
		// builds open UIBankGartaroPage.
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer) 
		{
			GameObject dlg = PageManager.bax(PageManager.baf(), false);
			if (dlg != null) 
			{
				if(LoginManager.IsBankRequireRule)
				{
					UIBankPageForVertical cashier = dlg.GetComponent<UIBankPageForVertical> ();
					if (cashier != null) 
						cashier.OpenBankPage (false, true, string.Empty, false);
				}
				else
				{
					UIBankPage cashier = dlg.GetComponent<UIBankPage> ();
					if (cashier != null) 
						cashier.OpenBankPage (false, true, string.Empty);
				}
			}
		}else
		{
			GameObject dlg = PageManager.bax(PageManager.bae(), false);
			if (dlg != null) 
			{
				
				UIBankGartaroPage cashier = dlg.GetComponent<UIBankGartaroPage> ();
				if (cashier != null) 
					cashier.OpenBankPage (false, true, string.Empty);
			}
		}
	}

	/// <summary>
	/// Opens the quick seat page for the current game id only when the returned object exists and
	/// carries a UIBdQSeatPage component.
	/// </summary>
	void OnQuickStartClicked()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
		
		GameObject obj = PageManager.baw(PageManager.tw, mr.xg);
		if(obj != null)
		{
			UIBdQSeatPage seatpage = obj.GetComponent<UIBdQSeatPage>();
			if(seatpage !=null)
			{
				seatpage.OpenQuickSeatPage(mGameID);
			}
		}
	}

}
