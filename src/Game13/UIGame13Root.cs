/*
 * Runs the client side of a three-dice betting table as one MonoBehaviour that the other table
 * scripts reach through the static GetInstance. On start, PlayerInfo_InGame rebuilds balances,
 * limits and bets from the room-enter body. After that, server messages arriving on notify event 9
 * are checked for sequence in _OnGameStateChange and handed to the _OnReceive overloads, which
 * move the round through its bet, stop, dealing and result states by way of GameStateChange. The
 * player-action methods at most check limits locally, then serialize a request and send it with a
 * subcommand number. Local stake figures change only when the reply with that same number comes
 * back. Stakes are kept per table index 0 to 51 in three maps (the local player's pending bets,
 * the local player's confirmed bets and every player's confirmed bets), which
 * GetTypeAndStartByIndex and GetTableIndexByTypeAndStart translate to and from a bet type plus
 * start value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using ClientProto;
using SICBOProto;
using static Game6.UIGame6PositionChange;

namespace Game13
{
    public class UIGame13Root : MonoBehaviour
    {
        [SerializeField]
        UIGame13TextInfo        mTextInfoScp            = null;
        [SerializeField]
        UIGame13DataHistory     m_DataHishtoryScp       = null;
        [SerializeField]        
        UIGame13DataRecord      m_DataRecordScp         = null;
        [SerializeField]       
        UIGame13DataRule        m_DataRuleScp           = null;
        [SerializeField]
        UIGame13WhirlManager    mWhirlMgScp             = null;
        [SerializeField]
        UIGame13TableChips      mTableChipsScp          = null;
        [SerializeField]
        UIGame13TableButtons    mTableButtonsScp        = null;       
        [SerializeField]
        UIGame13Prompt          mTableTipsScp           = null;
        [SerializeField]
        UIGame13Box             mBoxInfoScp             = null;
        [SerializeField]
        UIGame13Resulet         mResultScp              = null;
        [SerializeField]
        Obsato.UIGame7FloatingBox m_FloatingBox          = null;
        [SerializeField]
        UIGame13PayHistroyItem  mHistoryDetail          = null;
        [SerializeField]
        UIGame13Payment         m_DataHishtorysScp      = null;    

        [SerializeField]
        UIGame7LiveStream       m_LiveStreamScp         = null;

        [SerializeField]
        Sprite                  mArtFontBetConfirmSpt   = null;

        [SerializeField]
        Sprite                  mArtFontChipsBugouSpt   = null;
        [SerializeField]
        Sprite                  mArtFontPlaceBetsSpt    = null;
        [SerializeField]
        Sprite                  mArtFontStartdealingSpt = null;
        
        /// <summary>
        /// Read from index 1 upward: GetCardTypeSprite subtracts one before indexing, so card type
        /// 1 is element 0.
        /// </summary>
        [SerializeField]
        Sprite[]                m_CardTypeSpt = null;
        
        /// <summary>
        /// Assigned to CurOdds at the end of PlayerInfo_InGame; MyChipTouchedCallback1 indexes it
        /// with an OddsType value to fill the floating box.
        /// </summary>
        private int[] _localOdds = new int[] { 1, 30, 180, 5, 1, 1, 10, 50, 30, 18, 12, 8, 6, 6, 6, 6, 8, 12, 18, 30, 50 };
        private float[] _singleODDS = new float[] { 50f, 30f, 18f, 12f, 8f, 6f, 6f, 6f, 6f, 8f, 12f, 18f, 30f, 50f };
        /// <summary>
        /// Replaced by the room's blindMin each time PlayerInfo_InGame runs.
        /// </summary>
        private long                                        BaseOneChip     = 1000L;        //一个筹码的价格

        /// <summary>
        /// Player record from the room-enter body. Its jetton field is the balance that
        /// _pulishErrorChip restores MyTotalChips from, so every handler that learns a new balance
        /// writes it back here.
        /// </summary>
        private SICBOProto.ChairStatus                      CurPlayerInfo   = null;
        /// <summary>
        /// Bet types whose server odds are 10 or more. When a result wins any of them, the luck
        /// sound plays instead of the plain win sound.
        /// </summary>
        private List<OddsType>  CurTenWinType                                 = new List<OddsType>();
        /// <summary>
        /// Guards the one-time title, layout and chip setup inside PlayerInfo_InGame; MyStart sets
        /// it back to true before each entry.
        /// </summary>
        private bool                                        IsFirst         = true; //标识第一次进入游戏

        /// <summary>
        /// Table index to the local player's pending (sent but unconfirmed) stake. Filled by the
        /// bet, double, same-game and undo replies, and emptied by _pulishErrorChip.
        /// </summary>
        private Dictionary<int, long>                       mUnConfirmNumberDic = new Dictionary<int, long>();
        /// <summary>
        /// Table index to the local player's confirmed stake. It lives until _ClearCurrentBet at
        /// the start of a round or on room entry.
        /// </summary>
        private Dictionary<int, long>                       mConfirmBeNumberDic = new Dictionary<int, long>();
        /// <summary>
        /// Table index to the confirmed stake of all players, the local one included.
        /// _OnConfirmReceive(false, ...) reads it right after _OnCommonReceive has made sure the
        /// key exists.
        /// </summary>
        private Dictionary<int, long>                       mTotalCofmNumberDIc = new Dictionary<int, long>();
        private int TotalCount = 80000;
        private int CurCount = 80000;
        /// <summary>
        /// Winning table indexes that FlashWinBets has lit this round; cleared by _ClearCurrentBet.
        /// </summary>
        private List<int>                                   mWinGameBetLst      = new List<int>();
        /// <summary>
        /// Handle of the running FlashWinBets coroutine, so a new result or round start can stop
        /// it. It is null when nothing is flashing.
        /// </summary>
        private Coroutine                                   ShanshuoCor         = null;

        /// <summary>
        /// Set in Awake and cleared in OnDestroy, so GetInstance returns null outside that window.
        /// </summary>
        private static UIGame13Root                         _instances          = null;

        /// <summary>
        /// Refreshed from the room info on each PlayerInfo_InGame. GetWinBetIndexes checks it to
        /// decide whether a triple still wins a sum cell.
        /// </summary>
        public LeopardType leoprardType;

        public static UIGame13Root GetInstance()
        {
            return _instances;
        }

        // 玩家自己的筹码数量
        internal long MyTotalChips { get; private set; }
        // 玩家这次投注
        internal long XiaZhuChips { get; private set; }
        // 当前选中的筹码值
        internal long CurChipValue { get; private set; }
        // 玩家已确认的投注
        internal long MyConfirmBetChips { get; private set; }
        // 玩家未确认的投注
        internal long UnConfirmBetChips { get; private set; }
        /// <summary>
        /// Room-wide limits from blindMin and blindMax. They also fill every slot of MinBetLimits
        /// and MaxBetLimits when the room sends zero per-type limits.
        /// </summary>
        internal int MinBetNumber { get; private set; }
        internal long LastChipValue { get; private set; }
        /// <summary>
        /// Chip denominations from the room's blindShow, also handed to the button bar's Init.
        /// </summary>
        internal int[] ChipValues { get; private set; }
        //最大筹码数量
        internal int[] MaxBetLimits { get; private set; }
        //最小筹码数量
        internal int[] MinBetLimits { get; private set; }
        /// <summary>
        /// Null until PlayerInfo_InGame finishes; MyChipTouchedCallback1 shows odds of -1 while it
        /// is null.
        /// </summary>
        internal int[] CurOdds { get; private set; }
        //没有确认的投注类型
        internal int InvalidBetType { get; private set; }
        //最大限额
        internal int MaxBetNumber { get; private set; }
        /// <summary>
        /// Zeroed on room entry and at each round start, and set from the result's winLose.
        /// </summary>
        internal long WinLoseChips { get; private set; }
        internal string GameId { get; private set; }
        internal string RoomId { get; private set; }
        /// <summary>
        /// Last accepted server sequence number; _NeedRevertGame sets it to -1 when a message is
        /// out of step.
        /// </summary>
        internal int LogicSeq { get; private set; }
        internal string GameUniqueId { get; private set; }
        public SICBOProto.historyBallLists HistoryBalls { get; private set; }

        internal float[] SingleOdds
        {
            get { return _singleODDS; }
        }

        /// <summary>
        /// Runs before any Start, so other table scripts can call GetInstance from their own Start.
        /// </summary>
        void Awake()
        {
           _instances = this;
        }

        void Start()
        {
            // Unity's Start only forwards to MyStart, which holds all entry setup.
            MyStart();
        }

        void Update()
        {
            
            // Escape toggles the leave-confirmation box: a second press closes it instead of
            // opening another.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (mBoxInfoScp.IsShow)
                {
                    mBoxInfoScp.Hide();
                }
                else
                {
                    mBoxInfoScp.Show(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_BOX_TITLE_LEAVE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_BOX_CONTENT_LEAVE),
                    OnLeaveGame, UIGame13Box.Box_Mode.Button_Ok_Close);
                }
            }

            // Tilt-driven layout switching is skipped on the Windows player and editor, where the
            // accelerometer is not used.
            if (Application.platform != RuntimePlatform.WindowsPlayer && Application.platform != RuntimePlatform.WindowsEditor)
            {
                // A sideways tilt past 0.8 g on the x axis asks for the vertical layout. The panel
                // shutdown below runs only when ChangeSceneAndRotate reports true, so holding the
                // tilt does not repeat it every frame.
                if (Input.acceleration.x >= 0.8f || Input.acceleration.x <= -0.8f)
                {
                    if (mWhirlMgScp.ChangeSceneAndRotate(enPositionType.VerticalScreen))
                    {
                        if(m_FloatingBox)
                            m_FloatingBox.Close();
                        Singleton<GameManager>.GetInstance().ChangeLPUIDisplayInGame(false);
                        m_DataHishtoryScp.CloseHistory();
                        m_DataHishtorysScp.Close();
                        mTableButtonsScp.SetTabButtonSprite(PanelType.CloseAll);
                    }
                }

                // A tilt past 0.8 g on y asks for the horizontal layout and restores the default
                // history tab. Both checks can fire in the same frame if both axes pass the
                // threshold.
                if (Input.acceleration.y >= 0.8f || Input.acceleration.y <= -0.8f)
                {
                    if (mWhirlMgScp.ChangeSceneAndRotate(enPositionType.HorizontalScreen))
                    {
                        if(m_FloatingBox)
                            m_FloatingBox.Close();
                        Singleton<GameManager>.GetInstance().ChangeLPUIDisplayInGame(true);
                        ShowDefaultHistory();
                    }
                }
            }

        }

        #region 游戏初始

        // 初始化游戏进入的数据
        internal void MyStart()
        {
            // Child scripts are started from here rather than by their own Start, so their setup
            // runs before the room data is applied.
            mTableButtonsScp.MyStart();
            m_LiveStreamScp.MyStart();
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_BG), true);

            ShowDefaultHistory();
            // Event 9 delivers the table's SicboEvent messages and event 14 goes to OnReconnected;
            // OnDestroy removes both subscriptions.
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, _OnGameStateChange);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnReconnected);

            // Resetting InvalidBetType and IsFirst before PlayerInfo_InGame makes the one-time
            // title, layout and chip setup run on this entry.
            InvalidBetType = -1;
            IsFirst = true;
            PlayerInfo_InGame();

            // Must follow PlayerInfo_InGame, because GameId, which addresses the message, is set
            // there. The reply returns as subcommand 16 and fills the main-screen dice history.
            SICBOProto.SC_SUBS_QUERY_BALL_HISTORY tempMsg = new SICBOProto.SC_SUBS_QUERY_BALL_HISTORY();
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 16, cmd);
            // Lobby messages still queued at this point are dropped once the table has built its
            // own state.
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            m_DataRecordScp.Init();
        }

        // 进入游戏初始化数据显示
        private void PlayerInfo_InGame()
        {
            // Called on start and from OnReconnected. It returns quietly without a room-enter
            // body; otherwise it clears and rebuilds every balance, limit and bet marker from the
            // server snapshot.
            ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if ((object)roomInfo == null)
            {
                return;
            }
            ClientProto.FixRoomInfo info = roomInfo.roomInfo;
            if (info == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            string privateGameinfo = info.fixRoomPrivate;
            // Only logs; the string still goes to JsonUtility.FromJson below.
            if (privateGameinfo == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");                
            }
            SICBOProto.PveRoomSICBOInfo infoMsg = JsonUtility.FromJson<SICBOProto.PveRoomSICBOInfo>(privateGameinfo);
            leoprardType = infoMsg.gameStatus.leopardType;
            // Title text, the horizontal starting layout and chip setup run only on the first call
            // after MyStart, not on reconnect rebuilds.
            if (IsFirst)
            {
                IsFirst = false;
                mTextInfoScp.SetMyTitleText(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_TITLE));
                mWhirlMgScp.ChangeStatusTar(enPositionType.HorizontalScreen);
                mTableChipsScp.Init();
            }
            // Game status 0 is only logged; the state switch further down handles every status.
            if ((int)infoMsg.gameStatus.gameStatus == 0)
            {
                Debug.Log("<color=#00FF41FF>---------------------------- waite game -----------------</color>");
            }
            MinBetNumber = infoMsg.blindMin;
            MaxBetNumber = infoMsg.blindMax;
            // The room's minimum blind also becomes the base chip price.
            BaseOneChip = infoMsg.blindMin;
            ChipValues = infoMsg.blindShow;
            LogicSeq = infoMsg.gameStatus.logicSeq;
            CurPlayerInfo = infoMsg.gameStatus.nowPlayer;
            // Starting balance from the snapshot; pending stakes are subtracted from it after the
            // pending list is replayed below.
            MyTotalChips = infoMsg.gameStatus.nowPlayer.jetton;
            GameId = roomInfo.gameid;
            RoomId = roomInfo.roomid;
            MyConfirmBetChips = 0L;
            UnConfirmBetChips = 0L;
            WinLoseChips = 0L;
            // An absent pending list becomes an empty array so the loop over it below can run.
            if (CurPlayerInfo.notSureBetList == null)
            {
                CurPlayerInfo.notSureBetList = new SICBOProto.oneBet[0];
            }
            LastChipValue = -1L;
            // Wipes the three stake maps and their table chips before the snapshot's bets are
            // replayed; MyConfirmBetChips is zeroed here too and rebuilt by the loop that follows.
            _ClearCurrentBet();
            mTableChipsScp.FishAllChips();
            mTableButtonsScp.Init(infoMsg.blindShow);
            mTextInfoScp.SetPeriodInfo(infoMsg.gameStatus.gameUniqueId);
            // 是否有可以赢得10倍以上赔率的玩法
            for (int i = 0; i < infoMsg.odds.Length; ++i)
            {
                // Element i of the odds array is taken as OddsType i: odds of 12 add that type,
                // odds of 8 do not.
                if(infoMsg.odds[i] >= 10f)
                {
                    CurTenWinType.Add((OddsType)i);
                }
            }
            
            // Both arrays are indexed by OddsType value and are the instances from infoMsg, so the
            // fill below writes into them in place.
            MaxBetLimits = infoMsg.blindMaxLists;
            MinBetLimits = infoMsg.blindMinLists;

            // A zero in the first maximum slot is read as no per-type limits: every type then
            // takes the room-wide values, e.g. blindMin 10 and blindMax 5000 give each type 10 to
            // 5000.
            if (MaxBetLimits[0] == 0)
            {
                for (int i = 0; i < MaxBetLimits.Length; i++)
                {
                    MaxBetLimits[i] = MaxBetNumber;
                    MinBetLimits[i] = MinBetNumber;
                }
            }

            m_DataHishtoryScp.Init(MinBetNumber, MaxBetNumber, MinBetNumber, MaxBetNumber);
            
            // Replays the local player's confirmed bets onto the table. Each call also adds to
            // mTotalCofmNumberDIc through _OnCommonReceive, which the clear below throws away so
            // that totals come only from allConfirmBetLists.
            foreach (var item in CurPlayerInfo.confirmBetLists)
            {
                MyConfirmBetChips = MyConfirmBetChips + item.betCount;
                _OnConfirmReceive(false, item);
            }

            mTotalCofmNumberDIc.Clear();
            // Rebuilds every player's confirmed totals cell by cell from the snapshot.
            foreach (var item in infoMsg.gameStatus.allConfirmBetLists)
            {
                _OnCommonReceive(item);
            }
            // Pending bets are restored only while betting is open; in any other state they are
            // left off the table and out of the balance.
            if (infoMsg.gameStatus.gameStatus == RouletteProto.GameState.enGameState_bet)
            {
                foreach (var item in CurPlayerInfo.notSureBetList)
                {
                    UnConfirmBetChips = UnConfirmBetChips + item.betCount;
                    _OnConfirmReceive(true, item);
                }
            }           

            // The pending sum is taken off the displayed balance: jetton 5000 with 300 pending
            // shows 4700 and sets XiaZhuChips to 300.
            XiaZhuChips = UnConfirmBetChips;
            MyTotalChips = MyTotalChips - UnConfirmBetChips;
            UpdateAllInfo(false, 0f);

            RouletteProto.GameState state = infoMsg.gameStatus.gameStatus;
            bool showResult = false;
            // In the result state the last result is replayed through the normal result handler.
            // If it is missing or has no player, the table is shown as dealing instead.
            if (infoMsg.gameStatus.gameStatus == RouletteProto.GameState.enGameState_result)
            {
                if (infoMsg.gameStatus.lastResult == null || infoMsg.gameStatus.lastResult.nowPlayer == null)
                {
                    state = RouletteProto.GameState.enGameState_dealing;
                }
                else
                {
                    _OnReceive(infoMsg.gameStatus.lastResult);
                    showResult = true;
                }
            }
            if (!showResult)
            {
                // The snapshot's total and remaining times go through unchanged in milliseconds,
                // and the switch runs without animation.
                GameStateChange(state, infoMsg.gameStatus.curOpAllSce, infoMsg.gameStatus.curOpRemainSec, false);
            }
            // 向服务器请求所有的记录
            OpenPanel(PanelType.History, false);
            // With toggle false, both OpenPanel calls only send their query and leave the panels
            // as they are.
            OpenPanel(PanelType.Payment, false);

            // Odds come from the local table, not from the room's odds array used just above for
            // CurTenWinType.
            CurOdds = _localOdds;
            // In portrait the history panel that ShowDefaultHistory opened at start is closed
            // again and no tab is highlighted.
            if(!Singleton<GameManager>.GetInstance().IsLandscape())
            {
                m_DataHishtoryScp.CloseHistory();
                mTableButtonsScp.SetTabButtonSprite(PanelType.CloseAll);
            }

            // The live video is switched only when the snapshot carries an address; otherwise the
            // current stream stays.
            if(!string.IsNullOrEmpty(infoMsg.gameStatus.vedioAddress))
            {
                m_LiveStreamScp.ChangeVideoPath(infoMsg.gameStatus.vedioAddress, true);                
            }

        }

        // 显示玩家状态
        private void UpdateAllInfo(bool hasAnim = true, float animoffset = 0f)
        {
            // Pushes every player figure to the text panel at once. hasAnim and animoffset reach
            // only the balance and confirmed-bet fields.
            print("<color=#FF0D0DFF>开始动画</color>");
            mTextInfoScp.SetUserHeadIcon();
            mTextInfoScp.SetPlayerBaseInfo(CurPlayerInfo.playerNickName, MyTotalChips, hasAnim, animoffset);
            mTextInfoScp.SetConfirmBetInfo(MyConfirmBetChips, hasAnim, animoffset);
            mTextInfoScp.SetLimitInfo(MinBetNumber, MaxBetNumber);
            mTextInfoScp.SetWinLoseTextInfo(WinLoseChips);

        }

        /// <summary>
        /// Default tab layout: the payment panel is closed, the history panel opened in its
        /// non-vertical form and the History tab highlighted. Used at start and when the device
        /// turns to landscape.
        /// </summary>
        private void ShowDefaultHistory()
        {
            m_DataHishtorysScp.Close();
            m_DataHishtoryScp.OpenHistory(false);
            mTableButtonsScp.SetTabButtonSprite(PanelType.History);
        }

        #endregion

        #region 游戏轮询过程处理

        /// <summary>
        /// 处理状态
        /// </summary>
        private void _OnGameStateChange(int subcmd, System.Object napj)
        {
            // The notify payload is cast straight to SicboEvent, and only the field that matches
            // subCmd is read.
            SicboEvent napk = (SicboEvent)napj;

            // First pass: messages tied to the running round carry a logicSeq that is checked
            // against LogicSeq; a failed check has already started a reconnect, and the message is
            // dropped. History replies (13 to 16), the back-lobby reply (12) and unknown numbers
            // skip the check.
            bool _soket = false;
            switch (napk.subCmd)
            {
                case 1:
                    _soket = _NeedRevertGame(napk.sendBet.logicSeq);
                    break;
                case 6:
                    _soket = _NeedRevertGame(napk.sendBet2X.logicSeq);
                    break;
                case 8:
                    _soket = _NeedRevertGame(napk.gameStart.logicSeq);
                    break;
                case 5:
                    _soket = _NeedRevertGame(napk.sameGame.logicSeq);
                    break;
                case 3:
                    _soket = _NeedRevertGame(napk.betUndo.logicSeq);
                    break;
                case 7:
                    _soket = _NeedRevertGame(napk.gameResult.logicSeq);
                    break;
                case 4:
                    _soket = _NeedRevertGame(napk.betClear.logicSeq);
                    break;
                case 9:
                    _soket = _NeedRevertGame(napk.stopBet.logicSeq);
                    break;
                case 10:
                    _soket = _NeedRevertGame(napk.gameDealing.logicSeq);
                    break;
                case 2:
                    // Bet confirmations go to every player at the table, so only the local
                    // player's own confirmation can trigger a reconnect.
                    _soket = _OnCurrePlayerNeedRevertGame(napk.betConfirm.logicSeq, napk.betConfirm.playerid);
                    break;
                case 17:
                    _soket = _NeedRevertGame(napk.betError.logicSeq);
                    break;
                default:
                    break;
            }
            if (_soket == true)
                return;

            // Second pass: each subcommand goes to the handler for its message type, with the same
            // numbers the send methods use for their requests.
            switch (napk.subCmd)
            {
                case 1:
                    _OnReceive(napk.sendBet);
                    break;
                case 6:
                    _OnReceive(napk.sendBet2X);
                    break;
                case 3:
                    _OnReceive(napk.betUndo);
                    break;
                case 4:
                    _OnReceive(napk.betClear);
                    break;
                case 5:
                    _OnReceive(napk.sameGame);
                    break;
                case 8:
                    _OnReceive(napk.gameStart);
                    break;
                case 9:
                    _OnReceive(napk.stopBet);
                    break;
                case 10:
                    _OnReceive(napk.gameDealing);
                    break;
                case 2:
                    _OnReceive(napk.betConfirm);
                    break;
                case 7:
                    _OnReceive(napk.gameResult);
                    break;
                case 16:
                    _OnReceive(napk.ballHistory);
                    break;
                case 15:
                    _OnReceive(napk.historyDetail);
                    break;
                case 12:
                    _addFeedBack(napk.backLobby);
                    break;
                case 14:
                    _OnReceive(napk.rowHistory);
                    break;
                case 13:
                    _OnReceive(napk.queryHistory);
                    break;
                case 17:
                    _OnNoticeChange(napk.betError);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 处理状态切换
        /// </summary>
        private void GameStateChange(RouletteProto.GameState state, int allTime = 0, int remainTime = 0, bool hasAnim = true)
        {
            // Each state sets the table lock, the button bar, the status text and bet input
            // together; only the bet state enables betting, and the result state keeps the cards
            // on show.
            switch (state)
            {
                case RouletteProto.GameState.enGameState_noStart:
                    mTableChipsScp.SetTableLocked(false, hasAnim);
                    mTableButtonsScp.CloseButtonUI(false);
                    // Times arrive in milliseconds and are shown in whole seconds: 15000 and 9500
                    // become 15 and 9.
                    mTextInfoScp.SetWaitingStageInfo(allTime / 1000, remainTime / 1000);
                    SetBetEnable(false);
                    mResultScp.ClearCards();
                    break;
                case RouletteProto.GameState.enGameState_bet:
                    mTableChipsScp.SetTableLocked(false, hasAnim);
                    mTableButtonsScp.CloseButtonUI(hasAnim);
                    mTextInfoScp.SetAllShowInfo(allTime / 1000, remainTime / 1000);
                    SetBetEnable(true);
                    mResultScp.ClearCards();
                    break;
                case RouletteProto.GameState.enGameState_waitDealing:
                    mTableChipsScp.SetTableLocked(true, hasAnim);
                    mTableButtonsScp.ShowButtonUI(hasAnim);
                    mTextInfoScp.SetCountStopStatus();
                    SetBetEnable(false);
                    mResultScp.ClearCards();
                    break;
                case RouletteProto.GameState.enGameState_dealing:
                    // Dealing ignores hasAnim and always switches without animation, then shows
                    // the start-dealing banner and sound.
                    mTableChipsScp.SetTableLocked(true, false);
                    mTableButtonsScp.ShowButtonUI(false);
                    mTextInfoScp.SetDealingStageStatus();
                    SetBetEnable(false);
                    mResultScp.ClearCards();
                    PromptMgr(mArtFontStartdealingSpt, 2f);
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_STARTDEALING));
                    break;
                case RouletteProto.GameState.enGameState_result:
                    mTableChipsScp.SetTableLocked(true, hasAnim);
                    mTableButtonsScp.ShowButtonUI(hasAnim);
                    mTextInfoScp.SetResultStatus();
                    SetBetEnable(false);
                    break;
                default:
                    Debug.LogError("Error game status.");
                    break;
            }
        }

        private void SetBetEnable(bool enable)
        {
            // When betting opens, the buttons follow the player's stake: bet buttons if anything
            // is pending, all disabled if there are only confirmed bets, and the
            // same-as-last-round button if the table is empty.
            if (enable)
            {
                if (UnConfirmBetChips != 0L)
                {
                    mTableButtonsScp.ShowBetButtonsOnly();
                }
                else if (MyConfirmBetChips != 0L)
                {
                    mTableButtonsScp.DisableAllButtons();
                }
                else
                {
                    mTableButtonsScp.ShowSameButtonOnly();
                }
                mTableChipsScp.OpenTouch();
            }
            else
            {
                mTableButtonsScp.DisableAllButtons();
                mTableChipsScp.CloseTouch();
            }
        }
        #endregion

        #region 客户端工具函数     

        /// <summary>
        /// 根据筹码列表下标取得类型和起始点
        /// </summary>
        private int GetTypeAndStartByIndex(out OddsType napj, int napk)
        {
            // Table index layout: 0-1 big/small, 2-3 odd/even, 4-9 a pair of one face, 10-15 a
            // given triple, 16 any triple, 17-30 the dice sums, 31-45 two-face combinations, 46-51
            // single faces. The return value is the start sent with the bet.
            int _ret = 0;
            if (0 <= napk && napk < 2)//大小
            {
                napj = OddsType.enOdds_BigSmall;
                // Index 0 carries start 4 and index 1 start 17; GetTableIndexByTypeAndStart maps
                // only these two starts back.
                _ret = napk == 0 ? 4 : 17;
            }
            else if (2 <= napk && napk < 4)
            {
                napj = OddsType.enOdds_OddEven; //单双
                // Index 2 carries start 5 and index 3 start 6, so the reverse mapping start - 3
                // gives 2 and 3 back.
                _ret = napk == 3 ? 6 : 5;
            }
            else if (4 <= napk && napk < 10)
            {
                napj = OddsType.enOdds_2sameIn6;
                // Face value = index - 3: index 4 is a pair of ones and index 9 a pair of sixes.
                _ret = napk - 4 + 1;
            }
            else if (10 <= napk && napk < 16)
            {
                napj = OddsType.enOdds_3sameIn6;//三同号
                _ret = napk - 10 + 1;
            }
            else if (16 <= napk && napk < 17)
            {
                napj = OddsType.enOdds_3sameIn1;
                _ret = 0;
            }
            else if (17 <= napk && napk < 31)
            {
                // Types 7 to 20 run in step with indexes 17 to 30, and the start is the dice sum:
                // index 17 gives type 7 with start 4, and index 30 gives type 20 with start 17.
                napj = (OddsType)(7 + napk - 17);
                _ret = napk - 16 + 3;
            }
            else if (napk == 31)
            {
                // Indexes 31 to 45 each carry their two faces as a two-digit start, in the same
                // order as the next2check list in GetWinBetIndexes.
                napj = OddsType.enOdds_2In15;
                _ret = 12;
            }
            else if (napk == 32)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 13;
            }
            else if (napk == 33)
            {

                napj = OddsType.enOdds_2In15;
                _ret = 14;
            }
            else if (napk == 34)
            {

                napj = OddsType.enOdds_2In15;
                _ret = 15;
            }
            else if (napk == 35)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 16;
            }
            else if (napk == 36)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 23;
            }
            else if (napk == 37)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 24;
            }
            else if (napk == 38)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 25;
            }
            else if (napk == 39)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 26;
            }
            else if (napk == 40)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 34;
            }
            else if (napk == 41)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 35;
            }
            else if (napk == 42)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 36;
            }
            else if (napk == 43)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 45;
            }
            else if (napk == 44)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 46;
            }
            else if (napk == 45)
            {
                napj = OddsType.enOdds_2In15;
                _ret = 56;
            }
            else if (46 <= napk && napk < 52)//点
            {
                napj = OddsType.enOdds_1In6;
                // Index 46 is face 1 and index 51 face 6, matching napj[i] + 45 in
                // GetWinBetIndexes.
                _ret = napk - 46 + 1;
            }
            else
            {
                // Out-of-range indexes are logged and treated as a single-face bet with start 0.
                Debug.LogError("Error table index " + napk);
                _ret = 0;
                napj = OddsType.enOdds_1In6;
            }

            return _ret;
        }

        /// <summary>
        /// 根据类型和起始点取得筹码列表下标
        /// </summary>
        private int GetTableIndexByTypeAndStart(OddsType type, int start)
        {
            // Inverse of GetTypeAndStartByIndex; -1 means the type and start match no table cell.
            int _ret = -1;
            // Types 7 to 20 are placed by start alone: start 9 gives 9 + 13 = 22. The value stands
            // when the switch below has no case for the type.
            if (7 <= (int)type && (int)type <= 20)
            {
                _ret = start + 17 - 4;
            }
            switch (type)
            {
                case OddsType.enOdds_BigSmall:
                    // Any big/small start other than 4 or 17 keeps -1.
                    if (start == 4)
                    {
                        _ret = 0;
                    }
                    else if (start == 17)
                    {
                        _ret = 1;
                    }
                    break;
                case OddsType.enOdds_OddEven:
                    // Start 5 gives index 2 and start 6 gives index 3.
                    _ret = start - 3;
                    break;
                case OddsType.enOdds_2sameIn6:
                    _ret = start + 4 - 1;
                    break;
                case OddsType.enOdds_3sameIn6:
                    _ret = start + 10 - 1;
                    break;
                case OddsType.enOdds_3sameIn1:
                    _ret = 16;
                    break;
                case OddsType.enOdds_2In15:
                    // Only the fifteen two-digit starts listed map to 31 to 45; any other start
                    // keeps -1.
                    if (start == 12) _ret = 31;
                    else if (start == 13) _ret = 32;
                    else if (start == 14) _ret = 33;
                    else if (start == 15) _ret = 34;
                    else if (start == 16) _ret = 35;
                    else if (start == 23) _ret = 36;
                    else if (start == 24) _ret = 37;
                    else if (start == 25) _ret = 38;
                    else if (start == 26) _ret = 39;
                    else if (start == 34) _ret = 40;
                    else if (start == 35) _ret = 41;
                    else if (start == 36) _ret = 42;
                    else if (start == 45) _ret = 43;
                    else if (start == 46) _ret = 44;
                    else if (start == 56) _ret = 45;
                    break;
                case OddsType.enOdds_1In6:
                    // Start 1 gives index 46 and start 6 gives 51; no range check is made here.
                    _ret = start + 46 - 1;
                    break;
                default:
                    break;
            }
            return _ret;
        }

        /// <summary>
        /// 历史记录中的信息
        /// </summary>
        internal void SettheCurInfo(int napj, string napk, int napl)  //点击投注界面
        {
            // The detail panel opens at once with napj and napk. The bets of record napl are then
            // requested with subcommand 15, and the reply is built into the same panel by the
            // detail handler.
            mHistoryDetail.ShowHistoryDetail(napj, napk);
            OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail tempMsg = new OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail()
            {
                historyUniqueId = napl
            };
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 15, cmd);
        }

        /// <summary>
        /// 设置当前筹码
        /// </summary>
        internal void SetInitChips(long napk)
        {
            // Zero or negative values are ignored, so the previously selected chip stays in use.
            if (napk > 0)
            {
                Debug.LogError("setOneChipS:" + napk);
                CurChipValue = napk;
            }
        }

        /// <summary>
        /// 下注
        /// </summary>
        internal void MySendBet(int index)
        {
            // Checks the balance before anything is sent. With MyTotalChips 1000, 800 pending and
            // a 300 chip, 1000 - 800 - 300 = -100 gives the not-enough prompt.
            if (MyTotalChips - UnConfirmBetChips - CurChipValue < 0L)
            {
                PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_CHIPS_NOTENOUGT), 2f);
                return;
            }
            OddsType betType = OddsType.enOdds_1In6;
            // Turns the clicked cell into the bet type and start that the server expects.
            int betStart = GetTypeAndStartByIndex(out betType, index);
            Debug.LogFormat("bet type is : {0}, bet start is {1}.", betType.ToString(), betStart);
            long total = 0L;
            // The new chip is checked against the whole stake on the cell, pending plus confirmed.
            // With limits 100 to 2000, 1900 already placed and a 200 chip, the total 2100 is
            // rejected locally with the limit prompt.
            if (mUnConfirmNumberDic.ContainsKey(index))
            {
                total += mUnConfirmNumberDic[index];
            }
            if (mConfirmBeNumberDic.ContainsKey(index))
            {
                total += mConfirmBeNumberDic[index];
            }
            total = CurChipValue + total;
            if (MinBetLimits[(int)betType] > total || total > MaxBetLimits[(int)betType])
            {
                _PopMinMaxDisplay(index);
                return;
            }
            // Only the request goes out here; the chip appears on the table when the subcommand 1
            // reply reaches _OnReceive(SC_SUBS_SEND_BET).
            SICBOProto.CS_SUBS_SEND_BET tempMsg = new SICBOProto.CS_SUBS_SEND_BET() { betType = betType, betStart = betStart, betCount = CurChipValue };
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 1, cmd);
        }

        /// <summary>
        /// 显示投注区域的限额和赔率
        /// </summary>
        internal void MyChipTouchedCallback1(int napj, bool napk, bool napl, Vector3 napm)
        {
            // Does nothing without a floating box. napj is a table index and is resolved to its
            // bet type, whose limits and odds are shown at napm; napl goes through to Show.
            if(m_FloatingBox)
            {
                long minNumber = 0;
                long maxNumber = 0;
                float oddsNumber = -1f;
                OddsType napp = OddsType.enOdds_1In6;
                GetTypeAndStartByIndex(out napp, napj);
                minNumber = MinBetLimits[(int)napp];
                maxNumber = MaxBetLimits[(int)napp];
                if (CurOdds != null)
                {
                    oddsNumber = CurOdds[(int)napp];
                }
                m_FloatingBox.Show(napm,minNumber,maxNumber,oddsNumber,napl);
            }
        }

        internal void CloseFloatingBox()
        {
            if (m_FloatingBox)
            {
                m_FloatingBox.Close();
            }
        }

        /// <summary>
        /// 发送确定
        /// </summary>
        internal void MySendConfirm() //发送确认按钮
        {

            // Confirmation is refused while InvalidBetType holds a type. The prompt then names
            // that type's minimum and maximum instead of sending subcommand 2.
            if (InvalidBetType == -1)
            {
                SICBOProto.SC_SUBS_SEND_BET_CONFIRM tempMsg = new SICBOProto.SC_SUBS_SEND_BET_CONFIRM();
                string cmd = JsonUtility.ToJson(tempMsg);
                PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 2, cmd);
            }
            else
            {
                var _content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_CONFIRM_ERROR);
                _content = string.Format(_content, CoinFormat.Grouped(MinBetLimits[InvalidBetType]), CoinFormat.Grouped(MaxBetLimits[InvalidBetType]));
                PromptMgr(_content, 2.0f);
            }
        }

        /// <summary>
        /// Sends only the request; pending chips are removed when the subcommand 4 reply returns.
        /// </summary>
        internal void MySendClear()
        {
            SICBOProto.SC_SUBS_SEND_BET_CLEAR tempMsg = new SICBOProto.SC_SUBS_SEND_BET_CLEAR();
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 4, cmd);
        }

        /// <summary>
        /// The subcommand 3 reply carries the pending bets left after the undo, and its handler
        /// rebuilds the table from them.
        /// </summary>
        internal void MySendUndo()
        {
            SICBOProto.SC_SUBS_SEND_BET_UNDO tempMsg = new SICBOProto.SC_SUBS_SEND_BET_UNDO();
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 3, cmd);
        }

        /// <summary>
        /// The subcommand 5 reply carries the bets to place; an empty list brings up the same-bet
        /// prompt.
        /// </summary>
        internal void MySendSameGame()
        {
            SICBOProto.SC_SUBS_SEND_SAME_GAME tempMsg = new SICBOProto.SC_SUBS_SEND_SAME_GAME();
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 5, cmd);
        }

        internal void MySend2X()
        {
            // Every pending cell is checked at double its stake, and the first one out of range
            // stops the request. A 600 cell under a 1000 maximum fails because 1200 > 1000.
            foreach (var item in mUnConfirmNumberDic)
            {
                OddsType type;
                GetTypeAndStartByIndex(out type, item.Key);
                if (MinBetLimits[(int)type] > item.Value * 2L || item.Value * 2L > MaxBetLimits[(int)type])
                {
                    _PopMinMaxDisplay(item.Key);
                    return;
                }
            }
            SICBOProto.SC_SUBS_SEND_BET_2X tempMsg = new SICBOProto.SC_SUBS_SEND_BET_2X();
            string cmd = JsonUtility.ToJson(tempMsg);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 6, cmd);
        }

        /// <summary>
        /// 打开或关闭面板
        /// </summary>
        internal bool TogglePanel(PanelType type)
        {
            bool ret = false;
            // Panels open in their vertical or horizontal form according to the current layout
            // from the whirl manager.
            bool isVertical = mWhirlMgScp.GetSceneStaus() == enPositionType.VerticalScreen;
            // The rule panel opens on top of the others and leaves the tab highlight alone.
            if (type == PanelType.Rule)
            {
                ret = m_DataRuleScp.Open(isVertical);
            }
            else
            {
                // History, record and payment exclude each other: opening one closes the other
                // two. The result of the Open call is returned to OpenPanel.
                switch (type)
                {
                    case PanelType.History:
                        ret = m_DataHishtoryScp.OpenHistory(isVertical);
                        m_DataRecordScp.Close();
                        m_DataHishtorysScp.Close();
                        break;
                    case PanelType.Record:
                        ret = m_DataRecordScp.GetHistoryData(isVertical);
                        m_DataHishtoryScp.CloseHistory();
                        m_DataHishtorysScp.Close();
                        break;
                    case PanelType.Payment:
                        ret = m_DataHishtorysScp.Open(isVertical);
                        m_DataHishtoryScp.CloseHistory();
                        m_DataRecordScp.Close();
                        break;
                    default:
                        // Any other panel type closes the rule panel; the three data panels are
                        // closed too, but only in the vertical layout.
                        if (isVertical)
                        {
                            m_DataHishtoryScp.CloseHistory();
                            m_DataRecordScp.Close();
                            m_DataHishtorysScp.Close();
                        }
                        m_DataRuleScp.Close();
                        break;
                }
                mTableButtonsScp.SetTabButtonSprite(type);
            }
            return ret;
        }

        /// <summary>
        /// 打开面板并向服务器请求记录
        /// </summary>
        internal void OpenPanel(PanelType type, bool toggle = true)
        {
            // When toggling, a false result from TogglePanel also skips the server query. With
            // toggle false the panels are left alone and only the query is sent.
            if (toggle && !TogglePanel(type))
            {
                return;
            }
            if (type == PanelType.History)
            {
                SICBOProto.SC_SUBS_QUERY_BALL_HISTORY tempMsg = new SICBOProto.SC_SUBS_QUERY_BALL_HISTORY();
                string cmd = JsonUtility.ToJson(tempMsg);
                PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 16, cmd);
            }
            else if (type == PanelType.Record)
            {
                SICBOProto.SC_SUBS_QUERY_HISTORY tempMsg = new SICBOProto.SC_SUBS_QUERY_HISTORY();
                string cmd = JsonUtility.ToJson(tempMsg);
                PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 13, cmd);
            }
            // Stands apart from the chain above, but Payment matches neither branch there, so only
            // one query goes out per call.
            if (type == PanelType.Payment)
            {
                SICBOProto.SC_SUBS_QUERY_ROW_HISTORY tempMsg = new SICBOProto.SC_SUBS_QUERY_ROW_HISTORY();
                string cmd = JsonUtility.ToJson(tempMsg);
                PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 14, cmd);
            }
        }

        internal enPositionType GetScreenDirection()
        {
            return mWhirlMgScp.GetSceneStaus();
        }

        /// <summary>
        /// Same box as the Escape key in Update, but with the OBSATO text keys.
        /// </summary>
        internal void ShowLeaveBox()
        {
            mBoxInfoScp.Show(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_TITLE_LEAVE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_CONTENT_LEAVE),
                OnLeaveGame, UIGame13Box.Box_Mode.Button_Ok_Close);
        }

        internal void PromptMgr(string content, float time = 2f)
        {
            mTableTipsScp.ShowPrompt(content, time);
        }

        internal void PromptMgr(Sprite sprite, float time = 2f)
        {
            mTableTipsScp.ShowPrompt(sprite, time);
        }

        /// <summary>
        /// Art-text banner plus sound, unlike the text prompt MySendBet uses for the same shortage.
        /// </summary>
        internal void ShowChipsNotEnough()
        {
            mTableTipsScp.ShowPrompt(mArtFontChipsBugouSpt, 2f);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_NOMOREBET));
        }

        /// <summary>
        /// Shows the limit prompt for the bet type behind a table index, filling the localized text
        /// with that type's grouped minimum and maximum.
        /// </summary>
        private void _PopMinMaxDisplay(int index)
        {
            OddsType type;
            GetTypeAndStartByIndex(out type, index);
            var _content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_CONFIRM_ERROR);
            _content = string.Format(_content, CoinFormat.Grouped(MinBetLimits[(int)type]), CoinFormat.Grouped(MaxBetLimits[(int)type]));
            PromptMgr(_content, 2f);
        }

        /// <summary>
        /// Stretches the child named image_underline to the text's preferred width at 1 unit high.
        /// A missing child makes the cast null, and the resulting exception is caught and logged.
        /// </summary>
        internal void AdjustUnderline(Text text)
        {
            try
            {
                float width = text.preferredWidth;
                RectTransform underline = text.transform.Find("image_underline") as RectTransform;
                underline.sizeDelta = new Vector2(width, 1f);
            }
            catch (System.Exception e)
            {
                Debug.LogError("add underline error.\n" + e.Message);
            }
        }

        /// <summary>
        /// 对当前游戏状态进行判断，非当前protocol的游戏状态将被否决
        /// </summary>
        /// <param name="napj">logicSeq</param>
        /// <returns>是否通过判断，通过 == false，否则为 true</returns>
        private bool _NeedRevertGame(int napj)
        {
            // Accepts a sequence equal to LogicSeq or one or two ahead of it and stores it. With
            // LogicSeq 10, values 10, 11 and 12 pass; 9 or 13 start a reconnect.
            Debug.LogError("ISEQ:" + napj + ":" + LogicSeq);
            if (LogicSeq != napj && LogicSeq != napj - 1 && LogicSeq != napj - 2)
            {

                Debug.LogError("ProcessNeedRevertGame:" + napj + ":" + LogicSeq);
                // After -1, only sequences -1, 0 or 1 pass, so later round messages are dropped
                // until a room rebuild sets LogicSeq again.
                LogicSeq = -1;
                // Moves the heartbeat clock two seconds ahead of now before the reconnect is
                // started.
                NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2.0f);
                NetWorkManager.Reconnect();
                return true;
            }
            else
            {
                LogicSeq = napj;
                return false;
            }
        }
        private bool _OnCurrePlayerNeedRevertGame(int napj, string napk)
        {

            Debug.LogError("ISEQ:" + napj + ":" + LogicSeq);
            // Only the local player's own confirmation is checked. Another player's confirmation
            // always passes and takes over its sequence number.
            if (Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(napk) == 0 && LogicSeq != napj && LogicSeq != napj - 1 && LogicSeq != napj - 2)
            {

                Debug.LogError("ProcessNeedRevertGame:" + napj + ":" + LogicSeq);
                LogicSeq = -1;
                NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2.0f);
                NetWorkManager.Reconnect();
                return true;
            }
            else
            {
                LogicSeq = napj;
                return false;
            }
        }

        #endregion

        #region 游戏处理
        /// <summary>
        /// 增加下注筹码
        /// </summary>
        /// <param name="napj" >SICBOProto.SC_SUBS_SEND_BET</param>
        private void _OnReceive(SICBOProto.SC_SUBS_SEND_BET napj)
        {
            // Bet replies for other players are ignored here; their stakes reach the table only
            // through the confirm message.
            if (napj.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            // Adds the chip to the pending map and redraws the cell, which also sets
            // InvalidBetType for the limit check below.
            _OnConfirmReceive(true, napj.bet);
            // Storing the server balance in CurPlayerInfo means a later _pulishErrorChip restores
            // MyTotalChips to this figure.
            CurPlayerInfo.jetton = napj.totalJetton;
            XiaZhuChips = XiaZhuChips + napj.bet.betCount;
            UnConfirmBetChips = UnConfirmBetChips + napj.bet.betCount;
            // The server's balance replaces the local figure; pending stakes leave it only when
            // they are confirmed.
            MyTotalChips = napj.totalJetton;
            mTextInfoScp.SetPlayerBaseInfo(CurPlayerInfo.playerNickName, MyTotalChips, true, 0f);
            mTableButtonsScp.ShowBetButtonsOnly();

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CHIPS_ADD));            

            // The bet was accepted even though the cell is still out of its limits, so the prompt
            // warns the player before a confirmation would be refused.
            if (InvalidBetType != -1)
            {
                var _content = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_CONFIRM_ERROR);
                _content = string.Format(_content, CoinFormat.Grouped(MinBetLimits[InvalidBetType]), CoinFormat.Grouped(MaxBetLimits[InvalidBetType]));
                PromptMgr(_content, 2.0f);
            }
            
        }

        /// <summary>
        /// 两倍投注
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_SEND_BET_2X</param>
        private void _OnReceive(SICBOProto.SC_SUBS_SEND_BET_2X napj)
        {
            // Only the local player's reply counts. An error message or an empty list shows a
            // prompt and leaves the table unchanged; the chip sound plays in every case.
            if (napj.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(napj.errorMsg))
            {
                PromptMgr(napj.errorMsg, 2.0f);
            }
            else if(napj.newBetLists == null || napj.newBetLists.Length == 0)
            {
                PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_BET_2XBET), 2.0f);
            }
            else
            {
                // The old pending chips are wiped first, so the pending map ends up holding
                // exactly newBetLists: a 200 cell becomes 400, not 600.
                _pulishErrorChip();

                foreach (var item in napj.newBetLists)
                {
                    _OnConfirmReceive(true, item);
                    XiaZhuChips = XiaZhuChips + item.betCount;
                    UnConfirmBetChips = UnConfirmBetChips + item.betCount;
                }
            }

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CHIPS_ADD));
        }

        /// <summary>
        /// 与上局相同投注
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_SEND_SAME_GAME</param>
        private void _OnReceive(SICBOProto.SC_SUBS_SEND_SAME_GAME napj)
        {
            // Same flow as the double reply, except errors return before the sound. Success leaves
            // the bet buttons showing.
            if (napj.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (!string.IsNullOrEmpty(napj.errorMsg))
            {
                mTableTipsScp.ShowPrompt(napj.errorMsg, 2.0f);
                return;
            }

            if(napj.newBetLists == null || napj.newBetLists.Length == 0)
            {
                PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_BET_SAME), 2.0f);
                return;
            }
            
            _pulishErrorChip();

            for (int i = 0; i < napj.newBetLists.Length; ++i)
            {
                XiaZhuChips = XiaZhuChips + napj.newBetLists[i].betCount;
                UnConfirmBetChips = UnConfirmBetChips + napj.newBetLists[i].betCount;
                _OnConfirmReceive(true, napj.newBetLists[i]);
            }

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CHIPS_ADD));
            mTableButtonsScp.ShowBetButtonsOnly();
        }

        /// <summary>
        /// 清空投注
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_SEND_BET_CLEAR</param>
        private void _OnReceive(SICBOProto.SC_SUBS_SEND_BET_CLEAR napj)
        {
            // A clear with nothing pending only shows the prompt.
            if (napj.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (mUnConfirmNumberDic.Count == 0)
            {
                PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_BET_CLEAR), 2.0f);
                return;
            }
            // Restores the balance from CurPlayerInfo.jetton and redraws each cleared cell with
            // whatever confirmed stake it still has.
            _pulishErrorChip();
            UpdateAllInfo(true, 0f);

            // Buttons afterwards: the same-as-last-round button if the table is empty for this
            // player, otherwise all disabled, since confirmed bets cannot be cleared.
            if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
            {
                mTableButtonsScp.ShowSameButtonOnly();
            }
            else
            {
                mTableButtonsScp.DisableAllButtons();
            }
        }

        /// <summary>
        /// 确认投注
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_SEND_BET_CONFIRM</param>
        private void _OnReceive(SICBOProto.SC_SUBS_SEND_BET_CONFIRM napj)
        {
            // Another player's confirmation only raises the all-player totals on the table.
            if (napj.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                foreach (var item in napj.betConfirm)
                {
                    _OnCommonReceive(item);
                }
                return;                
            }
            // The local player's payment record is refreshed, and pending chips are cleared before
            // the confirmed list is applied.
            OpenPanel(PanelType.Payment, false);
            _pulishErrorChip();

            // MyTotalChips has just been reset to CurPlayerInfo.jetton, and each confirmed stake
            // comes off it: jetton 5000 with 300 and 200 confirmed gives 4500, which is then
            // written back to jetton.
            foreach (var item in napj.betConfirm)
            {
                MyConfirmBetChips = MyConfirmBetChips + item.betCount;
                MyTotalChips = MyTotalChips - item.betCount;
                _OnConfirmReceive(false, item);
            }

            mTableButtonsScp.DisableAllButtons();
            XiaZhuChips = 0L;
            CurPlayerInfo.jetton = MyTotalChips;
            UpdateAllInfo(true, 0f);

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_BETCONFIRM));
        }

        /// <summary>
        /// 游戏返回，回到大厅
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_ROOM_BACKLOBBY</param>
        private void _addFeedBack(SICBOProto.SC_SUBS_ROOM_BACKLOBBY napj)
        {
            // Handles only the leave reply for the local player; a failed leave shows the server's
            // reason as a prompt.
            if (napj.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (napj.result)
            {
                // A balance at or below the threshold is ignored, and the stored coin total is
                // kept.
                if (napj.jetton > -999999999L)
                {
                    // 更新玩家最新的筹码
                    Singleton<LoginManager>.GetInstance().SetAllCoin(napj.jetton);
                }
                // The switch to the home state happens only if the game state is current, so a
                // repeated reply does not switch twice.
                if (StateMachine.GetCurrentStateName() == "CStateGame")
                {
                    StateMachine.ChangeState("CStateHome", false);
                    Singleton<LobbyManager>.GetInstance().SetBackReason(string.Empty);
                    // Empty or "0" reasons leave the back reason empty. A numeric reason is looked
                    // up as a localization key, and any other text is passed on as it is.
                    if (!string.IsNullOrEmpty(napj.reason) && napj.reason != "0")
                    {
                        int retCode = 0;
                        if (int.TryParse(napj.reason, out retCode))
                        {
                            Singleton<LobbyManager>.GetInstance().SetBackReason(Singleton<LocManager>.GetInstance().GetText((LocKey)retCode));
                        } else {
                            Singleton<LobbyManager>.GetInstance().SetBackReason(napj.reason);
                        }
                    }
                    Debug.LogError("backReason444:" + Singleton<LobbyManager>.GetInstance().GetBackReason() + ":");
                }
            }
            else
            {
                PromptMgr(napj.reason, 2f);
            }
        }

        /// <summary>
        /// 主界面的开奖历史
        /// </summary>
        private void _OnReceive(SICBOProto.SC_SUBS_QUERY_BALL_HISTORY napj)
        {
            // One row per history entry. Entries without dice keep zeros for all three dice and
            // for the period field.
            if (napj == null || napj.his == null)
            {
                return;
            }
            Game13_GameResult nanf = new Game13_GameResult()
            {
                Dice = new int[napj.his.Length, 3],
                Result = new int[napj.his.Length],
                count = napj.his.Length
            };
            for (int start = 0; start < napj.his.Length; start++)
            {
                if (napj.his[start].ball != null)
                {
                    nanf.Dice[start, 0] = napj.his[start].ball[0];
                    nanf.Dice[start, 1] = napj.his[start].ball[1];
                    nanf.Dice[start, 2] = napj.his[start].ball[2];
                    nanf.Result[start] = napj.his[start].periode;
                }
            }
            m_DataHishtoryScp.SetData(nanf);
        }

        /// <summary>
        /// 路单记录
        /// </summary>
        private void _OnReceive(SICBOProto.SC_SUBS_QUERY_HISTORY napj)
        {
            // Lists missing from the reply stay at their defaults in the new object; balls is
            // copied even when null.
            historyBallLists data = new historyBallLists();
            if (napj.bigBallList.evenLists != null)
            {
                data.evenLists = napj.bigBallList.evenLists;
            }
            if (napj.bigBallList.bigLists != null)
            {
                data.bigLists = napj.bigBallList.bigLists;
            }
            data.balls = napj.bigBallList.balls;
            m_DataRecordScp.RefreshUI(data);
        }

        private void _OnReceive(RouletteProto.SC_SUBS_QUERY_ROW_HISTORY napj)
        {
            // A reply without history leaves the payment panel as it was.
            if (napj.his == null)
            {
                return;
            }
            m_DataHishtorysScp.SetData(napj.his);
        }

        private void _OnReceive(RouletteProto.SC_SUBS_QUERY_HISTORY_Detail napj)
        {
            // A reply without bets leaves the detail panel as SettheCurInfo opened it.
            if (napj.betLists == null)
            {
                return;
            }
            mHistoryDetail.BuildDetailList(napj.betLists, napj.ball, napj.gameId);
        }

        /// <summary>
        /// 响应一个UI 界面上的表格产生投注
        /// </summary>
        /// <param name="napj">true :未确认的投注</param>
        /// <param name="napk">SICBOProto.oneBet 表示当前的投注类型和起始位置 </param>
        private void _OnConfirmReceive(bool napj, SICBOProto.oneBet napk)
        {
            // napj picks the pending map (true) or the local confirmed map (false). The bet's
            // amount is added to its cell, unless the cell cannot be found, in which case the maps
            // are left unchanged.
            var mUndeNo = napj ? mUnConfirmNumberDic : mConfirmBeNumberDic;
            var argLcIdx = GetTableIndexByTypeAndStart(napk.betType, napk.betStart);

            if (argLcIdx != -1)
            {
                if (mUndeNo.ContainsKey(argLcIdx))
                {
                    mUndeNo[argLcIdx] += napk.betCount;
                }
                else
                {
                    mUndeNo.Add(argLcIdx, napk.betCount);
                }
            }

            // Confirmed bets also raise the all-player totals, which gives the key read by the
            // confirmed redraw at the end.
            if (!napj)
            {
                _OnCommonReceive(napk);
            }

            // Flags the bet type whenever the cell's pending plus confirmed stake is outside that
            // type's limits. With limits 100 to 2000, a 50 chip sets InvalidBetType and animates;
            // a further 100 makes 150 and clears it back to -1. Only the latest bet processed is
            // tracked.
            bool hasAnim = true;
            InvalidBetType = (int)napk.betType;
            long currTotaCount = 0;
            if (mUnConfirmNumberDic.ContainsKey(argLcIdx))
            {
                currTotaCount += mUnConfirmNumberDic[argLcIdx];
            }
            if (mConfirmBeNumberDic.ContainsKey(argLcIdx))
            {
                currTotaCount += mConfirmBeNumberDic[argLcIdx];
            }
            if (MinBetLimits[(int)napk.betType] <= currTotaCount && currTotaCount <= MaxBetLimits[(int)napk.betType])
            {
                hasAnim = false;
                InvalidBetType = -1;
            }

            // Pending bets redraw only the player's pending stack, animated while the cell is out
            // of range; confirmed bets redraw the all-player total and the player's confirmed
            // stack without animation.
            if (napj)
                mTableChipsScp.ChangeOnePostionChips(argLcIdx, -1L, mUnConfirmNumberDic[argLcIdx], -1L, hasAnim);
            else
                mTableChipsScp.ChangeOnePostionChips(argLcIdx, mTotalCofmNumberDIc[argLcIdx], -1L, mConfirmBeNumberDic[argLcIdx], false);
        }

        /// <summary>
        /// 所有玩家已确认的投注
        /// </summary>
        private void _OnCommonReceive(SICBOProto.oneBet napj)
        {
            // Adds one confirmed bet from any player to the cell's total and redraws that total.
            var argLcIdx = GetTableIndexByTypeAndStart(napj.betType, napj.betStart);
            if (mTotalCofmNumberDIc.ContainsKey(argLcIdx))
            {
                mTotalCofmNumberDIc[argLcIdx] += napj.betCount;
            }
            else
            {
                mTotalCofmNumberDIc.Add(argLcIdx, napj.betCount);
            }

            mTableChipsScp.ChangeOnePostionChips(argLcIdx, mTotalCofmNumberDIc[argLcIdx], -1L, -1L, false);
        }

        /// <summary>
        /// 撤销投注
        /// </summary>
        private void _OnReceive(SICBOProto.SC_SUBS_SEND_BET_UNDO napj)
        {
            // An undo with nothing pending only shows the prompt.
            if (napj.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }
            if (mUnConfirmNumberDic.Count == 0)
            {
                PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME13_PROMPT_BET_UNDO), 2.0f);
                return;
            }

            _pulishErrorChip();

            // newBetLists holds the bets that remain after the undo, and they replace the wiped
            // pending map.
            foreach (var item in napj.newBetLists)
            {
                XiaZhuChips = XiaZhuChips + item.betCount;
                UnConfirmBetChips = UnConfirmBetChips + item.betCount;
                _OnConfirmReceive(true, item);

            }

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_CHIPS_ADD));

            // With nothing pending the buttons follow whether confirmed bets exist; with some
            // still pending the bet buttons stay as they were.
            if (mUnConfirmNumberDic.Count == 0 && mConfirmBeNumberDic.Count == 0)
            {
                mTableButtonsScp.ShowSameButtonOnly();
            }
            else if (mUnConfirmNumberDic.Count == 0)
            {
                mTableButtonsScp.DisableAllButtons();
            }

            // Warns about the first remaining pending cell outside its limits, and only the first.
            foreach (var item in mUnConfirmNumberDic)
            {
                OddsType mBeType;
                GetTypeAndStartByIndex(out mBeType, item.Key);

                if (MinBetLimits[(int)mBeType] > item.Value || item.Value > MaxBetLimits[(int)mBeType])
                {
                    _PopMinMaxDisplay(item.Key);
                    return;
                }
            }
        }

        /// <summary>
        /// 下注出错的提示
        /// </summary>
        private void _OnNoticeChange(SICBOProto.SC_SUBS_BET_ERROR napj)
        {
            // Bet errors without text are ignored.
            if (string.IsNullOrEmpty(napj.errorMsg))
            {
                return;
            }
            PromptMgr(napj.errorMsg, 2.0f);
        }

        //网络重连
        private void OnReconnected(int napj, object napk)
        {
            // Without a room-enter body nothing happens. On a reconnect whose nonzero sequence
            // equals LogicSeq the table is already current and is left alone; in every other case
            // the whole table is rebuilt.
            ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if ((object)roomInfo == null)
            {
                return;
            }
            if (roomInfo.isReconnect)
            {
                ClientProto.FixRoomInfo info = roomInfo.roomInfo;

                // Only gameStatus.logicSeq is read from this parse.
                Poker7Proto.PveRoomPoker7Info infoMsg = JsonUtility.FromJson<Poker7Proto.PveRoomPoker7Info>(info.fixRoomPrivate);

                if (infoMsg.gameStatus.logicSeq != 0 && infoMsg.gameStatus.logicSeq == LogicSeq)
                {
                    return;
                }
            }
            PlayerInfo_InGame();
        }

        /// <summary>
        /// －－－－－－－－－－发牌阶段－－－－－－－－－－
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_GAME_DEALING</param>
        private void _OnReceive(SICBOProto.SC_SUBS_GAME_DEALING napj)
        {
            // Stopping pending bets leaves confirmed chips on the table; then the dealing state
            // and the new period id are shown.
            _ClearCurrentBet1();
            UpdateAllInfo(false, 0f);
            GameStateChange(napj.gameStatus, 0, 0, false);
            GameUniqueId = napj.gameUniqueId;
            mTextInfoScp.SetPeriodInfo(GameUniqueId);
        }

        /// <summary>
        /// －－－－－－－－－－开牌阶段－－－－－－－－－－
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_GAME_RESULET</param>
        private void _OnReceive(SICBOProto.SC_SUBS_GAME_RESULET napj)
        {
            // Only the local player's result is processed. A first die of 0 gets the result-later
            // prompt and changes nothing else.
            if (napj.nowPlayer.playerid.CompareTo(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id) != 0)
            {
                return;
            }


            if (napj.ball[0] == 0)
            {
                PromptMgr(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_RESULT_LATER), 2.0f);
                return;
            }
            // The reported balance has the win amounts added on top below, and is also what
            // CurPlayerInfo.jetton is set to.
            CurPlayerInfo.playerNickName = napj.nowPlayer.nickName;
            CurPlayerInfo.playerid = napj.nowPlayer.playerid;
            MyConfirmBetChips = napj.nowPlayer.confirmBet;
            XiaZhuChips = napj.nowPlayer.bet;
            MyTotalChips = napj.nowPlayer.totalJetton;
            WinLoseChips = napj.nowPlayer.winLose;

            GameStateChange(RouletteProto.GameState.enGameState_result, 0, 0, false);
            // The card area shows a win when winLose is zero or more, and the result panel opens
            // with a win only if the player had confirmed bets and won at least one.
            mResultScp.SetResult((napj.nowPlayer.winLose >= 0), napj.ball, napj.nowPlayer.winLose, napj.nowPlayer.confirmBet != 0);
            mResultScp.ShowResult(napj.nowPlayer.confirmBet != 0 && napj.winBet != null && napj.winBet.Length > 0);

            // Without confirmed bets the balance is refreshed without animation and no win sound
            // plays.
            if (napj.nowPlayer.confirmBet != 0)
            {
                if (napj.winBet != null)
                {
                    for (int i = 0; i < napj.winBet.Length; ++i)
                    {
                        MyTotalChips = MyTotalChips + napj.winBet[i].winJetton; // 当前玩家得到了本次赢取的筹码	
                    }
                    
                }
                CurPlayerInfo.jetton = MyTotalChips;
                mTextInfoScp.SetPlayerBaseInfo(CurPlayerInfo.playerNickName, MyTotalChips, true, 1.0f);

                mTextInfoScp.SetWinLoseTextInfo(WinLoseChips);

                if(napj.winBet != null && napj.winBet.Length != 0)
                {
                    bool bl = false;
                    for(int i = 0; i < napj.winBet.Length; ++i)
                    {
                        // One winning bet of a type paying 10 or more is enough to play the luck
                        // sound in place of the plain win sound.
                        if(CurTenWinType.Contains(napj.winBet[i].betType))
                        {
                            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_WIN_LUCK));
                            bl = true;
                            break;
                        }
                    }
                    if(!bl) Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSicboSFX(SFXSicbo.SICBO_WIN));
                }
            }
            else
            {
                mTextInfoScp.SetPlayerBaseInfo(CurPlayerInfo.playerNickName, MyTotalChips, false, 0f);
            }


            // A flash still running from a previous result is stopped before the new one starts.
            if (ShanshuoCor != null)
            {
                StopCoroutine(ShanshuoCor);
                ShanshuoCor = null;
            }
            ShanshuoCor = StartCoroutine(FlashWinBets(napj.ball));

            // History and payment panels are refreshed so they include this round.
            OpenPanel(PanelType.History, false);
            OpenPanel(PanelType.Payment, false);
        }

        /// <summary>
        /// 三个骰子是否相同
        /// </summary>
        public bool fhr(int[] napj)
        {
            // True only for a three-element array with all faces equal; null or any other length
            // gives false.
            if (napj == null || napj.Length != 3)
            {
                return false;
            }
            if (napj[0] == napj[1] && napj[0] == napj[2])
            {
                return true;
            }
            return false;
        }

        internal bool IsNormalLeopardType(LeopardType type)
        {
            // True unless leoprardType is one of the two EAT_EXCEPT values.
            bool ret = false;
            if (leoprardType != LeopardType.EAT_EXCEPT_DICE && leoprardType != LeopardType.EAT_EXCEPT_NUMBER_DICE)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 两个相同的骰子的点数，没有返回 -1
        /// </summary>
        private int fhu(int[] napj)
        {
            // Returns the face that appears at least twice, so a triple returns its face too; [2,
            // 5, 2] gives 2 and [1, 3, 5] gives -1.
            if (napj[0] == napj[1])
            {
                return napj[0];
            }
            if (napj[0] == napj[2])
            {
                return napj[0];
            }
            if (napj[1] == napj[2])
            {
                return napj[1];
            }
            return -1;
        }

        /// <summary>
        /// 根据开奖结果取得中奖的筹码列表下标
        /// </summary>
        internal int[] GetWinBetIndexes(int[] napj)
        {
            // Null or wrong-length input returns an empty array, and a die above 6 returns null.
            // The caller's array is sorted in place, so ball order changes for FlashWinBets'
            // caller too.
            List<int> retlist = new List<int>();
            int dsum = 0;
            if (napj != null && napj.Length == 3)
            {
                if (napj[0] > 6 || napj[1] > 6 || napj[2] > 6)
                {
                    return null;
                }
                System.Array.Sort(napj);
                for (int i = 0; i < napj.Length; ++i)
                {
                    dsum += napj[i];
                }

                bool isThreeSame = true;
                if (isThreeSame)
                {
                    for (int i = 0; i < napj.Length; ++i)
                    {

                        // One single-face cell per die, so a repeated face is added twice: [1, 3,
                        // 3] adds 46, 48 and 48.
                        retlist.Add(napj[i] + 46 - 1); // 点数
                    }
                }

                // A triple wins neither big/small nor odd/even.
                bool one_six_and_twocount = true;
                bool one_six_and_twocount_threecount = true;
                if (fhr(napj))
                {
                    one_six_and_twocount = false;
                    one_six_and_twocount_threecount = false;
                }
                bool jstarctest = true;
                // A triple loses the sum cell unless leoprardType is EAT_EXCEPT_NUMBER_DICE.
                if (leoprardType != LeopardType.EAT_EXCEPT_NUMBER_DICE)
                {
                    if (fhr(napj))
                    {
                        jstarctest = false;
                    }

                }


                // A sum of 4 to 10 wins index 0 and 11 to 17 wins index 1.
                if (dsum <= 10 && dsum >= 4 && one_six_and_twocount)
                {
                    retlist.Add(0); //检测大小
                }
                else if (dsum > 10 && dsum < 18 && one_six_and_twocount)
                {
                    retlist.Add(1);
                }

                // Even sums win index 3 and odd sums index 2, matching the start values 6 and 5
                // those indexes carry.
                if (dsum % 2 == 0 && one_six_and_twocount_threecount)
                {
                    retlist.Add(3); //检测单双
                }
                else if (dsum % 2 != 0 && one_six_and_twocount_threecount)
                {
                    retlist.Add(2);
                }

                // A triple wins the any-triple cell 16 and its own cell in 10 to 15; the pair
                // check below also adds its pair cell.
                if (napj[0] == napj[1] && napj[1] == napj[2])
                {
                    retlist.Add(16); //三同号
                    retlist.Add(10 + napj[0] - 1);
                }

                int differ = fhu(napj);
                if (differ != -1)
                {
                    retlist.Add(4 + differ - 1);
                }
                Debug.LogError(" winIndex:" + dsum + ":" + jstarctest);
                if (dsum >= 4 && dsum <= 17 && jstarctest == true)
                {
                    // Sum 4 maps to index 17 and 17 to index 30. Worked example: [1, 3, 3] has sum
                    // 7 and gives index 20; the full list is 46, 48, 48, 0, 2, 6, 20 and 32.
                    retlist.Add(17 + (napj[0] + napj[1] + napj[2]) - 4);// 点数总和
                }

                int[] next2check = new int[] { 12, 13, 14, 15, 16, 23, 24, 25, 26, 34, 35, 36, 45, 46, 56 };
                // Every ordered two-digit pairing of the dice is tried against the fifteen
                // combinations; the matching position i gives index 31 + i, so 13 from [1, 3, 3]
                // wins 32.
                int reta2 = napj[0] * 10 + napj[1];
                int reta2last = napj[0] * 10 + napj[2];
                int reta2other = napj[1] * 10 + napj[0];
                int reta2othercount = napj[1] * 10 + napj[2];
                int reta2thirdcount = napj[2] * 10 + napj[0];
                int reta2thirdint = napj[2] * 10 + napj[1];

                for (int i = 0; i < next2check.Length; ++i)
                {
                    if (next2check[i] == reta2 || next2check[i] == reta2last || next2check[i] == reta2other || next2check[i] == reta2othercount || next2check[i] == reta2thirdcount || next2check[i] == reta2thirdint)
                    {
                        retlist.Add(31 + i);
                    }
                }
            }

            return retlist.ToArray();
        }

        private IEnumerator FlashWinBets(int[] balls)
        {
            // Null from GetWinBetIndexes (a die above 6) lights nothing.
            int[] winIndexes = GetWinBetIndexes(balls);

            if (winIndexes == null)
            {
                yield return null;
            }
            else
            {
                float delay = 0f;
                int index = 0;
                // Lights one winning cell at a time, yielding between cells, and records each in
                // mWinGameBetLst.
                while (index < winIndexes.Length)
                {
                    mTableChipsScp.ShanShuoOnebutton(winIndexes[index]);
                    mWinGameBetLst.Add(winIndexes[index]);
                    yield return new WaitForSeconds(delay);
                    ++index;
                }
            }
            // Clearing the handle at the end means later stop calls never aim at a finished
            // coroutine.
            ShanshuoCor = null;
        }

        /// <summary>
        /// －－－－－－－－－－停止下注阶段－－－－－－－－－－
        /// 停止下注
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_GAME_STOP_BET</param>
        private void _OnReceive(SICBOProto.SC_SUBS_GAME_STOP_BET napj)
        {
            // Same steps as the dealing message, but the state switch is animated.
            _ClearCurrentBet1();
            UpdateAllInfo(false, 0f);
            GameStateChange(napj.gameStatus, 0, 0, true);
            GameUniqueId = napj.gameUniqueId;
            mTextInfoScp.SetPeriodInfo(GameUniqueId);
        }

        /// <summary>
        /// 游戏开始
        /// </summary>
        /// <param name="napj">SICBOProto.SC_SUBS_GAME_START</param>
        private void _OnReceive(SICBOProto.SC_SUBS_GAME_START napj)
        {
            // Full reset for a new round: all three stake maps, the win flashing, the result cards
            // and the win/lose figure. The wait time in milliseconds is used as both the total and
            // the remaining time.
            WinLoseChips = 0L;
            _ClearCurrentBet();
            UpdateAllInfo(false, 0f);
            mResultScp.ClearCards();
            GameUniqueId = napj.gameUniqueId;
            mTextInfoScp.SetPeriodInfo(GameUniqueId);

            print("cur waite time is " + napj.waitTime);
            GameStateChange(RouletteProto.GameState.enGameState_bet, napj.waitTime, napj.waitTime, true);
            PromptMgr(mArtFontPlaceBetsSpt, 2.0f);
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetCasinoRouletteSFX(SFXRoulette.ROULETTE_PLACEYOURBETS));
            // The live video moves to the new address only when the message carries one.
            if (!string.IsNullOrEmpty(napj.vedioAddress))
            {
                m_LiveStreamScp.ChangeVideoPath(napj.vedioAddress, true);
            }
        }

        /// <summary>
        /// 清除未确认的投注
        /// </summary>
        private void _pulishErrorChip()
        {
            // Each pending cell is redrawn with its confirmed stake if one exists, otherwise as
            // empty.
            foreach (KeyValuePair<int, long> item in mUnConfirmNumberDic)
            {
                if (mConfirmBeNumberDic.ContainsKey(item.Key))
                {
                    mTableChipsScp.ChangeOnePostionChips(item.Key, -1L, 0L, mConfirmBeNumberDic[item.Key], false);
                }
                else
                {
                    mTableChipsScp.ChangeOnePostionChips(item.Key, 0L, 0L, 0L, false);
                }
            }
            // XiaZhuChips loses the pending sum but never goes below zero: 300 with 500 pending
            // gives 0.
            XiaZhuChips = XiaZhuChips - UnConfirmBetChips;
            XiaZhuChips = XiaZhuChips < 0L ? 0L : XiaZhuChips;
            mUnConfirmNumberDic.Clear();
            UnConfirmBetChips = 0L;
            // Pending stakes never left CurPlayerInfo.jetton, so the balance is taken back from
            // it.
            MyTotalChips = CurPlayerInfo.jetton;
            InvalidBetType = -1;
        }

        private void _ClearCurrentBet1()
        {
            // Clears pending bets only; confirmed and all-player chips stay for the stop and
            // dealing phases.
            _pulishErrorChip();
        }

        private void _ClearCurrentBet()
        {
            // A flash left over from the last result is stopped before the win highlights are
            // cleared.
            if (ShanshuoCor != null)
            {
                StopCoroutine(ShanshuoCor);
                ShanshuoCor = null;
            }

            mTableChipsScp.ClearwinTypeMat();

            // Pending cells are emptied and their keys dropped from the confirmed map. The
            // remaining confirmed cells and every all-player total cell are then emptied too,
            // before the maps are cleared.
            foreach (KeyValuePair<int, long> item in mUnConfirmNumberDic)
            {
                mTableChipsScp.ChangeOnePostionChips(item.Key, 0L, 0L, 0L, false);
                mConfirmBeNumberDic.Remove(item.Key);
            }

            foreach (KeyValuePair<int, long> item in mConfirmBeNumberDic)
            {
                mTableChipsScp.ChangeOnePostionChips(item.Key, 0L, 0L, 0L, false);
            }

            foreach (KeyValuePair<int, long> item in mTotalCofmNumberDIc)
            {
                mTableChipsScp.ChangeOnePostionChips(item.Key, 0L, 0L, 0L, false);
            }
            
            mUnConfirmNumberDic.Clear();
            mConfirmBeNumberDic.Clear();
            mTotalCofmNumberDIc.Clear();
            mWinGameBetLst.Clear();
            // The bet counters go back to zero, but MyTotalChips is left as it is.
            UnConfirmBetChips = 0L;
            MyConfirmBetChips = 0L;
            XiaZhuChips = 0L;
            InvalidBetType = -1;
        }
        #endregion

        #region 处理监听函数

        /// <summary>
        /// 退出游戏
        /// </summary>
        private void OnLeaveGame()
        {
            // Leaves locally first, switching to the home state, then sends the back-lobby request
            // without waiting for its reply.
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_NumbergamePage);
            Singleton<GameManager>.GetInstance().bfm(GameId);
            StateMachine.ChangeState("CStateHome", false);
            string cs = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY(){cmd = 32});
            NetWorkManager.Send(cs, false);
        }

        #endregion

        /// <summary>
        /// 牌型图片
        /// </summary>
        internal Sprite GetCardTypeSprite(int napj)
        {
            // napj is one-based: 1 returns the first sprite.
            napj -= 1;
            return m_CardTypeSpt[napj];
        }

        void OnDestroy()
        {
            // GetInstanceWithoutCreate is used so that teardown never creates a notifier just to
            // unsubscribe from it.
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, _OnGameStateChange);
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, OnReconnected);
            }
            _instances = null;
            mTextInfoScp = null;
            m_DataHishtoryScp = null;
            m_DataRuleScp = null;
            mWhirlMgScp = null;
            mTableChipsScp = null;
            mTableButtonsScp = null;
            mTableTipsScp = null;
            mBoxInfoScp = null;
            mResultScp = null;

            CurPlayerInfo = null;
            mUnConfirmNumberDic = null;
            mConfirmBeNumberDic = null;
            mTotalCofmNumberDIc = null;
            CurTenWinType = null;
            mWinGameBetLst = null;
            ShanshuoCor = null;

            mArtFontBetConfirmSpt = null;
            mArtFontChipsBugouSpt  = null;

            m_DataHishtorysScp = null;

            m_LiveStreamScp = null;
        }

    }
}
