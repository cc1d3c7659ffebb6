/*
 * Drives a room lobby page built twice, as a horizontal and a vertical set of widgets, and keeps
 * both sets showing the same data. Enabling the page wires listeners and sends a room list request
 * for the selected room type and jackpot, packed as roomType * 1000 + jackpot. The reply arrives
 * through global event 37; it rebuilds the tab buttons, tweens the Grand and Major figures and
 * refills the room lists, and Update repeats the request on a timer. A master list keeps every
 * room from the last reply, a shown list keeps the rows that pass the table id search, and the
 * sort buttons reorder the shown list. Each layout draws the shown list through a small fixed pool
 * of row items that are rotated and rebound to consecutive rows as the scroll position moves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dragons5Proto;
using ClientProto;
using Evrolia;

namespace CyroZo
{
    /// <summary>
    /// Unity calls OnEnable, Start, Update, OnDisable and OnDestroy. Everything else runs from
    /// those, from button and scroll listeners, or from the room list event. Vertical fields,
    /// marked with a V suffix, are usually null-checked. Many horizontal ones are used without a
    /// check, so they have to be assigned in the scene.
    /// </summary>
    internal sealed class UIRoomDragonNewPage : MonoBehaviour
    {
        /// <summary>
        /// Order requested for the shown list. Num sorts by roomId, Name by playerName, Minor by
        /// minorScore and Mini by miniScore. Raise is ascending and Decline descending, as
        /// Action_ListSort applies them, and None leaves the rows in the order they were filled.
        /// </summary>
        internal enum SortStatus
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

        /// <summary>
        /// One row of the room list, copied from a Dragons5Proto.RoomUnit in Action_UpdateRoomList.
        /// The same instance sits in both the master list and the shown list, so a change made
        /// through one is seen through the other.
        /// </summary>
        internal class RoomInfo 
        {
            internal int roomId;
            internal string playerName;
            internal long minorScore;
            internal long miniScore;
            internal Sprite[] minorSpts;
            internal Sprite[] miniSpts;
            /// <summary>
            /// Copied from the reply's bIsCanPlay flag for each room.
            /// </summary>
            internal bool isCanPlay;
        }

        // ==== Layout related variables start ==================================
        [HeaderAttribute("Horizontal")]
        [SpaceAttribute(10f)]
        [SerializeField] Text m_PlayerChipsText;
        /// <summary>
        /// Event_AddEvents binds these to ClickBtn_Bank, to UIRoomSlotMachine's OpenCashPage and to
        /// ClickBtn_Home.
        /// </summary>
        [SerializeField] Button m_BankButton;
        [SerializeField] Button m_TranButton;
        [SerializeField] Button m_HomeButton;

        /// <summary>
        /// Each sort button carries an arrow at child 0 of child 0. That arrow's rotation is the
        /// only record of the column's direction: flipped 180 degrees about x means descending.
        /// </summary>
        [SerializeField] Button m_SortNoButton;
        [SerializeField] Button m_SortNameButton;
        [SerializeField] Button m_SortMinorButton;
        [SerializeField] Button m_SortMiniButton;
        [SerializeField] Button m_RefreshButton;
        /// <summary>
        /// Typing here filters the shown list by room id prefix through Input_SearchRoomById.
        /// </summary>
        [SerializeField] InputField m_TableIdSearchInputField;
        /// <summary>
        /// Template that SetTypeButton clones once per room type tab. The clones go under
        /// m_RoomTypeRootGo, whose height is shared out among them in the horizontal layout.
        /// </summary>
        [SerializeField] GameObject m_RoomTypeBtnPrefabGo;
        [SerializeField] RectTransform m_RoomTypeRootGo;
        /// <summary>
        /// Template for the jackpot tabs, cloned under m_JackpotRootGo, whose width is shared out
        /// among them.
        /// </summary>
        [SerializeField] GameObject m_JackpotBtnPrefabGo;
        [SerializeField] RectTransform m_JackpotRootGo;
        /// <summary>
        /// Text colours for the selected and unselected tab, applied by SetTabButtonStyle.
        /// </summary>
        [SerializeField] Color m_TabBtnTextOnColor = Color.white;
        [SerializeField] Color m_TabBtnTextOffColor = Color.gray;
        /// <summary>
        /// Scroll view whose content height Action_Scrolling sets to one item height per shown row.
        /// </summary>
        [SerializeField] ScrollRect m_ScrollRect;
        /// <summary>
        /// Fixed pool of row views. Its working copy in _roomInfoItemLst is rotated while
        /// scrolling, so only these few items are ever bound, whatever the number of rooms.
        /// </summary>
        [SerializeField] UIRoomDragonNewPageItem[] m_DataItems;
        /// <summary>
        /// Grand and Major figures tweened by Action_SetGrandText and Action_SetMajorText. Their
        /// current text is parsed back as the starting point of the next tween.
        /// </summary>
        [SerializeField] UIGame17ImageNumberText m_GrandText;
        [SerializeField] UIGame17ImageNumberText m_MajorText;

        /// <summary>
        /// Counterparts of the horizontal widgets for the vertical layout. The handlers update each
        /// assigned vertical widget alongside its horizontal one, so switching layouts shows the
        /// same state.
        /// </summary>
        [HeaderAttribute("Vertical")]
        [SpaceAttribute(10f)]
        [SerializeField] Text m_PlayerChipsTextV;
        [SerializeField] Button m_BankButtonV;
        [SerializeField] Button m_TranButtonV;
        [SerializeField] Button m_HomeButtonV;

        [SerializeField] Button m_SortNoButtonV;
        [SerializeField] Button m_SortNameButtonV;
        [SerializeField] Button m_SortMinorButtonV;
        [SerializeField] Button m_SortMiniButtonV;
        [SerializeField] Button m_RefreshButtonV;
        [SerializeField] InputField m_TableIdSearchInputFieldV;
        [SerializeField] GameObject m_RoomTypeBtnPrefabGoV;
        [SerializeField] RectTransform m_RoomTypeRootGoV;
        [SerializeField] GameObject m_JackpotBtnPrefabGoV;
        [SerializeField] RectTransform m_JackpotRootGoV;
        [SerializeField] ScrollRect m_ScrollRectV;
        [SerializeField] UIRoomDragonNewPageItem[] m_DataItemsV;
        [SerializeField] UIGame17ImageNumberText m_GrandTextV;
        [SerializeField] UIGame17ImageNumberText m_MajorTextV;

        /// <summary>
        /// Raises onWhirlChange when the layout orientation switches; OnWhirled then copies the
        /// scroll position from one view to the other.
        /// </summary>
        [SerializeField] UIWhirlScp m_UIWhirlScp;

        [HeaderAttribute("Resource")]
        [SpaceAttribute(10f)]
        [SerializeField] Sprite[] m_BlueTextSpt;
        [SerializeField] Sprite[] m_PinkTextSpt;
        [SerializeField] Sprite[] m_RedTextSpt;
        [SerializeField] Sprite[] m_GreenTextSpt;
        // ==== Layout related variables end ====================================

        // ==== Data related variables start ====================================
        List<RoomInfo> _roomInfoShowLst;
        /// <summary>
        /// Holds every room from the last reply, so clearing the search can restore the full list.
        /// _roomInfoShowLst holds the rows actually listed, either all of them or the search
        /// matches, and it is what sorting and both scroll views read.
        /// </summary>
        List<RoomInfo> _roomInfobothLst;
        /// <summary>
        /// Working copies of m_DataItems and m_DataItemsV, created on first use in
        /// Action_UpdateRoomList. Their order is rotated while scrolling so that element 0 is the
        /// item bound to the first visible row.
        /// </summary>
        List<UIRoomDragonNewPageItem> _roomInfoItemLst;
        List<UIRoomDragonNewPageItem> _roomInfoItemLstV;
        /// <summary>
        /// Handles to running number tweens. A new score kills the old tween first, and the
        /// completion callbacks clear these handles.
        /// </summary>
        Tweener _grandTextJumpTw;
        Tweener _majorTextJumpTw;

        bool _mustUpdate = false;
        /// <summary>
        /// Time.time deadline for the next automatic room list request. OnEnable arms it and Update
        /// pushes it forward after each request.
        /// </summary>
        float _nextQueryRoomList = -1f;
        /// <summary>
        /// Compared with the computed first row at the start of each scroll adjustment.
        /// Action_Scrolling resets both to -1.
        /// </summary>
        int _iCurIndex = -1;
        int _iCurIndexV = -1;
        /// <summary>
        /// Number of rows in the shown list, recorded by Action_Scrolling and used to turn a scroll
        /// fraction into a row index.
        /// </summary>
        int _iTotalIndex = -1;
        /// <summary>
        /// The sort buttons write _willSortStatus. SortByStatus copies it into _curSortStatus and
        /// applies it.
        /// </summary>
        SortStatus _curSortStatus;
        SortStatus _willSortStatus = SortStatus.NumRaise;

        /// <summary>
        /// Tab buttons created from the reply. Each button's GameObject name holds its room type or
        /// jackpot value as a decimal string, which UpdateRoomTypeBtn compares with the current
        /// selection.
        /// </summary>
        Button[] _roomTypeButtons;
        Button[] _roomTypeButtonsV;
        Button[] _jackpotButtons;
        Button[] _jackpotButtonsV;
        /// <summary>
        /// Jackpot lists per room type from the last reply, read by QueryRoomList to pick a valid
        /// jackpot. The field is not cleared on disable, so it carries over to the next enable.
        /// </summary>
        RoomTyJackPot[] _jackpotLst;
        // ==== Data related variables end ======================================

        int _iRoomTypeIndex = 5;
        /// <summary>
        /// The current room type and jackpot selection. It is sent as roomType * 1000 + jackpot and
        /// decoded from the reply the same way: 5 and 5 give 5005, and a reply of 12003 gives room
        /// type 12 and jackpot 3.
        /// </summary>
        int _iJackpotIndex = 5;
        // ==== Events start ====================================================

        void OnEvent_UpdateRoomListSuccess(int iEventID, object _oParam)
        {
            // Expects a Dragons5RoomListEvent payload; for any other object the as cast gives
            // null.
            Dragons5RoomListEvent _param = _oParam as Dragons5RoomListEvent;
            SC_SUBS_QUERY_ROOMLIST _cmd = _param.roomList;

            // Resets the sort arrows to ascending room number and empties the shown list before
            // the new rooms arrive.
            Btn_Sort_None();
            _iRoomTypeIndex = _cmd.roomType / 1000;
            _iJackpotIndex = _cmd.roomType - (_iRoomTypeIndex * 1000);
            // Position of the selected room type within roomTypeList. It stays 0 when the type is
            // absent, so the first entry's jackpots are used. jackpotRoomType is indexed by this
            // same position, so the two arrays have to line up.
            int _iRoomTypeInd = 0;
            if (_cmd.roomTypeList != null)
            {
                FixNumOfRoomTypeBtns(_cmd.roomTypeList);
                for (int i = 0; i < _cmd.roomTypeList.Length; i++)
                {
                    if (_cmd.roomTypeList[i] == _iRoomTypeIndex)
                    {
                        _iRoomTypeInd = i;
                        break;
                    }
                }
            }
            // Jackpot tabs are rebuilt only when the reply has an entry at that position.
            // Otherwise the previous tabs and _jackpotLst stay as they were.
            if (_cmd.jackpotRoomType != null && _cmd.jackpotRoomType.Length > _iRoomTypeInd)
            {
                _jackpotLst = _cmd.jackpotRoomType;
                FixNumOfJackpotBtns(_cmd.jackpotRoomType[_iRoomTypeInd].jackpotList);
            }

            // Runs after both Fix methods, so buttons created just now also get their selected or
            // unselected style.
            UpdateRoomTypeBtn();
            
            // 設定Grand和Major分數
            Action_SetGrandText(_cmd.GrandScore);
            Action_SetMajorText(_cmd.MajorScore);

            // 清空TableId查詢功能
            if (m_TableIdSearchInputField != null)
                m_TableIdSearchInputField.text = string.Empty;
            if (m_TableIdSearchInputFieldV != null)
                m_TableIdSearchInputFieldV.text = string.Empty;

            // 顯示房間列表
            Action_UpdateRoomList(_cmd.roomList);

            // The chip figure now comes from the reply's showJetton, replacing the coin / 100
            // value that OnEnable wrote.
            m_PlayerChipsText.text = CoinFormat.Grouped(_param.roomList.showJetton);
            if (m_PlayerChipsTextV != null)
                m_PlayerChipsTextV.text = CoinFormat.Grouped(_param.roomList.showJetton);

            // Fired only after the lists, the tabs and the chip figures have been refreshed.
            GlobalEventNotify.GetInstance().Fire(18, null);

            // 最後在顯示提示訊息
            if (!string.IsNullOrEmpty(_cmd.willShowMessage))
            {
                // The message is shown only when the page lookup returns a GameObject carrying a
                // UITipsPage; otherwise it is dropped.
                GameObject _tipsGo = PageManager.bax(PageManager.zx(), false);
                if (_tipsGo != null)
                {
                    UITipsPage _tipsPage = _tipsGo.GetComponent<UITipsPage>();
                    if (_tipsPage)
                    {
                        _tipsPage.SetContent(_cmd.willShowMessage, 2.0f);
                    }
                }
            }
        }

        /// <summary>
        /// ForEach callback that copies master-list rows into the shown list. The rows are shared
        /// references, not copies.
        /// </summary>
        void AddRoomListItem(RoomInfo c)
        {
            _roomInfoShowLst.Add(c);
        }

        /// <summary>
        /// Subscribed here and removed in OnDestroy rather than in OnEnable and OnDisable.
        /// Orientation changes are therefore tracked for the component's whole life, including
        /// while it is disabled.
        /// </summary>
        void Start()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange += OnWhirled;
            }
        }

        void OnWhirled(UIWhirlScp.EN_WhirlForward d)
        {
            // Both views are needed, because each branch copies one view's normalizedPosition into
            // the other.
            if ((m_ScrollRect == null) || (m_ScrollRectV == null)) return;

            // For Horizontal, the vertical view's position is copied into the horizontal view and
            // the horizontal pool is rebound to it. Vertical mirrors this, so the user stays at
            // the same place in the list.
            if (d == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                m_ScrollRect.normalizedPosition = m_ScrollRectV.normalizedPosition;
                Scroll_AdjustItemPosition(m_ScrollRect.normalizedPosition);
            }
            else if (d == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                m_ScrollRectV.normalizedPosition = m_ScrollRect.normalizedPosition;
                ScrollV_AdjustItemPosition(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Marks as selected each tab whose GameObject name equals the current index as a string; a
        /// button named "12" is on when _iRoomTypeIndex is 12. Every other tab gets the off style.
        /// </summary>
        void UpdateRoomTypeBtn()
        {
            if (_roomTypeButtons != null)
            {
                for (int i = 0; i < _roomTypeButtons.Length; i++)
                {
                    SetTabButtonStyle(_roomTypeButtons[i], _roomTypeButtons[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
            if (_roomTypeButtonsV != null)
            {
                for (int i = 0; i < _roomTypeButtonsV.Length; i++)
                {
                    SetTabButtonStyle(_roomTypeButtonsV[i], _roomTypeButtonsV[i] != null && _roomTypeButtonsV[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
            if (_jackpotButtons != null)
            {
                // The jackpot loops stop at the first empty slot rather than skipping over it.
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtons[i] != null; i++)
                {
                    SetTabButtonStyle(_jackpotButtons[i], _jackpotButtons[i].name.Equals(_iJackpotIndex.ToString()));
                }
            }
            if (_jackpotButtonsV != null)
            {
                for (int i = 0; i < _jackpotButtonsV.Length && _jackpotButtons[i] != null; i++)
                {
                    SetTabButtonStyle(_jackpotButtonsV[i], _jackpotButtonsV[i] != null && _jackpotButtonsV[i].name.Equals(_iJackpotIndex.ToString()));
                }
            }
        }

        /// <summary>
        /// Tweens from the figure currently shown to score over DragonNewUtility.JumpTime, writing
        /// each step through UpdateMajorScore.
        /// </summary>
        void Action_SetMajorText(long score)
        {
            // Kills an unfinished tween first, so two tweens never write the same text.
            if (null != _majorTextJumpTw)
            {
                _majorTextJumpTw.Kill();
            }

            // curScore stays 0 when the text does not parse. When the vertical text exists, its
            // value overwrites the horizontal one as the start.
            long curScore = 0;
            long.TryParse(m_MajorText.text, out curScore);
            if (null != m_MajorTextV)
            {
                long.TryParse(m_MajorTextV.text, out curScore);
            }

            _majorTextJumpTw = DOTween.To(UpdateMajorScore,
                curScore,
                score,
                DragonNewUtility.JumpTime
            ).OnComplete(EndMajorTextJump);
        }

        /// <summary>
        /// Builds a lobby request with cmd 104, serializes it to JSON with JsonUtility and sends it
        /// through NetWorkManager. OnEnable calls it once per enable.
        /// </summary>
        void Action_QuerySC()
        {
            ClientProto.CS_SUBS_LOBBY_WORD_7POKER cs = new ClientProto.CS_SUBS_LOBBY_WORD_7POKER();
            cs.cmd = 104;
            string cs2 = JsonUtility.ToJson(cs);
            NetWorkManager.Send(cs2, false);
        }

        /// <summary>
        /// A value of -1 turns polling off. Once OnEnable arms it, the room list is re-queried
        /// every RoomListQueryInterval seconds.
        /// </summary>
        void Update()
        {
            // The deadline is reset from the current time, so a slow frame pushes later requests
            // back instead of sending several at once. Clicks that call QueryRoomList do not move
            // the deadline.
            if (_nextQueryRoomList < Time.time && _nextQueryRoomList != -1f)
            {
                _nextQueryRoomList = Time.time + DragonNewUtility.RoomListQueryInterval;
                QueryRoomList();
            }
        }

        /// <summary>
        /// Re-lays both views after the shown list changes. It records the row count, sizes the
        /// content, unbinds every pooled item, re-sorts, and rebinds from each view's current
        /// scroll position.
        /// </summary>
        void Action_Scrolling()
        {
            int _totalCount = _roomInfoShowLst.Count;
            // Content height is one item height per row, taken from the first pooled item: 25
            // rooms at 120 units give 3000, and an empty list gives 0. Each pool must therefore
            // hold at least one item.
            _iTotalIndex = _totalCount;

            // Update size for scroll-rect-content
            m_ScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLst[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0, _roomInfoItemLstV[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            }

            // Setting every pooled Index to -1 makes the adjust methods skip their already-placed
            // shortcut and rebind the whole pool. A new order or a new list needs that.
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
            // Sorting sits between unbinding and rebinding, so the rows are bound in their new
            // order.
            SortByStatus();
            Scroll_AdjustItemPosition(m_ScrollRect.normalizedPosition);
            if (m_ScrollRectV != null)
            {
                ScrollV_AdjustItemPosition(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Selects a jackpot tab. The room type is kept, the list stays empty until the reply
        /// arrives, and the request goes out for the new pair.
        /// </summary>
        void ClickBtn_Sort_Jackpot(int index)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            _iJackpotIndex = index;
            UpdateRoomTypeBtn();
            FlushDisplayData();
            QueryRoomList();
        }

        /// <summary>
        /// Toggles the child named image_select_on and recolours the first Text under the button. A
        /// button lacking either logs an error instead of throwing.
        /// </summary>
        void SetTabButtonStyle(Button btn, bool bActive)
        {
            try
            {
                if (btn != null)
                {
                    btn.transform.Find("image_select_on").gameObject.SetActive(bActive);
                    btn.transform.GetComponentInChildren<Text>().color = bActive ? m_TabBtnTextOnColor : m_TabBtnTextOffColor;
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("Set tab button error! " + ex.Message);
            }
        }

        /// <summary>
        /// Each click flips this column's arrow. A rotation whose quaternion x is 1, as Euler(180,
        /// 0, 0) gives, counts as descending. So the first click after a reset sorts descending and
        /// the next one ascending. Other columns' arrows are not touched.
        /// </summary>
        void Btn_Sort_Numb__Straight()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            Transform _trfm = m_SortNoButton.transform.GetChild(0).GetChild(0);
            if (_trfm.localRotation.x != 1f)
            {
                _trfm.localRotation = Quaternion.Euler(180f, 0f, 0f);
                _willSortStatus = SortStatus.NumDecline;
            }
            else
            {
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                _willSortStatus = SortStatus.NumRaise;
            }
            if (m_SortNoButtonV != null)
                m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = _trfm.localRotation;

            // Re-sorts the shown list with the new request and rebinds both views from their
            // current positions.
            Action_Scrolling();
        }

        /// <summary>
        /// Does nothing, not even the click sound, while no UIRoomSlotMachine instance exists.
        /// </summary>
        void ClickBtn_Home()
        {
            if (UIRoomSlotMachine.GetInstance())
            {
                SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
                UIRoomSlotMachine.GetInstance().RefreshGameStatus();
            }
        }

        /// <summary>
        /// Same arrow toggle as the room number column, applied to player names.
        /// </summary>
        void Btn_Sort_Player__Ascending()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            Transform _trfm = m_SortNameButton.transform.GetChild(0).GetChild(0);
            if (_trfm.localRotation.x != 1f)
            {
                _trfm.localRotation = Quaternion.Euler(180f, 0f, 0f);
                _willSortStatus = SortStatus.NameDecline;
            }
            else
            {
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                _willSortStatus = SortStatus.NameRaise;
            }
            if (m_SortNameButtonV != null)
                m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = _trfm.localRotation;
            Action_Scrolling();
        }

        /// <summary>
        /// Clones the template under rtRoot and labels it prefix plus value, so prefix x and value
        /// 12 give x12. The GameObject is named with the bare value, which tab highlighting and
        /// relabelling compare against. If any step throws, it logs and returns null.
        /// </summary>
        Button SetTypeButton(int index, GameObject goPrefab, RectTransform rtRoot, string prefix)
        {
            try
            {
                GameObject _bGo = GameObject.Instantiate(goPrefab, rtRoot);
                _bGo.transform.GetComponentInChildren<Text>().text = prefix + index.ToString();
                _bGo.name = index.ToString();
                // Activated so the clone shows even when the template itself is inactive.
                _bGo.SetActive(true);
                return _bGo.GetComponent<Button>();
            }
            catch (Exception ex)
            {
                Debug.LogError("Create button error." + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds both room lists from a reply; null simply empties them. It has to run before
        /// the first Action_Scrolling, because it also creates the lists and item pools that method
        /// indexes.
        /// </summary>
        void Action_UpdateRoomList(Dragons5Proto.RoomUnit[] infos)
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
                _roomInfoItemLst = new List<UIRoomDragonNewPageItem>();
                for (int i = 0; i < m_DataItems.Length; i++)
                {
                    _roomInfoItemLst.Add(m_DataItems[i]);
                }
            }
            if (_roomInfoItemLstV == null)
            {
                _roomInfoItemLstV = new List<UIRoomDragonNewPageItem>();
                if (m_DataItemsV != null)
                {
                    for (int i = 0; i < m_DataItemsV.Length; i++)
                    {
                        _roomInfoItemLstV.Add(m_DataItemsV[i]);
                    }
                }
            }

            // The master list is refilled and then copied whole into the shown list, so any
            // earlier search filter is dropped.
            _roomInfoShowLst.Clear();
            _roomInfobothLst.Clear();
            if (infos != null)
            {
                for (int i = 0; i < infos.Length; i++)
                {
                    RoomInfo __c = new RoomInfo();
                    __c.roomId = infos[i].roomId;
                    __c.playerName = infos[i].playerName;
                    __c.minorScore = infos[i].MinorScore;
                    __c.miniScore = infos[i].MiniScore;

                    __c.isCanPlay = infos[i].bIsCanPlay;

                    _roomInfobothLst.Add(__c);
                }
            }

            _roomInfobothLst.ForEach(AddRoomListItem);

            Action_Scrolling();
        }

        /// <summary>
        /// Order matters. Action_UpdateRoomList(null) must come before FlushDisplayData, which on
        /// the first enable scrolls through lists and pools that only Action_UpdateRoomList
        /// creates.
        /// </summary>
        void OnEnable()
        {
            Event_AddEvents();

            Action_UpdateRoomList(null);
            // Starting at None keeps rows in reply order until Btn_Sort_None in the reply handler
            // switches to ascending room numbers.
            _curSortStatus = SortStatus.None;
            _willSortStatus = SortStatus.None;
            // Tweens any figures left from an earlier visit toward 0 until the reply brings new
            // values.
            Action_SetGrandText(0);
            Action_SetMajorText(0);
            FlushDisplayData();
            UpdateRoomTypeBtn();
            // With no _jackpotLst yet, this first request goes out for room type 0 and jackpot 0.
            // After an earlier visit, it repeats the last selection, checked against the stored
            // jackpot lists.
            QueryRoomList();
            // OnDisable removes this subscription, so a disabled page does not handle room list
            // replies.
            GlobalEventNotify.GetInstance().Subscribe(37, OnEvent_UpdateRoomListSuccess);

            // 初始
            _nextQueryRoomList = Time.time + DragonNewUtility.RoomListQueryInterval;
            // Chips are coin divided by 100 with integer division, so 123456 becomes 1234 before
            // grouping. The reply later replaces this figure with showJetton.
            m_PlayerChipsText.text = CoinFormat.Grouped(LoginManager.GetInstance().GetAccountBaseInfo().coin / 100L);
            if (m_PlayerChipsTextV != null)
                m_PlayerChipsTextV.text = CoinFormat.Grouped(LoginManager.GetInstance().GetAccountBaseInfo().coin / 100L);
            Action_QuerySC();
        }

        /// <summary>
        /// Undoes OnEnable's subscription and listeners, so the next enable does not add them a
        /// second time.
        /// </summary>
        void OnDisable()
        {
            if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
            {
                GlobalEventNotify.GetInstance().Unsubscribe(37, OnEvent_UpdateRoomListSuccess);
            }

            Event_RemoveEvents();
        }

        /// <summary>
        /// Clears the search and the sort, and leaves the list empty until the reply refills it.
        /// Btn_Sort_None empties the shown list a second time.
        /// </summary>
        void ClickBtn_Refresh()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            FlushDisplayData();
            if (m_TableIdSearchInputField != null)
                m_TableIdSearchInputField.text = string.Empty;
            if (m_TableIdSearchInputFieldV != null)
                m_TableIdSearchInputFieldV.text = string.Empty;
            Btn_Sort_None();
            QueryRoomList();
        }

        /// <summary>
        /// Setting the jackpot to -1 lets QueryRoomList fall back to this type's first jackpot,
        /// because it keeps a jackpot only when the type's list contains it. For example, type 12
        /// with jackpots 1, 3 and 5 is requested as 12001.
        /// </summary>
        void ClickBtn_Filter_RoomType(int index)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            _iRoomTypeIndex = index;
            _iJackpotIndex = -1;
            UpdateRoomTypeBtn();
            FlushDisplayData();
            QueryRoomList();
        }

        /// <summary>
        /// Binds the horizontal pool to the rows under the current scroll position. It is the
        /// ScrollRect's onValueChanged listener, and it also runs after list changes and layout
        /// switches.
        /// </summary>
        void Scroll_AdjustItemPosition(UnityEngine.Vector2 vt2)
        {
            if (vt2.y < float.MinValue) return;
            if (1 - vt2.y < float.MinValue) return;
            // Turns the fraction of content scrolled past into the first visible row. With 25
            // rows, content height 3000 and the content at y 600, the fraction 0.2 gives row 5.
            float precent = m_ScrollRect.content.localPosition.y / m_ScrollRect.content.sizeDelta.y;
            int num = (int)(_iTotalIndex * precent);
            if (num == _iCurIndex) return;
            // With more rows than pool items, the start row is kept within 0 to total minus 2,
            // which is 0 to 23 for 25 rows. Otherwise every row fits and binding starts at row 0.
            if (_roomInfoShowLst.Count > _roomInfoItemLst.Count)
            {
                num = num < 0 ? 0 : num;
                num = num > _iTotalIndex - 2 ? _iTotalIndex - 2 : num;
            }
            else
            {
                num = 0;
            }
            // The row bound to the first pooled item. If it equals num, the view already shows
            // this window; -1 means the pool was just unbound.
            int nearIndexOfShowWithRealTime = _roomInfoItemLst[0].Index;
            if (nearIndexOfShowWithRealTime == num && nearIndexOfShowWithRealTime != -1) return;
            // Scrolling up: the last item is moved to the front once per row of difference. Items
            // that already show rows of the new window thus end up in the matching slots.
            if (nearIndexOfShowWithRealTime > num)//向上
            {
                int dis = nearIndexOfShowWithRealTime - num;
                int index = _roomInfoItemLst.Count - 1;
                for (; dis > 0; dis--)
                {
                    UIRoomDragonNewPageItem ri = _roomInfoItemLst[index];
                    _roomInfoItemLst.RemoveAt(index);
                    _roomInfoItemLst.Insert(0, ri);
                }
            }
            else if (nearIndexOfShowWithRealTime < num)//向下
            {
                // Scrolling down: the first item moves to the end once per row. Going from row 3
                // to row 5, two turns put the items already showing rows 5 onward at the front.
                int dis = num - nearIndexOfShowWithRealTime;
                for (; dis > 0; dis--)
                {
                    UIRoomDragonNewPageItem ri = _roomInfoItemLst[0];
                    _roomInfoItemLst.Insert(_roomInfoItemLst.Count, ri);
                    _roomInfoItemLst.RemoveAt(0);
                }
            }


            // Binds the pool items in order to consecutive rows starting at num. An item is moved
            // to -height * row and shown only when SetData returns true, so with 120-unit items
            // row 5 sits at y -600. Items past the last row are hidden.
            for (int i = 0; i < _roomInfoItemLst.Count; i++)
            {
                int _iIndex = num;
                if (0 <= _iIndex && _iIndex < _roomInfoShowLst.Count)
                {
                    if (_roomInfoItemLst[i].SetData(_iIndex, _roomInfoShowLst[_iIndex]))
                    {
                        _roomInfoItemLst[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLst[i].GetComponent<RectTransform>().sizeDelta.y * num);
                        _roomInfoItemLst[i].gameObject.SetActive(true);
                    }
                    num++;
                }
                else
                {
                    _roomInfoItemLst[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Pairs with the onWhirlChange subscription made in Start.
        /// </summary>
        void OnDestroy()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange -= OnWhirled;
            }
        }

        /// <summary>
        /// Same tween as Action_SetMajorText, for the Grand figure, ending in EndGrandTextJump.
        /// </summary>
        void Action_SetGrandText(long score)
        {
            if (null != _grandTextJumpTw)
            {
                _grandTextJumpTw.Kill();
            }

            long curScore = 0;
            long.TryParse(m_GrandText.text, out curScore);
            if (null != m_GrandTextV)
            {
                long.TryParse(m_GrandTextV.text, out curScore);
            }

            _grandTextJumpTw = DOTween.To(UpdateGrandScore,
                curScore,
                (float)score,
                DragonNewUtility.JumpTime
            ).OnComplete(EndGrandTextJump);
        }

        /// <summary>
        /// Removes what Event_AddEvents added, plus every listener on the tab buttons. The tabs get
        /// listeners again only when the next reply runs FixNumOfRoomTypeBtns and
        /// FixNumOfJackpotBtns.
        /// </summary>
        void Event_RemoveEvents()
        {
            if (m_BankButton != null)
                m_BankButton.onClick.RemoveListener(ClickBtn_Bank);
            if (m_BankButtonV != null)
                m_BankButtonV.onClick.RemoveListener(ClickBtn_Bank);

            if (m_HomeButton != null)
                m_HomeButton.onClick.RemoveListener(ClickBtn_Home);
            if (m_HomeButtonV != null)
                m_HomeButtonV.onClick.RemoveListener(ClickBtn_Home);

            // RemoveAllListeners drops the OpenCashPage listener without looking up
            // UIRoomSlotMachine again.
            if (m_TranButton != null)
                m_TranButton.onClick.RemoveAllListeners();
            if (m_TranButtonV != null)
                m_TranButtonV.onClick.RemoveAllListeners();

            if (m_ScrollRect != null)
                m_ScrollRect.onValueChanged.RemoveListener(Scroll_AdjustItemPosition);
            if (m_ScrollRectV != null)
                m_ScrollRectV.onValueChanged.RemoveListener(ScrollV_AdjustItemPosition);

            if (m_SortNoButton != null)
                m_SortNoButton.onClick.RemoveListener(Btn_Sort_Numb__Straight);
            if (m_SortNoButtonV != null)
                m_SortNoButtonV.onClick.RemoveListener(Btn_Sort_Numb__Straight);
            if (m_SortNameButton != null)
                m_SortNameButton.onClick.RemoveListener(Btn_Sort_Player__Ascending);
            if (m_SortNameButtonV != null)
                m_SortNameButtonV.onClick.RemoveListener(Btn_Sort_Player__Ascending);
            if (m_SortMinorButton != null)
                m_SortMinorButton.onClick.RemoveListener(Btn_Sort_Minor__Descending);
            if (m_SortMinorButtonV != null)
                m_SortMinorButtonV.onClick.RemoveListener(Btn_Sort_Minor__Descending);
            if (m_SortMiniButton != null)
                m_SortMiniButton.onClick.RemoveListener(Btn_Sort_Mini__Ascending);
            if (m_SortMiniButtonV != null)
                m_SortMiniButtonV.onClick.RemoveListener(Btn_Sort_Mini__Ascending);
            if (m_RefreshButton != null)
                m_RefreshButton.onClick.RemoveListener(ClickBtn_Refresh);
            if (m_RefreshButtonV != null)
                m_RefreshButtonV.onClick.RemoveListener(ClickBtn_Refresh);
            if (m_TableIdSearchInputField != null)
                m_TableIdSearchInputField.onValueChanged.RemoveListener(Input_SearchRoomById);
            if (m_TableIdSearchInputFieldV != null)
                m_TableIdSearchInputFieldV.onValueChanged.RemoveListener(Input_SearchRoomById);

            if (_roomTypeButtons != null)
            {
                for (int i = _roomTypeButtons.Length - 1; i >= 0; i--)
                {
                    _roomTypeButtons[i].onClick.RemoveAllListeners();
                }
            }
            if (_roomTypeButtonsV != null)
            {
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
        /// Vertical twin of Scroll_AdjustItemPosition. It reads the content's anchoredPosition
        /// instead of localPosition.
        /// </summary>
        void ScrollV_AdjustItemPosition(UnityEngine.Vector2 vt2)
        {
            // Positions outside 0 to 1, as when the view overshoots at either end, are ignored.
            if (vt2.y < 0f) return;
            if (1 - vt2.y < 0f) return;
            // An empty list has zero content height, so returning here avoids dividing by it.
            if (m_ScrollRectV.content.sizeDelta.y == 0f) return;
            float precent = m_ScrollRectV.content.anchoredPosition.y / m_ScrollRectV.content.sizeDelta.y;
            int num = (int)(_iTotalIndex * precent);
            if (num == _iCurIndexV) return;
            if (_roomInfoShowLst.Count > _roomInfoItemLstV.Count)
            {
                num = num < 0 ? 0 : num;
                num = num > _iTotalIndex - 2 ? _iTotalIndex - 2 : num;
            }
            else
            {
                num = 0;
            }
            int nearIndexOfShowWithRealTime = _roomInfoItemLstV[0].Index;
            if (nearIndexOfShowWithRealTime == num && nearIndexOfShowWithRealTime != -1) return;
            if (nearIndexOfShowWithRealTime > num)//向上
            {
                int dis = nearIndexOfShowWithRealTime - num;
                int index = _roomInfoItemLstV.Count - 1;
                for (; dis > 0; dis--)
                {
                    UIRoomDragonNewPageItem ri = _roomInfoItemLstV[index];
                    _roomInfoItemLstV.RemoveAt(index);
                    _roomInfoItemLstV.Insert(0, ri);
                }
            }
            else if (nearIndexOfShowWithRealTime < num)//向下
            {
                int dis = num - nearIndexOfShowWithRealTime;
                for (; dis > 0; dis--)
                {
                    UIRoomDragonNewPageItem ri = _roomInfoItemLstV[0];
                    _roomInfoItemLstV.Insert(_roomInfoItemLstV.Count, ri);
                    _roomInfoItemLstV.RemoveAt(0);
                }
            }


            for (int i = 0; i < _roomInfoItemLstV.Count; i++)
            {
                int _iIndex = num;
                if (0 <= _iIndex && _iIndex < _roomInfoShowLst.Count)
                {
                    if (_roomInfoItemLstV[i].SetData(_iIndex, _roomInfoShowLst[_iIndex]))
                    {
                        _roomInfoItemLstV[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -_roomInfoItemLstV[i].GetComponent<RectTransform>().sizeDelta.y * num);
                        _roomInfoItemLstV[i].gameObject.SetActive(true);
                    }
                    num++;
                }
                else
                {
                    _roomInfoItemLstV[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Grows the room-type button arrays to fit the list but never shrinks them. A button is
        /// created for a new slot, and an existing one is relabelled only when its stored value
        /// changed and is always rebound.
        /// </summary>
        void FixNumOfRoomTypeBtns(int[] infos)
        {
            if (infos == null) return;
            if (infos != null)
            {
                // Both arrays are allocated and resized together, so they always have the same
                // length and share indices.
                _roomTypeButtons = _roomTypeButtons ?? new Button[infos.Length];
                _roomTypeButtonsV = _roomTypeButtonsV ?? new Button[infos.Length];
                if (_roomTypeButtons.Length < infos.Length)
                {
                    Button[] _bs = new Button[infos.Length];
                    Array.Copy(_roomTypeButtons, _bs, _roomTypeButtons.Length);
                    _roomTypeButtons = _bs;
                    _bs = new Button[infos.Length];
                    Array.Copy(_roomTypeButtonsV, _bs, _roomTypeButtonsV.Length);
                    _roomTypeButtonsV = _bs;
                }

                // In the horizontal layout, the room type tabs share the root's height: 600 units
                // over 4 types gives 150, then capped at a template height of, say, 100. The
                // vertical layout shares the root's width the same way. A missing root or template
                // leaves the size at 0.
                float fHorizontalButtonHeight = 0;
                float fVerticalButtonWidth = 0;
                if ((m_RoomTypeRootGo != null) && (m_RoomTypeBtnPrefabGo != null))
                {
                    fHorizontalButtonHeight = m_RoomTypeRootGo.sizeDelta.y / infos.Length;
                    float fBtnHeight = m_RoomTypeBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.y;
                    if (fHorizontalButtonHeight > fBtnHeight)
                    {
                        fHorizontalButtonHeight = fBtnHeight;
                    }
                }
                if ((m_RoomTypeRootGoV != null) && (m_RoomTypeBtnPrefabGoV != null))
                {
                    fVerticalButtonWidth = m_RoomTypeRootGoV.sizeDelta.x / infos.Length;
                    float fBtnWidth = m_RoomTypeBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (fVerticalButtonWidth > fBtnWidth)
                    {
                        fVerticalButtonWidth = fBtnWidth;
                    }
                }

                for (int i = 0; i < infos.Length; i++)
                {
                    // A fresh copy for each iteration, because a lambda capturing i would see its
                    // final value. The listener reads infos[_value] only when clicked.
                    int _value = i;

                    // 橫版房型按鈕
                    if (_roomTypeButtons[i] == null)
                    {
                        if ((m_RoomTypeRootGo != null) && (m_RoomTypeBtnPrefabGo != null))
                        {
                            _roomTypeButtons[i] = SetTypeButton(infos[i], m_RoomTypeBtnPrefabGo, m_RoomTypeRootGo, "x");
                            _roomTypeButtons[i].onClick.AddListener(() =>
                            {
                                ClickBtn_Filter_RoomType(infos[_value]);
                            });
                        }
                    }
                    else
                    {
                        if (!_roomTypeButtons[i].gameObject.name.Equals(infos[i].ToString()))
                        {
                            _roomTypeButtons[i].gameObject.name = infos[i].ToString();
                            _roomTypeButtons[i].transform.GetComponentInChildren<Text>().text = "x" + infos[i].ToString();
                            _roomTypeButtons[i].gameObject.SetActive(true);
                        }
                        // Old listeners are removed first, so repeated replies do not stack
                        // handlers on the same button.
                        _roomTypeButtons[i].onClick.RemoveAllListeners();
                        _roomTypeButtons[i].onClick.AddListener(() =>
                        {
                            ClickBtn_Filter_RoomType(infos[_value]);
                        });
                    }
                    // The size is reapplied to every slot on every reply, so tab sizes follow the
                    // current number of types.
                    Vector2 v = _roomTypeButtons[i].GetComponent<RectTransform>().sizeDelta;
                    v.y = fHorizontalButtonHeight;
                    _roomTypeButtons[i].GetComponent<RectTransform>().sizeDelta = v;

                    // 直版房型按鈕
                    if (_roomTypeButtonsV[i] == null)
                    {
                        if ((m_RoomTypeRootGoV != null) && (m_RoomTypeBtnPrefabGoV != null))
                        {
                            _roomTypeButtonsV[i] = SetTypeButton(infos[i], m_RoomTypeBtnPrefabGoV, m_RoomTypeRootGoV, "x");
                            _roomTypeButtonsV[i].onClick.AddListener(() =>
                            {
                                ClickBtn_Filter_RoomType(infos[_value]);
                            });
                        }
                    }
                    else
                    {
                        if (!_roomTypeButtonsV[i].gameObject.name.Equals(infos[i].ToString()))
                        {
                            _roomTypeButtonsV[i].gameObject.name = infos[i].ToString();
                            _roomTypeButtonsV[i].transform.GetComponentInChildren<Text>().text = "x" + infos[i].ToString();
                            _roomTypeButtonsV[i].gameObject.SetActive(true);
                        }
                        _roomTypeButtonsV[i].onClick.RemoveAllListeners();
                        _roomTypeButtonsV[i].onClick.AddListener(() =>
                        {
                            ClickBtn_Filter_RoomType(infos[_value]);
                        });
                    }
                    if (_roomTypeButtonsV[i] != null)
                    {
                        v = _roomTypeButtonsV[i].GetComponent<RectTransform>().sizeDelta;
                        v.x = fVerticalButtonWidth;
                        _roomTypeButtonsV[i].GetComponent<RectTransform>().sizeDelta = v;
                    }
                }
            }
        }

        /// <summary>
        /// Tween setter. It floors the animated float and writes it to both Grand texts, so the
        /// figure counts in whole numbers.
        /// </summary>
        void UpdateGrandScore(float score)
        {
            long iScore = (long)Mathf.Floor(score);
            m_GrandText.text = iScore.ToString();
            if (null != m_GrandTextV)
            {
                m_GrandTextV.text = iScore.ToString();
            }
        }

        void UpdateMajorScore(float score)
        {
            long iScore = (long)Mathf.Floor(score);
            m_MajorText.text = iScore.ToString();
            if (null != m_MajorTextV)
            {
                m_MajorTextV.text = iScore.ToString();
            }
        }

        /// <summary>
        /// Bound on every OnEnable and removed by Event_RemoveEvents on OnDisable. The two lists
        /// have to stay in step, or listeners pile up.
        /// </summary>
        void Event_AddEvents()
        {
            if (m_BankButton != null)
                m_BankButton.onClick.AddListener(ClickBtn_Bank);
            if (m_BankButtonV != null)
                m_BankButtonV.onClick.AddListener(ClickBtn_Bank);

            if (m_HomeButton != null)
                m_HomeButton.onClick.AddListener(ClickBtn_Home);
            if (m_HomeButtonV != null)
                m_HomeButtonV.onClick.AddListener(ClickBtn_Home);

            // A UIRoomSlotMachine instance has to exist when the page is enabled, because its
            // OpenCashPage is bound directly here.
            if (m_TranButton != null)
                m_TranButton.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenCashPage);
            if (m_TranButtonV != null)
                m_TranButtonV.onClick.AddListener(UIRoomSlotMachine.GetInstance().OpenCashPage);

            if (m_ScrollRect != null)
                m_ScrollRect.onValueChanged.AddListener(Scroll_AdjustItemPosition);
            if (m_ScrollRectV != null)
                m_ScrollRectV.onValueChanged.AddListener(ScrollV_AdjustItemPosition);

            if (m_SortNoButton != null)
                m_SortNoButton.onClick.AddListener(Btn_Sort_Numb__Straight);
            if (m_SortNoButtonV != null)
                m_SortNoButtonV.onClick.AddListener(Btn_Sort_Numb__Straight);

            if (m_SortNameButton != null)
                m_SortNameButton.onClick.AddListener(Btn_Sort_Player__Ascending);
            if (m_SortNameButtonV != null)
                m_SortNameButtonV.onClick.AddListener(Btn_Sort_Player__Ascending);

            if (m_SortMinorButton != null)
                m_SortMinorButton.onClick.AddListener(Btn_Sort_Minor__Descending);
            if (m_SortMinorButtonV != null)
                m_SortMinorButtonV.onClick.AddListener(Btn_Sort_Minor__Descending);

            if (m_SortMiniButton != null)
                m_SortMiniButton.onClick.AddListener(Btn_Sort_Mini__Ascending);
            if (m_SortMiniButtonV != null)
                m_SortMiniButtonV.onClick.AddListener(Btn_Sort_Mini__Ascending);

            if (m_RefreshButton != null)
                m_RefreshButton.onClick.AddListener(ClickBtn_Refresh);
            if (m_RefreshButtonV != null)
                m_RefreshButtonV.onClick.AddListener(ClickBtn_Refresh);

            if (m_TableIdSearchInputField != null)
                m_TableIdSearchInputField.onValueChanged.AddListener(Input_SearchRoomById);
            if (m_TableIdSearchInputFieldV != null)
                m_TableIdSearchInputFieldV.onValueChanged.AddListener(Input_SearchRoomById);
        }

        /// <summary>
        /// This applies the requested order to the shown list each time it is called, so a new or
        /// filtered list is sorted as well.
        /// </summary>
        void SortByStatus()
        {
            _curSortStatus = _willSortStatus;
            Action_ListSort(_curSortStatus);
        }

        /// <summary>
        /// Tween completion callback. Clearing the handle leaves the next Action_SetGrandText
        /// nothing to kill.
        /// </summary>
        void EndGrandTextJump()
        {
            _grandTextJumpTw = null;
        }

        /// <summary>
        /// Returns every sort arrow to its unflipped state, so the next click on any column sorts
        /// descending. A missing button or arrow child throws into the catch and logs, leaving the
        /// later steps undone.
        /// </summary>
        void Btn_Sort_None()
        {
            try
            {
                Transform _trfm = m_SortNoButton.transform.GetChild(0).GetChild(0);
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                if (m_SortNoButtonV != null)
                    m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0f, 0f, 0f);

                _trfm = m_SortNameButton.transform.GetChild(0).GetChild(0);
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                if (m_SortNameButtonV != null)
                    m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0f, 0f, 0f);

                _trfm = m_SortMinorButton.transform.GetChild(0).GetChild(0);
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                if (m_SortMinorButtonV != null)
                    m_SortMinorButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0f, 0f, 0f);

                _trfm = m_SortMiniButton.transform.GetChild(0).GetChild(0);
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                if (m_SortMiniButtonV != null)
                    m_SortMiniButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0f, 0f, 0f);

                // Ascending room number takes effect on the next Action_Scrolling, which
                // FlushDisplayData runs here on an emptied list.
                _willSortStatus = SortStatus.NumRaise;
                FlushDisplayData();
            }
            catch (Exception ex)
            {
                Debug.LogError("Error at refresh. " + ex.Message);
            }
        }


        /// <summary>
        /// Same arrow toggle, for the minor score column.
        /// </summary>
        void Btn_Sort_Minor__Descending()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            Transform _trfm = m_SortMinorButton.transform.GetChild(0).GetChild(0);
            if (_trfm.localRotation.x != 1f)
            {
                _trfm.localRotation = Quaternion.Euler(180f, 0f, 0f);
                _willSortStatus = SortStatus.MinorDecline;
            }
            else
            {
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                _willSortStatus = SortStatus.MinorRaise;
            }
            if (m_SortMinorButtonV != null)
                m_SortMinorButtonV.transform.GetChild(0).GetChild(0).localRotation = _trfm.localRotation;

            Action_Scrolling();
        }

        /// <summary>
        /// Same arrow toggle, for the mini score column.
        /// </summary>
        void Btn_Sort_Mini__Ascending()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            Transform _trfm = m_SortMiniButton.transform.GetChild(0).GetChild(0);
            if (_trfm.localRotation.x != 1f)
            {
                _trfm.localRotation = Quaternion.Euler(180f, 0f, 0f);
                _willSortStatus = SortStatus.MiniDecline;
            }
            else
            {
                _trfm.localRotation = Quaternion.Euler(0f, 0f, 0f);
                _willSortStatus = SortStatus.MiniRaise;
            }
            if (m_SortMiniButtonV != null)
                m_SortMiniButtonV.transform.GetChild(0).GetChild(0).localRotation = _trfm.localRotation;

            Action_Scrolling();
        }

        void ClickBtn_Bank()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CLICK);
            DragonNewUtility.OpenBankPage(false);
        }

        void EndMajorTextJump()
        {
            _majorTextJumpTw = null;
        }

        /// <summary>
        /// Resizes the jackpot tab arrays the same way as FixNumOfRoomTypeBtns. Unlike it, this
        /// method hides surplus children under each root, and it relabels, reactivates and rebinds
        /// every slot in use on each call.
        /// </summary>
        void FixNumOfJackpotBtns(int[] infos)
        {
            if (infos == null) return;
            if (infos != null)
            {
                _jackpotButtons = _jackpotButtons ?? new Button[infos.Length];
                _jackpotButtonsV = _jackpotButtonsV ?? new Button[infos.Length];
                if (_jackpotButtons.Length < infos.Length)
                {
                    Button[] _bs = new Button[infos.Length];
                    Array.Copy(_jackpotButtons, _bs, _jackpotButtons.Length);
                    _jackpotButtons = _bs;
                    _bs = new Button[infos.Length];
                    Array.Copy(_jackpotButtonsV, _bs, _jackpotButtonsV.Length);
                    _jackpotButtonsV = _bs;
                }

                // All old click listeners are dropped before the loop below adds one per slot, so
                // rebinding does not stack handlers.
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtons[i] != null; i++)
                {
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtonsV[i] != null; i++)
                {
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }

                // Horizontal and vertical jackpot tabs both share their root's width: 800 units
                // over 4 jackpots gives 200, capped at the template's width.
                float fHorizontalButtonWidth = 0;
                float fVerticalButtonWidth = 0;
                if ((m_JackpotRootGo != null) && (m_JackpotBtnPrefabGo != null))
                {
                    fHorizontalButtonWidth = m_JackpotRootGo.sizeDelta.x / infos.Length;

                    float btnWidth = m_JackpotBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.x;
                    if (fHorizontalButtonWidth > btnWidth)
                    {
                        fHorizontalButtonWidth = btnWidth;
                    }

                    // Hides the root's children from index infos.Length upward; with 5 children
                    // and 3 jackpots, children 3 and 4 are hidden.
                    for (int i = m_JackpotRootGo.transform.childCount, j = infos.Length; j < i; j++)
                    {
                        m_JackpotRootGo.transform.GetChild(j).gameObject.SetActive(false);
                    }
                }
                if ((m_JackpotRootGoV != null) && (m_JackpotBtnPrefabGoV != null))
                {
                    fVerticalButtonWidth = m_JackpotRootGoV.sizeDelta.x / infos.Length;

                    float btnWidth = m_JackpotBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    if (fVerticalButtonWidth > btnWidth)
                    {
                        fVerticalButtonWidth = btnWidth;
                    }

                    for (int i = m_JackpotRootGoV.transform.childCount, j = infos.Length; j < i; j++)
                    {
                        m_JackpotRootGoV.transform.GetChild(j).gameObject.SetActive(false);
                    }
                }

                for (int i = 0; i < infos.Length; i++)
                {
                    // 橫板JP按鈕
                    if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                    {
                        int _value = i;
                        // A new button is made when the slot is empty or its index lies past the
                        // root's current children.
                        if (i >= m_JackpotRootGo.transform.childCount || _jackpotButtons[i] == null)
                        {
                            _jackpotButtons[i] = SetTypeButton(infos[i], m_JackpotBtnPrefabGo, m_JackpotRootGo, "R");
                        }
                        else
                        {
                            _jackpotButtons[i].transform.GetComponentInChildren<Text>().text = "R" + infos[i].ToString();
                            _jackpotButtons[i].gameObject.name = infos[i].ToString();
                            _jackpotButtons[i].gameObject.SetActive(true);
                        }
                        _jackpotButtons[i].onClick.AddListener(() =>
                        {
                            ClickBtn_Sort_Jackpot(infos[_value]);
                        });
                    }
                    Vector2 v = _jackpotButtons[i].GetComponent<RectTransform>().sizeDelta;
                    v.x = fHorizontalButtonWidth;
                    _jackpotButtons[i].GetComponent<RectTransform>().sizeDelta = v;

                    // 直板JP按鈕
                    if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                    {
                        int _value = i;
                        if (i >= m_JackpotRootGoV.transform.childCount || _jackpotButtonsV[i] == null)
                        {
                            _jackpotButtonsV[i] = SetTypeButton(infos[i], m_JackpotBtnPrefabGoV, m_JackpotRootGoV, "R");
                        }
                        else
                        {
                            _jackpotButtonsV[i].transform.GetComponentInChildren<Text>().text = "R" + infos[i].ToString();
                            _jackpotButtonsV[i].gameObject.name = infos[i].ToString();
                            _jackpotButtonsV[i].gameObject.SetActive(true);
                        }
                        _jackpotButtonsV[i].onClick.AddListener(() =>
                        {
                            ClickBtn_Sort_Jackpot(infos[_value]);
                        });
                    }
                    if (_jackpotButtonsV[i] != null)
                    {
                        v = _jackpotButtonsV[i].GetComponent<RectTransform>().sizeDelta;
                        v.x = fVerticalButtonWidth;
                        _jackpotButtonsV[i].GetComponent<RectTransform>().sizeDelta = v;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the shown list in place for the given mode. List.Sort is not stable, so rows with
        /// equal keys may swap places between sorts.
        /// </summary>
        void Action_ListSort(SortStatus mode)
        {
            switch (mode)
            {
                case SortStatus.None:
                    break;
                case SortStatus.NumRaise:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            return a.roomId.CompareTo(b.roomId);
                        }
                    );
                    break;
                case SortStatus.NumDecline:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            return b.roomId.CompareTo(a.roomId);
                        }
                    );
                    break;
                case SortStatus.NameRaise:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            // Null rows sort after all others when ascending and before them when
                            // descending. Names are compared with string.CompareTo, which uses the
                            // current culture.
                            if (a == null && b == null)
                                return 0;
                            if (a == null && b != null)
                                return 1;
                            if (a != null && b == null)
                                return -1;
                            return a.playerName.CompareTo(b.playerName);
                        }
                    );
                    break;
                case SortStatus.NameDecline:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            if (a == null && b == null)
                                return 0;
                            if (a == null && b != null)
                                return -1;
                            if (a != null && b == null)
                                return 1;
                            return b.playerName.CompareTo(a.playerName);
                        }
                    );
                    break;
                case SortStatus.MinorRaise:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            return a.minorScore.CompareTo(b.minorScore);
                        }
                    );
                    break;
                case SortStatus.MinorDecline:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            return b.minorScore.CompareTo(a.minorScore);
                        }
                    );
                    break;
                case SortStatus.MiniRaise:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            return a.miniScore.CompareTo(b.miniScore);
                        }
                    );
                    break;
                case SortStatus.MiniDecline:
                    _roomInfoShowLst.Sort(
                        delegate (RoomInfo a, RoomInfo b)
                        {
                            return b.miniScore.CompareTo(a.miniScore);
                        }
                    );
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Empties only the shown list and re-lays the views, which hides every row and sets the
        /// content height to 0. The master list stays, so a change to the search can restore rows.
        /// </summary>
        void FlushDisplayData()
        {
            if (_roomInfoShowLst != null)
            {
                _roomInfoShowLst.Clear();
            }
            Action_Scrolling();
        }

        /// <summary>
        /// Filters by prefix of the decimal room id: "12" matches 12, 120 and 1234 but not 312. An
        /// empty value restores the full list, unless the shown list already has as many rows as
        /// the master list.
        /// </summary>
        void Input_SearchRoomById(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                if (_roomInfoShowLst.Count == _roomInfobothLst.Count)
                {
                    return;
                }
                _roomInfoShowLst.Clear();
                _roomInfobothLst.ForEach(AddRoomListItem);
            }
            else
            {
                // FindAll builds a new list, so the shown list reference is replaced rather than
                // changed in place.
                _roomInfoShowLst = _roomInfobothLst.FindAll((a) => { return a.roomId.ToString().StartsWith(value); });
            }
            // Re-sorts with the current sort request and rebinds both views for the new set of
            // rows.
            Action_Scrolling();
        }

        /// <summary>
        /// Sends the request for the current selection, first correcting the jackpot to one the
        /// room type offers.
        /// </summary>
        void QueryRoomList()
        {
            if (_jackpotLst != null)
            {
                for (int i = 0; i < _jackpotLst.Length; i++)
                {
                    if (_jackpotLst[i].roomType == _iRoomTypeIndex)
                    {
                        if (_jackpotLst[i].jackpotList != null)
                        {
                            // Keeps the current jackpot when the type's list contains it, and
                            // otherwise takes the first one. With jackpots 1, 3 and 5, a current 3
                            // stays and a current -1 becomes 1.
                            int final = _jackpotLst[i].jackpotList[0];
                            for (int j = 0; j < _jackpotLst[i].jackpotList.Length; j++)
                            {
                                if (_jackpotLst[i].jackpotList[j] == _iJackpotIndex)
                                {
                                    final = _jackpotLst[i].jackpotList[j];
                                    break;
                                }
                            }
                            _iJackpotIndex = final;
                        }
                        // Only the first entry whose roomType matches is used. Without a match,
                        // the indices are sent unchanged.
                        break;
                    }
                }
            }
            else
            {
                // Before any reply has supplied jackpot lists, both indices are set to 0.
                _iRoomTypeIndex = 0;
                _iJackpotIndex = 0;
            }
            // Packs the pair as roomType * 1000 + jackpot, so 12 and 3 give 12003, and the reply
            // handler splits it back apart. A jackpot of 1000 or more would not survive that round
            // trip.
            LobbyManager.GetInstance().RequestRoomList(UIRoomSlotMachine.GameDragonId, _iRoomTypeIndex * 1000 + _iJackpotIndex);
        }
    }
}
