/*
 * Drives a lobby room-list page that keeps a horizontal and a vertical copy of every control and
 * updates both in step. OnEnable wires listeners, empties the list, requests rooms and arms a
 * timer that Update uses to re-request them; OnRequestRoomListRsp then rebuilds the room-type tabs
 * and jackpot buttons, replaces the room data and updates the chip text. Rooms are held twice:
 * _roomInfobothLst keeps everything from the last response, while _roomInfoShowLst is what search
 * filters and the sort buttons reorder. RefreshScrollRect sizes both scroll contents from the
 * shown count, sorts, and calls ScrollEvent and ScrollEvent2, which recycle a fixed pool of item
 * views per layout by rotating them as the content scrolls. When UIWhirlScp switches layout,
 * OnUpdateTab copies the scroll position across so both views show the same rows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using CashCoveProto;
using ClientProto;

namespace Lorvivio
{
    /// <summary>
    /// CashCove房间列表页，包含房间类型、奖池、排序和搜索等
    /// </summary>
    internal sealed class UIRoomCashCovePage : MonoBehaviour
    {
        #region Constants

        /// <summary>
        /// 房间类型标签页类型
        /// </summary>
        internal enum RoomTabPageType
        {
            Blue = 0,
            Pink = 1,
            Red = 2,
            Green = 3,
        }

        /// <summary>
        /// 排序状态
        /// </summary>
        internal enum RoomSortStatus
        {
            /// <summary>
            /// None marks no pending order, and ReSort skips sorting while _willSortStatus is None.
            /// SortRooms has cases only for the Num and Name pairs; Minor and Mini fall through
            /// with a result of 0, so under them every pair compares equal.
            /// </summary>
            None = 0,
            NumRaise,
            NumDecline,
            NameRaise,
            NameDecline,
            MinorRaise,
            MinorDecline,
            MiniRaise,
            MiniDecline,
        }

        #endregion //Constants

        #region Inspector arguments

        /// <summary>
        /// Each field under this header has a twin with a V suffix under the Vertical header; click
        /// handlers and refresh steps write to both so either layout can be shown at any time.
        /// </summary>
        [Header("Horizontal")]
        [Space(10)]
        [SerializeField]
        private Text m_PlayerChipsText;
        [SerializeField]
        private Button m_BankButton;
        [SerializeField]
        private Button m_TranButton;
        [SerializeField]
        private Button m_HomeButton;
        [SerializeField]
        private Button m_SortNoButton;
        [SerializeField]
        private Button m_SortNameButton;
        [SerializeField]
        private Button m_RefreshButton;
        [SerializeField]
        private InputField m_TableIdSearchInputField;
        /// <summary>
        /// Text colours that SetTabBtnType applies to selected and unselected room-type tabs in
        /// both layouts.
        /// </summary>
        [SerializeField]
        private Color m_TabBtnTextOnColor = Color.white;
        [SerializeField]
        private Color m_TabBtnTextOffColor = Color.gray;
        /// <summary>
        /// Prefab and parent for room-type tabs; CreateNewTabButton instantiates the prefab under
        /// the root, and the prefab's height caps each horizontal tab's height.
        /// </summary>
        [SerializeField]
        private GameObject m_RoomTypeBtnPrefabGo;
        [SerializeField]
        private RectTransform m_RoomTypeRootGo;
        /// <summary>
        /// Prefab and parent for jackpot buttons; the prefab's width caps each button's width, and
        /// root children beyond the current jackpot count are hidden.
        /// </summary>
        [SerializeField]
        private GameObject m_JackpotBtnPrefabGo;
        [SerializeField]
        private RectTransform m_JackpotRootGo;
        [SerializeField]
        private ScrollRect m_ScrollRect;
        /// <summary>
        /// Fixed pool of row views for the horizontal list, copied once into _roomInfoItemLst by
        /// RefreshRooms; RefreshScrollRect reads the height of its first element, so the pool needs
        /// at least one view.
        /// </summary>
        [SerializeField]
        private UIRoomCashCovePageItem[] m_DataItems;

        /// <summary>
        /// Vertical twins of the horizontal fields; several code paths check them for null, so a
        /// scene may leave some of them unassigned.
        /// </summary>
        [Header("Vertical")]
        [Space(10)]
        [SerializeField]
        private Text m_PlayerChipsTextV;
        [SerializeField]
        private Button m_BankButtonV;
        [SerializeField]
        private Button m_TranButtonV;
        [SerializeField]
        private Button m_HomeButtonV;
        [SerializeField]
        private Button m_SortNoButtonV;
        [SerializeField]
        private Button m_SortNameButtonV;
        [SerializeField]
        private Button m_RefreshButtonV;
        [SerializeField]
        private InputField m_TableIdSearchInputFieldV;
        [SerializeField]
        private GameObject m_RoomTypeBtnPrefabGoV;
        [SerializeField]
        private RectTransform m_RoomTypeRootGoV;
        [SerializeField]
        private GameObject m_JackpotBtnPrefabGoV;
        [SerializeField]
        private RectTransform m_JackpotRootGoV;
        [SerializeField]
        private ScrollRect m_ScrollRectV;
        [SerializeField]
        private UIRoomCashCovePageItem[] m_DataItemsV;

        /// <summary>
        /// Its onWhirlChange event is hooked in Start and unhooked in OnDestroy rather than in
        /// OnEnable and OnDisable, so OnUpdateTab stays subscribed while the page is disabled.
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_UIWhirlScp;

        #endregion //Inspector arguments

        #region Private variables

        /// <summary>
        /// First data index last laid out by each scroll handler; RefreshScrollRect sets both to -1
        /// so the next ScrollEvent or ScrollEvent2 call cannot take the early return on an
        /// unchanged index.
        /// </summary>
        private int _iCurIndex = -1;
        private int _iCurIndexV = -1;
        /// <summary>
        /// Count of _roomInfoShowLst cached by RefreshScrollRect; the scroll handlers multiply it
        /// by the scroll ratio to get the top row and use it for clamping.
        /// </summary>
        private int _iTotalIndex = -1;

        /// <summary>
        /// _roomInfoShowLst is what the views display and may be a filtered, sorted subset;
        /// _roomInfobothLst is every room from the last response. RefreshRooms creates both, and
        /// OnEnable calls it before anything else reads them.
        /// </summary>
        private List<RoomInfo> _roomInfoShowLst;
        private List<RoomInfo> _roomInfobothLst;
        /// <summary>
        /// Working copies of m_DataItems and m_DataItemsV whose order the scroll handlers rotate,
        /// so element 0 is always the view for the topmost laid-out row.
        /// </summary>
        private List<UIRoomCashCovePageItem> _roomInfoItemLst;
        private List<UIRoomCashCovePageItem> _roomInfoItemLstV;

        private Tweener _grandTextJumpTw = null;
        private Tweener _majorTextJumpTw = null;

        private bool _mustUpdate;
        private RoomSortStatus _curSortStatus;
        /// <summary>
        /// Order requested by the sort buttons; ReSort moves it into _curSortStatus when sorting.
        /// OnEnable resets it to None, while RefreshSortStatus, run on each response and refresh,
        /// sets it to NumRaise.
        /// </summary>
        private RoomSortStatus _willSortStatus = RoomSortStatus.NumRaise;
        /// <summary>
        /// Room type passed with every query; it starts at -1, is replaced by the roomType of each
        /// response and by SwitchRoom, and UpdateBtnType matches it against tab names.
        /// </summary>
        private int _iRoomTypeIndex = -1;
        /// <summary>
        /// Tab and jackpot buttons indexed like the server lists they were built from; the arrays
        /// grow when a longer list arrives and are never shrunk.
        /// </summary>
        private Button[] _roomTypeButtons;
        private Button[] _roomTypeButtonsV;
        private Button[] _jackpotButtons;
        private Button[] _jackpotButtonsV;
        /// <summary>
        /// Jackpot entries per room type from the last response whose jackpot array was long enough
        /// for the current type.
        /// </summary>
        private RoomTyJackPot[] _jackpotLst = null;
        /// <summary>
        /// Time.time at which Update sends the next automatic query; -1 keeps the timer off until
        /// OnEnable sets it.
        /// </summary>
        private float _nextQueryRoomList = -1;
        #endregion //Private variables

        #region Inspector methods

        void Start()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange += this.OnUpdateTab;                
            }
        }

        void Update()
        {
            // 根据时间重取房间列表
            if (_nextQueryRoomList < Time.time && _nextQueryRoomList != -1)
            {
                // The next time is set one interval ahead before querying, so the query goes out
                // once per interval rather than every frame while the reply is pending. Example:
                // with an interval of 10 and the page enabled at 3s, automatic queries go out at
                // about 13s, 23s and so on.
                _nextQueryRoomList = Time.time + DragonNewUtility.RoomListQueryInterval;
                QueryRoom();
            }
        }

        /// <summary>
        /// RefreshRooms(null) must come first: it creates the room lists and view pools with no
        /// rooms in them, and ClearShowRooms and RefreshScrollRect dereference those. Sort state is
        /// set to None here so nothing is reordered until a response arrives.
        /// </summary>
        void OnEnable()
        {
            AddButtonsListeners();

            RefreshRooms(null);

            //搜索状态清空
            _curSortStatus = RoomSortStatus.None;
            _willSortStatus = RoomSortStatus.None;

            //清空显示列表
            ClearShowRooms();

            // 更新Tab Button显示
            UpdateBtnType();

            // 请求房间列表
            QueryRoom();

            // Subscribed on every enable and removed in OnDisable, so each handler is registered
            // once while the page is active.
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(38, OnRequestRoomListRsp);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(26, OnCashCoveWordGame);

            _nextQueryRoomList = Time.time + DragonNewUtility.RoomListQueryInterval;
            // Initial chip text from the account's coin divided by 100; each room-list response
            // replaces it with showJetton.
            m_PlayerChipsText.text = CoinFormat.Kmb2(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Kmb2(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            }
            
            // Sends the word request; OnCashCoveWordGame, subscribed above, casts its event data
            // to SC_CMD_LOBBY_WORD_GAME_body.
            RequestWord();
        }

        /// <summary>
        /// Unsubscribes only when GetInstanceWithoutCreate finds a notifier, then removes the
        /// listeners added in OnEnable so a later enable does not add them twice.
        /// </summary>
        void OnDisable()
        {
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(38, OnRequestRoomListRsp);
                Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnCashCoveWordGame);
            }
            RemoveButtonsListeners();
        }

        void OnDestroy()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange -= this.OnUpdateTab;
            }
        }

        #endregion //Inspector methods

        #region Main panel methods

        /// <summary>
        /// 请求房间列表
        /// </summary>
        private void QueryRoom()
        {
            // Asks for the room list of the current room type; the result comes back through
            // OnRequestRoomListRsp, which resets the sort and replaces the shown rooms.
            Singleton<LobbyManager>.GetInstance().RequestRoomList(UIRoomSlotMachine.GameCashCoveId, _iRoomTypeIndex);
        }

        /// <summary>
        /// 刷新奖池状态
        /// </summary>
        private void RefreshJackpotStatus(int [] heartJackpot)
        {
            // Rebuilds one button per jackpot value for both layouts. Existing buttons are reused
            // by position and relabelled, new ones are created when a slot is empty, and root
            // children past the count are hidden. Listeners are removed first because each call
            // adds a new one per button.
            if (heartJackpot == null)
                return;

            if (heartJackpot != null)
            {
                if (_jackpotButtons == null)
                    _jackpotButtons = new Button[heartJackpot.Length];
                if (_jackpotButtonsV == null)
                    _jackpotButtonsV = new Button[heartJackpot.Length];
                // Grows both arrays to the new length while keeping the buttons already made, so a
                // longer list reuses them and only creates the extra ones.
                if (_jackpotButtons.Length < heartJackpot.Length)
                {
                    var jackpotButtons = new Button[heartJackpot.Length]; 
                    Array.Copy(_jackpotButtons, jackpotButtons, _jackpotButtons.Length);
                    _jackpotButtons = jackpotButtons;
                    jackpotButtons = new Button[heartJackpot.Length];
                    Array.Copy(_jackpotButtonsV, jackpotButtons, _jackpotButtonsV.Length);
                    _jackpotButtonsV = jackpotButtons;
                }
                // Buttons are filled from index 0 upward, so the first empty slot ends the run of
                // existing buttons.
                for (int i = 0; i < _jackpotButtons.Length; i++)
                {
                    if (_jackpotButtons[i] == null)
                        break;
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }

                for (int i = 0; i < _jackpotButtons.Length; i++)
                {
                    if (_jackpotButtonsV[i] == null)
                        break;
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }
                
                // 彩金奖池
                float width = 0;
                float widthV = 0;
                if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                {
                    width = m_JackpotRootGo.sizeDelta.x / heartJackpot.Length;
                    float maxWidth = m_JackpotBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.x;
                    if (width > maxWidth)
                    {
                        width = maxWidth;
                    }
                    for (int i = heartJackpot.Length, l = m_JackpotRootGo.transform.childCount; i < l; ++i)
                    {
                        m_JackpotRootGo.GetChild(i).gameObject.SetActive(false);
                    }
                }

                if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                {
                    widthV = m_JackpotRootGoV.sizeDelta.x / heartJackpot.Length;
                    float maxWidth = m_JackpotBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (widthV > maxWidth)
                    {
                        widthV = maxWidth;
                    }
                    for (int i = heartJackpot.Length, l = m_JackpotRootGoV.transform.childCount; i < l; ++i)
                    {
                        m_JackpotRootGoV.GetChild(i).gameObject.SetActive(false);
                    }
                }

                for (int i = 0; i < heartJackpot.Length; i++)
                {
                    // Copied per iteration so each click listener passes its own jackpot value to
                    // SwitchJackpot.
                    int value = heartJackpot[i];

                    if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                    {
                        // A new button is made when the root has no child at this position or the
                        // slot is empty; otherwise the kept button gets the "R" label, takes the
                        // value as its name and is shown again.
                        if (i >= m_JackpotRootGo.childCount || _jackpotButtons[i] == null)
                        {
                            _jackpotButtons[i] = CreateNewTabButton(heartJackpot[i], m_JackpotBtnPrefabGo, m_JackpotRootGo, "R");
                        }
                        else
                        {
                            _jackpotButtons[i].transform.GetComponentInChildren<Text>().text = "R" + heartJackpot[i].ToString();
                            _jackpotButtons[i].gameObject.name = heartJackpot[i].ToString();
                            _jackpotButtons[i].gameObject.SetActive(true);
                        }                    
                        _jackpotButtons[i].onClick.AddListener(() => SwitchJackpot(value));
                    }

                    var rectTran = _jackpotButtons[i].GetComponent<RectTransform>().sizeDelta;
                    rectTran.x = width;
                    _jackpotButtons[i].GetComponent<RectTransform>().sizeDelta = rectTran;

                    if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                    {
                        if (i >= m_JackpotRootGoV.childCount || _jackpotButtonsV[i] == null)
                        {
                            _jackpotButtonsV[i] = CreateNewTabButton(heartJackpot[i], m_JackpotBtnPrefabGoV, m_JackpotRootGoV, "R");
                        }
                        else
                        {
                            _jackpotButtonsV[i].transform.GetComponentInChildren<Text>().text = "R" + heartJackpot[i].ToString();
                            _jackpotButtonsV[i].gameObject.name = heartJackpot[i].ToString();
                            _jackpotButtonsV[i].gameObject.SetActive(true);
                        }
                        _jackpotButtonsV[i].onClick.AddListener(() => SwitchJackpot(value));
                    }

                    rectTran = _jackpotButtonsV[i].GetComponent<RectTransform>().sizeDelta;
                    rectTran.x = widthV;
                    _jackpotButtonsV[i].GetComponent<RectTransform>().sizeDelta = rectTran;
                }
            }
        }

        /// <summary>
        /// Switches to a room type: stores it, highlights the matching tab, empties the shown rows
        /// at once and asks the server for that type's rooms.
        /// </summary>
        private void SwitchRoom(int type)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));

            _iRoomTypeIndex = type;
            UpdateBtnType();
            ClearShowRooms();

            QueryRoom();
        }

        /// <summary>
        /// Empties the rows and the search boxes, resets sort arrows and order, and re-queries.
        /// RefreshSortStatus runs after the boxes are cleared and empties the shown list again, so
        /// rows a search callback may have restored stay hidden until the new response arrives.
        /// </summary>
        private void OnClickRefresh()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));

            ClearShowRooms();
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }
            
            RefreshSortStatus();
            QueryRoom();
        }
        #endregion //Main panel methods

        #region  Click listeners

        /// <summary>
        /// Plays the click and calls RefreshGameStatus only when a UIRoomSlotMachine instance
        /// exists; otherwise the click does nothing.
        /// </summary>
        private void OnClickBack()
        {
            if (UIRoomSlotMachine.GetInstance() != null)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));

                UIRoomSlotMachine.GetInstance().RefreshGameStatus();
            }
        }
        /// <summary>
        /// The arrow's rotation holds the sort direction. Quaternion.Euler(180, 0, 0) has an x
        /// component of 1, so x equal to 1 means the arrow shows descending. Example: after a reset
        /// x is 0, so the first click turns it and picks NumDecline; the next click sees 1 and
        /// picks NumRaise. The vertical arrow copies the horizontal one, which is the only one
        /// read.
        /// </summary>
        private void OnClickNumberSort()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));

            Transform arrow = m_SortNoButton.transform.GetChild(0).GetChild(0);
            if (arrow.localRotation.x != 1)
            {
                arrow.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = RoomSortStatus.NumDecline;
            }
            else
            {
                arrow.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = RoomSortStatus.NumRaise;
            }

            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = arrow.localRotation;
            }

            RefreshScrollRect();
        }

        /// <summary>
        /// Same toggle as OnClickNumberSort, for player names. The number and name arrows keep
        /// separate directions, and the last one clicked sets the order.
        /// </summary>
        private void OnClickNameSort()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));

            Transform arrow = m_SortNameButton.transform.GetChild(0).GetChild(0);
            if (arrow.localRotation.x != 1)
            {
                arrow.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = RoomSortStatus.NameDecline;
            }
            else
            {
                arrow.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = RoomSortStatus.NameRaise;
            }

            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = arrow.localRotation;
            }

            RefreshScrollRect();
        }

        private void OnClickBank()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCashcoveSFX(SFXClipType.CASHCOVE_CLICK));

            oj.OpenBankPage(false);
        }

        /// <summary>
        /// Filters shown rooms by room id prefix. Example: "12" keeps rooms 12, 120 and 1234 but
        /// not 212. An empty value restores the full list, skipped when the counts already match;
        /// both search boxes feed this one handler and one shown list.
        /// </summary>
        private void OnClickSearch(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                if (_roomInfoShowLst.Count == _roomInfobothLst.Count)
                    return;
                _roomInfoShowLst.Clear();
                _roomInfobothLst.ForEach((RoomInfo roomInfo) => 
                {
                    _roomInfoShowLst.Add(roomInfo);
                });
            }
            else
            {
                // FindAll returns a new list, so _roomInfoShowLst is replaced rather than edited
                // here.
                _roomInfoShowLst = _roomInfobothLst.FindAll(roomInfo => 
                    roomInfo.roomId.ToString().StartsWith(value));
            }

            RefreshScrollRect();
        }
        #endregion //Click listeners

        #region Private methods

        /// <summary>
        /// Puts both layouts' arrows back to 0 rotation, which the sort handlers read as ascending,
        /// sets the pending order to NumRaise and empties the shown rows. Errors, such as a sort
        /// button without the expected child, are logged so the caller carries on.
        /// </summary>
        private void RefreshSortStatus()
        {
            try
            {
                Transform arrow = m_SortNoButton.transform.GetChild(0).GetChild(0);
                arrow.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortNoButtonV != null)
                {
                    m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }

                arrow = m_SortNameButton.transform.GetChild(0).GetChild(0);
                arrow.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortNameButtonV != null)
                {
                    m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }

                _willSortStatus = RoomSortStatus.NumRaise;
                ClearShowRooms();
            }
            catch (Exception ex)
            {
                Debug.LogError("Error at refresh. " + ex.Message);
            }
        }

        /// <summary>
        /// Handles the room-list response. The response's room type becomes current, and its
        /// position in roomTypeList picks the jackpot entry; if it is not found, position 0 is
        /// used. Example: roomTypeList [5, 10, 20] with roomType 10 gives index 1 and so
        /// jackpotRoomType[1]. Jackpots stay as they were when the jackpot array is too short.
        /// </summary>
        private void OnRequestRoomListRsp(int callbackId, object argv)
        {
            CashCoveRoomListEvent ackBody = (CashCoveRoomListEvent)argv;
            SC_SUBS_QUERY_ROOMLIST roomList = ackBody.roomList;
            // Runs first so each new list starts empty and is sorted by ascending room id once
            // RefreshRooms fills it.
            RefreshSortStatus();

            _iRoomTypeIndex = roomList.roomType;
            int currentIndex = 0;

            if (roomList.roomTypeList != null)
            {
                RefreshRoomTypeButtons(roomList.roomTypeList);
                for (int i = 0; i < roomList.roomTypeList.Length; i++)
                {
                    // Stops at the first match, so a type listed twice resolves to its earliest
                    // position.
                    if (roomList.roomTypeList[i] == _iRoomTypeIndex)
                    {
                        currentIndex = i;
                        break;
                    }
                }
            }

            if (roomList.jackpotRoomType != null && roomList.jackpotRoomType.Length > currentIndex)
            {
                _jackpotLst = roomList.jackpotRoomType;
                RefreshJackpotStatus(roomList.jackpotRoomType[currentIndex].jackpotList);
            }

            // 刷新允许的房间种类
            UpdateBtnType();

            //刷新房间
            if (m_TableIdSearchInputField != null)
            {
                // The search boxes are cleared before RefreshRooms so the box text matches the
                // unfiltered list it builds.
                m_TableIdSearchInputField.text = string.Empty;
            }

            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }

            // Replaces all room data with the server's rooms and redraws both lists.
            RefreshRooms(roomList.roomList);

            //金币数量变化
            m_PlayerChipsText.text = CoinFormat.Kmb2(ackBody.roomList.showJetton);
            // Chip text now comes from the response's showJetton, with no division applied.
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Kmb2(ackBody.roomList.showJetton);
            }

            //通知金币变化
            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);

            //显示服务器返回的提示
            if (!string.IsNullOrEmpty(roomList.willShowMessage))
            {
                GameObject go = PageManager.bax(PageManager.zx(), false);
                if (go != null)
                {
                    UITipsPage pg = go.GetComponent<UITipsPage>();
                    if (pg != null)
                    {
                        pg.SetContent(roomList.willShowMessage, 2f);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the room data from server units; null means no rooms. Lists and view pools are
        /// created on first use. The full list is rebuilt and copied whole into the shown list, so
        /// any search filter is dropped, and RefreshScrollRect then sorts and lays it out.
        /// </summary>
        private void RefreshRooms(RoomUnit[] lstUnits)
        {
            if (_roomInfoShowLst == null)
            {
                _roomInfoShowLst = new List<RoomInfo>();
            }
            if (_roomInfobothLst == null)
            {
                _roomInfobothLst = new List<RoomInfo>();
            }
            if (_roomInfoItemLst == null)
            {
                _roomInfoItemLst = new List<UIRoomCashCovePageItem>();
                // The horizontal pool must be assigned; the vertical one may be missing and then
                // leaves its list empty.
                for (int i = 0; i < m_DataItems.Length; i++)
                {
                    _roomInfoItemLst.Add(m_DataItems[i]);
                }
            }

            if (_roomInfoItemLstV == null)
            {
                _roomInfoItemLstV = new List<UIRoomCashCovePageItem>();
                if (m_DataItemsV != null)
                {
                    for (int i = 0; i < m_DataItemsV.Length; i++)
                    {
                        _roomInfoItemLstV.Add(m_DataItemsV[i]);
                    }
                }
            }

            // Both lists are cleared before filling, so repeated responses do not pile up rows.
            _roomInfoShowLst.Clear();
            _roomInfobothLst.Clear();

            if (lstUnits != null)
            {
                for (int i = 0; i < lstUnits.Length; i++)
                {
                    RoomInfo info = new RoomInfo();
                    info.roomId = lstUnits[i].roomId;
                    info.playerName = lstUnits[i].playerName;
                    info.bCanPlay = lstUnits[i].bIsCanPlay;
                    _roomInfobothLst.Add(info);
                }
            }
            _roomInfobothLst.ForEach(delegate(RoomInfo info)
            {
                _roomInfoShowLst.Add(info);
            });

            RefreshScrollRect();
        }

        /// <summary>
        /// Empties only the shown rows; _roomInfobothLst stays, so an empty search can bring them
        /// back.
        /// </summary>
        private void ClearShowRooms()
        {
            if (_roomInfoShowLst != null)
            {
                _roomInfoShowLst.Clear();
            }

            RefreshScrollRect();
        }

        /// <summary>
        /// Redraws both lists from _roomInfoShowLst. Content height is row height times the room
        /// count, for example 80 × 25 = 2000. Every view's index is set to -1 so the scroll
        /// handlers treat all views as stale, the list is sorted, and then each handler lays out
        /// rows for the current scroll position.
        /// </summary>
        private void RefreshScrollRect()
        {
            int iTotalIndex = _roomInfoShowLst.Count;
            _iTotalIndex = iTotalIndex;
            m_ScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLst[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLstV[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            }
            _iCurIndex = -1;
            _iCurIndexV = -1;

            for (int i = 0; i < _roomInfoItemLst.Count; i++)
            {
                _roomInfoItemLst[i].index = -1;
            }

            for (int i = 0; i < _roomInfoItemLstV.Count; i++)
            {
                _roomInfoItemLstV[i].index = -1;
            }

            // Sorting must happen before the handlers assign data to views, or the rows would show
            // the old order.
            ReSort();
            ScrollEvent(m_ScrollRect.normalizedPosition);
            ScrollEvent2(m_ScrollRectV.normalizedPosition);
        }

        /// <summary>
        /// Instantiates a tab under the root, labels it prefix plus number and names it by the
        /// number; UpdateBtnType and RefreshRoomTypeButtons later compare that name with room
        /// types. Any exception is logged and null is returned.
        /// </summary>
        private Button CreateNewTabButton(int num, GameObject buttonPrefab, RectTransform tabRoot, string pre)
        {
            try
            {
                GameObject newButton = GameObject.Instantiate(buttonPrefab, tabRoot);
                newButton.transform.GetComponentInChildren<Text>().text = pre + num.ToString();
                newButton.name = num.ToString();
                newButton.SetActive(true);
                return newButton.GetComponent<Button>();
            }
            catch (Exception ex)
            {
                Debug.LogError("Create button error." + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a room-type tab per entry for both layouts. Horizontal tabs share the root's
        /// height, capped at the prefab height; vertical tabs share the root's width, capped
        /// likewise. Example: a 400-high root with 5 types gives 80 each, within a 100-high prefab.
        /// Kept tabs are relabelled and rewired only when their name no longer matches the type at
        /// their position.
        /// </summary>
        private void RefreshRoomTypeButtons(int[] roomTypeList)
        {
            if (roomTypeList == null)
                return;
            
            if (roomTypeList != null)
            {
                if (_roomTypeButtons == null)
                    _roomTypeButtons = new Button[roomTypeList.Length];
                if (_roomTypeButtonsV == null)
                    _roomTypeButtonsV = new Button[roomTypeList.Length];
                if (_roomTypeButtons.Length < roomTypeList.Length)
                {
                    var roomTypeButtons = new Button[roomTypeList.Length];
                    Array.Copy(_roomTypeButtons, roomTypeButtons, _roomTypeButtons.Length);
                    _roomTypeButtons = roomTypeButtons;
                    roomTypeButtons = new Button[roomTypeList.Length];
                    Array.Copy(_roomTypeButtonsV, roomTypeButtons, _roomTypeButtonsV.Length);
                    _roomTypeButtonsV = roomTypeButtons;
                }

                float width = 0;
                float widthV = 0;
                if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                {
                    width = m_RoomTypeRootGo.sizeDelta.y / roomTypeList.Length;

                    float maxWidth = m_RoomTypeBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.y;
                    if (width > maxWidth)
                    {
                        width = maxWidth;
                    }
                }

                if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                {
                    widthV = m_RoomTypeRootGoV.sizeDelta.x / roomTypeList.Length;

                    float maxWidth = m_RoomTypeBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (widthV > maxWidth)
                    {
                        widthV = maxWidth;
                    }
                }

                for (int i = 0; i < roomTypeList.Length; i++)
                {
                    // Copied so each listener reads its own position in roomTypeList when clicked
                    // rather than the loop's final value.
                    int index = i;
                    if (_roomTypeButtons[i] == null)
                    {
                        if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                        {
                            _roomTypeButtons[i] = CreateNewTabButton(roomTypeList[i], m_RoomTypeBtnPrefabGo, m_RoomTypeRootGo, "x");
                            // A newly made tab gets its listener here; a kept tab whose name still
                            // matches keeps whatever listeners it already has.
                            _roomTypeButtons[i].onClick.AddListener(() => SwitchRoom(roomTypeList[index]));
                        }
                    }
                    else if (!_roomTypeButtons[i].gameObject.name.Equals(roomTypeList[i].ToString()))
                    {
                        _roomTypeButtons[i].gameObject.name = roomTypeList[i].ToString();
                        _roomTypeButtons[i].transform.GetComponentInChildren<Text>().text = "x" + roomTypeList[i].ToString();
                        _roomTypeButtons[i].gameObject.SetActive(true);
                        _roomTypeButtons[i].onClick.RemoveAllListeners();
                        _roomTypeButtons[i].onClick.AddListener(() => SwitchRoom(roomTypeList[index]));
                    }

                    var rectTran = _roomTypeButtons[i].GetComponent<RectTransform>().sizeDelta;
                    rectTran.y = width;
                    _roomTypeButtons[i].GetComponent<RectTransform>().sizeDelta = rectTran;

                    if (_roomTypeButtonsV[i] == null)
                    {
                        if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                        {
                            _roomTypeButtonsV[i] = CreateNewTabButton(roomTypeList[i], m_RoomTypeBtnPrefabGoV, m_RoomTypeRootGoV, "x");
                            _roomTypeButtonsV[i].onClick.AddListener(() => SwitchRoom(roomTypeList[index]));
                        }
                    }
                    else if (!_roomTypeButtonsV[i].gameObject.name.Equals(roomTypeList[i].ToString()))
                    {
                        _roomTypeButtonsV[i].gameObject.name = roomTypeList[i].ToString();
                        _roomTypeButtonsV[i].transform.GetComponentInChildren<Text>().text = "x" + roomTypeList[i].ToString();
                        _roomTypeButtonsV[i].gameObject.SetActive(true);
                        _roomTypeButtonsV[i].onClick.RemoveAllListeners();
                        _roomTypeButtonsV[i].onClick.AddListener(() => SwitchRoom(roomTypeList[index]));
                    }
                    rectTran = _roomTypeButtonsV[i].GetComponent<RectTransform>().sizeDelta;
                    rectTran.x = widthV;
                    _roomTypeButtonsV[i].GetComponent<RectTransform>().sizeDelta = rectTran;
                }
            }
        }

        /// <summary>
        /// The list is re-sorted whenever an order has been requested, so a replaced or filtered
        /// list always follows the order shown by the arrows.
        /// </summary>
        private void ReSort()
        {
            if (_willSortStatus != RoomSortStatus.None)
            {
                _curSortStatus = _willSortStatus;
                SortRooms(_curSortStatus);
            }
        }

        /// <summary>
        /// Sorts the shown rooms in place. List.Sort is not stable, so rooms with equal ids or
        /// names may swap places between sorts; names compare with string.CompareTo, which uses the
        /// current culture. Descending orders swap the operands instead of negating the result.
        /// </summary>
        private void SortRooms(RoomSortStatus sortStatus)
        {
            _roomInfoShowLst.Sort((RoomInfo left, RoomInfo right) =>
            {
                int result = 0;
                switch (sortStatus)
                {
                    case RoomSortStatus.NumRaise:
                        result = left.roomId.CompareTo(right.roomId);
                        break;
                    case RoomSortStatus.NumDecline:
                        result = right.roomId.CompareTo(left.roomId);
                        break;
                    case RoomSortStatus.NameRaise:
                        if (left == null && right != null)
                            result = 1;
                        else if (left != null && right == null)
                            result = -1;
                        else
                            result = left.playerName.CompareTo(right.playerName);
                        break;
                    case RoomSortStatus.NameDecline:
                        if (left == null && right != null)
                            result = -1;
                        else if (left != null && right == null)
                            result = 1;
                        else
                            result = right.playerName.CompareTo(left.playerName);
                        break;
                }
                return result;
            });
        }

        private void SwitchJackpot(int index)
        {
        }

        /// <summary>
        /// Turns on the tab whose name equals the current room type as text and turns the others
        /// off. Example: with _iRoomTypeIndex 10, only the button named "10" is on.
        /// </summary>
        private void UpdateBtnType()
        {
            // 更新按钮显示
            if (_roomTypeButtons != null)
            {
                for (int i = 0; i < _roomTypeButtons.Length; ++i)
                {
                    SetTabBtnType(_roomTypeButtons[i], _roomTypeButtons[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }

            if (_roomTypeButtonsV != null)
            {
                for (int i = 0; i < _roomTypeButtonsV.Length; ++i)
                {
                    SetTabBtnType(_roomTypeButtonsV[i], _roomTypeButtonsV[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
        }

        /// <summary>
        /// Uses the Image at position 1 of GetComponentsInChildren, inactive ones included, as the
        /// selection marker and sets the label colour. A button with fewer than two Images throws,
        /// which is logged.
        /// </summary>
        private void SetTabBtnType(Button btn, bool isOn)
        {
            try
            {
                if (btn != null)
                {
                    btn.transform.GetComponentsInChildren<Image>(true)[1].enabled = isOn;
                    btn.transform.GetComponentInChildren<Text>().color = isOn ? m_TabBtnTextOnColor : m_TabBtnTextOffColor;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Set tab button error! " + ex.Message);
            }
        }

        /// <summary>
        /// Called on every enable and undone in RemoveButtonsListeners on disable, so each control
        /// has one handler while the page is active. The search boxes use onValueChanged, so
        /// filtering runs on each keystroke.
        /// </summary>
        private void AddButtonsListeners()
        {
            if (m_BankButton != null)
            {
                m_BankButton.onClick.AddListener(OnClickBank);
            }

            if (m_BankButtonV != null)
            {
                m_BankButtonV.onClick.AddListener(OnClickBank);
            }

            if (m_HomeButton != null)
            {
                m_HomeButton.onClick.AddListener(OnClickBack);
            }

            if (m_HomeButtonV != null)
            {
                m_HomeButtonV.onClick.AddListener(OnClickBack);
            }

            if (m_TranButton != null)
            {
                // Bound to the slot machine instance's OpenBankPage; RemoveButtonsListeners clears
                // these two buttons with RemoveAllListeners rather than RemoveListener.
                m_TranButton.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenBankPage);
            }

            if (m_TranButtonV != null)
            {
                m_TranButtonV.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenBankPage);
            }

            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.AddListener(ScrollEvent);
            }

            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.AddListener(ScrollEvent2);
            }

            if (m_SortNoButton != null)
            {
                m_SortNoButton.onClick.AddListener(OnClickNumberSort);
            }

            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.onClick.AddListener(OnClickNumberSort);
            }

            if (m_SortNameButton != null)
            {
                m_SortNameButton.onClick.AddListener(OnClickNameSort);
            }

            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.onClick.AddListener(OnClickNameSort);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnClickRefresh);
            }

            if (m_RefreshButtonV != null)
            {
                m_RefreshButtonV.onClick.AddListener(OnClickRefresh);
            }

            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.onValueChanged.AddListener(OnClickSearch);
            }

            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.onValueChanged.AddListener(OnClickSearch);
            }
        }

        /// <summary>
        /// Removes what AddButtonsListeners added and also clears every listener on the tab and
        /// jackpot buttons. Those listeners come back only when RefreshRoomTypeButtons or
        /// RefreshJackpotStatus wires a button again.
        /// </summary>
        private void RemoveButtonsListeners()
        {
            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(OnClickBank);
            }

            if (m_BankButtonV != null)
            {
                m_BankButtonV.onClick.RemoveListener(OnClickBank);
            }

            if (m_HomeButton != null)
            {
                m_HomeButton.onClick.RemoveListener(OnClickBack);
            }

            if (m_HomeButtonV != null)
            {
                m_HomeButtonV.onClick.RemoveListener(OnClickBack);
            }

            if (m_TranButton != null)
            {
                m_TranButton.onClick.RemoveAllListeners();
            }

            if (m_TranButtonV != null)
            {
                m_TranButtonV.onClick.RemoveAllListeners();
            }

            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.RemoveListener(ScrollEvent);
            }

            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.RemoveListener(ScrollEvent2);
            }

            if (m_SortNoButton != null)
            {
                m_SortNoButton.onClick.RemoveListener(OnClickNumberSort);
            }

            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.onClick.RemoveListener(OnClickNumberSort);
            }

            if (m_SortNameButton != null)
            {
                m_SortNameButton.onClick.RemoveListener(OnClickNameSort);
            }

            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.onClick.RemoveListener(OnClickNameSort);
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.RemoveListener(OnClickRefresh);
            }

            if (m_RefreshButtonV != null)
            {
                m_RefreshButtonV.onClick.RemoveListener(OnClickRefresh);
            }

            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.onValueChanged.RemoveListener(OnClickSearch);
            }

            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.onValueChanged.RemoveListener(OnClickSearch);
            }

            if (_roomTypeButtons != null)
            {
                for (int i = _roomTypeButtons.Length - 1; i >= 0; i--)
                {
                    _roomTypeButtons[i].onClick.RemoveAllListeners();
                }
            }

            if (_roomTypeButtonsV != null)
            {
                for (int i = _roomTypeButtonsV.Length - 1; i >= 0; i--)
                {
                    _roomTypeButtonsV[i].onClick.RemoveAllListeners();
                }
            }

            if (_jackpotButtons != null)
            {
                // The jackpot loops run from the end and stop at the first empty slot they meet.
                for (int i = _jackpotButtons.Length - 1; i >= 0; i--)
                {
                    if (_jackpotButtons[i] == null)
                        break;
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
            }

            if (_jackpotButtonsV != null)
            {
                for (int i = _jackpotButtonsV.Length - 1; i >= 0; i--)
                {
                    if (_jackpotButtonsV[i] == null)
                        break;
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }
            }
        }

        /// <summary>
        /// On a layout switch, copies the normalized scroll position from the other layout's list
        /// to the one now shown and runs that list's scroll handler so its pooled views match. Does
        /// nothing unless both scroll rects exist.
        /// </summary>
        void OnUpdateTab(UIWhirlScp.EN_WhirlForward tab)
        {
            if (m_ScrollRect == null || m_ScrollRectV == null)
                return;
            if(tab == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                this.m_ScrollRect.normalizedPosition = this.m_ScrollRectV.normalizedPosition;
                this.ScrollEvent(this.m_ScrollRect.normalizedPosition);
            }
            else if(tab == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                this.m_ScrollRectV.normalizedPosition = this.m_ScrollRect.normalizedPosition;
                this.ScrollEvent2(this.m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// 滚动事件 (横屏)
        /// </summary>
        private void ScrollEvent(Vector2 value)
        {
            // Recycles the horizontal view pool for the current scroll position. The top row is
            // total × content y ÷ content height; for example 50 rooms, height 4000 and y 800 give
            // 0.2 and row 10. With more rooms than views it is clamped to 0 through total − 2;
            // otherwise it is 0.
            if (value.y < float.MinValue)
                return;
            if (1 - value.y < float.MinValue)
                return;

            // 当前位置比例(即下标比例)
            float ratio = this.m_ScrollRect.content.localPosition.y / this.m_ScrollRect.content.sizeDelta.y;
            // 最上方的下标
            int curIndex = (int)(this._iTotalIndex * ratio);
            if (curIndex == this._iCurIndex)
                return;

            if (_roomInfoShowLst.Count > _roomInfoItemLst.Count)
            {
                curIndex = curIndex < 0 ? 0 : curIndex;
                // Example: with 50 rooms the top row stops at 48.
                curIndex = curIndex > _iTotalIndex - 2 ? _iTotalIndex - 2 : curIndex;
            }
            else
            {
                // When every room fits in the pool, all views start from row 0.
                curIndex = 0;
            }

            // 把第一个ui item(_roomInfoItemLst[0])的数据下标跟curIndex作比较
            // （第一个数据不一定为第一个，因为在此滚动组件的前提下，在第一个之前的元素有可能已经滚出了，但是这个方法是用来做当ui滚动后，把ui重新用起来，使得无论有多少数据，都用这几个ui）
            int curFristRoomInfoItemIndex = _roomInfoItemLst[0].index;

            // 以下数据结构, 不要可以优化
            // 滚动位置下标的比较(如100)
            if (curFristRoomInfoItemIndex == curIndex && curFristRoomInfoItemIndex != -1)
                return;
            // 往下滚
            if (curFristRoomInfoItemIndex > curIndex)
            {
                // Scrolling back: the first view's row minus the new top is how many views move
                // from the end to the front, keeping each view near the rows it held. Example:
                // first view at row 12, new top 10, so two views move. The count may exceed the
                // pool size; the moves are cyclic, so that only reorders the pool.
                int max = curFristRoomInfoItemIndex - curIndex;
                int maxItemIndex = _roomInfoItemLst.Count - 1;
                for (int i = max; i > 0; --i)
                {
                    UIRoomCashCovePageItem uiItem = _roomInfoItemLst[maxItemIndex];
                    _roomInfoItemLst.RemoveAt(maxItemIndex);
                    _roomInfoItemLst.Insert(0, uiItem);
                }
            }
            // 往上滚
            else if (curFristRoomInfoItemIndex < curIndex)
            {
                // Scrolling forward: views move from the front to the end, one per row of
                // difference. After a reset the first index is -1, so a top of 0 rotates once.
                int max = curIndex - curFristRoomInfoItemIndex;
                int maxItemIndex = _roomInfoItemLst.Count - 1;
                for (int i = max; i > 0; --i)
                {
                    UIRoomCashCovePageItem tempItem = _roomInfoItemLst[0];
                    _roomInfoItemLst.Insert(_roomInfoItemLst.Count, tempItem);
                    _roomInfoItemLst.RemoveAt(0);
                }
            }

            // 前提是RoomsCount必须比TakeCount大，否则会刷新出error, 刷新ui
            for (int i = 0; i < _roomInfoItemLst.Count; ++i)
            {
                // Views take consecutive rows from the top index, and views past the last row are
                // hidden. A view is moved and shown only when Init returns true for its row and
                // room.
                int tempIndex = curIndex;

                if (0 <= tempIndex && tempIndex < _roomInfoShowLst.Count)
                {
                    if (_roomInfoItemLst[i].Init(tempIndex, _roomInfoShowLst[tempIndex]))
                    {
                        // Placed downward at row height times its row, less a fixed 26.
                        _roomInfoItemLst[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLst[i].GetComponent<RectTransform>().sizeDelta.y * curIndex -26);
                        _roomInfoItemLst[i].gameObject.SetActive(true);
                    }
                    curIndex += 1;
                }
                else
                {
                    _roomInfoItemLst[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 滚动事件 (竖屏)
        /// </summary>
        private void ScrollEvent2(Vector2 value)
        {
            // Same recycling as ScrollEvent for the vertical pool, with these differences: the
            // ratio uses anchoredPosition, it returns when the content height is 0, and views are
            // placed through localPosition without the extra offset.
            if (value.y < 0)
                return;
            if (1 - value.y < 0)
                return;
            if (m_ScrollRectV.content.sizeDelta.y == 0)
                return;

            // 当前位置比例(即下标比例)
            float ratio = m_ScrollRectV.content.anchoredPosition.y / m_ScrollRectV.content.sizeDelta.y;
            // 最上方的下标
            int curIndex = (int)(this._iTotalIndex * ratio);
            if (curIndex == this._iCurIndexV)
                return;

            if (_roomInfoShowLst.Count > _roomInfoItemLstV.Count)
            {
                curIndex = curIndex < 0 ? 0 : curIndex;
                curIndex = curIndex > _iTotalIndex - 2 ? _iTotalIndex - 2 : curIndex;
            }
            else
            {
                curIndex = 0;
            }

            // 把第一个ui item(_roomInfoItemLstV[0])的数据下标跟curIndex作比较
            // （第一个数据不一定为第一个，因为在此滚动组件的前提下，在第一个之前的元素有可能已经滚出了，但是这个方法是用来做当ui滚动后，把ui重新用起来，使得无论有多少数据，都用这几个ui）
            int curFristRoomInfoItemIndex = _roomInfoItemLstV[0].index;

            // 以下数据结构, 不要可以优化
            // 滚动位置下标的比较(如100)
            if (curFristRoomInfoItemIndex == curIndex && curFristRoomInfoItemIndex != -1)
                return;
            // 往下滚
            if (curFristRoomInfoItemIndex > curIndex)
            {
                int max = curFristRoomInfoItemIndex - curIndex;
                int maxItemIndex = _roomInfoItemLstV.Count - 1;
                for (int i = max; i > 0; --i)
                {
                    UIRoomCashCovePageItem uiItem = _roomInfoItemLstV[maxItemIndex];
                    _roomInfoItemLstV.RemoveAt(maxItemIndex);
                    _roomInfoItemLstV.Insert(0, uiItem);
                }
            }
            // 往上滚
            else if (curFristRoomInfoItemIndex < curIndex)
            {
                int max = curIndex - curFristRoomInfoItemIndex;
                int maxItemIndex = _roomInfoItemLstV.Count - 1;
                for (int i = max; i > 0; --i)
                {
                    UIRoomCashCovePageItem tempItem = _roomInfoItemLstV[0];
                    _roomInfoItemLstV.Insert(_roomInfoItemLstV.Count, tempItem);
                    _roomInfoItemLstV.RemoveAt(0);
                }
            }

            // 前提是RoomsCount必须比TakeCount大，否则会刷新出error, 刷新ui
            for (int i = 0; i < _roomInfoItemLstV.Count; ++i)
            {
                int tempIndex = curIndex;

                if (0 <= tempIndex && tempIndex < _roomInfoShowLst.Count)
                {
                    if (_roomInfoItemLstV[i].Init(tempIndex, _roomInfoShowLst[tempIndex]))
                    {
                        // Placed downward at row height times its row.
                        _roomInfoItemLstV[i].transform.localPosition = new Vector2(0, -_roomInfoItemLstV[i].GetComponent<RectTransform>().sizeDelta.y * curIndex);
                        _roomInfoItemLstV[i].gameObject.SetActive(true);
                    }
                    curIndex += 1;
                }
                else
                {
                    _roomInfoItemLstV[i].gameObject.SetActive(false);
                }
            }
        }
        #endregion //Private methods

        /// <summary>
        /// Builds the word request with the command id and game id, serializes it with JsonUtility
        /// and hands the text to NetWorkManager.Send.
        /// </summary>
        private void RequestWord()
        {
            CS_CMD_LOBBY_WORD_GAME requestContent = new CS_CMD_LOBBY_WORD_GAME();
            requestContent.cmd = (int)ClientProto.CommandId.CMD_LOBBY_WORD_GAME;
            requestContent.body = new CS_CMD_LOBBY_WORD_GAME_body();
            requestContent.body.gameId = UIRoomSlotMachine.GameCashCoveId;

            string content = UnityEngine.JsonUtility.ToJson(requestContent);
            NetWorkManager.Send(content, false);
        }

        /// <summary>
        /// Shows the received word in a message box; a null or empty word shows nothing.
        /// </summary>
        private void OnCashCoveWordGame(int nEventId, object eventParam)
        {
            string szWord = ((SC_CMD_LOBBY_WORD_GAME_body)eventParam).word;
            if (string.IsNullOrEmpty(szWord))
                return;
            GameManager.ShowMessage(szWord, GameManager.MessageType.enType_Box, string.Empty);
        }

        /// <summary>
        /// Client copy of three fields from each RoomUnit: room id, player name, and bCanPlay taken
        /// from bIsCanPlay. Search matches the id's text, and the name sort compares playerName.
        /// </summary>
        internal class RoomInfo
        {
            internal int roomId;
            internal string playerName;
            internal bool bCanPlay;
        }
    }
}
