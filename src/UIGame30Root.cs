/*
 * Drives the screen of a five-card poker game in which each control and display exists twice, once
 * under a portrait root and once under a landscape root (fields ending in S), and most handlers
 * update both. Player actions are turned into JSON requests that go out through PageManager.bbb
 * under game id "30" with a sub-id per request, and server replies are drawn back onto the cards
 * and the paytable. The set of held card positions in myCard is shared: holdCard toggles it, and
 * UpdateHandCards repaints only positions not in it. cardWinType is shared by the win banner and
 * the paytable highlight, with 0 meaning no winning hand.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using JokerPokerProto;
using ClientProto;

public partial class UIGame30Root : MonoBehaviour
{
    #region sprite

    [SerializeField]
    private Sprite[] dealOrDraw;//0 Draw 1 Deal

    [SerializeField]
    private Sprite[] txtType;//牌型
    [SerializeField]
    private Sprite[] btnCirlImag;

    /// <summary>
    /// Card face sprites. A card value v is drawn from slot (v / 16) * 13 + v % 16, and the value
    /// 66 uses slot 53.
    /// </summary>
    [SerializeField]
    public Sprite[] bigCard;
    /// <summary>
    /// Smaller card faces. Slots run one lower than in bigCard for the same value, and the value 66
    /// uses slot 52.
    /// </summary>
    [SerializeField]
    private Sprite[] smlCard;

    [SerializeField]
    private Sprite[] ratioNum;//卡片面额和倍数周围数字
    [SerializeField]
    private Sprite[] bounsRew;//奖金字体
    [SerializeField]
    private Sprite[] musicImg;

    #endregion sprite

    #region   Audio

    [SerializeField]
    private AudioSource mEffectAudioSource;
    [SerializeField]
    private AudioClip m4kAudioClip;
    [SerializeField]
    private AudioClip m5kAudioClip;
    [SerializeField]
    private AudioClip mRoyalFlushAudioClip;
    [SerializeField]
    private AudioClip mStrFlushAudioClip;
    [SerializeField]
    private AudioClip mHappyRoyalAudioClip;

    #endregion

    #region GameObject


    [SerializeField]
    private GameObject testObj;

    [SerializeField]
    private GameObject[] cardArry;
    [SerializeField]
    private Image[] clickCard;
    [SerializeField]
    private Image[] reciveCard;

    #endregion

    #region Button

    [SerializeField]
    private Button send;
    [SerializeField]
    private Button closeBtn;
    [SerializeField]
    private Button openBtn;
    [SerializeField]
    private Button emptyBtn;

    #endregion

    #region Text

    [SerializeField]
    private Text sendTxt;
    [SerializeField]
    private Text reciveTxt;
    [SerializeField]
    private Text cardTypeTxt;

    #endregion

    #region 竖版Button

    [SerializeField]
    private Text textName;
    [SerializeField]
    private Text textMoney;
    [SerializeField]
    private Text roomId;
    [SerializeField]
    private Text roomP;
    [SerializeField]
    private Image headImg;
    [SerializeField]
    private Button lobby;
    [SerializeField]
    private Button cashier;
    [SerializeField]
    private Button btnGmable;
    [SerializeField]
    private Button dealOrDrw;
    [SerializeField]
    private Button changeOdds;
    [SerializeField]
    private Button maxOdds;
    [SerializeField]
    private Button saveBtn;
    [SerializeField]
    private Button refreshCoin;
    [SerializeField]
    private Button openBtnMusic;
    [SerializeField]
    private Button openRule;
    [SerializeField]
    private Button[] fiveHold;
    [SerializeField]
    private Button[] fiveHoldBtn;
    [SerializeField]
    private FiveJokerAmountManager JokerpotBoun;
    [SerializeField]
    private FiveJokerAmountManager winBigBouns;
    [SerializeField]
    private GameObject BigBouns;//大顶奖的时候出现的物体 包含当前界面透明mask和爆炸光效
    [SerializeField]
    private GameObject changeTitle;//中间显示win的牌型
    [SerializeField]
    private GameObject winRayol;//win时候的游离光点
    [SerializeField]
    private GameObject winCardType;//承载win结果的物体
    #endregion

    #region 全局变量

    [SerializeField]
    private GameObject animMask;
    [SerializeField]
    private GameObject oddsContainer;
    [SerializeField]
    private GameObject oddsScroll;
    [SerializeField]
    private GameObject betOddsPerfbe;

    [SerializeField]
    private GameObject viewMode;

    [SerializeField]
    private GameObject[] cardTypeOdds;

    [SerializeField]
    private GameObject horizontalRoot;
    [SerializeField]
    private GameObject verticalRoot;

    /// <summary>
    /// Holds running count-up tweens. KillCountTween is the per-item action for stopping them.
    /// </summary>
    private List<Tween> mCountJumpTweenLst;
    #endregion

    #region 数据内容变量

    private bool IsPlayBGEffectSound = true;
    /// <summary>
    /// Base payout per hand type, in the same order as the cardTypeOdds and cardTypeOddsS rows.
    /// RefreshOddsNum multiplies each entry by myOdds. The array length (12) must match the row
    /// count, or the loop reads past the rows.
    /// </summary>
    private int[] Ratio = { 1, 1, 3, 5, 7, 10, 10, 60, 120, 200, 500, 500 };
    /// <summary>
    /// SetODClickBtn only wires the odds buttons while this value casts to 0.
    /// </summary>
    public SeatRole state = SeatRole.None;
    private bool isDeal = false;//标记是否进入deal流程
    private bool isAnimScend = false;//标记第二次进入deal流程

    private bool musicD = false;//标记开关音乐按钮 初始音乐是开启的

    private GameState mGameState;//标记此时的流程

    private bool mCardR = true;//标记是否开启卡牌摆动
    private bool animaEnd;//标记是否有动画正在进程

    private long myGambleCount;//记录玩家博奕次数
    private long myMoney;//玩家剩余钱
    private long myWinCoin;// 玩家中奖金额
    private int cardWinType = 0;//这局玩家的牌型
    private bool openOdd = false;//记录是通过点击卡片进入GrambleBtn的还是 老虎处进入Gamble的
    private bool cardRot = true;//标记卡牌是否处于翻转状态
    private int myOdds = 1;//倍数
    private GameObject mGamble;
    /// <summary>
    /// Holds card positions 0 to 4, not card values, because holdCard and UpdateHandCards test it
    /// by index.
    /// </summary>
    private List<int> myCard = new List<int>();//自己手中牌
    /// <summary>
    /// The card list sent with a GM request. ShowGmResult clears it once the reply has been drawn.
    /// </summary>
    private List<int> sendCard = new List<int>();//自己选择的Gamble牌
    private List<int> betArry = new List<int>();//Gamble下注记录牌

    private int localStart;//标记分出来的进本倍场 低倍场 高倍场
    private int onlineStart;//标记房间号
    /// <summary>
    /// DivideByRoomType divides by this value, so it must stay non-zero. It starts at 1, which
    /// leaves amounts unchanged.
    /// </summary>
    private int curRoomType = 1;//标记进入的是本倍场 低倍场 高倍场

    private int mLogicSeq;//记录此局返回的编号
    private float times = 10f;//标记GM的时间

    private int startN = 123456;
    private bool judge5joker = false;//标记是否判断了jokerpot数值
    private PlayerInfo myPlayer = new PlayerInfo();

    private static UIGame30Root _instance;

    private int index1 = 0;
    private int index2;

    private Tweener mTablePotChange;

    #endregion

    #region 横版Button
    [SerializeField]
    private Text textNameS;
    [SerializeField]
    private Text textMoneyS;
    [SerializeField]
    private Text roomIdS;
    [SerializeField]
    private Text roomPS;
    [SerializeField]
    private Image headImgS;
    [SerializeField]
    private Button lobbyS;
    [SerializeField]
    private Button cashierS;
    [SerializeField]
    private Button btnGmableS;
    [SerializeField]
    private Button dealOrDrwS;
    [SerializeField]
    private Button changeOddsS;
    [SerializeField]
    private Button maxOddsS;
    [SerializeField]
    private Button saveBtnS;
    [SerializeField]
    private Button refreshCoinS;
    [SerializeField]
    private Button openBtnMusicS;
    [SerializeField]
    private Button openRuleS;
    [SerializeField]
    private Button[] fiveHoldS;
    [SerializeField]
    private Button[] fiveHoldBtnS;
    [SerializeField]
    private FiveJokerAmountManager JokerpotBounS;
    [SerializeField]
    private FiveJokerAmountManager winBigBounsS;
    [SerializeField]
    private GameObject BigBounsS;//大顶奖的时候出现的物体 包含当前界面透明mask和爆炸光效
    [SerializeField]
    private GameObject changeTitleS;//中间显示win的牌型
    [SerializeField]
    private GameObject winRayolS;//win时候的游离光点
    [SerializeField]
    private GameObject winCardTypeS;//承载win结果的物体
    #endregion

    #region 全局变量
    [SerializeField]
    private GameObject animMaskS;//横版出现在窗口背后的黑遮罩层
    [SerializeField]
    private GameObject oddsContainerS;//横版出现的改变倍数的滑动窗
    [SerializeField]
    private GameObject oddsScrollS;
    [SerializeField]
    private GameObject betOddsPerfbeS;//横版的倍数滑动窗装载的按钮内容

    [SerializeField]
    private GameObject viewModeS;//横版加载的按住鼠标的提示

    [SerializeField]
    private GameObject[] cardTypeOddsS;

    #endregion

    #region 动画节点

    public bool AnimaEnd
    {
        get { return animaEnd; }
        set { animaEnd = value; }
    }

    private bool IsAnimaEnd()
    {
        return animaEnd;
    }

    private static void KillTween(Tween tween)
    {
        // Passing false to DOTween's Kill stops the tween where it is, without first jumping it to
        // its end values.
        tween.Kill(false);
    }

    private static void KillCountTween(Tween tween)
    {
        tween.Kill(false);
    }

    #endregion

    #region Button

    /// <summary>
    /// 循环按钮二次确认响应事件
    /// </summary>
    private void DoGmSendMsg()
    {
        // Packs the chosen cards into a GM request and sends it under sub-id 16. The reply is
        // drawn by ShowGmResult.
        CS_SUBS_GM_MESSAGE mGMPlayer = new CS_SUBS_GM_MESSAGE();
        mGMPlayer.wantCardList = sendCard.ToArray();
        string jsonGMPlayer = JsonUtility.ToJson(mGMPlayer);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "30", 16, jsonGMPlayer);
    }

    /// <summary>
    /// 发送进入Gamble的消息
    /// </summary>
    private void SendEnterGamble()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        // Asks the server to start the gamble round, staking the current win amount under sub-id
        // 12. The long win amount is narrowed to int for the iBet field.
        CS_SUBS_GAME_START mGamblePlayer = new CS_SUBS_GAME_START();
        mGamblePlayer.iBet = (int)myWinCoin;
        Debug.Log("进入GAMBLE 发送的钱为:" + myWinCoin);
        string jsonGamble = JsonUtility.ToJson(mGamblePlayer);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "30", 12, jsonGamble);
    }

    /// <summary>
    /// 改变增额倍数的功能按钮
    /// </summary>
    private void SetODClickBtn(bool enable)
    {
        // Adds the two listeners only when enabling while the seat role casts to 0. Any other
        // state, or a false argument, removes them, so the odds buttons stop responding.
        if (enable && (int)state == 0)
        {
            changeOdds.onClick.AddListener(OnClickChangeOdds);
            maxOdds.onClick.AddListener(OnClickMaxOdds);

        }
        else
        {
            changeOdds.onClick.RemoveListener(OnClickChangeOdds);
            maxOdds.onClick.RemoveListener(OnClickMaxOdds);
        }
    }

    /// <summary>
    /// 点击退出这个界面的按钮弹出询问框
    /// </summary>
    private void CheckExitToast()
    {
        // Shows an OK/Cancel box whose result goes to OPenBiWhe, which does the actual return to
        // the lobby. Nothing is shown if the page lacks a UIMessageBoxPage.
        GameObject mGlob = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage mCutToastP = mGlob.GetComponent<UIMessageBoxPage>();
        if (mCutToastP != null)
        {
            mCutToastP.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE),
                OPenBiWhe
                );
        }
    }
    #endregion

    #region
    /// <summary>
    /// 选择最后一档下注并打开倍数
    /// </summary>
    private void SelectLastBet()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_GAME_coinend));
        // Index Count - 1 picks the last entry of betArry. With an empty list this passes -1 to
        // both calls.
        StartChangeOdds(betArry.Count - 1);
        OverChangeOdds(betArry.Count - 1);
        // Set before the odds view opens, so later code can tell that this route, and not a card
        // click, led into it.
        openOdd = true;
        OnClickChangeOddsS();
    }
    #endregion

    #region
    /// <summary>
    /// 刷新钱币的按钮
    /// </summary>
    private void RefreshCoin()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetPokerSFX(SFXPoker.FivePoker_CLICK));
        // Shows the sm page, then requests a coin refresh under sub-id 18 that carries the current
        // win amount.
        PageManager.bax(PageManager.sm, false);

        CS_SUBS_GAME_START mPlayerRef = new CS_SUBS_GAME_START();
        mPlayerRef.iBet = (int)myWinCoin;
        Debug.Log("发送刷新钱币的消息");
        string jsonPlayerRef = JsonUtility.ToJson(mPlayerRef);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "30", 18, jsonPlayerRef);
    }

    /// <summary>
    /// 按房间倍场换算金额
    /// </summary>
    private long DivideByRoomType(long amount)
    {
        // Integer division truncates. For example, with curRoomType 2, both 250 and 251 give 125.
        return amount / curRoomType;
    }

    #endregion

    #region

    /// <summary>
    /// 五卡中的一张卡的Hold按钮事件处理
    /// </summary>
    /// <param name="index"></param>
    private void holdCard(int index)
    {
        // Toggles whether a position is held. Releasing it moves both layouts' cards down to y
        // -26, hides the ImageC marker and shows the per-card hold button again. Holding it raises
        // the cards to y -10, shows the marker and hides that button. The short 0.1 s tweens give
        // the lift and drop.
        if (myCard.Contains(index))
        {
            myCard.Remove(index);
            fiveHold[index].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHold[index].GetComponent<Image>().enabled = false;
            ShortcutExtensions.DOLocalMoveY(fiveHold[index].transform, -26, 0.1f, false);

            fiveHoldS[index].transform.Find("ImageC").gameObject.SetActive(false);
            fiveHoldS[index].GetComponent<Image>().enabled = false;
            ShortcutExtensions.DOLocalMoveY(fiveHoldS[index].transform, -26, 0.1f, false);
            Debug.Log("隐藏hold 放下卡牌");
            fiveHoldBtn[index].gameObject.SetActive(true);
            fiveHoldBtnS[index].gameObject.SetActive(true);
        }
        else
        {
            myCard.Add(index);
            fiveHold[index].transform.Find("ImageC").gameObject.SetActive(true);
            fiveHold[index].GetComponent<Image>().enabled = true;
            ShortcutExtensions.DOLocalMoveY(fiveHold[index].transform, -10, 0.1f, false);

            fiveHoldS[index].transform.Find("ImageC").gameObject.SetActive(true);
            fiveHoldS[index].GetComponent<Image>().enabled = true;
            ShortcutExtensions.DOLocalMoveY(fiveHoldS[index].transform, -10, 0.1f, false);
            Debug.Log("显示hold 抬起卡牌");
            fiveHoldBtn[index].gameObject.SetActive(false);
            fiveHoldBtnS[index].gameObject.SetActive(false);
        }
    }
    #endregion

    #region


    /// <summary>
    /// 展示窗口赢时的牌型
    /// </summary>
    private void ShowWinCardType()
    {
        // Type 0 means no winning hand, so nothing changes. Types 1 to 12 pick a banner sprite,
        // and they pick paytable row cardWinType - 1, so type 5 highlights row 4.
        if (cardWinType != 0)
        {
            winCardType.transform.Find("WIN").GetComponent<Image>().sprite = txtType[cardWinType];
            // Type 12 hides the banner's frame and uses the larger 805 by 212 text box. Every
            // other type keeps the frame and uses 593 by 78.
            if (cardWinType == 12)
            {
                winCardType.GetComponent<Image>().enabled = false;
                winCardType.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(805f, 212f);
            }
            else
            {
                winCardType.GetComponent<Image>().enabled = true;
                winCardType.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(593f, 78f);
            }

            // The paytable row's outline and marker image show only while isDeal is false, so the
            // winning row is highlighted outside the deal flow and cleared during it.
            cardTypeOdds[cardWinType - 1].transform.Find("name").GetComponent<Outline>().enabled = !isDeal;
            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Outline>().enabled = !isDeal;
            cardTypeOdds[cardWinType - 1].transform.Find("Image").gameObject.SetActive(!isDeal);
        }
    }
    #endregion

    #region

    /// <summary>
    /// 本轮循环遍历五张牌对应Hold的处理情况，true的显示抬起，false的显示放下
    /// </summary>
    /// <param name="heldCards"></param>
    /// <param name="handCards"></param>
    private void MarkHeldCards(int[] heldCards, int[] handCards)
    {
        // Compares each held card against the whole hand. A card found in the hand is placed at y
        // -15 with its hold image enabled, and the inner loop stops. A card missing from the hand
        // is noticed only at the last index, where it drops to y -26 and its face is tinted grey
        // (0.57). Position i in heldCards selects fiveHold[i], so heldCards must be no longer than
        // fiveHold.
        for (int i = 0; i < heldCards.Length; i++)
        {
            for (int j = 0; j < handCards.Length; j++)
            {
                if (heldCards[i] == handCards[j])
                {
                    fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                        fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -15);
                    fiveHold[i].GetComponent<Image>().enabled = true;
                    break;
                }
                else if (j == handCards.Length - 1 && heldCards.Length < 6)
                {
                    fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(
                        fiveHold[i].transform.GetComponent<RectTransform>().anchoredPosition.x, -26);
                    fiveHold[i].transform.Find("poker").GetComponent<Image>().color = new Color(0.57f, 0.57f, 0.57f, 1f);
                }
            }
        }
    }

    #endregion

    #region
    /// <summary>
    /// 执行返回大厅
    /// </summary>
    void OPenBiWhe(MessageBoxResult result)
    {
        // The message box page is closed whatever the answer. The lobby steps below run only for
        // OK and end by sending a back-to-lobby request with cmd 32 directly through
        // NetWorkManager.
        PageManager.bas(PageManager.zt());
        if (result == MessageBoxResult.OK)
        {
            PageManager.bax(PageManager.sm, false);
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_5Joker);
            Singleton<GameManager>.GetInstance().bfm("30");

            ClientProto.CS_CMD_ROOM_BACKLOBBY a = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
            a.cmd = 32;

            string jsonWant = JsonUtility.ToJson(a);
            NetWorkManager.Send(jsonWant, false);
        }
    }
    #endregion

    #region
    /// <summary>
    /// 显示或隐藏五张牌上的按钮
    /// </summary>
    private void SetCardButtonsActive(bool active)
    {
        // Acts only on the portrait cards. The landscape cards in fiveHoldS are not touched here.
        for (int i = 0; i < 5; i++)
        {
            fiveHold[i].transform.Find("Button").gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// 按当前倍数刷新横竖版牌型赔率
    /// </summary>
    private void RefreshOddsNum()
    {
        // Animates every payout figure in both layouts to Ratio[i] times myOdds over 0.5 s. For
        // example, with myOdds 5, row 7 goes to 60 × 5 = 300.
        for (int i = 0; i < Ratio.Length; i++)
        {
            MoneyNumJump(Ratio[i] * myOdds, cardTypeOdds[i].transform.Find("num").GetComponent<Text>(), false, true, null, -1, false, 0.5f);
            MoneyNumJump(Ratio[i] * myOdds, cardTypeOddsS[i].transform.Find("num").GetComponent<Text>(), false, true, null, -1, false, 0.5f);
        }
    }
    #endregion


    #region

    /// <summary>
    /// 将返回的服务器最后牌组加载显示
    /// </summary>
    /// <param name="message"></param>
    private void ShowGmResult(SC_SUBS_GM_MESSAGE message)
    {
        Debug.Log("接收GM的结果+++++++++++++");

        // Builds a space-separated list of the returned card values for the debug text and sets
        // each reciveCard slot's sprite. For value 18, for example: (18 / 16) × 13 + 18 % 16 - 1 =
        // 14.
        string cardsText = null;
        for (int i = 0; i < message.keyCardList.Length; i++)
        {
            cardsText = cardsText + " " + message.keyCardList[i];
            if (message.keyCardList[i] == 66)
            {
                reciveCard[i].sprite = smlCard[52];
            }
            else
            {
                reciveCard[i].sprite = smlCard[(message.keyCardList[i] / 16) * 13 + (message.keyCardList[i] % 16) - 1];
            }
        }

        // The banner sprite comes straight from the reply's cardType, and the banner is shown
        // without the size and highlight changes that ShowWinCardType makes.
        winCardType.transform.Find("WIN").GetComponent<Image>().sprite = txtType[message.cardType];
        winCardType.SetActive(true);
        sendCard.Clear();
        reciveTxt.text = "RECIVE : /n" + cardsText;
        cardTypeTxt.text = "CardType : /n" + message.cardType;
    }
    #endregion

    #region

    /// <summary>
    /// 更新五张显示牌的样式
    /// </summary>
    /// <param name="cards"></param>
    private void UpdateHandCards(int[] cards)
    {
        // A null array leaves the cards as they are. A non-null array must have at least five
        // entries, because positions 0 to 4 are read.
        if (cards == null)
        {
            return;
        }
        for (int i = 0; i < 5; i++)
        {
            // Held positions keep their current face. Only replaced positions take the new value,
            // so holdCard must have updated myCard before this runs.
            if (!myCard.Contains(i))
            {
                if (cards[i] == 66)
                {
                    Debug.Log("是大王派");
                    fiveHold[i].transform.Find("poker").GetComponent<Image>().sprite = bigCard[53];
                }
                else
                {
                    // For value 18, for example: (18 / 16) × 13 + 18 % 16 = 15, one slot higher
                    // than the smlCard mapping for the same value.
                    fiveHold[i].transform.Find("poker").GetComponent<Image>().sprite = bigCard[(cards[i] / 16) * 13 + (cards[i] % 16)];
                }
            }
        }
    }
    #endregion

    #region

    /// <summary>
    /// Horizontal refreshes the jackpot display and Vertical runs the landscape-to-portrait
    /// handling. Any other mode does nothing. OnWhirlSwitch below behaves the same way.
    /// </summary>
    private void OnWhirlChanged(UIWhirlScp.EN_WhirlForward mode)
    {
        if (mode == UIWhirlScp.EN_WhirlForward.Horizontal)
        {
            UpdateJackpot();
        }
        else if (mode == UIWhirlScp.EN_WhirlForward.Vertical)
        {
            OnLandscapeToPortrait();
        }
    }

    private void OnWhirlSwitch(UIWhirlScp.EN_WhirlForward mode)
    {
        if (mode == UIWhirlScp.EN_WhirlForward.Horizontal)
        {
            UpdateJackpot();
        }
        else if (mode == UIWhirlScp.EN_WhirlForward.Vertical)
        {
            OnLandscapeToPortrait();
        }
    }

    #endregion

    #region
    private void RefreshWinCardType()
    {
        // Behaves the same as ShowWinCardType: nothing happens for type 0, type 12 uses the wide
        // frameless banner, and row cardWinType - 1 is highlighted only while isDeal is false.
        if (cardWinType != 0)
        {
            winCardType.transform.Find("WIN").GetComponent<Image>().sprite = txtType[cardWinType];
            if (cardWinType == 12)
            {
                winCardType.GetComponent<Image>().enabled = false;
                winCardType.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(805f, 212f);
            }
            else
            {
                winCardType.GetComponent<Image>().enabled = true;
                winCardType.transform.Find("WIN").GetComponent<RectTransform>().sizeDelta = new Vector2(593f, 78f);
            }

            cardTypeOdds[cardWinType - 1].transform.Find("name").GetComponent<Outline>().enabled = !isDeal;
            cardTypeOdds[cardWinType - 1].transform.Find("num").GetComponent<Outline>().enabled = !isDeal;
            cardTypeOdds[cardWinType - 1].transform.Find("Image").gameObject.SetActive(!isDeal);
        }
    }
    #endregion
}
