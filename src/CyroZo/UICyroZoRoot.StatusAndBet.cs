/*
 * Switches the slot room between its screen states and sends the client's game requests.
 * SetGameStatus first tears down whatever the new state does not use and hides every main,
 * jackpot, free-game and free-win root. It then shows the roots, background loop and bet menu that
 * state needs, and each optional ...V root mirrors its counterpart. Server results reach handlers
 * such as OnFreeGameStart, OnJackpotTurnoverDragon and OnGambleSelect, which update chips, text
 * and reels and record flags such as _bOpenGamble. Requests are serialized with JsonUtility and
 * passed to PageManager.bbb with CommandId.CMD_GAME_MESSAGE, GameId and a sub-command number, and
 * most then call IncreaseLogicSeq. Bet changes, stop-auto and turnover requests are dropped unless
 * _bIsMyPlayNow is set; OnDestroy removes the registered handlers and clears _instance.
 */
using Evrolia;
namespace CyroZo
{
    using System;
    using ClientProto;
    using DG.Tweening;
    using Dragons5Proto;
    using UnityEngine;
    using UnityEngine.UI;

    internal sealed partial class UICyroZoRoot : MonoBehaviour
    {
        /// <summary>
        /// Starts true and is overwritten by the bOpenGamble flag of each jackpot turnover and
        /// free-game start message.
        /// </summary>
        private bool _bOpenGamble = true;
        /// <summary>
        /// Fixed line count used to derive the displayed total bet in OnFreeGameStart; for example
        /// a bet of 0.5 gives 0.5 * 30 = 15.
        /// </summary>
        private int _iLineCount = 30;
        private float _roomType = 1f;
        /// <summary>
        /// Returned by GetInstance and set back to null in OnDestroy, so GetInstance yields null
        /// once this component is destroyed.
        /// </summary>
        private static UICyroZoRoot _instance = null;
        /// <summary>
        /// Written only by SetGameStatus in this file; the auto-spin scheduling and bet guards
        /// below read it to detect the free game.
        /// </summary>
        private GameState _curGameStatus = GameState.enGameState_Init;
        private PlayerState _curPlayerStatus = PlayerState.enPlayerState_Init;
        /// <summary>
        /// -1 marks no pending start time; OnFreeGameStart resets it to -1 whenever a free spin
        /// result arrives.
        /// </summary>
        private float _fLocalResendOrRecetStartTime = -1f;
        private int lineNume = 1;

        #region -SetGameStatus- 设置游戏状态
        /// <summary>
        /// 设置游戏引擎状态
        /// </summary>
        /// <param name="status"></param>
        private void SetGameStatus(GameState status)
        {
            #region => 离开该状态所做处理
            // The leave steps run before any root is hidden. Each one depends only on the target
            // state, so entering the same state again does not release that state's page.
            if (status != GameState.enGameState_In_Select_Dragons)
            {
                ReleaseDragonSelect();
            }
            if (status != GameState.enGameState_In_GAMBLE)
            {
                CloseGamblePage(); //关闭赌大小
            }
            if (status != GameState.enGameState_In_SmallGame)
            {
                if (m_FreeLianhuaRoot != null) { m_FreeLianhuaRoot.SetActive(false); }
                if (m_FreeLianhuaRootV != null) { m_FreeLianhuaRootV.SetActive(false); }
            }

            // The gamble button is hidden for every target state; no enter case below turns it
            // back on.
            m_GameButtonScp.ShowGambleButton(false);

            // 横竖屏显示开关
            m_MainGameRoot.SetActive(false);
            if (m_MainGameRootV != null) { m_MainGameRootV.SetActive(false); }
            m_JackpotRoot.SetActive(false);
            m_FreeGameRoot.SetActive(false);
            if (m_FreeGameRootV != null) { m_FreeGameRootV.SetActive(false); }
            m_FreeWinRoot.SetActive(false);
            if (m_FreeWinRootV != null) { m_FreeWinRootV.SetActive(false); }
            // The new state is stored before the enter steps run, so anything those steps call
            // already reads the new value.
            _curGameStatus = status;

            #endregion => 离开该状态所做处理

            #region => 进入该状态所做处理
            switch (status)
            {
                // Init falls through and gets exactly the common-game screen: main roots, the
                // dragon background loop and the bet menu.
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame: //正常旋转游戏界面显示
                    // 切换背景
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_DRAGON);
                    m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_MainGameRootV != null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.ShowBetMenu(true);
                    break;
                case GameState.enGameState_In_SmallGame://免费旋转显示
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_FREEGAME);
                    m_FreeGameRoot.SetActive(true);
                    m_FreeGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_FreeGameRootV != null)
                    {
                        m_FreeGameRootV.SetActive(true);
                        m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.ShowBetMenu(false);
                    break;
                // The main roots stay visible behind the dragon selection page. The selection
                // music starts only if OpenDragonSelectPage reports that it opened.
                case GameState.enGameState_In_Select_Dragons:
                    m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_MainGameRootV != null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    if (OpenDragonSelectPage()) { Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_CHOOSEDRAGON); }
                    break;
                // Only the jackpot root is shown here. The main roots stay hidden after the
                // teardown above, and ResetView clears the previous round's cards.
                case GameState.enGameState_In_TURNOVER_DRAGON:
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_GAMBLE);
                    m_JackpotRoot.SetActive(true);
                    m_JackpotScp.ResetView();
                    break;
                // No root is activated here; what appears on screen is left to ShowGambleGame.
                case GameState.enGameState_In_GAMBLE: // 玩赌大小的示界面
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_DRAGON);
                    ShowGambleGame();
                    break;
                // Any other state leaves every root hidden by the teardown above.
                default:
                    break;
            }
            #endregion => 进入该状态所做处理
        }
        #endregion

        #region  -相关刷新 更新显示倍率等--

        /// <summary>
        /// Sends an empty body with sub-command 19. Unlike the other requests here, it neither
        /// checks _bIsMyPlayNow nor calls IncreaseLogicSeq.
        /// </summary>
        internal void SendAutoTimesRequest()
        {
            CS_SUBS_SET_AUTO_TIMES cs_SUBS_SET_AUTO_TIMES = new CS_SUBS_SET_AUTO_TIMES();
            string str = JsonUtility.ToJson(cs_SUBS_SET_AUTO_TIMES);
            ushort subCmd = 19;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
        }

        /// <summary>
        /// Feeds the card history and the flip animation to the gamble page. _lGambleAmount keeps
        /// the unscaled server amount, and it is stored even when m_GambleScp is missing.
        /// </summary>
        private void OnGambleSelect(SC_SUBS_GAMBLE_SELECT result)
        {
            if (m_GambleScp != null)
            {
                m_GambleScp.CollectHistoryData(result.cardHistory);
                m_GambleScp.PlayCardAni((enCardSelect)result.selectNextCardSuit, result.cardValue);
                // The gamble amount from the server is divided by ixm() before oj.bhsx() formats
                // it. The two buttons show double and four times that value; for example 5 gives
                // 10 and 20.
                long num = oj.bhsx(result.GambleAmount / this.GetRoomType());
                m_GambleScp.SetGambleAmount(num);
                m_GambleScp.SetGambleColorToWin(num * 2L);
                m_GambleScp.SetGambleSuitToWin(num * 4L);
            }
            this._lGambleAmount = result.GambleAmount;
        }

        internal int GetLineCount()
        {
            return this._iLineCount;
        }

        /// <summary>
        /// Opens the PageManager.sm page and then sends a room back-lobby message with cmd 0x20
        /// directly through NetWorkManager.Send, not through PageManager.bbb.
        /// </summary>
        internal void RequestBackLobby()
        {
            PageManager.bax(PageManager.sm, false);
            string str = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY
            {
                cmd = 0x20
            });
            NetWorkManager.Send(str, false);
        }

        private void SetSessionValue(int value)
        {
            _iLogicSeq = value;
        }

        /// <summary>
        /// Decides whether an auto spin should be scheduled, in priority order. The free game
        /// always schedules one, even when auto is paused. Outside it, a pause wins. Otherwise any
        /// non-zero _iAutoTimes, negative values included, schedules one. -1 in _fAutoNextTime
        /// means nothing is scheduled, the same value PauseAuto writes.
        /// </summary>
        private void UpdateAutoNextTime(bool immediately)
        {
            bool flag = false;
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                flag = true;
            }
            else if (_bIsAutoPasume)
            {
                flag = false;
            }
            else if (this._iAutoTimes != 0)
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            if (flag)
            {
                if (immediately)
                {
                    // With immediately set, the next auto spin is due at once. Otherwise it is due
                    // oj.bvv seconds later on the real-time clock, which keeps running when
                    // Time.timeScale is changed.
                    this._fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    this._fAutoNextTime = Time.realtimeSinceStartup + oj.bvv;
                }
            }
            else
            {
                this._fAutoNextTime = -1f;
            }
        }
        internal float GetBetCount()
        {
            return this._iBetCount;
        }
        #endregion

        #region  -服务器返回更新余额 更新显示--

        /// <summary>
        /// Accepts only objects whose exact runtime type is CommandPacket. Packets that
        /// CheckRepeatMessage flags are dropped before they reach DispatchCommand.
        /// </summary>
        private void OnLobbyChangeInfo(int eventId, object data)
        {
            if (data.GetType() != typeof(CommandPacket))
            {
                return;
            }
            CommandPacket stLobbyChangeInfo = (CommandPacket)data;
            if (CheckRepeatMessage(stLobbyChangeInfo))
            {
                return;
            }
            DispatchCommand(stLobbyChangeInfo, false);
        }

        //大厅退出按钮及退出防误触提示框
        internal void OnLeaveButtonClick()
        {
            // Leaving is refused while the local player is inside the free game; the player only
            // sees the localized tip.
            if (GetIsMyPlayNow() && GetGameStatus() == GameState.enGameState_In_SmallGame)
            {
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }
            // Works as a toggle. A second click while the confirm box is open closes it through
            // PageManager.bas and forgets it, so at most one box exists at a time.
            if (_gTuichuBox != null) //防止连续弹出多个提示框
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
            else
            {
                _gTuichuBox = PageManager.bax(PageManager.zt(), false);
                UIMessageBoxPage component = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (component != null)
                {
                    // OK/Cancel box with title and confirm text from LocManager; the choice is
                    // handled by OnExitBoxButtonClick.
                    component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), new OnSelected(OnExitBoxButtonClick));
                }
            }
        }
        /// <summary>
        /// Moves the bet one or more positions through _iBetAray and asks the server to apply it;
        /// the local _iBetCount is not changed here.
        /// </summary>
        internal void ChangeBetByStep(int step)
        {
            if (!_bIsMyPlayNow)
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
                return;
            }
            // Finds the current bet by scaling _iBetCount by 10 and rounding to long, so small
            // float error still matches the array. For example, with 0.5 and array {1,5,10}, 5
            // matches index 1 and step +1 selects 10. If nothing matches, num stays 0 and the
            // first entry is sent whatever step is.
            int num = 0;
            for (int i = 0; i < this._iBetAray.Length; i++)
            {
                if (Convert.ToInt64((float)(this._iBetCount * 10f)) == this._iBetAray[i])
                {
                    num = i + step;
                    break;
                }
            }
            // Out-of-range results jump to the opposite end, not modulo: -1 becomes the last
            // index, and with 4 entries index 3 plus step 2 gives 5, which becomes 0.
            if (num < 0)
            {
                num = this._iBetAray.Length - 1;
            }
            if (num >= this._iBetAray.Length)
            {
                num = 0;
            }
            CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = this._iBetAray[num]
            };
            string str = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
            ushort subCmd = 10;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
            // The sequence is bumped after the send, in the same order as every other request here
            // that changes game state.
            IncreaseLogicSeq();
        }
        #endregion

        #region  -场景显示 自动--

        internal string GetRoomTag()
        {
            return this.gameId;
        }

        /// <summary>
        /// Pausing both sets the flag and clears the due time, so a spin that was already scheduled
        /// does not fire. UpdateAutoNextTime also respects the flag outside the free game.
        /// </summary>
        private void PauseAuto()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1f;
        }
        #endregion

        #region  -OnDestroy 通用显示--
        /// <summary>
        /// 事例销毁方法
        /// </summary>
        private void OnDestroy()
        {
            // Removes the getter registered with NetWorkManager. A new delegate over the same
            // method compares equal, so this removal matches the registered one.
            NetWorkManager.RemoveLogicSeqGetter(new Func<int>(this.GetLogicSeq));
            // The singletons are checked before use so that teardown does not act on an instance
            // that is absent; GlobalEventNotify is fetched without creating one.
            if (Singleton<LocManager>.HasInstance())
            {
                Singleton<LocManager>.GetInstance().Remove<FiveDragonNewLoc>();
            }
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange -= new UIWhirlScp.WhirlHandler(this.OnWhirlStatusUpdate);
            }
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
            {
                // Events 9 and 14 are the ones routed to OnGlobalCommand and OnRoomEnterNotify.
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, new SlotEventHandler(this.OnGlobalCommand));
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, new SlotEventHandler(this.OnRoomEnterNotify));
            }
            _gTuichuBox = null;
            _instance = null;
            if (m_ScrollWhirlScp != null)
            {
                // Every scroll handler hooked on the main reel component is detached here. The
                // vertical reel component only has its frame animation handler removed.
                m_ScrollWhirlScp.onScrollStatusChangeEvent -= new UICyroZoScrollWhirlScp.OnScrollStatusChangeEvent(this.OnScrollWhirlStateChange);
                m_ScrollWhirlScp.onScrollWinEvent -= new UICyroZoScrollWhirlScp.OnScrollWinEvent(this.OnScrollWin);
                m_ScrollWhirlScp.onRedBagFlyEvent -= new UICyroZoScrollWhirlScp.OnRedBagFlyEvent(this.OnRedBagFly);
                m_ScrollWhirlScp.onPlayRechargedEvent -= new UICyroZoScrollWhirlScp.OnPlayRechargedEvent(this.OnScrollingBg);
                m_ScrollWhirlScp.onPlayScrollAniEvent -= new UICyroZoScrollWhirlScp.OnPlayScrollAniEvent(this.TryPlayFrameAniMain);
                m_ScrollWhirlScp.onPlaySound -= new UICyroZoScrollWhirlScp.OnPlaySound(this.PlaySound);
                m_ScrollWhirlScp.onPlayLianhuaEvent -= new Action<bool>(this.OnPlayLianhua);
                m_ScrollWhirlScp.onSetLianhuaValueEvent -= new Action<int, char>(this.OnSetLianhuaValue);
                m_ScrollWhirlScp.onStopFrameAniEvent -= new Action(this.StopFrameAnimations);
            }
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent -= new UICyroZoScrollWhirlScp.OnPlayScrollAniEvent(this.TryPlayFrameAniVertical);
            }
            _sKnickReason = null;
        }

        /// <summary>
        /// UpdateAutoNextTime(false) schedules the first free spin oj.bvv seconds out, because
        /// free-game state always schedules regardless of the pause flag or remaining auto count.
        /// </summary>
        private void EnterFreeGame()
        {
            SetGameState(GameState.enGameState_In_SmallGame);
            UpdateAutoNextTime(false);
        }

        internal void BackToLobby()
        {
            PageManager.bax(PageManager.sm, false);
            string str = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY
            {
                cmd = 0x20
            });
            NetWorkManager.Send(str, false);
        }

        /// <summary>
        /// Shows or hides the free-game lotus overlay on whichever of the horizontal and vertical
        /// roots exist.
        /// </summary>
        internal void OnPlayLianhua(bool show)
        {
            Debug.Log("---------------SHow lian hua --------------------");
            // Returns early when both roots are missing.
            if (m_FreeLianhuaRoot == null && m_FreeLianhuaRootV == null)
            {
                Debug.Log("App error");
                return;
            }
            // A missing root counts as already active. The call returns once every existing root
            // is active, so with the horizontal root active and no vertical root nothing happens,
            // whether show is true or false.
            if ((m_FreeLianhuaRoot == null || m_FreeLianhuaRoot.activeSelf) && (m_FreeLianhuaRootV == null || m_FreeLianhuaRootV.activeSelf))
            {
                return;
            }
            if (show)
            {
                if (m_FreeLianhuaRoot != null) { m_FreeLianhuaRoot.SetActive(true); }
                if (m_FreeLianhuaRootV != null) { m_FreeLianhuaRootV.SetActive(true); }
                if (m_FrameAniScp != null) { m_FrameAniScp.PlayAni_Lianhua(true); }
                if (m_FrameAniScpV != null) { m_FrameAniScpV.PlayAni_Lianhua(true); }
                if (m_FreeMuliteRoot != null) { m_FreeMuliteRoot.SetActive(true); }
                if (m_FreeMuliteRootV != null) { m_FreeMuliteRootV.SetActive(true); }
            }
            else
            {
                // Any earlier lotus coroutine is stopped first so that only one
                // DoSetLastGambleDownMultiAniIterator runs; its handle is kept in
                // _freeGameShowLianhuaCor so StopAllAnimations can stop it.
                if (_freeGameShowLianhuaCor != null)
                {
                    StopCoroutine(this._freeGameShowLianhuaCor);
                }
                _freeGameShowLianhuaCor = StartCoroutine(new DoSetLastGambleDownMultiAniIterator { owner = this });
            }
        }
        /// <summary>
        /// Switches the UI between the local player's own play and watching. Player-only roots and
        /// bet buttons follow isMyPlay, and the viewer roots take the opposite value.
        /// </summary>
        internal void SetMyPlayNow(bool isMyPlay)
        {
            this._bIsMyPlayNow = isMyPlay;
            if (this.m_PlayerInfoScp != null)
            {
                this.m_PlayerInfoScp.ShowChipsOrName(this._bIsMyPlayNow);
            }
            if (this.m_PlayerHaveMainGameBetRoot != null)
            {
                this.m_PlayerHaveMainGameBetRoot.SetActive(this._bIsMyPlayNow);
            }
            if (this.m_PlayerHaveMainGameBetRootV != null)
            {
                this.m_PlayerHaveMainGameBetRootV.SetActive(this._bIsMyPlayNow);
            }
            if (this.m_PlayerHaveFreeGameRoot != null)
            {
                this.m_PlayerHaveFreeGameRoot.SetActive(this._bIsMyPlayNow);
            }
            if (this.m_PlayerHaveFreeGameRootV != null)
            {
                this.m_PlayerHaveFreeGameRootV.SetActive(this._bIsMyPlayNow);
            }
            if (this.m_ViewRootGo != null)
            {
                this.m_ViewRootGo.SetActive(!this._bIsMyPlayNow);
            }
            if (this.m_ViewRootGoV != null)
            {
                this.m_ViewRootGoV.SetActive(!this._bIsMyPlayNow);
            }
            if (this.m_GambleScp != null)
            {
                this.m_GambleScp.ShowOrHideOnlyPlayerHave(this._bIsMyPlayNow);
            }
            if (this.m_GameButtonScp != null)
            {
                if (isMyPlay)
                {
                    this.m_GameButtonScp.EnableBetButtons();
                }
                else
                {
                    this.m_GameButtonScp.DisableBetButtons();
                }
                this.m_GameButtonScp.ShowBankButton(isMyPlay);
            }
        }

        /// <summary>
        /// The sign picks the sprite: '+' gives m_PlusSpt and 'x' or 'X' gives m_MultSpt. Any other
        /// character hides both sign images. The value is always sent to SetFreeGameForMoreTimes,
        /// and m_GameTextScp is used without a null check.
        /// </summary>
        internal void OnSetLianhuaValue(int value, char sign)
        {
            Sprite spr = null;
            if (sign == '+')
            {
                spr = this.m_PlusSpt;
            }
            else if (sign == 'x' || sign == 'X')
            {
                spr = this.m_MultSpt;
            }
            if (spr != null)
            {
                if (this.m_LianhuaChar != null)
                {
                    this.m_LianhuaChar.gameObject.SetActive(true);
                    this.m_LianhuaChar.sprite = spr;
                }
                if (this.m_LianhuaCharV != null)
                {
                    this.m_LianhuaCharV.gameObject.SetActive(true);
                    this.m_LianhuaCharV.sprite = spr;
                }
            }
            else
            {
                if (this.m_LianhuaChar != null) { this.m_LianhuaChar.gameObject.SetActive(false); }
                if (this.m_LianhuaCharV != null) { this.m_LianhuaCharV.gameObject.SetActive(false); }
            }
            this.m_GameTextScp.SetFreeGameForMoreTimes(value);
        }
        #endregion

        #region  -jackpot更新-
        /// <summary>
        /// Reveals the chosen card and stores the server chip count. On a win, the winning dragon
        /// and OnScrollWin receive the total and jackpot score. Otherwise the stored chips are
        /// applied at once through ApplyServerChips(false).
        /// </summary>
        private void OnJackpotTurnoverDragon(SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON result)
        {
            this.m_JackpotScp.TurnCard(result.posX, result.dragonSeqIndex, result.dragon);
            this.m_PlayerInfoScp.SetServerChips(result.curJetton);
            if (result.bAward)
            {
                this.m_JackpotScp.SetWinDragon(result.JackPotDragon);
                this.OnScrollWin(result.totalWin, result.jackPotScore);
            }
            else
            {
                this.m_PlayerInfoScp.ApplyServerChips(false);
            }
            this._bOpenGamble = result.bOpenGamble;
        }

        internal void StepBet(int step)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                this.m_GameButtonScp.HideBetSelect();
                return;
            }
            if (!IsReadyToSpin())
            {
                return;
            }
            // Uses the same search, wrap-around and send steps as ChangeBetByStep: the first match
            // of _iBetCount * 10 in _iBetAray moves by step, and an unmatched bet sends index 0.
            int num = 0;
            for (int i = 0; i < this._iBetAray.Length; i++)
            {
                if (Convert.ToInt64((float)(this._iBetCount * 10f)) == this._iBetAray[i])
                {
                    num = i + step;
                    break;
                }
            }
            if (num < 0)
            {
                num = this._iBetAray.Length - 1;
            }
            if (num >= this._iBetAray.Length)
            {
                num = 0;
            }
            CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = this._iBetAray[num]
            };
            string str = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
            ushort subCmd = 10;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
            IncreaseLogicSeq();
        }
        /// <summary>
        /// This is the getter that OnDestroy removes from NetWorkManager; it simply returns
        /// GetSequence.
        /// </summary>
        private int GetLogicSeq()
        {
            return GetSequence();
        }
        #endregion

        #region -游戏状态切换--

        /// <summary>
        /// Sends an empty auto-times body with sub-command 12, not the 19 used by
        /// SendAutoTimesRequest, and bumps the sequence afterwards.
        /// </summary>
        internal void SendStopAuto()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_SET_AUTO_TIMES cs_SUBS_SET_AUTO_TIMES = new CS_SUBS_SET_AUTO_TIMES
            {
            };
            string str = JsonUtility.ToJson(cs_SUBS_SET_AUTO_TIMES);
            ushort subCmd = 12;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Stops every tracked coroutine and clears the handles, then ends tweens and scrolling on
        /// the text, gamble, jackpot, reel, dragon page and frame components. Of these components,
        /// m_JackpotScp is used without a null check. The two jackpot coroutine fields are stopped
        /// but keep their values.
        /// </summary>
        private void StopAllAnimations()
        {
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(this._freeGameTriggerCor);
            }
            _freeGameTriggerCor = null;
            if (_freeGameShowLianhuaCor != null)
            {
                StopCoroutine(this._freeGameShowLianhuaCor);
            }
            _freeGameShowLianhuaCor = null;
            if (_freeGameWinCor != null)
            {
                StopCoroutine(this._freeGameWinCor);
            }
            _freeGameWinCor = null;
            if (_gambleLeaveCor != null)
            {
                StopCoroutine(this._gambleLeaveCor);
            }
            _gambleLeaveCor = null;
            if (this.m_GameTextScp != null)
            {
                this.m_GameTextScp.KillAllTweener();
            }
            if (this.m_GambleScp != null)
            {
                this.m_GambleScp.ClearAni();
            }
            if (_jackpotTriggerCor != null)
            {
                StopCoroutine(this._jackpotTriggerCor);
            }
            if (_jackpotWinCor != null)
            {
                StopCoroutine(this._jackpotWinCor);
            }
            this.m_JackpotScp.StopEffects();
            if (this.m_ScrollWhirlScp != null)
            {
                this.m_ScrollWhirlScp.MyScrollEnd();
            }
            if (this.m_ScrollWhirlScpV != null)
            {
                this.m_ScrollWhirlScpV.MyScrollEnd();
            }
            if (this.m_SelectDragonPage != null)
            {
                this.m_SelectDragonPage.KilllAllTranMoveCorotine();
            }
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.EndTween();
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.EndTween();
            }
        }
        /// <summary>
        /// Forwards the value to StopAni_ScrollLightAni on whichever frame animation components
        /// exist.
        /// </summary>
        internal void SetFrameAniValue(int value)
        {
            if (this.m_FrameAniScp != null)
            {
                this.m_FrameAniScp.StopAni_ScrollLightAni(value);
            }
            if (this.m_FrameAniScpV != null)
            {
                this.m_FrameAniScpV.StopAni_ScrollLightAni(value);
            }
        }
        /// <summary>
        /// Same request as SendStopAuto: sub-command 12 with an empty body, guarded by
        /// _bIsMyPlayNow.
        /// </summary>
        internal void RequestStopAuto()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_SET_AUTO_TIMES cs_SUBS_SET_AUTO_TIMES = new CS_SUBS_SET_AUTO_TIMES
            {
            };
            string str = JsonUtility.ToJson(cs_SUBS_SET_AUTO_TIMES);
            ushort subCmd = 12;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Returns false without sending when the local player is only watching, so the caller can
        /// tell whether the flip was requested. posY is always 0 and the sub-command is 5.
        /// </summary>
        internal bool SendTurnoverDragon(int dragonSeqIndex, int posX)
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }
            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON
            {
                dragonSeqIndex = dragonSeqIndex,
                posX = posX,
                posY = 0
            };
            string str = JsonUtility.ToJson(cs_SUBS_GAME_JACKPOT_TURNOVER_DRAGON);
            ushort subCmd = 5;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
            IncreaseLogicSeq();
            return true;
        }
        /// <summary>
        /// Running coroutines are reset before the state switch so that none of them acts on the
        /// common-game screen afterwards.
        /// </summary>
        internal void ReturnToCommonGame()
        {
            this.ResetGameCoroutines();
            SetGameState(GameState.enGameState_In_CommonGame);
        }
        internal static UICyroZoRoot GetInstance()
        {
            return _instance;
        }
        internal PlayerState GetPlayerStatus()
        {
            return _curPlayerStatus;
        }
        /// <summary>
        /// A message without showDragonSeq is ignored completely, and auto play keeps running.
        /// </summary>
        private void OnStartJackpot(SC_SUBS_GAME_START_JACKPOT msg)
        {
            if (msg.showDragonSeq == null)
            {
                return;
            }
            // Order: coroutines reset, auto paused, then the state switch. The dragon values go to
            // m_JackpotScp last, after the turnover state's enter step in SetGameStatus has called
            // ResetView on that same component.
            this.ResetGameCoroutines();
            PauseAuto();
            SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
            m_JackpotScp.SetJackpotValues(msg.showDragonSeq);
        }
        #endregion

        #region  -游戏小结算 小局游戏及监听相关--

        /// <summary>
        /// Stores the packet's chip total and applies it at once through ApplyServerChips(false).
        /// </summary>
        private void OnRefreshBalance(SC_SUBS_REFRESH_BALANCE msg)
        {
            this.m_PlayerInfoScp.SetServerChips(msg.allPacketJetton);
            this.m_PlayerInfoScp.ApplyServerChips(false);
        }

        /// <summary>
        /// Requests a bet by array position. index is used as-is, so it must be a valid position in
        /// _iBetAray. A null array, the free game, or not being ready to spin stops the request;
        /// the last two also close the bet selector.
        /// </summary>
        internal void ChangeBetByIndex(int index)
        {
            if (!this._bIsMyPlayNow)
            {
                return;
            }
            if (this._iBetAray == null)
            {
                return;
            }
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                this.m_GameButtonScp.HideBetSelect();
                return;
            }
            if (!IsReadyToSpin())
            {
                this.m_GameButtonScp.HideBetSelect();
                return;
            }
            CS_SUBS_BROAD_CHANGE_BET cs_SUBS_BROAD_CHANGE_BET = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = this._iBetAray[index]
            };
            string str = JsonUtility.ToJson(cs_SUBS_BROAD_CHANGE_BET);
            ushort subCmd = 10;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subCmd, str);
            IncreaseLogicSeq();
        }
        /// <summary>
        /// The rule page is created through PageManager.baq only the first time; later calls
        /// reactivate the cached m_RuleRoot.
        /// </summary>
        internal void ShowRulePage()
        {
            if (m_RuleRoot != null)
            {
                m_RuleRoot.SetActive(true);
                return;
            }
            m_RuleRoot = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.RulePage, 0);
        }
        internal void BackToCommonGame()
        {
            this.ResetGameCoroutines();
            SetGameState(GameState.enGameState_In_CommonGame);
        }
        #endregion

        #region  -规则页面--

        internal void OpenRulePage()
        {
            if (m_RuleRoot != null)
            {
                m_RuleRoot.SetActive(true);
                return;
            }
            m_RuleRoot = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.RulePage, 0);
        }
        #endregion

        #region  -游戏服消息--

        /// <summary>
        /// On a reconnect whose table logicSeq is non-zero and equals the local sequence, the
        /// client already holds this state and the room is not re-entered. For example, 42 against
        /// 42 returns, while 0 or any mismatch calls EnterRoom. A plain enter always calls
        /// EnterRoom.
        /// </summary>
        private void OnRoomEnterNotify(int eventId, object data)
        {
            ClientProto.SC_CMD_ROOM_ENTER_body body = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (body == null)
            {
                return;
            }
            if (body.isReconnect)
            {
                ClientProto.FixRoomInfo roomInfo = body.roomInfo;
                // fixRoomPrivate carries the table info as JSON and is parsed with JsonUtility
                // into Dragons5Proto.TableInfo.
                Dragons5Proto.TableInfo info = JsonUtility.FromJson<Dragons5Proto.TableInfo>(roomInfo.fixRoomPrivate);
                if ((info.logicSeq != 0) && (info.logicSeq == GetSequence()))
                {
                    return;
                }
            }
            EnterRoom();
        }

        /// <summary>
        /// Applies one free-spin result. It resets coroutines, switches to the free-game state,
        /// refreshes pools and text, and starts the reels.
        /// </summary>
        private void OnFreeGameStart(SC_SUBS_GAME_SMALLGAME_START msg, bool isResend)
        {
            this.m_GameButtonScp.HideBetSelect();
            this.m_PlayerInfoScp.SetServerChips(msg.curJetton);
            this.ResetGameCoroutines();
            this._fLocalResendOrRecetStartTime = -1f;
            // A resent message keeps the earlier server timestamp, so only fresh messages move
            // _lLastServerTimestamp forward.
            if (!isResend)
            {
                this._lLastServerTimestamp = msg.timestamp;
            }
            // Remaining free spins are total minus used; for example 10 total and 3 used leave 7.
            this._iFreeTimes = msg.curTotalFreeTimes - msg.curUseFreeTimes;
            // num is the win added by this spin: the message's running total minus the total
            // stored from the previous message. For example, 500 before and 800 now gives 300 for
            // MySetPayLineInfo.
            long num = msg.iTotalWinScore - this._lCurTotalWin;
            this._lCurTotalWin = msg.iTotalWinScore;
            SetGameState(GameState.enGameState_In_SmallGame);
            this.UpdateJackpotPool(msg.GrandScore, msg.MajorScore, msg.MinorScore, msg.MiniScore, true);
            this.m_GameTextScp.SetTotalBetText(Convert.ToInt64((float)(_iBetCount * this._iLineCount)));
            this.m_GameTextScp.SetLineCount(msg.PayLineNum);
            this.m_GameTextScp.SetMainFreeGameTimeText(msg.curUseFreeTimes, msg.curTotalFreeTimes);
            this._iFreeGameAllowTimes = msg.rmaindSelectDragonTimes;
            // More than one red envelope time shows the count with a '+' sign. The same condition
            // is passed to MyNetShowLine on both reels.
            if (msg.RedEnvelopeTimes > 1)
            {
                OnSetLianhuaValue(msg.RedEnvelopeTimes, '+');
            }
            // The lotus roots are hidden again for every new spin result; OnPlayLianhua shows them
            // when the reels request it.
            if (m_FreeLianhuaRoot != null) { this.m_FreeLianhuaRoot.SetActive(false); }
            if (m_FreeLianhuaRootV != null) { this.m_FreeLianhuaRootV.SetActive(false); }
            this.m_ScrollWhirlScp.MyNetShowLine(TransIcons(msg.iLineBolck), (msg.RedEnvelopeTimes > 1));
            this.m_ScrollWhirlScp.MySetPayLineInfo(msg.winPayLineInfo, this._lCurTotalWin, num);
            this.m_ScrollWhirlScp.MyUseAniWhirlMain(msg.timestamp, _bIsTurbo);
            // The vertical reel is optional and receives the same lines, pay info and timestamp as
            // the main reel.
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.MyNetShowLine(TransIcons(msg.iLineBolck), (msg.RedEnvelopeTimes > 1));
                m_ScrollWhirlScpV.MySetPayLineInfo(msg.winPayLineInfo, this._lCurTotalWin, num);
                m_ScrollWhirlScpV.MyUseAniWhirlMain(msg.timestamp, _bIsTurbo);
            }
            this._bIsFreeGameAdd = msg.bAddSmallGame;
            if (msg.bHaveJackPot == 0)
            {
                Debug.Log("do nothing at jackpot ");
            }
            this._lFreeGameTotalWin = msg.iTotalWinScore;

            this._bOpenGamble = msg.bOpenGamble;
            if (msg.winPayLineInfo != null) // 显示开奖信息
            {
                string s = string.Empty;
                // Builds one text block per winning line. Odds is winScore times SelectMultiplier,
                // and Win total multiplies that by the bet. For example, winScore 2, multiplier 3
                // and bet 0.5 give Odds 6 and Win total 3. An empty array yields an empty string.
                for (int i = 0; i < msg.winPayLineInfo.Length; i++)
                {
                    s += "Periode : - \n";
                    s += "Line : " + msg.winPayLineInfo[i].iLineNum + "\n";
                    s += "combination : " + msg.winPayLineInfo[i].WinSymbol + "\n";
                    s += "Bet amount : " + GetBetCount().ToString() + "\n";
                    s += "Odds : " + (msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    s += "Win total : " + (msg.winPayLineInfo[i].winScore * msg.winPayLineInfo[i].SelectMultiplier * GetBetCount()).ToString() + "\n";
                    s += "......................................\n";
                }
                m_GameTextScp.SetSpecialTextForShowWin(s);
            }
        }
        private void UpdateJackpotPool(long grand, long major, long minor, long mini, bool immediately = false)
        {
            // The next pool refresh is due oj.bva seconds from now on scaled game time. The
            // immediately parameter is not read.
            this._fUpdateJackpotPoolTime = Time.time + oj.bva;
            // Both pool displays get the same four values, each with false as the last argument.
            this.m_GameTextScp.SetPoolBonus(grand, major, minor, mini, false);
            this.m_GameTextScp.SetPoolBonusForJackpot(grand, major, minor, mini, false);
        }

        private void DoNothing()
        {
        }

        #endregion
    }
}
