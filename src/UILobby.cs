/*
 * Drives the lobby screen: it wires the lobby buttons to page-opening handlers, routes game ids to
 * the matching room page, and keeps the jackpot and balance figures fresh. Awake publishes the
 * instance and OnEnable/OnDisable add and remove the click listeners as a pair. Start runs a fixed
 * setup sequence: game list flags, download widgets, icon text, hot-game layout, button
 * visibility, event subscriptions and polling deadlines. It then either reopens the game the
 * player came back from or asks the server about mail. Update handles Escape and re-arms the timed
 * queries. A pair of Android helpers checks for an installed package by name and launches it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UILobby : MonoBehaviour
{
    // indicate which game is launched
    private bool isHaveNumberGame = false;
    /// <summary>
    /// GetServerGameList sets this when GameNames contains "6", and
    /// CheckDowmLoadAndSwitchImageOrPanel reads it, so Start must call GetServerGameList first.
    /// </summary>
    private bool isHaveSevenPoker = false;

    #region SerializeFields
    // buttons for lobby page
    [SerializeField]
    private Button mMailButton;
    [SerializeField]
    private Button mTutorialButton;
    [SerializeField]
    private Button mSettingButton;
    [SerializeField]
    private Button mHistoryButton;
    [SerializeField]
    private Button mJackpotButton;
    [SerializeField]
    private Button mCashierButton;
    [SerializeField]
    private Button mTransactionButton;                  //银行存取记录Button
    [SerializeField]
    private Button mShareInviteCodeButton;              //分享邀请码Button

    [SerializeField]
    private GameObject mBroadcast;                      //广播
    // game page you enter
    [SerializeField]
    private GameObject mRoomPage;                       //德州扑克游戏房间页面
    [SerializeField]
    private GameObject mDuononoRoomPage;                //多米诺游戏房间页面
    [SerializeField]
    private GameObject mSevenRoomPage;                  //七卡游戏房间页面
    [SerializeField]
    private GameObject mNumberGamePage;                 //1-100
    [SerializeField]
    private GameObject mBandarDaDuPage;                 //龙虎斗

    // jackpot zone
    [SerializeField]
    private Text mJackpotNameText;
    [SerializeField]
    private Text mJackpotVlaueText;

    [SerializeField]
    private GameObject mOpenRoomBtnFather;             
    [SerializeField]
    private GameObject mOpenRoomJustOneFather;          
    [SerializeField]
    private GameObject mCachierFather;                  
    [SerializeField]
    private GameObject mLiveStreamGameBtn;              

    // game select button
    [SerializeField]
    private GameObject mDominoSelectGo;
    [SerializeField]
    private GameObject mSevenSelectGo;
    [SerializeField]
    private GameObject mTexasSelectGo;
    [SerializeField]
    private GameObject mNumberSelectGO;
    [SerializeField]
    private GameObject mBandarDaDuSelectGo;
    
    /// <summary>
    /// AtferLoginSetHave sets its spacing from mSpacing, or to 0, depending on how many select
    /// icons it destroyed.
    /// </summary>
    [SerializeField]
    private HorizontalLayoutGroup mHLG;
    /// <summary>
    /// AtferLoginSetHave sets initPageIndex: 1 with no hot games, 0 when exactly one icon was
    /// destroyed, otherwise half the hot-id count.
    /// </summary>
    [SerializeField]
    private CenterViewPanel mCVP;
    /// <summary>
    /// Index 0 is read when there are no hot game ids and index 1 when exactly one select icon was
    /// removed, so the inspector array needs at least two entries.
    /// </summary>
    [SerializeField]
    private int[] mSpacing;

    [SerializeField]
    private Image mNumbergameDownloadBtnImg;
    [SerializeField]
    private Image mNumbergameProgressBarImg;                
    [SerializeField]
    private Text mNumbergameProgressBarText;
    /// <summary>
    /// Set to true by DownloadProgress0 each time the number game reports download progress.
    /// </summary>
    private bool IsNumberGameLoading = false;
    private Action<float> DownloadProgressNumberGame;
    [SerializeField]
    private Image mSevenDownloadBtnImg;
    [SerializeField]
    private Image mSevenProgressBarImg;
    [SerializeField]
    private Text mSevenProgressBarText;
    /// <summary>
    /// Set to true by DownloadProgress1 on every seven poker progress report.
    /// </summary>
    private bool IsSevenPokerLoading = false;
    private Action<float> DownloadProgressSevenPoker;

    [SerializeField]
    private GameObject mGameIconRoot;                       //管理所有游戏图标的旋转对象

    #endregion
    /// <summary>
    /// 定时查询奖池
    /// </summary>
    private float mNextQueryJeackPotTime;
    /// <summary>
    /// 定时查询玩家余额
    /// </summary>
    private float mNextCheckBalanceTime;
    // prompt box if you escaping lobby page
    private GameObject mEscapeMessageBox;
    /// <summary>
    /// Static, so it is shared by all instances. OpenNextPanel overwrites it with the text before
    /// the first ':' in the name of the game-list entry with id "1000", and
    /// OnWesterGameMessageBoxShow later launches that package.
    /// </summary>
    private static string oldApkPackageName = "example.legacygame";
    /// <summary>
    /// Always returns true when it doesn't throw. index goes to SetRoomByGameIDForOtherGame under
    /// game id "4": JumpToGame passes -10, and Start passes the stored enter type index minus 2.
    /// </summary>
    public bool showJoinInGame(int index)
    {
        // Storing the page here makes Update treat the lobby as inside a room. Escape then returns
        // to the lobby, and the jackpot polling stops until BackToLobbyPage clears the field.
        mRoomPage = PageManager.bax(PageManager.bam(), false);
        mRoomPage.GetComponent<UIRoomPage>().SetRoomByGameIDForOtherGame("4", index);
        return true;
    }

    /// <summary>
    /// 教程
    /// </summary>
    private void OnTutorialButtonCliked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("教程");
        // If PageManager yields no object, or the object lacks UITutorialPage, the click only
        // plays the sound and logs.
        GameObject go = PageManager.bax(PageManager.so, false);
        if (go != null)
        {
            UITutorialPage tutorialPage = go.GetComponent<UITutorialPage>();
            if (tutorialPage != null)
            {
                tutorialPage.OpenTutorialPage();
            }
        }
    }
    /// <summary>
    /// Awake assigns this, so GetInstance returns null until the lobby has woken. If two lobbies
    /// wake, the later one wins.
    /// </summary>
    private static UILobby _instance;

    public static UILobby GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// 广播消息响应
    /// </summary>
    /// <param name="msgtype"></param>
    /// <param name="msg"></param>
    private void OnReceviedMsgCallBack(int msgtype, object msg)
    {
        // Start subscribes this to event 4, and the payload must be a JackpotEventArgs; any other
        // type makes this cast throw InvalidCastException.
        JackpotEventArgs push = (JackpotEventArgs)msg;
        ClientProto.SC_CMD_JACKPOT_PUSH jackPot = push.jackpotMsg;
        long value = jackPot.body.coin;
        // The amount is capped at nine digits before formatting. For example, a pushed coin of
        // 1,500,000,000 is shown as the formatted 999999999.
        if (value > 999999999)
        {
            value = 999999999;
        }
        string valueStr = CoinFormat.Grouped(value);
        string name = jackPot.body.name;

        if (mJackpotNameText != null)
        {
            mJackpotNameText.text = name;
        }
        if (mJackpotVlaueText != null)
        {
            mJackpotVlaueText.text = valueStr;
        }
    }

    /// <summary>
    /// These three flags start true and gate the join methods. IsShowDomino gates showJoinInDomino,
    /// IsShowSeven gates showJoinInSeven, and IsShowNumberGame gates the number game and every
    /// bandar-style room.
    /// </summary>
    private bool IsShowDomino = true;
    private bool IsShowSeven = true;
    private bool IsShowNumberGame = true;
    /// <summary>
    /// 房间跳转
    /// </summary>
    public void OpenNextPanel()
    {
        // The entry with game id "1000" carries a name of the form package:link. Only the first
        // such entry is used, and without one appurl stays empty and the previous package name is
        // kept.
        ClientProto.SC_CMD_GAMELIST_body list = LoginManager.GetInstance().GetGameInfo();
        string appurl = string.Empty;
        if (list != null)
        {
            for (int i = 0; i < list.gamelist.Length; i++)
            {
                if (list.gamelist[i].gameid == "1000")
                {
                    // The split is at the first ':', so the name "a:b:c" gives package "a" and
                    // link "b:c". A name with no ':' makes IndexOf return -1, and Substring(0, -1)
                    // throws ArgumentOutOfRangeException.
                    string appstr = list.gamelist[i].name.Substring(0, list.gamelist[i].name.IndexOf(':'));
                    string linkstr = list.gamelist[i].name.Substring(list.gamelist[i].name.IndexOf(':') + 1);
                    Debug.LogError("DOwnLinK:" + appstr + ":" + linkstr);
                    UILobby.oldApkPackageName = appstr;
                    appurl = linkstr;
                    break;
                }
            }

        }
        Debug.LogError("appId:" + oldApkPackageName + ":LINK:" + appurl);
        GameObject messagebox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage messageBoxPage = messagebox.GetComponent<UIMessageBoxPage>();
        // isLived is true only when Android's package manager returns a launch intent for the
        // package, which means the package is installed and can be launched.
        bool isLived = openNextApp(oldApkPackageName, oldApkPackageName);
        if (messageBoxPage != null)
        {
            // The OK button's label changes with the install state, so the same message box serves
            // both the running and the install prompt.
            UGUILocText textChange = messageBoxPage.mSingleOkButton.transform.Find("Text").GetComponent<UGUILocText>();
            textChange.SetLocType(isLived ? LocKey.KEY_LOBBY_OLD_GAME_RUNNING : LocKey.KEY_LOBBY_OLD_GAME_INSTALL);
            string result = LocManager.GetInstance().GetText(isLived ? LocKey.KEY_LOBBY_OLD_GAME : LocKey.KEY_LOBBY_OLD_GAME_NOT_HAVE_INSTALL);
            // Only the not-installed text gets its {LINK} placeholder filled. If no "1000" entry
            // was found, the placeholder is replaced with an empty string.
            if (!isLived)
            {
                result = result.Replace("{LINK}", appurl);
            }
            // The callback decides what OK does. When the package is installed,
            // OnWesterGameMessageBoxShow launches it; otherwise messageBoxDown opens the download
            // link.
            if (isLived)
            {
                messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), result, OnWesterGameMessageBoxShow);
            }
            else
            {
                messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), result, messageBoxDown);
            }
        }
    }
    /// <summary>
    /// 内部显示新游戏背景
    /// </summary>
    private void AtferLoginSetHave()
    {
        // With no hot game ids, every select icon is kept, the layout uses mSpacing[0] and the
        // view starts on page 1.
        if (LoginManager.GetInstance().HotGameIds == null || LoginManager.GetInstance().HotGameIds.Length < 1)
        {
            mHLG.spacing = mSpacing[0];
            mCVP.initPageIndex = 1;
            return;
        }
        else
        {
            // All four flags are cleared first, so only ids present in HotGameIds keep their icon.
            IsShowTexas2 = false;    IsShowDomin2 = false;   IsShowSeven2 = false;   IsShowNumberGame2 = false;
            for (int i = 0; i < LoginManager.GetInstance().HotGameIds.Length; i++)
            {
                // Id 4 maps to Texas, 5 to Domino, 6 to Seven and 7 to the number game. Other ids
                // set no flag, but they still count in HotGameIds.Length below.
                if (LoginManager.GetInstance().HotGameIds[i] == 4)
                {
                    IsShowTexas2 = true;
                }
                else if(LoginManager.GetInstance().HotGameIds[i] == 5)
                {
                    IsShowDomin2 = true;
                }
                else if (LoginManager.GetInstance().HotGameIds[i] == 6)
                {
                    IsShowSeven2 = true;
                }
                else if (LoginManager.GetInstance().HotGameIds[i] == 7)
                {
                    IsShowNumberGame2 = true;
                }
            }
            // index counts the select icons destroyed below, from 0 to 4.
            int index = 0;
            if (!IsShowTexas2)
            {
                // Start runs the icon text setup before this method, because these select objects
                // are destroyed here.
                Destroy(mTexasSelectGo);
                index++;
            }
            if (!IsShowDomin2)
            {
                Destroy(mDominoSelectGo);
                index++;
            }
            if (!IsShowSeven2)
            {
                Destroy(mSevenSelectGo);
                index++;
            }

            if (!IsShowNumberGame2)
            {
                Destroy(mNumberSelectGO);
                index++;
            }
            // For example, HotGameIds {4,5,6} destroys only the number icon, so index is 1 and the
            // layout uses mSpacing[1] with page 0. HotGameIds {4,5} destroys two icons, giving
            // spacing 0 and page 2/2 = 1.
            if (index == 1)
            {
                mHLG.spacing = mSpacing[1];
                mCVP.initPageIndex = 0;
            }
            else
            {
                mHLG.spacing = 0;
                mCVP.initPageIndex = LoginManager.GetInstance().HotGameIds.Length / 2;
            }
        }

    }
    /// <summary>
    /// 历史回放
    /// </summary>
    private void OnHistoryButtonCliked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("历史回放");
        GameObject go = PageManager.bax(PageManager.sr, false);
        if (go != null)
        {
            UIHistoryPage historyPage = go.GetComponent<UIHistoryPage>();
            if (historyPage != null)
            {
                historyPage.OpenHistory();
            }
        }
    }
    /// <summary>
    /// 返回大厅操作
    /// </summary>
    public void BackToLobbyPage()
    {
        if (mBroadcast != null)
        {
            mBroadcast.SetActive(false);
        }
        // The three page keys match the ones used to create the Texas, Domino and Seven rooms in
        // the join methods.
        PageManager.bas(PageManager.bam());
        PageManager.bas(PageManager.uyg());
        PageManager.bas(PageManager.bal());
        // Clearing these references lets Update's Escape handling fall through to the exit prompt
        // again, and lets the jackpot polling resume.
        mRoomPage = null;
        mDuononoRoomPage = null;
        mSevenRoomPage = null;

        // The lobby reports its return to the server through the mail-read query, which is sent
        // unless recharge mode is on.
        NotifyLobbyToRefreshBalance();
    }

    /// <summary>
    /// 关闭所有游戏页面并返回大厅
    /// </summary>
    public void BackToLobbyFromAllGames()
    {
        // Does the same as BackToLobbyPage, and also passes the page keys of the number game,
        // bandar, other rooms, Oglok and Sicbo to PageManager.bas. It also clears the number game
        // and bandar page references.
        if (mBroadcast != null)
        {
            mBroadcast.SetActive(false);
        }
        PageManager.bas(PageManager.bam());
        PageManager.bas(PageManager.uyg());
        PageManager.bas(PageManager.bal());
        PageManager.bas(PageManager.tl);
        PageManager.bas(PageManager.tn);
        PageManager.bas(PageManager.tv);
        PageManager.bas(PageManager.uc);
        PageManager.bas(PageManager.uj);
        PageManager.bas(PageManager.OglokRoomPage);
        PageManager.bas(PageManager.SicboRoomPage);
        mRoomPage = null;
        mDuononoRoomPage = null;
        mSevenRoomPage = null;
        mNumberGamePage = null;
        mBandarDaDuPage = null;

        NotifyLobbyToRefreshBalance();
    }

    /// <summary>
    /// 查询邮件是否已读
    /// </summary>
    private void NotifyLobbyToRefreshBalance()
    {
        // In recharge mode nothing is sent. Start and JumpToGame rely on this method being a no-op
        // there.
        if (!LoginManager.GetInstance().MbIsShowRecharge())
        {
            // Only cmd is set, with the value 92. JsonUtility serializes the object's fields into
            // the JSON string, and NetWorkManager.Send receives that string.
            ClientProto.CS_SUBS_QUERY_MAIL_ISREAD query = new ClientProto.CS_SUBS_QUERY_MAIL_ISREAD() { cmd = 92 };
            string json = JsonUtility.ToJson(query);
            NetWorkManager.Send(json, false);
        }
    }

    /// <summary>
    /// Returns false without opening anything when IsShowDomino is off. Otherwise it creates the
    /// Domino room page and initialises it under game id "5".
    /// </summary>
    public bool showJoinInDomino(int data)
    {
        if (IsShowDomino == false)
        {
            return false;
        }
        mDuononoRoomPage = PageManager.bax(PageManager.uyg(), false);
        mDuononoRoomPage.GetComponent<UIRoomDuominoPage>().InitPage("5");
        return true;
    }

    /// <summary>
    /// The room component sits on the page or one of its children, hence GetComponentInChildren. A
    /// null page gives false, so JumpToGame skips the broadcast hide and the balance notice.
    /// </summary>
    public bool showJoinInSeven(int data)
    {
        if (IsShowSeven == false)
        {
            return false;
        }
        mSevenRoomPage = PageManager.bax(PageManager.bal(), false);
        if (mSevenRoomPage != null)
        {
            mSevenRoomPage.GetComponentInChildren<UIRoomSevenPage>().EnterRoomPage("6");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the roulette page under game id "7". It returns false when IsShowNumberGame is off or
    /// the page can't be created.
    /// </summary>
    public bool showJoinInNumberGamt(int data)
    {
        if (IsShowNumberGame == false)
        {
            return false;
        }
        mNumberGamePage = PageManager.bax(PageManager.tl, false);
        if (mNumberGamePage != null)
        {
            mNumberGamePage.GetComponent<UIRoomCasinoRoulettePage>().OpenPage("7");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Uses the same IsShowNumberGame gate as the number game. CheckHaveRoom gets a chance to run
    /// the download prompt for the bandar select icon, and a true result stops the method before
    /// the page opens. After that it opens the bandar page with "8".
    /// </summary>
    public bool showNumberGameRoom(int data)
    {
        if (IsShowNumberGame == false)
        {
            return false;
        }
        string promptContent = LocManager.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARDADU);
        if (CheckHaveRoom(mr.xg, promptContent, mBandarDaDuSelectGo))
        {
            return false;
        }

        mBandarDaDuPage = PageManager.bax(PageManager.tn, false);
        if (mBandarDaDuPage != null)
        {
            mBandarDaDuPage.GetComponent<UIRoomBanderDaDuPage>().Show("8");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Follows the same steps as showNumberGameRoom, with a different prompt key. It opens the page
    /// under key tv and initialises UIRoomBanderQPage with "9". The page is still stored in
    /// mBandarDaDuPage.
    /// </summary>
    public bool showQiuiuNiuniuRoom(int data)
    {
        if (IsShowNumberGame == false)
        {
            return false;
        }
        string promptContent = LocManager.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARQ);
        if (CheckHaveRoom(mr.xg, promptContent, mBandarDaDuSelectGo))
        {
            return false;
        }

        mBandarDaDuPage = PageManager.bax(PageManager.tv, false);
        if (mBandarDaDuPage != null)
        {
            mBandarDaDuPage.GetComponent<UIRoomBanderQPage>().initRoomBanderQ("9");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Does exactly what showNumberGameRoom does, with the same prompt key, page key and id "8".
    /// </summary>
    public bool showJoinInBandarDaDu(int data)
    {
        if (IsShowNumberGame == false)
        {
            return false;
        }
        string promptContent = LocManager.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARDADU);
        if (CheckHaveRoom(mr.xg, promptContent, mBandarDaDuSelectGo))
        {
            return false;
        }

        mBandarDaDuPage = PageManager.bax(PageManager.tn, false);
        if (mBandarDaDuPage != null)
        {
            mBandarDaDuPage.GetComponent<UIRoomBanderDaDuPage>().Show("8");
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据游戏编号进入游戏
    /// </summary>
    /// <param name="gameId"></param>
    public void JumpToGame(string gameId)
    {
        // Each recognised id dispatches with data -10. Id "100" runs OpenNextPanel and leaves
        // entered false, so the broadcast stays and no mail query is sent. Any other id, "9"
        // included, does nothing.
        bool entered = false;
        if (gameId == "4")
        {
            entered = showJoinInGame(-10);
        }
        else if (gameId == "5")
        {
            entered = showJoinInDomino(-10);
        }
        else if (gameId == "100")
        {
            OpenNextPanel();
        }
        else if (gameId == "6")
        {
            entered = showJoinInSeven(-10);
        }
        else if (gameId == "7")
        {
            entered = showJoinInNumberGamt(-10);
        }
        else if (gameId == "8")
        {
            entered = showNumberGameRoom(-10);
        }
        // The broadcast is hidden and the server notified only after a room page really opened.
        if (entered)
        {
            if (mBroadcast != null)
            {
                mBroadcast.SetActive(false);
            }
            NotifyLobbyToRefreshBalance();
        }
    }

    /// <summary>
    /// OnDisable removes these same listeners, so listeners don't pile up when the lobby is
    /// disabled and enabled again. Every button except the share button must be assigned, or the
    /// AddListener call throws.
    /// </summary>
    void OnEnable()
    {
        mMailButton.onClick.AddListener(OnMailButtonClicked);
        mTutorialButton.onClick.AddListener(OnTutorialButtonCliked);
        mSettingButton.onClick.AddListener(OnSettingButtonCliked);
        mHistoryButton.onClick.AddListener(OnHistoryButtonCliked);
        mJackpotButton.onClick.AddListener(OnJackpotButtonClicked);
        mCashierButton.onClick.AddListener(OnCashierButtonClicked);
        mTransactionButton.onClick.AddListener(OnWaterTransactionButtonClicked);
        if (mShareInviteCodeButton != null)
        {
            mShareInviteCodeButton.onClick.AddListener(OnShareInviteCodeButtonClicked);
        }
    }

    // Use this for initialization
    void Start()
    {
        // The order below matters. The game-list flags must exist before the download widgets are
        // switched, and the icon text must be set before AtferLoginSetHave destroys the icons of
        // games that aren't hot.
        SoundManager.GetInstance().playLoopBackgroundingEffectSound(mt.LobbyBgm, false);

        // InitRoomGoToFather repeats these three calls a few lines later, so each select icon goes
        // through UpdateImageTextColor twice during Start.
        IsShowNewGameAni(IsShowDomino);
        IsShowNewGameAni2(IsShowSeven);
        IsShowNewGameAni3(IsShowNumberGame);
        GetServerGameList();

        CheckDowmLoadAndSwitchImageOrPanel();
        BarAlign();
        InitRoomGoToFather();
        InitDownLoadImageList();
        AtferLoginSetHave();
        // On first login, or with skin 5 or 6, the jackpot and tutorial buttons are hidden.
        if (Singleton<GameManager>.GetInstance().FirstLogin || LoginManager.IsSkin5 || LoginManager.IsSkin6)
        {
            if (mJackpotButton != null)
            {
                mJackpotButton.gameObject.SetActive(false);
            }
            if (mTutorialButton != null)
            {
                mTutorialButton.gameObject.SetActive(false);
            }
            
        }
        // The cashier group is visible when OnGetIsShowCashier or MbIsShowRecharge is true. The
        // second check can only switch it on, never off.
        if (LoginManager.GetInstance().OnGetIsShowCashier())
        {
            mCachierFather.gameObject.SetActive(true);
        }
        else
        {
            mCachierFather.gameObject.SetActive(false);
        }
        if (LoginManager.GetInstance().MbIsShowRecharge())
        {
            mCachierFather.gameObject.SetActive(true);
        }
        // The live-stream button is destroyed only when a game list exists and has no "1000"
        // entry. With no list, the button is kept.
        ClientProto.SC_CMD_GAMELIST_body list = LoginManager.GetInstance().GetGameInfo();
        if (list != null)
        {
            bool have = false;
            for (int i = 0; i < list.gamelist.Length; i++)
            {
                if (list.gamelist[i].gameid == "1000")
                {
                    have = true;
                    break;
                }
            }
            if (!have)
            {
                if (mLiveStreamGameBtn != null)
                {
                    Destroy(mLiveStreamGameBtn);
                }
            }
        }

        ClientProto.AccountBaseInfo userInfo = LoginManager.GetInstance().GetAccountBaseInfo();
        // Event 4 delivers jackpot pushes to OnReceviedMsgCallBack, and event 25 delivers
        // unread-mail data to OnSystemMessageHandler.
        GlobalEventNotify.GetInstance().Subscribe(4, OnReceviedMsgCallBack);
        GlobalEventNotify.GetInstance().Subscribe(25, OnSystemMessageHandler);
        // The jackpot is queried once right away. After that, Update queries it about every 10
        // seconds and the balance about every 11 seconds, measured in Time.time seconds.
        mNextQueryJeackPotTime = Time.time + 10;
        mNextCheckBalanceTime = Time.time + 11;
        LobbyManager.GetInstance().QueryJackpot();
        Debug.Log("<color=#00ff00> is show store is " + LoginManager.GetInstance().MbIsShowRecharge() + "</color>");

        // Recharge mode hides the transaction, mail, tutorial and jackpot buttons, whatever the
        // earlier checks did.
        if (LoginManager.GetInstance().MbIsShowRecharge())
        {
            mTransactionButton.gameObject.SetActive(false);
            mMailButton.gameObject.SetActive(false);
            mTutorialButton.gameObject.SetActive(false);
            mJackpotButton.gameObject.SetActive(false);
        }

        if (userInfo != null)
        {
            // A null or empty account name opens the name input page and returns early. That skips
            // reopening the previous room, the back-reason tip and the clearing of pending
            // messages.
            if (userInfo.name == null || userInfo.name.Equals(string.Empty))
            {
                Debug.LogError("startPage");
                GameObject pageObj = PageManager.bax(PageManager.sl, false);
                if (pageObj != null)
                {
                    UIInputNamePage inputNamePage = pageObj.GetComponent<UIInputNamePage>();
                    if (inputNamePage != null)
                    {
                        inputNamePage.Refresh();
                    }
                }

                return;
            }
        }

        // The stored go-back name decides which room reopens after returning from a game, and the
        // enter type index minus 2 is passed along. These paths send no mail query.
        if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_RoomPage)
        {
            showJoinInGame(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_DominoPage)
        {
            showJoinInDomino(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SevenPage)
        {
            showJoinInSeven(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_NumbergamePage)
        {
            showJoinInNumberGamt(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else
        {
            NotifyLobbyToRefreshBalance();
        }
        Debug.LogError("backReason:" + LobbyManager.GetInstance().GetBackReason());
        // A non-empty back reason is shown once as a tip with 1f, then reset to empty so a later
        // Start won't show it again.
        if (LobbyManager.GetInstance().GetBackReason() != null && string.Empty != LobbyManager.GetInstance().GetBackReason())
        {
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                UITipsPage tipsPage = go.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    Debug.LogError("backReason222:" + LobbyManager.GetInstance().GetBackReason());
                    tipsPage.SetContent(LobbyManager.GetInstance().GetBackReason(), 1f);
                }
            }
            LobbyManager.GetInstance().SetBackReason(string.Empty);
        }
        // Messages left pending are discarded on every Start that gets this far.
        LobbyManager.GetInstance().GetPendingMessages().Clear();
    }
    /// <summary>
    /// 邮件
    /// </summary>
    private void OnMailButtonClicked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("邮件");
        GameObject go = PageManager.bax(PageManager.uxv(), false);
        if (go != null)
        {
            // Vertical layouts use a separate mail component with a different refresh method. Only
            // the component matching the mode is looked up.
            if (LoginManager.IsVerticalMode)
            {
                UIMailPageForVertical mailPageForVertical = go.GetComponent<UIMailPageForVertical>();
                if (mailPageForVertical != null)
                {
                    mailPageForVertical.UpdateMailPage();
                }
            }
            else
            {
                UIMailPage mailPage = go.GetComponent<UIMailPage>();
                if (mailPage != null)
                {
                    mailPage.RefreshMailList();
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Unity's GameObject truthiness is false for null and for destroyed objects. The rooms
            // are checked in the order Texas, Domino, Seven, and only these three return to the
            // lobby; the number game and bandar pages fall through to the exit prompt.
            if (mRoomPage)
            {
                // The same four page keys are passed to PageManager.bas before BackToLobbyPage in
                // each room branch.
                PageManager.bas(PageManager.zx());
                PageManager.bas(PageManager.baj());
                PageManager.bas(PageManager.uyb());
                PageManager.bas(PageManager.bae());

                BackToLobbyPage();
            }
            else if (mDuononoRoomPage)
            {
                PageManager.bas(PageManager.zx());
                PageManager.bas(PageManager.baj());
                PageManager.bas(PageManager.uyb());
                PageManager.bas(PageManager.bae());
                BackToLobbyPage();
            }
            else if (mSevenRoomPage)
            {
                PageManager.bas(PageManager.zx());
                PageManager.bas(PageManager.baj());
                PageManager.bas(PageManager.uyb());
                PageManager.bas(PageManager.bae());
                BackToLobbyPage();
            }
            else if (mEscapeMessageBox == null)
            {
                ShowEscapeLobbyMessageBox();
            }
        }

        // The balance check runs whether or not a room is open.
        if (Time.time > mNextCheckBalanceTime)
        {
            mNextCheckBalanceTime = Time.time + 11;
            LobbyManager.GetInstance().SendCheckBalance();
        }

        // The jackpot query is skipped while a Texas or Domino room page is held. The deadline is
        // not moved then, so the query fires on the first frame after leaving.
        if (Time.time > mNextQueryJeackPotTime && !mRoomPage && !mDuononoRoomPage)
        {
            mNextQueryJeackPotTime = Time.time + 10;
            LobbyManager.GetInstance().QueryJackpot();
        }
    }
    /// <summary>
    /// Does exactly what showJoinInBandarDaDu does: the same gate, prompt key, page key and id "8".
    /// </summary>
    public bool showJoinInQiqiuNiunuiRoom(int data)
    {
        if (IsShowNumberGame == false)
        {
            return false;
        }
        string promptContent = LocManager.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARDADU);
        if (CheckHaveRoom(mr.xg, promptContent, mBandarDaDuSelectGo))
        {
            return false;
        }

        mBandarDaDuPage = PageManager.bax(PageManager.tn, false);
        if (mBandarDaDuPage != null)
        {
            mBandarDaDuPage.GetComponent<UIRoomBanderDaDuPage>().Show("8");
            return true;
        }
        return false;
    }
    /// <summary>
    /// Awake函数
    /// </summary>
    void Awake()
    {
        // This condition is the opposite of the one that picks the regular bank page in
        // OnCashierButtonClicked. On the live app id, outside the Windows player, the mail button
        // is hidden.
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.WindowsPlayer) 
        {
            mMailButton.gameObject.SetActive(false);
        }
        _instance = this;
    }

    #region
    /// <summary>
    /// 银行存取记录
    /// </summary>
    private void OnWaterTransactionButtonClicked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("银行存取记录");
        // The record page learns that it was opened from the lobby through RecordSource.Lobby.
        GameObject go = PageManager.bax(PageManager.bag(), false);
        if (go != null)
        {
            UIBankRecordPage bankRecordPage = go.GetComponent<UIBankRecordPage>();
            if (bankRecordPage != null)
            {
                bankRecordPage.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.Lobby);
            }
        }
    }
    #endregion


    /// <summary>
    /// get server send download game code
    /// </summary>
    void GetServerGameList()
    {
        // Only "7" and "6" are recognised, and they set the number game and seven poker flags.
        // These flags are only ever raised here, never cleared.
        string[] gamelist = GameManager.GetInstance().GameNames;
        for (int i = 0; i < gamelist.Length; i++)
        {
            Debug.Log("!!!!!!game have " + gamelist[i]);
            switch (gamelist[i])
            {
                case "7":
                    isHaveNumberGame = true;
                    break;
                case "6":
                    isHaveSevenPoker = true;
                    break;
            }
        }
    }

    /// <summary>
    /// 未读邮件提示
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="param"></param>
    void OnSystemMessageHandler(int eventID, object param)
    {
        // The payload must be a MailReadEvent, or the cast throws. With no unread mail, nothing is
        // shown.
        MailReadEvent message = (MailReadEvent)param;
        if (message.mailRead.isHaveUnreadMail)
        {
            GameObject go = PageManager.bax(PageManager.zt(), false);
            if (go)
            {
                UIMessageBoxPage messageBox = go.GetComponent<UIMessageBoxPage>();
                // The unread count fills the {0} slot of the localized content text.
                messageBox.ShowMessage(
                    MessageBoxType.enMessageBoxType_READ_CLOSE, LocManager.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_TITLE),
                    string.Format(LocManager.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_CONTENT), message.mailRead.unreadMailCount), RealOnMessageBoxShow);
            }
        }
    }


    private void RealOnMessageBoxShow(MessageBoxResult result)
    {
        // OK opens the mail page before passing the message-box key to PageManager.bas. CANCEL
        // only passes the key, and any other result is ignored.
        switch (result)
        {
            case MessageBoxResult.OK:
                OnMailButtonClicked();
                PageManager.bas(PageManager.zt());
                break;
            case MessageBoxResult.CANCEL:
                PageManager.bas(PageManager.zt());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 移除按钮监听
    /// </summary>
    void OnDisable()
    {
        // This mirrors OnEnable one to one, so each listener added there is removed here.
        mMailButton.onClick.RemoveListener(OnMailButtonClicked);
        mTutorialButton.onClick.RemoveListener(OnTutorialButtonCliked);
        mSettingButton.onClick.RemoveListener(OnSettingButtonCliked);
        mHistoryButton.onClick.RemoveListener(OnHistoryButtonCliked);
        mJackpotButton.onClick.RemoveListener(OnJackpotButtonClicked);
        mCashierButton.onClick.RemoveListener(OnCashierButtonClicked);
        mTransactionButton.onClick.RemoveListener(OnWaterTransactionButtonClicked);
        if (mShareInviteCodeButton != null)
        {
            mShareInviteCodeButton.onClick.RemoveListener(OnShareInviteCodeButtonClicked);
        }
    }

    /// <summary>
    /// 现金兑换Button(银行功能)
    /// </summary>
    private void OnCashierButtonClicked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");

        // Every build except the live id on non-Windows uses the regular bank page; that one case
        // uses the Gartaro bank page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject go = PageManager.bax(PageManager.uyb(), false);
            if (go != null)
            {
                // The vertical bank page takes an extra fourth argument, false. Both variants open
                // with false, true and an empty string.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical bankPage = go.GetComponent<UIBankPageForVertical>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(false, true, string.Empty, false);
                    }
                }
                else
                {
                    UIBankPage bankPage = go.GetComponent<UIBankPage>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(false, true, string.Empty);
                    }
                }
            }
        }
        else
        {
            GameObject go = PageManager.bax(PageManager.bae(), false);
            if (go != null)
            {
                UIBankGartaroPage bankPage = go.GetComponent<UIBankGartaroPage>();
                if (bankPage != null)
                {
                    bankPage.OpenBankPage(false, true, string.Empty);
                }
            }
        }
    }
    /// <summary>
    /// Returns true when Android's getLaunchIntentForPackage returns an intent for name, and false
    /// when it returns null or when any JNI step throws.
    /// </summary>
    public static bool openNextApp(string name, string defaultActivity)
    {
        try
        {
            using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaObject pm = ajo.Call<AndroidJavaObject>("getPackageManager"))
                    {
                        AndroidJavaObject intent = null;
                        try
                        {
                            // An exception from the lookup alone leaves intent null, so the method
                            // reports false instead of falling into the outer handler.
                            intent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", name);
                        }
                        catch (Exception)
                        {

                        }
                        if (intent == null)
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }
        }
        catch (Exception) { }
        return false;
    }

    /// <summary>
    /// 打开已安装的旧版应用
    /// </summary>
    /// <param name="result"></param>
    private void OnWesterGameMessageBoxShow(MessageBoxResult result)
    {
        // Launches the package whose name OpenNextPanel last stored. Other results do nothing.
        if (result == MessageBoxResult.OK)
        {
            OpenOtherOldApp(oldApkPackageName);
        }
    }
    /// <summary>
    /// 显示离开大厅提示框
    /// </summary>
    private void ShowEscapeLobbyMessageBox()
    {
        // The box is kept in mEscapeMessageBox, so Update won't stack a second prompt while this
        // one exists.
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage messageBoxPage = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (messageBoxPage != null)
        {
            messageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), LocManager.GetInstance().GetText(LocKey.KEY_ESCAPE_LOBBY), (MessageBoxResult result) =>
            {
                // The message-box key goes to PageManager.bas for either answer. Only OK switches
                // the state machine to CStateLogin.
                PageManager.bas(PageManager.zt());
                if (result == MessageBoxResult.OK)
                {
                    StateMachine.ChangeState("CStateLogin", false);
                }
            });
        }
    }

    // indicate is display new game animation
    private bool IsShowTexas2 = true;
    /// <summary>
    /// AtferLoginSetHave clears all four flags and raises each only for a hot game id. They decide
    /// which select icons survive, not the animation.
    /// </summary>
    private bool IsShowSeven2 = true;
    private bool IsShowDomin2 = true;
    private bool IsShowNumberGame2 = true;
    /// <summary>
    /// 初始化游戏图标的下载组件
    /// </summary>
    void InitDownLoadImageList()
    {
        
        if (mGameIconRoot != null)
        {
            // Unity's GetComponentsInChildren skips inactive objects by default, so download items
            // under inactive children are not initialised.
            UIDoItemDownScp[] items = mGameIconRoot.GetComponentsInChildren<UIDoItemDownScp>();
            for (int i = 0; i < items.Length; i++)
            {
                items[i].Init();
            }
        }
    }

    /// <summary>
    /// 检测isHaveRoom
    /// </summary>
    /// <param name="uid"></param>
    /// <returns></returns>
    private bool CheckHaveRoom(string uid, string promptContent, params GameObject[] targets)
    {
        // Collects the UIDoItemDownScp of each target, and the first one decides. At least one
        // target must carry the component, or ds[0] throws ArgumentOutOfRangeException.
        if (targets != null)
        {
            List<UIDoItemDownScp> ds = new List<UIDoItemDownScp>();
            for (int i = 0; i < targets.Length; i++)
            {
                UIDoItemDownScp d = targets[i].GetComponent<UIDoItemDownScp>();
                if (d != null)
                {
                    ds.Add(d);
                }
            }
            if (ds[0].AllowAutoDown())
            {
                // The callback starts the download on every other collected item with
                // DoItemStartDown(0). Every caller shown passes only mBandarDaDuSelectGo, so the
                // loop has nothing to do for them.
                if (ds[0].OnClick(promptContent, delegate
                {
                    for (int i = 1; i < ds.Count; i++)
                    {
                        ds[i].DoItemStartDown(0);
                    }
                }))
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// show false keeps the download button visible, hides the progress bar's parent container and
    /// stops the icon's particles. show true destroys the button and the bar container and plays
    /// the particles.
    /// </summary>
    void SwitchHaveRoomToProgressBar(bool show, Image btnImage, Image progressBarImage, GameObject go)
    {
        if (!show)
        {
            btnImage.gameObject.SetActive(true);
            progressBarImage.transform.parent.gameObject.SetActive(false);
            var dom = go.GetComponentInChildren<ParticleSystem>();
            if (dom && !dom.isStopped)
            {
                dom.Stop();
            }
        }
        else
        {
            // These are destroyed, not hidden, so for a present game the widgets don't return for
            // the lifetime of this lobby.
            Destroy(btnImage.gameObject);
            Destroy(progressBarImage.transform.parent.gameObject);
            var dom = go.GetComponentInChildren<ParticleSystem>();
            if (dom && dom.isStopped)
            {
                dom.Play();
            }
        }
    }


    // update ui
    private void CheckDowmLoadAndSwitchImageOrPanel()
    {
        // Each pair is switched only when its button image is assigned. For example, GameNames
        // with "6" but not "7" removes the seven poker download widgets and keeps the number game
        // button, with its bar hidden.
        if (mNumbergameDownloadBtnImg)
        {
            SwitchHaveRoomToProgressBar(isHaveNumberGame, mNumbergameDownloadBtnImg, mNumbergameProgressBarImg, mNumberSelectGO);
        }
        if (mSevenDownloadBtnImg)
        {
            SwitchHaveRoomToProgressBar(isHaveSevenPoker, mSevenDownloadBtnImg, mSevenProgressBarImg, mSevenSelectGo);
        }
    }

    /// <summary>
    /// progress is expected in the 0..1 range, because fillAmount takes it directly. The label
    /// rounds up: 0.421 shows 43%, 0.001 shows 1% and 0 shows 0%. The log fires only on every 30th
    /// frame.
    /// </summary>
    protected void DownloadProgress0(float progress)
    {
        if (mNumbergameProgressBarImg == null || mNumbergameProgressBarText == null)
        {
            return;
        }
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log("<color=#00ff00ff>dowload process count is </color>" + progress);
        }
        mNumbergameProgressBarImg.fillAmount = progress;
        mNumbergameProgressBarText.text = Mathf.CeilToInt(progress * 100).ToString() + "%";
        IsNumberGameLoading = true;
    }
    /// <summary>
    /// Does the same as DownloadProgress0, for the seven poker bar and text.
    /// </summary>
    protected void DownloadProgress1(float progress)
    {
        if (mSevenProgressBarImg == null || mSevenProgressBarText == null)
        {
            return;
        }
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log("dowload process count is " + progress);
        }
        mSevenProgressBarImg.fillAmount = progress;
        mSevenProgressBarText.text = Mathf.CeilToInt(progress * 100).ToString() + "%";
        IsSevenPokerLoading = true;
    }

    private void UpdateImageTextColor(GameObject item, bool isComingSoon)
    {
        try
        {
            // Images are taken in hierarchy order, the item's own Image first if it has one. With
            // fewer than two, the toggle is skipped.
            if (item.GetComponentsInChildren<Image>().Length >= 2)
            {
                item.GetComponentsInChildren<Image>()[0].enabled = isComingSoon;
                item.GetComponentsInChildren<Image>()[1].enabled = !isComingSoon;
            }

            // A true isComingSoon applies the game-name keys below and plays the particles. False
            // applies the come-soon keys and stops them. Start passes the IsShow flags here, so a
            // shown game gets its name.
            if (isComingSoon)
            {
                var dom = item.GetComponentInChildren<ParticleSystem>();
                if (dom != null)
                    dom.Play();
            }
            else
            {
                var dom = item.GetComponentInChildren<ParticleSystem>();
                if (dom != null)
                    dom.Stop();
            }
            if (isComingSoon)
            {
                Text[] ts = item.GetComponentsInChildren<Text>();
                // Fewer than two Text children returns early, which also skips the RefreshLoc
                // calls at the end.
                if (ts == null || ts.Length < 2)
                {
                    return;
                }
                ts[1].enabled = false;
                // The keys are chosen by the GameObject's name. Items named "5", "6" or "7" get
                // their own keys, and only "6" re-enables the second text for its lower line.
                if (item.name == "5")
                {
                    item.GetComponentInChildren<UGUILocText>().locType = LocKey.KEY_GAME5_GAME_NAME_UP;
                }
                else if (item.name == "6")
                {
                    item.GetComponentInChildren<UGUILocText>().locType = LocKey.KEY_GAME6_GAMENAME;
                    ts[1].enabled = true;
                    ts[1].GetComponent<UGUILocText>().locType = LocKey.KEY_GAME6_GAMENAME_DOWN;
                }
                else if (item.name == "7")
                {
                    item.GetComponentInChildren<UGUILocText>().locType = LocKey.KEY_OBSATO_GAME_NAME;
                }
            }
            else
            {
                Text t1 = item.transform.Find("Title").GetComponent<Text>();
                t1.GetComponent<UGUILocText>().locType = LocKey.KEY_LOBBY_COME_SOON_UP;
                t1.transform.GetChild(0).GetComponent<Text>().enabled = true;
                t1.transform.GetChild(0).GetComponent<UGUILocText>().locType = LocKey.KEY_LOBBY_COME_SOON_DOWN;
            }
            // Both loc texts under Title are refreshed so the new keys show now. A missing Title
            // or fewer than two loc texts throws into the catch below.
            item.transform.Find("Title").GetComponentsInChildren<UGUILocText>()[0].RefreshLoc();
            item.transform.Find("Title").GetComponentsInChildren<UGUILocText>()[1].RefreshLoc();
        }
        catch (System.Exception e)
        {
            // Any failure in the block is only logged with the item name, so a bad icon layout
            // doesn't stop Start.
            Debug.LogError("set text error at lobby " + item.name + " " + e.Message);
        }
    }

    private void OnShareInviteCodeButtonClicked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("分享邀请码");
        // The share button opens the bonus page and calls OnInitialize on it.
        GameObject go = PageManager.bax(PageManager.sp, false);
        if (go != null)
        {
            UIBonusPage bonusPage = go.GetComponent<UIBonusPage>();
            if (bonusPage != null)
            {
                bonusPage.OnInitialize();
            }
        }
    }

    /// <summary>
    /// 启动指定包名的应用
    /// </summary>
    /// <param name="name"></param>
    public void OpenOtherOldApp(string name)
    {
        // Unlike openNextApp, there is no try/catch here, so a JNI exception reaches the caller.
        // The activity is started only when a launch intent exists.
        using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject ajo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject pm = ajo.Call<AndroidJavaObject>("getPackageManager"))
                {
                    using (AndroidJavaObject intent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", name))
                    {
                        if (intent != null)
                        {
                            ajo.Call("startActivity", intent);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// 旋转游戏图标相关操作
    /// </summary>
    /// <param name="show"></param>
    public void IsShowNewGameAni(bool show)
    {
        // IsShowNewGameAni targets the Domino icon, IsShowNewGameAni2 the Seven icon and
        // IsShowNewGameAni3 the number game icon.
        UpdateImageTextColor(mDominoSelectGo, show);
    }
    /// <summary>
    /// 旋转游戏图标相关操作
    /// </summary>
    /// <param name="show"></param>
    public void IsShowNewGameAni3(bool show)
    {
        UpdateImageTextColor(mNumberSelectGO, show);
    }
    /// <summary>
    /// 旋转游戏图标相关操作
    /// </summary>
    /// <param name="show"></param>
    public void IsShowNewGameAni2(bool show)
    {
        UpdateImageTextColor(mSevenSelectGo, show);
    }

    // Same step as the vertical lobby's LanguageHelp: nothing to lay out here.
    private void BarAlign()
    {
    }

    // Same step as the vertical lobby's UpdateSpinning: the select icons follow their show flags.
    private void InitRoomGoToFather()
    {
        // Start already made these same three calls before it reached here.
        IsShowNewGameAni(IsShowDomino);
        IsShowNewGameAni2(IsShowSeven);
        IsShowNewGameAni3(IsShowNumberGame);
    }

    void messageBoxDown(MessageBoxResult ret)
    {
        if (ret == MessageBoxResult.OK)
        {
            // The game list is scanned again instead of reusing the link from OpenNextPanel. Only
            // OK acts, and with no "1000" entry nothing opens.
            ClientProto.SC_CMD_GAMELIST_body list = LoginManager.GetInstance().GetGameInfo();
            string appurl = string.Empty;
            if (list != null)
            {
                for (int i = 0; i < list.gamelist.Length; i++)
                {
                    if (list.gamelist[i].gameid == "1000")
                    {
                        string appstr = list.gamelist[i].name.Substring(0, list.gamelist[i].name.IndexOf(':')); 
                        string linkstr = list.gamelist[i].name.Substring(list.gamelist[i].name.IndexOf(':') + 1); 

                        // The link is everything after the first ':' of the entry name.
                        // Application.OpenURL passes it to the platform's default handler.
                        Application.OpenURL(linkstr);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 打开设置界面
    /// </summary>
    private void OnSettingButtonCliked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("设置");
        // The settings page prepares itself through OnSettingPageOpen.
        GameObject go = PageManager.bax(PageManager.zy(), false);
        if (go != null)
        {
            UISettingPage settingPage = go.GetComponent<UISettingPage>();
            if (settingPage != null)
            {
                settingPage.OnSettingPageOpen();
            }
        }
    }
    /// <summary>
    /// 打开jackpotPage界面
    /// </summary>
    private void OnJackpotButtonClicked()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("Jackpot");
        // The jackpot page prepares itself through OnShow; a missing page or component only leaves
        // the sound and log.
        GameObject go = PageManager.bax(PageManager.ss, false);
        if (go != null)
        {
            UIJackpotPage jackpotPage = go.GetComponent<UIJackpotPage>();
            if (jackpotPage != null)
            {
                jackpotPage.OnShow();
            }
        }
    }
}
