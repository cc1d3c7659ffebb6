/*
 * Runs the table screen of a dice game that has a bander seat. Start subscribes to global events,
 * and FirstIn then builds the seats, labels, history strip and current round state from the
 * room-enter body held by LobbyManager. Each numbered server sub-command is first checked by
 * CheckLogicSeq and only then passed to its handler; a gap in sequence numbers drops the message
 * and asks the server to revert, which later comes back through FirstIn. Handlers and Update share
 * myChair, index, time, tablePeople and several flags. The seat views in curTableS do the drawing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DaduProto;
using ClientProto;
using DG.Tweening;
using FixRoomTexasInfo = DaduProto.FixRoomTexasInfo;
using static Game6.UIGame6PositionChange;

/// <summary>
/// Scene controller for one table. Awake stores it in a static field so GetInstance can return it,
/// and only one live instance is kept there at a time.
/// </summary>
public class UIGame8Root : MonoBehaviour
{
    /// <summary>
    /// Each label ending in _v gets the same text as its counterpart in FirstIn, so both sets stay
    /// in step.
    /// </summary>
    [SerializeField] private Text tableNum, minStakes, maxStakes, pGameNum, myStakes, tableNum_v, minStakes_v, maxStakes_v;
    [SerializeField] private Button renRoom, rules, history, history_v, standUp, sameGame;
    /// <summary>
    /// SetShortHistory reads hisRecord[0] to [3], UpdateTimeCountDown picks times[index], and
    /// tipsTimes uses CD as single-digit sprites to build one or two digits.
    /// </summary>
    [SerializeField] private Sprite[] hisRecord, times, CD;
    [SerializeField] private Image TimeCD;
    [SerializeField] private Sprite Sieves;
    [SerializeField] private GameObject table8;
    /// <summary>
    /// tab8 is the only seat array ever assigned to curTableS, whatever the room's maxmember is.
    /// </summary>
    [SerializeField] private UIGame8Player[] tab8;
    [SerializeField] private Sprite[] Tips;
    [SerializeField] private GameObject timePg, timePgMid;
    /// <summary>
    /// Three button looks are used across the class: btnDelay[0] with 0.3804 grey text for a
    /// disabled button, btnDelay[1] with 0.651 grey text for idle, and btnDelay[2] with 0.165 text
    /// for a request the server has confirmed.
    /// </summary>
    [SerializeField] private Sprite[] btnDelay;
    [SerializeField] private GameObject tableSieveAni;
    [SerializeField] private GameObject contentHis, contentHis_v;
    [SerializeField] private GameObject ImgWin;
    [SerializeField] private GameObject TipsImg, TipsTime;
    [SerializeField] private UIBandarLiveStream m_LiveStream;
    [SerializeField] private Button showDice;
    [SerializeField] private Sprite[] See;
    [SerializeField] private UIGameWhirlManager mWhirlMgScp;

    [SerializeField] public GameObject mHistoryObj;

    [SerializeField] private Button SHSwitch;

    /// <summary>
    /// Last server logic sequence accepted. CheckLogicSeq sets it to -1 after a gap, and FirstIn
    /// reloads it from the room state.
    /// </summary>
    private int mLogicSeq;
    /// <summary>
    /// Also read and decremented by tipsTimes, so the bet countdown and the dice countdown share
    /// this single value.
    /// </summary>
    public int index = 9; //游戏阶段倒计时
    /// <summary>
    /// Stays null until InitTable(SC_CMD_ROOM_ENTER_body) runs. Every handler indexes it directly
    /// by chair number.
    /// </summary>
    private UIGame8Player[] curTableS;
    private bool gameStar; //倒计时跑不跑 
    /// <summary>
    /// Seconds accumulator shared by UpdateTimeCountDown, the shake-wait block in Update and
    /// CallOffDice. SendHandCard zeroes it for the local player.
    /// </summary>
    private float time;
    private float timeCD; // 提示牌倒计时
    /// <summary>
    /// Chips the local player has on the table. It is set on sit-down, in LoadMySeat and from
    /// result messages.
    /// </summary>
    private long tableMoney;
    private bool sameGameBet,breakRoom;
    /// <summary>
    /// banderBuy is the threshold OnSitDown compares against a member's jetton, and curMaxTable
    /// caps how many sit buttons SetSitDownState shows.
    /// </summary>
    private int minCoin, maxCoin, banderBuy, roomId1, curMaxTable;
    /// <summary>
    /// Zero-based chair indexes of occupied seats. OnSitDown adds to it without duplicates and
    /// OnStandUpEvent removes from it.
    /// </summary>
    private List<int> tablePeople = new List<int>(); //进入时候所有座位上的人
    /// <summary>
    /// isSite tracks whether the local player is seated, and isPlay whether that player takes part
    /// in the current round. Once SetTableTip sets roomPlya, nothing in this class clears it.
    /// </summary>
    private bool isSite, isPlay, roomPlya;
    /// <summary>
    /// bigSieves makes Update watch for a swipe, a shake or a timeout, and bigSievesTrun is the
    /// signal WaitDiceTurn waits on.
    /// </summary>
    private bool bigSieves, bigSievesTrun;
    private bool tipsCD;//倒计时提示打开与关闭
    /// <summary>
    /// While true, CallOffDice listens for taps and shakes and sends the dice request.
    /// </summary>
    private bool bigDiceStop;
    /// <summary>
    /// btnState alternates the Escape key between stand-up and lobby. diceShow gates the big dice
    /// in DiceRolling, and isShu remembers the orientation chosen with SHSwitch.
    /// </summary>
    private bool btnState, diceShow = true,isShu;

    /// <summary>
    /// Chairs whose bet has already been drawn this round. StopToJetton reads it to pick the
    /// SetSitCoinNum flag and then clears it.
    /// </summary>
    private List<int> betPeople = new List<int>();
    /// <summary>
    /// A value of -1 means not seated (myChair) or no bander this round (bandarId).
    /// </summary>
    private int myChair = -1, bandarId = -1;
    private DaduProto.GameStatus gameState;
    private static UIGame8Root _instance;

    /// <summary>
    /// Lets other components read the sequence number that CheckLogicSeq compares incoming messages
    /// against.
    /// </summary>
    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    public static UIGame8Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Switches the return-to-room button between its confirmed look (btnDelay[2]) and its idle
    /// look (btnDelay[1]).
    /// </summary>
    private void ReadyBreakState(bool isReady)
    {
        if (isReady)
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
        }
        else
        {
            renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
            renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
    }

    /// <summary>
    /// Fills at most the first 9 history slots in both strips from the newest entries. For example,
    /// 4 entries activate children 0 to 3, and slots past the count keep whatever state they
    /// already had.
    /// </summary>
    private void SetShortHistory(HistoryEntry[] shortHistory)
    {
        int count = 0;
        if (shortHistory.Length >= 9)
        {
            count = 9;
        }
        else
        {
            count = shortHistory.Length;
        }

        for (int i = 0; i < count; i++)
        {
            contentHis.transform.GetChild(i).gameObject.SetActive(true);
            contentHis_v.transform.GetChild(i).gameObject.SetActive(true);
            // Maps each short-history result to its sprite. An entry matching none of these cases
            // is activated but keeps its old sprite.
            switch (shortHistory[i])
            {
                case HistoryEntry.enWinShort_bandarWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[2];
                    break;
                case HistoryEntry.enWinShort_bandarPlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[1];
                    break;
                case HistoryEntry.enWinShort_PlayerWin:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[3];
                    break;
                case HistoryEntry.enWinShort_notPlay:
                    contentHis.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    contentHis_v.transform.GetChild(i).GetComponent<Image>().sprite = hisRecord[0];
                    break;
            }
        }
    }

    /// <summary>
    /// Starts the stream and background loop, subscribes handlers and only then calls FirstIn, so
    /// events raised during the rebuild already have their listeners.
    /// </summary>
    private void Start()
    {
        m_LiveStream.MyStart();
        Singleton<SoundManager>.GetInstance().
            playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_BG), true);
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_BanderDaDu);
        // Event ids map to handlers here: 6 rebuilds everything, 9 carries game sub-commands, 12
        // and 13 are sit and stand changes, and 14 is the reconnect check. OnDestroy must
        // unsubscribe the same pairs.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, StatusCB);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, HandleTexasPokerSubGameCMD);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, OnSitDown);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, OnStandUpEvent);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, HandleReconnect);
        
        renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
        renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        FirstIn();
    }

    /// <summary>
    /// Per-frame order: both countdowns, then the shake wait for the big dice, then CallOffDice,
    /// then keyboard shortcuts.
    /// </summary>
    private void Update()
    {
        UpdateTimeCountDown();
        tipsTimes();

        if (bigSieves)
        {
            // Only the first touch is checked. Any drag while the big dice are shown counts as the
            // trigger.
            if (Input.touchCount >= 1 && Input.touches[0].phase == TouchPhase.Moved)
            {
                Debug.Log("手指 或者鼠标滑动屏幕");
                bigSievesTrun = true;
            }

            // Input.acceleration is in units of g, so a squared magnitude above 8 means roughly
            // 2.83 g, which filters out normal handling of the phone.
            if (Input.acceleration.sqrMagnitude > 8f)
            {
                Debug.Log("当前手机移动的加速度" + Input.acceleration.sqrMagnitude);
                Debug.Log("当前移动的距离为  x" + Input.acceleration.x + " y " + Input.acceleration.y + "z" +
                          Input.acceleration.z);
                bigSievesTrun = true;
                Handheld.Vibrate();
            }

            // Fallback so the dice always start: after 2 seconds without a swipe or shake, the
            // trigger fires anyway.
            time += Time.deltaTime;
            if (time > 2)
            {
                Debug.Log("当前时间超过了 2秒了");
                time = 0f;
                bigSievesTrun = true;
            }
        }

        CallOffDice();

        // Q and W force vertical and horizontal layout through the whirl manager. isShu is not
        // updated by these keys.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.VerticalScreen);
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            mWhirlMgScp.SetScreenStatus(enPositionType.HorizontalScreen);
        }

        // When seated, the first Escape press requests stand-up and the second goes to the lobby.
        // When not seated, Escape goes straight to the lobby.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isSite)
            {
                if (!btnState)
                {
                    OnStandUpbtn();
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
    }

    /// <summary>
    /// Clears button references and, when a GlobalEventNotify instance exists, removes the five
    /// subscriptions made in Start so the notifier no longer calls back into a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        renRoom = null;
        rules = null;
        history = null;
        history_v = null;
        m_LiveStream = null;
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(6, StatusCB);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, HandleTexasPokerSubGameCMD);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(12, OnSitDown);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(13, OnStandUpEvent);   
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(14, HandleReconnect);   
        }
    }

    
    /// <summary>
    /// Compares seat against each stored chair plus one. For example, with tablePeople {0, 3}, seat
    /// 4 returns true and seat 2 returns false. Negative seats and myChair return false.
    /// </summary>
    public bool IsOtherPlayerSeat(int seat)
    {
        if (seat == myChair){
            return false;
        }
        if (seat < 0){
            return false;
        }
        if (tablePeople == null){
            return false;
        }
        for (int i = 0; i < tablePeople.Count; i++){
            if (tablePeople[i]+1 == seat && tablePeople[i]+1 > 0){
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only when the local player is unseated, no round has been marked as running, at most
    /// one seat is free and coin is below the bander buy-in. For example, with 8 seats, 7 occupied,
    /// coin 500 and banderBuy 1000, it returns true.
    /// </summary>
    public bool IsBanderSeatReserved(long coin)
    {
        if (myChair != -1 || roomPlya)
        {
            return false;
        }

        if (tablePeople.Count >= curMaxTable - 1 && coin < banderBuy)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Toggles whether DiceRolling shows the big dice for the local player and swaps the eye sprite
    /// to match.
    /// </summary>
    private void Showing()
    {
        if (diceShow)
        {
            diceShow = false;
            showDice.GetComponent<Image>().sprite = See[1];
        }
        else
        {
            diceShow = true;
            showDice.GetComponent<Image>().sprite = See[0];
        }
    }

    /// <summary>
    /// Registers the instance before Start so GetInstance works while other objects initialise.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Re-parses fixRoomPrivate to get chair status, resets every seat view, then fills occupied
    /// chairs with the member whose chair matches, flagging the local account and bander seats.
    /// chairStatusList must have at least curTableS.Length entries.
    /// </summary>
    private void InitTable(int tableCount, RoomMember[] members, string roomId)
    {
        SC_CMD_ROOM_ENTER_body enterBody =
            Singleton<LobbyManager>.GetInstance().
                RoomEnterBody();
        FixRoomTexasInfo roomInfo =
            JsonUtility.FromJson<FixRoomTexasInfo>(
                enterBody.roomInfo.fixRoomPrivate);
        ChairStatus[] ChairStatus = roomInfo.gameStatus.chairStatusList;
        tablePeople.Clear();
        AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().
            GetAccountBaseInfo();
        // tablePeople is rebuilt from scratch here, so sit and stand events received earlier are
        // replaced by the server's snapshot.
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].SetSitMember(roomId, i);
            if (ChairStatus[i].bIsSet)
            {
                tablePeople.Add(i);
                for (int j = 0; j < members.Length; j++)
                {
                    if (ChairStatus[i].charId == members[j].chair)
                    {
                        if (myInfo.id == members[j].id)
                        {
                            // The seat is looked up by the status entry's charId rather than by
                            // the loop index i.
                            curTableS[ChairStatus[i].charId].SetPlayerMember(members[j], true, ChairStatus[i].isBandarSit);
                        }
                        else
                        {
                            curTableS[ChairStatus[i].charId].SetPlayerMember(members[j], false, ChairStatus[i].isBandarSit);
                        }

                        break;
                    }
                }
            }
        }

        Debug.Log("当前座位上的人数为" + tablePeople.Count);
        SetTableTip();
        myStakes.text = CoinFormat.Grouped(myInfo.coin);
        // LoadMySeat returns true when the local account is not in the member list. In that case
        // stand-up and same-game are greyed and disabled, and sit buttons appear on free chairs.
        if (LoadMySeat())
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            sameGame.enabled = false;
            SetSitDownState(false);
        }
        else
        {
            // Local player found: both seat buttons are enabled in their idle look, and
            // SetSitDownState(true) hides every sit button.
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            SetSitDownState(true);
        }
    }

    /// <summary>
    /// Full rebuild of the screen from the stored room-enter body. Called from Start, from event 6
    /// and from HandleReconnect whenever sequence numbers disagree.
    /// </summary>
    private void FirstIn()
    {
        // Cancels pending DelayShowBet, HideBigDiceLater, DelayHideTable and WaitDiceTurn so none
        // of them acts on the rebuilt state.
        StopAllCoroutines();
        SC_CMD_ROOM_ENTER_body enterRoomBody =
            Singleton<LobbyManager>.GetInstance().
                RoomEnterBody();
        if (enterRoomBody == null)
        {
            return;
        }

        PageManager.bas(PageManager.tp);
        // On a reconnect, a short tip page is shown for one second before the state is redrawn.
        if (enterRoomBody.isReconnect)
        {
            GameObject gameObject = PageManager.bax(PageManager.zx(), false);
            if (gameObject != null)
            {
                var textTips = gameObject.GetComponent<UITipsPage>();
                if (textTips != null)
                {
                    Debug.Log("显示断线重连++++");
                    textTips.SetContent(Singleton<LocManager>.GetInstance().
                        GetText(LocKey.KEY_GAME4_REVERT_OVER), 1f);
                }
            }
        }

        FixRoomInfo roomInfo = enterRoomBody.roomInfo;
        if (roomInfo == null)
        {
            Debug.LogError("RoomInfo is null !!");
            return;
        }

        // A null fixRoomPrivate or a null parse result is only logged. The code below still reads
        // fixRoomTexasInfo.
        string privateMsg = roomInfo.fixRoomPrivate;
        if (privateMsg == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }

        FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<FixRoomTexasInfo>(privateMsg);
        if (fixRoomTexasInfo == null)
        {
            Debug.LogError("fixRoomTexasInfo is null !!");
        }

        tableNum.text = "<color=#FFDE00>" + GetRoomTypeName((RoomType) roomInfo.roomtype) + "</color>    " + roomInfo.roomId;
        tableNum_v.text = "<color=#FFDE00>" + GetRoomTypeName((RoomType) roomInfo.roomtype) + "</color>    " + roomInfo.roomId;
        minStakes.text = CoinFormat.Grouped(fixRoomTexasInfo.minGold);
        minStakes_v.text = CoinFormat.Grouped(fixRoomTexasInfo.minGold);
        // minCoin, maxCoin and banderBuy are kept for later chip-mover limits, low-stack checks
        // and bander detection on sit-down.
        minCoin = fixRoomTexasInfo.minGold;
        maxStakes.text = CoinFormat.Grouped(fixRoomTexasInfo.maxGold);
        maxStakes_v.text = CoinFormat.Grouped(fixRoomTexasInfo.maxGold);
        maxCoin = fixRoomTexasInfo.maxGold;
        banderBuy = fixRoomTexasInfo.bandarBuyIn;
        timePg.SetActive(false);
        pGameNum.text = ":" + fixRoomTexasInfo.gameStatus.gameUniqueId;
        // Sets the baseline that every later CheckLogicSeq call compares against.
        mLogicSeq = fixRoomTexasInfo.gameStatus.logicSeq;
        Debug.Log("当前赋值 的数字为" + mLogicSeq);
        // 打牌计时 最高9s
        index = enterRoomBody.countDownTime > 9 ? 9 : enterRoomBody.countDownTime;
        // Lets the bet countdown resume mid-phase when the server reports it as already running.
        gameStar = enterRoomBody.isCountDownStart;

        // InitTable must run before ReconnectInitGameStatus because it assigns curTableS and
        // myChair, which the status restore indexes.
        InitTable(enterRoomBody);
        HideTable();
        Debug.LogError("isContDownStart:" + enterRoomBody.isCountDownStart);
        ReconnectInitGameStatus(fixRoomTexasInfo.gameStatus, enterRoomBody.isCountDownStart);
        m_LiveStream.SetVideoPath(fixRoomTexasInfo.gameStatus.vedioAddress, true);
    }

    /// <summary>
    /// Event 6 ignores its payload and redraws from the stored room-enter body.
    /// </summary>
    private void StatusCB(int eventId, object body)
    {
        FirstIn();
    }

    /// <summary>
    /// Two passes over subCmd. The first extracts the logicSeq of that message type and validates
    /// it, and the second routes to the handler. subCmd 8 is neither checked nor handled, and
    /// subCmd 10 is checked but routes to DiceRolling.
    /// </summary>
    private void HandleTexasPokerSubGameCMD(int eventId, object body)
    {
        Debug.Log(body.ToString());
        DaduEvent subOPBody = (DaduEvent) body;
        bool isProcessRevert = false;
        Debug.Log("显示当前的CMD" + subOPBody.subCmd);
        switch (subOPBody.subCmd)
        {
            case 11:
                isProcessRevert = CheckLogicSeq(subOPBody.addChips.logicSeq);
                break;
            case 7:
                isProcessRevert = CheckLogicSeq(subOPBody.gameStart.logicSeq);
                break;
            case 1:
                isProcessRevert = CheckLogicSeq(subOPBody.sendHandCard.logicSeq);
                break;
            case 8:
                break;
            case 6:
                isProcessRevert = CheckLogicSeq(subOPBody.compCardsRes.logicSeq);
                break;
            case 4:
                isProcessRevert = CheckLogicSeq(subOPBody.willLobby.logicSeq);
                break;
            case 3:
                isProcessRevert = CheckLogicSeq(subOPBody.willSameGame.logicSeq);
                break;
            case 5:
                isProcessRevert = CheckLogicSeq(subOPBody.willStandup.logicSeq);
                break;
            case 2:
                isProcessRevert = CheckLogicSeq(subOPBody.sendBet.logicSeq);
                Debug.Log("发送赌注后接收赌注" + isProcessRevert);
                break;
            case 9:
                isProcessRevert = CheckLogicSeq(subOPBody.stopBet.logicSeq);
                break;
            case 10:
                isProcessRevert = CheckLogicSeq(subOPBody.gameDealing.logicSeq);
                break;
        }

        // A true result means a revert was already requested, so this message is dropped rather
        // than applied over a stale state.
        if (isProcessRevert)
        {
            return;
        }

        switch (subOPBody.subCmd)
        {
            case 11:
                AddChips(subOPBody.addChips);
                break;
            case 7:
                GameStart(subOPBody.gameStart);
                break;
            case 1:
                SendHandCard(subOPBody.sendHandCard);
                break;
            case 10:
                DiceRolling(subOPBody.gameDealing);
                break;
            case 6:
                CompareResult(subOPBody.compCardsRes);
                break;
            case 8:
                break;
            case 4:
                WillLobby(subOPBody.willLobby);
                break;
            case 3:
                SameGame(subOPBody.willSameGame);
                break;
            case 5:
                WillStandUp(subOPBody.willStandup);
                break;
            case 2:
                Jetton(subOPBody.sendBet);
                break;
            case 9:
                StopToJetton(subOPBody.stopBet);
                break;
        }
    }

    /// <summary>
    /// Clears the win banner, the big dice and each seat's round state. The seated players
    /// themselves are kept.
    /// </summary>
    private void HideTable()
    {
        Debug.Log("隐藏多余UI");
        ImgWin.SetActive(false);
        tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].ResetPlayerState();
        }
    }

    /// <summary>
    /// Counts seats holding chips and looks for a bander, then picks the waiting tip. Two or more
    /// with no bander, or exactly one with no bander, shows Tips[0]. Exactly one with a bander
    /// shows Tips[1]. Two or more with a bander hides the tip and marks the room as playing. Zero
    /// hides it.
    /// </summary>
    private void SetTableTip()
    {
        int peopleNum = 0;
        bool isBander = false;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].jetton > 0)
            {
                peopleNum++;
            }
        }

        for (int i = 0; i < curTableS.Length; i++)
        {
            if (curTableS[i].isBander)
            {
                isBander = true;
                break;
            }
        }

        Debug.Log("当前玩家的人数为" + peopleNum + "当前是否有Bandar" + isBander);
        if (peopleNum >= 2 && !isBander)
        {
            SetTableTips(true);
            Debug.Log("玩家人数》2  等待bander");
        }
        else if (peopleNum >= 2 && isBander)
        {
            SetTableTips(false);
            roomPlya = true;
        }

        if (peopleNum == 1)
        {
            if (isBander)
            {
                SetTableTips(true, 1);
                Debug.Log("只有自己一个玩家 顺便进来一个玩家");
            }
            else
            {
                SetTableTips(true);
                Debug.Log("只有自己一个玩家 等待其他玩家成为Bander");
            }
        }

        if (peopleNum <= 0)
        {
            SetTableTips(false);
        }
    }

    /// <summary>
    /// Accepts seq equal to the stored value or up to two ahead, then stores it. For example, with
    /// mLogicSeq at 10, seq 12 is accepted and stored, while seq 13 or 9 triggers a revert and
    /// returns true. After a revert mLogicSeq is -1, so only seq 0 or 1 would pass until FirstIn
    /// reloads it.
    /// </summary>
    private bool CheckLogicSeq(int seq)
    {
        Debug.LogError("ISEQ:" + seq + ":" + mLogicSeq);
        if (mLogicSeq != seq && mLogicSeq != seq - 1 && mLogicSeq != seq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + mLogicSeq);
            
            mLogicSeq = -1;

            // The last heartbeat time is moved 2 seconds past now before the revert request is
            // sent.
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.SendRevertGame();

            return true;
        }
        
        mLogicSeq = seq;
        return false;
    }

    /// <summary>
    /// Tips[tip] is assigned even when hiding, so the default tip 0 is swapped in whenever this is
    /// called with only false.
    /// </summary>
    private void SetTableTips(bool tips, int tip = 0)
    {
        TipsImg.transform.Find("Image").GetComponent<Image>().sprite = Tips[tip];
        TipsImg.SetActive(tips);
    }

    /// <summary>
    /// Skips the rebuild only on a reconnect whose nonzero server logicSeq equals ours. For
    /// example, with ours at 42, a server value of 42 returns early, while 45 or 0 runs FirstIn.
    /// </summary>
    private void HandleReconnect(int eventId, object body)
    {
        SC_CMD_ROOM_ENTER_body enterRoomBody =
            Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enterRoomBody == null)
        {
            return;
        }

        FixRoomInfo roomInfo = enterRoomBody.roomInfo;
        FixRoomTexasInfo fixRoomTexasInfo =
            JsonUtility.FromJson<FixRoomTexasInfo>(roomInfo.fixRoomPrivate);

        if (enterRoomBody.isReconnect && fixRoomTexasInfo.gameStatus.logicSeq != 0)
        {
            if (fixRoomTexasInfo.gameStatus.logicSeq == mLogicSeq)
            {
                return;
            }
        }
        FirstIn();
    }

    /// <summary>
    /// Waits one second and opens the chip mover only if the round is still in the bet phase, so a
    /// StopToJetton arriving first suppresses it.
    /// </summary>
    private IEnumerator DelayShowBet(int chair, long jetton)
    {
        yield return new WaitForSeconds(1f);
        if (gameState == DaduProto.GameStatus.enGameState_bet)
        {
            curTableS[chair].SetMoveChipToChairId(minCoin, maxCoin, jetton, index);
        }
    }

    /// <summary>
    /// Applies the server's final bets. The bander tip appears only when a bander exists, and
    /// gameState leaves the bet phase, which cancels any DelayShowBet still waiting.
    /// </summary>
    private void StopToJetton(SC_SUBS_GAME_STOP_BET stopBet)
    {
        Debug.Log("接收所有人的赌注成功");
        if (bandarId != -1)
        {
            SetTableTips(true, 2);
        }

        gameState = stopBet.gameStatus;
        Debug.Log("此时应该是停止下注状态" + gameState);

        betSure[] beters = stopBet.chairBetSure;
        for (int i = 0; i < beters.Length; i++)
        {
            if (beters[i].bet <= 0)
            {
                Debug.Log("赌注为0 出现两次以上这个消息就说明玩家没有参加游戏");
            }
            else
            {
                Debug.Log("其他人的赌注为" + beters[i].bet);
                Debug.Log("当前下注的人数为" + betPeople.Count);
                // Chairs already drawn through Jetton or GameStart get false as the fourth
                // SetSitCoinNum argument, and the others get true.
                if (!betPeople.Contains(beters[i].charId))
                {
                    curTableS[beters[i].charId].SetSitCoinNum(true, beters[i].bet, beters[i].totalJetton, true, false);
                }
                else
                {
                    curTableS[beters[i].charId].SetSitCoinNum(true, beters[i].bet, beters[i].totalJetton, false, false);
                }

                if (beters[i].charId == myChair)
                {
                    // Remaining table chips after the bet below the room minimum opens the bander
                    // tip with the off-table wallet. For example, totalJetton 300, bet 250 and
                    // minCoin 100 leaves 50, so the tip opens with allPacketJetton minus 300.
                    if (beters[i].totalJetton - beters[i].bet < minCoin)
                    {
                        GameObject gameObject =
                            PageManager.baw(PageManager.tt,mr.xg);
                        if (gameObject != null)
                        {
                            UIBandarTip banderTip = gameObject.GetComponent<UIBandarTip>();
                            if (banderTip != null)
                            {
                                banderTip.Init(beters[i].allPacketJetton - beters[i].totalJetton, minCoin, banderBuy,roomId1, myChair);
                            }
                        }
                    }

                    Debug.Log("我的座位是" + myChair + "当前下发的座位是" + beters[i].charId + "我拿上桌子的赌注" +
                              beters[i].totalJetton + "我的押注" + beters[i].bet);
                    Debug.Log("接收自己的赌注成功");
                    Singleton<LoginManager>.GetInstance().SetAllCoin(beters[i].allPacketJetton);
                }
            }
        }

        // Cleared so the next round's GameStart and Jetton start from an empty list.
        betPeople.Clear();
    }

    /// <summary>
    /// Removes the listeners added in OnEnable so re-enabling the object does not attach them
    /// twice.
    /// </summary>
    private void OnDisable()
    {
        renRoom.onClick.RemoveListener(BackLobby);
        rules.onClick.RemoveListener(OnRuleMgrBtnClicked);
        history.onClick.RemoveListener(HisSwitch);
        history_v.onClick.RemoveListener(HisSwitch);
        sameGame.onClick.RemoveListener(SwitchSame);
        standUp.onClick.RemoveListener(OnStandUpbtn);
        showDice.onClick.RemoveListener(Showing);
        SHSwitch.onClick.RemoveListener(OnSHSwitch);
    }

    /// <summary>
    /// Applies the server's confirmation of the same-game toggle for the local chair only.
    /// sameGameBet then makes GameStart skip the local seat lookup and bet prompt.
    /// </summary>
    private void SameGame(SC_SUBS_WILL_SAME_GAME willSameGame)
    {
        if (willSameGame.iCharId == myChair)
        {
            PageManager.bas( PageManager.sm);
            Debug.Log("当前自动下注的状态为");

            if (willSameGame.willSameGame)
            {
                sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
                sameGameBet = true;
            }
            else
            {
                sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
                sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
                sameGameBet = false;
            }
        }
    }

    /// <summary>
    /// Resumes once Update has seen a swipe, a shake or the 2-second timeout. It then sets both
    /// dice animators to point 7 and lets CallOffDice accept the stop input.
    /// </summary>
    private IEnumerator WaitDiceTurn()
    {
        yield return new WaitUntil(() => bigSievesTrun);
        Debug.Log("进入筛子转动");
        bigSieves = false;
        bigSievesTrun = false;
        tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>().SetInteger("Point", 7);
        tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>().SetInteger("Point", 7);
        bigDiceStop = true;
    }

    /// <summary>
    /// 4.1 seconds leaves time for the dice animation to finish before the big dice are hidden.
    /// </summary>
    private IEnumerator HideBigDiceLater()
    {
        yield return new WaitForSeconds(4.1f);
        tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets the table for a new round. It restarts the bet countdown, refreshes history and seat
    /// masks, then either clears the local seat when no bander exists or marks the bander, draws
    /// pre-placed bets and schedules the local bet prompt.
    /// </summary>
    private void GameStart(SC_SUBS_GAME_START gameStart)
    {
        Debug.Log("游戏开始");
        StopAllCoroutines();
        HideTable();
        pGameNum.text = ":" + gameStart.gameUniqueId;
        Singleton<SoundManager>.GetInstance().
            playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPungtngSFX(SFXPungtng.BANDERDADU_START));
        AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().
            GetAccountBaseInfo();
        // waitTime is in milliseconds and capped at 9 seconds. For example, 7000 gives 7 and 15000
        // gives 9.
        index = gameStart.waitTime / 1000 > 9 ? 9 : gameStart.waitTime / 1000;
        Debug.Log("当前倒计时从" + index + "开始");
        timePg.SetActive(true);
        gameStar = true;
        SetShortHistory(gameStart.shortHistory);
        SetSitPlayerStatus(gameStart.playerIdList);
        bandarId = gameStart.button;
        if (gameStart.button == -1)
        {
            Debug.Log("当前没有Bander 无人参加游戏");
            myChair = -1;
            isPlay = false;
            // A fixed loop of 8 seats, so curTableS must have at least 8 entries here.
            for (int i = 0; i < 8; i++)
            {
                curTableS[i].ShowBander(false);
            }
        }
        else
        {
            gameState = DaduProto.GameStatus.enGameState_bet;
            Debug.Log("游戏开始++++++++++++++玩家下注");
            Debug.Log("当前Bander的座位号为" + gameStart.button);
            ShowBander(gameStart.button);
            Debug.Log("当前的座位有" + gameStart.playerIdList.Length);
            for (int i = 0; i < gameStart.playerIdList.Length; i++)
            {
                if (gameStart.playerIdList[i].bet > 0)
                {
                    betPeople.Add(gameStart.playerIdList[i].charId);
                    curTableS[gameStart.playerIdList[i].charId].SetSitCoinNum(true, gameStart.playerIdList[i].bet, gameStart.playerIdList[i].jetton,
                        true, false);
                }
            }

            // With auto same-game on, the method returns before myChair and isPlay are refreshed
            // and no bet prompt is scheduled.
            if (sameGameBet)
            {
                Debug.Log("我点击了自动下注");
                return;
            }
            else
            {
                for (int i = 0; i < gameStart.playerIdList.Length; i++)
                {
                    if (gameStart.playerIdList[i].playerid == myInfo.id)
                    {
                        myChair = gameStart.playerIdList[i].charId;
                        isPlay = true;
                        Debug.Log("自己的座位号为" + myChair);
                        // The bander does not bet, so only non-bander local seats get the delayed
                        // chip mover.
                        if (gameStart.button != gameStart.playerIdList[i].charId)
                        {
                            Debug.Log("当前我拿上桌子的钱为" + gameStart.playerIdList[i].jetton);
                            StartCoroutine(DelayShowBet(gameStart.playerIdList[i].charId, gameStart.playerIdList[i].jetton));
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the first seat that reports a position transform as the start point of the bander
    /// marker, clears every other marker, then marks the new bander seat. OnComplete is attached to
    /// the returned tween with an empty callback.
    /// </summary>
    private void ShowBander(int banderChair)
    {
        int fromIndex = -1;
        Transform from = null;
        for (int i = 0; i < curTableS.Length; i++)
        {
            from = curTableS[i].GetReallyPos();
            if (from != null)
            {
                fromIndex = i;
                break;
            }
        }

        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].SetBnder(false, null, false);
        }

        if (fromIndex >= 0)
        {
            curTableS[banderChair].SetBnder(true, from, false).OnComplete(() => { });
        }
        else
        {
            curTableS[banderChair].SetBnder(true, null, false).OnComplete(() => { });
        }
    }

    /// <summary>
    /// For the local chair, the seat shows addToJetton minus bet and the wallet shows
    /// allPacketJetton minus addToJetton. For example, 5000, 2000 and 500 give a seat of 1500 and a
    /// wallet of 3000. The page close at the end runs for every chair.
    /// </summary>
    private void AddChips(DaduProto.SC_SUBS_ADD_CHIPS addChips)
    {
        Debug.Log("接收我新添加的筹码");
        if (myChair == addChips.iCharId)
        {
            curTableS[myChair].SetPlayerJeetton(addChips.addToJetton - addChips.bet);
            Debug.Log("当前我接收的筹码为" + addChips.addToJetton + "添加前我所有的筹码" + addChips.allPacketJetton +
                      "当前我的押注为" + addChips.bet);
            long leftMoney = addChips.allPacketJetton - addChips.addToJetton;
            myStakes.text = CoinFormat.Grouped(leftMoney);
            Singleton<LoginManager>.GetInstance().SetAllCoin(leftMoney);
        }

        PageManager.bas(PageManager.tp);
    }

    /// <summary>
    /// Ignores zero bets and negative chairs. Otherwise it records the chair in betPeople and draws
    /// the chips at once.
    /// </summary>
    private void Jetton(SC_SUBS_SEND_BET sendBet)
    {
        if (sendBet.betCount == 0)
        {
            return;
        }

        if (sendBet.iCharId > -1)
        {
            Debug.Log("当前座位ID为" + sendBet.iCharId + "赌注为" + sendBet.betCount + "我还剩下的钱为" +
                      sendBet.allPacketJetton);
            betPeople.Add(sendBet.iCharId);
            curTableS[sendBet.iCharId].SetSitCoinNum(true, sendBet.betCount, sendBet.totalJetton, true, false);
        }
    }

    /// <summary>
    /// Starts the dice phase. index is taken unclamped from waitTime, so tipsTimes may show two
    /// digits, and every seat spins. The big dice and their shake wait start only for a seated,
    /// playing player with diceShow on.
    /// </summary>
    private void DiceRolling(SC_SUBS_GAME_DEALING dealing)
    {
        Debug.Log("进入筛子转动页面");
        index = dealing.waitTime / 1000;
        tipsCD = true;
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].SetSieveDice(true, 0, 0);
        }

        Debug.Log("当前我的座位为" + myChair + "当前我在游戏中的状态为" + isPlay);
        if (myChair != -1 && isPlay && diceShow)
        {
            Debug.Log("显示中间的大筛子");
            bigSieves = true;
            tableSieveAni.transform.Find("Anima").gameObject.SetActive(true);
            tableSieveAni.transform.Find("Anima/70025").GetComponent<SpriteRenderer>().sprite = Sieves;
            tableSieveAni.transform.Find("Anima/70026").GetComponent<SpriteRenderer>().sprite = Sieves;
            TipsTime.SetActive(true);
            SetTableTips(false);
            StartCoroutine(WaitDiceTurn());
        }
    }

    /// <summary>
    /// Shows one seat's two dice values and stops the bet countdowns. A non-empty cardList is read
    /// at indexes 0 and 1, so it must hold at least two values.
    /// </summary>
    private void SendHandCard(SC_SUBS_SEND_HAND_CARD handCard)
    {
        Debug.Log("开始接收筛子的值并停止动画");
        if (bandarId != -1)
        {
            SetTableTips(false);
        }

        timePg.SetActive(false);
        timePgMid.SetActive(false);
        if (handCard.cardList.Length > 0)
        {
            Debug.Log("当前座椅位置为" + handCard.charId + "当前筛子一值为" + handCard.cardList[0] + "二值为" +
                      handCard.cardList[1]);
            curTableS[handCard.charId].SetSieveDice(true, handCard.cardList[0], handCard.cardList[1]);
            if (handCard.charId == myChair)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
                    GetPungtngSFX(SFXPungtng.BANDERDADU_PLAYRSELF));
            }
        }
        else
        {
            Debug.Log("+++++++++++++++++筛子没收到值");
        }

        // For the local seat, this ends the tap-to-stop window, resets the shared timer, sets the
        // big dice to the real values and hides them after 4.1 seconds.
        if (myChair == handCard.charId && isPlay)
        {
            bigDiceStop = false;
            time = 0f;
            Debug.Log("当前我的座位号为" + myChair);
            if (handCard.cardList.Length > 0)
            {
                Debug.Log("左边筛子数为" + handCard.cardList[0]);
                tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>().SetInteger("Point", handCard.cardList[0]);
                tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>().SetInteger("Point", handCard.cardList[1]);
            }
            StartCoroutine(HideBigDiceLater());
        }
    }

    /// <summary>
    /// Plays the round result. Winners and losers get ForwardPokerCards with the amount in
    /// different argument positions, the local player's wallet and table chips are updated, and
    /// each seat shows its final dice. The table is cleared 5.5 seconds later.
    /// </summary>
    private void CompareResult(SC_SUBS_COMP_CARDS_RES compareRes)
    {
        Debug.Log("进入筛子比较页面");
        Debug.Log("当前的玩家数量为" + compareRes.AllPlayerCmpRes.Length);
        if (compareRes.AllPlayerCmpRes.Length > 0)
        {
            CmpPlayer[] cmpPlayers = compareRes.AllPlayerCmpRes;
            for (int i = 0; i < cmpPlayers.Length; i++)
            {
                Debug.Log("座位号为" + cmpPlayers[i].CharId + "得的人当前下了多少注" + cmpPlayers[i].bet + "当前赢得钱" +
                          cmpPlayers[i].winJetton + "当前输的钱?" + cmpPlayers[i].feeJetton + "当前拿上桌子的筹码" +
                          cmpPlayers[i].totalJetton);
                if (cmpPlayers[i].winJetton > 0)
                {
                    curTableS[cmpPlayers[i].CharId].ForwardPokerCards(true, cmpPlayers[i].winJetton, 0, cmpPlayers[i].totalJetton, cmpPlayers[i].bet);
                    if (cmpPlayers[i].playerid == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
                    {
                        ImgWin.SetActive(true);
                        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
                            GetPungtngSFX(SFXPungtng.BANDERDADU_WIN));
                        tableMoney = cmpPlayers[i].totalJetton;
                        Singleton<LoginManager>.GetInstance().SetAllCoin(cmpPlayers[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + cmpPlayers[i].allPacketJetton);
                        // The local winner skips SetPlayerIsShowSet and the dice reveal below, and
                        // gets the win banner instead.
                        continue;
                    }

                    curTableS[cmpPlayers[i].CharId].SetPlayerIsShowSet(true);
                }
                else
                {
                    curTableS[cmpPlayers[i].CharId].SetPlayerIsShowSet(false);
                    curTableS[cmpPlayers[i].CharId].ForwardPokerCards(false, 0, cmpPlayers[i].winJetton, cmpPlayers[i].totalJetton, cmpPlayers[i].bet);
                    if (cmpPlayers[i].playerid == Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id)
                    {
                        tableMoney = cmpPlayers[i].totalJetton;
                        Singleton<LoginManager>.GetInstance().SetAllCoin(cmpPlayers[i].allPacketJetton);
                        Debug.Log("玩家当前的钱数为" + cmpPlayers[i].allPacketJetton);
                    }
                }

                if (cmpPlayers[i].holeCards.Length > 0)
                {
                    curTableS[cmpPlayers[i].CharId].SetSieveDice(false, cmpPlayers[i].holeCards[0], cmpPlayers[i].holeCards[1]);
                }
            }

            // Only the first result entry is checked to decide whether the dice values failed to
            // arrive.
            if (cmpPlayers[0].holeCards.Length <= 0)
            {
                Debug.Log("没收到筛子的值");
                ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_NETPROBLEM));
            }
        }

        tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
        StartCoroutine(DelayHideTable(5.5f));
    }

    /// <summary>
    /// Applies the lobby-request confirmation for the local chair. On true it also puts the
    /// stand-up button back to idle through CheckBreakState(false), so only one pending request
    /// looks active.
    /// </summary>
    private void WillLobby(SC_SUBS_WILL_LOBBY willLobby)
    {
        if (willLobby.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (willLobby.willLobby)
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[2];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
                ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_LOBBY));
                CheckBreakState(false);
            }
            else
            {
                renRoom.gameObject.GetComponent<Image>().sprite = btnDelay[1];
                renRoom.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            }
        }
    }

    /// <summary>
    /// Mirror of WillLobby. Confirming stand-up puts the return-to-room button back to idle through
    /// ReadyBreakState(false).
    /// </summary>
    private void WillStandUp(SC_SUBS_WILL_STANDUP willStandUp)
    {
        if (willStandUp.iCharId == myChair)
        {
            PageManager.bas(PageManager.sm);
            if (willStandUp.willStandUp)
            {
                standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
                ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME8BDDADU_BTHTIPS_STANDUP));
                ReadyBreakState(false);
            }
            else
            {
                standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
                standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            }
        }
    }

    /// <summary>
    /// Shows a one-second text tip when the tip page and its UITipsPage component are available,
    /// and does nothing otherwise.
    /// </summary>
    public void ShowTips(string tips)
    {
        GameObject gameObject = PageManager.bax(PageManager.zx(), false);
        if (gameObject != null)
        {
            UITipsPage textTips = gameObject.GetComponent<UITipsPage>();
            if (textTips != null)
            {
                textTips.SetContent(tips, 1f);
            }
        }
    }

    /// <summary>
    /// Handles a sit-down after the sequence check. A negative resultCode opens a failure dialog.
    /// Otherwise the seat is filled, the local player's wallet, buttons and bet prompt are set, and
    /// tablePeople, sit buttons and tips are refreshed.
    /// </summary>
    private void OnSitDown(int eventId, object body)
    {
        SitDownEvent sitMsg = (SitDownEvent) body;
        if (CheckLogicSeq(sitMsg.sitDownBody.logicSeq))
        {
            return;
        }

        int chair = sitMsg.resultCode;
        if (chair < 0)
        {
            GameObject gameObject = PageManager.bax(PageManager.zt(), false);
            if (gameObject != null)
            {
                UIMessageBoxPage messageBox = gameObject.GetComponent<UIMessageBoxPage>();
                if (messageBox != null)
                {
                    messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE),
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT),
                        OnSitFailConfirm);
                }
            }

            return;
        }

        RoomMember member = sitMsg.sitDownBody.member;
        AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        tableMoney = member.jetton;
        bool isBander = false;
        // Strictly greater than banderBuy. A member holding exactly the buy-in is not drawn as
        // bander.
        if (member.jetton > banderBuy)
        {
            isBander = true;
        }

        if (member.id != myInfo.id)
        {
            Debug.Log("别人坐下了++++++++++++++++++++");
            curTableS[sitMsg.resultCode].SetPlayerMember(member, false, isBander);
            bool otherPlaying = sitMsg.sitDownBody.isPlaying;
            Debug.Log("当前坐下时是否可以加入游戏" + otherPlaying);
            curTableS[sitMsg.resultCode].ShowPlayerRdy(!otherPlaying);
            curTableS[sitMsg.resultCode].MaskActive(!otherPlaying);
        }
        else
        {
            PageManager.bas(PageManager.tp);
            myChair = chair;
            // Shows the account coin minus the chips just brought to the table. For example, 8000
            // with 2000 brought shows 6000.
            myStakes.text = CoinFormat.Grouped(myInfo.coin - tableMoney);
            Debug.Log("我坐下了++++++++++++++++++++");
            isPlay = sitMsg.sitDownBody.isPlaying;
            SetSitButtons(true);
            isSite = true;
            curTableS[sitMsg.resultCode].SetPlayerMember(member, true, isBander);
            // Joining mid-bet forces gameState into the bet phase so DelayShowBet shows the chip
            // mover after one second.
            if (isPlay)
            {
                gameState = DaduProto.GameStatus.enGameState_bet;
                StartCoroutine(DelayShowBet(sitMsg.resultCode, member.jetton));
            }

            Debug.Log("当前坐下时是否可以加入游戏" + isPlay);
            curTableS[sitMsg.resultCode].ShowPlayerRdy(!isPlay);
            curTableS[sitMsg.resultCode].MaskActive(!isPlay);
        }

        if (!tablePeople.Contains(chair))
        {
            tablePeople.Add(chair);
        }

        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前坐下的座位号为" + chair);
        Debug.Log("座位号为" + chair);
        curTableS[sitMsg.resultCode].SetSitCoinNum(isPlay, 0, tableMoney, true, false);
        SetSitDownState(isSite);
        SetTableTip();
    }

    /// <summary>
    /// Handles a stand-up after the sequence check. It frees the chair in tablePeople, detects the
    /// local player by comparing names with the seat's current player, clears the seat, then
    /// refreshes sit buttons and tips. A numeric reason is shown as a localized tip.
    /// </summary>
    private void OnStandUpEvent(int eventId, object body)
    {
        Debug.Log(" ========================== BandarDAdu UpdataSit ==========================");
        // Read before the sequence check so the reason tip is shown only when the event's chair
        // matches the lobby's current chair.
        int lobbyChair = Singleton<LobbyManager>.GetInstance().GetCurrentChair();
        RoomStandUpEvent standMsg = (RoomStandUpEvent) body;
        if (CheckLogicSeq(standMsg.mw.logicSeq))
        {
            return;
        }

        int chair = standMsg.mv;
        AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        curTableS[chair].ShowPlayerRdy(false);
        if (tablePeople.Contains(chair))
        {
            tablePeople.Remove(chair);
        }

        Debug.Log("当前在座位上的人数为" + tablePeople.Count + "当前站起来的座位号为" + chair);
        // This must run before SetSitMember clears the seat, because the name is read from the
        // seat view.
        if (myInfo.name == curTableS[chair].GetPlayerName())
        {
            Debug.Log("我站起来了++++++++++++++++++++");
            myChair = -1;
            Debug.Log("当前我的钱为" + myInfo.coin);
            Debug.Log("当前桌子上的钱为" + tableMoney);
            myStakes.text = CoinFormat.Grouped(myInfo.coin);
            SetSitButtons(false);
            isSite = false;
        }
        else
        {
            Debug.Log("别人站起来了++++++++++++++++++++");
        }

        Debug.Log("座位号为" + chair);
        curTableS[chair].SetSitMember(string.Empty, chair);
        SetSitDownState(isSite);
        SetTableTip();
        // int.Parse throws on non-numeric text. The parsed value is used directly as a LocKey.
        if (standMsg.mw.reason != null && standMsg.mw.reason.Length > 0 && standMsg.mw.chair == lobbyChair &&
            int.Parse(standMsg.mw.reason) > 0)
        {
            Debug.Log("坐不下去的原因" + standMsg.mw.reason);
            ShowTips(Singleton<LocManager>.GetInstance().GetText((LocKey)int.Parse(standMsg.mw.reason)));
        }
    }

    /// <summary>
    /// When seated, every sit button is hidden. When not seated, buttons show only on free chairs,
    /// and none show once tablePeople.Count reaches curMaxTable.
    /// </summary>
    private void SetSitDownState(bool sit)
    {
        isSite = sit;
        for (int i = 0; i < curTableS.Length; i++)
        {
            if (sit)
            {
                Debug.Log("我是坐下的");
                curTableS[i].IsSitButton(false);
            }
            else
            {
                Debug.Log("我没有坐下");
                if (tablePeople.Contains(i) || tablePeople.Count >= curMaxTable)
                {
                    Debug.Log("当前的最大人数为" + curMaxTable + "当前已经坐了" + tablePeople.Count + "人");
                    curTableS[i].IsSitButton(false);
                }
                else
                {
                    curTableS[i].IsSitButton(true);
                }
            }
        }
    }

    /// <summary>
    /// Masks every seat, then unmasks occupied chairs that are playing and gives occupied
    /// non-playing chairs the ready mark. The argument must not be null despite its default.
    /// </summary>
    private void SetSitPlayerStatus(ChairStatus[] chairStatus = null)
    {
        for (int i = 0; i < curTableS.Length; i++)
        {
            curTableS[i].MaskActive(true);
        }

        Debug.Log("当前座位的玩家个数" + chairStatus.Length);
        for (int i = 0; i < chairStatus.Length; i++)
        {
            if (chairStatus[i].bIsSet)
            {
                if (chairStatus[i].isPlaying)
                {
                    curTableS[chairStatus[i].charId].MaskActive(false);
                    curTableS[chairStatus[i].charId].ShowPlayerRdy(false);
                }
                else
                {
                    curTableS[chairStatus[i].charId].MaskActive(true);
                    curTableS[chairStatus[i].charId].ShowPlayerRdy(true);
                }
            }
        }
    }

    /// <summary>
    /// Redraws chips for occupied, playing chairs from a status snapshot. The bander seat shows
    /// only its jetton with the bander marker, and the others show bet and jetton. isResult is
    /// passed through to SetSitCoinNum.
    /// </summary>
    private void GameInSit(ChairStatus[] chairStatus, SC_SUBS_GAME_STATUS gameStatus, bool isResult = false)
    {
        for (int i = 0; i < chairStatus.Length; i++)
        {
            if (chairStatus[i].bIsSet)
            {
                Debug.Log("当前座位" + chairStatus[i].charId + "有人+++++++++++");
                if (chairStatus[i].isPlaying)
                {
                    Debug.Log("当前座位有玩家下注 座位为" + chairStatus[i].charId);
                    for (int j = 0; j < curTableS.Length; j++)
                    {
                        if (j == chairStatus[i].charId)
                        {
                            curTableS[j].ShowPlayerRdy(false);
                            curTableS[j].MaskActive(false);
                            Debug.Log("Bander为" + gameStatus.button);
                            if (j == gameStatus.button)
                            {
                                Debug.Log("当前座位" + j + "是Bander");
                                curTableS[j].SetSitCoinNum(false, 0, chairStatus[i].jetton, true, isResult);
                                curTableS[j].ShowBander(true);
                            }
                            else
                            {
                                curTableS[j].SetSitCoinNum(true, chairStatus[i].bet, chairStatus[i].jetton, true, isResult);
                                curTableS[j].ShowBander(false);
                            }

                            break;
                        }
                    }
                }
                else
                {
                    curTableS[i].ShowPlayerRdy(true);
                    curTableS[i].MaskActive(true);
                    curTableS[i].ShowBander(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles between the two screen layouts through the whirl manager, starting from horizontal
    /// since isShu begins false.
    /// </summary>
    private void OnSHSwitch()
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
    /// Clears the round display after the delay. CompareResult and the result-state restore use 5.5
    /// seconds.
    /// </summary>
    private IEnumerator DelayHideTable(float delay)
    {
        yield return new WaitForSeconds(delay);
        HideTable();
    }

    /// <summary>
    /// Shows times[index] on both timers and decrements index once per accumulated second, playing
    /// a tick for 3 to 0. On going below 0 it stops and resets index to 9. The check after the
    /// decrement keeps times[-1] from ever being read.
    /// </summary>
    private void UpdateTimeCountDown()
    {
        if (gameStar)
        {
            time += Time.deltaTime;
            Debug.Log("当前倒计时为" + index);
            timePg.transform.Find("Img").GetComponent<Image>().sprite = times[index];
            timePgMid.transform.Find("Img").GetComponent<Image>().sprite = times[index];
            if (time > 1f)
            {
                time = 0f;
                index--;
                if (index <= 3 && index >= 0)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
                        GetPungtngSFX(SFXPungtng.BANDERDADU_TIME));
                }
            }

            if (index < 0)
            {
                gameStar = false;
                index = 9;
            }
        }
    }

    /// <summary>
    /// Dice-phase countdown on the shared index. From 10 up, it shows index/10 and index%10 as two
    /// digits and shifts the image. For example, 12 shows CD[1] and CD[2] at x 76, while 7 shows
    /// CD[7] alone at x 85.3. Below 0 it stops and hides the tip.
    /// </summary>
    private void tipsTimes()
    {
        if (tipsCD)
        {
            timeCD += Time.deltaTime;
            if (index >= 10)
            {
                TimeCD.sprite = CD[index / 10];
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(true);
                TimeCD.transform.Find("ImCD1").GetComponent<Image>().sprite = CD[index % 10];
                TimeCD.transform.localPosition = new Vector3(76f, 2f, 0f);
            }
            else
            {
                TimeCD.transform.Find("ImCD1").gameObject.SetActive(false);
                TimeCD.sprite = CD[index];
                TimeCD.transform.localPosition = new Vector3(85.3f, 2f, 0f);
            }

            if (timeCD >= 1f)
            {
                timeCD = 0f;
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
    /// While the big dice wait to stop, a held mouse button after one second, a new touch, or a
    /// shake after 0.6 seconds calls BackDice and resets the shared timer. These can repeat until
    /// SendHandCard clears bigDiceStop.
    /// </summary>
    private void CallOffDice()
    {

        if (bigDiceStop)
        {
            time += Time.deltaTime;
            if (time > 1f && Input.GetMouseButton(0))
            {
                BackDice();
                time = 0f;
            }

            if (Input.touchCount >= 1 && Input.touches[0].phase == TouchPhase.Began)
            {
                BackDice();
                time = 0f;
            }


            if (time > 0.6f)
            {
                if (Input.acceleration.sqrMagnitude > 8f)
                {
                    BackDice();
                    time = 0f;
                    Handheld.Vibrate();
                }
            }
        }
    }


    /// <summary>
    /// Reads maxmember into curMaxTable. Both branches activate table8 and use tab8, and they
    /// differ only in the count passed to the per-seat overload.
    /// </summary>
    private void InitTable(SC_CMD_ROOM_ENTER_body enterBody)
    {
        if (enterBody == null)
        {
            return;
        }

        FixRoomInfo roomInfo = enterBody.roomInfo;
        RoomMember[] memberList = enterBody.memberlist;
        curMaxTable = roomInfo.maxmember;
        if (curMaxTable == 5)
        {
            table8.SetActive(true);
            curTableS = tab8;
            InitTable(5, memberList, roomInfo.roomId);
        }
        else
        {
            table8.SetActive(true);
            curTableS = tab8;
            InitTable(8, memberList, roomInfo.roomId);
        }
    }

    /// <summary>
    /// Returns true when the local account is not in the member list. Otherwise it records the
    /// chair and table chips, sets the wallet from the chair's allPacketJetton, and restores the
    /// pending stand-up, lobby and same-game looks from the server flags. For example, a wallet of
    /// 9000 with 3000 on the table shows 6000.
    /// </summary>
    private bool LoadMySeat()
    {
        bool changeTable = true;
        AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        SC_CMD_ROOM_ENTER_body enterRoomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        FixRoomTexasInfo fixRoomInfo =
            JsonUtility.FromJson<FixRoomTexasInfo>(enterRoomInfo.roomInfo.fixRoomPrivate);
        ChairStatus[] allChairInfo = fixRoomInfo.gameStatus.chairStatusList;

        if (myInfo != null && enterRoomInfo != null)
        {
            string myId = myInfo.id;
            myChair = -1;
            isPlay = false;
            for (int i = 0; i < enterRoomInfo.memberlist.Length; i++)
            {
                RoomMember roomMember = enterRoomInfo.memberlist[i];

                if (roomMember.id == myId)
                {
                    myChair = roomMember.chair;
                    Debug.Log("我的座位为++++++++++++++++" + myChair);
                    changeTable = false;
                    Debug.Log("当前我的筹码为" + roomMember.jetton);
                    Debug.Log("当前我钱包的钱为" + allChairInfo[roomMember.chair].allPacketJetton);
                    myStakes.text = CoinFormat.Grouped(allChairInfo[roomMember.chair].allPacketJetton - roomMember.jetton);
                    tableMoney = roomMember.jetton;
                    Singleton<LoginManager>.GetInstance().SetAllCoin(allChairInfo[roomMember.chair].allPacketJetton);
                    sameGameBet = allChairInfo[roomMember.chair].willSameGame;
                    bool standUp = allChairInfo[roomMember.chair].willStandUp;
                    breakRoom = allChairInfo[roomMember.chair].willLobby;
                    isPlay = allChairInfo[roomMember.chair].isPlaying;
                    Debug.Log("断线重连后各个按钮状态为  坐下" + isSite + "返回房间" + breakRoom +
                              "是否在游戏中" + isPlay);
                    CheckBreakState(standUp);
                    ReadyBreakState(breakRoom);
                    SameBetState(sameGameBet);
                    break;
                }
            }
        }

        return changeTable;
    }

    /// <summary>
    /// Sets the stand-up button to its confirmed look or its idle look.
    /// </summary>
    private void CheckBreakState(bool willStandUp)
    {
        if (willStandUp)
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[2];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
        }
        else
        {
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
    }

    /// <summary>
    /// Sets the same-game button to its confirmed look or its idle look.
    /// </summary>
    private void SameBetState(bool willSameGame)
    {
        if (willSameGame)
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[2];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.165f, 0.165f, 0.165f, 1);
        }
        else
        {
            sameGame.transform.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
    }

    /// <summary>
    /// When the local player is in the round, resets both big dice to point 7, then sets them to
    /// that player's values if the status holds any. When the player is not in the round, the big
    /// dice are hidden and nothing else runs.
    /// </summary>
    private void BankrupyEnd(ChairStatus[] chairStatus = null)
    {
        if (myChair != -1 && isPlay)
        {
            tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>()
                .SetInteger("Point", 7);
            tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>()
                .SetInteger("Point", 7);
            Debug.Log("我在游戏中显示我的筛子");
        }
        else
        {
            tableSieveAni.transform.Find("Anima").gameObject.SetActive(false);
            return;
        }

        for (int i = 0; i < chairStatus.Length; i++)
        {
            if (myChair == chairStatus[i].charId)
            {
                if (chairStatus[i].cardList.Length <= 0)
                {
                    Debug.Log("当前玩家筛子没有值");
                    return;
                }

                tableSieveAni.transform.Find("Anima/70025").GetComponent<Animator>()
                    .SetInteger("Point", chairStatus[i].cardList[0]);
                tableSieveAni.transform.Find("Anima/70026").GetComponent<Animator>()
                    .SetInteger("Point", chairStatus[i].cardList[1]);
            }
        }
    }

    /// <summary>
    /// Shows both countdown objects only while the bet countdown runs.
    /// </summary>
    public void RefreshTimePg()
    {
        timePgMid.SetActive(gameStar);
        timePg.SetActive(gameStar);
    }

    /// <summary>
    /// Returns the localized room-size name, or an empty string for any room type not listed.
    /// </summary>
    private string GetRoomTypeName(RoomType roomType)
    {
        string str = string.Empty;
        switch (roomType)
        {
            case RoomType.enRoomType_Smallest:
                str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                break;
            case RoomType.enRoomType_Small:
                str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                break;
            case RoomType.enRoomType_Medium:
                str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                break;
            case RoomType.enRoomType_Large:
                str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                break;
            case RoomType.enRoomType_VIP:
                str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                break;
        }

        return str;
    }

    /// <summary>
    /// Restores the round from a status snapshot after entry or reconnect. Each status value
    /// redraws history, seat masks, chips, dice and countdowns for that phase. Status 4 also
    /// replays the comparison results and clears the table after 5.5 seconds.
    /// </summary>
    private void ReconnectInitGameStatus(SC_SUBS_GAME_STATUS gameStatus, bool isCountDownStart)
    {
        HistoryEntry[] hisotry = gameStatus.shortHistory;
        SetShortHistory(hisotry);

        ChairStatus[] chairStatus = gameStatus.chairStatusList;

        switch (gameStatus.gameStatus)
        {
            case 0:
                Debug.Log("等待下注界面");
                SetSitPlayerStatus(chairStatus);
                break;
            case 1:
                Debug.Log("进入下注阶段===========");
                index = gameStatus.curOpRemainSec / 1000 > 9 ? 9 : gameStatus.curOpRemainSec / 1000;
                Debug.Log("当前剩余时间为" + index);
                gameStar = true;
                timePg.SetActive(true);
                bandarId = gameStatus.button;
                // Restores the bet prompt immediately, without the one-second delay, for a seated
                // non-bander who has not bet yet.
                if (myChair > -1)
                {
                    if (chairStatus[myChair].bet == 0 && myChair != bandarId)
                    {
                        curTableS[myChair].SetMoveChipToChairId(minCoin, maxCoin, chairStatus[myChair].jetton, index);
                    }
                }

                SetSitPlayerStatus(chairStatus);
                GameInSit(chairStatus, gameStatus, false);
                break;
            case 2:
                SetSitPlayerStatus(chairStatus);
                GameInSit(chairStatus, gameStatus, false);
                BankrupyEnd(chairStatus);
                Debug.Log("进入筛子转动页面");
                timePg.SetActive(false);
                timePgMid.SetActive(false);
                index = gameStatus.curOpRemainSec / 1000; 
                tipsCD = true;
                // Statuses 2 and 3 stop here when the snapshot and seat counts differ, leaving the
                // per-seat dice undrawn.
                if (curTableS.Length != chairStatus.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }

                for (int i = 0; i < curTableS.Length; i++)
                {
                    if (chairStatus[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + chairStatus[i].cardList[0] + "二值为" +
                                  chairStatus[i].cardList[1]);
                        curTableS[i].SetSieveDice(false, chairStatus[i].cardList[0], chairStatus[i].cardList[1]);
                    }
                    else
                    {
                        Debug.Log("筛子一直转动 但是目前还没有值");
                        curTableS[i].SetSieveDice(true, 0, 0);
                    }
                }

                break;
            case 3:
                SetSitPlayerStatus(chairStatus);
                GameInSit(chairStatus, gameStatus, false);
                BankrupyEnd(chairStatus);
                Debug.Log("显示各个筛子的转动结果==========");
                timePg.SetActive(false);
                timePgMid.SetActive(false);
                index = gameStatus.curOpRemainSec / 1000;
                tipsCD = true;
                if (curTableS.Length != chairStatus.Length)
                {
                    Debug.LogError("当前的桌子和人数不匹配");
                    return;
                }

                for (int i = 0; i < curTableS.Length; i++)
                {
                    if (chairStatus[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + chairStatus[i].cardList[0] + "二值为" +
                                  chairStatus[i].cardList[1]);
                        curTableS[i].SetSieveDice(false, chairStatus[i].cardList[0], chairStatus[i].cardList[1]);
                    }
                    else
                    {
                        Debug.Log("筛子一直转动 但是目前还没有值");
                        curTableS[i].SetSieveDice(true, 0, 0);
                    }
                }

                break;
            case 4:
                SetSitPlayerStatus(chairStatus);
                GameInSit(chairStatus, gameStatus, true);
                BankrupyEnd(chairStatus);
                for (int i = 0; i < curTableS.Length; i++)
                {
                    if (chairStatus[i].cardList.Length > 0)
                    {
                        Debug.Log("当前筛子一值为" + chairStatus[i].cardList[0] + "二值为" +
                                  chairStatus[i].cardList[1]);
                        curTableS[i].SetSieveDice(false, chairStatus[i].cardList[0], chairStatus[i].cardList[1]);
                    }
                    else
                    {
                        Debug.Log("需要筛子的值2");
                    }
                }

                Debug.Log("进入结算状态 让每个玩家都和Bander 比较大小");
                if (gameStatus.lastResult.AllPlayerCmpRes.Length > 0)
                {
                    CmpPlayer[] cmpPlayers = gameStatus.lastResult.AllPlayerCmpRes;
                    for (int i = 0; i < cmpPlayers.Length; i++)
                    {
                        if (cmpPlayers[i].winJetton > 0)
                        {
                            Debug.Log("当前 赢了为" + cmpPlayers[i].winJetton + "桌子上的钱为" + cmpPlayers[i].totalJetton);
                            Debug.Log("当前 赢家筹码为" + cmpPlayers[i].bet);
                            curTableS[cmpPlayers[i].CharId].ForwardPokerCards(true, cmpPlayers[i].winJetton, 0, cmpPlayers[i].totalJetton, cmpPlayers[i].bet);
                        }
                        else
                        {
                            Debug.Log("当前输了为" + cmpPlayers[i].winJetton + "桌子上的钱为" + cmpPlayers[i].totalJetton);
                            Debug.Log("当前输家筹码为" + cmpPlayers[i].bet);
                            curTableS[cmpPlayers[i].CharId].ForwardPokerCards(false, 0, cmpPlayers[i].winJetton, cmpPlayers[i].totalJetton, cmpPlayers[i].bet);
                        }
                    }
                }
                StartCoroutine(DelayHideTable(5.5f));
                break;
        }
    }

    /// <summary>
    /// Plays the click sound, opens the history panel and asks UIGame8History to load its entries.
    /// </summary>
    private void HisSwitch()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
            GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));

        mHistoryObj.SetActive(true);
        mHistoryObj.GetComponent<UIGame8History>().LoadHistory();
    }

    /// <summary>
    /// Plays the click sound and opens the rules page.
    /// </summary>
    private void OnRuleMgrBtnClicked()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
            GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        PageManager.baw(PageManager.tq, mr.xg);
    }

    /// <summary>
    /// Closes the dialog opened for a failed sit-down.
    /// </summary>
    private void OnSitFailConfirm(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Button wiring lives here rather than in Start, so OnDisable can remove exactly these
    /// listeners.
    /// </summary>
    private void OnEnable()
    {
        renRoom.onClick.AddListener(BackLobby);
        rules.onClick.AddListener(OnRuleMgrBtnClicked);
        history.onClick.AddListener(HisSwitch);
        history_v.onClick.AddListener(HisSwitch);
        sameGame.onClick.AddListener(SwitchSame);
        standUp.onClick.AddListener(OnStandUpbtn);
        showDice.onClick.AddListener(Showing);
        SHSwitch.onClick.AddListener(OnSHSwitch);
    }

    /// <summary>
    /// Builds a bet body with betCount 0 and passes it with game id "8" and sub-id 5. The button
    /// look changes only when WillStandUp receives the matching confirmation.
    /// </summary>
    private void OnStandUpbtn()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
            GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        string json =
            JsonUtility.ToJson(new CS_SUBS_SEND_BET {betCount = 0});
        PageManager.baw(PageManager.sm, mr.xg);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", 5, json);
    }

    /// <summary>
    /// Same request shape with sub-id 3. SameGame applies the confirmed state.
    /// </summary>
    private void SwitchSame()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
            GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        string json =
            JsonUtility.ToJson(new CS_SUBS_SEND_BET {betCount = 0});
        PageManager.baw(PageManager.sm, mr.xg);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", 3, json);
    }

    /// <summary>
    /// Plays the click sounds, passes the room type to GameManager when an enter body exists, marks
    /// breakRoom, then issues sub-id 4. WillLobby applies the confirmed look.
    /// </summary>
    private void BackLobby()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().
            GetPungtngSFX(SFXPungtng.BANDERDADU_UICLICK));
        Debug.LogError("BackLobbyEventHandleBackRoomEvent");
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xs);
        StopCoroutine("BackLobby");
        SC_CMD_ROOM_ENTER_body enterRoomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (enterRoomBody != null)
        {
            Singleton<GameManager>.GetInstance().bfq(enterRoomBody.roomInfo.roomtype);
        }

        breakRoom = true;
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(mt.xu);
        string json =
            JsonUtility.ToJson(new CS_SUBS_SEND_BET {betCount = 0});
        PageManager.baw(PageManager.sm, mr.xg);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", 4, json);
    }

    /// <summary>
    /// Sub-id 13 with a zero bet body. No page is opened, so CallOffDice can issue it repeatedly.
    /// </summary>
    private void BackDice()
    {
        string json =
            JsonUtility.ToJson(new CS_SUBS_SEND_BET {betCount = 0});
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "8", 13, json);
        Debug.Log("发送筛子暂停协议");
    }

    /// <summary>
    /// Enables both seat buttons in their idle look when seated. When not seated, it greys and
    /// disables them with the btnDelay[0] sprite.
    /// </summary>
    private void SetSitButtons(bool isSit)
    {
        if (isSit)
        {
            standUp.enabled = true;
            standUp.transform.GetComponent<Image>().sprite = btnDelay[1];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
            sameGame.enabled = true;
            sameGame.GetComponent<Image>().sprite = btnDelay[1];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.651f, 0.651f, 0.651f, 1);
        }
        else
        {
            standUp.GetComponent<Image>().sprite = btnDelay[0];
            standUp.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            standUp.enabled = false;
            sameGame.GetComponent<Image>().sprite = btnDelay[0];
            sameGame.transform.Find("Text").GetComponent<Text>().color = new Color(0.3804f, 0.3804f, 0.3804f, 1);
            sameGame.enabled = false;
        }
    }
}
