/*
 * Drives a room-list page that keeps two parallel layouts in step, a landscape one and a portrait
 * one whose fields end in S. OpenRoomPage subscribes to global events. OnRoomList then fills
 * mRoomList, and ApplySort filters it by the searched room number into mRoomListCache, sorts it,
 * sizes both scroll contents and hands rows to RefreshHorizontalItems and RefreshVerticalItems.
 * Those two methods recycle fixed pools of item views around the visible scroll window. Update
 * repeats that windowing every frame, polls player counts every ten seconds, shows only the layout
 * that matches the screen orientation, and copies search text and scroll position between the
 * layouts. Start sends the first room-list request with the game id and type stored by
 * OpenRoomPage, so OpenRoomPage has to run before Start for that request to carry them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class UIBig2RoomPage : MonoBehaviour
{
	/// <summary>
	/// One room's row data. Item views keep a copy in mFixRoomInfo, and List.IndexOf and Equals
	/// match rows with struct equality, which compares every field. The two arrays are compared by
	/// reference, so two copies built from separate arrays are unequal.
	/// </summary>
	public struct RoomInfo
	{
		/// <summary>
		/// Copied from the list response's header roomType for every row, not per room.
		/// </summary>
		public int roomType;

		public int roomId;

		/// <summary>
		/// Sort key for chip modes 3 and 4.
		/// </summary>
		public int blind;

		/// <summary>
		/// Sort key for modes 5 and 6; OnRoomDetail pushes new values straight to the displayed
		/// items.
		/// </summary>
		public int playerCount;

		public bool fast;

		/// <summary>
		/// Taken by reference from the response entry, not copied.
		/// </summary>
		public int[] playerIcon;

		public string[] playerName;
	}

	[SerializeField]
	private Button mHomeButton;

	[SerializeField]
	private Button mQuickStartButton;

	[SerializeField]
	private Button mCashierButton;

	/// <summary>
	/// -1 means no filter. Any other value lets only the room with that exact roomId into
	/// mRoomListCache.
	/// </summary>
	private int mNowSearchRoomNumber = -1;

	/// <summary>
	/// Full room list from the last accepted response, in server order.
	/// </summary>
	private List<RoomInfo> mRoomList = new List<RoomInfo>();

	/// <summary>
	/// Filtered and sorted view of mRoomList. A row's index here decides where its item view is
	/// placed and whether it falls inside the scroll window.
	/// </summary>
	private List<RoomInfo> mRoomListCache = new List<RoomInfo>();

	/// <summary>
	/// Sort modes held in mNowSortType. Modes 0 and 1 both keep server order. Mode 2 orders by
	/// roomId descending, 3 and 4 by blind ascending and descending, 5 and 6 by playerCount
	/// ascending and descending, with ties broken by ascending roomId.
	/// </summary>
	public const int TYPE_SORT_NORMAL = 0;

	public const int TYPE_SORT_ID_UP = 1;

	public const int TYPE_SORT_ID_DOWN = 2;

	public const int TYPE_SORT_JETTON_UP = 3;

	public const int TYPE_SORT_JETTON_DOWN = 4;

	public const int TYPE_SORT_PLAYER_UP = 5;

	public const int TYPE_SORT_PLAYER_DOWN = 6;

	[SerializeField]
	private Button mRoomIDSortButton;

	[SerializeField]
	private Button mRoomChipsSortButton;

	[SerializeField]
	private Button mRoomHumanCountSortButton;

	[SerializeField]
	private Image mRoomIDSortArrow;

	[SerializeField]
	private Image mRoomChipsSortArrow;

	[SerializeField]
	private Image mRoomHumanSortArrow;

	/// <summary>
	/// Tab buttons. Each tab's GameObject name must parse as an int (HandleRoomTabClick), each tab
	/// needs "Image" and "Text" children, and the room type requested for a tab is its number plus
	/// 2.
	/// </summary>
	[SerializeField]
	private Button[] mRoomTapArray;

	[SerializeField]
	private GameObject mTableItemObj;

	[SerializeField]
	private GameObject mTableRootObj;

	[SerializeField]
	private ScrollRect mTableScroll;

	[SerializeField]
	private InputField mSearchInputField;

	/// <summary>
	/// Pool of horizontal item views. ApplySort and UpdateRoomItem index mItemCacheS with the same
	/// index, so mItemCacheS must be at least as long.
	/// </summary>
	[SerializeField]
	public UIBig2RoomPageItem[] mItemCache;

	/// <summary>
	/// The S fields below repeat the controls above for the portrait layout.
	/// </summary>
	[SerializeField]
	private Button mHomeButtonS;

	[SerializeField]
	private Button mQuickStartButtonS;

	[SerializeField]
	private Button mCashierButtonS;

	[SerializeField]
	private Button mRoomIDSortButtonS;

	[SerializeField]
	private Button mRoomChipsSortButtonS;

	[SerializeField]
	private Button mRoomHumanCountSortButtonS;

	[SerializeField]
	private Image mRoomIDSortArrowS;

	[SerializeField]
	private Image mRoomChipsSortArrowS;

	[SerializeField]
	private Image mRoomHumanSortArrowS;

	[SerializeField]
	private Button[] mRoomTapArrayS;

	[SerializeField]
	private GameObject mTableItemObjS;

	[SerializeField]
	private GameObject mTableRootObjS;

	[SerializeField]
	private ScrollRect mTableScrollS;

	[SerializeField]
	private InputField mSearchInputFieldS;

	[SerializeField]
	public UIBig2RoomPageItem[] mItemCacheS;

	/// <summary>
	/// Update hides a layout by scaling its y to 0 rather than deactivating it, so both layouts
	/// keep being refreshed.
	/// </summary>
	[SerializeField]
	private GameObject horizontalRoot;

	[SerializeField]
	private GameObject verticalRoot;

	private GameObject mEscapeMessageBox;

	/// <summary>
	/// Starts at 0; OnRoomList sets it to 6 on every list it accepts.
	/// </summary>
	private int mNowSortType;

	/// <summary>
	/// Room type last sent to the server, which is the tab index plus 2. Update only polls player
	/// counts while it is 0 or more.
	/// </summary>
	private int mNowRoomType = 2;

	private Color mOrderButtonNormalColor = new Color(1f, 1f, 1f, 1f);

	private Color mOrderButtonGrayColor = new Color(0.7843137f, 0.7843137f, 0.7843137f, 0.5019608f);

	/// <summary>
	/// Default text offset on the sort buttons; the active button's text is moved from here to x =
	/// -15 afterwards.
	/// </summary>
	private Vector3 buttonTextPos = new Vector3(0f, 7f, 0f);

	/// <summary>
	/// Set true by Start and by each portrait frame. The next landscape frame copies the scroll
	/// position across and clears it.
	/// </summary>
	private bool heng;

	/// <summary>
	/// Time.time after which Update sends the next player-count request; each request pushes it 10
	/// seconds ahead.
	/// </summary>
	private float mNextQueryJeackPotTime;

	private string mGameID;

	private int roomType;

	/// <summary>
	/// Search text last copied between the two input fields.
	/// </summary>
	private string text1 = string.Empty;

	/// <summary>
	/// Maps a sort-button tap to a mode. ID: from 0 or 1 it gives 2, from anything else 1. Chips: 3
	/// gives 4, anything else 3. Players: 5 gives 6, anything else 5. Example: after OnRoomList the
	/// mode is 6, so a players tap gives 5 and a second tap gives 6.
	/// </summary>
	private int GetNextSortType(int sortType)
	{
		if (1 == sortType)
		{
			if (mNowSortType == sortType || mNowSortType == 0)
			{
				return 2;
			}
		}
		else if (3 == sortType)
		{
			if (mNowSortType == sortType)
			{
				return 4;
			}
		}
		else if (5 == sortType && mNowSortType == sortType)
		{
			return 6;
		}
		return sortType;
	}

	/// <summary>
	/// Plays the click sound and reapplies the list with the next ID mode; the chips and player
	/// handlers below follow the same steps.
	/// </summary>
	private void HandleIDSortEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		int sortType = GetNextSortType(1);
		if (mRoomList != null)
		{
			ApplySort(sortType);
		}
		Debug.Log("ID排序");
	}

	private void HandleChipsSortEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		int sortType = GetNextSortType(3);
		if (mRoomList != null)
		{
			ApplySort(sortType);
		}
		Debug.Log("砝码排序");
	}

	private void HandleHumanCountSortEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		int sortType = GetNextSortType(5);
		if (mRoomList != null)
		{
			ApplySort(sortType);
		}
		Debug.Log("人数排序");
	}

	private void Awake()
	{
	}

	/// <summary>
	/// Hides all six sort arrows until a sort is applied and schedules the first player-count poll
	/// 10 seconds out. Before each handler is added for events 34, 33, 17 and 26, the same handler
	/// is removed, so repeated calls pair every Subscribe with a prior Unsubscribe.
	/// </summary>
	public void OpenRoomPage(string gameId, int type, bool subscribeLobbyWord = false)
	{
		Debug.LogError("进入OpenRoomPage:" + Time.realtimeSinceStartup);
		mRoomIDSortArrow.gameObject.SetActive(false);
		mRoomChipsSortArrow.gameObject.SetActive(false);
		mRoomHumanSortArrow.gameObject.SetActive(false);
		mRoomIDSortArrowS.gameObject.SetActive(false);
		mRoomChipsSortArrowS.gameObject.SetActive(false);
		mRoomHumanSortArrowS.gameObject.SetActive(false);
		if (subscribeLobbyWord)
		{
			SubscribeLobbyWord();
		}
		mNextQueryJeackPotTime = Time.time + 10f;
		mGameID = gameId;
		roomType = type;
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(34, OnRoomList);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(34, OnRoomList);
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(33, OnRoomDetail);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(33, OnRoomDetail);
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(17, OnLobbyEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(17, OnLobbyEvent);
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnLobbyMessage);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(26, OnLobbyMessage);
	}

	/// <summary>
	/// Serializes a request with cmd 103 to JSON and sends it through NetWorkManager.Send with
	/// false as the second argument.
	/// </summary>
	private void SubscribeLobbyWord()
	{
		ClientProto.CS_SUBS_LOBBY_WORD_7POKER o = new ClientProto.CS_SUBS_LOBBY_WORD_7POKER
		{
			cmd = 103
		};
		string jsonTmp = JsonUtility.ToJson(o);
		NetWorkManager.Send(jsonTmp, false);
	}

	/// <summary>
	/// Shows or hides the cashier button in both layouts from the LoginManager flag. Sets heng so
	/// the first landscape frame copies scroll position from the portrait list. Requests quick-seat
	/// info only when LobbyManager has none yet.
	/// </summary>
	private void Start()
	{
		if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier())
		{
			mCashierButton.gameObject.SetActive(true);
			mCashierButtonS.gameObject.SetActive(true);
		}
		else
		{
			mCashierButton.gameObject.SetActive(false);
			mCashierButtonS.gameObject.SetActive(false);
		}
		heng = true;
		Debug.LogError("向服务器发送房间列表协议 这是在Start中");
		QueryRoomList(mGameID, roomType);
		if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null)
		{
			Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(mGameID);
		}
	}

	/// <summary>
	/// type is a tab index and the server room type is type + 2, so tab 0 requests type 2. Nothing
	/// is sent when type is above the tab count.
	/// </summary>
	private void QueryRoomList(string gameId, int type)
	{
		if (type <= mRoomTapArray.Length)
		{
			SelectRoomTab(type);
			mNowRoomType = type + 2;
			Singleton<LobbyManager>.GetInstance().RequestRoomList(gameId, type + 2);
		}
	}

	/// <summary>
	/// Resets every tab in both arrays (Image child off, Text black), then highlights the chosen
	/// tab (Image on, Text white). A negative index falls back to tab 0, so OnRoomList with
	/// roomType 1 gives -1 and selects tab 0.
	/// </summary>
	private void SelectRoomTab(int index)
	{
		for (int i = 0; i < mRoomTapArray.Length; i++)
		{
			GameObject gameObject = mRoomTapArray[i].transform.Find("Image").gameObject;
			if (gameObject != null)
			{
				gameObject.SetActive(false);
			}
			Transform transform = mRoomTapArray[i].transform.Find("Text");
			if (!(transform != null))
			{
				continue;
			}
			Text component = transform.GetComponent<Text>();
			if (component != null)
			{
				component.color = Color.black;
			}
		}
		GameObject gameObject2 = mRoomTapArray[(index >= 0) ? index : 0].transform.Find("Image").gameObject;
		if (gameObject2 != null)
		{
			gameObject2.SetActive(true);
		}
		GameObject gameObject3 = mRoomTapArray[(index >= 0) ? index : 0].transform.Find("Text").gameObject;
		if (gameObject3 != null)
		{
			Text component2 = gameObject3.GetComponent<Text>();
			if (component2 != null)
			{
				component2.color = Color.white;
			}
		}
		for (int j = 0; j < mRoomTapArrayS.Length; j++)
		{
			GameObject gameObject4 = mRoomTapArrayS[j].transform.Find("Image").gameObject;
			if (gameObject4 != null)
			{
				gameObject4.SetActive(false);
			}
			Transform transform2 = mRoomTapArrayS[j].transform.Find("Text");
			if (!(transform2 != null))
			{
				continue;
			}
			Text component3 = transform2.GetComponent<Text>();
			if (component3 != null)
			{
				component3.color = Color.black;
			}
		}
		GameObject gameObject5 = mRoomTapArrayS[(index >= 0) ? index : 0].transform.Find("Image").gameObject;
		if (gameObject5 != null)
		{
			gameObject5.SetActive(true);
		}
		GameObject gameObject6 = mRoomTapArrayS[(index >= 0) ? index : 0].transform.Find("Text").gameObject;
		if (!(gameObject6 != null))
		{
			return;
		}
		Text component4 = gameObject6.GetComponent<Text>();
		if (component4 != null)
		{
			component4.color = Color.white;
		}
	}

	/// <summary>
	/// Plays the click sound, then opens one of two bank pages and calls OpenBankPage(false, true,
	/// string.Empty) on it. Nothing opens if the page object or its component is missing.
	/// </summary>
	private void HandleCashierEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Debug.Log("现金兑换");
		// Builds other than the live app id, and all Windows players, open UIBankPage; otherwise
		// UIBankGartaroPage opens.
		if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			GameObject gameObject = PageManager.bax(PageManager.baf(), isForceCreate: false);
			if (gameObject != null)
			{
				UIBankPage component = gameObject.GetComponent<UIBankPage>();
				if (component != null)
				{
					component.OpenBankPage(false, true, string.Empty);
				}
			}
		}
		else
		{
			GameObject gameObject2 = PageManager.bax(PageManager.bae(), isForceCreate: false);
			if (gameObject2 != null)
			{
				UIBankGartaroPage component2 = gameObject2.GetComponent<UIBankGartaroPage>();
				if (component2 != null)
				{
					component2.OpenBankPage(false, true, string.Empty);
				}
			}
		}
	}

	/// <summary>
	/// Both layouts' buttons share the same handlers, so a tap in either one changes the same
	/// state. The tab loop runs to mRoomTapArray.Length for both arrays, so mRoomTapArrayS must be
	/// at least as long. OnDisable removes exactly these registrations.
	/// </summary>
	private void OnEnable()
	{
		mHomeButton.onClick.AddListener(HandleHomeEvent);
		mQuickStartButton.onClick.AddListener(HandleQuickStartEvent);
		mCashierButton.onClick.AddListener(HandleCashierEvent);
		mRoomIDSortButton.onClick.AddListener(HandleIDSortEvent);
		mRoomChipsSortButton.onClick.AddListener(HandleChipsSortEvent);
		mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortEvent);
		mHomeButtonS.onClick.AddListener(HandleHomeEvent);
		mQuickStartButtonS.onClick.AddListener(HandleQuickStartEvent);
		mCashierButtonS.onClick.AddListener(HandleCashierEvent);
		mRoomIDSortButtonS.onClick.AddListener(HandleIDSortEvent);
		mRoomChipsSortButtonS.onClick.AddListener(HandleChipsSortEvent);
		mRoomHumanCountSortButtonS.onClick.AddListener(HandleHumanCountSortEvent);
		for (int i = 0; i < mRoomTapArray.Length; i++)
		{
			EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick += HandleRoomTabClick;
			EventTriggerListener.GetOrCreate(mRoomTapArrayS[i].gameObject).onClick += HandleRoomTabClick;
		}
	}

	/// <summary>
	/// GetInstanceWithoutCreate lets handlers be removed without creating the notifier when none
	/// exists. Control then returns to the lobby page.
	/// </summary>
	private void HandleHomeEvent()
	{
		Debug.Log("返回主界面");
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(1, OnRoomList);
			Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(33, OnRoomDetail);
			Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(17, OnLobbyEvent);
		}
		UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
	}

	/// <summary>
	/// Opens the seat page and passes it the current game id for quick seating.
	/// </summary>
	private void HandleQuickStartEvent()
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		Debug.Log("快速开始");
		GameObject gameObject = PageManager.baw(PageManager.ur, mr.xh);
		if (gameObject != null)
		{
			UIGame14SeatPage component = gameObject.GetComponent<UIGame14SeatPage>();
			if (component != null)
			{
				component.OpenQuickSeatPage(mGameID);
			}
		}
	}

	/// <summary>
	/// The tab's GameObject name is parsed as its index, and int.Parse throws on a non-numeric
	/// name. A tab named "1" selects tab 1 and requests room type 3. The mode is reset to 0, but
	/// OnRoomList sets 6 once the new list arrives.
	/// </summary>
	private void HandleRoomTabClick(GameObject tab, PointerEventData eventData)
	{
		Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
		int num = int.Parse(tab.name);
		SelectRoomTab(num);
		mNowSortType = 0;
		mNowRoomType = num + 2;
		Singleton<LobbyManager>.GetInstance().RequestRoomList(mGameID, num + 2);
	}

	/// <summary>
	/// data is cast to string, and a null or empty message is ignored. Otherwise an OK box with a
	/// localized title appears, and OnLobbyMessageClosed runs when it closes.
	/// </summary>
	private void OnLobbyMessage(int eventId, object data)
	{
		string text = (string)data;
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		GameObject gameObject = PageManager.bax(PageManager.zt(), false);
		if (gameObject)
		{
			UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_LOBBY_BOX_TITLE), text, OnLobbyMessageClosed);
			}
		}
	}

	/// <summary>
	/// Closes the message page only when the result equals MessageBoxResult's default value.
	/// OnNoticeClosed closes it for any result.
	/// </summary>
	private static void OnLobbyMessageClosed(MessageBoxResult result)
	{
		if (result == default(MessageBoxResult))
		{
			PageManager.bas(PageManager.zt());
		}
	}

	/// <summary>
	/// Modes 0 and 1 return early and keep mRoomList's order after filtering. The comparers
	/// subtract keys and fall back to ascending roomId. Example for mode 3 with (id 7, blind 10),
	/// (id 3, blind 5), (id 2, blind 10): the result is 3, 2, 7.
	/// </summary>
	private void SortRoomListCache()
	{
		if (mNowSortType == 0 || mNowSortType == 1)
		{
			return;
		}
		if (mNowSortType == 2)
		{
			mRoomListCache.Sort(delegate(RoomInfo x, RoomInfo y)
			{
				return y.roomId - x.roomId;
			});
		}
		else if (mNowSortType == 3)
		{
			mRoomListCache.Sort(delegate(RoomInfo x, RoomInfo y)
			{
				if (x.blind == y.blind)
				{
					return x.roomId - y.roomId;
				}
				return x.blind - y.blind;
			});
		}
		else if (mNowSortType == 4)
		{
			mRoomListCache.Sort(delegate(RoomInfo x, RoomInfo y)
			{
				if (x.blind == y.blind)
				{
					return x.roomId - y.roomId;
				}
				return y.blind - x.blind;
			});
		}
		else if (mNowSortType == 5)
		{
			mRoomListCache.Sort(delegate(RoomInfo x, RoomInfo y)
			{
				if (x.playerCount == y.playerCount)
				{
					return x.roomId - y.roomId;
				}
				return x.playerCount - y.playerCount;
			});
		}
		else if (mNowSortType == 6)
		{
			mRoomListCache.Sort(delegate(RoomInfo x, RoomInfo y)
			{
				if (x.playerCount == y.playerCount)
				{
					return x.roomId - y.roomId;
				}
				return y.playerCount - x.playerCount;
			});
		}
	}

	/// <summary>
	/// Both ColorBlocks start from the ID button's current colors and differ only in normalColor.
	/// The active sort button gets the normal color and the others gray. All texts are reset to
	/// buttonTextPos, then only the active one shifts to (-15, 7) and its arrow appears. The arrow
	/// is unrotated for modes 0, 1, 3 and 5 and turned 180 degrees about x for 2, 4 and 6.
	/// </summary>
	private void RefreshSortButtons()
	{
		ColorBlock normalColors = default(ColorBlock);
		normalColors = mRoomIDSortButton.colors;
		normalColors.normalColor = mOrderButtonNormalColor;
		ColorBlock grayColors = default(ColorBlock);
		grayColors = mRoomIDSortButton.colors;
		grayColors.normalColor = mOrderButtonGrayColor;
		mRoomIDSortButton.transform.Find("Text").GetComponent<RectTransform>().localPosition = buttonTextPos;
		Debug.Log(mRoomChipsSortButton.transform.Find("Text").localPosition);
		mRoomChipsSortButton.transform.Find("Text").localPosition = buttonTextPos;
		mRoomHumanCountSortButton.transform.Find("Text").localPosition = buttonTextPos;
		if (mNowSortType == 0 || mNowSortType == 1)
		{
			mRoomIDSortButton.colors = normalColors;
			mRoomChipsSortButton.colors = grayColors;
			mRoomHumanCountSortButton.colors = grayColors;
			mRoomIDSortArrow.gameObject.SetActive(true);
			mRoomIDSortButton.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (mNowSortType == 2)
		{
			mRoomIDSortButton.colors = normalColors;
			mRoomChipsSortButton.colors = grayColors;
			mRoomHumanCountSortButton.colors = grayColors;
			mRoomIDSortArrow.gameObject.SetActive(true);
			mRoomIDSortButton.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(180f, 0f, 0f);
		}
		else if (mNowSortType == 3)
		{
			mRoomIDSortButton.colors = grayColors;
			mRoomChipsSortButton.colors = normalColors;
			mRoomHumanCountSortButton.colors = grayColors;
			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(true);
			mRoomChipsSortButton.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (mNowSortType == 4)
		{
			mRoomIDSortButton.colors = grayColors;
			mRoomChipsSortButton.colors = normalColors;
			mRoomHumanCountSortButton.colors = grayColors;
			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(true);
			mRoomChipsSortButton.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomHumanSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(180f, 0f, 0f);
		}
		else if (mNowSortType == 5)
		{
			mRoomIDSortButton.colors = grayColors;
			mRoomChipsSortButton.colors = grayColors;
			mRoomHumanCountSortButton.colors = normalColors;
			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(true);
			mRoomHumanCountSortButton.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (mNowSortType == 6)
		{
			mRoomIDSortButton.colors = grayColors;
			mRoomChipsSortButton.colors = grayColors;
			mRoomHumanCountSortButton.colors = normalColors;
			mRoomIDSortArrow.gameObject.SetActive(false);
			mRoomChipsSortArrow.gameObject.SetActive(false);
			mRoomHumanSortArrow.gameObject.SetActive(true);
			mRoomHumanCountSortButton.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(180f, 0f, 0f);
		}
	}

	/// <summary>
	/// Same styling for the portrait buttons, which also place the active button's "Icon" child at
	/// a per-button position.
	/// </summary>
	private void RefreshSortButtonsVertical()
	{
		ColorBlock normalColors = default(ColorBlock);
		normalColors = mRoomIDSortButtonS.colors;
		normalColors.normalColor = mOrderButtonNormalColor;
		ColorBlock grayColors = default(ColorBlock);
		grayColors = mRoomIDSortButtonS.colors;
		grayColors.normalColor = mOrderButtonGrayColor;
		mRoomIDSortButtonS.transform.Find("Text").GetComponent<RectTransform>().localPosition = buttonTextPos;
		Debug.Log(mRoomChipsSortButtonS.transform.Find("Text").localPosition);
		mRoomChipsSortButtonS.transform.Find("Text").localPosition = buttonTextPos;
		mRoomHumanCountSortButtonS.transform.Find("Text").localPosition = buttonTextPos;
		if (mNowSortType == 0 || mNowSortType == 1)
		{
			mRoomIDSortButtonS.colors = normalColors;
			mRoomChipsSortButtonS.colors = grayColors;
			mRoomHumanCountSortButtonS.colors = grayColors;
			mRoomIDSortArrowS.gameObject.SetActive(true);
			mRoomIDSortButtonS.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomIDSortButtonS.transform.Find("Icon").localPosition = new Vector3(79f, 2f, 0f);
			mRoomChipsSortArrowS.gameObject.SetActive(false);
			mRoomHumanSortArrowS.gameObject.SetActive(false);
			mRoomIDSortArrowS.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (mNowSortType == 2)
		{
			mRoomIDSortButtonS.colors = normalColors;
			mRoomChipsSortButtonS.colors = grayColors;
			mRoomHumanCountSortButtonS.colors = grayColors;
			mRoomIDSortArrowS.gameObject.SetActive(true);
			mRoomIDSortButtonS.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomIDSortButtonS.transform.Find("Icon").localPosition = new Vector3(79f, 2f, 0f);
			mRoomChipsSortArrowS.gameObject.SetActive(false);
			mRoomHumanSortArrowS.gameObject.SetActive(false);
			mRoomIDSortArrowS.transform.localRotation = Quaternion.Euler(180f, 0f, 0f);
		}
		else if (mNowSortType == 3)
		{
			mRoomIDSortButtonS.colors = grayColors;
			mRoomChipsSortButtonS.colors = normalColors;
			mRoomHumanCountSortButtonS.colors = grayColors;
			mRoomIDSortArrowS.gameObject.SetActive(false);
			mRoomChipsSortArrowS.gameObject.SetActive(true);
			mRoomChipsSortButtonS.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomChipsSortButtonS.transform.Find("Icon").localPosition = new Vector3(86f, 1f, 0f);
			mRoomHumanSortArrowS.gameObject.SetActive(false);
			mRoomChipsSortArrowS.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (mNowSortType == 4)
		{
			mRoomIDSortButtonS.colors = grayColors;
			mRoomChipsSortButtonS.colors = normalColors;
			mRoomHumanCountSortButtonS.colors = grayColors;
			mRoomIDSortArrowS.gameObject.SetActive(false);
			mRoomChipsSortArrowS.gameObject.SetActive(true);
			mRoomChipsSortButtonS.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomChipsSortButtonS.transform.Find("Icon").localPosition = new Vector3(86f, 1f, 0f);
			mRoomHumanSortArrowS.gameObject.SetActive(false);
			mRoomChipsSortArrowS.transform.localRotation = Quaternion.Euler(180f, 0f, 0f);
		}
		else if (mNowSortType == 5)
		{
			mRoomIDSortButtonS.colors = grayColors;
			mRoomChipsSortButtonS.colors = grayColors;
			mRoomHumanCountSortButtonS.colors = normalColors;
			mRoomIDSortArrowS.gameObject.SetActive(false);
			mRoomChipsSortArrowS.gameObject.SetActive(false);
			mRoomHumanSortArrowS.gameObject.SetActive(true);
			mRoomHumanCountSortButtonS.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomHumanCountSortButtonS.transform.Find("Icon").localPosition = new Vector3(108f, 5f, 0f);
			mRoomHumanSortArrowS.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
		}
		else if (mNowSortType == 6)
		{
			mRoomIDSortButtonS.colors = grayColors;
			mRoomChipsSortButtonS.colors = grayColors;
			mRoomHumanCountSortButtonS.colors = normalColors;
			mRoomIDSortArrowS.gameObject.SetActive(false);
			mRoomChipsSortArrowS.gameObject.SetActive(false);
			mRoomHumanSortArrowS.gameObject.SetActive(true);
			mRoomHumanCountSortButtonS.transform.Find("Text").localPosition = new Vector3(-15f, 7f, 0f);
			mRoomHumanCountSortButtonS.transform.Find("Icon").localPosition = new Vector3(108f, 5f, 0f);
			mRoomHumanSortArrowS.transform.localRotation = Quaternion.Euler(180f, 0f, 0f);
		}
	}

	/// <summary>
	/// Finds active horizontal items by GameObject name, which RefreshHorizontalItems sets to the
	/// roomId string. It refreshes that item and the vertical item at the same index, without
	/// changing mRoomList.
	/// </summary>
	private void UpdateRoomItem(RoomInfo info)
	{
		for (int i = 0; i < mItemCache.Length; i++)
		{
			if (mItemCache[i].gameObject.activeSelf && mItemCache[i].name == info.roomId.ToString())
			{
				mItemCache[i].ResFreshSet(info);
				mItemCacheS[i].ResFreshSet(info);
			}
		}
	}

	/// <summary>
	/// Only game id "14" is handled. For any other id the method returns before clearing, so
	/// mRoomList keeps its earlier contents. A null response leaves the list empty.
	/// </summary>
	private void FillRoomList(Big2Proto.SC_SUBS_QUERY_ROOMLIST roomListData)
	{
		if (!(mGameID == "14"))
		{
			return;
		}
		mRoomList.Clear();
		if (roomListData == null)
		{
			return;
		}
		for (int i = 0; i < roomListData.roomList.Length; i++)
		{
			mRoomList.Add(new RoomInfo
			{
				roomType = roomListData.roomType,
				roomId = roomListData.roomList[i].roomId,
				blind = roomListData.roomList[i].blind,
				playerCount = roomListData.roomList[i].playerCount,
				fast = roomListData.roomList[i].fast,
				playerIcon = roomListData.roomList[i].playerIcon,
				playerName = roomListData.roomList[i].playerName
			});
		}
	}

	/// <summary>
	/// Order matters. The mode is stored first so both button sets restyle to it; then the cache is
	/// rebuilt, filtered, sorted and sized. Every item is hidden before the refresh, so each row in
	/// the window is bound again to fresh data instead of being skipped as already shown.
	/// </summary>
	private void ApplySort(int sortType)
	{
		mNowSortType = sortType;
		RefreshSortButtons();
		RefreshSortButtonsVertical();
		mRoomListCache.Clear();
		if (mRoomList != null)
		{
			for (int i = 0; i < mRoomList.Count; i++)
			{
				bool flag = false;
				if (mNowSearchRoomNumber == -1)
				{
					flag = true;
				}
				else if (mRoomList[i].roomId == mNowSearchRoomNumber)
				{
					flag = true;
				}
				if (flag)
				{
					mRoomListCache.Add(mRoomList[i]);
				}
			}
			SortRoomListCache();
			// Two rows per column, rounded up. Five rooms give 5/2 + 5%2 = 3 columns, so the
			// horizontal content is 900 wide and the vertical content 3 * 480 = 1440 high.
			mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2((float)(mRoomListCache.Count / 2 + mRoomListCache.Count % 2) * 300f, mTableRootObj.GetComponent<RectTransform>().sizeDelta.y);
			mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(1200f, (float)(mRoomListCache.Count / 2 + mRoomListCache.Count % 2) * 480f);
			for (int j = 0; j < mItemCache.Length; j++)
			{
				mItemCache[j].gameObject.SetActive(false);
				mItemCacheS[j].gameObject.SetActive(false);
			}
			RefreshHorizontalItems();
			RefreshVerticalItems();
		}
		else
		{
			Debug.Log("roomList is null");
		}
	}

	/// <summary>
	/// Windowed recycling. The first index is (scrolled columns - 2) * 2 and the window spans 14
	/// rows. At localPosition.x = -1500: 1500/300 = 5, (5 - 2) * 2 = 6, so indices 6 to 19. At x =
	/// 0 the start is -4, so the loop begins at 0 and ends before 10.
	/// </summary>
	public void RefreshHorizontalItems()
	{
		int num = ((int)(0f - mTableRootObj.transform.localPosition.x) / 300 - 2) * 2;
		int num2 = num + 14;
		for (int i = 0; i < mItemCache.Length; i++)
		{
			// Hides items whose room has scrolled outside the window, freeing them for reuse.
			if (mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) < num || mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) >= num2)
			{
				mItemCache[i].gameObject.SetActive(false);
			}
		}
		UIBig2RoomPageItem uIBig2RoomPageItem = null;
		RoomInfo info = default(RoomInfo);
		for (int j = ((num >= 0) ? num : 0); j < mRoomListCache.Count && j < num2; j++)
		{
			info = mRoomListCache[j];
			bool flag = false;
			for (int k = 0; k < mItemCache.Length; k++)
			{
				// A row already shown by an active item with an equal RoomInfo is skipped.
				// ApplySort hides all items first so that rows with new data are not skipped.
				if (mItemCache[k].gameObject.activeSelf && mItemCache[k].mFixRoomInfo.Equals(info))
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				continue;
			}
			uIBig2RoomPageItem = null;
			for (int l = 0; l < mItemCache.Length; l++)
			{
				if (!mItemCache[l].gameObject.activeSelf)
				{
					uIBig2RoomPageItem = mItemCache[l];
					break;
				}
			}
			// When the pool has no inactive item left, the row is not shown.
			if (uIBig2RoomPageItem != null)
			{
				uIBig2RoomPageItem.gameObject.name = info.roomId.ToString();
				uIBig2RoomPageItem.gameObject.SetActive(true);
				// Row j goes to column j/2 and line j%2. Example: j = 5 gives x = 2 * 300 + 150 =
				// 750 and y = -304.5.
				uIBig2RoomPageItem.transform.localPosition = new Vector3((float)(j / 2) * 300f + 150f, (j % 2 == 0) ? (-101.5f) : (-304.5f), 0f);
				uIBig2RoomPageItem.InitData(mGameID, info);
			}
		}
	}

	/// <summary>
	/// Portrait version of the same windowing with 470-unit steps and a 16-row window. At
	/// localPosition.y = 1410: 1410/470 = 3, (3 - 2) * 2 = 2, so indices 2 to 17.
	/// </summary>
	public void RefreshVerticalItems()
	{
		int num = ((int)mTableRootObjS.transform.localPosition.y / 470 - 2) * 2;
		int num2 = num + 16;
		for (int i = 0; i < mItemCacheS.Length; i++)
		{
			if (mRoomListCache.IndexOf(mItemCacheS[i].mFixRoomInfo) < num || mRoomListCache.IndexOf(mItemCacheS[i].mFixRoomInfo) >= num2)
			{
				mItemCacheS[i].gameObject.SetActive(false);
			}
		}
		UIBig2RoomPageItem uIBig2RoomPageItem = null;
		RoomInfo info = default(RoomInfo);
		for (int j = ((num >= 0) ? num : 0); j < mRoomListCache.Count && j < num2; j++)
		{
			info = mRoomListCache[j];
			bool flag = false;
			for (int k = 0; k < mItemCacheS.Length; k++)
			{
				if (mItemCacheS[k].gameObject.activeSelf && mItemCacheS[k].mFixRoomInfo.Equals(info))
				{
					flag = true;
					break;
				}
			}
			if (flag)
			{
				continue;
			}
			uIBig2RoomPageItem = null;
			for (int l = 0; l < mItemCacheS.Length; l++)
			{
				if (!mItemCacheS[l].gameObject.activeSelf)
				{
					uIBig2RoomPageItem = mItemCacheS[l];
					break;
				}
			}
			if (uIBig2RoomPageItem != null)
			{
				uIBig2RoomPageItem.gameObject.name = info.roomId.ToString();
				uIBig2RoomPageItem.gameObject.SetActive(true);
				// Even rows go to x = 310 and odd rows to x = 830, stepping 470 down per pair.
				// Example: j = 5 gives x = 830 and y = 2 * -470 - 240 = -1180.
				uIBig2RoomPageItem.transform.localPosition = new Vector3((float)((j % 2 == 0) ? 310 : 830), (float)(j / 2 * -470 - 240), 0f);
				uIBig2RoomPageItem.InitData(mGameID, info);
			}
		}
	}

	/// <summary>
	/// Runs every frame. Sends a player-count poll at most every 10 seconds, then refreshes both
	/// layouts' windows and picks the layout from screen orientation. Search text is synced from
	/// the visible field every tenth frame. When the orientation flips, scroll position is carried
	/// across once: vertical 0.25 becomes horizontal 0.75, because the portrait list starts at the
	/// top (1) and the landscape list at the left (0).
	/// </summary>
	private void Update()
	{
		if (Time.time > mNextQueryJeackPotTime && mNowRoomType >= 0)
		{
			mNextQueryJeackPotTime = Time.time + 10f;
			Singleton<LobbyManager>.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType)mNowRoomType);
		}
		RefreshHorizontalItems();
		RefreshVerticalItems();
		if (Screen.width > Screen.height)
		{
			horizontalRoot.transform.localScale = new Vector3(1f, 1f, 1f);
			verticalRoot.transform.localScale = new Vector3(1f, 0f, 1f);
			if (Time.frameCount % 10 == 0)
			{
				SyncSearchFromHorizontal();
			}
			if (heng)
			{
				mTableScroll.horizontalNormalizedPosition = 1f - mTableScrollS.verticalNormalizedPosition;
				heng = false;
			}
		}
		else
		{
			horizontalRoot.transform.localScale = new Vector3(1f, 0f, 1f);
			verticalRoot.transform.localScale = new Vector3(1f, 1f, 1f);
			if (Time.frameCount % 10 == 0)
			{
				SyncSearchFromVertical();
			}
			if (!heng)
			{
				mTableScrollS.verticalNormalizedPosition = 1f - mTableScroll.horizontalNormalizedPosition;
				heng = true;
			}
		}
	}

	/// <summary>
	/// Copies the landscape search text into the portrait field. Empty, non-numeric or negative
	/// text becomes -1, which removes the filter: "12" shows only room 12, and "-3" shows all
	/// rooms. The list is reapplied only when the number changes, so polling every tenth frame does
	/// not re-sort an unchanged search.
	/// </summary>
	private void SyncSearchFromHorizontal()
	{
		if (mRoomList != null)
		{
			text1 = mSearchInputField.text;
			mSearchInputFieldS.text = text1;
			int num = -1;
			if (text1 == null || text1 == string.Empty)
			{
				num = -1;
			}
			else if (!int.TryParse(text1, out num))
			{
				num = -1;
			}
			if (num < 0)
			{
				num = -1;
			}
			if (num != mNowSearchRoomNumber)
			{
				mNowSearchRoomNumber = num;
				ApplySort(mNowSortType);
			}
		}
	}

	/// <summary>
	/// Same as SyncSearchFromHorizontal, with the portrait field as the source.
	/// </summary>
	private void SyncSearchFromVertical()
	{
		if (mRoomList != null)
		{
			text1 = mSearchInputFieldS.text;
			mSearchInputField.text = text1;
			int num = -1;
			if (text1 == null || text1 == string.Empty)
			{
				num = -1;
			}
			else if (!int.TryParse(text1, out num))
			{
				num = -1;
			}
			if (num < 0)
			{
				num = -1;
			}
			if (num != mNowSearchRoomNumber)
			{
				mNowSearchRoomNumber = num;
				ApplySort(mNowSortType);
			}
		}
	}

	/// <summary>
	/// Removes exactly the registrations added in OnEnable, so disabling and enabling the page
	/// again does not stack handlers.
	/// </summary>
	private void OnDisable()
	{
		mHomeButton.onClick.RemoveListener(HandleHomeEvent);
		mQuickStartButton.onClick.RemoveListener(HandleQuickStartEvent);
		mCashierButton.onClick.RemoveListener(HandleCashierEvent);
		mRoomIDSortButton.onClick.RemoveListener(HandleIDSortEvent);
		mRoomChipsSortButton.onClick.RemoveListener(HandleChipsSortEvent);
		mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortEvent);
		mHomeButtonS.onClick.RemoveListener(HandleHomeEvent);
		mQuickStartButtonS.onClick.RemoveListener(HandleQuickStartEvent);
		mCashierButtonS.onClick.RemoveListener(HandleCashierEvent);
		mRoomIDSortButtonS.onClick.RemoveListener(HandleIDSortEvent);
		mRoomChipsSortButtonS.onClick.RemoveListener(HandleChipsSortEvent);
		mRoomHumanCountSortButtonS.onClick.RemoveListener(HandleHumanCountSortEvent);
		for (int i = 0; i < mRoomTapArray.Length; i++)
		{
			EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick -= HandleRoomTabClick;
			EventTriggerListener.GetOrCreate(mRoomTapArrayS[i].gameObject).onClick -= HandleRoomTabClick;
		}
	}

	/// <summary>
	/// Subscribed for event 17 in OpenRoomPage but takes no action on it.
	/// </summary>
	private void OnLobbyEvent(int eventId, object data)
	{
	}

	private void OnNoticeClosed(MessageBoxResult result)
	{
		PageManager.bas(PageManager.zt());
	}

	/// <summary>
	/// One RoomInfo is reused for every entry, and only playerName, roomId, playerIcon and
	/// playerCount are set; roomType, blind and fast stay at their defaults. Only displayed items
	/// change, so a later ApplySort rebinds items from mRoomList's older values.
	/// </summary>
	private void OnRoomDetail(int eventId, object data)
	{
		Big2RoomDetailEvent detailData = (Big2RoomDetailEvent)data;
		Big2Proto.SC_SUBS_QUERY_ROOM_DETAIL detail = detailData.roomDetail;
		RoomInfo info = default(RoomInfo);
		for (int i = 0; i < detail.roomList.Length; i++)
		{
			info.playerName = detail.roomList[i].playerName;
			info.roomId = detail.roomList[i].roomId;
			info.playerIcon = detail.roomList[i].playerIcon;
			info.playerCount = detail.roomList[i].playerCount;
			UpdateRoomItem(info);
		}
	}

	/// <summary>
	/// A numeric willShowMessage is used as a localization key, so "5" shows GetText((LocKey)5);
	/// any other text is shown as written, and an empty result shows nothing. The list is then
	/// filled, the tab for roomType - 2 selected, and the list sorted by player count descending.
	/// Both scrolls reset to their start: horizontal 0 is the left end and vertical 1 is the top.
	/// </summary>
	private void OnRoomList(int eventId, object data)
	{
		Debug.LogError("接收房间数据完成：" + Time.realtimeSinceStartup);
		Big2RoomListEvent roomListData = (Big2RoomListEvent)data;
		Big2Proto.SC_SUBS_QUERY_ROOMLIST roomList = roomListData.roomList;
		if (roomList.willShowMessage != null && roomList.willShowMessage.Length > 0)
		{
			int messageKey = 0;
			string message = string.Empty;
			if (int.TryParse(roomList.willShowMessage, out messageKey))
			{
				message = Singleton<LocManager>.GetInstance().GetText((LocKey)messageKey);
			}
			else
			{
				message = roomList.willShowMessage;
			}
			if (message != null && message != string.Empty)
			{
				GameObject gameObject = PageManager.bax(PageManager.zt(), false);
				if (gameObject != null)
				{
					UIMessageBoxPage component = gameObject.GetComponent<UIMessageBoxPage>();
					if (component != null)
					{
						component.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), message, OnNoticeClosed);
					}
				}
			}
		}
		FillRoomList(roomList);
		if (mRoomList != null)
		{
			mNowRoomType = roomList.roomType;
			SelectRoomTab(roomList.roomType - 2);
			ApplySort(TYPE_SORT_PLAYER_DOWN);
			mTableScroll.horizontalNormalizedPosition = 0f;
			mTableScrollS.verticalNormalizedPosition = 1f;
		}
		else
		{
			Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
		}
	}

	/// <summary>
	/// Removes the four event handlers only if the notifier still exists, checked without creating
	/// one, then drops the serialized control references.
	/// </summary>
	private void OnDestroy()
	{
		if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(34, OnRoomList);
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(33, OnRoomDetail);
			Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(17, OnLobbyEvent);
			Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnLobbyMessage);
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
		mSearchInputField = null;
		mHomeButtonS = null;
		mQuickStartButtonS = null;
		mCashierButtonS = null;
		mRoomIDSortButtonS = null;
		mRoomChipsSortButtonS = null;
		mRoomHumanCountSortButtonS = null;
		mRoomTapArrayS = null;
		mTableItemObjS = null;
		mTableRootObjS = null;
		mSearchInputFieldS = null;
	}
}
