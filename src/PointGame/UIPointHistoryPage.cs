/*
 * Shows the point game's past-game browser. UpdateHistoryPage hides both panels, subscribes
 * OnDefaultHistory to event 11 and sends a history query. When the reply arrives, OnDefaultHistory
 * stores the JSON records in reverse order, fills one list item per record and opens record 0
 * through InitDisPlay. InitDisPlay decodes the chosen record. It either passes the seats to the 3D
 * controller or builds a 5- or 7-seat table, rotating chairs so the viewer's own chair sits in the
 * first open slot. Item clicks, wired in OnEnable, call InitDisPlay again with the clicked item's
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
using ClientProto;
using System.Collections.Generic;
using UnityEngine.Events;

namespace PointGame
{
    public class UIPointHistoryPage : MonoBehaviour
    {
        [SerializeField]
        private Point3DController m_3DCtr;
        [SerializeField]
        private GameObject mLeftRoot;
        [SerializeField]
        private GameObject mRightRoot;
        [SerializeField]
        private UIPointHistoryPageItem[] mHistoryPageItemArray;
        [SerializeField]
        private UIPointPlayer[] mGame5PlayerArray;
        [SerializeField]
        private GameObject mTable;
        [SerializeField]
        private GameObject[] mTableNumGo;
        [SerializeField]
        private Transform[] numFiveTrans;

        [SerializeField]
        private Transform[] numSevenTrans;

        [SerializeField]
        private Text[] mTableNum;

        [SerializeField]
        private Text mUniqueIdText;

        [SerializeField]
        private Text mTableType;

        [SerializeField]
        private Text mTableChips;

        [SerializeField]
        private Text mJackpotValue;

        [SerializeField]
        private Button mCloseButton;


        /// <summary>
        /// UpdateTable overwrites this with 0 on every call.
        /// </summary>
        private int mMaxTableNum = 7;

        /// <summary>
        /// Holds the GameHistory JSON strings in reverse of the server's order, and index i here
        /// feeds mHistoryPageItemArray[i] and ClickItem's index.
        /// </summary>
        private List<string> mHistoryList = new List<string>();

        /// <summary>
        /// Maps a history chair id to its UI seat, rebuilt by UpdateDisplayPlayer; InitDisPlay
        /// indexes it directly with iChairId.
        /// </summary>
        private List<UIPointPlayer> playerList = new List<UIPointPlayer>();

        /// <summary>
        /// Keeps the delegates added in OnEnable so OnDisable can pass the same instances to
        /// RemoveListener; an anonymous delegate built anew would not match.
        /// </summary>
        private List<UnityAction> mItemActions = new List<UnityAction>();

        private void OnDefaultHistory(int lMessageId, object objData)
        {
            Debug.Log("Pointgame_query");

            print("history page get from server time : " + Time.realtimeSinceStartup);
            // objData must be a GameHistoryEvent, or this cast throws.
            GameHistoryEvent historyList = (GameHistoryEvent)objData;

            mHistoryList.Clear();

            if (historyList.gameHistory != null)
            {
                // Copies the list backwards: the server's last entry becomes index 0, which
                // InitDisPlay(0) below shows by default.
                for (int i = historyList.gameHistory.Count - 1; i >= 0; i--)
                {
                    mHistoryList.Add(historyList.gameHistory[i]);
                }
            }

            // With no records nothing is filled, and both roots stay hidden as UpdateHistoryPage
            // left them.
            if (mHistoryList.Count > 0)
            {
                for (int i = 0; i < mHistoryPageItemArray.Length; i++)
                {
                    // Items beyond the record count are hidden; records beyond the item count get
                    // no item.
                    if (i < mHistoryList.Count)
                    {
                        mHistoryPageItemArray[i].gameObject.SetActive(true);
                        mHistoryPageItemArray[i].InitPageItem(mHistoryList[i]);
                    }
                    else
                    {
                        mHistoryPageItemArray[i].gameObject.SetActive(false);
                    }
                }
                InitDisPlay(0);

                // The panels appear only after the first record has been decoded and drawn.
                mLeftRoot.SetActive(true);
                mRightRoot.SetActive(true);
            }

            print("history page open over time : " + Time.realtimeSinceStartup);
        }

        public void UpdateHistoryPage()
        {
            // Both panels stay hidden until OnDefaultHistory receives a non-empty reply.
            mLeftRoot.SetActive(false);
            mRightRoot.SetActive(false);
            // Removes any earlier registration of the handler before adding it, so reopening the
            // page does not register it twice.
            GlobalEventNotify.GetInstance().Unsubscribe(11, OnDefaultHistory);
            GlobalEventNotify.GetInstance().Subscribe(11, OnDefaultHistory);

            PageManager.bas(PageManager.sn);

            CS_CMD_QUERY_GAMEHISTORY cs = new CS_CMD_QUERY_GAMEHISTORY();
            cs.cmd = 49;
            cs.gameid = "5";
            string json = JsonUtility.ToJson(cs);

            NetWorkManager.Send(json);

            print("history page send to server: " + Time.realtimeSinceStartup);
        }

        /// <summary>
        /// Any room type not listed yields an empty string, so mTableType then shows only a space
        /// and the room id.
        /// </summary>
        private string GetRoomTypeKey(RoomType roomType)
        {
            string key = string.Empty;
            switch (roomType)
            {
                case RoomType.enRoomType_Smallest:
                    key = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                    break;
                case RoomType.enRoomType_Small:
                    key = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                    break;
                case RoomType.enRoomType_Medium:
                    key = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                    break;
                case RoomType.enRoomType_Large:
                    key = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                    break;
                case RoomType.enRoomType_VIP:
                    key = LocManager.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                    break;
            }
            return key;
        }

        /// <summary>
        /// Highlights item index, then redraws the table from mHistoryList[index]; index must be a
        /// valid position in mHistoryList.
        /// </summary>
        private void InitDisPlay(int index)
        {
            for (int i = 0; i < mHistoryPageItemArray.Length; i++)
            {
                if (i != index)
                {
                    mHistoryPageItemArray[i].UnSelect();
                }
                else
                {
                    mHistoryPageItemArray[i].Select();
                }
            }


            DominoProto.GameHistory gameHistory = JsonUtility.FromJson<DominoProto.GameHistory>(mHistoryList[index]);

            int mMaxPlayer = gameHistory.mxPlayer;
            int selfChair = gameHistory.selfChair;

            //表ID
            mUniqueIdText.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_HISTORY_ROOMID_PRE) + gameHistory.uniqueId;

            // The room type number from the record is cast straight to RoomType, and
            // GetRoomTypeKey turns it into localized text.
            mTableType.text = GetRoomTypeKey((RoomType)gameHistory.roomType)+" "+ gameHistory.roomId;

            //盲注信息
            mTableChips.text = CoinFormat.Grouped(gameHistory.smallBlindCount);

            //Jackpot。。。
            if (gameHistory.JackPot > 0)
            {
                mJackpotValue.gameObject.SetActive(true);
                mJackpotValue.text = "Bought Jackpot : " + gameHistory.JackPot;
            }
            else
            {
                mJackpotValue.gameObject.SetActive(false);
            }
            // When a 3D controller is assigned, the method returns inside this block and the 2D
            // seats, table and number markers below are left untouched.
            if(m_3DCtr!=null)
            {
                m_3DCtr.Init(mMaxPlayer);
                m_3DCtr.RebuildVisibleSeats(mMaxPlayer);
                m_3DCtr.ClearAllTableChips();
                // Uses the same rotation as UpdateDisplayPlayer: for example, 6 players with
                // selfChair 4 gives 6 - 4 = 2, and selfChair 0 means no rotation.
                int fixSelfChariID = selfChair == 0 ? 0 : mMaxPlayer - selfChair;
                m_3DCtr.RotateChairMap(fixSelfChariID);
                for (int i = 0; i < gameHistory.memList.Length; i++)
                {
                    m_3DCtr.RestoreHistoryMember(gameHistory.memList[i]);
                }
                m_3DCtr.MoveDealerIcon(gameHistory.Button, false);
                return;
            }

           

            // Up to five players use the five-seat layout, and more use seven; for example
            // mxPlayer 3 gives 5, and 6 gives 7.
            int tablePlayer = mMaxPlayer <= 5 ? 5 : 7;


            UpdateTable(tablePlayer);

            UpdateDisplayPlayer(mMaxPlayer, selfChair);

            // This local hides the playerList field, which is why the call below reaches the seat
            // list through this.playerList.
            DominoProto.hisMemberInfo[] playerList = gameHistory.memList;
            if (playerList != null)
            {
                for (int j = 0; j < playerList.Length; j++)
                {
                        // iChairId must be below mxPlayer, because this.playerList holds exactly
                        // one seat per chair. The last argument marks whether this chair held the
                        // Button.
                        this.playerList[playerList[j].iChairId].ShowOtherHCard(playerList[j],
                            playerList[j].iChairId == gameHistory.Button, true);
                }
            }
        }

        private void OnClickClose()
        {
            Debug.Log("关闭历史");
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLOSE));
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance().PointGameHistoryPagePrefab);
        }

        private void OnEnable()
        {
            mCloseButton.onClick.AddListener(OnClickClose);

            // Each enable adds one listener per item, and OnDisable removes them and clears the
            // list, keeping the two balanced.
            for (int i = 0; i < mHistoryPageItemArray.Length; i++)
            {
                // The copy gives each closure its own index; capturing i would make every closure
                // see the value left when the loop ends.
                int index = i;

                Button itemButton = mHistoryPageItemArray[index].gameObject.GetComponent<Button>();

               
                UnityAction action = delegate ()
                {
                    ClickItem(mHistoryPageItemArray[index].gameObject);
                };
                mItemActions.Add(action);
                itemButton.onClick.AddListener(action);
            }
        }

        private void OnDisable()
        {
            mCloseButton.onClick.RemoveListener(OnClickClose);

            // The loop is bounded by both counts, so it stays in range if OnDisable runs without a
            // matching OnEnable.
            for (int i = 0; i < mHistoryPageItemArray.Length && i < mItemActions.Count; i++)
            {
                Button itemButton = mHistoryPageItemArray[i].gameObject.GetComponent<Button>();
                itemButton.onClick.RemoveListener(mItemActions[i]);
            }
            mItemActions.Clear();
        }

        private void ClickItem(GameObject sender)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
            // Each item's GameObject name must parse as an integer equal to its position in
            // mHistoryPageItemArray; otherwise int.Parse throws or the wrong record opens.
            int index = int.Parse(sender.name);
            for (int i = 0; i < mHistoryPageItemArray.Length; i++)
            {
                mHistoryPageItemArray[i].UnSelect();
            }
            mHistoryPageItemArray[index].Select();

            // InitDisPlay repeats the select and unselect pass, so the highlight ends up the same
            // either way.
            InitDisPlay(index);
        }

        /// <summary>
        /// Returns the iChairId-th slot whose entry in row MaxPlayer of
        /// RootForPointGame.mSetOpenSet is 1. For example, if slots 0, 2 and 4 are open, chair 1
        /// returns slot 2.
        /// </summary>
        public PointGame.UIPointPlayer GetUIPlayer(int iChairId , int MaxPlayer)
        {
            int gameindex = 0;

            for (int i = 0; i < mGame5PlayerArray.Length; i++)
            {
                if (RootForPointGame.mSetOpenSet[MaxPlayer, i] == 1)
                {
                    if (iChairId == gameindex)
                    {
                        return mGame5PlayerArray[i];
                    }
                    gameindex++;
                }
               
            }

            // Reached when iChairId is at least the number of open slots in that row, and callers
            // then receive null.
            Debug.LogError("收到比实际大的iChairId:" + iChairId+" MaxPlayer:"+ MaxPlayer);
            return null;
        }

        /// <summary>
        /// Builds playerList in rotated order. For example, maxPlayer 5 and mainPlayerChair 2 give
        /// start 3, so chairs 0 to 4 map to open slots 3, 4, 0, 1, 2 and the viewer's chair 2 lands
        /// on slot 0.
        /// </summary>
        private void UpdateDisplayPlayer(int maxPlayer, int mainPlayerChair = 0)
        {
            int start = mainPlayerChair == 0 ? 0 : maxPlayer - mainPlayerChair;
            for (int i = 0; i < mGame5PlayerArray.Length; i++)
            {
                if (RootForPointGame.mSetOpenSet[maxPlayer, i] == 1)
                {
                    mGame5PlayerArray[i].gameObject.SetActive(true);
                }
                else
                {
                    mGame5PlayerArray[i].gameObject.SetActive(false);
                }
            }

            playerList.Clear();
            for (int i = start; i < maxPlayer; i++)
            {
                playerList.Add(GetUIPlayer(i, maxPlayer));
            }

            for (int i = 0; i < start; i++)
            {
                playerList.Add(GetUIPlayer(i, maxPlayer));
            }

            for (int i = 0; i < mTableNum.Length; i++)
            {
                mTableNum[i].gameObject.SetActive(false);
            }

            // Labels each seat's marker with its chair number plus one, so chair 0 reads "1"
            // wherever the rotation placed it.
            for (int i = 0; i < playerList.Count; i++)
            {
                int index = -1;
                for (int j = 0; j < mGame5PlayerArray.Length; j++)
                {
                    if (playerList[i] == mGame5PlayerArray[j])
                    {
                        index = j;
                        break;
                    }
                }

                if (index >= 0)
                {
                    mTableNum[index].gameObject.SetActive(true);
                    mTableNum[index].text = (i + 1).ToString();
                }
            }
        }

        private void OnDestroy()
        {
            mLeftRoot = null;
            mRightRoot = null;
            // Checks for an existing notifier instead of calling GetInstance, and only then
            // removes the handler.
            if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
            {
                GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(11, OnDefaultHistory);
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
        /// Picks the five- or seven-seat layout, switches the table image to match, moves the first
        /// tablePlayer number markers onto that layout's transforms and hides the rest. pre passes
        /// the layout size to each seat.
        /// </summary>
        private void UpdateTable(int tablePlayer)
        {
            mMaxTableNum = 0;
            int pre = tablePlayer;
            Transform[] t;
            switch (tablePlayer)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                    t = numFiveTrans;
                    mTable.GetComponent<Image>().enabled = false;
                    mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = true;
                    pre = 5;
                    break;
                case 6:
                case 7:
                    t = numSevenTrans;
                    mTable.GetComponent<Image>().enabled = true;
                    mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = false;
                    pre = 7;
                    break;
                default:
                    t = numSevenTrans;
                    mTable.GetComponent<Image>().enabled = true;
                    mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = false;
                    Debug.LogError("error player count form server : " + tablePlayer);
                    break;
            }


            // mTableNumGo, mGame5PlayerArray and the chosen transform array must each have at
            // least tablePlayer entries, or indexing throws.
            for (int i = 0; i < tablePlayer; i++)
            {
                if (mTableNumGo[i] != null)
                {
                    mTableNumGo[i].transform.position = t[i].position;
                    mTableNumGo[i].SetActive(true);
                }
                else
                {
                    Debug.LogError("error table num counts ." + i);
                }
                if (mGame5PlayerArray[i] != null)
                {

                    mGame5PlayerArray[i].SetCurPlayerRoomCount(-1, pre);
                }
                else
                {
                    Debug.LogError("error player array : " + i);
                }
            }

            for (int i = tablePlayer; i < mTableNumGo.Length; i++)
            {
                mTableNumGo[i].SetActive(false);
            }
        }
    }
}
