/*
 * Runs the roulette lobby page, which lists a game's rooms grouped into three table types and lets
 * the player pick one. OpenPage subscribes to the room-list and leave-lobby events and asks
 * LobbyManager for the rooms. OnLobbyDataReceived then groups the reply by type into
 * RoomItemDataDic, folds each group's blind range and player total into the Cur* fields, and fills
 * one summary item per type. Clicking a summary item opens a detail panel whose table buttons
 * enter one of that type's rooms through dataLst, while Update keeps polling the room list on the
 * timer in _nextRequireTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity component whose serialized fields come in two matching sets, under "horizontal" and
/// "vertical"; each change is applied to both copies so whichever layout is visible shows the same
/// state.
/// </summary>
public class UIRoomCasinoRoulettePage : MonoBehaviour {
    
    [Header("horizontal")]
    [SerializeField]
    private Button mHomeBtn;
    [SerializeField]
    private Button mCashierBtn;
    [SerializeField]
    private Button mTransformBtn;
    [SerializeField]
    private GameObject mButtonRoot;
    [SerializeField]
    private UIRoomCasinoRoulettePageItem mTable24Item;
    [SerializeField]
    private UIRoomCasinoRoulettePageItem mTable36Item;
    [SerializeField]
    private UIRoomCasinoRoulettePageItem mTable50Item;    
    [SerializeField]
    private Button mBkgBtn;
    [SerializeField]
    private Button mTable1Btn;
    [SerializeField]
    private Button mTable2Btn;
    [SerializeField]
    private Button mTable3Btn;
    [SerializeField]
    private Button mTable4Btn;
    [SerializeField]
    private Text mTitleText;
    [SerializeField]
    private Text mPlayerNumText;
    /// <summary>
    /// One label per table button in the detail panel, filled from dataLst in order; rooms past the
    /// array length get no label, and labels past the room count keep whatever text they had.
    /// </summary>
    [SerializeField]
    private Text[] mTableIDRText;
    [Header("vertical")]
    [SerializeField]
    private Button mHomeBtnV;
    [SerializeField]
    private Button mCashierBtnV;
    [SerializeField]
    private Button mTransformBtnV;
    [SerializeField]
    private GameObject mButtonRootV;
    [SerializeField]
    private UIRoomCasinoRoulettePageItem mTable24ItemV;
    [SerializeField]
    private UIRoomCasinoRoulettePageItem mTable36ItemV;
    [SerializeField]
    private UIRoomCasinoRoulettePageItem mTable50ItemV;
    [SerializeField]
    private Button mBkgBtnV;
    [SerializeField]
    private Button mTable1BtnV;
    [SerializeField]
    private Button mTable2BtnV;
    [SerializeField]
    private Button mTable3BtnV;
    [SerializeField]
    private Button mTable4BtnV;
    [SerializeField]
    private Text mTitleTextV;
    [SerializeField]
    private Text mPlayerNumTextV;
    [SerializeField]
    private Text[] mTableIDRTextV;

    /// <summary>
    /// Server roomType codes for the three table types; a room with any other code is skipped when
    /// grouping.
    /// </summary>
    private const int ROOM_TYPE_T24                     = 2;
    private const int ROOM_TYPE_T36                     = 3;
    private const int ROOM_TYPE_T50                     = 4;
    /// <summary>
    /// Room-type argument given to every RequestRoomList call on this page; the reply is split into
    /// types locally.
    /// </summary>
    private const int ROOM_TYPE_ALL                     = -10;
    /// <summary>
    /// GlobalEventNotify channel ids: room-list replies go to OnLobbyDataReceived, leave-lobby
    /// replies to OnClickBackBtn.
    /// </summary>
    private const int EVT_ID_QUERY_ROOMLIST             = 29;
    private const int EVT_ID_LEAVE_LOBBY                = 30;
    /// <summary>
    /// Command number written into the leave-lobby request that QuitLogin serializes.
    /// </summary>
    private const int CMD_SUBS_LEAVE_NUMBERGAME_LOBBY   = 91;

    /// <summary>
    /// Game id given to OpenPage; reused by Update's timed refresh and by EnterRoom, so it has to
    /// be set before either runs.
    /// </summary>
    private string                                                      GameID                  = string.Empty;

    /// <summary>
    /// Rooms of the latest non-empty reply, one list per table type; rebuilt by each such reply and
    /// dropped in OnDisable.
    /// </summary>
    private Dictionary< Obsato.enTableType , List<UIRoomCasinoRoulettePageItem.RoomItemData> > RoomItemDataDic;
    /// <summary>
    /// List of the table type whose detail panel was opened last; EnterRoom indexes into it.
    /// </summary>
    private List<UIRoomCasinoRoulettePageItem.RoomItemData>             dataLst                 = null;
    /// <summary>
    /// -1 means no room of this type seen yet: the first room's blindMin and blindMax replace it,
    /// and later rooms keep the smaller minimum and the larger maximum. For example, rooms 10-100
    /// then 5-50 leave 5 and 100.
    /// </summary>
    private long CurTable24MinBlind = -1L;
    private long CurTable24MaxBlind = -1L;
    private long CurTable36MinBlind = -1L;
    private long CurTable36MaxBlind = -1L;
    private long CurTable50MinBlind = -1L;
    private long CurTable50MaxBlind = -1L;
    /// <summary>
    /// Sum of playerCount over each type's rooms; reset to 0 at the start of every non-empty reply
    /// and summed again.
    /// </summary>
    private int CurTable24AllPlayerCount = 0;
    private int CurTable36AllPlayerCount = 0;
    private int CurTable50AllPlayerCount = 0;

    //发送批量请求的间隔
    private float _nextRequireTime  = -1;
    /// <summary>
    /// _nextRequireTime holds the Time.time at which Update sends the next room-list request, with
    /// -1 meaning polling has not started. After a reply the gap is these 20 seconds; after a
    /// request still waiting for a reply it is _waitServerTime, 5 seconds, so a lost reply is
    /// retried sooner.
    /// </summary>
    private float _requireClipTime  = 20;
    private float _waitServerTime   = 5;
    /// <summary>
    /// Stopped and cleared in OnDisable if set.
    /// </summary>
    Coroutine _tableScrollCor = null;
    
    public UIRoomCasinoRoulettePage()
    {
    }


    /// <summary>
    /// Hides all summary items until a reply shows which types exist, then wires the handlers.
    /// Items use plain delegate assignment, so enabling twice does not stack them; button listeners
    /// are added here and removed in OnDisable, keeping each enable and disable pair balanced.
    /// </summary>
    private void OnEnable()
    {
        //隐藏三个选项
        mTable24Item.gameObject.SetActive(false);
        mTable24ItemV.gameObject.SetActive(false);

        mTable36Item.gameObject.SetActive(false);
        mTable36ItemV.gameObject.SetActive(false);

        mTable50Item.gameObject.SetActive(false);
        mTable50ItemV.gameObject.SetActive(false);

        mTable24Item.onClick = OnItemClick;
        mTable24ItemV.onClick = OnItemClick;

        mTable36Item.onClick = OnItemClick;
        mTable36ItemV.onClick = OnItemClick;

        mTable50Item.onClick = OnItemClick;
        mTable50ItemV.onClick = OnItemClick;

        // Home sends the leave-lobby command; leaving the page waits for the result in
        // OnClickBackBtn.
        mHomeBtn    .onClick.AddListener(QuitLogin);
        mHomeBtnV   .onClick.AddListener(QuitLogin);

        // Table buttons 1 to 4 map to indices 0 to 3 of dataLst.
        mTable1Btn  .onClick.AddListener(OnClickTable1Btn);
        mTable1BtnV .onClick.AddListener(OnClickTable1BtnV);

        mTable2Btn  .onClick.AddListener(OnClickTable2Btn);
        mTable2BtnV .onClick.AddListener(OnClickTable2BtnV);

        mTable3Btn  .onClick.AddListener(OnClickTable3Btn);
        mTable3BtnV .onClick.AddListener(OnClickTable3BtnV);

        mTable4Btn  .onClick.AddListener(OnClickTable4Btn);
        mTable4BtnV .onClick.AddListener(OnClickTable4BtnV);

        mCashierBtn .onClick.AddListener(OnBtnClick_CashierBtn);
        mCashierBtnV.onClick.AddListener(OnBtnClick_CashierBtn);

        mTransformBtn.onClick.AddListener(OnClickTransformBtn);
        mTransformBtnV.onClick.AddListener(OnClickTransformBtn);
    }

    // Start is called before the first frame update
    void Start()
    {
        // Cashier visibility is read once, when the component starts; a later change in
        // LoginManager does not show or hide these buttons.
        mCashierBtn     .gameObject.SetActive( LoginManager.GetInstance().OnGetIsShowCashier() );
        mCashierBtnV    .gameObject.SetActive( LoginManager.GetInstance().OnGetIsShowCashier() );
    }

    /// <summary>
    /// Each table button, in either layout, enters the room at its own position in dataLst.
    /// </summary>
    void OnClickTable1Btn()
    {
        EnterRoom(0);
    }

    void OnClickTable1BtnV()
    {
        EnterRoom(0);
    }

    void OnClickTable2Btn()
    {        
        EnterRoom(1);
    }

    void OnClickTable2BtnV()
    {
        EnterRoom(1);
    }

    void OnClickTable3Btn()
    {        
        EnterRoom(2);
    }

    void OnClickTable3BtnV()
    {
        EnterRoom(2);
    }
    void OnClickTable4Btn()
    {
        EnterRoom(3);
    }

    void OnClickTable4BtnV()
    {
        EnterRoom(3);
    }

    /// <summary>
    /// Sends the leave-lobby command as JSON through NetWorkManager and returns at once; the
    /// SC_SUBS_LEAVE_NUMBERGAME_LOBBY result is read by OnClickBackBtn, the EVT_ID_LEAVE_LOBBY
    /// handler.
    /// </summary>
    void QuitLogin()
    {  
        ClientProto.CS_SUBS_LEAVE_NUMBERGAME_LOBBY csData = new ClientProto.CS_SUBS_LEAVE_NUMBERGAME_LOBBY();
        csData.cmd  = CMD_SUBS_LEAVE_NUMBERGAME_LOBBY;

        var jsonString = JsonUtility.ToJson(csData);
        NetWorkManager.Send( jsonString, false);
    }

    /// <summary>
    /// Plays the click sound, fetches a page through PageManager and, if it carries
    /// UIBankRecordPage, opens its record view for the NumberGame source; if either lookup returns
    /// null nothing else happens.
    /// </summary>
    void OnClickTransformBtn()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        //银行存取记录
        Debug.Log("银行存取记录");
        GameObject ui = PageManager.bax(PageManager.bag(), false);
        if (ui != null )
        {
            UIBankRecordPage uiBankRecordPage = ui.GetComponent<UIBankRecordPage>() ?? null ;
            if (null != uiBankRecordPage )
            {
                uiBankRecordPage.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.NumberGame);
            }
        }
    }

    /// <summary>
    /// Undoes OnEnable and OpenPage: stops the coroutine, clears item delegates, leaves both event
    /// channels, removes button listeners and drops the grouped rooms. From here on, room-list
    /// replies are not received until OpenPage runs again.
    /// </summary>
    private void OnDisable()
    {
        if(_tableScrollCor != null)
        {
            StopCoroutine(_tableScrollCor);
            _tableScrollCor = null;
        }

        mTable24Item.onClick = null;
        mTable24ItemV.onClick = null;

        mTable36Item.onClick = null;
        mTable36ItemV.onClick = null;

        mTable50Item.onClick = null;
        mTable50ItemV.onClick = null;

        // The null check skips unsubscribing when no notifier instance exists.
        if(GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe( EVT_ID_QUERY_ROOMLIST, OnLobbyDataReceived );
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe( EVT_ID_LEAVE_LOBBY, OnClickBackBtn );
        }

        mHomeBtn     .onClick.RemoveAllListeners();
        mHomeBtnV    .onClick.RemoveAllListeners();
        mCashierBtn  .onClick.RemoveAllListeners();
        mCashierBtnV .onClick.RemoveAllListeners();
        mTransformBtn.onClick.RemoveAllListeners();
        mTransformBtnV.onClick.RemoveAllListeners();
        // Table listeners are removed one by one, while the home, cashier and transform buttons
        // lose all listeners, including any added elsewhere.
        mTable1Btn   .onClick.RemoveListener(OnClickTable1Btn);
        mTable1BtnV  .onClick.RemoveListener(OnClickTable1BtnV);
        mTable2Btn   .onClick.RemoveListener(OnClickTable2Btn);
        mTable2BtnV  .onClick.RemoveListener(OnClickTable2BtnV);
        mTable3Btn   .onClick.RemoveListener(OnClickTable3Btn);
        mTable3BtnV  .onClick.RemoveListener(OnClickTable3BtnV);
        mTable4Btn   .onClick.RemoveListener(OnClickTable4Btn);
        mTable4BtnV  .onClick.RemoveListener(OnClickTable4BtnV);

        if(RoomItemDataDic != null)
        {
            RoomItemDataDic.Clear();
            RoomItemDataDic = null;
        }
    }

    /// <summary>
    /// Handles a leave-lobby result; param has to be a NumberGameLeaveEvent or the cast throws. On
    /// success the page returns to whichever lobby exists; on failure it shows a tip naming the
    /// room the player is still in.
    /// </summary>
    void OnClickBackBtn( int index , object param )
    {
        // Network 包
        NumberGameLeaveEvent data     = (NumberGameLeaveEvent)param;
        ClientProto.SC_SUBS_LEAVE_NUMBERGAME_LOBBY dataInfo = data.leaveLobby;

        if (dataInfo.isOk)
        {
            // The lobbies' BackToLobbyPage closes the card games' room pages only.
            PageManager.bas(PageManager.tl);
            //主界面也要做处理
            UILobby lobby = UILobby.GetInstance() ?? null ;
            // The vertical lobby is tried only when no UILobby instance exists; if neither exists
            // nothing further happens.
            if (lobby)
            {
                lobby.BackToLobbyPage();
            }
            else
            {
                UILobbyForVerticalReal lobbyForVertical = UILobbyForVerticalReal.GetInstance() ?? null ;
                if (lobbyForVertical)
                {
                    lobbyForVertical.BackToLobbyPage();                    
                }
            }
        }
        else
        {
            // The error tip is built only if PageManager returns a page object; its text starts
            // from a localized template.
            GameObject uiTmp = PageManager.bax(PageManager.zx(), false);
            if (uiTmp)
            {
                //阻塞报错
                String prefix = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_LEAVE_ERROR);
                // Placeholders are filled by plain string replacement; a template that lacks one
                // is left unchanged at that spot.
                prefix = prefix.Replace( "{ROOMID}"    , dataInfo.inRoomId.ToString() );
                prefix = prefix.Replace( "{BLINDMIN}"  , Obsato.UIGame7Config.GetKg( dataInfo.blindMin ) );
                prefix = prefix.Replace( "{BLINDMAX}"  , Obsato.UIGame7Config.GetKg( dataInfo.blindMax ) );
                String room = string.Empty;
                // Maps the reply's roomType code to a localized table title; an unknown code
                // leaves room empty.
                switch(dataInfo.roomType)
                {
                    case ROOM_TYPE_T24:
                        room = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);
                        break;
                    case ROOM_TYPE_T36:
                        room = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);
                        break;
                    case ROOM_TYPE_T50:
                        room = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);
                        break;
                    default:
                        break;
                }                 
                
                String game = String.Empty;
                // Only game id "7" gets the game-name prefix and the {ROOMTYPE} fill; for any
                // other id {ROOMTYPE} stays as written and no prefix is added. Example: inGameId
                // "7" with roomType 3 yields the game name, " : ", then the template carrying the
                // 36-table title.
                switch(dataInfo.inGameId)
                {
                    case "7":
                        game = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_GAME_NAME) + " : ";
                        prefix = prefix.Replace( "{ROOMTYPE}"  , room );
                        break;
                    default:
                        break;
                }                
                prefix = game+prefix;
                UITipsPage m_Notice = uiTmp.GetComponent<UITipsPage>();
                m_Notice.SetContent(prefix,2);
            }            
        }
    }

    /// <summary>
    /// Entry point for showing the page: hides the detail panel, stores the game id, subscribes
    /// both handlers and sends the first room-list request. Each Subscribe follows an Unsubscribe,
    /// so repeated calls leave one registration per handler. Setting _nextRequireTime here also
    /// starts Update's polling, which stays off while it is -1.
    /// </summary>
    public void OpenPage( string inGameId )
    {
        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);

        this.GameID = inGameId;
        GlobalEventNotify.GetInstance().Unsubscribe( EVT_ID_QUERY_ROOMLIST, OnLobbyDataReceived );
        GlobalEventNotify.GetInstance().Subscribe(    EVT_ID_QUERY_ROOMLIST, OnLobbyDataReceived );
        GlobalEventNotify.GetInstance().Unsubscribe( EVT_ID_LEAVE_LOBBY, OnClickBackBtn );
        GlobalEventNotify.GetInstance().Subscribe(    EVT_ID_LEAVE_LOBBY, OnClickBackBtn );  

        // The reply arrives later through EVT_ID_QUERY_ROOMLIST; if none comes within
        // _waitServerTime, Update asks again.
        LobbyManager.GetInstance().RequestRoomList( inGameId, ROOM_TYPE_ALL);
        //发送请求后流程状态生产了变化，重置当前时间为等待服务器结果延迟
        _nextRequireTime = Time.time + _waitServerTime;

        //上方弹框
        if( !string.IsNullOrEmpty( LobbyManager.GetInstance().GetBackReason() ) )
        {
            // A non-empty back reason from LobbyManager is shown as a tip when the page opens; a
            // missing page or component skips it.
            GameObject uiTmp = PageManager.bax(PageManager.zx(), false);
            if (uiTmp != null)
            {
                UITipsPage m_Notice = uiTmp.GetComponent<UITipsPage>();
                if (m_Notice != null)
                {
                    m_Notice.SetContent(LobbyManager.GetInstance().GetBackReason(),2);
                }
            }
        }                               
    }


    /// <summary>
    /// Indices at or past dataLst.Count are ignored, so a button with no matching room does
    /// nothing. The room id of dataLst[index] is sent as a string along with GameID; print logs the
    /// component's object name, not the room.
    /// </summary>
    void EnterRoom( int index )
    {
        if (index < dataLst.Count)
        {
            print("enter room : " + name);
            SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
            LobbyManager.GetInstance().EnterRoomSetNetMessage( GameID , dataLst[index].roomId.ToString() , -1L );
        }
    }

    /// <summary>
    /// With _nextRequireTime at -1 nothing is sent; otherwise, once Time.time passes it, a request
    /// goes out and the next try moves 5 seconds ahead, which OnLobbyDataReceived stretches to 20
    /// seconds when a reply arrives. Example: a reply at 100 s gives a request at 120 s; if that
    /// gets no reply, another follows at 125 s.
    /// </summary>
    private void Update()
    {
        if(_nextRequireTime < Time.time && _nextRequireTime !=-1)
        {
            //因为默认可能为-1 ， 用-1剔除不更新的时机
            LobbyManager.GetInstance().RequestRoomList( GameID , ROOM_TYPE_ALL );
            _nextRequireTime = Time.time + _waitServerTime;
        }
    }

    /// <summary>
    /// Leaves both channels through the same null-guarded path as OnDisable, then drops every
    /// widget and data reference held by the component.
    /// </summary>
    void OnDestroy()
    {
        if(GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe( EVT_ID_QUERY_ROOMLIST, OnLobbyDataReceived );
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe( EVT_ID_LEAVE_LOBBY, OnClickBackBtn );
        }

        mHomeBtn     = null;
        mHomeBtnV    = null;
        mCashierBtn  = null;
        mCashierBtnV = null;
        mTransformBtn= null;
        mTransformBtnV = null;
        mButtonRoot  = null;
        mButtonRootV = null;
        mTable24Item = null;
        mTable24ItemV= null;
        mTable36Item = null;
        mTable36ItemV= null;
        mTable50Item = null;
        mTable50ItemV= null;
        mBkgBtn      = null;
        mBkgBtnV     = null;
        mTable1Btn   = null;
        mTable1BtnV  = null;
        mTable2Btn   = null;
        mTable2BtnV  = null;
        mTable3Btn   = null;
        mTable3BtnV  = null;
        mTable4Btn   = null;
        mTable4BtnV  = null;
        mTitleText   = null;
        mTitleTextV  = null;
        mPlayerNumText = null;
        mPlayerNumTextV= null;
        mTableIDRText = null;
        mTableIDRTextV= null;
        RoomItemDataDic = null;
        dataLst = null;
    }

    /// <summary>
    /// Callback for the OK message boxes raised in OnLobbyDataReceived; it passes PageManager.bas
    /// the same key used there to fetch the page carrying UIMessageBoxPage.
    /// </summary>
    private void OnBtnClick_Close( MessageBoxResult result )
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Adds the background-close listener to both layouts; called each time the detail panel opens,
    /// and undone by UnBindEventListeners when the background is clicked.
    /// </summary>
    private void BindEventListeners()
    {
        mBkgBtn.onClick.AddListener(OnBtnClick_Bkg);
        mBkgBtnV.onClick.AddListener(OnBtnClick_Bkg);
    }

    /// <summary>
    /// Hides both button roots and removes the background listener, so background clicks do nothing
    /// until a summary item opens the panel again.
    /// </summary>
    private void OnBtnClick_Bkg()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);
        UnBindEventListeners();

    }
    private void UnBindEventListeners()
    {
        mBkgBtn.onClick.RemoveListener(OnBtnClick_Bkg);
        mBkgBtnV.onClick.RemoveListener(OnBtnClick_Bkg);
    }

    /// <summary>
    /// Handles a room-list reply; param has to be a RoomListEvent. It first moves polling 20
    /// seconds ahead, shows any server message and hides all summary items, then either stops when
    /// there are no rooms or rebuilds the grouped data and shows one item per table type that has
    /// rooms.
    /// </summary>
    private void OnLobbyDataReceived( int index , object param )
    {
        _nextRequireTime = Time.time + _requireClipTime;

        //主动刷新,只取最低和最高值
        RoomListEvent retpack      = (RoomListEvent)param;
        RouletteProto.SC_SUBS_QUERY_ROOMLIST sc = retpack.roomList;

        // A willShowMessage that parses as a number is read as a LocKey code and localized; any
        // other text is shown as sent. If the result is null or empty no box appears.
        if( sc.willShowMessage != null && sc.willShowMessage.Length > 0)
        {
            int errorMessageCode = 0;
            string msg = String.Empty;
            if ( Int32.TryParse(sc.willShowMessage, out errorMessageCode) )
            {
                msg = LocManager.GetInstance().GetText((LocKey)errorMessageCode);
            }
            else
            {
                msg = sc.willShowMessage;
            }

            if (msg != null && msg != String.Empty)
            {
                GameObject messageBoxObject = PageManager.bax(PageManager.zt(), false);
                if (messageBoxObject != null)
                {
                    UIMessageBoxPage messageBoxPage = messageBoxObject.GetComponent<UIMessageBoxPage>();
                    if (messageBoxPage != null)
                    {
                        messageBoxPage.ShowMessage( MessageBoxType.enMessageBoxType_OK,
                        LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                        msg,OnBtnClick_Close);
                    }
                }
            }
        }

        PageManager.bas(PageManager.zx());

        // All items are hidden before the rebuild, so a type missing from this reply disappears
        // even if an earlier reply showed it.
        mTable24Item.gameObject.SetActive(false);
        mTable24ItemV.gameObject.SetActive(false);

        mTable36Item.gameObject.SetActive(false);
        mTable36ItemV.gameObject.SetActive(false);

        mTable50Item.gameObject.SetActive(false);
        mTable50ItemV.gameObject.SetActive(false);

        // For an empty or missing list the closed-game box appears only when no server message was
        // given, so the player sees one box rather than two; RoomItemDataDic and dataLst keep
        // their earlier contents.
        if (sc.roomList == null || sc.roomList.Length == 0)
        {
            if(string.IsNullOrEmpty( sc.willShowMessage ) )
            {
                //服务器返回空
                GameObject messageBoxObject = PageManager.bax(PageManager.zt(), false);
                if (messageBoxObject != null)
                {
                    UIMessageBoxPage messageBoxPage = messageBoxObject.GetComponent<UIMessageBoxPage>();
                    if (messageBoxPage != null)
                    {
                        messageBoxPage.ShowMessage( MessageBoxType.enMessageBoxType_OK,
                        LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                        LocManager.GetInstance().GetText(LocKey.KEY_GAME4_QUERY_FIXROOM_GAME_IS_CLOSE),OnBtnClick_Close);
                    }
                }
            }

            //没有房间就返回
            return;
        }

        // A new dictionary with an empty list per type is built for each non-empty reply, so every
        // later lookup by type finds its key.
        RoomItemDataDic = new Dictionary<Obsato.enTableType, List<UIRoomCasinoRoulettePageItem.RoomItemData>>();
        RoomItemDataDic.Add( Obsato.enTableType.T24,new List<UIRoomCasinoRoulettePageItem.RoomItemData>() );
        RoomItemDataDic.Add( Obsato.enTableType.T36,new List<UIRoomCasinoRoulettePageItem.RoomItemData>() );
        RoomItemDataDic.Add( Obsato.enTableType.T50,new List<UIRoomCasinoRoulettePageItem.RoomItemData>() );

        CurTable24AllPlayerCount = 0;
        CurTable36AllPlayerCount = 0;
        CurTable50AllPlayerCount = 0;

        // Each room of type 2, 3 or 4 becomes one RoomItemData in its type's list, in server
        // order, and adds to that type's player total and blind range; rooms of other types are
        // ignored.
        foreach ( RouletteProto.oneRoom room in sc.roomList )
        {
            if( room.roomType == ROOM_TYPE_T24)
            {
                UIRoomCasinoRoulettePageItem.RoomItemData data = new UIRoomCasinoRoulettePageItem.RoomItemData()
                {
                    blindText   = Obsato.UIGame7Config.GetKg( room.blindMin )  + "-" +Obsato.UIGame7Config.GetKg( room.blindMax ) ,
                    blindNum    = room.playerCount,
                    roomId      = room.roomId,
                    balls = room.balls
                };
                RoomItemDataDic[Obsato.enTableType.T24].Add(data);

                CurTable24AllPlayerCount += room.playerCount;

                // Blind-range fold for T24; the T36 and T50 branches below repeat it with their
                // own fields.
                if(CurTable24MinBlind == -1 )
                {
                    CurTable24MinBlind = room.blindMin;
                }
                else
                {
                    CurTable24MinBlind =  CurTable24MinBlind < room.blindMin ? CurTable24MinBlind:room.blindMin;
                }

                if(CurTable24MaxBlind == -1 )
                {
                    CurTable24MaxBlind = room.blindMax;
                }
                else
                {
                    CurTable24MaxBlind = CurTable24MaxBlind > room.blindMax ? CurTable24MaxBlind:room.blindMax;
                }
            }
            else if(room.roomType == ROOM_TYPE_T36)
            {
                UIRoomCasinoRoulettePageItem.RoomItemData data = new UIRoomCasinoRoulettePageItem.RoomItemData()
                {
                    blindText   = Obsato.UIGame7Config.GetKg( room.blindMin )  + "-" +Obsato.UIGame7Config.GetKg( room.blindMax ) ,
                    blindNum    = room.playerCount,
                    roomId      = room.roomId,
                    balls = room.balls
                };
                RoomItemDataDic[Obsato.enTableType.T36].Add(data);

                CurTable36AllPlayerCount += room.playerCount;

                if(CurTable36MinBlind == -1 )
                {
                    CurTable36MinBlind = room.blindMin;
                }
                else
                {
                    CurTable36MinBlind = CurTable36MinBlind < room.blindMin ? CurTable36MinBlind:room.blindMin;
                }

                if(CurTable36MaxBlind == -1 )
                {
                    CurTable36MaxBlind = room.blindMax;
                }
                else
                {
                    CurTable36MaxBlind = CurTable36MaxBlind > room.blindMax ? CurTable36MaxBlind:room.blindMax;
                }
            }
            else if(room.roomType == ROOM_TYPE_T50)
            {
                if (RoomItemDataDic[Obsato.enTableType.T50] == null)
                {
                    RoomItemDataDic[Obsato.enTableType.T50] = new List<UIRoomCasinoRoulettePageItem.RoomItemData>();
                }

                UIRoomCasinoRoulettePageItem.RoomItemData data = new UIRoomCasinoRoulettePageItem.RoomItemData()
                {
                    blindText   = Obsato.UIGame7Config.GetKg( room.blindMin )  + "-" +Obsato.UIGame7Config.GetKg( room.blindMax ) ,
                    blindNum    = room.playerCount,
                    roomId      = room.roomId,
                    balls = room.balls
                };
                RoomItemDataDic[Obsato.enTableType.T50].Add(data);

                CurTable50AllPlayerCount += room.playerCount;

                if(CurTable50MinBlind == -1 )
                {
                    CurTable50MinBlind = room.blindMin;
                }
                else
                {
                    CurTable50MinBlind = CurTable50MinBlind < room.blindMin ? CurTable50MinBlind:room.blindMin;
                }

                if(CurTable50MaxBlind == -1 )
                {
                    CurTable50MaxBlind = room.blindMax;
                }
                else
                {
                    CurTable50MaxBlind = CurTable50MaxBlind > room.blindMax ? CurTable50MaxBlind:room.blindMax;
                }
            }
        }

        // Each summary item shows its type's folded blind range, its player total and the balls of
        // the first room in the list; both layout copies get the same values.
        if( RoomItemDataDic.ContainsKey(Obsato.enTableType.T24) && RoomItemDataDic[Obsato.enTableType.T24].Count > 0 )
        {
            mTable24Item.Init(
                    Obsato.UIGame7Config.GetKg( CurTable24MinBlind )  + "-" +Obsato.UIGame7Config.GetKg( CurTable24MaxBlind ) ,
                    CurTable24AllPlayerCount,
                    RoomItemDataDic[Obsato.enTableType.T24][0].balls
            );
            mTable24Item.gameObject.SetActive(true);

            mTable24ItemV.Init(
                    Obsato.UIGame7Config.GetKg( CurTable24MinBlind )  + "-" +Obsato.UIGame7Config.GetKg( CurTable24MaxBlind ) ,
                    CurTable24AllPlayerCount,
                    RoomItemDataDic[Obsato.enTableType.T24][0].balls
            );
            mTable24ItemV.gameObject.SetActive(true);
        }

        if( RoomItemDataDic.ContainsKey(Obsato.enTableType.T36) && RoomItemDataDic[Obsato.enTableType.T36].Count > 0 )
        {
            mTable36Item.Init(
                    Obsato.UIGame7Config.GetKg( CurTable36MinBlind )  + "-" +Obsato.UIGame7Config.GetKg( CurTable36MaxBlind ) ,
                    CurTable36AllPlayerCount,
                    RoomItemDataDic[Obsato.enTableType.T36][0].balls
            );
            mTable36Item.gameObject.SetActive(true);

            mTable36ItemV.Init(
                    Obsato.UIGame7Config.GetKg( CurTable36MinBlind )  + "-" +Obsato.UIGame7Config.GetKg( CurTable36MaxBlind ) ,
                    CurTable36AllPlayerCount,
                    RoomItemDataDic[Obsato.enTableType.T36][0].balls
            );
            mTable36ItemV.gameObject.SetActive(true);
        }

        if( RoomItemDataDic.ContainsKey(Obsato.enTableType.T50) && RoomItemDataDic[Obsato.enTableType.T50].Count > 0 )
        {
            mTable50Item.Init(
                    Obsato.UIGame7Config.GetKg( CurTable50MinBlind )  + "-" +Obsato.UIGame7Config.GetKg( CurTable50MaxBlind ) ,
                    CurTable50AllPlayerCount,
                    RoomItemDataDic[Obsato.enTableType.T50][0].balls
            );
            mTable50Item.gameObject.SetActive(true);

            mTable50ItemV.Init(
                    Obsato.UIGame7Config.GetKg( CurTable50MinBlind )  + "-" +Obsato.UIGame7Config.GetKg( CurTable50MaxBlind ) ,
                    CurTable50AllPlayerCount,
                    RoomItemDataDic[Obsato.enTableType.T50][0].balls
            );
            mTable50ItemV.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Called by a summary item with its table type; opens the detail panel with that type's rooms
    /// when the dictionary has the key.
    /// </summary>
    private void OnItemClick(Obsato.enTableType index )
    {   
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        if( RoomItemDataDic.ContainsKey(index) )
        {
            List<UIRoomCasinoRoulettePageItem.RoomItemData> roomdata =  RoomItemDataDic[index];
            OpenDetailInfoPage( roomdata ,index);
        }
    }

    /// <summary>
    /// Shows the detail panel for one table type: sets the title and player total, makes that
    /// type's list the dataLst used by EnterRoom, and writes each room's blind text to the matching
    /// table label.
    /// </summary>
    private void OpenDetailInfoPage( List<UIRoomCasinoRoulettePageItem.RoomItemData> roomdata , Obsato.enTableType minBlind)
    {
        if( !RoomItemDataDic.ContainsKey(minBlind) )
        {
            return;
        }

        mButtonRoot.SetActive(true);
        mButtonRootV.SetActive(true);
        BindEventListeners();
        switch(minBlind)
        {
            case Obsato.enTableType.T24:
                mTitleText.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);
                mTitleTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_24);

                // Appending string.Empty turns the int into its decimal text, so 37 becomes "37".
                mPlayerNumText.text = CurTable24AllPlayerCount+string.Empty;
                mPlayerNumTextV.text = CurTable24AllPlayerCount+string.Empty;
                break;
            case Obsato.enTableType.T36:
                mTitleText.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);
                mTitleTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_36);

                mPlayerNumText.text = CurTable36AllPlayerCount+string.Empty;
                mPlayerNumTextV.text = CurTable36AllPlayerCount+string.Empty;
                break;
            case Obsato.enTableType.T50:
                mTitleText.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);
                mTitleTextV.text = LocManager.GetInstance().GetText(LocKey.KEY_OBSATO_LOBBY_TABLE_TITLE_50);

                mPlayerNumText.text = CurTable50AllPlayerCount+string.Empty;
                mPlayerNumTextV.text = CurTable50AllPlayerCount+string.Empty;
                break;
            // A type outside the three known ones blanks the title and the count.
            default:
                mTitleText.text = string.Empty;
                mTitleTextV.text = string.Empty;

                mPlayerNumText.text = string.Empty;
                mPlayerNumTextV.text = string.Empty;
                break;
        }
        // From here EnterRoom(i) enters dataLst[i], so table button n enters the n-th room of this
        // type.
        dataLst = RoomItemDataDic[minBlind];

        for (int i = 0; i < dataLst.Count; i++)
        {
            if (i < mTableIDRText.Length)
            {
                mTableIDRText[i].text = dataLst[i].blindText;
                Obsato.UIGame7Config.AutoFixTextSize( mTableIDRText[i] , 31 );
            }
            if ( i < mTableIDRTextV.Length)
            {
                mTableIDRTextV[i].text = dataLst[i].blindText;
                Obsato.UIGame7Config.AutoFixTextSize( mTableIDRTextV[i] , 31 );
            }
        }
        // Width is set to preferredWidth only after the count text was assigned above, since
        // preferredWidth depends on the current text; the height is kept.
        mPlayerNumText.rectTransform.sizeDelta = new Vector2(mPlayerNumText.preferredWidth , mPlayerNumText.rectTransform.sizeDelta.y);
        mPlayerNumTextV.rectTransform.sizeDelta = new Vector2(mPlayerNumTextV.preferredWidth , mPlayerNumTextV.rectTransform.sizeDelta.y);
    }

    /// <summary>
    /// Chooses the bank page by build: if the app identifier differs from
    /// LoginManager.NORMAL_APP_LIVE_ID, or the app runs as a Windows player, the fetched page is
    /// opened through UIBankPage or, failing that, UIBankPageForVertical; otherwise
    /// UIBankGartaroPage is opened. Missing pages or components are skipped.
    /// </summary>
    private void OnBtnClick_CashierBtn()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        if(Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject ui = PageManager.bax(PageManager.uyb(), false);
            if (ui != null )
            {
                UIBankPage uiNormal = ui.GetComponent<UIBankPage>() ?? null ;
                if (null != uiNormal )
                {
                    uiNormal.OpenBankPage(false, true);
                }
                else
                {
                    UIBankPageForVertical uiVertical = ui.GetComponent<UIBankPageForVertical>() ?? null ;
                    if (null != uiVertical )
                    {
                        uiVertical.OpenBankPage(false, true, string.Empty, true);
                    }
                }
            }
        }
        else
        {
            GameObject ui = PageManager.bax(PageManager.bae(), false);
            if (ui != null )
            {
                UIBankGartaroPage uiGartaro = ui.GetComponent<UIBankGartaroPage>() ?? null ;
                if (null != uiGartaro )
                {
                    uiGartaro.OpenBankPage(false, true);
                }
            }
        }
    }

    //打开批量请求页面
    public void OpenPage_LanreroVersion( string inGameId )
    {
        // Runs the same steps as OpenPage; a change to either method has to be copied to the other
        // to keep both entry points in step.
        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);

        this.GameID = inGameId;
        GlobalEventNotify.GetInstance().Unsubscribe( EVT_ID_QUERY_ROOMLIST, OnLobbyDataReceived );
        GlobalEventNotify.GetInstance().Subscribe(    EVT_ID_QUERY_ROOMLIST, OnLobbyDataReceived );
        GlobalEventNotify.GetInstance().Unsubscribe( EVT_ID_LEAVE_LOBBY, OnClickBackBtn );
        GlobalEventNotify.GetInstance().Subscribe(    EVT_ID_LEAVE_LOBBY, OnClickBackBtn );

        LobbyManager.GetInstance().RequestRoomList( inGameId, ROOM_TYPE_ALL);
        //发送请求后流程状态生产了变化，重置当前时间为等待服务器结果延迟
        _nextRequireTime = Time.time + _waitServerTime;

        //上方弹框
        if( !string.IsNullOrEmpty( LobbyManager.GetInstance().GetBackReason() ) )
        {
            GameObject uiTmp = PageManager.bax(PageManager.zx(), false);
            if (uiTmp != null)
            {
                UITipsPage m_Notice = uiTmp.GetComponent<UITipsPage>();
                if (m_Notice != null)
                {
                    m_Notice.SetContent(LobbyManager.GetInstance().GetBackReason(),2);
                }
            }
        }
    }
}
