/*
 * Shows past history records for this game in two layouts that are kept in step: one in the plain
 * fields and a portrait one in the S-suffixed fields. openPage subscribes getHistoryData to event
 * 11 and sends a history query to the server. The reply fills mHistoryList with JSON records in
 * reverse of the received order, fills the list items and shows the first record. Clicking an item
 * parses its index from the GameObject name and redraws both layouts from that record. Update
 * rescales the portrait root every frame from the screen's aspect.
 */
using UnityEngine;
using Game14;
using UnityEngine.UI;
using Big2Proto;
using System.Collections.Generic;

public class UIGame14HistoryPage : MonoBehaviour {
	[SerializeField]
	private GameObject mLeftRoot;
	[SerializeField]
	private GameObject mRightRoot;

	[SerializeField]
	private UIGame14Player[] mGame14PlayerArray;
	[SerializeField]
	private HistoryMy cardManager;

	[SerializeField]
	private Button btnClose;
	[SerializeField]
	private Text roomNum;
	[SerializeField]
	private Text gameStakes;
	[SerializeField]
	private Text pGameNum;
	[SerializeField]
	private UIGame14HistoryPageItem[] mHistoryPageItemArray;

	//vertical
	[SerializeField]
	private GameObject mLeftRootS;
	[SerializeField]
	private GameObject mRightRootS;

	[SerializeField]
	private UIGame14Player[] mGame14PlayerArrayS;
	[SerializeField]
	private HistoryMy cardManagerS;

	[SerializeField]
	private Button btnCloseS;
	[SerializeField]
	private Text roomNumS;
	[SerializeField]
	private Text gameStakesS;
	[SerializeField]
	private Text pGameNumS;
	[SerializeField]
	private UIGame14HistoryPageItem[] mHistoryPageItemArrayS;

	//HORIZONTAL
	[SerializeField]
	private GameObject horizontalRoot;
	[SerializeField]
	private GameObject verticalRoot;

	/// <summary>
	/// Raw JSON records from the last reply, in reverse of the received order; item i of both item
	/// arrays shows entry i.
	/// </summary>
	List<string> mHistoryList = new List<string>();

	/// <summary>
	/// Redraws the plain layout for the record at index, which must be within mHistoryList. It
	/// highlights that item, fills the room, game and stakes texts, then seats the four player
	/// slots and fills each one with its member's data.
	/// </summary>
	private void updateHistoryInfo(int index)
	{

		for(int i = 0; i < mHistoryPageItemArray.Length; i++)
		{
			if (i != index) {
				mHistoryPageItemArray [i].UnSelect ();
			} else {
				mHistoryPageItemArray [i].Select ();
			}
		}

		GameHistory gh = JsonUtility.FromJson<GameHistory>(mHistoryList[index]);
		roomNum.text = gh.roomId.ToString();
		pGameNum.text = gh.uniqueId.ToString();
		gameStakes.text = gh.blind.ToString();

		// Slot i shows seat (start + i) wrapped into 0..3, where start is the record's chair when
		// it is zero or more and 0 otherwise. For example, chair 2 gives slots 0..3 the seats 2,
		// 3, 0 and 1. With a chair of zero or more, slot 0 is hidden and cardManager shows that
		// seat instead.
		int temp = 0;
		Debug.Log ("我的座位是++++++++++++++++++++++++++"+gh.chair);
		if (gh.chair >= 0) {
			mGame14PlayerArray[0].gameObject.SetActive(false);
			cardManager.gameObject.SetActive (true);
			temp = gh.chair;
		} else {
			mGame14PlayerArray[0].gameObject.SetActive(true);
			cardManager.gameObject.SetActive (false);
		}
		for(int i = 0; i < 4; i++)
		{
			mGame14PlayerArray[i].mCurPosition = temp;
			mGame14PlayerArray[i].UpdatePlayerSitpoint(temp);
			temp+=1;
			temp = temp > 3 ? 0 : temp;
		}


		hisMemberInfo[] member = gh.memList;
		// HideMyData gets true on every slot when the record's chair is negative.
		for (int w = 0; w < 4; w++) {
			if (gh.chair >= 0) {
				mGame14PlayerArray[w].HideMyData (false);
			}else
			{
				mGame14PlayerArray[w].HideMyData (true);
			}
		}


		// The member whose iChairId equals the record's chair goes to cardManager with the
		// record's handLeftCard. Every other member goes to the slot whose mCurPosition matches
		// its chair, so a member with a chair outside 0..3 is not shown.
		for (int i = 0; i < member.Length; i++) {
			if (gh.chair == member[i].iChairId) {
				cardManager.PlayerUpdateInfo(gh.chair,gh.handLeftCard,member[i].winJetton,member[i].totalJetton,member[i].name,member[i].icon);
			}else
			{
				for (int j = 0; j < 4; j++) {
					if (mGame14PlayerArray[j].mCurPosition == member [i].iChairId) {
						Debug.Log ("进入其他人的数据显示");
						mGame14PlayerArray [j].UpdatePlayerCard(member[i].cardCount);
						mGame14PlayerArray [j].UpdatePlayerInfoGame(member[i].winJetton,member[i].totalJetton,member[i].name,member[i].icon);
					}
				}
			}
		}
	}


	void OnEnable()
	{
		//horizontal
		btnClose.onClick.AddListener(onClickCloseButton);
		btnCloseS.onClick.AddListener(onClickCloseButton);

		// index is copied on each pass so each lambda captures its own value. The portrait array
		// is indexed up to the plain array's length, so it must be at least as long.
		for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
			int index = i;
			mHistoryPageItemArray [index].gameObject.GetComponent<Button> ().onClick.AddListener (() => {
				this.historyItemClick (this.mHistoryPageItemArray [index].gameObject);
			});
			mHistoryPageItemArrayS [index].gameObject.GetComponent<Button> ().onClick.AddListener (() => {
				this.historyItemClick (this.mHistoryPageItemArrayS [index].gameObject);
			});
		}
	}


	/// <summary>
	/// Called on disable, so the listeners OnEnable adds do not stack when the page is shown again.
	/// The item lambdas added in OnEnable cannot be found again by RemoveListener, so each item
	/// button drops its runtime listeners, which only OnEnable adds.
	/// </summary>
	private void removeEvent()
	{
		btnClose.onClick.RemoveListener(onClickCloseButton);
		btnCloseS.onClick.RemoveListener(onClickCloseButton);

		for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
			int index1 = i;
			mHistoryPageItemArray [index1].gameObject.GetComponent<Button> ().onClick.RemoveAllListeners ();
			mHistoryPageItemArrayS [index1].gameObject.GetComponent<Button> ().onClick.RemoveAllListeners ();
		}
	}

	void OnDisable()
	{
		removeEvent ();
	}

	void Start () {
		
	}

	/// <summary>
	/// Hides the content roots of both layouts until a non-empty reply arrives, then asks the
	/// server for this game's history.
	/// </summary>
	public void openPage()
	{
		mLeftRoot.SetActive (false);
		mRightRoot.SetActive (false);

		mLeftRootS.SetActive (false);
		mRightRootS.SetActive (false);

		// Calling Unsubscribe before Subscribe keeps getHistoryData registered only once when the
		// page is opened repeatedly.
		GlobalEventNotify.GetInstance ().Unsubscribe (11, getHistoryData);
		GlobalEventNotify.GetInstance ().Subscribe (11, getHistoryData);

		PageManager.bax(PageManager.sn);

		ClientProto.CS_CMD_QUERY_GAMEHISTORY aa = new ClientProto.CS_CMD_QUERY_GAMEHISTORY ();
		aa.cmd = (int)ClientProto.CommandId.CMD_QUERY_GAMEHISTORY;
		aa.gameid = "14";

		string roomAckJson = JsonUtility.ToJson(aa);
		NetWorkManager.Send(roomAckJson, false);

		Debug.Log ("history page send to server: " + Time.realtimeSinceStartup);
	}

	/// <summary>
	/// Portrait counterpart of updateHistoryInfo, applying the same seating and member rules to the
	/// S-suffixed fields.
	/// </summary>
	private void updateHistoryInfoS(int index)
	{

		for(int i = 0; i < mHistoryPageItemArrayS.Length; i++)
		{
			if (i != index) {
				mHistoryPageItemArrayS [i].UnSelect ();
			} else {
				mHistoryPageItemArrayS [i].Select ();
			}
		}

		GameHistory gh = JsonUtility.FromJson<GameHistory>(mHistoryList[index]);
		roomNumS.text = gh.roomId.ToString();
		pGameNumS.text = gh.uniqueId.ToString();
		gameStakesS.text = gh.blind.ToString();

		int temp = 0;
		Debug.Log ("我的座位是++++++++++++++++++++++++++"+gh.chair);
		if (gh.chair >= 0) {
			mGame14PlayerArrayS[0].gameObject.SetActive(false);
			cardManagerS.gameObject.SetActive (true);
			temp = gh.chair;
		} else {
			mGame14PlayerArrayS[0].gameObject.SetActive(true);
			cardManagerS.gameObject.SetActive (false);
		}
		for(int i = 0; i < 4; i++)
		{
			mGame14PlayerArrayS[i].mCurPosition = temp;
			mGame14PlayerArrayS[i].UpdatePlayerSitpoint(temp);
			temp+=1;
			temp = temp > 3 ? 0 : temp;
		}


		hisMemberInfo[] member = gh.memList;
		for (int w = 0; w < 4; w++) {
			if (gh.chair >= 0) {
				mGame14PlayerArrayS[w].HideMyData (false);
			}else
			{
				mGame14PlayerArrayS[w].HideMyData (true);
			}
		}


		for (int i = 0; i < member.Length; i++) {
			if (gh.chair == member[i].iChairId) {
				cardManagerS.PlayerUpdateInfo(gh.chair,gh.handLeftCard,member[i].winJetton,member[i].totalJetton,member[i].name,member[i].icon);
			}else
			{
				for (int j = 0; j < 4; j++) {
					if (mGame14PlayerArrayS[j].mCurPosition == member [i].iChairId) {
						Debug.Log ("进入其他人的数据显示");
						mGame14PlayerArrayS [j].UpdatePlayerCard(member[i].cardCount);
						mGame14PlayerArrayS [j].UpdatePlayerInfoGame(member[i].winJetton,member[i].totalJetton,member[i].name,member[i].icon);
					}
				}
			}
		}
	}



	/// <summary>
	/// Same steps as openPage.
	/// </summary>
	public void openPageDoTween()
	{
		mLeftRoot.SetActive (false);
		mRightRoot.SetActive (false);

		mLeftRootS.SetActive (false);
		mRightRootS.SetActive (false);

		GlobalEventNotify.GetInstance ().Unsubscribe (11, getHistoryData);
		GlobalEventNotify.GetInstance ().Subscribe (11, getHistoryData);

		PageManager.bax(PageManager.sn);

		ClientProto.CS_CMD_QUERY_GAMEHISTORY aa = new ClientProto.CS_CMD_QUERY_GAMEHISTORY ();
		aa.cmd = (int)ClientProto.CommandId.CMD_QUERY_GAMEHISTORY;
		aa.gameid = "14";

		string roomAckJson = JsonUtility.ToJson(aa);
		NetWorkManager.Send(roomAckJson, false);

		Debug.Log ("history page send to server: " + Time.realtimeSinceStartup);
	}

	/// <summary>
	/// Reply handler for the history query; data must be a GameHistoryEvent. A null gameHistory is treated
	/// as an empty list.
	/// </summary>
	void getHistoryData(int cmd, object data)
	{
		Debug.Log ("history page get from server time : " + Time.realtimeSinceStartup);

		GameHistoryEvent hisData = (GameHistoryEvent)data;
		// The list is rebuilt from scratch on every reply, and the reversed copy puts the last
		// received record first.
		mHistoryList.Clear ();
		if (hisData.gameHistory != null) {
			for (int i = hisData.gameHistory.Count - 1; i >= 0; i--) {
				mHistoryList.Add (hisData.gameHistory [i]);
			}
		}

		// With an empty reply nothing is shown: item states stay as they were, the content roots
		// stay hidden and PageManager.bas is not called.
		if (mHistoryList.Count > 0) {
			// Items past the record count are hidden. Records past the item count stay in
			// mHistoryList but get no item.
			for (int i = 0; i < mHistoryPageItemArray.Length; i++) {
				if (i < mHistoryList.Count) {
					mHistoryPageItemArray [i].gameObject.SetActive (true);
					mHistoryPageItemArray [i].UpdateHistoryItem (mHistoryList [i]);
					mHistoryPageItemArrayS [i].gameObject.SetActive (true);
					mHistoryPageItemArrayS [i].UpdateHistoryItem (mHistoryList [i]);
				} else {
					mHistoryPageItemArray [i].gameObject.SetActive (false);
					mHistoryPageItemArrayS [i].gameObject.SetActive (false);
				}
			}

			updateHistoryInfo (0);
			updateHistoryInfoS (0);


			mLeftRoot.SetActive (true);
			mRightRoot.SetActive (true);

			mLeftRootS.SetActive (true);
			mRightRootS.SetActive (true);

			PageManager.bas(PageManager.sn);
		}

		Debug.Log ("history page open over time : " + Time.realtimeSinceStartup);
	}

	private void onClickCloseButton()
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetBigTwoSFX(SFXBig2.BigTwo_Close));
		PageManager.bas(PageManager.uw);
	}
		
	/// <summary>
	/// The clicked item's GameObject name must parse as an integer index into both item arrays,
	/// such as "0"; int.Parse throws on any other name. Both layouts are highlighted and redrawn
	/// together so they stay in step.
	/// </summary>
	private void historyItemClick(GameObject ss)
	{
		SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
		int index = int.Parse (ss.name);

		for(int i = 0; i < mHistoryPageItemArray.Length; i++)
		{
			mHistoryPageItemArray [i].UnSelect ();
			mHistoryPageItemArrayS [i].UnSelect ();
		}
		mHistoryPageItemArray [index].Select ();
		mHistoryPageItemArrayS [index].Select ();
		updateHistoryInfo (index);
		updateHistoryInfoS (index);
	}

	private void OnDestroy()
	{
		// GetInstanceWithoutCreate lets the handler unsubscribe without creating the notifier when
		// it no longer exists.
		if (GlobalEventNotify.GetInstanceWithoutCreate() != null) {
			GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(11, getHistoryData);
		}
	}
		
	void Update () {
		// The portrait root is shown at scale 1 when the screen is wider than it is tall and at
		// 1.2 otherwise, checked every frame.
		if (Screen.width > Screen.height) {
			verticalRoot.transform.localScale = new Vector3 (1, 1, 1);
		} else {
			verticalRoot.transform.localScale = new Vector3 (1.2f, 1.2f, 1);
		}
	
	}
}
