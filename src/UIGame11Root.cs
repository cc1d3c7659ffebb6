/*
 * Runs the client side of a card table in a Unity scene. It rebuilds the room from the lobby's
 * room-enter data, seats players and counts down the bet and dealing timers. It then deals three
 * cards to each of six seats, shows them seat by seat and shows each seat's win or loss. Server
 * traffic arrives through GlobalEventNotify subscriptions made in Start, and each game message's
 * logicSeq is checked by ProcessNeedRevertGame before it is applied, with a resync request sent
 * instead when the sequence jumps. EnterRoom is the full rebuild path, rerun on coin notifications
 * and resync replies, and SyncGameStatus replays whichever phase the room is in. Seat views live
 * in curTableS, and one shared index field feeds both on-screen countdowns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using static Game6.UIGame6PositionChange;

/// <summary>
/// One live instance is exposed through the static GetInstance once Awake has stored it; other code
/// reads CanStakes, CanStakesBander, ShowMyCard and GetLogicSeq through it.
/// </summary>
public class UIGame11Root : MonoBehaviour
{
    [SerializeField] private Text roomNum;

    [SerializeField] private Text minStakes;

    [SerializeField] private Text maxStakes;

    [SerializeField] private Text roomNum_v;

    [SerializeField] private Text minStakes_v;

    [SerializeField] private Text maxStakes_v;

    [SerializeField] private Text pGameNum;

    [SerializeField] private Text myStakes;

    [SerializeField] private Button renRoom;

    [SerializeField] private Button rules;

    [SerializeField] private Button history;

    [SerializeField] private Button history_v;

    [SerializeField] private Button standUp;

    [SerializeField] private Button sameGame;

    /// <summary>
    /// Result icons picked by ReceiveHistory: element 0 for not played, 1 for bandarPlayerWin, 2
    /// for bandarWin, 3 for PlayerWin.
    /// </summary>
    [SerializeField] private Sprite[] hisRecord;

    /// <summary>
    /// Digit sprites for the betting countdown; TimeDown indexes it with a single decimal digit, so
    /// it needs ten entries.
    /// </summary>
    [SerializeField] private Sprite[] times;

    /// <summary>
    /// Seat views assigned to curTableS by EnterRoom; the dealing code addresses seats 0 to 5
    /// directly, so it must hold at least six.
    /// </summary>
    [SerializeField] private UIGame11Player[] tab9;

    /// <summary>
    /// Banner sprites chosen by TipsShowImg: CanPlayerPlay uses 0 and 1, StopBet uses 2.
    /// </summary>
    [SerializeField] private Sprite[] Tips;

    [SerializeField] private GameObject timePg;

    /// <summary>
    /// Button looks shared by standUp, sameGame and renRoom: 0 with grey text is the disabled look,
    /// 1 with light text the normal look, 2 with dark text the look used when the server confirms a
    /// pending request.
    /// </summary>
    [SerializeField] private Sprite[] btnDelay;

    [SerializeField] private GameObject contentHis;

    [SerializeField] private GameObject contentHis_v;

    [SerializeField] private GameObject ImgWin;

    [SerializeField] private GameObject TipsImg;

    [SerializeField] private GameObject tipsPage;

    [SerializeField] private GameObject TipsTime;

    [SerializeField] private GameObject CuoPai;

    [SerializeField] private GameObject CuoPai_v;

    [SerializeField] private GameObject mask;

    /// <summary>
    /// Digit sprites for the dealing countdown drawn by TipsTimeDown, indexed by single digits 0 to
    /// 9.
    /// </summary>
    [SerializeField] private Sprite[] CD;

    /// <summary>
    /// Digit sprites TimeDown uses for the last seconds, once index is 3 or less.
    /// </summary>
    [SerializeField] public Sprite[] redTimeCD;

    [SerializeField] private Image TimeCD;

    [SerializeField] private Button ShowCard;

    [SerializeField] private Sprite[] See;

    [SerializeField] private Sprite[] poker;

    [SerializeField] private UIBandarLiveStream m_LiveStream;

    [SerializeField] public GameObject mHistoryObj;

    [SerializeField] private UIGameWhirlManager mWhirlMgScp;

    [SerializeField] private Button SHSwitch;

    /// <summary>
    /// Last accepted server logic sequence; ProcessNeedRevertGame moves it forward and sets it to
    /// -1 when a gap forces a resync, and EnterRoom reloads it from the room status.
    /// </summary>
    private int mLogicSeq = 0;

    /// <summary>
    /// Toggled only by ScreenSwitch: true after it selects vertical, false after horizontal; the Q
    /// and W test keys change orientation without touching it.
    /// </summary>
    private bool isShu = false;

    /// <summary>
    /// Seat views in use, filled from tab9 by EnterRoom(body); most methods loop over it, so
    /// nothing that touches seats may run before the first EnterRoom.
    /// </summary>
    private UIGame11Player[] curTableS;

    /// <summary>
    /// While true, Update's TimeDown call advances the betting countdown; it is cleared when the
    /// countdown passes zero.
    /// </summary>
    private bool gameStar;

    /// <summary>
    /// Seconds gathered since the betting countdown last moved; reset each time index drops.
    /// </summary>
    private float time;

    /// <summary>
    /// Chips on the table for the seat last updated by a sit, reconnect or result message;
    /// PlayerSitDown also uses it as the chip figure on the seat that just sat.
    /// </summary>
    private long tableMoney = 0;

    /// <summary>
    /// When false, StartSheZ and SyncGameStatus skip the card peek panels; ShowCardChange flips it
    /// and the ShowCard icon together.
    /// </summary>
    private bool cardDis = true;

    /// <summary>
    /// Chair indexes currently occupied, rebuilt by ReUpPlayerInfo and kept in step by
    /// PlayerSitDown and DelMemberPosition; SetAllSit and CanStakes count it against curMaxTable.
    /// </summary>
    private List<int> tablePeople = new List<int>();

    /// <summary>
    /// Chairs whose bet has already been shown this round, filled by AllBet and OnUserGameStart so
    /// StopBet passes false instead of true as ShowBet's fourth argument for them; StopBet clears
    /// it.
    /// </summary>
    private List<int> betPeople = new List<int>();

    /// <summary>
    /// Remaining seconds for whichever countdown is running; TimeDown and TipsTimeDown both read
    /// and decrement it, and both reset it to 9 when it passes below zero.
    /// </summary>
    public int index = 9;

    /// <summary>
    /// Local player's chair, or -1 when not seated; most handlers compare incoming chair ids
    /// against it before touching own-seat UI.
    /// </summary>
    private int myChair = -1;

    /// <summary>
    /// Chair of the current bandar from the last game start or status sync; -1 before any, and then
    /// the tip banner updates in ResHandCard and StopBet are skipped.
    /// </summary>
    private int bandarId = -1;

    /// <summary>
    /// Local player's three cards, saved by StartSheZ so ShowMyCard can show them later.
    /// </summary>
    private int[] myNum = new int[3];

    /// <summary>
    /// Set from the server's willSameGame flag; while true OnUserGameStart returns before locating
    /// the local seat or opening the stake page.
    /// </summary>
    private bool sameGameBet;

    private bool breakRoom;

    private int minCoin;
    private int maxCoin;
    private int banderBuy;

    private int roomId1;

    private int curMaxTable;

    private bool isSite;

    private bool isPlay;

    private bool roomPlya;

    private bool tipsCD = false;

    /// <summary>
    /// Escape-key toggle for a seated player: the first press sends a stand-up request, the next
    /// leaves for the lobby.
    /// </summary>
    private bool btnState = false;

    private DaduProto.GameStatus gameState;

    private static UIGame11Root _instance;

    private float timeCD;

    /// <summary>
    /// Stays false until Start has finished EnterRoom, so Update never ticks timers or reads
    /// curTableS before the seats exist.
    /// </summary>
    private bool canDoUpdate;

    private float canRotateScreenTime;

    public static UIGame11Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// True only when the local player is not seated, roomPlya is still false, at most one seat is
    /// free and num is below the bandar buy-in. Example: curMaxTable 6 with 5 chairs taken and num
    /// 900 against banderBuy 1000 returns true; with 4 taken it returns false.
    /// </summary>
    public bool CanStakes(long num)
    {
        if (myChair != -1 || roomPlya)
        {
            return false;
        }

        if (tablePeople.Count >= (curMaxTable - 1) && num < banderBuy)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// chairId is compared with each occupied chair plus one, so it is one-based here. Example:
    /// tablePeople {0, 2} accepts chairId 1 and 3 and rejects 2; the local chair and negative ids
    /// are refused first.
    /// </summary>
    public bool CanStakesBander(int chairId)
    {
        if (chairId == myChair)
        {
            return false;
        }

        if (chairId < 0)
        {
            return false;
        }

        if (tablePeople == null)
        {
            return false;
        }

        for (int i = 0; i < tablePeople.Count; i++)
        {
            if (tablePeople[i] + 1 == chairId && tablePeople[i] + 1 > 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Removes exactly the listeners OnEnable adds, so disabling and re-enabling the object never
    /// stacks duplicate click handlers.
    /// </summary>
    void OnDisable()
    {
        renRoom.onClick.RemoveListener(BackLobby);
        rules.onClick.RemoveListener(OpenBandarRule);
        history.onClick.RemoveListener(ClickOpenHistory);
        history_v.onClick.RemoveListener(ClickOpenHistory);
        sameGame.onClick.RemoveListener(SameGameBet);
        standUp.onClick.RemoveListener(ClickStartBander);
        ShowCard.onClick.RemoveListener(ShowCardChange);
        SHSwitch.onClick.RemoveListener(ScreenSwitch);
    }


    private void OpenBandarRule()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        PageManager.baw(PageManager.um, mr.xg);
    }


    /// <summary>
    /// Called every frame from Update; does nothing until AllInGame sets tipsCD. Two-digit values
    /// show the tens digit on TimeCD and the units on its ImCD1 child, so 12 draws CD[1] and CD[2]
    /// and shifts the group left; single digits hide ImCD1 and recentre.
    /// </summary>
    void TipsTimeDown()
    {
        if (tipsCD)
        {
            timeCD += Time.deltaTime;
            if (index >= 10)
            {
                TimeCD.sprite = CD[index / 10];
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(true);
                TimeCD.transform.Find("ImCD1").GetComponent<Image>().sprite = CD[index % 10];
                TimeCD.transform.localPosition = new Vector3(13, 2.5f, 0);
            }
            else
            {
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(false);
                TimeCD.sprite = CD[index];
                TimeCD.transform.localPosition = new Vector3(24, 2.5f, 0);
            }

            // Counts down once per whole second gathered; when index passes zero the dealing timer
            // hides and index returns to 9, the value the betting countdown also starts from.
            if (timeCD >= 1)
            {
                timeCD = 0;
                index--;
            }

            if (index < 0)
            {
                tipsCD = false;
                index = 9;
                TipsTime.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Units digit always goes on Img and, from 10 up, the tens digit on Img1 with Img shifted
    /// right; at 3 or less the units use the red sprites. Example: index 15 shows times[1] and
    /// times[5]; index 2 shows only redTimeCD[2].
    /// </summary>
    void TimeDown()
    {
        if (!gameStar)
        {
            return;
        }

        time += Time.deltaTime;
        Transform img = timePg.transform.Find("Img");
        Transform img1 = timePg.transform.Find("Img1");
        img.GetComponent<Image>().sprite = index <= 3 ? redTimeCD[index % 10] : times[index % 10];

        if (index >= 10)
        {
            img1.gameObject.SetActive(true);
            img1.GetComponent<Image>().sprite = times[index / 10];
            img.GetComponent<RectTransform>().anchoredPosition = new Vector2(22.5f, -4.5f);
        }
        else
        {
            img1.gameObject.SetActive(false);
            img.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -4.5f);
        }

        // Steps one second after more than a second has gathered; the tick sound plays for each
        // value from 3 down to 0 reached this way.
        if (time > 1)
        {
            time = 0;
            Debug.Log("当前倒计时为" + index);
            index--;
            if (index <= 3 && index >= 0)
            {
                Singleton<SoundManager>.GetInstance()
                    .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetTungkrabog8SFX(SFXTungkrabog8.VelviRo_TIME));
            }
        }

        if (index < 0)
        {
            gameStar = false;
            index = 9;
        }
    }

    /// <summary>
    /// Seat rebuild half of room entry: fixes the table size, points curTableS at tab9 and hands
    /// the member list and room id to ReUpPlayerInfo.
    /// </summary>
    void EnterRoom(SC_CMD_ROOM_ENTER_body enterRoomData)
    {
        if (enterRoomData == null)
        {
            return;
        }

        ClientProto.FixRoomInfo fixRoomInfo = enterRoomData.roomInfo;
        ClientProto.RoomMember[] memberList = enterRoomData.memberlist;

        curMaxTable = fixRoomInfo.maxmember;
        curTableS = tab9;
        ReUpPlayerInfo(6, memberList, fixRoomInfo.roomId);
    }

    /// <summary>
    /// Full rebuild from the lobby's stored room-enter data. Coroutines stop first so pending
    /// reveals or peek panels from an older state cannot fire into the rebuilt table. Runs on
    /// Start, on coin notifications and on resync replies.
    /// </summary>
    private void EnterRoom()
    {
        StopAllCoroutines();
        TipsTime.SetActive(false);
        tipsCD = false;
        SC_CMD_ROOM_ENTER_body enterRoomData = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enterRoomData == null)
        {
            return;
        }

        PageManager.bas(PageManager.ul);
        if (enterRoomData.isReconnect)
        {
            Debug.Log("显示断线重连++++");
            ShowTipsTxt(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_REVERT_OVER));
        }

        ClientProto.FixRoomInfo fixRoomInfo = enterRoomData.roomInfo;
        if (fixRoomInfo == null)
        {
            Debug.LogError("RoomInfo is null !!");
            return;
        }

        string fixRoomPrivate = fixRoomInfo.fixRoomPrivate;
        if (fixRoomPrivate == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }

        // Room-specific settings arrive as a JSON string inside the room info and are parsed with
        // JsonUtility; the limits, buy-in, sequence and video path below all come from it.
        SAKONGProto.FixRoomTexasInfo gameRoomInfo =
            JsonUtility.FromJson<SAKONGProto.FixRoomTexasInfo>(fixRoomPrivate);
        if (gameRoomInfo == null)
        {
            Debug.LogError("fixRoomTexasInfo is null !!");
        }

        string roomTitle = "<color=#FFDE00>" + GetRoomTypeName((RoomType) fixRoomInfo.roomtype) + "</color>    " +
                           fixRoomInfo.roomId;
        roomNum.text = roomTitle;
        roomNum_v.text = roomTitle;

        string minText = CoinFormat.Grouped(gameRoomInfo.minGold);
        minStakes.text = minText;
        minStakes_v.text = minText;
        // minCoin, maxCoin and banderBuy must be set before EnterRoom(body) and SyncGameStatus
        // below, which use them for CanPlayerPlay and the stake page.
        minCoin = (int) gameRoomInfo.minGold;

        string maxText = CoinFormat.Grouped(gameRoomInfo.maxGold);
        maxStakes.text = maxText;
        maxStakes_v.text = maxText;
        maxCoin = (int) gameRoomInfo.maxGold;

        banderBuy = gameRoomInfo.bandarBuyIn;
        pGameNum.text = ":" + gameRoomInfo.gameStatus.gameUniqueId;
        mLogicSeq = gameRoomInfo.gameStatus.logicSeq;
        Debug.Log("当前赋值 的数字为" + mLogicSeq);
        // Seeds the betting countdown from the server so a reconnecting client resumes mid-count.
        index = enterRoomData.countDownTime;
        gameStar = enterRoomData.isCountDownStart;
        m_LiveStream.SetVideoPath(gameRoomInfo.gameStatus.vedioAddress, true);
        // Seats must be built here, because HideRedandent and SyncGameStatus loop over curTableS,
        // which this call assigns.
        EnterRoom(enterRoomData);
        HideRedandent();
        Debug.LogError("isContDownStart:" + enterRoomData.isCountDownStart);
        SyncGameStatus(gameRoomInfo.gameStatus, enterRoomData.isCountDownStart);
    }

    //接收卡牌信息
    void ResHandCard(SAKONGProto.SC_SUBS_SEND_HAND_CARD msg)
    {
        UnityEngine.Debug.Log("已经接收到卡牌信息");
        if (bandarId != -1)
        {
            TipsShowImg(false);
        }

        timePg.SetActive(false);
        if (msg.cardList.Length > 0)
        {
            Debug.Log("当前筛子一值为" + msg.cardList[0] + "二值为" + msg.cardList[1] + "三值为" + msg.cardList[2]);
            //设置卡牌对应数值
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    curTableS[i].AddCard(msg.cardList[i * 3 + j]);
                }

                curTableS[i].OpenCard(0);
            }

            StartCoroutine(StartSheZ(msg.cardList));
        }
        else
        {
            UnityEngine.Debug.LogError("筛子没收到值");
        }
    }


    /// <summary>
    /// Returns false when the account is found among the room members and true otherwise. When
    /// found, it also restores the local chair, wallet text, coin total and the pending stand-up,
    /// lobby and same-game button looks from the chair status. Example: allPacketJetton 10000 with
    /// 3000 on the table shows 7000.
    /// </summary>
    private bool IsSitInGame()
    {
        bool rs = true;
        var account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        var enterRoomData = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        SAKONGProto.FixRoomTexasInfo gameRoomInfo =
            JsonUtility.FromJson<SAKONGProto.FixRoomTexasInfo>(enterRoomData.roomInfo.fixRoomPrivate);
        SAKONGProto.ChairStatus[] chairList = gameRoomInfo.gameStatus.chairStatusList;
        if (account != null && enterRoomData != null)
        {
            string myID = account.id;
            // Cleared before the scan, so an account missing from the member list leaves the
            // client unseated and not playing.
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < enterRoomData.memberlist.Length; i++)
            {
                var item = enterRoomData.memberlist[i];
                if (item.id == myID)
                {
                    myChair = item.chair;
                    Debug.Log("我的座位为++++++++++++++++" + myChair);
                    rs = false;
                    Debug.Log("当前我的筹码为" + item.jetton);
                    Debug.Log("当前我钱包的钱为" + chairList[item.chair].allPacketJetton);
                    myStakes.text = CoinFormat.Grouped(chairList[item.chair].allPacketJetton - item.jetton);
                    tableMoney = item.jetton;
                    Singleton<LoginManager>.GetInstance()
                        .SetAllCoin(chairList[item.chair].allPacketJetton);
                    sameGameBet = chairList[item.chair].willSameGame;
                    bool isBackL = chairList[item.chair].willStandUp;
                    breakRoom = chairList[item.chair].willLobby;
                    isPlay = chairList[item.chair].isPlaying;
                    Debug.Log("断线重连后各个按钮状态为  坐下" + isSite + "返回房间" + breakRoom + "是否在游戏中" + isPlay);
                    SetStandUp(isBackL);
                    SetBackRoom(breakRoom);
                    SetSameGame(sameGameBet);
                    break;
                }
            }
        }

        return rs;
    }


    /// <summary>
    /// Waits a second so the stake page opens after the game-start visuals, and only if the round
    /// is still in the bet state by then.
    /// </summary>
    IEnumerator BandSiteDown(int chair, long info)
    {
        yield return new WaitForSeconds(1f);

        if (gameState == DaduProto.GameStatus.enGameState_bet)
        {
            curTableS[chair].OpenStakesPage(minCoin, maxCoin, info, index);
        }
    }


    /// <summary>
    /// Handles a stand-up notice. A sequence gap stops it before any seat changes. The local player
    /// is recognised by matching the account name against the seat's nickname and is then reset to
    /// unseated with buttons greyed. A numeric reason for the local chair is shown as a localized
    /// tip; int.Parse throws if the reason text is not an integer.
    /// </summary>
    private void DelMemberPosition(int notifyId, object param)
    {
        Debug.Log(" ========================== BandarDAdu UpdataSit ==========================");
        int selfChair = Singleton<LobbyManager>.GetInstance().GetCurrentChair();
        RoomStandUpEvent lEvent = (RoomStandUpEvent) param;
        if (ProcessNeedRevertGame(lEvent.mw.logicSeq)) return;
        Int32 chairIndex = lEvent.mv;
        var account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        curTableS[chairIndex].ShowSitButton(false);
        if (tablePeople.Contains(chairIndex))
        {
            tablePeople.Remove(chairIndex);
        }


        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前站起来的座位号为" + chairIndex);
        if (account.name == curTableS[chairIndex].Nickname)
        {
            Debug.Log("我站起来了++++++++++++++++++++");
            myChair = -1;
            Debug.Log("当前我的钱为" + account.coin);
            Debug.Log("当前桌子上的钱为" + tableMoney);
            myStakes.text = CoinFormat.Grouped(account.coin);
            SetBtnActive(false);
            isSite = false;
        }
        else
        {
            Debug.Log("别人站起来了++++++++++++++++++++");
        }

        Debug.Log("座位号为" + chairIndex);
        // Seat cleared with an empty room string; SetAllSit and CanPlayerPlay then recompute sit
        // buttons and the tip banner from the updated tablePeople.
        curTableS[chairIndex].ResetSeat(string.Empty, chairIndex);
        SetAllSit(isSite);

        CanPlayerPlay();
        if (lEvent.mw.reason != null && lEvent.mw.reason.Length > 0 && lEvent.mw.chair == selfChair)
        {
            if (int.Parse(lEvent.mw.reason) > 0)
            {
                Debug.Log("坐不下去的原因" + lEvent.mw.reason);

                ShowTipsTxt(Singleton<LocManager>.GetInstance()
                    .GetText((LocKey)int.Parse(lEvent.mw.reason)));
            }
        }
    }


    /// <summary>
    /// For the local seat, chips on the seat are addToJetton minus the current bet and the wallet
    /// shows allPacketJetton minus addToJetton. Example: 10000 total, 4000 added and a 500 bet
    /// gives a seat figure of 3500 and a wallet of 6000.
    /// </summary>
    void AllIn(SAKONGProto.SC_SUBS_ADD_CHIPS res)
    {
        Debug.Log("接收我新添加的筹码");
        if (myChair == res.iCharId)
        {
            curTableS[myChair].SetJetton(res.addToJetton - res.bet);
            Debug.Log("当前我接收的筹码为" + res.addToJetton + "添加前我所有的筹码" + res.allPacketJetton + "当前我的押注为" + res.bet);
            long stakes = res.allPacketJetton - res.addToJetton;
            myStakes.text = CoinFormat.Grouped(stakes);
            Singleton<LoginManager>.GetInstance().SetAllCoin(stakes);
        }

        PageManager.bas(PageManager.ul);
    }

    void OnAccountAddCoinNtf(int notifyId, object param)
    {
        EnterRoom();
    }


    /// <summary>
    /// Sends sub-command 5 with a zero-bet payload; the confirmation returns through OnSvrNtf to
    /// AllInStandUp, which also clears the PageManager.sm page that this call brings up with bax.
    /// </summary>
    private void ClickStartBander()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        string sendInfo = JsonUtility.ToJson(new SAKONGProto.CS_SUBS_SEND_BET()
        {
            betCount = 0,
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "11", 5, sendInfo);
    }

    public void ShowTipsTxt(string str)
    {
        if (tipsPage != null)
        {
            tipsPage.GetComponent<GameBD.UIGameBDPrompt>().PromptText(str, 2f);
        }
    }

    /// <summary>
    /// Same request shape as ClickStartBander but with sub-command 3; the reply reaches
    /// AllInWillSameGame.
    /// </summary>
    private void SameGameBet()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        string sendInfo = JsonUtility.ToJson(new SAKONGProto.CS_SUBS_SEND_BET()
        {
            betCount = 0,
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "11", 3, sendInfo);
    }

    //重设玩家信息
    void ReUpPlayerInfo(Int32 roomNumber,
        ClientProto.RoomMember[] roomMemberList, string gamePrivate)
    {
        SC_CMD_ROOM_ENTER_body enterRoomData = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        SAKONGProto.FixRoomTexasInfo gameRoomInfo =
            JsonUtility.FromJson<SAKONGProto.FixRoomTexasInfo>(enterRoomData.roomInfo.fixRoomPrivate);
        SAKONGProto.ChairStatus[] chairList = gameRoomInfo.gameStatus.chairStatusList;
        tablePeople.Clear();
        Debug.Log("当前的椅子数为" + chairList.Length);
        var account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetSeat(gamePrivate, i);
            Debug.Log("i  " + i);

            if (chairList[i].bIsSet)
            {
                tablePeople.Add(i);
                for (int j = 0; j < roomMemberList.Length; j++)
                {
                    if (chairList[i].charId == roomMemberList[j].chair)
                    {
                        if (account.id == roomMemberList[j].id)
                        {
                            curTableS[chairList[i].charId].SitDown(roomMemberList[j], true);
                        }
                        else
                        {
                            curTableS[chairList[i].charId].SitDown(roomMemberList[j], false);
                        }

                        break;
                    }
                }
            }
        }

        Debug.Log("当前座位上的人数为" + tablePeople.Count);
        CanPlayerPlay();
        myStakes.text = CoinFormat.Grouped(account.coin);


        // IsSitInGame returns true when the local player has no seat: stand-up and same-game are
        // then greyed and disabled and free chairs offer a sit button; otherwise both are enabled
        // and every sit button is hidden.
        if (IsSitInGame())
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            sameGame.enabled = false;
            SetAllSit(false);
        }
        else
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            SetAllSit(true);
        }
    }


    //玩家赌注消息接收
    void AllBet(SAKONGProto.SC_SUBS_SEND_BET res)
    {
        Debug.Log("接收其他人的赌注");
        if (res.betCount == 0)
        {
            return;
        }

        if (res.iCharId > -1)
        {
            Debug.Log("当前座位ID为" + res.iCharId + "赌注为" + res.betCount + "我还剩下的钱为" + res.allPacketJetton);
            betPeople.Add(res.iCharId);
            curTableS[res.iCharId].ShowBet(true, res.betCount, res.totalJetton, true, false);
        }
    }


    //停止下注界面显示各个玩家的停止下注信息
    void StopBet(SAKONGProto.SC_SUBS_GAME_STOP_BET res)
    {
        Debug.Log("接收所有人的赌注成功");
        PageManager.bas(PageManager.uo);

        if (bandarId != -1)
        {
            TipsShowImg(true, 2);
        }

        gameState = res.gameStatus;
        Debug.Log("此时应该是停止下注状态" + gameState);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetRound();
        }

        SAKONGProto.betSure[] listbet = res.chairBetSure;
        for (int i = 0; i < listbet.Length; i++)
        {
            if (listbet[i].bet <= 0)
            {
                Debug.Log("赌注为0 出现两次以上这个消息就说明玩家没有参加游戏");
                continue;
            }

            Debug.Log("其他人的赌注为" + listbet[i].bet);

            if (!betPeople.Contains(listbet[i].charId))
            {
                curTableS[listbet[i].charId].ShowBet(true, listbet[i].bet, listbet[i].totalJetton, true, false);
            }
            else
            {
                curTableS[listbet[i].charId].ShowBet(true, listbet[i].bet, listbet[i].totalJetton, false, false);
            }

            //如果筛子转之前钱不够继续游戏弹出提示框
            if (listbet[i].charId == myChair)
            {
                if (listbet[i].totalJetton - listbet[i].bet < minCoin)
                {
                    GameObject messageBoxTemp = PageManager.baw(PageManager.up, mr.xg);
                    if (messageBoxTemp != null)
                    {
                        UIBandarSaKongTip messageBoxRoot = messageBoxTemp.GetComponent<UIBandarSaKongTip>();
                        if (messageBoxRoot != null)
                        {
                            messageBoxRoot.SetInfo(listbet[i].allPacketJetton - listbet[i].totalJetton, minCoin, banderBuy, roomId1,
                                myChair);
                        }
                    }
                }

                Debug.Log("我的座位是" + myChair + "当前下发的座位是" + listbet[i].charId + "我拿上桌子的赌注" + listbet[i].totalJetton + "我的押注" + listbet[i].bet);
                Debug.Log("接收自己的赌注成功");
                Singleton<LoginManager>.GetInstance().SetAllCoin(listbet[i].allPacketJetton);
            }
        }

        // Cleared here so the next round's AllBet and game-start bets start from an empty record.
        betPeople.Clear();
    }

    /// <summary>
    /// Fills at most nine entries into both the horizontal and vertical containers, which need that
    /// many children; entries past the count received are left as they were, and an unlisted enum
    /// value changes no sprite.
    /// </summary>
    void ReceiveHistory(DaduProto.HistoryEntry[] respondHis)
    {
        int showNum = 0;
        if (respondHis.Length >= 9)
        {
            showNum = 9;
        }
        else
        {
            showNum = respondHis.Length;
        }

        for (int i = 0; i < showNum; i++)
        {
            contentHis.transform.GetChild(i).gameObject.SetActive(true);
            contentHis_v.transform.GetChild(i).gameObject.SetActive(true);
            switch (respondHis[i])
            {
                case DaduProto.HistoryEntry.enWinShort_bandarWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    break;
                case DaduProto.HistoryEntry.enWinShort_bandarPlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    break;
                case DaduProto.HistoryEntry.enWinShort_PlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    break;
                case DaduProto.HistoryEntry.enWinShort_notPlay:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    break;
            }
        }
    }

    /// <summary>
    /// Flips cardDis and the eye icon; the new value only matters the next time the peek panels
    /// would open.
    /// </summary>
    void ShowCardChange()
    {
        if (cardDis)
        {
            cardDis = false;
            ShowCard.GetComponent<Image>().sprite = See[1];
        }
        else
        {
            cardDis = true;
            ShowCard.GetComponent<Image>().sprite = See[0];
        }
    }


    //接收卡牌比较牌 响应
    void CardCompareReq(SAKONGProto.SC_SUBS_COMP_CARDS_RES comRes)
    {
        Debug.Log("进入卡牌比较页面");
        CuoPai.SetActive(false);
        CuoPai_v.SetActive(false);
        Debug.Log("当前的玩家数量为" + comRes.AllPlayerCmpRes.Length);
        if (comRes.AllPlayerCmpRes.Length > 0)
        {
            int i;
            SAKONGProto.CmpPlayer[] showPlayer = comRes.AllPlayerCmpRes;
            for (i = 0; i < showPlayer.Length; i++)
            {
                curTableS[i].OpenCard(2);
                Debug.Log("座位号为" + showPlayer[i].CharId + "得的人当前下了多少注" + showPlayer[i].bet + "当前赢得钱" + showPlayer[i].winJetton
                          + "当前输的钱?" + showPlayer[i].feeJetton + "当前拿上桌子的筹码" + showPlayer[i].totalJetton);
                if (showPlayer[i].winJetton > 0) //当前玩家赢啦

                {
                    curTableS[showPlayer[i].CharId].ShowResult(true, showPlayer[i].winJetton, 0, showPlayer[i].totalJetton,
                        showPlayer[i].bet);
                    if (showPlayer[i].playerid == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
                    {
                        ImgWin.SetActive(true);
                        Singleton<SoundManager>.GetInstance()
                            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance()
                                .GetGrabsaSFX(SFXGrabsa.BANDERSK_WIN));
                        tableMoney = showPlayer[i].totalJetton;
                        Singleton<LoginManager>.GetInstance().SetAllCoin(showPlayer[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + showPlayer[i].allPacketJetton);
                        // continue skips the ShowPoint call below for the local winner's own
                        // entry; other seats still get their points.
                        continue;
                    }
                    else
                    {
                        curTableS[showPlayer[i].CharId].ShowWin(true);
                    }
                }
                else
                {
                    curTableS[showPlayer[i].CharId].ShowWin(false);
                    curTableS[showPlayer[i].CharId].ShowResult(false, 0, showPlayer[i].winJetton,
                        showPlayer[i].totalJetton, showPlayer[i].bet);
                    if (showPlayer[i].playerid == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
                    {
                        tableMoney = showPlayer[i].totalJetton;
                        Singleton<LoginManager>.GetInstance().SetAllCoin(showPlayer[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + showPlayer[i].allPacketJetton);
                    }
                }


                if (showPlayer[i].holeCards.Length > 0)
                {
                    curTableS[showPlayer[i].CharId].ShowPoint(showPlayer[i].holeCards);
                }
            }

            // An empty hand on the first entry is taken as a sign of lost card data and shows a
            // network tip.
            if (showPlayer[0].holeCards.Length <= 0)
            {
                ShowTipsTxt(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_NETPROBLEM));
            }
        }

        // After 5.5 seconds HideRedandent clears the round so the table is ready for the next
        // start.
        StartCoroutine(BackReadyPage(5.5f));
    }


    /// <summary>
    /// Waits the given seconds, then hides the round's leftover UI; StopAllCoroutines in EnterRoom
    /// or OnUserGameStart cancels it if a new state arrives first.
    /// </summary>
    private IEnumerator BackReadyPage(float time)
    {
        yield return new WaitForSeconds(time);
        HideRedandent();
    }

    /// <summary>
    /// The sprite is set even when hiding, so index only matters when isTips is true.
    /// </summary>
    private void TipsShowImg(bool isTips, int index = 0)
    {
        TipsImg.transform.Find("Image").GetComponent<Image>().sprite = Tips[index];
        TipsImg.SetActive(isTips);
    }

    /// <summary>
    /// Two passes over the same sub-command: the first validates the message's logicSeq and stops
    /// everything if a resync was requested, the second dispatches to the handler. Sub-command 8
    /// skips both, and an unlisted value runs nothing.
    /// </summary>
    void OnSvrNtf(int notifyId, object param)
    {
        Debug.Log(param.ToString());
        SakongEvent mesg = (SakongEvent) param;
        Debug.Log(mesg);
        bool product = false;

        Debug.Log("显示当前的CMD" + mesg.subCmd);


        switch (mesg.subCmd)
        {
            case 11:
                product = ProcessNeedRevertGame(mesg.addChips.logicSeq);
                break;
            case 7:
                product = ProcessNeedRevertGame(mesg.gameStart.logicSeq);
                break;
            case 1:
                product = ProcessNeedRevertGame(mesg.sendHandCard.logicSeq);
                break;
            case 8:
                break;
            case 6:
                product = ProcessNeedRevertGame(mesg.compCardsRes.logicSeq);
                break;
            case 4:
                product = ProcessNeedRevertGame(mesg.willLobby.logicSeq);
                break;
            case 3:
                product = ProcessNeedRevertGame(mesg.willSameGame.logicSeq);
                break;
            case 5:
                product = ProcessNeedRevertGame(mesg.willStandup.logicSeq);
                break;
            case 2:
                product = ProcessNeedRevertGame(mesg.sendBet.logicSeq);
                Debug.Log("发送赌注后接收赌注" + product);
                break;
            case 9:
                product = ProcessNeedRevertGame(mesg.stopBet.logicSeq);
                break;
            case 10:
                product = ProcessNeedRevertGame(mesg.gameDealing.logicSeq);
                break;
        }

        if (product)
        {
            return;
        }


        switch (mesg.subCmd)
        {
            case 11:
                AllIn(mesg.addChips);
                break;
            case 7:
                OnUserGameStart(mesg.gameStart);
                break;
            case 1:
                ResHandCard(mesg.sendHandCard);
                break;
            case 10:
                AllInGame(mesg.gameDealing);
                break;
            case 6:
                CardCompareReq(mesg.compCardsRes);
                break;
            case 8:
                break;
            case 4:
                AllInWillLobby(mesg.willLobby);
                break;
            case 3:
                AllInWillSameGame(mesg.willSameGame);
                break;
            case 5:
                AllInStandUp(mesg.willStandup);
                break;
            case 2:
                AllBet(mesg.sendBet);
                break;
            case 9:
                StopBet(mesg.stopBet);
                break;
        }
    }

    /// <summary>
    /// Shows the cards saved in myNum on the local seat; does nothing while unseated.
    /// </summary>
    public void ShowMyCard()
    {
        if (myChair != -1)
        {
            curTableS[myChair].OpenCard(2);
            curTableS[myChair].ShowPoint(myNum);
        }
    }


    /// <summary>
    /// Only the local chair's confirmation counts. A confirmed stand-up takes the dark look and
    /// resets the lobby button, so only one of the two pending looks shows at a time; a cancel
    /// restores the normal look.
    /// </summary>
    private void AllInStandUp(SAKONGProto.SC_SUBS_WILL_STANDUP res)
    {
        if (res.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (res.willStandUp)
            {
                standUp.GetComponent<Image>().sprite = btnDelay[2];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                ShowTipsTxt(Singleton<LocManager>.GetInstance()
                    .GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_STANDUP));
                SetBackRoom(false);
            }
            else
            {
                standUp.GetComponent<Image>().sprite = btnDelay[1];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            }
        }
    }

    /// <summary>
    /// Mirror of AllInStandUp for the lobby request: confirming it resets the stand-up button's
    /// look.
    /// </summary>
    private void AllInWillLobby(SAKONGProto.SC_SUBS_WILL_LOBBY res)
    {
        if (res.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (res.willLobby)
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                ShowTipsTxt(Singleton<LocManager>.GetInstance()
                    .GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_LOBBY));
                SetStandUp(false);
            }
            else
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            }
        }
    }

    /// <summary>
    /// Besides the button look, stores the confirmed flag in sameGameBet, which OnUserGameStart
    /// reads.
    /// </summary>
    private void AllInWillSameGame(SAKONGProto.SC_SUBS_WILL_SAME_GAME res)
    {
        if (res.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (res.willSameGame)
            {
                sameGame.GetComponent<Image>().sprite = btnDelay[2];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
                sameGameBet = true;
            }
            else
            {
                sameGame.GetComponent<Image>().sprite = btnDelay[1];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
                sameGameBet = false;
            }
        }
    }

    /// <summary>
    /// Maps card codes in four blocks of 13 onto a 52-sprite array: 1-13 to 0-12, 17-29 to 13-25,
    /// 33-45 to 26-38, 49-61 to 39-51. Example: 20 gives num 4 and poker[16]. Any other code is
    /// logged and returns null.
    /// </summary>
    public Sprite GetCardNumSprite(int cardNum)
    {
        int num = 0;
        if (cardNum >= 1 && cardNum <= 13)
        {
            num = cardNum;
            return poker[num - 1];
        }

        if (cardNum >= 17 && cardNum <= 29)
        {
            num = cardNum - 16;
            return poker[num + 12];
        }

        if (cardNum >= 33 && cardNum <= 45)
        {
            num = cardNum - 32;
            return poker[num + 25];
        }

        if (cardNum >= 49 && cardNum <= 61)
        {
            num = cardNum - 48;
            return poker[num + 38];
        }

        UnityEngine.Debug.LogError("服务器发送下来的数字为++++++++++++++++++++ " + cardNum);
        return null;
    }

    /// <summary>
    /// Arms the dealing countdown; waitTime is in milliseconds, so 8000 gives index 8, and
    /// TipsTimeDown counts it down from the next frame.
    /// </summary>
    private void AllInGame(SAKONGProto.SC_SUBS_GAME_DEALING res)
    {
        Debug.Log("等待接收卡牌信息");
        tipsCD = true;
        index = res.waitTime / 1000;
    }


    /// <summary>
    /// Half a second after the deal each seat opens stage 1. If the local player is seated, playing
    /// and cardDis allows it, the peek panel for the current screen rotation opens on the seat's
    /// third card and all three cards go into myNum. After 7.5 more seconds the panels close, every
    /// seat opens stage 2 and BandSitDown shows points.
    /// </summary>
    private IEnumerator StartSheZ(int[] sheZ)
    {
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < 6; i++)
        {
            Debug.Log("当前我的座位号为" + myChair + "出现偷看界面当前座位总数为" + sheZ.Length);
            curTableS[i].OpenCard(1);

            if (myChair != -1 && isPlay && cardDis)
            {
                TipsTime.SetActive(true);
                CuoPai.transform.Find("Canvas/CuoPaiShowPuKe").GetComponent<PuKeCuoManager>()
                    .ShowCard(sheZ[myChair * 3 + 2]);
                CuoPai_v.transform.Find("Canvas/CuoPaiShowPuKe").GetComponent<PuKeCuoManagerv>()
                    .ShowCard(sheZ[myChair * 3 + 2]);
                Singleton<SoundManager>.GetInstance()
                    .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance()
                        .GetGrabsaSFX(SFXGrabsa.BANDERSK_PLAYRSELF));
                // renRoom's z rotation picks the panel: under 45 degrees opens CuoPai, otherwise
                // CuoPai_v; Update keeps switching between them while either is open.
                if (renRoom.transform.rotation.eulerAngles.z < 45)
                {
                    CuoPai.SetActive(true);
                }
                else if (renRoom.transform.rotation.eulerAngles.z >= 45)
                {
                    CuoPai_v.SetActive(true);
                }

                mask.SetActive(true);
                myNum[0] = sheZ[myChair * 3];
                myNum[1] = sheZ[myChair * 3 + 1];
                myNum[2] = sheZ[myChair * 3 + 2];
            }
        }

        yield return new WaitForSeconds(7.5f);
        CuoPai.SetActive(false);
        CuoPai_v.SetActive(false);
        mask.SetActive(false);
        for (int i = 0; i < 6; i++)
        {
            curTableS[i].OpenCard(2);
        }

        StartCoroutine(BandSitDown(sheZ));
    }

    /// <summary>
    /// Scratch buffer for one seat's three cards, filled and cleared by BandSitDown.
    /// </summary>
    private List<int> mS = new List<int>();

    /// <summary>
    /// Shows each seat's three-card points one second apart. The buffer clears only after the wait,
    /// so StopAllCoroutines during a wait leaves one seat's cards in mS and the next run would add
    /// three more behind them.
    /// </summary>
    private IEnumerator BandSitDown(int[] card)
    {
        for (int i = 0; i < 6; i++)
        {
            mS.Add(card[i * 3]);
            mS.Add(card[i * 3 + 1]);
            mS.Add(card[i * 3 + 2]);
            curTableS[i].ShowPoint(mS.ToArray());
            yield return new WaitForSeconds(1f);
            mS.Clear();
        }
    }


    /// <summary>
    /// Order each frame: betting countdown, Escape handling, the Q and W orientation keys, dealing
    /// countdown, then keeping only the peek panel that matches the current rotation visible.
    /// </summary>
    void Update()
    {
        if (!canDoUpdate)
        {
            return;
        }

        TimeDown();
        // Escape while unseated leaves at once; while seated it alternates between a stand-up
        // request and leaving, tracked by btnState.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSite)
            {
                if (!btnState)
                {
                    ClickStartBander();
                    btnState = true;
                }
                else
                {
                    BackLobby();
                    btnState = false;
                }
            }
            else
            {
                BackLobby();
            }
        }

        if (Input.GetKeyDown(KeyCode.Q))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
        }

        TipsTimeDown();

        if (CuoPai.activeSelf || CuoPai_v.activeSelf)
        {
            if (renRoom.transform.rotation.eulerAngles.z < 45)
            {
                CuoPai.SetActive(true);
                CuoPai_v.SetActive(false);
            }
            else if (renRoom.transform.rotation.eulerAngles.z >= 45)
            {
                CuoPai_v.SetActive(true);
                CuoPai.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Paired with OnDisable; each listener is added here and removed there.
    /// </summary>
    void OnEnable()
    {
        renRoom.onClick.AddListener(BackLobby);
        rules.onClick.AddListener(OpenBandarRule);
        history.onClick.AddListener(ClickOpenHistory);
        history_v.onClick.AddListener(ClickOpenHistory);
        sameGame.onClick.AddListener(SameGameBet);
        standUp.onClick.AddListener(ClickStartBander);
        ShowCard.onClick.AddListener(ShowCardChange);
        SHSwitch.onClick.AddListener(ScreenSwitch);
    }

    //设置场地自己有筹码的玩家和场地其他玩家的显示
    void CanPlayerPlay()
    {
        int available_bankrupt_chairs = 0;
        bool hasBandar = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].Jetton > 0)
            {
                available_bankrupt_chairs++;
            }
        }

        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].Jetton >= banderBuy)
            {
                hasBandar = true;
                break;
            }
        }


        Debug.Log("当前玩家的人数为" + available_bankrupt_chairs + "当前是否有Bandar" + hasBandar);
        if (available_bankrupt_chairs >= 2 && !hasBandar)
        {
            TipsShowImg(true, 0);
            UnityEngine.Debug.Log("玩家人数》2  等待bander");
        }
        else if (available_bankrupt_chairs >= 2 && hasBandar)
        {
            TipsShowImg(false);
            roomPlya = true;
        }

        if (available_bankrupt_chairs == 1)
        {
            if (hasBandar)
            {
                TipsShowImg(true, 1);
                UnityEngine.Debug.Log("只有自己一个玩家 顺便进来一个玩家");
            }
            else
            {
                TipsShowImg(true, 0);
                UnityEngine.Debug.Log("只有自己一个玩家 等待其他玩家成为Bander");
            }
        }

        if (available_bankrupt_chairs <= 0)
        {
            TipsShowImg(false);
        }
    }


    /// <summary>
    /// Replays the phase given in the status so a joining or reconnecting client lands mid-round.
    /// History is drawn first, then the branch for codes 0 to 5 rebuilds seats, bets and cards;
    /// codes outside 0 to 5 only redraw history.
    /// </summary>
    private void SyncGameStatus(SAKONGProto.SC_SUBS_GAME_STATUS param, bool isCountDownStart)
    {
        ReceiveHistory(param.shortHistory);
        SAKONGProto.ChairStatus[] chairList = param.chairStatusList;
        SAKONGProto.CmpPlayer[] cmpPlayers = param.lastResult.AllPlayerCmpRes;
        switch (param.gameStatus)
        {
            case 0:
                UnityEngine.Debug.Log("等待下注界面");

                PlayerSitType(chairList);
                break;
            case 1:
                Debug.Log("进入下注阶段===========");
                // Remaining time arrives in milliseconds; 9000 starts the count at 9.
                index = param.curOpRemainSec / 1000; //开始下注倒计时
                Debug.Log("当前剩余时间为" + index);
                gameStar = true;
                timePg.SetActive(true);
                bandarId = param.button;
                // The stake page opens only for a seated player who has not bet yet and is not the
                // bandar.
                if (myChair > -1 && chairList[myChair].bet == 0 && myChair != bandarId)
                {
                    //加入游戏倒计时
                    curTableS[myChair].OpenStakesPage(minCoin, maxCoin, chairList[myChair].jetton, index);
                }

                PlayerSitType(chairList);
                SyncCards(chairList, param);

                break;
            case 2:
                PlayerSitType(chairList);
                SyncCards(chairList, param);

                UnityEngine.Debug.Log("进入筛子转动页面");
                timePg.SetActive(false);

                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ResetRound();
                }

                break;

            case 3:
                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ResetRound();
                }

                PlayerSitType(chairList);
                SyncCards(chairList, param);

                UnityEngine.Debug.Log("显示各个卡片的转动结果==========");

                break;
            case 4:
                PlayerSitType(chairList);
                SyncCards(chairList, param);

                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ResetRound();
                }

                for (int i = 0; i < curTableS.Length; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        curTableS[i].AddCard(chairList[i].cardList[j]);
                    }

                    curTableS[i].OpenCard(0);
                    curTableS[i].OpenCard(1);
                }

                // Elapsed is curOpAllSce minus curOpRemainSec. At 16 or more, points show at once;
                // under 8, the peek panel opens and the results wait out the elapsed amount;
                // otherwise results start now. Example: 20 and 15 give 5, so the panel shows and
                // results come after 5 seconds.
                if ((param.curOpAllSce - param.curOpRemainSec) >= 16)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        curTableS[i].ShowPoint(chairList[i].cardList);
                        curTableS[i].OpenCard(2);
                    }
                }
                else if ((param.curOpAllSce - param.curOpRemainSec) < 8)
                {
                    if (myChair != -1 && isPlay && cardDis)
                    {
                        if (renRoom.transform.rotation.eulerAngles.z < 45)
                        {
                            CuoPai.SetActive(true);
                        }
                        else if (renRoom.transform.rotation.eulerAngles.z >= 45)
                        {
                            CuoPai_v.SetActive(true);
                        }

                        mask.SetActive(true);
                    }

                    StartCoroutine(ShowAndHideResult(cmpPlayers,
                        (float) param.curOpAllSce - (float) param.curOpRemainSec));
                }
                else
                {
                    StartCoroutine(ShowAndHideResult(cmpPlayers, 0));
                }

                break;
            // Settlement: every card stage opens and SyncCards runs with isSettle true; results
            // are redrawn for each compared player and the table clears after 5.5 seconds.
            case 5:
                for (int i = 0; i < curTableS.Length; i++)
                {
                    curTableS[i].ResetRound();
                    for (int j = 0; j < 3; j++)
                    {
                        curTableS[i].AddCard(chairList[i].cardList[j]);
                        curTableS[i].OpenCard(j);
                    }
                }

                PlayerSitType(chairList);
                SyncCards(chairList, param, true);
                CuoPai.SetActive(false);
                CuoPai_v.SetActive(false);
                mask.SetActive(false);
                UnityEngine.Debug.Log("进入结算状态 让每个玩家都和Bander 比较大小");
                //显示玩家的输赢 显示其他两个人的牌
                if (param.lastResult.AllPlayerCmpRes.Length > 0)
                {
                    for (int i = 0; i < cmpPlayers.Length; i++)
                    {
                        if (cmpPlayers[i].winJetton > 0)
                        {
                            UnityEngine.Debug.Log("当前 赢家筹码为" + cmpPlayers[i].feeJetton);
                            UnityEngine.Debug.Log("当前 赢家筹码为" + cmpPlayers[i].bet);
                            curTableS[cmpPlayers[i].CharId].ShowResult(true, cmpPlayers[i].winJetton, 0,
                                cmpPlayers[i].totalJetton, cmpPlayers[i].bet);
                        }
                        else
                        {
                            UnityEngine.Debug.Log("当前输家筹码为" + cmpPlayers[i].feeJetton);
                            UnityEngine.Debug.Log("当前输家筹码为" + cmpPlayers[i].bet);
                            curTableS[cmpPlayers[i].CharId].ShowResult(false, 0, cmpPlayers[i].winJetton,
                                cmpPlayers[i].totalJetton, cmpPlayers[i].bet);
                        }

                        curTableS[i].ShowPoint(chairList[i].cardList);
                    }
                }

                StartCoroutine(BackReadyPage(5.5f));
                break;
        }
    }

    /// <summary>
    /// For each occupied, playing chair inside the seat range, sit and wait marks are hidden; the
    /// chair equal to status.button shows the bandar icon and chips without a bet, and the others
    /// show their bet. isSettle is passed through to ShowBet.
    /// </summary>
    private void SyncCards(SAKONGProto.ChairStatus[] chairList, SAKONGProto.SC_SUBS_GAME_STATUS status,
        bool isSettle = false)
    {
        for (int i = 0; i < chairList.Length; i++)
        {
            if (!chairList[i].bIsSet)
            {
                continue;
            }

            int chair = chairList[i].charId;
            Debug.Log("当前座位" + chair + "有人+++++++++++");
            if (chairList[i].isPlaying)
            {
                Debug.Log("当前座位有玩家下注 座位为" + chair);
                if (chair < 0 || chair >= curTableS.Length)
                {
                    continue;
                }

                UIGame11Player seat = curTableS[chair];
                seat.ShowSitButton(false);
                seat.ShowWait(false);
                Debug.Log("Bander为" + status.button);
                if (chair == status.button)
                {
                    Debug.Log("当前座位" + chair + "是Bander");
                    seat.ShowBet(false, 0, chairList[i].jetton, true, isSettle);
                    seat.ShowBanderIcon(true);
                }
                else
                {
                    seat.ShowBet(true, chairList[i].bet, chairList[i].jetton, true, isSettle);
                    seat.ShowBanderIcon(false);
                }
            }
            else
            {
                curTableS[i].ShowSitButton(true);
                curTableS[i].ShowWait(true);
                curTableS[i].ShowBanderIcon(false);
            }
        }
    }

    /// <summary>
    /// Clears the win image, both peek panels, the mask and each seat's round display; run on
    /// entry, at game start and after results.
    /// </summary>
    private void HideRedandent()
    {
        Debug.Log("隐藏多余UI");
        ImgWin.SetActive(false);
        CuoPai.SetActive(false);
        CuoPai_v.SetActive(false);
        mask.SetActive(false);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ClearRound();
        }
    }

    /// <summary>
    /// Round start. Coroutines from the last round stop before anything is redrawn, so a late
    /// reveal cannot paint over the new round. A button of -1 means no bandar this round: the local
    /// seat and playing flag are cleared. Otherwise existing bets are shown and recorded, and
    /// unless sameGameBet is set the local seat is found and, if it is not the bandar, its stake
    /// page opens after a second.
    /// </summary>
    private void OnUserGameStart(SAKONGProto.SC_SUBS_GAME_START res)
    {
        UnityEngine.Debug.Log("游戏开始");
        base.StopAllCoroutines();
        HideRedandent();
        pGameNum.text = ":" + res.gameUniqueId;
        //游戏开始音效
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_START));
        var account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

        index = res.waitTime / 1000;
        UnityEngine.Debug.Log("当前倒计时从" + index + "开始");
        timePg.SetActive(true);
        gameStar = true;
        ReceiveHistory(res.shortHistory);
        PlayerSitType(res.playerIdList);
        bandarId = res.button;
        if (res.button == -1)
        {
            UnityEngine.Debug.Log("当前没有Bander 无人参加游戏");
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < 6; i++)
            {
                curTableS[i].ShowBanderIcon(false);
            }
        }
        else
        {
            gameState = DaduProto.GameStatus.enGameState_bet;

            UnityEngine.Debug.Log("游戏开始++++++++++++++玩家下注");
            UnityEngine.Debug.Log("当前Bander的座位号为" + res.button);
            BanderNameShow(res.button);
            UnityEngine.Debug.Log("当前的座位有" + res.playerIdList.Length);
            for (int i = 0; i < res.playerIdList.Length; i++)
            {
                if (res.playerIdList[i].bet > 0)
                {
                    betPeople.Add(res.playerIdList[i].charId);
                    curTableS[res.playerIdList[i].charId].ShowBet(true, res.playerIdList[i].bet,
                        res.playerIdList[i].jetton, true, false);
                }
            }

            if (sameGameBet)
            {
                UnityEngine.Debug.Log("我点击了自动下注");
                return;
            }

            for (int i = 0; i < res.playerIdList.Length; i++)
            {
                if (res.playerIdList[i].playerid == account.id)
                {
                    myChair = res.playerIdList[i].charId;
                    isPlay = true;
                    //不下注者显示倒计时参加游戏按钮
                    UnityEngine.Debug.Log("自己的座位号为" + myChair);

                    //如果不是bander 才显示下注按钮
                    if (res.button != res.playerIdList[i].charId)
                    {
                        UnityEngine.Debug.Log("当前我拿上桌子的钱为" + res.playerIdList[i].jetton);
                        StartCoroutine(BandSiteDown(res.playerIdList[i].charId, res.playerIdList[i].jetton));
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Finds the first seat whose GetBanderTransform is not null, hides the bandar marker
    /// everywhere, then shows it on the new bandar seat, passing that transform or null to
    /// ShowBander.
    /// </summary>
    private void BanderNameShow(int banderChairNum)
    {
        int currentChair = -1;
        Transform banderTrans = null;
        for (int i = 0; i < curTableS.Length; i++)
        {
            banderTrans = curTableS[i].GetBanderTransform();
            if (banderTrans != null)
            {
                currentChair = i;
                break;
            }
        }

        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowBander(false, null, false);
        }

        if (currentChair >= 0)
        {
            Tween tween = curTableS[banderChairNum].ShowBander(true, banderTrans, false);
            tween.OnComplete(TweenCallback1);
        }
        else
        {
            Tween tween = curTableS[banderChairNum].ShowBander(true, null, false);
            tween.OnComplete(TweenCallback2);
        }
    }

    /// <summary>
    /// Every seat first shows waiting, then each occupied chair is marked by isPlaying: playing
    /// chairs hide wait and sit, others show both. chairList is read without a null check, so
    /// callers pass a list.
    /// </summary>
    private void PlayerSitType(SAKONGProto.ChairStatus[] chairList = null)
    {
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ShowWait(true);
        }

        UnityEngine.Debug.Log("当前座位的玩家个数" + chairList.Length);
        for (int i = 0; i < chairList.Length; i++)
        {
            if (chairList[i].bIsSet)
            {
                if (chairList[i].isPlaying)
                {
                    curTableS[chairList[i].charId].ShowWait(false);
                    curTableS[chairList[i].charId].ShowSitButton(false);
                }
                else
                {
                    curTableS[chairList[i].charId].ShowWait(true);
                    curTableS[chairList[i].charId].ShowSitButton(true);
                }
            }
        }
    }


    private static void TweenCallback1()
    {
    }

    private static void TweenCallback2()
    {
    }

    /// <summary>
    /// Marks breakRoom and sends sub-command 4 with a zero-bet payload; AllInWillLobby handles the
    /// reply.
    /// </summary>
    private void BackLobby()
    {
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        UnityEngine.Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        base.StopCoroutine("BackLobby");
        SC_CMD_ROOM_ENTER_body enterRoomData_ms = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enterRoomData_ms != null)
        {
            Singleton<GameManager>.GetInstance().bfq(enterRoomData_ms.roomInfo.roomtype);
        }

        breakRoom = true;

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        string sendInfo = JsonUtility.ToJson(new SAKONGProto.CS_SUBS_SEND_BET()
        {
            betCount = 0,
        });
        PageManager.bax(PageManager.sm, false);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "11", 4, sendInfo);
    }


    /// <summary>
    /// Set in Awake so GetInstance works for other components from their Start onward.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Subscriptions go in before EnterRoom so no notification after the first rebuild is missed;
    /// canDoUpdate is set last so Update only runs once the room is built.
    /// </summary>
    private void Start()
    {
        Singleton<SoundManager>.GetInstance()
            .playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_BG),
                true); //bg
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_BanderSK);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, OnAccountAddCoinNtf);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnSvrNtf);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, PlayerSitDown);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, DelMemberPosition);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, RevertGameNtfHandle);
        m_LiveStream.MyStart();
        EnterRoom();
        renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
        renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        canDoUpdate = true;
        canRotateScreenTime = Time.time + 0.5f;
    }

    /// <summary>
    /// Handles a sit-down notice. A negative resultCode means failure and opens a message box;
    /// otherwise resultCode is the chair index. For another player the sit and wait marks follow
    /// their isPlaying flag. For the local player the chair, playing flag, wallet text and buttons
    /// update, and the stake page opens after a second if they joined a live round.
    /// </summary>
    void PlayerSitDown(int notifyId, object param)
    {
        SitDownEvent enterRoomData = (SitDownEvent) param;
        if (ProcessNeedRevertGame(enterRoomData.sitDownBody.logicSeq)) return;
        Int32 chairIndex = enterRoomData.resultCode;
        if (chairIndex < 0)
        {
            GameObject pGameObject = PageManager.bax(PageManager.zt(), false);
            if (pGameObject != null)
            {
                UIMessageBoxPage pUI = pGameObject.GetComponent<UIMessageBoxPage>();
                if (pUI != null)
                {
                    pUI.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE),
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT),
                        ReUpPlayerInfo2);
                }
            }


            return;
        }


        ClientProto.RoomMember roomMember = enterRoomData.sitDownBody.member;
        ClientProto.AccountBaseInfo pAccount = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

        tableMoney = roomMember.jetton;
        if (roomMember.id != pAccount.id)
        {
            UnityEngine.Debug.Log("别人坐下了++++++++++++++++++++");
            bool isPlaying = enterRoomData.sitDownBody.isPlaying;
            curTableS[enterRoomData.resultCode].ShowSitButton(!isPlaying);
            curTableS[enterRoomData.resultCode].ShowWait(!isPlaying);
            curTableS[enterRoomData.resultCode].SitDown(roomMember, false);
        }
        else
        {
            PageManager.bas(PageManager.ul);
            myChair = chairIndex;
            isPlay = enterRoomData.sitDownBody.isPlaying;
            UnityEngine.Debug.Log("当前坐下时是否可以加入游戏" + isPlay);
            curTableS[enterRoomData.resultCode].ShowSitButton(!isPlay);
            curTableS[enterRoomData.resultCode].ShowWait(!isPlay);
            myStakes.text = CoinFormat.Grouped(pAccount.coin - tableMoney);
            UnityEngine.Debug.Log("我坐下了++++++++++++++++++++");
            SetBtnActive(true);
            isSite = true;
            curTableS[enterRoomData.resultCode].SitDown(roomMember, true);

            if (isPlay)
            {
                gameState = DaduProto.GameStatus.enGameState_bet;
                StartCoroutine(BandSiteDown(enterRoomData.resultCode, roomMember.jetton));
            }
        }

        // Guards against adding the same chair twice when a sit-down repeats.
        if (!tablePeople.Contains(chairIndex))
        {
            tablePeople.Add(chairIndex);
        }

        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前坐下的座位号为" + chairIndex);
        UnityEngine.Debug.Log("座位号为" + chairIndex);
        curTableS[enterRoomData.resultCode].ShowBet(isPlay, 0, tableMoney, true, false);
        SetAllSit(isSite);


        CanPlayerPlay();
    }

    /// <summary>
    /// true enables stand-up and same-game with the normal look; false greys and disables both.
    /// </summary>
    void SetBtnActive(bool isJuDown)
    {
        if (isJuDown)
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
        else
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1f);
            sameGame.enabled = false;
        }
    }

    /// <summary>
    /// Close callback for the failed-sit message box; it only calls PageManager.bas with
    /// PageManager.zt().
    /// </summary>
    void ReUpPlayerInfo2(MessageBoxResult retEvent)
    {
        PageManager.bas(PageManager.zt());
    }

    private void ClickOpenHistory()
    {
        UnityEngine.Debug.LogError("ClickOpenHistory:" + Time.realtimeSinceStartup);
        Singleton<SoundManager>.GetInstance()
            .playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetGrabsaSFX(SFXGrabsa.BANDERSK_UICLICK));
        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame11History>().ShowPanel();
    }

    /// <summary>
    /// Accepts a sequence equal to the last one or up to two ahead and stores it. Example: last 10
    /// accepts 10, 11 or 12; 13 sets mLogicSeq to -1, pushes the heartbeat time two seconds ahead
    /// and sends a resync request. While at -1, only sequences -1, 0 or 1 pass, so later messages
    /// keep being rejected until EnterRoom reloads the sequence.
    /// </summary>
    private bool ProcessNeedRevertGame(int ISeq)
    {
        UnityEngine.Debug.LogError("ISEQ:" + ISeq + ":" + mLogicSeq);
        if (mLogicSeq == ISeq || mLogicSeq == (ISeq - 1) || mLogicSeq == (ISeq - 2))
        {
            mLogicSeq = ISeq;
            return false;
        }

        UnityEngine.Debug.LogError("ProcessNeedRevertGame:" + ISeq + ":" + mLogicSeq);
        mLogicSeq = -1;
        NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
        NetWorkManager.SendRevertGame();
        return true;
    }

    /// <summary>
    /// On the resync reply the table is rebuilt with EnterRoom, except when the data is a reconnect
    /// whose non-zero sequence already equals mLogicSeq.
    /// </summary>
    private void RevertGameNtfHandle(int notifyId, object param)
    {
        SC_CMD_ROOM_ENTER_body enterRoomData = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enterRoomData == null)
        {
            return;
        }

        ClientProto.FixRoomInfo fixRoomInfo = enterRoomData.roomInfo;
        SAKONGProto.FixRoomTexasInfo gameRoomInfo =
            JsonUtility.FromJson<SAKONGProto.FixRoomTexasInfo>(fixRoomInfo.fixRoomPrivate);
        if (enterRoomData.isReconnect && gameRoomInfo.gameStatus.logicSeq != 0 &&
            gameRoomInfo.gameStatus.logicSeq == mLogicSeq)
        {
            return;
        }

        EnterRoom();
    }

    /// <summary>
    /// SetStandUp, SetSameGame and SetBackRoom switch one button between the pending look and the
    /// normal look without changing whether it is enabled.
    /// </summary>
    void SetStandUp(bool willStandUp)
    {
        if (willStandUp)
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }

    void SetSameGame(bool willSameGame)
    {
        if (willSameGame)
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }

    void SetBackRoom(bool isBack)
    {
        if (isBack)
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1f);
        }
        else
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1f);
        }
    }

    /// <summary>
    /// Alternates orientation on each press, starting with vertical.
    /// </summary>
    void ScreenSwitch()
    {
        if (isShu)
        {
            isShu = false;
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
        }
        else
        {
            isShu = true;
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
        }
    }

    /// <summary>
    /// Maps the room type to its localized tab name; an unlisted type yields an empty string.
    /// </summary>
    private string GetRoomTypeName(RoomType roomtype)
    {
        string rs = string.Empty;
        switch (roomtype)
        {
            case RoomType.enRoomType_Smallest:
                rs = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                rs = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                rs = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                rs = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                rs = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                break;
        }

        return rs;
    }

    /// <summary>
    /// When time is positive it waits that long and closes the peek panels first, then shows six
    /// seats' points one second apart; myPlayers must hold at least six entries.
    /// </summary>
    private IEnumerator ShowAndHideResult(SAKONGProto.CmpPlayer[] myPlayers, float time)
    {
        if (time > 0)
        {
            yield return new WaitForSeconds(time);
            CuoPai.SetActive(false);
            CuoPai_v.SetActive(false);
            mask.SetActive(false);
        }

        for (int i = 0; i < 6; i++)
        {
            curTableS[i].ShowPoint(myPlayers[i].holeCards);
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Stores the seated flag, then sets sit buttons: all hidden when seated; when not, hidden on
    /// occupied chairs and everywhere once the table is full. Example: curMaxTable 6 with 6 chairs
    /// taken hides all six.
    /// </summary>
    void SetAllSit(bool isSite)
    {
        this.isSite = isSite;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (isSite)
            {
                UnityEngine.Debug.Log("我是坐下的");
                curTableS[i].ShowSitButton(false);
            }
            else
            {
                UnityEngine.Debug.Log("我没有坐下");
                if (tablePeople.Contains(i) || tablePeople.Count >= curMaxTable)
                {
                    UnityEngine.Debug.Log("当前的最大人数为" + curMaxTable + "当前已经坐了" + tablePeople.Count + "人");
                    curTableS[i].ShowSitButton(false);
                }
                else
                {
                    curTableS[i].ShowSitButton(true);
                }
            }
        }
    }

    private void OnDestroy()
    {
        renRoom = null;
        rules = null;
        history = null;
        history_v = null;
        m_LiveStream = null;
        // Unsubscribes all five handlers, but only when GetInstanceWithoutCreate returns a
        // notifier.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(6, OnAccountAddCoinNtf);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, OnSvrNtf);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(12, PlayerSitDown);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(13, DelMemberPosition);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(14, RevertGameNtfHandle);
        }
    }

    /// <summary>
    /// Exposes the last accepted sequence; it reads -1 while a resync is pending.
    /// </summary>
    public int GetLogicSeq()
    {
        return mLogicSeq;
    }
}
