/*
 * Shows a list of past hands and the details of the selected one. OnOpenHistory hides both panels,
 * re-subscribes HandleQueryHistoryEvent to event 11 and sends a JSON history query.
 * HandleQueryHistoryEvent stores the records in mHistoryList in reverse of the received order,
 * shows one list item per record, displays record 0 and then reveals the panels. Clicking an item,
 * whose GameObject name is parsed as its index, moves the highlight and passes that record's JSON,
 * deserialized into a GameHistory, to DisplayHistory. Seat visibility and the mapping from chair
 * to widget both come from the UIGame4Root.mSetOpenSet table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using TexaspokerProto;

public class UIHistoryPage : MonoBehaviour
{
	/// <summary>
	/// OnOpenHistory and OnDestroy subscribe and unsubscribe the handler under this same id.
	/// </summary>
	private const int EVENT_QUERY_HISTORY = 11;

    [SerializeField]
    private Button mBackButton;
	[SerializeField]
	private Image[] mPublicPokerArray;
	[SerializeField]
	private Text mRoomInfoIDText;
	[SerializeField]
	private Text mRoomInfoValueText;

	[SerializeField]
	private Text mGameUniqueId;

    [SerializeField]
    private UIGame4Player[] mGame4PlayerAray;


	[SerializeField]
	private UIHistoryPageItem[] mHistoryPageItemArray;

	[SerializeField]
	private GameObject mLeftRoot;

	[SerializeField]
	private GameObject mRightRoot;

	[SerializeField]
	private Text mJackpotValue;


	[SerializeField]
	private Text[] mTableNum;

	/// <summary>
	/// Holds the records' raw JSON strings; list item i and entry i of this list refer to the same
	/// record.
	/// </summary>
	private List<string> mHistoryList=new List<string>();
    // Use this for initialization
    void Start()
    {
		Debug.Log ("historyInStart:" + Time.realtimeSinceStartup);
    }

	private void LogStart()
	{
		Debug.Log ("historyInStart:" + Time.realtimeSinceStartup);
	}

	private void OnHistoryItemClick(int index)
	{
		// Only emptiness is checked, so index must be below mHistoryList.Count.
		if (mHistoryList != null && mHistoryList.Count > 0) {
			string gameHistory = mHistoryList [index];
			GameHistory h = JsonUtility.FromJson<GameHistory> (gameHistory);


			if (h != null) {
				DisplayHistory (h);
			}
		}
	}

	private void SelectHistoryRecord(int index)
	{
		OnHistoryItemClick (index);
	}



    public void OnOpenHistory()
    {
		Debug.Log ("openhistoryIn:" + Time.realtimeSinceStartup);
		mLeftRoot.SetActive(false);
		mRightRoot.SetActive(false);
		// Unsubscribing first keeps repeated opens from registering the handler twice.
		Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(EVENT_QUERY_HISTORY, HandleQueryHistoryEvent);
		Singleton<GlobalEventNotify>.GetInstance().Subscribe(EVENT_QUERY_HISTORY, HandleQueryHistoryEvent);

		PageManager.bax(PageManager.sr, false);
		ClientProto.CS_CMD_QUERY_GAMEHISTORY m=new ClientProto.CS_CMD_QUERY_GAMEHISTORY();
		m.cmd = (int)ClientProto.CommandId.CMD_QUERY_GAMEHISTORY;

		m.gameid="4";
		string jsobj = JsonUtility.ToJson(m);
		NetWorkManager.Send(jsobj,false);
    }

	public void OpenHistory()
	{
		OnOpenHistory ();
	}

	void OnDestroy()
	{
		// The null check skips unsubscribing when no notifier instance is returned.
		if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
		{
			Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(EVENT_QUERY_HISTORY, HandleQueryHistoryEvent);
		}

		mBackButton = null;

		mPublicPokerArray = null;

		mRoomInfoIDText = null;
		mRoomInfoValueText = null;
        mGame4PlayerAray = null;
		mHistoryPageItemArray = null;
		mLeftRoot = null;
		mRightRoot = null;
		mJackpotValue = null;
	}

	private void ReleaseReferences()
	{
		OnDestroy ();
	}

	/// <summary>
	/// Abbreviates to one decimal: 999 gives "999", 1500 / 1000f = 1.5 gives "1.5k", and 2345678
	/// rounds to "2.3m". Negative values fall into the first branch and print unchanged.
	/// </summary>
	private string FormatNumericMore(int num)
	{
		string result = string.Empty;
		if (num < 1000) {
			result = num.ToString ();
		} else if (num >= 1000 && num < 1000000) {
			result = Math.Round (num / 1000f, 1).ToString () + "k";
		} else if (num >= 1000000 && num < 1000000000) {
			result = Math.Round (num / 1000000f, 1).ToString () + "m";
		} else if (num >= 1000000000) {
			result = Math.Round (num / 1000000000f, 1).ToString () + "b";
		}
		return result;
	}

	private string FormatNumericShort(int num)
	{
		return FormatNumericMore (num);
	}

	private void OnInit()
	{
		mBackButton.onClick.AddListener(OnCloseHistory);

		for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
			EventTriggerListener.GetOrCreate(mHistoryPageItemArray [i].gameObject).onClick += OnClickHistoryItem;
		}
	}

	private void OnDeInit()
	{
		mBackButton.onClick.RemoveListener(OnCloseHistory);


		for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
			EventTriggerListener.GetOrCreate(mHistoryPageItemArray [i].gameObject).onClick -= OnClickHistoryItem;
		}
	}

    /// <summary>
    /// Widget i is shown only when mSetOpenSet[iRoomMaxPlayer, i] is nonzero, so the table's row
    /// for this player count decides which seats appear; iRoomMaxPlayer must be a valid first
    /// index.
    /// </summary>
    private void RefreshGamePlayer(int iRoomMaxPlayer)
    {
        for (int i = 0; i < mGame4PlayerAray.Length; i++)
        {
            if (UIGame4Root.mSetOpenSet[iRoomMaxPlayer, i] == 0)
            {
                mGame4PlayerAray[i].gameObject.SetActive(false);
            }
            else
            {
                mGame4PlayerAray[i].gameObject.SetActive(true);
            }
        }
    }

	private void RefreshSeats(int iRoomMaxPlayer)
	{
		RefreshGamePlayer (iRoomMaxPlayer);
	}

	string GetRoomName(RoomType roomType)
	{
		string localName = string.Empty;
		// Room types without a case leave the name empty.
		switch (roomType) {
		case RoomType.enRoomType_Smallest:
			localName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
			break;
		case RoomType.enRoomType_Small:
			localName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
			break;
		case RoomType.enRoomType_Medium:
			localName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
			break;
		case RoomType.enRoomType_Large:
			localName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
			break;
		case RoomType.enRoomType_VIP:
			localName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
			break;

		}
		return localName;
	}

	private string GetRoomTypeName(RoomType roomType)
	{
		return GetRoomName (roomType);
	}


	/// <summary>
	/// Rebuilds the list on each reply. When no records arrive, the items and panels are left
	/// unchanged, so the panels that OnOpenHistory hid stay hidden.
	/// </summary>
	void HandleQueryHistoryEvent(int nEventID, object oArgv)
	{



		Debug.Log ("HandleQueryHistoryEvent:" + Time.realtimeSinceStartup);

		// The cast fails if the event carries anything other than GameHistoryEvent.
		GameHistoryEvent queryHistoryRecord = (GameHistoryEvent)oArgv;
		mHistoryList.Clear();
		if(queryHistoryRecord.gameHistory != null)
		{
			// Reverses the received order: records [A, B, C] become [C, B, A].
			for (int i = queryHistoryRecord.gameHistory.Count-1; i >= 0; i--)
			{
				mHistoryList.Add(queryHistoryRecord.gameHistory[i]);
			}
		}
		if (mHistoryList.Count > 0) {
			// Items beyond the record count are hidden; records beyond the item count stay in
			// mHistoryList but get no item.
			for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
				if (i < mHistoryList.Count) {
					mHistoryPageItemArray [i].gameObject.SetActive (true);
					mHistoryPageItemArray [i].ShowHistoryRecord (mHistoryList [i]);
				} else {
					mHistoryPageItemArray [i].gameObject.SetActive (false);
				}			
			}
			// Shows the first record's details by default; item highlights are not changed here.
			OnHistoryItemClick (0);

			mLeftRoot.SetActive (true);
			mRightRoot.SetActive (true);
		}

	}

	private void OnQueryHistory(int nEventID, object oArgv)
	{
		HandleQueryHistoryEvent (nEventID, oArgv);
	}

	/// <summary>
	/// Returns 0 when startPos is 0, otherwise iChairId - startPos. DisplayHistory passes
	/// (selfChair, mxPlayer), so selfChair 2 with 6 players gives 4.
	/// </summary>
	private int GetTrueChairId(int startPos, int iChairId)
    {
        return startPos == 0 ? 0 : iChairId - startPos;
    }

	private int GetStartChairId(int startPos, int iChairId)
	{
		return GetTrueChairId (startPos, iChairId);
	}

    private void OnEnable()
    {
		// Paired with OnDisable, so the button and item listeners exist only while the page is
		// active and are not added twice across re-enables.
		mBackButton.onClick.AddListener(OnCloseHistory);

		for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
			EventTriggerListener.GetOrCreate(mHistoryPageItemArray [i].gameObject).onClick += OnClickHistoryItem;
		}
    }

    private void OnDisable()
    {
		mBackButton.onClick.RemoveListener(OnCloseHistory);
		
		for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
			EventTriggerListener.GetOrCreate(mHistoryPageItemArray [i].gameObject).onClick -= OnClickHistoryItem;
		}

    }

    /// <summary>
    /// Maps a logical chair to the widget of the iChairId-th seat flagged 1 in mSetOpenSet. With
    /// flags [1,0,1,1], chair 0 gives widget 0, chair 1 gives widget 2 and chair 2 gives widget 3.
    /// Chairs past the open-seat count log an error and return null.
    /// </summary>
    public UIGame4Player GetTrueObserverPlayerInfoFromChairID(int iChairId, int iRoomMaxPlayer)
    {
        int iTrueChairId = 0;
        for(int i = 0; i < mGame4PlayerAray.Length; i++)
        {
			
            if (UIGame4Root.mSetOpenSet[iRoomMaxPlayer, i] == 1)
            {
                if (iChairId == iTrueChairId)
                {
                    return mGame4PlayerAray[i];
                }
                iTrueChairId++;
            }
        }
        Debug.LogError("收到比实际大的iChairId:" + iChairId + " MaxPlayer:" + iRoomMaxPlayer);
        return null;
    }

	public UIGame4Player GetObserverPlayerFromChairID(int iChairId, int iRoomMaxPlayer)
	{
		return GetTrueObserverPlayerInfoFromChairID (iChairId, iRoomMaxPlayer);
	}


	private void OnClickHistoryItem(GameObject go, PointerEventData eventData)
	{
		// Item GameObjects must be named with their array index, such as "0" or "1"; a name that
		// is not numeric makes int.Parse throw.
		int chooseItemIndex=int.Parse(go.name);

		// Clearing every highlight before setting the chosen one leaves exactly one item
		// highlighted.
		for(int i=0;i<mHistoryPageItemArray.Length;i++)
		{
			mHistoryPageItemArray [i].OnDeSelect ();
		}
		mHistoryPageItemArray [chooseItemIndex].OnSelect ();
		OnHistoryItemClick (chooseItemIndex);
	}

	private void OnHistoryItemSelected(GameObject go, PointerEventData eventData)
	{
		OnClickHistoryItem (go, eventData);
	}
		
	private void DisplayHistory(GameHistory recordInfo)
	{
		mGameUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_HISTORY_ROOMID_PRE) + recordInfo.uniqueId;
		int iLevelId = recordInfo.roomId;
		int iLevelType = recordInfo.roomType;
		int iMaxPlayer = recordInfo.mxPlayer;



		// Zero-pads the level id to three digits: 7 gives "007", 42 gives "042", and 123 stays
		// "123".
		int v = iLevelId;
		string vStr = String.Empty;
		if (v < 10) {
			vStr = "00" + v.ToString ();
		} else if (v >= 10 && v < 100) {
			vStr = "0" + v.ToString ();
		} else {
			vStr = v.ToString ();
		}
		mRoomInfoIDText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_TABLE) + GetRoomName ((RoomType)iLevelType) + " " + vStr;
		mRoomInfoValueText.text = FormatNumericMore(recordInfo.smallBlindCount) + "/" + FormatNumericMore(recordInfo.bigBlindCount);

		if (recordInfo.JackPot > 0) {
			mJackpotValue.gameObject.SetActive (true);
			mJackpotValue.text = "Bought Jackpot : " + recordInfo.JackPot;
		} else {
			mJackpotValue.gameObject.SetActive (false);
		}


		// Hiding every card slot first stops cards from a previous record with more cards from
		// staying visible; publicCards must not be longer than mPublicPokerArray.
		for (int i = 0; i < mPublicPokerArray.Length; i++) {
			mPublicPokerArray [i].gameObject.SetActive (false);
		}

		int[] publicCards = recordInfo.publicCardList;
		for (int i = 0; i < publicCards.Length; i++) {
			mPublicPokerArray [i].gameObject.SetActive (true);
			mPublicPokerArray [i].sprite = Game1Help.GetCardSprite (publicCards [i]);
		}
		List<UIGame4Player> mObserverPlayerTemp=new List<UIGame4Player>();
		// Rotates the seat order: chairs mStartPos to max-1 come first, then 0 to mStartPos-1.
		// With 6 players and selfChair 2, mStartPos is 4, so the order is 4, 5, 0, 1, 2, 3.
		int mStartPos = GetTrueChairId(recordInfo.selfChair, iMaxPlayer);
		Debug.LogError("IFrs:" + mStartPos+":"+recordInfo.selfChair+":"+recordInfo.mxPlayer);

        RefreshGamePlayer(iMaxPlayer);
        mObserverPlayerTemp.Clear();
		for (int i = mStartPos; i < iMaxPlayer; i++)
		{
			mObserverPlayerTemp.Add(GetTrueObserverPlayerInfoFromChairID(i, iMaxPlayer));
		}
		for (int i = 0; i < mStartPos; i++)
		{
			mObserverPlayerTemp.Add(GetTrueObserverPlayerInfoFromChairID(i, iMaxPlayer));
		}
		for (int i = 0; i < mTableNum.Length; i++) {
			mTableNum [i].gameObject.SetActive (false);
		}

		// Labels each widget with its 1-based position in the rotated list. The match is by
		// reference, and a null entry from an out-of-range chair matches nothing and is skipped;
		// mTableNum is indexed in parallel with mGame4PlayerAray.
		for (int i = 0; i < mObserverPlayerTemp.Count; i++) {
			int index = -1;
			for (int j = 0; j < mGame4PlayerAray.Length; j++) {
				if (mObserverPlayerTemp [i] == mGame4PlayerAray [j]) {
					index = j;
					break;
				}
			}
			if (index >= 0) {
				mTableNum [index].gameObject.SetActive (true);
				mTableNum [index].text = (i + 1).ToString();
			}
		}
		
		int iButtonPos = recordInfo.selfChair;
		hisMemberInfo[] infoList = recordInfo.memList;
		if (infoList != null)
		{
			for (int i = 0; i < infoList.Length; i++)
			{
				Debug.LogError("memList:"+i+":"+infoList[i].iChairId+":"+mObserverPlayerTemp.Count);
				Debug.LogError("memList:"+mObserverPlayerTemp[infoList[i].iChairId]+":"+infoList.Length);
				// Member chair ids index the rotated list, not the widget array. The second
				// argument is true for the member whose chair equals recordInfo.Button.
				mObserverPlayerTemp[infoList[i].iChairId].InitPlayer (infoList[i], infoList[i].iChairId == recordInfo.Button);
			}
		}
	}

	private void ShowHistoryDetail(GameHistory recordInfo)
	{
		DisplayHistory (recordInfo);
	}

    private void OnCloseHistory()
    {
        Debug.Log("关闭历史");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        PageManager.bas(PageManager.sr);
    }

	private void OnClickClose()
	{
		OnCloseHistory ();
	}
}
