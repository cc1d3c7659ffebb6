/*
 * Runs a lobby panel for the dice game with id "13". Start subscribes to event 32 and requests the
 * room list. OnSC_SUBS_QUERY_ROOMLIST reads the reply: it shows any server message, keeps rooms of
 * type 4 in dataLst, and fills a summary table with their blind range and total players. The table
 * button opens a list whose four buttons enter rooms by index into dataLst. Every control has a
 * twin field ending in V that gets the same text or listener, so both copies stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SICBOProto;
using UnityEngine;
using UnityEngine.UI;

public sealed class UIRoomSICBOPage : MonoBehaviour
{
    [SerializeField]
    private GameObject mButtonRoot;
    [SerializeField]
    private GameObject mButtonRootV;
    [SerializeField]
    private GameObject mOklgTableRoot;
    [SerializeField]
    private GameObject mOklgTableRootV;
    
    [SerializeField]
    private Button mBkgBtn;
    [SerializeField]
    private Button mBkgBtnV;


    [SerializeField]
    private Button mTableBtn;
    [SerializeField]
    private Button mTableBtnV;

    [SerializeField]
    private Button mTable1Btn;
    [SerializeField]
    private Button mTable1BtnV;
    [SerializeField]
    private Button mTable2Btn;
    [SerializeField]
    private Button mTable2BtnV;
    [SerializeField]
    private Button mTable3Btn;
    [SerializeField]
    private Button mTable3BtnV;
    [SerializeField]
    private Button mTable4Btn;
    [SerializeField]
    private Button mTable4BtnV;

    [SerializeField]
    private Text mTitleText;
    [SerializeField]
    private Text mTitleTextV;

    [SerializeField]
    private Text mPlayerNumText;
    [SerializeField]
    private Text mPlayerNumTextV;

    [SerializeField] 
    private Text[] mTableIDRText;
    [SerializeField]
    private Text[] mTableIDRTextV;

    [SerializeField]
    private Text mTableIDRValueText;
    [SerializeField]
    private Text mTableIDRValueTextV;

    [SerializeField]
    private Text mTablePlayerText;
    [SerializeField]
    private Text mTablePlayerTextV;


    /// <summary>
    /// Stays empty until Start sets it, so OnEnable can tell whether Start has already run.
    /// </summary>
    private string GameID = "";

    /// <summary>
    /// One kept room. carryIDR is the display text "min-max", built from the room's blinds through
    /// GetKg.
    /// </summary>
    struct RoomData
    {
        public int roomId;
        public int playerCount;
        public string carryIDR;
        public int[] balls;//骰子值
    }


    /// <summary>
    /// Built by the room-list handler and read by ShowTableList and onEnterRoomClick. It stays null
    /// until a reply with at least one room arrives.
    /// </summary>
    private List<RoomData> dataLst;


    /// <summary>
    /// -1 marks an unset bound. These fields are never reset, so they widen across successive
    /// room-list events.
    /// </summary>
    private long CurTable24MinBlind = -1L;
    private long CurTable24MaxBlind = -1L;
    private int CurTable24AllPlayerCount = 0;

    /// <summary>
    /// The four table buttons map to dataLst indexes 0 to 3, in the order the server listed the
    /// kept rooms.
    /// </summary>
    void onTable1BtnClicked()
    {
        onEnterRoomClick(0);
    }

    void onTable2BtnClicked()
    {
        onEnterRoomClick(1);
    }

    void onTable3BtnClicked()
    {
        onEnterRoomClick(2);
    }

    void onTable4BtnClicked()
    {
        onEnterRoomClick(3);
    }

    /// <summary>
    /// Closes the table list. Removing the background listeners pairs with ShowTableList adding
    /// them each time it opens, so clicks do not stack handlers.
    /// </summary>
    void onBkgBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));

        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);

        mBkgBtn.onClick.RemoveAllListeners();
        mBkgBtnV.onClick.RemoveAllListeners();
    }

    void onTableBtnClick()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_CLICK2));

        ShowTableList(dataLst);
    }

    private void Start()
    {
        mOklgTableRoot.SetActive(false);
        mOklgTableRootV.SetActive(false);


        mButtonRoot.SetActive(false);
        mButtonRootV.SetActive(false);


        // Setting this marks setup as done, so later OnEnable calls re-add the listeners that
        // OnDisable removed.
        GameID = "13";

        mTable1Btn.onClick.AddListener(onTable1BtnClicked);
        mTable1BtnV.onClick.AddListener(onTable1BtnClicked);
        mTable2Btn.onClick.AddListener(onTable2BtnClicked);
        mTable2BtnV.onClick.AddListener(onTable2BtnClicked);
        mTable3Btn.onClick.AddListener(onTable3BtnClicked);
        mTable3BtnV.onClick.AddListener(onTable3BtnClicked);
        mTable4Btn.onClick.AddListener(onTable4BtnClicked);
        mTable4BtnV.onClick.AddListener(onTable4BtnClicked);
        mTableBtn.onClick.AddListener(onTableBtnClick);
        mTableBtnV.onClick.AddListener(onTableBtnClick);

        // Unsubscribing first keeps the handler from being registered twice for event 32.
        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(32, OnSC_SUBS_QUERY_ROOMLIST);

        Singleton<GlobalEventNotify>.GetInstance().Subscribe(32, OnSC_SUBS_QUERY_ROOMLIST);
        Singleton<LobbyManager>.GetInstance().RequestRoomList(GameID, -10);
    }

    private void OnEnable()
    {
        // Start does the first setup; later enables restore what OnDisable removed.
        if (GameID == "")
        {
            return;
        }

        mTable1Btn.onClick.AddListener(onTable1BtnClicked);
        mTable1BtnV.onClick.AddListener(onTable1BtnClicked);
        mTable2Btn.onClick.AddListener(onTable2BtnClicked);
        mTable2BtnV.onClick.AddListener(onTable2BtnClicked);
        mTable3Btn.onClick.AddListener(onTable3BtnClicked);
        mTable3BtnV.onClick.AddListener(onTable3BtnClicked);
        mTable4Btn.onClick.AddListener(onTable4BtnClicked);
        mTable4BtnV.onClick.AddListener(onTable4BtnClicked);
        mTableBtn.onClick.AddListener(onTableBtnClick);
        mTableBtnV.onClick.AddListener(onTableBtnClick);

        Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(32, OnSC_SUBS_QUERY_ROOMLIST);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(32, OnSC_SUBS_QUERY_ROOMLIST);
    }

    private void OnDisable()
    {
        // These clears also drop the listeners Start or OnEnable added, which is why OnEnable must
        // add them back.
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

        // Unsubscribes only when a notifier instance already exists, so disabling does not go
        // through GetInstance when none is there.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(32, OnSC_SUBS_QUERY_ROOMLIST);
        }
    }

    /// <summary>
    /// Does nothing when no room list has arrived yet. The background button listeners are added
    /// here and removed by onBkgBtnClick.
    /// </summary>
    private void ShowTableList(List<RoomData> tableList)
    {
        if (tableList == null)
        {
            return;
        }

        mButtonRoot.SetActive(true);
        mButtonRootV.SetActive(true);

        mBkgBtn.onClick.AddListener(onBkgBtnClick);
        mBkgBtnV.onClick.AddListener(onBkgBtnClick);

        mTitleText.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE);
        mTitleTextV.text = mTitleText.text;


        mPlayerNumText.text = CurTable24AllPlayerCount.ToString();
        mPlayerNumTextV.text = mPlayerNumText.text;


        // Fills at most as many slots as mTableIDRText has. The V array is indexed with the same
        // i, so it needs at least that many entries.
        for (int i = 0; i < dataLst.Count; i++)
        {
            if (i < mTableIDRText.Length)
            {
                mTableIDRText[i].text = dataLst[i].carryIDR;
                mTableIDRTextV[i].text = dataLst[i].carryIDR;
                global::Obsato.UIGame7Config.AutoFixTextSize(mTableIDRText[i], 31);
                global::Obsato.UIGame7Config.AutoFixTextSize(mTableIDRTextV[i], 31);
            }
        }

        // Sizes the player count box to its text's preferred width and copies that size to the
        // twin.
        mPlayerNumText.rectTransform.sizeDelta = new Vector2(mPlayerNumText.preferredWidth, mPlayerNumText.rectTransform.sizeDelta.y);
        mPlayerNumTextV.rectTransform.sizeDelta = mPlayerNumText.rectTransform.sizeDelta;
    }

    private void OnSC_SUBS_QUERY_ROOMLIST(int eventId, object evt)
    {
        SicboRoomListEvent eventParam = (SicboRoomListEvent)evt;
        SC_SUBS_QUERY_ROOMLIST table = eventParam.roomList;

        // A numeric message is read as a LocKey and shown as its localized text, while any other
        // text is shown as it stands. For example, "abc" fails TryParse and is displayed raw. The
        // room list is still processed after the box appears.
        if (table.willShowMessage != null && table.willShowMessage.Length > 0)
        {
            int errorCode = 0;
            string errorStr = String.Empty;

            if (Int32.TryParse(table.willShowMessage, out errorCode))
            {
                errorStr = Singleton<LocManager>.GetInstance().GetText((LocKey)errorCode);
            }
            else
            {
                errorStr = table.willShowMessage;
            }

            if (errorStr != null && errorStr != string.Empty)
            {
                GameObject ui_messagebox_page_obj = PageManager.bax(PageManager.zt(), false);
                if (ui_messagebox_page_obj != null)
                {
                    UIMessageBoxPage page = ui_messagebox_page_obj.GetComponent<UIMessageBoxPage>();
                    if (page != null)
                    {
                        page.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), errorStr, delegate (MessageBoxResult result)
                        {
                            PageManager.bas(PageManager.bau());
                        });
                    }
                }
            }
        }

        // With no rooms, the previous dataLst, the summary and the table root's state all stay as
        // they were.
        if (table.roomList == null || table.roomList.Length == 0)
        {
            return;
        }

        // A new list and player total are built for each event.
        dataLst = new List<RoomData>();
        CurTable24AllPlayerCount = 0;
        foreach (oneRoom room in table.roomList)
        {
            // Only rooms with roomType 4 are kept, and the others are ignored.
            if (room.roomType == 4)
            {
                RoomData data = new RoomData
                {
                    carryIDR = Obsato.UIGame7Config.GetKg(room.blindMin) + "-" + Obsato.UIGame7Config.GetKg(room.blindMax),
                    playerCount = room.playerCount,
                    roomId = room.roomId,
                    balls = room.balls
                };
                dataLst.Add(data);
                CurTable24AllPlayerCount += room.playerCount;

                // Tracks the overall range. For example, rooms with blinds 100-500 and 200-1000
                // give a minimum of 100 and a maximum of 1000 on the first event.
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

        if (dataLst.Count > 0)
        {
            // The summary shows the overall blind range and the player total across kept rooms.
            // Only the first room's dice values are passed.
            UpdateTable(Obsato.UIGame7Config.GetKg(CurTable24MinBlind) + "-" + Obsato.UIGame7Config.GetKg(CurTable24MaxBlind), CurTable24AllPlayerCount, dataLst[0].balls);
        }


        // The table root is shown even when no room had type 4.
        mOklgTableRoot.SetActive(true);
        mOklgTableRootV.SetActive(true);
    }

    /// <summary>
    /// An idx at or beyond the room count is ignored. For example, with two kept rooms the third
    /// and fourth buttons do nothing.
    /// </summary>
    private void onEnterRoomClick(int idx)
    {
        if (idx < dataLst.Count)
        {
            print("enter room : " + this.name);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CLICK));

            // The room id is sent as text, made by concatenating it onto an empty string.
            Singleton<LobbyManager>.GetInstance().EnterRoomSetNetMessage(GameID, "" + dataLst[idx].roomId, -1L);
        }
    }

    /// <summary>
    /// An empty label or a negative player count leaves the existing text unchanged.
    /// </summary>
    private void UpdateTable(string tableIDR, int playerNum, int[] table24INumbers)
    {
        if (!string.IsNullOrEmpty(tableIDR))
        {
            mTableIDRValueText.text = tableIDR;
            mTableIDRValueTextV.text = tableIDR;
        }

        if (playerNum >= 0)
        {
            mTablePlayerText.text = playerNum + "";
            mTablePlayerTextV.text = playerNum + "";
        }
    }
}
