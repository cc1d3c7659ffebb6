/*
 * Runs the game-state side of this slot-style game root. Start-up plays the background music,
 * starts the horizontal views and their optional vertical twins (the V fields), hooks their events
 * and subscribes to game and reconnect messages. Player actions become JSON requests sent with the
 * game id "17", and server results for the free game, the gamble and the jackpot pool update
 * fields that the partial class shares. A cached last server message can be turned back into a
 * compensating command, and ChangeGameStateUI picks which UI roots and music go with each game
 * state. Horizontal views are used directly, while each vertical twin is null-checked first.
 */
using System;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using Dragons5Proto;

namespace Evrolia
{
    #region 玩家控制器状态
    /// <summary>
    /// 玩家情况
    /// </summary>
    enum PlayerState
    {
        /// <summary>
        /// 玩家未知
        /// </summary>
        enPlayerState_UnKnow,

        /// <summary>
        /// 玩家进行常规游戏
        /// </summary>
        enPlayerState_CommonGame,

        /// <summary>
        /// 玩家翻前四龙
        /// </summary>
        enPlayerState_TurnOver_Dragon,

        /// <summary>
        /// 玩家选龙
        /// </summary>
        enPlayerState_Select_Dragon,

        enPlayerState_Init_Undefine,
        enPlayerState_Init,
        enPlayerState_Sit,
        enPlayerState_Playing_CommonGame_Show,
        enPlayerState_Playing_Small_Game_Show,
        enPlayerState_Gamble,
        enPlayerState_OffLine,
    };

    #endregion

    /// <summary>
    /// UIRoot of game 5 dragons
    /// </summary>
    sealed partial class UIGame17Root : MonoBehaviour
    {
        #region 属性
        /// <summary>
        /// Per-line bet as a float. The server sends the bet in tenths, and ChangeBetNumAtBoard
        /// divides it by 10, so a server value of 25 becomes 2.5 here.
        /// </summary>
        internal float BetCount
        {
            get { return _iBetCount; }
        }

        /// <summary>
        /// Read-only view of the current game state. Within this file, only ChangeGameStateUI
        /// writes the backing field.
        /// </summary>
        internal GameState CurGameStatus
        {
            get { return _curGameStatus; }
        }

        /// <summary>
        /// Write-only. Callers can set the flag but can't read it back through this property.
        /// </summary>
        internal bool IsNeedGoToGamble
        {
            set { _bIsNeedGoToGamble = value; }
        }
        private bool _bIsNeedGoToGamble = false;

        private string _gameStrId;

        /// <summary>
        /// Game id that goes on every request sent through PageManager.bbb and is matched against
        /// cached messages in RemoveLastEventCmd. It is empty until MyStart assigns "17", so
        /// MyStart must run before any request is built.
        /// </summary>
        internal string CurGameStrId
        {
            get { return _gameStrId; }
            private set { _gameStrId = value; }
        }
        #endregion

        #region 普通模式专用

        #region 外部调用
        /// <summary>
        /// viod register
        /// </summary>
        internal void MyStart()
        {
            //back ground music
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_DRAGON), true);

            // Clears the kick-after-scroll flag, so a new session doesn't start with a stale kick
            // pending.
            _bKnickFromServerForGetoutAfterScroll = false;
            // Horizontal scripts are started without a null check and must be assigned. The
            // vertical twins are optional and only started when present.
            m_GameButtonScp.MyStart();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.MyStart();
            }

            m_ScrollWhirlScp.MyStart();
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.MyStart();
            }

            m_JackpotScp.MyStart();
            if (m_JackpotScpV != null)
            {
                m_JackpotScpV.MyStart();
            }

            // Both spin buttons get a reference to this root, presumably so they can call back
            // into it (for example RequestGameStart).
            if (m_SpinButton != null)
            {
                m_SpinButton.Init(this);
            }

            if (m_SpinButtonV != null)
            {
                m_SpinButtonV.Init(this);
            }

            // The horizontal scroll script is the source of most gameplay events (win, red-bag
            // fly, recharge, animation, sound, lianhua display and count). Each event is routed
            // into a method of this root.
            if (m_ScrollWhirlScp != null)
            {
                m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollStatusChange;
                m_ScrollWhirlScp.onScrollWinEvent += OnScrollWin;
                m_ScrollWhirlScp.onRedBagFlyEvent += m_try_win_lian_hua;
                m_ScrollWhirlScp.onPlayRechargedEvent += RecvPlayRechargedMesFromSrollWhirlScp;
                m_ScrollWhirlScp.onPlayScrollAniEvent += PlayFrameAnimation;
                m_ScrollWhirlScp.onPlaySound += PlayEffectAudio;
                m_ScrollWhirlScp.onPlayLianhuaEvent += ShowLianhua;
                m_ScrollWhirlScp.onSetLianhuaValueEvent += SetLianhuaTime;
                m_ScrollWhirlScp.onStopFrameAniEvent += StopFrameAni;
            }

            // The vertical scroll script only feeds its animation event, to a separate handler
            // (OnPlayScrollAniV). All other scroll events come from the horizontal script alone.
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent += OnPlayScrollAniV;
            }

            // Sets the id before subscribing, because incoming messages and cached-message
            // rollback compare against it. The lobby's pending message list is emptied before the
            // handlers for event ids 9 and 14 are registered.
            CurGameStrId = "17";
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGameMessage);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnRoomReconnect);
            // Rule box and room are reset, then the special win text is blanked.
            // Proto_func_SUBS_GAME_BROAD_START_SMALLGAME later fills that text with per-line win
            // details.
            ClearRuleBox();
            InitRoom();
            m_GameTextScp.ShowSpecialWinText(string.Empty);
            // Orientation changes reach OnWhrillEnd, which refreshes the views of the orientation
            // now in use.
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange += OnWhrillEnd;
            }
        }
        #endregion
        #region 本地脚本可调用
        /// <summary>
        ///Request to start game : ganster game
        /// </summary>
        internal bool RequestGameStart()
        {
            // Each guard returns false without sending anything. The guards are: not this player's
            // turn, a reply still awaited, a free game pending, or a jackpot pending. Callers can
            // use the false result to tell that no spin was sent.
            if (_bIsMyPlayNow == false)
            {
                return false;
            }
            Debug.Log("send game start + " + IsWaitingResponse().ToString());
            if (IsWaitingResponse() == true)
            {
                return false;
            }

            if (_bIsFreeGameWill == true)
            {
                return false;
            }

            if (_bIsJackpotWIll == true)
            {
                return false;
            }

            // Stake = per-line bet × line count × room value, rounded to a whole number by
            // Convert.ToInt64 (to nearest, ties to even). For example, 2.5 × 9 × 10 = 225 chips
            // must be affordable.
            Int64 lTempNeedCount = System.Convert.ToInt64(_iBetCount * _iLineCount * GetRoomTypeValue());
            if (m_PlayerInfoScp.IsChipsAmountAffordable(lTempNeedCount) == false)
            {
                // In auto mode a shortfall only resets the win display, with no tip. A manual spin
                // shows the coin-shortage tip instead.
                if (_bIsAuto == true)
                {
                    ResetWinDisplay();
                }
                else
                {
                    ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                }
                return false;
            }

            // The bet goes out in tenths as an int, the inverse of ChangeBetNumAtBoard: 2.5
            // becomes 25.
            CS_SUBS_GAME_START gameStartRequest = new CS_SUBS_GAME_START
            {
                LineCount = _iLineCount,
                iBet = System.Convert.ToInt32(_iBetCount * 10),
                bIsAuto = _bIsAuto,
            };

            String ReqParseString = JsonUtility.ToJson(gameStartRequest);

            // Type 1 marks the spin request. Bet change uses 10 and gamble pick uses 13 in this
            // file.
            int iCardType = 1;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, iCardType, ReqParseString);

            // Every request in this file is followed by IncreaseLogicSeq once it has been sent.
            IncreaseLogicSeq();

            // Only manual spins grey the spin button. Auto spins leave it as it is.
            if (_bIsAuto == false)
            {
                m_GameButtonScp.SetSpinButtonGray();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.SetSpinButtonGray();
                }
            }

            // Stores a deadline in realtimeSinceStartup seconds, measured from the send time plus
            // oj.bvc. The small-game start handler clears it to -1 once a reply arrives.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + oj.bvc;

            return true;
        }
        /// <summary>
        /// Handles the server's free (small) game start, or its replay when bIsReconnect is true.
        /// It syncs credit, clears the pending-request deadline, switches to the small-game state,
        /// and then pushes reels, wins and counters to both scroll scripts and the text views.
        /// </summary>
        private void Proto_func_SUBS_GAME_BROAD_START_SMALLGAME(SC_SUBS_GAME_SMALLGAME_START SC_game_small, bool bIsReconnect)
        {
            m_PlayerInfoScp.UpdateCreditFromServer(SC_game_small.curJetton);
            bfwx();

            _fLocalResendOrRecetStartTime = -1f;

            // A replayed message during reconnect must not move the last-known server timestamp.
            // Only live messages update it.
            if (bIsReconnect == false)
            {
                _lLastServerTimestamp = SC_game_small.timestamp;
            }

            // Free spins left = total − used. For example, 10 total with 3 used leaves 7.
            _iFreeTimes = SC_game_small.curTotalFreeTimes - SC_game_small.curUseFreeTimes;
            _lCurTotalWin = SC_game_small.iTotalWinScore;
            SwitchGameState(GameState.enGameState_In_SmallGame);
            UpdateJackpotPool(SC_game_small.GrandScore, SC_game_small.MajorScore, SC_game_small.MinorScore, SC_game_small.MiniScore, true);
            // The total bet shown here is per-line bet × lines, without the room value used for
            // the chip stake in RequestGameStart.
            m_GameTextScp.ShowGameTotalBet(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameTextScp.ShowLineCount(SC_game_small.PayLineNum);
            m_GameTextScp.ShowFreeGameTimes(SC_game_small.curUseFreeTimes, SC_game_small.curTotalFreeTimes);

            //Select Dra
            _iFreeGameAllowTimes = SC_game_small.rmaindSelectDragonTimes;

            // Only a count above 1 shows the '+' symbol and number. A count of 0 or 1 leaves the
            // logo area untouched, and the same "> 1" test is passed to the scroll scripts.
            if (SC_game_small.RedEnvelopeTimes > 1)
            {
                SetLianhuaTime(SC_game_small.RedEnvelopeTimes, '+');
            }

            if (m_FreeLianhuaRoot != null)
            {
                m_FreeLianhuaRoot.SetActive(false);
            }
            if (m_FreeLianhuaRootV != null)
            {
                m_FreeLianhuaRootV.SetActive(false);
            }
            // The vertical scroll script, when present, receives the same reels, win lines and
            // timestamp, so both orientations stay in step.
            m_ScrollWhirlScp.iii(bfwl(SC_game_small.iLineBolck), SC_game_small.RedEnvelopeTimes > 1);
            m_ScrollWhirlScp.iij(SC_game_small.winPayLineInfo, _lCurTotalWin);
            m_ScrollWhirlScp.iih(SC_game_small.timestamp);
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.iii(bfwl(SC_game_small.iLineBolck), SC_game_small.RedEnvelopeTimes > 1);
                m_ScrollWhirlScpV.iij(SC_game_small.winPayLineInfo, _lCurTotalWin);
                m_ScrollWhirlScpV.iih(SC_game_small.timestamp);
            }

            _bIsFreeGameAdd = SC_game_small.bAddSmallGame;

            // A zero jackpot flag only logs, and no jackpot handling starts from this message.
            if (SC_game_small.bHaveJackPot == 0)
            {
                Debug.Log("do nothing at jackpot ");
            }

            _lFreeGameTotalWin = SC_game_small.iTotalWinScore;
            _bOpenGamble = SC_game_small.bOpenGamble;

            // Builds a readable block per winning line. Odds = winScore × SelectMultiplier, and
            // Win total = odds × room value. For example, winScore 5 with multiplier 3 in room
            // value 10 gives odds 15 and total 150. If the array is null, the text is left as it
            // was.
            if (SC_game_small.winPayLineInfo != null)
            {
                String textString = String.Empty;
                for (int i = 0; i < SC_game_small.winPayLineInfo.Length; i++)
                {
                    textString += "Periode : - \n";
                    textString += "Line : " + SC_game_small.winPayLineInfo[i].iLineNum + "\n";
                    textString += "combination : " + SC_game_small.winPayLineInfo[i].WinSymbol + "\n";
                    textString += "Bet amount : " + GetRoomTypeValue().ToString() + "\n";
                    textString += "Odds : " + (SC_game_small.winPayLineInfo[i].winScore * SC_game_small.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    textString += "Win total : " + (SC_game_small.winPayLineInfo[i].winScore * SC_game_small.winPayLineInfo[i].SelectMultiplier * GetRoomTypeValue()).ToString() + "\n";
                    textString += "......................................\n";
                }

                m_GameTextScp.ShowSpecialWinText(textString);
            }
        }

        /// <summary>
        /// Gamble round start. The gamble stake is deducted locally and auto play is paused. The
        /// gamble view then gets its base, its two payouts and the card history.
        /// </summary>
        private void Proto_func_GAME_SMALLGAME_SELECT_FIRST(SC_SUBS_GAMBLE_SELECT_START SC_game_Gamble)
        {
            bfwx();
            m_PlayerInfoScp.ReduceChips(SC_game_Gamble.GambleAmount);
            SwitchGameState(GameState.enGameState_In_GAMBLE);
            PauseAuto();
            if (m_GambleScp != null)
            {
                // Base = gamble amount ÷ room value, passed through oj.bhsx. Guessing the colour
                // pays 2× base and guessing the suit pays 4×. For example, base 50 shows 100 and
                // 200.
                long tmpBase = oj.bhsx(SC_game_Gamble.GambleAmount / GetRoomTypeValue());
                m_GambleScp.setGambleAmount(tmpBase);
                m_GambleScp.setColortoWinNum(tmpBase * 2);
                m_GambleScp.setLandFlatToWinNumbyGuess(tmpBase * 4);
                m_GambleScp.setHistory(SC_game_Gamble.cardHistory);
            }

            // Stored last. ClickGambleSelect refuses to send a pick while this is 0 or less.
            _lGambleAmount = SC_game_Gamble.GambleAmount;
        }

        private void Proto_func_SUBS_UPDATE_JACKPOT_POOL(SC_SUBS_UPDATE_JACKPOT_POOL jackpotCur)
        {
            UpdateJackpotPool(jackpotCur.GrandScore, jackpotCur.MajorScore, jackpotCur.MinorScore, jackpotCur.MiniScore, true);
        }

        /// <summary>
        /// Turns the cached last server message for this game back into a CommandPacket, undoing
        /// local chip changes where needed. The packet is dispatched with the second argument true,
        /// and only when bNeedResetScrollData stays true. Messages for another game id, and empty
        /// input, are ignored.
        /// </summary>
        private void RemoveLastEventCmd(string lastGameMessage)
        {
            if (string.IsNullOrEmpty(lastGameMessage))
            {
                return;
            }
            // The outer message is parsed before the try block, so a failure here propagates to
            // the caller. Only failures inside the switch and dispatch are caught and logged.
            SC_CMD_GAME_MESSAGE csgameResponse = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(lastGameMessage);
            if(csgameResponse.gameid.CompareTo(CurGameStrId) != 0 )
            {
                return;
            }

            /*
            we limit the capica,so the reverce function may crash
            */
            try
            {
                CommandPacket newEvent;
                newEvent = new CommandPacket();
                newEvent.nc = csgameResponse.subcmd;
                bool bNeedResetScrollData = true;

                switch ((Dragons5Proto.SubCmd)csgameResponse.subcmd)
                {
                    case Dragons5Proto.SubCmd.SUBS_GAME_START:
                        {
                            newEvent.nv = JsonUtility.FromJson<SC_SUBS_GAME_START>(csgameResponse.body.privatedata);
                            if ((newEvent.nv.bHaveJackPot == false)
                               && (newEvent.nv.bHaveSmallGame == false))
                            {
                                //最后一轮命令是白张，设定备份数据为null
                                newEvent.nv.winPayLineInfo = null;
                            }
                            // Undoes a spin locally: the stake (bet × lines × room value) is added
                            // back and the win is taken off. The server's curJetton then overrides
                            // the credit.
                            m_PlayerInfoScp.AddChips(System.Convert.ToInt64(_iBetCount * _iLineCount * GetRoomTypeValue()));
                            m_PlayerInfoScp.ReduceChips(newEvent.nv.iTotalWinScore);
                            m_PlayerInfoScp.UpdateCreditFromServer(newEvent.nv.curJetton);
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                        {
                            newEvent.pc = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_START>(csgameResponse.body.privatedata);
                            newEvent.pc.winPayLineInfo = null;
                            // The shown total win is converted back from chips to credits by
                            // dividing by the room value, then passed through oj.bhsx.
                            m_GameTextScp.ShowGameTotalWin(oj.bhsx(newEvent.pc.iTotalWinScore / GetRoomTypeValue()));
                            // When used and total free spins are equal and no dragon selections
                            // remain, the free game has ended. In that case nothing is dispatched
                            // and the state returns to the common game. Otherwise the free-game
                            // win is taken back off the chips.
                            if ((newEvent.pc.curUseFreeTimes - newEvent.pc.curTotalFreeTimes) == 0
                               && (newEvent.pc.rmaindSelectDragonTimes < 1))
                            {
                                //对于选龙，最后一条命令是选龙时，不做回退
                                newEvent.pc = null;
                                bNeedResetScrollData = false;
                                SwitchGameState(GameState.enGameState_In_CommonGame);
                            }
                            else
                            {
                                m_PlayerInfoScp.ReduceChips(newEvent.pc.iTotalWinScore);
                            }

                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:

                        newEvent.pd = JsonUtility.FromJson<SC_SUBS_UPDATE_JACKPOT_POOL>(csgameResponse.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                        newEvent.pe = JsonUtility.FromJson<SC_SUBS_GAME_START_JACKPOT>(csgameResponse.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                        {
                            // A turn-over-dragon message is only replayed while the player state
                            // is still turn-over. In any other state the method returns without
                            // dispatching.
                            if (_curPlayerStatus != PlayerState.enPlayerState_TurnOver_Dragon)
                            {
                                return;
                            }

                            newEvent.pf = JsonUtility.FromJson<SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(csgameResponse.body.privatedata);
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                        {
                            newEvent.pg = JsonUtility.FromJson<SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(csgameResponse.body.privatedata);

                            // A positive remaining selection count is raised by one, so 2 becomes
                            // 3. A count of 0 stays 0.
                            if (newEvent.pg.rmaindSelectDragonTimes > 0)
                            {
                                newEvent.pg.rmaindSelectDragonTimes++;
                            }
                            
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_LEAVE:
                        newEvent.ot = JsonUtility.FromJson<SC_SUBS_LEAVE>(csgameResponse.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                        newEvent.ph = JsonUtility.FromJson<SC_SUBS_BROAD_CHANGE_BET>(csgameResponse.body.privatedata);
                        break;
                    // Line changes, gamble close-window messages and any sub-command not listed
                    // keep bNeedResetScrollData false, so they are parsed but not dispatched.
                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_LINE:
                        bNeedResetScrollData = false;
                        break;
                    // Gamble start and gamble pick are never replayed. The method returns before
                    // dispatch.
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT:
                        return;
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                        {
                            bNeedResetScrollData = false;
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                        newEvent.pk = JsonUtility.FromJson<SC_SUBS_SET_AUTO_TIMES>(csgameResponse.body.privatedata);
                        break;
                    default:
                        bNeedResetScrollData = false;
                        break;
                }

                if (bNeedResetScrollData == true)
                {
                    DispatchCommand(newEvent, true);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("reverce last command error! " + ex.Message + " " + csgameResponse.subcmd);
            }
        }
        /// <summary>
        /// Stops any earlier EnterJackpotEvent coroutine started here before starting a new one. As
        /// a result, at most one runs at a time through this method.
        /// </summary>
        private void JackpotTriggerCoroutine(bool status)
        {
            if (_jackpotTriggerCor != null)
            {
                StopCoroutine(_jackpotTriggerCor);
            }
            _jackpotTriggerCor = StartCoroutine(EnterJackpotEvent(status));
        }

        /// <summary>
        /// Same single-instance rule for the ScrollGamble coroutine.
        /// </summary>
        private void GambleLeaveCoroutine()
        {
            if (_gambleLeaveCor != null)
            {
                StopCoroutine(_gambleLeaveCor);
            }
            _gambleLeaveCor = StartCoroutine(ScrollGamble());
        }

        /// <summary>
        /// Schedules or cancels the next auto spin through _fAutoNextTime, where -1 means none
        /// scheduled. In the small game it is always scheduled. In the common game it is scheduled
        /// only when auto isn't paused. A long-press state on the spin button forces scheduling
        /// either way.
        /// </summary>
        private void CheckIsAuto(bool status)
        {
            bool tempBoolForAutoCalculate = false;
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                tempBoolForAutoCalculate = true;
            }
            else
            {
                //common game
                if (_bIsAutoPasume == true)
                {
                    tempBoolForAutoCalculate = false;
                }
                else
                {
                    tempBoolForAutoCalculate = true;
                }
            }

            if (m_SpinButton != null && m_SpinButton.GetEnAutoSpinStatus() == UIGame17SpinButton.ClickStatus.LongStatus)
            {
                tempBoolForAutoCalculate = true;
            }

            // status false delays the next spin by oj.bvv seconds from now. status true makes it
            // due at once.
            if (tempBoolForAutoCalculate == true)
            {
                if (status == false)
                {
                    _fAutoNextTime = Time.realtimeSinceStartup + oj.bvv;
                }
                else
                {
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
            }
            else
            {
                _fAutoNextTime = -1;
            }
        }

        /// <summary>
        /// Restores free-game counters and win totals from a saved scene. Both win totals take the
        /// scene's totalWin, and spins left = total − used. For example, 10 total with 4 used
        /// leaves 6.
        /// </summary>
        private void RestoreFreeGameScene(string sceneData)
        {
            FreeGame_Scene freeScene = JsonUtility.FromJson<FreeGame_Scene>(sceneData);
            _lCurTotalWin = freeScene.totalWin;
            _lFreeGameTotalWin = freeScene.totalWin;
            m_GameTextScp.ShowFreeGameTimes(freeScene.curFreeTimes, freeScene.TotalFreeTimes);
            m_GameTextScp.ShowFreeGameAllowTimes(freeScene.rmaindSelectDragonTimes);
            _iFreeTimes = freeScene.TotalFreeTimes - freeScene.curFreeTimes;
            _iFreeGameAllowTimes = freeScene.rmaindSelectDragonTimes;
            idb(freeScene.selectDragonName);
            // Once the used count reaches the total no free spins remain, so the game returns to
            // the common state.
            if (freeScene.curFreeTimes - freeScene.TotalFreeTimes >= 0)
            {
                SwitchGameState(GameState.enGameState_In_CommonGame);
            }
        }

        #endregion
        #region 内部调用
        private void RegisterInstance()
        {
            _instance = this;
        }

        /// <summary>
        /// Only acts while the state machine is in CStateGame. It goes home and sets the localized
        /// kick reason as the lobby's back reason. In any other state it does nothing.
        /// </summary>
        private void BackHomeAfterKnick()
        {
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);
                Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(_sKnickReason));
            }
        }

        /// <summary>
        /// Message-box callback: OK goes home. Any other result calls PageManager.bas with
        /// PageManager.zt() and drops the stored box reference.
        /// </summary>
        void Proto_func_gameoutDelayed(MessageBoxResult pk)
        {
            if (pk == MessageBoxResult.OK)
            {
                BackHomeAfterKnick();
            }
            else
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
        }

        /// <summary>
        /// Plays the gamble-win sound only when v parses as an integer from 0 to 4. For example,
        /// "3" plays it, while "5", "-1" or "abc" stay silent.
        /// </summary>
        internal void GambleWinLevel(string v)
        {
            int tmpi = -1;
            if (int.TryParse(v, out tmpi) && tmpi >= 0 && tmpi <= 4)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_WIN));
            }
        }

        /// <summary>
        /// Refreshes only the views of the orientation just switched to: jackpot card states, and
        /// the music icon, which shows the opposite of whether background music is playing. bfxq
        /// runs after both branches.
        /// </summary>
        void OnWhrillEnd(UIWhirlScp.EN_WhirlForward state)
        {
            if (state == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                if (m_JackpotScp != null)
                {
                    m_JackpotScp.RefreshCardStates();
                }
                if (m_GameButtonScp != null)
                {
                    m_GameButtonScp.SetMusicButtonIcon(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
                }
            }
            else if (state == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                if (m_JackpotScpV != null)
                {
                    m_JackpotScpV.RefreshCardStates();
                }
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.SetMusicButtonIcon(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
                }
            }

            bfxq();
        }

        private void OnRefleshUI()
        {
            bfxq();
        }

        /// <summary>
        /// Back to lobby
        /// </summary>
        internal void Click_Back_To_Lobby()
        {
            // The back-to-lobby request goes straight out through NetWorkManager.Send with cmd 32.
            // It does not use PageManager.bbb and is not followed by IncreaseLogicSeq.
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_FiveDragon);
            PageManager.bax(PageManager.sm, false);
            ////First Exit request!
            String sendString = JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY
            {
                cmd = 32,
            });

            NetWorkManager.Send(sendString, false);
        }

        /// <summary>
        /// Marks auto as paused and clears the schedule. CheckIsAuto then keeps _fAutoNextTime at
        /// -1 in the common game until the pause flag is cleared.
        /// </summary>
        void CancelAuto()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1;
        }
        #endregion
        #endregion

        #region 本地脚本可调用
        /// <summary>
        /// game button revece function
        /// </summary>
        internal void ClickLowerBatButton(int betIndex)
        {
            // Sends a bet change request using the entry at betIndex of _iBetAray. Nothing is sent
            // when it isn't the player's turn or no bet table is loaded.
            if (_bIsMyPlayNow == false)
            {
                return;
            }
            if (_iBetAray == null)
            {
                return;
            }

            // The bet can't change during the free game, so the bet menus are just closed.
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameButtonScp.HideBetMenu();

                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.HideBetMenu();
                }
                return;
            }

            // _iBetCount isn't changed here. In this file only ChangeBetNumAtBoard sets it, from
            // the value the server returns.
            CS_SUBS_BROAD_CHANGE_BET reqestChangeBat = new CS_SUBS_BROAD_CHANGE_BET
            {
                bet = this._iBetAray[betIndex],
            };

            String ReqParseString = JsonUtility.ToJson(reqestChangeBat);

            int iCardType = 10;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, iCardType, ReqParseString);

            IncreaseLogicSeq();
        }
        /// <summary>
        /// change bet at broad
        /// </summary>
        /// <param name="reciveBet"></param>
        private void ChangeBetNumAtBoard(SC_SUBS_BROAD_CHANGE_BET reciveBet)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE));

            // Server bet is in tenths: 25 becomes 2.5. The shown total is bet × lines rounded by
            // Convert.ToInt64 (ties to even), so 2.5 × 9 = 22.5 shows as 22.
            _iBetCount = (float)reciveBet.bet / 10;
            m_GameTextScp.ShowGameOneBet(_iBetCount, _iLineCount);
            m_GameTextScp.ShowGameTotalBet(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameButtonScp.HideBetMenu();
            
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.HideBetMenu();
            }
        }
        /// <summary>
        /// game gamble select
        /// </summary>
        internal void ClickGambleSelect(enCardSelect cardSuit)
        {
            // Sends the chosen card suit as an int with type 13. The request is refused with the
            // coin-shortage tip when the stored gamble amount is 0 or less.
            if (_bIsMyPlayNow == false)
            {
                return;
            }

            if (_lGambleAmount <= 0)
            {
                ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return;
            }

            CS_SUBS_GAMBLE_SELECT gambleRequest = new CS_SUBS_GAMBLE_SELECT
            {
                selectNextCardSuit = (int)cardSuit,
            };

            String ReqParseString = JsonUtility.ToJson(gambleRequest);

            int iCardType = 13;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, iCardType, ReqParseString);

            IncreaseLogicSeq();
        }

        /// <summary>
        /// Plays the localized five-dragon clip for soundID at the volume-based level. This is the
        /// handler for the scroll script's onPlaySound event.
        /// </summary>
        internal void PlayEffectAudio(SFXFiveDragon soundID, bool isEffect)
        {
            if (isEffect)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(soundID));
            }
            else
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(soundID));
            }
        }

        /// <summary>
        /// Handler for onPlayRechargedEvent. It forwards the coin-recharge animation index and
        /// amount to each frame-animation view that exists.
        /// </summary>
        private void RecvPlayRechargedMesFromSrollWhirlScp(int frameAniIndex, int amount)
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayRechargeCoin(frameAniIndex, amount);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayRechargeCoin(frameAniIndex, amount);
            }
        }

        /// <summary>
        /// Does the same forwarding as the scroll-event handler, but is reachable from other
        /// scripts since it is internal.
        /// </summary>
        internal void ChangeColorAndNum(int frameAniIndex, int amount)
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayRechargeCoin(frameAniIndex, amount);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayRechargeCoin(frameAniIndex, amount);
            }
        }

        /// <summary>
        /// Set way show in logo area
        /// </summary>
        internal void SetLianhuaTime(int time, char tMin)
        {
            // '+' selects the plus sprite, and 'x' or 'X' selects the multiply sprite. Any other
            // character, or an unassigned sprite, hides the symbol. The count is shown in every
            // case.
            Sprite tTempSpt = null;
            if (tMin == '+')
            {
                tTempSpt = m_PlusSpt;
            }
            else if (tMin == 'x' || tMin == 'X')
            {
                tTempSpt = m_MultSpt;
            }

            if (tTempSpt != null)
            {
                if (m_LianhuaChar != null)
                {
                    m_LianhuaChar.gameObject.SetActive(true);
                    m_LianhuaChar.sprite = tTempSpt;
                }
                if (m_LianhuaCharV != null)
                {
                    m_LianhuaCharV.gameObject.SetActive(true);
                    m_LianhuaCharV.sprite = tTempSpt;
                }
            }
            else
            {
                if (m_LianhuaChar != null)
                {
                    m_LianhuaChar.gameObject.SetActive(false);
                }
                if (m_LianhuaCharV != null)
                {
                    m_LianhuaCharV.gameObject.SetActive(false);
                }
            }

            m_GameTextScp.ShowFreeGameEnvelopeTimes(time);
        }

        /// <summary>
        /// If auto is running with a nonzero count, it is paused and both auto buttons are updated
        /// with that count. Otherwise only the auto menu is closed.
        /// </summary>
        internal void RefreshAutoButtonStatus()
        {
            if (_bIsAutoPasume == false && _iAutoTimes != 0)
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

        #region 内部脚本调用
        /// <summary>
        /// switch the shown roots and background music by game state
        /// </summary>
        private void ChangeGameStateUI(GameState newState)
        {
            // Tear-down comes first. The select-dragon page, chip view and free lianhua roots are
            // cleared unless the new state needs them. Then the gamble button and every main root
            // are hidden, including the main root's parent.
            if (newState != GameState.enGameState_In_Select_Dragons)
            {
                m_clearSelectDragonPage();
            }

            if (newState != GameState.enGameState_In_GAMBLE)
            {
                HideChouma_CB();
            }

            if (newState != GameState.enGameState_In_SmallGame)
            {
                if (m_FreeLianhuaRoot != null)
                {
                    m_FreeLianhuaRoot.SetActive(false);
                }
                if (m_FreeLianhuaRootV != null)
                {
                    m_FreeLianhuaRootV.SetActive(false);
                }
            }

            m_GameButtonScp.SetGambleButtonVisible(false);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetGambleButtonVisible(false);
            }

            m_MainGameRoot.SetActive(false);
            m_MainGameRoot.transform.parent.gameObject.SetActive(false);
            if (m_MainGameRootV != null)
            {
                m_MainGameRootV.SetActive(false);
                m_MainGameRootV.transform.parent.gameObject.SetActive(false);
            }

            m_CoinAndIngost3DRoot.SetActive(false);
            if (m_CoinAndIngost3DRootV != null)
            {
                m_CoinAndIngost3DRootV.SetActive(false);
            }

            m_JackpotRoot.SetActive(false);
            if (m_JackpotRootV != null)
            {
                m_JackpotRootV.SetActive(false);
            }

            m_FreeGameRoot.SetActive(false);
            if (m_FreeGameRootV != null)
            {
                m_FreeGameRootV.SetActive(false);
            }

            m_BigBagRoot.SetActive(false);
            if (m_BigBagRootV != null)
            {
                m_BigBagRootV.SetActive(false);
            }

            m_FreeWinRoot.SetActive(false);
            if (m_FreeWinRootV != null)
            {
                m_FreeWinRootV.SetActive(false);
            }

            // The state is recorded before the per-state setup, so code called below, such as
            // OpenChoiceDragon or PopGambleRoot, already sees the new value.
            _curGameStatus = newState;

            switch (newState)
            {
                // Init and common game share one layout: main root, bet menu button, spin button
                // click state, and dragon background music.
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    {
                        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_DRAGON));
                        m_MainGameRoot.SetActive(true);
                        m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                        if (m_MainGameRootV != null)
                        {
                            m_MainGameRootV.SetActive(true);
                            m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                        }

                        m_GameButtonScp.SetBetMenuButtonVisible(true);
                        if (m_GameButtonScpV != null)
                        {
                            m_GameButtonScpV.SetBetMenuButtonVisible(true);
                        }

                        m_SpinButton.AdjustCanNotClickStatus();
                        if (m_SpinButtonV != null)
                        {
                            m_SpinButtonV.AdjustCanNotClickStatus();
                        }

                        // The 3D coin root is only shown when no rule root is assigned.
                        if (m_RuleRoot == null)
                        {
                            m_CoinAndIngost3DRoot.SetActive(true);
                            if (m_CoinAndIngost3DRootV != null)
                            {
                                m_CoinAndIngost3DRootV.SetActive(true);
                            }
                        }
                    }
                    break;
                case GameState.enGameState_In_SmallGame:
                    {
                        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_FREEGAME));
                        m_FreeGameRoot.SetActive(true);
                        m_FreeGameRoot.transform.parent.gameObject.SetActive(true);
                        if (m_FreeGameRootV != null)
                        {
                            m_FreeGameRootV.SetActive(true);
                            m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                        }

                        m_GameButtonScp.SetBetMenuButtonVisible(false);
                        if (m_GameButtonScpV != null)
                        {
                            m_GameButtonScpV.SetBetMenuButtonVisible(false);
                        }

                        if (m_RuleRoot == null)
                        {
                            m_CoinAndIngost3DRoot.SetActive(true);
                            if (m_CoinAndIngost3DRootV != null)
                            {
                                m_CoinAndIngost3DRootV.SetActive(true);
                            }
                        }
                    }
                    break;
                case GameState.enGameState_In_Select_Dragons:
                    {
                        m_MainGameRoot.SetActive(true);
                        m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                        if (m_MainGameRootV != null)
                        {
                            m_MainGameRootV.SetActive(true);
                            m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                        }

                        // The main root is shown in either case, but the choose-dragon music only
                        // starts when OpenChoiceDragon returns true.
                        if (OpenChoiceDragon())
                        {
                            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_CHOOSEDRAGON));
                        }
                    }
                    break;
                case GameState.enGameState_In_TURNOVER_DRAGON:
                    {
                        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_GAMBLE));
                        m_JackpotRoot.SetActive(true);
                        if (m_JackpotRootV != null)
                        {
                            m_JackpotRootV.SetActive(true);
                        }

                        // Every card on the jackpot boards is reset each time the turn-over state
                        // is entered.
                        if (m_JackpotScp != null)
                        {
                            m_JackpotScp.ResetAllCards();
                        }
                        if (m_JackpotScpV != null)
                        {
                            m_JackpotScpV.ResetAllCards();
                        }
                    }
                    break;
                case GameState.enGameState_In_GAMBLE:
                    {
                        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_DRAGON));
                        PopGambleRoot();
                    }
                    break;
                // Any other state ends with all main roots hidden and the music left unchanged.
                default:
                    break;
            }
        }
        #endregion
    }
}
