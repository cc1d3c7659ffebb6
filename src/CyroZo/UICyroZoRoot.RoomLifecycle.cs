/*
 * Runs one slot table's client screen. InitRoom rebuilds bet, line count, logic sequence, jackpot
 * pools and player state from the room-enter snapshot. Handlers then react to server messages for
 * spins, dragon selection, jackpot turnover, bet changes and player leave, and the send methods
 * post bet-change and turnover requests. The message handlers write shared fields such as
 * _curGameStatus, _bIsMyPlayNow, _iBetCount, _iLineCount and _iLogicSeq, and Tick, CanPlay and the
 * button handlers read them. Tick runs every frame from Update and fires auto or free spins once
 * their timer passes; each coroutine is stopped through its stored handle before it is restarted.
 */
using UnityEngine;
using System.Collections;
using System;
using ClientProto;
using Dragons5Proto;
using Evrolia;

namespace CyroZo
{
    //=====================================================
    // 界面Ctrl
    //=====================================================

    internal sealed partial class UICyroZoRoot : MonoBehaviour
    {
        /// <summary>
        /// GetRoomKey, GetRoomCode and GetTableKey all return gameId, so every request addressed
        /// through any of them goes to the same table.
        /// </summary>
        internal string GetRoomKey() { return gameId; }

        internal GameState GetGameStatus() { return _curGameStatus; }

        internal string GetRoomCode() { return gameId; }

        /// <summary>
        /// Local copy of the server's logic sequence. InitRoom seeds it from the snapshot,
        /// CheckSequence advances it, and CheckSequence sets it to -1 when the incoming value is
        /// out of step.
        /// </summary>
        private int _iLogicSeq = 0;

        private void SetSequence(int sequence) { _iLogicSeq = sequence; }

        internal string GetTableKey() { return gameId; }

        internal int GetSequence() { return _iLogicSeq; }

        internal long GetLastServerTimestamp() { return _lLastServerTimestamp; }

        /// <summary>
        /// _iBetCount is already the server bet divided by 10, so a server bet of 50 on 25 lines
        /// gives 5 * 25 = 125.
        /// </summary>
        internal float GetTotalBet() { return _iBetCount * _iLineCount; }

        private void StartFreeGameTrigger(bool a)
        {
            // Stopping the previous routine first keeps a single FreeGameWinRoutine alive when the
            // trigger fires again.
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = StartCoroutine(FreeGameWinRoutine());
        }

        void OnPlayerStateChanged(PlayerState state, string sceneInfo)
        {
            // Unity's bool conversion treats a destroyed component as false, so a torn-down player
            // panel ends the call before _curPlayerStatus is touched.
            if (!m_PlayerInfoScp)
            {
                return;
            }
            _curPlayerStatus = state;
            switch (state)
            {
                // Both init states hide the player panel and fall back to the common game, leaving
                // the seat shown as empty.
                case PlayerState.enPlayerState_Init_Undefine:
                case PlayerState.enPlayerState_Init:
                    {
                        this.m_PlayerInfoScp.Hide();
                        this.SetGameState(GameState.enGameState_In_CommonGame);
                        break;
                    }
                case PlayerState.enPlayerState_Sit:
                    {
                        this.m_PlayerInfoScp.SyncChipsFromServer(false);
                        this.SetGameState(GameState.enGameState_In_CommonGame);
                        break;
                    }
                // Each "playing" state first syncs chips, then sets the matching game state, and
                // only then restores its scene from sceneInfo. The scene handlers therefore run
                // with the game state already switched.
                case PlayerState.enPlayerState_Playing_CommonGame_Show:
                    {
                        m_PlayerInfoScp.SyncChipsFromServer(false);
                        SetGameState(GameState.enGameState_In_CommonGame);
                        OnCommonGameShowScene(sceneInfo);
                        break;
                    }

                case PlayerState.enPlayerState_Playing_Small_Game_Show:
                    {
                        m_PlayerInfoScp.SyncChipsFromServer(false);

                        SetGameState(GameState.enGameState_In_SmallGame);
                        OnFreeGameScene(sceneInfo);
                        break;
                    }
                case PlayerState.enPlayerState_TurnOver_Dragon:
                    {
                        m_PlayerInfoScp.SyncChipsFromServer(false);

                        SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                        OnTurnOverDragonScene(sceneInfo);


                        break;
                    }
                case PlayerState.enPlayerState_Gamble:
                    {
                        m_PlayerInfoScp.SyncChipsFromServer(false);
                        SetGameState(GameState.enGameState_In_GAMBLE);
                        RestoreGambleScene(sceneInfo);
                        break;
                    }
                // Going offline only hides the panel; _curGameStatus keeps its previous value.
                case PlayerState.enPlayerState_OffLine:
                    {
                        m_PlayerInfoScp.Hide();

                        break;
                    }
                default:
                    break;
            }
        }
        void OnCloseTipsBox()
        {
        }

        void BackToHome()
        {
            // The change to the home state only happens while the state machine is in the game
            // state, so a second call after leaving does nothing.
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                // The kick reason saved by OnPlayerLeave is localized and handed to the lobby as
                // the reason for coming back.
                Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(_sKnickReason));
            }
        }



        
        void OnFreeGameWin()
        {
            Debug.Log("Free game win now");

            // The free game is no longer pending once its win plays, so the flag is cleared before
            // the end routine starts.
            _bIsFreeGameWill = false;
            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = StartCoroutine(FreeGameEndRoutine());
        }

        /// <summary>
        /// The last free spin has landed: the free win board shows the free spins' total win, then
        /// the common game comes back with the balance the last free spin carried.
        /// </summary>
        private IEnumerator FreeGameEndRoutine()
        {
            // The vertical board is optional and is only shown when it exists; the main board must
            // always be assigned.
            m_FreeWinRoot.SetActive(true);
            if (m_FreeWinRootV != null)
            {
                m_FreeWinRootV.SetActive(true);
            }
            // The free-game total is kept in room units and divided by GetRoomType() for display.
            m_GameTextScp.ShowFreeGameTotalWinText(oj.bhsx(_lFreeGameTotalWin / GetRoomType()));
            yield return new WaitForSeconds(GameDelays.DragonWinWaitReadExitTime);
            // Chips are applied before the state returns to the common game, so the next spin
            // starts from the updated balance.
            m_PlayerInfoScp.ApplyServerChips(true);
            SetGameState(GameState.enGameState_In_CommonGame);
        }

        void ResumeAuto(bool value)
        {
            
            // The pause flag is cleared before UpdateAutoNextTime so that the rescheduled run is
            // not treated as paused.
            _bIsAutoPasume = false;
            UpdateAutoNextTime(value);
        }


        internal void ShowGamble()
        {
            // The gamble page is built once and then only reactivated. HideWin and
            // ShowOrHideOnlyPlayerHave run only on that first creation, so later visits keep
            // whatever state the page was left in.
            if (m_GambleRoot != null)
            {
                m_GambleRoot.SetActive(true);
            }
            else
            {
                m_GambleRoot = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 1);
                if (m_GambleRoot != null)
                {
                    m_GambleScp = m_GambleRoot.GetComponent<UICyroZoGamble>();
                    m_GambleScp.HideWin();
                    m_GambleScp.ShowOrHideOnlyPlayerHave(_bIsMyPlayNow);
                }
            }
        }

        void OnExitBoxButtonClick(MessageBoxResult button)
        {
            // OK leaves the room. Any other result closes the box and clears _gTuichuBox, so a
            // later exit request can create a new box.
            if (button == MessageBoxResult.OK)
            {
                ReturnToLobby();
            }
            else
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
        }

        private void Awake()
        {
            // Set in Awake so other scripts can reach the instance before Start runs MyStart;
            // ReleaseRoom sets it back to null.
            _instance = this;
        }

        private void Start()
        {
            MyStart();
        }

        private void Update()
        {
            // Tick runs once per rendered frame, so the auto, free-spin and resend timers are
            // checked only at frame rate.
            Tick();
        }

        private void ReleaseRoom ()
        {
            // Every handler is removed with the same method group it was added with; a delegate
            // that does not match stays subscribed and keeps this object reachable.
            NetWorkManager.RemoveLogicSeqGetter(GetLogicSeq);
            if (Singleton<LocManager>.HasInstance())
            {
                Singleton<LocManager>.GetInstance().Remove<FiveDragonNewLoc>();
            }

            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= OnWhirlStatusUpdate;
            }
            
            // The singleton is fetched without creating it, so teardown does not build a new event
            // notifier only to unsubscribe from it.
            if ((bool)Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, this.OnGlobalCommand);
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, this.OnRoomEnterNotify);
            }

            _gTuichuBox = null;
           

            _instance = null;
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollWhirlStateChange;
                m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
                m_ScrollWhirlScp.onRedBagFlyEvent -= OnRedBagFly;
                m_ScrollWhirlScp.onPlayRechargedEvent -= OnScrollingBg;
                m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayScrollFrameAnimation;
                m_ScrollWhirlScp.onPlaySound -= PlaySound;
                m_ScrollWhirlScp.onPlayLianhuaEvent -= OnPlayLianhua;
                m_ScrollWhirlScp.onSetLianhuaValueEvent -= OnSetLianhuaValue;
                m_ScrollWhirlScp.onStopFrameAniEvent -= StopFrameAnimations;

            }

            // The vertical reel raises its scroll-animation event to TryPlayFrameAniVertical, not
            // to PlayScrollFrameAnimation, so it has its own unsubscribe.
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent -= TryPlayFrameAniVertical;
            }

            _sKnickReason = null;
        }

        internal bool TryPlayFrameAnimation (int index, UICyroZoFrameAnimation.AniType mode)
        {
            // Returns false when no frame-animation component is assigned, and otherwise whatever
            // PlayAni_ScrollAni reports.
            bool res = false;
            if (m_FrameAniScp != null)
            {
                res = m_FrameAniScp.PlayAni_ScrollAni (index, mode);
            }
            return res;
        }

        /// <summary>
        /// This is the method subscribed to onPlayScrollAniEvent, so its signature must keep
        /// matching that event.
        /// </summary>
        internal bool PlayScrollFrameAnimation(int index, UICyroZoFrameAnimation.AniType mode)
        {
            return TryPlayFrameAnimation(index, mode);
        }

        internal void OnRedBagFly(int[][] lines)
        {
            // The red-envelope animation plays on both the horizontal and the vertical frame
            // animator where present; the sound plays even when neither exists.
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayAni_RedEnvelopeAction(lines);
            }

            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayAni_RedEnvelopeAction(lines);
            }
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_WIN_REDBAG_FREEGAME);
        }
        


        private IEnumerator WaitLoop()
        {
            int _iIndex = 10;
            float _fTime = 0;
            yield return null;

            while (true)
            {
                yield return new WaitForSeconds(0.5f);
                _fTime += 0.5f;
                if (_iIndex == 0)
                {
                    _iIndex = 10;
                }
            }
        }


        private bool CheckSequence(int sequence)
        {
            Debug.LogError("ISEQ:" + sequence + ":" + GetSequence());
            // The incoming sequence is accepted when the local value equals it or is one or two
            // behind it. Example: local 5 accepts 5, 6 and 7, but 8 or 4 triggers a revert
            // request, sets the local value to -1 and pushes the next heartbeat 2 seconds later.
            if (((GetSequence() != sequence) && (GetSequence() != (sequence - 1))) && (GetSequence() != (sequence - 2)))
            {
                Debug.LogError("ProcessNeedRevertGame:" + sequence + ":" + GetSequence());
                SetSequence(-1);
                NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetWorkManager.SendRevertGame();
                return true;
            }
            // On acceptance the local value jumps straight to the incoming one, so a gap of two is
            // absorbed without a revert.
            SetSequence(sequence);
            return false;
        }
        void OnIdle()
        {

        }

        internal void OnSpinButtonClick ()
        {
            // m_ScrollWhirlScp is read in every branch condition before the null checks inside, so
            // it must be assigned. A new spin is only sent from the idle reel state while in the
            // common game.
            if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.None && GetGameStatus() == GameState.enGameState_In_CommonGame)
            {
                if (TrySendGameStart())
                {
                    // The spin button is disabled only when TrySendGameStart reports that the
                    // request went out.
                    this.m_GameButtonScp.SetSpin(false, this._bIsWhirlingNow, this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Scrolling)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.MyShowScrollWin();
                }

                if (m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.MyShowScrollWin();
                }

                if (GetIsMyPlayNow())
                {
                    QuitAuto_DiffieAuto();
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.ScrollEnd)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.MySkipScrollAni();
                }

                if (m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.MySkipScrollAni();
                }
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Settlement)
            {
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.EndTween();
                }

                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.EndTween();
                }

                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.MySkipScrollAni();
                }

                if (m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.MySkipScrollAni();
                }
            }
        }
        
        void StartGambleLeave()
        {
            if (_gambleLeaveCor != null)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            // StartGambleLeave and LeaveGamble share _gambleLeaveCor, so calling either one stops
            // a leave routine started by the other.
            _gambleLeaveCor = StartCoroutine(new e { t = this });
        }

        /// <summary>
        /// Same per-state steps as OnPlayerStateChanged. InitRoom calls this one with the
        /// snapshot's playerState and sceneInfo.
        /// </summary>
        private void ApplyPlayerState(PlayerState state, string sceneInfo)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }

            _curPlayerStatus = state;
            switch (state)
            {
                case PlayerState.enPlayerState_Init_Undefine:
                case PlayerState.enPlayerState_Init:
                {
                    m_PlayerInfoScp.Hide();
                    SetGameState(GameState.enGameState_In_CommonGame);
                    break;
                }
                case PlayerState.enPlayerState_Sit:
                {
                    m_PlayerInfoScp.SyncChipsFromServer(false);
                    SetGameState(GameState.enGameState_In_CommonGame);
                    break;
                }
                case PlayerState.enPlayerState_Playing_CommonGame_Show:
                {
                    m_PlayerInfoScp.SyncChipsFromServer(false);
                    SetGameState(GameState.enGameState_In_CommonGame);
                    OnCommonGameShowScene(sceneInfo);
                    break;
                }
                case PlayerState.enPlayerState_Playing_Small_Game_Show:
                {
                    m_PlayerInfoScp.SyncChipsFromServer(false);

                    SetGameState(GameState.enGameState_In_SmallGame);
                    OnFreeGameScene(sceneInfo);
                    break;
                }
                case PlayerState.enPlayerState_TurnOver_Dragon:
                {
                    m_PlayerInfoScp.SyncChipsFromServer(false);

                    SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                    OnTurnOverDragonScene(sceneInfo);


                    break;
                }
                case PlayerState.enPlayerState_Gamble:
                {
                    m_PlayerInfoScp.SyncChipsFromServer(false);

                    SetGameState(GameState.enGameState_In_GAMBLE);
                    RestoreGambleScene(sceneInfo);
                    break;
                }
                // Offline only hides the panel and leaves the game state as it was.
                case PlayerState.enPlayerState_OffLine:
                {
                    m_PlayerInfoScp.Hide();

                    break;
                }
                default:
                    break;
            }
        }



        private void OnSelectDragon(Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON a)
        {
            // Running coroutines are reset before the state switches, so no spin or win routine
            // keeps acting on the selection screen.
            ResetGameCoroutines();
            SetGameState(GameState.enGameState_In_Select_Dragons);
            if (m_SelectDragonPage != null)
            {
                m_SelectDragonPage.ShowRotateIceExit(a.SelectWildName, OnDragonSelected);
            }
            m_GameTextScp.SetLineCount( a.PayLineNum);
            m_GameTextScp.SetMainFreeGameAllowTime(a.rmaindSelectDragonTimes);
            // iBet is divided by 10 for display, matching how _iBetCount is stored.
            m_GameTextScp.SetOneBetText(a.iBet / 10f, _iLineCount);
            UpdateJackpotPool(a.GrandScore, a.MajorScore, a.MinorScore, a.MiniScore, false);
            m_GameTextScp.SetMainFreeGameTimeText(a.curFreeTimes, a.curTotalFreeTimes);
            m_GameTextScp.SetTotalWinText(oj.bhsx(_lFreeGameTotalWin / GetRoomType()));
            SetSelectedDragonName(a.SelectWildName);
            // Remaining free spins are the total minus those already played. Example: 10 total
            // with 3 played leaves 7.
            _iFreeTimes = a.curTotalFreeTimes - a.curFreeTimes;
            _iFreeGameAllowTimes = a.rmaindSelectDragonTimes;
            _bOpenGamble = a.bOpenGamble;
        }

        /// <summary>
        /// Stricter than CanPlay, which also returns true during auto mode and while the reels are
        /// moving. This one needs this client to be the player, auto off, an init or common state,
        /// and idle reels.
        /// </summary>
        internal bool IsIdleForInput()
        {
            bool res = false;
            if (!GetIsMyPlayNow())
            {
                return res;
            }
            if (_bIsAuto)
            {
                return res;
            }
            if (GetGameStatus() == GameState.enGameState_Init || GetGameStatus() == GameState.enGameState_In_CommonGame)
            {
                if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.None)
                {
                    res = true;
                }
            }
            return res;
        }
        
        private void InitRoom()
        {
            SC_CMD_ROOM_ENTER_body a = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            // Without an enter body nothing is reset, and the screen keeps its previous state.
            if (a == null)
            {
                return;
            }
            ResetGameCoroutines();
            FixRoomInfo roomInfo = a.roomInfo;
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            // The fixRoomPrivate log below only reports a null and does not return, so a null
            // fixRoomPrivate still reaches these lines.
            string text = roomInfo.fixRoomPrivate;
            if (text == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
            }
            // vt holds the table snapshot that every field below is restored from.
            TableInfo vt = JsonUtility.FromJson<TableInfo>(text);

            _bIsMyPlayNow = true;
            

            // The sequence is seeded from the snapshot so that the first CheckSequence after
            // entering compares against the server's value.
            SetSequence(vt.logicSeq);
            // A roomType of 0 is stored as 1, so GetRoomType() never returns the zero the snapshot
            // may carry.
            this._roomType = vt.roomType == 0 ? 1 : vt.roomType;
            this._iLineCount = vt.lineCnt;
            // betCnt comes in tenths. Example: a betCnt of 20 gives _iBetCount 2.0.
            this._iBetCount = vt.betCnt / 10f;

            this._bIsWhirlingNow = false;
            this._bIsFreeGameWill = false;
            this._bIsJackpotWIll = false;
            this._bIsAutoPasume = false;
            this._lFreeGameTotalWin = 0;
            // -1 is the "no pending resend" sentinel that Tick checks before firing auto spins.
            this._fLocalResendOrRecetStartTime = -1f;
            this._iBetAray = vt.betArry;
            this._bOpenGamble = vt.bOpenGamble;

            this._lLastServerTimestamp = vt.curTimestamp;
            //set player info
            if (a.memberlist.Length > 0)
            {
                m_PlayerInfoScp.InitPlayerInfo(a.memberlist[0].icon, a.memberlist[0].jetton, a.memberlist[0].name);

                // Only the first member decides ownership. When its id differs from the logged-in
                // account this client only watches; an empty member list leaves it as the player.
                if (a.memberlist[0].id.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) !=  0)
                {
                    this._bIsMyPlayNow = false;
                }
            }

            SetMyPlayNow(this._bIsMyPlayNow);

            this.UpdateJackpotPool(vt.GrandScore, vt.MajorScore, vt.MinorScore, vt.MiniScore, false);


            m_GameTextScp.SetUniqueIdText(vt.gameUniqueId.ToString());
            m_GameTextScp.SetUniqueIdTextForJackpot(vt.gameUniqueId.ToString());
            m_GameTextScp.SetRoomID(roomInfo.roomId);
            // Convert.ToInt64 on a float rounds to the nearest whole number, ties to even.
            // Example: bet 2.0 on 25 lines gives 50.
            long bet = Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.SetTotalBetText(bet);
            m_GameTextScp.SetTotalJackPotBetText(bet);
            m_GameTextScp.SetTotalWinText(0);
            m_GameTextScp.SetJackpotTotalWinText(0);

            // The raw gameStatus is set here first; ApplyPlayerState below may set a different
            // state for the restored scene.
            SetGameState((GameState)vt.gameStatus);

            m_GameButtonScp.ShowGambleButton(false);
            m_GameButtonScp.OpenAutoSelectV(true);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            m_GameButtonScp.HideBetSelect();
            // The bet menu shows each entry of betArry multiplied by the line count, not divided
            // by 10. Example: [10, 20] on 25 lines shows 250 and 500.
            int[] t = new int[vt.betArry.Length];
            for (int i = 0; i < vt.betArry.Length; i++)
            {
                t[i] = vt.betArry[i] * _iLineCount;
            }
            m_GameButtonScp.RefreshBetMenuText(t);

            m_GameTextScp.SetLineCount(vt.lineCnt);
            m_GameTextScp.SetOneBetText(_iBetCount, _iLineCount);
            m_JackpotScp.ResetData();
            // The player state is applied after all texts and buttons are set, so the scene
            // restore can override them. The last command is replayed only after that.
            ApplyPlayerState((PlayerState)vt.playerState, vt.sceneInfo);
            ReverceLastCommand(vt.lastSubMessage);


            //检测是否有游戏内弹框
            var go = PageManager.bax(PageManager.zx(), false);
            if (go != null)
            {
                UITipsPage t_Tips = go.GetComponent<UITipsPage>();
                if (t_Tips != null)
                {
                    // The tip text fills its placeholders with 1 and the room type and stays for 2
                    // seconds.
                    var content = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, GetRoomType());
                    t_Tips.SetContent(content, 2f);
                }
            }

        }
  
        void Tick()
        {
            // The auto timer fires only when it is set (not -1), has passed on the real-time
            // clock, the reels are idle and no resend is pending.
            if (_fAutoNextTime != -1 && _fAutoNextTime < Time.realtimeSinceStartup && !_bIsWhirlingNow && _fLocalResendOrRecetStartTime == -1)
            {
                if (_curGameStatus == GameState.enGameState_In_CommonGame || _curGameStatus == GameState.enGameState_Init)
                {
                    if (_bIsAuto)
                    {
                        // The timer is cleared before sending, so a single expiry produces a
                        // single request.
                        _fAutoNextTime = -1;
                        TrySendGameStart();
                    }
                }
                else if (_curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    // In the small game a free spin is only sent while spins remain.
                    if (_iFreeTimes > 0)
                    {
                        _fAutoNextTime = -1;
                        SendFreeGameStart();
                    }
                }
            }

        

            // This check uses Time.time, which follows Time.timeScale, whereas the other timers
            // use unscaled realtimeSinceStartup. Each expiry calls QuitAuto and moves the deadline
            // forward.
            if (_fUpdateJackpotPoolTime < Time.time)
            {
                QuitAuto();
                _fUpdateJackpotPoolTime = Time.time + oj.bvc;
            }

            // Once the resend deadline passes, the auto timer is cleared.
            // _fLocalResendOrRecetStartTime itself is not reset here, so the auto block above
            // stays blocked until OnGameStart or InitRoom sets it back to -1.
            if (_fLocalResendOrRecetStartTime != -1 && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
            {
                if (_curGameStatus == GameState.enGameState_In_CommonGame || _curGameStatus == GameState.enGameState_Init)
                {
                    _fAutoNextTime = -1;
                }
                else if (_curGameStatus == GameState.enGameState_In_SmallGame)
                {
                    if (_iFreeTimes > 0)
                    {
                        _fAutoNextTime = -1;
                    }
                }
            }

            // Escape goes through the same path as the leave button.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                OnLeaveButtonClick();
            }
        }
        internal bool CanPlay()
        {
            bool res = false;
            if (!_bIsMyPlayNow)
            {
                return res;
            }

            if (GetGameStatus() == GameState.enGameState_Init || GetGameStatus() == GameState.enGameState_In_CommonGame)
            {
                res = true;
            }
            return res;
        }
        /// <summary>
        /// betIndex must be a valid index into _iBetAray. The guards run in order: not the player,
        /// no bet list, small game (closes the menu), and not ready to spin (closes the menu).
        /// </summary>
        internal void ChangeBet(int betIndex )
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            if (_iBetAray == null)
            {
                return;
            }
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameButtonScp.HideBetSelect();
                return;
            }

            if (!IsReadyToSpin())
            {
                m_GameButtonScp.HideBetSelect();
                return;
            }

            Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET a = new Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET();
            a.bet = _iBetAray[betIndex];
            string text = JsonUtility.ToJson(a);
            Int32 vt = 10;
            // The bet request is sent as JSON with the value 10 beside the room key.
            // IncreaseLogicSeq then advances the local sequence to match the message just sent.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GetRoomKey(), vt, text);
            IncreaseLogicSeq();
        }
        private int GetCurrentSequence() { return GetSequence(); }
        private IEnumerator WaitRoutine(bool a)
        {
            yield return null;
        }

        internal void ResetAutoButton()
        {
            // Auto times go to 0, and the spin button is enabled only when IsReadyToSpin reports
            // true.
            this.SetAutoTimes(0);
            this.m_GameButtonScp.OpenAutoSelectV(true);
            bool bIsAuto = this.IsReadyToSpin();
            this.m_GameButtonScp.SetSpin(bIsAuto , this._bIsWhirlingNow , this._bIsTurbo, this._bIsAuto, this._iAutoTimes, false);
        }

        private void OnGameStart( Dragons5Proto.SC_SUBS_GAME_START msg, bool isReconnect)
        {
            m_GameButtonScp.HideBetSelect();
            // Chips are first set to the server's balance, and the bet is then subtracted locally
            // for display until the win is applied.
            m_PlayerInfoScp.SetServerChips(msg.curJetton);
            this._lFreeGameTotalWin = 0;
            this.SetSelectedDragonName(string.Empty);
            _fLocalResendOrRecetStartTime = -1;
            // On a reconnect the stored server timestamp is left unchanged, while the reels still
            // animate from msg.timestamp.
            if (!isReconnect)
            {
                _lLastServerTimestamp = msg.timestamp;
            }
            this.ResetGameCoroutines();
            this._iBetCount = msg.iBet / 10f;
            this._iLineCount = msg.iLineCnt;
            this._lCurTotalWin = msg.iTotalWinScore;
            m_GameTextScp.SetTotalWinText(0);
            this.SetGameState(GameState.enGameState_In_CommonGame);
            this.UpdateJackpotPool(msg.GrandScore, msg.MajorScore, msg.MinorScore, msg.MiniScore, true);
            m_GameTextScp.SetTotalBetText (Convert.ToInt64(_iBetCount * _iLineCount));
            // The chip reduction is scaled by room type. Example: bet 2.0 on 25 lines in room type
            // 100 takes 5000 chips.
            m_PlayerInfoScp.ReduceChips(Convert.ToInt64(_iBetCount * _iLineCount * GetRoomType()));

            // The converted grid feeds both reel sets, so the horizontal and vertical layouts show
            // the same result.
            var arr = TransIcons(msg.iLineBolck);
            m_ScrollWhirlScp.MyNetShowLine(arr , false);
            m_ScrollWhirlScp.MySetPayLineInfo(msg.winPayLineInfo , this._lCurTotalWin , this._lCurTotalWin);
            m_ScrollWhirlScp.MyUseAniWhirlMain(msg.timestamp, _bIsTurbo);

            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.MyNetShowLine(arr, false);
                m_ScrollWhirlScpV.MySetPayLineInfo(msg.winPayLineInfo, _lCurTotalWin, _lCurTotalWin);
                m_ScrollWhirlScpV.MyUseAniWhirlMain(msg.timestamp, _bIsTurbo);
            }

            _bIsJackpotWIll = msg.bHaveJackPot;
            _bIsFreeGameWill = msg.bHaveSmallGame;
            // A pending free game pauses auto mode so that no further normal spin is sent before
            // it starts.
            if (_bIsFreeGameWill)
            {
                PauseAuto();
            }

            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow , _bIsTurbo, _bIsAuto, _iAutoTimes, true);
            m_GameTextScp.SetUniqueIdText(msg.periode.ToString());
            m_GameTextScp.SetUniqueIdTextForJackpot(msg.periode.ToString());

            _bOpenGamble = msg.bOpenGamble;
            if (msg.winPayLineInfo != null)
            {

                string _sRes = string.Empty;
                // One block is written per winning line. Odds are winScore * SelectMultiplier and
                // the win total is the odds times GetBetCount(). Example: winScore 5 and
                // multiplier 2 give odds 10, and a bet count of 2 gives 20.
                for (int i = 0; i < msg.winPayLineInfo.Length; i++)
                {
                    _sRes = _sRes + "Periode : " + msg.periode.ToString() + "\n";
                    _sRes = _sRes + "Line : " + msg.winPayLineInfo[i].iLineNum.ToString() + "\n";
                    _sRes = _sRes + "combination : " + msg.winPayLineInfo[i].WinSymbol.ToString() + "\n";
                    _sRes = _sRes + "Bet amount : " + GetBetCount().ToString() + "\n";
                    _sRes = _sRes + "Odds : " + (msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    _sRes = _sRes + "Win total : " + (msg.winPayLineInfo[i].winScore) * msg.winPayLineInfo[i].SelectMultiplier * GetBetCount() + "\n";
                    _sRes += "......................................\n";
                }
                m_GameTextScp.SetSpecialTextForShowWin(_sRes);
            }


        }


        /// <summary>
        /// Same steps as OnSelectDragon, run for the selection message.
        /// </summary>
        void OnSelectDragonMessage(SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON msg)
        {
            ResetGameCoroutines();
            SetGameState(GameState.enGameState_In_Select_Dragons);

            if (m_SelectDragonPage != null)
            {
                m_SelectDragonPage.ShowRotateIceExit(msg.SelectWildName, OnDragonSelected);
            }

            m_GameTextScp.SetLineCount(msg.PayLineNum);
            m_GameTextScp.SetMainFreeGameAllowTime(msg.rmaindSelectDragonTimes);
            m_GameTextScp.SetOneBetText(msg.iBet / 10f, _iLineCount);
            UpdateJackpotPool(msg.GrandScore, msg.MajorScore, msg.MinorScore, msg.MiniScore,false);
            m_GameTextScp.SetMainFreeGameTimeText(msg.curFreeTimes, msg.curTotalFreeTimes);
            m_GameTextScp.SetTotalWinText(oj.bhsx(_lFreeGameTotalWin / GetRoomType()));
            SetSelectedDragonName(msg.SelectWildName);
            // Remaining free spins are the total minus those already played. Example: 12 total
            // with 4 played leaves 8.
            _iFreeTimes = msg.curTotalFreeTimes - msg.curFreeTimes;
            _iFreeGameAllowTimes = msg.rmaindSelectDragonTimes;

            _bOpenGamble = msg.bOpenGamble;
        }


        void OnDragonSelected()
        {
            // Tick only sends free spins while the state is enGameState_In_SmallGame, so the state
            // is switched before UpdateAutoNextTime.
            SetGameState(GameState.enGameState_In_SmallGame);
            UpdateAutoNextTime(false);
        }

        internal void ShowTips(string message)
        {
            var gm = PageManager.bax(PageManager.zx(), false);
            if (gm != null)
            {
                UITipsPage t = gm.GetComponent<UITipsPage>();
                if (t != null)
                {
                    // The tip stays for 1 second, half as long as the room-open tip in InitRoom.
                    t.SetContent(message, 1);
                }
            }
        }

        void OnBetChanged(SC_SUBS_BROAD_CHANGE_BET msg)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE);
            // The confirmed bet comes in tenths. Example: 30 gives 3.0 per line, and 25 lines show
            // a total of 75.
            this._iBetCount = (float)msg.bet / 10f;
            m_GameTextScp.SetOneBetText(this._iBetCount, this._iLineCount);
            m_GameTextScp.SetTotalBetText(Convert.ToInt64(_iBetCount * (float)_iLineCount));
            m_GameButtonScp.HideBetSelect();
        }
        internal void SendJackpotTurnover()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON a = new Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
          
            string text = JsonUtility.ToJson(a);
            // The turnover request is an empty message sent with the value 4 beside the room key,
            // followed by the same sequence increment as ChangeBet.
            Int32 vt = 4;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GetRoomKey(), vt, text);
            IncreaseLogicSeq();
        }

        void LeaveGamble()
        {
            if (_gambleLeaveCor != null)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            _gambleLeaveCor = StartCoroutine(new e { t = this });
        }

        void RestoreGambleScene(string sceneJson)
        {
            // The scene JSON gives the history, the shown cards and the stake.
            Dragons5Proto.Gamble_Scene a = JsonUtility.FromJson<Gamble_Scene>(sceneJson);
            if (m_GambleScp != null)
            {
                m_GambleScp.CollectHistoryData(a.cardColorHistory);
                m_GambleScp.PlayAllCardAni(a.haveShowCard);
                // The gamble amount is divided by ixm() for display. Example: if ixm() returns
                // 100, an amount of 5000 shows as 50. The colour and suit options show two and four
                // times that amount.
                long amount = oj.bhsx((a.GambleAmount / GetRoomType()));
                m_GambleScp.SetGambleAmountNoAni(amount);
                m_GambleScp.SetGambleColorToWinNoAni(amount * 2);
                m_GambleScp.CollectWinCoinSuitToGamble(amount * 4);
               
            }
            // The unscaled GambleAmount is taken from the chips and kept in _lGambleAmount, so
            // ShowGambleWin later reports that same stake.
            m_PlayerInfoScp.ReduceChips(a.GambleAmount);
            _lGambleAmount = a.GambleAmount;
        }

        void ShowGambleWin()
        {
            // The stored stake is passed as both values of OnScrollWin.
            OnScrollWin(_lGambleAmount, _lGambleAmount);
        }


        void OnJackpotTurnover(Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON a)
        {
            // The card turns and the server balance is stored before deciding on the award.
            m_JackpotScp.TurnCard(a.posX, a.dragonSeqIndex, a.dragon);
            m_PlayerInfoScp.SetServerChips(a.curJetton);
            if (a.bAward)
            {
                m_JackpotScp.SetWinDragon(a.JackPotDragon);
                // On an award the win display runs with the total win and the jackpot score;
                // otherwise the stored server chips are applied immediately.
                OnScrollWin(a.totalWin, a.jackPotScore);
            }
            else
            {
                m_PlayerInfoScp.ApplyServerChips(false);
            }

            _bOpenGamble = a.bOpenGamble;
        }


        void OnPlayerLeave(SC_SUBS_LEAVE a)
        {
            // When another player leaves, this client resets the seat to its init state, zeroes
            // the texts and becomes the player itself.
            if (a.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                ApplyPlayerState(PlayerState.enPlayerState_Init, string.Empty);
                m_GameTextScp.SetTotalWinText(0);
                m_GameTextScp.SetTotalBetText (0);
                
                SetMyPlayNow(true); 
            }
            else
            {
              // When this client is the one leaving, its open pages are closed first and
              // _gTuichuBox is cleared.
              PageManager.bas(PageManager.zt());
              _gTuichuBox = null;
              PageManager.bas(PageManager.sm);
           
              if (a.result)
              {
                  //更新玩家金额
                  if (a.jetton > -999999999)
                  {
                      Singleton<LoginManager>.GetInstance().SetAllCoin(a.jetton);
                  }
                  
                  _sKnickReason = a.reason;

                  // While the reels are moving in the common or small game, leaving is deferred
                  // through _bKnickFromServerForGetoutAfterScroll. In other states the exit is
                  // immediate only when bMustOut is set.
                  if (m_ScrollWhirlScp.CurWhirlStatus != UICyroZoScrollWhirlScp.enScrollStatus.None)
                  {
                      if (GetGameStatus() == GameState.enGameState_In_CommonGame || GetGameStatus() == GameState.enGameState_In_SmallGame )
                      {
                          _bKnickFromServerForGetoutAfterScroll = true;
                      }
                      else
                      {
                          if (a.bMustOut)
                          {
                              BackToHome();
                          }
                          else
                          {
                              _bKnickFromServerForGetoutAfterScroll = true;
                          }
                      }
                  }
                  else
                  {
                      // With idle reels, bMustOut returns home at once; otherwise the same
                      // deferred flag is set.
                      if (a.bMustOut)
                      {
                          BackToHome();
                      }
                      else
                      {
                          _bKnickFromServerForGetoutAfterScroll = true;
                      }
                  }
              }
              else
              {
                  // A leave that was refused only shows the server's reason as a tip, and the
                  // player stays at the table.
                  GameManager.ShowMessage(a.reason, GameManager.MessageType.enType_Tip, string.Empty);
              }
            }
        }
    }
}
