/*
 * Runs a lobby page that lists game rooms in two layouts at once, a horizontal set of pooled rows
 * (mItemCatch) and a vertical set (fields ending in S), and keeps both in step. Enabling the page
 * subscribes to events 41 and 26 and sends a room-list request and a lobby-word request. The
 * room-list reply rebuilds the room-type buttons, the full list mRoomAllLst and its working copy
 * mRoomCatchLst, then reapplies the saved sort. Search and sort both rewrite mRoomCatchLst. Each
 * frame Update either tops up only the rows that just scrolled into view, or, after a sort,
 * re-lays every visible row.
 */
using ClientProto;
using LormelixProto;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIRoom25Page : MonoBehaviour
{

    /// <summary>
    /// Number of pooled rows laid out per refresh window, counted from firstIndex in the refresh
    /// methods.
    /// </summary>
    [SerializeField]
    int ITEM_COUNT_MAX = 13;
    [SerializeField]
    float SCROLL_CONTENT_START_LOCAL_Y = 213.5f;
    /// <summary>
    /// Number of rows the window starts above the scroll position, so rows are filled in before
    /// they scroll into view.
    /// </summary>
    [SerializeField]
    int READ_AHEAD_COUNT = 2;

    /// <summary>
    /// Local X and top Y of the first horizontal row; row i is placed itemHeight * i below
    /// ITEM_POSITION_LOCAL_Y.
    /// </summary>
    [SerializeField]
    int ITEM_POSITION_LOCAL_X = 540;
    [SerializeField] int ITEM_POSITION_LOCAL_Y = -25;

    /// <summary>
    /// Same placement values for the vertical layout, used by the methods ending in S.
    /// </summary>
    [SerializeField] int ITEM_POSITION_LOCAL_XS = 572;
    [SerializeField] int ITEM_POSITION_LOCAL_YS = -87;

    /// <summary>
    /// Pool of reusable horizontal rows. Several loops index mItemCatchS with the same index, so
    /// both pools must be the same length.
    /// </summary>
    [SerializeField] private UIRoom25PageItem[] mItemCatch;

    [SerializeField] private GameObject mTableItemObj;
    [SerializeField] private GameObject mTableRootObj;
    [SerializeField] private GameObject mRoomTypeButtonItem;
    [SerializeField] private Transform typeBtnParent;

    [SerializeField] private Button[] mSortButton;

    [SerializeField] private Button mCashierButton;
    [SerializeField] private Button mRefreshButton;
    [SerializeField] private Button mHomeButton;
    [SerializeField] private Button mHistory;

    [SerializeField] private InputField mSearchInput;


    /// <summary>
    /// Vertical counterparts of the fields above; each is used next to its horizontal twin.
    /// </summary>
    [Space(30)]
    [SerializeField] private UIRoom25PageItem[] mItemCatchS;
    [SerializeField] private GameObject mTableItemObjS;
    [SerializeField] private GameObject mTableRootObjS;
    [SerializeField] private GameObject mRoomTypeButtonItemS;
    [SerializeField] private Transform typeBtnParentS;

    [SerializeField] private Button[] mSortButtonS;

    [SerializeField] private Button mCashierButtonS;
    [SerializeField] private Button mRefreshButtonS;
    [SerializeField] private Button mHomeButtonS;
    [SerializeField] private Button mHistoryS;

    [SerializeField] private InputField mSearchInputS;



    //所有的Room資訊
    List<RoomData> mRoomCatchLst;
    /// <summary>
    /// mRoomAllLst holds the latest server list in server order; mRoomCatchLst is the filtered and
    /// sorted view that the rows display.
    /// </summary>
    List<RoomData> mRoomAllLst;
    List<string> historyStrLst;

    int HideTypeButton = 2;

    /// <summary>
    /// Horizontal and vertical room-type buttons, created in pairs so that index i in one list
    /// matches index i in the other.
    /// </summary>
    List<Button> mRoomTypeButton;
    List<Button> mRoomTypeButtonS;
    int mGameId = 25;


    #region 排序器按鈕按下

    /// <summary>
    /// Set by the sort methods and cleared by the next Update, which then rebuilds all visible rows
    /// instead of only topping them up.
    /// </summary>
    bool isSortRefreash = false;

    /// <summary>
    /// Room type last chosen or last reported by the server; the refresh button asks for this type
    /// again.
    /// </summary>
    int CurRoomIndex = 0;
    /// <summary>
    /// Index of the active sort button and its direction (1 when the arrow is flipped); both
    /// survive a list reload so the sort can be reapplied.
    /// </summary>
    int CurSortIndex = 0;

    int CurSortType = 0;

    #endregion

    #region 房間資料
    /// <summary>
    /// One room row. Only RoomId, RoomName and IsCanPlay are filled from the server list in this
    /// class, so the four score fields keep their default 0 here.
    /// </summary>
    public struct RoomData
    {
        public int RoomId;
        public string RoomName;
        public long QScore;
        public long RScore;
        public long SScore;
        public long EScore;
        public bool IsCanPlay;
    }
    #endregion

    #region 房間類別
    /// <summary>
    /// 刷新類別按鈕
    /// </summary>
    void UpdateRoomTypeBtn(LormelixProto.SC_SUBS_QUERY_ROOMLIST _mReceiveRoom)
    {
        // Rebuilds the room-type buttons and both room lists from a server reply. With no roomList
        // the whole reply is ignored and the current page stays as it is.
        if (_mReceiveRoom.roomList == null)
        {
            return;
        }

        //1.清掉現有類別按鈕
        for(int i = 0; i < mRoomTypeButton.Count; i++)
        {
            // Both lists are destroyed together by the same index, so they must hold the same
            // number of buttons.
            Destroy(mRoomTypeButton[i].gameObject);
            Destroy(mRoomTypeButtonS[i].gameObject);
        }
        mRoomTypeButton.Clear();
        mRoomTypeButtonS.Clear();

        //2.取新類別按鈕
        for (int i = 0; i < _mReceiveRoom.roomTypeList.Length; i++)
        {
            // One button is cloned into each layout for every room type. Its name is set to the
            // type number, and the click handler and the highlight code later parse it back with
            // int.Parse.
            GameObject btnTmp = Instantiate(mRoomTypeButtonItem, typeBtnParent.transform);
            GameObject btnTmp2 = Instantiate(mRoomTypeButtonItemS, typeBtnParentS.transform);

            btnTmp.SetActive(true);

            btnTmp.transform.localPosition = new Vector3(0, 0, 0);
            // For a room type of 5, the label reads "x5" and the GameObject is named "5".
            btnTmp.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x" + _mReceiveRoom.roomTypeList[i];
            btnTmp.name = _mReceiveRoom.roomTypeList[i].ToString();

            btnTmp2.SetActive(true);

            btnTmp2.transform.localPosition = new Vector3(0, 0, 0);
            btnTmp2.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "x" + _mReceiveRoom.roomTypeList[i];
            btnTmp2.name = _mReceiveRoom.roomTypeList[i].ToString();

            if (btnTmp.GetComponent<Button>() != null)
            {
                mRoomTypeButton.Add(btnTmp.GetComponent<Button>());
                mRoomTypeButtonS.Add(btnTmp2.GetComponent<Button>());
            }
            else
            {
                // If the clone has no Button, the method returns here, before listeners are
                // rebound and before the room data is loaded.
                return;
            }

        }

        //3.重新取得按鈕監聽

        ResetButtonListener();
        // ResetButtonListener has already removed every runtime listener, including those on the
        // cashier, sort, search and refresh controls, so re-adding them all here does not stack
        // duplicate handlers.
        SetBtnListener();
        ResetSortButtonWidth();

        // The server's roomType replaces whatever type was clicked, so the highlight follows the
        // reply.
        CurRoomIndex = _mReceiveRoom.roomType;

        //4.標示目前的房間類別按鈕
        UpdateRoomTypeBtnBackgroundImage(CurRoomIndex.ToString());

        //5.
        //將房間資訊寫到房間類別.房間列表
        mRoomAllLst = new List<RoomData>();
        // mRoomCatchLst starts as a full copy, which drops any search filter; the text left in the
        // search field is not reapplied.
        mRoomCatchLst = new List<RoomData>();

        for (int i = 0; i < _mReceiveRoom.roomList.Length; i++)
        {
            mRoomAllLst.Add(new RoomData()
            {
                RoomId = _mReceiveRoom.roomList[i].roomId,
                RoomName = _mReceiveRoom.roomList[i].playerName,
                IsCanPlay = _mReceiveRoom.roomList[i].bIsCanPlay
            });
        }

        mRoomAllLst.ForEach(i => mRoomCatchLst.Add(i));

        if (mTableRootObj != null || mTableItemObj != null)
        {
            // The scroll content height is row height times row count, for example 40 rooms with
            // 100-unit rows give 4000.
            mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
            mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        }
        // Only the horizontal rows are filled here; the vertical rows are filled by the next
        // Update.
        RefreashItem();

        // Stretches the row template's parent across its own parent.
        mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        mTableItemObj.transform.parent.GetComponent<RectTransform>().anchorMax = Vector2.one;

        mTableItemObjS.transform.parent.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        mTableItemObjS.transform.parent.GetComponent<RectTransform>().anchorMax = Vector2.one;
    }

    /// <summary>
    /// 按下房間類別按鈕
    /// </summary>
    void SetRoomTypeBtnListener(Button _self, int _roomType)
    {
        // Click handler for a room-type button. It highlights the button at once and requests that
        // type. The reply comes back through event 41 to OnReceiveRoomList, which rebuilds
        // everything.
        CurRoomIndex = _roomType;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        UpdateRoomTypeBtnBackgroundImage(_self.name);
        Singleton<LobbyManager>.GetInstance().RequestRoomList(mGameId.ToString(), _roomType);
    }

    /// <summary>
    /// 要求房間清單
    /// </summary>
    void AskRoomList(string _gameId, int _roomType)
    {
        Singleton<LobbyManager>.GetInstance().RequestRoomList(_gameId, _roomType);
    }

    #endregion

    #region 賽車類別按鈕背景轉綠色
    /// <summary>
    /// Marks the room-type button whose name parses to the given id by hiding its "Image" child,
    /// and shows that child on every other button. Horizontal and vertical buttons are handled by
    /// the same index.
    /// </summary>
    void UpdateRoomTypeBtnBackgroundImage(string _roomTypeName)
    {
        int typeId;

        // A name that is not a number, or the id -1, leaves every button as it was.
        if (!int.TryParse(_roomTypeName, out typeId))
        {
            return;
        }

        if (typeId == -1)
        {
            return;
        }

        for (int i = 0; i < mRoomTypeButton.Count; i++)
        {

            // Each button name was set from its type number in UpdateRoomTypeBtn, so int.Parse
            // works on buttons created there.
            bool isSelect = (int.Parse(mRoomTypeButton[i].name) == typeId);

            mRoomTypeButton[i].gameObject.transform.Find("Image").gameObject.SetActive(!isSelect);
            mRoomTypeButtonS[i].gameObject.transform.Find("Image").gameObject.SetActive(!isSelect);
        }
    }
    #endregion

    #region 要求打開銀行頁面
    /// <summary>
    /// Opens one of three bank pages. If the app identifier equals LoginManager.NORMAL_APP_LIVE_ID
    /// and the app is not a Windows player, it opens UIBankGartaroPage and returns. Otherwise
    /// LoginManager.IsBankRequireRule chooses between UIBankPageForVertical and UIBankPage.
    /// </summary>
    private void OpenBankPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.WindowsPlayer)
        {
            var gartaRoBankCanvas = PageManager.bax(PageManager.bae(), false);
            if (gartaRoBankCanvas != null)
            {
                var gartaRoBankPage = gartaRoBankCanvas.GetComponent<UIBankGartaroPage>();
                if (gartaRoBankPage != null)
                {
                    gartaRoBankPage.OpenBankPage(false, true, string.Empty);
                }
            }
            return;
        }

        // Each lookup is null-checked, so a missing page or component does nothing.
        var bankFiled = PageManager.bax(PageManager.baf(), false);
        if (bankFiled != null)
        {
            if (LoginManager.IsBankRequireRule)
            {
                var UIBankPageVertical = bankFiled.GetComponent<UIBankPageForVertical>();
                if (UIBankPageVertical != null)
                {
                    UIBankPageVertical.OpenBankPage(false, true, string.Empty, false);
                }
            }
            else
            {
                var UIBankPage = bankFiled.GetComponent<UIBankPage>();
                if (UIBankPage != null)
                {
                    UIBankPage.OpenBankPage(false, true, string.Empty);
                }
            }
        }

    }
    #endregion

    #region 歷史紀錄與回大廳
    /// <summary>
    /// Opens the record page and triggers its click handler with Lobby as the source. Nothing
    /// happens if the page or its component is not found.
    /// </summary>
    void OpenHistoryPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        GameObject recordObj = PageManager.bax(PageManager.bag(), false);
        if (recordObj != null)
        {
            UIBankRecordPage recordPage = recordObj.GetComponent<UIBankRecordPage>();
            if (recordPage != null)
            {
                recordPage.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.Lobby);
            }
        }
    }

    /// <summary>
    /// Runs only when UIRoomSlotMachine.GetInstance() returns an object; it then plays the button
    /// sound and asks that object to refresh the game status.
    /// </summary>
    void HomeBtnOnClick()
    {
        if (UIRoomSlotMachine.GetInstance())
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
            UIRoomSlotMachine.GetInstance().RefreshGameStatus();
        }
    }
    #endregion

    #region 議題:滑動條到底

    /// <summary>
    /// 刷選關鍵詞 所選出的GameObj
    /// </summary>
    void UpdateInputWordCatch(string _inputWord)
    {
        //1.刷新mRoomCatchLst
        //只輸出房號結尾與input相符的

        var ResultData = from i in mRoomAllLst
                         where i.RoomId.ToString().EndsWith(_inputWord) == true
                         select i;
        // Keeps only rooms whose id, written as text, ends with the typed string. For example,
        // "12" matches 12, 112 and 212, and an empty string matches every room. Both search fields
        // call this method, so they share one filter. The result follows mRoomAllLst's server
        // order, and the current sort is not reapplied.
        mRoomCatchLst = ResultData.ToList();

        // Resizes both scroll contents to the filtered count, the same way UpdateRoomTypeBtn does.
        mTableRootObj.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObj.GetComponent<RectTransform>().sizeDelta.x, mTableItemObj.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);
        mTableRootObjS.GetComponent<RectTransform>().sizeDelta = new Vector2(mTableItemObjS.GetComponent<RectTransform>().sizeDelta.x, mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y * mRoomCatchLst.Count);

        //2.消去掉物件 並刷新
        for (int i = 0; i < mItemCatch.Length; i++)
        {
            // All rows are hidden first, so both refreshes below lay out the new list from free
            // rows.
            mItemCatch[i].gameObject.SetActive(false);
            mItemCatchS[i].gameObject.SetActive(false);
        }
        RefreashItem();
        RefreashItemS();
    }

    /// <summary>
    /// 依捲動位置刷新橫版房間項目 (只補上缺少的)
    /// </summary>
    void RefreashItem()
    {
        // Incremental refresh for the horizontal layout, called from Update every frame. It hides
        // rows outside the window, then fills only the window positions that no active row shows
        // yet.
        if (mItemCatch == null || mRoomCatchLst == null)
        {
            return;
        }
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }

        // The window start comes from the content's scroll Y. With 100-unit rows and Y = 450, 4.5
        // - 2 = 2.5 truncates to 2, and with 13 rows lastIndex is 15. With Y = 50, -1.5 truncates
        // to -1, and the loop below starts at index 0.
        float itemHeight = mTableItemObj.GetComponent<RectTransform>().sizeDelta.y;
        int firstIndex = (int)(mTableRootObj.transform.localPosition.y / itemHeight - READ_AHEAD_COUNT);
        int lastIndex = firstIndex + ITEM_COUNT_MAX;

        //收起超出可見範圍的項目
        foreach (UIRoom25PageItem item in mItemCatch)
        {
            // IndexOf compares RoomData structs field by field, so a row whose data no longer
            // appears in the list gets -1 and is hidden.
            int dataIndex = mRoomCatchLst.IndexOf(item.RoomItemData);
            bool isOutside = dataIndex < firstIndex || dataIndex >= lastIndex || dataIndex == -1;
            if (isOutside && item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(false);
            }
        }

        // Walks only the window, clamped to the list bounds.
        for (int i = Mathf.Max(firstIndex, 0); i < lastIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomData data = mRoomCatchLst[i];
            // A room counts as shown when an active row carries the same RoomId.
            bool isShown = mItemCatch.Any(item => item.gameObject.activeSelf && item.RoomItemData.RoomId == data.RoomId);
            if (isShown)
            {
                continue;
            }

            // Takes the first hidden row from the pool. If all rows are in use, the room stays
            // unshown until a later frame frees one.
            UIRoom25PageItem freeItem = mItemCatch.FirstOrDefault(item => !item.gameObject.activeSelf);
            if (freeItem != null)
            {
                freeItem.gameObject.name = data.RoomId.ToString();
                freeItem.gameObject.SetActive(true);
                // With ITEM_POSITION_LOCAL_Y = -25 and 100-unit rows, index 3 lands at Y = -325.
                freeItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - itemHeight * i);
                freeItem.SetData(mGameId, data);
                // True for even list indices, so the alternating state follows the list position,
                // not the pool slot.
                freeItem.SetEnableMatchingResult(i % 2 == 0);
            }
        }
    }

    /// <summary>
    /// 依捲動位置刷新直版房間項目 (只補上缺少的)
    /// </summary>
    void RefreashItemS()
    {
        if (mItemCatchS == null || mRoomCatchLst == null)
        {
            return;
        }
        if (mTableRootObjS == null || mTableItemObjS == null)
        {
            return;
        }

        // Same window calculation as RefreashItem, using the vertical template and content.
        float itemHeight = mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y;
        int firstIndex = (int)(mTableRootObjS.transform.localPosition.y / itemHeight - READ_AHEAD_COUNT);
        int lastIndex = firstIndex + ITEM_COUNT_MAX;

        //收起超出可見範圍的項目
        foreach (UIRoom25PageItem item in mItemCatchS)
        {
            // Same hide-then-fill pass as RefreashItem, but on the vertical pool and with the
            // vertical position offsets.
            int dataIndex = mRoomCatchLst.IndexOf(item.RoomItemData);
            bool isOutside = dataIndex < firstIndex || dataIndex >= lastIndex || dataIndex == -1;
            if (isOutside && item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(false);
            }
        }

        for (int i = Mathf.Max(firstIndex, 0); i < lastIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomData data = mRoomCatchLst[i];
            bool isShown = mItemCatchS.Any(item => item.gameObject.activeSelf && item.RoomItemData.RoomId == data.RoomId);
            if (isShown)
            {
                continue;
            }

            UIRoom25PageItem freeItem = mItemCatchS.FirstOrDefault(item => !item.gameObject.activeSelf);
            if (freeItem != null)
            {
                freeItem.gameObject.name = data.RoomId.ToString();
                freeItem.gameObject.SetActive(true);
                freeItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS - itemHeight * i);
                freeItem.SetData(mGameId, data);
                freeItem.SetEnableMatchingResult(i % 2 == 0);
            }
        }
    }

    /// <summary>
    /// 排序後全部重新擺放橫版房間項目
    /// </summary>
    void RefreashItem_FirstTime()
    {
        // Full rebuild of the horizontal rows, run by Update after a sort. Every row is hidden,
        // then free rows are assigned in list order across the window. This is needed because the
        // rows already shown would otherwise keep their old positions after the order changes.
        if (mTableRootObj == null || mTableItemObj == null)
        {
            return;
        }

        float itemHeight = mTableItemObj.GetComponent<RectTransform>().sizeDelta.y;
        int firstIndex = (int)(mTableRootObj.transform.localPosition.y / itemHeight - READ_AHEAD_COUNT);
        int lastIndex = firstIndex + ITEM_COUNT_MAX;

        foreach (UIRoom25PageItem item in mItemCatch)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = Mathf.Max(firstIndex, 0); i < lastIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomData data = mRoomCatchLst[i];
            // All rows were just hidden, so each pass takes the next unused row until the window
            // or the pool runs out.
            UIRoom25PageItem freeItem = mItemCatch.FirstOrDefault(item => !item.gameObject.activeSelf);
            if (freeItem != null)
            {
                freeItem.gameObject.name = data.RoomId.ToString();
                freeItem.gameObject.SetActive(true);
                freeItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_X, ITEM_POSITION_LOCAL_Y - itemHeight * i);
                freeItem.SetData(mGameId, data);
                freeItem.SetEnableMatchingResult(i % 2 == 0);
            }
        }
    }

    /// <summary>
    /// 排序後全部重新擺放直版房間項目
    /// </summary>
    void RefreashItem_FirstTimeS()
    {
        if (mTableRootObjS == null || mTableItemObjS == null)
        {
            return;
        }

        float itemHeight = mTableItemObjS.GetComponent<RectTransform>().sizeDelta.y;
        int firstIndex = (int)(mTableRootObjS.transform.localPosition.y / itemHeight - READ_AHEAD_COUNT);
        int lastIndex = firstIndex + ITEM_COUNT_MAX;

        // Vertical twin of RefreashItem_FirstTime: every row is hidden, then rows are placed in
        // list order.
        foreach (UIRoom25PageItem item in mItemCatchS)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = Mathf.Max(firstIndex, 0); i < lastIndex && i < mRoomCatchLst.Count; i++)
        {
            RoomData data = mRoomCatchLst[i];
            UIRoom25PageItem freeItem = mItemCatchS.FirstOrDefault(item => !item.gameObject.activeSelf);
            if (freeItem != null)
            {
                freeItem.gameObject.name = data.RoomId.ToString();
                freeItem.gameObject.SetActive(true);
                freeItem.transform.localPosition = new Vector3(ITEM_POSITION_LOCAL_XS, ITEM_POSITION_LOCAL_YS - itemHeight * i);
                freeItem.SetData(mGameId, data);
                freeItem.SetEnableMatchingResult(i % 2 == 0);
            }
        }
    }

    /// <summary>
    /// 清掉所有房間資料並收起項目
    /// </summary>
    void RemoveAllRoomData()
    {
        // Empties both room lists and hides every row in both pools; each step is skipped when its
        // field is null.
        if (mRoomAllLst != null)
        {
            mRoomAllLst.Clear();
        }
        if (mRoomCatchLst != null)
        {
            mRoomCatchLst.Clear();
        }
        if (mItemCatch != null)
        {
            for (int i = 0; i < mItemCatch.Length; i++)
            {
                mItemCatch[i].gameObject.SetActive(false);
                mItemCatchS[i].gameObject.SetActive(false);
            }
        }
    }
    #endregion


    #region 跳出提示字串：已進入大廳
    /// <summary>
    /// 提示玩家：已進入LormelixGems大廳 (table)
    /// </summary>
    public void GetLormelixGemsRoom(string _mGameId, bool isCleanSearch = true)
    {
        // Enters the lobby. It optionally sends both requests, re-subscribes to events 41 and 26,
        // and shows the entry tip.
        if (isCleanSearch)
        {
            SendLobbyWordRequest();
        }
        ResetSortButtonWidth();
        // _mGameId must be numeric text, because int.Parse throws on anything else.
        mGameId = int.Parse(_mGameId);

        // Unsubscribing before subscribing means that entering again, for example on each
        // OnEnable, leaves exactly one handler per event.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(41, OnReceiveRoomList);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(41, OnReceiveRoomList);
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnReceiveLobbyWord);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(26, OnReceiveLobbyWord);

        if (isCleanSearch)
        {
            // Requests room type -10 on a fresh entry. UpdateRoomTypeBtnBackgroundImage ignores
            // only -1, so the server's reply decides which type button gets highlighted.
            AskRoomList(_mGameId, -10);
        }

        // Shows the localized lobby-entry text, with 2f as SetContent's second argument.
        GameObject _messageBoxCanvas = PageManager.bax(PageManager.zx(), false);
        if (_messageBoxCanvas != null)
        {
            var tips = _messageBoxCanvas.GetComponent<UITipsPage>();
            if (tips != null)
            {
                tips.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_ENTER_LOBBY), 2f);
            }
        }
    }

    /// <summary>
    /// 要求大廳訊息
    /// </summary>
    void SendLobbyWordRequest()
    {
        // Sends command 109 as JSON. The gameId is UIRoomSlotMachine.GameLormelixGemsID, not
        // mGameId. The reply arrives as event 26 and is handled by OnReceiveLobbyWord.
        ClientProto.CS_CMD_LOBBY_WORD_GAME request = new ClientProto.CS_CMD_LOBBY_WORD_GAME()
        {
            cmd = 109,
            body = new ClientProto.CS_CMD_LOBBY_WORD_GAME_body()
            {
                gameId = UIRoomSlotMachine.GameLormelixGemsID
            }
        };
        string json = JsonUtility.ToJson(request);
        NetWorkManager.Send(json, false);
    }

    /// <summary>
    /// 收到房間清單
    /// </summary>
    void OnReceiveRoomList(int _eventId, object _data)
    {
        // Handles event 41, whose data must be LormelixRoomListEventArgs because the cast throws
        // on anything else.
        LormelixProto.SC_SUBS_QUERY_ROOMLIST roomListData = ((LormelixRoomListEventArgs)_data).roomlist;
        PageManager.bas(PageManager.sn);

        // If willShowMessage is a number, it is used as a LocKey and the localized text is shown.
        // Any other non-empty text is shown as given.
        if (roomListData.willShowMessage != null && roomListData.willShowMessage.Length > 0)
        {
            int textId = 0;
            string showMessage = string.Empty;
            if (int.TryParse(roomListData.willShowMessage, out textId))
            {
                showMessage = Singleton<LocManager>.GetInstance().GetText((LocKey)textId);
            }
            else
            {
                showMessage = roomListData.willShowMessage;
            }

            // If the lookup gives null or an empty string, no box is shown.
            if (showMessage != null && showMessage != string.Empty)
            {
                GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
                if (messageBoxObj != null)
                {
                    UIMessageBoxPage messageBox = messageBoxObj.GetComponent<UIMessageBoxPage>();
                    if (messageBox != null)
                    {
                        messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), showMessage, OnNoticeClose);
                    }
                }
            }
        }

        // Rebuilds the buttons and lists before the saved sort is reapplied, because the sort
        // works on the new mRoomCatchLst.
        UpdateRoomTypeBtn(roomListData);
        // mRoomCatchLst stays null only if UpdateRoomTypeBtn returned before creating it on the
        // first load.
        if (mRoomCatchLst != null)
        {
            ResetSortBtnBackgroundImage();
        }
        // Fires event 18 with no data after every room-list reply.
        Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
    }

    /// <summary>
    /// Close callback of the notice box opened in OnReceiveRoomList; it calls PageManager.bas with
    /// PageManager.zt(), the same value used to find that box.
    /// </summary>
    void OnNoticeClose(MessageBoxResult _result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// 收到大廳訊息
    /// </summary>
    void OnReceiveLobbyWord(int _eventId, object _data)
    {
        // Handles event 26. The data must be an SC_CMD_LOBBY_WORD_GAME_body, and an empty word
        // shows nothing.
        string word = ((ClientProto.SC_CMD_LOBBY_WORD_GAME_body)_data).word;
        if (string.IsNullOrEmpty(word))
        {
            return;
        }

        // When vertical mode is on and this GameObject is named "SevenPokerRoomPage_V", the word
        // is not shown.
        if (LoginManager.IsVerticalMode && gameObject.name.Equals("SevenPokerRoomPage_V"))
        {
            return;
        }

        GameObject messageBoxObj = PageManager.bax(PageManager.zt(), false);
        if (messageBoxObj)
        {
            UIMessageBoxPage messageBox = messageBoxObj.GetComponent<UIMessageBoxPage>();
            if (messageBox != null)
            {
                // Only the OK result calls PageManager.bas on the box; the cancel result runs no
                // code in this callback.
                messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME6_LOBBY_BOX_TITLE), word, result =>
                {
                    if (result == MessageBoxResult.OK)
                    {
                        PageManager.bas(PageManager.zt());
                    }
                });
            }
        }
    }

    /// <summary>
    /// 移除事件監聽
    /// </summary>
    public void RemoveNotifyListener()
    {
        // Unsubscribes only when GetInstanceWithoutCreate returns an instance.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(41, OnReceiveRoomList);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(26, OnReceiveLobbyWord);
        }
    }

    #endregion


    #region Button
    /// <summary>
    /// Wires every runtime click and value-change handler. It must run after ResetButtonListener so
    /// that each control ends up with one copy of each handler.
    /// </summary>
    void SetBtnListener()
    {
        for (int i = 0; i < mRoomTypeButton.Count; i++)
        {
            // The loop index is copied because the lambdas would otherwise all capture the single
            // loop variable and read its final value. Each handler reads the type from the button
            // name when clicked.
            int index = i;
            mRoomTypeButton[index].onClick.AddListener(() => SetRoomTypeBtnListener(mRoomTypeButton[index], (int.Parse(mRoomTypeButton[index].name))));
            mRoomTypeButtonS[index].onClick.AddListener(() => SetRoomTypeBtnListener(mRoomTypeButtonS[index], (int.Parse(mRoomTypeButtonS[index].name))));
        }
        mCashierButton.onClick.AddListener(OpenBankPage);
        mCashierButtonS.onClick.AddListener(OpenBankPage);

        for (int i = 0; i < mSortButton.Length; i++)
        {
            int index = i;
            mSortButton[index].onClick.AddListener(() => SortBtnOnClick(mSortButton[index]));
            mSortButtonS[index].onClick.AddListener(() => SortBtnOnClick(mSortButtonS[index]));
        }
        // Typing in either search field filters the one shared mRoomCatchLst used by both layouts.
        mSearchInput.onValueChanged.AddListener(UpdateInputWordCatch);
        mRefreshButton.onClick.AddListener(RefreashBtnOnClick);
        mSearchInputS.onValueChanged.AddListener(UpdateInputWordCatch);
        mRefreshButtonS.onClick.AddListener(RefreashBtnOnClick);

    }
    /// <summary>
    /// 刷新房間清單
    /// </summary>
    void RefreashBtnOnClick()
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        // Asks again for the type in CurRoomIndex, which the last reply may have changed.
        AskRoomList(mGameId.ToString(), CurRoomIndex);
    }

    #endregion

    #region Awake 取得按鈕
    /// <summary>
    /// Shows or hides both cashier buttons from LoginManager.OnGetIsShowCashier.
    /// </summary>
    private void Awake()
    {
        if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier())
        {
            mCashierButton.gameObject.SetActive(true);
            mCashierButtonS.gameObject.SetActive(true);
        }
        else
        {
            mCashierButton.gameObject.SetActive(false);
            mCashierButtonS.gameObject.SetActive(false);
        }

        if (Singleton<LoginManager>.GetInstance().OnGetIsShowCashier())
        {
            mCashierButton.gameObject.SetActive(true);
            mCashierButtonS.gameObject.SetActive(true);
        }

        // The button lists are created here because Awake runs before OnEnable, which starts the
        // first room-list request whose reply fills them.
        mRoomTypeButton = new List<Button>();
        mRoomTypeButtonS = new List<Button>();
    }

    private void Start()
    {
        // Initializes each horizontal row and its vertical twin together by the same index.
        if (mItemCatch != null)
        {
            for (int i = 0; i < mItemCatch.Length; i++)
            {
                mItemCatch[i].Init();
                mItemCatchS[i].Init();
            }
        }

        LocManager locManager = Singleton<LocManager>.GetInstance();
        historyStrLst = new List<string>()
        {
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_MROYAL),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_MROYALF),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_ROYAL),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_ROYALF),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_5K),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_5Kf),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_mSTR),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_mSTRF),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_STR),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_STRf),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_m4K),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_m4Kf),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_4K),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_4Kf),
            locManager.GetText(LocKey.KEY_GAME6_HISTORY_FUL)
        };
    }

    private void OnEnable()
    {
        GetLormelixGemsRoom(mGameId.ToString(), true);
        // The history and home listeners are added on every enable and removed in OnDisable, so
        // they never stack.
        mHistory.onClick.AddListener(OpenHistoryPage);
        mHomeButton.onClick.AddListener(HomeBtnOnClick);
        mHomeButtonS.onClick.AddListener(HomeBtnOnClick);
    }

    private void OnDisable()
    {
        mHistory.onClick.RemoveListener(OpenHistoryPage);
        mHomeButton.onClick.RemoveListener(HomeBtnOnClick);
        mHomeButtonS.onClick.RemoveListener(HomeBtnOnClick);
    }

    /// <summary>
    /// Each frame tops up both layouts. On the frame after a sort, it rebuilds both layouts fully
    /// and clears the flag.
    /// </summary>
    private void Update()
    {
        if (!isSortRefreash)
        {
            RefreashItem();
            RefreashItemS();
        }
        else
        {
            isSortRefreash = false;
            RefreashItem_FirstTime();
            RefreashItem_FirstTimeS();
        }
    }

    private void OnDestroy()
    {
        // Listeners and room data are cleared before the fields below are set to null, because
        // both steps read those fields.
        ResetButtonListener();
        RemoveAllRoomData();

        mItemCatch = null;
        mTableRootObj = null;
        mTableItemObj = null;
        mSortButton = null;
        mRefreshButton = null;
        mCashierButton = null;
        mHomeButton = null;
        mSearchInput = null;
        mRoomAllLst = null;
        historyStrLst = null;
        mRoomTypeButton = null;
        mRoomTypeButtonS = null;
        mRoomCatchLst = null;
        mItemCatchS = null;
        mTableRootObjS = null;
        mTableItemObjS = null;
        mSortButtonS = null;
        mRefreshButtonS = null;
        mCashierButtonS = null;
        mHomeButtonS = null;
        mSearchInputS = null;

        // Event handlers are removed last so that no reply reaches this destroyed page.
        RemoveNotifyListener();
    }
    #endregion

    #region ResetButton

    /// <summary>
    /// Removes the runtime listeners from every room-type, cashier, sort, refresh and search
    /// control in both layouts. Listeners set in the Inspector are not touched by
    /// RemoveAllListeners. The history and home buttons are handled separately in OnDisable.
    /// </summary>
    private void ResetButtonListener()
    {
        for (int i = 0; i < mRoomTypeButton.Count; i++)
        {
            int index = i;
            mRoomTypeButton[index].onClick.RemoveAllListeners();
            mRoomTypeButtonS[index].onClick.RemoveAllListeners();
        }

        mCashierButton.onClick.RemoveAllListeners();
        mCashierButtonS.onClick.RemoveAllListeners();

        for (int i = 0; i < mSortButton.Length; i++)
        {
            mSortButton[i].onClick.RemoveAllListeners();
            mSortButtonS[i].onClick.RemoveAllListeners();
        }

        mSearchInput.onValueChanged.RemoveAllListeners();
        mRefreshButton.onClick.RemoveAllListeners();
        mSearchInputS.onValueChanged.RemoveAllListeners();
        mRefreshButtonS.onClick.RemoveAllListeners();
    }

    #endregion

    #region 房間排序器(暫時性先放)
    /// <summary>
    /// 房間排序器
    /// </summary>
    /// <param name="roomData">房間清單</param>
    void QuickRoomSort(List<RoomData> roomData, int left, int right)
    {
        if (left < right)
        {
            RoomData currentPos = roomData[(left + right) / 2];
            int L = left - 1;
            int R = right + 1;
            while (true)
            {
                do
                {
                    L++;
                } while (SortResoult(roomData[L]) < SortResoult(currentPos));
                do
                {
                    R--;
                } while (SortResoult(roomData[R]) > SortResoult(currentPos));
                if (L >= R)
                {
                    break;
                }
                RoomData temp = roomData[L];
                roomData[L] = roomData[R];
                roomData[R] = temp;
            }
            QuickRoomSort(roomData, left, L - 1);
            QuickRoomSort(roomData, R + 1, right);
        }
    }

    void RoomSort()
    {
        QuickRoomSort(mRoomCatchLst, 0, mRoomCatchLst.Count - 1);
    }

    /// <summary>
    /// Widens each sort button's label to its text's preferred width plus 30. For example, a
    /// preferred width of 86 gives 116, and the label height is kept.
    /// </summary>
    private void ResetSortButtonWidth()
    {
        for (int i = 0; i < mSortButton.Length; i++)
        {
            Text BtnText = mSortButton[i].transform.GetChild(0).GetComponent<Text>();
            // Horizontal and vertical sort buttons are sized in the same loop, so both arrays must
            // be at least as long as mSortButton.
            BtnText.GetComponent<RectTransform>().sizeDelta = new Vector2(BtnText.preferredWidth + 30, BtnText.GetComponent<RectTransform>().sizeDelta.y);


            Text BtnText2 = mSortButtonS[i].transform.GetChild(0).GetComponent<Text>();
            BtnText2.GetComponent<RectTransform>().sizeDelta = new Vector2(BtnText2.preferredWidth + 30, BtnText2.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    /// <summary>
    /// 排序按鈕改色與上下
    /// </summary>
    /// <param name="_selfBtnName">排序制類型</param>
    private void ResetSortBtnBackgroundImage(string _selfBtnName)
    {
        // Handles a click on a sort button. The z component of the arrow's rotation works as a
        // flag: it switches between 0 and 1, where 1 means the arrow is turned 180 degrees. The
        // list is then sorted in the matching direction and the flag is saved. Every button with a
        // different name gets a white icon.
        for (int i = 0; i < mSortButton.Length; i++)
        {
            Image iconSortImage = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
            if (mSortButton[i].name == _selfBtnName)
            {
                // Clicking the same button twice in a row flips the direction each time: a z of 0
                // becomes 1, and a z of 1 becomes 0.
                iconSortImage.rectTransform.localRotation = new Quaternion(0f, 0f, (iconSortImage.rectTransform.localRotation.z == 1) ? 0 : 1, 0f);
                iconSortImage.color = Color.green;
                // isSortRefreash makes the next Update rebuild every row in the new order.
                DataSort(_selfBtnName, (iconSortImage.rectTransform.localRotation.z == 1));
                isSortRefreash = true;
                CurSortIndex = i;
                CurSortType = (iconSortImage.rectTransform.localRotation.z == 1) ? 1 : 0;
            }
            else
            {
                iconSortImage.color = Color.white;
            }
        }
        // The vertical buttons are matched by the same name and flip their own arrows. If both
        // sets carry that name, this pass sorts last, so its direction decides the final order.
        for (int i = 0; i < mSortButtonS.Length; i++)
        {
            Image iconSortImage = mSortButtonS[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
            if (mSortButtonS[i].name == _selfBtnName)
            {
                iconSortImage.rectTransform.localRotation = new Quaternion(0f, 0f, (iconSortImage.rectTransform.localRotation.z == 1) ? 0 : 1, 0f);
                iconSortImage.color = Color.green;
                DataSort(_selfBtnName, (iconSortImage.rectTransform.localRotation.z == 1));
                isSortRefreash = true;
                CurSortIndex = i;
                CurSortType = (iconSortImage.rectTransform.localRotation.z == 1) ? 1 : 0;
            }
            else
            {
                iconSortImage.color = Color.white;
            }
        }
    }

    /// <summary>
    /// 依目前的排序狀態還原排序按鈕並重新排序
    /// </summary>
    private void ResetSortBtnBackgroundImage()
    {
        // Reapplies the saved sort after a list reload: every arrow is reset, then only the button
        // at CurSortIndex is colored green and turned by CurSortType, and the list is sorted
        // again.
        isSortRefreash = true;

        for (int i = 0; i < mSortButton.Length; i++)
        {
            if (mSortButton[i] != null)
            {
                Image iconSortImage = mSortButton[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
                // Each arrow is reset to a z of 0 first, so only the saved button can end up
                // flipped.
                iconSortImage.rectTransform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                iconSortImage.color = Color.white;
                if (CurSortIndex == i)
                {
                    iconSortImage.color = Color.green;
                    if (CurSortType == 1)
                    {
                        iconSortImage.rectTransform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
                    }
                    // DataSort runs in both loops, once for each layout, with the same type name
                    // and direction.
                    DataSort(mSortButton[i].name, CurSortType == 1);
                }
            }
        }
        for (int i = 0; i < mSortButtonS.Length; i++)
        {
            if (mSortButtonS[i] != null)
            {
                Image iconSortImage = mSortButtonS[i].gameObject.transform.Find("Text/IconSort").GetComponent<Image>();
                iconSortImage.rectTransform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
                iconSortImage.color = Color.white;
                if (CurSortIndex == i)
                {
                    iconSortImage.color = Color.green;
                    if (CurSortType == 1)
                    {
                        iconSortImage.rectTransform.localRotation = new Quaternion(0f, 0f, 1f, 0f);
                    }
                    DataSort(mSortButtonS[i].name, CurSortType == 1);
                }
            }
        }
    }

    private int SortResoult(RoomData _data)
    {
        return -1;
    }

    /// <summary>
    /// Plays the button sound, then passes the clicked button's name to the sort handler. Both
    /// layouts' buttons route here.
    /// </summary>
    private void SortBtnOnClick(Button _self)
    {

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLormelixGemsSound(ClipType.LormelixGems_GAME_BTN));
        ResetSortBtnBackgroundImage(_self.name);
    }

    /// <summary>
    /// 房間排序項目(速度快)
    /// </summary>
    void DataSort(string type, bool isAsc)
    {
        // Sorts mRoomCatchLst in place with List.Sort, which is not stable. The sort key comes
        // from matching the type name against the horizontal button names, in order from index 0
        // to 5.
        mRoomCatchLst.Sort((a, b) =>
        {

            // The comparator always compares DataB to DataA. With isAsc true, DataB is b, so
            // larger values come first. For example, ids 3 and 7 give 7.CompareTo(3) = 1, so room
            // 7 is placed before room 3. With isAsc false the order is reversed.
            RoomData DataA = isAsc ? a : b;
            RoomData DataB = isAsc ? b : a;
            if (type == mSortButton[0].name)
            {
                return DataB.RoomId.CompareTo(DataA.RoomId);
            }
            else if (type == mSortButton[1].name)
            {
                return DataB.RoomName.CompareTo(DataA.RoomName);
            
            }
            else if (type == mSortButton[2].name)
            {
                // Equal scores fall back to RoomId. Rooms built in this class all have a score of
                // 0, so these sorts end up ordered by RoomId.
                if (DataB.QScore == DataA.QScore)
                {
                    return DataB.RoomId.CompareTo(DataA.RoomId);
                }
                else
                {
                    return DataB.QScore.CompareTo(DataA.QScore);
                }
            }
            else if (type == mSortButton[3].name)
            {
                if (DataB.RScore == DataA.RScore)
                {
                    return DataB.RoomId.CompareTo(DataA.RoomId);
                }
                else
                {
                    return DataB.RScore.CompareTo(DataA.RScore);
                }
            }
            else if (type == mSortButton[4].name)
            {
                if (DataB.SScore == DataA.SScore)
                {
                    return DataB.RoomId.CompareTo(DataA.RoomId);
                }
                else
                {
                    return DataB.SScore.CompareTo(DataA.SScore);
                }
            }
            else if (type == mSortButton[5].name)
            {
                if (DataB.EScore == DataA.EScore)
                {
                    return DataB.RoomId.CompareTo(DataA.RoomId);
                }
                else
                {
                    return DataB.EScore.CompareTo(DataA.EScore);
                }
            }
            // A name that matches none of the six buttons treats every pair as equal.
            return 0;
        });
    }
    #endregion
}
