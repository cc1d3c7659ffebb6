/*
 * Drives a reel game screen. MyStart wires the inspector-assigned components (the V-suffixed
 * fields are vertical-layout twins), registers GetLogicSeq with the network layer and subscribes
 * to reel events and global notifications 9 and 14. Server sub-commands reach DispatchCommand in
 * one of two ways: live CommandPacket objects come through OnGlobalCommand with isRestoreState
 * false, and a replayed last message comes through HandleServerMessage as JSON with isRestoreState
 * true. The handlers share the spin, auto-play, free-game, jackpot and gamble fields declared
 * here. Many calls go to both the horizontal component and its V twin, each behind its own null
 * check.
 */
using System;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using Evrolia;

namespace CyroZo
{
    internal sealed partial class UICyroZoRoot : MonoBehaviour
    {
        /// <summary>
        /// MyStart subscribes OnWhirlStatusUpdate to this component's onWhirlChange, but only when
        /// the field is assigned.
        /// </summary>
        [SerializeField]
        private UIWhirlScp m_WhrilScp;
        [SerializeField, Space(10)]
        private UICyroZoPlayerInfo m_PlayerInfoScp;
        [SerializeField]
        private UICyroZoButton m_GameButtonScp;
        /// <summary>
        /// Horizontal reel controller. Its CurWhirlStatus selects the branch in UpdateScrollState
        /// and is read before any null check, and MyStart calls its MyStart unguarded, so this
        /// field must be assigned.
        /// </summary>
        [SerializeField]
        private UICyroZoScrollWhirlScp m_ScrollWhirlScp;
        [SerializeField]
        private UICyroZoText m_GameTextScp;

        /// <summary>
        /// Vertical reel twin. ApplyGameStart gives it the same grid, pay lines and spin call as
        /// m_ScrollWhirlScp, but MyStart hooks only its onPlayScrollAniEvent.
        /// </summary>
        [SerializeField, Space(5)]
        private UICyroZoScrollWhirlScp m_ScrollWhirlScpV;

        [Header("Main Game"), SerializeField, Space(10)]
        private GameObject m_MainGameRoot;
        [SerializeField]
        private GameObject m_MainGameRootV;
        [Header("Free Game"), SerializeField, Space(10)]
        private GameObject m_FreeGameRoot;
        [SerializeField]
        private GameObject m_FreeWinRoot;
        [SerializeField]
        private GameObject m_FreeMuliteRoot;
        [SerializeField]
        private GameObject m_FreeLianhuaRoot;
        [SerializeField, Space(5)]
        private GameObject m_FreeGameRootV;
        [SerializeField]
        private GameObject m_FreeWinRootV;
        [SerializeField]
        private GameObject m_FreeMuliteRootV;
        [SerializeField]
        private GameObject m_FreeLianhuaRootV;
        [Header("jackpot"), SerializeField, Space(10)]
        private GameObject m_JackpotRoot;
        [SerializeField]
        private UICyroZoJackpot m_JackpotScp;

        private int unusedCounter;
        /// <summary>
        /// Backing field for GameId. MyStart sets it to "17", and HandleServerMessage drops any
        /// message whose gameid differs from it.
        /// </summary>
        private string gameId;
        private string resultText;

        [Header("Audience not have"), SerializeField, Space(10)]
        private GameObject m_PlayerHaveMainGameBetRoot;
        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRoot;
        [SerializeField]
        private GameObject m_ViewRootGo;

        [SerializeField, Space(5)]
        private GameObject m_PlayerHaveMainGameBetRootV;
        [SerializeField]
        private GameObject m_PlayerHaveFreeGameRootV;
        [SerializeField]
        private GameObject m_ViewRootGoV;
        [Header("Animation"), SerializeField, Space(10)]
        private UICyroZoFrameAnimation m_FrameAniScp;
        [SerializeField]
        private UICyroZoFrameAnimation m_FrameAniScpV;

        [Header("Specail for Lianhua"), SerializeField, Space(10)]
        private Image m_LianhuaChar;
        [SerializeField]
        private Image m_LianhuaCharV;
        [SerializeField]
        private Sprite m_PlusSpt;
        [SerializeField]
        private Sprite m_MultSpt;

        /// <summary>
        /// Passed to every SetSpin call except the one in UpdateScrollState. Also exposed as
        /// IsMyPlayNow, which decides whether UpdateScrollState quits auto-play during scrolling.
        /// </summary>
        private bool _bIsMyPlayNow;
        private bool _bIsWhirlingNow;
        /// <summary>
        /// Updated only from live SUBS_GAME_START packets. Restored ones leave it unchanged.
        /// </summary>
        private long _lLastServerTimestamp;
        /// <summary>
        /// Holds data.iBet / 10f. For example, iBet 50 gives 5.0. The total bet is _iBetCount *
        /// _iLineCount, so 5.0 * 25 gives 125. Chip movements also multiply by GetRoomType().
        /// </summary>
        private float _iBetCount;
        private int _iAutoTimes;
        private int _iFreeTimes;
        private bool _bIsAuto;
        private bool _bIsTurbo;
        private long _lCurTotalWin;
        private int[] _iBetAray;

        [Header("Auto time")]
        private float _fAutoNextTime;
        /// <summary>
        /// Set together with _fAutoNextTime = -1f by SetAutoPause, which ApplyGameStart calls when
        /// the spin reports a small game.
        /// </summary>
        private bool _bIsAutoPasume;//auto is paused

        [Header("free game")]
        private bool _bIsFreeGameWill = false;
        private bool _bIsFreeGameAdd = false;
        /// <summary>
        /// The free-game, lianhua and gamble-leave coroutine handles are stopped and set to null in
        /// ResetGameCoroutines.
        /// </summary>
        private Coroutine _freeGameTriggerCor;
        private Coroutine _freeGameWinCor;
        private long _lFreeGameTotalWin;
        /// <summary>
        /// Passed to PlayTankStatus only when the dragon select page is loaded fresh, not when a
        /// cached page is reactivated.
        /// </summary>
        private int _iFreeGameAllowTimes;
        private Coroutine _freeGameShowLianhuaCor;

        [Header("jackpot")]
        private bool _bIsJackpotWIll = false;
        /// <summary>
        /// StartJackpotTrigger and StartJackpotWin stop the previous handle before starting a new
        /// one, so at most one of each runs. ResetGameCoroutines stops both without clearing these
        /// fields.
        /// </summary>
        private Coroutine _jackpotTriggerCor;
        private Coroutine _jackpotWinCor;

        [Header("Gamble")]
        private GameObject m_GambleRoot;
        private UICyroZoGamble m_GambleScp;
        private long _lGambleAmount;
        private Coroutine _gambleLeaveCor;

        [Header("Choice Dragon page")]
        private UICyroZoChoiceDragonPage m_SelectDragonPage;
        private GameObject m_SelectDragonRoot;

        [Header("Rule")]
        private GameObject m_RuleRoot;

        private GameObject _gTuichuBox;
        private bool _bKnickFromServerForGetoutAfterScroll;
        /// <summary>
        /// Localization key. ReturnToLobby translates it and hands it to the lobby as the reason
        /// for going back.
        /// </summary>
        private string _sKnickReason;
        private float _fUpdateJackpotPoolTime = 0f;

        int colIndex;

        /// <summary>
        /// Reactivates a cached page root if one exists. Otherwise it loads the page through
        /// PageManager.baq and caches the root. It returns true on reactivation, or when a freshly
        /// loaded root has a UICyroZoChoiceDragonPage and PlayTankStatus was called. If the root
        /// loads without that component, it returns false, but the root stays cached, so the next
        /// call reactivates it and returns true.
        /// </summary>
        internal bool TryOpenDragonSelect()
        {
            if (null != m_SelectDragonRoot)
            {
                m_SelectDragonRoot.SetActive(true);
                return true;
            }
            m_SelectDragonRoot = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 0);
            if (null != m_SelectDragonRoot)
            {
                m_SelectDragonPage = m_SelectDragonRoot.GetComponent<UICyroZoChoiceDragonPage>();
                if (null != m_SelectDragonPage)
                {
                    m_SelectDragonPage.PlayTankStatus(_iFreeGameAllowTimes);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ends the tweens on both frame animators, skipping whichever is unassigned.
        /// </summary>
        internal void HaltFrameAnimations()
        {
            if (null != m_FrameAniScp)
            {
                m_FrameAniScp.EndTween();
            }
            if (null != m_FrameAniScpV)
            {
                m_FrameAniScpV.EndTween();
            }

        }
        /// <summary>
        /// Only ApplyGameStart calls this, when the incoming spin has bHaveSmallGame set.
        /// </summary>
        private void SetAutoPause()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1f;
        }
        /// <summary>
        /// Acts on the horizontal reel status. When idle during the common game, it tries a local
        /// start and refreshes the spin button on success. While scrolling, it shows the scroll win
        /// on both reels. At ScrollEnd, it skips the reel animation. At Settlement, it ends the
        /// frame tweens and then skips the reel animation.
        /// </summary>
        internal void UpdateScrollState()
        {
            if (UICyroZoScrollWhirlScp.enScrollStatus.None == m_ScrollWhirlScp.CurWhirlStatus && GameState.enGameState_In_CommonGame == GetGameStatus())
            {
                if (TryLocalStartButtonBegin())
                {
                    // Refreshes the button only when TryLocalStartButtonBegin reports success,
                    // passing false for the my-play flag.
                    m_GameButtonScp.SetSpin(false, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Scrolling)
            {
                if (null != m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.MyShowScrollWin();
                }
                if (null != m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.MyShowScrollWin();
                }
                // Auto-play is quit only for the player's own spin. When watching someone else's
                // spin, the reels just show the win.
                if (IsMyPlayNow)
                {
                    QuitAuto_DiffieAuto();
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.ScrollEnd)
            {
                if (null != m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.MySkipScrollAni();
                }
                if (null != m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.MySkipScrollAni();
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Settlement)
            {
                // In settlement, the frame tweens are ended before the reels skip, so both
                // animation layers stop in the same call.
                if (null != m_FrameAniScp)
                {
                    m_FrameAniScp.EndTween();
                }
                if (null != m_FrameAniScpV)
                {
                    m_FrameAniScpV.EndTween();
                }
                if (null != m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.MySkipScrollAni();
                }
                if (null != m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.MySkipScrollAni();
                }
            }
        }

        private string GameId
        {
            get { return gameId; }
            set { gameId = value; }
        }

        /// <summary>
        /// Calls OnAniReset on each assigned frame animator. The stop methods above call EndTween
        /// instead.
        /// </summary>
        private void ResumeFrameAnimations()
        {
            if (null != m_FrameAniScp)
            {
                m_FrameAniScp.OnAniReset();
            }
            if (null != m_FrameAniScpV)
            {
                m_FrameAniScpV.OnAniReset();
            }
        }
        private void SetResultText(string text)
        {
            resultText = text;
        }

        /// <summary>
        /// Read-only view of _curPlayerStatus. HandleServerMessage also checks it before replaying
        /// a dragon turnover.
        /// </summary>
        internal PlayerState PlayerStatus
        {
            get { return _curPlayerStatus; }
        }

        /// <summary>
        /// Acts only when the current state is named "CStateGame". It first switches to
        /// "CStateHome", then gives the lobby the localized _sKnickReason.
        /// </summary>
        private void ReturnToLobby()
        {
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(_sKnickReason));
            }
        }

        void OnEnable()
        {
        }

        /// <summary>
        /// Unloads the page through PageManager.bar and clears both cached references, so the next
        /// open call loads it fresh. Does nothing if the page was never opened.
        /// </summary>
        internal void CloseDragonSelect()
        {
            if (null != m_SelectDragonRoot)
            {
                PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 0);
                m_SelectDragonRoot = null;
                m_SelectDragonPage = null;
            }
        }

        /// <summary>
        /// Restores the last game message. It parses the outer SC_CMD_GAME_MESSAGE, parses
        /// msg.body.privatedata into the CommandPacket field that matches the sub-command, applies
        /// chip corrections and dispatches with isRestoreState true. The be flag stays true only
        /// for the cases that should reach DispatchCommand.
        /// </summary>
        private void HandleServerMessage(string content)
        {
            if (string.IsNullOrEmpty(content)) return;
            ClientProto.SC_CMD_GAME_MESSAGE msg = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(content);
            if (msg.gameid.CompareTo(GameId) != 0) return;
            try
            {
                CommandPacket uec;
                uec = new CommandPacket();
                uec.nc = msg.subcmd;
                bool be = true;
                switch ((Dragons5Proto.SubCmd)msg.subcmd)
                {
                    case Dragons5Proto.SubCmd.SUBS_GAME_START:
                        uec.nv = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START>(msg.body.privatedata);
                        // With neither a jackpot nor a small game pending, the pay lines are
                        // dropped. ApplyGameStart then builds no win-detail text and passes null
                        // lines to the reels.
                        if (!uec.nv.bHaveJackPot && !uec.nv.bHaveSmallGame)
                        {
                            uec.nv.winPayLineInfo = null;
                        }
                        // Adds back the bet and removes the recorded win before setting server
                        // chips, because ApplyGameStart deducts the bet again. This uses
                        // _iBetCount and _iLineCount as they stand before the dispatch, since
                        // ApplyGameStart sets them afterwards. For example, bet 5.0 * 25 lines *
                        // room type 1 adds 125, a win of 300 removes 300, and dispatch removes the
                        // 125 again.
                        m_PlayerInfoScp.AddChips(System.Convert.ToInt64(_iBetCount * _iLineCount * GetRoomType()));
                        m_PlayerInfoScp.ReduceChips(uec.nv.iTotalWinScore);
                        m_PlayerInfoScp.SetServerChips(uec.nv.curJetton);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                        uec.pc = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START>(msg.body.privatedata);
                        uec.pc.winPayLineInfo = null;

                        // The total-win text shows iTotalWinScore divided by the room type.
                        m_GameTextScp.SetTotalWinText(oj.bhsx(uec.pc.iTotalWinScore / GetRoomType()));
                        // When used free times equal total free times and fewer than one dragon
                        // selection remains, the packet is discarded, nothing is dispatched and
                        // the state returns to the common game. Otherwise the win is deducted from
                        // chips before dispatch.
                        if (uec.pc.curUseFreeTimes - uec.pc.curTotalFreeTimes == 0 && uec.pc.rmaindSelectDragonTimes < 1)
                        {
                            uec.pc = null;
                            be = false;
                            SetGameState(GameState.enGameState_In_CommonGame);
                        }
                        else
                        {
                            m_PlayerInfoScp.ReduceChips(uec.pc.iTotalWinScore);
                        }

                        break;
                    case Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:
                        uec.pd = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL>(msg.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                        uec.pe = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START_JACKPOT>(msg.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                        // A turnover replay is ignored, with no dispatch, unless the player is
                        // currently in the TurnOver_Dragon state.
                        if (_curPlayerStatus != PlayerState.enPlayerState_TurnOver_Dragon) return;
                        uec.pf = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(msg.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                        uec.pg = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(msg.body.privatedata);
                        // A positive remaining-selection count is raised by one before dispatch,
                        // so 2 becomes 3. A count of 0 stays 0.
                        if (uec.pg.rmaindSelectDragonTimes > 0)
                        {
                            uec.pg.rmaindSelectDragonTimes++;
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_LEAVE:
                        uec.ot = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_LEAVE>(msg.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                        uec.ph = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET>(msg.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_LINE:
                        // Line-change broadcasts are recognised but never dispatched on restore.
                        be = false;
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    // Gamble start and gamble select leave immediately. Close-window,
                    // refresh-balance, sub-command 19 and unknown ids are also never dispatched
                    // from this path.
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT:
                        return;
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                        be = false;
                        break;
                    case Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                        uec.pk = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_SET_AUTO_TIMES>(msg.body.privatedata);
                        break;
                    default:
                        be = false;
                        break;
                }
                if (be)
                {
                    DispatchCommand(uec, true);
                }
            }
            catch (Exception ex)
            {
                UnityEngine.Debug.LogError("reverce last command error! " + ex.Message + " " + msg.subcmd);
            }
        }

        /// <summary>
        /// Stops any running trigger coroutine first, so only one JackpotTriggerRoutine is active.
        /// </summary>
        private void StartJackpotTrigger(bool bIsIndividual)
        {
            if (null != _jackpotTriggerCor)
            {
                StopCoroutine(_jackpotTriggerCor);
            }
            _jackpotTriggerCor = StartCoroutine(JackpotTriggerRoutine(bIsIndividual));
        }
        private void OnWhirlStateChanged(UIWhirlScp.EN_WhirlForward whirlStatus)
        {
        }

        /// <summary>
        /// Moves the tracked sequence forward by one. CheckCommandSequence compares incoming
        /// sequence numbers against this value.
        /// </summary>
        private void AdvanceCommandIndex()
        {
            _iLogicSeq = _iLogicSeq + 1;
        }

        internal void StopFrameAnimations()
        {
            if (null != m_FrameAniScp)
            {
                m_FrameAniScp.EndTween();
            }
            if (null != m_FrameAniScpV)
            {
                m_FrameAniScpV.EndTween();
            }
        }

        /// <summary>
        /// Parses the turnover scene JSON, stores its total win and resets the jackpot win text to
        /// 0. It then reopens each already turned card at its posX, passing the number of turned
        /// cards. A null haveTurnOver reopens nothing.
        /// </summary>
        private void ApplyTurnOverDragons(string close)
        {
            Dragons5Proto.TurnOverDragon_Scene turnOverDragonInfo = JsonUtility.FromJson<Dragons5Proto.TurnOverDragon_Scene>(close);
            _lCurTotalWin = turnOverDragonInfo.totalWin;
            m_GameTextScp.SetJackpotTotalWinText(0);
            if (null != turnOverDragonInfo.haveTurnOver)
            {
                for (int i = 0; i < turnOverDragonInfo.haveTurnOver.Length; i++)
                {
                    m_JackpotScp.OpenCard(turnOverDragonInfo.haveTurnOver[i].posX, turnOverDragonInfo.haveTurnOver.Length, turnOverDragonInfo.haveTurnOver[i].Dragon);
                }
            }
        }

        /// <summary>
        /// Must run before messages are handled: it sets GameId and registers the sequence getter.
        /// m_GameButtonScp, both reel controllers and m_JackpotScp get MyStart without null checks,
        /// so all four must be assigned.
        /// </summary>
        internal void MyStart()
        {
            GameId = 17.ToString();
            Singleton<LocManager>.GetInstance().Init<FiveDragonNewLoc>();
            NetWorkManager.AddLogicSeqGetter(GetLogicSeq);
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_FiveDragonNew);
            Singleton<GameManager>.GetInstance().bfm(1017.ToString());
            Singleton<SoundManager>.GetInstance().addDicSound(mr.a.FiveDragonNew, typeof(SFXFiveDragon));
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_BG_DRAGON, true);

            _bKnickFromServerForGetoutAfterScroll = false;
            m_GameButtonScp.MyStart();
            // Hands the button its callbacks for the auto check, turbo toggle and auto-count
            // selection. Their state lives in this class.
            m_GameButtonScp.onAutoClickCheck = IsAutoPlaying;
            m_GameButtonScp.onTurboClick = ToggleTurbo;
            m_GameButtonScp.onAutoSelectClick = OnAutoSelectClick;
            m_ScrollWhirlScp.MyStart();
            m_ScrollWhirlScpV.MyStart();
            m_JackpotScp.MyStart();

            if (null != m_ScrollWhirlScp)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollWhirlStateChange;
                m_ScrollWhirlScp.onScrollWinEvent += OnScrollWin;
                m_ScrollWhirlScp.onRedBagFlyEvent += OnRedBagFly;
                m_ScrollWhirlScp.onPlayRechargedEvent += OnScrollingBg;
                m_ScrollWhirlScp.onPlayScrollAniEvent += TryPlayFrameAniMain;
                m_ScrollWhirlScp.onPlaySound += PlaySound;
                m_ScrollWhirlScp.onPlayLianhuaEvent += OnPlayLianhua;
                m_ScrollWhirlScp.onSetLianhuaValueEvent += OnSetLianhuaValue;
                m_ScrollWhirlScp.onStopFrameAniEvent += StopFrameAnimations;
            }

            if (null != m_ScrollWhirlScpV)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent += TryPlayFrameAniVertical;
            }

            // Pending lobby messages are cleared before the subscriptions to global notifications
            // 9 (OnGlobalCommand) and 14 (OnRoomEnterNotify) are added.
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGlobalCommand);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnRoomEnterNotify);
            CloseRulePage();
            InitRoom();
            // The win-detail text starts empty. ApplyGameStart fills it when a spin has pay lines.
            m_GameTextScp.SetSpecialTextForShowWin(string.Empty);
            if (null != m_WhrilScp)
            {
                m_WhrilScp.onWhirlChange += OnWhirlStatusUpdate;
            }
        }

        /// <summary>
        /// Opens the vertical auto-count selector and redraws the spin button from the current
        /// flags. It calls ResumeAutoPlay(false) only while auto times remain.
        /// </summary>
        internal void RefreshButtons()
        {
            m_GameButtonScp.OpenAutoSelectV(true);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            if (_iAutoTimes > 0)
            {
                ResumeAutoPlay(false);
            }
        }


        /// <summary>
        /// Restarts the delayed-win coroutine, stopping any earlier one, so only one win count-up
        /// runs.
        /// </summary>
        private void StartJackpotWin(long giftCount, long total)
        {
            if (null != _jackpotWinCor)
            {
                StopCoroutine(_jackpotWinCor);
            }
            _jackpotWinCor = StartCoroutine(CreateDelayedWinRoutine(giftCount, total));
        }


        /// <summary>
        /// Stores allPacketJetton as the server balance, then applies it to the display with false.
        /// </summary>
        private void ApplyBalanceRefresh(Dragons5Proto.SC_SUBS_REFRESH_BALANCE data)
        {
            m_PlayerInfoScp.SetServerChips(data.allPacketJetton);
            m_PlayerInfoScp.ApplyServerChips(false);
        }

        /// <summary>
        /// Loads the tips page through PageManager and shows the content with 1f as the second
        /// argument. A page or component that fails to load shows nothing.
        /// </summary>
        internal void ShowTip(string content)
        {
            GameObject go = PageManager.bax(PageManager.zx(), false);
            if (null != go)
            {
                UITipsPage script = go.GetComponent<UITipsPage>();
                if (null != script)
                {
                    script.SetContent(content, 1f);
                }
            }
        }

        internal int LineCount
        {
            get { return _iLineCount; }
        }

        /// <summary>
        /// Same outcome as TryOpenDragonSelect, written with early returns. A loaded root without
        /// the page component also stays cached here.
        /// </summary>
        internal bool OpenDragonSelectPage()
        {
            if (null != m_SelectDragonRoot)
            {
                m_SelectDragonRoot.SetActive(true);
                return true;
            }
            m_SelectDragonRoot = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 0);
            if (null == m_SelectDragonRoot)
            {
                return false;
            }
            m_SelectDragonPage = m_SelectDragonRoot.GetComponent<UICyroZoChoiceDragonPage>();
            if (null == m_SelectDragonPage)
            {
                return false;
            }
            m_SelectDragonPage.PlayTankStatus(_iFreeGameAllowTimes);
            return true;
        }

        /// <summary>
        /// Serializes an empty request and sends it as sub-command 18 under CMD_GAME_MESSAGE for
        /// this GameId. Replies dispatched as SUBS_REFRESH_BALANCE go to ApplyBalanceRefresh.
        /// </summary>
        internal void SendRefreshBalance()
        {
            Dragons5Proto.SC_SUBS_REFRESH_BALANCE request = new Dragons5Proto.SC_SUBS_REFRESH_BALANCE();
            string body = JsonUtility.ToJson(request);
            int subCmd = 18;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, body);
        }

        /// <summary>
        /// Runs at the start of every ApplyGameStart so that effects from the previous spin stop
        /// before the new spin's effects begin. It stops the free-game, lianhua, free-win and
        /// gamble coroutines and clears their handles. It also kills text tweens and gamble
        /// animations, stops jackpot coroutines and effects, ends both reels' scrolling, stops the
        /// dragon page movement and ends both frame tweens.
        /// </summary>
        private void ResetGameCoroutines()
        {
            if (null != _freeGameTriggerCor)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = null;
            if (null != _freeGameShowLianhuaCor)
            {
                StopCoroutine(_freeGameShowLianhuaCor);
            }
            _freeGameShowLianhuaCor = null;
            if (null != _freeGameWinCor)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = null;
            if (null != _gambleLeaveCor)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            _gambleLeaveCor = null;
            if (null != m_GameTextScp)
            {
                m_GameTextScp.KillAllTweener();
            }
            if (null != m_GambleScp)
            {
                m_GambleScp.ClearAni();
            }
            if (null != _jackpotTriggerCor)
            {
                StopCoroutine(_jackpotTriggerCor);
            }
            if (null != _jackpotWinCor)
            {
                StopCoroutine(_jackpotWinCor);
            }
            m_JackpotScp.StopEffects();
            if (null != m_ScrollWhirlScp)
            {
                m_ScrollWhirlScp.MyScrollEnd();
            }
            if (null != m_ScrollWhirlScpV)
            {
                m_ScrollWhirlScpV.MyScrollEnd();
            }
            if (null != m_SelectDragonPage)
            {
                m_SelectDragonPage.KilllAllTranMoveCorotine();
            }
            if (null != m_FrameAniScp)
            {
                m_FrameAniScp.EndTween();
            }
            if (null != m_FrameAniScpV)
            {
                m_FrameAniScpV.EndTween();
            }
        }

        internal bool IsMyPlayNow
        {
            get { return _bIsMyPlayNow; }
        }


        /// <summary>
        /// Live path. Arguments that are not a CommandPacket are ignored, and packets that
        /// IsLastActionInRuleSequence claims are not dispatched.
        /// </summary>
        private void OnGlobalCommand(int msgId, object arg1)
        {
            if (arg1.GetType() != typeof(CommandPacket)) return;
            CommandPacket packet = (CommandPacket)arg1;
            if (IsLastActionInRuleSequence(packet)) return;
            DispatchCommand(packet, false);
        }

        /// <summary>
        /// Plays the gamble-win sound only when the clip name parses as an integer from 0 to 4
        /// inclusive. "3" plays it, while "5" or a non-number plays nothing.
        /// </summary>
        internal void PlayGambleWinSound(string clipName)
        {
            int data;
            if (int.TryParse(clipName, out data))
            {
                if (0 <= data && data <= 4)
                {
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_GAMBLE_WIN);
                }
            }
        }

        /// <summary>
        /// Accepts an incoming number equal to the tracked one or up to two ahead, then stores it
        /// and returns false. With 10 tracked, 12 is accepted and 10 becomes 12. Anything else,
        /// including 13 or 9, resets the tracker to -1, pushes the heartbeat time 2 seconds ahead,
        /// requests a game revert and returns true. Every call logs both numbers as an error.
        /// </summary>
        private bool CheckCommandSequence(int iSeqName)
        {
            UnityEngine.Debug.LogError("ISEQ:" + iSeqName + ":" + _iLogicSeq);
            if (_iLogicSeq != iSeqName)
            {
                if (_iLogicSeq != iSeqName - 1)
                {
                    if (_iLogicSeq != iSeqName - 2)
                    {
                        UnityEngine.Debug.LogError("ProcessNeedRevertGame:" + iSeqName + ":" + _iLogicSeq);

                        _iLogicSeq = -1;
                        NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                        NetWorkManager.SendRevertGame();
                        return true;
                    }
                }
            }
            _iLogicSeq = iSeqName;
            return false;
        }

        internal bool OpenGamble
        {
            get { return _bOpenGamble; }
        }

        /// <summary>
        /// Sets up a spin. It resets the prior effects, derives the bet, enters the common game and
        /// updates the jackpot pools. It then deducts bet × lines × room type from chips and feeds
        /// the same icon grid, pay lines and timestamp-driven spin to both reels.
        /// </summary>
        private void ApplyGameStart(Dragons5Proto.SC_SUBS_GAME_START data, bool bIsRestore)
        {
            m_GameButtonScp.HideBetSelect();
            m_PlayerInfoScp.SetServerChips(data.curJetton);
            _lFreeGameTotalWin = 0;
            SetSelectedDragonName(string.Empty);
            // Clears the local resend timer, since the server has answered with a start.
            _fLocalResendOrRecetStartTime = -1f;
            if (!bIsRestore)
            {
                _lLastServerTimestamp = data.timestamp;
            }
            ResetGameCoroutines();
            // Assigned after ResetGameCoroutines and before the bet text and chip deduction, which
            // both read it.
            _iBetCount = data.iBet / 10f;
            _iLineCount = data.iLineCnt;
            _lCurTotalWin = data.iTotalWinScore;
            m_GameTextScp.SetTotalWinText(0);

            SetGameState(GameState.enGameState_In_CommonGame);
            UpdateJackpotPools(data.GrandScore, data.MajorScore, data.MinorScore, data.MiniScore, true);
            m_GameTextScp.SetTotalBetText(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_PlayerInfoScp.ReduceChips(System.Convert.ToInt64(_iBetCount * _iLineCount * GetRoomType()));
            // TransIcons2 turns iLineBolck into a 2D string grid that is passed unchanged to both
            // reels.
            string[,] bit = TransIcons2(data.iLineBolck);
            m_ScrollWhirlScp.MyNetShowLine(bit, false);
            m_ScrollWhirlScp.MySetPayLineInfo(data.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
            m_ScrollWhirlScp.MyUseAniWhirlMain(data.timestamp, _bIsTurbo);

            if (null != m_ScrollWhirlScpV)
            {
                m_ScrollWhirlScpV.MyNetShowLine(bit, false);
                m_ScrollWhirlScpV.MySetPayLineInfo(data.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
                m_ScrollWhirlScpV.MyUseAniWhirlMain(data.timestamp, _bIsTurbo);
            }

            // These flags come from this spin. A pending small game also pauses auto-play right
            // away.
            _bIsJackpotWIll = data.bHaveJackPot;
            _bIsFreeGameWill = data.bHaveSmallGame;

            if (_bIsFreeGameWill)
            {
                SetAutoPause();
            }

            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, true);
            m_GameTextScp.SetUniqueIdText(data.periode.ToString());
            m_GameTextScp.SetUniqueIdTextForJackpot(data.periode.ToString());

            _bOpenGamble = data.bOpenGamble;

            // Builds one text block per paying line. Odds are winScore * SelectMultiplier, and the
            // win total is the odds times GetBetCount(). For example, winScore 10 with multiplier
            // 2 and bet 5 gives odds 20 and a win total of 100.
            if (null != data.winPayLineInfo)
            {
                string MAIl = string.Empty;
                for (int i = 0; i < data.winPayLineInfo.Length; i++)
                {
                    MAIl = MAIl + "Periode : " + data.periode + "\n";
                    MAIl = MAIl + "Line : " + data.winPayLineInfo[i].iLineNum + "\n";
                    MAIl = MAIl + "combination : " + data.winPayLineInfo[i].WinSymbol + "\n";
                    MAIl = MAIl + "Bet amount : " + GetBetCount() + "\n";
                    MAIl = MAIl + "Odds : " + data.winPayLineInfo[i].winScore * data.winPayLineInfo[i].SelectMultiplier + "\n";
                    MAIl = MAIl + "Win total : " + data.winPayLineInfo[i].winScore * data.winPayLineInfo[i].SelectMultiplier * GetBetCount() + "\n";
                    MAIl = MAIl + "......................................\n";
                }

                m_GameTextScp.SetSpecialTextForShowWin(MAIl);
            }
                
        }

        /// <summary>
        /// Routes on the sub-command id in nc to the handler that reads the matching packet field.
        /// Id 19 has no enum case and calls TryProceedNext, and unknown ids are ignored. Only the
        /// game-start and small-game handlers receive isRestoreState.
        /// </summary>
        private void DispatchCommand(CommandPacket msg, bool isRestoreState)
        {
            switch (msg.nc)
            {
                case (int)Dragons5Proto.SubCmd.SUBS_GAME_START:
                    ApplyGameStart(msg.nv, isRestoreState);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                    OnFreeGameStart(msg.pc, isRestoreState);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:
                    MyPlayerState_ChangeJackpot(msg.pd);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                    OnStartJackpot(msg.pe);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                    OnJackpotTurnover(msg.pf);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                    OnSelectDragon(msg.pg);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_LEAVE:
                    OnPlayerLeave(msg.ot);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                    OnBetChanged(msg.ph);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    HandleGambleStart(msg.pi);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT:
                    OnGambleSelect(msg.pj);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                    LeaveGamble();
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                    OnSetAutoTimes(msg.pk);
                    break;
                case (int)Dragons5Proto.SubCmd.SUBS_REFRESH_BALANCE:
                    ApplyBalanceRefresh(msg.nt);
                    break;
                case 19:
                    TryProceedNext();
                    break;
            }
        }

        /// <summary>
        /// Identical in effect to CloseDragonSelect: it unloads the page and clears both cached
        /// references.
        /// </summary>
        internal void ReleaseDragonSelect()
        {
            if (null != m_SelectDragonRoot)
            {
                PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 0);
                m_SelectDragonRoot = null;
                m_SelectDragonPage = null;
            }
        }

        private void OnWhirlStatusUpdate(UIWhirlScp.EN_WhirlForward whirlStatus)
        {
        }
    }
}
