/*
 * Runs one Unity scene of a three-reel game. It reads the room's table state on start or re-entry,
 * sends spin, bet, auto-spin, hold-reel and balance requests to the server, and turns the server's
 * replies into reel, text, button and animation updates. Server messages arrive through
 * GlobalEventNotify, pass a sequence check against LogicSeq, and are dispatched by sub-command in
 * DoProcessCommand; the same dispatcher replays the last stored message when the room is entered.
 * The reel controller reports status changes and settlement back through events, which set
 * IsLocked and schedule the next spin that Update launches. Most button, spin and animation calls
 * are repeated on an optional second set of components for the vertical layout. InitCreateRoomInfo
 * has to run before any spin, because it fills the bet list, odds cache, multiplier and sequence
 * number that later calls read.
 */
using System;
using System.Text;
using UnityEngine;
using SuperDragonProto;
using ClientProto;

namespace Game19
{
    /// <summary>
    /// SuperDragon Root
    /// </summary>
    internal sealed class UIGame19Root
        : MonoBehaviour
    {
        /// <summary>
        /// Event ids given to GlobalEventNotify.Subscribe in MyStart and to Unsubscribe in
        /// OnDestroy: the first routes broadcasts to OnRecMsg, the second routes enter-game
        /// completion to OnEnterGameSucceed.
        /// </summary>
        private const int EventSelfBroadCast = 9;
        private const int EventEnterGameSucceed = 14;

        /// <summary>
        /// Sub-command numbers sent with CMD_GAME_MESSAGE and matched in DoProcessCommand and
        /// IsNeedRevert. LoadGameMessage copies a stored message's subcmd after switching on
        /// SuperDragonSubCmd, so a replayed message reaches a handler only when the enum value
        /// equals the matching constant here.
        /// </summary>
        private const int SubcmdGameStart = 1;
        private const int SubcmdLeave = 8;
        private const int SubcmdChangeBet = 10;
        private const int SubcmdSetAutoTimes = 15;
        private const int SubcmdRefreshBalance = 18;
        private const int SubcmdHoldReel = 19;

        /// <summary>
        /// Assigned in Awake and cleared in OnDestroy, so GetInstance returns null before Awake and
        /// after this object is destroyed.
        /// </summary>
        private static UIGame19Root _instance = null;

        /// <summary>
        /// Optional layout switcher; MyStart attaches OnWhirlLayoutChanged to its onWhirlChange
        /// event and OnDestroy detaches it.
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_WhrilScp;

        #region UI

        /// <summary>
        /// Horizontal-layout components. m_GameButtonScp, m_GameTextScp and m_PlayerInfoScp are
        /// called without null checks in several handlers, so they have to be assigned in the
        /// Inspector.
        /// </summary>
        [Space(10)]
        [SerializeField]
        private UIGame19PlayerInfo m_PlayerInfoScp;

        [SerializeField]
        private UIGame19Button m_GameButtonScp;

        [SerializeField]
        private UIGame19ScrollWhirlScp m_ScrollWhirlScp;

        [SerializeField]
        private UIGame19Text m_GameTextScp;

        [SerializeField]
        private UIGame19SpinButton m_SpinButton;

        #endregion

        #region MyRegion

        /// <summary>
        /// Counterparts that OnWhirlLayoutChanged pairs with EN_WhirlForward.Vertical. They may be
        /// left empty: calls on them are guarded by null checks.
        /// </summary>
        [Space(5)]
        [SerializeField]
        private UIGame19Button m_GameButtonScpV;
        [SerializeField]
        private UIGame19SpinButton m_SpinButtonV;

        #endregion

        #region UIRoot

        /// <summary>
        /// ChangeSelfViewGameStatu switches both this object and its parent, so the whole branch is
        /// hidden or shown together.
        /// </summary>
        [Space(10)]
        [Header("Main Game")]
        [SerializeField]
        private GameObject m_MainGameRoot;
        [SerializeField]
        private GameObject m_MainGameRootV;

        /// <summary>
        /// Roots for the seated player and for spectators: ChangeShowOrHavePlayerInfo sets the two
        /// "PlayerHave" roots to IsMyPlayNow and the view root to its inverse.
        /// </summary>
        [Space(10)]
        [Header("Audience not have")]
        [SerializeField]
        private GameObject m_PlayerHaveMainGameBetRoot;
        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRoot;
        [SerializeField]
        private GameObject m_ViewRootGo;

        #region  MyRegion

        [Space(5)]
        [SerializeField]
        private GameObject m_PlayerHaveMainGameBetRootV;
        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRootV;
        [SerializeField]
        private GameObject m_ViewRootGoV;
        #endregion
        /// <summary>
        /// Frame-animation players for win lines, fireworks and coin effects; only the horizontal
        /// one's return value decides PlayOutcomeLineAni's result.
        /// </summary>
        [Space(10)]
        [Header("Animation")]
        [SerializeField]
        private UIGame19FrameAnimation m_FrameAniScp;

        [SerializeField]
        private UIGame19FrameAnimation m_FrameAniScpV;

        #endregion

        #region Game Public Infomation

        /// <summary>
        /// Set true by InitCreateRoomInfo and turned false when the first room member is another
        /// account; the spin, bet, auto-times and hold senders return early while it is false.
        /// </summary>
        private bool _bIsMyPlayNow;//用来标识当前玩家是不是玩家本人

        /// <summary>
        /// Only Init (the starting value) and In_CommonGame are ever stored here, through
        /// ChangeSelfViewGameStatu; Update, CanChangeBet and SetAllWinAmount act only in those
        /// states.
        /// </summary>
        private Evrolia.GameState _curGameStatus = Evrolia.GameState.enGameState_Init;
        private Evrolia.PlayerState _curPlayerStatus = Evrolia.PlayerState.enPlayerState_Init;

        #endregion

        /// <summary>
        /// Timestamp from the table snapshot or from a live start result; replayed start results
        /// leave it unchanged.
        /// </summary>
        private long _lLastServerTimestamp;

        /// <summary>
        /// Every path that writes this field writes 1, so a stake is always bet * 1 * OddsMul.
        /// </summary>
        private int _iLineCount = 1;
        /// <summary>
        /// Bet in display units. Server bet values are in tenths, so an iBet or betCnt of 25
        /// becomes 2.5 here, and requests multiply by 10f to send 25 back.
        /// </summary>
        private float _iBetCount;
        /// <summary>
        /// ChangeAutoTimes keeps these two fields together: _bIsAuto is true exactly when
        /// _iAutoTimes is above zero.
        /// </summary>
        private int _iAutoTimes;
        private int _iFreeTimes;
        private bool _bIsAuto;
        /// <summary>
        /// Room multiplier behind OddsMul; InitCreateRoomInfo turns a server roomType of 0 into 1
        /// so stakes never become zero. Example: a bet of 2.5 in a room of type 2 costs 2.5 * 1 * 2
        /// = 5 chips.
        /// </summary>
        private float _roomType = 1f;

        /// <summary>
        /// Round total taken from iTotalWinScore with integer division by 100, so 1299 becomes 12.
        /// </summary>
        private long _lCurTotalWin;

        /// <summary>
        /// Allowed bet values from the table snapshot, on the same tenths scale as iBet;
        /// ChangeBetByStep and ChangeSugarerValue send entries from this array.
        /// </summary>
        private int[] _iBetAray;

        /// <summary>
        /// Realtime deadline set after a start request is sent, or -1 when none is pending. While
        /// it is set, Update launches no scheduled spin; SetAreaShowInfo and InitCreateRoomInfo
        /// reset it to -1.
        /// </summary>
        private float _fLocalResendOrRecetStartTime = -1;

        /// <summary>
        /// Realtime second (Time.realtimeSinceStartup) after which Update may launch the next spin,
        /// or -1 when nothing is scheduled; StartOrStopAuto sets it.
        /// </summary>
        [Header("Auto time")]
        private float _fAutoNextTime;

        /// <summary>
        /// Pause flag. StopAutoFunc sets it without clearing the remaining count;
        /// StartNetAutoStartCorotine and InitCreateRoomInfo clear it. While set, StartOrStopAuto
        /// schedules nothing unless the spin button is long-pressed.
        /// </summary>
        private bool _bIsAutoPasume;

        /// <summary>
        /// Coroutine handles; ClearCurRoundData stops each one that is set and nulls it.
        /// </summary>
        private Coroutine _freeGameTriggerCor = null;
        private Coroutine _freeGameWinCor = null;
        private long _lFreeGameTotalWin;
        private Coroutine _freeGameShowLianhuaCor = null;

        #region Rule

        /// <summary>
        /// Rule page returned by PageManager.baw; ShowRule reuses it while non-null and CloseRule
        /// nulls it.
        /// </summary>
        [Header("Rule")]
        private GameObject m_RuleRoot = null;

        #endregion

        /// <summary>
        /// Indexed by winType - 1 in SetAreaShowInfo, so winType 1 reads entry 0; ShowRule hands
        /// the same array to the rule page.
        /// </summary>
        private GameOddsUnit[] _oddsCache;//每个赔率的信息

        /// <summary>
        /// Exit confirmation box while it is open, otherwise null; ShowTuichuMg toggles on this
        /// value.
        /// </summary>
        private GameObject _gTuichuBox = null;

        /// <summary>
        /// Deferred exit: set by ClearGameUserExitFunc when the server removes this player and the
        /// exit should wait; SetAllWinAmount performs it after the next settlement.
        /// </summary>
        private bool _bKnickFromServerForGetoutAfterScroll = false;

        /// <summary>
        /// Reason from the leave message, localized in ToExitFromNotic when the scene is left.
        /// </summary>
        private string _sKnickReason = null;

        internal static UIGame19Root GetInstance()
        {
            return _instance;
        }

        internal bool IsMyPlayNow
        {
            get { return _bIsMyPlayNow; }
        }

        /// <summary>
        /// Message sequence. It is seeded from the table's logicSeq, incremented by FreshLogicSeq
        /// on each start, bet-change and auto-times request, replaced by each accepted incoming
        /// sequence, and set to -1 when a gap forces a reconnect.
        /// </summary>
        internal int LogicSeq { get; private set; }

        internal string GameId { get; private set; }

        /// <summary>
        /// true while the reels are turning
        /// </summary>
        internal bool IsLocked { get; set; }

        internal Evrolia.GameState CurGameStatus
        {
            get { return _curGameStatus; }
        }

        internal Evrolia.PlayerState CurPlayerStatus
        {
            get { return _curPlayerStatus; }
        }

        /// <summary>
        /// 记录后端发送过来的最后一条消息所带的时间戳
        /// </summary>
        internal long LastServerTimestamp
        {
            get { return _lLastServerTimestamp; }
        }

        /// <summary>
        /// 赔率倍数
        /// </summary>
        internal double OddsMul
        {
            // Returns the float room multiplier widened to double, so stakes and displayed wins
            // use double arithmetic.
            get { return _roomType; }
        }

        internal float BetCount
        {
            get { return _iBetCount; }
        }

        internal int LineCount
        {
            get { return _iLineCount; }
        }

        private void Awake()
        {
            // Awake runs before Start, so GetInstance already returns this object when MyStart and
            // other components' Start methods run.
            _instance = this;
        }

        private void Start()
        {
            MyStart();
        }

        internal void MyStart()
        {
            // The order matters: child components start and every reel event handler is attached
            // before InitCreateRoomInfo, which may replay a start message into the reel
            // controller. C# events keep duplicates, so calling MyStart again attaches each
            // handler a second time.
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_BGINGAME), true);
            _bKnickFromServerForGetoutAfterScroll = false;
            m_GameButtonScp.MyStart();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.MyStart();
            }
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.MyStart();
            }

            if (m_SpinButton != null)
            {
                m_SpinButton.Init(this);
            }

            if (m_SpinButtonV != null)
            {
                m_SpinButtonV.Init(this);
            }

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent += SetAllWinAmount;
                m_ScrollWhirlScp.onPlayScrollAniEvent += PlayOutcomeLineAni;
                m_ScrollWhirlScp.onPlaySound += PlayAnySound;
                m_ScrollWhirlScp.onStopSound += StopAnySound;
                m_ScrollWhirlScp.onStopFrameAniEvent += StopOutCoreEffect;
                m_ScrollWhirlScp.onBigWinAniPlay += StartBigWinAni;
                m_ScrollWhirlScp.onBigWinAniStop += StopOutBigWinEffect;
            }

            GameId = "19";
            // Queued lobby messages are dropped before the broadcast subscription below starts
            // delivering new ones.
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(EventSelfBroadCast, OnRecMsg);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(EventEnterGameSucceed, OnEnterGameSucceed);
            CloseRule();
            InitCreateRoomInfo();

            m_GameTextScp.SetSpecialWinText(string.Empty);

            if (m_WhrilScp != null)
                m_WhrilScp.onWhirlChange += OnWhirlLayoutChanged;
        }

        /// <summary>
        /// Undoes MyStart: detaches each handler that MyStart attached and clears the static
        /// instance. The notifier is only touched when GetInstanceWithoutCreate returns one.
        /// </summary>
        private void OnDestroy()
        {
            if (m_WhrilScp != null)
                m_WhrilScp.onWhirlChange -= OnWhirlLayoutChanged;
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(EventSelfBroadCast, OnRecMsg);
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(EventEnterGameSucceed, OnEnterGameSucceed);
            }
            _gTuichuBox = null;
            _instance = null;

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent -= SetAllWinAmount;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayOutcomeLineAni;
                m_ScrollWhirlScp.onPlaySound -= PlayAnySound;
                m_ScrollWhirlScp.onStopSound -= StopAnySound;
                m_ScrollWhirlScp.onStopFrameAniEvent -= StopOutCoreEffect;
                m_ScrollWhirlScp.onBigWinAniPlay -= StartBigWinAni;
                m_ScrollWhirlScp.onBigWinAniStop -= StopOutBigWinEffect;
            }

            _sKnickReason = null;
        }

        private void Update()
        {
            // Fires only when the schedule is due, the reels are unlocked and no start request is
            // awaiting its reply. In auto mode the count is asserted again and a start is sent;
            // without auto, a long-pressed spin button repeats spins. The count is not decremented
            // here: SetAreaShowInfo takes the remaining count from the server's start result.
            if (_fAutoNextTime != -1 && _fAutoNextTime < Time.realtimeSinceStartup && !IsLocked && _fLocalResendOrRecetStartTime == -1)
            {
                if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame || _curGameStatus == Evrolia.GameState.enGameState_Init)
                {
                    if (_bIsAuto)
                    {
                        // Cleared before sending so later frames cannot send again;
                        // SetAllWinAmount schedules the following spin after settlement.
                        _fAutoNextTime = -1;
                        ChangeAutoTimes(_iAutoTimes);
                        TryStartRequest();
                    }
                    else if (m_SpinButton != null && m_SpinButton.ClickStatus == UIGame19SpinButton.EnClickStatus.LongStatus)
                    {
                        _fAutoNextTime = -1;
                        TryStartRequest();
                    }
                }
            }

            // A start reply is overdue, so the schedule is cancelled. The pending deadline itself
            // stays set, so the block above stays blocked until a start result or a room re-init
            // resets it.
            if (_fLocalResendOrRecetStartTime != -1 && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
            {
                if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame || _curGameStatus == Evrolia.GameState.enGameState_Init)
                {
                    _fAutoNextTime = -1;
                }
            }

            // Escape toggles the exit confirmation box instead of leaving directly.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ShowTuichuMg();
            }
        }

        /// <summary>
        /// setting autotimes
        /// 设置自动次数
        /// </summary>
        /// <param name="autotimes"></param>
        private void ChangeAutoTimes(int autotimes)
        {
            // Zero and negative counts both switch auto off; for example -3 leaves _bIsAuto false
            // and _iAutoTimes 0.
            if (autotimes <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = autotimes;
                Debug.Log(mr.bed(4, "change auto bool to true" + _iAutoTimes.ToString()));
            }
        }

        /// <summary>
        /// 自动游戏停止开始按钮
        /// </summary>
        internal void UpDownAutoBtnStop()
        {
            // A running auto sequence (not paused, count non-zero) is paused and the buttons show
            // the idle state with the remaining count; in every other case only the bet area is
            // locked.
            if (!_bIsAutoPasume && _iAutoTimes != 0)
            {
                StopAutoFunc();
                m_GameButtonScp.SetSpinState(false, _iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.SetSpinState(false, _iAutoTimes, false);
                }
            }
            else
            {
                m_GameButtonScp.LockBetArea();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.LockBetArea();
                }
            }
        }

        private void StopAutoFunc()
        {
            // Pauses without touching _bIsAuto or _iAutoTimes, so StartNetAutoStartCorotine can
            // later continue from the same remaining count.
            _bIsAutoPasume = true;
            _fAutoNextTime = -1;
        }

        /// <summary>
        /// 处理服务器下发的开始游戏结果
        /// </summary>
        /// <param name="bl"></param>
        /// <param name="isPass">true when replaying the last message after entering</param>
        private void SetAreaShowInfo(SC_SUBS_GAME_START bl, bool isPass)
        {
            // This result is the reply TryStartRequest waits for, so the server's chip count is
            // recorded and the pending-start deadline is cleared before anything else.
            m_PlayerInfoScp.SetServerChipsCount(bl.curJetton);
            _lFreeGameTotalWin = 0;
            _fLocalResendOrRecetStartTime = -1;

            // A replayed result is older than the table snapshot, whose timestamp
            // InitCreateRoomInfo already stored.
            if (!isPass)
            {
                _lLastServerTimestamp = bl.timestamp;
            }

            // The previous round's coroutines, tweens, reel state and animations stop before the
            // new round's symbols are handed over.
            ClearCurRoundData();

            // Example: iBet 25 and iTotalWinScore 1250 give a bet of 2.5 and a total win of 12.
            _iBetCount = bl.iBet / 10f;
            _iLineCount = 1;
            _lCurTotalWin = bl.iTotalWinScore / 100L;

            m_GameTextScp.SetTotalWin(0);

            ChangeSelfViewGameStatu(Evrolia.GameState.enGameState_In_CommonGame);

            m_GameTextScp.SetTotalBet(Convert.ToInt64(_iBetCount * _iLineCount));
            // The stake is taken off the shown chips at once: with bet 2.5 and OddsMul 2 that is
            // Convert.ToInt64(5.0) = 5.
            m_PlayerInfoScp.ReduceChips(Convert.ToInt64(_iBetCount * _iLineCount * OddsMul));

            // Symbols and win info reach the reel controller before StartWhirl is called with the
            // round's timestamp.
            int[][] symbols = ChangeToSymbols(bl.iLineBolck);
            m_ScrollWhirlScp.SetWinSymbol(symbols);
            m_ScrollWhirlScp.SetWinInfo(bl.winPayLineInfo, _lCurTotalWin, bl.winType);
            m_ScrollWhirlScp.StartWhirl(bl.timestamp);

            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.LockHoldButtons(null);
            }

            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.LockHoldButtons(null);
            }

            // The remaining count comes from the server; the buttons show auto only while it is
            // not paused.
            ChangeAutoTimes(bl.autoTimes);
            m_GameButtonScp.SetSpinState(_bIsAuto && !_bIsAutoPasume, bl.autoTimes, true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetSpinState(_bIsAuto && !_bIsAutoPasume, bl.autoTimes, true);
            }

            m_GameTextScp.SetGameUniqueId(bl.periode.ToString());

            // LoadGameMessage nulls winPayLineInfo on replays, so only live results reach this
            // text; a live result with winType 0 sets the text to an empty string.
            if (bl.winPayLineInfo != null)
            {
                StringBuilder builder = new StringBuilder();
                if (bl.winType > 0)
                {
                    builder.AppendFormat("Periode : {0} \n", bl.periode);
                    builder.Append(GetGameDesc(bl.winPayLineInfo, bl.winType) + "\n");
                    builder.AppendFormat("Bet amount: {0} \n", _iBetCount);
                    // winType is one-based into _oddsCache, so winType 1 reads entry 0. The total
                    // win is divided by OddsMul before display, e.g. 12 in a room of type 2
                    // becomes 6 before oj.bhsx.
                    builder.AppendFormat("Odds : {0} \n", _oddsCache[bl.winType - 1].odds);
                    builder.AppendFormat("Win total {0} \n", oj.bhsx(_lCurTotalWin / OddsMul));
                    builder.Append("......................................\n");
                }
                m_GameTextScp.SetSpecialWinText(builder.ToString());
            }
        }

        /// <summary>
        /// Maps one symbol value to a label with a trailing space, so consecutive names join with
        /// spaces; values outside the enum give an empty string.
        /// </summary>
        private string GetNameOfFingleSBtn(int value)
        {
            string r = string.Empty;
            switch ((enDragon)value)
            {
                case enDragon.enDragon_EMPTY:
                    r = "None ";
                    break;
                case enDragon.enDragon_BLUE:
                    r = "Blue ";
                    break;
                case enDragon.enDragon_BLACK:
                    r = "Black ";
                    break;
                case enDragon.enDragon_RED:
                    r = "Red ";
                    break;
                default:
                    break;
            }
            return r;
        }

        /// <summary>
        /// Same pattern for win types, with an extra Any entry; unknown values give an empty
        /// string.
        /// </summary>
        private string GetWinType(int value)
        {
            string r = string.Empty;
            switch ((enWinSuperDragonType)value)
            {
                case enWinSuperDragonType.enWinSuperDragonType_NONE:
                    r = "None ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_BLUE:
                    r = "Blue ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_BLACK:
                    r = "Black ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_RED:
                    r = "Red ";
                    break;
                case enWinSuperDragonType.enWinSuperDragonType_ANY:
                    r = "Any ";
                    break;
                default:
                    break;
            }
            return r;
        }

        /// <summary>
        /// Joins the symbol labels and then the win type. For example rolls {BLUE, RED, EMPTY} with
        /// path RED give "Blue Red None \nWinType: Red ". Null rolls give only the WinType line.
        /// </summary>
        private string GetGameDesc(int[] rolls, int path)
        {
            StringBuilder builder = new StringBuilder();
            if (rolls != null)
            {
                for (int i = 0; i < rolls.Length; i++)
                {
                    builder.Append(GetNameOfFingleSBtn(rolls[i]));
                }
            }
            builder.Append("\nWinType: ");
            builder.Append(GetWinType(path));
            return builder.ToString();
        }

        /// <summary>
        /// Acts on the reel status: while scrolling it stops all three reels locally without a
        /// server hold request, at scroll end it clears the reel state, and during settlement it
        /// stops the frame animations and skips the win display. Other states do nothing.
        /// </summary>
        internal void StopSpinButton()
        {
            if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.StopScrollManual(new int[] { 0, 1, 2 });
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.ClearScrollState();
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.Stop();
                }

                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.Stop();
                }

                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.SkipWin();
                }
            }
        }

        /// <summary>
        /// 关闭帮助画面
        /// </summary>
        internal void CloseRule()
        {
            // Closes the page through PageManager.bas and forgets the reference, so the next
            // ShowRule opens a fresh page and calls InitRule again.
            if (m_RuleRoot != null)
            {
                PageManager.bas(PageManager.vj);
                m_RuleRoot = null;
            }
        }

        /// <summary>
        /// 游戏规则
        /// </summary>
        internal void ShowRule()
        {
            // A cached page is only reactivated; InitRule runs only when the page is newly opened.
            if (m_RuleRoot != null)
            {
                m_RuleRoot.SetActive(true);
                return;
            }

            m_RuleRoot = PageManager.baw(PageManager.vj, GameDefine.GameId.SuperDragon.ToString());
            if (m_RuleRoot != null)
            {
                var t = m_RuleRoot.GetComponent<UIGame19RulePage>();
                if (t != null)
                {
                    t.InitRule(_oddsCache);
                }
            }
        }

        /// <summary>
        /// fire start message to server
        /// </summary>
        /// <returns></returns>
        internal bool TryStartRequest()
        {
            // Checks in order: own seat, unlocked reels, then enough chips for bet * lines *
            // OddsMul. Each failure returns false without sending anything.
            if (!_bIsMyPlayNow)
            {
                return false;
            }
            Debug.Log("send game start + " + IsLocked);
            if (IsLocked)
            {
                return false;
            }
            if (!m_PlayerInfoScp.HasEnoughChips(Convert.ToInt64(_iBetCount * _iLineCount * OddsMul)))
            {
                // A shortage during auto ends auto both locally and on the server
                // (StopAutoAfterChipisNook ends with ForceAutoTimes(0)); a manual spin only shows
                // the shortage tip.
                if (_bIsAuto)
                {
                    StopAutoAfterChipisNook();
                }
                else
                {
                    ShowErrorMsg(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                }
                return false;
            }

            // The bet goes back on the server's tenths scale: 2.5 is sent as 25.
            CS_SUBS_GAME_START cSSGS = new CS_SUBS_GAME_START
            {
                iBet = Convert.ToInt32(_iBetCount * 10f),
                bIsAuto = _bIsAuto
            };

            string json = JsonUtility.ToJson(cSSGS);

            int subcmd = SubcmdGameStart;

            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, GameId, subcmd, json);
            // Incremented right after sending; IsNeedRequestTheLossPacket accepts replies whose
            // sequence is up to two above the stored value.
            FreshLogicSeq();
            // Manual spins disable the spin buttons until the reel status changes them again; auto
            // spins leave them as they are.
            if (!_bIsAuto)
            {
                m_GameButtonScp.DisableSpinButton();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.DisableSpinButton();
                }
            }
            //start a cent to resend startmessage
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + ConstDefine.LORVIVIO_RESENTGOWENET_TIME;
            return true;
        }

        /// <summary>
        /// 大奖动画结束
        /// </summary>
        internal void StopOutBigWinEffect()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopWinYanhua();
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopWinYanhua();
            }
        }

        /// <summary>
        /// 消除图标闪动动画
        /// </summary>
        internal void StopOutCoreEffect()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.Stop();
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.Stop();
            }
        }

        /// <summary>
        /// Transposes the server's per-reel lists into a grid indexed [row][reel]:
        /// rolls[i].Symbol[j] lands in r[j][i]. It expects at most three lists of at most three
        /// symbols each; more throws IndexOutOfRangeException. Null input returns null.
        /// </summary>
        private int[][] ChangeToSymbols(SymbolList[] rolls)
        {
            if (rolls == null)
            {
                return null;
            }
            int[][] r = new int[][]
            {
                new int[3], new int[3], new int[3]
            };
            for (int i = 0; i < rolls.Length; i++)
            {
                for (int j = 0; j < rolls[i].Symbol.Length; j++)
                {
                    // The middle reel is copied as sent, zeros included. On the outer reels a 0
                    // becomes a random 1, 2 or 3 (Random.Range with ints excludes the upper
                    // bound), so {0, 2, 0} might become {3, 2, 1}.
                    if (i == 1)
                    {
                        r[j][i] = rolls[i].Symbol[j];
                    }
                    else
                    {
                        if (rolls[i].Symbol[j] == 0)
                        {
                            r[j][i] = UnityEngine.Random.Range(1, 4);
                        }
                        else
                        {
                            r[j][i] = rolls[i].Symbol[j];
                        }
                    }
                }
            }
            return r;
        }

        private void ToExitFromNotic()
        {
            // Acts only while the state machine is in "CStateGame", so later calls after leaving
            // do nothing; the localized kick reason becomes the lobby's back reason.
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(_sKnickReason));
            }
        }

        /// <summary>
        /// set old game args
        /// </summary>
        /// <param name="body"></param>
        private void SetOldGameCommonShowArgs(string body)
        {
            // Used on re-entry during a shown round: restores the remaining auto count from the
            // scene JSON, clears the pause and schedules the next spin after
            // LORVIVIO_AUTONEXT_TIME.
            var t = JsonUtility.FromJson<CommonGame_Show_Scene>(body);

            ChangeAutoTimes(t.remaindAutoTimes);
            StartNetAutoStartCorotine(false);
            m_GameButtonScp.SetSpinState(_bIsAuto, t.remaindAutoTimes, false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetSpinState(_bIsAuto, t.remaindAutoTimes, false);
            }
        }

        /// <summary>
        /// 切换自己或旁观者的显示
        /// </summary>
        /// <param name="newValue"></param>
        internal void ChangeShowOrHavePlayerInfo(bool newValue)
        {
            // Each target is null-checked. The spin buttons are enabled for the seated player and
            // disabled for a spectator; the vertical bank/refresh visibility is set even when the
            // horizontal button set is missing.
            _bIsMyPlayNow = newValue;
            if (m_PlayerInfoScp != null)
            {
                m_PlayerInfoScp.SetChipsVisible(_bIsMyPlayNow);
            }
            if (m_PlayerHaveMainGameBetRoot != null)
            {
                m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveMainGameBetRootV != null)
            {
                m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRoot != null)
            {
                m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRootV != null)
            {
                m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
            }
            if (m_ViewRootGo != null)
            {
                m_ViewRootGo.SetActive(!_bIsMyPlayNow);
            }
            if (m_ViewRootGoV != null)
            {
                m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
            }
            if (m_GameButtonScp != null)
            {
                if (newValue)
                {
                    m_GameButtonScp.EnableSpinButton();
                    if (m_GameButtonScpV != null)
                        m_GameButtonScpV.EnableSpinButton();
                }
                else
                {
                    m_GameButtonScp.DisableSpinButton();
                    if (m_GameButtonScpV != null)
                        m_GameButtonScpV.DisableSpinButton();
                }

                m_GameButtonScp.SetBankAndRefreshVisible(newValue);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetBankAndRefreshVisible(newValue);
            }
        }

        /// <summary>
        /// 初始化创建房间的界面
        /// </summary>
        private void InitCreateRoomInfo()
        {
            var assert = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            // Returns early when the enter body, roomInfo or fixRoomPrivate is missing.
            // ClearCurRoundData runs before the roomInfo checks, so even a missing roomInfo stops
            // the current round.
            if (assert == null)
                return;

            ClearCurRoundData();

            var roomInfo = assert.roomInfo;

            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }

            string jsonStr = roomInfo.fixRoomPrivate;

            if (jsonStr == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
                return;
            }

            var bl = JsonUtility.FromJson<TableInfo>(jsonStr);

            // Own play is assumed first; the member check below may turn it off. The sequence and
            // multiplier come from the table snapshot.
            _bIsMyPlayNow = true;
            LogicSeq = bl.logicSeq;
            _roomType = bl.roomType == 0f ? 1f : bl.roomType;

            _iLineCount = 1;
            _iBetCount = bl.betCnt / 10f;
            IsLocked = false;
            _bIsAutoPasume = false;
            _lFreeGameTotalWin = 0;
            _fLocalResendOrRecetStartTime = -1;
            _iBetAray = bl.betArry;

            _lLastServerTimestamp = bl.curTimestamp;

            // memberlist[0] is taken as the seated player: if its id differs from the login
            // account, the view switches to spectator. An empty list leaves own play on.
            if (assert.memberlist.Length > 0)
            {
                m_PlayerInfoScp.InitPlayerInfo(assert.memberlist[0].icon, assert.memberlist[0].jetton, assert.memberlist[0].name);

                if (assert.memberlist[0].id.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
                {
                    _bIsMyPlayNow = false;
                }
            }
            ChangeShowOrHavePlayerInfo(_bIsMyPlayNow);

            m_GameTextScp.SetGameUniqueId(bl.gameUniqueId.ToString());
            m_GameTextScp.SetRoomId(roomInfo.roomId);
            long betvalue = Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.SetTotalBet(betvalue);
            m_GameTextScp.SetTotalWin(0);
            // Odds are cached before LoadGameMessage, because a replayed start result is processed
            // by SetAreaShowInfo, which reads this cache.
            _oddsCache = bl.gameOddsList;
            m_GameTextScp.SetOddsTable(bl.gameOddsList);
            m_GameButtonScp.ClearBetArea();
            m_GameButtonScp.SetSpinState(false, 0, false);
            m_GameButtonScp.HideBetPanel();
            m_GameButtonScp.BuildBetMenu(bl.betArry);
            // Hold buttons start from the table's list of reels already held.
            m_GameButtonScp.LockHoldButtons(bl.haveHoldReelList);

            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.ClearBetArea();
                m_GameButtonScpV.SetSpinState(false, 0, false);
                m_GameButtonScpV.HideBetPanel();
                m_GameButtonScpV.BuildBetMenu(bl.betArry);
                m_GameButtonScpV.LockHoldButtons(bl.haveHoldReelList);
            }
            // Auto starts off here; ShowPlayerParticularStatus just below may restore it through
            // SetOldGameCommonShowArgs.
            ChangeAutoTimes(0);

            m_GameTextScp.SetScreen(1);
            m_GameTextScp.SetOneBet(_iBetCount, _iLineCount);
            // The player status is applied before the replay, so the last message lands on top of
            // the restored state.
            ShowPlayerParticularStatus((Evrolia.PlayerState)bl.playerState, bl.sceneInfo);
            LoadGameMessage(bl.lastSubMessage);
            GameObject tiaipage = PageManager.bax(PageManager.zx(), false);
            if (tiaipage != null)
            {
                UITipsPage tisp = tiaipage.GetComponent<UITipsPage>();
                if (tisp != null)
                {
                    // The opening tip is filled with 1 and OddsMul as format arguments.
                    string a = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, OddsMul);
                    tisp.SetContent(a, 2f);
                }
            }
        }

        /// <summary>
        /// 广播消息
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        private void OnRecMsg(int v1, object v2)
        {
            // Exact type match, so other payload types, subclasses included, are ignored. A
            // message that fails the sequence check is dropped because a reconnect has already
            // been started.
            if (v2.GetType() != typeof(SuperDragonEvent))
            {
                return;
            }

            SuperDragonEvent package = (SuperDragonEvent)v2;
            if (IsNeedRevert(package))
            {
                return;
            }

            DoProcessCommand(package, false);
        }

        internal void TryStartFreeRequest()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Debug.Log("send free game + " + IsLocked + " " + _iFreeTimes);

            if (IsLocked)
            {
                return;
            }

            if (_iFreeTimes <= 0)
            {
                return;
            }
        }

        private bool IsNeedRequestTheLossPacket(int nowCurSeq)
        {
            Debug.LogError("ISEQ:" + nowCurSeq + ":" + LogicSeq);
            // Accepts when the incoming sequence n equals LogicSeq, LogicSeq + 1 or LogicSeq + 2.
            // With LogicSeq 5, n = 7 is accepted and stored, while n = 8 sets LogicSeq to -1 and
            // reconnects after 2 seconds. After that reset only n from -1 to 1 passes, so later
            // messages keep being dropped until InitCreateRoomInfo reloads the sequence.
            if (LogicSeq != nowCurSeq && LogicSeq != nowCurSeq - 1 && LogicSeq != nowCurSeq - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + nowCurSeq + ":" + LogicSeq);
                LogicSeq = -1;
                NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2);
                NetWorkManager.Reconnect();
                return true;
            }

            LogicSeq = nowCurSeq;
            return false;
        }

        /// <summary>
        /// 进入游戏恢复数据
        /// </summary>
        /// <param name="rev"></param>
        /// <param name="arg"></param>
        private void OnEnterGameSucceed(int rev, object arg)
        {
            var assert = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (assert == null)
                return;
            // On reconnect the table is rebuilt unless its logicSeq is non-zero and equals the
            // local one. A gap-triggered reconnect has set LogicSeq to -1, so it leads to a
            // rebuild.
            if (assert.isReconnect)
            {
                ClientProto.FixRoomInfo roomInfo = assert.roomInfo;
                var bl = JsonUtility.FromJson<TableInfo>(roomInfo.fixRoomPrivate);
                if (bl.logicSeq != 0 && bl.logicSeq == LogicSeq)
                {
                    return;
                }
            }
            InitCreateRoomInfo();
        }

        /// <summary>
        /// 停止本轮的协程和动画
        /// </summary>
        private void ClearCurRoundData()
        {
            // Coroutines stop first, then tweens, reel state and both animation players, so no
            // effect of the old round keeps running.
            if (_freeGameTriggerCor != null)
                StopCoroutine(_freeGameTriggerCor);
            _freeGameTriggerCor = null;

            if (_freeGameShowLianhuaCor != null)
                StopCoroutine(_freeGameShowLianhuaCor);
            _freeGameShowLianhuaCor = null;

            if (_freeGameWinCor != null)
                StopCoroutine(_freeGameWinCor);
            _freeGameWinCor = null;

            if (m_GameTextScp != null)
            {
                m_GameTextScp.KillTweens();
            }

            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.StopAll();
            }

            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.Stop();
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.Stop();
            }
        }

        /// <summary>
        /// 按步长切换下注额
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        internal bool ChangeBetByStep(int step)
        {
            bool r = false;
            if (!_bIsMyPlayNow)
            {
                return r;
            }
            if (!CanChangeBet())
            {
                return r;
            }
            // The current bet is found by scaling back by 10f and comparing with each entry; the
            // index then wraps. With {10, 20, 50} and a bet of 5.0 (index 2), step +1 gives 3 and
            // wraps to 0, sending 10; step -1 from index 0 gives -1 and wraps to the last entry.
            // If the current bet is not in the array, index stays 0 and the first entry is sent
            // whatever the step.
            int index = 0;
            for (int i = 0; i < _iBetAray.Length; i++)
            {
                if (Convert.ToInt64(_iBetCount * 10f) == _iBetAray[i])
                {
                    index = i + step;
                    break;
                }
            }
            if (index < 0)
            {
                index = _iBetAray.Length - 1;
            }
            if (index >= _iBetAray.Length)
            {
                index = 0;
            }
            // Only a request is sent; the local bet changes when the server's change-bet broadcast
            // reaches ChangeSugarer.
            CS_SUBS_BROAD_CHANGE_BET aimSugar = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = _iBetAray[index]
            };

            string content = JsonUtility.ToJson(aimSugar);

            int subcmd = SubcmdChangeBet;

            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, GameId, subcmd, content);
            FreshLogicSeq();
            r = true;
            return r;
        }

        /// <summary>
        /// back lobby 
        /// 退回到大厅
        /// </summary>
        internal void BackToMainLobby()
        {
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_SuperDragon);
            PageManager.bax(PageManager.sm, false);
            // This request goes straight through NetWorkManager.Send, not PageManager.bbb, and
            // does not advance LogicSeq.
            ClientProto.CS_CMD_ROOM_BACKLOBBY req = new ClientProto.CS_CMD_ROOM_BACKLOBBY
            {
                cmd = 32
            };
            string content = JsonUtility.ToJson(req);
            NetWorkManager.Send(content, false);
        }

        private void ChangeSugarer(SC_SUBS_BROAD_CHANGE_BET t)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_BETCHANGE));
            // Same tenths scale as elsewhere: a broadcast bet of 50 becomes 5.0, and the total bet
            // shown is Convert.ToInt64(5.0 * 1) = 5.
            _iBetCount = t.bet / 10f;
            m_GameTextScp.SetOneBet(_iBetCount, _iLineCount);
            m_GameTextScp.SetTotalBet(Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameButtonScp.HideBetPanel();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.HideBetPanel();
            }
        }

        private void ChangeSelfViewGameStatu(Evrolia.GameState statu)
        {
            // Both roots and their parents are hidden first; only Init and In_CommonGame show them
            // again, so any other state leaves the main game hidden.
            if (m_MainGameRoot != null)
            {
                m_MainGameRoot.SetActive(false);
                m_MainGameRoot.transform.parent.gameObject.SetActive(false);
            }
            if (m_MainGameRootV != null)
            {
                m_MainGameRootV.SetActive(false);
                m_MainGameRootV.transform.parent.gameObject.SetActive(false);
            }
            _curGameStatus = statu;
            switch (statu)
            {
                case Evrolia.GameState.enGameState_Init:
                case Evrolia.GameState.enGameState_In_CommonGame:
                    m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_MainGameRootV != null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.ToggleAutoPanel(true);
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.ToggleAutoPanel(true);
                    }
                    m_SpinButton.UnlockButton();
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.UnlockButton();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 进入游戏时重放最后一条消息
        /// </summary>
        /// <param name="curMsg"></param>
        private void LoadGameMessage(string curMsg)
        {
            // Nothing happens for an empty message or for one stored for another game id.
            if (string.IsNullOrEmpty(curMsg))
            {
                return;
            }

            ClientProto.SC_CMD_GAME_MESSAGE record = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(curMsg);
            if (record.gameid.CompareTo(GameId) != 0)
            {
                return;
            }

            try
            {
                SuperDragonEvent copyDataCore;
                copyDataCore = new SuperDragonEvent();

                copyDataCore.subCmd = record.subcmd;

                bool bFinal = true;

                switch ((SuperDragonSubCmd)record.subcmd)
                {
                    case SuperDragonSubCmd.SUBS_GAME_START:
                        copyDataCore.gameStart = JsonUtility.FromJson<SC_SUBS_GAME_START>(record.body.privatedata);
                        // The pay-line info is removed so the replay does not rebuild the special
                        // win text.
                        copyDataCore.gameStart.winPayLineInfo = null;
                        // The stake is added back first, because SetAreaShowInfo subtracts it
                        // again when the replayed result is processed; the win score is then taken
                        // off and the server's chip count recorded.
                        m_PlayerInfoScp.AddChipsWithoutRefresh(Convert.ToInt64(_iBetCount * _iLineCount * OddsMul));
                        m_PlayerInfoScp.ReduceChips(copyDataCore.gameStart.iTotalWinScore);
                        m_PlayerInfoScp.SetServerChipsCount(copyDataCore.gameStart.curJetton);
                        break;
                    case SuperDragonSubCmd.SUBS_LEAVE:
                        copyDataCore.leave = JsonUtility.FromJson<SC_SUBS_LEAVE>(record.body.privatedata);
                        break;
                    case SuperDragonSubCmd.SUBS_BROAD_CHANGE_BET:
                        copyDataCore.changeBet = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(record.body.privatedata);
                        break;
                    case SuperDragonSubCmd.SUBS_SET_AUTO_TIMES:
                        copyDataCore.setAutoTimes = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(record.body.privatedata);
                        break;
                    default:
                        // Only start, leave, bet-change and auto-times messages are replayed; any
                        // other sub-command is skipped.
                        bFinal = false;
                        break;
                }

                if (bFinal)
                {
                    DoProcessCommand(copyDataCore, true);
                }
            }
            catch (Exception e)
            {
                // Parse or handler errors are logged with the sub-command and nothing more is
                // applied.
                Debug.LogError("reverce last command error! " + e.Message + " " + record.subcmd);
            }
        }

        /// <summary>
        /// 本轮结算：显示赢分并恢复自动
        /// </summary>
        /// <param name="showGold">赢得的筹码奖励</param>
        /// <param name="showGoldAddGame"></param>
        internal void SetAllWinAmount(long showGold, long showGoldAddGame)
        {
            // Settlement callback from onScrollWinEvent. Forced hold requests go out for all three
            // reels (force skips the IsLocked check but still needs own seat), then the reels
            // unlock and the win is animated after dividing by OddsMul.
            m_GameTextScp.KillTweens();
            RequestHoldReel(0, true);
            RequestHoldReel(1, true);
            RequestHoldReel(2, true);
            var tempWinType = showGold;
            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.LockHoldButtons(null);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.LockHoldButtons(null);
            }

            if (showGold > 0)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_WINCHANGE));
            }

            m_GameTextScp.AnimateTotalWin(oj.bhsx(tempWinType / OddsMul), 0f, false);
            IsLocked = false;

            // In the common game the next spin is scheduled, the buttons show the current auto
            // state, chips sync from the server on a win, and a deferred exit is carried out; in
            // other states only the deferred exit runs.
            if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
            {
                StartOrStopAuto(false);
                m_GameButtonScp.SetSpinState(_bIsAuto, _iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.SetSpinState(_bIsAuto, _iAutoTimes, false);
                }

                if (m_PlayerInfoScp != null && tempWinType > 0)
                {
                    m_PlayerInfoScp.SyncChipsFromServer(true);
                }

                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    ToExitFromNotic();
                }
            }
            else if (_bKnickFromServerForGetoutAfterScroll)
            {
                ToExitFromNotic();
            }
        }

        /// <summary>
        /// 计算下一次自动开始的时间
        /// </summary>
        /// <param name="rightNow"></param>
        private void StartOrStopAuto(bool rightNow)
        {
            // A spin is scheduled when auto is not paused or the spin button is long-pressed.
            // rightNow makes it due at once; otherwise it is due after LORVIVIO_AUTONEXT_TIME. The
            // schedule is set even with auto off; Update only acts on it with auto on or a long
            // press.
            bool other = false;
            if (_bIsAutoPasume)
            {
                other = false;
            }
            else
            {
                other = true;
            }

            if (m_SpinButton != null && m_SpinButton.ClickStatus == UIGame19SpinButton.EnClickStatus.LongStatus)
            {
                other = true;
            }

            if (other)
            {
                if (rightNow)
                {
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    _fAutoNextTime = Time.realtimeSinceStartup + ConstDefine.LORVIVIO_AUTONEXT_TIME;
                }
            }
            else
            {
                _fAutoNextTime = -1;
            }
        }

        internal void StartBigWinAni()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayWinYanhua();
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayWinYanhua();
            }
        }

        private void ReFreshUserBalance(SC_SUBS_REFRESH_BALANCE body)
        {
            // The server's total is recorded and the shown chips synced to it.
            m_PlayerInfoScp.SetServerChipsCount(body.allPacketJetton);
            m_PlayerInfoScp.SyncChipsFromServer(false);
        }

        /// <summary>
        /// 滚动中点击某一列：空闲时开始，否则请求停住该列
        /// </summary>
        /// <returns></returns>
        internal bool SpinOrHoldReel(int intHold)
        {
            // With idle reels this starts a spin and disables both spin buttons; otherwise it asks
            // the server to hold the given reel, which only sends while IsLocked. Returns true
            // when a request was sent.
            bool r = false;
            if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.None)
            {
                if (TryStartRequest())
                {
                    r = true;
                    if (m_SpinButton != null)
                    {
                        m_SpinButton.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.CanNotClick);
                    }
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.CanNotClick);
                    }
                }
            }
            else
            {
                r = RequestHoldReel(intHold, false);
            }

            return r;
        }

        /// <summary>
        /// send hold reel to server
        /// </summary>
        /// <param name="reel"></param>
        /// <param name="force">send even when the reels are not turning</param>
        internal bool RequestHoldReel(int reel, bool force = false)
        {
            bool r = false;
            // Read as (!IsLocked && !force) || !IsMyPlayNow: spectators never send, and a player
            // sends while the reels are locked or when forced. LogicSeq is not advanced; the reply
            // is checked in IsNeedRevert and applied by ChangeHoldReel.
            if (!IsLocked && !force || !IsMyPlayNow)
            {
                return r;
            }
            CS_SUBS_HOLD_REEL cassdr = new CS_SUBS_HOLD_REEL
            {
                reel = reel
            };

            string content = JsonUtility.ToJson(cassdr);

            int subcmd = SubcmdHoldReel;

            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, GameId, subcmd, content);

            r = true;

            return r;
        }

        internal void ChangeGameLogicStatu()
        {
            // Stops the current round's effects before switching the view back to the common game.
            ClearCurRoundData();
            ChangeSelfViewGameStatu(Evrolia.GameState.enGameState_In_CommonGame);
        }

        /// <summary>
        /// 恢复自动和长按状态
        /// </summary>
        internal void ResumeAutoStatu()
        {
            // Bet areas are cleared and the buttons show the stored auto state; a remaining count
            // clears the pause and schedules the next spin, and a long-pressed spin button
            // schedules one as well.
            m_GameButtonScp.ClearBetArea();
            m_GameButtonScp.SetSpinState(_bIsAuto, _iAutoTimes, false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.ClearBetArea();
                m_GameButtonScpV.SetSpinState(_bIsAuto, _iAutoTimes, false);
            }
            if (_iAutoTimes > 0)
            {
                StartNetAutoStartCorotine(false);
            }
            if (m_SpinButton != null && m_SpinButton.ClickStatus == UIGame19SpinButton.EnClickStatus.LongStatus)
            {
                StartOrStopAuto(false);
            }
        }

        private void DoProcessCommand(SuperDragonEvent hlclientmessage, bool isPass)
        {
            // isPass only matters for start results; sub-commands without a case here are ignored.
            switch (hlclientmessage.subCmd)
            {
                case SubcmdGameStart:
                    SetAreaShowInfo(hlclientmessage.gameStart, isPass);
                    break;
                case SubcmdLeave:
                    ClearGameUserExitFunc(hlclientmessage.leave);
                    break;
                case SubcmdChangeBet:
                    ChangeSugarer(hlclientmessage.changeBet);
                    break;
                case SubcmdSetAutoTimes:
                    OnServerSetAutoTimes(hlclientmessage.setAutoTimes);
                    break;
                case SubcmdRefreshBalance:
                    ReFreshUserBalance(hlclientmessage.refreshBalance);
                    break;
                case SubcmdHoldReel:
                    ChangeHoldReel(hlclientmessage.holdReel);
                    break;
            }
        }

        /// <summary>
        /// 点击开始按钮
        /// </summary>
        internal void OnClickSpin()
        {
            // Idle reels in the common game with a clickable button start a spin; while scrolling,
            // hold requests go out for all three reels and the server's reply decides which stop;
            // during settlement the win display is skipped. Scroll end does nothing.
            if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.None && CurGameStatus == Evrolia.GameState.enGameState_In_CommonGame && m_SpinButton.ButtonStatus != UIGame19SpinButton.EnButtonStatus.CanNotClick)
            {
                if (TryStartRequest())
                {
                    m_SpinButton.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.CanNotClick);
                    if (m_SpinButtonV != null)
                    {
                        m_SpinButtonV.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.CanNotClick);
                    }
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                RequestHoldReel(0, false);
                RequestHoldReel(1, false);
                RequestHoldReel(2, false);
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.Stop();
                }

                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.Stop();
                }

                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.SkipWin();
                }
            }
        }

        /// <summary>
        /// Skip button: stops the reels while they turn and skips the win show during settlement.
        /// </summary>
        internal void QuickStop()
        {
            // Same choices as StopSpinButton, passing the reel indexes as separate arguments.
            if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                m_ScrollWhirlScp.StopScrollManual(0, 1, 2);
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.ScrollEnd)
            {
                m_ScrollWhirlScp.ClearScrollState();
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.Stop();
                }

                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.Stop();
                }

                m_ScrollWhirlScp.SkipWin();
            }
        }

        private void OnScrollStatusChange(UIGame19ScrollWhirlScp.WhirlStatus state)
        {
            // IsLocked is false only in None and true in Scrolling and Settlement, which blocks
            // TryStartRequest while allowing hold requests. ScrollEnd changes neither the lock nor
            // the buttons.
            if (state == UIGame19ScrollWhirlScp.WhirlStatus.None)
            {
                IsLocked = false;
                if (m_SpinButton != null)
                {
                    m_SpinButton.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.Defalut);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.Defalut);
                }
            }
            else if (state == UIGame19ScrollWhirlScp.WhirlStatus.Scrolling)
            {
                IsLocked = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.StopScroll);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.StopScroll);
                }
            }
            else if (state == UIGame19ScrollWhirlScp.WhirlStatus.Settlement)
            {
                IsLocked = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.StopSettlement);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.SetButtonStatus(UIGame19SpinButton.EnButtonStatus.StopSettlement);
                }
            }
        }

        /// <summary>
        /// 播放图标动画
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        internal bool PlayOutcomeLineAni(int obj, UIGame19FrameAnimation.AniSpeceType type)
        {
            bool r = false;

            // Only the horizontal player decides the result; the vertical one repeats the call
            // with its result ignored. Without the horizontal player the result is false and
            // nothing plays.
            if (m_FrameAniScp != null)
            {
                if (type == UIGame19FrameAnimation.AniSpeceType.Fire)
                {
                    r = m_FrameAniScp.UpdateFire(obj);
                    if (m_FrameAniScpV != null)
                    {
                        m_FrameAniScpV.UpdateFire(obj);
                    }
                }
                else
                {
                    r = m_FrameAniScp.PlayScrollAni(obj, type);
                    if (m_FrameAniScpV != null)
                    {
                        m_FrameAniScpV.PlayScrollAni(obj, type);
                    }
                }
            }

            return r;
        }

        /// <summary>
        /// setting autotimes
        /// 设置自动次数
        /// </summary>
        /// <param name="a"></param>
        internal void ForceAutoTimes(int a)
        {
            // Only sends the request. The local count changes when the server's auto-times
            // broadcast reaches OnServerSetAutoTimes, which makes the next spin due at once.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_SET_AUTO_TIMES cas = new CS_SUBS_SET_AUTO_TIMES
            {
                autoTimes = a,
            };

            string content = JsonUtility.ToJson(cas);

            int subcmd = SubcmdSetAutoTimes;

            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, GameId, subcmd, content);
            FreshLogicSeq();
        }

        internal void PlayBigWinSound(string content)
        {
            int count = -1;
            // The win sound plays only when the text parses to an integer from 0 to 4: "3" plays,
            // "5" or "x" does not.
            if (int.TryParse(content, out count))
            {
                if (count >= 0 && count <= 4)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(SFXSuperDragon.SUPERDRAGON_WINBIG));
                }
            }
        }

        private bool IsNeedRevert(SuperDragonEvent package)
        {
            // Only start, bet-change and hold-reel messages are checked against LogicSeq; leave,
            // auto-times and refresh-balance messages pass through unchecked.
            bool r = false;
            switch (package.subCmd)
            {
                case SubcmdGameStart:
                    r = IsNeedRequestTheLossPacket(package.gameStart.logicSeq);
                    break;
                case SubcmdChangeBet:
                    r = IsNeedRequestTheLossPacket(package.changeBet.logicSeq);
                    break;
                case SubcmdRefreshBalance:
                    break;
                case SubcmdHoldReel:
                    r = IsNeedRequestTheLossPacket(package.holdReel.logicSeq);
                    break;
            }
            return r;
        }

        internal void StopAnySound(SFXSuperDragon key, bool loop)
        {
            // Stops the sound whatever the loop flag says.
            Singleton<SoundManager>.GetInstance().StopSound(Singleton<LocManager>.GetInstance().GetSuperDragonSound(key));
        }

        internal void PlayAnySound(SFXSuperDragon key, bool loop)
        {
            // Looping sounds go through playHarmonyAudio, single sounds through
            // playSoundBasedOnVolume.
            if (loop)
            {
                Singleton<SoundManager>.GetInstance().playHarmonyAudio(Singleton<LocManager>.GetInstance().GetSuperDragonSound(key));
            }
            else
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSuperDragonSound(key));
            }
        }

        internal void PlayCoinFlyEffect()
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayWinJinbi();
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayWinJinbi();
            }
        }

        internal void PlayWinChangeEffect()
        {
            // Ends the coin effect started by PlayCoinFlyEffect on both animation players.
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopWinJinbi();
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopWinJinbi();
            }
        }

        internal void ShowErrorMsg(string content)
        {
            // Shows content on the page returned by PageManager.bax, passing 1f to SetContent;
            // nothing is shown if the page or its UITipsPage is missing.
            GameObject tb = PageManager.bax(PageManager.zx(), false);
            if (tb != null)
            {
                UITipsPage tib = tb.GetComponent<UITipsPage>();
                if (tib != null)
                {
                    tib.SetContent(content, 1f);
                }
            }
        }

        internal void SetStartAndRepeatOff()
        {
            m_GameButtonScp.LockBetArea();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.LockBetArea();
            }
        }

        /// <summary>
        /// user leave game
        /// 用户离开游戏
        /// </summary>
        /// <param name="a"></param>
        private void ClearGameUserExitFunc(SC_SUBS_LEAVE a)
        {
            // Another account left: the seat is shown empty, totals reset to zero, and this client
            // switches to the seated-player view.
            if (a.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                ShowPlayerParticularStatus(Evrolia.PlayerState.enPlayerState_Init, string.Empty);
                m_GameTextScp.SetTotalWin(0);
                m_GameTextScp.SetTotalBet(0);
                ChangeShowOrHavePlayerInfo(true);
                return;
            }

            // This account left: any open confirmation box is closed and forgotten before the
            // result is handled.
            PageManager.bas(PageManager.zt());
            _gTuichuBox = null;
            PageManager.bas(PageManager.sm);
            if (a.result)
            {
                // The coin total is updated only when jetton is above -999999999.
                if (a.jetton > -999999999)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(a.jetton);
                }
                _sKnickReason = a.reason;
                // Exit timing in order: a spectator leaves at once; reels still moving in the
                // common game defer the exit to the next settlement; bMustOut leaves at once;
                // anything else also defers the exit to the next settlement.
                if (!IsMyPlayNow)
                {
                    ToExitFromNotic();
                }
                else if (m_ScrollWhirlScp.CurWhirlStatus != UIGame19ScrollWhirlScp.WhirlStatus.None && CurGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
                {
                    _bKnickFromServerForGetoutAfterScroll = true;
                }
                else if (a.bMustOut)
                {
                    ToExitFromNotic();
                }
                else
                {
                    _bKnickFromServerForGetoutAfterScroll = true;
                }
            }
            else
            {
                // A failed leave only shows the server's reason as a tip.
                GameManager.ShowMessage(a.reason, GameManager.MessageType.enType_Tip, string.Empty);
            }
        }

        /// <summary>
        /// while stop auto and betvalue is not enough 
        /// 在停止自动后检测筹码不够情况下
        /// </summary>
        internal void StopAutoAfterChipisNook()
        {
            // Auto is switched off locally first, so an automatic spin cannot start before the
            // server's reply to ForceAutoTimes(0) arrives.
            ChangeAutoTimes(0);
            m_GameButtonScp.ClearBetArea();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.ClearBetArea();
            }
            ForceAutoTimes(0);
        }

        private void OnWhirlLayoutChanged(UIWhirlScp.EN_WhirlForward type)
        {
            // Only the button set of the active layout gets its music icon refreshed from
            // GameUIHelper.IsMusicEnabled.
            if (type == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                if (m_GameButtonScp != null)
                {
                    m_GameButtonScp.SetMusicButtonImage(!GameUIHelper.IsMusicEnabled());
                }
            }
            else if (type == UIWhirlScp.EN_WhirlForward.Vertical && m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetMusicButtonImage(!GameUIHelper.IsMusicEnabled());
            }
        }

        /// <summary>
        /// 长按状态变化
        /// </summary>
        /// <param name="statu"></param>
        internal void ChangeSpinPressStatu(UIGame19SpinButton.EnClickStatus statu)
        {
            // Ignored outside the common game. Entering the long press sends a start at once;
            // after each settlement StartOrStopAuto keeps scheduling spins for a long press even
            // while auto is paused.
            if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
            {
                if (m_SpinButton != null)
                {
                    m_SpinButton.ClickStatus = statu;
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ClickStatus = statu;
                }
                if (statu == UIGame19SpinButton.EnClickStatus.LongStatus)
                {
                    TryStartRequest();
                }
            }
        }

        /// <summary>
        /// begin server broadcast
        /// </summary>
        /// <param name="lglobal"></param>
        private void StartNetAutoStartCorotine(bool lglobal)
        {
            // Clears the pause, then schedules the next spin; lglobal true makes it due at once.
            _bIsAutoPasume = false;
            StartOrStopAuto(lglobal);
        }

        /// <summary>
        /// game bet stake amount bet message 
        /// 下注筹码值变化时发送的消息
        /// </summary>
        /// <param name="count"></param>
        internal void ChangeSugarerValue(int count)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            // count is an index into _iBetAray and must be from 0 to Length - 1; with no bet list
            // loaded nothing is sent.
            if (_iBetAray == null)
            {
                return;
            }
            CS_SUBS_BROAD_CHANGE_BET aimSugar = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = _iBetAray[count]
            };

            string content = JsonUtility.ToJson(aimSugar);

            int subcmd = SubcmdChangeBet;

            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, GameId, subcmd, content);
            FreshLogicSeq();
        }

        private void FreshLogicSeq()
        {
            // Called after each start, bet-change and auto-times request, so the stored sequence
            // runs ahead of the server by the number of requests sent.
            LogicSeq = LogicSeq + 1;
        }

        private void OnClickConfirmBox(MessageBoxResult v1)
        {
            // OK leaves for the lobby; any other result closes the box and forgets it.
            if (v1 == MessageBoxResult.OK)
            {
                BackToMainLobby();
            }
            else
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
        }

        private void OnServerSetAutoTimes(SC_SUBS_SET_AUTO_TIMES body)
        {
            // The server's count replaces the local one, the buttons and bet areas follow, and the
            // next spin becomes due at once.
            ChangeAutoTimes(body.autoTimes);
            m_GameButtonScp.SetSpinState(_bIsAuto, body.autoTimes, false);
            m_GameButtonScp.ClearBetArea();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetSpinState(_bIsAuto, body.autoTimes, false);
                m_GameButtonScpV.ClearBetArea();
            }
            StartNetAutoStartCorotine(true);
        }

        /// <summary>
        /// 设置本身玩家的当前状态
        /// </summary>
        /// <param name="status"></param>
        /// <param name="enterMessage"></param>
        private void ShowPlayerParticularStatus(Evrolia.PlayerState status, string enterMessage)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }
            // Unknown and Init hide the player, Sit refreshes chips, and Playing_CommonGame_Show
            // also restores auto from enterMessage; these three switch the view to the common
            // game. OffLine hides the player without changing the view; other states are only
            // recorded.
            _curPlayerStatus = status;
            switch (status)
            {
                case Evrolia.PlayerState.enPlayerState_UnKnow:
                case Evrolia.PlayerState.enPlayerState_Init:
                    m_PlayerInfoScp.HidePlayer();
                    ChangeSelfViewGameStatu(Evrolia.GameState.enGameState_In_CommonGame);
                    break;
                case Evrolia.PlayerState.enPlayerState_Sit:
                    m_PlayerInfoScp.RefreshChips(false);
                    ChangeSelfViewGameStatu(Evrolia.GameState.enGameState_In_CommonGame);
                    break;
                case Evrolia.PlayerState.enPlayerState_Playing_CommonGame_Show:
                    m_PlayerInfoScp.RefreshChips(false);
                    ChangeSelfViewGameStatu(Evrolia.GameState.enGameState_In_CommonGame);
                    SetOldGameCommonShowArgs(enterMessage);
                    break;
                case Evrolia.PlayerState.enPlayerState_OffLine:
                    m_PlayerInfoScp.HidePlayer();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 请求刷新余额
        /// </summary>
        internal void RequestRefreshJetton()
        {
            // Sent only while the reels are idle and without advancing LogicSeq; the server's
            // reply is applied by ReFreshUserBalance.
            if (m_ScrollWhirlScp.CurWhirlStatus != UIGame19ScrollWhirlScp.WhirlStatus.None)
            {
                return;
            }
            SC_SUBS_REFRESH_BALANCE cssrb = new SC_SUBS_REFRESH_BALANCE();

            string content = JsonUtility.ToJson(cssrb);

            int subcmd = SubcmdRefreshBalance;

            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, GameId, subcmd, content);
        }

        internal void ShowTuichuMg()
        {
            // Toggles the box: an open one is closed; otherwise one is opened with OK and cancel,
            // and OnClickConfirmBox handles the choice.
            if (_gTuichuBox != null)
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
            else
            {
                _gTuichuBox = PageManager.bax(PageManager.zt(), false);
                UIMessageBoxPage count = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (count != null)
                {
                    count.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                        Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), OnClickConfirmBox);
                }
            }
        }

        /// <summary>
        /// 是否可以修改下注
        /// </summary>
        /// <returns></returns>
        internal bool CanChangeBet()
        {
            // A bet can change only for the seated player, in Init or the common game, while the
            // reels are idle.
            bool r = false;
            if (!IsMyPlayNow)
            {
                return false;
            }
            if (CurGameStatus == Evrolia.GameState.enGameState_Init || CurGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
            {
                if (m_ScrollWhirlScp.CurWhirlStatus == UIGame19ScrollWhirlScp.WhirlStatus.None)
                {
                    r = true;
                }
            }
            return r;
        }

        /// <summary>
        /// 赋值新的hold信息
        /// </summary>
        /// <param name="reel"></param>
        private void ChangeHoldReel(SC_SUBS_HOLD_REEL reel)
        {
            // Holds are applied only while the reels are locked; the same reel list stops the
            // reels and locks the matching hold buttons on both layouts.
            if (!IsLocked)
            {
                return;
            }
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.StopScrollManual(reel.haveHoldReel);
            }
            if (m_GameButtonScp != null)
            {
                m_GameButtonScp.LockHoldButtons(reel.haveHoldReel);
            }
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.LockHoldButtons(reel.haveHoldReel);
            }
        }
    }
}
