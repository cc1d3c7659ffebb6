/*
 * Drives a lobby screen that lists slot games in a horizontal and a vertical layout and opens the
 * page for a chosen game. Awake prunes the item arrays once, and OnEnable clears the cached list
 * and starts polling LobbyManager for slot info. OnGetSlotListRsp fills _slotGameList, which
 * RefreshGameView uses to show or hide each item by its object name. TrySelectGameItem and
 * InitAndAutoOpenPage route to the per-game Open methods, which first let CheckToDownload gate the
 * page. A successful open stops polling; RefreshGameStatus and OnEnable restart it, while
 * ResetGamePage and OnDestroy release the cached pages and listeners.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Evrolia;
using ClientProto;

/// <summary>
/// Every horizontal member has a vertical twin, and each step below handles both sets, skipping any
/// reference that is null.
/// </summary>
internal sealed class UIRoomSlotMachine : MonoBehaviour
{
    /// <summary>
    /// Update sends requests only while the status is None, and the shown code assigns only None,
    /// so polling is governed by _nextRequreTime alone.
    /// </summary>
    private enum EN_STATUS
    {
        None,
        FiveDragon,
    }
    [Header("Horizontal")]
    [SerializeField]
    private Button m_CloseButton;
    [SerializeField]
    private Button m_BankButton;

    [SerializeField]
    private GameObject m_GameListRoot;
    [SerializeField]
    private ViewForDragons m_DragonScroll;
    [SerializeField]
    private UIRoomSlotMachineItem[] m_SlotMachineItemArray;

    [Header("Vertical")]
    [Space(10)]
    [SerializeField]
    private Button m_CloseButtonV;
    [SerializeField]
    private Button m_BankButtonV;

    [SerializeField]
    private GameObject m_GameListRootV;
    [SerializeField]
    private ViewForDragons m_DragonScrollV;
    [SerializeField]
    private UIRoomSlotMachineItem[] m_SlotMachineItemArrayV;

    /// <summary>
    /// Event id used both to subscribe in InitAndAutoOpenPage and to unsubscribe in OnDestroy, so
    /// the two must stay equal.
    /// </summary>
    private const int EVENT_GET_SLOT_LIST_RSP = 35;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so GetInstance returns null while no screen object is
    /// alive.
    /// </summary>
    private static UIRoomSlotMachine _instance;

    /// <summary>
    /// Keyed by game id string; filled only from server responses and emptied in OnEnable, so
    /// entries absent from later responses stay until the screen is re-enabled.
    /// </summary>
    private Dictionary<string, ClientProto.SoltUnitInfo> _slotGameList = new Dictionary<string, SoltUnitInfo>();
    /// <summary>
    /// Seconds to wait after a response before polling again, e.g. a response at 102 schedules the
    /// next request at 142.
    /// </summary>
    private float _requreGameListClipTime = 40.0f;
    private float _messageWaiteTime = 5.0f; //request message backup interval
    /// <summary>
    /// < 0 stop
    /// </summary>
    private float _nextRequreTime = -1.0f; //request message interval
    /// <summary>
    /// Update checks this together with _nextRequreTime before sending a request.
    /// </summary>
    private EN_STATUS _enCurGameStatus = EN_STATUS.None;

    private GameObject _dragonPageGo;
    private GameObject _cashcovePageGo;
    private GameObject _sdDeluxePageGo;
    private GameObject _superDragonPageGo;
    private GameObject _birdpartyPageGo;
    private GameObject _LormelixGemsPageGo;

    /// <summary>
    /// These ids are compared with each item's GameId or name and used as keys into _slotGameList.
    /// </summary>
    internal static readonly string GameDragonId = "17";
    internal static readonly string GameCashCoveId = "18";
    internal static readonly string GameSuperDragonId = "19";
    internal static readonly string GameSuperDragonDeluxeId = "20";
    internal static readonly string GameLormelixGemsID = "25";
    /// <summary>
    /// Page type opened by OpenDragon; holding it lets a repeated open of the same type return at
    /// once and lets ResetGamePage release it.
    /// </summary>
    private string _pageOpenByGameIDStr = null;

    /// <summary>
    /// Both values are placed into the localized open-room tips text in InitAndAutoOpenPage.
    /// </summary>
    private string _showTipsLeft = "1";
    private string _showTipsRight = "100";

    /// <summary>
    /// Cached copy of LoginManager.HotGameIds as strings; when empty, every game in a response is
    /// accepted.
    /// </summary>
    private List<string> tempCurGameIdFromServer = new List<string>();

    internal static UIRoomSlotMachine GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Runs after Awake and OnEnable; wires both orientations' buttons, which OnDestroy unwires
    /// with the same handlers.
    /// </summary>
    void Start()
    {
        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(mt.LobbyBgm);
        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_LOBBY), true);
        if (m_CloseButton != null)
        {
            m_CloseButton.onClick.AddListener(OnClickClose);
        }
        if (m_CloseButtonV != null)
        {
            m_CloseButtonV.onClick.AddListener(OnClickClose);
        }
        // MyStart is called before ScrollToPage so the scroll view is prepared before it moves to
        // page 1.
        if (m_DragonScroll != null)
        {
            m_DragonScroll.MyStart();
            m_DragonScroll.ScrollToPage(1);
        }
        if (m_DragonScrollV != null)
        {
            m_DragonScrollV.MyStart();
            m_DragonScrollV.ScrollToPage(1);
        }

        if (m_BankButton != null)
        {
            m_BankButton.onClick.AddListener(OpenBankPage);
        }
        if (m_BankButtonV != null)
        {
            m_BankButtonV.onClick.AddListener(OpenBankPage);
        }
    }

    /// <summary>
    /// Example: with _nextRequreTime at 100, a frame at 100 sends a request and sets the retry time
    /// to 105; a response before then moves it to 40 seconds later instead.
    /// </summary>
    void Update()
    {
        // The comparison is with -1 exactly, the value TrySelectGameItem writes to stop polling.
        if (_nextRequreTime != -1 && Time.time >= _nextRequreTime
            && _enCurGameStatus == EN_STATUS.None)
        { //request message
            Singleton<LobbyManager>.GetInstance().RequestLobbySlotInfo();
            _nextRequreTime = Time.time + _messageWaiteTime;
        }
    }

    private void OnEnable()
    {
        PageManager.bas(PageManager.LeaderboardPage);
        // Clearing first makes RefreshGameView hide every item until a fresh response arrives.
        _slotGameList.Clear();
        RefreshGameView();
        _nextRequreTime = Time.time; // immediately sent message once
    }

    /// <summary>
    /// Awake runs before OnEnable, so items removed here are gone before the first RefreshGameView.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        RefreshRootAnchor();
    }

    /// <summary>
    /// Releases cached pages and detaches every listener added in Start and InitAndAutoOpenPage.
    /// </summary>
    private void OnDestroy()
    {
        _instance = null;
        ResetGamePage();
        if (m_CloseButton != null)
        {
            m_CloseButton.onClick.RemoveListener(OnClickClose);
        }
        if (m_CloseButtonV != null)
        {
            m_CloseButtonV.onClick.RemoveListener(OnClickClose);
        }
        if (m_BankButton != null)
        {
            m_BankButton.onClick.RemoveListener(OpenBankPage);
        }
        if (m_BankButtonV != null)
        {
            m_BankButtonV.onClick.RemoveListener(OpenBankPage);
        }

        // Singletons are touched only when GetInstanceWithoutCreate returns an existing instance.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(EVENT_GET_SLOT_LIST_RSP, OnGetSlotListRsp);
        }
        if (SoundManager.GetInstanceWithoutCreate() != null)
        {
            SoundManager.GetInstanceWithoutCreate().playLoopBackgroundingEffectSound(mt.LobbyBgm, true);
        }
    }

    /// <summary>
    /// Filters an item array so only the active variant of the Five Dragon and Cash Cove items
    /// remains, and returns the survivors activated.
    /// </summary>
    private UIRoomSlotMachineItem[] AdjustGameItemVisiable(UIRoomSlotMachineItem[] _items)
    {
        // Working on a copy keeps indexes aligned with _items while entries are replaced by null;
        // removal waits until after the loop.
        List<UIRoomSlotMachineItem> dealItems = new List<UIRoomSlotMachineItem>(_items);
        // 是否开启新游戏
        GameDefine.GameId[] iddragon = new GameDefine.GameId[] { GameDefine.GameId.SlotMachine, GameDefine.GameId.FiveDragonNew };
        // Index 0 is the old game and index 1 the new one, so exactly one of each pair is marked
        // open by the flag.
        bool[] isopendragon = new bool[] { !GameDefine.IsNewFiveDragonOpen, GameDefine.IsNewFiveDragonOpen };
        GameDefine.GameId[] idcash = new GameDefine.GameId[] { GameDefine.GameId.CashCove, GameDefine.GameId.CashCoveNew };
        bool[] isopencash = new bool[] { !GameDefine.IsNewCashCoveOpen, GameDefine.IsNewCashCoveOpen };

        for (int i = 0; i < dealItems.Count; i++)
        {
            if (_items[i].GameId == GameDragonId)
            {
               dealItems[i] =  AdjustItemVisiableAboutGame(_items[i], iddragon, isopendragon);
            }
            else if (_items[i].GameId == GameCashCoveId)
            {
                dealItems[i] = AdjustItemVisiableAboutGame(_items[i], idcash, isopencash);
            }
        }

        // Drops items that AdjustItemVisiableAboutGame destroyed or did not recognize; other games
        // pass through unchanged.
        dealItems.RemoveAll(a => a == null);

        // Survivors are activated here because the pruning step may have deactivated their
        // siblings only.
        dealItems.ForEach(a => a.gameObject.SetActive(true));
        return dealItems.ToArray();
    }

    /// <summary>
    /// Matches the item's object name against the numeric ids, checking from the last entry back to
    /// the first.
    /// </summary>
    private UIRoomSlotMachineItem AdjustItemVisiableAboutGame(UIRoomSlotMachineItem _item, GameDefine.GameId[] _ids, bool[] _isOpen)
    {
        for (int i = _ids.Length - 1; i >= 0; i--)
        {
            if (_item.gameObject.name == ((int)_ids[i]).ToString())
            {
                if (_isOpen[i])
                {
                    // A kept variant is renamed to the first id's number, so later lookups by
                    // item.name use that number whichever variant survived.
                    _item.gameObject.name = ((int)_ids[0]).ToString();
                    return _item;
                }
                _item.gameObject.SetActive(false);
                // Example: with the new Five Dragon open the flags are {false, true}; an item
                // named after the old id hits index 0, is not open, and is destroyed here.
                Destroy(_item.gameObject);
                return null;
            }
        }
        // An item whose name matches neither id returns null and is dropped from the array by the
        // caller.
        return null;
    }

    /// <summary>
    /// For each cached page object, passes that page's constant to PageManager.bas and clears the
    /// reference so the next open creates it again.
    /// </summary>
    void ResetGamePage()
    {
        if (_dragonPageGo != null)
        {
            PageManager.bas(PageManager.va);
            _dragonPageGo = null;
        }
        if (_cashcovePageGo != null)
        {
            PageManager.bas(PageManager.vf);
            _cashcovePageGo = null;
        }
        if (_sdDeluxePageGo != null)
        {
            PageManager.bas(PageManager.vl);
            _sdDeluxePageGo = null;
        }
        if (_superDragonPageGo != null)
        {
            PageManager.bas(PageManager.vi);
            _superDragonPageGo = null;
        }
        if (_birdpartyPageGo != null)
        {
            PageManager.bas(PageManager.vo);
            _birdpartyPageGo = null;
        }
        if (_LormelixGemsPageGo != null)
        {
            PageManager.bas(PageManager.vr);
            _LormelixGemsPageGo = null;
        }

        // Also covers the page type remembered by OpenDragon.
        if (this._pageOpenByGameIDStr != null)
        {
            PageManager.bas(_pageOpenByGameIDStr);
            _pageOpenByGameIDStr = null;
        }
    }

    /// <summary>
    /// Replaces both arrays with their pruned versions, so all later loops see only surviving
    /// items.
    /// </summary>
    private void RefreshRootAnchor()
    {
        m_SlotMachineItemArray = AdjustGameItemVisiable(m_SlotMachineItemArray);
        m_SlotMachineItemArrayV = AdjustGameItemVisiable(m_SlotMachineItemArrayV);
    }

    /// <summary>
    /// Returns the screen to its list state: list roots shown, game pages released, items refreshed
    /// and polling restarted.
    /// </summary>
    internal void RefreshGameStatus()
    {
        // The second assignment at the end repeats this after the other calls have run, so the
        // request is due at the time the method finishes.
        _nextRequreTime = Time.time;

        if (m_GameListRoot != null)
        {
            m_GameListRoot.SetActive(true);
        }
        if (m_GameListRootV != null)
        {
            m_GameListRootV.SetActive(true);
        }
        ResetGamePage();
        RefreshGameView();
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_SlotMachine);
        _enCurGameStatus = EN_STATUS.None;
        Singleton<LobbyManager>.GetInstance().SendCheckBalance();

        _nextRequreTime = Time.time; // immediately sent message once
    }

    /// <summary>
    /// Prepares each item's download script, then reopens a game page or shows a tip, and finally
    /// subscribes to slot list responses.
    /// </summary>
    internal void InitAndAutoOpenPage()
    {
        UIDoItemDownScp script = null;
        if (m_SlotMachineItemArray != null)
        {
            foreach (UIRoomSlotMachineItem item in m_SlotMachineItemArray)
            {
                script = item.GetComponent<UIDoItemDownScp>();
                if (script != null)
                {
                    script.Init();
                }
            }
        }
        if (m_SlotMachineItemArrayV != null)
        {
            foreach (UIRoomSlotMachineItem item in m_SlotMachineItemArrayV)
            {
                script = item.GetComponent<UIDoItemDownScp>();
                if (script != null)
                {
                    script.Init();
                }
            }
        }

        // The go-back name is tested first, so a return from a known game reopens that game before
        // any auto-open id is considered.
        if (Singleton<GameManager>.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_FiveDragon)
        {
            OpenDragon17();
        }
        else if (Singleton<GameManager>.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_CashCove)
        {
            OpenCashCove();
        }
        else if (Singleton<GameManager>.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SDDeluxe)
        {
            OpenSuperDragonDeluxe();
        }
        else if (Singleton<GameManager>.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SuperDragon)
        {
            OpenSuperDragon();
        }
        else if (Singleton<GameManager>.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_BirdParty)
        {
            OpenBirdParty();
        }
        else if (Singleton<GameManager>.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_LormelixGems)
        {
            OpenLormelixGems();
        }
        else if (OpenDragon(Singleton<GameManager>.GetInstance().GetAutoOpenGameId()))
        {
            // After the auto-open id succeeds, an empty string is passed to GameManager.bfm.
            Singleton<GameManager>.GetInstance().bfm(string.Empty);
        }
        else
        {
            // Reached when no page opened; the tip text is the localized format filled with
            // _showTipsLeft and _showTipsRight.
            GameObject tipsPageObj = PageManager.bax(PageManager.zx(), false);
            if (tipsPageObj != null)
            {
                UITipsPage tipsPage = tipsPageObj.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    string tips = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), _showTipsLeft, _showTipsRight);
                    tipsPage.SetContent(tips, 2f);
                }
            }
        }
        // Subscribing after the auto-open means responses are handled only once this method has
        // run.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(EVENT_GET_SLOT_LIST_RSP, OnGetSlotListRsp);
    }

    #region dragon
    /// <summary>
    /// Only the horizontal array is indexed; an out-of-range or negative index does nothing.
    /// </summary>
    internal void OnClickItem(int index)
    {
        if (m_SlotMachineItemArray == null)
        {
            return;
        }
        if (index < 0 || index >= m_SlotMachineItemArray.Length)
        {
            return;
        }
        // Uses the item's object name, which AdjustItemVisiableAboutGame may have rewritten,
        // rather than its GameId.
        TrySelectGameItem(m_SlotMachineItemArray[index].name);
    }

    /// <summary>
    /// An id opens anything only when the server listed it in _slotGameList; unknown ids leave
    /// opened false.
    /// </summary>
    internal void TrySelectGameItem(string _id)
    {
        bool opened=false;
        if (_slotGameList.ContainsKey(_id))
        {
            if (_id == GameDragonId)
            {
                // When the new Five Dragon is enabled, the old id is routed through OpenDragon
                // with the new game's number.
                opened = !GameDefine.IsNewFiveDragonOpen ? OpenDragon17() : OpenDragon(((int)GameDefine.GameId.FiveDragonNew).ToString());
            }
            else if (_id == GameCashCoveId)
            {
                opened = !GameDefine.IsNewCashCoveOpen ? OpenCashCove() : OpenDragon(((int)GameDefine.GameId.CashCoveNew).ToString());
            }
            else if (_id == GameSuperDragonId)
            {
                opened = OpenSuperDragon();
            }
            else if (_id == GameSuperDragonDeluxeId)
            {
                opened = OpenSuperDragonDeluxe();
            }
            else if (_id.Equals(((int)GameDefine.GameId.BirdsParty).ToString()))
            {
                opened = OpenBirdParty();
            }
            else if (_id == GameLormelixGemsID)
            {
                opened = OpenLormelixGems();
            }
        }
        // A successful open stops polling and hides both lists, which RefreshGameStatus later
        // reverses.
        if (opened)
        {
            _nextRequreTime = -1; // stop sent message
            if (m_GameListRoot != null)
            {
                m_GameListRoot.SetActive(false);
            }
            if (m_GameListRootV != null)
            {
                m_GameListRootV.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Collects matching items from both orientations, so CheckToDownload handles both copies of a
    /// game; both arrays must be non-null here.
    /// </summary>
    GameObject[] GetAllSlotMachineItem(string _gameid)
    {
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; i < m_SlotMachineItemArray.Length; i++)
        {
            if (m_SlotMachineItemArray[i].GameId == _gameid)
            {
                list.Add(m_SlotMachineItemArray[i].gameObject);
            }
        }
        for (int i = 0; i < m_SlotMachineItemArrayV.Length; i++)
        {
            if (m_SlotMachineItemArrayV[i].GameId == _gameid)
            {
                list.Add(m_SlotMachineItemArrayV[i].gameObject);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Returns true when a download was started or prompted, which makes every caller abort its
    /// open; the game name argument is not read.
    /// </summary>
    private bool CheckToDownload(string _gameName, string _prompt, params GameObject[] _targets)
    {
        if (_targets != null)
        {
            List<UIDoItemDownScp> scripts = new List<UIDoItemDownScp>();
            for (int i = 0; i < _targets.Length; i++)
            {
                UIDoItemDownScp script = _targets[i].GetComponent<UIDoItemDownScp>();
                if (script != null)
                {
                    scripts.Add(script);
                }
            }
            // With no download scripts on the targets the game is treated as ready and the open
            // proceeds.
            if (scripts.Count == 0)
            {
                Debug.Log("------------ no data-------------");
                return false;
            }
            // Only the first script is asked; its callback calls DoItemStartDown(0) on the
            // remaining scripts so both orientations follow.
            if (scripts[0].AllowAutoDown() && scripts[0].OnClick(_prompt, () =>
            {
                for (int i = 1; i < scripts.Count; i++)
                {
                    scripts[i].DoItemStartDown(0);
                }
            }))
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    /// <summary>
    /// Handles the slot list event: filters by hot game ids, merges into _slotGameList and
    /// reschedules polling.
    /// </summary>
    void OnGetSlotListRsp(int _eventID, System.Object _data)
    {
        // The cast throws if the payload is not a SlotInfoEvent.
        SlotInfoEvent data = (SlotInfoEvent)_data;

        if (Singleton<LoginManager>.GetInstance().HotGameIds != null
            && Singleton<LoginManager>.GetInstance().HotGameIds.Length > 0)
        {
            // The hot id cache is filled only while empty, so a changed hot list is picked up only
            // after it first becomes absent and clears the cache.
            if (tempCurGameIdFromServer.Count == 0)
            {
                for (int i = 0; i < Singleton<LoginManager>.GetInstance().HotGameIds.Length; i++)
                {
                    tempCurGameIdFromServer.Add(Singleton<LoginManager>.GetInstance().HotGameIds[i].ToString());
                }
            }
        }
        else
        {
             // Without hot ids the cache is emptied, which makes every game in the response
             // acceptable.
             if(tempCurGameIdFromServer.Count != 0)
            {
                tempCurGameIdFromServer.Clear();
            }
        }

        if (data.slotList != null)
        {
            for (int i = 0; i < data.slotList.Length; i++)
            {
                // Example: with hot ids 17 and 19, a response listing 17, 18 and 19 stores only 17
                // and 19; existing entries are overwritten, not duplicated.
                if (tempCurGameIdFromServer.Count == 0 || tempCurGameIdFromServer.Contains(data.slotList[i].gameId))
                {
                    if (_slotGameList.ContainsKey(data.slotList[i].gameId))
                        _slotGameList[data.slotList[i].gameId] = data.slotList[i];
                    else
                        _slotGameList.Add(data.slotList[i].gameId, data.slotList[i]);
                }
            }

            // The view refreshes only when a list came back, yet the next poll is scheduled either
            // way.
            RefreshGameView();
        }
        _nextRequreTime = Time.time + _requreGameListClipTime;
    }

    /// <summary>
    /// Looks up each item by object name; an item without an entry is hidden, so visibility follows
    /// the latest merged list.
    /// </summary>
    void RefreshGameView()
    {
        if (m_SlotMachineItemArray != null)
        {
            foreach (UIRoomSlotMachineItem item in m_SlotMachineItemArray)
            {
                if (_slotGameList.ContainsKey(item.name))
                {
                    item.SetUnitInfo(_slotGameList[item.name]);
                }
                else
                {
                    item.HideGame();
                }
            }
        }
        if (m_SlotMachineItemArrayV != null)
        {
            foreach (UIRoomSlotMachineItem item in m_SlotMachineItemArrayV)
            {
                if (_slotGameList.ContainsKey(item.name))
                {
                    item.SetUnitInfo(_slotGameList[item.name]);
                }
                else
                {
                    item.HideGame();
                }
            }
        }
    }

    #region OpenEachGame
    /// <summary>
    /// Plays the click sound, then returns to the lobby only if the vertical lobby instance exists.
    /// </summary>
    internal void OnClickClose()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
        if (UILobbyForVerticalReal.GetInstance() != null)
        {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
        }
    }

    internal void OpenBankPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
        DragonNewUtility.OpenBankPage(false);
    }

    /// <summary>
    /// Reuses the cached page object when present; returns true only if the page exists and is
    /// active afterwards.
    /// </summary>
    bool OpenDragon17()
    {
        const bool boolMust = true;
        if (CheckToDownload(GameDefine.FiveDragonName, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT_5DRAGON), GetAllSlotMachineItem(GameDragonId)))
        {
            return false;
        }
        if (_dragonPageGo != null)
        {
            _dragonPageGo.SetActive(true);
        }
        else
        {
            _dragonPageGo = PageManager.baw(PageManager.va, GameDefine.FiveDragonName);
        }
        // A page object that exists but stays inactive counts as a failed open, so polling
        // continues.
        return _dragonPageGo != null && _dragonPageGo.activeSelf == boolMust;
    }

    /// <summary>
    /// Opens a game by numeric id through a page type from PageManager.bao; a non-numeric id
    /// returns false.
    /// </summary>
    bool OpenDragon(string _id)
    {
        int i = 0;
        if (int.TryParse(_id, out i))
        {
            string pageType = PageManager.bao(i, PageManager.UIPageID.RoomPage, 0);
            // Opening the page type already recorded succeeds without another download check.
            if (_pageOpenByGameIDStr == pageType)
            {
                return true;
            }
            // A different page opened earlier is passed to PageManager.bas before the new one is
            // tried.
            if (!string.IsNullOrEmpty(_pageOpenByGameIDStr))
            {
                PageManager.bas(_pageOpenByGameIDStr);
            }

            // The game name passed here is the enum member name for the parsed number.
            if (CheckToDownload(((GameDefine.GameId)i).ToString(), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT), GetAllSlotMachineItem(_id)))
            {
                return false;
            }
            // The page type is recorded only when the returned object is active, matching the
            // check in the other Open methods.
            GameObject go = PageManager.baw(pageType, ((GameDefine.GameId)i).ToString());
            if (go != null && go.activeSelf)
            {
                _pageOpenByGameIDStr = pageType;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same reuse-or-create pattern as OpenDragon17, using the Cash Cove constant and its own
    /// prompt text.
    /// </summary>
    bool OpenCashCove()
    {
        const bool boolMust = true;
        if (CheckToDownload(GameDefine.GameId.CashCove.ToString(), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LORVIVIO_DOWNLOAD_PROMPT_CONTENT), GetAllSlotMachineItem(((int)GameDefine.GameId.CashCove).ToString())))
        {
            return false;
        }
        if (_cashcovePageGo != null)
        {
            _cashcovePageGo.SetActive(true);
        }
        else
        {
            _cashcovePageGo = PageManager.baw(PageManager.vf, GameDefine.GameId.CashCove.ToString());
        }
        return _cashcovePageGo != null && _cashcovePageGo.activeSelf == boolMust;
    }

    /// <summary>
    /// Opens the page from PageManager.bag through bax and, if it carries a UIBankRecordPage,
    /// triggers its button with the Lobby record source.
    /// </summary>
    internal void OpenCashPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CLICK));
        GameObject resultPageObj = PageManager.bax(PageManager.bag(), false);
        if (resultPageObj != null)
        {
            UIBankRecordPage resultBankRecordpage = resultPageObj.GetComponent<UIBankRecordPage>();
            if (resultBankRecordpage != null)
            {
                resultBankRecordpage.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.Lobby);
            }
        }
    }

    /// <summary>
    /// Same pattern for Super Dragon; success requires the cached or created page to be active.
    /// </summary>
    bool OpenSuperDragon()
    {
        const bool boolMust = true;
        if (CheckToDownload(GameDefine.GameId.SuperDragon.ToString(), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME19_DOWNLOAD_PROMPT_CONTENT), GetAllSlotMachineItem(((int)GameDefine.GameId.SuperDragon).ToString())))
        {
            return false;
        }
        if (_superDragonPageGo != null)
        {
            _superDragonPageGo.SetActive(true);
        }
        else
        {
            _superDragonPageGo = PageManager.baw(PageManager.vi, GameDefine.GameId.SuperDragon.ToString());
        }
        return _superDragonPageGo != null && _superDragonPageGo.activeSelf == boolMust;
    }

    /// <summary>
    /// Same pattern for Super Dragon Deluxe with its own prompt key and cached page object.
    /// </summary>
    bool OpenSuperDragonDeluxe()
    {
        const bool boolMust = true;
        if (CheckToDownload(GameDefine.GameId.SuperDragonDeluxe.ToString(), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME20_DOWNLOAD_PROMPT_CONTENT), GetAllSlotMachineItem(((int)GameDefine.GameId.SuperDragonDeluxe).ToString())))
        {
            return false;
        }
        if (_sdDeluxePageGo != null)
        {
            _sdDeluxePageGo.SetActive(true);
        }
        else
        {
            _sdDeluxePageGo = PageManager.baw(PageManager.vl, GameDefine.GameId.SuperDragonDeluxe.ToString());
        }
        return _sdDeluxePageGo != null && _sdDeluxePageGo.activeSelf == boolMust;
    }

    /// <summary>
    /// Same pattern for Birds Party; the item lookup uses the enum's numeric value as the id
    /// string.
    /// </summary>
    bool OpenBirdParty()
    {
        const bool boolMust = true;
        if (CheckToDownload(GameDefine.GameId.BirdsParty.ToString(), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT), GetAllSlotMachineItem(((int)GameDefine.GameId.BirdsParty).ToString())))
        {
            return false;
        }
        if (_birdpartyPageGo != null)
        {
            _birdpartyPageGo.SetActive(true);
        }
        else
        {
            _birdpartyPageGo = PageManager.baw(PageManager.vo
                , GameDefine.GameId.BirdsParty.ToString());
        }
        return _birdpartyPageGo != null && _birdpartyPageGo.activeSelf == boolMust;
    }

    /// <summary>
    /// Same pattern for Lormelix Gems, with items found by the GameLormelixGemsID constant.
    /// </summary>
    bool OpenLormelixGems()
    {
        const bool boolMust = true;
        if (CheckToDownload(GameDefine.LormelixGemsName, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_DOWNLOAD_PROMPT_CONTENT), GetAllSlotMachineItem(GameLormelixGemsID)))
        {
            return false;
        }
        if (_LormelixGemsPageGo != null)
        {
            _LormelixGemsPageGo.SetActive(true);
        }
        else
        {
            _LormelixGemsPageGo = PageManager.baw(PageManager.vr, GameDefine.GameId.LormelixGems.ToString());
        }
        return _LormelixGemsPageGo != null && _LormelixGemsPageGo.activeSelf == boolMust;
    }

    #endregion
}
