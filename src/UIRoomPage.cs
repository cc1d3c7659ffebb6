/*
 * Runs a Unity room-list page. A room-list event from the global notifier is expanded from
 * comma-and-range room strings into RoomInfo records. Those records are filtered by the search box
 * and sorted, then laid out two per column or row from a fixed pool of item views. Tab clicks and
 * SelectRoom request a new list for server room type tab index + 2. Player-count events update the
 * jackpot text and head counts on the shown items. Sort clicks are mirrored to the sibling at
 * index 1 - own index under the same parent. Responses are accepted only after
 * SetRoomByGameIDForOtherGame has set mGameID.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using ClientProto;
using UnityEngine.EventSystems;




public class UIRoomPage : MonoBehaviour
{
    /// <summary>
    /// Sort type codes stored in mNowSortType. HandleSort(6) elsewhere uses the literal for
    /// TYPE_SORT_PLAYER_DOWN, and ResetHumanCount maps each code to a comparator.
    /// </summary>
    public const int TYPE_SORT_NORMAL = 0;
    public const int TYPE_SORT_ID_UP = 1;
    public const int TYPE_SORT_ID_DOWN = 2;
    public const int TYPE_SORT_JETTON_UP = 3;
    public const int TYPE_SORT_JETTON_DOWN = 4;
    public const int TYPE_SORT_PLAYER_UP = 5;
    public const int TYPE_SORT_PLAYER_DOWN = 6;

    //物体事件绑定
    [SerializeField]
    private Button mHomeButton;
    [SerializeField]
    private Button mQuickStartButton;
    [SerializeField]
    private Button mCashierButton;
    [SerializeField]
    private Button mRoomIDSortButton;
    [SerializeField]
    private Button mRoomChipsSortButton;
    [SerializeField]
    private Button mRoomHumanCountSortButton;
    [SerializeField]
    private Image mRoomIDSortArrow;
    [SerializeField]
    private Image mRoomChipsSortArrow;
    [SerializeField]
    private Image mRoomHumanSortArrow;
    [SerializeField]
    private Button[] mRoomTapArray;
    [SerializeField]
    private GameObject mTableItemObj;
    [SerializeField]
    private GameObject mTableRootObj;
    [SerializeField]
    private ScrollRect mTableScroll;
    [SerializeField]
    private Scrollbar mTableScrollBar;
    [SerializeField]
    private Text mJackpotNameText;//jeckpot名称
    [SerializeField]
    private Text mJackpotVlaueText;//jeckpot奖池值
    private GameObject mEscapeMessageBox;

    /// <summary>
    /// Colors for sort buttons: the active sort button gets the opaque white color and the other
    /// two get the translucent grey one.
    /// </summary>
    private Color mOrderButtonNormalColor = new Color(1f, 1f, 1f, 1f);
    private Color mOrderButtonGrayColor = new Color(200f / 255f, 200f / 255f, 200f / 255f, 128f / 255f);
    /// <summary>
    /// Current sort code. Set to TYPE_SORT_NORMAL on a tab click, to 6 after each room-list
    /// response, and to the button result in HandleSort.
    /// </summary>
    private int mNowSortType;
    /// <summary>
    /// Full parsed room list for the current game and tab. It is set to null on a tab click until
    /// the next matching response, and sort clicks and the search check do nothing while it is
    /// null.
    /// </summary>
    private List<RoomInfo> mRoomList;
    [SerializeField]
    public UIRoomPageItem[] mItemCache;
    /// <summary>
    /// Time.time after which the page polls player counts again. It is pushed 10 seconds ahead on
    /// each poll and in SetRoomByGameIDForOtherGame.
    /// </summary>
    private float mNextQueryJeackPotTime;
    private string mGameID;
    /// <summary>
    /// Numeric room search from the input field, or -1 for no filter.
    /// </summary>
    private int mNowSearchRoomNumber = -1;
    [SerializeField]
    private InputField mSearchInputField;
    /// <summary>
    /// Filtered and sorted view of mRoomList. Item indices in the layout math refer to positions in
    /// this list.
    /// </summary>
    private List<RoomInfo> mRoomListCache = new List<RoomInfo>();    
    /// <summary>
    /// Server room type, which is tab index + 2. The default 2 matches tab 0.
    /// </summary>
    private int mNowRoomType = 2;

    //------------------------------------------------------
    #region 初始化



    private void Start()
    {
        #region 注册监听事件
        // Unsubscribing before subscribing keeps a second Start from adding a duplicate handler.
        // Event 1 delivers room lists and event 17 delivers player counts.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(1, HandleRoomListQueryResp);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(1, HandleRoomListQueryResp);

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(17, RefreshRoomJetton);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(17, RefreshRoomJetton);
        #endregion

        //设置收银台按钮是否显示
        if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier())
        {
            mCashierButton.gameObject.SetActive(true);
        }
        else
        {
            mCashierButton.gameObject.SetActive(false);
        }

        // This flag forces the cashier button on even when the check above hid it.
        if (Singleton<LoginManager>.GetInstance().IsQYSkin)
        {
            mCashierButton.gameObject.SetActive(true);
        }

        UnityEngine.Debug.LogError("start");
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    private void OnDestroy()
    {
        #region 释放监听事件
        // Unsubscribes only when the non-creating accessor returns an instance.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(1, HandleRoomListQueryResp);
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(17, RefreshRoomJetton);
        }

        mHomeButton = null;
        mQuickStartButton = null;
        mCashierButton = null;
        mRoomIDSortButton = null;
        mRoomChipsSortButton = null;
        mRoomHumanCountSortButton = null;
        mRoomTapArray = null;
        mTableItemObj = null;
        mTableRootObj = null;
        mJackpotNameText = null;
        mJackpotVlaueText = null;
        mSearchInputField = null;
        #endregion
    }
    #endregion
    //-------------------------------------------------------
    #region 协议处理
    private void HandleRoomListQueryResp(int id, object resp)
    {
        UnityEngine.Debug.Log("--------------handle room list query now !!!!!!" + this.gameObject.name);

        if (this.gameObject.name.EndsWith("V"))
        {
            UnityEngine.Debug.Log("Stop");
        }



        // The event payload is cast without a check, so event 1 must carry a QueryRoomListEvent.
        QueryRoomListEvent resp0 = (QueryRoomListEvent)resp;
        SC_CMD_QUERY_ROOMLIST respBody = resp0.roomlist;

        // An optional server message is shown before the game-id check, so every page that
        // receives the event can show it. A numeric message is treated as a LocKey and looked up,
        // and any other text is shown as is.
        if (respBody.body.willShowMessage != null && respBody.body.willShowMessage.Length > 0)
        {
            int number = 0;
            string message = string.Empty;
            if (int.TryParse(respBody.body.willShowMessage, out number))
            {
                message = Singleton<LocManager>.GetInstance().GetText((LocKey)number);
            }
            else
            {
                message = respBody.body.willShowMessage;
            }

            if (message != null && message != string.Empty)
            {
                // PageManager.bax is given PageManager.zt(). msgBoxResponse later passes the same
                // zt() value to PageManager.bas when the OK button answers.
                GameObject obj = PageManager.bax(PageManager.zt(), false);
                if (obj != null)
                {
                    UIMessageBoxPage page = obj.GetComponent<UIMessageBoxPage>();
                    if (page != null)
                    {
                        page.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), message, msgBoxResponse);
                    }
                }
            }
        }

        // The room-list event is shared by every game's page: a list for another game leaves
        // this page's game, rooms, tab and sort as they are.
        if (mGameID != resp0.roomlist.body.gameid)
        {
            return;
        }
        // If the response has no roomList or no roomId string, mRoomList is not rebuilt. After a
        // tab click it stays null, so the else branch below logs the error.
        MakeRoomListCache(respBody);

        if (mRoomList != null)
        {
            mNowRoomType = respBody.body.roomType;
            // Maps the server type back to a tab index, so type 2 becomes tab 0. SelectTab clamps
            // negative indices to 0.
            SelectTab(respBody.body.roomType - 2);

            // Every new list starts in TYPE_SORT_PLAYER_DOWN, which HumanCount_Sort orders by most
            // players first, with ties broken by ascending id.
            HandleSort(6);

            bool haveJeck = respBody.body.haveJackpot;
            long jackValue = respBody.body.jackpotCoin;
            string jackName = respBody.body.jackpotName;

            // Without a jackpot, fixed name and value text are shown.
            if (haveJeck)
            {
                mJackpotNameText.text = jackName;
                mJackpotVlaueText.text = CoinFormat.Grouped(jackValue);
            }
            else
            {
                mJackpotNameText.text = "Jack Captain";
                mJackpotVlaueText.text = "888,888,888";
            }

            // Scrolls the table back to its start for the new list.
            mTableScroll.horizontalNormalizedPosition = 0f;
            Singleton<LoginManager>.GetInstance().SetAllCoin(respBody.body.allCoin);
            // Fires event 18 with no payload after the total coin has been stored.
            Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
        }
        else
        {
            UnityEngine.Debug.LogError("ClientProto.SC_CMD_QUERY_ROOMLIST is null !!!!");
        }
    }

    /// <summary>
    /// Parses the response into mRoomList. Each room string is a comma list whose items are single
    /// ids or inclusive ranges, so "1-3,7" yields rooms 1, 2, 3 and 7. The room ids are read first
    /// because every later Set* call looks rooms up in the new mRoomList. An id that is not in it
    /// is ignored, and when ids repeat only the first match is updated.
    /// </summary>
    private void MakeRoomListCache(SC_CMD_QUERY_ROOMLIST body)
    {
        if (mGameID == body.body.gameid)
        {
            ClientProto.RoomList roomList = body.body.roomList;
            if (roomList == null)
            {
                return;
            }

            if (roomList.roomId == null)
            {
                return;
            }

            string[] roomSplit = roomList.roomId.Split(',');
            // A new list replaces the old one, so values from a previous response do not carry
            // over.
            mRoomList = new List<RoomInfo>();
            for (int i = 0; i < roomSplit.Length; i++)
            {
                if (roomSplit[i] == null || roomSplit[i] == string.Empty)
                {
                    continue;
                }

                // Both range ends are parsed with int.Parse, so each side of the "-" must be an
                // integer. A range whose start is greater than its end adds nothing.
                if (roomSplit[i].IndexOf("-") >= 0)
                {
                    string[] tempSplit = roomSplit[i].Split('-');
                    for (int j = int.Parse(tempSplit[0]); j <= int.Parse(tempSplit[1]); j++)
                    {
                        RoomInfo roomInfo = new RoomInfo();
                        roomInfo.roomId = j.ToString();
                        mRoomList.Add(roomInfo);
                    }
                }
                else
                {
                    RoomInfo roomInfo = new RoomInfo();
                    roomInfo.roomId = roomSplit[i].ToString();
                    mRoomList.Add(roomInfo);
                }

            }

            // Marks rooms listed in fastRoom with isFast, using the same comma and range format.
            roomSplit = roomList.fastRoom.Split(',');
            for (int i = 0; i < roomSplit.Length; i++)
            {
                if (roomSplit[i] == null || roomSplit[i] == string.Empty)
                {
                    continue;
                }

                if (roomSplit[i].IndexOf("-") >= 0)
                {
                    string[] tempSplit = roomSplit[i].Split('-');
                    for (int j = int.Parse(tempSplit[0]); j <= int.Parse(tempSplit[1]); j++)
                    {
                        SetRoomFast(j.ToString());
                    }
                }
                else
                {

                    SetRoomFast(roomSplit[i]);
                }

            }

            // The position i of each maxMemberRoomId group becomes roomFullLevel for every room in
            // that group, so a room listed in group 2 gets level 2.
            for (int i = 0; i < roomList.maxMemberRoomId.Length; i++)
            {
                string[] tempSplit0 = roomList.maxMemberRoomId[i].Split(',');
                for (int j = 0; j < tempSplit0.Length; j++)
                {
                    if (tempSplit0[j] == null || tempSplit0[j] == string.Empty)
                    {
                        continue;
                    }

                    if (tempSplit0[j].IndexOf("-") >= 0)
                    {
                        string[] tempSplit = tempSplit0[j].Split('-');
                        for (int k = int.Parse(tempSplit[0]); k <= int.Parse(tempSplit[1]); k++)
                        {
                            SetRoomHumanCount(k.ToString(), i);
                        }
                    }
                    else
                    {
                        SetRoomHumanCount(tempSplit0[j], i);
                    }

                }
            }

            //设置房间人数
            SetRoomJetton(body.body.playerCount);

            //限制
            for (int i = 0; i < body.body.roomList.minMax.Length; i++)
            {
                roomSplit = body.body.roomList.minMax[i].room.Split(',');
                for (int j = 0; j < roomSplit.Length; j++)
                {
                    if (roomSplit[j] == null || roomSplit[j] == string.Empty)
                    {
                        continue;
                    }

                    if (roomSplit[j].IndexOf("-") >= 0)
                    {
                        string[] tempSplit = roomSplit[j].Split('-');
                        for (int k = int.Parse(tempSplit[0]); k <= int.Parse(tempSplit[1]); k++)
                        {
                            SetMinMax(k.ToString(), body.body.roomList.minMax[i].min, body.body.roomList.minMax[i].max);
                        }
                    }
                    else
                    {
                        SetMinMax(roomSplit[j], body.body.roomList.minMax[i].min, body.body.roomList.minMax[i].max);
                    }
                }
            }

            // Each blind entry applies its small and big blind to every room its room string
            // covers.
            for (int i = 0; i < body.body.roomList.blind.Length; i++)
            {
                roomSplit = body.body.roomList.blind[i].room.Split(',');
                for (int j = 0; j < roomSplit.Length; j++)
                {
                    if (roomSplit[j] == null || roomSplit[j] == string.Empty)
                    {
                        continue;
                    }

                    if (roomSplit[j].IndexOf("-") >= 0)
                    {
                        string[] tempSplit = roomSplit[j].Split('-');
                        for (int k = int.Parse(tempSplit[0]); k <= int.Parse(tempSplit[1]); k++)
                        {
                            SetBlind(k.ToString(), body.body.roomList.blind[i].small, body.body.roomList.blind[i].big);
                        }
                    }
                    else
                    {
                        SetBlind(roomSplit[j], body.body.roomList.blind[i].small, body.body.roomList.blind[i].big);
                    }
                }
            }
        }
    }
    #endregion

    //-------------------------------------------------------
    #region 界面绑定的 事件
    private void OnEnable()
    {
        // Listeners are added here and removed in OnDisable, so enable and disable cycles do not
        // stack handlers.
        mHomeButton.onClick.AddListener(HandleClickHomeButton);
        mQuickStartButton.onClick.AddListener(HandQuickStartEvent);
        mCashierButton.onClick.AddListener(HandleCashierEvent);
        mRoomIDSortButton.onClick.AddListener(HandleIDSortButtonClick);
        mRoomChipsSortButton.onClick.AddListener(HandleChipsSortButtonClick);
        mRoomHumanCountSortButton.onClick.AddListener(HandleHumanCountSortButtonClick);
        for (int i = 0; i < mRoomTapArray.Length; i++)
        {
            // Tab buttons use the EventTriggerListener onClick delegate instead of Button.onClick,
            // and receive the clicked GameObject.
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick += TapButtonClickHolder;
        }
    }
    private void OnDisable()
    {
        mHomeButton.onClick.RemoveListener(HandleClickHomeButton);
        mQuickStartButton.onClick.RemoveListener(HandQuickStartEvent);
        mCashierButton.onClick.RemoveListener(HandleCashierEvent);
        mRoomIDSortButton.onClick.RemoveListener(HandleIDSortButtonClick);
        mRoomChipsSortButton.onClick.RemoveListener(HandleChipsSortButtonClick);
        mRoomHumanCountSortButton.onClick.RemoveListener(HandleHumanCountSortButtonClick);
        for (int i = 0; i < mRoomTapArray.Length; i++)
        {
            EventTriggerListener.GetOrCreate(mRoomTapArray[i].gameObject).onClick -= TapButtonClickHolder;
        }


    }

    private void msgBoxResponse(MessageBoxResult buttonType)
    {
        // Passes PageManager.zt() to PageManager.bas for any button result.
        PageManager.bas(PageManager.zt());
    }
    //返回大厅按钮事件
    void HandleClickHomeButton()
    {
        Debug.Log("返回主界面");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        //移除所有房间消息

        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            // After this the page gets no more room-list or player-count events. Start, which
            // subscribes them, runs only once per component.
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(1, HandleRoomListQueryResp);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(17, RefreshRoomJetton);
        }

        // Both lobby variants are checked, and each one that exists is told to go back.
        if (UILobby.GetInstance() != null)
        {
            UILobby.GetInstance().BackToLobbyPage();
        }

        if (UILobbyForVerticalReal.GetInstance() != null)
        {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();

        }
    }

    //快速开始事件
    void HandQuickStartEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("快速开始");
        GameObject obj = PageManager.bax(PageManager.sx, false);
        if (obj != null)
        {
            UIQuickSeatPage page = obj.GetComponent<UIQuickSeatPage>();
            if (page != null)
            {
                page.OpenQuickSeatPage(mGameID);
            }
        }
    }

    //收银台事件
    void HandleCashierEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");
        // Builds other than the live app id, and all Windows players, use the bank window. The
        // rest use the Gartaro bank window.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID ||
            Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject obj = PageManager.bax(PageManager.uyb(), false);
            if (obj != null)
            {
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical page = obj.GetComponent<UIBankPageForVertical>();
                    if (page != null)
                    {
                        page.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage page = obj.GetComponent<UIBankPage>();
                    if (page != null)
                    {
                        page.OpenBankPage(false, true, string.Empty);
                    }
                }

            }
        }
        else
        {
            GameObject obj = PageManager.bax(PageManager.bae(), false);
            if (obj != null)
            {
                UIBankGartaroPage page = obj.GetComponent<UIBankGartaroPage>();
                if (page != null)
                {
                    page.OpenBankPage(false, true, string.Empty);
                }


            }
        }
    }

    //ID排序按钮点击,同步另一方向的房间页
    void HandleIDSortButtonClick()
    {
        // Sorts this page, then makes the sibling page run the same sort. Sibling index 0 targets
        // child 1 and index 1 targets child 0. Any exception, such as a missing child, is caught
        // and logged, so this page's sort still stands.
        HandleIDSortEvent();
        try
        {
            int selfIndex = this.transform.GetSiblingIndex();
            this.transform.parent.GetChild(1 - selfIndex).SendMessage("HandleIDSortEvent");
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("send message to another script is error " + e.Message);
        }
    }

    //筹码排序按钮点击,同步另一方向的房间页
    void HandleChipsSortButtonClick()
    {
        HandleChipsSortEvent();
        try
        {
            int selfIndex = this.transform.GetSiblingIndex();
            this.transform.parent.GetChild(1 - selfIndex).SendMessage("HandleChipsSortEvent");
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("send message to another script is error " + e.Message);
        }
    }

    //人满程度排序按钮点击,同步另一方向的房间页
    void HandleHumanCountSortButtonClick()
    {
        HandleHumanCountSortEvent();
        try
        {
            int selfIndex = this.transform.GetSiblingIndex();
            this.transform.parent.GetChild(1 - selfIndex).SendMessage("HandleHumanCountSortEvent");
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("send message to another script is error " + e.Message);
        }
    }

    //ID排序
    void HandleIDSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // GenerateSortCondition turns the ID button into the next ID sort code, which is then
        // applied only when a list is loaded.
        int sortType = GenerateSortCondition(TYPE_SORT_ID_UP);
        if (mRoomList != null)
        {
            HandleSort(sortType);
        }

        Debug.Log("ID排序");
    }

    //筹码排序
    void HandleChipsSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // A first chips click gives JETTON_UP (lowest small blind first), and a repeat click gives
        // JETTON_DOWN.
        int sortType = GenerateSortCondition(TYPE_SORT_JETTON_UP);
        if (mRoomList != null)
        {
            HandleSort(sortType);
        }

        Debug.Log("砝码排序");
    }
    //人满程度排序
    void HandleHumanCountSortEvent()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);

        // A first players click gives PLAYER_UP (fewest players first through HumanCount_Sort_R),
        // and a repeat click gives PLAYER_DOWN.
        int sortType = GenerateSortCondition(TYPE_SORT_PLAYER_UP);
        if (mRoomList != null)
        {
            HandleSort(sortType);
        }
        Debug.Log("人数排序");
    }
    //tap点击监听
    void TapButtonClickHolder(GameObject go, UnityEngine.EventSystems.PointerEventData data)
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        // Each tab GameObject must be named with its integer index, or int.Parse throws. Tab "1",
        // for example, requests server room type 3.
        int nowType = int.Parse(go.name);//从0开始的新手、初级、中级
        SelectTab(nowType); //选中房间tap
        mNowSortType = TYPE_SORT_NORMAL;//设置排序类型为normal
        // Clearing the list makes sort clicks and the search check do nothing until the matching
        // response arrives.
        mRoomList = null;
        mNowRoomType = nowType + 2;
        Singleton<LobbyManager>.GetInstance().RequestRoomList(mGameID, nowType + 2);
    }

    #endregion

    //-------------------------------------------------------
    #region 界面逻辑处理

    private void SelectTab(int nowTypeIndex)
    {
        GameObject temp;
        for (int i = 0; i < mRoomTapArray.Length; i++)
        {
            // Resets every tab to the unselected look: its "Image" child is hidden and its "Text"
            // is black. The chosen tab then gets the image shown and white text.
            temp = mRoomTapArray[i].transform.Find("Image").gameObject;
            if (temp != null)
            {
                temp.SetActive(false);
            }

            Transform tempT = mRoomTapArray[i].transform.Find("Text");
            if (tempT != null)
            {
                Text text = tempT.GetComponent<Text>();
                if (text != null)
                {
                    text.color = Color.black;
                }
            }
        }

        // Negative indices select tab 0.
        temp = mRoomTapArray[nowTypeIndex < 0 ? 0 : nowTypeIndex].transform.Find("Image").gameObject;
        if (temp != null)
        {
            temp.SetActive(true);
        }
        GameObject textObj = mRoomTapArray[nowTypeIndex < 0 ? 0 : nowTypeIndex].transform.Find("Text").gameObject;
        if (textObj != null)
        {
            Text text = textObj.GetComponent<Text>();
            if (text != null)
            {
                text.color = Color.white;
            }
        }
    }

    #region Sort

    /// <summary>
    /// 通过传入的类型,判断处理方式
    /// </summary>
    /// <param name="type">类型</param>
    /// <returns> Equal, mNowSortType 正常执行一次排序,TYPE_SORT_ID_UP 颠倒排序,TYPE_SORT_ID_DOWN</returns>
    private int GenerateSortCondition(int type)
    {
        // Toggles within a sort family. ID goes from NORMAL or ID_UP to ID_DOWN, and from any
        // other state to ID_UP. Chips and players go from their UP code to DOWN, and from anything
        // else to UP. A repeat click on a DOWN state therefore returns to UP. Any other input is
        // returned unchanged.
        if (type == TYPE_SORT_ID_UP)
        {
            if (mNowSortType == type || mNowSortType == TYPE_SORT_NORMAL)
            {
                return TYPE_SORT_ID_DOWN;
            }
        }
        else if (type == TYPE_SORT_JETTON_UP)
        {
            if (mNowSortType == type)
            {
                return TYPE_SORT_JETTON_DOWN;
            }
        }
        else if (type == TYPE_SORT_PLAYER_UP)
        {
            if (mNowSortType == type)
            {
                return TYPE_SORT_PLAYER_DOWN;
            }
        }

        return type;
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="type">多种条件排序类型</param>
    private void HandleSort(int type)
    {
        //排序时候重新设置图片//
        mNowSortType = type;
        // The button colors and arrows follow the new sort code before the list is rebuilt.
        SetRoomOrderSpriteColor();

        mRoomListCache.Clear();
        //添加排序,排序前先做过滤处理
        if (mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                bool special = false;
                // A search number keeps only rooms whose id ends with its digits, so search 5
                // keeps "5", "15" and "105".
                if (mNowSearchRoomNumber == -1)
                {
                    special = true;
                }
                else
                {
                    if (mRoomList[i].roomId.EndsWith(mNowSearchRoomNumber.ToString()))
                    {
                        special = true;
                    }
                }

                if (special)
                {
                    mRoomListCache.Add(mRoomList[i]);
                }
            }

            // Despite its name, ResetHumanCount sorts mRoomListCache by the current sort code.
            ResetHumanCount();

            if (this.gameObject.name.ToLower().EndsWith("h"))
            {
                // Items fill two slots per column or row, so the count is ceil(n/2) = n/2 + n%2.
                // For 7 rooms that is 4, giving a width of 1200 on pages named ending in h, or a
                // height of 812 otherwise.
                mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2((mRoomListCache.Count / 2 + mRoomListCache.Count % 2) * 300, mTableRootObj.GetComponent<RectTransform>().sizeDelta.y);
            }
            else
            {
                Vector2 temp = mTableRootObj.GetComponent<RectTransform>().sizeDelta;
                temp.y = (mRoomListCache.Count / 2 + mRoomListCache.Count % 2) * 203;
                mTableRootObj.GetComponent<RectTransform>().sizeDelta = temp;
            }
            mTableRootObj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;


            // All items are hidden so RefreshRoomContent places every visible room afresh in the
            // new order.
            for (int i = 0; i < mItemCache.Length; i++)
            {
                mItemCache[i].gameObject.SetActive(false);
            }

            RefreshRoomContent();
        }
        else
        {
            UnityEngine.Debug.Log("roomList is null");
        }
    }
    /// <summary>
    /// Orders by descending numeric id. Each roomId must parse as an int.
    /// </summary>
    private static int ID_Sort(RoomInfo a, RoomInfo b)
    {
        return int.Parse(b.roomId) - int.Parse(a.roomId);
    }

    /// <summary>
    /// Orders by ascending small blind, with ties broken by ascending numeric id.
    /// </summary>
    private static int Jetton_Sort(RoomInfo a, RoomInfo b)
    {
        if (a.small == b.small)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return a.small - b.small;
        }
    }
    /// <summary>
    /// Orders by descending small blind, with ties broken by ascending numeric id.
    /// </summary>
    private static int Jetton_Sort_R(RoomInfo a, RoomInfo b)
    {
        if (a.small == b.small)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return b.small - a.small;
        }
    }

    /// <summary>
    /// Orders by descending head count, with ties broken by ascending numeric id. It is used for
    /// TYPE_SORT_PLAYER_DOWN.
    /// </summary>
    private static int HumanCount_Sort(RoomInfo a, RoomInfo b)
    {
        if (a.roomHumanCount == b.roomHumanCount)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return b.roomHumanCount - a.roomHumanCount;
        }
    }

    /// <summary>
    /// Orders by ascending head count, with ties broken by ascending numeric id. It is used for
    /// TYPE_SORT_PLAYER_UP.
    /// </summary>
    private static int HumanCount_Sort_R(RoomInfo a, RoomInfo b)
    {
        if (a.roomHumanCount == b.roomHumanCount)
        {
            return int.Parse(a.roomId) - int.Parse(b.roomId);
        }
        else
        {
            return a.roomHumanCount - b.roomHumanCount;
        }
    }
    /// <summary>
    /// 设置排序图片
    /// </summary>
    private void SetRoomOrderSpriteColor()
    {
        // Both blocks copy the ID button's ColorBlock and change only normalColor, so the three
        // buttons share the ID button's other color states.
        ColorBlock sortButtonColorBlockNormal = new ColorBlock();
        sortButtonColorBlockNormal = this.mRoomIDSortButton.colors;
        sortButtonColorBlockNormal.normalColor = mOrderButtonNormalColor;
        ColorBlock sortButtonColorBlockGray = new ColorBlock();
        sortButtonColorBlockGray = this.mRoomIDSortButton.colors;
        sortButtonColorBlockGray.normalColor = mOrderButtonGrayColor;

        // NORMAL and ID_UP look alike: the ID arrow is unrotated. Each DOWN code flips its arrow
        // 180 degrees about the x axis.
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
            mRoomIDSortButton.colors = sortButtonColorBlockNormal;
            mRoomChipsSortButton.colors = sortButtonColorBlockGray;
            mRoomHumanCountSortButton.colors = sortButtonColorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(true);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomIDSortButton.colors = sortButtonColorBlockNormal;
            mRoomChipsSortButton.colors = sortButtonColorBlockGray;
            mRoomHumanCountSortButton.colors = sortButtonColorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(true);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomIDSortArrow.transform.localRotation = Quaternion.Euler(180, 0f, 0f);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomIDSortButton.colors = sortButtonColorBlockGray;
            mRoomChipsSortButton.colors = sortButtonColorBlockNormal;
            mRoomHumanCountSortButton.colors = sortButtonColorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomIDSortButton.colors = sortButtonColorBlockGray;
            mRoomChipsSortButton.colors = sortButtonColorBlockNormal;
            mRoomHumanCountSortButton.colors = sortButtonColorBlockGray;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.transform.localRotation = Quaternion.Euler(180, 0f, 0f);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomIDSortButton.colors = sortButtonColorBlockGray;
            mRoomChipsSortButton.colors = sortButtonColorBlockGray;
            mRoomHumanCountSortButton.colors = sortButtonColorBlockNormal;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomIDSortButton.colors = sortButtonColorBlockGray;
            mRoomChipsSortButton.colors = sortButtonColorBlockGray;
            mRoomHumanCountSortButton.colors = sortButtonColorBlockNormal;
            mRoomIDSortArrow.gameObject.SetActive(false);
            mRoomChipsSortArrow.gameObject.SetActive(false);
            mRoomHumanSortArrow.gameObject.SetActive(true);
            mRoomHumanSortArrow.transform.localRotation = Quaternion.Euler(180, 0f, 0f);
        }
    }

    /// <summary>
    /// 根据当前排序类型对房间缓存列表排序
    /// </summary>
    private void ResetHumanCount()
    {
        // NORMAL and ID_UP leave the filtered list in parse order, which is the order of the
        // server's roomId string.
        if (mNowSortType == TYPE_SORT_NORMAL || mNowSortType == TYPE_SORT_ID_UP)
        {
        }
        else if (mNowSortType == TYPE_SORT_ID_DOWN)
        {
            mRoomListCache.Sort(ID_Sort);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_UP)
        {
            mRoomListCache.Sort(Jetton_Sort);
        }
        else if (mNowSortType == TYPE_SORT_JETTON_DOWN)
        {
            mRoomListCache.Sort(Jetton_Sort_R);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_UP)
        {
            mRoomListCache.Sort(HumanCount_Sort_R);
        }
        else if (mNowSortType == TYPE_SORT_PLAYER_DOWN)
        {
            mRoomListCache.Sort(HumanCount_Sort);
        }
    }
    #endregion

    #endregion

    //-------------------------------------------------------
    #region 刷新数据



    /// <summary>
    /// 滑动条获取焦点时刷新
    /// </summary>
    public void RefreshRoomContent()
    {
        // Computes the window of list indices to show from the scroll offset, with two slots per
        // column or row. On pages named ending in h, an x of -900 gives (900/300)*2 - 4 = 2.
        // Otherwise a y of 609 gives (609/203 - 2)*2 = 2. The end is start + 14, one layout's
        // worth of items.
        int startIndex = 0;
        if (this.gameObject.name.ToLower().EndsWith("h"))
        {
            startIndex = (((int)-mTableRootObj.transform.localPosition.x) / 300) * 2 - 2 * 2;
        }
        else
        {
            startIndex = (((int)mTableRootObj.GetComponent<RectTransform>().anchoredPosition.y) / 203 - 2) * 2;
        }
        int endIndex = startIndex + 7 * 2;
        //隐藏显示范围外的条目
        for (int i = 0; i < mItemCache.Length; i++)
        {
            // Hides items whose room falls outside the window, which frees them for reuse below.
            if (mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) < startIndex || mRoomListCache.IndexOf(mItemCache[i].mFixRoomInfo) >= endIndex)
            {
                mItemCache[i].gameObject.SetActive(false);
            }
        }

        UIRoomPageItem tempItem = null;
        RoomInfo tempRoom = null;
        // A negative start is clamped to 0 here, and the loop stops at the end of the filtered
        // list.
        for (int i = startIndex >= 0 ? startIndex : 0; i < mRoomListCache.Count && i < endIndex; i++)
        {
            tempRoom = mRoomListCache[i];

            bool already = false;
            for (int j = 0; j < mItemCache.Length; j++)
            {
                // Equals on RoomInfo is reference equality, so an item counts as placed only when
                // it holds this exact record.
                if (mItemCache[j].gameObject.activeSelf && mItemCache[j].mFixRoomInfo.Equals(tempRoom))
                {
                    already = true;
                }
            }
            if (!already)
            {
                tempItem = null;
                // Takes the first hidden item. If none is free, the room stays unplaced until a
                // later pass frees one.
                for (int j = 0; j < mItemCache.Length; j++)
                {
                    if (!mItemCache[j].gameObject.activeSelf)
                    {
                        tempItem = mItemCache[j];
                        break;
                    }
                }
                if (tempItem != null)
                {
                    tempItem.gameObject.name = tempRoom.roomId;
                    tempItem.gameObject.SetActive(true);
                    Vector2 tempVector2 = Vector2.zero;
                    if (this.gameObject.name.ToLower().EndsWith("h"))
                    {
                        // Layout on pages named ending in h: column i/2 sits at x = col*300 + 150,
                        // and even or odd i picks the upper or lower row. Index 5 lands at x =
                        // 750, y = -305.
                        tempVector2.x = (i / 2) * 300 + 150;
                        tempVector2.y = i % 2 == 0 ? (-101) : (-305);
                    }
                    else
                    {
                        // Vertical layout: even or odd i picks the left or right column, and row
                        // i/2 sits at y = -(row*203 + 101). Index 5 lands at x = 450, y = -507.
                        tempVector2.x = i % 2 == 0 ? 150 : 450;
                        tempVector2.y = -((i / 2) * 203 + 101);
                    }

                    tempItem.GetComponent<RectTransform>().anchoredPosition = tempVector2;
                    tempItem.InitRoomPageItemInfo(mGameID, tempRoom);
                }
            }
        }
    }
    /// <summary>
    /// Handles event 17. The jackpot value is capped at 999,999,999 before it is formatted. Head
    /// counts are applied to mRoomList and then redrawn only on the items currently shown.
    /// </summary>
    private void RefreshRoomJetton(int id, object resp)
    {
        RoomPlayerCountEvent tempResp = (RoomPlayerCountEvent)resp;
        SC_CMD_QUERY_ROOM_PLAYER_COUNT body = tempResp.roomPlayerCount;

        long number = body.body.jackpotCoin;
        if (number > 999999999L)
        {
            number = 999999999L;
        }
        string strNumber = CoinFormat.Grouped(number);
        string name = body.body.jackpotName;
        mJackpotNameText.text = name;
        mJackpotVlaueText.text = strNumber;

        SetRoomJetton(body.body.roomList);
        RefreshActiveItems();
    }

    /// <summary>
    /// 刷新正在显示的条目
    /// </summary>
    private void RefreshActiveItems()
    {
        for (int i = 0; i < mItemCache.Length; i++)
        {
            if (mItemCache[i].gameObject.activeSelf)
            {
                mItemCache[i].RefreshRoomMember();
            }
        }
    }

    /// <summary>
    /// 设置人数
    /// </summary>
    /// <param name="roomJeckpot"></param>
    private void SetRoomJetton(RoomPlayerCount roomJeckpot)
    {
        if (string.IsNullOrEmpty(roomJeckpot.count))
        {
            return;
        }
        string[] temp = roomJeckpot.count.Split(',');
        int index = int.Parse(roomJeckpot.startRoomId);
        for (int i = int.Parse(roomJeckpot.startRoomId); i < int.Parse(roomJeckpot.startRoomId) + temp.Length; i++)
        {
            if (temp[i - index] == null || temp[i - index] == string.Empty)
            {
                SetHumanCount(i.ToString(), 0);
            }
            else
            {
                SetHumanCount(i.ToString(), int.Parse(temp[i - index]));
            }
        }
    }


    /// <summary>
    /// 设置快速开始列
    /// </summary>
    /// <param name="id"></param>
    private void SetRoomFast(string id)
    {
        // Linear search by id string that updates only the first match. mRoomList must be non-null
        // here, which MakeRoomListCache guarantees.
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == id)
            {
                mRoomList[i].isFast = true;
                break;
            }
        }
    }

    /// <summary>
    /// 设置人满
    /// </summary>
    /// <param name="id">房间号</param>
    /// <param name="v">有n个轮子则是0-n</param>
    private void SetRoomHumanCount(string id, int v)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == id)
            {
                // v is the index of the maxMemberRoomId group that listed this room.
                mRoomList[i].roomFullLevel = v;
                break;
            }
        }
    }
    /// <summary>
    /// 设置人数
    /// </summary>
    /// <param name="v"></param>
    private void SetHumanCount(string id, int v)
    {
        // Unlike the other setters, this one tolerates a null list, because player-count events
        // can arrive while a tab request is pending.
        if (mRoomList != null)
        {
            for (int i = 0; i < mRoomList.Count; i++)
            {
                if (mRoomList[i].roomId == id)
                {
                    mRoomList[i].roomHumanCount = v;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// 设置房间最低带入额
    /// </summary>
    /// <param name="v"></param>
    /// <param name="buyIn"></param>
    private void SetMinMax(string v, long buyIn, long max)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == v)
            {
                mRoomList[i].minCoin = buyIn;
                mRoomList[i].maxCoin = max;
                break;
            }
        }
    }
    /// <summary>
    /// 设置房间的小盲大盲
    /// </summary>
    /// <param name="v"></param>
    /// <param name="small"></param>
    /// <param name="big"></param>
    private void SetBlind(string v, int small, int big)
    {
        for (int i = 0; i < mRoomList.Count; i++)
        {
            if (mRoomList[i].roomId == v)
            {
                mRoomList[i].small = small;
                mRoomList[i].big = big;
                break;
            }
        }
    }

    private void Update()
    {
        // The search box is checked every tenth frame. Empty, non-numeric or negative input means
        // -1, no filter. The list is re-filtered only when the value changes and a list is loaded.
        if (Time.frameCount % 10 == 0)
        {
            int nowSearch = -1;
            if (mRoomList != null)
            {
                string content = mSearchInputField.text;

                if (content == null || content == string.Empty)
                {
                    nowSearch = -1;
                }
                else
                {
                    if (!int.TryParse(content, out nowSearch))
                    {
                        nowSearch = -1;
                    }
                }

                if (nowSearch < 0)
                {
                    nowSearch = -1;
                }

                if (nowSearch != mNowSearchRoomNumber)
                {
                    mNowSearchRoomNumber = nowSearch;
                    HandleSort(mNowSortType);
                }
            }
        }

        // The case-sensitive "H" test means only a page whose name ends in uppercase H polls every
        // 10 seconds. The other page still gets the results through the shared event 17.
        if (this.gameObject.name.EndsWith("H")
            && Time.time > mNextQueryJeackPotTime
            && mNowRoomType >= 0)
        {
            mNextQueryJeackPotTime = Time.time + 10;
            Singleton<LobbyManager>.GetInstance().RequestRoomPlayerCount(mGameID, (RoomType)mNowRoomType);
        }

        // Runs every frame, so items follow the scroll position without a scroll callback.
        RefreshRoomContent();
    }
    #endregion

    #region 方法
    /// <summary>
    /// 传入不同游戏id,后刷新房间列表
    /// </summary>
    /// <param name="gameId"></param>
    public void SetRoomByGameIDForOtherGame(string gameId, int roomType)
    {
        #region 重新设置显示

        // Arrows stay hidden until the first HandleSort sets one.
        mRoomIDSortArrow.gameObject.SetActive(false);
        mRoomChipsSortArrow.gameObject.SetActive(false);
        mRoomHumanSortArrow.gameObject.SetActive(false);
        #endregion

        // Delays the first player-count poll by 10 seconds.
        mNextQueryJeackPotTime = Time.time + 10;
        // mGameID must be set before the request, because responses for any other game id are
        // dropped.
        mGameID = gameId;

        SelectRoom(gameId, roomType);
        // Quick-seat info is requested only if LobbyManager does not hold it yet.
        if (Singleton<LobbyManager>.GetInstance().QuickSeatInfo == null)
        {
            Singleton<LobbyManager>.GetInstance().RequestQuickSeatInfo(gameId);
        }
    }

    /// <summary>
    /// roomType here is a tab index, and the server type is roomType + 2. Values equal to or
    /// greater than the tab count are ignored.
    /// </summary>
    void SelectRoom(string nGameId, int roomType)
    {
        if (roomType >= mRoomTapArray.Length)
        {
            return;
        }
        SelectTab(roomType);
        mNowRoomType = roomType + 2;
        Singleton<LobbyManager>.GetInstance().RequestRoomList(nGameId, roomType + 2);
    }
    #endregion

    /// <summary>
    /// 房间信息
    /// </summary>
    public class RoomInfo
    {
        /// <summary>
        /// Only roomId is set when a record is created. The other fields keep their defaults until
        /// a later list names the room, so a room missing from a list keeps 0 or false.
        /// </summary>
        public string roomId;
        public int roomState;
        /// <summary>
        /// Index of the maxMemberRoomId group that listed the room.
        /// </summary>
        public int roomFullLevel;
        public int roomHumanCount;
        /// <summary>
        /// True for rooms listed in the fastRoom string.
        /// </summary>
        public bool isFast;
        /// <summary>
        /// Buy-in range taken from the minMax entries.
        /// </summary>
        public long minCoin;
        public long maxCoin;
        /// <summary>
        /// Small and big blinds taken from the blind entries. The chips sort orders rooms by the
        /// small blind.
        /// </summary>
        public int small;
        public int big;
    }
}
