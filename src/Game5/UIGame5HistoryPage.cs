/*
 * Fetches past game records from the server, lists them, and for the selected record redraws a
 * table with its seats, chair labels and summary texts. RequestGameHistory or SendHistoryQuery
 * hide both panels, subscribe RecieveServerMessage to event id 11 and send a query with cmd 49 and
 * game id "5". The reply handler stores the JSON strings in mHistoryList, fills the item widgets
 * and selects entry 0. UpdateInfo parses one string into a GameHistory, lays out the 5- or 7-seat
 * table through UpdateTablePos, builds playerList through UpdatePlayerPos and then seats each
 * member. Item click listeners exist only between OnEnable and OnDisable, and the event
 * subscription is dropped in OnDestroy.
 */
using System;
using System.Collections.Generic;
using DominoProto;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Game5
{
    public class UIGame5HistoryPage : MonoBehaviour
    {
        [SerializeField] private GameObject mLeftRoot;
        [SerializeField] private GameObject mRightRoot;
        /// <summary>
        /// Each widget's index here must equal the integer in its GameObject name, because a click
        /// parses the name to pick the record.
        /// </summary>
        [SerializeField] private UIGame5HistoryPageItem[] mHistoryPageItemArray;
        /// <summary>
        /// Every seat slot on the table; a row of UIGame5Root.mSetOpenSet marks which slots are
        /// used for a given player count.
        /// </summary>
        [SerializeField] private UIGame5Player[] mGame5PlayerArray;

        [SerializeField] private GameObject mTable;
        /// <summary>
        /// UpdateTablePos indexes these up to the table size, so they need at least 7 entries.
        /// </summary>
        [SerializeField] private GameObject[] mTableNumGo;
        /// <summary>
        /// Marker positions for the 5-seat layout, with the next field for the 7-seat layout; each
        /// needs as many entries as its layout has seats.
        /// </summary>
        [SerializeField] private Transform[] numFiveTrans;
        [SerializeField] private Transform[] numSevenTrans;
        [SerializeField] private Text[] mTableNum;
        [SerializeField] private Text mUniqueIdText;
        [SerializeField] private Text mTableType;
        [SerializeField] private Text mTableChips;
        [SerializeField] private Text mJackpotValue;
        [SerializeField] private Button mCloseButton;
        private int mMaxTableNum = 7;
        /// <summary>
        /// Raw JSON record strings in reverse of the order the server sent them; index i matches
        /// mHistoryPageItemArray[i].
        /// </summary>
        private List<string> mHistoryList = new List<string>();
        /// <summary>
        /// Seat slots ordered by chair id for the shown record, rebuilt by UpdatePlayerPos; entry k
        /// is the slot where chair k sits.
        /// </summary>
        private List<UIGame5Player> playerList = new List<UIGame5Player>();
        /// <summary>
        /// Kept so OnDisable can remove the exact delegate instances that OnEnable added.
        /// </summary>
        private UnityAction[] mItemClickActions;

        /// <summary>
        /// Returns the slot that is the iChair-th used slot in row mxPlayer of
        /// UIGame5Root.mSetOpenSet. For example, if that row marks slots 0, 2 and 4, chair 1 gives
        /// slot 2. A chair past the last used slot logs an error and returns null.
        /// </summary>
        public UIGame5Player FindPlayerByChair(int iChair, int mxPlayer)
        {
            int iActiveCount = 0;
            for (int i = 0; i < mGame5PlayerArray.Length; ++i)
            {
                if (UIGame5Root.mSetOpenSet[mxPlayer, i] == 1)
                {
                    if (iChair == iActiveCount)
                    {
                        return mGame5PlayerArray[i];
                    }

                    ++iActiveCount;
                }
            }

            Debug.LogError("收到比实际大的iChairId:" + iChair + " MaxPlayer:" + mxPlayer);
            return null;
        }

        /// <summary>
        /// 点击某条历史记录
        /// </summary>
        private void OnClickHistoryPageItem(GameObject ab)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // The widget name must be a plain integer. Any other name makes int.Parse throw, and
            // so does an index past the array.
            int index = int.Parse(ab.name);
            for (int i = 0; i < mHistoryPageItemArray.Length; ++i)
            {
                mHistoryPageItemArray[i].HideSelection();
            }

            mHistoryPageItemArray[index].ShowSelection();
            UpdateInfo(index);
        }

        /// <summary>
        /// index must be valid for both mHistoryList and the item array; only that item stays
        /// highlighted.
        /// </summary>
        private void UpdateInfo(int index)
        {
            for (int i = 0; i < mHistoryPageItemArray.Length; ++i)
            {
                if (i != index)
                {
                    mHistoryPageItemArray[i].HideSelection();
                }
                else
                {
                    mHistoryPageItemArray[i].ShowSelection();
                }
            }

            // Each stored record is a JSON string, deserialized into GameHistory with JsonUtility.
            GameHistory gameHistory = JsonUtility.FromJson<GameHistory>(mHistoryList[index]);
            int mxPlayer = gameHistory.mxPlayer;
            int selfChair = gameHistory.selfChair;
            mUniqueIdText.text =
                (Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_HISTORY_ROOMID_PRE)) +
                gameHistory.uniqueId;
            mTableType.text = GetRoomTypeText((RoomType) gameHistory.roomType) + " " + gameHistory.roomId;
            mTableChips.text = CoinFormat.Grouped(gameHistory.smallBlindCount);
            // The jackpot line is shown only for a positive JackPot; zero or less hides it.
            if (gameHistory.JackPot > 0)
            {
                mJackpotValue.gameObject.SetActive(true);
                mJackpotValue.text = "Bought Jackpot : " + gameHistory.JackPot;
            }
            else
            {
                mJackpotValue.gameObject.SetActive(false);
            }

            // Any count up to 5 uses the 5-seat layout and anything larger the 7-seat one, so from
            // here UpdateTablePos only receives 5 or 7.
            UpdateTablePos(mxPlayer <= 5 ? 5 : 7);
            // Must run before the seating loop below, because it rebuilds the playerList that the
            // loop indexes.
            UpdatePlayerPos(mxPlayer, selfChair);
            // A null memList leaves every slot empty. Each iChairId must be below mxPlayer, which
            // is the length of playerList. The dealer flag is true when the chair equals
            // gameHistory.Button.
            hisMemberInfo[] array = gameHistory.memList;
            if (array != null)
            {
                for (int i = 0; i < array.Length; ++i)
                {
                    playerList[array[i].iChairId]
                        .ReceiveSitDown(array[i], array[i].iChairId == gameHistory.Button, true);
                }
            }
        }

        /// <summary>
        /// The loop stops at the shorter of the two arrays in case their lengths differ.
        /// </summary>
        private void OnDisable()
        {
            mCloseButton.onClick.RemoveListener(OnCloseClick);
            if (mItemClickActions != null)
            {
                for (int i = 0; i < mItemClickActions.Length && i < mHistoryPageItemArray.Length; ++i)
                {
                    mHistoryPageItemArray[i].gameObject.GetComponent<Button>().onClick
                        .RemoveListener(mItemClickActions[i]);
                }

                mItemClickActions = null;
            }
        }

        /// <summary>
        /// Both panels stay hidden until a reply arrives. Unsubscribing before subscribing keeps
        /// repeated calls from registering the handler twice.
        /// </summary>
        public void RequestGameHistory()
        {
            mLeftRoot.SetActive(false);
            mRightRoot.SetActive(false);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, RecieveServerMessage);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, RecieveServerMessage);
            PageManager.bax(PageManager.sm, false);
            string info =
                JsonUtility.ToJson(new ClientProto.CS_CMD_QUERY_GAMEHISTORY() {cmd = 49, gameid = "5"});
            NetWorkManager.Send(info, false);
            print("history page send to server: " + Time.realtimeSinceStartup);
        }


        private void OnCloseClick()
        {
            Debug.Log("关闭历史");
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            PageManager.bas(PageManager.tj);
        }

        /// <summary>
        /// Performs the same steps as RequestGameHistory.
        /// </summary>
        public void SendHistoryQuery()
        {
            mLeftRoot.SetActive(false);
            mRightRoot.SetActive(false);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(11, RecieveServerMessage);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(11, RecieveServerMessage);
            PageManager.bax(PageManager.sm, false);
            string info =
                JsonUtility.ToJson(new ClientProto.CS_CMD_QUERY_GAMEHISTORY() {cmd = 49, gameid = "5"});
            NetWorkManager.Send(info, false);
            print("history page send to server: " + Time.realtimeSinceStartup);
        }

        /// <summary>
        /// Any value outside the five listed cases yields an empty string.
        /// </summary>
        private string GetRoomTypeText(RoomType type)
        {
            string result = string.Empty;
            switch (type)
            {
                case RoomType.enRoomType_Smallest:
                    result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                    break;
                case RoomType.enRoomType_Small:
                    result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                    break;
                case RoomType.enRoomType_Medium:
                    result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                    break;
                case RoomType.enRoomType_Large:
                    result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                    break;
                case RoomType.enRoomType_VIP:
                    result = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                    break;
            }

            return result;
        }

        /// <summary>
        /// data must be a GameHistoryEvent, or the cast throws.
        /// </summary>
        private void RecieveServerMessage(int id, object data)
        {
            PageManager.bas(PageManager.sn);
            PageManager.bas(PageManager.sm);
            print("history page get from server time : " + Time.realtimeSinceStartup);

            GameHistoryEvent ev = (GameHistoryEvent) data;
            mHistoryList.Clear();
            if (ev.gameHistory != null)
            {
                // Copies the list in reverse, so the server's last entry becomes index 0, which is
                // the one selected below.
                for (int i = ev.gameHistory.Count - 1; i >= 0; i--)
                {
                    mHistoryList.Add(ev.gameHistory[i]);
                }
            }

            // With no records, the panels stay hidden as the query left them, and the item widgets
            // keep whatever active state they already had.
            if (mHistoryList.Count > 0)
            {
                for (int i = 0; i < mHistoryPageItemArray.Length; ++i)
                {
                    // Records beyond the number of widgets are stored but never shown; for
                    // example, 12 records with 10 widgets leaves the last two unreachable.
                    if (i < mHistoryList.Count)
                    {
                        mHistoryPageItemArray[i].gameObject.SetActive(true);
                        mHistoryPageItemArray[i].SetHistoryData(mHistoryList[i]);
                    }
                    else
                    {
                        mHistoryPageItemArray[i].gameObject.SetActive(false);
                    }
                }

                UpdateInfo(0);

                mLeftRoot.SetActive(true);
                mRightRoot.SetActive(true);
            }

            print("history page open over time : " + Time.realtimeSinceStartup);
        }

        /// <summary>
        /// The local index copy gives each lambda its own value. Capturing i directly would make
        /// every click see the loop's final value.
        /// </summary>
        private void OnEnable()
        {
            mCloseButton.onClick.AddListener(OnCloseClick);
            mItemClickActions = new UnityAction[mHistoryPageItemArray.Length];
            for (int i = 0; i < mHistoryPageItemArray.Length; ++i)
            {
                int index = i;
                mItemClickActions[i] = () => { OnClickHistoryPageItem(mHistoryPageItemArray[index].gameObject); };
                mHistoryPageItemArray[i].gameObject.GetComponent<Button>().onClick
                    .AddListener(mItemClickActions[i]);
            }
        }

        private void OnDestroy()
        {
            mLeftRoot = null;
            mRightRoot = null;

            // The subscription is removed only if a notifier instance already exists.
            if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
            {
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(11, RecieveServerMessage);
            }

            mHistoryPageItemArray = null;
            mGame5PlayerArray = null;
            mTable = null;
            mTableNumGo = null;
            numFiveTrans = null;
            numSevenTrans = null;
            mTableNum = null;
            mUniqueIdText = null;
            mJackpotValue = null;
            mCloseButton = null;
            mHistoryList = null;
            playerList = null;
            mTableType = null;
            mTableChips = null;
        }


        /// <summary>
        /// Cases 1 to 5 show the TableImage5 child image and cases 6 and 7 show the table's own
        /// image. Other sizes keep the 7-seat layout and log an error, with playerCount left equal
        /// to tableSize. mTableNumGo, mGame5PlayerArray and the chosen position array need at least
        /// tableSize entries.
        /// </summary>
        private void UpdateTablePos(int tableSize)
        {
            mMaxTableNum = 0;
            int playerCount = tableSize;
            Transform[] posList;
            switch (tableSize)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    posList = numFiveTrans;
                    mTable.GetComponent<Image>().enabled = false;
                    mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = true;
                    playerCount = 5;
                    break;
                case 6:
                case 7:
                    posList = numSevenTrans;
                    mTable.GetComponent<Image>().enabled = true;
                    mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = false;
                    playerCount = 7;
                    break;
                default:
                    posList = numSevenTrans;
                    mTable.GetComponent<Image>().enabled = true;
                    mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = false;
                    Debug.LogError("error player count form server : " + tableSize);
                    break;
            }

            // Each seat marker moves to its layout position, and each slot is reset with -1 and
            // playerCount; null entries are logged and skipped.
            for (int i = 0; i < tableSize; i++)
            {
                if (mTableNumGo[i] != null)
                {
                    mTableNumGo[i].transform.position = posList[i].position;
                    mTableNumGo[i].SetActive(true);
                }
                else
                {
                    Debug.LogError("error table num counts ." + i);
                }

                if (mGame5PlayerArray[i] != null)
                {
                    mGame5PlayerArray[i].ResetPlayerPos(-1, playerCount);
                }
                else
                {
                    Debug.LogError("error player array : " + i);
                }
            }

            // Markers beyond the table size are hidden; for example, size 5 hides markers 5 and 6
            // of a 7-marker array.
            for (int i = tableSize; i < mTableNumGo.Length; i++)
            {
                mTableNumGo[i].SetActive(false);
            }
        }

        /// <summary>
        /// Performs the same lookup as FindPlayerByChair and is the one UpdatePlayerPos calls.
        /// </summary>
        public UIGame5Player FindPlayerByChairAndCount(int iChair, int mxPlayer)
        {
            int iActiveCount = 0;
            for (int i = 0; i < mGame5PlayerArray.Length; ++i)
            {
                if (UIGame5Root.mSetOpenSet[mxPlayer, i] == 1)
                {
                    if (iChair == iActiveCount)
                    {
                        return mGame5PlayerArray[i];
                    }

                    ++iActiveCount;
                }
            }

            Debug.LogError("收到比实际大的iChairId:" + iChair + " MaxPlayer:" + mxPlayer);
            return null;
        }

        /// <summary>
        /// Rotates the chair order so the viewer's chair maps to the first used slot. playerList
        /// takes chairs startChair to mxPlayer-1, then 0 to startChair-1, so playerList[k] is used
        /// slot (startChair + k) mod mxPlayer. For example, mxPlayer 5 and selfChair 2 give
        /// startChair 3 and the order 3,4,0,1,2, so playerList[2] is used slot 0.
        /// </summary>
        private void UpdatePlayerPos(int mxPlayer, int selfChair)
        {
            int startChair = selfChair == 0 ? 0 : mxPlayer - selfChair;
            for (int i = 0; i < mGame5PlayerArray.Length; ++i)
            {
                // Slots not marked 1 in this row are hidden.
                if (UIGame5Root.mSetOpenSet[mxPlayer, i] == 1)
                {
                    mGame5PlayerArray[i].gameObject.SetActive(true);
                }
                else
                {
                    mGame5PlayerArray[i].gameObject.SetActive(false);
                }
            }

            playerList.Clear();
            for (int i = startChair; i < mxPlayer; i++)
            {
                playerList.Add(FindPlayerByChairAndCount(i, mxPlayer));
            }

            for (int i = 0; i < startChair; i++)
            {
                playerList.Add(FindPlayerByChairAndCount(i, mxPlayer));
            }

            // All labels are hidden first. The label on each listed slot then shows its chair id
            // plus one, so chair 0 shows "1".
            for (int i = 0; i < mTableNum.Length; i++)
            {
                mTableNum[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < playerList.Count; i++)
            {
                // Finds the slot's array index, which is also its index in mTableNum. A null
                // lookup result matches nothing and gets no label.
                int userNumIndex = -1;
                for (int j = 0; j < mGame5PlayerArray.Length; ++j)
                {
                    if (playerList[i] == mGame5PlayerArray[j])
                    {
                        userNumIndex = j;
                        break;
                    }
                }

                if (userNumIndex >= 0)
                {
                    mTableNum[userNumIndex].gameObject.SetActive(true);
                    mTableNum[userNumIndex].text = (i + 1).ToString();
                }
            }
        }
    }
}
