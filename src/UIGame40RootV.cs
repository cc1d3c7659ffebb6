/*
 * Runs a lottery game screen. On start it parses the room's status JSON and builds the bet-type
 * dropdown labels plus a parallel record list of room types. It then creates one panel per entry
 * and feeds each panel its room data. The dropdown index, currentItem, record and allGame stay
 * aligned by index, and Update switches the visible panel when the dropdown value changes. Most
 * calls from the key pad and panels are forwarded to the GameIDManager on the current panel. Odds
 * and discount lookups search gameStatus.roomLists for the room whose roomType equals curGameId,
 * and a logic sequence counter decides whether a bet reply is applied or a game revert is
 * requested.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using LotteryProto;

public class UIGame40RootV : MonoBehaviour
{
    [HideInInspector]
    public enum E_DATAIN
    {
        num,
        bet,
    }
    [HideInInspector]
    public enum E_UIROOTDOWN
    {
        down,
        up,
    }
    public Sprite[] betNums;
    /// <summary>
    /// Prefabs indexed by room type for types above 2, and by list position minus one for the
    /// 4D/3D/2D group (see CreateGameItems).
    /// </summary>
    [SerializeField] private GameObject[] AllGame;
    /// <summary>
    /// Instantiated panels, one per record entry and in the same order, so allGame[dropDown.value]
    /// is the panel for the selected option.
    /// </summary>
    private List<GameObject> allGame = new List<GameObject>();
    [Space(10)]
    [Header("Vertical")] public GameObject imageMask;
    [SerializeField] private Text myName;
    [SerializeField] private Text myCoin;
    [SerializeField] private Image myHead;
    [SerializeField] private Button btnBack;
    [SerializeField] private GameObject keysObj;
    [SerializeField] private GameObject gamePage;
    [SerializeField] private Transform gameMiddle;
    [SerializeField] private Dropdown dropDown;
    [SerializeField] private GameObject imgMask;
    [SerializeField] private UILotteryGamePage smallGamePage;
    

    /// <summary>
    /// Tracks the key pad position so PushUpKey and KeyDown only animate when the state actually
    /// changes.
    /// </summary>
    [HideInInspector] public E_UIROOTDOWN keyData;
    [HideInInspector] public E_DATAIN btnData;
    /// <summary>
    /// Room type used by every odds and discount lookup; -1 until a panel has been chosen.
    /// </summary>
    [HideInInspector] public int curGameId = -1;
    [HideInInspector] public int curCountryId = 0;
    private SC_SUBS_GAME_STATUS gameStatus = new SC_SUBS_GAME_STATUS();
    /// <summary>
    /// Room type for each dropdown option, kept index-for-index with options; the three 4D/3D/2D
    /// entries all hold speace4D.
    /// </summary>
    private List<int> record = new List<int>();
    [HideInInspector]
    public int speace4D;
    private List<string> options = new List<string>();
    [HideInInspector]
    public int mutily;
    private GameObject gameItem;
    private int currentItem = 0;
    /// <summary>
    /// 收到的逻辑序列
    /// </summary>
    private int mLogicSeq = 0;
    /// <summary>
    /// Turns a room type into a dropdown label and records the type. Types 3 to 14 add one label
    /// each. Any other type keeps the " " default and adds the 4D/3D/2D group once. Example with
    /// speace4D = 1 and rooms 14, 1, 3 in that order: options become QUICK BET, 4D/3D/2D, 4D/3D/2D
    /// KOMBINASI, 2D KOMBINASI, COLOK JITU, and record becomes 14, 1, 1, 1, 3.
    /// </summary>
    private void GetnewDataOption(int data)
    {
        string str = " ";
        switch (data)
        {
            case 0: break;
            case 1: break;
            case 2:break;
            case 3:
                str = "COLOK JITU";
                break;
            case 4:
                str = "COLOK BEBAS";
                break;
            case 5:
                str = "COLOK BEBAS 2D";
                break;
            case 6:
                str = "COLOK NAGA";
                break;
            case 7:
                str = "SHIO";
                break;
            case 8:
                str = "TENGAH TEPI";
                break;
            case 9:
                str = "DASAR";
                break;
            case 10:
                str = "50-50";
                break;
            case 11:
                str = "SILANG HOMO";
                break;
            case 12:
                str = "KEMBANG KEMPIS";
                break;
            case 13:
                str = "KOMBINASI";
                break;
            case 14:
                str = "QUICK BET";
                break;
        }

        // Types 0 to 2 and any unlisted type reach this branch, because they leave str at its
        // default.
        if (str == " " || (data == 1 && data == 2))
        {
            if (options.Contains("4D/3D/2D")) return; //防止下拉条出现不同通道里所含有的4d/3d/2d部分重复
            if (speace4D == 1)
            {
                options.Add("4D/3D/2D");
                record.Add(speace4D);
                Debug.Log("11111111111");
            }
            else if (speace4D == 2)
            {
                options.Add("4D/3D/2D");
                record.Add(speace4D);
                Debug.Log("222222222222");
            }
            // These two labels are recorded with speace4D, so they share a room type with the
            // plain 4D/3D/2D entry.
            options.Add("4D/3D/2D KOMBINASI");
            options.Add("2D KOMBINASI");
            record.Add(speace4D);
            record.Add(speace4D);
        }
        else if (str != " ")
        {
            options.Add(str);
            record.Add(data);
        }
    }

    /// <summary>
    /// Walks the current room, then the special-odds entry for the bet type, then the detail whose
    /// specalNum equals detail. It stops at the first match on each level and scales odds down by
    /// 10000, so 95000 gives 9.5. Any level without a match leaves the result at 0.
    /// </summary>
    public double SetSpecialDisc(int type, string detail)
    {
        double _disc = 0;
        for (int i = 0; i < gameStatus.roomLists.Length; ++i)
        {
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].specailOdds.Length; ++j)
                {
                    if (type == gameStatus.roomLists[i].specailOdds[j].betType)
                    {
                        for (int x = 0; x < gameStatus.roomLists[i].specailOdds[j].detail.Length; ++x)
                        {
                            if (detail == gameStatus.roomLists[i].specailOdds[j].detail[x].specalNum)
                            {
                                _disc = gameStatus.roomLists[i].specailOdds[j].detail[x].odds / 10000.0f;
                                break;
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }

        return _disc;
    }

    public void BackOld() {
        keysObj.GetComponent<UIGame40Keys>().BackOld();
    }

    /// <summary>
    /// Subscribes the reconnect, game-message and re-authentication handlers before GameInit, so
    /// events arriving after the first build are handled.
    /// </summary>
    void Start()
    {
        imageMask.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(HideMask);
        Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_Lottery);
        speace4D = PlayerPrefs.GetInt("Special4D");
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, OnNetReconnect);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnEventGameMsg);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnEventReAuthenticate);
        GameInit();
    }

    /// <summary>
    /// Adding here and removing in OnDisable keeps exactly one back listener however often the
    /// object is toggled.
    /// </summary>
    private void OnEnable()
    {
        btnBack.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClickBack);
    }

    /// <summary>
    /// 关闭遮罩
    /// </summary>
    private void HideMask()
    {
        imageMask.SetActive(false);
        // The mask also lives on the current panel, so both must be hidden together.
        allGame[currentItem].GetComponent<GameIDManager>().HideMask();
    }

    /// <summary>
    /// 押注回包
    /// </summary>
    private void OnRecMsgBuyOld(SC_SUBS_SEND_BET recVal)
    {
        // On success, resets the current panel's pending bets and passes the reply to the details
        // page if that page is open. On failure, shows the server's error text.
        if (recVal.isOk)
        {
            allGame[currentItem].GetComponent<GameIDManager>().BackOld();
            var page = PageManager.baw(PageManager.wb, mr.xm);
            if (page != null)
            {
                var funcPage = page.GetComponent<UILotteryDetailsPage>();
                if (funcPage != null)
                {
                    funcPage.RecvSubsSendBet(recVal);
                }
            }
        }
        else
        {
            Debug.LogError("当前接收的错误信息为：" + recVal.error);
            UIGame40Root.GetInstance().hko(recVal.error);
        }
    }

    /// <summary>
    /// Runs two passes. The first checks the sequence only for subCmd 1, so a revert request
    /// swallows that bet reply. subCmd 12 is always routed to OnBackLobby, and other subCmds are
    /// ignored.
    /// </summary>
    private void OnEventGameMsg(int e, object param)
    {
        LotteryEvent msg = (LotteryEvent)param;
        bool isRevertGame = false;
        Debug.Log("显示当前的CMD" + msg.subCmd);
        switch (msg.subCmd)
        {
            case 1:
                isRevertGame = ProcessNeedRevertGame(msg.sendBet.logicSeq);
                break;
            case 12:
                break;
        }
        if (isRevertGame) return;
        switch (msg.subCmd)
        {
            case 1:
                OnRecMsgBuyOld(msg.sendBet);
                break;
            case 12:
                OnBackLobby(msg.roomBackLobby);
                break;
        }

    }
    private bool ProcessNeedRevertGame(int serverLogicSeq)
    {
        Debug.LogError($"ISEQ:{serverLogicSeq}:{mLogicSeq}");
        // Accepts a server sequence equal to the local one or up to two ahead. With local 5,
        // server 7 is accepted and stored. Server 8 sets local to -1, pushes the heartbeat time 2
        // seconds ahead, sends a revert and returns true.
        if (mLogicSeq != serverLogicSeq && mLogicSeq != serverLogicSeq - 1 && mLogicSeq != serverLogicSeq - 2)
        {
            Debug.LogError($"ProcessNeedRevertGame:{serverLogicSeq}:{mLogicSeq}");
            mLogicSeq = -1;            
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2.0f);
            NetWorkManager.SendRevertGame();
            return true;
        }
        mLogicSeq = serverLogicSeq;
        return false;
    }
    /// <summary>
    /// 按键上滑
    /// </summary>
    public void PushUpKey()
    {
        // Slides the key pad up to y = 40 over half a second. The first option (QUICK BET, placed
        // first by GameInit) also shows imgMask and passes true to the pay state.
        if (keyData != E_UIROOTDOWN.up)
        {
            keyData = E_UIROOTDOWN.up;
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(40, 0.5f, false);
            if (currentItem == 0)
            {
                imgMask.gameObject.SetActive(true);
                keysObj.GetComponent<UIGame40Keys>().RefreshPayStateTwo(true);
            } 
            else
            {
                keysObj.GetComponent<UIGame40Keys>().RefreshPayStateTwo(false);
            }
        }
    }

    /// <summary>
    /// 按键下滑
    /// </summary>
    public void KeyDown()
    {
        if (keyData != E_UIROOTDOWN.down)
        {
            keyData = E_UIROOTDOWN.down;
            // Slides the key pad down to y = -195.
            keysObj.GetComponent<RectTransform>().DOAnchorPosY(-195, 0.5f, false);
        }
    }
    /// <summary>
    /// 重连时调用
    /// </summary>
    public void ToahahahahahChoose(int id)
    {
        // Ids below 3 map to the shared 4D/3D/2D room type and default to panel 1. Other ids are
        // used directly.
        if(id < 3)
        {
            currentItem = 1;
            curGameId = speace4D;
        }
        else
        {
            curGameId = id;
        }

        // Sets dropDown.value and currentItem to the same index, so Update does not see a change
        // and hide the panel. If no entry matches, the earlier currentItem stays.
        for(int i = 0;i < record.Count; i++)
        {
            if(curGameId == record[i])
            {
                dropDown.value = i;
                currentItem = i;
                break;
            }
        }
        allGame[currentItem].SetActive(true);
        gamePage.SetActive(true);
    }

    /// <summary>
    /// For roomType at or above 0 the result is money * (1 - back). For a negative roomType the
    /// base is first money * (1 + roomType). Non-positive money returns 0, and all products are
    /// worked out in int before widening to double.
    /// </summary>
    public double CalChoose(int money, int roomType, int back)
    {
        if (money <= 0)
        {
            return 0;
        }

        double excludeRate = 0; //扣点--折扣率
        if (roomType < 0)
        {
            excludeRate = money * roomType + money - (money * roomType + money) * back;
        }
        else
        {
            excludeRate = money - money * back;

        }

        return excludeRate;
    }

    /// <summary>
    /// Returns the first odds entry with the bet type in the current room, or a fresh default
    /// roomOdds if none matches.
    /// </summary>
    public roomOdds GetOdds(int type)
    {
        roomOdds _odds = new roomOdds();
        for (int i = 0; i < gameStatus.roomLists.Length; ++i)
        {
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].odds.Length; ++j)
                {
                    if (type == gameStatus.roomLists[i].odds[j].betType)
                    {
                        _odds = gameStatus.roomLists[i].odds[j];
                        break;
                    }
                }

                break;
            }
        }

        return _odds;
    }
    /// <summary>
    /// 请求修改UI的颜色
    /// </summary>
    public void CheangeDetailsColor(int id)
    {
        // btnData chooses whether the id refers to a number or a bet amount on the current panel.
        if (btnData == E_DATAIN.num)
        {
            allGame[currentItem].GetComponent<GameIDManager>().CheangeDetailsColorNum(id);
        }
        else
        {
            allGame[currentItem].GetComponent<GameIDManager>().CheangeDetailsColorBet(id);
        }
    }

    /// <summary>
    /// 全部押注提交
    /// </summary>
    public void SendMsgBuyAll()
    {
        Debug.Log("提交 所有押注");
        allGame[currentItem].GetComponent<GameIDManager>().SendMsgBuyOld();
    }

    public void ChangeOportunity(bool choose)
    {
        allGame[currentItem].GetComponent<GameIDManager>().ChangeOportunity(choose);
    }

    public void ChangeOpt(bool _chose)
    {
        allGame[currentItem].GetComponent<GameIDManager>().ChangeOportunity(_chose);
    }

    public void InputNum(int num)
    {
        allGame[currentItem].GetComponent<GameIDManager>().SelectItem(num);
    }

    public void ResetInput()
    {
        allGame[currentItem].GetComponent<GameIDManager>().ResetInput();
    }

    /// <summary>
    /// Returns 0 for a non-positive type or amount. The loop does not break, so the last room
    /// matching curGameId sets the result. With money 1000 and disc_normal 500, the result is 1000
    /// * 0.05 = 50. A negative back first reduces the base to money * (1 + back).
    /// </summary>
    public double CalDisc(int type, int money, int back = 1)
    {
        if (type <= 0 || money <= 0)
        {
            Debug.Log("钱数或者类型不正确");
            return 0;
        }

        double _disc = 0;
        for (int i = 0; i < gameStatus.roomLists.Length; ++i)
        {
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                if (back < 0)
                {
                    _disc = (money * back + money) * (gameStatus.roomLists[i].disc.disc_normal / 10000.0f);
                }
                else
                {
                    _disc = money * (gameStatus.roomLists[i].disc.disc_normal / 10000.0f);
                }
            }
        }

        return _disc;
    }

    private void OnDisable()
    {
        btnBack.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(OnClickBack);
    }

    /// <summary>
    /// Hides and resets the current panel and lowers the keys, then shows the small game page in
    /// place of the game page; the dropdown selection is left as it was.
    /// </summary>
    private void OnClickBack()
    {
        allGame[currentItem].SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().BackOld();
        KeyDown();
        smallGamePage.gameObject.SetActive(true);
        gamePage.SetActive(false);
    }

    /// <summary>
    /// Shows the text in the shared tips page, with 1.0f passed as the display time.
    /// </summary>
    public void ShowChip(string chip)
    {
        var page = PageManager.bax(PageManager.zx(), false);
        if (page != null)
        {
            UITipsPage pageJS = page.GetComponent<UITipsPage>();
            if (pageJS != null)
            {
                pageJS.SetContent(chip, 1.0f);
            }
        }
    }

    private void Awake()
    {
        // GetInstance returns null until this runs, and the last object to awaken replaces any
        // earlier one.
        _instance = this;
    }

    private static UIGame40RootV _instance;

    public static UIGame40RootV GetInstance()
    {
        return _instance;
    }
    /// <summary>
    /// Rebuilds the screen from the room entry data. It runs on start, on network reconnect and on
    /// re-authentication.
    /// </summary>
    private void GameInit()
    {
        var page = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (page != null)
        {
            //断线重连页面操作
            if (page.isReconnect)
            {
                var pageInfo = PageManager.bax(PageManager.zx(), false);
                if (pageInfo != null)
                {
                    UITipsPage pageJS = pageInfo.GetComponent<UITipsPage>();
                    if (pageJS != null)
                    {
                        pageJS.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_REVERT_OVER), 1.0f);
                    }
                }
            }
            
            //获取房间信息
            gameStatus = JsonUtility.FromJson<SC_SUBS_GAME_STATUS>(page.roomInfo.fixRoomPrivate);
            // Takes the server's logic sequence as the new baseline for ProcessNeedRevertGame.
            mLogicSeq = gameStatus.logicSeq;
            curCountryId = gameStatus.countryType;
            myCoin.text = CoinFormat.Grouped(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin);
            myName.text = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().name;
            options.Clear();
            record.Clear();
            // Type 14 is added first so QUICK BET is always option 0, which PushUpKey and the
            // panel-0 feed below rely on.
            GetnewDataOption(14);
            for (int i = 0; i < gameStatus.roomLists.Length; i++)
            {
                GetnewDataOption(gameStatus.roomLists[i].roomType);
            }
            // Panels are built from record before the options are handed to the dropdown, so both
            // follow the same order; a reconnect keeps the panels and options built the first time.
            if (allGame.Count == 0)
            {
                CreateGameItems();
                dropDown.AddOptions(options);
            }

            for (int i = 0; i < allGame.Count; i++)
            {
                // Each panel gets the country, game id and date, then the room data whose roomType
                // equals its curRoomType.
                allGame[i].GetComponent<GameIDManager>().SetMiniGameBeginDataShow(gameStatus.countryType, gameStatus.gameUniqueId, gameStatus.dateStr);
                for (int j = 0; j < gameStatus.roomLists.Length; j++)
                {
                    if (allGame[i].GetComponent<GameIDManager>().curRoomType == gameStatus.roomLists[j].roomType)
                    {
                        allGame[i].GetComponent<GameIDManager>().InitGameDate(gameStatus.roomLists[j]);
                        // Room types 8 to 12 also feed their data into panel 0, the QUICK BET
                        // panel.
                        if (gameStatus.roomLists[j].roomType == 10 || gameStatus.roomLists[j].roomType == 8 || gameStatus.roomLists[j].roomType == 9
                            || gameStatus.roomLists[j].roomType == 11 || gameStatus.roomLists[j].roomType == 12)
                        {
                            allGame[0].GetComponent<GameIDManager>().InitGameDate(gameStatus.roomLists[j]);
                        }
                        break;
                    }
                }
            }
        }

    }

    private void CreateGameItems()
    {
        for (int i = 0; i < record.Count; i++)
        {
            if (record[i] <= 2)
            {
                // Group entries sit at list positions 1 to 3 after QUICK BET, so position minus
                // one picks prefabs 0 to 2.
                gameItem = Instantiate(AllGame[i - 1], gameMiddle);
            }
            else
            {
                gameItem = Instantiate(AllGame[record[i]], gameMiddle);
            }
            // Panels are placed at a fixed offset with unit scale and start hidden; only the
            // selected one is activated later.
            gameItem.GetComponent<RectTransform>().localPosition = new Vector2(-1.5f, -45f);
            gameItem.transform.localScale = new Vector3(1, 1, 1);
            allGame.Add(gameItem);
            gameItem.SetActive(false);
            if (gameItem.GetComponent<GameIDManager>() != null)
            {
                // Passes each panel its room type; GameInit matches that panel against
                // curRoomType.
                gameItem.GetComponent<GameIDManager>().SetCowboyBeginDataInit(record[i]);
            }
        }
    }

    /// <summary>
    /// 房间内服务器告知踢出
    /// </summary>
    public void OnRecBackLobby(string data)
    {
        var page = PageManager.bax(PageManager.zx(), false);
        if (page != null)
        {
            UITipsPage pageJs = page.GetComponent<UITipsPage>();
            if (pageJs != null)
            {
                pageJs.SetContent(data, 1.0f);
            }
        }
    }

    /// <summary>
    /// 退出房间
    /// </summary>
    private void OnBackLobby(SC_SUBS_ROOM_BACKLOBBY val)
    {
        // Acts only when the server reports success and the leaving player id equals this
        // account's id.
        if (!val.result)
        {
            Debug.LogError("当前无法退出退出房间" + val);
        }
        else
        {
            if (Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(val.levelPlayerId) == 0)
            {
                // Only jetton values above -999999999 overwrite the stored coin total.
                if (val.jetton > -999999999)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(val.jetton);
                }

                // Switches to the home state only while in the game state. The back reason is
                // cleared first and then set from the server reason.
                if (StateMachine.GetCurrentStateName() == "CStateGame")
                {
                    StateMachine.ChangeState("CStateHome", false);
                    Singleton<LobbyManager>.GetInstance().SetBackReason(string.Empty);
                    if (!string.IsNullOrEmpty(val.reason) && val.reason != "0")
                    {
                        int intReason = 0;
                        // A numeric reason is used as a LocKey for localized text. Any other text
                        // is stored as sent, while empty or "0" leaves the reason empty.
                        if (int.TryParse(val.reason, out intReason))
                        {
                            Singleton<LobbyManager>.GetInstance().SetBackReason(Singleton<LocManager>.GetInstance().GetText((LocKey)intReason));
                        }
                        else
                        {
                            Singleton<LobbyManager>.GetInstance().SetBackReason(val.reason);
                        }
                    }

                    Debug.LogError("backReason444:" + Singleton<LobbyManager>.GetInstance().GetBackReason() + ":");
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polls the dropdown every frame. record[dropDown.value] requires record and allGame to
        // match the dropdown options.
        if (currentItem != dropDown.value)
        {
            // The old panel is hidden and reset only when the new option has another room type or
            // the current type is speace4D. Otherwise it is left as it is.
            if (curGameId != record[dropDown.value] || curGameId == speace4D)
            {
                allGame[currentItem].SetActive(false);
                allGame[currentItem].GetComponent<GameIDManager>().BackOld();
                KeyDown();
            }

            currentItem = dropDown.value;
            curGameId = record[dropDown.value];
            allGame[currentItem].SetActive(true);
        }
    }

    /// <summary>
    /// 重连回调
    /// </summary>
    private void OnEventReAuthenticate(int e, object param)
    {
        // Re-parses the room data before deciding. If reconnecting with a non-zero sequence equal
        // to the local one, it skips the rebuild; gameStatus has still been replaced.
        var page = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (page == null)
        {
            return;
        }
        //获取房间信息
        var fixInfo = page.roomInfo;
        gameStatus = JsonUtility.FromJson<SC_SUBS_GAME_STATUS>(fixInfo.fixRoomPrivate);
        if (page.isReconnect && gameStatus.logicSeq != 0 && gameStatus.logicSeq == mLogicSeq)
        {
            return;
        }
        Debug.Log("断线重连+++++++++++++");
        GameInit();
    }
    private void OnNetReconnect(int param1, object param2)
    {
        // Rebuilds unconditionally, unlike OnEventReAuthenticate.
        GameInit();
    }
    /// <summary>
    /// 游戏场控遮罩
    /// </summary>
    public void OpenMask()

    {
        imageMask.gameObject.SetActive(true);
        // Seeds Random from the first four bytes of a new Guid. Next(0, 9) yields 0 to 8, which is
        // passed to the current panel's BetMask.
        byte[] buffer = Guid.NewGuid().ToByteArray();
        int iSeed = BitConverter.ToInt32(buffer, 0);
        System.Random ran = new System.Random(iSeed);
        iSeed = ran.Next(0, 9);
        allGame[currentItem].GetComponent<GameIDManager>().BetMask(iSeed);
    }

    /// <summary>
    /// Uses the same current-room, bet-type and specalNum lookup as SetSpecialDisc, returning odds
    /// / 10000, or 0 when nothing matches.
    /// </summary>
    public double SetMaxBetLimie(int type, string _num)
    {
        double _dis = 0;
        for (int i = 0; i < gameStatus.roomLists.Length; ++i)
        {
            if (curGameId == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0; j < gameStatus.roomLists[i].specailOdds.Length; ++j)
                {
                    if (type == gameStatus.roomLists[i].specailOdds[j].betType)
                    {
                        for (int x = 0; x < gameStatus.roomLists[i].specailOdds[j].detail.Length; ++x)
                        {
                            if (_num == gameStatus.roomLists[i].specailOdds[j].detail[x].specalNum)
                            {
                                _dis = gameStatus.roomLists[i].specailOdds[j].detail[x].odds / 10000.0f;
                                break;
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }

        return _dis;
    }

    /// <summary>
    /// Returns the last accepted server sequence, or -1 after a revert request.
    /// </summary>
    public int GetSeqNewOld()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// 随机出一个数字
    /// </summary>
    public void OpenMaskOld()
    {
        // Shows the mask and sends a number from 0 to 8 to BetMask, as OpenMask does.
        imageMask.gameObject.SetActive(true);
        byte[] buffer = Guid.NewGuid().ToByteArray();
        int iSeed = BitConverter.ToInt32(buffer, 0);
        System.Random ran = new System.Random(iSeed);
        iSeed = ran.Next(0, 9);
        allGame[currentItem].GetComponent<GameIDManager>().BetMask(iSeed);
    }

    /// <summary>
    /// Uses the same formula as CalChoose: money * (1 - back), with a negative roomType first
    /// scaling money by (1 + roomType).
    /// </summary>
    public double CalChoos(int money, int roomType, int back)
    {
        if (money <= 0)
        {
            return 0;
        }

        double excludeRate = 0; //扣点--折扣率
        if (roomType < 0)
        {
            excludeRate = money * roomType + money - (money * roomType + money) * back;
        }
        else
        {
            excludeRate = money - money * back;

        }

        return excludeRate;
    }
    private void OnDestroy()
    {
        // Checks without creating the singleton, so teardown does not build a new event notifier
        // just to unsubscribe.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(6, OnNetReconnect);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(9, OnEventGameMsg);
            Singleton<GlobalEventNotify>.GetInstance().Unsubscribe(14, OnEventReAuthenticate);
        }

        imageMask.GetComponent<UnityEngine.UI.Button>().onClick.RemoveListener(HideMask);
    }

}
