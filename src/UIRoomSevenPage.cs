/*
 * Shows a scrollable room list that it fills from room-list events: each server reply is copied
 * into RoomInfo values and drawn through a fixed pool of row views that are moved as the table
 * scrolls. mRoomAllLst keeps every room from the last reply, and mRoomCatchLst keeps the filtered,
 * sorted subset that is laid out, where row i sits at list index i. Room-type buttons, sort
 * buttons and the search box all change mRoomCatchLst, and each frame Update redraws the visible
 * window from it. EnterRoomPage must run before replies can arrive, because it subscribes the
 * handlers, and OnDestroy removes the button listeners and the event subscriptions.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using ClientProto;
using System.Linq;
using Poker7Proto;
using DG.Tweening;

public class UIRoomSevenPage : MonoBehaviour
{
    /// <summary>
    /// Row data copied field by field from one server room entry; royal, k5, str and k4 are the
    /// keys for sort buttons 2 to 5, and the whole value is handed to a pooled item through Init.
    /// </summary>
    public struct RoomInfo
    {
        public int roomId;
        public string roomName;
        public long royal;
        public long k5;
        public long str;
        public long k4;
        public int[] hisToday;
        public int[] hisYesterday;
    }

    [SerializeField]
    UIRoomSevenPageItem[] mItemCatch;
    [SerializeField]
    GameObject mTableItemObj;
    [SerializeField]
    GameObject mTableRootObj;
    [SerializeField]
    Button[] mRoomTypeButton;
    [SerializeField]
    Button[] mSortButton;
    [SerializeField]
    Button mCashierButton;
    [SerializeField]
    Button mRefreshButton;
    [SerializeField]
    Button mHomeButton;
    [SerializeField]
    InputField mSearchInput;

    List<RoomInfo> mRoomCatchLst;   //房间列表加载

    [SerializeField]
    int ITEM_COUNT_MAX = 13;   //规定同屏显示总数量
    [SerializeField]
    float SCROLL_CONTENT_START_LOCAL_Y = 213.5f; //content开始移动位置设置
    /// <summary>
    /// The window starts this many rows above the row implied by the scroll offset, so rows just
    /// above the view are already placed.
    /// </summary>
    [SerializeField]
    int READ_AHEAD_COUNT = 2;//最上方预读取房间个数

    //排序
    List<RoomInfo> mRoomAllLst;   //房间列表全部,下面加载
    /// <summary>
    /// Row i is placed at x = ITEM_POSITION_LOCAL_X and y = ITEM_POSITION_LOCAL_Y - rowHeight * i;
    /// with a 50-unit row, row 3 sits at y = -175.
    /// </summary>
    [SerializeField]
    int ITEM_POSITION_LOCAL_X = 540;
    [SerializeField]
    int ITEM_POSITION_LOCAL_Y = -25;
    /// <summary>
    /// When a reply carries no roomTypeList, type buttons below this index are hidden and the rest
    /// are shown.
    /// </summary>
    private int HideTypeButton = 2;
    private List<string> historyStrLst;
    /// <summary>
    /// Set whenever the sort order changes, so that the next Update rebuilds every row with
    /// UpdateCatch instead of the incremental ReflashRooms.
    /// </summary>
    private bool isSortRefreash;

    /// <summary>
    /// Index of the selected room-type button; button i stands for room type i + 2 in every request
    /// and reply.
    /// </summary>
    private int CurRoomIndex;
    /// <summary>
    /// Static, so the message-box callback is created once and shared by every instance of this
    /// page.
    /// </summary>
    private static OnSelected sBankInfoBoxCallback;

    void Awake()
    {
        // The cashier button follows the LoginManager setting, but the guest check below turns it
        // back on for guests either way.
        if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier())
            mCashierButton.gameObject.SetActive(true);
        else
            mCashierButton.gameObject.SetActive(false);

        if (Singleton<LoginManager>.GetInstance().IsGuest())
            mCashierButton.gameObject.SetActive(true);
    }

    void Start()
    {
        // Each pooled item is initialised once here; later rows only call the Init overload that
        // takes the game id and row data.
        if (mItemCatch != null)
        {
            for (int i = 0; i < mItemCatch.Length; i++)
            {
                mItemCatch[i].Init();
            }
        }
        AddListeners();
        InitSortButtonText();
        historyStrLst = new List<string>()
        {
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_MROYAL),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_MROYALF),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_ROYAL),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_ROYALF),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_5K),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_5Kf),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_mSTR),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_mSTRF),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_STR),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_STRf),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_m4K),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_m4Kf),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_4K),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_4Kf),
            LocManager.GetInstance().GetText(LocKey.KEY_GAME6_HISTORY_FUL)
        };
        // Outside vertical mode the type buttons start hidden; SetRoomList turns them on again
        // from the next reply.
        if (!LoginManager.IsVerticalMode)
        {
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                mRoomTypeButton[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Unsubscribes both handlers that EnterRoomPage registers, and only when
    /// GetInstanceWithoutCreate finds the notifier.
    /// </summary>
    public void RemoveEventListeners()
    {
        UnityEngine.Debug.LogError("Destory:" + GlobalEventNotify.GetInstanceWithoutCreate() != ":" + gameObject.name);
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().Unsubscribe(24, LobbyPageUpdate);

            GlobalEventNotify.GetInstance().Unsubscribe(26, HandleNetError);
        }
    }

    /// <summary>
    /// Rebuilds both lists from a reply and redraws; a null roomList logs and returns, leaving the
    /// previous rows in place.
    /// </summary>
    private void SetRoomList(SC_SUBS_QUERY_ROOMLIST data)
    {
        if (data.roomList == null)
        {
            Debug.LogError("null room");
            return;
        }
        // roomType must lie between 2 and the button count plus 1, or the button lookup on the
        // next line is out of range; roomType 3 selects button 1.
        CurRoomIndex = data.roomType - 2;

        SelectRoomTypeButton(mRoomTypeButton[CurRoomIndex].name);
        //大厅红点处理
        if (data.roomTypeList != null && data.roomTypeList.Length > 0)
        {
            int roomTypeIndex = 0;
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                // Walks roomTypeList with its own cursor, so it must be in ascending order; with
                // four buttons and the list [2, 4], buttons 0 and 2 are shown and buttons 1 and 3
                // are hidden.
                if (roomTypeIndex < data.roomTypeList.Length && i + 2 == data.roomTypeList[roomTypeIndex])
                {
                    mRoomTypeButton[i].gameObject.SetActive(true);
                    roomTypeIndex++;
                }
                else
                    mRoomTypeButton[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < mRoomTypeButton.Length; i++)
            {
                if (i < HideTypeButton)
                    mRoomTypeButton[i].gameObject.SetActive(false);
                else
                    mRoomTypeButton[i].gameObject.SetActive(true);
            }
        }

        // Fresh lists are built on every reply, and the filtered list starts as a copy of the full
        // list in server order until UpdateSortIcon sorts it.
        mRoomAllLst = new List<RoomInfo>();
        mRoomCatchLst = new List<RoomInfo>();
        for (int i = 0; i < data.roomList.Length; i++)
        {
            mRoomAllLst.Add(new RoomInfo() { roomId = data.roomList[i].roomId, roomName = data.roomList[i].nowName, royal = data.roomList[i].royal,
                k5 = data.roomList[i].k5, str = data.roomList[i].str, k4 = data.roomList[i].k4, hisToday = data.roomList[i].hisToday, hisYesterday = data.roomList[i].hisYesterday});
        }
        mRoomAllLst.ForEach(AddResultToReceive);

        if (mTableRootObj != null || mTableItemObj != null)
        {
            // Table height is row height times row count, and this height is the range that
            // SetScrollPercent and GetScrollPercent map to 0..1.
            mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x,
                mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        }
        // Lays out the window at once instead of waiting for the next Update.
        ReflashRooms();
        mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMax = Vector2.one;
    }
    /// <summary>
    /// Game id sent with room requests and passed to each row; EnterRoomPage replaces the default.
    /// </summary>
    private int mGameId = 6;
    /// <summary>
    /// name must be an integer string, because int.Parse throws otherwise, and by then the
    /// subscription message has already been sent when needSubs is true.
    /// </summary>
    public void EnterRoomPage(string name, bool needSubs = true)
    {
        if (needSubs)
        {
            subRoomList();
        }
        InitSortButtonText();

        mGameId = int.Parse(name);
        // Unsubscribing before subscribing keeps a single registration when the page is entered
        // more than once.
        GlobalEventNotify.GetInstance().Unsubscribe(24, LobbyPageUpdate);
        GlobalEventNotify.GetInstance().Subscribe(24, LobbyPageUpdate);

        GlobalEventNotify.GetInstance().Unsubscribe(26, HandleNetError);
        GlobalEventNotify.GetInstance().Subscribe(26, HandleNetError);
        if (needSubs)
        {
            // ButtonSelect clamps -10 to 0, while the request itself carries room type -10 + 2 =
            // -8.
            RequestRoomList(name, -10);
        }
        //进入游戏界面方式进入
        if (!Singleton<LoginManager>.GetInstance().IsGuest() || !LoginManager.IsSkin6 && !LoginManager.IsSkin22())
        {
            GameObject ui = PageManager.bax(PageManager.zx(), false);
            if (ui != null)
            {
                UITipsPage uitips = ui.GetComponent<UITipsPage>();
                if (uitips != null)
                {
                    uitips.SetContent(LocManager.GetInstance().GetText(LocKey.KEY_GAME6_ENTER_LOBBY), 2f);
                }
            }
        }
    }

    private void RequestRoomList(string type, int roomIndex)
    {
        // Indexes above the button count return without highlighting a button or sending a
        // request.
        if (roomIndex > mRoomTypeButton.Length)
            return;
        //选中回退
        ButtonSelect(roomIndex);
        //请求房间返回数据
        LobbyManager.GetInstance().RequestRoomList(type, roomIndex + 2);
    }

    private void InitSortButtonText()
    {
        for (int i = 0; i < mSortButton.Length; i++)
        {
            Text txt = mSortButton[i].transform.GetChild(0).GetComponent<Text>();
            // Sort button i is labelled with the text for the localization key whose numeric value
            // is i + 1.
            txt.text = LocManager.GetInstance().GetText((LocKey)(1 + i));
            // Widens the label to its preferred width plus 30, so a 100-wide text gets a 130-wide
            // rect at the same height.
            txt.GetComponent<RectTransform>().sizeDelta = new Vector2(txt.preferredWidth + 30f, txt.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    //清空上一个界面数据
    private void ClearData()
    {
        if (mRoomAllLst != null)
            mRoomAllLst.Clear();
        if (mRoomCatchLst != null)
            mRoomCatchLst.Clear();
        if (mItemCatch != null)
        {
            for (int i = 0; i < mItemCatch.Length; i++)
            {
                // Hidden items count as free slots, so the next layout reassigns every one of
                // them.
                mItemCatch[i].gameObject.SetActive(false);
            }
        }
    }

    private void HandleNetError(int eventId, object ct)
    {
        // The event payload must be a string, because the cast throws on any other type, and an
        // empty message shows no dialog.
        string cua = (string)ct;
        if (string.IsNullOrEmpty(cua))
        {
            return;
        }

        // The vertical page with this exact object name logs and skips the dialog.
        if (LoginManager.IsVerticalMode && gameObject.name.Equals("SevenPokerRoomPage_V"))
        {
            Debug.Log("********************竖版 不弹出****************");
            return;
        }

        GameObject boxObj = PageManager.bax(PageManager.zt(), false);
        if (boxObj)
        {
            UIMessageBoxPage component = boxObj.GetComponent<UIMessageBoxPage>();
            if (component != null)
            {
                var enMsgType = MessageBoxType.enMessageBoxType_OK;
                string title = LocManager.GetInstance().GetText(LocKey.KEY_GAME6_LOBBY_BOX_TITLE); ;
                string desc = cua;
                // The delegate is created once and reused for every later dialog.
                if (sBankInfoBoxCallback == null)
                {
                    sBankInfoBoxCallback = new OnSelected(EnsureBankInfoBoxClose);
                }
                component.ShowMessage(enMsgType, title, desc, sBankInfoBoxCallback);
            }
        }
    }

    //清空按钮操作
    private void SelectRoomTypeButton(string index)
    {
        int itemIndex = -1;
        // Button names are parsed as integers, so a name that is not a number leaves every button
        // unchanged; for "1", button 1 shows its child Image and hides its own, and every other
        // button does the reverse.
        if (int.TryParse(index, out itemIndex))
        {
            if (itemIndex != -1)
            {
                for (int i = 0; i < mRoomTypeButton.Length; i++)
                {
                    bool iffind = i == itemIndex;
                    mRoomTypeButton[i].gameObject.GetComponent<Image>().enabled = !iffind;
                    mRoomTypeButton[i].gameObject.transform.Find("Image").GetComponent<Image>().enabled = iffind;
                }
            }
        }
    }

    private void SortByButton(string type)
    {
        //蓝色底的反选
        for (int i = 0; i < mSortButton.Length; i++)
        {
            Image img = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
            if (mSortButton[i].name == type)
            {
                // Pressing the same button again flips the icon's z component between 0 and 1;
                // (0,0,1,0) is a 180-degree turn about z, so the arrow flips, and a z of 1 selects
                // the isUp order.
                img.rectTransform.localRotation = new Quaternion(0, 0, img.rectTransform.localRotation.z == 1 ? 0 : 1, 0);
                img.color = Color.yellow;
                //排序规则
                Sort(type, img.rectTransform.localRotation.z == 1);
                isSortRefreash = true;
                CurSortIndex = i;
                // The column and direction are saved so that new data and filters can apply the
                // same order again.
                CurSortType = img.rectTransform.localRotation.z == 1 ? 1 : 0;
            }
            else
            {
                img.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Resets every icon, then marks only the saved column and sorts by it again; before any click
    /// the saved column is 0 with type 0, so new data arrives in ascending roomId order.
    /// </summary>
    private void UpdateSortIcon()
    {
        isSortRefreash = true;
        for (int i = 0; i < mSortButton.Length; i++)
        {
            if (mSortButton[i] != null)
            {
                Image img = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
                img.rectTransform.localRotation = new Quaternion(0, 0, 0, 0);
                img.color = Color.white;
                if (CurSortIndex == i)
                {
                    img.color = Color.yellow;
                    if (CurSortType == 1)
                    {
                        img.rectTransform.localRotation = new Quaternion(0, 0, 1, 0);
                    }
                    Sort(mSortButton[i].name, CurSortType == 1);
                }
            }
        }
    }

    private void ButtonSelect(int index)
    {
        // The clamp goes up to the button count, so an index equal to the count matches no button.
        index = Mathf.Clamp(index, 0, mRoomTypeButton.Length);
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            if (i == index)
            {
                // Index 1 of GetComponentsInChildren is the first Image found below the button's
                // own Image at index 0.
                mRoomTypeButton[i].GetComponentsInChildren<Image>()[1].enabled = true;
            }
            else
            {
                mRoomTypeButton[i].GetComponentsInChildren<Image>()[0].enabled = true;
                mRoomTypeButton[i].GetComponentsInChildren<Image>()[1].enabled = true;
            }
        }
    }

    private void OnDestroy()
    {
        // Listeners are removed while the button fields are still set, because that method
        // dereferences them before they are cleared below.
        RemoveAllListenersForBounce();
        ClearData();
        mItemCatch = null;
        mTableRootObj = null;
        mTableItemObj = null;
        mRoomTypeButton = null;
        mSortButton = null;
        mRefreshButton = null;
        mCashierButton = null;
        mRoomCatchLst = null;
        mHomeButton = null;
        mSearchInput = null;
        mRoomAllLst = null;
        historyStrLst = null;
        RemoveEventListeners();
    }

    /// <summary>
    /// Static, so that it fits the shared static delegate; it closes the box only when the result
    /// is OK.
    /// </summary>
    static void EnsureBankInfoBoxClose(MessageBoxResult enResult)
    {
        if (enResult == MessageBoxResult.OK)
        {
            PageManager.bas(PageManager.zt());
        }
    }

    /// <summary>
    /// Closes the box whatever the result.
    /// </summary>
    private void OnNoticeBoxClose(MessageBoxResult enResult)
    {
        PageManager.bas(PageManager.zt());
    }

    private void AddListeners()
    {
        //房间类型
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            // Copies the loop variable so that each closure captures its own button index.
            int index = i;
            mRoomTypeButton[index].onClick.AddListener(() => { OnRoomButtonClickForVertical(mRoomTypeButton[index], index); });
        }
        //出纳处
        mCashierButton.onClick.AddListener(() => { CashierBtnClick(); });
        //排序按钮
        for (int i = 0; i < mSortButton.Length; i++)
        {
            int index = i;
            mSortButton[index].onClick.AddListener(() => { OnSortButtonClickForVertical(mSortButton[index]); });
        }
        //过滤搜索框
        mSearchInput.onValueChanged.AddListener(MakeFilter);
        //刷新按钮
        mRefreshButton.onClick.AddListener(() => { OnRefreshButtonClick(); });
        //首页按钮
        mHomeButton.onClick.AddListener(() => { OnHomeBtnClick(); });
    }

    private void RemoveAllListenersForBounce()
    {
        // Clears every listener on these controls, including ones added outside AddListeners.
        for (int i = 0; i < mRoomTypeButton.Length; i++)
        {
            int index = i;
            mRoomTypeButton[index].onClick.RemoveAllListeners();
        }

        mCashierButton.onClick.RemoveAllListeners();

        for (int i = 0; i < mSortButton.Length; i++)
        {
            int index = i;
            mSortButton[index].onClick.RemoveAllListeners();
        }

        mSearchInput.onValueChanged.RemoveAllListeners();
        mRefreshButton.onClick.RemoveAllListeners();

        mHomeButton.onClick.RemoveAllListeners();
    }


    //过滤搜索
    private void MakeFilter(string filter)
    {
        // Keeps rooms whose id ends with the typed text: "12" keeps 112 and 212, and an empty
        // string keeps every room, because EndsWith("") is true.
        mRoomCatchLst = mRoomAllLst.Where(room => room.roomId.ToString().EndsWith(filter)).ToList();
        // Sorting again also sets isSortRefreash, so the next Update rebuilds every row for the
        // new list.
        UpdateSortIcon();
        mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x,
            mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        for (int i = 0; i < mItemCatch.Length; i++)
        {
            mItemCatch[i].gameObject.SetActive(false);
        }
        ReflashRooms();
    }
    private void subRoomList()
    {
        // Serialised with JsonUtility and sent with command value 93 set on the message.
        ClientProto.CS_SUBS_LOBBY_WORD_7POKER sendData = new ClientProto.CS_SUBS_LOBBY_WORD_7POKER();
        sendData.cmd = 93;
        string sendJson = UnityEngine.JsonUtility.ToJson(sendData);
        NetWorkManager.Send(sendJson, false);
    }

    private void OnRoomButtonClickForVertical(Button btn, int index)
    {
        // Stored so that the refresh button asks for the same type again.
        CurRoomIndex = index;
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);//按钮类型音效
        SelectRoomTypeButton(btn.name);
        // Sends type index + 2 directly, without the bounds check and highlight in
        // RequestRoomList.
        LobbyManager.GetInstance().RequestRoomList(mGameId.ToString(), index + 2);
    }

    //排序方面
    private void OnSortButtonClickForVertical(Button btn)   //只变状态
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);//按钮类型音效
        SortByButton(btn.name);
    }
    //用于写入服务器返回数据
    private void AddResultToReceive(RoomInfo obj)
    {
        // ForEach target that appends one row to the filtered list.
        mRoomCatchLst.Add(obj);
    }

    //刷新
    private void OnRefreshButtonClick()
    {
        RequestRoomList(mGameId.ToString(), CurRoomIndex);
    }

    private int CurSortIndex;
    private int CurSortType;
    /// <summary>
    /// Does only one of the two per frame: a full rebuild after a sort, otherwise the incremental
    /// fill that follows scrolling.
    /// </summary>
    void Update()
    {
        if (isSortRefreash)
        {
            isSortRefreash = false;
            UpdateCatch();
        }
        else
        {
            ReflashRooms();
        }
    }

    /// <summary>
    /// Places only the rows in the window; other rows keep no view.
    /// </summary>
    private void ReflashRooms()
    {
        if (mItemCatch == null || mRoomCatchLst == null)
            return;
        if (mTableRootObj == null || mTableItemObj == null)
            return;


        //根据列表滚动位置设置物体位置
        int indexStart = (int)((mTableRootObj.transform.localPosition.y) / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
        int indexEnd = indexStart + ITEM_COUNT_MAX;

        for (int i = 0; i < mItemCatch.Length; i++)
        {
            // IndexOf uses the struct's field-by-field equality, with the history arrays compared
            // by reference, so a row whose data was rebuilt by a new reply no longer matches and
            // its item is hidden.
            int dataIndex = mRoomCatchLst.IndexOf(mItemCatch[i].RoomData);
            if (dataIndex < indexStart || dataIndex >= indexEnd || dataIndex == -1)
            {
                if (mItemCatch[i].gameObject.activeSelf == true)
                {
                    mItemCatch[i].gameObject.SetActive(false);
                }
            }
        }

        // A negative start is clamped to 0, so at y = 0 the window is -2 to 11 and only rows 0 to
        // 10 are laid out.
        for (int i = indexStart >= 0 ? indexStart : 0; i < indexEnd && i < mRoomCatchLst.Count; i++)
        {
            RoomInfo data = mRoomCatchLst[i];

            bool aIsIn = false;
            // A row that already has an active item with the same roomId is left where it is.
            for (int j = 0; j < mItemCatch.Length; j++)
            {
                if (mItemCatch[j].gameObject.activeSelf)
                {
                    if (mItemCatch[j].RoomData.roomId == data.roomId)
                    {
                        aIsIn = true;
                        break;
                    }
                }
            }
            if (aIsIn == false)
            {
                UIRoomSevenPageItem item = null;
                for (int j = 0; j < mItemCatch.Length; j++)
                {
                    if (mItemCatch[j].gameObject.activeSelf == false)
                    {
                        item = mItemCatch[j];
                        break;
                    }
                }
                // When every pooled item is in use, the row stays empty until a later frame frees
                // an item.
                if (item != null)
                {
                    item.gameObject.name = data.roomId.ToString();
                    item.gameObject.SetActive(true);
                    item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * i);
                    item.Init(mGameId, data);
                    // Stripes follow the absolute row index, so they stay in place while
                    // scrolling.
                    item.SetBkg(i % 2 == 0);
                }
            }
        }
    }

    /// <summary>
    /// table滑动
    /// </summary>
    /// <param name="widthPac">滑动占比0-1</param>
    public void SetScrollPercent(float widthPac)
    {
        // Any value outside 0..1 is ignored; 0.5 on a 1000-high table sets y to 500 and x to 0.
        if (mItemCatch == null || mRoomCatchLst == null)
            return;
        if (mTableRootObj == null || mTableItemObj == null)
            return;
        if (widthPac < 0 || widthPac > 1)
            return;

        mTableRootObj.transform.localPosition = new Vector2(0, widthPac * mTableRootObj.GetComponent<RectTransform>().sizeDelta.y);
    }

    /// <summary>
    /// Puts the scrolled room list back at its top, the position the orientation switch restores
    /// coordinates from.
    /// </summary>
    public void ResetMoveModelNewPosition()
    {
        SetScrollPercent(0);
    }

    /// <summary>
    /// 获取滑动占比
    /// </summary>
    /// <returns>滑动占比0-1</returns>
    public float GetScrollPercent()
    {
        // Returns -1 before data or table objects exist, and 0 for a zero-height table to avoid
        // dividing by zero.
        if (mItemCatch == null || mRoomCatchLst == null)
            return -1;
        if (mTableRootObj == null || mTableItemObj == null)
            return -1;


        if (mTableRootObj.GetComponent<RectTransform>().sizeDelta.y == 0)
            return 0;
        //根据列表滚动位置设置物体位置
        float widthPac = (mTableRootObj.transform.localPosition.y) / mTableRootObj.GetComponent<RectTransform>().sizeDelta.y;

        return widthPac;
    }

    //重载
    private void UpdateCatch()
    {
        if (mTableRootObj == null || mTableItemObj == null)
            return;


        //根据列表滚动位置设置物体位置
        int indexStart = (int)((mTableRootObj.transform.localPosition.y) / mTableItemObj.GetComponent<RectTransform>().sizeDelta.y - READ_AHEAD_COUNT);
        int indexEnd = indexStart + ITEM_COUNT_MAX;

        for (int i = 0; i < mItemCatch.Length; i++)
        {
            mItemCatch[i].gameObject.SetActive(false);
        }

        for (int i = indexStart >= 0 ? indexStart : 0; i < indexEnd && i < mRoomCatchLst.Count; i++)
        {
            RoomInfo data = mRoomCatchLst[i];

            UIRoomSevenPageItem item = null;
            for (int j = 0; j < mItemCatch.Length; j++)
            {
                if (mItemCatch[j].gameObject.activeSelf == false)
                {
                    item = mItemCatch[j];
                    break;
                }
            }

            if (item != null)
            {
                item.gameObject.name = data.roomId.ToString();
                item.gameObject.SetActive(true);
                item.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * i);
                item.Init(mGameId, data);
                item.SetBkg(i % 2 == 0);
            }
        }
    }

    void CashierBtnClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);//按钮类型音效
        // Uses the first bank page unless the app identifier equals NORMAL_APP_LIVE_ID on a player
        // other than Windows.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            var uiBank = PageManager.bax(PageManager.baf(), false);
            if (uiBank != null)
            {
                // IsBankRequireRule decides which bank component on the page is opened, and with
                // what arguments.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical comp = uiBank.GetComponent<UIBankPageForVertical>();
                    if (comp != null)
                    {
                        comp.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage comp = uiBank.GetComponent<UIBankPage>();
                    if (comp != null)
                    {
                        comp.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        }
        else
        {
            var uiBank = PageManager.bax(PageManager.bae(), false);
            if (uiBank != null)
            {
                UIBankGartaroPage comp = uiBank.GetComponent<UIBankGartaroPage>();
                if (comp != null)
                {
                    comp.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }

    private void LobbyPageUpdate(int eventId, object data)
    {
        // The payload must be a Poker7RoomListEvent, because the cast throws on any other type.
        Poker7RoomListEvent retData = (Poker7RoomListEvent)data;
        SC_SUBS_QUERY_ROOMLIST roomListData = retData.roomList;
        if (roomListData.willShowMessage != null && roomListData.willShowMessage.Length > 0)
        {
            int intTran = 0;
            string hoomcontent = string.Empty;
            // A numeric message is read as a localization key, so "42" shows the text for key 42;
            // any other message is shown word for word.
            if (int.TryParse(roomListData.willShowMessage, out intTran))
            {
                hoomcontent = LocManager.GetInstance().GetText((LocKey)intTran);
            }
            else
            {
                hoomcontent = roomListData.willShowMessage;
            }
            if (hoomcontent != null && hoomcontent != string.Empty)
            {
                GameObject ui = PageManager.bax(PageManager.zt(), false);
                if (ui != null)
                {
                    UIMessageBoxPage boxpagecmp = ui.GetComponent<UIMessageBoxPage>();
                    if (boxpagecmp != null)
                    {
                        boxpagecmp.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                            LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), hoomcontent, OnNoticeBoxClose);
                    }
                }
            }
        }

        // Order matters: the lists are rebuilt first, then sorted with the saved column, then the
        // type highlight is set again.
        SetRoomList(roomListData);
        UpdateSortIcon();
        SelectRoomTypeButton((roomListData.roomType - 2).ToString());

        // Raises event 18 with no payload once the page has been updated.
        GlobalEventNotify.GetInstance().Fire(18,null);
    }

    void OnHomeBtnClick()
    {
        Debug.Log("返回主界面");
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);//按钮类型音效
        //退房返回
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            // Only the room-list handler is removed here; the error handler stays subscribed.
            GlobalEventNotify.GetInstance().Unsubscribe(24, LobbyPageUpdate);
        }
        // Both lobby singletons are checked, so when both exist each one goes back to its lobby
        // page.
        if (UILobby.GetInstance() != null)
        {
            UILobby.GetInstance().BackToLobbyPage();
        }

        if (UILobbyForVerticalReal.GetInstance() != null)
        {
            UILobbyForVerticalReal.GetInstance().BackToLobbyPage();
        }
    }

    /// <summary>
    /// Sorts the filtered list in place; when isUp is true larger values come first, so ids 5 and 9
    /// become [9, 5], and when it is false they come out in ascending order.
    /// </summary>
    private void Sort(string type, bool isUp)  //实际变动
    {
        mRoomCatchLst.Sort(delegate (RoomInfo itemOne, RoomInfo itemTwo)
        {
            RoomInfo a1 = isUp ? itemOne : itemTwo;
            RoomInfo b = isUp ? itemTwo : itemOne;
            // Columns 0 and 1 have no tie-break, while columns 2 to 5 break ties on roomId in the
            // same direction.
            if (type == mSortButton[0].name)
            {
                return b.roomId.CompareTo(a1.roomId);
            }
            else if (type == mSortButton[1].name)
            {
                return b.roomName.CompareTo(a1.roomName);
            }
            else if (type == mSortButton[2].name)
            {
                return b.royal == a1.royal ? b.roomId.CompareTo(a1.roomId) : b.royal.CompareTo(a1.royal);
            }
            else if (type == mSortButton[3].name)
            {
                return b.k5 == a1.k5 ? b.roomId.CompareTo(a1.roomId) : b.k5.CompareTo(a1.k5);
            }
            else if (type == mSortButton[4].name)
            {
                return b.str == a1.str ? b.roomId.CompareTo(a1.roomId) : b.str.CompareTo(a1.str);
            }
            else if (type == mSortButton[5].name)
            {
                return b.k4 == a1.k4 ? b.roomId.CompareTo(a1.roomId) : b.k4.CompareTo(a1.k4);
            }
            else
            {
                // A name that matches no column logs on each comparison and treats every pair as
                // equal.
                Debug.LogError("error sort");
                return 0;
            }
        });
    }
}
