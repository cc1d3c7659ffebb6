/*
 * Shows a list of OGLK rooms in two mirrored layouts, the plain fields and their V counterparts.
 * Start hides both layouts, wires the four table buttons and the show-list button, subscribes to
 * event 31 and requests the room list for game "12". When event 31 arrives, OnQueryRoomList may
 * show a message box, keeps only rooms of type 5, sums their players and blind range, writes the
 * summary and reveals the table roots. The show-list button fills the per-table labels, and a
 * table button enters the room at that position in dataLst. OnDisable removes listeners and the
 * subscription, and sets a flag so that OnEnable runs Start again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// OGLK 場次列表頁面
/// </summary>
public sealed class UIRoomOGLKPage : MonoBehaviour
{
    // ============================================================
    // Inspector 欄位（已由 Unity 序列化，不能更名）
    // ============================================================
    [SerializeField] private GameObject mButtonRoot, mButtonRootV;
    [SerializeField] private GameObject mOklgTableRoot, mOklgTableRootV;
    [SerializeField] private Button mBkgBtn, mBkgBtnV;
    [SerializeField] private Button mTableBtn, mTableBtnV;

    // 4 個場次按鈕
    [SerializeField] private Button mTable1Btn, mTable1BtnV;
    [SerializeField] private Button mTable2Btn, mTable2BtnV;
    [SerializeField] private Button mTable3Btn, mTable3BtnV;
    [SerializeField] private Button mTable4Btn, mTable4BtnV;

    [SerializeField] private Text mTitleText, mTitleTextV;
    [SerializeField] private Text mPlayerNumText, mPlayerNumTextV;

    // 各場次盲注範圍文字
    [SerializeField] private Text[] mTableIDRText;
    [SerializeField] private Text[] mTableIDRTextV;

    [SerializeField] private Text mTableIDRValueText, mTableIDRValueTextV;
    [SerializeField] private Text mTablePlayerText, mTablePlayerTextV;

    // ============================================================
    // 資料結構
    // ============================================================
    internal struct RoomItemData
    {
        public int roomId;
        public int playerCount;
        /// <summary>
        /// Formatted as GetKg(blindMin) + "-" + GetKg(blindMax).
        /// </summary>
        public string blindText;
        public int[] balls;
    }

    // ============================================================
    // 狀態
    // ============================================================
    private List<RoomItemData> dataLst;
    /// <summary>
    /// Assigned "12" in Start, then used both for the room-list request and for entering a room.
    /// </summary>
    private string GameID = string.Empty;
    /// <summary>
    /// -1 means no type-5 room has been seen yet. These bounds are not cleared when a new list
    /// arrives, so the range covers every type-5 room received since the component was created.
    /// </summary>
    private long CurTable24MinBlind = -1L, CurTable24MaxBlind = -1L;
    /// <summary>
    /// Reset to zero for each non-empty list, then summed over that list's type-5 rooms.
    /// </summary>
    private int CurTable24AllPlayerCount = 0;
    // Set when the page is disabled after Start has run, so enabling it again reruns Start.
    private bool mNeedsRestart = false;

    // ============================================================
    // 生命週期
    // ============================================================

    void Start()
    {
        // All four roots stay hidden until data arrives; the table roots are shown after a
        // non-empty room list is received.
        mOklgTableRoot.SetActive(false);
        mOklgTableRootV.SetActive(false);
        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);

        GameID = "12";

        // The two buttons of each pair pass the same index, a position in dataLst rather than a
        // room id.
        mTable1Btn.onClick.AddListener(delegate { OnTableButtonClick(0); });
        mTable1BtnV.onClick.AddListener(delegate { OnTableButtonClick(0); });
        mTable2Btn.onClick.AddListener(delegate { OnTableButtonClick(1); });
        mTable2BtnV.onClick.AddListener(delegate { OnTableButtonClick(1); });
        mTable3Btn.onClick.AddListener(delegate { OnTableButtonClick(2); });
        mTable3BtnV.onClick.AddListener(delegate { OnTableButtonClick(2); });
        mTable4Btn.onClick.AddListener(delegate { OnTableButtonClick(3); });
        mTable4BtnV.onClick.AddListener(delegate { OnTableButtonClick(3); });

        mTableBtn.onClick.AddListener(delegate { OnShowRoomListClick(); });
        mTableBtnV.onClick.AddListener(delegate { OnShowRoomListClick(); });

        GlobalEventNotify notify = GlobalEventNotify.GetInstance();
        // Unsubscribing first means that a second run of Start from OnEnable does not register the
        // handler twice.
        notify.Unsubscribe(31, OnQueryRoomList);
        notify.Subscribe(31, OnQueryRoomList);
        LobbyManager.GetInstance().RequestRoomList(GameID, -10);
    }

    void OnEnable()
    {
        // On the first enable the flag is still false, so Start runs only through Unity; after a
        // disable it runs from here.
        if (mNeedsRestart)
        {
            mNeedsRestart = false;
            Start();
        }
    }

    void OnDisable()
    {
        // Start adds the listeners again, so removing them here prevents duplicate clicks from
        // stacking up across enable cycles.
        mNeedsRestart = true;
        mTable1Btn.onClick.RemoveAllListeners();
        mTable1BtnV.onClick.RemoveAllListeners();
        mTable2Btn.onClick.RemoveAllListeners();
        mTable2BtnV.onClick.RemoveAllListeners();
        mTable3Btn.onClick.RemoveAllListeners();
        mTable3BtnV.onClick.RemoveAllListeners();
        mTable4Btn.onClick.RemoveAllListeners();
        mTable4BtnV.onClick.RemoveAllListeners();
        mTableBtn.onClick.RemoveAllListeners();
        mTableBtnV.onClick.RemoveAllListeners();

        // The existence check means GetInstance is only called when an instance is already
        // present.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().Unsubscribe(31, OnQueryRoomList);
        }
    }

    // ============================================================
    // 事件處理
    // ============================================================

    private void OnQueryRoomList(int nProtoIndex, object obj)
    {
        // Any payload that is not an OglokRoomListEvent makes this cast throw
        // InvalidCastException.
        OGLOKProto.SC_SUBS_QUERY_ROOMLIST pkMsg = ((OglokRoomListEvent)obj).roomList;

        if (pkMsg.willShowMessage != null && pkMsg.willShowMessage.Length > 0)
        {
            int messageIndex = 0;
            string messageText = string.Empty;
            // A numeric message is read as a LocKey index and localized; any other text is shown
            // as it is.
            if (int.TryParse(pkMsg.willShowMessage, out messageIndex))
            {
                messageText = Singleton<LocManager>.GetInstance().GetText((LocKey)messageIndex);
            }
            else
            {
                messageText = pkMsg.willShowMessage;
            }
            if (messageText != null && messageText != string.Empty)
            {
                GameObject tGameObject = PageManager.bax(PageManager.zt(), false);
                if (tGameObject != null)
                {
                    UIMessageBoxPage tUIMessageBoxPage = tGameObject.GetComponent<UIMessageBoxPage>();
                    if (tUIMessageBoxPage != null)
                    {
                        tUIMessageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), messageText, delegate (MessageBoxResult invoke_index)
                        {
                            // The OK callback passes the same PageManager.zt() value to
                            // PageManager.bas.
                            PageManager.bas(PageManager.zt());
                        });
                    }
                }
            }
        }

        // An empty list returns early, so dataLst and the labels keep their earlier values and the
        // table roots are not revealed here.
        if (pkMsg.roomList == null || pkMsg.roomList.Length == 0)
        {
            return;
        }

        // A new list replaces the old one, so later button indexes refer to the latest rooms.
        dataLst = new List<RoomItemData>();
        CurTable24AllPlayerCount = 0;

        foreach (var room in pkMsg.roomList)
        {
            // Only rooms of type 5 count toward the labels, totals and blind range.
            if (room.roomType == 5)
            {
                RoomItemData itemData = new RoomItemData()
                {
                    blindText = Obsato.UIGame7Config.GetKg(room.blindMin) + "-" + Obsato.UIGame7Config.GetKg(room.blindMax),
                    playerCount = room.playerCount,
                    roomId = room.roomId,
                    balls = room.balls
                };

                dataLst.Add(itemData);
                CurTable24AllPlayerCount += room.playerCount;

                // For example, blindMin values 100 and then 50 give 100 for the first room and 50
                // for the second.
                if (CurTable24MinBlind == -1L)
                {
                    CurTable24MinBlind = room.blindMin;
                }
                else
                {
                    CurTable24MinBlind = CurTable24MinBlind < room.blindMin ? CurTable24MinBlind : room.blindMin;
                }

                if (CurTable24MaxBlind == -1L)
                {
                    CurTable24MaxBlind = room.blindMax;
                }
                else
                {
                    CurTable24MaxBlind = CurTable24MaxBlind > room.blindMax ? CurTable24MaxBlind : room.blindMax;
                }
            }
        }

        // With no type-5 rooms the summary labels stay unchanged, but the table roots are still
        // shown below.
        if (dataLst.Count > 0)
        {
            string blindRange = Obsato.UIGame7Config.GetKg(CurTable24MinBlind) + "-" + Obsato.UIGame7Config.GetKg(CurTable24MaxBlind);
            int totalPlayers = CurTable24AllPlayerCount;
            var firstRoom = dataLst[0];
            int[] firstRoomBalls = firstRoom.balls;
            SetCountRoomData(blindRange, totalPlayers, firstRoomBalls);
        }

        mOklgTableRoot.SetActive(true);
        mOklgTableRootV.SetActive(true);
    }

    private void SetCountRoomData(string Price, int All, int[] balls)
    {
        // An empty price or a negative count leaves the matching label as it was.
        if (!string.IsNullOrEmpty(Price))
        {
            mTableIDRValueText.text = Price;
            mTableIDRValueTextV.text = Price;
        }
        if (All >= 0)
        {
            mTablePlayerText.text = All + string.Empty;
            mTablePlayerTextV.text = All + string.Empty;
        }
    }

    private void OnShowRoomListClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(
                SFXRoulette.ROULETTE_CLICK2));

        // Until a list arrives dataLst is null, and SetTableData then returns without opening
        // anything.
        SetTableData(dataLst);
    }

    private void OnTableButtonClick(int index)
    {
        // When fewer rooms are loaded, for example three, the fourth button does nothing.
        if (index < 0 || index >= dataLst.Count)
        {
            return;
        }

        // This logs the component's GameObject name, not the room.
        Debug.Log("enter room : " + name);

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetOGLOKSFX(
                SFXOGLOK.OGLOK_CLICK));

        // The room id is sent as a string along with GameID.
        LobbyManager.GetInstance().EnterRoomSetNetMessage(GameID, dataLst[index].roomId.ToString(), -1L);
    }

    // 關閉房間列表
    private void OnBackButtonClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
            Singleton<LocManager>.GetInstance().GetOGLOKSFX(
                SFXOGLOK.OGLOK_CLICK));

        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);

        // SetTableData adds these listeners on every open, so removing them here keeps one
        // listener per open.
        mBkgBtn.onClick.RemoveAllListeners();
        mBkgBtnV.onClick.RemoveAllListeners();
    }

    // ============================================================
    // UI 顯示
    // ============================================================
    private void SetTableData(List<RoomItemData> data)
    {
        if (data == null)
        {
            return;
        }

        mButtonRoot.SetActive(true);
        mButtonRootV.SetActive(true);

        mBkgBtn.onClick.AddListener(delegate { OnBackButtonClick(); });
        mBkgBtnV.onClick.AddListener(delegate { OnBackButtonClick(); });

        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE);
        mTitleTextV.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE);
        mPlayerNumText.text = CurTable24AllPlayerCount + string.Empty;
        mPlayerNumTextV.text = CurTable24AllPlayerCount + string.Empty;

        // The only caller passes dataLst, so looping over the field covers the same rooms as data.
        // Rooms beyond the label count get no text.
        for (int i = 0; i < dataLst.Count; i++)
        {
            if (i < mTableIDRText.Length)
            {
                mTableIDRText[i].text = dataLst[i].blindText;
                mTableIDRTextV[i].text = dataLst[i].blindText;

                Obsato.UIGame7Config.AutoFixTextSize(mTableIDRText[i], 31);
                Obsato.UIGame7Config.AutoFixTextSize(mTableIDRTextV[i], 31);
            }
        }

        // Each player-count width is set to the text's preferred width, and the height is left as
        // it was.
        mPlayerNumText.rectTransform.sizeDelta = new Vector2(mPlayerNumText.preferredWidth, mPlayerNumText.rectTransform.sizeDelta.y);
        mPlayerNumTextV.rectTransform.sizeDelta = new Vector2(mPlayerNumTextV.preferredWidth, mPlayerNumTextV.rectTransform.sizeDelta.y);
    }
}
