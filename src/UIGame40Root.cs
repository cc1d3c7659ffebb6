/*
 * Runs a lottery betting room screen that exists twice, as a horizontal and a vertical layout, and
 * keeps both in step. InitGameData reads the room-enter body and parses the server's room status
 * JSON into gameStatus. It then builds the dropdown labels in options and the matching game ids in
 * record, creates one panel per entry and feeds each panel its room data. Update watches the
 * dropdown of the layout chosen by the "Screen" preference and swaps the visible panel, while the
 * public handlers forward button actions to the GameIDManager of allGame[currentItem]. Server
 * messages arrive through GlobalEventNotify, pass a round-sequence check and then apply bet
 * results, balance updates or leaving the room.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;


/// <summary>
/// Index alignment rule: options, record and allGame share indexes, so dropdown entry i shows
/// allGame[i] and plays game id record[i]; currentItem is the index in use.
/// </summary>
public class UIGame40Root : MonoBehaviour
{
    //横屏游戏选择面板
    public enum d
    {
        Horizontal,
        vertical,
    }

    /// <summary>
    /// Tracks the keypad position: down after hjp, berk or OnBackClick, up after berj or hjo; those
    /// methods check it so the same tween is not started twice.
    /// </summary>
    [HideInInspector]
    public enum a
    {
        down,
        up
    }

    /// <summary>
    /// Chooses what hjq, berl, hkb and berw do to the current panel: num changes number colours or
    /// just hides the mask, bet changes bet colours or calls AddBetData.
    /// </summary>
    [HideInInspector]
    public enum b
    {
        num,
        bet
    }

    public struct c
    {
        public string date;
        public string btv;
        public int pa;
        public int bld;
        public string periode;
        public int mt;
        public string btw;
        public string btx;
        public string bty;
    }

    //当前选择进行下注的游戏的列表
    private List<GameObject> allGame = new List<GameObject>();
    //当前选择进行下注的游戏的列表
    private List<GameObject> allGameS = new List<GameObject>();
    /// <summary>
    /// allGameH holds the horizontal panels and allGameS the vertical ones; InitGameData points
    /// allGame at one of them, so after the first build allGame is no longer empty and panels are
    /// not created again.
    /// </summary>
    private List<GameObject> allGameH = new List<GameObject>();

    [HideInInspector]
    public a keyData;
    [HideInInspector]
    public b btnData;
    /// <summary>
    /// Copied from gameStatus.countryType in InitGameData and stamped on every bet built by hkx and
    /// bess.
    /// </summary>
    [HideInInspector]
    public int curCountryId;
    [HideInInspector]
    public int mutily;
    /// <summary>
    /// Index into allGame, record and both dropdowns of the panel now shown; Update moves it to
    /// follow the dropdown value.
    /// </summary>
    [HideInInspector]
    public int currentItem;
    /// <summary>
    /// Game id of the shown panel, taken from record; -1 until hkh, besc or Update sets it. Ids
    /// below 3 belong to the 4D family, which hkx and bess handle differently from room types 3 and
    /// up.
    /// </summary>
    [HideInInspector]
    public int curGameId = -1;
    /// <summary>
    /// -1 until InitGameData sets it to 1 when gameStatus.isPlayModeA is true and to 2 otherwise;
    /// it is the game id stored in record for every 4D entry and the room type sent with 4D bets.
    /// </summary>
    [HideInInspector]
    public int speace4D = -1;
    //下注的最大数量
    [HideInInspector] public readonly int betCount = 5;
    //1，2 4D的信息
    public Sprite[] betNums;
    //十二生肖图片
    public Sprite[] animalSprite;
    /// <summary>
    /// Filled in Start or berd from the localized send-bet title with each "{CM}" turned into a
    /// comma.
    /// </summary>
    [HideInInspector]
    public string sendText = string.Empty;

    /// <summary>
    /// Horizontal panel prefabs; CreateHorizontalGames picks by game id for ids above 2 and by list
    /// position for the 4D entries.
    /// </summary>
    [SerializeField] private GameObject[] AllGame;
    [SerializeField] private GameObject[] AllGameS;
    /// <summary>
    /// Indexed 0 to 3 by the country mapping in InitGameData, so at least four sprites are needed.
    /// </summary>
    [SerializeField] private Sprite[] Watermark;

    [SerializeField] public Sprite[] shioName;

    [Space(10)] [Header("Horizontal")]
    public GameObject imageMask;
    [SerializeField] private Text myName;
    [SerializeField] private Text myCoin;
    [SerializeField] private Image myHead;
    [SerializeField] private Button btnBack;
    /// <summary>
    /// keysObj and keysObjS must carry UIGame40Keys and a RectTransform; most keypad handlers
    /// update both together.
    /// </summary>
    [SerializeField] private GameObject keysObj;
    [SerializeField] private GameObject gamePage;
    [SerializeField] private Transform gameMiddle;
    [SerializeField] private Dropdown dropDown;
    [SerializeField] private GameObject imgMask;
    [SerializeField] private GameObject rotary;
    [SerializeField] public Button ButtonConbet;
    [SerializeField] private UILotteryGamePage smallGamePage;
    [SerializeField] private UILotteryLiveStream m_LiveStream;
    [SerializeField] private Button closeVideo;
    [SerializeField] private Button openVideo;
    [SerializeField] private GameObject videoObj;
    [SerializeField] private Image[] waterMark;
    [SerializeField] private GameObject china4Dimag;
    [SerializeField] private GameObject indoImage;
    [SerializeField] private Button refershCoin;
    public Button btnReturnScend;
    [Space(10)] [Header("Vertical")] public GameObject imageMaskS;
    [SerializeField] private Text myNameS;
    [SerializeField] private Text myCoinS;
    [SerializeField] private Image myHeadS;
    [SerializeField] private Button btnBackS;
    [SerializeField] private GameObject keysObjS;
    [SerializeField] private GameObject gamePageS;
    [SerializeField] private Transform gameMiddleS;
    [SerializeField] private Dropdown dropDownS;
    [SerializeField] private GameObject imgMaskS;
    [SerializeField] private GameObject rotaryS;
    [SerializeField] public Button ButtonConbetS;
    [SerializeField] private UILotteryGamePage smallGamePageS;
    [SerializeField] private Button closeVideoS;
    [SerializeField] private Button openVideoS;
    [SerializeField] private GameObject videoObjS;
    [SerializeField] private UILotteryLiveStream m_LiveStreamS;
    [SerializeField] private Image[] waterMarkS;
    [SerializeField] private GameObject china4DimagS;
    [SerializeField] private GameObject indoImageS;
    [SerializeField] private Button refershCoinS;
    public Button btnReturnScendS;

    private GameObject gameItem;
    private GameObject gameItemS;
    private bool oneAndTwo;

    // 服务器下发的数据
    private LotteryProto.SC_SUBS_GAME_STATUS gameStatus =
        new LotteryProto.SC_SUBS_GAME_STATUS();

    //存储所有打开过的游戏的列表
    List<int> record = new List<int>();
    // 游戏的各个字符串
    List<string> options = new List<string>();

    /// <summary>
    /// Room types 8 to 12 found while initialising, later handed one by one to the Game16QuickBet
    /// on allGame[0]; cleared on each InitGameData.
    /// </summary>
    private List<int> quickBet = new List<int>();

    //记录逻辑
    private int mLogicSeq;

    /// <summary>
    /// Returns the discount amount for a bet in the room whose roomType matches, as amount times
    /// disc_normal over 10000: amount 1000 with disc_normal 500 gives 50. A negative multiple first
    /// turns the amount into amount*(multiple+1), so multiple -2 gives -1000 and a result of -50.
    /// type only gates input; a non-positive type or amount, or no matching room, gives 0, and if
    /// several rooms match, the last one wins.
    /// </summary>
    public double besq(int type, long amount, int multiple = 1, int roomType = -1)
    {
        if (type <= 0 || amount <= 0)
        {
            Debug.Log("钱数或者类型不正确");
            return 0;
        }

        double discount = 0;

        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (roomType == gameStatus.roomLists[i].roomType)
            {
                if (multiple < 0)
                {
                    discount = (amount * multiple + amount) * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
                else
                {
                    discount = amount * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
            }
        }

        return discount;
    }


    /// <summary>
    /// Set in Awake and read by GetInstance and berb.
    /// </summary>
    private static UIGame40Root _instance;

    /// <summary>
    /// Returns the instance set in Awake; berb returns the same object.
    /// </summary>
    public static UIGame40Root GetInstance()
    {
        return _instance;
    }

    public static UIGame40Root berb()
    {
        return _instance;
    }

    /// <summary>
    /// Same steps as hka: hides both input masks and the mask inside the current panel.
    /// </summary>
    public void berv()
    {
        imageMask.SetActive(false);
        imageMaskS.SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>().HideMask();
    }

    //开始逻辑
    public void Start()
    {
        string tips =
            Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SENDBETTITLE_);
        // sendText keeps the localized title, with each "{CM}" placeholder replaced by a comma.
        sendText = tips.Replace("{CM}", ",");
        //开始播放背景音乐
        Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_LOST_BG));

        // These two mask listeners and the three subscriptions below are removed once each in
        // OnDestroy.
        imageMask.GetComponent<Button>().onClick.AddListener(hka);
        imageMaskS.GetComponent<Button>().onClick.AddListener(hkb);

        // Event ids 6, 9 and 14 route to OnRoomReload, OnGameMessage and OnReconnect.
        Singleton<GlobalEventNotify>.GetInstance()
            .Subscribe(6, OnRoomReload);
        Singleton<GlobalEventNotify>.GetInstance()
            .Subscribe(9, OnGameMessage);
        Singleton<GlobalEventNotify>.GetInstance()
            .Subscribe(14, OnReconnect);
        // The return buttons start hidden; Update hides them again on every dropdown change.
        btnReturnScend.gameObject.SetActive(false);
        btnReturnScendS.gameObject.SetActive(false);
        // InitGameData runs after the handlers are in place; Update relies on it having filled
        // record and allGame before the dropdown value changes.
        InitGameData();
    }

    /// <summary>
    /// Same setup as Start.
    /// </summary>
    public void berd()
    {
        string tips =
            Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_SENDBETTITLE_);
        sendText = tips.Replace("{CM}", ",");
        //开始播放背景音乐
        Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_LOST_BG));

        // Use either this or Start once: each call adds the mask listeners and event subscriptions
        // again, and OnDestroy removes one of each.
        imageMask.GetComponent<Button>().onClick.AddListener(hka);
        imageMaskS.GetComponent<Button>().onClick.AddListener(hkb);

        Singleton<GlobalEventNotify>.GetInstance()
            .Subscribe(6, OnRoomReload);
        Singleton<GlobalEventNotify>.GetInstance()
            .Subscribe(9, OnGameMessage);
        Singleton<GlobalEventNotify>.GetInstance()
            .Subscribe(14, OnReconnect);
        btnReturnScend.gameObject.SetActive(false);
        btnReturnScendS.gameObject.SetActive(false);
        InitGameData();
    }

    /// <summary>
    /// Plays the click sound and calls RefreshLuckly on both keypads so the two layouts stay in
    /// step; hjx does the same.
    /// </summary>
    public void bers()
    {
        PlayClickSound();
        keysObj.GetComponent<UIGame40Keys>().RefreshLuckly();
        keysObjS.GetComponent<UIGame40Keys>().RefreshLuckly();
    }

    /// <summary>
    /// Same steps as bers.
    /// </summary>
    public void hjx()
    {
        PlayClickSound();
        keysObj.GetComponent<UIGame40Keys>().RefreshLuckly();
        keysObjS.GetComponent<UIGame40Keys>().RefreshLuckly();
    }

    /// <summary>
    /// Forwards the toggle to the current panel's ChangeOportunity; needs allGame filled and
    /// currentItem in range. hjs does the same.
    /// </summary>
    public void bern(bool isOn)
    {
        allGame[currentItem].GetComponent<GameIDManager>()
            .ChangeOportunity(isOn);
    }

    private void PlayClickSound()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetLotterySFX(SFXLottery.Lottery_CLICK));
    }

    /// <summary>
    /// Builds one hidden panel per record entry under gameMiddle, in record order, so allGameH
    /// lines up with options and the dropdown.
    /// </summary>
    private void CreateHorizontalGames()
    {
        for (int i = 0; i < record.Count; i++)
        {
            // With record [14, 1, 1, 1, 3], the three 4D entries at positions 1 to 3 take
            // AllGame[0] to AllGame[2], while the others take AllGame[14] and AllGame[3].
            if (record[i] <= 2)
            {
                gameItem = Instantiate(AllGame[i - 1],
                    gameMiddle);
            }
            else
            {
                gameItem = Instantiate(AllGame[record[i]],
                    gameMiddle);
            }

            //前后位置
            gameItem.GetComponent<RectTransform>()
                    .localPosition =
                new Vector2(-1.5f, -45f);
            gameItem.transform.localScale =
                new Vector3(1f, 1f, 1f);
            // Panels start hidden; hkh, besc or Update activate the chosen one.
            allGameH.Add(gameItem);
            gameItem.SetActive(false);
            // 4D panels receive speace4D as their starting id and the others their own room type;
            // panels without GameIDManager are skipped here.
            if (gameItem.GetComponent<GameIDManager>() !=
                null)
            {
                gameItem.GetComponent<GameIDManager>().SetCowboyBeginDataInit(record[i] <= 2 ? speace4D : record[i]);
            }
        }
    }

    /// <summary>
    /// Mirror of CreateHorizontalGames for the vertical layout under gameMiddleS, filling allGameS;
    /// it places panels at y 0 instead of -45.
    /// </summary>
    private void CreateVerticalGames()
    {
        for (int i = 0; i < record.Count; i++)
        {
            if (record[i] <= 2)
            {
                gameItem = Instantiate(AllGameS[i - 1],
                    gameMiddleS);
            }
            else
            {
                gameItem = Instantiate(AllGameS[record[i]],
                    gameMiddleS);
            }

            //前后位置
            gameItem.GetComponent<RectTransform>()
                    .localPosition =
                new Vector2(-1.5f, 0f);
            gameItem.transform.localScale =
                new Vector3(1f, 1f, 1f);
            allGameS.Add(gameItem);
            gameItem.SetActive(false);
            if (gameItem.GetComponent<GameIDManager>() !=
                null)
            {
                gameItem.GetComponent<GameIDManager>().SetCowboyBeginDataInit(record[i] <= 2 ? speace4D : record[i]);
            }
        }
    }

    //进行押注并组织数据
    public LotteryProto.oneBet hkx(
        LotteryProto.oneRoom room,
        string betNumber,
        string betAmount,
        int betType,
        int betType2 = 0)
    {
        // The bet starts with the current country; room type, discount and odds are filled in
        // below.
        LotteryProto.oneBet tmpBetData =
            new LotteryProto.oneBet();

        tmpBetData.countryType = curCountryId;


        int disc = 0;
        // Game ids 3 and up bet on their own room with the normal discount. Lower ids are the 4D
        // family, sent under speace4D with a discount picked by bet type: 1 or 21 use disc_4d, 2
        // or 22 disc_3d, 3 to 5 and 23 to 25 disc_2d, and any other type gets 0.
        if (curGameId >= 3)
        {
            tmpBetData.roomType = room.roomType;
            disc = room.disc.disc_normal;
        }
        else
        {
            tmpBetData.roomType = speace4D;
            switch (betType)
            {
                case 1:
                case 21:
                    disc = room.disc.disc_4d;
                    break;
                case 2:
                case 22:
                    disc = room.disc.disc_3d;
                    break;
                case 3:
                case 4:
                case 5:
                case 23:
                case 24:
                case 25:
                    disc = room.disc.disc_2d;
                    break;
            }
        }

        //取数据
        for (int j = 0; j < room.odds.Length; j++)
        {
            // The first odds entry with this bet type supplies all three odds values; if none
            // matches they keep the oneBet defaults.
            if (room.odds[j].betType == betType)
            {
                tmpBetData.odds = room.odds[j].odds;
                tmpBetData.odds_1 = room.odds[j].odds_1;
                tmpBetData.odds_2 = room.odds[j].odds_2;
                break;
            }
        }

        //特殊赔率取值
        for (int j = 0; j < room.specailOdds.Length; j++)
        {
            // A special-odds entry for this bet type replaces only odds, not odds_1 or odds_2,
            // when its specalNum equals betNumber as a string; only the first special entry with
            // this bet type is searched.
            if (room.specailOdds[j].betType == betType)
            {
                for (int k = 0;
                    k < room.specailOdds[j].detail.Length;
                    k++)
                {
                    if (room.specailOdds[j].detail[k].specalNum== betNumber)
                    {
                        tmpBetData.odds =
                            room.specailOdds[j].detail[k].odds;
                        break;
                    }
                }

                break;
            }
        }

        tmpBetData.betType = betType;
        tmpBetData.betNumber = betNumber;
        tmpBetData.disc = disc;
        // Face amount times the room multiple; long.Parse throws if betAmount is not a whole
        // number.
        tmpBetData.betJetton = long.Parse(betAmount) * room.multiple;

        //二合一的类型
        tmpBetData.betType_2 = betType2;

        // Actual amount is face minus face*disc/10000, cut toward zero by the long cast: amount
        // "333", multiple 1 and disc 1500 give 333 - 49.95 = 283.05, sent as 283. This step uses
        // int.Parse and float, while betJetton uses long.
        float actualPoint = (int.Parse(betAmount) * room.multiple) -
                            (int.Parse(betAmount) * room.multiple) *
                            (disc / 10000f);
        tmpBetData.betActualJetton = (long) actualPoint;
        Debug.Log("当前传入服务器真实的钱数为：" + actualPoint);
        return tmpBetData;
    }

    /// <summary>
    /// Raises both keypads to y 40 and 129 over 0.5 s unless they are already up. On the first
    /// dropdown entry both dim masks are shown and RefreshPayStateTwo gets true; on any other entry
    /// it gets false.
    /// </summary>
    public void berj()
    {
        if (keyData != a.up)
        {
            keyData = a.up;
            keysObj.GetComponent<RectTransform>()
                .DOAnchorPosY(40f, 0.5f, false);
            keysObjS.GetComponent<RectTransform>()
                .DOAnchorPosY(129f, 0.5f, false);

            if (currentItem == 0)
            {
                imgMask.gameObject.SetActive(true);
                keysObj.GetComponent<UIGame40Keys>().RefreshPayStateTwo(true);
                imgMaskS.gameObject.SetActive(true);
                keysObjS.GetComponent<UIGame40Keys>().RefreshPayStateTwo(true);
            }
            else

            {
                keysObj.GetComponent<UIGame40Keys>().RefreshPayStateTwo(false);
                keysObjS.GetComponent<UIGame40Keys>().RefreshPayStateTwo(false);
            }
        }
    }

    /// <summary>
    /// Resets to the first entry and re-runs InitGameData. currentItem is set before the dropdowns,
    /// so Update sees them equal and does not run its hide-and-show steps for this change.
    /// </summary>
    public void beri()
    {
        currentItem = 0;
        dropDown.value = currentItem;
        dropDownS.value = currentItem;
        InitGameData();
    }

    //选择钱币大小
    public void hjq(int value)
    {
        PlayClickSound();

        // btnData decides whether value recolours the number details or the bet details of the
        // current panel; berl does the same.
        if (btnData == b.num)
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .CheangeDetailsColorNum(value);
        }

        else
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .CheangeDetailsColorBet(value);
        }
    }

    /// <summary>
    /// Same steps as berj.
    /// </summary>
    public void hjo()
    {
        if (keyData != a.up)
        {
            keyData = a.up;
            keysObj.GetComponent<RectTransform>()
                .DOAnchorPosY(40f, 0.5f, false);
            keysObjS.GetComponent<RectTransform>()
                .DOAnchorPosY(129f, 0.5f, false);

            if (currentItem == 0)
            {
                imgMask.gameObject.SetActive(true);
                keysObj.GetComponent<UIGame40Keys>().RefreshPayStateTwo(true);
                imgMaskS.gameObject.SetActive(true);
                keysObjS.GetComponent<UIGame40Keys>().RefreshPayStateTwo(true);
            }
            else

            {
                keysObj.GetComponent<UIGame40Keys>().RefreshPayStateTwo(false);
                keysObjS.GetComponent<UIGame40Keys>().RefreshPayStateTwo(false);
            }
        }
    }

    /// <summary>
    /// Shows both masks and starts the current panel's BetMask with a number from 0 to 8, since the
    /// upper bound of Random.Next is exclusive. The generator is seeded from the first four bytes
    /// of a new GUID on each call.
    /// </summary>
    public void hjt()
    {
        PlayClickSound();
        imageMask.gameObject.SetActive(true);
        imageMaskS.gameObject.SetActive(true);

        var guid = System.Guid.NewGuid().ToByteArray();
        var iSeed = System.BitConverter.ToInt32(guid, 0);
        var r = new System.Random(iSeed);

        iSeed = r.Next(0, 9);
        allGame[currentItem].GetComponent<GameIDManager>()
                .BetMask(iSeed);
    }

    /// <summary>
    /// Forwards to the current panel's StopLastAmountAni; hjw does the same.
    /// </summary>
    public void berr()
    {
        allGame[currentItem].GetComponent<GameIDManager>()
            .StopLastAmountAni();
    }

    /// <summary>
    /// Submits the current panel's bets through SendMsgBuyOld; the logged time can be set against
    /// the receive time logged in OnSendBet.
    /// </summary>
    public void berq()
    {
        PlayClickSound();
        Debug.Log("提交 所有押注：" + Time.realtimeSinceStartup);
        allGame[currentItem].GetComponent<GameIDManager>()
            .SendMsgBuyOld();
    }

    /// <summary>
    /// Only the vertical keypad has RefreshADD called; bert does the same.
    /// </summary>
    public void hjy(bool isShow)
    {
        keysObjS.GetComponent<UIGame40Keys>().RefreshADD(isShow);
    }

    /// <summary>
    /// Same as hjy.
    /// </summary>
    public void bert(bool isShow)
    {
        keysObjS.GetComponent<UIGame40Keys>().RefreshADD(isShow);
    }

    //刷新余额
    private void OnRefreshBalance(
        LotteryProto.SC_SUBS_REFRESH_BALANCE balance)
    {
        // Calls PageManager.bas with the same sn page that hky passes to bax before sending the
        // request, then writes the new total to both coin labels.
        PageManager.bas(PageManager.sn);
        myCoin.text = CoinFormat.Grouped(balance.allPacketJetton);
        myCoinS.text = CoinFormat.Grouped(balance.allPacketJetton);
    }

    /// <summary>
    /// Undoes Start's subscriptions; unsubscribing is skipped when GetInstanceWithoutCreate returns
    /// null.
    /// </summary>
    private void OnDestroy()
    {
        if (Singleton<GlobalEventNotify>
                .GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstance()
                .Unsubscribe(6, OnRoomReload);
            Singleton<GlobalEventNotify>.GetInstance()
                .Unsubscribe(9, OnGameMessage);
            Singleton<GlobalEventNotify>.GetInstance()
                .Unsubscribe(14, OnReconnect);
        }

        imageMask.GetComponent<Button>().onClick
            .RemoveListener(hka);
        imageMaskS.GetComponent<Button>().onClick
            .RemoveListener(hkb);
        m_LiveStream = null;
        m_LiveStreamS = null;
    }

    /// <summary>
    /// Returns the last accepted round sequence, or -1 after CheckLogicSeq has asked for a revert;
    /// besb returns the same.
    /// </summary>
    public int hkg()
    {
        return mLogicSeq;
    }

    public int besb()
    {
        return mLogicSeq;
    }

    /// <summary>
    /// Lowers both keypads to y -195 and -251 over 0.5 s unless already down; hjp does the same.
    /// </summary>
    public void berk()
    {
        if (keyData != a.down)
        {
            keyData = a.down;
            keysObj.GetComponent<RectTransform>()
                .DOAnchorPosY(-195f, 0.5f, false);
            keysObjS.GetComponent<RectTransform>()
                .DOAnchorPosY(-251, 0.5f, false);
        }
    }

    /// <summary>
    /// Handler for the vertical mask button: hides only the vertical mask, then in num mode hides
    /// the panel's mask and in bet mode calls AddBetData. hka handles the horizontal mask.
    /// </summary>
    public void hkb()
    {
        imageMaskS.SetActive(false);
        if (btnData == b.num)
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .HideMask();
        }

        else
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .AddBetData();
        }
    }

    /// <summary>
    /// Same steps as hjt.
    /// </summary>
    public void bero()
    {
        PlayClickSound();
        imageMask.gameObject.SetActive(true);
        imageMaskS.gameObject.SetActive(true);
        var guid = System.Guid.NewGuid().ToByteArray();
        var iSeed = System.BitConverter.ToInt32(guid, 0);
        var r = new System.Random(iSeed);

        iSeed = r.Next(0, 9);
        allGame[currentItem].GetComponent<GameIDManager>()
            .BetMask(iSeed);
    }

    /// <summary>
    /// Removes what OnEnable added; the four video buttons lose all their listeners, not only the
    /// ones added there.
    /// </summary>
    private void OnDisable()
    {
        btnBack.GetComponent<Button>()
                .onClick.RemoveListener(OnBackClick);
        btnBackS.GetComponent<Button>()
                .onClick.RemoveListener(OnBackClick);
        closeVideo.onClick.RemoveAllListeners();
        openVideo.onClick.RemoveAllListeners();
        closeVideoS.onClick.RemoveAllListeners();
        openVideoS.onClick.RemoveAllListeners();
        refershCoin.onClick.RemoveListener(hky);
        refershCoinS.onClick.RemoveListener(hky);
    }

    //初始化数据
    private void InitGameData()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body Body =
            Singleton<LobbyManager>.GetInstance()
                .RoomEnterBody();
        // PageManager.bas with sm runs before the null check, so it happens even when there is no
        // room-enter body; with no body nothing else changes.
        PageManager.bas(PageManager.sm);
        if (Body != null)
        {
            //清楚所有的缓存数据
            record.Clear();
            // record, options and quickBet are rebuilt from scratch on each call, and oneAndTwo is
            // reset so AddGameOption can set it again.
            options.Clear();
            quickBet.Clear();
            oneAndTwo = false;

            // On a reconnect, the tips page shows the KEY_GAME4_REVERT_OVER text; an absent page
            // or UITipsPage just skips it.
            if (Body.isReconnect)
            {
                GameObject tips =
                    PageManager.bax(PageManager.zx(), false);
                if (tips != null)
                {
                    UITipsPage tipsPage =
                        tips.GetComponent<UITipsPage>();
                    if (tipsPage != null)
                    {
                        tipsPage.SetContent(
                            Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_REVERT_OVER),
                            1f);
                    }
                }
            }

            // gameStatus is replaced by the JSON in roomInfo.fixRoomPrivate; every odds, discount
            // and room lookup in this class reads from it.
            gameStatus = JsonUtility.FromJson<
                LotteryProto.SC_SUBS_GAME_STATUS>(Body.roomInfo
                .fixRoomPrivate);

            // Maps countryType to a watermark index: 2 to 1, 3 to 2, 4 and 5 to 3, and 1, 6 or any
            // other value to 0.
            int water = 0;
            switch (gameStatus.countryType)
            {
                case 1:
                case 6:
                    break;
                case 2:
                    water = 1;
                    break;
                case 3:
                    water = 2;

                    break;
                case 4:
                case 5:
                    water = 3;
                    break;
            }

            for (int i = 0; i < waterMark.Length; i++)
            {
                waterMark[i].sprite = Watermark[water];
            }

            for (int i = 0; i < waterMarkS.Length; i++)
            {
                waterMarkS[i].sprite = Watermark[water];
            }


            // The play mode sets speace4D and stores the same value under both PlayerPrefs keys;
            // it must be set before AddGameOption, which labels and records the 4D entries by it.
            if (gameStatus.isPlayModeA)
            {
                PlayerPrefs.SetInt("1and2", 1);
                PlayerPrefs.SetInt("Special4D", 1);
                speace4D = 1;
            }
            else
            {
                PlayerPrefs.SetInt("1and2", 2);
                PlayerPrefs.SetInt("Special4D", 2);
                speace4D = 2;
            }


            // mLogicSeq restarts from the server's value, which clears a -1 left by CheckLogicSeq.
            mLogicSeq = gameStatus.logicSeq;
            curCountryId = gameStatus.countryType;


            // Coins come from the first member entry, so memberlist must not be empty.
            myCoin.text = CoinFormat.Grouped(Body.memberlist[0].jetton);
            myCoinS.text = CoinFormat.Grouped(Body.memberlist[0].jetton);
            myName.text = Singleton<LoginManager>
                .GetInstance()
                .GetAccountBaseInfo().name;
            myNameS.text = Singleton<LoginManager>
                .GetInstance()
                .GetAccountBaseInfo().name;
            int iIcon = 0;
            string sIcon = Singleton<LoginManager>
                .GetInstance()
                .GetAccountBaseInfo().icon;
            //ICON
            if (sIcon == null || (sIcon != null && sIcon.Length == 0))
            {
                iIcon = 0;
            }
            else
            {
                iIcon = int.Parse(sIcon);
            }

            Sprite headIcon = PageManager.baz(iIcon);
            if (headIcon != null)
            {
                myHead.sprite = headIcon;
                myHeadS.sprite = headIcon;
            }

            // QUICK BET is added first, so index 0 of options and record is the quick-bet entry,
            // whose panel later gets Game16QuickBet.
            AddGameOption(14);
            //初始话所有的字段
            for (int i = 0; i < gameStatus.roomLists.Length; i++)
            {
                // Each room in the server list adds its dropdown entry; 4D room types add a group
                // of entries, as AddGameOption shows.
                AddGameOption(gameStatus.roomLists[i].roomType);
            }

            //如果目前没有该游戏的缓存
            if (allGame.Count <= 0)
            {
                // Panels and dropdown options are built only while both lists are empty; later
                // calls reuse the existing panels and labels and only refresh their data.
                if (allGame.Count == 0 &&
                    allGameS.Count == 0)
                {
                    dropDown.ClearOptions();
                    dropDownS.ClearOptions();
                    CreateHorizontalGames();
                    dropDown.AddOptions(options);
                    CreateVerticalGames();
                    dropDownS.AddOptions(options);
                }
            }

            // Any "Screen" value other than 1 selects the vertical layout, whose title texts are
            // filled here by path; horizontal panels get the same data through
            // SetMiniGameBeginDataShow below.
            if (PlayerPrefs.GetInt("Screen") != 1)
            {
                gamePageS.transform
                        .Find("GameM/TitleData/TextPool")
                        .GetComponent<Text>().text =
                    WriteAllCoinData.GetRangeTieleName(gameStatus
                        .countryType);
                gamePageS.transform
                        .Find("GameM/TitleData/TextDate")
                        .GetComponent<Text>().text =
                    gameStatus.gameUniqueId;
                gamePageS.transform
                        .Find("GameM/TitleData/pID")
                        .GetComponent<Text>().text =
                    "PERIODE:" + gameStatus.dateStr;
                // allGame becomes an alias of the chosen list, not a copy, so anything added to
                // one shows in the other.
                allGame = allGameS;
            }
            else
            {
                allGame = allGameH;
            }

            // Each panel takes the room whose roomType equals its curRoomType; rooms 8 to 12 are
            // also passed to the quick-bet panel at index 0 and noted in quickBet.
            for (int j = 0; j < allGame.Count; j++)
            {
                if (PlayerPrefs.GetInt("Screen") == 1)
                {
                    allGame[j].GetComponent<GameIDManager>()
                        .SetMiniGameBeginDataShow(gameStatus.countryType,
                            gameStatus.gameUniqueId,
                            gameStatus.dateStr);
                }


                for (int i = 0;
                    i < gameStatus.roomLists.Length;
                    i++)
                {
                    if (allGame[j]
                            .GetComponent<GameIDManager>()
                            .curRoomType ==
                        gameStatus.roomLists[i].roomType)
                    {
                        allGame[j].GetComponent<GameIDManager>()
                            .InitGameDate(gameStatus.roomLists[i]);
                        if (gameStatus
                                    .roomLists[i].roomType ==
                                10 ||
                            gameStatus
                                    .roomLists[i].roomType ==
                                8 ||
                            gameStatus
                                    .roomLists[i].roomType ==
                                9 ||
                            gameStatus
                                    .roomLists[i].roomType ==
                                11 ||
                            gameStatus
                                    .roomLists[i].roomType ==
                                12)
                        {
                            allGame[0]
                                .GetComponent<GameIDManager>()
                                .InitGameDate(gameStatus.roomLists[i]);
                            quickBet.Add(
                                gameStatus.roomLists[i]
                                    .roomType);
                        }

                        break;
                    }
                }
            }

            // Init runs before the Add calls; allGame[0] must carry a Game16QuickBet or
            // GetComponent returns null and the call throws.
            allGame[0].GetComponent<Game16QuickBet>()
                .Init();
            if (quickBet.Count > 0)
            {
                Debug.Log("当前quick有多少：" + quickBet.Count);
                for (int i = 0; i < quickBet.Count; i++)
                {
                    allGame[0].GetComponent<Game16QuickBet>()
                        .Add(quickBet[i]);
                }
            }

            // Both small game pages get one button per room, by list position, together with the
            // oneAndTwo flag set while adding options.
            for (int i = 0;
                i < gameStatus.roomLists.Length;
                i++)
            {
                smallGamePage.SetLotteryGameBtn(i,
                    gameStatus.roomLists[i].roomType,
                    oneAndTwo);
                smallGamePageS.SetLotteryGameBtn(i,
                    gameStatus.roomLists[i].roomType,
                    oneAndTwo);
            }
        }
    }

    //点击按钮切换下注
    public void berw()
    {
        // Same steps as hkb.
        imageMaskS.SetActive(false);
        if (btnData == b.num)
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .HideMask();
        }

        else
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .AddBetData();
        }
    }

    //关闭直播画面
    private void OnCloseVideoS()
    {
        SwitchVideo(false);
    }

    private void OnBackLobby(
        LotteryProto.SC_SUBS_ROOM_BACKLOBBY backLobby)
    {
        // A refusal is only logged; on success the rest applies only when the leaving player id
        // equals the local account id.
        if (!backLobby.result)
        {
            Debug.LogError("当前无法退出退出房间" + backLobby);
        }
        else
        {
            if (Singleton<LoginManager>
                    .GetInstance().mAccountBaseInfo.id
                    .CompareTo(backLobby.levelPlayerId) ==
                0)
            {
                // Jetton values at or below -999999999 are not written to the account balance.
                if (backLobby.jetton > -999999999L)
                {
                    Singleton<LoginManager>
                        .GetInstance().SetAllCoin(backLobby.jetton);
                }

                // Only in the CStateGame state does it switch to CStateHome and set a back reason:
                // an empty or "0" reason stays empty, a numeric one is cast to LocKey and
                // localized, anything else is stored as sent. The exit sound plays in either
                // state.
                if (StateMachine.GetCurrentStateName() == "CStateGame")
                {
                    StateMachine.ChangeState("CStateHome", false);
                    Singleton<LobbyManager>
                        .GetInstance().SetBackReason(string.Empty);
                    if (!string.IsNullOrEmpty(backLobby.reason) &&
                        backLobby.reason != "0")
                    {
                        int cODE;
                        if (int.TryParse(
                            backLobby.reason,
                            out cODE))
                        {
                            Singleton<LobbyManager>
                                .GetInstance().SetBackReason(
                                Singleton<LocManager>
                                    .GetInstance().GetText((LocKey)cODE));
                        }
                        else
                        {
                            Singleton<LobbyManager>
                                .GetInstance().SetBackReason(backLobby.reason);
                        }
                    }

                    Debug.LogError("backReason444:" +
                                   Singleton<
                                           LobbyManager>.GetInstance()
                                       .GetBackReason() +
                                   ":");
                }

                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
                    Singleton<LocManager>.GetInstance()
                        .GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_OUT));
            }
        }
    }

    //打开或关闭直播画面
    private void SwitchVideo(bool isOpen)
    {
        // Both layouts' video panels toggle together, but only the stream of the layout chosen by
        // "Screen" is started or paused.
        videoObj.SetActive(isOpen);
        videoObjS.SetActive(isOpen);

        // The stream of the side in use is started when its panel opens, as UILotteryPage.OpenVideo
        // starts its own.
        if (isOpen)
        {
            if (PlayerPrefs.GetInt("Screen") == 1)
            {
                m_LiveStream.MyStart();
            }
            else
            {
                m_LiveStreamS.MyStart();
            }
            return;
        }

        // Closing pauses the active stream through OnApplicationPause(true); the other layout's
        // stream is not touched.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            m_LiveStream.OnApplicationPause(true);
        }
        else
        {
            m_LiveStreamS.OnApplicationPause(true);
        }
    }

    //提示框
    public void hko(string message)
    {
        // Shows message on the tips page; if the page or its UITipsPage is absent nothing happens.
        // besj does the same.
        GameObject tips =
            PageManager.bax(PageManager.zx(), false);
        if (tips != null)
        {
            UITipsPage tipsPage =
                tips.GetComponent<UITipsPage>();
            if (tipsPage != null)
            {
                tipsPage.SetContent(message,
                    1f);
            }
        }
    }

    /// <summary>
    /// Same steps as hky.
    /// </summary>
    public void best()
    {
        PlayClickSound();
        PageManager.bax(PageManager.sn, false);
        LotteryProto.SC_SUBS_REFRESH_BALANCE proto =
            new LotteryProto.SC_SUBS_REFRESH_BALANCE();
        string
            reqMsg = JsonUtility.ToJson(proto);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40",
            14, reqMsg);
    }

    //动态设置字体
    public void hlc(Text text, long amount)
    {
        // Font size shrinks as the amount grows: above 10,000,000 it is 28, above 1,000,000 it is
        // 34, otherwise 40, so exactly 1,000,000 still gets 40.
        if (amount > 10000000)
        {
            text.fontSize = 28;
            text.fontSize = 28;
            text.fontSize = 28;
        }
        else if (amount > 1000000)
        {
            text.fontSize = 34;
            text.fontSize = 34;
            text.fontSize = 34;
        }
        else
        {
            text.fontSize = 40;
            text.fontSize = 40;
            text.fontSize = 40;
        }
    }

    //动态设置字体
    public void besx(Text text, long amount)
    {
        // Same thresholds as hlc.
        if (amount > 10000000)
        {
            text.fontSize = 28;
            text.fontSize = 28;
            text.fontSize = 28;
        }
        else if (amount > 1000000)
        {
            text.fontSize = 34;
            text.fontSize = 34;
            text.fontSize = 34;
        }
        else
        {
            text.fontSize = 40;
            text.fontSize = 40;
            text.fontSize = 40;
        }
    }

    public void berl(int value)
    {
        // Same steps as hjq.
        PlayClickSound();

        if (btnData == b.num)
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .CheangeDetailsColorNum(value);
        }

        else
        {
            allGame[currentItem].GetComponent<GameIDManager>()
                .CheangeDetailsColorBet(value);
        }
    }

    /// <summary>
    /// Passes mode unchanged to the current panel's SelectItem; hjr does the same.
    /// </summary>
    public void berm(int mode)
    {
        PlayClickSound();
        allGame[currentItem].GetComponent<GameIDManager>()
            .SelectItem(mode);
    }

    public void besj(
        string message)
    {
        // Same steps as hko.
        GameObject tips =
            PageManager.bax(PageManager.zx(), false);
        if (tips != null)
        {
            UITipsPage tipsPage =
                tips.GetComponent<UITipsPage>();
            if (tipsPage != null)
            {
                tipsPage.SetContent(message,
                    1f);
            }
        }
    }

    /// <summary>
    /// Same computation as besq: amount 1000 with disc_normal 2500 in the matching room returns
    /// 250.
    /// </summary>
    public double hkv(int type, long amount, int multiple = 1, int roomType = -1)
    {
        if (type <= 0 || amount <= 0)
        {
            Debug.Log("钱数或者类型不正确");
            return 0;
        }

        double price = 0;
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (roomType == gameStatus.roomLists[i].roomType)
            {
                if (multiple < 0)
                {
                    price = (amount * multiple + amount) * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
                else
                {
                    price = amount * (gameStatus.roomLists[i].disc.disc_normal / 10000f);
                }
            }
        }

        return price;
    }

    /// <summary>
    /// Takes discount as a plain factor rather than in ten-thousandths: amount 100, multiple 1 and
    /// discount 0 give 100. A negative multiple first turns the amount into amount*(multiple+1), so
    /// multiple -1 gives 0. A non-positive amount returns 0.
    /// </summary>
    public double hkw(int amount, int multiple, int discount)
    {
        if (amount <= 0)
        {
            return 0;
        }

        double price = 0;
        if (multiple < 0)
        {
            price = amount * multiple + amount - (amount * multiple + amount) * discount;
        }
        else
        {
            price = amount - amount * discount;
        }

        return price;
    }

    /// <summary>
    /// Same computation as hkw.
    /// </summary>
    public double besr(int amount, int multiple, int discount)
    {
        if (amount <= 0)
        {
            return 0;
        }

        double price = 0;
        if (multiple < 0)
        {
            price = amount * multiple + amount - (amount * multiple + amount) * discount;
        }
        else
        {
            price = amount - amount * discount;
        }

        return price;
    }

    /// <summary>
    /// Builds a bet in the same steps as hkx.
    /// </summary>
    public LotteryProto.oneBet bess(
        LotteryProto.oneRoom room,
        string betNumber,
        string betAmount,
        int betType,
        int betType2 = 0)
    {
        LotteryProto.oneBet tmpBetData =
            new LotteryProto.oneBet();

        tmpBetData.countryType = curCountryId;


        int disc = 0;
        if (curGameId >= 3)
        {
            tmpBetData.roomType = room.roomType;
            disc = room.disc.disc_normal;
        }
        else
        {
            tmpBetData.roomType = speace4D;

            switch (betType)
            {
                case 1:
                case 21:
                    disc = room.disc.disc_4d;
                    break;
                case 2:
                case 22:
                    disc = room.disc.disc_3d;
                    break;
                case 3:
                case 4:
                case 5:
                case 23:
                case 24:
                case 25:
                    disc = room.disc.disc_2d;
                    break;
            }
        }

        //取数据
        for (int i = 0; i < room.odds.Length; i++)
        {
            if (room.odds[i].betType == betType)
            {
                tmpBetData.odds = room.odds[i].odds;
                tmpBetData.odds_1 = room.odds[i].odds_1;
                tmpBetData.odds_2 = room.odds[i].odds_2;
                break;
            }
        }

        //特殊赔率取值
        for (int i = 0; i < room.specailOdds.Length; i++)
        {
            if (room.specailOdds[i].betType == betType)
            {
                for (int k = 0;
                    k < room.specailOdds[i].detail.Length;
                    k++)
                {
                    if (room.specailOdds[i].detail[k]
                            .specalNum == betNumber)
                    {
                        tmpBetData.odds =
                            room.specailOdds[i].detail[k]
                                .odds;
                        break;
                    }
                }

                break;
            }
        }

        tmpBetData.betType = betType;
        tmpBetData.betNumber = betNumber;
        tmpBetData.disc = disc;
        // The discounted amount below uses int.Parse, so an amount beyond int range throws there
        // even when long.Parse accepts it.
        tmpBetData.betJetton =
            long.Parse(betAmount) * room.multiple;

        //二合一的类型
        tmpBetData.betType_2 = betType2;

        float actualPoint = (int.Parse(betAmount) * room.multiple) -
                            (int.Parse(betAmount) * room.multiple) *
                            (disc / 10000f);
        tmpBetData.betActualJetton = (long) actualPoint;
        Debug.Log("当前传入服务器真实的钱数为：" + actualPoint);
        return tmpBetData;
    }

    //刷新余额
    public void hky()
    {
        // Shows the sn page and sends an empty balance-refresh request as JSON with
        // CMD_GAME_MESSAGE, "40" and sub-command 14; the reply is routed by OnGameMessage's case
        // 14 to OnRefreshBalance, which calls bas with the same page.
        PlayClickSound();
        PageManager.bax(PageManager.sn, false);
        LotteryProto.SC_SUBS_REFRESH_BALANCE proto =
            new LotteryProto.SC_SUBS_REFRESH_BALANCE();
        string
            reqMsg = JsonUtility.ToJson(proto);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "40",
            14, reqMsg);
    }

    //押注中
    IEnumerator WaitBetResult(
        LotteryProto.SC_SUBS_SEND_BET betResult)
    {
        // The spinners stay up for 3 seconds after a successful bet; then masks and spinners are
        // hidden, the panel is reset with BackOld and the result goes to the details page.
        yield return new WaitForSeconds(
            3f);

        imageMask.gameObject.SetActive(false);
        imageMaskS.gameObject.SetActive(false);
        rotary.SetActive(false);
        rotary.GetComponent<UISpriteAnimation>().Stop();
        rotaryS.SetActive(false);
        rotaryS.GetComponent<UISpriteAnimation>().Stop();

        allGame[currentItem].GetComponent<GameIDManager>()
            .BackOld();
        
        //结算单
        GameObject tmpDetail =
            PageManager.baw(PageManager.wb, mr.xm);
        // If the details page or its UILotteryDetailsPage is absent, the result is dropped without
        // an error.
        if (tmpDetail != null)
        {
            UILotteryDetailsPage detailError =
                tmpDetail.GetComponent<
                    UILotteryDetailsPage>();
            if (detailError != null)
            {
                detailError.RecvSubsSendBet(betResult);
            }
        }
    }

    public void hjw()
    {
        allGame[currentItem].GetComponent<GameIDManager>()
            .StopLastAmountAni();
    }

    //押注回来
    private void OnSendBet(
        LotteryProto.SC_SUBS_SEND_BET betResult)
    {
        // Results for other players are ignored here, because OnGameMessage passes on every bet
        // result that survives the sequence check.
        if (betResult.playerid !=
            Singleton<LoginManager>.GetInstance()
                .GetAccountBaseInfo().id)
        {
            Debug.Log("当前押注结果不是我押注的");
            return;
        }

        Debug.Log("接收到押注信息,开始等待三秒显示转盘：" + Time.realtimeSinceStartup);

        PageManager.bas(PageManager.sm);
        // On success the spinners and masks show at once, the keypad drops through hjp and the
        // coin labels take totalJetton, while WaitBetResult finishes 3 seconds later; on failure
        // the server's error text is shown through hko.
        if (betResult.isOk)
        {
            rotary.SetActive(true);
            rotary.GetComponent<UISpriteAnimation>().Play_FromAToBToBTransform(true);
            rotaryS.SetActive(true);
            rotaryS.GetComponent<UISpriteAnimation>().Play_FromAToBToBTransform(true);
            imageMask.gameObject.SetActive(true);
            imageMaskS.gameObject.SetActive(true);


            hjp();
            StartCoroutine(WaitBetResult(betResult));
            myCoin.text = CoinFormat.Grouped(betResult.totalJetton);
            myCoinS.text = CoinFormat.Grouped(betResult.totalJetton);
        }
        else
        {
            Debug.LogError("当前接收的错误信息为：" + betResult.error);
            hko(betResult.error);
        }
    }

    //切换玩法
    public void hjr(int mode)
    {
        PlayClickSound();
        allGame[currentItem].GetComponent<GameIDManager>()
            .SelectItem(mode);
    }

    /// <summary>
    /// The instance is set in Awake, so GetInstance and berb return null before this object wakes.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }

    //获得赔率
    public LotteryProto.roomOdds besp(int betType,
        int roomType)
    {
        // Returns the odds entry for betType in the first room of that type, or a new empty
        // roomOdds when the room or bet type is not found, so callers get an object rather than
        // null; hku does the same.
        LotteryProto.roomOdds tmpBetData =
            new LotteryProto.roomOdds();
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (roomType == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0;
                    j < gameStatus.roomLists[i].odds.Length;
                    j++)
                {
                    if (betType == gameStatus.roomLists[i]
                            .odds[j].betType)
                    {
                        tmpBetData =
                            gameStatus.roomLists[i]
                                .odds[j];
                        break;
                    }
                }

                break;
            }
        }

        return tmpBetData;
    }

    //检查每一局是否有异常(断线重连时跳过一局)
    private bool CheckLogicSeq(int logicSeq)
    {
        Debug.LogError("ISEQ:" + logicSeq + ":" + mLogicSeq);
        // Accepts a sequence equal to the stored one or up to 2 ahead: with 5 stored, 5, 6 or 7
        // pass and are stored. Anything else, such as 8 or 4, stores -1, sets the last heartbeat
        // send time 2 seconds ahead, asks the server to revert the game and tells the caller to
        // drop the message.
        if (mLogicSeq != logicSeq &&
            mLogicSeq != logicSeq - 1 &&
            mLogicSeq != logicSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" +
                           logicSeq + ":" + mLogicSeq);
            // While -1 is stored only sequences -1, 0 and 1 pass, so messages keep being dropped
            // until InitGameData reloads the sequence from gameStatus.
            mLogicSeq = -1;
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2);
            NetWorkManager.SendRevertGame();
            return true;
        }

        mLogicSeq = logicSeq;
        return false;
    }

    //打开直播画面
    private void OnOpenVideoS()
    {
        SwitchVideo(true);
    }

    //关闭直播画面
    private void OnCloseVideo()
    {
        SwitchVideo(false);
    }

    public void hjn()
    {
        // Same steps as beri.
        currentItem = 0;
        dropDown.value = currentItem;
        dropDownS.value = currentItem;
        InitGameData();
    }

    public void hjs(bool isOn)
    {
        // Same steps as bern.
        allGame[currentItem].GetComponent<GameIDManager>()
            .ChangeOportunity(isOn);
    }

    private void OnEnable()
    {
        // Button listeners last from enable to disable, while event subscriptions and mask
        // listeners last from Start to destroy; OnDisable undoes each line here.
        btnBack.GetComponent<Button>().onClick.AddListener(OnBackClick);
        btnBackS.GetComponent<Button>().onClick.AddListener(OnBackClick);
        closeVideo.onClick.AddListener(OnCloseVideo);
        openVideo.onClick.AddListener(OnOpenVideo);
        closeVideoS.onClick.AddListener(OnCloseVideoS);
        openVideoS.onClick.AddListener(OnOpenVideoS);
        refershCoin.onClick.AddListener(hky);
        refershCoinS.onClick.AddListener(hky);
    }

    private void OnRoomReload(int eventId, object data)
    {
        // Event 6 rebuilds data from the current room-enter body; existing panels are reused, as
        // InitGameData shows.
        InitGameData();
    }

    private void Update()
    {
        // Polls the dropdown of the active layout every frame and switches panels when its value
        // differs from currentItem.
        if (PlayerPrefs.GetInt("Screen") == 1)
        {
            if (currentItem != dropDown.value)
            {
                Debug.Log("当前的current:" +
                          currentItem);
                Debug.Log(
                    "当前的valeue:" + dropDown.value);
                btnReturnScend.gameObject.SetActive(false);
                // The old panel is hidden and reset and the keypad lowered unless the new entry
                // has the same game id and that id is not speace4D; 4D entries all share speace4D,
                // so moving among them still resets.
                if (
                    curGameId !=
                    record[
                        dropDown.value]
                    || curGameId ==
                    speace4D
                )
                {
                    allGame[currentItem].SetActive(false);
                    allGame[currentItem]
                        .GetComponent<GameIDManager>()
                        .BackOld();
                    hjp();
                }

                if (curGameId !=
                    speace4D
                    ||
                    curGameId ==
                    2
                    ||
                    curGameId ==
                    1)
                {
                    ButtonConbet.gameObject.SetActive(
                        true);
                }

                // record must hold an entry at the dropdown index; the new panel is activated only
                // after currentItem and curGameId move to it.
                currentItem =
                    dropDown.value;
                curGameId =
                    record[
                        dropDown.value];
                allGame[currentItem]
                    .SetActive(true);
                Debug.Log(
                    "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
            }
        }
        else
        {
            if (currentItem != dropDownS.value)
            {
                // The vertical branch also hides the vertical keypad's ADD and amount parts
                // through hjy and hjz before switching.
                btnReturnScendS.gameObject.SetActive(false);
                hjy(false);
                hjz(false);

                if (
                    curGameId !=
                    record[dropDownS.value]
                    || curGameId ==
                    speace4D
                )
                {
                    allGame[currentItem].SetActive(false);
                    allGame[currentItem]
                        .GetComponent<GameIDManager>()
                        .BackOld();
                    hjp();
                }

                if (curGameId !=
                    speace4D
                    ||
                    curGameId ==
                    1
                    ||
                    curGameId ==
                    2
                )
                {
                    ButtonConbetS.gameObject.SetActive(
                        true);
                }

                currentItem =
                    dropDownS.value;
                curGameId =
                    record[
                        dropDownS.value];
                allGame[currentItem]
                    .SetActive(true);
            }
        }
    }

    //点击上面的按钮，下面回复原状
    public void hjp()
    {
        // Same steps as berk; OnSendBet and Update call it to drop the keypad.
        if (keyData != a.down)
        {
            keyData = a.down;
            keysObj.GetComponent<RectTransform>()
                .DOAnchorPosY(-195f, 0.5f, false);
            keysObjS.GetComponent<RectTransform>()
                .DOAnchorPosY(-251, 0.5f, false);
        }
    }

    private void OnReconnect(int eventId, object data)
    {
        ClientProto.SC_CMD_ROOM_ENTER_body Body =
            Singleton<LobbyManager>.GetInstance()
                .RoomEnterBody();
        if (Body == null)
        {
            return;
        }

        ClientProto.FixRoomInfo roomInfo =
            Body.roomInfo;
        gameStatus =
            JsonUtility
                .FromJson<LotteryProto.SC_SUBS_GAME_STATUS>(
                    roomInfo.fixRoomPrivate);

        // A reconnect with the same nonzero sequence is treated as current and skips the rebuild;
        // gameStatus has already been replaced from the body above either way.
        if (Body.isReconnect &&
            gameStatus.logicSeq != 0 &&
            gameStatus.logicSeq ==
            mLogicSeq)
        {
            return;
        }

        Debug.Log("断线重连+++++++++++++");
        InitGameData();
    }

    public void hkh(
        int gameId)
    {
        // Opens a game by id: ids below 3 map to speace4D and preset currentItem to 1, which stays
        // if no record entry matches. The first matching record index sets currentItem and both
        // dropdown values together, so Update sees no change; with record [14, 1, 1, 1], id 1
        // selects index 1.
        if (gameId < 3)
        {
            currentItem = 1;
            curGameId = speace4D;
        }
        else
        {
            curGameId = gameId;
        }

        for (int i = 0; i < record.Count; i++)
        {
            if (curGameId == record[i])
            {
                dropDown.value = i;
                dropDownS.value = i;
                currentItem = i;
                break;
            }
        }

        allGame[currentItem].SetActive(true);
        gamePage.SetActive(true);
        gamePageS.SetActive(true);
        ButtonConbet.gameObject.SetActive(true);
        ButtonConbetS.gameObject.SetActive(true);
    }

    public void besc(
        int gameId)
    {
        // Same steps as hkh.
        if (gameId < 3)
        {
            currentItem = 1;
            curGameId = speace4D;
        }
        else
        {
            curGameId = gameId;
        }

        for (int i = 0; i < record.Count; i++)
        {
            if (curGameId == record[i])
            {
                dropDown.value = i;
                dropDownS.value = i;
                currentItem = i;
                break;
            }
        }

        allGame[currentItem].SetActive(true);
        gamePage.SetActive(true);
        gamePageS.SetActive(true);
        ButtonConbet.gameObject.SetActive(true);
        ButtonConbetS.gameObject.SetActive(true);
    }

    //押注金额计算方式
    public void besv(GameObject panel, List<LotteryProto.oneBet> bets)
    {
        // An empty list hides the panel and leaves its texts unchanged.
        if (bets.Count == 0)
        {
            panel.SetActive(false);
            return;
        }

        // Totals face and actual amounts and shows their difference as the discount: bets of
        // 200/140 and 100/90 give 300, 70 and 230. All three labels are sized by the face total
        // through hlc.
        long price = 0;
        long actualPrice = 0;
        if (bets.Count > 0)
        {
            for (int i = 0; i < bets.Count; i++)
            {
                price += bets[i].betJetton;
                actualPrice += bets[i].betActualJetton;
            }
        }

        panel.SetActive(true);
        panel.transform.Find("TextNum").GetComponent<Text>().text =
            CoinFormat.Grouped(price);
        panel.transform.Find("TextDis").GetComponent<Text>().text =
            CoinFormat.Grouped(price - actualPrice);
        panel.transform.Find("TextSubtotal").GetComponent<Text>().text
            = CoinFormat.Grouped(actualPrice);
        hlc(panel.transform.Find("TextNum").GetComponent<Text>(),
            price);
        hlc(panel.transform.Find("TextDis").GetComponent<Text>(),
            price);
        hlc(panel.transform.Find("TextSubtotal")
            .GetComponent<Text>(), price);
    }

    //获取Odds的内容
    public LotteryProto.roomOdds hku(int betType, int roomType)
    {
        // Same lookup as besp.
        LotteryProto.roomOdds tmpBetData =
            new LotteryProto.roomOdds();
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (roomType == gameStatus.roomLists[i].roomType)
            {
                for (int j = 0;
                    j < gameStatus.roomLists[i].odds.Length;
                    j++)
                {
                    if (betType == gameStatus.roomLists[i]
                            .odds[j].betType)
                    {
                        tmpBetData =
                            gameStatus.roomLists[i]
                                .odds[j];
                        break;
                    }
                }

                break;
            }
        }

        return tmpBetData;
    }

    //押注结果计算
    public void hla(GameObject panel, List<LotteryProto.oneBet> bets)
    {
        // Same steps as besv.
        if (bets.Count == 0)
        {
            panel.SetActive(false);
            return;
        }

        long price = 0;
        long actualPrice = 0;
        if (bets.Count > 0)
        {
            for (int i = 0; i < bets.Count; i++)
            {
                price += bets[i].betJetton;
                actualPrice += bets[i].betActualJetton;
            }
        }

        panel.SetActive(true);
        panel.transform.Find("TextNum").GetComponent<Text>().text =
            CoinFormat.Grouped(price);
        panel.transform.Find("TextDis").GetComponent<Text>().text =
            CoinFormat.Grouped(price - actualPrice);
        panel.transform.Find("TextSubtotal").GetComponent<Text>().text
            = CoinFormat.Grouped(actualPrice);
        hlc(panel.transform.Find("TextNum").GetComponent<Text>(),
            price);
        hlc(panel.transform.Find("TextDis").GetComponent<Text>(),
            price);
        hlc(panel.transform.Find("TextSubtotal")
            .GetComponent<Text>(), price);
    }

    public void hjv()
    {
        // Same steps as berq.
        PlayClickSound();
        Debug.Log("提交 所有押注：" + Time.realtimeSinceStartup);
        allGame[currentItem].GetComponent<GameIDManager>()
            .SendMsgBuyOld();
    }

    public double
        beso(int betType,
            string number)
    {
        // Looks up special odds for number under betType in the room whose type equals curGameId,
        // scaled by 1/10000, so a stored 95000 returns 9.5. Returns 0 when no room, bet type or
        // number matches; for 4D panels curGameId is speace4D, so room type 1 or 2 is searched.
        double odds = 0;
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (curGameId ==
                gameStatus.roomLists[i].roomType)
            {
                for (int j = 0;
                    j < gameStatus.roomLists[i].specailOdds.Length;
                    j++)
                {
                    if (betType == gameStatus.roomLists[i]
                            .specailOdds[j].betType)
                    {
                        for (int k = 0;
                            k < gameStatus.roomLists[i]
                                .specailOdds[j].detail
                                .Length;
                            k++)
                        {
                            if (number == gameStatus.roomLists[i]
                                    .specailOdds[j]
                                    .detail[k].specalNum)
                            {
                                odds = gameStatus.roomLists[i]
                                              .specailOdds[j]
                                              .detail[k]
                                              .odds /
                                      10000f;
                                break;
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }

        return odds;
    }

    public double
        hkt(int betType,
            string number)
    {
        // Same lookup as beso.
        double odds = 0;
        for (int i = 0; i < gameStatus.roomLists.Length; i++)
        {
            if (curGameId ==
                gameStatus.roomLists[i].roomType)
            {
                for (int j = 0;
                    j < gameStatus.roomLists[i].specailOdds.Length;
                    j++)
                {
                    if (betType == gameStatus.roomLists[i]
                            .specailOdds[j].betType)
                    {
                        for (int k = 0;
                            k < gameStatus.roomLists[i]
                                .specailOdds[j].detail
                                .Length;
                            k++)
                        {
                            if (number == gameStatus.roomLists[i]
                                    .specailOdds[j]
                                    .detail[k].specalNum)
                            {
                                odds = gameStatus.roomLists[i]
                                              .specailOdds[j]
                                              .detail[k]
                                              .odds /
                                      10000f;
                                break;
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }

        return odds;
    }

    //添加子玩法的字段
    private void AddGameOption(int roomType)
    {
        // Room types 3 to 14 map to fixed labels; any other type keeps the single-space label and
        // goes to the 4D branch below.
        string optionName = " ";
        switch (roomType)
        {
            case 3:
                optionName = "COLOK JITU";
                break;
            case 4:
                optionName = "COLOK BEBAS";
                break;
            case 5:
                optionName = "COLOK BEBAS 2D";
                break;
            case 6:
                optionName = "COLOK NAGA";
                break;
            case 7:
                optionName = "SHIO";
                break;
            case 8:
                optionName = "TENGAH TEPI";
                break;
            case 9:
                optionName = "DASAR";
                break;
            case 10:
                optionName = "50-50";
                break;
            case 11:
                optionName = "SILANG HOMO";
                break;
            case 12:
                optionName = "KEMBANG KEMPIS";
                break;
            case 13:
                optionName = "KOMBINASI";
                break;
            case 14:
                optionName = "QUICK BET";
                break;
        }

        // The 4D branch adds its group once: the first call adds the play-mode label (4D/3D/2D for
        // speace4D 1, the SPECIAL label for 2) and the two KOMBINASI labels, recording speace4D
        // three times to keep record aligned. A later 4D room type finds "2D KOMBINASI", sets
        // oneAndTwo and adds nothing.
        if (optionName == " " || (roomType == 1 && roomType == 2))
        {
            if (options.Contains("2D KOMBINASI"))
            {
                oneAndTwo = true;
                return;
            }

            if (speace4D == 1)
            {
                options.Add("4D/3D/2D");
                record.Add(speace4D);
                Debug.Log("11111111111");
            }
            else if (speace4D == 2)
            {
                options.Add("4D/3D/2D SPECIAL");
                record.Add(speace4D);
                Debug.Log("222222222222");
            }

            options.Add("4D/3D/2D KOMBINASI");
            options.Add("2D KOMBINASI");
            record.Add(speace4D);
            record.Add(speace4D);
        }
        else if (optionName != " ")

        {
            // Other types add one label and one record entry, keeping both lists the same length.
            options.Add(optionName);
            record.Add(roomType);
        }
    }

    public void hka()
    {
        // Handler for the horizontal mask button registered in Start: hides both masks and the
        // current panel's mask.
        imageMask.SetActive(false);
        imageMaskS.SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>()
            .HideMask();
    }

    public void beru(bool isShow)
    {
        // Same as hjz.
        keysObjS.GetComponent<UIGame40Keys>().RefreshAmount(isShow);
    }

    //打开直播
    private void OnOpenVideo()
    {
        SwitchVideo(true);
    }

    public void hjz(bool isShow)
    {
        // Only the vertical keypad has RefreshAmount called; the horizontal one is untouched.
        keysObjS.GetComponent<UIGame40Keys>().RefreshAmount(isShow);
    }

    public void hju()
    {
        // Shows the vertical mask and starts the current panel's amount animation; berp does the
        // same.
        imageMaskS.gameObject.SetActive(true);
        allGame[currentItem].GetComponent<GameIDManager>()
            .SetAmountAni();
    }

    private void OnGameMessage(int eventId, object data)
    {
        // data must be a LotteryEvent or the cast throws. Sub-commands 1 and 14 pass through
        // CheckLogicSeq first, 12 skips it, and any other sub-command does nothing.
        LotteryEvent tmpRsponse = (LotteryEvent) data;

        bool isSkip = false;
        Debug.Log("显示当前的CMD" + tmpRsponse.subCmd);
        switch (tmpRsponse.subCmd)
        {
            case 1:
                isSkip = CheckLogicSeq(tmpRsponse.sendBet.logicSeq);
                break;
            case 12:
                break;
            case 14:
                isSkip = CheckLogicSeq(tmpRsponse.refreshBalance.logicSeq);
                break;
        }

        if (isSkip)
        {
            return;
        }

        switch (tmpRsponse.subCmd)
        {
            case 1:
                OnSendBet(tmpRsponse.sendBet);
                break;
            case 12:
                OnBackLobby(tmpRsponse.roomBackLobby);
                break;
            case 14:
                OnRefreshBalance(tmpRsponse.refreshBalance);
                break;
        }
    }

    private void OnBackClick()
    {
        // Returns from a panel to the game list: hides and resets the panel, snaps both keypads
        // down without a tween and marks keyData down so the next raise tweens again, shows the
        // small game pages and hides the game pages and both ButtonConbet buttons.
        PlayClickSound();

        allGame[currentItem].SetActive(false);
        allGame[currentItem].GetComponent<GameIDManager>()
            .BackOld();
        keyData = a.down;
        keysObj.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(
                keysObj.GetComponent<RectTransform>()
                    .anchoredPosition.x, -195);
        keysObjS.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(
                keysObj.GetComponent<RectTransform>()
                    .anchoredPosition.x, -251);
        smallGamePage.gameObject.SetActive(true);
        smallGamePageS.gameObject.SetActive(true);
        gamePage.SetActive(false);
        gamePageS.SetActive(false);
        ButtonConbet.gameObject.SetActive(false);
        ButtonConbetS.gameObject.SetActive(false);
    }

    public void berp()
    {
        // Same steps as hju.
        imageMaskS.gameObject.SetActive(true);
        allGame[currentItem].GetComponent<GameIDManager>()
            .SetAmountAni();
    }
}
