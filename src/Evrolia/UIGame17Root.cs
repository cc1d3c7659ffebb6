/*
 * Runs one slot-game screen that holds references to a main set of UI parts and an optional second
 * set (fields ending in V), which are null-checked before each use here. Messages from the global
 * event bus arrive through OnGameMessage and go to DispatchGameMessage, which picks a handler by
 * sub-command code. The handlers update the reels, texts, jackpot cards, auto-spin counters and
 * gamble flags held in this class's shared fields. Player actions are sent back as JSON through
 * PageManager.bbb, and most of them are allowed only while _bIsMyPlayNow is true. Sends that call
 * IncreaseLogicSeq move m_iLogicSeq forward, and CheckNeedRevertGame compares that value with the
 * server's sequence to decide whether to ask for a game revert.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using Dragons5Proto;
using ClientProto;

namespace Evrolia
{
    internal sealed partial class UIGame17Root : MonoBehaviour
    {
        #region SubInterface

        /// <summary>
        /// OnDestroy detaches OnWhrillEnd from this component's onWhirlChange event, so whatever
        /// attaches a handler to it must use that same method.
        /// </summary>
        [SerializeField] private UIWhirlScp m_WhrilScp;

        [Space(10f)]
        [SerializeField] private UIGame17PlayerInfo m_PlayerInfoScp;
        /// <summary>
        /// Main auto-spin button controller. OnStopAutoClick, ApplyGameStart and
        /// OnSetAutoTimesResponse call it without a null check, so it must be assigned.
        /// </summary>
        [SerializeField] private UIGame17Button m_GameButtonScp;
        /// <summary>
        /// Main reel controller. CanSpin reads its iif() state, ApplyGameStart loads a board into
        /// it, and OnDestroy detaches nine event handlers from it.
        /// </summary>
        [SerializeField] private UIGame17ScrollWhirlScp m_ScrollWhirlScp;
        [SerializeField] private UIGame17Text m_GameTextScp;
        [SerializeField] private GameObject m_CoinAndIngost3DRoot;
        /// <summary>
        /// Both spin buttons always receive the same status change, from OnScrollStatusChange and
        /// OnSpinButtonStatus.
        /// </summary>
        [SerializeField] private UIGame17SpinButton m_SpinButton;

        [Space(5f)]
        [SerializeField] private UIGame17ScrollWhirlScp m_ScrollWhirlScpV;
        [SerializeField] private UIGame17Button m_GameButtonScpV;
        [SerializeField] private GameObject m_CoinAndIngost3DRootV;
        [SerializeField] private UIGame17SpinButton m_SpinButtonV;
        #endregion

        #region Board SubInterface
        [Space(10f)]
        [Header("Main Game")]
        [SerializeField] private GameObject m_MainGameRoot;
        [SerializeField] private GameObject m_MainGameRootV;

        [Space(10f)]
        [Header("Free Game")]
        [SerializeField] private GameObject m_FreeGameRoot;
        [SerializeField] private GameObject m_BigBagRoot;
        [SerializeField] private GameObject m_FreeWinRoot;
        [SerializeField] private GameObject m_FreeMuliteRoot;
        [SerializeField] private GameObject m_FreeLianhuaRoot;

        [Space(5f)]
        [SerializeField] private GameObject m_FreeGameRootV;
        [SerializeField] private GameObject m_BigBagRootV;
        [SerializeField] private GameObject m_FreeWinRootV;
        [SerializeField] private GameObject m_FreeMuliteRootV;
        [SerializeField] private GameObject m_FreeLianhuaRootV;

        [Space(10f)]
        [Header("jackpot")]
        [SerializeField] private GameObject m_JackpotRoot;
        [SerializeField] private UIGame17Jackpot m_JackpotScp;

        [Space(5f)]
        [SerializeField] private GameObject m_JackpotRootV;
        [SerializeField] private UIGame17Jackpot m_JackpotScpV;

        [Header("Choice Dragon page")]
        UIGame17ChoiceDragonPage m_SelectDragonPage;
        /// <summary>
        /// Not serialized and not read by the code shown here.
        /// </summary>
        GameObject m_SelectDragonRoot;

        [Header("Rule")]
        GameObject m_RuleRoot;

        [Space(10f)]
        [Header("Adapt 3d position by canvas")]
        [SerializeField] private Transform m_AdaptTargetCanvasTf;
        [SerializeField] private Transform m_AdaptCoinRootTf;
        [SerializeField] private Transform m_AdaptIngotsRootTf;

        [Space(5f)]
        [SerializeField] private Transform m_AdaptTargetCanvasTfV;
        [SerializeField] private Transform m_AdaptCoinRootTfV;
        [SerializeField] private Transform m_AdaptIngotsRootTfV;

        #endregion

        [Space(10f)]
        [Header("Audience not have")]
        [SerializeField] private GameObject m_PlayerHaveMainGameBetRoot;
        [SerializeField] private GameObject m_PlayerHaveFreeGameRoot;
        [SerializeField] private GameObject m_ViewRootGo;

        [Space(5f)]
        [SerializeField] private GameObject m_PlayerHaveMainGameBetRootV;
        [SerializeField] private GameObject m_PlayerHaveFreeGameRootV;
        [SerializeField] private GameObject m_ViewRootGoV;

        [Space(10f)]
        [Header("Animation")]
        [SerializeField] private UIGame17FrameAnimation m_FrameAniScp;

        [SerializeField] private UIGame17FrameAnimation m_FrameAniScpV;

        [Space(10f)]
        [Header("Specail for Lianhua")]
        [SerializeField] private Image m_LianhuaChar;
        [SerializeField] private Image m_LianhuaCharV;

        [SerializeField] private Sprite m_PlusSpt;
        [SerializeField] private Sprite m_MultSpt;

        /// <summary>
        /// Gate for player actions. RequestSelectDragon, RequestSetAuto, RequestTurnOverFreeGame
        /// and CanSpin do nothing or return false while it is false, and PopGambleRoot passes it to
        /// the gamble page.
        /// </summary>
        bool _bIsMyPlayNow = false;

        // 游戏数据
        internal int m_iLineCount
        {
            get
            {
                return _iLineCount;
            }
        }

        /// <summary>
        /// The setter is private, so only this class can change the flag.
        /// </summary>
        internal bool bStateFlag { get; private set; }

        internal long lastServerTimestamp
        {
            get
            {
                return _lLastServerTimestamp;
            }
        }

        internal PlayerState curPlayerStatus
        {
            get
            {
                return _curPlayerStatus;
            }
        }

        #region Gamble
        [Header("Gamble")]
        private GameObject m_GambleRoot;
        private UIGame17Gamble m_GambleScp;
        private long _lGambleAmount = 0;
        private Coroutine _gambleLeaveCor;
        #endregion

        /// <summary>
        /// Handler for sub-command 6. It calls bfwx, then changes the state, then fills the texts.
        /// EnterDragonFire gets EnterSmallGameState as its callback. iBet is divided by 10: for
        /// example, iBet 50 is shown as a per-line bet of 5.0. The jackpot pools are updated with
        /// false here, while ApplyGameStart passes true.
        /// </summary>
        private void OnSelectDragonResponse(Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON rsp)
        {
            bfwx();
            SwitchGameState(GameState.enGameState_In_Select_Dragons);

            #region SubInterface
            if (m_SelectDragonPage != null)
            {
                m_SelectDragonPage.EnterDragonFire(rsp.SelectWildName, EnterSmallGameState);
            }
            m_GameTextScp.ShowLineCount(rsp.PayLineNum);
            m_GameTextScp.SetFreeGameAllowTimes(rsp.rmaindSelectDragonTimes);
            m_GameTextScp.ShowGameOneBet(rsp.iBet / 10f, _iLineCount);
            UpdateJackpotPool(rsp.GrandScore, rsp.MajorScore, rsp.MinorScore, rsp.MiniScore, false);
            m_GameTextScp.ShowFreeGameTimes(rsp.curFreeTimes, rsp.curTotalFreeTimes);
            #endregion

            // The free-game total is divided by GetRoomTypeValue before oj.bhsx produces the value
            // shown.
            m_GameTextScp.ShowGameTotalWin(oj.bhsx(_lFreeGameTotalWin / GetRoomTypeValue()));

            // idb gets the chosen wild name here, while ApplyGameStart calls idb with an empty
            // string.
            idb(rsp.SelectWildName);

            // Keeps the server's remaining select count so later code can read it.
            _iFreeGameAllowTimes = rsp.rmaindSelectDragonTimes;

            _bOpenGamble = rsp.bOpenGamble;
        }

        /// <summary>
        /// Applies the same updates as OnSelectDragonResponse in the same order.
        /// DispatchGameMessage does not call it.
        /// </summary>
        private void OnSelectDragonResult(Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON rsp)
        {
            bfwx();
            SwitchGameState(GameState.enGameState_In_Select_Dragons);
            if (m_SelectDragonPage != null)
            {
                m_SelectDragonPage.EnterDragonFire(rsp.SelectWildName, EnterSmallGameState);
            }
            m_GameTextScp.ShowLineCount(rsp.PayLineNum);
            m_GameTextScp.SetFreeGameAllowTimes(rsp.rmaindSelectDragonTimes);
            m_GameTextScp.ShowGameOneBet(rsp.iBet / 10f, _iLineCount);
            UpdateJackpotPool(rsp.GrandScore, rsp.MajorScore, rsp.MinorScore, rsp.MiniScore, false);
            m_GameTextScp.ShowFreeGameTimes(rsp.curFreeTimes, rsp.curTotalFreeTimes);
            m_GameTextScp.ShowGameTotalWin(oj.bhsx(_lFreeGameTotalWin / GetRoomTypeValue()));
            idb(rsp.SelectWildName);
            _iFreeGameAllowTimes = rsp.rmaindSelectDragonTimes;
            _bOpenGamble = rsp.bOpenGamble;
        }


        /// <summary>
        /// Sends the chosen wild name with sub 6, the same code whose reply DispatchGameMessage
        /// sends to OnSelectDragonResponse. IncreaseLogicSeq then moves the local sequence forward,
        /// so the server's next sequence stays inside the range CheckNeedRevertGame accepts.
        /// </summary>
        internal void RequestSelectDragon(string wildName)
        {
            if (!_bIsMyPlayNow) return;

            CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON req = new CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON();
            req.SelectWildName = wildName;
            string jsonStr = JsonUtility.ToJson(req);
            int sub = 6;//CMD_GAME_MESSAGE subcmd
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, sub, jsonStr);
            IncreaseLogicSeq();

        }


        #region Button Event Logic

        /// <summary>
        /// Maps reel states to spin-button states. None clears bHaveWhirlScrolling and resets the
        /// buttons. Scrolling and Settlement both set the flag and show the matching stop state.
        /// Any other status leaves everything as it is.
        /// </summary>
        private void OnScrollStatusChange(UIGame17ScrollWhirlScp.a status)
        {
            if (status == UIGame17ScrollWhirlScp.a.None)
            {
                bHaveWhirlScrolling = false;
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.Defalut);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.Defalut);
                }
            }
            else if (status == UIGame17ScrollWhirlScp.a.Scrolling)
            {// 正在滚动
                bHaveWhirlScrolling = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopScroll);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopScroll);
                }
            }
            else if (status == UIGame17ScrollWhirlScp.a.Settlement)
            {//结算
                bHaveWhirlScrolling = true;
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopSettlement);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopSettlement);
                }
            }
        }

        /// <summary>
        /// Each call starts a new ifp coroutine and does not stop earlier ones, unlike the
        /// coroutine starters that keep a handle.
        /// </summary>
        private void StartRefreshTotalbet()
        {
            StartCoroutine(ifp());
        }

        /// <summary>
        /// The request is sent with default field values, so the sub-command 12 itself carries the
        /// meaning. It is sent only while it is this player's turn.
        /// </summary>
        internal void RequestSetAuto()
        {
            if (!_bIsMyPlayNow) return;

            CS_SUBS_SET_AUTO_TIMES req = new CS_SUBS_SET_AUTO_TIMES();
            string jsonStr = JsonUtility.ToJson(req);
            int sub = 12;//CMD_GAME_MESSAGE subcmd
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, sub, jsonStr);
            IncreaseLogicSeq();

            return;
        }

        /// <summary>
        /// Unlike RequestSetAuto, this checks neither _bIsMyPlayNow nor moves the logic sequence
        /// forward. It sends sub 19, the same code DispatchGameMessage sends to
        /// GambleLeaveCoroutine.
        /// </summary>
        internal void RequestCancelAuto()
        {
            CS_SUBS_SET_AUTO_TIMES req = new CS_SUBS_SET_AUTO_TIMES();
            string jsonStr = JsonUtility.ToJson(req);
            int sub = 19;//CMD_GAME_MESSAGE subcmd
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, sub, jsonStr);
        }

        /// <summary>
        /// Closes the page that PopGambleRoot opened with PageManager.vd and clears both
        /// references, so the next PopGambleRoot builds a new page instead of reactivating the old
        /// one. The total bet is refreshed whether or not a page was open.
        /// </summary>
        internal void HideChouma_CB()
        {
            if (m_GambleRoot != null)
            {
                PageManager.bas(PageManager.vd);
                m_GambleRoot = null;
                m_GambleScp = null;
            }
            RefreshGameTotalbet();
        }

        /// <summary>
        /// Starts true and is replaced by ApplyGameStart, the select-dragon handlers and
        /// OnRequestTurnOverFreeGame with the server's bOpenGamble.
        /// </summary>
        private bool _bOpenGamble = true;

        internal bool IfOpenGamble
        {
            get
            {
                return _bOpenGamble;
            }
        }

        internal bool curPlayNow
        {
            get
            {
                return _bIsMyPlayNow;
            }
        }

        /// <summary>
        /// If a gamble page already exists, it is only reactivated, and winHide, onlyJoined and
        /// RequestSetAuto are not run again. The setup calls run only when baw returns a new
        /// object.
        /// </summary>
        internal void PopGambleRoot()
        {
            if (m_GambleRoot != null)
            {
                m_GambleRoot.SetActive(true);
                return;
            }

            m_GambleRoot = PageManager.baw(PageManager.vd, mr.xi);
            if (m_GambleRoot != null)
            {
                m_GambleScp = m_GambleRoot.GetComponent<UIGame17Gamble>();
                m_GambleScp.winHide();
                m_GambleScp.onlyJoined(_bIsMyPlayNow);
                // RequestSetAuto returns without sending when _bIsMyPlayNow is false, so
                // spectators open the page without a server request.
                RequestSetAuto();
            }

        }

        /// <summary>
        /// Has an effect only in the common-game state. Both buttons get the new auto status, and
        /// only LongStatus also starts a spin through SendGameStart.
        /// </summary>
        internal void OnSpinButtonStatus(UIGame17SpinButton.ClickStatus status)
        {
            if (_curGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (m_SpinButton != null)
                {
                    m_SpinButton.ChangeAutoSpinStatus(status);
                }
                if (m_SpinButtonV != null)
                {
                    m_SpinButtonV.ChangeAutoSpinStatus(status);
                }
                if (status == UIGame17SpinButton.ClickStatus.LongStatus)
                {
                    SendGameStart();
                }
            }
        }

        /// <summary>
        /// Returns true only if the player is playing, the state is Init or CommonGame, and the
        /// main reels report None. For example, CommonGame with reels in Settlement gives false.
        /// </summary>
        internal bool CanSpin()
        {
            bool bCanSpin = false;
            if (!curPlayNow) return false;

            if (CurGameStatus == GameState.enGameState_Init || CurGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.None)
                {
                    bCanSpin = true;
                }
            }
            return bCanSpin;
        }

        /// <summary>
        /// If auto-spin is running, not paused and has spins left, it is paused and the buttons
        /// show it as stopped. Otherwise only the auto menu is hidden. For example, _iAutoTimes 0
        /// leads to the hide branch.
        /// </summary>
        internal void OnStopAutoClick()
        {
            if (!_bIsAutoPasume && _iAutoTimes != 0)
            {
                PauseAuto();
                m_GameButtonScp.UpdateAutoButtons(false, _iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.UpdateAutoButtons(false, _iAutoTimes, false);
                }
            }
            else
            {
                m_GameButtonScp.OnButtonAutoMenuVisible(false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.OnButtonAutoMenuVisible(false);
                }
            }
        }


        #endregion

        #region Error Parameters

        // 最后一次消息的时间戳
        private long _lLastServerTimestamp = 0;

        /// <summary>
        /// Set to -1 when ApplyGameStart runs; -1 is the reset value.
        /// </summary>
        private float _fLocalResendOrRecetStartTime = -1f;

        /// <summary>
        /// Raised by IncreaseLogicSeq after each counted request. It is overwritten with the server
        /// value in CheckNeedRevertGame, set to -1 when a revert is sent, and compared in the room
        /// enter and reconnect handlers.
        /// </summary>
        private int m_iLogicSeq = 0;

        #endregion

        #region  Game Data

        /// <summary>
        /// Per-line bet, kept as iBet / 10, so fractional bets are possible.
        /// </summary>
        private float _iBetCount;
        /// <summary>
        /// Starts at 30 until ApplyGameStart copies iLineCnt. OnSelectDragonResponse uses whatever
        /// value is current when it shows the per-line bet.
        /// </summary>
        private int _iLineCount = 30;
        private int lineNume = 1;
        #endregion


        #region Auto
        private int _iAutoTimes = 0;
        private int _iFreeTimes = 0;
        private bool _bIsAuto = false;

        // 总赢取数
        private long _lCurTotalWin = 0;
        int[] _iBetAray;

        float _roomType = 1;

        [Header("Auto time")]
        float _fAutoNextTime = 0;

        private bool _bIsAutoPasume = false;

        /// <summary>
        /// A count of zero or below turns auto off and stores 0, so negative server values do not
        /// stay in _iAutoTimes. For example, 10 sets auto on with 10 spins left.
        /// </summary>
        private void SetAutoBool(int a)
        {
            if (a <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = a;
                Debug.Log(mr.bed(4, "change auto bool to true" + _iAutoTimes.ToString()));
            }
        }

        /// <summary>
        /// Clears the pause flag before UpdateAutoNextTime schedules the next auto spin, with bNow
        /// passed on.
        /// </summary>
        private void ResumeAuto(bool bNow)
        {
            _bIsAutoPasume = false;
            UpdateAutoNextTime(bNow);
        }
        #endregion


        #region Smalll Game

        // 是否免费游戏将会中奖，不指免费游戏是否已经开始
        [Header("free game")]
        bool _bIsFreeGameWill = false;
        bool _bIsFreeGameAdd = false;

        /// <summary>
        /// Kept so StartFreeGameTrigger can stop the running trigger coroutine before starting
        /// another, which leaves at most one running through this handle.
        /// </summary>
        Coroutine _freeGameTriggerCor;
        Coroutine _freeGameWinCor;

        /// <summary>
        /// Set to 0 by every ApplyGameStart and shown, after scaling, by the select-dragon
        /// handlers.
        /// </summary>
        long _lFreeGameTotalWin = 0;

        // 免费游戏剩余次数，当前可用次数
        int _iFreeGameAllowTimes = 0;

        Coroutine _freeGameShowLianhuaCor;

        #endregion

        #region Jackpot

        [Header("jackpot")]
        //是否JACKPOTS将会中奖，不指JACKPOTS是否已经开始
        bool _bIsJackpotWIll = false;

        Coroutine _jackpotTriggerCor;
        Coroutine _jackpotWinCor;
        #endregion

        /// <summary>
        /// Starts as Init. OnSpinButtonStatus checks it directly for the common-game state.
        /// </summary>
        GameState _curGameStatus = GameState.enGameState_Init;
        PlayerState _curPlayerStatus = PlayerState.enPlayerState_Init;

        /// <summary>
        /// Static, and set to null in OnDestroy.
        /// </summary>
        private static UIGame17Root _instance = null;

        /// <summary>
        /// GetInstanceWithoutCreate is used so that destroying this screen never creates the event
        /// or lobby singletons. Event ids 9 and 14 are the ones whose handlers are OnGameMessage
        /// and OnRoomReconnect. Every reel event is detached with the same method that is attached
        /// to it, or the removal has no effect.
        /// </summary>
        private void OnDestroy()
        {
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= OnWhrillEnd;
            }
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, OnGameMessage);
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, OnRoomReconnect);
            }
            _gTuichuBox = null;
            _instance = null;
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
                m_ScrollWhirlScp.onRedBagFlyEvent -= m_try_win_lian_hua;
                m_ScrollWhirlScp.onPlayRechargedEvent -= RecvPlayRechargedMesFromSrollWhirlScp;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayFrameAnimation;
                m_ScrollWhirlScp.onPlaySound -= PlayEffectAudio;
                m_ScrollWhirlScp.onPlayLianhuaEvent -= ShowLianhua;
                m_ScrollWhirlScp.onSetLianhuaValueEvent -= SetLianhuaTime;
                m_ScrollWhirlScp.onStopFrameAniEvent -= StopFrameAni;
            }
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent -= OnPlayScrollAniV;
            }
            _sKnickReason = null;
        }

        /// <summary>
        /// Calls bfwx before the state change, the same order the server handlers use.
        /// </summary>
        internal void SwitchToCommonGame()
        {
            bfwx();
            SwitchGameState(GameState.enGameState_In_CommonGame);
        }

        /// <summary>
        /// A null card sequence drops the whole message. Otherwise auto is paused before the state
        /// changes to card turnover, so no auto spin starts during the jackpot round, and the card
        /// values go to both jackpot views.
        /// </summary>
        private void OnSmallGameStart(Dragons5Proto.SC_SUBS_GAME_START_JACKPOT rsp)
        {
            if (rsp.showDragonSeq == null) return;
            bfwx();
            PauseAuto();
            SwitchGameState(GameState.enGameState_In_TURNOVER_DRAGON);

            m_JackpotScp.SetJackpotValues(rsp.showDragonSeq);

            if(m_JackpotScpV != null) {
                m_JackpotScpV.SetJackpotValues(rsp.showDragonSeq);
            }
        }

        /// <summary>
        /// posY is always 0. The return value only says whether the request was sent, not whether
        /// the server accepted it: false when it is not this player's turn.
        /// </summary>
        internal bool RequestTurnOverFreeGame(int index, int posX)
        {
            if (!_bIsMyPlayNow) return false;

            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON req = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            req.dragonSeqIndex = index;
            req.posX = posX;
            req.posY = 0;
            string jsonStr = JsonUtility.ToJson(req);
            int sub = 5;//CMD_GAME_MESSAGE subcmd
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, sub, jsonStr);
            IncreaseLogicSeq();

            return true;
        }

        internal void StopFrameAni()
        {
            if (m_FrameAniScp != null)
                m_FrameAniScp.StopAll();
            if (m_FrameAniScpV != null)
                m_FrameAniScpV.StopAll();
        }

        /// <summary>
        /// Returns false when no second animator is set, or when PlayIconAnimation reports it did
        /// not play.
        /// </summary>
        internal bool OnPlayScrollAniV(int index, UIGame17FrameAnimation.IconType aniType)
        {
            bool bPlayed = false;
            if (m_FrameAniScpV != null)
            {
                bPlayed = m_FrameAniScpV.PlayIconAnimation(index, aniType);
            }
            return bPlayed;
        }

        /// <summary>
        /// Refreshes the total bet each time the component is enabled, not only the first time.
        /// </summary>
        private void OnEnable()
        {
            RefreshGameTotalbet();
        }

        private void RefreshGameTotalbet()
        {
            StartCoroutine(ifp());
        }

        /// <summary>
        /// The page object and its UITipsPage component are both null-checked. The text is passed
        /// with 1f as its second argument.
        /// </summary>
        internal void ShowTips(string tips)
        {
            GameObject tipsGo = PageManager.bax(PageManager.zx(), false);
            if (tipsGo != null)
            {
                UITipsPage tipsPage = tipsGo.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    tipsPage.SetContent(tips, 1f);
                }
            }
        }

        /// <summary>
        /// Applies a spin result. The chips are set to the server value, free-game totals are
        /// cleared, the bet and lines are stored, and the bet is taken off the shown chips. Then
        /// the same board and win lines go to both reel sets, auto state is updated from the
        /// server, and a per-line text is built. bResend marks a replayed message.
        /// </summary>
        private void ApplyGameStart(Dragons5Proto.SC_SUBS_GAME_START rsp, bool bResend)
        {
            m_PlayerInfoScp.SetServerChipsCount(rsp.curJetton);
            _lFreeGameTotalWin = 0L;
            idb(string.Empty);
            _fLocalResendOrRecetStartTime = -1f;
            // A resent message leaves the last server timestamp unchanged, so a replay does not
            // move it.
            if (!bResend)
            {
                _lLastServerTimestamp = rsp.timestamp;
            }
            bfwx();
            _iBetCount = rsp.iBet / 10f;
            _iLineCount = rsp.iLineCnt;
            _lCurTotalWin = rsp.iTotalWinScore;
            m_GameTextScp.ShowGameTotalWin(0L);
            SwitchGameState(GameState.enGameState_In_CommonGame);
            UpdateJackpotPool(rsp.GrandScore, rsp.MajorScore, rsp.MinorScore, rsp.MiniScore, true);
            // For example, a per-line bet of 5.0 and 30 lines show a total bet of 150.
            m_GameTextScp.ShowGameTotalBet(Convert.ToInt64(_iBetCount * _iLineCount));
            // The chips removed are the total bet times GetRoomTypeValue. For example, 150 with a
            // room value of 100 removes 15000.
            m_PlayerInfoScp.ReduceChips(Convert.ToInt64(_iBetCount * _iLineCount * GetRoomTypeValue()));

            // The grid is built once and the same array is given to both reel sets. Each set gets
            // iii, then iij, then iih, in that order.
            string[,] board = BuildSymbolGrid(rsp.iLineBolck);
            m_ScrollWhirlScp.iii(board, false);
            m_ScrollWhirlScp.iij(rsp.winPayLineInfo, _lCurTotalWin);
            m_ScrollWhirlScp.iih(rsp.timestamp);
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.iii(board, false);
                m_ScrollWhirlScpV.iij(rsp.winPayLineInfo, _lCurTotalWin);
                m_ScrollWhirlScpV.iih(rsp.timestamp);
            }

            _bIsJackpotWIll = rsp.bHaveJackPot;
            _bIsFreeGameWill = rsp.bHaveSmallGame;
            // A pending free game pauses auto before SetAutoBool stores the server count. The
            // buttons then show auto as running only when it is on and not paused.
            if (_bIsFreeGameWill)
            {
                PauseAuto();
            }

            SetAutoBool(rsp.autoTimes);
            m_GameButtonScp.UpdateAutoButtons(_bIsAuto && !_bIsAutoPasume, rsp.autoTimes, true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.UpdateAutoButtons(_bIsAuto && !_bIsAutoPasume, rsp.autoTimes, true);
            }

            m_GameTextScp.ShowGameUniqueId(rsp.periode.ToString());
            m_GameTextScp.SetJackpotUniqueId(rsp.periode.ToString());
            _bOpenGamble = rsp.bOpenGamble;

            // One block is added for each winning line. Odds are winScore times SelectMultiplier,
            // and the win total also multiplies by BetCount. For example, winScore 5, multiplier 2
            // and BetCount 1.5 give odds 10 and a total of 15.
            if (rsp.winPayLineInfo != null)
            {
                string detail = string.Empty;
                for (int i = 0; i < rsp.winPayLineInfo.Length; i++)
                {
                    detail = detail + "Periode : " + rsp.periode.ToString() + "\n";
                    detail = detail + "Line : " + rsp.winPayLineInfo[i].iLineNum.ToString() + "\n";
                    detail = detail + "combination : " + rsp.winPayLineInfo[i].WinSymbol.ToString() + "\n";
                    detail = detail + "Bet amount : " + BetCount.ToString() + "\n";
                    detail = detail + "Odds : " + (rsp.winPayLineInfo[i].winScore * rsp.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    detail = detail + "Win total : " + (rsp.winPayLineInfo[i].winScore * rsp.winPayLineInfo[i].SelectMultiplier * BetCount).ToString() + "\n";
                    detail += "......................................\n";
                }
                m_GameTextScp.ShowSpecialWinText(detail);
            }
        }

        /// <summary>
        /// Stops the previous trigger coroutine before starting a new one, so a repeated trigger
        /// replaces the old animation instead of running next to it.
        /// </summary>
        private void StartFreeGameTrigger(bool bShow)
        {
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = StartCoroutine(enFreeGame_RateChanged(bShow));
        }

        /// <summary>
        /// Accepts a server sequence equal to the local one or one or two ahead of it. For example,
        /// local 7 accepts 7, 8 or 9 and stores it, while 6 or 10 causes a revert. The revert sets
        /// the local value to -1, pushes the heartbeat timer 2 seconds ahead and returns true.
        /// After that, only -1, 0 or 1 pass without another revert.
        /// </summary>
        private bool CheckNeedRevertGame(int logicSeq)
        {
            Debug.LogError("ISEQ:" + logicSeq + ":" + m_iLogicSeq);
            if (m_iLogicSeq != logicSeq && m_iLogicSeq != logicSeq - 1 && m_iLogicSeq != logicSeq - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + logicSeq + ":" + m_iLogicSeq);
                m_iLogicSeq = -1;
                NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetWorkManager.SendRevertGame();
                return true;
            }
            m_iLogicSeq = logicSeq;
            return false;
        }

        /// <summary>
        /// The type check needs the exact CommandPacket type, so other body types are ignored.
        /// Packets for which IsWinSeqMatched returns true are dropped. The rest go to dispatch as
        /// new messages, not resends.
        /// </summary>
        private void OnGameMessage(int eventId, object msgBody)
        {
            if (msgBody.GetType() != typeof(CommandPacket)) return;

            CommandPacket msg = (CommandPacket)msgBody;
            if (IsWinSeqMatched(msg)) return;

            DispatchGameMessage(msg, false);
        }

        /// <summary>
        /// Stops any running ScrollGamble coroutine before starting a new one.
        /// </summary>
        private void StartGambleLeave()
        {
            if (_gambleLeaveCor != null)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            _gambleLeaveCor = StartCoroutine(ScrollGamble());
        }

        //////////////////Jackpot//////////////////
        private void OnRequestTurnOverFreeGame(Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON rsp)
        {
            // Reply to sub 5. The card is flipped on both views and the chips are set to the
            // server value. On an award, the win type is marked and the win goes through
            // OnScrollWin, the same path as reel wins. Without an award, the shown chips are set
            // to the server value with false passed in.
            m_JackpotScp.TurnCard(rsp.posX, rsp.dragonSeqIndex, rsp.dragon);

            if (m_JackpotScpV != null) {
                m_JackpotScpV.TurnCard(rsp.posX, rsp.dragonSeqIndex, rsp.dragon);
            }

            m_PlayerInfoScp.SetServerChipsCount(rsp.curJetton);
            if (rsp.bAward)
            {
                m_JackpotScp.SetWinType(rsp.JackPotDragon);
                if(m_JackpotScpV != null) {
                    m_JackpotScpV.SetWinType(rsp.JackPotDragon);
                }

                OnScrollWin(rsp.totalWin, rsp.jackPotScore);
            }
            else
            {
                m_PlayerInfoScp.SetChipsToServerValue(false);
            }

            _bOpenGamble = rsp.bOpenGamble;
        }

        /// <summary>
        /// Plays the coin sound once and the coin animation on each animator that is set.
        /// PlayCoinsRainingAni does exactly the same.
        /// </summary>
        private void PlayCoinsRaining()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_COINS_RAINING));
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayWinCoins();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayWinCoins();
            }
        }

        private void PlayCoinsRainingAni()
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_COINS_RAINING));
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayWinCoins();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayWinCoins();
            }
        }

        /// <summary>
        /// Picks a handler by msg.nc, and each code reads its own payload field of the packet.
        /// bResend is passed only to codes 1 and 2. Codes without a case, such as 7, 9 or 11, are
        /// ignored without any effect.
        /// </summary>
        private void DispatchGameMessage(CommandPacket msg, bool bResend)
        {
            switch (msg.nc)
            {
                case 1:
                    OnGameStart(msg.nv, bResend);
                    break;
                case 2:
                    startGameWithInLocalData(msg.pc, bResend);
                    break;
                case 3:
                    m_updateJackpotPoolView(msg.pd);
                    break;
                case 4:
                    OnStartJackpot(msg.pe);
                    break;
                case 5:
                    OnRequestTurnOverFreeGame(msg.pf);
                    break;
                case 6:
                    OnSelectDragonResponse(msg.pg);
                    break;
                case 8:
                    OnPlayerLeave(msg.ot);
                    break;
                case 10:
                    OnBetChanged(msg.ph);
                    break;
                case 12:
                    ieh(msg.pi);
                    break;
                case 13:
                    HandleGambleSelect(msg.pj);
                    break;
                case 14:
                    OnGambleCloseWindow();
                    break;
                case 15:
                    OnSetAutoTimesResponse(msg.pk);
                    break;
                case 18:
                    UpdateBalance(msg.nt);
                    break;
                case 19:
                    GambleLeaveCoroutine();
                    break;
            }
        }

        /// <summary>
        /// Unlike ApplyGameStart, the buttons show _bIsAuto without checking the pause flag.
        /// ResumeAuto(true) then clears the pause, so a server answer here always restarts the auto
        /// timing.
        /// </summary>
        private void OnSetAutoTimesResponse(Dragons5Proto.SC_SUBS_SET_AUTO_TIMES rsp)
        {
            SetAutoBool(rsp.autoTimes);
            m_GameButtonScp.UpdateAutoButtons(_bIsAuto, rsp.autoTimes, false);
            m_GameButtonScp.OnButtonAutoMenuVisible(true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, rsp.autoTimes, false);
                m_GameButtonScpV.OnButtonAutoMenuVisible(true);
            }
            ResumeAuto(true);
        }

        /// <summary>
        /// Stops any running award coroutine so only one jackpot award effect plays through this
        /// handle.
        /// </summary>
        private void StartJackpotWin(long totalWin, long jackpotScore)
        {
            if (_jackpotWinCor != null)
            {
                StopCoroutine(_jackpotWinCor);
            }
            _jackpotWinCor = StartCoroutine(OpenJackpotWardEffect(totalWin, jackpotScore));
        }

        /// <summary>
        /// The sound plays only if result is a whole number from 0 to 4. For example, "3" plays it,
        /// while "5", "-1" or "x" play nothing.
        /// </summary>
        internal void PlayGambleWinSound(string result)
        {
            int index = -1;
            if (int.TryParse(result, out index) && 0 <= index && index <= 4)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_WIN));
            }
        }

        #region rule

        /// <summary>
        /// Closes the page with PageManager.vb and clears the reference only if a rule page is
        /// stored.
        /// </summary>
        internal void HideRule_CB()
        {
            if (m_RuleRoot != null)
            {
                PageManager.bas(PageManager.vb);
                m_RuleRoot = null;
            }
        }

        #endregion

        /// <summary>
        /// Holds the exit confirmation box. It is cleared when the player cancels and in OnDestroy.
        /// </summary>
        private GameObject _gTuichuBox;

        /// <summary>
        /// OK returns to the lobby. Any other result closes the box page and clears its reference,
        /// so a new box can be opened later.
        /// </summary>
        private void ProcessExitGameCallback(MessageBoxResult result)
        {
            if (result == MessageBoxResult.OK)
            {
                ReturnToLobby();
            }
            else
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
        }

        // 强制踢人的理由
        private bool _bKnickFromServerForGetoutAfterScroll = false;
        /// <summary>
        /// Set to null in OnDestroy.
        /// </summary>
        string _sKnickReason = null;

        float _fUpdateJackpotPoolTime = 0.0f;
        int colIndex = 0;

        /// <summary>
        /// On a reconnect whose stored sequence is nonzero and equal to the local one, the current
        /// screen is kept. Every other case rebuilds the room. For example, local 12 with server 12
        /// returns early, while server 0 or 11 calls InitRoom. A fresh enter without reconnect
        /// always calls InitRoom.
        /// </summary>
        private void OnRoomReconnect(int eventId, object msgBody)
        {
            ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (roomEnterBody == null) return;

            if (roomEnterBody.isReconnect)
            {
                ClientProto.FixRoomInfo roomInfo = roomEnterBody.roomInfo;
                var privateInfo = JsonUtility.FromJson<Dragons5Proto.TableInfo>(roomInfo.fixRoomPrivate);
                if (privateInfo.logicSeq != 0 && privateInfo.logicSeq == m_iLogicSeq)
                {
                    return;
                }
            }
            InitRoom();
        }

        /// <summary>
        /// Uses the same test as OnRoomReconnect: a matching nonzero sequence on reconnect keeps
        /// the screen, and any other case calls InitRoom.
        /// </summary>
        private void OnRoomEnterNotify(int eventId, object msgBody)
        {
            ClientProto.SC_CMD_ROOM_ENTER_body roomEnterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (roomEnterBody == null) return;

            if (roomEnterBody.isReconnect)
            {
                ClientProto.FixRoomInfo roomInfo = roomEnterBody.roomInfo;
                var privateInfo = JsonUtility.FromJson<Dragons5Proto.TableInfo>(roomInfo.fixRoomPrivate);
                if (privateInfo.logicSeq != 0 && privateInfo.logicSeq == m_iLogicSeq)
                {
                    return;
                }
            }
            InitRoom();
        }
    }
}
