/*
 * Runs a lobby page that lists the game's rooms in two layouts, horizontal and vertical, with one
 * set of UI references for each. OnEnable wires the buttons, empties the lists and asks the server
 * for rooms. It then polls again every RoomListQueryInterval from Update. Global event 40 brings
 * the server's list into OnGameBroadcast, which rebuilds the room-type tabs, the full list in
 * _roomInfobothLst and the shown list in _roomInfoShowLst. Search and sort work on the shown list.
 * ResetSortItem applies any pending sort and redraws a small fixed pool of row views, which the
 * two scroll handlers recycle as the user scrolls. UpdateRoomList must run before anything that
 * reaches ResetSortItem, because it creates the lists that method reads.
 */
using DG.Tweening;
using ClientProto;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


namespace Game20
{
    /// <summary>
    /// A MonoBehaviour that keeps both layouts in step. Most of its handlers act on the horizontal
    /// and vertical copy of a control in turn, and null-check the vertical one. The horizontal
    /// chips text, scroll rect, row pool and sort buttons are used without checks, so they must be
    /// assigned.
    /// </summary>
    class UIRoomSDDeluxePage : MonoBehaviour
    {
        /// <summary>
        /// One row of the room list, copied from a server RoomUnit in UpdateRoomList. The same Data
        /// objects are shared by the full list and the shown list, so a change to one entry shows
        /// in both.
        /// </summary>
        internal class Data
        {
            public int roomId;
            public string playerName;
            public bool isCanPlay;
        }
        /// <summary>
        /// Sort modes for the room list. SortRooms gives a real ordering only for the Num and Name
        /// values; any other value makes its comparer return 0 for every pair.
        /// </summary>
        enum SORT
        {
            None,
            NumRaise,
            NumDecline,
            NameRaise,
            NameDecline,
            MinorRaise,
            MinorDecline,
            MiniRaise,
            MiniDecline,
        }
        enum colorIf
        {
            Blue,
            Pink,
            Red,
            Green,
        }
        /// <summary>
        /// References for the horizontal layout. Each is paired with a field of the same name
        /// ending in V in the Vertical group, and handlers treat the two as mirrors.
        /// </summary>
        [Header("Horizontal")]
        [Space(10)]
        [SerializeField] Text m_PlayerChipsText;
        [SerializeField] Image m_MusicLimitImg;
        [SerializeField] Button m_MusicButton;
        [SerializeField] Button m_BankButton;
        [SerializeField] Button m_TranButton;
        [SerializeField] Button m_HomeButton;
        [SerializeField] Button m_SortNoButton;
        [SerializeField] Button m_SortNameButton;
        [SerializeField] Button m_RefreshButton;
        [SerializeField] InputField m_TableIdSearchInputField;
        [SerializeField] GameObject m_RoomTypeBtnPrefabGo;
        [SerializeField] RectTransform m_RoomTypeRootGo;
        [SerializeField] GameObject m_JackpotBtnPrefabGo;
        [SerializeField] RectTransform m_JackpotRootGo;
        [SerializeField] ScrollRect m_ScrollRect;
        /// <summary>
        /// Fixed pool of row views for the horizontal list. It is copied once into
        /// _roomInfoItemLst, and its size sets how many rows are drawn at a time. ResetSortItem
        /// reads element 0 for the row height, so the pool needs at least one item.
        /// </summary>
        [SerializeField] protected UIRoomSDDeluxePageItem[] m_DataItems;

        /// <summary>
        /// References for the vertical layout. Code null-checks almost all of these, so a scene may
        /// leave the vertical layout unassigned.
        /// </summary>
        [Header("Vertical")]
        [Space(10)]
        [SerializeField] Text m_PlayerChipsTextV;
        [SerializeField] Image m_MusicLimitImgV;
        [SerializeField] Button m_MusicButtonV;
        [SerializeField] Button m_BankButtonV;
        [SerializeField] Button m_TranButtonV;
        [SerializeField] Button m_HomeButtonV;
        [SerializeField] Button m_SortNoButtonV;
        [SerializeField] Button m_SortNameButtonV;
        [SerializeField] Button m_RefreshButtonV;
        [SerializeField] InputField m_TableIdSearchInputFieldV;
        [SerializeField] GameObject m_RoomTypeBtnPrefabGoV;
        [SerializeField] RectTransform m_RoomTypeRootGoV;
        [SerializeField] GameObject m_JackpotBtnPrefabGoV;
        [SerializeField] RectTransform m_JackpotRootGoV;
        [SerializeField] ScrollRect m_ScrollRectV;
        /// <summary>
        /// Row-view pool for the vertical list. If it is null, _roomInfoItemLstV stays empty and
        /// the vertical redraw is skipped.
        /// </summary>
        [SerializeField] protected UIRoomSDDeluxePageItem[] m_DataItemsV;

        /// <summary>
        /// Raises onWhirlChange when the layout switches orientation. Start subscribes to it and
        /// OnDestroy unsubscribes, so the link lasts for the component's whole lifetime rather than
        /// one enable cycle.
        /// </summary>
        [SerializeField] UIWhirlScp m_UIWhirlScp;

        /// <summary>
        /// Rows that are currently visible, after any search filter and sort. Row views store
        /// indexes into this list, and OnInputChanged can replace the list object itself.
        /// </summary>
        protected List<Data> _roomInfoShowLst;
        /// <summary>
        /// Every room from the last server reply, in server order. It is the source that search
        /// filtering and clearing the search restore from.
        /// </summary>
        protected List<Data> _roomInfobothLst;
        /// <summary>
        /// Horizontal row views in top-to-bottom display order. The scroll handler rotates this
        /// list so that element 0 always shows the first visible row.
        /// </summary>
        protected List<UIRoomSDDeluxePageItem> _roomInfoItemLst;
        protected List<UIRoomSDDeluxePageItem> _roomInfoItemLstV;
        /// <summary>
        /// Set to -1 by ResetSortItem. Each scroll handler returns early when its computed
        /// first-row index equals this value.
        /// </summary>
        int _iCurIndex = -1;
        int _iCurIndexV = -1;
        /// <summary>
        /// Number of shown rows, set in ResetSortItem. It sizes the scroll content and turns a
        /// scroll ratio into a row index.
        /// </summary>
        int _iTotalIndex = -1;
        /// <summary>
        /// Pending sort mode. udpate applies it only when it differs from _curSortStatus, which
        /// UpdateRoomList and OnInputChanged reset to None, so rebuilt lists are sorted again.
        /// </summary>
        SORT _willSortStatus = SORT.NumRaise;
        Tweener _grandTextJumpTw;
        Tweener _majorTextJumpTw;
        bool _mustUpdate;
        SORT _curSortStatus;
        /// <summary>
        /// Selected room-type value, not an array position. It is compared against button names and
        /// sent with each room-list request. It starts at -1 and is replaced by the server's
        /// roomType or by a tab click.
        /// </summary>
        protected int _iRoomTypeIndex = -1;
        /// <summary>
        /// Room-type tab buttons, one slot per type in each layout. The arrays only ever grow, so
        /// slots from a longer earlier list remain.
        /// </summary>
        Button[] _roomTypeButtons;
        Button[] _roomTypeButtonsV;
        Button[] _jackpotButtons;
        Button[] _jackpotButtonsV;
        /// <summary>
        /// Text colors for the selected and unselected room-type tabs, applied in
        /// SetRoomTypeButtonState.
        /// </summary>
        [SerializeField] Color m_TabBtnTextOnColor = Color.white;
        [SerializeField] Color m_TabBtnTextOffColor = Color.gray;
        float _enterTime = -1f;
        /// <summary>
        /// Time of the next automatic room-list request. Update compares against it, and -1 keeps
        /// polling off until OnEnable sets a real time.
        /// </summary>
        float _nextQueryRoomList = -1f;
        /// <summary>
        /// Hooks the orientation change once per component lifetime; OnDestroy undoes it.
        /// </summary>
        void Start()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange += OnScreenChanged;
            }
        }

        /// <summary>
        /// Each enable rebuilds the page from scratch. UpdateRoomList(null) creates and empties the
        /// lists first so that ClearRoomList and ResetSortItem have lists to read. Both sort states
        /// are then cleared and the tabs re-highlighted from the last known room type. A fresh list
        /// is requested, and events 40 (room list) and 26 (broadcast text) are subscribed;
        /// OnDisable removes both.
        /// </summary>
        void OnEnable()
        {
            _enterTime = Time.time;
            InitButtonEvent();
            UpdateRoomList(null);
            _curSortStatus = SORT.None;
            _willSortStatus = SORT.None;
            ClearRoomList();
            UpdateRoomTypeButtons();
            CS_QUERY_ROOMLIST();//go server req
            GlobalEventNotify.GetInstance().Subscribe(40, OnGameBroadcast);
            GlobalEventNotify.GetInstance().Subscribe(26, OnGameBroadcastTag);
            // Starts periodic polling. Update re-queries each time this time passes and moves it
            // one interval ahead.
            _nextQueryRoomList = Time.time + DragonNewUtility.RoomListQueryInterval;

            // show player's chips
            m_PlayerChipsText.text = CoinFormat.Kmb2(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            // The account coin is divided by 100 before formatting here, while OnGameBroadcast and
            // UpdateUserMoney format their values without dividing.
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Kmb2(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            }
            QueryGlobalJackpot();
            // The limit overlay is shown when music is off.
            ChangeMuteButtonImage(!GameUIHelper.IsMusicEnabled());
        }

        /// <summary>
        /// Does nothing, not even the click sound, when no UIRoomSlotMachine instance exists.
        /// </summary>
        private void OnBackButtonClicked()
        {
            if (UIRoomSlotMachine.GetInstance() != null)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
                UIRoomSlotMachine.GetInstance().RefreshGameStatus();
            }
        }

        /// <summary>
        /// Puts both sort arrows in both layouts back to 0 degrees and makes ascending room id the
        /// pending sort. ClearRoomList then empties the shown list and redraws. The pending
        /// NumRaise survives that call, because UpdateRoomList later resets _curSortStatus to None
        /// and ResetSortItem re-applies it. A missing arrow child throws before the pending sort is
        /// set, and the exception is only logged.
        /// </summary>
        protected void ResetSortButtonTransForm()
        {
            try
            {
                // The arrow graphic is the first child of the button's first child. SortNum and
                // SortName read the same path.
                var TransInfo = m_SortNoButton.transform.GetChild(0).GetChild(0);
                TransInfo.localRotation = Quaternion.Euler(0f, 0, 0);
                if (m_SortNoButtonV != null)
                {
                    m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0f, 0, 0);
                }
                TransInfo = m_SortNameButton.transform.GetChild(0).GetChild(0);
                TransInfo.localRotation = Quaternion.Euler(0f, 0, 0);
                if (m_SortNameButtonV != null)
                {
                    m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0f, 0, 0);
                }
                _willSortStatus = SORT.NumRaise;
                ClearRoomList();
            }
            catch (Exception e)
            {
                Debug.LogError("Error at refresh. " + e.Message);
            }
        }

        /// <summary>
        /// Creates or reuses one button per id under each jackpot root, labeled "R" plus the id and
        /// named by the id. Each button is as wide as the root width divided by the id count,
        /// capped at the prefab width. For example, a 600 wide root with 4 ids gives 150, which a
        /// 120 wide prefab cuts to 120. A null array leaves everything as it was.
        /// </summary>
        void InitJackpotButtons(int[] jbIds)
        {
            if (jbIds == null)
            {

                return;
            }
            if (jbIds != null)
            {
                // Both arrays are created together and grown together, so they always share one
                // length. That length is at least the largest id count seen so far.
                _jackpotButtons = _jackpotButtons == null ? new Button[jbIds.Length] : _jackpotButtons;
                _jackpotButtonsV = _jackpotButtonsV == null ? new Button[jbIds.Length] : _jackpotButtonsV;
                if (_jackpotButtons.Length < jbIds.Length)
                {
                    var temp = new Button[jbIds.Length];
                    Array.Copy(_jackpotButtons, temp, _jackpotButtons.Length);
                    _jackpotButtons = temp;

                    temp = new Button[jbIds.Length];
                    Array.Copy(_jackpotButtonsV, temp, _jackpotButtonsV.Length);
                    _jackpotButtonsV = temp;
                }

                // Old listeners are removed before new ones are added, so repeated calls don't
                // stack handlers. The loop stops at the first empty slot.
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtons[i] != null; i++)
                {
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
                // Bounded by the horizontal array's length, which equals the vertical one because
                // they are allocated and grown as a pair.
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtonsV[i] != null; i++)
                {
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }

                float resultWidth = 0f;
                float resultWidthV = 0f;

                if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                {
                    resultWidth = m_JackpotRootGo.sizeDelta.x / jbIds.Length;
                    var prefabWidth = m_JackpotBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.x;
                    if (resultWidth > prefabWidth)
                    {
                        resultWidth = prefabWidth;
                    }

                    var prevJackpotChildCount = m_JackpotRootGo.transform.childCount;
                    // Children past the new id count are hidden rather than destroyed, so a later
                    // longer list can reuse them. For example, 5 old children with 3 ids hides
                    // children 3 and 4.
                    for (int childIndex = jbIds.Length; childIndex < prevJackpotChildCount; childIndex++)
                    {
                        m_JackpotRootGo.GetChild(childIndex).gameObject.SetActive(false);
                    }
                }

                if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                {
                    resultWidthV = m_JackpotRootGoV.sizeDelta.x / jbIds.Length;
                    var prefabWidth = m_JackpotBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (resultWidthV > prefabWidth)
                    {
                        resultWidthV = prefabWidth;
                    }

                    var prevJackpotChildCount = m_JackpotRootGoV.transform.childCount;
                    for (int childIndex = jbIds.Length; childIndex < prevJackpotChildCount; childIndex++)
                    {
                        m_JackpotRootGoV.GetChild(childIndex).gameObject.SetActive(false);
                    }
                }

                for (int i = 0; i < jbIds.Length; i++)
                {
                    // A fresh copy of i per iteration gives each click lambda its own index. The
                    // C# for loop variable is shared across iterations, so without the copy every
                    // lambda would see the final value.
                    int id = i;
                    if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                    {
                        // A new button is made when the slot is empty or the root has fewer
                        // children than this index. Otherwise the existing button is relabeled,
                        // renamed and reactivated in place.
                        if (i >= m_JackpotRootGo.transform.childCount || _jackpotButtons[id] == null)
                        {
                            _jackpotButtons[id] = CreateJackpotButton(jbIds[id], m_JackpotBtnPrefabGo, m_JackpotRootGo, "R");
                        }
                        else
                        {
                            _jackpotButtons[id].transform.GetComponentInChildren<Text>().text = "R" + jbIds[id].ToString();
                            _jackpotButtons[id].gameObject.name = jbIds[id].ToString();
                            _jackpotButtons[id].gameObject.SetActive(true);
                        }
                        _jackpotButtons[id].onClick.AddListener(() => { OnJackpotButtonClick(jbIds[id]); });
                    }

                    // Width is applied after the create-or-reuse step, so it also covers buttons
                    // from earlier calls.
                    var size = _jackpotButtons[id].GetComponent<RectTransform>().sizeDelta;
                    size.x = resultWidth;
                    _jackpotButtons[id].GetComponent<RectTransform>().sizeDelta = size;

                    if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                    {
                        if (i >= m_JackpotRootGoV.transform.childCount || _jackpotButtonsV[id] == null)
                        {
                            _jackpotButtonsV[id] = CreateJackpotButton(jbIds[id], m_JackpotBtnPrefabGoV, m_JackpotRootGoV, "R");
                        }
                        else
                        {
                            _jackpotButtonsV[id].transform.GetComponentInChildren<Text>().text = "R" + jbIds[id].ToString();
                            _jackpotButtonsV[id].gameObject.name = jbIds[id].ToString();
                            _jackpotButtonsV[id].gameObject.SetActive(true);
                        }
                        _jackpotButtonsV[id].onClick.AddListener(() => { OnJackpotButtonClick(jbIds[id]); });
                    }

                    size = _jackpotButtonsV[id].GetComponent<RectTransform>().sizeDelta;
                    size.x = resultWidthV;
                    _jackpotButtonsV[id].GetComponent<RectTransform>().sizeDelta = size;
                }
            }
        }

        /// <summary>
        /// Setting InputField.text raises onValueChanged when the value changes. So while
        /// InitButtonEvent's listeners are attached, this also re-runs OnInputChanged and refilters
        /// the list.
        /// </summary>
        protected void SetSearchInputFieldStr(string str)
        {
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = str;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = str;
            }

        }

        /// <summary>
        /// Called on every enable. CloseButtonEvent on disable removes the same listeners, so each
        /// enable/disable pair keeps exactly one registration per handler. Both transfer buttons
        /// bind OpenBankPage of the UIRoomSlotMachine instance that exists at enable time, so an
        /// assigned transfer button needs that instance to exist then.
        /// </summary>
        void InitButtonEvent()
        {
            if (m_BankButton != null)
            {
                m_BankButton.onClick.AddListener(OnBankButtonClicked);
            }
            if (m_BankButtonV != null)
            {
                m_BankButtonV.onClick.AddListener(OnBankButtonClicked);
            }
            if (m_HomeButton != null)
            {
                m_HomeButton.onClick.AddListener(OnBackButtonClicked);
            }
            if (m_HomeButtonV != null)
            {
                m_HomeButtonV.onClick.AddListener(OnBackButtonClicked);
            }
            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.AddListener(OnMuteButtonClicked);
            }
            if (m_MusicButtonV != null)
            {
                m_MusicButtonV.onClick.AddListener(OnMuteButtonClicked);
            }
            if (m_TranButton != null)
            {
                m_TranButton.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenBankPage);
            }
            if (m_TranButtonV != null)
            {
                m_TranButtonV.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenBankPage);
            }
            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.AddListener(ScrollRect_onValueChanged);
            }
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.AddListener(ScrollRectV_onValueChanged);
            }
            if (m_SortNoButton != null)
            {
                m_SortNoButton.onClick.AddListener(SortNum);
            }
            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.onClick.AddListener(SortNum);
            }

            if (m_SortNameButton != null)
            {
                m_SortNameButton.onClick.AddListener(SortName);
            }
            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.onClick.AddListener(SortName);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(OnRefreshBtnClicked);
            }
            if (m_RefreshButtonV != null)
            {
                m_RefreshButtonV.onClick.AddListener(OnRefreshBtnClicked);
            }
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.onValueChanged.AddListener(OnInputChanged);
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.onValueChanged.AddListener(OnInputChanged);
            }
        }
        /// <summary>
        /// Applies the pending sort once, then records it as current so later redraws skip the
        /// sort. ResetSortItem calls this before redrawing, so the views show the sorted order.
        /// </summary>
        private void udpate()
        {
            if (_curSortStatus != _willSortStatus)
            {
                _curSortStatus = _willSortStatus;
                SortRooms(_curSortStatus);
            }
        }
        /// <summary>
        /// Toggles the name sort on each click. An unrotated arrow has a quaternion x of 0, so the
        /// first click turns it 180 degrees, which makes x equal 1, and picks descending. The next
        /// click sees x equal 1, resets the arrow and picks ascending. The vertical arrow copies
        /// the same rotation, and ResetSortItem applies the new order at once.
        /// </summary>
        void SortName()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            var TransInfo = m_SortNameButton.transform.GetChild(0).GetChild(0);

            if (TransInfo.localRotation.x != 1)
            {
                TransInfo.localRotation = Quaternion.Euler(180f, 0, 0);
                _willSortStatus = SORT.NameDecline;
            }
            else
            {
                TransInfo.localRotation = Quaternion.Euler(0f, 0, 0);
                _willSortStatus = SORT.NameRaise;
            }

            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = TransInfo.localRotation;
            }
            ResetSortItem();
        }

        /// <summary>
        /// Serializes a lobby word-game request for this game id with JsonUtility and sends it. The
        /// body type handled for event 26 in OnGameBroadcastTag is the matching SC_ type. Virtual
        /// so a derived page can send something else.
        /// </summary>
        protected virtual void QueryGlobalJackpot()
        {
            ClientProto.CS_CMD_LOBBY_WORD_GAME d = new ClientProto.CS_CMD_LOBBY_WORD_GAME()
            {
                cmd = (int)ClientProto.CommandId.CMD_LOBBY_WORD_GAME,
                body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body()
                {
                    gameId = UIRoomSlotMachine.GameSuperDragonDeluxeId
                }
            };

            string json = UnityEngine.JsonUtility.ToJson(d);
            NetWorkManager.Send(json, false);
        }

        /// <summary>
        /// The parameter means muted: true shows the limit overlay on both music buttons. Errors
        /// are logged, not thrown.
        /// </summary>
        void ChangeMuteButtonImage(bool actived)
        {
            try
            {
                if (m_MusicLimitImg != null)
                {
                    m_MusicLimitImg.gameObject.SetActive(actived);
                }
                if (m_MusicLimitImgV != null)
                {
                    m_MusicLimitImgV.gameObject.SetActive(actived);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogError("change mute button image error ." + e.Message);
            }
        }

        /// <summary>
        /// Toggles the room-number sort the same way SortName toggles the name sort. The first
        /// click from an unrotated arrow gives descending ids and the next gives ascending. The
        /// name arrow is left as it is.
        /// </summary>
        void SortNum()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            var TransInfo = m_SortNoButton.transform.GetChild(0).GetChild(0);
            if (TransInfo.localRotation.x != 1)
            {
                TransInfo.localRotation = Quaternion.Euler(180f, 0, 0);
                _willSortStatus = SORT.NumDecline;
            }
            else
            {
                TransInfo.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = SORT.NumRaise;
            }

            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = TransInfo.localRotation;
            }
            ResetSortItem();
        }
        /// <summary>
        /// Recycles the horizontal row-view pool to match the scroll position. The first visible
        /// row is found from content offset divided by content height, times the row count. For
        /// example, 50 rows of height 100 make content 5000 high; an offset of 1000 gives ratio 0.2
        /// and first row 10. The pool is then rotated so element 0 shows that row, and each view is
        /// rebound to its data row.
        /// </summary>
        void ScrollRect_onValueChanged(Vector2 indexvalue)
        {
            if (indexvalue.y < float.MinValue)
            {
                return;
            }
            if (1 - indexvalue.y < float.MinValue)
            {
                return;
            }
            var ratio = m_ScrollRect.content.localPosition.y / m_ScrollRect.content.sizeDelta.y;
            int curInitialIndex = (int)(_iTotalIndex * ratio);
            if (curInitialIndex == _iCurIndex)
            {
                return;
            }
            // With more rows than views, the first row is kept between 0 and total minus 2, so 50
            // rows cap it at 48. With no more rows than views, the list is drawn from row 0.
            if (_roomInfoShowLst.Count > _roomInfoItemLst.Count)
            {
                curInitialIndex = curInitialIndex < 0 ? 0 : curInitialIndex;
                curInitialIndex = curInitialIndex > _iTotalIndex - 2 ? _iTotalIndex - 2 : curInitialIndex;
            }
            else
            {
                curInitialIndex = 0;
            }
            // Every view's Index is -1 after ResetSortItem, so a redraw there is never skipped by
            // this check.
            var lastFirstIndex = _roomInfoItemLst[0].Index;
            if (lastFirstIndex == curInitialIndex && lastFirstIndex != -1)
            {
                return;
            }

            // Scrolling up moves views from the tail to the head, one per row of movement. Views
            // that already show the right rows stay in place, which lets Init report that nothing
            // needs redrawing.
            if (lastFirstIndex > curInitialIndex)
            {
                var offIndex = lastFirstIndex - curInitialIndex;
                var tempIndex = _roomInfoItemLst.Count - 1;
                while (offIndex > 0)
                {
                    UIRoomSDDeluxePageItem item = _roomInfoItemLst[tempIndex];
                    _roomInfoItemLst.RemoveAt(tempIndex);
                    _roomInfoItemLst.Insert(0, item);
                    offIndex--;
                }
            }
            else if (lastFirstIndex < curInitialIndex)
            {
                var offIndex = curInitialIndex - lastFirstIndex;
                var tempIndex = _roomInfoItemLst.Count - 1;
                while (offIndex > 0)
                {
                    UIRoomSDDeluxePageItem item = _roomInfoItemLst[0];
                    _roomInfoItemLst.Insert(_roomInfoItemLst.Count, item);
                    _roomInfoItemLst.RemoveAt(0);
                    offIndex--;
                }
            }
            for (int i = 0; i < _roomInfoItemLst.Count; i++)
            {
                // curInitialIndex is advanced for each bound view, so view i shows row first + i.
                int tempRealIndex = curInitialIndex;
                if (0 <= tempRealIndex && tempRealIndex < _roomInfoShowLst.Count)
                {
                    // Only when Init returns true is the view moved and activated, so views whose
                    // row didn't change are left untouched.
                    bool reinit = _roomInfoItemLst[i].Init(tempRealIndex, _roomInfoShowLst[tempRealIndex].roomId, _roomInfoShowLst[tempRealIndex].playerName);
                    if (reinit)
                    {
                        // Row y is minus the row height times the row index, minus 40. For
                        // example, height 100 and row 12 gives -1240. The vertical handler uses no
                        // 40 offset.
                        _roomInfoItemLst[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLst[i].GetComponent<RectTransform>().sizeDelta.y * curInitialIndex - 40f);
                        _roomInfoItemLst[i].gameObject.SetActive(true);
                    }
                    curInitialIndex++;
                }
                else
                {
                    // Views past the end of the shown list are hidden, so a short or empty list
                    // shows only as many rows as it holds.
                    _roomInfoItemLst[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Handles event 26 by showing the broadcast word in a message box. Empty text is ignored,
        /// and a body of another type makes the cast throw.
        /// </summary>
        private void OnGameBroadcastTag(int msgTag, object msgTagBody)
        {
            var info = (ClientProto.SC_CMD_LOBBY_WORD_GAME_body)msgTagBody;
            string msg = info.word;
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }
            GameManager.ShowMessage(msg, GameManager.MessageType.enType_Box, string.Empty);
        }

        /// <summary>
        /// The value is the room type shown on the tab after "x". The tab highlight updates and the
        /// old rows clear at once. New rows arrive only when the server's event 40 reply reaches
        /// OnGameBroadcast.
        /// </summary>
        void OnRoomTypeButtonClicked(int value)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            _iRoomTypeIndex = value;
            UpdateRoomTypeButtons();
            ClearRoomList();
            CS_QUERY_ROOMLIST();
        }

        /// <summary>
        /// Empties only the shown list and redraws, which hides every row view. _roomInfobothLst
        /// keeps the last server data, so an empty search afterwards can restore it.
        /// </summary>
        void ClearRoomList()
        {
            if (_roomInfoShowLst != null)
            {
                _roomInfoShowLst.Clear();
            }
            ResetSortItem();
        }

        /// <summary>
        /// Creates or reuses one tab per room type in each layout, labeled "x" plus the value and
        /// named by the value. UpdateRoomTypeButtons relies on those names. Horizontal tabs share
        /// the root's height, because they stack, and vertical tabs share the root's width, each
        /// capped at the prefab's own size. For example, 3 types in a 300 high root give 100 each.
        /// </summary>
        protected void InitRoomTypeButtons(int[] roomtypecount)
        {
            if (roomtypecount == null)
            {

                return;
            }
            if (roomtypecount != null)
            {
                _roomTypeButtons = _roomTypeButtons == null ? new Button[roomtypecount.Length] : _roomTypeButtons;
                _roomTypeButtonsV = _roomTypeButtonsV == null ? new Button[roomtypecount.Length] : _roomTypeButtonsV;
                if (_roomTypeButtons.Length < roomtypecount.Length)
                {
                    var temp = new Button[roomtypecount.Length];
                    Array.Copy(_roomTypeButtons, temp, _roomTypeButtons.Length);
                    _roomTypeButtons = temp;

                    temp = new Button[roomtypecount.Length];
                    Array.Copy(_roomTypeButtonsV, temp, _roomTypeButtonsV.Length);
                    _roomTypeButtonsV = temp;
                }

                float resultHeight = 0f;
                float resultWidth = 0f;
                if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                {
                    resultHeight = m_RoomTypeRootGo.sizeDelta.y / roomtypecount.Length;
                    // Despite the variable's name, this is the prefab's height. It caps the
                    // per-tab height so few types don't stretch tabs taller than designed.
                    var prefabWidth = m_RoomTypeBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.y;
                    if (resultHeight > prefabWidth)
                    {
                        resultHeight = prefabWidth;
                    }
                }
                if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                {
                    resultWidth = m_RoomTypeRootGoV.sizeDelta.x / roomtypecount.Length;
                    var prefabWidth = m_RoomTypeBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (resultWidth > prefabWidth)
                    {
                        resultWidth = prefabWidth;
                    }
                }

                for (int i = 0; i < roomtypecount.Length; i++)
                {
                    int id = i;
                    // A new tab needs its root and prefab; a reused tab is renamed and relabeled,
                    // and its listeners are swapped so only the new value's handler remains.
                    if (_roomTypeButtons[id] == null)
                    {
                        if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                        {
                            _roomTypeButtons[id] = CreateJackpotButton(roomtypecount[id], m_RoomTypeBtnPrefabGo, m_RoomTypeRootGo, "x");
                            _roomTypeButtons[id].onClick.AddListener(() => { OnRoomTypeButtonClicked(roomtypecount[id]); });
                        }
                    }
                    else
                    {
                        _roomTypeButtons[id].gameObject.name = roomtypecount[id].ToString();
                        _roomTypeButtons[id].transform.GetComponentInChildren<Text>().text = "x" + roomtypecount[id].ToString();
                        _roomTypeButtons[id].gameObject.SetActive(true);
                        _roomTypeButtons[id].onClick.RemoveAllListeners();
                        _roomTypeButtons[id].onClick.AddListener(() => { OnRoomTypeButtonClicked(roomtypecount[id]); });
                    }
                    // The horizontal tab's height is set for new and reused tabs alike.
                    var size = _roomTypeButtons[id].GetComponent<RectTransform>().sizeDelta;
                    size.y = resultHeight;
                    _roomTypeButtons[id].GetComponent<RectTransform>().sizeDelta = size;

                    if (_roomTypeButtonsV[id] == null)
                    {
                        if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                        {
                            _roomTypeButtonsV[id] = CreateJackpotButton(roomtypecount[id], m_RoomTypeBtnPrefabGoV, m_RoomTypeRootGoV, "x");
                            _roomTypeButtonsV[id].onClick.AddListener(() => { OnRoomTypeButtonClicked(roomtypecount[id]); });
                        }
                    }
                    else
                    {
                        _roomTypeButtonsV[id].gameObject.name = roomtypecount[id].ToString();
                        _roomTypeButtonsV[id].transform.GetComponentInChildren<Text>().text = "x" + roomtypecount[id].ToString();
                        _roomTypeButtonsV[id].gameObject.SetActive(true);
                        _roomTypeButtonsV[id].onClick.RemoveAllListeners();
                        _roomTypeButtonsV[id].onClick.AddListener(() => { OnRoomTypeButtonClicked(roomtypecount[id]); });
                    }
                    // A vertical tab may not exist when the vertical root or prefab is missing, so
                    // its width is set only when it does.
                    if (_roomTypeButtonsV[id] != null)
                    {
                        size = _roomTypeButtonsV[id].GetComponent<RectTransform>().sizeDelta;
                        size.x = resultWidth;
                        _roomTypeButtonsV[id].GetComponent<RectTransform>().sizeDelta = size;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the shown list in place. The Num cases compare room ids. The Name cases compare
        /// player names with string.CompareTo, which uses the current culture. In the Name cases, a
        /// null entry sorts after a non-null one ascending and before it descending. Only the shown
        /// list is reordered, so clearing a search restores server order until the next sort.
        /// </summary>
        void SortRooms(SORT sort)
        {
            _roomInfoShowLst.Sort(
                   (Data A, Data B) =>
                    {
                        int result = 0;
                        switch (sort)
                        {
                            case SORT.None:
                                break;
                            case SORT.NumRaise:
                                result = A.roomId.CompareTo(B.roomId);
                                break;
                            case SORT.NumDecline:
                                result = B.roomId.CompareTo(A.roomId);
                                break;
                            case SORT.NameRaise:
                                if (A == null && B == null)
                                {
                                    result = 0;
                                }
                                if (A == null && B != null)
                                {
                                    result = 1;
                                }
                                else if (A != null && B == null)
                                {
                                    result = -1;
                                }
                                else
                                {
                                    result = A.playerName.CompareTo(B.playerName);
                                }
                                break;
                            case SORT.NameDecline:
                                if (A == null && B == null)
                                {
                                    result = 0;
                                }
                                if (A == null && B != null)
                                {
                                    result = -1;
                                }
                                else if (A != null && B == null)
                                {
                                    result = 1;
                                }
                                else
                                {
                                    result = B.playerName.CompareTo(A.playerName);
                                }
                                break;
                            default:
                                break;
                        }
                        return result;
                    }
                    );
        }
        /// <summary>
        /// Clears the rows and both search boxes, resets the sort arrows with ascending id pending,
        /// then asks the server again. The rows reappear when the reply reaches OnGameBroadcast.
        /// </summary>
        void OnRefreshBtnClicked()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            ClearRoomList();
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }
            // 1. reset sort buttons    rotation
            ResetSortButtonTransForm();
            // 2. query room list
            CS_QUERY_ROOMLIST();
        }

        /// <summary>
        /// Marks as selected each tab whose name, the room-type value as text, equals
        /// _iRoomTypeIndex. For example, with value 5 the tab named "5" and labeled "x5" lights up
        /// and all others dim. The horizontal loop reads each slot's name without a null check,
        /// while the vertical loop checks.
        /// </summary>
        protected void UpdateRoomTypeButtons()
        {
            if (_roomTypeButtons != null)
            {
                for (int i = 0; i < _roomTypeButtons.Length; i++)
                {
                    SetRoomTypeButtonState(_roomTypeButtons[i], _roomTypeButtons[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
            if (_roomTypeButtonsV != null)
            {
                for (int i = 0; i < _roomTypeButtonsV.Length; i++)
                {
                    SetRoomTypeButtonState(_roomTypeButtonsV[i], _roomTypeButtonsV[i] != null && _roomTypeButtonsV[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
        }

        /// <summary>
        /// Formats the given amount as is, without the divide by 100 used in OnEnable.
        /// </summary>
        protected void UpdateUserMoney(long ugot)
        {
            m_PlayerChipsText.text = CoinFormat.Kmb2(ugot);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Kmb2(ugot);
            }
        }
        /// <summary>
        /// Vertical counterpart of ScrollRect_onValueChanged. It returns when the normalized y is
        /// outside 0 to 1 or the content has zero height, and it uses anchoredPosition rather than
        /// localPosition. Rows are placed without the 40 offset.
        /// </summary>
        private void ScrollRectV_onValueChanged(Vector2 indexvalue)
        {
            if (indexvalue.y < 0)
            {
                return;
            }
            if (1 - indexvalue.y < 0)
            {
                return;
            }
            if (m_ScrollRectV.content.sizeDelta.y == 0)
            {
                return;
            }
            var ratio = m_ScrollRectV.content.anchoredPosition.y / m_ScrollRectV.content.sizeDelta.y;
            int curInitialIndex = (int)(_iTotalIndex * ratio);
            if (curInitialIndex == _iCurIndexV)
            {
                return;
            }
            if (_roomInfoShowLst.Count > _roomInfoItemLstV.Count)
            {
                curInitialIndex = curInitialIndex < 0 ? 0 : curInitialIndex;
                curInitialIndex = curInitialIndex > _iTotalIndex - 2 ? _iTotalIndex - 2 : curInitialIndex;
            }
            else
            {
                curInitialIndex = 0;
            }
            var lastFirstIndex = _roomInfoItemLstV[0].Index;
            if (lastFirstIndex == curInitialIndex && lastFirstIndex != -1)
            {
                return;
            }

            if (lastFirstIndex > curInitialIndex)
            {
                var offIndex = lastFirstIndex - curInitialIndex;
                var tempIndex = _roomInfoItemLstV.Count - 1;
                while (offIndex > 0)
                {
                    UIRoomSDDeluxePageItem item = _roomInfoItemLstV[tempIndex];
                    _roomInfoItemLstV.RemoveAt(tempIndex);
                    _roomInfoItemLstV.Insert(0, item);
                    offIndex--;
                }
            }
            else if (lastFirstIndex < curInitialIndex)
            {
                var offIndex = curInitialIndex - lastFirstIndex;
                var tempIndex = _roomInfoItemLstV.Count - 1;
                while (offIndex > 0)
                {
                    UIRoomSDDeluxePageItem item = _roomInfoItemLstV[0];
                    _roomInfoItemLstV.Insert(_roomInfoItemLstV.Count, item);
                    _roomInfoItemLstV.RemoveAt(0);
                    offIndex--;
                }
            }
            for (int i = 0; i < _roomInfoItemLstV.Count; i++)
            {
                int tempRealIndex = curInitialIndex;
                if (0 <= tempRealIndex && tempRealIndex < _roomInfoShowLst.Count)
                {
                    bool reinit = _roomInfoItemLstV[i].Init(tempRealIndex, _roomInfoShowLst[tempRealIndex].roomId, _roomInfoShowLst[tempRealIndex].playerName);
                    if (reinit)
                    {
                        _roomInfoItemLstV[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLstV[i].GetComponent<RectTransform>().sizeDelta.y * curInitialIndex);
                        _roomInfoItemLstV[i].gameObject.SetActive(true);
                    }
                    curInitialIndex++;
                }
                else
                {
                    _roomInfoItemLstV[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Flips the music mute setting and shows the limit overlay when muted.
        /// </summary>
        void OnMuteButtonClicked()
        {
            if (GameUIHelper.IsMusicEnabled())
            {
                GameUIHelper.SetMusicMuted(true);
                ChangeMuteButtonImage(true);
            }
            else
            {
                GameUIHelper.SetMusicMuted(false);
                ChangeMuteButtonImage(false);
            }
        }

        /// <summary>
        /// Turns a server room array into Data rows. On first call it creates the lists and points
        /// every pooled view's onRoomEnterClick at OnEnterButtonClicked. That assignment replaces
        /// any earlier delegate rather than adding to it. A null array leaves both lists empty. The
        /// shown list is then refilled with the same Data objects in server order. _curSortStatus
        /// is set to None so that ResetSortItem re-applies the pending sort.
        /// </summary>
        void UpdateRoomList(SuperDragonDeluxeProto.RoomUnit[] srcLst)
        {
            if (_roomInfoShowLst == null)
            {
                _roomInfoShowLst = new List<Data>();
            }
            if (_roomInfobothLst == null)
            {
                _roomInfobothLst = new List<Data>();
            }
            if (_roomInfoItemLst == null)
            {
                _roomInfoItemLst = new List<UIRoomSDDeluxePageItem>();
                // m_DataItems is used without a null check, so the horizontal pool must be
                // assigned before the first call.
                for (int i = 0; i < m_DataItems.Length; i++)
                {
                    _roomInfoItemLst.Add(m_DataItems[i]);
                    m_DataItems[i].onRoomEnterClick = OnEnterButtonClicked;
                }
            }
            if (_roomInfoItemLstV == null)
            {
                _roomInfoItemLstV = new List<UIRoomSDDeluxePageItem>();
                if (m_DataItemsV != null)
                {
                    for (int i = 0; i < m_DataItemsV.Length; i++)
                    {
                        _roomInfoItemLstV.Add(m_DataItemsV[i]);
                        m_DataItemsV[i].onRoomEnterClick = OnEnterButtonClicked;
                    }
                }
            }

            _roomInfoShowLst.Clear();
            _roomInfobothLst.Clear();
            if (srcLst != null)
            {
                for (int i = 0; i < srcLst.Length; i++)
                {
                    var temp = new Data();
                    temp.roomId = srcLst[i].roomId;
                    temp.playerName = srcLst[i].playerName;
                    temp.isCanPlay = srcLst[i].bIsCanPlay;
                    _roomInfobothLst.Add(temp);
                }
            }

            _roomInfobothLst.ForEach(m => { _roomInfoShowLst.Add(m); });
            _curSortStatus = SORT.None;
            ResetSortItem();
        }

        /// <summary>
        /// Filters the shown list by room-id prefix. For example, "12" keeps rooms 12, 120 and 1234
        /// but not 312. Empty text restores the full server list, unless the counts already match,
        /// which is taken to mean the list is already unfiltered. A non-empty filter replaces the
        /// list object with FindAll's new list. Either way the pending sort is re-applied and the
        /// rows redraw.
        /// </summary>
        void OnInputChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                if (_roomInfoShowLst.Count == _roomInfobothLst.Count)
                {
                    return;
                }
                _roomInfoShowLst.Clear();
                _roomInfobothLst.ForEach(m => { _roomInfoShowLst.Add(m); });
            }
            else
            {
                _roomInfoShowLst = _roomInfobothLst.FindAll(m => { return m.roomId.ToString().StartsWith(value); });
            }
            _curSortStatus = SORT.None;
            ResetSortItem();
        }

        /// <summary>
        /// Builds one tab or jackpot button from a prefab under the given root. The label is prefix
        /// plus value and the object name is just the value, which is what UpdateRoomTypeButtons
        /// compares. Any exception, such as a prefab without Text or Button, is logged and returns
        /// null.
        /// </summary>
        Button CreateJackpotButton(int index, GameObject prefab, RectTransform root, string prefix)
        {
            try
            {
                // create new btn
                var go = GameObject.Instantiate(prefab, root) as GameObject;
                go.transform.GetComponentInChildren<Text>().text = prefix + index.ToString();
                go.gameObject.name = index.ToString();
                go.SetActive(true);
                return go.GetComponent<Button>();
            }
            catch (Exception e)
            {
                Debug.LogError("Create button error." + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Polls the room list on a timer once OnEnable has set a real time. Update doesn't run
        /// while the component is disabled, and OnEnable sets a new time on the way back.
        /// </summary>
        private void Update()
        {
            if (_nextQueryRoomList < Time.time && _nextQueryRoomList != -1f)
            {
                _nextQueryRoomList = Time.time + DragonNewUtility.RoomListQueryInterval;
                CS_QUERY_ROOMLIST();
            }

        }

        private void OnJackpotButtonClick(int enterTableId)
        {
        }

        /// <summary>
        /// Shows the selection marker and recolors the label. GetComponentsInChildren includes the
        /// button's own object and inactive children, so index 1 is the second Image found. That is
        /// the first Image below the button when the button itself carries one. A button with fewer
        /// than two Images throws, and the error is logged.
        /// </summary>
        void SetRoomTypeButtonState(Button btn, bool state)
        {
            try
            {
                if (btn != null)
                {
                    btn.transform.GetComponentsInChildren<Image>(true)[1].enabled = state;
                    btn.transform.GetComponentInChildren<Text>().color = state ? m_TabBtnTextOnColor : m_TabBtnTextOffColor;
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Set tab button error! " + e.Message);
            }
        }
        /// <summary>
        /// Asks the lobby to enter the clicked room of this game, passing the room id as text and
        /// -1 as the last argument. Virtual so a derived page can route the click elsewhere.
        /// </summary>
        protected virtual void OnEnterButtonClicked(int enterRoomId)
        {
            Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(UIRoomSlotMachine.GameSuperDragonDeluxeId, enterRoomId.ToString(), -1);
        }

        /// <summary>
        /// On orientation change, the newly shown scroll rect takes the other's normalized position
        /// so the same rows stay in view. Its handler is then run directly to rebind the row views.
        /// Nothing happens unless both scroll rects are assigned.
        /// </summary>
        private void OnScreenChanged(UIWhirlScp.EN_WhirlForward type)
        {
            if (m_ScrollRect == null || m_ScrollRectV == null)
            {
                return;
            }

            if (type == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                m_ScrollRect.normalizedPosition = m_ScrollRectV.normalizedPosition;
                ScrollRect_onValueChanged(m_ScrollRect.normalizedPosition);
            }
            else if (type == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                m_ScrollRectV.normalizedPosition = m_ScrollRect.normalizedPosition;
                ScrollRectV_onValueChanged(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Handles event 40, whose parameter must be a RoomListEventArgs. Sort arrows are reset
        /// first so the pending ascending-id sort applies to the new rows. The server's roomType
        /// then becomes the selection, the tabs are rebuilt and highlighted, and the search boxes
        /// are emptied before the list is rebuilt. The chips text is set from showJetton, event 18
        /// is fired, and any server message is shown in a tips page.
        /// </summary>
        protected virtual void OnGameBroadcast(int type, System.Object param)
        {
            SuperDragonDeluxeProto.SC_SUBS_QUERY_ROOMLIST serverInfo = ((RoomListEventArgs)param).roomList;

            ResetSortButtonTransForm();

            int selfGameTypeCount = 0;
            _iRoomTypeIndex = serverInfo.roomType;
            //update roomtype buttons
            if (serverInfo.roomTypeList != null)
            {
                InitRoomTypeButtons(serverInfo.roomTypeList);

                // Finds the position of the selected type in the server's type list; it stays 0 if
                // the type is not listed.
                for (int i = 0; i < serverInfo.roomTypeList.Length; i++)
                {
                    if (serverInfo.roomTypeList[i] == _iRoomTypeIndex)
                    {
                        selfGameTypeCount = i;
                        break;
                    }
                }
            }

            UpdateRoomTypeButtons();
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }
            //update room lst
            UpdateRoomList(serverInfo.roomList);

            //updata user coin
            m_PlayerChipsText.text = CoinFormat.Kmb2(((RoomListEventArgs)param).roomList.showJetton);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = CoinFormat.Kmb2(((RoomListEventArgs)param).roomList.showJetton);
            }

            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);

            if (!string.IsNullOrEmpty(serverInfo.willShowMessage))
            {
                // The page returned here is used only when it carries a UITipsPage, which receives
                // the message with 2.0f.
                var showCheckMessageBox = PageManager.bax(PageManager.zx(), false);
                if (showCheckMessageBox != null)
                {
                    var str = showCheckMessageBox.GetComponent<UITipsPage>();  //show message tips
                    if (str)
                    {
                        str.SetContent(serverInfo.willShowMessage, 2.0f);
                    }
                }
            }
        }
        /// <summary>
        /// Appends one row to the shown list without redrawing; ResetSortItem must run before the
        /// row appears.
        /// </summary>
        void AddShownRoomList(Data Info)
        {
            _roomInfoShowLst.Add(Info);
        }
        /// <summary>
        /// Undoes the subscriptions made in Start and UpdateRoomList. The pooled views' callbacks
        /// are removed here rather than in OnDisable, because UpdateRoomList sets them only once
        /// per component.
        /// </summary>
        private void OnDestroy()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange -= OnScreenChanged;
            }
            if (m_DataItems != null)
            {
                for (int i = 0; i < m_DataItems.Length; i++)
                {
                    m_DataItems[i].onRoomEnterClick -= OnEnterButtonClicked;
                }
            }
            if (m_DataItemsV != null)
            {
                for (int i = 0; i < m_DataItemsV.Length; i++)
                {
                    m_DataItemsV[i].onRoomEnterClick -= OnEnterButtonClicked;
                }
            }
        }

        /// <summary>
        /// GetInstanceWithoutCreate is checked so that a disable during teardown doesn't create a
        /// new notifier just to unsubscribe from it. The button listeners added in InitButtonEvent
        /// are removed next.
        /// </summary>
        private void OnDisable()
        {
            if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
            {
                GlobalEventNotify.GetInstance().Unsubscribe(40, OnGameBroadcast);
                GlobalEventNotify.GetInstance().Unsubscribe(26, OnGameBroadcastTag);
            }
            CloseButtonEvent();
        }

        /// <summary>
        /// Plays the click sound and calls oj.OpenBankPage with false.
        /// </summary>
        void OnBankButtonClicked()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_CLICK));
            oj.OpenBankPage(false);
        }

        /// <summary>
        /// Removes every listener InitButtonEvent added. The transfer buttons are cleared with
        /// RemoveAllListeners because their handler belongs to the UIRoomSlotMachine instance bound
        /// at enable. Generated tab and jackpot buttons lose all their listeners too, so their
        /// clicks stop until InitRoomTypeButtons or InitJackpotButtons binds them again.
        /// </summary>
        void CloseButtonEvent()
        {
            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(OnBankButtonClicked);
            }
            if (m_BankButtonV != null)
            {
                m_BankButtonV.onClick.RemoveListener(OnBankButtonClicked);
            }
            if (m_HomeButton != null)
            {
                m_HomeButton.onClick.RemoveListener(OnBackButtonClicked);
            }
            if (m_HomeButtonV != null)
            {
                m_HomeButtonV.onClick.RemoveListener(OnBackButtonClicked);
            }
            if (m_MusicButton != null)
            {
                m_MusicButton.onClick.RemoveListener(OnMuteButtonClicked);
            }
            if (m_MusicButtonV != null)
            {
                m_MusicButtonV.onClick.RemoveListener(OnMuteButtonClicked);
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
                m_ScrollRect.onValueChanged.RemoveListener(ScrollRect_onValueChanged);
            }
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.RemoveListener(ScrollRectV_onValueChanged);
            }
            if (m_SortNoButton != null)
            {
                m_SortNoButton.onClick.RemoveListener(SortNum);
            }
            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.onClick.RemoveListener(SortNum);
            }
            if (m_SortNameButton != null)
            {
                m_SortNameButton.onClick.RemoveListener(SortName);
            }
            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.onClick.RemoveListener(SortName);
            }
            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.RemoveListener(OnRefreshBtnClicked);
            }
            if (m_RefreshButtonV != null)
            {
                m_RefreshButtonV.onClick.RemoveListener(OnRefreshBtnClicked);
            }
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.onValueChanged.RemoveListener(OnInputChanged);
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.onValueChanged.RemoveListener(OnInputChanged);
            }
            if (_roomTypeButtons != null)
            {
                // Every horizontal tab slot is used here without a null check.
                for (int i = _roomTypeButtons.Length - 1; i >= 0; i--)
                {
                    _roomTypeButtons[i].onClick.RemoveAllListeners();
                }
            }
            if (_roomTypeButtonsV != null)
            {
                // Walking down from the last slot, these loops stop at the first empty slot they
                // meet.
                for (int i = _roomTypeButtonsV.Length - 1; i >= 0 && _roomTypeButtonsV[i] != null; i--)
                {
                    _roomTypeButtonsV[i].onClick.RemoveAllListeners();
                }
            }
            if (_jackpotButtons != null)
            {
                for (int i = _jackpotButtons.Length - 1; i >= 0 && _jackpotButtons[i] != null; i--)
                {
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
            }
            if (_jackpotButtonsV != null)
            {
                for (int i = _jackpotButtonsV.Length - 1; i >= 0 && _jackpotButtonsV[i] != null; i--)
                {
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }
            }
        }

        /// <summary>
        /// Central redraw after any change to the shown list. The scroll content height becomes row
        /// height times row count; for example, 37 rows of height 100 give 3700. Every view's Index
        /// is set to -1 so the scroll handlers rebind all of them. The pending sort is applied
        /// before the redraw so rows appear in sorted order. It needs the shown list, a non-empty
        /// horizontal pool and m_ScrollRect.
        /// </summary>
        protected void ResetSortItem()
        {
            int num = _roomInfoShowLst.Count;
            _iTotalIndex = num;
            m_ScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLst[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            if (m_ScrollRectV != null && _roomInfoItemLstV.Count > 0)
            {
                m_ScrollRectV.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLstV[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            }
            _iCurIndex = -1;
            _iCurIndexV = -1;
            for (int i = 0; i < _roomInfoItemLst.Count; i++)
            {
                _roomInfoItemLst[i].Index = -1;
            }
            for (int i = 0; i < _roomInfoItemLstV.Count; i++)
            {
                _roomInfoItemLstV[i].Index = -1;
            }
            udpate();
            ScrollRect_onValueChanged(m_ScrollRect.normalizedPosition);
            if (m_ScrollRectV != null && _roomInfoItemLstV.Count > 0)
            {
                ScrollRectV_onValueChanged(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Requests the room list for this game and the current room-type value, which is -1 until
        /// the server or a tab click sets one. The reply comes back as event 40. Virtual so a
        /// derived page can change the request.
        /// </summary>
        protected virtual void CS_QUERY_ROOMLIST()
        {
            Singleton<LobbyManager>.GetInstance().RequestRoomList(UIRoomSlotMachine.GameSuperDragonDeluxeId, _iRoomTypeIndex);
        }
    }
}
