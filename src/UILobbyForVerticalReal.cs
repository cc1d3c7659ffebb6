/*
 * Runs the game lobby screen, which holds a horizontal and a vertical copy of most buttons, tiles
 * and labels and applies each change to whichever copies are assigned. On Start it reads game
 * ownership, hot-game and game-list data from the login and game managers to shape the tile strip,
 * hide or destroy buttons, and subscribe to jackpot and mail-read events. It then either reopens
 * the room page the player came back from or sends the mail-read query. Game clicks go through a
 * game-type string to a per-game opener, which first lets CheckNeedDownload start a resource
 * download and otherwise opens the room page through PageManager. Update polls balance and jackpot
 * on timers and turns Escape into a return to the lobby or an exit prompt, and BackToLobbyPage
 * clears the room page references that those checks read.
 */
using ClientProto;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UILobbyForVerticalReal : MonoBehaviour {
    /// <summary>
    /// Package id that StartOldApk launches and IsApkInstalled checks. Click2DownLoadGame
    /// overwrites it from the game list entry "1000", and because it is static the value is shared
    /// by every lobby instance.
    /// </summary>
    private static string oldApkPackageName = "example.oldgame";
    /// <summary>
    /// Set by CheckDowningGame when the game manager lists "7" or "6". UpdateDownloadGameListImg
    /// reads both flags to decide whether a download button stays or is destroyed. This file only
    /// ever sets them to true.
    /// </summary>
    private bool isHaveNumberGame;
    private bool isHaveSevenPoker;
    //Common
    [Space(10)]
    [Header("Horizontal")]
    [SerializeField] private Button mMailButton;
    [SerializeField] private Button mTutorialButton;
    [SerializeField] private Button mSettingButton;
    [SerializeField] private Button mHistoryButton;
    [SerializeField] private Button mJackpotButton;
    [SerializeField] private Button mCashierButton;
    [SerializeField] private Button mTransactionButton;
    [SerializeField] private Button mShareInviteCodeButton;
    [SerializeField] private GameObject mBroadcast;

    /// <summary>
    /// 斗牛房间
    /// </summary>
    [SerializeField] private GameObject mRoomPage;
    /// <summary>
    /// Set when the domino room opens and cleared by BackToLobbyPage. While it refers to a live
    /// object, Update skips jackpot polling and Escape returns to the lobby.
    /// </summary>
    [SerializeField] private GameObject mDuononoRoomPage;
    /// <summary>
    /// 炸金花
    /// </summary>
    [SerializeField] private GameObject mSevenRoomPage;
    /// <summary>
    /// 数字游戏
    /// </summary>
    [SerializeField] private GameObject mNumberGamePage;

    /// <summary>
    /// 百家糊涂庄房间
    /// </summary>
    [SerializeField] private GameObject mBandarDaDuPage;
    [SerializeField] private GameObject mBandarQPage;
    [SerializeField] private GameObject mBandarADuQPage;
    [SerializeField] private GameObject mBandarSKPage;
    [SerializeField] private GameObject mBig2Page;
    [SerializeField] private GameObject mSlotRoomPage;
    [SerializeField] private Text mJackpotNameText;
    [SerializeField] private GameObject mFiveJoker;

    [SerializeField] private GameObject mLottery;
    [SerializeField] private Text mJackpotVlaueText;
    [SerializeField] private GameObject mOpenRoomBtnFather;
    [SerializeField] private GameObject mOpenRoomJustOneFather;
    /// <summary>
    /// Start shows or hides this from the cashier flag. A true recharge flag then forces it
    /// visible.
    /// </summary>
    [SerializeField] private GameObject mCachierFather;
    /// <summary>
    /// Destroyed in Start when the server game list has no entry with id "1000".
    /// </summary>
    [SerializeField] private GameObject mLiveStreamGameBtn;      

    /// <summary>
    /// Game tiles of the selectable strip. SetPoker() destroys the tiles of games 4 to 7 that are
    /// missing from the hot list. CheckNeedDownload reads their UIDoItemDownScp components, so a
    /// destroyed tile no longer takes part in downloads.
    /// </summary>
    [SerializeField] private GameObject mDominoSelectGo;
    [SerializeField] private GameObject mSevenSelectGo;
    [SerializeField] private GameObject mTexasSelectGo;
    [SerializeField] private GameObject mNumberSelectGO;
    [SerializeField] private GameObject mBandarDaDuSelectGo;
    [SerializeField] private GameObject mBandarQSelectGo;
    [SerializeField] private GameObject mBandarADuQSelectGo;
    [SerializeField] private GameObject mBandarSKSelectGo;
    [SerializeField] private GameObject mBig2SelectGo;
    [SerializeField] private GameObject mSlotMachineSelectGo;
    /// <summary>
    /// SetPoker() sets the spacing of this strip and the start page of mCVP from how many tiles it
    /// removed.
    /// </summary>
    [SerializeField] private HorizontalLayoutGroup mHLG;
    [SerializeField] private GameObject mFiveJokerSelectGo;

    [SerializeField] private GameObject mLotterySelectGo;
    [SerializeField] private CenterViewPanel mCVP;
    /// <summary>
    /// Index 0 is used when there is no hot list and index 1 when exactly one tile was removed, so
    /// the array needs two entries for those cases.
    /// </summary>
    [SerializeField] private int[] mSpacing;
    /// <summary>
    /// 数字游戏的加载图标
    /// </summary>
    [SerializeField] private Image mNumbergameDownloadBtnImg;
    [SerializeField] private Image mNumbergameProgressBarImg;
    [SerializeField] private Text mNumbergameProgressBarText;
    /// <summary>
    /// Set to true by ShowNumberGameProgress. While it is true, OpenNumberGameRoom returns false
    /// without opening anything.
    /// </summary>
    private bool IsNumberGameLoading;
    private System.Action<float> DownloadProgressNumberGame;

    [SerializeField] private Image mSevenDownloadBtnImg;
    [SerializeField] private Image mSevenProgressBarImg;
    [SerializeField] private Text mSevenProgressBarText;
    /// <summary>
    /// Set to true by ShowSevenProgress. While it is true, ClickSevenGame returns false.
    /// </summary>
    private bool IsSevenPokerLoading;
    private System.Action<float> DownloadProgressSevenPoker;

    /// <summary>
    /// Parent whose UIDoItemDownScp children all get Init in UpdateDownloadButtonState.
    /// </summary>
    [SerializeField] private GameObject mGameIconRoot;
    [Space(10)]
    [Header("Vertical")]
    [SerializeField] private Button mMailButtonV;
    [SerializeField] private Button mTutorialButtonV;
    [SerializeField] private Button mSettingButtonV;
    [SerializeField] private Button mHistoryButtonV;
    [SerializeField] private Button mJackpotButtonV;
    [SerializeField] private Button mCashierButtonV;
    [SerializeField] private Button mTransactionButtonV;
    [SerializeField] private Button mShareInviteCodeButtonV;
    [SerializeField] private GameObject mBroadcastV;
    [SerializeField] private Text mJackpotNameTextV;

    [SerializeField] private Text mJackpotVlaueTextV;
    [SerializeField] private GameObject mOpenRoomBtnFatherV;
    [SerializeField] private GameObject mOpenRoomJustOneFatherV;
    [SerializeField] private GameObject mCachierFatherV;
    [SerializeField] private GameObject mLiveStreamGameBtnV;

    [SerializeField] private GameObject mDominoSelectGoV;
    [SerializeField] private GameObject mSevenSelectGoV;
    [SerializeField] private GameObject mTexasSelectGoV;
    [SerializeField] private GameObject mNumberSelectGOV;
    [SerializeField] private GameObject mBandarDaDuSelectGoV;
    [SerializeField] private GameObject mBandarQSelectGoV;
    [SerializeField] private GameObject mBandarADuQSelectGoV;
    [SerializeField] private GameObject mBandarSKSelectGoV;
    [SerializeField] private GameObject mBig2SelectGoV;
    [SerializeField] private GameObject mSlotMachineSelectGoV;
    [SerializeField] private HorizontalLayoutGroup mHLGV;
    [SerializeField] private GameObject mFiveJokerSelectGoV;
    [SerializeField] private GameObject mLotterySelectGoV;
    [SerializeField] private CenterViewPanel mCVPV;
    [SerializeField] private Image mNumbergameDownloadBtnImgV;
    [SerializeField] private Image mNumbergameProgressBarImgV;
    [SerializeField] private Text mNumbergameProgressBarTextV;

    [SerializeField] private Image mSevenDownloadBtnImgV;
    [SerializeField] private Image mSevenProgressBarImgV;
    [SerializeField] private Text mSevenProgressBarTextV;

    [SerializeField] private GameObject mGameIconRootV;
    /// <summary>
    /// Time.time deadlines for the next jackpot query and balance check. Start sets them 10 and 11
    /// seconds ahead, and Update moves each one forward by the same interval when it fires.
    /// </summary>
    private float mNextQueryJeackPotTime = 0;
    private float mNextCheckBalanceTime = 0;

    //escape
    private GameObject mEscapeMessageBox = null;
    //instance
    private static UILobbyForVerticalReal _instance = null;

    /// <summary>
    /// Gates for the domino, seven-card and number tiles. They decide the tile look in Start and
    /// UpdateSpinning, and the domino, seven and number openers return false when their gate is
    /// false.
    /// </summary>
    private bool isShowDomino = true;
    private bool isShowSeven = true;
    private bool isShowNumberGame = true;
    /// <summary>
    /// SetPoker() recomputes these from the hot game list. A false value means that tile was
    /// destroyed.
    /// </summary>
    bool isShowTexas2 = true;
    bool isShowSeven2 = true;
    bool isShowDomin2 = true;
    bool isShowNumberGame2 = true;

    /// <summary>
    /// 设置拥有游戏的状态
    /// </summary>
    private void CheckDowningGame()
    {
        // Each owned game id is compared as an exact string with "7" and "6", and other ids are
        // ignored. The flags are never reset here, so a second call can only add ownership.
        string[] gameids = GameManager.GetInstance().GameNames;
        for (int i = 0; i < gameids.Length; i++)
        {
            Debug.Log("!!!!!!game have " + gameids[i]);
            switch (gameids[i])
            {
                case "7":
                    isHaveNumberGame = true;
                    break;
                case "6":
                    isHaveSevenPoker = true;
                    break;
                default:
                    break;
            }
        }
    }

    private void Start()
    {
        // Stops the background music on entering the lobby, before any page is opened.
        Singleton<SoundManager>.GetInstance().StopBackground();
        // The tile look is set before ownership is read. For games not owned,
        // SetDownloadGameListImg then stops the particles these calls just started.
        SetDominoSelect(isShowDomino);
        SetSevenSelect(isShowSeven);
        SetNumberSelect(isShowNumberGame);
        // Must run before UpdateDownloadGameListImg, which reads the ownership flags set here.
        CheckDowningGame();
        UpdateDownloadGameListImg();
        LanguageHelp();
        UpdateSpinning();
        // Runs after UpdateDownloadGameListImg, so it initializes only the download components
        // whose buttons were not destroyed for owned games.
        UpdateDownloadButtonState();
        SetPoker();
        // On first login, or with either of the two skins, the jackpot and tutorial buttons are
        // hidden in both layouts.
        if (Singleton<GameManager>.GetInstance().FirstLogin || LoginManager.IsSkin5 || LoginManager.IsSkin6)
        {
            if (mJackpotButton != null) mJackpotButton.gameObject.SetActive(false);
            if (mJackpotButtonV != null) mJackpotButtonV.gameObject.SetActive(false);
            if (mTutorialButton != null) mTutorialButton.gameObject.SetActive(false);
            if (mTutorialButtonV != null) mTutorialButtonV.gameObject.SetActive(false);
        }
        if (LoginManager.GetInstance().OnGetIsShowCashier())
        {
            if (mCachierFather != null) mCachierFather.gameObject.SetActive(true);
            if (mCachierFatherV != null) mCachierFatherV.gameObject.SetActive(true);
        }
        else
        {
            if (mCachierFather != null) mCachierFather.gameObject.SetActive(false);
            if (mCachierFatherV != null) mCachierFatherV.gameObject.SetActive(false);
        }
        // Runs after the cashier branch, so a true recharge flag shows the cashier even when the
        // cashier flag hid it.
        if (LoginManager.GetInstance().MbIsShowRecharge())
        {
            if (mCachierFather != null)
                mCachierFather.gameObject.SetActive(true);
            if (mCachierFatherV != null)
                mCachierFatherV.gameObject.SetActive(true);
        }
        SC_CMD_GAMELIST_body gameList = LoginManager.GetInstance().mGameListBody;
        if (gameList != null)
        {
            bool have = false;
            for (int i = 0; i < gameList.gamelist.Length; i++)
            {
                if (gameList.gamelist[i].gameid == "1000")
                {
                    have = true;
                    break;
                }
            }
            // With no "1000" entry the live stream buttons are destroyed. A null game list leaves
            // them as they are.
            if (!have)
            {
                if (mLiveStreamGameBtn != null)
                    Destroy(mLiveStreamGameBtn);
                if (mLiveStreamGameBtnV != null)
                    Destroy(mLiveStreamGameBtnV);
            }
        }
        AccountBaseInfo userInfo = LoginManager.GetInstance().mAccountBaseInfo;
        // Jackpot pushes arrive on event 4 and mail-read results on event 25. Each handler updates
        // or prompts through both layouts.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(4, JECKPOT_CHANGED);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(25, CheckMailRead);
        // The balance check is offset one second from the jackpot query, so the two requests do
        // not fall due in the same first frame.
        mNextQueryJeackPotTime = Time.time + 10;
        mNextCheckBalanceTime = Time.time + 11; 
        // Queries at once so the jackpot label fills without waiting for the first 10-second poll.
        LobbyManager.GetInstance().QueryJackpot();
        Debug.Log("<color=#00ff00> is show store is " + LoginManager.GetInstance().MbIsShowRecharge() + "</color>");
        // With the recharge flag, the transaction, mail, tutorial and jackpot buttons are hidden
        // whatever the earlier steps decided.
        if (LoginManager.GetInstance().MbIsShowRecharge())
        {
            if (mTransactionButton != null) mTransactionButton.gameObject.SetActive(false);
            if (mTransactionButtonV != null) mTransactionButtonV.gameObject.SetActive(false);
            if (mMailButton != null) mMailButton.gameObject.SetActive(false);
            if (mMailButtonV != null) mMailButtonV.gameObject.SetActive(false);
            if (mTutorialButton != null) mTutorialButton.gameObject.SetActive(false);
            if (mTutorialButtonV != null) mTutorialButtonV.gameObject.SetActive(false);
            if (mJackpotButton != null) mJackpotButton.gameObject.SetActive(false);
            if (mJackpotButtonV != null) mJackpotButtonV.gameObject.SetActive(false);
        }
        // A player without a name gets the name input page, and Start returns early. That skips
        // restoring a room, showing the back reason and clearing pending messages, while the
        // subscriptions and jackpot query above are already done.
        if (userInfo != null && (userInfo.name == null || userInfo.name.Equals(string.Empty)))
        {
            Debug.LogError("startPage");
            GameObject setUserNamePage = PageManager.bax(PageManager.sl, false);
            if (setUserNamePage != null)
            {
                UIInputNamePage page = setUserNamePage.GetComponent<UIInputNamePage>();
                if (page != null)
                    page.Refresh();
            }
            return;
        }
        // Reopens the room page the player left, passing the stored enter-type index minus 2; for
        // example, a stored index 3 becomes 1. The slot game names all share ClickSlotMachine.
        if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_RoomPage)
        {
            ClickDouniruClubGame(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_DominoPage)
        {
            ClickDuononoClubGame(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SevenPage)
        {
            ClickSevenGame(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_NumbergamePage)
        {
            OpenNumberGameRoom(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_BanderDaDu)
        {
            ClickBandarDaDuGame(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_BanderQ)
        {
            ClickBandarQ(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_VelviRo)
        {
            ClickBandarADuQ(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_BanderSK)
        {
            ClickBandarSK(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_Big2)
        {
            ClickBig2Game(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SlotMachine || GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_FiveDragon ||
            GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_CashCove || GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SDDeluxe ||
            GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_SuperDragon || GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_BirdParty ||
            GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_LormelixGems)
        {
            ClickSlotMachine(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() >= eFuncEnterNames.enFunc_FistShow && GameManager.GetInstance().GetGoBackName() < eFuncEnterNames.enFunc_IndonesiaSlot)
        {
            ClickSlotMachine(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_5Joker)
        {
            Click5Juoker(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else if (GameManager.GetInstance().GetGoBackName() == eFuncEnterNames.enFunc_Lottery)
        {
            ClickLotteryGame(GameManager.GetInstance().GetEnterTypeIndex() - 2);
        }
        else
        {
            // The mail-read query is sent here only when no room page was restored.
            TakeExtraGiftCoin();
        }
        Debug.LogError("backReason:" + LobbyManager.GetInstance().mBackReason);
        // A non-empty back reason is shown once in the tips page with type 1 and then cleared, so
        // a later Start does not show it again.
        if (LobbyManager.GetInstance().mBackReason != null && (string.Empty != LobbyManager.GetInstance().mBackReason))
        {
            GameObject tipsGO = PageManager.bax(PageManager.zx(), false);
            if (tipsGO != null)
            {
                UITipsPage tipsPage = tipsGO.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    Debug.LogError("backReason222:" + LobbyManager.GetInstance().mBackReason);
                    tipsPage.SetContent(LobbyManager.GetInstance().mBackReason, 1);
                }
            }
            LobbyManager.GetInstance().mBackReason = string.Empty;
        }
        // Reached only when the name check did not return early.
        LobbyManager.GetInstance().GetPendingMessages().Clear();
    }

    /// <summary>
    /// 返回大厅操作: closes the Texas, domino, seven-card and slot room pages and the lottery page (opened
    /// by ClickLotteryGame), hides the marquee and sends the mail-read query, as UILobby.BackToLobbyPage does.
    /// </summary>
    public void BackToLobbyPage()
    {
        if (mBroadcast != null)
            mBroadcast.SetActive(false);
        if (mBroadcastV != null)
            mBroadcastV.SetActive(false);
        PageManager.bas(PageManager.bam());
        PageManager.bas(PageManager.uyg());
        PageManager.bas(PageManager.bal());
        PageManager.bas(PageManager.uz);
        PageManager.bas(PageManager.vz);
        // Clearing these references lets Update resume jackpot polling and send Escape to the exit
        // prompt again.
        mRoomPage = null;
        mDuononoRoomPage = null;
        mSevenRoomPage = null;
        TakeExtraGiftCoin();
    }

    /// <summary>
    /// Builds a CS_SUBS_QUERY_MAIL_ISREAD with cmd 92 and sends it as JSON, but only when the
    /// recharge flag is false. Start, BackToLobbyPage and a successful ClickGameByType call it.
    /// </summary>
    private void TakeExtraGiftCoin()
    {
        if (!LoginManager.GetInstance().MbIsShowRecharge())
        {
            CS_SUBS_QUERY_MAIL_ISREAD query = new CS_SUBS_QUERY_MAIL_ISREAD
            {
                cmd = 92
            };
            string jstr = JsonUtility.ToJson(query);
            NetWorkManager.Send(jstr, false);
        }
    }

    /// <summary>
    /// Handler for event 4. The param must be a JackpotEventArgs, or the cast throws before any
    /// label changes.
    /// </summary>
    private void JECKPOT_CHANGED(int Event_Type, object param)
    {
        JackpotEventArgs param1 = (JackpotEventArgs)param;
        SC_CMD_JACKPOT_PUSH push = param1.jackpotMsg;
        long value = push.body.coin;
        // Caps the shown amount at nine digits before grouping. For example, 1,234,567,890 is
        // shown as 999999999 formatted by CoinFormat.Grouped, while 5000 passes through unchanged.
        if (value > 999999999)
            value = 999999999;
        string valueStr = CoinFormat.Grouped(value);
        string label = push.body.name;
        if (mJackpotNameText != null)
            mJackpotNameText.text = label;
        if (mJackpotNameTextV != null)
            mJackpotNameTextV.text = label;
        if (mJackpotVlaueText != null)
            mJackpotVlaueText.text = valueStr;
        if (mJackpotVlaueTextV != null)
            mJackpotVlaueTextV.text = valueStr;
    }

    /// <summary>
    /// Handler for event 25. The param must be a MailReadEvent. It prompts only when there is
    /// unread mail, and no prompt is shown otherwise.
    /// </summary>
    private void CheckMailRead(int Event_Type, object param)
    {
        MailReadEvent gc_CheckMail = (MailReadEvent)param;

        if (gc_CheckMail.mailRead.isHaveUnreadMail)
        {
            // The message box page must carry UIMessageBoxPage, because the component is used
            // without a null check.
            GameObject messageBoxGO = PageManager.bax(PageManager.zt(), false);
            if (messageBoxGO)
            {
                UIMessageBoxPage mmb = messageBoxGO.GetComponent<UIMessageBoxPage>();
                // The unread count is put into the localized content with string.Format.
                // OnNeedUpdateResCallback opens the mail page on OK.
                mmb.ShowMessage(global::MessageBoxType.enMessageBoxType_READ_CLOSE,
                    Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_TITLE),
                    string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_UNREAD_MESSAGE_CONTENT), gc_CheckMail.mailRead.unreadMailCount), OnNeedUpdateResCallback);
            }
        }
    }

    /// <summary>
    /// Shapes the tile strip from the hot game ids. Ids 4, 5, 6 and 7 keep the Texas, domino,
    /// seven-card and number tiles, and each game absent from the list has both of its tiles
    /// destroyed. Spacing and start page then follow from how many of the four were removed.
    /// </summary>
    private void SetPoker()
    {
        int[] globlepokerids = LoginManager.GetInstance().HotGameIds;
        // A null or empty hot list keeps all four tiles, uses spacing mSpacing[0] and starts on
        // page 1.
        if (globlepokerids == null || globlepokerids.Length < 1)
        {
            if (mHLG)
                mHLG.spacing = mSpacing[0];
            if (mHLGV)
                mHLGV.spacing = mSpacing[0];
            if (mCVP)
                mCVP.initPageIndex = 1;
            if (mCVPV)
                mCVPV.initPageIndex = 1;
            return;
        }
        // All four start hidden, so only games named in the list survive.
        isShowTexas2 = false; isShowDomin2 = false; isShowSeven2 = false; isShowNumberGame2 = false;
        // Ids other than 4 to 7 are ignored, and duplicates just set the same flag again.
        for (int i = 0; i < LoginManager.GetInstance().HotGameIds.Length; i++)
        {
            if (LoginManager.GetInstance().HotGameIds[i] == 4)
            {
                isShowTexas2 = true;
            }
            else if (LoginManager.GetInstance().HotGameIds[i] == 5)
            {
                isShowDomin2 = true;
            }
            else if (LoginManager.GetInstance().HotGameIds[i] == 6)
            {
                isShowSeven2 = true;
            }
            else if (LoginManager.GetInstance().HotGameIds[i] == 7)
            {
                isShowNumberGame2 = true;
            }
        }
        // Counts the removed games, from 0 to 4. Destroy takes effect at the end of the frame.
        int removeCount = 0;
        if (!isShowTexas2)
        {
            if (mTexasSelectGo)
            {
                Destroy(mTexasSelectGo);
            }
            if (mTexasSelectGoV)
            {
                Destroy(mTexasSelectGoV);
            }
            removeCount += 1;
        }
        if (!isShowDomin2)
        {
            if (mDominoSelectGo != null)
            {
                Destroy(mDominoSelectGo);
            }
            if (mDominoSelectGoV != null)
            {
                Destroy(mDominoSelectGoV);
            }
            removeCount += 1;
        }
        if (!isShowSeven2)
        {
            if (mSevenSelectGo)
            {
                Destroy(mSevenSelectGo);
            }
            if (mSevenSelectGoV)
            {
                Destroy(mSevenSelectGoV);
            }
            removeCount += 1;
        }
        if (!isShowNumberGame2)
        {
            if (mNumberSelectGO)
            {
                Destroy(mNumberSelectGO);
            }
            if (mNumberSelectGOV)
            {
                Destroy(mNumberSelectGOV);
            }
            removeCount += 1;
        }
        // Example: the ids {4,6,7} remove only the domino tiles, so removeCount is 1, giving
        // spacing mSpacing[1] and page 0.
        if (removeCount == 1)
        {
            if (mHLG)
                mHLG.spacing = mSpacing[1];
            if (mHLGV)
                mHLGV.spacing = mSpacing[1];
            if (mCVP)
                mCVP.initPageIndex = 0;
            if (mCVPV)
                mCVPV.initPageIndex = 0;
        }
        else
        {
            if (mHLG)
                mHLG.spacing = 0;
            if (mHLGV)
                mHLGV.spacing = 0;
            // Uses the raw list length, including ignored or repeated ids. For example, {4,5}
            // removes two tiles, sets spacing 0 and starts at page 2/2 = 1, and {4,5,6,7} starts
            // at page 2.
            if (mCVP)
                mCVP.initPageIndex = LoginManager.GetInstance().HotGameIds.Length / 2;
            if (mCVPV)
                mCVPV.initPageIndex = LoginManager.GetInstance().HotGameIds.Length / 2;
        }
    }

    /// <summary>
    /// Mirrors OnEnable, so disabling and re-enabling the lobby does not stack a second copy of
    /// each click handler.
    /// </summary>
    private void OnDisable()
    {
        if (mMailButton != null)
            mMailButton.onClick.RemoveListener(OnMailClick);
        if (mMailButtonV != null)
            mMailButtonV.onClick.RemoveListener(OnMailClick);
        if (mTutorialButton != null)
            mTutorialButton.onClick.RemoveListener(OnTutorialButtonClick);
        if (mTutorialButtonV != null)
            mTutorialButtonV.onClick.RemoveListener(OnTutorialButtonClick);
        if (mSettingButton != null)
            mSettingButton.onClick.RemoveListener(OnSettingClick);
        if (mSettingButtonV != null)
            mSettingButtonV.onClick.RemoveListener(OnSettingClick);
        if (mHistoryButton != null)
            mHistoryButton.onClick.RemoveListener(OnHistoryButtonClick);
        if (mHistoryButtonV != null)
            mHistoryButtonV.onClick.RemoveListener(OnHistoryButtonClick);
        if (mJackpotButton != null)
            mJackpotButton.onClick.RemoveListener(OnJackpotClick);
        if (mJackpotButtonV != null)
            mJackpotButtonV.onClick.RemoveListener(OnJackpotClick);
        if (mCashierButton != null)
            mCashierButton.onClick.RemoveListener(OnCashierButtonClick);
        if (mCashierButtonV != null)
            mCashierButtonV.onClick.RemoveListener(OnCashierButtonClick);
        if (mTransactionButton != null)
            mTransactionButton.onClick.RemoveListener(OnTransactionButtonClick);
        if (mTransactionButtonV != null)
            mTransactionButtonV.onClick.RemoveListener(OnTransactionButtonClick);
        if (mShareInviteCodeButton != null)
            mShareInviteCodeButton.onClick.RemoveListener(OnShareInviteCodeButtonClick);
        if (mShareInviteCodeButtonV != null)
            mShareInviteCodeButtonV.onClick.RemoveListener(OnShareInviteCodeButtonClick);
    }

    private void Awake()
    {
        // For the live app id on any platform except the Windows player, both mail buttons are
        // hidden. OnCashierButtonClick uses the same test to pick its bank page.
        if (Application.identifier == LoginManager.NORMAL_APP_LIVE_ID && Application.platform != RuntimePlatform.WindowsPlayer)
        {
            if (mMailButton != null)
                mMailButton.gameObject.SetActive(false);
            if (mMailButtonV != null)
                mMailButtonV.gameObject.SetActive(false);
        }
        // Set in Awake so other objects can reach the lobby through GetInstance before Start runs.
        _instance = this;
    }

    /// <summary>
    /// Returns false when the domino gate is off. Otherwise it opens the domino page for game "5"
    /// and returns true. The page must carry the component used for the active skin, because
    /// neither lookup is null-checked.
    /// </summary>
    public bool ClickDuononoClubGame(int curIndex)
    {
        if (!isShowDomino)
        {
            return false;
        }
        mDuononoRoomPage = PageManager.bax(PageManager.uyg(), false);
        // Skin 11 opens a hall page on the root object instead of the room list in the children.
        if (LoginManager.IsSkin11)
        {
            mDuononoRoomPage.GetComponent<UIPointGameHallPage>().OpenHallPage("5");
            return true;
        }
        mDuononoRoomPage.GetComponentInChildren<UIRoomDuominoPage>().InitPage("5");
        return true;
    }

    /// <summary>
    /// Opens the Texas room page for game "4" and passes curIndex through to it; ClickGameByType
    /// passes -10. It returns true whenever no exception is thrown.
    /// </summary>
    public bool ClickDouniruClubGame(int curIndex)
    {
        mRoomPage = PageManager.bax(PageManager.bam(), false);
        mRoomPage.GetComponentInChildren<UIRoomPage>().SetRoomByGameIDForOtherGame("4", curIndex);
        return true;
    }

    /// <summary>
    /// Returns false when the gate is off, while a download is reported in progress, or when
    /// CheckNeedDownload started a download. Otherwise it opens the number game page for "7".
    /// </summary>
    public bool OpenNumberGameRoom(int curIndex)
    {
        if (!isShowNumberGame) return false;
        if (IsNumberGameLoading) return false;
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_NUMBERGAME);
        // The number and seven-card tiles form one download group: when the number tile starts a
        // download, the seven-card tiles' downloads start too.
        if (CheckNeedDownload(mr.xn, content, mNumberSelectGO, mNumberSelectGOV, mSevenSelectGo, mSevenSelectGoV))
        {
            return false;
        }
        mNumberGamePage = PageManager.bax(PageManager.tl, false);
        if (mNumberGamePage != null)
        {
            mNumberGamePage.GetComponent<UIRoomCasinoRoulettePage>().OpenPage("7");
            // In vertical mode a UIWhirlScp is added to switch between the first children of the
            // two roots. Both roots must exist under these exact names, and both are activated
            // before Init.
            if (LoginManager.IsVerticalMode)
            {
                UIWhirlScp whirl = mNumberGamePage.AddComponent<UIWhirlScp>();
                GameObject horizontalRoot = whirl.transform.Find("NumberGameRoomPage_H").gameObject;
                GameObject verticalRoot = whirl.transform.Find("NumberGameRoomPage_V").gameObject;
                horizontalRoot.SetActive(true);
                verticalRoot.SetActive(true);
                whirl.Init(horizontalRoot.transform.GetChild(0).gameObject, verticalRoot.transform.GetChild(0).gameObject, null, 1f, 1f, UIWhirlScp.EN_StartForward.None, false);
                // The vertical root's canvas renders through the main camera.
                verticalRoot.GetComponent<Canvas>().worldCamera = Camera.main;
            }
        }
        return true;
    }

    /// <summary>
    /// Needs no download check. It refuses while the seven-card download is in progress and returns
    /// false if the page could not be opened.
    /// </summary>
    public bool ClickSevenGame(int curIndex)
    {
        if (!isShowSeven) return false;
        if (IsSevenPokerLoading) return false;
        mSevenRoomPage = PageManager.bax(PageManager.bal(), false);
        if (mSevenRoomPage != null)
        {
            mSevenRoomPage.GetComponentInChildren<UIRoomSevenPage>().EnterRoomPage("6");
            return true;
        }
        return false;
    }

    /// <summary>
    /// The four Bandar openers pass the same eight tiles and the same resource name to
    /// CheckNeedDownload. A download started from any of them therefore queues all four games'
    /// tiles, with this game's localized prompt.
    /// </summary>
    public bool ClickBandarDaDuGame(int curIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARDADU);
        if (CheckNeedDownload(mr.xg, content, mBandarDaDuSelectGo, mBandarDaDuSelectGoV, mBandarQSelectGo, mBandarQSelectGoV,
            mBandarADuQSelectGo, mBandarADuQSelectGoV, mBandarSKSelectGo, mBandarSKSelectGoV))
        {
            return false;
        }
        mBandarDaDuPage = PageManager.bax(PageManager.tn, false);
        if (mBandarDaDuPage != null)
        {
            mBandarDaDuPage.GetComponent<UIRoomBanderDaDuPage>().OpenPage("8");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same group check as ClickBandarDaDuGame, then opens the room page for game "9".
    /// </summary>
    public bool ClickBandarQ(int curIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARQ);
        if (CheckNeedDownload(mr.xg, content, mBandarDaDuSelectGo, mBandarDaDuSelectGoV, mBandarQSelectGo, mBandarQSelectGoV,
            mBandarADuQSelectGo, mBandarADuQSelectGoV, mBandarSKSelectGo, mBandarSKSelectGoV))
        {
            return false;
        }
        mBandarQPage = PageManager.bax(PageManager.tv, false);
        if (mBandarQPage != null)
        {
            mBandarQPage.GetComponent<UIRoomBanderQPage>().initRoomBanderQ_v("9");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same group check, then builds the room list for game "10".
    /// </summary>
    public bool ClickBandarADuQ(int curIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARADUQ);
        if (CheckNeedDownload(mr.xg, content, mBandarDaDuSelectGo, mBandarDaDuSelectGoV, mBandarQSelectGo, mBandarQSelectGoV,
            mBandarADuQSelectGo, mBandarADuQSelectGoV, mBandarSKSelectGo, mBandarSKSelectGoV))
        {
            return false;
        }
        mBandarADuQPage = PageManager.bax(PageManager.uc, false);
        if (mBandarADuQPage != null)
        {
            mBandarADuQPage.GetComponent<UIRoomBanderADQPage>().MakeRoomList("10");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same group check, then opens the room page for game "11".
    /// </summary>
    public bool ClickBandarSK(int curIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_DOWNLOAD_PROMPT_CONTENT_BABDARSK);
        if (CheckNeedDownload(mr.xg, content, mBandarDaDuSelectGo, mBandarDaDuSelectGoV, mBandarQSelectGo, mBandarQSelectGoV,
            mBandarADuQSelectGo, mBandarADuQSelectGoV, mBandarSKSelectGo, mBandarSKSelectGoV))
        {
            return false;
        }
        mBandarSKPage = PageManager.bax(PageManager.uj, false);
        if (mBandarSKPage != null)
        {
            mBandarSKPage.GetComponent<UIRoomBanderSaKongPage>().OpenPage("11");
            return true;
        }
        return false;
    }

    /// <summary>
    /// serverIndex goes on to the room page for "14". From ClickGameByType it is -10, and from
    /// Start it is the stored index minus 2.
    /// </summary>
    public bool ClickBig2Game(int serverIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME14_DOWNLOAD_CONTENT_BIG2);
        if (CheckNeedDownload(mr.xh, content, mBig2SelectGo, mBig2SelectGoV))
        {
            return false;
        }
        mBig2Page = PageManager.bax(PageManager.uq, false);
        if (mBig2Page != null)
        {
            mBig2Page.GetComponent<UIBig2RoomPage>().OpenRoomPage("14", serverIndex, false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens the slot room with no download check. BackToLobbyPage closes the same page key.
    /// </summary>
    public bool ClickSlotMachine(int curIndex)
    {
        mSlotRoomPage = PageManager.bax(PageManager.uz, false);
        if (mSlotRoomPage != null)
        {
            mSlotRoomPage.GetComponent<UIRoomSlotMachine>().InitAndAutoOpenPage();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Downloads or opens the room for game "30". Its download group holds only its own two tiles.
    /// </summary>
    public bool Click5Juoker(int curIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME30_DOWNLOAD_CONTENT_FiveJoker);
        if (CheckNeedDownload(mr.xk, content, mFiveJokerSelectGo, mFiveJokerSelectGoV))
        {
            return false;
        }
        mFiveJoker = PageManager.bax(PageManager.vu, false);
        if (mFiveJoker != null)
        {
            mFiveJoker.GetComponent<UIRoomFivePage>().JoinExtraRoom("30");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Downloads or opens the lottery page for "40". BackToLobbyPage closes the same page key.
    /// </summary>
    public bool ClickLotteryGame(int curIndex)
    {
        string content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAMELOTTORY_DOWNLOAD);
        if (CheckNeedDownload(mr.xm, content, mLotterySelectGo, mLotterySelectGoV))
        {
            return false;
        }
        mLottery = PageManager.bax(PageManager.vz, false);
        if (mLottery != null)
        {
            mLottery.GetComponent<UILotteryPage>().dsGetGameResultBtnClicked("40");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Collects UIDoItemDownScp components from the non-null targets, keeping their order. Only the
    /// first one decides: the result is true when it allows automatic download and its OnClick with
    /// the prompt returns true, and the caller then opens nothing. With no targets or no components
    /// it returns false.
    /// </summary>
    private bool CheckNeedDownload(string resName, string promptContent, params GameObject[] targets)
    {
        if (targets != null)
        {
            List<UIDoItemDownScp> downItems = new List<UIDoItemDownScp>();
            for (int i = 0; i < targets.Length; i++)
            {
                if (targets[i] != null)
                {
                    UIDoItemDownScp item = targets[i].GetComponent<UIDoItemDownScp>();
                    if (item != null)
                    {
                        downItems.Add(item);
                    }
                }
            }
            // The && chain calls OnClick only when AllowAutoDown is true. If the first target was
            // destroyed, the next target with a component takes the deciding role.
            if (downItems.Count > 0 && downItems[0].AllowAutoDown() && downItems[0].OnClick(promptContent, () =>
            {
                // Runs only when the first item calls it back. It starts the remaining items from
                // index 1 with argument 0, so the first item is not started twice.
                for (int i = 1; i < downItems.Count; i++)
                {
                    downItems[i].DoItemStartDown(0);
                }
            }))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps a game-type string to its opener and passes -10 as the index. When the opener succeeds,
    /// the marquee is hidden and the mail-read query is sent. Unknown types do nothing.
    /// </summary>
    public void ClickGameByType(string gameType)
    {
        bool result = false;
        if (gameType == "4")
        {
            result = ClickDouniruClubGame(-10);
        }
        else if (gameType == "5")
        {
            result = ClickDuononoClubGame(-10);
        }
        else if (gameType == "100")
        {
            // "100" opens the external-app prompt but leaves result false, so the marquee stays
            // and no query is sent.
            Click2DownLoadGame();
        }
        else if (gameType == "6")
        {
            result = ClickSevenGame(-10);
        }
        else if (gameType == "7")
        {
            result = OpenNumberGameRoom(-10);
        }
        else if (gameType == "8")
        {
            result = ClickBandarDaDuGame(-10);
        }
        else if (gameType == "9")
        {
            result = ClickBandarQ(-10);
        }
        else if (gameType == "10")
        {
            result = ClickBandarADuQ(-10);
        }
        else if (gameType == "11")
        {
            result = ClickBandarSK(-10);
        }
        else if (gameType == "14")
        {
            result = ClickBig2Game(-10);
        }
        else if (gameType == "17")
        {
            result = ClickSlotMachine(-10);
        }
        else if (gameType == "30")
        {
            result = Click5Juoker(-10);
        }
        else if (gameType == "40")
        {
            result = ClickLotteryGame(-10);
        }
        if (result)
        {
            if (mBroadcast != null)
                mBroadcast.SetActive(false);
            if (mBroadcastV != null)
                mBroadcastV.SetActive(false);
            TakeExtraGiftCoin();
        }
    }

    /// <summary>
    /// Shows a download progress from 0 to 1 on both layouts. The text rounds up, so 0.423 gives
    /// 43% and 0.001 gives 1%. The log fires only on every 30th frame.
    /// </summary>
    protected void ShowSevenProgress(float process)
    {
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log("dowload process count is " + process);
        }
        if (mSevenProgressBarImg != null)
        {
            mSevenProgressBarImg.fillAmount = process;
        }
        if (mSevenProgressBarImgV != null)
        {
            mSevenProgressBarImgV.fillAmount = process;
        }
        if (mSevenProgressBarText != null)
        {
            mSevenProgressBarText.text = Mathf.CeilToInt(process * 100).ToString() + "%";
        }
        if (mSevenProgressBarTextV != null)
        {
            mSevenProgressBarTextV.text = Mathf.CeilToInt(process * 100).ToString() + "%";
        }
        // From the first progress report on, ClickSevenGame refuses to open the room.
        IsSevenPokerLoading = true;
    }

    /// <summary>
    /// Switches one tile between active and coming-soon. The first two child Images swap, the first
    /// particle system plays or stops, and the Title texts get localization keys before both are
    /// refreshed. Any exception, for example a missing Title or fewer than two localized texts, is
    /// caught and logged with the tile name.
    /// </summary>
    private void SetPoker(GameObject go, bool isOn)
    {
        if (go == null) return;
        try
        {
            // The first image shows when on and the second when off. Tiles with fewer than two
            // images keep their images as they are.
            if (go.GetComponentsInChildren<Image>().Length >= 2)
            {
                go.GetComponentsInChildren<Image>()[0].enabled = isOn;
                go.GetComponentsInChildren<Image>()[1].enabled = !isOn;
            }
            if (isOn)
            {
                ParticleSystem firstParticle = go.GetComponentInChildren<ParticleSystem>();
                if (firstParticle != null)
                {
                    firstParticle.Play();
                }
            }
            else
            {
                ParticleSystem firstParticle = go.GetComponentInChildren<ParticleSystem>();
                if (firstParticle != null)
                {
                    firstParticle.Stop();
                }
            }
            if (isOn)
            {
                Text[] texts = go.GetComponentsInChildren<Text>();
                // An active tile with fewer than two texts returns here, so its Title is not
                // refreshed.
                if (texts == null || texts.Length < 2) return;
                texts[1].enabled = false;

                // The tile name picks the title key. Only "6" turns the second line back on, with
                // its own key.
                if (go.name == "5")
                {
                    go.GetComponentInChildren<UGUILocText>().locType = LocKey.KEY_GAME5_GAME_NAME_UP;
                }
                else if (go.name == "6")
                {
                    go.GetComponentInChildren<UGUILocText>().locType = LocKey.KEY_GAME6_GAMENAME;
                    texts[1].enabled = true;
                    texts[1].GetComponent<UGUILocText>().locType = LocKey.KEY_GAME6_GAMENAME_DOWN;
                }
                else if (go.name == "7")
                {
                    go.GetComponentInChildren<UGUILocText>().locType = LocKey.KEY_OBSATO_GAME_NAME;
                }
            }
            else
            {
                // The Title must have a first child with a Text and a UGUILocText, which shows the
                // lower coming-soon line.
                Text tiT = go.transform.Find("Title").GetComponent<Text>();
                tiT.GetComponent<UGUILocText>().locType = LocKey.KEY_LOBBY_COME_SOON_UP;
                tiT.transform.GetChild(0).GetComponent<Text>().enabled = true;
                tiT.transform.GetChild(0).GetComponent<UGUILocText>().locType = LocKey.KEY_LOBBY_COME_SOON_DOWN;
            }
            // Refreshes the first two localized texts under Title so the keys set above take
            // effect at once.
            go.transform.Find("Title").GetComponentsInChildren<UGUILocText>()[0].RefreshLoc();
            go.transform.Find("Title").GetComponentsInChildren<UGUILocText>()[1].RefreshLoc();
        }
        catch (System.Exception e)
        {
            Debug.LogError("set text error at lobby " + go.name + " " + e.Message);
        }
    }

    /// <summary>
    /// Plays the click sound and opens the mail page. Vertical mode refreshes the vertical mail
    /// component, and otherwise the horizontal list is refreshed.
    /// </summary>
    private void OnMailClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("邮件");
        GameObject page = PageManager.bax(PageManager.uxv(), false);
        if (page != null)
        {
            if (LoginManager.IsVerticalMode)
            {
                UIMailPageForVertical mailPage = page.GetComponent<UIMailPageForVertical>();
                if (mailPage != null)
                    mailPage.UpdateMailPage();
            }
            else
            {
                UIMailPage mailPage = page.GetComponent<UIMailPage>();
                if (mailPage != null)
                    mailPage.RefreshMailList();
            }
        }
    }

    /// <summary>
    /// Opens the tutorial page and calls its open method when the component is present.
    /// </summary>
    private void OnTutorialButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("教程");
        GameObject page = PageManager.bax(PageManager.so, false);
        if (page != null)
        {
            UITutorialPage tutorialPagePage = page.GetComponent<UITutorialPage>();
            if (tutorialPagePage != null)
                tutorialPagePage.OpenTutorialPage();
        }
    }

    /// <summary>
    /// Opens the jackpot page and calls OnShow on it.
    /// </summary>
    private void OnJackpotClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("Jackpot");
        GameObject jackpotGO = PageManager.bax(PageManager.ss, false);
        if (jackpotGO != null)
        {
            UIJackpotPage jackpotPage = jackpotGO.GetComponent<UIJackpotPage>();
            if (jackpotPage != null)
                jackpotPage.OnShow();
        }
    }

    /// <summary>
    /// 历史回放
    /// </summary>
    private void OnHistoryButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("历史回放");
        GameObject info = PageManager.bax(PageManager.sr, false);
        if (info != null)
        {
            UIHistoryPage uIHistoryPage = info.GetComponent<UIHistoryPage>();
            if (uIHistoryPage != null)
                uIHistoryPage.OpenHistory();
        }
    }

    /// <summary>
    /// Opens the settings page and tells it that it was opened.
    /// </summary>
    private void OnSettingClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("设置");
        GameObject page = PageManager.bax(PageManager.zy(), false);
        if (page != null)
        {
            UISettingPage settingPanel = page.GetComponent<UISettingPage>();
            if (settingPanel != null)
                settingPanel.OnSettingPageOpen();
        }
    }

    /// <summary>
    /// 现金兑换
    /// </summary>
    private void OnCashierButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("现金兑换");
        // This is the reverse of the Awake test: any app id but the live one, or the Windows
        // player, gets the regular bank page, and the live app on other platforms gets the other
        // bank page.
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject bankGo = PageManager.bax(PageManager.uyb(), false);
            if (bankGo != null)
            {
                // The flag chooses which bank component is used. The vertical one takes a fourth
                // argument, false.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical bankpage = bankGo.GetComponent<UIBankPageForVertical>();
                    if (bankpage != null)
                        bankpage.OpenBankPage(false, true, string.Empty, false);
                }
                else
                {
                    UIBankPage bankpage = bankGo.GetComponent<UIBankPage>();
                    if (bankpage != null)
                        bankpage.OpenBankPage(false, true, string.Empty);
                }

            }
        }
        else
        {
            GameObject info = PageManager.bax(PageManager.bae(), false);
            if (info != null)
            {
                UIBankGartaroPage uIBankPage = info.GetComponent<UIBankGartaroPage>();
                if (uIBankPage != null)
                    uIBankPage.OpenBankPage(false, true, string.Empty);
            }
        }
    }

    /// <summary>
    /// 银行存取记录
    /// </summary>
    private void OnTransactionButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("银行存取记录");
        GameObject info = PageManager.bax(PageManager.bag(), false);
        if (info != null)
        {
            UIBankRecordPage uIBankRecordPage = info.GetComponent<UIBankRecordPage>();
            // Tells the record page that it was opened from the lobby.
            if (uIBankRecordPage != null)
                uIBankRecordPage.CallClickWlButton(UIBankRecordPageWlClick.RecordSource.Lobby);
        }
    }

    /// <summary>
    /// 分享邀请码
    /// </summary>
    private void OnShareInviteCodeButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(mt.xs);
        Debug.Log("分享邀请码");
        GameObject info = PageManager.bax(PageManager.sp, false);
        if (info != null)
        {
            UIBonusPage uIBonusPage = info.GetComponent<UIBonusPage>();
            if (uIBonusPage != null)
                uIBonusPage.OnInitialize();
        }
    }

    /// <summary>
    /// Calls Init on every download component under both icon roots, including those in
    /// inactive-free children found by GetComponentsInChildren.
    /// </summary>
    private void UpdateDownloadButtonState()
    {
        if (mGameIconRoot != null)
        {
            UIDoItemDownScp[] doItemDownScps = mGameIconRoot.GetComponentsInChildren<UIDoItemDownScp>();
            foreach (UIDoItemDownScp item in doItemDownScps)
            {
                item.Init();
            }
        }
        if (mGameIconRootV != null)
        {
            UIDoItemDownScp[] doItemDownScps = mGameIconRootV.GetComponentsInChildren<UIDoItemDownScp>();
            foreach (UIDoItemDownScp item in doItemDownScps)
            {
                item.Init();
            }
        }
    }
    /// <summary>
    /// Handles Escape, then the two polling timers, every frame.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // With a Texas, domino or seven-card room open, Escape closes four other pages and
            // returns to the lobby. Otherwise it opens the exit prompt unless one is already up.
            if (mRoomPage)
            {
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
                OnEscapeMsgBox();
            }
        }
        // Checks the balance every 11 seconds, including while a room page is open.
        if (Time.time > mNextCheckBalanceTime)
        {
            mNextCheckBalanceTime = Time.time + 11;
            Singleton<LobbyManager>.GetInstance().SendCheckBalance();
        }
        // The jackpot is polled every 10 seconds, but only while neither the Texas nor the domino
        // room reference is live. The seven-card room does not pause it.
        if (Time.time > mNextQueryJeackPotTime && !mRoomPage && !mDuononoRoomPage)
        {
            mNextQueryJeackPotTime = Time.time + 10;
            LobbyManager.GetInstance().QueryJackpot();
        }
    }

    /// <summary>
    /// Opens an OK/Cancel prompt asking to leave the lobby and keeps it in mEscapeMessageBox. The
    /// page returned must carry UIMessageBoxPage's GameObject, because it is used without a null
    /// check.
    /// </summary>
    private void OnEscapeMsgBox()
    {
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage middleBox = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (middleBox != null)
        {
            middleBox.ShowMessage(global::MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ESCAPE_LOBBY),
                OnOk);
        }
    }

    /// <summary>
    /// Closes the prompt on either button. Only OK switches the state machine to "CStateLogin".
    /// </summary>
    private void OnOk(MessageBoxResult buttonType)
    {
        PageManager.bas(PageManager.zt());
        if (buttonType == MessageBoxResult.OK)
        {
            StateMachine.ChangeState("CStateLogin", false);
        }
    }

    /// <summary>
    /// Asks the Android package manager for a launch intent for bundleId and treats a non-null
    /// intent as installed. Any exception, including the Java bridge being unavailable off Android,
    /// gives false.
    /// </summary>
    public static bool IsApkInstalled(string bundleId, string linkStr)
    {
        try
        {
            using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaObject pm = jo.Call<AndroidJavaObject>("getPackageManager"))
                    {
                        AndroidJavaObject objIntent = null;
                        try
                        {
                            objIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleId); //apk唤起类名
                        }
                        catch (System.Exception)
                        {
                        }
                        // A throw from the lookup leaves objIntent null, so it also reads as not
                        // installed.
                        if (objIntent == null)
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }
        }
        catch (System.Exception)
        {
        }
        return false;
    }

    /// <summary>
    /// Reads the "1000" game list entry, whose name holds a package id and a URL split at the first
    /// ':'. It stores the id in oldApkPackageName, then shows a one-button prompt to open the app
    /// if it is installed, or to follow the URL if it is not.
    /// </summary>
    public void Click2DownLoadGame()
    {
        SC_CMD_GAMELIST_body gameList = LoginManager.GetInstance().mGameListBody;
        string link = string.Empty;
        if (gameList != null)
        {
            for (int i = 0; i < gameList.gamelist.Length; i++)
            {
                if (gameList.gamelist[i].gameid == "1000")
                {
                    // For example, the name "a.b:c/d" gives the id "a.b" and the URL "c/d".
                    // Everything after the first ':' is kept, so any later colons stay in the URL.
                    string strId = gameList.gamelist[i].name.Substring(0, gameList.gamelist[i].name.IndexOf(':'));
                    string strUrl = gameList.gamelist[i].name.Substring(gameList.gamelist[i].name.IndexOf(':')+1);
                    Debug.LogError("DOwnLinK:" + strId + ":" + strUrl);
                    oldApkPackageName = strId;
                    link = strUrl;
                    break;
                }
            }
        }
        // Without a matching entry, the earlier package id stays and the link is empty.
        Debug.LogError("appId:" + oldApkPackageName + ":LINK:" + link);

        GameObject messageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage mmb = messageBox.GetComponent<UIMessageBoxPage>();

        // The stored package id is passed as both arguments, and only the first is used for the
        // check.
        bool havebuying = IsApkInstalled(oldApkPackageName, oldApkPackageName);
        if (mmb != null)
        {
            // The single OK button's label is switched to match the prompt, before ShowMessage.
            UGUILocText uILocText = mmb.mSingleOkButton.transform.Find("Text").GetComponent<UGUILocText>();
            uILocText.SetLocType(havebuying ? LocKey.KEY_OPEN_OLD_GAME_PLAYER_LOBBY_GAME : LocKey.KEY_GOTO_OTHER_PAY_GAME_N);
            string content = Singleton<LocManager>.GetInstance().GetText(havebuying ? LocKey.KEY_OPEN_OLD_GAME_PLAYER_LOBBY_GAME_N : LocKey.KEY_GOTO_OTHER_PAY_GAME);
            // Only the not-installed prompt gets the URL put in place of its {LINK} placeholder.
            if(!havebuying)
            {
                content = content.Replace("{LINK}", link);
            }
            if (havebuying)
                mmb.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                    Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE)
                    , content, StartOldApk);
            else
                mmb.ShowMessage(MessageBoxType.enMessageBoxType_OK,
                    Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE)
                    , content, OpenOldApkGoNew);
        }

    }

    /// <summary>
    /// Callback of the unread-mail prompt. OK opens the mail page and closes the prompt, Cancel
    /// only closes it, and other results leave it open.
    /// </summary>
    private void OnNeedUpdateResCallback(MessageBoxResult buttonType)
    {
        switch (buttonType)
        {
            case MessageBoxResult.OK:
                OnMailClick();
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
    /// On OK, reads the "1000" entry again and opens the text after its first ':' as a URL. Other
    /// buttons, or no entry, do nothing.
    /// </summary>
    private void OpenOldApkGoNew(MessageBoxResult buttonType)
    {
        if (buttonType == MessageBoxResult.OK)
        {
            SC_CMD_GAMELIST_body gameList = LoginManager.GetInstance().mGameListBody;
            if (gameList != null)
            {
                for (int i = 0; i < gameList.gamelist.Length; i++)
                {
                    if (gameList.gamelist[i].gameid == "1000")
                    {
                        string strUrl = gameList.gamelist[i].name.Substring(gameList.gamelist[i].name.IndexOf(':') + 1);
                        Application.OpenURL(strUrl);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// On OK, launches the package stored by Click2DownLoadGame.
    /// </summary>
    private void StartOldApk(MessageBoxResult buttonType)
    {
        if (buttonType == MessageBoxResult.OK)
        {
            OpenApp(oldApkPackageName);
        }
    }

    /// <summary>
    /// Starts the app's launch activity through the current Unity activity. Nothing happens when
    /// the package has no launch intent.
    /// </summary>
    public void OpenApp(string appBundle)
    {
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = up.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                using (AndroidJavaObject pm = jo.Call<AndroidJavaObject>("getPackageManager"))
                {
                    using (AndroidJavaObject objIntent = pm.Call<AndroidJavaObject>("getLaunchIntentForPackage", appBundle))
                    {                        
                        if (objIntent != null)
                        {
                            jo.Call("startActivity", objIntent);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same display as ShowSevenProgress, for the number game's bars. After the first report,
    /// OpenNumberGameRoom refuses to open.
    /// </summary>
    protected void ShowNumberGameProgress(float process)
    {
        if (Time.frameCount % 30 == 0)
        {
            Debug.Log("<color=#00ff00ff>dowload process count is </color>" + process);
        }
        if (mNumbergameProgressBarImg)
        {
            mNumbergameProgressBarImg.fillAmount = process;
        }
        if (mNumbergameProgressBarImgV)
        {
            mNumbergameProgressBarImgV.fillAmount = process;
        }
        if (mNumbergameProgressBarText)
        {
            mNumbergameProgressBarText.text = Mathf.CeilToInt(process * 100).ToString() + "%";
        }
        if (mNumbergameProgressBarTextV)
        {
            mNumbergameProgressBarTextV.text = Mathf.CeilToInt(process * 100).ToString() + "%";
        }
        IsNumberGameLoading = true;
    }

    /// <summary>
    /// Adds the click handlers for both layouts. OnDisable removes the same ones.
    /// </summary>
    private void OnEnable()
    {
        if (mMailButton != null)
            mMailButton.onClick.AddListener(OnMailClick);
        if (mMailButtonV != null)
            mMailButtonV.onClick.AddListener(OnMailClick);
        if (mTutorialButton != null)
            mTutorialButton.onClick.AddListener(OnTutorialButtonClick);
        if (mTutorialButtonV != null)
            mTutorialButtonV.onClick.AddListener(OnTutorialButtonClick);
        if (mSettingButton != null)
            mSettingButton.onClick.AddListener(OnSettingClick);
        if (mSettingButtonV != null)
            mSettingButtonV.onClick.AddListener(OnSettingClick);
        if (mHistoryButton != null)
            mHistoryButton.onClick.AddListener(OnHistoryButtonClick);
        if (mHistoryButtonV != null)
            mHistoryButtonV.onClick.AddListener(OnHistoryButtonClick);
        if (mJackpotButton != null)
            mJackpotButton.onClick.AddListener(OnJackpotClick);
        if (mJackpotButtonV != null)
            mJackpotButtonV.onClick.AddListener(OnJackpotClick);
        if (mCashierButton != null)
            mCashierButton.onClick.AddListener(OnCashierButtonClick);
        if (mCashierButtonV != null)
            mCashierButtonV.onClick.AddListener(OnCashierButtonClick);
        if (mTransactionButton != null)
            mTransactionButton.onClick.AddListener(OnTransactionButtonClick);
        if (mTransactionButtonV != null)
            mTransactionButtonV.onClick.AddListener(OnTransactionButtonClick);
        if (mShareInviteCodeButton != null)
            mShareInviteCodeButton.onClick.AddListener(OnShareInviteCodeButtonClick);
        if (mShareInviteCodeButtonV != null)
            mShareInviteCodeButtonV.onClick.AddListener(OnShareInviteCodeButtonClick);
    }
    /// <summary>
    /// Applies the tile state to both copies of the tile, and each missing copy is skipped inside
    /// SetPoker.
    /// </summary>
    public void SetDominoSelect(bool flag)
    {
        SetPoker(mDominoSelectGo, flag);
        SetPoker(mDominoSelectGoV, flag);
    }
    public void SetSevenSelect(bool flag)
    {
        SetPoker(mSevenSelectGo, flag);
        SetPoker(mSevenSelectGoV, flag);
    }
    public void SetNumberSelect(bool flag)
    {
        SetPoker(mNumberSelectGO, flag);
        SetPoker(mNumberSelectGOV, flag);
    }

    /// <summary>
    /// Returns the instance registered in Awake.
    /// </summary>
    public static UILobbyForVerticalReal GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Updates the download button of each assigned layout for the seven-card and number games,
    /// from the ownership flags.
    /// </summary>
    private void UpdateDownloadGameListImg()
    {
        if (mSevenDownloadBtnImg)
        {
            SetDownloadGameListImg(isHaveSevenPoker, mSevenDownloadBtnImg, mSevenProgressBarImg, mSevenSelectGo);
        }
        if (mSevenDownloadBtnImgV)
        {
            SetDownloadGameListImg(isHaveSevenPoker, mSevenDownloadBtnImgV, mSevenProgressBarImgV, mSevenSelectGoV);
        }
        if (mNumbergameDownloadBtnImg)
        {
            SetDownloadGameListImg(isHaveNumberGame, mNumbergameDownloadBtnImg, mNumbergameProgressBarImg, mNumberSelectGO);
        }
        if (mNumbergameDownloadBtnImgV)
        {
            SetDownloadGameListImg(isHaveNumberGame, mNumbergameDownloadBtnImgV, mNumbergameProgressBarImgV, mNumberSelectGOV);
        }
    }

    /// <summary>
    /// For a game not owned, shows the download button, hides the progress bar's parent and stops
    /// the tile's particles. For an owned game, destroys both and plays the particles.
    /// ProgressBarImg and selectGo must be non-null, because only downImg is checked by the caller.
    /// </summary>
    private void SetDownloadGameListImg(bool isHave, Image downImg, Image ProgressBarImg, GameObject selectGo)
    {
        if (isHave == false)
        {
            downImg.gameObject.SetActive(true);
            ProgressBarImg.transform.parent.gameObject.SetActive(false);
            ParticleSystem firstParticle = selectGo.GetComponentInChildren<ParticleSystem>();
            if (firstParticle != null && !firstParticle.isStopped)
            {
                firstParticle.Stop();
            }
        }
        else
        {
            Destroy(downImg.gameObject);
            Destroy(ProgressBarImg.transform.parent.gameObject);
            ParticleSystem firstParticle = selectGo.GetComponentInChildren<ParticleSystem>();
            if (firstParticle != null && firstParticle.isStopped)
            {
                firstParticle.Play();
            }
        }
    }

    /// <summary>
    /// Reapplies the gates to the horizontal tiles only, and the vertical copies are left
    /// untouched.
    /// </summary>
    private void UpdateSpinning()
    {
        SetPoker(mDominoSelectGo, isShowDomino);
        SetPoker(mSevenSelectGo, isShowSeven);
        SetPoker(mNumberSelectGO, isShowNumberGame);
    }

    private void LanguageHelp()
    {
    }
}
