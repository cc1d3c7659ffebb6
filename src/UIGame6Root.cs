/*
 * Drives the main table screen of a seven-card poker game: it rebuilds the view from the room data
 * held by LobbyManager, applies game messages that arrive through GlobalEventNotify, and sends
 * player actions as JSON through PageManager.bbb. Each incoming message first passes a sequence
 * check against LogicSeq; if a message falls outside the accepted window, a network reconnect
 * starts, and the view is rebuilt later by HandleGameReconnect. Two poker views, mCardPoker and
 * mSprotPoker, receive the same calls at every step, and ShowPokerType only chooses which root is
 * visible. Card, win and idle animations run as coroutines held in fields; resetPoker stops them
 * all before a new state is drawn. Background music and the hand-type effect clips share the
 * speaker: UpdateBackgroundSound checks them every frame so only one plays at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using Poker7Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Root是相對固定的主體物件
/// </summary>
public class UIGame6Root : MonoBehaviour
{
    /// <summary>
    /// AddButtonEvent wires these buttons and RemoveButtonEvent unwires and nulls them in
    /// OnDestroy, so a button added here needs a matching line in both methods.
    /// </summary>
    [SerializeField] private Button mRulerButton;
    [SerializeField] private Button mExitButton;
    [SerializeField] private Button mSprotButton;
    [SerializeField] private Button mWinEffectButton;

    [SerializeField] private Button mCashierButton;

    [SerializeField] private Button mStopWinButoon;
    [SerializeField] private Text mRoomIdText; // 房號 
    [SerializeField] private Text mPlayerNameText; // 玩家名稱 
    [SerializeField] private Text mUniqueIdText; // 唯一ID 

    /// <summary>
    /// Shown by HandleGameReconnect only when no player is seated; it is hidden again on every
    /// reset and when a new hand is dealt.
    /// </summary>
    [SerializeField] private Text mTishiText;

    /// <summary>
    /// Visible while this client is watching another player's game; ResetGameView and
    /// HandleGameReconnect set it from the seated player's id.
    /// </summary>
    [SerializeField] private Text mViewModeText;

    [SerializeField] private Animator mExitAni;
    /// <summary>
    /// Both poker components get every Init, animation and result call, so whichever root
    /// ShowPokerType makes visible already shows the current hand.
    /// </summary>
    [SerializeField] private Game6.UIGame6Poker mCardPoker;
    [SerializeField] private Game6.UIGame6Poker mSprotPoker;
    [SerializeField] private GameObject mCardPokerRoot;
    [SerializeField] private GameObject mSprotPokerRoot;
    [SerializeField] private Game6.UIGame6Chips mGameChips;
    [SerializeField] private Game6.UIGame6UserBar mUserBar;
    [SerializeField] private Game6.UIGame6ResultControl mGameResulet;

    /// <summary>
    /// Indexed by GetSportModeImage with indices from Game6.UIGame6Config; an index outside either
    /// array leaves that sprite null.
    /// </summary>
    [SerializeField] private Sprite[] mLYMNumAry;
    [SerializeField] private Sprite[] mLYMManAry;
    [SerializeField] private Sprite mLYMBtnCardSpt;
    [SerializeField] private Sprite mLYMBtnManSpt;

    /// <summary>
    /// Plays the four hand-type clips below; while it plays, background music is paused by
    /// PlayEffectAudioClip and resumed by UpdateBackgroundSound once it stops.
    /// </summary>
    [SerializeField] private AudioSource mEffectAudioSource;
    [SerializeField] private AudioClip m4kAudioClip;
    [SerializeField] private AudioClip m5kAudioClip;
    [SerializeField] private AudioClip mRoyalFlushAudioClip;
    [SerializeField] private AudioClip mStrFlushAudioClip;

    [SerializeField] private Sprite mWinEffectBGPlaySprite;
    [SerializeField] private Sprite mWinEffectBGMuteSprite;

    /// <summary>
    /// Exposed read-only through AllCardsSpt.
    /// </summary>
    [SerializeField] private Sprite[] mAllCardsSpt;
    #region field

    /// <summary>
    /// CurBonus累加量
    /// </summary>
    private long mCurBonusCount = 0;

    private int mCurState = 0;

    /// <summary>
    /// Selects which of the two poker roots is visible; CurGameType holds the current value and
    /// ShowPokerType flips it.
    /// </summary>
    internal enum PokerType
    {
        CARD,
        SPROT,
    }

    /// <summary>
    /// 遊戲狀態_玩家
    /// </summary>
    public enum PlayerState
    {
        //非玩家
        NoPlayer,
        //玩家
        Player,
        //觀看的人
        Watcher,
    }

    #endregion

    #region 等待動畫花色的Coroutine

    /// <summary>
    /// 等待動畫花色的Coroutine
    /// </summary>
    private Coroutine WaitAniCor = null;

    #endregion

    #region 翻開牌面的Coroutine

    /// <summary>
    /// 翻開牌面的Coroutine
    /// </summary>
    private Coroutine ShowCardCor = null;
    /// <summary>
    /// In each coroutine pair the first handle drives mCardPoker and the second drives mSprotPoker
    /// with the same data; resetPoker and ClearCoroutines stop both halves and null the handles.
    /// </summary>
    private Coroutine ShowCardCor2 = null;
    #endregion

    #region 選出贏牌的Coroutine

    /// <summary>
    /// 選出贏牌的Coroutine
    /// </summary>
    private Coroutine SelecCardCor = null;
    private Coroutine SelecCardCor2 = null;
    #endregion

    #region 結算金幣的Coroutine

    /// <summary>
    /// 結算金幣的Coroutine
    /// </summary>
    private Coroutine EndWinCor = null;

    #endregion

    #region 金幣數量

    /// <summary>
    /// 輸入金額是否已經生效了
    /// </summary>
    private bool IsCountWin = false;
    #endregion

    /// <summary>
    /// 玩牌玩家的資訊
    /// </summary>
    private ChairStatus CurPlayerInfo;

    /// <summary>
    /// Starts as SPROT in Start and is flipped at once by ShowPokerType, so the card view is the
    /// first one visible.
    /// </summary>
    private PokerType CurGameType;

    /// <summary>
    /// Balance outside the table, taken from allPacketJetton; HandleGameReconnect falls back to the
    /// account coin when the server reports 0.
    /// </summary>
    public long PacketJetton { get; set; }

    /// <summary>
    /// Credit on the table; SendBet refuses to send while it is below Blind, and UpdateWinResult
    /// adds the round's winnings to it.
    /// </summary>
    public long CurTotalJetton { get; set; }

    public int Blind { get; private set; }

    public int CoinToCash { get; private set; }

    public int CallInCoin { get; private set; }

    /// <summary>
    /// Last accepted server sequence number; ProcessNeedRevertGame sets it to -1 when a gap is
    /// found, and AfterSendBet raises it by one after each bet.
    /// </summary>
    public int LogicSeq { get; private set; }

    public int GameUniqueId { get; private set; }

    /// <summary>
    /// Copied element by element from the room status mWinGet array and later handed to
    /// mGameChips.SetJappyValue in ResetGameView.
    /// </summary>
    public int[] MergedJetton { get; private set; }

    /// <summary>
    /// Per-slot bet counts copied from betLists; UpdateWinResult passes them to
    /// mGameChips.SetChipsCount.
    /// </summary>
    public int[] CurGameChipsCount { get; private set; }

    public int[] ChipsList { get; private set; }

    public string GameId { get; private set; }

    public string RoomId { get; private set; }

    public Sprite[] AllCardsSpt
    {
        get { return mAllCardsSpt; }
    }

    /// <summary>
    /// Replaced by hand-card, result and reset paths; UpdateGameResult re-initialises both poker
    /// views from it.
    /// </summary>
    public int[] CurCard;

    /// <summary>
    /// Assigned in Awake, so GetInstance returns the most recently awakened table.
    /// </summary>
    private static UIGame6Root _instance;

    /// <summary>
    /// 當前玩家遊戲狀態
    /// </summary>
    public PlayerState mCurGameState = PlayerState.Player;

    /// <summary>
    /// Placeholders in the localized scale text; Start replaces the cash one with CoinToCash and
    /// the chips one with "1".
    /// </summary>
    readonly String INFO_CASH = "{CASH}";
    readonly String INFO_CHIPS = "{CHIPS}";

    /// <summary>
    /// Seconds between steps of the idle dealing loop in ShowPokerCo, and the delay before its
    /// first step.
    /// </summary>
    private float waitTime = 1f;
    /// <summary>
    /// Number of cards shown at each step of ShowPokerCo: one to seven, then zero, which clears the
    /// table before the cycle repeats.
    /// </summary>
    private int[] tempIndex = new int[] { 1, 2, 3, 4, 5, 6, 7, 0 };

    /// <summary>
    /// Last value given to ShowFulVal, never 0 because ShowFulVal maps 0 to 1; OpenFulPageEvent
    /// opens the edit page with it.
    /// </summary>
    private int CurFulVal = 1;

    /// <summary>
    /// True while a hand is in play; UpdateAddResult uses it to decide whether to show the bet/fold
    /// buttons again after a chip change.
    /// </summary>
    private bool IsStart = true;
    /// <summary>
    /// User toggle for effect clips; when false, PlayEffectAudioClip no longer pauses the
    /// background, and UpdateBackgroundSound keeps the background resumed.
    /// </summary>
    private bool IsPlayBGEffectSound = true;

    /// <summary>
    /// Returns null until some instance has run Awake.
    /// </summary>
    public static UIGame6Root GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Event 6: clears animations and pages and rebuilds the whole table from the current room
    /// data.
    /// </summary>
    void HandleUpdateRoomData(int Event, object data)
    {
        Debug.Log("==========HandleUpdateRoomDataEvent=========");
        ReloadGame();
    }

    /// <summary>
    /// Event 14 after a reconnect: the rebuild is skipped only when the room is flagged as
    /// reconnecting and its non-zero sequence matches LogicSeq, so the table is already current.
    /// </summary>
    void HandleGameReconnectEvent(int Event, object data)
    {
        SC_CMD_ROOM_ENTER_body roomData = LobbyManager.GetInstance().RoomEnterBody();
        if(roomData == null)
        {
            return; // 現在沒有進入到遊戲房間內
        }
        if(roomData.isReconnect == true) // 如果是斷線回來的才判斷
        {
            FixRoomInfo mRoomInfo = roomData.roomInfo;

            // 從 fixRoomPrivate 取得 flash 原生資料 
            PveRoomPoker7Info tempRoomInfo = JsonUtility.FromJson<PveRoomPoker7Info>(mRoomInfo.fixRoomPrivate);
            // A sequence of 0 never counts as a match here, so a room reporting 0 always reloads.
            if (tempRoomInfo.gameStatus.logicSeq != 0 && tempRoomInfo.gameStatus.logicSeq == LogicSeq)
            {
                return; // 同一個序列號

            }


        }
        ReloadGame();
    }
    /// <summary>
    /// Handles game messages in two passes: the first validates the message's sequence number, the
    /// second applies the message to the view, and only if validation passed.
    /// </summary>
    void HandleOtherDataEvent(int Event, object data)
    {

        Poker7Event tmepcvm = (Poker7Event)data;
        bool IsshouldRevertGame = false;
        // Sub-commands 1, 3, 4, 6, 7, 8, 9, 10 and 15 carry a logicSeq and are checked here; 2, 5
        // and 13 pass straight to the second switch, and 10 has no branch there, so it only moves
        // LogicSeq.
        switch (tmepcvm.subCmd)
        {
            case 1:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.callIn.logicSeq);
                }
                break;
            case 3:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.setFull.logicSeq);
                }
                break;
            case 4:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.sendBet.logicSeq);
                }
                break;
            case 6:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.sendHandCard.logicSeq);
                }
                break;
            case 7:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.compCardsRes.logicSeq);
                }
                break;
            case 9:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.gameStart.logicSeq);
                }
                break;
            case 10:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.compCards.logicSeq);
                }
                break;
            case 8:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.compCards8.logicSeq);
                }
                break;
            case 15:
                {
                    IsshouldRevertGame = ProcessNeedRevertGame(tmepcvm.refreshBalance.logicSeq);
                }
                break;

        }

        // A failed check has already started a reconnect; applying the message now would draw
        // state that the reload will replace.
        if (IsshouldRevertGame) return;
        // Sub-commands 2 and 5 reuse the callIn and sendBet payloads of 1 and 4, so they update
        // the view the same way without a sequence check.
        switch (tmepcvm.subCmd)
        {
            case 1:
                { // 合併籌碼池	SC_SUBS_CALL_IN
                    UpdateAddResult(tmepcvm.callIn);
                }
                break;
            case 2:
                { // 合併籌碼池	SC_SUBS_CALL_IN
                    UpdateAddResult(tmepcvm.callIn);
                }
                break;
            case 3:
                {
                    UpdateSetFull(tmepcvm.setFull);
                }
                break;
            case 4:
                { // 玩家下注	SC_SUBS_SEND_BET
                    UpdateSendBet(tmepcvm.sendBet);
                }
                break;
            case 5:
                { // 玩家下注	SC_SUBS_SEND_BET
                    UpdateSendBet(tmepcvm.sendBet);
                }
                break;
            case 6:
                { // 遊戲發牌 SC_SUBS_SEND_HAND_CARD
                    UpdateHandCard(tmepcvm.sendHandCard);
                }
                break;
            case 7:
                { // 玩家下注結果	SC_SUBS_COMP_CARDS_RES
                    UpdateGameResult(tmepcvm.compCardsRes, false);
                }
                break;
            case 9:
                {
                    UpdateGameStart(tmepcvm.gameStart);
                }
                break;
            case 13:
                {
                    UpdateBackLobby(tmepcvm.roomBackLobby);
                }
                break;
            case 8:
                {
                    UpdateWinResult(tmepcvm.compCards8);
                }
                break;
            case 15:
                {
                    UpdateRefreshBalance(tmepcvm.refreshBalance);
                }
                break;

        }
    }

    /// <summary>
    /// Order matters: events and buttons are hooked up first, then HandleGameReconnect fills the
    /// room fields, and only after that is the scale tip built, because it reads CoinToCash.
    /// </summary>
    void Start()
    {

        IsPlayBGEffectSound = true;


        // 關閉裝置螢幕向上向下模式
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;


        SoundManager.GetInstance().playLoopBackgroundingEffectSound(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_BG), true);
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_IN));


        // Event ids 6, 9 and 14 must match the Unsubscribe calls in OnDestroy, or handlers would
        // stay registered on a destroyed object.
        GlobalEventNotify.GetInstance().Subscribe(6, HandleUpdateRoomData);
        GlobalEventNotify.GetInstance().Subscribe(9, HandleOtherDataEvent);
        GlobalEventNotify.GetInstance().Subscribe(14, HandleGameReconnectEvent);
        AddButtonEvent();

        // mGameResulet calls these methods back while it plays a result, so each win type is drawn
        // by this class.
        mGameResulet.mMurniWin = new Game6.UIGame6ResultControl.MurniDelegate(ShowMurniWin);
        mGameResulet.mJpWin = new Game6.UIGame6ResultControl.JappyDelegate(ShowJPWin);
        mGameResulet.mFullWin = new Game6.UIGame6ResultControl.WinDelegate(ShowFullWin);
        mGameResulet.mOnlyWin = new Game6.UIGame6ResultControl.OnlyWDelegate(ShowOnlyWin);
        mGameResulet.OnShowCard = new Game6.UIGame6ResultControl.ShowDelegate(ShowResultCard);
        mGameResulet.mShadowWin = new Game6.UIGame6ResultControl.WinDelegate(ShowShadowWin);

        // The cashier button is shown when LoginManager allows it, but is always hidden in
        // vertical mode.
        mCashierButton.gameObject.SetActive(LoginManager.GetInstance().OnGetIsShowCashier());
        if (LoginManager.IsVerticalMode)
        {
            mCashierButton.gameObject.SetActive(false);
        }
        HandleGameReconnect();
        // Messages queued before this screen existed are dropped, because HandleGameReconnect has
        // just rebuilt the state they would describe.
        LobbyManager.GetInstance().GetPendingMessages().Clear();
        ShowTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME6_INFO_SCALE).Replace(INFO_CASH, CoinToCash.ToString()).Replace(INFO_CHIPS, "1"));

        // ShowPokerType flips SPROT to CARD, so the card root and the matching button sprite are
        // what the player first sees.
        CurGameType = PokerType.SPROT;
        ShowPokerType();

    }

    /// <summary>
    /// Sets the singleton before any Start runs, so other components can reach this table during
    /// their own Start.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        if (Input.deviceOrientation != DeviceOrientation.Portrait ||
            Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown
            )
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;

        }
        else
        {
            // 關閉裝置螢幕向上向下模式
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortraitUpsideDown = false;


        }


    }

    /// <summary>
    /// Releases everything Start acquired: resumes background music, removes the event handlers and
    /// button listeners, and stops all running coroutines.
    /// </summary>
    private void OnDestroy()
    {
        // The managers are only touched when GetInstanceWithoutCreate reports an existing
        // instance.
        if (SoundManager.GetInstanceWithoutCreate() != null)
        {
            SoundManager.GetInstance().SetResume();
        }
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            GlobalEventNotify.GetInstance().Unsubscribe(6, HandleUpdateRoomData);
            GlobalEventNotify.GetInstance().Unsubscribe(9, HandleOtherDataEvent);
            GlobalEventNotify.GetInstance().Unsubscribe(14, HandleGameReconnectEvent);
        }
        RemoveButtonEvent();
        ClearTexts();
        ClearCoroutines();
    }

    private void AddButtonEvent()
    {
        mRulerButton.onClick.AddListener(OnRulerButtonClick);
        mSprotButton.onClick.AddListener(ShowPokerType);
        mWinEffectButton.onClick.AddListener(OnWinEffectButtonClick);
        mExitButton.onClick.AddListener(OnExitButtonClick);

        mCashierButton.onClick.AddListener(OnCashierButtonClick);
        mStopWinButoon.onClick.AddListener(OnStopWinButton);
    }

    /// <summary>
    /// Each listener is removed before its field is nulled; the fields are not null-checked, so
    /// this expects the serialized buttons to still be set.
    /// </summary>
    private void RemoveButtonEvent()
    {
        mRulerButton.onClick.RemoveListener(OnRulerButtonClick);
        mRulerButton = null;
        mSprotButton.onClick.RemoveListener(ShowPokerType);
        mSprotButton = null;
        mWinEffectButton.onClick.RemoveListener(OnWinEffectButtonClick);
        mWinEffectButton = null;
        mExitButton.onClick.RemoveListener(OnExitButtonClick);
        mExitButton = null;
        mCashierButton.onClick.RemoveListener(OnCashierButtonClick);
        mCashierButton = null;
        mStopWinButoon.onClick.RemoveListener(OnStopWinButton);
        mStopWinButoon = null;
    }

    private void ClearTexts()
    {
        mRoomIdText = null;
        mPlayerNameText = null;
        mUniqueIdText = null;
    }

    /// <summary>
    /// Each coroutine is stopped before its handle is nulled, so a coroutine started earlier cannot
    /// keep driving the poker views after destruction.
    /// </summary>
    private void ClearCoroutines()
    {
        mExitAni = null;
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
        }
        WaitAniCor = null;
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;
        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
        }
        SelecCardCor = null;
        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
        }
        SelecCardCor2 = null;
        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
        }
        EndWinCor = null;
    }

    //遊戲規則
    private void OnRulerButtonClick()
    {
        PageManager.bax(Game6.UIGame6Config.S_GAME6_RULERPAGE, false);
    }
    /// <summary>
    /// Toggles between the two views; only one root is active at a time, and the button shows the
    /// sprite of the view the next click will open.
    /// </summary>
    void ShowPokerType()
    {
        if (CurGameType == PokerType.CARD)
        {
            //1=球
            mSprotPokerRoot.SetActive(true);
            mCardPokerRoot.SetActive(false);

            // The sprite is set on the second Image found in the button's children.
            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnCardSpt;
            CurGameType = PokerType.SPROT;
        }
        else if (CurGameType == PokerType.SPROT)
        {
            //0=牌
            mSprotPokerRoot.SetActive(false);
            mCardPokerRoot.SetActive(true);

            mSprotButton.transform.GetComponentsInChildren<Image>()[1].sprite = mLYMBtnManSpt;
            CurGameType = PokerType.CARD;
        }
    }

    /// <summary>
    /// Toggles effect sound. If a clip is already playing, the background is paused or resumed at
    /// once rather than waiting for UpdateBackgroundSound.
    /// </summary>
    void OnWinEffectButtonClick()
    {
        if (IsPlayBGEffectSound)
        {
            IsPlayBGEffectSound = false;

            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGMuteSprite;
            mEffectAudioSource.mute = true;
            if (mEffectAudioSource.isPlaying)
            {
                SoundManager.GetInstance().SetResume();
            }
        }
        else
        {
            IsPlayBGEffectSound = true;

            mWinEffectButton.GetComponentsInChildren<Image>()[1].sprite = mWinEffectBGPlaySprite;
            mEffectAudioSource.mute = false;
            if (mEffectAudioSource.isPlaying)
            {
                SoundManager.GetInstance().SetPause();
            }
        }
    }

    /// <summary>
    /// 退出按钮
    /// </summary>
    void OnExitButtonClick()
    {
        // Plays the click sound and calls the GameManager hooks, then asks for confirmation;
        // leaving only happens in OnCancelForExitGame.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
        GameManager.GetInstance().bfo(eFuncEnterNames.enFunc_SevenPage);
        GameManager.GetInstance().bfm(GameId);
        MessageBox(MessageBoxType.enMessageBoxType_OK_CACNEL,
          LocManager.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
          LocManager.GetInstance().GetText(LocKey.KEY_ESCAPE_TABLE),
          new OnSelected(OnCancelForExitGame));

    }

    /// <summary>
    /// Opens the prompt page through PageManager.bax and forwards the request to its
    /// UIGame6TishiPage; if that component is missing, nothing is shown and the callback never
    /// runs.
    /// </summary>
    private void MessageBox(MessageBoxType type, string title, string content, OnSelected callback)
    {
        GameObject page = PageManager.bax(Game6.UIGame6Config.S_GAME6_TISHIPAGE, false);
        Game6.UIGame6TishiPage tishiPage = page.GetComponent<Game6.UIGame6TishiPage>();
        if (tishiPage != null)
        {
            tishiPage.OpenMessageBox(type, title, content, callback);
        }
    }

    //tips
    void OnCancelForExitGame(MessageBoxResult ButtonID)
    {
        // The prompt page is closed for both answers; only OK goes on to leave the table.
        PageManager.bas(Game6.UIGame6Config.S_GAME6_TISHIPAGE);
        if (ButtonID == MessageBoxResult.OK)
        {
            GameManager.GetInstance().bfo(eFuncEnterNames.enFunc_SevenPage);
            GameManager.GetInstance().bfm(GameId);
            PageManager.bax(PageManager.sn, false);

            // Builds the leave-room request with command 32 and sends it as JSON; the server reply
            // arrives as sub-command 13 and is handled in UpdateBackLobby.
            CS_CMD_ROOM_BACKLOBBY tmpBackLobby = new CS_CMD_ROOM_BACKLOBBY();
            tmpBackLobby.cmd = 32;
            string tempString = JsonUtility.ToJson(tmpBackLobby);

            NetWorkManager.Send(tempString, false);

        }
    }

    /// <summary>
    /// Opens the bank page that fits the build: any app id other than NORMAL_APP_LIVE_ID, or a
    /// Windows player, uses the general bank pages, and the live app id on other platforms uses
    /// UIBankGartaroPage.
    /// </summary>
    private void OnCashierButtonClick()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CLICK));
        print("cashier button click");
        if (Application.identifier != LoginManager.NORMAL_APP_LIVE_ID
            || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            GameObject page = PageManager.bax(PageManager.uyb(), false);
            if (page != null)
            {
                // IsBankRequireRule chooses the vertical bank page, which takes one more argument
                // than UIBankPage.
                if (LoginManager.IsBankRequireRule)
                {
                    UIBankPageForVertical bankPage = page.GetComponent<UIBankPageForVertical>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false, RoomId, false);
                    }
                }
                else
                {
                    UIBankPage bankPage = page.GetComponent<UIBankPage>();
                    if (bankPage != null)
                    {
                        bankPage.OpenBankPage(true, false, RoomId);
                    }
                }
            }
        }
        else
        {
            GameObject page = PageManager.bax(PageManager.bae(), false);
            if (page != null)
            {
                UIBankGartaroPage bankPage = page.GetComponent<UIBankGartaroPage>();
                if (bankPage != null)
                {
                    bankPage.OpenBankPage(true, false, RoomId);
                }
            }
        }
    }

    // 放開停共分配
    private void OnStopWinButton()
    {
        // Sends sub-command 14 only after a result has set IsCountWin, and only for the seated
        // player, so watchers cannot send it.
        if (IsCountWin && mCurGameState == PlayerState.Player)
        {
            CS_SUBS_SET_FULL body = new CS_SUBS_SET_FULL();
            string sendString = JsonUtility.ToJson(body);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 14, sendString);

        }
    }

    //Fold後性掉蓋牌
    private void resetPoker(bool isST = true)
    {
        // isST false keeps mGameResulet running; ShowResultCard passes false because mGameResulet
        // calls it back while it is still playing.
        if (mGameResulet != null && isST)
        {
            mGameResulet.Stop();
        }
        if (WaitAniCor != null)
        {
            StopCoroutine(WaitAniCor);
            WaitAniCor = null;
        }
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
            ShowCardCor = null;
        }
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
            ShowCardCor2 = null;
        }
        if (SelecCardCor != null)
        {
            StopCoroutine(SelecCardCor);
            SelecCardCor = null;
        }
        if (SelecCardCor2 != null)
        {
            StopCoroutine(SelecCardCor2);
            SelecCardCor2 = null;
        }
        if (EndWinCor != null)
        {
            StopCoroutine(EndWinCor);
            EndWinCor = null;

        }
        // The shadow bonus shown on the chips panel is cleared on every reset, so a new state
        // never shows an old bonus.
        if (mGameChips != null)
        {
            mGameChips.SetShadowBonusValue(0);
        }
    }

    /// <summary>
    /// 關閉遊戲中開啟的頁面
    /// </summary>
    private void DestoryWin()
    {
        // Closes the tips, edit and chips pages and the PageManager.sn page so that nothing opened
        // in a previous state covers the redrawn table.
        PageManager.bas(Game6.UIGame6Config.S_GAME6_TIPSPAGE);
        PageManager.bas(Game6.UIGame6Config.S_GAME6_EDITFULPAGE);
        PageManager.bas(Game6.UIGame6Config.S_GAME6_CHIPSPAGE);
        PageManager.bas(PageManager.sn);
    }

    /// <summary>
    /// Full rebuild: animations stop first, so coroutines cannot draw over the fresh state that
    /// HandleGameReconnect builds from the room data.
    /// </summary>
    private void ReloadGame()
    {
        resetPoker();
        DestoryWin();
        HandleGameReconnect();
    }

    /// <summary>
    /// 遊戲重算，就是重新計算並顯示
    /// </summary>
    private void HandleGameReconnect()
    {
        // 處理斷線重進
        SC_CMD_ROOM_ENTER_body roomData = LobbyManager.GetInstance().RoomEnterBody();
        // Without room data there is nothing to draw; this happens when the lobby has no entered
        // room.
        if (roomData == null)
        {
            return;
        }
        FixRoomInfo mRoomInfo = roomData.roomInfo;
        if (mRoomInfo == null)
        {
            Debug.LogError("RoomInfo is null !!");
            return;
        }

        string fixRoomPrivateString = mRoomInfo.fixRoomPrivate;
        if (fixRoomPrivateString == null)
        {
            Debug.LogError("fixRoomPrivate is null !!");
        }

        // 從 fixRoomPrivate 取得 flash 原生資料 
        PveRoomPoker7Info tempRoomInfo = JsonUtility.FromJson<PveRoomPoker7Info>(fixRoomPrivateString);

        // Room-level settings and the sequence baseline come from the fixRoomPrivate JSON;
        // LogicSeq set here is what ProcessNeedRevertGame compares later messages against.
        Blind = tempRoomInfo.blind;
        CoinToCash = tempRoomInfo.coinToCash;
        CallInCoin = tempRoomInfo.callInCoin;
        LogicSeq = tempRoomInfo.gameStatus.logicSeq;

        CurPlayerInfo = tempRoomInfo.gameStatus.nowPlayer;


        GameUniqueId = tempRoomInfo.gameStatus.gameUniqueId;

        GameId = roomData.gameid;

        RoomId = roomData.roomid;


        CurCard = CurPlayerInfo.holeCards;

        CurTotalJetton = CurPlayerInfo.totalJetton;
        // Example: allPacketJetton 0 with an account coin of 5000 gives a PacketJetton of 5000;
        // any non-zero server value is used as it is.
        if (CurPlayerInfo.allPacketJetton == 0)
        {
            PacketJetton = LoginManager.GetInstance().mAccountBaseInfo.coin;
        }
        else
        {
            PacketJetton = CurPlayerInfo.allPacketJetton;
        }

        // 合併的籌碼池
        MergedJetton = new int[tempRoomInfo.gameStatus.mWinGet.Length];
        // Copied into a new array, so later writes to MergedJetton do not touch the parsed room
        // info.
        for (int i = 0; i < tempRoomInfo.gameStatus.mWinGet.Length; i++)
        {
            MergedJetton[i] = tempRoomInfo.gameStatus.mWinGet[i];
        }

        // When betLists is null, CurGameChipsCount keeps whatever value it had before.
        if (tempRoomInfo.gameStatus.nowPlayer.betLists != null)
        {
            CurGameChipsCount = new int[tempRoomInfo.gameStatus.nowPlayer.betLists.Length];
            for (int i = 0; i < CurGameChipsCount.Length; i++)
            {
                CurGameChipsCount[i] = tempRoomInfo.gameStatus.nowPlayer.betLists[i];
            }
        }

        // 隱藏清除累積金幣按鈕

        mStopWinButoon.gameObject.SetActive(false);

        mTishiText.gameObject.SetActive(false);
        // Both hints start hidden: a seated id equal to the account id makes this client the
        // Player, a null id means NoPlayer and shows mTishiText, and any other id makes it a
        // Watcher and shows mViewModeText.
        mViewModeText.gameObject.SetActive(false);

        // 設置房號
        mRoomIdText.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME6_INFO_ROOM) + " " + RoomId;
        // 設置玩家名稱
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        // 設置場次
        mUniqueIdText.text = Game6.UIGame6Config.GetPeriodeStr(GameUniqueId);

        // 判斷目前玩家的狀態
        // 自己
        if ( CurPlayerInfo.playerid != null && CurPlayerInfo.playerid.CompareTo( LoginManager.GetInstance().mAccountBaseInfo.id ) == 0)
        {
            mCurGameState = PlayerState.Player;
            mGameChips.ShowCash();
        }
        // 沒有玩家入座
        else if ( CurPlayerInfo.playerid == null )
        {
            mCurGameState = PlayerState.NoPlayer;
            mTishiText.gameObject.SetActive(true );
            mGameChips.HideCash(  );
        }
        // 他人(其他玩家)
        else
        {
            mGameChips.HideCash(  );
            mCurGameState = PlayerState.Watcher;
            mViewModeText.gameObject.SetActive( true );
            ShowTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME6_INFO_PALYING));
        }
        // Both poker views and the chips panel are set up before the status branch below, which
        // then adds state-specific buttons and animations on top.
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        mGameChips.Init(true);
        mGameChips.SetChipsInfo(tempRoomInfo.gameStatus);
        mGameChips.SetTFBetValue(CoinToCash.ToString());
        mUserBar.Init(mCurGameState, true);

        // noStart runs the idle dealing loop; waitBet_1 opens betting; the two compare states
        // replay the stored result; any other status only shows the bet/fold buttons.
        if (tempRoomInfo.gameStatus.gameStatus == SevenPokerGameState.enGameState_noStart)
        { // 等待開始

            IsStart = false;
            ShowDefaultPoker(new int[0]);

            mGameChips.HideCash(  );

            mUserBar.ShowCoinButton(false, false, 1);
            mUserBar.ShowBetFoldButton(true, false, false, false);
            mUserBar.ShowFulButton(false);

        }
        // 等待玩家下注
        else if (tempRoomInfo.gameStatus.gameStatus == SevenPokerGameState.enGameState_waitBet_1)
        {

            IsStart = true;
            mUserBar.ShowCoinButton(false, true, 2);
            mUserBar.ShowBetFoldButton(false, true, true, false);
            mUserBar.ShowFulButton(true);

            mCardPoker.ShowLogo(true);
            mSprotPoker.ShowLogo(true);
        }
        // 比牌中
        else if (tempRoomInfo.gameStatus.gameStatus == SevenPokerGameState.enGameState_CompareCard)
        {
            // During a comparison the table shows the result's cards and credit, not the hole
            // cards and totals read above.
            CurCard = tempRoomInfo.gameStatus.gameResult.cardList;
            CurTotalJetton = tempRoomInfo.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);

            SC_SUBS_GAME_STATUS tempStute = tempRoomInfo.gameStatus;

            mGameChips.SetChipsCount(SevenPokerGameState.enGameState_waitBet_3, false, tempStute.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(tempStute.gameResult.nowPlayer.totalJetton, false, true, false, 0f, -1f, false);

            // Passes isReconnect true so mGameResulet is told this result is being replayed after
            // a reload.
            UpdateGameResult(tempStute.gameResult, true);

        }
        else if (tempRoomInfo.gameStatus.gameStatus == SevenPokerGameState.enGameState_CompareCard_2)
        {
            CurCard = tempRoomInfo.gameStatus.gameResult.cardList;
            CurTotalJetton = tempRoomInfo.gameStatus.gameResult.nowPlayer.totalJetton;
            mUserBar.ShowCoinButton(false, false, 3);

            SC_SUBS_GAME_STATUS tempStute = tempRoomInfo.gameStatus;

            mGameChips.SetChipsCount(SevenPokerGameState.enGameState_waitBet_3, false, tempStute.nowPlayer.betLists);
            mGameChips.SetTFCrditValue(tempStute.gameResult.nowPlayer.totalJetton, false, true, false, 0f, -1f, false);

            // The second compare state goes straight to the win display and settlement coroutine
            // instead of the result sequence.
            UpdateWinResult(tempStute.gameResult);

        }
        else
        {

            IsStart = true;

            mUserBar.ShowCoinButton(false, false, 3);
            mUserBar.ShowBFButton();
            mUserBar.ShowFulButton(false);

        }

        // 斷線重連切中顯示
        if (roomData.isReconnect == true)
        {
            // The revert tip is shown once; clearing isReconnect on the shared room data stops
            // HandleGameReconnectEvent from treating a later reload as a reconnect.
            ShowTips(LocManager.GetInstance().GetText(LocKey.KEY_GAME6_REVERT_OVER));
            roomData.isReconnect = false;
        }

        // With no seated player, the room-wide fullSet is used; otherwise the player's own setting
        // is used.
        if (CurPlayerInfo.playerid == null)
        {
            ShowFulVal(tempRoomInfo.gameStatus.fullSet);
        }
        else
        {
            ShowFulVal(CurPlayerInfo.fullSet);
        }
    }

    /// <summary>
    /// 重置牌桌畫面
    /// </summary>
    private void ResetGameView()
    {
        // Lighter than HandleGameReconnect: it redraws from fields already held and does not parse
        // room data; a null player id ends up as Watcher here, because there is no NoPlayer
        // branch.
        resetPoker();
        DestoryWin();
        mStopWinButoon.gameObject.SetActive(false);
        IsCountWin = false;
        mTishiText.gameObject.SetActive(false);
        CurCard = CurPlayerInfo.holeCards;
        mRoomIdText.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME6_INFO_ROOM) + " " + RoomId;
        mPlayerNameText.text = CurPlayerInfo.playerNickName;
        mUniqueIdText.text = Game6.UIGame6Config.GetPeriodeStr(GameUniqueId);
        if (CurPlayerInfo.playerid != null && CurPlayerInfo.playerid.CompareTo(LoginManager.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = PlayerState.Player;
            mViewModeText.gameObject.SetActive(false);
        }
        else
        {
            mCurGameState = PlayerState.Watcher;
            mViewModeText.gameObject.SetActive(true);
        }
        mGameChips.SetJappyValue(MergedJetton);
        mCardPoker.Init(CurPlayerInfo.holeCards, false);
        mSprotPoker.Init(CurPlayerInfo.holeCards, false);
        mGameChips.Init(true);
        mUserBar.Init(mCurGameState, true);
        ShowFulVal(CurPlayerInfo.fullSet);
    }

    /// <summary>
    /// Accepts a message whose sequence equals LogicSeq or is one or two above it, and stores it as
    /// the new LogicSeq; anything else forces a reconnect and returns true so the caller drops the
    /// message.
    /// </summary>
    private bool ProcessNeedRevertGame(int seq)
    {
        Debug.LogError("ISEQ:" + seq + ":" + LogicSeq);
        // Example: with LogicSeq 10, sequences 10, 11 and 12 are accepted; 9 or 13 sets LogicSeq
        // to -1 and reconnects, and after that every message fails until a reload sets LogicSeq
        // again.
        if (LogicSeq != seq && LogicSeq != seq - 1 && LogicSeq != seq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + LogicSeq);
            LogicSeq = -1;
            // The heartbeat time is moved two seconds ahead before Reconnect is called.
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.Reconnect();
            return true;
        }
        LogicSeq = seq;
        return false;
    }

    public int GetLogicSeq()
    {
        return LogicSeq;
    }

    #region 送出訊息

    /// <summary>
    /// Sends sub-command 3 carrying the chosen value in card; the server answers with sub-command
    /// 3, which UpdateSetFull displays.
    /// </summary>
    public void SetThisPokertype(int a)
    {
        CS_SUBS_SET_FULL pokertype = new CS_SUBS_SET_FULL();
        pokertype.card = a;
        string p = JsonUtility.ToJson(pokertype);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 3, p);
    }

    /// <summary>
    /// Returns false without sending when table credit is below Blind; example: Blind 100 and
    /// CurTotalJetton 99 sends nothing.
    /// </summary>
    public bool SendBet(int betType)
    {
        if (CurTotalJetton < Blind)
        {
            return false;
        }
        print(DateTime.Now.Second + ":" + DateTime.Now.Millisecond + ":-----------------------send bet----------------------------------");
        CS_SUBS_SEND_BET body = new CS_SUBS_SEND_BET();
        body.betType = betType;
        string sendString = JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 4, sendString);
        AfterSendBet();
        return true;
    }

    /// <summary>
    /// Same request as SendBet but without the credit check.
    /// </summary>
    public bool SendBetDirect(int betType)
    {
        CS_SUBS_SEND_BET body = new CS_SUBS_SEND_BET();
        body.betType = betType;
        string sendString = JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 4, sendString);
        AfterSendBet();
        return true;
    }

    /// <summary>
    /// Sends sub-command 8 with a bet body whose betType is not set.
    /// </summary>
    public void SendSave()
    {
        print("----------------------------send save-----------------------------");
        CS_SUBS_SEND_BET body = new CS_SUBS_SEND_BET();
        string sendString = JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 8, sendString);
    }

    /// <summary>
    /// Sends sub-command 1 with the current table credit and the requested count.
    /// </summary>
    public void CallIn(int count)
    {
        CS_SUBS_CALL_IN body = new CS_SUBS_CALL_IN();
        body.nowCoin = CurTotalJetton;
        body.callCoinCount = count;
        string sendString = JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 1, sendString);
        print("call in + " + sendString);
    }

    /// <summary>
    /// Sends sub-command 2 with the same payload shape as CallIn.
    /// </summary>
    public void CallOut(int count)
    {
        CS_SUBS_CALL_IN body = new CS_SUBS_CALL_IN();
        body.nowCoin = CurTotalJetton;
        body.callCoinCount = count;
        string sendString = JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 2, sendString);
        print("call out + " + sendString);
    }

    /// <summary>
    /// Type 2 goes to CallOut and any other type to CallIn; in both cases HandleCallCoin sends a
    /// count of 1.
    /// </summary>
    public void CallCoin(int type)
    {
        if (type == 2)
        {
            HandleCallCoin(CoinToCash, CallInCoin, CurTotalJetton, type);
        }
        else
        {
            HandleCallCoin(CoinToCash, CallInCoin, PacketJetton, type);
        }
    }

    private void HandleCallCoin(int coinToCash, int callInCoin, long value, int type)
    {
        if (type == 2)
        {
            CallOut(1);
        }
        else
        {
            CallIn(1);
        }
    }

    /// <summary>
    /// Opens the PageManager.sn page, then asks for a balance refresh with sub-command 15;
    /// UpdateRefreshBalance closes that page again when the reply arrives.
    /// </summary>
    public void RefreshBalance()
    {
        PageManager.bax(PageManager.sn, false);
        SC_SUBS_REFRESH_BALANCE body = new SC_SUBS_REFRESH_BALANCE();
        string sendString = JsonUtility.ToJson(body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 15, sendString);
    }

    /// <summary>
    /// LogicSeq is raised by one when the bet is sent, and the heartbeat time is stamped with the
    /// current time.
    /// </summary>
    private void AfterSendBet()
    {
        mUserBar.HideBFButton();
        LogicSeq = LogicSeq + 1;
        NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup);
    }

    #endregion

    public void ShowSaveButton()
    {
        mUserBar.ShowSaveButton();
    }

    public void ShowEditFulPage()
    {
        OpenFulPageEvent();
    }

    /// <summary>
    /// Opens the edit page preloaded with CurFulVal; if the page or its component is missing,
    /// nothing happens.
    /// </summary>
    void OpenFulPageEvent()
    {
        GameObject tempPageInfo = PageManager.bax(Game6.UIGame6Config.S_GAME6_EDITFULPAGE, false);

        if (tempPageInfo != null)
        {
            Game6.UIGame6EditFULPage tempEdit = tempPageInfo.GetComponent<Game6.UIGame6EditFULPage>();

            if (tempEdit != null)
            {
                tempEdit.OpenEidtFULPage(CurFulVal);

            }
        }


    }

    /// <summary>
    /// The tips page is closed first, so opening it again always shows the new text instead of
    /// leaving an older tip on screen.
    /// </summary>
    public void ShowTips(string tips)
    {
        PageManager.bas(Game6.UIGame6Config.S_GAME6_TIPSPAGE);
        GameObject page = PageManager.bax(Game6.UIGame6Config.S_GAME6_TIPSPAGE, false);
        if (page != null)
        {
            Game6.UIGame6TipsPage tipsPage = page.GetComponent<Game6.UIGame6TipsPage>();
            if (tipsPage != null)
            {
                tipsPage.OpenTipsPage(tips);
            }
        }
    }

    /// <summary>
    /// Maps a card code to a sprite under Resources/Poker. Codes 1–13, 17–29, 33–45 and 49–61 each
    /// give ranks 1–13 with one of four suit letters; example: 20 gives rank 4 with "H" and loads
    /// "Poker/4H".
    /// </summary>
    public static Sprite GetPokerSprite(int card)
    {
        Sprite sprite = null;
        int num = 0;
        string suit = string.Empty;
        if (card >= 1 && card <= 13)
        {
            num = card;
            suit = "D";
        }
        else if (card >= 17 && card <= 29)
        {
            num = card - 16;
            suit = "H";
        }
        else if (card >= 33 && card <= 45)
        {
            num = card - 32;
            suit = "C";
        }
        else if (card >= 49 && card <= 61)
        {
            num = card - 48;
            suit = "S";
        }
        // Codes outside the four ranges, such as 0, 14–16 or 62, leave num at 0 and return null
        // without loading anything.
        if (num == 0 || suit.Length == 0)
        {
            return null;
        }
        sprite = Resources.Load("Poker/" + num + suit, typeof(Sprite)) as Sprite;
        return sprite;
    }

    /// <summary>
    /// The indices and color come from Game6.UIGame6Config; an index outside the serialized arrays
    /// gives a null sprite rather than an exception.
    /// </summary>
    public void GetSportModeImage(int card, out Sprite manSprite, out Sprite numSprite, out Color color)
    {
        manSprite = null;
        numSprite = null;
        int numIndex, manIndex;
        Game6.UIGame6Config.GetSportModeImage(card, out numIndex, out manIndex, out color);
        if (0 <= numIndex && numIndex < mLYMNumAry.Length)
        {
            numSprite = mLYMNumAry[numIndex];
        }
        if (0 <= manIndex && manIndex < mLYMManAry.Length)
        {
            manSprite = mLYMManAry[manIndex];
        }
    }

    #region UpdateSummaryConfimedCoins  確認自己未結算的 SC_SUBS_COMP_CARDS_RES
    /// <summary>
    /// 確認自己未結算的 SC_SUBS_COMP_CARDS_RES
    /// </summary>
    /// <param name="a"></param>
    private void UpdateGameResult(SC_SUBS_COMP_CARDS_RES a, bool isReconnect = false)
    {
        // Clears the table and redraws the comparison from the server record; the result sequence
        // itself is handed to mGameResulet at the end.
        resetPoker();
        DestoryWin();
        mUserBar.ShowFulButton(false);
        IsStart = false;

        // Sum of the five win parts; it only decides the IsCountWin flag here, because credit is
        // taken directly from the server's totalJetton.
        long tempWinJetton = (a.nowPlayer.jpWin + a.nowPlayer.murniWin + a.nowPlayer.winJetton + a.nowPlayer.fullWin + a.nowPlayer.shadowWin);
        CurTotalJetton = (a.nowPlayer.totalJetton);
        IsCountWin = false;

        mCardPoker.Init(CurCard, false);
        mSprotPoker.Init(CurCard, false);
        mGameChips.Init(false);


        mUserBar.ShowBetFoldButton(false, false, false, false);

        // A round with no winnings (total 0 or less) sets IsCountWin at once; example: all five
        // parts 0 gives a sum of 0, so the flag is set.
        if (tempWinJetton <= 0)
        {
            IsCountWin = true;
            mUserBar.ShowBetFoldButton(false, false, false, false);
        }
        mGameResulet.SetResultData(a, this, isReconnect);
    }
    #endregion

    #region Update Set Full SC_SUBS_SET_FULL
    void UpdateSetFull(SC_SUBS_SET_FULL b)
    {
        PageManager.bas(PageManager.sn);
        PageManager.bas(Game6.UIGame6Config.S_GAME6_EDITFULPAGE);
        ShowFulVal(b.card);
    }

    /// <summary>
    /// 0 is treated as 1, so the chips panel and CurFulVal never show 0; example: a server value of
    /// 0 shows 1, and 3 shows 3.
    /// </summary>
    void ShowFulVal(int a)
    {
        if (a == 0)
        {
            a = 1;
        }

        CurFulVal = a;
        mGameChips.SetFulShow(a);
    }
    #endregion

    #region Update Game Start SC_SUBS_GAME_START
    /// <summary>
    /// noStart goes back to the idle loop with zero credit shown, waitBet_1 resets the table for
    /// betting, and any other status falls back to a full reload from room data.
    /// </summary>
    void UpdateGameStart(SC_SUBS_GAME_START a)
    {
        CurPlayerInfo = a.nowPlayer;
        CurTotalJetton = a.nowPlayer.totalJetton;
        GameUniqueId = a.gameUniqueId;
        mGameChips.SetChipsPrize(a.murniWinGet);

        if (a.gameStatus == SevenPokerGameState.enGameState_noStart)
        { // 等待開始
            UpdateDefaultPoker();

            mGameChips.SetTFCrditValue(0, false, true, false, 0f, -1f, false);
        }
        // 等待玩家下注
        else if (a.gameStatus == SevenPokerGameState.enGameState_waitBet_1)
        {
            IsStart = true;
            UpdateToStart();

        }
        else
        {
            IsStart = true;
            CurPlayerInfo = a.nowPlayer;
            ReloadGame();

        }
    }
    #endregion

    #region Update Send Bet SC_SUBS_SEND_BET
    /// <summary>
    /// The bet counts are stored for every reply, but the credit, cash, chip and prize displays
    /// only change when betType is 5.
    /// </summary>
    void UpdateSendBet(SC_SUBS_SEND_BET a)
    {
        CurGameChipsCount = new int[a.betLists.Length];
        for (int i = 0; i < CurGameChipsCount.Length; i++)
        {
            CurGameChipsCount[i] = a.betLists[i];
        }

        resetPoker();
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();

        mGameChips.Init(false);
        IsStart = false;
        PageManager.bas(PageManager.sn);
        if (a.betType == 5)
        {
            CurTotalJetton = (a.totalJetton);
            PacketJetton = (a.allPacketJetton);

            mGameChips.SetTFCrditValue(a.totalJetton, true, true, false, 0f, -1f, false);
            mGameChips.SetCash(a.allPacketJetton, false);
            mGameChips.SetChipsCount((SevenPokerGameState)a.mGameState, true, a.betLists);

            mGameChips.SetChipsPrize(a.murniWinGet);

        }
    }
    #endregion

    #region Update Hand Card 發牌顯示 SC_SUBS_SEND_HAND_CARD
    /// <summary>
    /// A new deal: the view is cleared, the viewer role is set again from the seated id, and the
    /// cards are dealt with a 6.5 second animation.
    /// </summary>
    void UpdateHandCard(SC_SUBS_SEND_HAND_CARD b)
    {
        resetPoker();
        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        DestoryWin();
        IsCountWin = false;
        mTishiText.gameObject.SetActive(false);
        CurCard = b.cardList;
        if (CurPlayerInfo.playerid.CompareTo(LoginManager.GetInstance().mAccountBaseInfo.id) == 0)
        {
            mCurGameState = PlayerState.Player;
        }
        else
        {
            mCurGameState = PlayerState.Watcher;
        }
        IsStart = true;
        ShowHandCard(6.5f, b.cardList);
        mUserBar.ShowFulButton(false);
    }

    /// <summary>
    /// Any dealing animation in progress is stopped first, so the two views never run two deals at
    /// once.
    /// </summary>
    public void ShowHandCard(float aniTime, params int[] cardShow)
    {
        CurCard = cardShow;
        if (ShowCardCor != null)
        {
            StopCoroutine(ShowCardCor);
        }
        ShowCardCor = null;
        if (ShowCardCor2 != null)
        {
            StopCoroutine(ShowCardCor2);
        }
        ShowCardCor2 = null;
        // With fewer or more than seven cards, betting continues, so the bet/fold buttons return;
        // with seven, the views instead fix the hand and highlight the last three cards.
        if (cardShow.Length != 7)
        {
            mUserBar.ShowBetFoldButtonAfterSendCard();
        }
        // The same cards and timing go to both views, so they finish together whichever one is
        // visible.
        ShowCardCor = StartCoroutine(mCardPoker.ShowCardAni2(cardShow, aniTime, () =>
        {
            if (cardShow.Length == 7)
            {
                mCardPoker.SetHandCard(cardShow);
                mCardPoker.ShowLastThreeCard(true);
            }
        }));
        ShowCardCor2 = StartCoroutine(mSprotPoker.ShowCardAni2(cardShow, aniTime, () =>
        {
            if (cardShow.Length == 7)
            {
                mSprotPoker.SetHandCard(cardShow);
                mSprotPoker.ShowLastThreeCard(true);
            }
        }));
    }
    #endregion

    #region 其他狀態需顯示

    #region  UpdateToStart
    /// <summary>
    /// 重置遊戲
    /// </summary>
    private void UpdateToStart()
    {
        // Stops harmony audio and resets the view, then shows the current credit and opens the
        // betting controls with both logos shown.
        SoundManager.GetInstance().stopHarmonyAudio();
        ResetGameView();
        mGameChips.SetTFCrditValue(CurTotalJetton, false, true, false, 0f, -1f, false);

        mUserBar.SetGameStart();
        mUserBar.ShowCoinButton(false, true, 2);
        mUserBar.ShowBetFoldButton(false, true, true, false);
        mUserBar.ShowFulButton(true);

        mCardPoker.ShowLogo(true);
        mSprotPoker.ShowLogo(true);

        mGameChips.SetShadowBonusValue(0);
    }
    #endregion

    #region UpdateDefaultPoker
    /// <summary>
    /// 開始時牌面顯示預設牌
    /// </summary>
    private void UpdateDefaultPoker()
    {
        // Puts the table back into the waiting state, with the looping demo deal and only the
        // first bet/fold button option turned on.
        SoundManager.GetInstance().stopHarmonyAudio();
        ResetGameView();
        ShowDefaultPoker(new int[0]);

        mUserBar.ShowCoinButton(false, false, 1);
        mUserBar.ShowBetFoldButton(true, false, false, false);
        mUserBar.ShowFulButton(false);
    }

    /// <summary>
    /// With no cards given, a fixed seven-value list is used so the loop always has enough values
    /// for its largest step.
    /// </summary>
    private void ShowDefaultPoker(params int[] cardShow)
    {
        if (cardShow.Length == 0)
        {
            cardShow = new int[] { 66, 1, 65, 2, 13, 61, 45 };
        }
        WaitAniCor = StartCoroutine(ShowPokerCo(cardShow));
    }

    /// <summary>
    /// 輪流顯示預設牌
    /// </summary>
    IEnumerator ShowPokerCo(int[] cards)
    {
        // Runs until stopped through WaitAniCor by resetPoker or ClearCoroutines. Example: steps
        // show 1, 2 … 7 cards, then tempIndex gives 0, an empty array clears both views, and the
        // index wraps to the start.
        int cureIndex = 0; //目前顯示到第幾張
        int cardShow = 0;
        int[] ShowCard = null;
        yield return new WaitForSeconds(waitTime);
        while ((true))
        {
            cardShow = tempIndex[cureIndex++];
            cureIndex = cureIndex % tempIndex.Length;
            ShowCard = new int[cardShow];
            Array.Copy(cards, ShowCard, cardShow);
            mCardPoker.ShowPokerAni(ShowCard);
            mSprotPoker.ShowPokerAni(ShowCard);
            yield return new WaitForSeconds(waitTime);

        }
    }
    #endregion

    /// <summary>
    /// Escape goes through the same confirmation as the exit button. On platforms other than
    /// Windows, a tilt of 0.8 or more on either accelerometer axis switches the layout.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnExitButtonClick();
        }
        if (Application.platform != RuntimePlatform.WindowsPlayer &&
            Application.platform != RuntimePlatform.WindowsEditor)
        {
            // If both axes pass 0.8 in the same frame, the y check runs last, so the horizontal
            // layout wins.
            if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
            {
                Singleton<Game6.UIGame6PositionChange>.GetInstance().UIPositionChange(Game6.UIGame6PositionChange.enPositionType.VerticalScreen);
            }
            if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
            {
                Singleton<Game6.UIGame6PositionChange>.GetInstance().UIPositionChange(Game6.UIGame6PositionChange.enPositionType.HorizontalScreen);
            }
        }
        UpdateBackgroundSound();
    }

    /// <summary>
    /// Runs every frame: while effects are enabled, background music pauses whenever the effect
    /// source plays and resumes when it stops; with effects disabled, background music is kept
    /// playing.
    /// </summary>
    private void UpdateBackgroundSound()
    {
        if (mEffectAudioSource == null)
        {
            return;
        }
        if (IsPlayBGEffectSound)
        {
            if (mEffectAudioSource.isPlaying)
            {
                if (SoundManager.GetInstance().IsBgPlaying())
                {
                    SoundManager.GetInstance().SetPause();
                }
            }
            else
            {
                if (!SoundManager.GetInstance().IsBgPlaying())
                {
                    SoundManager.GetInstance().SetResume();
                }
            }
        }
        else
        {
            if (!SoundManager.GetInstance().IsBgPlaying())
            {
                SoundManager.GetInstance().SetResume();
            }
        }
    }

    #region 開獎中
    /// <summary>
    /// 開獎時顯示牌面
    /// </summary>
    private void ShowResultCard(int[] cardList, int[] keyCards)
    {
        // Called by mGameResulet: it shows the server cards with the last three highlighted, then
        // animates the key cards in both views.
        resetPoker(false);
        mCardPoker.GetPokerFromServer(cardList, false);
        mSprotPoker.GetPokerFromServer(cardList, false);
        mCardPoker.ShowLastThreeCard(true);
        mSprotPoker.ShowLastThreeCard(true);
        ShowSelectCardAni(keyCards);
    }
    #endregion

    #region CBonus

    /// <summary>
    /// 影分身加成
    /// </summary>
    /// <param name="a"></param>
    private void ShowShadowWin(long a)
    {
        mGameChips.SetShadowWin(a);

    }


    #endregion

    #region Murni聽牌獎

    /// <summary>
    /// 聽牌獎與Only獎
    /// </summary>
    /// <param name="a"></param>
    /// <param name="type"></param>
    void ShowMurniWin(long a, int type, long b)
    {
        // Marks the hand as a winner in both views, then passes the amounts and type to the chips
        // panel.
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        mGameChips.SetMurinWin(a, type, b);
    }


    #endregion

    #region JoppyWin

    /// <summary>
    /// jp中獎
    /// </summary>
    void ShowJPWin(int start, int end, long getval)
    {
        mCardPoker.ShowWinImg();
        mSprotPoker.ShowWinImg();
        print("jppy win");
        // A start of 0 is treated as 1, then each value is turned into a jackpot type as 10 minus
        // the value; example: start 0 and end 2 give types 9 and 8.
        start = ((start == 0) ? 1 : start);
        Game6.UIGame6Chips.enJoppyType tmprtype = ((Game6.UIGame6Chips.enJoppyType)(10 - start));
        Game6.UIGame6Chips.enJoppyType endType = (Game6.UIGame6Chips.enJoppyType)(10 - end);
        // The hand-type clip plays only when the chips panel runs the completion callback, so the
        // sound follows the bonus animation.
        mGameChips.PlayJappyBonus(tmprtype, endType, getval, () =>
        {
            PlayScoreAudioClip(endType);
        });
    }

    #endregion

    #region Full house Win

    /// <summary>
    /// 結算金幣時 顯示全盤贏
    /// </summary>
    private void ShowFullWin(long allval)
    {
        // Plays the full-win sound, marks both views and passes the amount to the chips panel.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_FUL_GOLD));
        
        mCardPoker.ShowFulWin();
        mSprotPoker.ShowFulWin();
        mGameChips.SetFullWin(allval);

    }
    #endregion

    #region  JP/特/大獎說明
    /// <summary>
    /// 播放中大特三小獎聲音
    /// </summary>
    /// <param name="a"></param>
    internal void PlayCrazySound(string a)
    {
        // Names with an "m" prefix or an "f" suffix map to the same clip as the plain name; any
        // name not listed plays nothing.
        if (string.IsNullOrEmpty(a))
        {
            return;
        }
        if (a.CompareTo("mROYAL") == 0
            || a.CompareTo("mROYALf") == 0
            || a.CompareTo("ROYAL") == 0
            || a.CompareTo("ROYALf") == 0)
        {
            PlayScoreAudioClip(Game6.UIGame6Chips.enJoppyType.RoyalFlush);
        }
        else if (a.CompareTo("5K") == 0
            || a.CompareTo("5Kf") == 0)
        {
            PlayScoreAudioClip(Game6.UIGame6Chips.enJoppyType.FiveOfKind);
        }
        else if (a.CompareTo("mSTR") == 0
            || a.CompareTo("mSTRf") == 0
            || a.CompareTo("STR") == 0
            || a.CompareTo("STRf") == 0)
        {
            PlayScoreAudioClip(Game6.UIGame6Chips.enJoppyType.StraightFlush);
        }
        else if (a.CompareTo("m4K") == 0
            || a.CompareTo("m4Kf") == 0
            || a.CompareTo("4K") == 0
            || a.CompareTo("4Kf") == 0)
        {
            PlayScoreAudioClip(Game6.UIGame6Chips.enJoppyType.FourOfKind);
        }
    }
    #endregion

    #region 結算中的贏的狀態  SC_SUBS_COMP_CARDS_RES
    /// <summary>
    /// Plays the settlement steps in a fixed order (jackpot, full, Murni, shadow, then plain win),
    /// waiting for the time each chips-panel call returns. It changes the message object it is
    /// given.
    /// </summary>
    IEnumerator EndWinCo(SC_SUBS_COMP_CARDS_RES a)
    {
        Game6.UIGame6Chips.enJoppyType tempJpCardType;
        Game6.UIGame6Chips.enJoppyType JPTempJpCardType;

        float watiTime = 0;
        //先show JPPY
        if (a.nowPlayer.jpWin > 0)
        { //JPPY
            print("jppy win");
            // A cardType of 0 is treated as 1 here and in the later steps, because the field
            // itself is overwritten.
            a.cardType = (a.cardType == 0) ? 1 : a.cardType;
            tempJpCardType = (Game6.UIGame6Chips.enJoppyType)(10 - a.cardType);
            JPTempJpCardType = (Game6.UIGame6Chips.enJoppyType)(10 - a.jPCardType);
            watiTime = mGameChips.EndJappyWin(tempJpCardType, JPTempJpCardType, (a.nowPlayer.jpWin + a.nowPlayer.winJetton));
            // The plain win is folded into the jackpot amount, so it is zeroed to avoid counting
            // it twice; example: jpWin 500 and winJetton 200 show 700 here, and the Murni and
            // plain-win steps later see 0.
            a.nowPlayer.winJetton = 0;
            yield return new WaitForSeconds(watiTime);
        }
        //Full house
        if (a.nowPlayer.fullWin > 0)
        {
            mCardPoker.ShowFulWin();
            mSprotPoker.ShowFulWin();
            watiTime = mGameChips.EndFullWIn(a.nowPlayer.fullWin);
            yield return new WaitForSeconds(watiTime);
        }
        if (a.nowPlayer.murniWin > 0)
        { // Murni跑
            mCardPoker.ShowWinImg();
            mSprotPoker.ShowWinImg();
            watiTime = mGameChips.EndMurinWin(a.nowPlayer.murniWin, a.cardType, a.nowPlayer.winJetton);
            yield return new WaitForSeconds(watiTime);
        }

        if (a.nowPlayer.shadowWin > 0)
        { // 影分身加成
            watiTime = mGameChips.EndShadowWin(a.nowPlayer.shadowWin);
            yield return new WaitForSeconds(watiTime);
        }
        if (a.nowPlayer.winJetton > 0)
        { // 一般中獎
            watiTime = mGameChips.EndOnlyWin(a.nowPlayer.winJetton, a.cardType);
            yield return new WaitForSeconds(watiTime);
        }

        yield return null;
    }
    #endregion

    #region UpdateOnlyWin 結算階段結果

    /// <summary>
    /// 結算階段結果 Only結算
    /// </summary>
    void ShowOnlyWin(long a, int type)
    {
        // 10 minus type selects one of four hand-type sounds, for results 0 to 3; other values
        // play only the generic handling below.
        if (10 - type == 0)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARDTYPE_ROYALFLUSH));
        }
        else if (10 - type == 1)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARDTYPE_5OFKIND));
        }
        else if (10 - type == 2)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARDTYPE_STRAIGHTFLUSH));
        }
        else if (10 - type == 3)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CARDTYPE_4OFKIND));
        }
        // PlayScoreAudioClip plays nothing for types other than the four listed there.
        PlayScoreAudioClip((Game6.UIGame6Chips.enJoppyType)(10 - type));
        mGameChips.SetOnlyWin(a, type);
    }

    #endregion

    #region 中結算中的 贏得判斷 SC_SUBS_COMP_CARDS_RES
    void UpdateWinResult(SC_SUBS_COMP_CARDS_RES a)
    {
        // Applies a settled round: credit grows by the total win, IsCountWin opens the stop-win
        // button for the player, the amounts are drawn at once, and EndWinCo then plays them in
        // sequence.
        if (mCurGameState == PlayerState.Player)
        {
            mStopWinButoon.gameObject.SetActive(true);
        }
        resetPoker();
        DestoryWin();
        SoundManager.GetInstance().stopHarmonyAudio();


        mUserBar.ShowFulButton(false);
        IsStart = false;

        // Example: jpWin 0, murniWin 50, winJetton 30, fullWin 0 and shadowWin 20 add up to 100,
        // so CurTotalJetton rises by 100.
        long tempWinJetton = (a.nowPlayer.jpWin + a.nowPlayer.murniWin + a.nowPlayer.winJetton + a.nowPlayer.fullWin + a.nowPlayer.shadowWin);
        CurTotalJetton = (CurTotalJetton + tempWinJetton);
        IsCountWin = true;
        mGameChips.Init(false);
        mGameChips.SetChipsCount(SevenPokerGameState.enGameState_sendCard_4, false, CurGameChipsCount);
        // The user bar is set up as if watching, so no betting controls are offered while the
        // round settles.
        mUserBar.Init(PlayerState.Watcher, false);

        mCardPoker.StopCardAnimator();
        mSprotPoker.StopCardAnimator();
        // 顯示3卡兩卡閃電圖層
        mCardPoker.ShowLastThreeCard(false);
        mSprotPoker.ShowLastThreeCard(false);

        ShowSelectCardAni(a.ShowKeyCard);

        // 隱藏下注按鈕
        mUserBar.ShowBetFoldButton(false, false, false, false);

        if (a.nowPlayer.jpWin > 0)
        { //JPPY
            mGameChips.SetJappyValue(10 - a.cardType);
        }
        if (a.nowPlayer.shadowWin > 0)
        { //影分身加成
            mGameChips.SetShadowBonusValue(a.nowPlayer.shadowWin);
        }
        if (a.nowPlayer.murniWin > 0)
        { // 基本獎勵
            mGameChips.SetMurinWin(a.nowPlayer.murniWin, a.cardType, a.nowPlayer.winJetton);
        }
        if (a.nowPlayer.winJetton > 0)
        { // 一般中獎
            mGameChips.SetValueRed(10 - a.cardType, a.nowPlayer.winJetton);
        }
        SoundManager.GetInstance().stopHarmonyAudio();

        PlayWinSound(tempWinJetton);

        // The handle is stored so resetPoker can stop settlement if a new message arrives before
        // it ends.
        EndWinCor = StartCoroutine(EndWinCo(a));
    }

    internal void PlayWinSound(long winJetton)
    {
        // Example: a win of exactly 100000 plays the normal win sound, and 100001 plays the
        // big-win sound.
        bool isBigWin = winJetton > 100000;
        if (isBigWin)
        {
            //大於十萬以上
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_WIN_BIG));
        }
        else
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_WIN));
        }
    }
    #endregion

    #endregion

    /// <summary>
    /// 設置籌碼池的數量
    /// </summary>
    /// <param name="a"></param>
    void UpdateAddResult(SC_SUBS_CALL_IN a)
    {

        // A new chip amount of 0 plays the take-out sound; otherwise, during a hand, the bet/fold
        // buttons are shown again. In both cases the totals below are updated.
        if (a.nowCoin == 0)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_CHIPS_TAKEOUT));
        }
        else if (IsStart)
        { // 遊戲開始中
            mUserBar.ShowBFButton();
        }
        PageManager.bas(PageManager.sn);
        CurTotalJetton = a.nowCoin;
        PacketJetton = (a.allPacketJetton);

        mGameChips.SetTFCrditValue(a.nowCoin, true, true, false, 0f, -1f, false);
        mGameChips.SetCash(a.allPacketJetton, true);
    }

    /// <summary>
    /// Updates only the balance outside the table; table credit is left unchanged.
    /// </summary>
    void UpdateRefreshBalance(SC_SUBS_REFRESH_BALANCE a)
    {
        PageManager.bas(PageManager.sn);
        PacketJetton = a.allPacketJetton;
        mGameChips.SetCash(a.allPacketJetton, false);
    }

    /// <summary>
    /// Maps four jackpot types to their clips; any other type plays nothing.
    /// </summary>
    private void PlayScoreAudioClip(Game6.UIGame6Chips.enJoppyType type)
    {
        if (type == Game6.UIGame6Chips.enJoppyType.RoyalFlush)
        {
            PlayEffectAudioClip(mRoyalFlushAudioClip);
        }
        else if (type == Game6.UIGame6Chips.enJoppyType.FiveOfKind)
        {
            PlayEffectAudioClip(m5kAudioClip);
        }
        else if (type == Game6.UIGame6Chips.enJoppyType.StraightFlush)
        {
            PlayEffectAudioClip(mStrFlushAudioClip);
        }
        else if (type == Game6.UIGame6Chips.enJoppyType.FourOfKind)
        {
            PlayEffectAudioClip(m4kAudioClip);
        }
    }

    /// <summary>
    /// Background music pauses only when effects are enabled; the clip is still played on a muted
    /// source, and UpdateBackgroundSound resumes the background afterwards.
    /// </summary>
    private void PlayEffectAudioClip(AudioClip clip)
    {
        if (IsPlayBGEffectSound)
        {
            SoundManager.GetInstance().SetPause();
        }
        mEffectAudioSource.clip = clip;
        mEffectAudioSource.Play();
    }

    /// <summary>
    /// Both views animate the same key cards; the handles are kept so resetPoker can stop them.
    /// </summary>
    private void ShowSelectCardAni(params int[] cards)
    {
        SelecCardCor = StartCoroutine(mCardPoker.SelectWinCard(cards));
        SelecCardCor2 = StartCoroutine(mSprotPoker.SelectWinCard(cards));
    }

    #region 回去大廳的處理
    void UpdateBackLobby(SC_SUBS_ROOM_BACKLOBBY a)
    {


        // A failed leave shows the server reason as a tip. A successful one only acts when the
        // leaving player id equals this account: it updates the coin balance, returns to the home
        // state and plays the leave sound.
        if (a.result == false)
        {
            PageManager.bas(PageManager.sn);
            GameManager.ShowMessage(a.reason, GameManager.MessageType.enType_Tip, "");
        }
        else
        {
            //判斷是不是自己
            if (LoginManager.GetInstance().mAccountBaseInfo.id.CompareTo(a.levelPlayerId) != 0)
            {

                return;
            }

            // Values at or below -999999999 leave the stored coin balance unchanged.
            if (a.jetton > -999999999)
            {
                LoginManager.GetInstance().SetAllCoin(a.jetton);
            }


            // The state change only happens while the game state is active, so a late reply does
            // not move the app from another screen.
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {

                StateMachine.ChangeState("CStateHome", false);
                // The back reason is cleared first, then set to the localized server reason, which
                // the home screen reads through GetBackReason.
                LobbyManager.GetInstance().SetBackReason("");
                LobbyManager.GetInstance().SetBackReason(GameManager.GetLocalizedText(a.reason));
                Debug.LogError("backReason444:" + LobbyManager.GetInstance().GetBackReason() + ":");
                if (LoginManager.IsVerticalMode)
                {

                    if (Singleton<Game6.UIGame6PositionChange>.GetInstance().CurPositionType == Game6.UIGame6PositionChange.enPositionType.VerticalScreen)
                    {
                        if (Input.deviceOrientation != DeviceOrientation.Portrait ||
                            Input.deviceOrientation != DeviceOrientation.PortraitUpsideDown
                          )
                        {
                            Screen.orientation = ScreenOrientation.LandscapeLeft;

                        }

                    }
                    else
                    {
                        Screen.orientation = ScreenOrientation.Portrait;

                    }

                }



            }
            // The leave sound plays for every successful leave by this account, even when no state
            // change happened.
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetSevenPokerSFX(SFX7poker.SevenPoker_GAME_OUT));


        }
    }

    #endregion
}
