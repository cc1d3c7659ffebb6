/*
 * Drives a room-list lobby page that shows the same room data in two parallel layouts: the
 * unsuffixed fields form the horizontal set and the fields ending in S form the vertical set, as
 * OnWhirlReset's mapping shows. JoinExtraRoom subscribes to event 42 and requests the room list.
 * Each reply reaches ReceiveRoomMessage, which rebuilds the ratio and jackpot-type buttons for
 * both layouts, refills the shared mRoomAllLst and mRoomCatchLst, reapplies the remembered sort
 * and highlights the selected buttons. Update then draws only a window of rows from mRoomCatchLst,
 * using a fixed pool of row items per layout. It either patches the pool or rebuilds it when
 * isSortRefreash is set. A ratio or type click encodes the choice as ratio times 1000 plus jackpot
 * id and requests that list, so the cycle repeats.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

public class UIRoomFivePage : MonoBehaviour
{
	/// <summary>
	/// Number of rows a layout draws at once, counted from the first visible row minus
	/// READ_AHEAD_COUNT; see RefreshList.
	/// </summary>
	private readonly int ITEM_COUNT_MAX = 13;

	private readonly float SCROLL_CONTENT_START_LOCAL_Y = 213.5f;

	/// <summary>
	/// Rows drawn above the scroll position so items already exist before they scroll into view:
	/// with content y 700 and row height 70 the window starts at row 10 - 2 = 8.
	/// </summary>
	private readonly int READ_AHEAD_COUNT = 2;

	/// <summary>
	/// Local x given to every row item placed by the list methods in both layouts.
	/// </summary>
	private readonly int ITEM_POSITION_LOCAL_X = 540;

	/// <summary>
	/// Local y of row 0 in the horizontal list; each later row sits one row height lower, e.g. row
	/// 3 with height 70 is at -25 - 210 = -235.
	/// </summary>
	private readonly int ITEM_POSITION_LOCAL_YH = -25;

	/// <summary>
	/// Local y of row 0 in the vertical list, used the same way as ITEM_POSITION_LOCAL_YH.
	/// </summary>
	private readonly int ITEM_POSITION_LOCAL_Y = -70;

	/// <summary>
	/// Fixed pool of horizontal row items; an item is inactive whenever it is free for reuse, and
	/// rows beyond the pool size are not drawn.
	/// </summary>
	[SerializeField]
	private UIRoomFivePageItem[] mItemCatch;

	/// <summary>
	/// Template row whose RectTransform height sets both the row spacing and the content height of
	/// the horizontal list.
	/// </summary>
	[SerializeField]
	private GameObject mTableItemObj;

	/// <summary>
	/// Scroll content of the horizontal list; its local y is read every frame to find the first
	/// visible row, and its height is set to row height times the filtered room count.
	/// </summary>
	[SerializeField]
	private GameObject mTableRootObj;

	/// <summary>
	/// Templates and parents for the per-reply ratio buttons (named and labelled like "3X") and
	/// jackpot-type buttons (labelled "R" plus the id) in the horizontal layout.
	/// </summary>
	[SerializeField]
	private GameObject multipPerfb;

	[SerializeField]
	private GameObject typePerfb;

	[SerializeField]
	private Transform multipParent;

	[SerializeField]
	private Transform typeParent;

	/// <summary>
	/// Sort headers for room id, player name and score, matched to those keys by index 0, 1 and 2
	/// in RoomScout and localized from LocKey 1 + index.
	/// </summary>
	[SerializeField]
	private Button[] mSortButton;

	[SerializeField]
	private Button mCashierButton;

	[SerializeField]
	private Button mRefreshButton;

	[SerializeField]
	private Button mHomeButton;

	[SerializeField]
	private InputField mSearchInput;

	[SerializeField]
	private TextAnimation mOnlineBounds;

	[SerializeField]
	private GameObject horizontalRoot;

	[SerializeField]
	private GameObject verticalRoot;

	/// <summary>
	/// Rebuilt from each reply: type button j stands for jackpotList[j] of the current ratio. Stays
	/// null until a reply contains the current ratio, which disables wiring and highlighting.
	/// </summary>
	private Button[] mRoomTypeButton;

	/// <summary>
	/// Ratio buttons rebuilt from each reply, one per roomTypeList entry; CallChangeRatio2 reads
	/// jackpotRoomType[k - 1] for ratio button k.
	/// </summary>
	private Button[] mRoomRatioButton;

	private bool isHeng;

	/// <summary>
	/// Filtered and sorted view of mRoomAllLst that the row pools draw from; it is shared by both
	/// layouts, so a search or sort in one layout changes what the other draws.
	/// </summary>
	private List<RoomInfo> mRoomCatchLst;

	/// <summary>
	/// All rooms from the latest reply in server order; InitRoomListS replaces the lists
	/// InitRoomList built moments earlier with equal contents.
	/// </summary>
	private List<RoomInfo> mRoomAllLst;

	/// <summary>
	/// Fifteen localized hand-history labels built in OnEnable, in the order listed there.
	/// </summary>
	private List<string> historyStrLst;

	/// <summary>
	/// Game id parsed in JoinExtraRoom and sent with every room-list request and to each row item.
	/// </summary>
	private int mGameId = 0;

	/// <summary>
	/// Set by sorting; the next Update consumes it to rebuild both pools with ResetList instead of
	/// patching them.
	/// </summary>
	private bool isSortRefreash;

	/// <summary>
	/// Jackpot id of the selected room, the low part of the request id: ratio 2 and id 5 give 2 *
	/// 1000 + 5 = 2005.
	/// </summary>
	private int CurRoomIDIndex;

	/// <summary>
	/// Selected ratio, the high part of the request id; InitRoomList sets it from reply roomType /
	/// 1000, and InitRoomListS relies on that value.
	/// </summary>
	private int CurRoomNumIndex = 1;

	/// <summary>
	/// Divisor that splits a reply's roomType into ratio and jackpot id: 3005 gives 3005 / 1000 = 3
	/// and 3005 % 1000 = 5.
	/// </summary>
	private int rmType = 1000;

	/// <summary>
	/// Index of the active sort header and its direction (1 when the arrow is flipped), kept so
	/// that each new reply is sorted the same way.
	/// </summary>
	private int CurSortIndex = 0;

	private int CurSortType = 0;

	/// <summary>
	/// Last jackpot value shown, used as the start of the next counting animation.
	/// </summary>
	private long lastJokerpot;

	/// <summary>
	/// Vertical-layout counterparts of the horizontal fields above, used the same way.
	/// </summary>
	[SerializeField]
	private UIRoomFivePageItem[] mItemCatchS;

	[SerializeField]
	private GameObject mTableItemObjS;

	[SerializeField]
	private GameObject mTableRootObjS;

	[SerializeField]
	private GameObject multipPerfbS;

	[SerializeField]
	private GameObject typePerfbS;

	[SerializeField]
	private Transform multipParentS;

	[SerializeField]
	private Transform typeParentS;

	[SerializeField]
	private Button[] mSortButtonS;

	[SerializeField]
	private Button mCashierButtonS;

	[SerializeField]
	private Button mRefreshButtonS;

	[SerializeField]
	private Button mHomeButtonS;

	[SerializeField]
	private InputField mSearchInputS;

	[SerializeField]
	private TextAnimation mOnlineBoundsS;

	private Button[] mRoomTypeButtonS;

	private Button[] mRoomRatioButtonS;

	/// <summary>
	/// Latest room-list reply, set only by InitRoomList when the reply carries a room list; button
	/// clicks and ReceiveRoomMessage read its jackpotRoomType table.
	/// </summary>
	private JokerPokerProto.SC_SUBS_QUERY_ROOMLIST roomArray = new JokerPokerProto.SC_SUBS_QUERY_ROOMLIST();

	/// <summary>
	/// One room row: id, player name, local jackpot score (the sort key tRank) and hand history,
	/// copied from the reply.
	/// </summary>
	public struct RoomInfo
	{
		public int roomID;

		public string userName;

		public long tRank;

		public JokerPokerProto.HistorySnapshotNew[] history;
	}

	private void Awake()
	{
	}

	private void Start()
	{
		// Only the horizontal cashier button's visibility follows the login setting here.
		if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier())
		{
			mCashierButton.gameObject.SetActive(true);
		}
		else
		{
			mCashierButton.gameObject.SetActive(false);
		}
	}

	private void OnEnable()
	{
		// Each enable starts at ratio 1, jackpot id 1, matching the 1001 id that JoinExtraRoom
		// requests.
		CurRoomIDIndex = 1;
		CurRoomNumIndex = 1;
		mHomeButton.onClick.AddListener(HomeButtonCall);
		RefreshSortButtonText();
		historyStrLst = new List<string>
		{
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_MROYAL),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_MROYALF),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_ROYAL),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_ROYALF),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_5K),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_5Kf),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_mSTR),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_mSTRF),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_STR),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_STRf),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_m4K),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_m4Kf),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_4K),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_4Kf),
			Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_FUL)
		};
		// Unsubscribing before subscribing keeps ReceiveJokerpotScore registered once when the
		// page is enabled repeatedly; event 9 stays subscribed until OnDestroy.
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, ReceiveJokerpotScore);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, ReceiveJokerpotScore);
		// Orientation changes reset the matching jackpot counter to zero; OnDisable removes this
		// handler again.
		if (transform.GetComponent<UIWhirlScp>() != null)
		{
			transform.GetComponent<UIWhirlScp>().onWhirlChange += OnWhirlReset;
		}
	}

	/// <summary>
	/// Runs every frame and normally patches both pools for the current scroll position. After a
	/// sort it rebuilds them instead, because rows have moved and patching only fills missing rows
	/// without moving items that are still shown.
	/// </summary>
	private void Update()
	{
		if (!isSortRefreash)
		{
			RefreshList();
			RefreshListS();
		}
		else
		{
			isSortRefreash = false;
			ResetList();
			ResetListS();
		}
	}

	private void OnDisable()
	{
		// Clears both room lists and hides every pool item, so a re-enabled page stays empty until
		// the next reply.
		RefreshPage();
		RefreshPageS();
		mHomeButton.onClick.RemoveListener(HomeButtonCall);
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, ReceiveBoxMessage);
		if (transform.GetComponent<UIWhirlScp>() != null)
		{
			transform.GetComponent<UIWhirlScp>().onWhirlChange -= OnWhirlReset;
		}
	}

	private void OnDestroy()
	{
		// Listeners are removed first, while the button fields are still set, and references are
		// dropped afterwards.
		RemoveButtonsEvents();
		RefreshPage();
		RemoveButtonsEventsS();
		RefreshPageS();
		mItemCatch = null;
		mTableRootObj = null;
		mTableItemObj = null;
		mRoomTypeButton = null;
		mSortButton = null;
		mRefreshButton = null;
		mCashierButton = null;
		mHomeButton = null;
		mSearchInput = null;
		mRoomAllLst = null;
		historyStrLst = null;
		mRoomCatchLst = null;
		mItemCatchS = null;
		mTableRootObjS = null;
		mTableItemObjS = null;
		mRoomTypeButtonS = null;
		mSortButtonS = null;
		mRefreshButtonS = null;
		mCashierButtonS = null;
		mHomeButtonS = null;
		mSearchInputS = null;
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, ReceiveJokerpotScore);
		// Event 42 is unsubscribed only if the notifier still exists, so teardown does not create
		// it.
		if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(42, ReceiveRoomMessage);
		}
	}

	/// <summary>
	/// Entry point, where type is parsed as the game id (int.Parse throws on non-numeric text). It
	/// subscribes to event 42 before requesting room 1001 and shows a two-second entry tip. It then
	/// subscribes to event 26 and sends the box request.
	/// </summary>
	public void JoinExtraRoom(string type)
	{
		RefreshSortButtonText();
		mGameId = int.Parse(type);
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(42, ReceiveRoomMessage);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(42, ReceiveRoomMessage);
		Debug.Log("向服务器发送进入房间消息：" + UnityEngine.Time.realtimeSinceStartup.ToString());
		SendCreateRoomMsg(type, 1001);
		GameObject tipsObj = PageManager.bax(PageManager.zx(), false);
		if (tipsObj != null)
		{
			UITipsPage tipsPage = tipsObj.GetComponent<UITipsPage>();
			if (tipsPage != null)
			{
				tipsPage.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_ENTER_LOBBY), 2f);
			}
		}
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, ReceiveBoxMessage);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(26, ReceiveBoxMessage);
		RefreshGameBox();
	}

	/// <summary>
	/// Serializes a zero-bet start message to JSON and passes it to PageManager.bbb with game "30"
	/// and 19.
	/// </summary>
	private void SendJokerpotScore()
	{
		Debug.Log("发送查询jokerpot的消息");
		string str = JsonUtility.ToJson(new JokerPokerProto.CS_SUBS_GAME_START { iBet = 0 });
		PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, "30", 19, str);
	}

	/// <summary>
	/// Sends lobby command 109 for game "30" as JSON through NetWorkManager.
	/// </summary>
	private void RefreshGameBox()
	{
		Debug.Log("发送盒子信息");
		ClientProto.CS_CMD_LOBBY_WORD_GAME theValue = new ClientProto.CS_CMD_LOBBY_WORD_GAME();
		theValue.cmd = 109;
		theValue.body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body();
		theValue.body.gameId = "30";
		string str = JsonUtility.ToJson(theValue);
		NetWorkManager.Send(str, false);
	}

	/// <summary>
	/// SendCreateRoomMsg and SendRoomInfo forward to the same LobbyManager request; roomId is the
	/// encoded ratio * 1000 + jackpot id.
	/// </summary>
	private void SendCreateRoomMsg(string gameId, int roomId)
	{
		Singleton<LobbyManager>.GetInstance().RequestRoomList(gameId, roomId);
	}

	private void SendRoomInfo(string gameId, int roomId)
	{
		Singleton<LobbyManager>.GetInstance().RequestRoomList(gameId, roomId);
	}

	/// <summary>
	/// Horizontal refresh re-requests the current room, e.g. ratio 1 and id 3 send 1003.
	/// </summary>
	private void ClickRefreshBt()
	{
		SendCreateRoomMsg(mGameId.ToString(), CurRoomNumIndex * 1000 + CurRoomIDIndex);
	}

	/// <summary>
	/// Vertical refresh; rmType is 1000, so it sends the same id as ClickRefreshBt.
	/// </summary>
	private void GetRoomInfo()
	{
		SendRoomInfo(mGameId.ToString(), CurRoomNumIndex * rmType + CurRoomIDIndex);
	}

	/// <summary>
	/// Handles event 42. A non-empty willShowMessage is shown in an OK box first: numeric text is
	/// treated as a LocKey ("12" shows the text for key 12), and any other text is shown as-is.
	/// </summary>
	private void ReceiveRoomMessage(int cmd, object msg)
	{
		JokerRoomListEvent eventData = (JokerRoomListEvent)msg;
		JokerPokerProto.SC_SUBS_QUERY_ROOMLIST theValue = eventData.roomList;
		if (theValue.willShowMessage != null && theValue.willShowMessage.Length > 0)
		{
			int messageKey = 0;
			string message = string.Empty;
			if (int.TryParse(theValue.willShowMessage, out messageKey))
			{
				message = Singleton<LocManager>.GetInstance().GetText((LocKey)messageKey);
			}
			else
			{
				message = theValue.willShowMessage;
			}
			if (message != null && message != string.Empty)
			{
				GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
				if (messageBoxObj != null)
				{
					UIMessageBoxPage messageBox = messageBoxObj.GetComponent<UIMessageBoxPage>();
					if (messageBox != null)
					{
						messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), message, CloseMessageBox);
					}
				}
			}
		}
		// Order matters here, because InitRoomList stores roomArray and CurRoomNumIndex, which
		// InitRoomListS and the loop below read.
		InitRoomList(theValue);
		InitRoomListS(theValue);
		// Reapplies the remembered sort to the new list and sets isSortRefreash, so the next
		// Update rebuilds both pools.
		RefreshSortButton();
		RefreshSortButtonS();
		// Highlights the buttons for the room actually returned. For roomType 3005 this selects
		// the ratio entry whose roomType is 3 (button i + 1, 1-based) and, within it, the type
		// button whose jackpot id is 5 (0-based j).
		for (int i = 0; i < roomArray.jackpotRoomType.Length; i++)
		{
			if (roomArray.jackpotRoomType[i].roomType == theValue.roomType / rmType)
			{
				RefreshBackgroundBtCpLstIndex(i + 1);
				RefreshHeaderBtCpLstIndex(i + 1);
				for (int j = 0; j < roomArray.jackpotRoomType[i].jackpotList.Length; j++)
				{
					if (roomArray.jackpotRoomType[i].jackpotList[j] == theValue.roomType % rmType)
					{
						RefreshRoomTypeButtonIndex(j);
						RefreshFooterBtCpLstIndex(j);
						break;
					}
				}
				break;
			}
		}
		// Fires event 18 with no payload once the page has been rebuilt.
		Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
	}

	private void ReceiveJokerpotScore(int cmd, object msg)
	{
		// Only cmd 19 carries a jackpot update; the counter animates from the last shown value to
		// the new one, both cast from long to int.
		if (cmd == 19)
		{
			Debug.Log("接收到刷新jokerpot的协议");
			JokerPokerEvent eventData = (JokerPokerEvent)msg;
			mOnlineBounds.StartJump((int)lastJokerpot, (int)eventData.jackpot.onlineJackpotScore, 40);
			lastJokerpot = eventData.jackpot.onlineJackpotScore;
		}
	}

	/// <summary>
	/// Handles event 26 by showing a non-empty word in an OK/Cancel box; empty or null text shows
	/// nothing.
	/// </summary>
	private void ReceiveBoxMessage(int cmd, object msg)
	{
		Debug.Log("接收盒子信息");
		ClientProto.SC_CMD_LOBBY_WORD_GAME_body body = (ClientProto.SC_CMD_LOBBY_WORD_GAME_body)msg;
		string word = body.word;
		if (string.IsNullOrEmpty(word))
		{
			return;
		}
		GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
		if (messageBoxObj)
		{
			UIMessageBoxPage messageBox = messageBoxObj.GetComponent<UIMessageBoxPage>();
			if (messageBox != null)
			{
				messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_LOBBY_BOX_TITLE), word, CloseMessageBoxOnOk);
			}
		}
	}

	/// <summary>
	/// Closes the box whatever was pressed.
	/// </summary>
	private void CloseMessageBox(MessageBoxResult result)
	{
		PageManager.bas(PageManager.zt());
	}

	private static void CloseMessageBoxOnOk(MessageBoxResult result)
	{
		// Cancel leaves the box open here; only OK closes it.
		if (result == MessageBoxResult.OK)
		{
			PageManager.bas(PageManager.zt());
		}
	}

	/// <summary>
	/// Stops listening for room-list replies before returning to the lobby, so a late reply does
	/// not rebuild this page; the notifier is checked first so that it is not created just to
	/// unsubscribe.
	/// </summary>
	private void HomeButtonCall()
	{
		Debug.Log("返回主界面");
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(42, ReceiveRoomMessage);
		}
		UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
	}

	/// <summary>
	/// Rebuilds the horizontal controls from a reply, returning early if roomList is null, which
	/// leaves roomArray on the previous reply. Old ratio and type buttons are destroyed (Destroy
	/// takes effect at frame end), and one ratio button is created per roomTypeList entry.
	/// </summary>
	private void InitRoomList(JokerPokerProto.SC_SUBS_QUERY_ROOMLIST kec)
	{
		if (kec.roomList == null)
		{
			Debug.LogError("null room");
			return;
		}
		roomArray = kec;
		for (int i = 0; i < multipParent.childCount; i++)
		{
			UnityEngine.Object.Destroy(multipParent.GetChild(i).gameObject);
		}
		for (int i = 0; i < typeParent.childCount; i++)
		{
			UnityEngine.Object.Destroy(typeParent.GetChild(i).gameObject);
		}
		// The ratio is the thousands part of the returned room id, e.g. 2005 gives 2.
		CurRoomNumIndex = kec.roomType / 1000;
		mRoomRatioButton = new Button[kec.roomTypeList.Length];
		for (int i = 0; i < kec.roomTypeList.Length; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(multipPerfb, multipParent);
			gameObject.name = kec.roomTypeList[i] + "X";
			gameObject.SetActive(true);
			gameObject.transform.Find("Text").GetComponent<Text>().text = kec.roomTypeList[i] + "X";
			mRoomRatioButton[i] = gameObject.GetComponent<Button>();
		}
		// Only the jackpotRoomType entry for the current ratio gets type buttons; if no entry
		// matches, mRoomTypeButton is not reassigned.
		for (int i = 0; i < kec.jackpotRoomType.Length; i++)
		{
			if (kec.jackpotRoomType[i].roomType == CurRoomNumIndex)
			{
				mRoomTypeButton = new Button[kec.jackpotRoomType[i].jackpotList.Length];
				for (int j = 0; j < kec.jackpotRoomType[i].jackpotList.Length; j++)
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(typePerfb, typeParent);
					gameObject2.SetActive(true);
					gameObject2.transform.Find("Text").GetComponent<Text>().text = "R" + kec.jackpotRoomType[i].jackpotList[j];
					mRoomTypeButton[j] = gameObject2.GetComponent<Button>();
				}
				// An entry with an empty jackpot list logs an error and destroys the ratio button
				// named after its roomType, and the search then continues.
				if (kec.jackpotRoomType[i].jackpotList.Length == 0)
				{
					Debug.LogError("The " + kec.jackpotRoomType[i].roomType + " room is 0");
					UnityEngine.Object.DestroyObject(System.Array.Find(mRoomRatioButton, b => b.name == kec.jackpotRoomType[i].roomType + "X").gameObject);
				}
				else
				{
					// Spreads the type buttons over 1120 units, capped at 140 each: 5 buttons give
					// 224, which is capped to 140, and 10 buttons give 112.
					int num = 1120 / roomArray.jackpotRoomType[i].jackpotList.Length;
					if (num >= 140)
					{
						num = 140;
					}
					typeParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(num, 65f);
					break;
				}
			}
		}
		// Clears listeners before adding them again, so repeated replies do not stack handlers on
		// the fixed buttons.
		RemoveButtonsEvents();
		RefreshHotPlayerBtCpLst();
		// The jackpot counter restarts from 0 on every reply.
		mOnlineBounds.StartJump(0, (int)kec.OnlineJackPotScore, 40);
		lastJokerpot = kec.OnlineJackPotScore;
		mRoomAllLst = new List<RoomInfo>();
		mRoomCatchLst = new List<RoomInfo>();
		for (int i = 0; i < kec.roomList.Length; i++)
		{
			mRoomAllLst.Add(new RoomInfo
			{
				roomID = kec.roomList[i].roomId,
				userName = kec.roomList[i].playerName,
				tRank = kec.roomList[i].localJackPotScore,
				history = kec.roomList[i].history
			});
		}
		// The view starts as a copy of all rooms; search and sort later replace or reorder it.
		mRoomAllLst.ForEach(AddRoomCatchLst);
		// Content height is row height times room count, e.g. 20 rooms of height 70 give 1400.
		if (mTableRootObj != null || mTableItemObj != null)
		{
			mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * (float)mRoomCatchLst.Count);
		}
		Debug.Log("设置每一个房间列表的信息：" + UnityEngine.Time.realtimeSinceStartup.ToString());
		RefreshList();
		Debug.Log("设置完成列表的信息：" + UnityEngine.Time.realtimeSinceStartup.ToString());
	}

	/// <summary>
	/// Vertical counterpart of InitRoomList. It does not set roomArray or CurRoomNumIndex but reads
	/// the values InitRoomList just stored, so it must run second. It also recreates mRoomAllLst
	/// and mRoomCatchLst from the same reply.
	/// </summary>
	private void InitRoomListS(JokerPokerProto.SC_SUBS_QUERY_ROOMLIST kec)
	{
		if (kec.roomList == null)
		{
			Debug.LogError("null room");
			return;
		}
		for (int i = 0; i < multipParentS.childCount; i++)
		{
			UnityEngine.Object.Destroy(multipParentS.GetChild(i).gameObject);
		}
		for (int i = 0; i < typeParentS.childCount; i++)
		{
			UnityEngine.Object.Destroy(typeParentS.GetChild(i).gameObject);
		}
		mRoomRatioButtonS = new Button[kec.roomTypeList.Length];
		for (int i = 0; i < kec.roomTypeList.Length; i++)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(multipPerfbS, multipParentS);
			gameObject.name = kec.roomTypeList[i] + "X";
			gameObject.SetActive(true);
			gameObject.transform.Find("Text").GetComponent<Text>().text = kec.roomTypeList[i] + "X";
			mRoomRatioButtonS[i] = gameObject.GetComponent<Button>();
		}
		for (int i = 0; i < kec.jackpotRoomType.Length; i++)
		{
			if (kec.jackpotRoomType[i].roomType == CurRoomNumIndex)
			{
				mRoomTypeButtonS = new Button[kec.jackpotRoomType[i].jackpotList.Length];
				for (int j = 0; j < kec.jackpotRoomType[i].jackpotList.Length; j++)
				{
					GameObject gameObject2 = UnityEngine.Object.Instantiate(typePerfbS, typeParentS);
					gameObject2.SetActive(true);
					gameObject2.transform.Find("Text").GetComponent<Text>().text = "R" + kec.jackpotRoomType[i].jackpotList[j];
					mRoomTypeButtonS[j] = gameObject2.GetComponent<Button>();
				}
				if (kec.jackpotRoomType[i].jackpotList.Length == 0)
				{
					Debug.LogError("The " + kec.jackpotRoomType[i].roomType + " room is 0");
					UnityEngine.Object.DestroyObject(System.Array.Find(mRoomRatioButtonS, b => b.name == kec.jackpotRoomType[i].roomType + "X").gameObject);
				}
				else
				{
					// Vertical type buttons fill two rows, so width is 1120 over ceil(n / 2)
					// columns, capped at 220. For example, 5 buttons give 3 columns and 373, which
					// is capped to 220, while 12 give 6 columns and 186.
					int num = (int)(1120f / Mathf.Ceil(kec.jackpotRoomType[i].jackpotList.Length / 2f));
					if (num >= 220)
					{
						num = 220;
					}
					typeParentS.GetComponent<GridLayoutGroup>().cellSize = new Vector2(num, 102f);
					break;
				}
			}
		}
		RemoveButtonsEventsS();
		RefreshHotPlayerBtCpLstS();
		// Unlike the horizontal path, this one does not update lastJokerpot.
		mOnlineBoundsS.StartJump(0, (int)kec.OnlineJackPotScore, 40);
		mRoomAllLst = new List<RoomInfo>();
		mRoomCatchLst = new List<RoomInfo>();
		for (int i = 0; i < kec.roomList.Length; i++)
		{
			mRoomAllLst.Add(new RoomInfo
			{
				roomID = kec.roomList[i].roomId,
				userName = kec.roomList[i].playerName,
				tRank = kec.roomList[i].localJackPotScore,
				history = kec.roomList[i].history
			});
		}
		mRoomAllLst.ForEach(AddRoomCatchLst);
		if (mTableRootObjS != null || mTableItemObjS != null)
		{
			mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (float)mRoomCatchLst.Count);
		}
		RefreshListS();
	}

	private void AddRoomCatchLst(RoomInfo rs)
	{
		mRoomCatchLst.Add(rs);
	}

	/// <summary>
	/// Empties both lists, which the vertical layout shares, and hides the horizontal pool;
	/// RefreshList then draws nothing until a new reply arrives.
	/// </summary>
	private void RefreshPage()
	{
		if (mRoomAllLst != null)
		{
			mRoomAllLst.Clear();
		}
		if (mRoomCatchLst != null)
		{
			mRoomCatchLst.Clear();
		}
		if (mItemCatch != null)
		{
			for (int i = 0; i < mItemCatch.Length; i++)
			{
				mItemCatch[i].gameObject.SetActive(false);
			}
		}
	}

	private void RefreshPageS()
	{
		if (mRoomAllLst != null)
		{
			mRoomAllLst.Clear();
		}
		if (mRoomCatchLst != null)
		{
			mRoomCatchLst.Clear();
		}
		if (mItemCatchS != null)
		{
			for (int i = 0; i < mItemCatchS.Length; i++)
			{
				mItemCatchS[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Localizes each sort header from LocKey 1 + i and widens its label to the text's preferred
	/// width plus 30, e.g. 120 becomes 150.
	/// </summary>
	private void RefreshSortButtonText()
	{
		for (int i = 0; i < mSortButton.Length; i++)
		{
			Text sortText = mSortButton[i].transform.GetChild(0).GetComponent<Text>();
			sortText.text = Singleton<LocManager>.GetInstance().GetText((LocKey)(1 + i));
			sortText.GetComponent<RectTransform>().sizeDelta = new Vector2(sortText.preferredWidth + 30f, sortText.GetComponent<RectTransform>().sizeDelta.y);
		}
	}

	/// <summary>
	/// Wires the horizontal controls and is skipped entirely when no type buttons were built. Ratio
	/// buttons pass a 1-based index with isTypeChanged false, and type buttons pass a 0-based index
	/// with true. Each lambda copies the loop index, so every button keeps its own value.
	/// </summary>
	private void RefreshHotPlayerBtCpLst()
	{
		if (mRoomTypeButton == null)
			return;
		for (int i = 0; i < mRoomRatioButton.Length; i++)
		{
			int index = i;
			mRoomRatioButton[index].onClick.AddListener(delegate
			{
				CallChangeRatio2(mRoomRatioButton[index], index + 1, false);
			});
		}
		for (int i = 0; i < mRoomTypeButton.Length; i++)
		{
			int index = i;
			mRoomTypeButton[index].onClick.AddListener(delegate
			{
				CallChangeRatio2(mRoomTypeButton[index], index, true);
			});
		}
		mCashierButton.onClick.AddListener(CallChangedCashier);
		for (int i = 0; i < mSortButton.Length; i++)
		{
			int index = i;
			mSortButton[index].onClick.AddListener(delegate
			{
				OnClickSortButton(mSortButton[index]);
			});
		}
		mSearchInput.onValueChanged.AddListener(SearchRoom);
		mRefreshButton.onClick.AddListener(ClickRefreshBt);
	}

	/// <summary>
	/// Vertical wiring, same as the horizontal version; it also wires the home button, which the
	/// horizontal layout wires in OnEnable instead.
	/// </summary>
	private void RefreshHotPlayerBtCpLstS()
	{
		for (int i = 0; i < mRoomRatioButtonS.Length; i++)
		{
			int index = i;
			mRoomRatioButtonS[index].onClick.AddListener(delegate
			{
				CallChangeRatio2(mRoomRatioButtonS[index], index + 1, false);
			});
		}
		for (int i = 0; i < mRoomTypeButtonS.Length; i++)
		{
			int index = i;
			mRoomTypeButtonS[index].onClick.AddListener(delegate
			{
				CallChangeRatio2(mRoomTypeButtonS[index], index, true);
			});
		}
		mCashierButtonS.onClick.AddListener(CallChangedCashier);
		for (int i = 0; i < mSortButtonS.Length; i++)
		{
			int index = i;
			mSortButtonS[index].onClick.AddListener(delegate
			{
				OnClickSortButton(mSortButtonS[index]);
			});
		}
		mSearchInputS.onValueChanged.AddListener(SearchRoomS);
		mRefreshButtonS.onClick.AddListener(GetRoomInfo);
		mHomeButtonS.onClick.AddListener(HomeButtonCall);
	}

	/// <summary>
	/// Removes every runtime listener from the horizontal controls except the home button, which
	/// OnEnable and OnDisable manage. It does nothing until type buttons exist, and it stops before
	/// the ratio buttons when the type list is empty.
	/// </summary>
	private void RemoveButtonsEvents()
	{
		if (mRoomTypeButton == null)
			return;
		mSearchInput.onValueChanged.RemoveAllListeners();
		mRefreshButton.onClick.RemoveAllListeners();
		mCashierButton.onClick.RemoveAllListeners();
		for (int i = 0; i < mSortButton.Length; i++)
		{
			int sortIndex = i;
			mSortButton[sortIndex].onClick.RemoveAllListeners();
		}
		if (mRoomTypeButton.Length == 0)
			return;
		for (int j = 0; j < mRoomTypeButton.Length; j++)
		{
			int theIndex = j;
			mRoomTypeButton[theIndex].onClick.RemoveAllListeners();
		}
		for (int i = 0; i < mRoomRatioButton.Length; i++)
		{
			int theIndex = i;
			mRoomRatioButton[theIndex].onClick.RemoveAllListeners();
		}
	}

	/// <summary>
	/// Vertical counterpart, where the home button is cleared too; the ratio and type buttons are
	/// skipped if either list is empty.
	/// </summary>
	private void RemoveButtonsEventsS()
	{
		if (mRoomTypeButtonS == null)
			return;
		mSearchInputS.onValueChanged.RemoveAllListeners();
		mRefreshButtonS.onClick.RemoveAllListeners();
		mHomeButtonS.onClick.RemoveAllListeners();
		mCashierButtonS.onClick.RemoveAllListeners();
		for (int i = 0; i < mSortButtonS.Length; i++)
		{
			int sortIndex = i;
			mSortButtonS[sortIndex].onClick.RemoveAllListeners();
		}
		if (mRoomTypeButtonS.Length == 0 || mRoomRatioButtonS.Length == 0)
			return;
		for (int j = 0; j < mRoomTypeButtonS.Length; j++)
		{
			int theIndex = j;
			mRoomTypeButtonS[theIndex].onClick.RemoveAllListeners();
		}
		for (int i = 0; i < mRoomRatioButtonS.Length; i++)
		{
			int theIndex = i;
			mRoomRatioButtonS[theIndex].onClick.RemoveAllListeners();
		}
	}

	/// <summary>
	/// Handles a ratio click (isTypeChanged false, index 1-based) or a type click (true, index
	/// 0-based), updates the selection and requests the new room id.
	/// </summary>
	private void CallChangeRatio2(Button t, int index, bool isTypeChanged)
	{
		if (!isTypeChanged)
		{
			// Ratio button k maps to jackpotRoomType[k - 1]. Selecting it highlights ratio k in
			// both layouts and resets the jackpot id to the first entry of that ratio's list.
			CurRoomNumIndex = roomArray.jackpotRoomType[index - 1].roomType;
			RefreshBackgroundBtCpLstIndex(index);
			RefreshHeaderBtCpLstIndex(index);
			for (int i = 0; i < roomArray.jackpotRoomType.Length; i++)
			{
				if (roomArray.jackpotRoomType[i].roomType == CurRoomNumIndex)
				{
					CurRoomIDIndex = roomArray.jackpotRoomType[i].jackpotList[0];
					mRoomTypeButton = new Button[roomArray.jackpotRoomType[i].jackpotList.Length];
					for (int j = 0; j < roomArray.jackpotRoomType[i].jackpotList.Length; j++)
					{
						GameObject gameObject = UnityEngine.Object.Instantiate(typePerfb, typeParent);
						gameObject.SetActive(true);
						gameObject.transform.Find("Text").GetComponent<Text>().text = "R" + roomArray.jackpotRoomType[i].jackpotList[j];
						mRoomTypeButton[j] = gameObject.GetComponent<Button>();
					}
					int num = 1120 / roomArray.jackpotRoomType[i].jackpotList.Length;
					if (num >= 140)
					{
						num = 140;
					}
					typeParent.GetComponent<GridLayoutGroup>().cellSize = new Vector2(num, 65f);
					break;
				}
			}
			// The reply to the request below rebuilds both button rows through InitRoomList and
			// InitRoomListS.
			for (int i = 0; i < typeParent.childCount; i++)
			{
				UnityEngine.Object.Destroy(typeParent.GetChild(i).gameObject);
			}
		}
		else
		{
			// On a type click, the jackpot id is taken at position index in the current ratio's
			// list, and type button index is then highlighted in both layouts.
			for (int i = 0; i < roomArray.jackpotRoomType.Length; i++)
			{
				if (CurRoomNumIndex == roomArray.jackpotRoomType[i].roomType)
				{
					CurRoomIDIndex = roomArray.jackpotRoomType[i].jackpotList[index];
				}
			}
			RefreshRoomTypeButtonIndex(index);
			RefreshFooterBtCpLstIndex(index);
		}
		// index is reused for the request id, so ratio 2 with jackpot id 7 sends 2007.
		index = CurRoomNumIndex * 1000 + CurRoomIDIndex;

		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Debug.Log("当前房间号为：" + CurRoomIDIndex + "房间倍率为：" + CurRoomNumIndex);
		Debug.Log("当前点击的房间id为:" + index);

		Singleton<LobbyManager>.GetInstance().RequestRoomList(mGameId.ToString(), index);
	}

	/// <summary>
	/// Highlights ratio button index (1-based) in the horizontal layout. The chosen button hides
	/// its own Image, shows its child Image and gets white text, while the others get cyan text; -1
	/// changes nothing.
	/// </summary>
	private void RefreshBackgroundBtCpLstIndex(int index)
	{
		int num = index;
		if (num != -1)
		{
			for (int i = 0; i < mRoomRatioButton.Length; i++)
			{
				bool flag = i == num - 1;
				mRoomRatioButton[i].gameObject.GetComponent<Image>().enabled = !flag;
				mRoomRatioButton[i].gameObject.transform.Find("Image").gameObject.SetActive(flag);
				if (flag)
					mRoomRatioButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
				else
				{
					mRoomRatioButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0.0f, 0.8f, 1.0f, 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// Same highlighting for the vertical ratio buttons.
	/// </summary>
	private void RefreshHeaderBtCpLstIndex(int index)
	{
		int num = index;
		if (num != -1)
		{
			for (int i = 0; i < mRoomRatioButtonS.Length; i++)
			{
				bool flag = i == num - 1;
				mRoomRatioButtonS[i].gameObject.GetComponent<Image>().enabled = !flag;
				mRoomRatioButtonS[i].gameObject.transform.Find("Image").gameObject.SetActive(flag);
				if (flag)
					mRoomRatioButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
				else
				{
					mRoomRatioButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0.0f, 0.8f, 1.0f, 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// Highlights type button index (0-based) in the horizontal layout, returning early unless both
	/// layouts have type buttons.
	/// </summary>
	private void RefreshRoomTypeButtonIndex(int index)
	{
		if (mRoomTypeButton == null || mRoomTypeButtonS == null || mRoomTypeButton.Length == 0 || mRoomTypeButtonS.Length == 0)
			return;
		int num = index;
		if (num != -1)
		{
			for (int i = 0; i < mRoomTypeButton.Length; i++)
			{
				bool flag = i == num;
				mRoomTypeButton[i].gameObject.GetComponent<Image>().enabled = !flag;
				mRoomTypeButton[i].gameObject.transform.Find("Image").gameObject.SetActive(flag);
				if (flag)
					mRoomTypeButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
				else
				{
					mRoomTypeButton[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0.0f, 0.8f, 1.0f, 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// Vertical counterpart, with the same guard on both layouts.
	/// </summary>
	private void RefreshFooterBtCpLstIndex(int index)
	{
		if (mRoomTypeButton == null || mRoomTypeButtonS == null || mRoomTypeButton.Length == 0 || mRoomTypeButtonS.Length == 0)
			return;
		int num = index;
		if (num != -1)
		{
			for (int i = 0; i < mRoomTypeButtonS.Length; i++)
			{
				bool flag = i == num;
				mRoomTypeButtonS[i].gameObject.GetComponent<Image>().enabled = !flag;
				mRoomTypeButtonS[i].gameObject.transform.Find("Image").gameObject.SetActive(flag);
				if (flag)
					mRoomTypeButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = Color.white;
				else
				{
					mRoomTypeButtonS[i].gameObject.transform.Find("Text").GetComponent<Text>().color = new Color(0.0f, 0.8f, 1.0f, 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// Sort header click from either layout; only the button's name is passed on.
	/// </summary>
	private void OnClickSortButton(Button button)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
		PullOutSortButtons(button.name);
	}

	/// <summary>
	/// Matches the clicked name against the horizontal sort headers. The matching arrow flips
	/// between z 0 and z 1 (a 180 degree turn), turns yellow and sorts with the flipped state as
	/// IsSortUp, while the others turn white. The choice is stored for later replies, and
	/// isSortRefreash triggers a rebuild.
	/// </summary>
	private void PullOutSortButtons(string a)
	{
		for (int i = 0; i < mSortButton.Length; i++)
		{
			Image componentInFind = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
			if (mSortButton[i].name == a)
			{
				componentInFind.rectTransform.localRotation = new Quaternion(0f, 0f, componentInFind.rectTransform.localRotation.z == 1f ? 0 : 1, 0f);
				componentInFind.color = Color.yellow;
				RoomScout(a, componentInFind.rectTransform.localRotation.z == 1f);
				isSortRefreash = true;
				CurSortIndex = i;
				CurSortType = componentInFind.rectTransform.localRotation.z == 1f ? 1 : 0;
			}
			else
			{
				componentInFind.color = Color.white;
			}
		}
	}

	/// <summary>
	/// Resets every horizontal arrow, then restores the stored header and direction and re-sorts
	/// the new list; isSortRefreash is set on every call.
	/// </summary>
	private void RefreshSortButton()
	{
		isSortRefreash = true;
		for (int i = 0; i < mSortButton.Length; i++)
		{
			if (mSortButton[i] != null)
			{
				Image componentInFind = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
				componentInFind.rectTransform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
				componentInFind.color = Color.white;
				if (CurSortIndex == i)
				{
					if (CurSortType == 1)
					{
						componentInFind.rectTransform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
					}
					componentInFind.color = Color.yellow;
					RoomScout(mSortButton[i].name, CurSortType == 1);
				}
			}
		}
	}

	/// <summary>
	/// Vertical counterpart, which sorts the same shared list a second time by the same key.
	/// </summary>
	private void RefreshSortButtonS()
	{
		isSortRefreash = true;
		for (int i = 0; i < mSortButtonS.Length; i++)
		{
			if (mSortButtonS[i] != null)
			{
				Image componentInFind = mSortButtonS[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
				componentInFind.rectTransform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
				componentInFind.color = Color.white;
				if (CurSortIndex == i)
				{
					if (CurSortType == 1)
					{
						componentInFind.rectTransform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
					}
					componentInFind.color = Color.yellow;
					RoomScoutS(mSortButtonS[i].name, CurSortType == 1);
				}
			}
		}
	}

	/// <summary>
	/// Sorts mRoomCatchLst in place by the key of the named header: 0 is room id, 1 is player name
	/// and 2 is tRank. IsSortUp true compares b against a, giving descending order (ids 3 and 7 put
	/// 7 first), and false gives ascending. An unknown name logs an error and treats the pair as
	/// equal.
	/// </summary>
	private void RoomScout(string type, bool IsSortUp)
	{
		mRoomCatchLst.Sort(delegate (RoomInfo a, RoomInfo b)
		{
			RoomInfo tmpRoom1 = IsSortUp ? a : b;
			RoomInfo tmpRoom2 = IsSortUp ? b : a;
			if (type == mSortButton[0].name)
			{
				return tmpRoom2.roomID.CompareTo(tmpRoom1.roomID);
			}
			if (type == mSortButton[1].name)
			{
				return tmpRoom2.userName.CompareTo(tmpRoom1.userName);
			}
			if (type == mSortButton[2].name)
			{
				if (tmpRoom2.tRank == tmpRoom1.tRank)
				{
					return tmpRoom2.tRank.CompareTo(tmpRoom1.tRank);
				}
				return tmpRoom2.tRank.CompareTo(tmpRoom1.tRank);
			}
			Debug.LogError("error sort");
			return 0;
		});
	}

	/// <summary>
	/// Same comparison using the vertical header names.
	/// </summary>
	private void RoomScoutS(string type, bool IsSortUp)
	{
		mRoomCatchLst.Sort(delegate (RoomInfo a, RoomInfo b)
		{
			RoomInfo tmpRoom1 = IsSortUp ? a : b;
			RoomInfo tmpRoom2 = IsSortUp ? b : a;
			if (type == mSortButtonS[0].name)
			{
				return tmpRoom2.roomID.CompareTo(tmpRoom1.roomID);
			}
			if (type == mSortButtonS[1].name)
			{
				return tmpRoom2.userName.CompareTo(tmpRoom1.userName);
			}
			if (type == mSortButtonS[2].name)
			{
				if (tmpRoom2.tRank == tmpRoom1.tRank)
				{
					return tmpRoom2.tRank.CompareTo(tmpRoom1.tRank);
				}
				return tmpRoom2.tRank.CompareTo(tmpRoom1.tRank);
			}
			Debug.LogError("error sort");
			return 0;
		});
	}

	/// <summary>
	/// Keeps rooms whose id text ends with the input, e.g. "12" keeps 1012 and 312, and empty input
	/// keeps all. The result is in server order, so an earlier sort is not reapplied. The content
	/// is resized and the pool emptied so that RefreshList redraws from scratch.
	/// </summary>
	private void SearchRoom(string searchValue)
	{
		var result = from item in mRoomAllLst where item.roomID.ToString().EndsWith(searchValue) select item;

		mRoomCatchLst = result.ToList();
		mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);

		for (int j = 0; j < mItemCatch.Length; j++)
		{
			mItemCatch[j].gameObject.SetActive(false);
		}
		RefreshList();
	}

	/// <summary>
	/// Vertical counterpart, which replaces the same shared view.
	/// </summary>
	private void SearchRoomS(string searchValue)
	{
		var result = from item in mRoomAllLst where item.roomID.ToString().EndsWith(searchValue) select item;

		mRoomCatchLst = result.ToList();
		mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);

		for (int j = 0; j < mItemCatchS.Length; j++)
		{
			mItemCatchS[j].gameObject.SetActive(false);
		}
		RefreshListS();
	}

	/// <summary>
	/// Draws the visible window of mRoomCatchLst with pooled items. The first row is contentY /
	/// rowHeight - READ_AHEAD_COUNT, truncated toward zero, and the window spans ITEM_COUNT_MAX
	/// rows. So y 700 with height 70 gives rows 8 to 20, while y 0 gives -2 and only rows 0 to 10.
	/// </summary>
	private void RefreshList()
	{
		if (mItemCatch == null || mRoomCatchLst == null)
			return;
		if (mTableRootObj == null || mTableItemObj == null)
		{
			return;
		}
		int num = (int)(mTableRootObj.transform.localPosition.y / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		// Frees items whose room has left the window or the list; IndexOf compares RoomInfo values
		// with the struct's default field-by-field equality.
		for (int i = 0; i < mItemCatch.Length; i++)
		{
			int num3 = mRoomCatchLst.IndexOf(mItemCatch[i].RoomInfo);
			if (num3 < num || num3 >= num2 || num3 == -1)
			{
				if (mItemCatch[i].gameObject.activeSelf)
				{
					mItemCatch[i].gameObject.SetActive(false);
				}
			}
		}
		// A row in the window whose room id an active item already shows is left as is. Otherwise
		// the first inactive item is moved to the row's y and filled, and even rows get the
		// background. When the pool is used up, the row stays empty.
		for (int num5 = ((num >= 0) ? num : 0); num5 < num2 && num5 < mRoomCatchLst.Count; num5++)
		{
			RoomInfo roomInfo = mRoomCatchLst[num5];
			bool isShown = false;
			for (int j = 0; j < mItemCatch.Length; j++)
			{
				if (mItemCatch[j].gameObject.activeSelf)
				{
					if (mItemCatch[j].RoomInfo.roomID == roomInfo.roomID)
					{
						isShown = true;
						break;
					}
				}
			}
			if (!isShown)
			{
				UIRoomFivePageItem uIRoomFivePageItem2 = null;
				for (int j = 0; j < mItemCatch.Length; j++)
				{
					if (!mItemCatch[j].gameObject.activeSelf)
					{
						uIRoomFivePageItem2 = mItemCatch[j];
						break;
					}
				}
				if (uIRoomFivePageItem2 != null)
				{
					uIRoomFivePageItem2.gameObject.name = roomInfo.roomID.ToString();
					uIRoomFivePageItem2.gameObject.SetActive(true);
					uIRoomFivePageItem2.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_YH - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * (float)num5);
					uIRoomFivePageItem2.SetData(mGameId, roomInfo);
					uIRoomFivePageItem2.SetBkgEnabled(num5 % 2 == 0);
				}
			}
		}
	}

	/// <summary>
	/// Vertical counterpart of RefreshList, using ITEM_POSITION_LOCAL_Y.
	/// </summary>
	private void RefreshListS()
	{
		if (mItemCatchS == null || mRoomCatchLst == null)
			return;
		if (mTableRootObjS == null || mTableItemObjS == null)
		{
			return;
		}
		int num = (int)(mTableRootObjS.transform.localPosition.y / mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		for (int i = 0; i < mItemCatchS.Length; i++)
		{
			int num3 = mRoomCatchLst.IndexOf(mItemCatchS[i].RoomInfo);
			if (num3 < num || num3 >= num2 || num3 == -1)
			{
				if (mItemCatchS[i].gameObject.activeSelf)
				{
					mItemCatchS[i].gameObject.SetActive(false);
				}
			}
		}
		for (int num5 = ((num >= 0) ? num : 0); num5 < num2 && num5 < mRoomCatchLst.Count; num5++)
		{
			RoomInfo roomInfo = mRoomCatchLst[num5];
			bool isShown = false;
			for (int j = 0; j < mItemCatchS.Length; j++)
			{
				if (mItemCatchS[j].gameObject.activeSelf)
				{
					if (mItemCatchS[j].RoomInfo.roomID == roomInfo.roomID)
					{
						isShown = true;
						break;
					}
				}
			}
			if (!isShown)
			{
				UIRoomFivePageItem uIRoomFivePageItem2 = null;
				for (int j = 0; j < mItemCatchS.Length; j++)
				{
					if (!mItemCatchS[j].gameObject.activeSelf)
					{
						uIRoomFivePageItem2 = mItemCatchS[j];
						break;
					}
				}
				if (uIRoomFivePageItem2 != null)
				{
					uIRoomFivePageItem2.gameObject.name = roomInfo.roomID.ToString();
					uIRoomFivePageItem2.gameObject.SetActive(true);
					uIRoomFivePageItem2.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (float)num5);
					uIRoomFivePageItem2.SetData(mGameId, roomInfo);
					uIRoomFivePageItem2.SetBkgEnabled(num5 % 2 == 0);
				}
			}
		}
	}

	/// <summary>
	/// Rebuild after sorting, using the same window as RefreshList. It hides the whole pool and
	/// reassigns items to the window rows in order, so each room lands at its new row position.
	/// </summary>
	private void ResetList()
	{
		if (mTableRootObj == null || mTableItemObj == null)
		{
			return;
		}
		int num = (int)(mTableRootObj.transform.localPosition.y / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		for (int i = 0; i < mItemCatch.Length; i++)
		{
			mItemCatch[i].gameObject.SetActive(false);
		}
		for (int num5 = ((num >= 0) ? num : 0); num5 < num2 && num5 < mRoomCatchLst.Count; num5++)
		{
			RoomInfo roomInfo = mRoomCatchLst[num5];
			UIRoomFivePageItem uIRoomFivePageItem2 = null;
			for (int j = 0; j < mItemCatch.Length; j++)
			{
				if (!mItemCatch[j].gameObject.activeSelf)
				{
					uIRoomFivePageItem2 = mItemCatch[j];
					break;
				}
			}
			if (uIRoomFivePageItem2 != null)
			{
				uIRoomFivePageItem2.gameObject.name = roomInfo.roomID.ToString();
				uIRoomFivePageItem2.gameObject.SetActive(true);
				uIRoomFivePageItem2.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_YH - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * (float)num5);
				uIRoomFivePageItem2.SetData(mGameId, roomInfo);
				uIRoomFivePageItem2.SetBkgEnabled(num5 % 2 == 0);
			}
		}
	}

	/// <summary>
	/// Vertical counterpart of ResetList.
	/// </summary>
	private void ResetListS()
	{
		if (mTableRootObjS == null || mTableItemObjS == null)
		{
			return;
		}
		int num = (int)(mTableRootObjS.transform.localPosition.y / mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
		int num2 = num + ITEM_COUNT_MAX;
		for (int i = 0; i < mItemCatchS.Length; i++)
		{
			mItemCatchS[i].gameObject.SetActive(false);
		}
		for (int num5 = ((num >= 0) ? num : 0); num5 < num2 && num5 < mRoomCatchLst.Count; num5++)
		{
			RoomInfo roomInfo = mRoomCatchLst[num5];
			UIRoomFivePageItem uIRoomFivePageItem2 = null;
			for (int j = 0; j < mItemCatchS.Length; j++)
			{
				if (!mItemCatchS[j].gameObject.activeSelf)
				{
					uIRoomFivePageItem2 = mItemCatchS[j];
					break;
				}
			}
			if (uIRoomFivePageItem2 != null)
			{
				uIRoomFivePageItem2.gameObject.name = roomInfo.roomID.ToString();
				uIRoomFivePageItem2.gameObject.SetActive(true);
				uIRoomFivePageItem2.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * (float)num5);
				uIRoomFivePageItem2.SetData(mGameId, roomInfo);
				uIRoomFivePageItem2.SetBkgEnabled(num5 % 2 == 0);
			}
		}
	}

	/// <summary>
	/// Opens a bank page. Builds whose identifier differs from LoginManager.NORMAL_APP_LIVE_ID, and
	/// any Windows player, get UIBankPageForVertical when IsBankRequireRule is set and UIBankPage
	/// otherwise. The remaining case gets UIBankGartaroPage.
	/// </summary>
	private void CallChangedCashier()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Debug.Log("现金兑换");
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject theUIPage = PageManager.bax(PageManager.baf(), false);
			if (theUIPage != null)
			{
				if (LoginManager.IsBankRequireRule)
				{
					UIBankPageForVertical gg = theUIPage.GetComponent<UIBankPageForVertical>();
					if (gg != null)
					{
						gg.OpenBankPage(false, true, string.Empty, false);
					}
				}
				else
				{
					UIBankPage gg = theUIPage.GetComponent<UIBankPage>();
					if (gg != null)
					{
						gg.OpenBankPage(false, true, string.Empty);
					}
				}
			}
		}
		else
		{
			GameObject theUIPage2 = PageManager.bax(PageManager.bae(), false);
			if (theUIPage2 != null)
			{
				UIBankGartaroPage bankPage = theUIPage2.GetComponent<UIBankGartaroPage>();
				if (bankPage != null)
				{
					bankPage.OpenBankPage(false, true, string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Resets the jackpot counter of the layout named by the orientation change to 0; other values
	/// are ignored.
	/// </summary>
	private void OnWhirlReset(UIWhirlScp.EN_WhirlForward type)
	{
		if (type == UIWhirlScp.EN_WhirlForward.Horizontal)
			OnWhirlResetHorizontal();
		else if (type == UIWhirlScp.EN_WhirlForward.Vertical)
			OnWhirlResetVertical();
	}

	private void OnWhirlResetHorizontal()
	{
		mOnlineBounds.ShowValue(0);
	}

	private void OnWhirlResetVertical()
	{
		mOnlineBoundsS.ShowValue(0);
	}
}
