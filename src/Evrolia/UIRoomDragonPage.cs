/*
 * Lists the Five Dragons game rooms for a chosen tier and jackpot level, drawn in a landscape
 * layout and an optional portrait layout that share one data set. A server room-list event (global
 * event 37) reaches OnRefreshButton. That handler splits the combined roomType key, rebuilds the
 * tier and level tabs, animates the Grand and Major counters and passes the rooms to
 * _RefreshPageData. _RefreshRoomList then sizes the scroll content, applies the pending sort and
 * lays out a fixed pool of recycled rows. Tab clicks, the refresh button and the Update timer all
 * go through _ChangeExistRoomList, which requests a new list under the key tier * 1000 + level.
 * Both layouts read _roomInfoShowLst, the filtered view of _roomInfobothLst, and OnEnable calls
 * _RefreshPageData before anything else that reads those lists, because it is the method that
 * creates them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;
using ClientProto;
using Dragons5Proto;
using static PageManager;
using static CoinFormat;
using static DragonNewUtility;
namespace Evrolia
{
    /// <summary>
    /// MonoBehaviour behind the room-list page. OnEnable and OnDisable attach and detach its
    /// button, scroll and input handlers, so handlers are live only while the page is enabled.
    /// Start and OnDestroy pair up for the orientation event, which stays subscribed for the
    /// object's whole life.
    /// </summary>
    sealed class UIRoomDragonPage : MonoBehaviour
    {
        /// <summary>
        /// Chooses which of the four digit sprite sets the number lookups read. Any value outside
        /// these four falls back to the blue set in both lookup overloads.
        /// </summary>
        internal enum ERoomButtonColorType
        {
            Blue,
            Pink,
            Red,
            Green,
        };
        /// <summary>
        /// Each Raise/Decline pair sorts one column, Raise ascending and Decline descending. With
        /// None the comparer returns 0 for every pair, and because List.Sort is not stable, equal
        /// keys have no guaranteed order.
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
        /// One row of the list, filled by _RefreshPageData from a server RoomUnit and handed to
        /// UIRoomDragonPageItem.Refresh when a pooled row shows it.
        /// </summary>
        internal class RoomInfo
        {
            /// <summary>
            /// Key for the room number sorts, and the field the search box matches by the prefix of
            /// its decimal text.
            /// </summary>
            public int roomId;
            public string playerName;
            public long MinorScore;
            public long MiniScore;
            public Sprite[] m_PlayerScoreSpt;
            public Sprite[] m_AwardScoreSpt;
            /// <summary>
            /// Copied from the RoomUnit's bIsCanPlay flag.
            /// </summary>
            public bool canPlay;
        }

        /// <summary>
        /// Label colour of the selected tier or level tab; _setTabButtonColor also shows that tab's
        /// highlight image.
        /// </summary>
        [SerializeField] private Color m_TabBtnTextOnColor = Color.white;
        /// <summary>
        /// Label colour of every tab that is not selected.
        /// </summary>
        [SerializeField] private Color m_TabBtnTextOffColor = Color.gray;

        //横frame button
        [Header("Horizontal")]
        [Space(10f)]
        [SerializeField] private Text m_PlayerChipsText;
        /// <summary>
        /// Opens the bank page through OpenBankPage, bound in _AddEventListener.
        /// </summary>
        [SerializeField] private Button m_BankButton;
        [SerializeField] private Button m_TranButton;
        [SerializeField] private Button m_HomeButton;
        [SerializeField] private Button m_SortNoButton;
        [SerializeField] private Button m_SortNameButton;
        [SerializeField] private Button m_SortMinorButton;
        [SerializeField] private Button m_SortMiniButton;
        [SerializeField] private Button m_RefreshButton;
        /// <summary>
        /// Typing here narrows the shown rooms through _onRoomIDChanged. OnRefreshButton and the
        /// refresh button empty it, which also fires that handler.
        /// </summary>
        [SerializeField] private InputField m_TableIdSearchInputField;
        /// <summary>
        /// Template cloned once per tier tab. Its own RectTransform height caps how tall a tier tab
        /// may be.
        /// </summary>
        [SerializeField] private GameObject m_RoomTypeBtnPrefabGo;
        /// <summary>
        /// Parent of the tier tabs. Its height is shared evenly among them, up to the template
        /// height.
        /// </summary>
        [SerializeField] private RectTransform m_RoomTypeRootGo;
        /// <summary>
        /// Template cloned once per jackpot-level tab. Its own width caps a level tab's width.
        /// </summary>
        [SerializeField] private GameObject m_JackpotBtnPrefabGo;
        /// <summary>
        /// Parent of the level tabs. Its width is shared evenly among them, and any children beyond
        /// the current level count are deactivated.
        /// </summary>
        [SerializeField] private RectTransform m_JackpotRootGo;

        /// <summary>
        /// Landscape list view. Its content height is set to row height times row count, so the
        /// scrollbar covers the whole list while only the pooled rows exist.
        /// </summary>
        [SerializeField] private ScrollRect m_ScrollRect;
        /// <summary>
        /// Fixed pool of landscape rows. _RefreshPageData copies it once into _roomInfoItemLst,
        /// which is then rotated as the user scrolls; it must hold at least one row, because row 0
        /// sets the content height.
        /// </summary>
        [SerializeField] private UIRoomDragonPageItem[] m_DataItems;
        /// <summary>
        /// Grand jackpot counter. Its text is parsed as a long to give the start value of each
        /// count-up.
        /// </summary>
        [SerializeField] private UIGame17ImageNumberText m_GrandText;
        [SerializeField] private UIGame17ImageNumberText m_MajorText;

        //竖frame button
        [Header("Vertical")]
        [Space(10f)]
        [SerializeField] private Text m_PlayerChipsTextV;
        /// <summary>
        /// Portrait counterparts of the landscape fields above, kept in step with them. Most uses
        /// test these for null first, so a scene may leave the portrait layout out.
        /// </summary>
        [SerializeField] private Button m_BankButtonV;
        [SerializeField] private Button m_TranButtonV;
        [SerializeField] private Button m_HomeButtonV;
        [SerializeField] private Button m_SortNoButtonV;
        [SerializeField] private Button m_SortNameButtonV;
        [SerializeField] private Button m_SortMinorButtonV;
        [SerializeField] private Button m_SortMiniButtonV;
        [SerializeField] private Button m_RefreshButtonV;
        [SerializeField] private InputField m_TableIdSearchInputFieldV;
        [SerializeField] private GameObject m_RoomTypeBtnPrefabGoV;
        [SerializeField] private RectTransform m_RoomTypeRootGoV;
        [SerializeField] private GameObject m_JackpotBtnPrefabGoV;
        [SerializeField] private RectTransform m_JackpotRootGoV;

        [SerializeField] private ScrollRect m_ScrollRectV;
        [SerializeField] private UIRoomDragonPageItem[] m_DataItemsV;
        [SerializeField] private UIGame17ImageNumberText m_GrandTextV;
        [SerializeField] private UIGame17ImageNumberText m_MajorTextV;

        /// <summary>
        /// Raises onWhirlChange when the active layout switches between horizontal and vertical.
        /// _OnWhirlStateChanged then carries the scroll position across.
        /// </summary>
        [SerializeField] private UIWhirlScp m_UIWhirlScp;

        //Item List Resource
        [Header("Resource")]
        [Space(10f)]
        [SerializeField] private Sprite[] m_BlueTextSpt;
        /// <summary>
        /// Digit sprite sets. A lookup accepts a set only if it has exactly 11 entries: indices 0
        /// to 9 for the digits and the last entry for the comma. Any other length makes the lookup
        /// return null.
        /// </summary>
        [SerializeField] private Sprite[] m_PinkTextSpt;
        [SerializeField] private Sprite[] m_RedTextSpt;
        [SerializeField] private Sprite[] m_GreenTextSpt;


        /// <summary>
        /// Rows actually displayed, after the search filter and the sort. It holds the same
        /// RoomInfo objects as _roomInfobothLst, either as a copy of the list or as a new list
        /// returned by FindAll.
        /// </summary>
        private List<RoomInfo> _roomInfoShowLst;
        /// <summary>
        /// Every room from the last loaded list, in server order. It is the source the search
        /// filter works from and is never sorted itself.
        /// </summary>
        private List<RoomInfo> _roomInfobothLst;
        /// <summary>
        /// Landscape row pool, rotated so that element 0 always shows the topmost row in view and
        /// each following element shows the next row.
        /// </summary>
        private List<UIRoomDragonPageItem> _roomInfoItemLst;
        /// <summary>
        /// Portrait row pool, rotated the same way as the landscape pool but independently of it.
        /// </summary>
        private List<UIRoomDragonPageItem> _roomInfoItemLstV;
        /// <summary>
        /// Reset to -1 on every list refresh and compared with the computed top row before any work
        /// is done.
        /// </summary>
        private int _iCurIndex = -1;
        private int _iCurIndexV = -1;
        /// <summary>
        /// Number of rows in _roomInfoShowLst at the last _RefreshRoomList. It scales both the
        /// content height and the top-row calculation.
        /// </summary>
        private int _iTotalIndex = -1;
        /// <summary>
        /// Running Grand count-up. It is killed before a new one starts, so two tweens never write
        /// the same text.
        /// </summary>
        private Tweener _grandTextJumpTw;
        private Tweener _majorTextJumpTw;
        private bool _mustUpdate;

        /// <summary>
        /// Sort order last applied by _ApplyWillSortStatus.
        /// </summary>
        private SortStatus _curSortStatus = SortStatus.None;
        /// <summary>
        /// Sort order the next _RefreshRoomList will apply. The sort buttons, OnEnable and the sort
        /// reset set it.
        /// </summary>
        private SortStatus _willSortStatus = SortStatus.NumRaise;
        /// <summary>
        /// Tier tabs indexed by position in the server's roomTypeList. The array grows but never
        /// shrinks, and each tab's object name holds its tier number for the selection check.
        /// </summary>
        private Button[] _roomTypeButtons;
        private Button[] _roomTypeButtonsV;
        /// <summary>
        /// Jackpot-level tabs indexed by position in the level list. Each object name holds the
        /// level number, which the highlight compares against.
        /// </summary>
        private Button[] _jackpotButtons;
        private Button[] _jackpotButtonsV;
        /// <summary>
        /// Per-tier lists of allowed jackpot levels from the last room-list event. It stays null
        /// until the first event arrives, and _ChangeExistRoomList reads it to validate the
        /// selected level.
        /// </summary>
        private RoomTyJackPot[] _jackpotLst;

        /// <summary>
        /// Selected tier. Together with _iJackpotIndex it forms the request key tier * 1000 +
        /// level, so tier 5 with level 5 gives 5005.
        /// </summary>
        private int _iRoomTypeIndex = 5;
        /// <summary>
        /// Selected jackpot level. A tier click sets it to -1 so that _ChangeExistRoomList picks
        /// the tier's first listed level.
        /// </summary>
        private int _iJackpotIndex = 5;

        /// <summary>
        /// Time.time at which Update sends the next periodic list request. The value -1 turns the
        /// timer off until OnEnable schedules it.
        /// </summary>
        private float _nextQueryRoomList = -1;


        /// <summary>
        /// Marks a tab as selected or not. GetComponentsInChildren includes the button's own object
        /// and inactive children, so element 1 is the second Image in hierarchy order, and that one
        /// is toggled. A null button is ignored. A missing Image or Text is logged, and the tab
        /// keeps whatever state the call reached before the error.
        /// </summary>
        private void _setTabButtonColor(UnityEngine.UI.Button btn, bool isOn)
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
                UnityEngine.Debug.LogError("Set tab button error! " + ex.Message);
            }
        }

        /// <summary>
        /// Clones a tab template under rootRect, labels it with the prefix followed by the number
        /// (for example "x" and 3 give "x3"), activates it and returns its Button. If the clone has
        /// no Text child, the exception is logged and null is returned, with the clone left in
        /// place.
        /// </summary>
        private UnityEngine.UI.Button _CreateButton(int number, UnityEngine.GameObject prefabGO, UnityEngine.RectTransform rootRect, string bottomName)
        {
            try
            {
                UnityEngine.GameObject btnGo = GameObject.Instantiate(prefabGO, rootRect);
                btnGo.transform.GetComponentInChildren<Text>().text = bottomName + number.ToString(); ;
                // The bare number becomes the object name, so "3" here; the selection highlight
                // and the tier relabel check compare against this name.
                btnGo.name = number.ToString();
                // Instantiate copies the template's active state, so the clone is switched on
                // explicitly.
                btnGo.SetActive(true);
                return btnGo.GetComponent<Button>();
            }
            catch (Exception ex)
            {
                Debug.LogError("Create button error." + ex.Message);
                return null;
            }
        }

        

        /// <summary>
        /// Brings the tier tabs in line with roomTypeDef. It creates tabs for empty slots, relabels
        /// reused ones and rebinds every click. Slots beyond the new length keep their old tabs,
        /// because the arrays never shrink. A null roomTypeDef leaves everything as it was.
        /// </summary>
        private void _RefreshRoomTypeButtons(int[] roomTypeDef)
        {

            if (roomTypeDef == null)
            {
                return;
            }
            if (roomTypeDef != null)
            {
                // On the first call both arrays are sized to the first tier list; later calls
                // reuse them.
                _roomTypeButtons = _roomTypeButtons == null ? new Button[roomTypeDef.Length] : _roomTypeButtons;
                _roomTypeButtonsV = _roomTypeButtonsV == null ? new Button[roomTypeDef.Length] : _roomTypeButtonsV;
                // Grows both arrays together and keeps existing tabs in the same slots. Only the
                // landscape length is tested, since both arrays are always created and grown to
                // the same length.
                if (_roomTypeButtons.Length < roomTypeDef.Length)
                {
                    Button[] btns = new Button[roomTypeDef.Length];
                    Array.Copy(_roomTypeButtons, btns, _roomTypeButtons.Length);
                    _roomTypeButtons = btns;
                    btns = new Button[roomTypeDef.Length];
                    Array.Copy(_roomTypeButtonsV, btns, _roomTypeButtonsV.Length);
                    _roomTypeButtonsV = btns;
                }
                float btnHeight = 0;
                float btnHeightV = 0;
                if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                {
                    // Shares the root height among the tabs, capped at the template height. A root
                    // 600 tall with 4 tiers gives 150, which a 120-tall template caps to 120.
                    btnHeight = m_RoomTypeRootGo.sizeDelta.y / roomTypeDef.Length;
                    float maxHeight = m_RoomTypeBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.y;
                    btnHeight = btnHeight > maxHeight ? maxHeight : btnHeight;
                }
                if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                {
                    // Portrait tabs are sized by width: the portrait root width divided by the
                    // tier count, capped at the portrait template width.
                    btnHeightV = m_RoomTypeRootGoV.sizeDelta.x / roomTypeDef.Length;
                    float maxHeight = m_RoomTypeBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    btnHeightV = btnHeightV > maxHeight ? maxHeight : btnHeightV;
                }
                for (int i = 0; i < roomTypeDef.Length; i++)
                {
                    // Copies the loop variable so that each click lambda captures its own slot.
                    // Capturing i directly would leave every lambda reading the final value of i.
                    int index = i;
                    if (_roomTypeButtons[index] == null)
                    {
                        if (m_RoomTypeRootGo != null && m_RoomTypeBtnPrefabGo != null)
                        {
                            _roomTypeButtons[index] = _CreateButton(roomTypeDef[index], m_RoomTypeBtnPrefabGo, m_RoomTypeRootGo, "x");
                            // The lambda reads roomTypeDef[index] when the click happens, which
                            // passes that tier number to _onClickedRoomTypeButton.
                            _roomTypeButtons[index].onClick.AddListener(new UnityEngine.Events.UnityAction(() => { _onClickedRoomTypeButton(roomTypeDef[index]); }));
                        }
                    }
                    else
                    {
                        // A matching name means the button already shows this tier, so relabelling
                        // is skipped. Rebinding always clears old listeners first,
                        // so a button never fires two tiers.
                        if (!_roomTypeButtons[index].gameObject.name.Equals(roomTypeDef[index].ToString()))
                        {
                            _roomTypeButtons[index].gameObject.name = roomTypeDef[index].ToString();
                            _roomTypeButtons[index].transform.GetComponentInChildren<Text>().text = "x" + roomTypeDef[index].ToString();
                            _roomTypeButtons[index].gameObject.SetActive(true);
                        }
                        _roomTypeButtons[index].onClick.RemoveAllListeners();
                        _roomTypeButtons[index].onClick.AddListener(new UnityEngine.Events.UnityAction(() => { _onClickedRoomTypeButton(roomTypeDef[index]); }));
                    }
                    // Height is applied after the tab is created or reused. It stays 0 when the
                    // landscape root or template is unassigned.
                    Vector2 sizeDelta = _roomTypeButtons[index].GetComponent<RectTransform>().sizeDelta;
                    sizeDelta.y = btnHeight;
                    _roomTypeButtons[index].GetComponent<RectTransform>().sizeDelta = sizeDelta;
                    // Portrait slot handled the same way as the landscape one: created when empty,
                    // otherwise relabelled only if its name differs, then rebound.
                    if (_roomTypeButtonsV[index] == null)
                    {
                        if (m_RoomTypeRootGoV != null && m_RoomTypeBtnPrefabGoV != null)
                        {
                            _roomTypeButtonsV[index] = _CreateButton(roomTypeDef[index], m_RoomTypeBtnPrefabGoV, m_RoomTypeRootGoV, "x");
                            _roomTypeButtonsV[index].onClick.AddListener(new UnityEngine.Events.UnityAction(() => { _onClickedRoomTypeButton(roomTypeDef[index]); }));
                        }
                    }
                    else
                    {
                        if (!_roomTypeButtonsV[index].gameObject.name.Equals(roomTypeDef[index].ToString()))
                        {
                            _roomTypeButtonsV[index].gameObject.name = roomTypeDef[index].ToString();
                            _roomTypeButtonsV[index].transform.GetComponentInChildren<Text>().text = "x" + roomTypeDef[index].ToString();
                            _roomTypeButtonsV[index].gameObject.SetActive(true);
                        }
                        _roomTypeButtonsV[index].onClick.RemoveAllListeners();
                        _roomTypeButtonsV[index].onClick.AddListener(new UnityEngine.Events.UnityAction(() => { _onClickedRoomTypeButton(roomTypeDef[index]); }));
                    }
                    // A portrait slot stays null when the portrait root or template is unassigned,
                    // so it is resized only if a tab exists.
                    if (_roomTypeButtonsV[index] != null)
                    {
                        sizeDelta = _roomTypeButtonsV[index].GetComponent<RectTransform>().sizeDelta;
                        sizeDelta.x = btnHeightV;
                        _roomTypeButtonsV[index].GetComponent<RectTransform>().sizeDelta = sizeDelta;
                    }
                }
            }

        }

        /// <summary>
        /// Makes the jackpot-level tabs match jackpotDef. As with the tier tabs, every click
        /// listener is cleared and added again on each call, so the clearing loops must run before
        /// the AddListener calls below or clicks would stack.
        /// </summary>
        private void _RefreshJackpotButtons(int[] jackpotDef)
        {
            // A null level list leaves the current tabs and their listeners untouched.
            if (jackpotDef == null)
            {
                return;
            }
            if (jackpotDef != null)
            {
                _jackpotButtons = _jackpotButtons == null ? new Button[jackpotDef.Length] : _jackpotButtons;
                _jackpotButtonsV = _jackpotButtonsV == null ? new Button[jackpotDef.Length] : _jackpotButtonsV;
                if (_jackpotButtons.Length < jackpotDef.Length)
                {
                    Button[] btns = new Button[jackpotDef.Length];
                    Array.Copy(_jackpotButtons, btns, _jackpotButtons.Length);
                    _jackpotButtons = btns;
                    btns = new Button[jackpotDef.Length];
                    Array.Copy(_jackpotButtonsV, btns, _jackpotButtonsV.Length);
                    _jackpotButtonsV = btns;
                }
                // Clears the landscape tab listeners, stopping at the first empty slot, since tabs
                // fill slots in order from 0.
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtons[i] != null; i++)
                {
                    _jackpotButtons[i].onClick.RemoveAllListeners();
                }
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtonsV[i] != null; i++)
                {
                    _jackpotButtonsV[i].onClick.RemoveAllListeners();
                }
                float btnWidth = 0;
                float btnWidthV = 0;
                if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                {
                    // Shares the root width among the levels, capped at the template width. A root
                    // 800 wide with 5 levels gives 160 per tab.
                    btnWidth = m_JackpotRootGo.sizeDelta.x / jackpotDef.Length;
                    float maxWidth = m_JackpotBtnPrefabGo.GetComponent<RectTransform>().sizeDelta.x;
                    btnWidth = btnWidth > maxWidth ? maxWidth : btnWidth;
                    // Runs from jackpotDef.Length up to the child count and hides the extras. With
                    // 6 children and 4 levels, children 4 and 5 are deactivated.
                    for (int i = m_JackpotRootGo.transform.childCount, length = jackpotDef.Length; length < i; length++)
                    {
                        m_JackpotRootGo.transform.GetChild(length).gameObject.SetActive(false);
                    }
                }
                if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                {
                    btnWidthV = m_JackpotRootGoV.sizeDelta.x / jackpotDef.Length;
                    float maxWidth = m_JackpotBtnPrefabGoV.GetComponent<RectTransform>().sizeDelta.x;
                    btnWidthV = btnWidthV > maxWidth ? maxWidth : btnWidthV;
                    for (int i = m_JackpotRootGoV.transform.childCount, length = jackpotDef.Length; length < i; length++)
                    {
                        m_JackpotRootGoV.transform.GetChild(length).gameObject.SetActive(false);
                    }
                }
                for (int i = 0; i < jackpotDef.Length; i++)
                {
                    if (m_JackpotRootGo != null && m_JackpotBtnPrefabGo != null)
                    {
                        int index = i;
                        // Creates a fresh tab when the slot is empty or when the root has fewer
                        // children than this position; otherwise the existing tab is relabelled
                        // with "R" plus the level and reactivated.
                        if (index >= m_JackpotRootGo.childCount || _jackpotButtons[index] == null)
                        {
                            _jackpotButtons[index] = _CreateButton(jackpotDef[index], m_JackpotBtnPrefabGo, m_JackpotRootGo, "R");
                        }
                        else
                        {
                            _jackpotButtons[index].transform.GetComponentInChildren<Text>().text = "R" + jackpotDef[index].ToString(); ;
                            _jackpotButtons[index].gameObject.name = jackpotDef[index].ToString();
                            _jackpotButtons[index].gameObject.SetActive(true);
                        }
                        // Bound after both creation and reuse. The clearing loops above guarantee
                        // this is the tab's only click listener.
                        _jackpotButtons[index].onClick.AddListener(new UnityEngine.Events.UnityAction(() => { _onClickedJackpotButton(jackpotDef[index]); }));
                    }
                    Vector2 sizeDelta = _jackpotButtons[i].GetComponent<RectTransform>().sizeDelta;
                    sizeDelta.x = btnWidth;
                    _jackpotButtons[i].GetComponent<RectTransform>().sizeDelta = sizeDelta;

                    // Portrait level tab, created or relabelled the same way under the portrait
                    // root.
                    if (m_JackpotRootGoV != null && m_JackpotBtnPrefabGoV != null)
                    {
                        int index = i;
                        if (index >= m_JackpotRootGoV.childCount || _jackpotButtonsV[index] == null)
                        {
                            _jackpotButtonsV[index] = _CreateButton(jackpotDef[index], m_JackpotBtnPrefabGoV, m_JackpotRootGoV, "R");
                        }
                        else
                        {
                            _jackpotButtonsV[index].transform.GetComponentInChildren<Text>().text = "R" + jackpotDef[index].ToString(); ;
                            _jackpotButtonsV[index].gameObject.name = jackpotDef[index].ToString();
                            _jackpotButtonsV[index].gameObject.SetActive(true);
                        }
                        _jackpotButtonsV[index].onClick.AddListener(new UnityEngine.Events.UnityAction(() => { _onClickedJackpotButton(jackpotDef[index]); }));
                    }
                    if (_jackpotButtonsV[i] != null)
                    {
                        sizeDelta = _jackpotButtonsV[i].GetComponent<RectTransform>().sizeDelta;
                        sizeDelta.x = btnWidthV;
                        _jackpotButtonsV[i].GetComponent<RectTransform>().sizeDelta = sizeDelta;
                    }
                }
            }
        }

        /// <summary>
        /// Shows a number as digit sprites in the child Images of a holder. Images are taken in
        /// hierarchy order and the first one is skipped. Image i shows digit sprite i - 1, and
        /// images beyond the digit count are hidden. With 3 digit sprites and 5 further images,
        /// images 1 to 3 are shown and 4 and 5 are hidden. A null sprite array hides every digit
        /// image.
        /// </summary>
        private void _CreateNumberTextImages(GameObject _numberTextGameObject, long _number, int _imageCapacity, ERoomButtonColorType _colorResourceType)
        {
            Sprite[] numberSpts = _GetNumberSpritesByNumber(_number, _colorResourceType, _imageCapacity);
            Image[] images = _numberTextGameObject.GetComponentsInChildren<Image>(true);
            // Starts at 1 because element 0 is not a digit slot.
            for (int i = 1; i < images.Length; i++)
            {
                if (numberSpts != null && i <= numberSpts.Length)
                {
                    images[i].sprite = numberSpts[i - 1];
                    images[i].gameObject.SetActive(true);
                }
                else
                {
                    images[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Maps a number to digit sprites, left-padded with zeros to _imageCapacity, or unpadded
        /// when that is -1. The number 42 with capacity 5 becomes "00042", giving the sprites for
        /// 0, 0, 0, 4 and 2. PadLeft never truncates, so 123456 with capacity 4 keeps all six
        /// digits.
        /// </summary>
        private Sprite[] _GetNumberSpritesByNumber(long _number, ERoomButtonColorType _colorResourceType, int _imageCapacity)
        {
            Sprite[] numberSpt = null;
            switch (_colorResourceType)
            {
                case ERoomButtonColorType.Blue:
                    numberSpt = m_BlueTextSpt;
                    break;
                case ERoomButtonColorType.Pink:
                    numberSpt = m_PinkTextSpt;
                    break;
                case ERoomButtonColorType.Red:
                    numberSpt = m_RedTextSpt;
                    break;
                case ERoomButtonColorType.Green:
                    numberSpt = m_GreenTextSpt;
                    break;
                default:
                    numberSpt = m_BlueTextSpt;
                    break;
            }
            // A set is usable only with the ten digits plus the separator, so a wrong length
            // yields null rather than an out-of-range index.
            if (numberSpt == null || numberSpt.Length != 11)
            {
                return null;
            }
            string strNumber = _number.ToString();
            if (_imageCapacity != -1)
            {
                // Only pads when the text is shorter than _imageCapacity.
                strNumber = strNumber.PadLeft(_imageCapacity, '0');
            }
            if (!string.IsNullOrEmpty(strNumber))
            {
                Sprite[] Sprts = new Sprite[strNumber.Length];
                for (int i = 0; i < strNumber.Length; i++)
                {
                    // A non-digit such as the minus sign of a negative number leaves a null entry
                    // in its slot.
                    if ('0' <= strNumber[i] && strNumber[i] <= '9')
                    {
                        int index = strNumber[i] - '0';
                        Sprts[i] = numberSpt[index];
                    }
                }
                return Sprts;
            }
            return null;
        }

        /// <summary>
        /// Maps the text returned by Grouped to sprites. Digits use entries 0 to 9, a comma uses
        /// the last entry, and any other character leaves a null slot. If Grouped returns "1,234",
        /// the result is the sprites for 1, the comma, 2, 3 and 4.
        /// </summary>
        private Sprite[] _GetNumberSpritesByNumber(long _number, ERoomButtonColorType _colorResourceType)
        {
            Sprite[] numberSpt = null;
            switch (_colorResourceType)
            {
                case ERoomButtonColorType.Blue:
                    numberSpt = m_BlueTextSpt;
                    break;
                case ERoomButtonColorType.Pink:
                    numberSpt = m_PinkTextSpt;
                    break;
                case ERoomButtonColorType.Red:
                    numberSpt = m_RedTextSpt;
                    break;
                case ERoomButtonColorType.Green:
                    numberSpt = m_GreenTextSpt;
                    break;
                default:
                    numberSpt = m_BlueTextSpt;
                    break;
            }
            if (numberSpt == null || numberSpt.Length != 11)
            {
                return null;
            }
            string strNumber = Grouped(_number);
            if (!string.IsNullOrEmpty(strNumber))
            {
                Sprite[] Sprts = new Sprite[strNumber.Length];
                for (int i = 0; i < strNumber.Length; i++)
                {
                    if ('0' <= strNumber[i] && strNumber[i] <= '9')
                    {
                        int index = strNumber[i] - '0';
                        Sprts[i] = numberSpt[index];

                    }
                    else if (strNumber[i] == ',')
                    {
                        // The last of the 11 entries is the comma sprite.
                        Sprts[i] = numberSpt[numberSpt.Length - 1];
                    }
                }
                return Sprts;
            }
            return null;
        }

        /// <summary>
        /// Checks the selected level against the selected tier's allowed list in _jackpotLst. It
        /// keeps the level if listed, otherwise takes the first listed level, then requests that
        /// room list. For tier 10 with levels [1, 2, 3] and a current level of -1, the level
        /// becomes 1 and the key is 10001. If no entry matches the tier, the level is left
        /// unchanged.
        /// </summary>
        private void _ChangeExistRoomList()
        {
            if (_jackpotLst != null)
            {
                for (int i = 0; i < _jackpotLst.Length; i++)
                {
                    if (_jackpotLst[i].roomType == _iRoomTypeIndex)
                    {
                        if (_jackpotLst[i].jackpotList != null)
                        {
                            // Defaults to the first allowed level, which stands whenever the loop
                            // below finds no exact match.
                            int tmpIndex = _jackpotLst[i].jackpotList[0];
                            for (int j = 0; j < _jackpotLst[i].jackpotList.Length; j++)
                            {
                                if (_jackpotLst[i].jackpotList[j] == _iJackpotIndex)
                                {
                                    tmpIndex = _jackpotLst[i].jackpotList[j];
                                    break;
                                }
                            }
                            _iJackpotIndex = tmpIndex;
                        }
                        // Only the first entry for the selected tier is used.
                        break;
                    }
                }
            }
            else
            {
                // Until a room-list event has supplied levels, both selections reset to 0 and the
                // request key is 0.
                _iRoomTypeIndex = 0;
                _iJackpotIndex = 0;
            }
            // The reply comes back asynchronously as global event 37, which OnRefreshButton
            // handles.
            LobbyManager.GetInstance().RequestRoomList(UIRoomSlotMachine.GameDragonId, _iRoomTypeIndex * 1000 + _iJackpotIndex);
        }

        
        
        /// <summary>
        /// Applies the requested order each time, so a new or filtered list is sorted as well.
        /// Callers that change _willSortStatus rely on the next _RefreshRoomList to trigger this.
        /// </summary>
        private void _ApplyWillSortStatus()
        {
            _curSortStatus = _willSortStatus;
            _SortRoomInfoLstByType(_curSortStatus);
        }

        /// <summary>
        /// Sorts _roomInfoShowLst in place with the comparer that aimStatus selects. Name sorts use
        /// string.CompareTo, which compares by the current culture.
        /// </summary>
        private void _SortRoomInfoLstByType(SortStatus aimStatus)
        {
            _roomInfoShowLst.Sort(new Comparison<RoomInfo>(delegate (RoomInfo a, RoomInfo b)
              {
                  int val = 0;
                  switch (aimStatus)
                  {
                      case SortStatus.None:
                          break;
                      case SortStatus.NumRaise:
                          val = a.roomId.CompareTo(b.roomId);
                          break;
                      case SortStatus.NumDecline:
                          val = b.roomId.CompareTo(a.roomId);
                          break;
                      case SortStatus.NameRaise:
                          // When exactly one entry is null, the ascending name sort places it
                          // after the other.
                          if (a == null && b == null)
                          {
                              val = 0;
                          }
                          if (a == null && b != null)
                          {
                              val = 1;
                          }
                          else if (a != null && b == null)
                          {
                              val = -1;
                          }
                          else
                          {
                              val = a.playerName.CompareTo(b.playerName);
                          }
                          break;
                      // The descending name sort reverses this and places a lone null entry first.
                      case SortStatus.NameDecline:
                          if (a == null && b == null)
                          {
                              val = 0;
                          }
                          if (a == null && b != null)
                          {
                              val = -1;
                          }
                          else if (a != null && b == null)
                          {
                              val = 1;
                          }
                          else
                          {
                              val = b.playerName.CompareTo(a.playerName);
                          }
                          break;
                      case SortStatus.MinorRaise:
                          val = a.MinorScore.CompareTo(b.MinorScore);
                          break;
                      case SortStatus.MinorDecline:
                          val = b.MinorScore.CompareTo(a.MinorScore);
                          break;
                      case SortStatus.MiniRaise:
                          val = a.MiniScore.CompareTo(b.MiniScore);
                          break;
                      case SortStatus.MiniDecline:
                          val = b.MiniScore.CompareTo(a.MiniScore);
                          break;
                      default:
                          break;
                  }
                  return val;
              }));
        }
        
        /// <summary>
        /// Resizes both scroll contents to row height times row count, for example 80 * 25 = 2000.
        /// It then invalidates every pooled row, applies any pending sort and lays out both views
        /// again. The portrait view is laid out only when m_ScrollRectV is assigned.
        /// </summary>
        private void _RefreshRoomList()
        {
            // Row count is taken before sorting, and sorting never changes it.
            int count = _roomInfoShowLst.Count;
            _iTotalIndex = count;
            // The landscape content height is the height of pool row 0 times the row count, so 25
            // rows of height 80 give 2000.
            m_ScrollRect.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, _roomInfoItemLst[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.content.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, _roomInfoItemLstV[0].GetComponent<RectTransform>().sizeDelta.y * _iTotalIndex);
            }
            // Resets the stored top rows, so the early-exit check in the scroll handlers cannot
            // skip this layout.
            _iCurIndex = -1;
            _iCurIndexV = -1;

            // Index -1 marks a row as showing nothing. That defeats the scroll handler's "already
            // at this index" exit and forces every row to be refreshed.
            for (int i = 0; i < _roomInfoItemLst.Count; i++)
            {
                _roomInfoItemLst[i].Index = -1;
            }
            for (int i = 0; i < _roomInfoItemLstV.Count; i++)
            {
                _roomInfoItemLstV[i].Index = -1;
            }
            // Sorting happens before layout, so rows read the list in its new order.
            _ApplyWillSortStatus();
            // The handler is called directly with the current position, because no scroll event
            // fires when only the data changes.
            _ScrollRectOnValueChangedCallbackBkc(m_ScrollRect.normalizedPosition);
            if (m_ScrollRectV != null)
            {
                _ScrollRectOnValueChangedCallbackBkcV(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Empties only the shown list, then refreshes, which hides every row and sets the content
        /// height to 0. _roomInfobothLst keeps its rooms, so an empty search text restores them.
        /// </summary>
        private void _ClearRoomList()
        {
            if (_roomInfoShowLst != null)
            {
                _roomInfoShowLst.Clear();
            }
            _RefreshRoomList();
        }

        /// <summary>
        /// Replaces both room lists with new RoomInfo objects built from roomUnit, with null
        /// treated as an empty list, then refreshes the view. The first call also creates the lists
        /// and copies the serialized row arrays into the pools; a null portrait array leaves the
        /// portrait pool empty.
        /// </summary>
        private void _RefreshPageData(Dragons5Proto.RoomUnit[] roomUnit)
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
                _roomInfoItemLst = new List<UIRoomDragonPageItem>();
                for (int i = 0; i < m_DataItems.Length; i++)
                {
                    _roomInfoItemLst.Add(m_DataItems[i]);
                }
            }
            if (_roomInfoItemLstV == null)
            {
                _roomInfoItemLstV = new List<UIRoomDragonPageItem>();
                if (m_DataItemsV != null)
                {
                    for (int i = 0; i < m_DataItemsV.Length; i++)
                    {
                        _roomInfoItemLstV.Add(m_DataItemsV[i]);
                    }
                }
            }
            // Cleared before the rebuild, so rooms from an earlier list never carry over.
            _roomInfoShowLst.Clear();
            _roomInfobothLst.Clear();
            if (roomUnit != null)
            {
                for (int i = 0; i < roomUnit.Length; i++)
                {
                    RoomInfo tmp = new RoomInfo();
                    tmp.roomId = roomUnit[i].roomId;
                    tmp.playerName = roomUnit[i].playerName;
                    tmp.MinorScore = roomUnit[i].MinorScore;
                    tmp.MiniScore = roomUnit[i].MiniScore;
                    tmp.canPlay = roomUnit[i].bIsCanPlay;
                    _roomInfobothLst.Add(tmp);
                }
            }
            // The shown list starts as an unfiltered copy of the new data; OnRefreshButton empties
            // the search boxes before this is called.
            _roomInfobothLst.ForEach(delegate (RoomInfo a)
            {
                _roomInfoShowLst.Add(a);
            });
            _RefreshRoomList();
        }

        /// <summary>
        /// Handles global event 37. It casts res to Dragons5RoomListEvent, so a payload of any
        /// other type throws here. It splits the combined key, rebuilds the tabs and highlights,
        /// animates the counters, empties the search, loads the rooms, updates the chips, fires
        /// event 18 and may show a message.
        /// </summary>
        private void OnRefreshButton(int eventid, object res)
        {
            Dragons5RoomListEvent msg = (Dragons5RoomListEvent)res;
            SC_SUBS_QUERY_ROOMLIST jsonWelfareData = msg.roomList;
            // Resets the sort arrows and clears the shown rows, so the new data is shown in
            // ascending room-number order.
            _ReSetSortStateForButtons();
            // Splits the combined key: 5003 gives tier 5003 / 1000 = 5 and level 5003 - 5000 = 3.
            _iRoomTypeIndex = jsonWelfareData.roomType / 1000;
            _iJackpotIndex = jsonWelfareData.roomType - _iRoomTypeIndex * 1000;
            // Stays 0 when the tier is not in roomTypeList, in which case the first tier's levels
            // are used for the level tabs.
            int matchIndex = 0;
            if (jsonWelfareData.roomTypeList != null)
            {
                _RefreshRoomTypeButtons(jsonWelfareData.roomTypeList);
                for (int i = 0; i < jsonWelfareData.roomTypeList.Length; i++)
                {
                    if (jsonWelfareData.roomTypeList[i] == _iRoomTypeIndex)
                    {
                        matchIndex = i;
                        break;
                    }
                }
            }
            // The level data and tabs are replaced only when an entry exists for the matched tier;
            // otherwise the previous ones stay.
            if (jsonWelfareData.jackpotRoomType != null && jsonWelfareData.jackpotRoomType.Length > matchIndex
                )
            {
                _jackpotLst = jsonWelfareData.jackpotRoomType;
                _RefreshJackpotButtons(jsonWelfareData.jackpotRoomType[matchIndex].jackpotList);
            }
            // Runs after the tabs are rebuilt, so the highlight compares against the new tab
            // names.
            _RefreshJackpotIndexButtonSpriteBg();
            _bigJackpotTextJump(jsonWelfareData.GrandScore);
            _majorTextJump(jsonWelfareData.MajorScore);
            // Setting InputField.text fires onValueChanged, so _onRoomIDChanged runs against the
            // old lists before the new data is loaded.
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }

            _RefreshPageData(jsonWelfareData.roomList);
            m_PlayerChipsText.text = Grouped(msg.roomList.showJetton);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = Grouped(msg.roomList.showJetton);
            }
            // Raises global event 18 with no payload once the page holds the new data.
            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
            // A non-empty willShowMessage is shown through the UITipsPage on the object returned
            // by bax(zx(), false). Nothing happens if that object is null or lacks the component.
            if (!string.IsNullOrEmpty(jsonWelfareData.willShowMessage))
            {
                GameObject dialogGo = bax(zx(), false);

                if (dialogGo != null)
                {
                    UITipsPage uiTipsPage = dialogGo.GetComponent<UITipsPage>();
                    if (uiTipsPage)
                    {
                        uiTipsPage.SetContent(jsonWelfareData.willShowMessage, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Highlights the tier and level tabs whose object names equal the selected numbers as
        /// text. With _iRoomTypeIndex 10, the tab named "10" is lit and every other tier tab is
        /// dimmed.
        /// </summary>
        private void _RefreshJackpotIndexButtonSpriteBg()
        {
            if (_roomTypeButtons != null)
            {
                for (int i = 0; i < _roomTypeButtons.Length; i++)
                {
                    _setTabButtonColor(_roomTypeButtons[i], _roomTypeButtons[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }
            if (_roomTypeButtonsV != null)
            {
                for (int i = 0; i < _roomTypeButtonsV.Length; i++)
                {
                    _setTabButtonColor(_roomTypeButtonsV[i], _roomTypeButtonsV[i] != null && _roomTypeButtonsV[i].name.Equals(_iRoomTypeIndex.ToString()));
                }
            }

            if (_jackpotButtons != null)
            {
                // Stops at the first empty slot, so only the tabs filled in order from 0 are
                // updated.
                for (int i = 0; i < _jackpotButtons.Length && _jackpotButtons[i] != null; i++)
                {
                    _setTabButtonColor(_jackpotButtons[i], _jackpotButtons[i].name.Equals(_iJackpotIndex.ToString()));
                }
            }
            if (_jackpotButtonsV != null)
            {
                for (int i = 0; i < _jackpotButtonsV.Length && _jackpotButtons[i] != null; i++)
                {
                    _setTabButtonColor(_jackpotButtonsV[i], _jackpotButtonsV[i] != null && _jackpotButtonsV[i].name.Equals(_iJackpotIndex.ToString()));
                }
            }
        }

        /// <summary>
        /// Toggles the room-number sort between descending and ascending and mirrors the arrow onto
        /// the portrait button. It then re-lays out the current rows without querying the server.
        /// </summary>
        private void _onClickedSortNoNumButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            Transform arrowTransform = m_SortNoButton.transform.GetChild(0).GetChild(0);
            // Reads the quaternion's x component. From the reset arrow (x = 0), a click flips the
            // arrow and chooses descending; once x reads 1 after Euler(180, 0, 0), the next click
            // resets the arrow and chooses ascending.
            if (arrowTransform.localRotation.x != 1)
            {
                arrowTransform.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = SortStatus.NumDecline;
            }
            else
            {
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = SortStatus.NumRaise;
            }
            if (m_SortNoButtonV != null)
            {
                // Both layouts show the same direction, because the portrait arrow copies the
                // landscape rotation.
                m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = arrowTransform.localRotation;
            }
            // The refresh applies _willSortStatus through _ApplyWillSortStatus.
            _RefreshRoomList();
        }

        /// <summary>
        /// Same toggle as the room-number sort, keyed on player name.
        /// </summary>
        private void _onClickedSortNameButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            Transform arrowTransform = m_SortNameButton.transform.GetChild(0).GetChild(0);
            if (arrowTransform.localRotation.x != 1)
            {
                arrowTransform.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = SortStatus.NameDecline;
            }
            else
            {
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = SortStatus.NameRaise;
            }
            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = arrowTransform.localRotation;
            }
            _RefreshRoomList();
        }

        /// <summary>
        /// Same toggle, keyed on MinorScore.
        /// </summary>
        private void _onClickedSortMinorButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            Transform arrowTransform = m_SortMinorButton.transform.GetChild(0).GetChild(0);
            if (arrowTransform.localRotation.x != 1)
            {
                arrowTransform.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = SortStatus.MinorDecline;
            }
            else
            {
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = SortStatus.MinorRaise;
            }
            if (m_SortMinorButtonV != null)
            {
                m_SortMinorButtonV.transform.GetChild(0).GetChild(0).localRotation = arrowTransform.localRotation;
            }
            _RefreshRoomList();
        }

        /// <summary>
        /// Same toggle, keyed on MiniScore.
        /// </summary>
        private void _onClickedSortMiniButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            Transform arrowTransform = m_SortMiniButton.transform.GetChild(0).GetChild(0);
            if (arrowTransform.localRotation.x != 1)
            {
                arrowTransform.localRotation = Quaternion.Euler(180, 0, 0);
                _willSortStatus = SortStatus.MiniDecline;
            }
            else
            {
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                _willSortStatus = SortStatus.MiniRaise;
            }
            if (m_SortMiniButtonV != null)
            {
                m_SortMiniButtonV.transform.GetChild(0).GetChild(0).localRotation = arrowTransform.localRotation;
            }
            _RefreshRoomList();
        }

        /// <summary>
        /// Empties the view and the search boxes, resets the sort to ascending room number, then
        /// asks the server again for the current tier and level. The new rows arrive through event
        /// 37.
        /// </summary>
        private void _onClickedRefreshListButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            // Cleared first, so the old rows disappear while the request is pending.
            _ClearRoomList();
            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.text = string.Empty;
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.text = string.Empty;
            }
            // Also clears the list again, after the search boxes have been emptied.
            _ReSetSortStateForButtons();
            // Validates the level and sends the request with the current selection.
            _ChangeExistRoomList();
        }

        /// <summary>
        /// Turns every sort arrow back to unflipped in both layouts, sets the next sort to
        /// ascending room number and empties the shown rows. If a button lacks the child-of-child
        /// arrow, GetChild throws; the error is logged, and the steps after it, including the sort
        /// reset, are skipped.
        /// </summary>
        private void _ReSetSortStateForButtons()
        {
            try
            {
                // The arrow is the first child of the button's first child, and the sort click
                // handlers use the same path.
                Transform arrowTransform = m_SortNoButton.transform.GetChild(0).GetChild(0);
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortNoButtonV != null)
                {
                    m_SortNoButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }
                arrowTransform = m_SortNameButton.transform.GetChild(0).GetChild(0);
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortNameButtonV != null)
                {
                    m_SortNameButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }
                arrowTransform = m_SortMinorButton.transform.GetChild(0).GetChild(0);
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortMinorButtonV != null)
                {
                    m_SortMinorButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }
                arrowTransform = m_SortMiniButton.transform.GetChild(0).GetChild(0);
                arrowTransform.localRotation = Quaternion.Euler(0, 0, 0);
                if (m_SortMiniButtonV != null)
                {
                    m_SortMiniButtonV.transform.GetChild(0).GetChild(0).localRotation = Quaternion.Euler(0, 0, 0);
                }
                // Takes effect on the next _RefreshRoomList, which _ClearRoomList triggers
                // immediately.
                _willSortStatus = SortStatus.NumRaise;
                _ClearRoomList();
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError("Error at refresh. " + ex.Message);
            }
        }

        /// <summary>
        /// Plays the click sound and opens the bank page through OpenBankPage, which comes from the
        /// static PageManager import.
        /// </summary>
        private void _onClickedBankButton()
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            OpenBankPage(false);
        }

        /// <summary>
        /// Sound and status refresh happen only when a UIRoomSlotMachine instance exists; otherwise
        /// the click does nothing.
        /// </summary>
        private void _onClickedHomeButton()
        {
            if (UIRoomSlotMachine.GetInstance())
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
                UIRoomSlotMachine.GetInstance().RefreshGameStatus();
            }
        }

        /// <summary>
        /// Selects a tier from its tab, updates the highlights, clears the rows and requests that
        /// tier's list.
        /// </summary>
        private void _onClickedRoomTypeButton(int index)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            _iRoomTypeIndex = index;
            // Setting -1 makes _ChangeExistRoomList fall back to the first level listed for the
            // new tier, when the tier is present in _jackpotLst.
            _iJackpotIndex = -1;
            _RefreshJackpotIndexButtonSpriteBg();
            _ClearRoomList();
            _ChangeExistRoomList();
        }

        /// <summary>
        /// Selects a jackpot level. If the level is not in the current tier's allowed list,
        /// _ChangeExistRoomList replaces it with the first listed level before the request is sent.
        /// </summary>
        private void _onClickedJackpotButton(int index)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
            _iJackpotIndex = index;
            _RefreshJackpotIndexButtonSpriteBg();
            _ClearRoomList();
            _ChangeExistRoomList();
        }

        
        
        /// <summary>
        /// Counts the Major display up or down from its current value to newValue over JumpTime,
        /// writing floored whole numbers to both layouts on every tween step.
        /// </summary>
        private void _majorTextJump(long newValue)
        {
            if (_majorTextJumpTw != null)
            {
                _majorTextJumpTw.Kill();
            }
            // long.TryParse sets num to 0 when the text is not a whole number, so an empty or
            // formatted display starts from 0.
            long num = 0;
            long.TryParse(m_MajorText.text, out num);
            // When a portrait text exists, its parsed value replaces the landscape one as the
            // start value.
            if (m_MajorTextV != null)
            {
                long.TryParse(m_MajorTextV.text, out num);
            }
            // JumpTime comes from a static import and sets the count-up duration.
            _majorTextJumpTw = DOTween.To(delegate (float x)
            {
                long temp = (long)Mathf.Floor(x);
                m_MajorText.text = temp.ToString();
                if (m_MajorTextV != null)
                {
                    m_MajorTextV.text = temp.ToString();
                }
            }, (float)num, (float)newValue, JumpTime).OnComplete(delegate
            {
                // Drops the reference once finished, so the next call has nothing to kill.
                _majorTextJumpTw = null;
            });
        }

        /// <summary>
        /// Same count-up as the Major counter, applied to the Grand display and its own tween.
        /// </summary>
        private void _bigJackpotTextJump(long newValue)
        {
            if (_grandTextJumpTw != null)
            {
                _grandTextJumpTw.Kill();
            }
            long num = 0;
            long.TryParse(m_GrandText.text, out num);
            if (m_GrandTextV != null)
            {
                long.TryParse(m_GrandTextV.text, out num);
            }
            _grandTextJumpTw = DOTween.To(delegate (float x)
            {
                long temp = (long)Mathf.Floor(x);
                m_GrandText.text = temp.ToString();
                if (m_GrandTextV != null)
                {
                    m_GrandTextV.text = temp.ToString();
                }
            }, (float)num, (float)newValue, JumpTime).OnComplete(delegate
            {
                _grandTextJumpTw = null;
            });
        }

        /// <summary>
        /// Filters the shown rows by room-id prefix. The value "12" keeps rooms 12, 120 and 1234
        /// but not 312. An empty value restores every room from _roomInfobothLst. The current sort
        /// is applied again by the refresh.
        /// </summary>
        private void _onRoomIDChanged(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                // Equal counts are taken to mean that no filter is active, so nothing is rebuilt.
                if (_roomInfoShowLst.Count == _roomInfobothLst.Count)
                {
                    return;
                }
                _roomInfoShowLst.Clear();
                _roomInfobothLst.ForEach(delegate (RoomInfo a)
               {
                   _roomInfoShowLst.Add(a);
               });
            }
            else
            {
                // FindAll returns a new list, which replaces _roomInfoShowLst rather than
                // filtering it in place.
                _roomInfoShowLst = _roomInfobothLst.FindAll(delegate (RoomInfo a)
                {
                    return a.roomId.ToString().StartsWith(value);
                });
            }
            // Rebuilds the layout for the new row count; _ApplyWillSortStatus inside it sorts the
            // filtered list.
            _RefreshRoomList();
        }

        /// <summary>
        /// When the active layout switches, copies the scroll position from the other view and lays
        /// out the newly active one. It does nothing unless both scroll views are assigned.
        /// </summary>
        private void _OnWhirlStateChanged(UIWhirlScp.EN_WhirlForward e)
        {
            if (m_ScrollRect == null || m_ScrollRectV == null)
            {
                return;
            }
            // Switching to horizontal adopts the portrait position; vertical does the reverse
            // below.
            if (e == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                m_ScrollRect.normalizedPosition = m_ScrollRectV.normalizedPosition;
                _ScrollRectOnValueChangedCallbackBkc(m_ScrollRect.normalizedPosition);
            }
            else if (e == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                m_ScrollRectV.normalizedPosition = m_ScrollRect.normalizedPosition;
                _ScrollRectOnValueChangedCallbackBkcV(m_ScrollRectV.normalizedPosition);
            }
        }

        /// <summary>
        /// Subscribes for the object's whole lifetime rather than per enable; OnDestroy removes the
        /// handler.
        /// </summary>
        private void Start()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange += _OnWhirlStateChanged;
            }
        }

        /// <summary>
        /// Prepares the page each time it is shown. It attaches handlers, creates empty lists,
        /// resets the sort and the counters, clears the rows, requests the current list, subscribes
        /// to event 37, starts the refresh timer, shows the account chips and sends the lobby
        /// request.
        /// </summary>
        private void OnEnable()
        {
            _AddEventListener();
            // Must come first among the data steps, because it creates the lists and pools that
            // every later step reads.
            _RefreshPageData(null);
            _curSortStatus = SortStatus.None;
            // No sort is pending until a sort button or a room-list event sets one.
            _willSortStatus = SortStatus.None;
            _bigJackpotTextJump(0);
            _majorTextJump(0);
            _ClearRoomList();
            _RefreshJackpotIndexButtonSpriteBg();
            // Sends the first list request, using key 0 before any level data exists and otherwise
            // the last selection.
            _ChangeExistRoomList();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(37, OnRefreshButton);

            // The first periodic re-request happens RoomListQueryInterval seconds from now.
            _nextQueryRoomList = Time.time + RoomListQueryInterval;
            // Shows the account's coin divided by 100, formatted by Grouped, in both layouts.
            m_PlayerChipsText.text = Grouped(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            if (m_PlayerChipsTextV != null)
            {
                m_PlayerChipsTextV.text = Grouped(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin / 100);
            }
            _QueryRoomListLobbyManager();
        }

        /// <summary>
        /// Detaches everything OnEnable attached. Unity does not call Update on a disabled
        /// behaviour, so the refresh timer stops without being reset.
        /// </summary>
        private void OnDisable()
        {
            // Unsubscribes only if the event hub instance already exists.
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(37, OnRefreshButton);
            }
            _removeEventListener();
        }

        /// <summary>
        /// Asks the lobby for the Five Dragons notice (the lobby word), shown in a message box.
        /// </summary>
        private void _QueryRoomListLobbyManager()
        {
            // Builds the lobby-word request, sets its command id to the Dragons5 value, serialises
            // it with JsonUtility and sends the JSON.
            ClientProto.CS_SUBS_LOBBY_WORD_7POKER tmp = new ClientProto.CS_SUBS_LOBBY_WORD_7POKER();
            tmp.cmd = (int)ClientProto.CommandId.CMD_LOBBY_WORD_DRAGONS5;
            string json = UnityEngine.JsonUtility.ToJson(tmp);
            NetWorkManager.Send(json, false);
        }

        /// <summary>
        /// Re-requests the current tier and level every RoomListQueryInterval seconds while the page is
        /// enabled.
        /// </summary>
        private void Update()
        {
            // The -1 check keeps the timer off until OnEnable has scheduled it.
            if (_nextQueryRoomList < Time.time && _nextQueryRoomList != -1)
            {
                _nextQueryRoomList = Time.time + RoomListQueryInterval;
                _ChangeExistRoomList();
            }
        }

        /// <summary>
        /// Virtual scrolling for the landscape list. It turns the content offset into a top row,
        /// rotates the pool so that element 0 shows that row, and gives each following element the
        /// next row. Pool rows past the end of the list are hidden.
        /// </summary>
        private void _ScrollRectOnValueChangedCallbackBkc(Vector2 _pos)
        {
            if (_pos.y < float.MinValue)
            {
                return;
            }
            if (1 - _pos.y < float.MinValue)
            {
                return;
            }
            // The fraction of the content scrolled past: an offset of 800 in content 4000 tall
            // gives 0.2.
            float rate = m_ScrollRect.content.localPosition.y / m_ScrollRect.content.sizeDelta.y;
            // The top row is the row count times that fraction, truncated: 50 rows times 0.2 gives
            // row 10.
            int index = (int)((_iTotalIndex) * rate);
            if (index == _iCurIndex)
            {
                return;
            }
            // With more rows than pool entries, the top row is clamped to the range 0 to
            // _iTotalIndex - 2, so with 50 rows a computed 60 becomes 48.
            if (_roomInfoShowLst.Count > _roomInfoItemLst.Count
                )
            {
                index = index < 0 ? 0 : index;
                index = index > _iTotalIndex - 2 ? _iTotalIndex - 2 : index;
            }
            else
            {
                // When the pool can hold every row, the list always starts at row 0.
                index = 0;
            }
            // Pool element 0 holds the row it last showed; -1 after a refresh forces a full pass.
            int rawIndex = _roomInfoItemLst[0].Index;
            if (rawIndex == index && rawIndex != -1)
            {
                return;
            }
            // Scrolling up moves elements from the end to the front, one per row. Going from row
            // 10 to row 7 moves 3 elements, so rows already drawn keep their data.
            if (rawIndex > index)
            {
                int aimCount = rawIndex - index;
                int lastIndex = _roomInfoItemLst.Count - 1;
                while (aimCount > 0)
                {
                    UIRoomDragonPageItem obj = _roomInfoItemLst[lastIndex];
                    _roomInfoItemLst.RemoveAt(lastIndex);
                    _roomInfoItemLst.Insert(0, obj);
                    aimCount--;
                }
            }
            else if (rawIndex < index)
            {
                // Scrolling down moves elements from the front to the end, one per row of
                // movement.
                int aimCount = index - rawIndex;
                int lastIndex = _roomInfoItemLst.Count - 1;
                while (aimCount > 0)
                {
                    UIRoomDragonPageItem obj = _roomInfoItemLst[0];
                    _roomInfoItemLst.Insert(_roomInfoItemLst.Count, obj);
                    _roomInfoItemLst.RemoveAt(0);
                    aimCount--;
                }
            }
            // Pool element i shows row index + i; index advances only while rows remain.
            for (int i = 0; i < _roomInfoItemLst.Count; i++)
            {
                int tmp = index;
                if (0 <= tmp && tmp < _roomInfoShowLst.Count)
                {
                    // Position and activation are updated only when Refresh returns true;
                    // otherwise the row keeps its current placement.
                    if (_roomInfoItemLst[i].Refresh(tmp, _roomInfoShowLst[tmp]))
                    {
                        // Places the row by its list position: row 3 with height 80 goes to y =
                        // -(80 * 3) - 26 = -266, at x 510.
                        _roomInfoItemLst[i].GetComponent<RectTransform>().localPosition = new Vector2(510, -_roomInfoItemLst[i].GetComponent<RectTransform>().sizeDelta.y * index - 26);
                        _roomInfoItemLst[i].gameObject.SetActive(true);
                    }
                    index++;
                }
                else
                {
                    // Rows past the end of the list are hidden.
                    _roomInfoItemLst[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Portrait version of the virtual scroll, reading the content's anchoredPosition and
        /// placing rows at x 0 with no vertical offset. It returns early when the normalized y lies
        /// outside 0 to 1.
        /// </summary>
        private void _ScrollRectOnValueChangedCallbackBkcV(Vector2 _pos)
        {
            if (_pos.y < 0.0)
            {
                return;
            }
            if (1 - _pos.y < 0.0)
            {
                return;
            }
            // An empty list gives content height 0; returning here keeps the ratio below from
            // dividing by 0.
            if (m_ScrollRectV.content.sizeDelta.y == 0)
            {
                return;
            }
            // The same fraction as in landscape: an anchored y of 400 in content 2000 tall gives
            // 0.2.
            float rate = (m_ScrollRectV.content.anchoredPosition.y) / m_ScrollRectV.content.sizeDelta.y;
            int index = (int)((_iTotalIndex) * rate);
            if (index == _iCurIndexV)
            {
                return;
            }
            if (_roomInfoShowLst.Count > _roomInfoItemLstV.Count
                )
            {
                index = index < 0 ? 0 : index;
                index = index > _iTotalIndex - 2 ? _iTotalIndex - 2 : index;
            }
            else
            {
                index = 0;
            }
            int rawIndex = _roomInfoItemLstV[0].Index;
            if (rawIndex == index && rawIndex != -1)
            {
                return;
            }
            if (rawIndex > index)
            {
                int aimCount = rawIndex - index;
                int lastIndex = _roomInfoItemLstV.Count - 1;
                while (aimCount > 0)
                {
                    UIRoomDragonPageItem obj = _roomInfoItemLstV[lastIndex];
                    _roomInfoItemLstV.RemoveAt(lastIndex);
                    _roomInfoItemLstV.Insert(0, obj);
                    aimCount--;
                }
            }
            else if (rawIndex < index)
            {
                int aimCount = index - rawIndex;
                int lastIndex = _roomInfoItemLstV.Count - 1;
                while (aimCount > 0)
                {
                    UIRoomDragonPageItem obj = _roomInfoItemLstV[0];
                    _roomInfoItemLstV.Insert(_roomInfoItemLstV.Count, obj);
                    _roomInfoItemLstV.RemoveAt(0);
                    aimCount--;
                }
            }
            for (int i = 0; i < _roomInfoItemLstV.Count; i++)
            {
                int tmp = index;
                if (0 <= tmp && tmp < _roomInfoShowLst.Count)
                {
                    if (_roomInfoItemLstV[i].Refresh(tmp, _roomInfoShowLst[tmp]))
                    {
                        // Row n sits at y = -(height * n), so row 2 of height 90 is at -180.
                        _roomInfoItemLstV[i].GetComponent<RectTransform>().localPosition = new Vector2(0, -_roomInfoItemLstV[i].GetComponent<RectTransform>().sizeDelta.y * index);
                        _roomInfoItemLstV[i].gameObject.SetActive(true);
                    }
                    index++;
                }
                else
                {
                    _roomInfoItemLstV[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Runs on every OnEnable and pairs with _removeEventListener in OnDisable, so each handler
        /// is attached once per enabled period.
        /// </summary>
        private void _AddEventListener()
        {
            if (m_BankButton != null)
            {
                m_BankButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedBankButton));
            }
            if (m_BankButtonV != null)
            {
                m_BankButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedBankButton));
            }

            if (m_HomeButton != null)
            {
                m_HomeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedHomeButton));
            }
            if (m_HomeButtonV != null)
            {
                m_HomeButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedHomeButton));
            }

            if (m_TranButton != null)
            {
                // OpenCashPage is bound on whatever UIRoomSlotMachine instance exists at bind
                // time, so that instance must exist when the page is enabled.
                m_TranButton.onClick.AddListener(new UnityEngine.Events.UnityAction(UIRoomSlotMachine.GetInstance().OpenCashPage));
            }
            if (m_TranButtonV != null)
            {
                m_TranButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(UIRoomSlotMachine.GetInstance().OpenCashPage));
            }

            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<Vector2>(_ScrollRectOnValueChangedCallbackBkc));
            }
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<Vector2>(_ScrollRectOnValueChangedCallbackBkcV));
            }

            if (m_SortNoButton != null)
            {
                m_SortNoButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortNoNumButton));
            }
            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortNoNumButton));
            }

            if (m_SortNameButton != null)
            {
                m_SortNameButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortNameButton));
            }
            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortNameButton));
            }

            if (m_SortMinorButton != null)
            {
                m_SortMinorButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortMinorButton));
            }
            if (m_SortMinorButtonV != null)
            {
                m_SortMinorButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortMinorButton));
            }

            if (m_SortMiniButton != null)
            {
                m_SortMiniButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortMiniButton));
            }
            if (m_SortMiniButtonV != null)
            {
                m_SortMiniButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedSortMiniButton));
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedRefreshListButton));
            }
            if (m_RefreshButtonV != null)
            {
                m_RefreshButtonV.onClick.AddListener(new UnityEngine.Events.UnityAction(_onClickedRefreshListButton));
            }

            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<string>(_onRoomIDChanged));
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<string>(_onRoomIDChanged));
            }
        }

        /// <summary>
        /// Detaches the handlers _AddEventListener attached. A new delegate with the same target
        /// and method compares equal, so RemoveListener finds the original.
        /// </summary>
        private void _removeEventListener()
        {
            if (m_BankButton != null)
            {
                m_BankButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedBankButton));
            }
            if (m_BankButtonV != null)
            {
                m_BankButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedBankButton));
            }

            if (m_HomeButton != null)
            {
                m_HomeButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedHomeButton));
            }
            if (m_HomeButtonV != null)
            {
                m_HomeButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedHomeButton));
            }

            if (m_TranButton != null)
            {
                // The transfer listener is bound to another object's method, so these buttons are
                // cleared with RemoveAllListeners instead.
                m_TranButton.onClick.RemoveAllListeners();
            }
            if (m_TranButtonV != null)
            {
                m_TranButtonV.onClick.RemoveAllListeners();
            }

            if (m_ScrollRect != null)
            {
                m_ScrollRect.onValueChanged.RemoveListener(new UnityEngine.Events.UnityAction<Vector2>(_ScrollRectOnValueChangedCallbackBkc));
            }
            if (m_ScrollRectV != null)
            {
                m_ScrollRectV.onValueChanged.RemoveListener(new UnityEngine.Events.UnityAction<Vector2>(_ScrollRectOnValueChangedCallbackBkcV));
            }

            if (m_SortNoButton != null)
            {
                m_SortNoButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortNoNumButton));
            }
            if (m_SortNoButtonV != null)
            {
                m_SortNoButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortNoNumButton));
            }

            if (m_SortNameButton != null)
            {
                m_SortNameButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortNameButton));
            }
            if (m_SortNameButtonV != null)
            {
                m_SortNameButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortNameButton));
            }

            if (m_SortMinorButton != null)
            {
                m_SortMinorButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortMinorButton));
            }
            if (m_SortMinorButtonV != null)
            {
                m_SortMinorButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortMinorButton));
            }

            if (m_SortMiniButton != null)
            {
                m_SortMiniButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortMiniButton));
            }
            if (m_SortMiniButtonV != null)
            {
                m_SortMiniButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedSortMiniButton));
            }

            if (m_RefreshButton != null)
            {
                m_RefreshButton.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedRefreshListButton));
            }
            if (m_RefreshButtonV != null)
            {
                m_RefreshButtonV.onClick.RemoveListener(new UnityEngine.Events.UnityAction(_onClickedRefreshListButton));
            }

            if (m_TableIdSearchInputField != null)
            {
                m_TableIdSearchInputField.onValueChanged.RemoveListener(new UnityEngine.Events.UnityAction<string>(_onRoomIDChanged));
            }
            if (m_TableIdSearchInputFieldV != null)
            {
                m_TableIdSearchInputFieldV.onValueChanged.RemoveListener(new UnityEngine.Events.UnityAction<string>(_onRoomIDChanged));
            }
            // Clears the dynamically built tab listeners as well; the next room-list event binds
            // them again through the tab refresh methods.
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
        /// Removes the orientation handler that Start added.
        /// </summary>
        private void OnDestroy()
        {
            if (m_UIWhirlScp != null)
            {
                m_UIWhirlScp.onWhirlChange -= _OnWhirlStateChanged;
            }
        }
    }

}
