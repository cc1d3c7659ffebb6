/*
 * Drives the slot round on the client side, from sending spin, free-spin, jackpot, dragon-pick and
 * gamble requests to reacting when the reels settle. Each send first checks that it is this
 * player's turn, serializes a Dragons5Proto request to JSON, passes it to PageManager.bbb under a
 * numeric command code and then calls AdvanceCommandIndex. Server answers and scene snapshots
 * update the chips, free-spin counts, auto-play counters and win totals. The board's settle event
 * then branches on _curGameStatus into a free game, jackpot turnover, gamble or the next auto
 * spin. SetGameState is the one switch that hides every mode root and shows the one for the new
 * state. InitializeGame must run first so that the board events and button callbacks reach these
 * handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using ClientProto;
using Evrolia;


namespace CyroZo
{
    #region UIGame17Root
    internal sealed partial class UICyroZoRoot : MonoBehaviour
    {
        /// <summary>
        /// Branches on the current state once a spin's result is known. In the common game a
        /// pending free game or jackpot credits the win without a refresh and starts its trigger;
        /// otherwise it updates auto-play and the gamble button. The small game either ends through
        /// StartFreeGameWin or schedules the next spin. Turnover and gamble hand their amounts to
        /// their own exit paths. The server's leave request is honoured here, once the reels have
        /// finished.
        /// </summary>
        internal void HandleSpinSettled(long winScore, long gambleAmount)
        {
            // Stops running text tweens and gamble animations, so the total-win text set below is
            // not overwritten by an older tween.
            m_GameTextScp.KillAllTweener();
            if (m_GambleScp != null)
            {
                m_GambleScp.ClearAni();
            }
            var getScore = winScore;
            var getGambleAmount = gambleAmount;
            // The win is divided by the room type before display; with a win of 500 and a room
            // type of 10, oj.bhsx receives 50.
            m_GameTextScp.SetBonusForTotalWinText(oj.bhsx(getScore / GetRoomType()), 0.0f, false);
            // Clearing the spinning flag lets TrySendGameStart and SendFreeGameStart accept a new
            // spin.
            _bIsWhirlingNow = false;
            if (_curGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (_bIsFreeGameWill)
                {
                    if (m_PlayerInfoScp != null && getScore > 0) m_PlayerInfoScp.AddChipsWithoutRefresh(getScore);
                    StartFreeGameTrigger(true);
                }
                else if (_bIsJackpotWIll)
                {
                    if (m_PlayerInfoScp != null && getScore > 0) m_PlayerInfoScp.AddChipsWithoutRefresh(getScore);
                    // The flag makes JackpotTriggerRoutine wait an extra 1.5 s before the trigger
                    // sound when this spin also won.
                    StartJackpotTrigger2(winScore > 0);
                }
                else
                {

                    // A count of zero or below ends auto play; any other count schedules the next
                    // spin with the normal delay.
                    if (_iAutoTimes <= 0)
                    {
                        StopAuto();
                    }
                    else
                    {
                        UpdateAutoNextTime(false);
                    }
                    // Gambling is offered only after a spin that won something.
                    m_GameButtonScp.ShowGambleButton(getScore > 0);

                    if (m_PlayerInfoScp != null && getScore > 0)
                    {
                        m_PlayerInfoScp.ApplyServerChips(true);
                    }
                }
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    ReturnToLobby();
                }
                // The running total is reset only in the common game; free games keep adding to it
                // across spins.
                _lCurTotalWin = 0;
            }
            else if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameTextScp.SetMainFreeGameAllowTime(_iFreeGameAllowTimes);
                // No free spins left means the free game is over, so its win sequence starts
                // instead of another spin.
                if (_iFreeTimes == 0)
                {
                    StartFreeGameWin();
                }
                else
                {
                    UpdateAutoNextTime(false);
                    if (_bKnickFromServerForGetoutAfterScroll)
                    {
                        ReturnToLobby();
                    }
                }
            }
            else if (_curGameStatus == GameState.enGameState_In_TURNOVER_DRAGON)
            {
                // Marks the pool refresh time as now, where UpdateJackpotPools pushes it
                // oj.bva seconds ahead.
                _fUpdateJackpotPoolTime = Time.time;
                // Hands both the score and the gamble amount to the jackpot win sequence, which
                // shows the result and returns to the common game.
                StartJackpotWin(getScore, getGambleAmount);
            }
            else if (_curGameStatus == GameState.enGameState_In_GAMBLE)
            {
                // Credits the gamble amount only when it is positive; a lost gamble adds nothing
                // and still leaves the gamble.
                if (m_PlayerInfoScp != null && getGambleAmount > 0)
                {
                    m_PlayerInfoScp.AddChips(getGambleAmount);
                }
                StartGambleLeave();
            }
            else if (_bKnickFromServerForGetoutAfterScroll)
            {
                ReturnToLobby();
            }
        }

        /// <summary>
        /// Closes the gamble page by passing 1 to PageManager.bar and then drops both references. A
        /// second call finds m_GambleRoot null and does nothing.
        /// </summary>
        internal void CloseGamblePage()
        {
            if (m_GambleRoot != null)
            {
                PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 1);
                m_GambleRoot = null;
                m_GambleScp = null;
            }
        }

        /// <summary>
        /// Sends the player's card-suit guess for the gamble under command code 13. It does nothing
        /// when it is not this player's turn, and it shows a coin-shortage tip when no gamble
        /// amount is held.
        /// </summary>
        internal void SendGambleSelect(enCardSelect suit)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            if (_lGambleAmount <= 0)
            {
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return;
            }


            var req = new Dragons5Proto.CS_SUBS_GAMBLE_SELECT
            {
                selectNextCardSuit = ((int)suit)
            };
            var msg = JsonUtility.ToJson(req);
            var cmd = 13;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, cmd, msg);
            AdvanceCommandIndex();
        }

        /// <summary>
        /// Closes the rule page by passing 0 to PageManager.bar and then drops the reference, so
        /// repeated calls do nothing.
        /// </summary>
        internal void CloseRulePage()
        {
            if (m_RuleRoot != null)
            {
                PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.RulePage, 0);
                m_RuleRoot = null;
            }
        }

        /// <summary>
        /// Counts a value linearly from startScore to endScore over 1.5 seconds of scaled time,
        /// ending early once the value reaches endScore.
        /// </summary>
        private IEnumerator CreateWinRoutine(long startScore, long endScore)
        {
            float currentNumberAdder = 0;
            float effect_time = 1.5f;

            float timer = effect_time;
            while (timer > 0)
            {
                timer -= Time.deltaTime;
                if (timer <= 0) timer = 0;

                float show_Number = 0;
                float need_add_Winscore = (float)(endScore - startScore);
                show_Number = ((need_add_Winscore / effect_time) * (effect_time - timer)) + (float)startScore;

                currentNumberAdder = show_Number;

                if (currentNumberAdder >= (float)endScore)
                {
                    currentNumberAdder = (float)endScore;
                    timer = 0;
                    break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Called by SetGameState on every change to a state other than gamble, so the gamble page
        /// never stays open outside the gamble. Like CloseGamblePage, it does nothing when no page
        /// is open.
        /// </summary>
        internal void ResetGamblePage()
        {
            if (m_GambleRoot != null)
            {
                PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 1);
                m_GambleRoot = null;
                m_GambleScp = null;
            }
        }

        /// <summary>
        /// Handles the common-game scene snapshot by resuming auto play with the normal delay
        /// rather than at once.
        /// </summary>
        private void OnCommonGameShowScene(string json)
        {
            var response = UnityEngine.JsonUtility.FromJson<Dragons5Proto.CommonGame_Show_Scene>(json);
            ResumeAutoPlay(false);
        }
        /// <summary>
        /// Asks the server to turn over one card on the jackpot board under command code 5; the Y
        /// position is always sent as 0. Returns false, with nothing sent, when it is not this
        /// player's turn.
        /// </summary>
        internal bool SendJackpotTurnover(int dragonIndex, int posX)
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }

            var req = new Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON
            {
                dragonSeqIndex = ((int)dragonIndex),
                posX = posX,
                posY = ((int)0)
            };
            var msg = JsonUtility.ToJson(req);
            var cmd = 5;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, cmd, msg);
            AdvanceCommandIndex();
            return true;
        }
        /// <summary>
        /// Sends the chosen wild's name for the small game under command code 6, only on this
        /// player's turn.
        /// </summary>
        internal void SendSmallGameSelectDragon(string wildName)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }

            var req = new Dragons5Proto.CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON
            {
                SelectWildName = wildName
            };
            var msg = JsonUtility.ToJson(req);
            var cmd = 6;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, cmd, msg);
            AdvanceCommandIndex();
        }
        /// <summary>
        /// Starts a paid spin. It refuses without sending while it is not this player's turn, while
        /// the reels turn, or while a free game or jackpot waits to start. An unaffordable bet also
        /// stops auto play.
        /// </summary>
        internal bool TrySendGameStart()
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }

            if (_bIsWhirlingNow)
            {
                return false;
            }



            if (_bIsFreeGameWill)
            {
                return false;
            }
            if (_bIsJackpotWIll)
            {
                return false;
            }

            // The cost is bet times lines times room type; a bet of 2 on 25 lines in a room of
            // type 1 needs 50 chips.
            if (!m_PlayerInfoScp.CanAfford(Convert.ToInt64(_iBetCount * _iLineCount * GetRoomType())))
            {
                if (_bIsAuto)
                {
                    StopAuto();
                }
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return false;
            }

            // The spin button is locked as spinning before the request goes out, so a second tap
            // cannot send a second start.
            m_GameButtonScp.SetSpin(false, true, _bIsTurbo, _bIsAuto, _iAutoTimes);


            // The auto count is taken down before the request is built. With 1 left, this spin
            // sends bIsAuto true and leaves 0; a later call at 0 switches auto off and sends
            // false.
            if (_bIsAuto)
            {
                if (_iAutoTimes <= 0)
                {
                    _iAutoTimes = 0;
                    _bIsAuto = false;
                }
                else
                {
                    _iAutoTimes--;
                }
            }

            var req = new Dragons5Proto.CS_SUBS_GAME_START
            {
                LineCount = _iLineCount,
                iBet = Convert.ToInt32(_iBetCount * 10),
                bIsAuto = _bIsAuto
            };
            var msg = JsonUtility.ToJson(req);
            var cmd = 1;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, cmd, msg);
            AdvanceCommandIndex();
            // Sets a real-time deadline oj.bvc seconds ahead; OnSmallGameStart clears it to -1.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + oj.bvc;

            return true;
        }

        /// <summary>
        /// Sets when the next automatic step may happen, or -1 for none. The small game always
        /// schedules, even with a zero auto count or a pause. Otherwise a pause blocks it, and any
        /// non-zero count, negative ones included, schedules it.
        /// </summary>
        private void ScheduleAutoNext(bool immediate)
        {
            bool getValue = false;
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                getValue = true;
            }
            else if (_bIsAutoPasume)
            {
                getValue = false;
            }
            else if (_iAutoTimes != 0)
            {
                getValue = true;
            }
            else
            {
                getValue = false;
            }
            if (getValue)
            {
                if (immediate)
                {
                    // An immediate step uses the current real time, so it is due on the next
                    // check.
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    // The delayed step waits oj.bvv seconds of real time, so
                    // Time.timeScale does not stretch it.
                    _fAutoNextTime = Time.realtimeSinceStartup + oj.bvv;
                }
            }
            else
            {
                _fAutoNextTime = -1;
            }
        }

        /// <summary>
        /// Advances the scroll state only when it is not this player's turn.
        /// </summary>
        private void TryProceedNext()
        {
            if (GetIsMyPlayNow())
            {
                return;
            }

            UpdateScrollState();
        }
        /// <summary>
        /// Flips turbo and redraws the spin button with the new flag; the next board animation
        /// takes it from MyUseAniWhirlMain.
        /// </summary>
        private void ToggleTurbo()
        {
            _bIsTurbo = !_bIsTurbo;
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes);
        }

        /// <summary>
        /// Rebuilds free-game state from a scene snapshot. It restores both totals, the spin
        /// counter text, the remaining dragon picks and the chosen dragon.
        /// </summary>
        private void OnFreeGameScene(string json)
        {
            var response = UnityEngine.JsonUtility.FromJson<Dragons5Proto.FreeGame_Scene>(json);

            _lCurTotalWin = response.totalWin;
            _lFreeGameTotalWin = response.totalWin;

            m_GameTextScp.SetMainFreeGameTimeText(response.curFreeTimes, response.TotalFreeTimes);
            m_GameTextScp.SetMainFreeGameAllowTime(response.rmaindSelectDragonTimes);

            // Remaining spins are total minus used; with 3 of 10 used, 7 remain.
            _iFreeTimes = response.TotalFreeTimes - response.curFreeTimes;
            _iFreeGameAllowTimes = response.rmaindSelectDragonTimes;
            SetSelectedDragonName(response.selectDragonName);

            // When the used spins reach or pass the total, the free game is already over, so the
            // common game is shown.
            if (response.curFreeTimes - response.TotalFreeTimes >= 0)
            {
                SetGameState(GameState.enGameState_In_CommonGame);
            }
        }

        /// <summary>
        /// Stops any earlier run before starting a new one, so only one free-game win sequence can
        /// switch state.
        /// </summary>
        private void StartFreeGameWin()
        {
            Debug.Log("Free game win now");
            _bIsFreeGameWill = false;

            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = StartCoroutine(FreeGameWinRoutine());
        }
        /// <summary>
        /// True only on this player's turn, with auto play off, in the init or common state and
        /// with the main board idle; every other case returns false.
        /// </summary>
        internal bool IsReadyToSpin()
        {
            var getIsNone = false;
            if (!GetIsMyPlayNow())
            {
                return false;
            }
            if (_bIsAuto)
            {
                return false;
            }
            if (GetGameStatus() == GameState.enGameState_Init || GetGameStatus() == GameState.enGameState_In_CommonGame)
            {
                if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.None) getIsNone = true;
            }
            return getIsNone;
        }

        /// <summary>
        /// Applies a free-spin result from the server. It sets chips and counts, moves to the
        /// small-game state, refreshes the pools and texts, and starts the main board (and the
        /// vertical board when present) on the new symbols and win lines. isRestore is true when
        /// the answer rebuilds a round rather than reporting a live one.
        /// </summary>
        private void OnSmallGameStart(Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START response, bool isRestore)
        {
            m_GameButtonScp.HideBetSelect();
            m_PlayerInfoScp.SetServerChips(response.curJetton);
            // Stops leftover game coroutines before the new spin's animations begin.
            ResetGameCoroutines();
            _fLocalResendOrRecetStartTime = -1;

            // Only a live answer moves the server timestamp; a restore leaves it as it was.
            if (!isRestore)
            {
                _lLastServerTimestamp = response.timestamp;
            }

            _iFreeTimes = response.curTotalFreeTimes - response.curUseFreeTimes;
            // The win of this spin is the difference between totals; going from 100 to 250 gives
            // 150, which the boards use for their payline display.
            var addWin = response.iTotalWinScore - _lCurTotalWin;
            _lCurTotalWin = response.iTotalWinScore;

            // Entering the small-game state runs SetGameState, which turns off the lotus roots;
            // they are turned off again below after the multiplier is set.
            SetGameState(GameState.enGameState_In_SmallGame);
            UpdateJackpotPools(response.GrandScore, response.MajorScore, response.MinorScore, response.MiniScore, true);
            m_GameTextScp.SetTotalBetText(Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameTextScp.SetLineCount(response.PayLineNum);
            m_GameTextScp.SetMainFreeGameTimeText(response.curUseFreeTimes, response.curTotalFreeTimes);
            _iFreeGameAllowTimes = response.rmaindSelectDragonTimes;

            // A red-envelope count above 1 applies a multiplier and marks the line display to show
            // it.
            if (response.RedEnvelopeTimes > 1)
            {
                OnSetLianhuaValue(response.RedEnvelopeTimes, '+');
            }
            if (m_FreeLianhuaRoot != null)
            {
                m_FreeLianhuaRoot.SetActive(false);
            }
            if (m_FreeLianhuaRootV != null)
            {
                m_FreeLianhuaRootV.SetActive(false);
            }

            m_ScrollWhirlScp.MyNetShowLine(TransIcons(response.iLineBolck), response.RedEnvelopeTimes > 1);
            m_ScrollWhirlScp.MySetPayLineInfo(response.winPayLineInfo, _lCurTotalWin, addWin);
            m_ScrollWhirlScp.MyUseAniWhirlMain(response.timestamp, _bIsTurbo);
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.MyNetShowLine(TransIcons(response.iLineBolck), response.RedEnvelopeTimes > 1);
                m_ScrollWhirlScpV.MySetPayLineInfo(response.winPayLineInfo, _lCurTotalWin, addWin);
                m_ScrollWhirlScpV.MyUseAniWhirlMain(response.timestamp, _bIsTurbo);
            }
            _bIsFreeGameAdd = response.bAddSmallGame;
            // A zero jackpot flag only logs; any jackpot is handled elsewhere.
            if (response.bHaveJackPot == 0)
            {
                Debug.Log("do nothing at jackpot ");
            }

            _lFreeGameTotalWin = response.iTotalWinScore;
            _bOpenGamble = response.bOpenGamble;

            // Builds one text block per winning line. Odds are the line's winScore times its
            // multiplier, and the line total is odds times the bet; winScore 5, multiplier 2 and
            // bet 10 give odds 10 and a total of 100.
            if (response.winPayLineInfo != null)
            {
                string strContent = string.Empty;
                for (int i = 0; i < response.winPayLineInfo.Length; i++)
                {
                    strContent += "Periode : - \n";
                    strContent += "Line : " + response.winPayLineInfo[i].iLineNum + "\n";
                    strContent += "combination : " + response.winPayLineInfo[i].WinSymbol + "\n";
                    strContent += "Bet amount : " + GetBetCount() + "\n";
                    strContent += "Odds : " + (response.winPayLineInfo[i].winScore * response.winPayLineInfo[i].SelectMultiplier) + "\n";
                    strContent += "Win total : " + (response.winPayLineInfo[i].winScore * response.winPayLineInfo[i].SelectMultiplier * GetBetCount()) + "\n";
                    strContent += "......................................\n";
                }
                m_GameTextScp.SetSpecialTextForShowWin(strContent);
            }
        }

        /// <summary>
        /// Plays the reel frame animation on the main board; returns false when that animation
        /// script is absent.
        /// </summary>
        internal bool TryPlayFrameAniMain(int index, UICyroZoFrameAnimation.AniType aniType)
        {
            var getIsPlaying = false;

            if (m_FrameAniScp != null)
            {
                getIsPlaying = m_FrameAniScp.PlayAni_ScrollAni(index, aniType);
            }
            return getIsPlaying;
        }

        /// <summary>
        /// Same as the main version for the vertical board; returns false when it is absent.
        /// </summary>
        internal bool TryPlayFrameAniVertical(int index, UICyroZoFrameAnimation.AniType aniType)
        {
            var getIsPlaying = false;

            if (m_FrameAniScpV != null)
            {
                getIsPlaying = m_FrameAniScpV.PlayAni_ScrollAni(index, aniType);
            }
            return getIsPlaying;
        }

        /// <summary>
        /// Rebuilds the jackpot board from a scene snapshot. Each card already turned over is
        /// opened at its X position with the count of opened cards and its dragon.
        /// </summary>
        private void OnTurnOverDragonScene(string json)
        {
            var response = JsonUtility.FromJson<Dragons5Proto.TurnOverDragon_Scene>(json);

            _lCurTotalWin = response.totalWin;//add win
            m_GameTextScp.SetJackpotTotalWinText(0);//current win

            if (response.haveTurnOver != null)
            {
                for (int i = 0; i < response.haveTurnOver.Length; i++)
                {
                    m_JackpotScp.OpenCard(response.haveTurnOver[i].posX, response.haveTurnOver.Length, response.haveTurnOver[i].Dragon);
                }
            }
        }
        /// <summary>
        /// Stores the chosen auto count, makes the first automatic step due at once and redraws the
        /// spin button.
        /// </summary>
        private void OnAutoSelectClick(int times)
        {
            SetAutoTimes(times);
            UpdateAutoNextTime(true);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes);
        }
        private bool IsAutoPlaying()
        {
            return _bIsAuto;
        }
        /// <summary>
        /// Stops any earlier trigger before starting a new one, so only one can change the state.
        /// </summary>
        private void StartJackpotTrigger2(bool hasWin)
        {
            if (_jackpotTriggerCor != null)
            {
                StopCoroutine(_jackpotTriggerCor);
            }

            _jackpotTriggerCor = StartCoroutine(JackpotTriggerRoutine(hasWin));
        }

        /// <summary>
        /// Hand-over from a spin that hit the jackpot: after a pause (a longer one when the spin
        /// also won, so its win is seen) the trigger sound plays, the turnover board opens and the
        /// server is asked to start the jackpot.
        /// </summary>
        private IEnumerator JackpotTriggerRoutine(bool hasWin)
        {
            // A spin that also won waits 1.5 s here, so its win is seen before the jackpot sound.
            if (hasWin)
            {
                yield return new WaitForSeconds(1.5f);
            }
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_GAMBLE_TRIGGER);
            yield return new WaitForSeconds(1f);
            // The state switches before the request is sent, so the turnover board is reset and
            // shown when the answer arrives. The pending flag is cleared last, which keeps spins
            // blocked in TrySendGameStart until then.
            SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
            SendJackpotTurnover();
            _bIsJackpotWIll = false;
        }

        /// <summary>
        /// Enters the gamble from the server's start answer. It takes the stake from the chips,
        /// pauses auto play, fills the gamble page and keeps the stake for HasWinCoin and
        /// SendGambleSelect.
        /// </summary>
        private void OnGambleSelectStart(Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START response)
        {
            ResetGameCoroutines();
            m_PlayerInfoScp.ReduceChips(response.GambleAmount);

            SetGameState(GameState.enGameState_In_GAMBLE);
            PauseAuto();

            if (m_GambleScp != null)
            {
                // The page shows the stake divided by room type and the two possible payouts at
                // twice and four times that value. A stake of 200 in a room of type 2 passes 100
                // to oj.bhsx before the payouts are doubled and quadrupled.
                var tempValue = oj.bhsx(response.GambleAmount / GetRoomType());
                m_GambleScp.SetGambleAmountNoAni(tempValue);
                m_GambleScp.SetGambleColorToWinNoAni(tempValue * 2);
                m_GambleScp.CollectWinCoinSuitToGamble(tempValue * 4);
                m_GambleScp.CollectHistoryData(response.cardHistory);
            }
            _lGambleAmount = response.GambleAmount;
        }

        /// <summary>
        /// Subscribed to the main board's win event in InitializeGame, so it runs each time that
        /// board settles. It branches by state like HandleSpinSettled, except that an exhausted
        /// small game calls OnFreeGameWin.
        /// </summary>
        internal void OnScrollWin(long winScore, long gambleAmount)
        {
            m_GameTextScp.KillAllTweener();
            if (m_GambleScp != null)
            {
                m_GambleScp.ClearAni();
            }
            var getScore = winScore;
            var getGambleAmount = gambleAmount;
            m_GameTextScp.SetBonusForTotalWinText(oj.bhsx(getScore / GetRoomType()), 0.0f, false);
            _bIsWhirlingNow = false;
            if (_curGameStatus == GameState.enGameState_In_CommonGame)
            {
                if (_bIsFreeGameWill)
                {
                    if (m_PlayerInfoScp != null && getScore > 0) m_PlayerInfoScp.AddChipsWithoutRefresh(getScore);
                    StartFreeGameTrigger(true);
                }
                else if (_bIsJackpotWIll)
                {
                    if (m_PlayerInfoScp != null && getScore > 0) m_PlayerInfoScp.AddChipsWithoutRefresh(getScore);
                    StartJackpotTrigger2(winScore > 0);
                }
                else
                {

                    if (_iAutoTimes <= 0)
                    {
                        StopAuto();
                    }
                    else
                    {
                        UpdateAutoNextTime(false);
                    }
                    m_GameButtonScp.ShowGambleButton(getScore > 0);

                    if (m_PlayerInfoScp != null && getScore > 0)
                    {
                        m_PlayerInfoScp.ApplyServerChips(true);
                    }
                }
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    ReturnToLobby();
                }
                _lCurTotalWin = 0;
            }
            else if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameTextScp.SetMainFreeGameAllowTime(_iFreeGameAllowTimes);
                if (_iFreeTimes == 0)
                {
                    OnFreeGameWin();
                }
                else
                {
                    UpdateAutoNextTime(false);
                    if (_bKnickFromServerForGetoutAfterScroll)
                    {
                        ReturnToLobby();
                    }
                }
            }
            else if (_curGameStatus == GameState.enGameState_In_TURNOVER_DRAGON)
            {
                // Resetting the pool refresh time to now, instead of oj.bva seconds ahead, lets
                // the pools refresh soon after the jackpot result.
                _fUpdateJackpotPoolTime = Time.time;
                StartJackpotWin(getScore, getGambleAmount);
            }
            else if (_curGameStatus == GameState.enGameState_In_GAMBLE)
            {
                if (m_PlayerInfoScp != null && getGambleAmount > 0)
                {
                    m_PlayerInfoScp.AddChips(getGambleAmount);
                }
                StartGambleLeave();
            }
            else if (_bKnickFromServerForGetoutAfterScroll)
            {
                ReturnToLobby();
            }
        }

        /// <summary>
        /// Clears the pause before scheduling, since ScheduleAutoNext treats a pause as no next
        /// step outside the small game.
        /// </summary>
        private void ResumeAutoPlay(bool immediate)
        {
            _bIsAutoPasume = false;
            UpdateAutoNextTime(immediate);
        }

        /// <summary>
        /// With auto play running and not paused, the button pauses it; otherwise it passes false
        /// to OpenAutoSelectV.
        /// </summary>
        internal void RefreshAutoButton()
        {
            if (!_bIsAutoPasume && _iAutoTimes != 0)
            {
                PauseAuto();
                m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes);
            }
            else
            {
                m_GameButtonScp.OpenAutoSelectV(false);
            }
        }

        /// <summary>
        /// Room multiplier: server scores are divided by it for display and bets are multiplied by
        /// it when checking affordability.
        /// </summary>
        internal double GetRoomType() { return _roomType; }

        /// <summary>
        /// A tap while the reels turn jumps to the win display. A tap after they stop, or during
        /// settlement, skips the rest of the animation; settlement also ends the frame tweens
        /// first.
        /// </summary>
        internal void UpdateScrollStatus()
        {
            if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Scrolling)
            {
                if (m_ScrollWhirlScp != null) m_ScrollWhirlScp.MyShowScrollWin();
                if (m_ScrollWhirlScpV != null) m_ScrollWhirlScpV.MyShowScrollWin();
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.ScrollEnd)
            {
                if (m_ScrollWhirlScp != null) m_ScrollWhirlScp.MySkipScrollAni();
                if (m_ScrollWhirlScpV != null) m_ScrollWhirlScpV.MySkipScrollAni();
            }
            else if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Settlement)
            {
                if (m_FrameAniScp != null) m_FrameAniScp.EndTween();
                if (m_FrameAniScpV != null) m_FrameAniScpV.EndTween();
                if (m_ScrollWhirlScp != null) m_ScrollWhirlScp.MySkipScrollAni();
                if (m_ScrollWhirlScpV != null) m_ScrollWhirlScpV.MySkipScrollAni();
            }
        }

        private IEnumerator FreeGameWinRoutine()
        {
            // Waits oj.bvu seconds of scaled game time, so a lower Time.timeScale
            // delays the switch.
            var getTime = Time.time + oj.bvu;

            while (Time.time < getTime)
            {
                yield return null;
            }

            _bIsFreeGameWill = false;
            SetGameState(GameState.enGameState_In_SmallGame);
        }

        /// <summary>
        /// Applies the auto count confirmed by the server, redraws the button with its extra flag,
        /// passes true to OpenAutoSelectV and makes the first step due at once.
        /// </summary>
        private void OnSetAutoTimes(Dragons5Proto.SC_SUBS_SET_AUTO_TIMES response)
        {
            SetAutoTimes(response.autoTimes);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, true);
            m_GameButtonScp.OpenAutoSelectV(true);
            ResumeAutoPlay(true);
        }

        /// <summary>
        /// Waits CyroZoConst.settlementWaitTime of scaled time and then moves the last server
        /// timestamp on by twice that; a wait of 2 adds 4. After that it unlocks the spin button
        /// and acts on a pending leave request.
        /// </summary>
        private IEnumerator WaitForSettlementRoutine()
        {
            var currenttime = Time.time;
            while (Time.time - currenttime < CyroZoConst.settlementWaitTime)
            {
                yield return null;
            }
            _lLastServerTimestamp = _lLastServerTimestamp + CyroZoConst.settlementWaitTime * 2;
            _bIsWhirlingNow = false;
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes);
            if (_bKnickFromServerForGetoutAfterScroll)
            {
                ReturnToLobby();
            }
        }

        /// <summary>
        /// During this player's free game, leaving is refused with a tip. Otherwise the exit box
        /// toggles: the first press opens it with OK and Cancel, and a second press closes it.
        /// </summary>
        internal void OnBackPressed()
        {
            if (GetIsMyPlayNow() && GetGameStatus() == GameState.enGameState_In_SmallGame)
            {
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }
            if (_gTuichuBox != null)
            {
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
            else
            {
                _gTuichuBox = PageManager.bax(PageManager.zt(), false);
                var comp = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (comp != null)
                {
                    comp.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), new OnSelected(OnExitBoxButtonClick));
                }
            }
        }

        private void SetSelectedDragonName(string dragonName) { resultText = dragonName; }

        /// <summary>
        /// The dragon picked for the free game (one of oj.bvb), or empty when none is picked; the
        /// frame animation shows that dragon's wild.
        /// </summary>
        internal string GetDragonColor() { return resultText; }

        /// <summary>
        /// True when the gamble holds an amount, so leaving it collects that amount.
        /// </summary>
        internal bool HasWinCoin() { return _lGambleAmount > 0; }

        /// <summary>
        /// Sets up the room once. It loads localization and sounds, wires the button and board
        /// callbacks, subscribes to global events 9 and 14, and then enters the room.
        /// </summary>
        internal void InitializeGame()
        {
            GameId = 17.ToString();
            // Localization is loaded before any text lookups below, such as the tips shown later.
            Singleton<LocManager>.GetInstance().Init<FiveDragonNewLoc>();
            NetWorkManager.AddLogicSeqGetter(GetLogicSeq);
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_FiveDragonNew);
            Singleton<GameManager>.GetInstance().bfm(1017.ToString());
            Singleton<SoundManager>.GetInstance().addDicSound(mr.a.FiveDragonNew, (typeof(SFXFiveDragon)));
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_DRAGON, true);
            _bKnickFromServerForGetoutAfterScroll = false;
            m_GameButtonScp.MyStart();
            // The button callbacks are set after MyStart, so the button script already exists when
            // they are wired.
            m_GameButtonScp.onAutoClickCheck = IsAutoPlaying;
            m_GameButtonScp.onTurboClick = ToggleTurbo;
            m_GameButtonScp.onAutoSelectClick = OnAutoSelectClick;
            m_ScrollWhirlScp.MyStart();
            m_ScrollWhirlScpV.MyStart();
            m_JackpotScp.MyStart();
            // All settle, win, sound and lotus events come from the main board alone. The vertical
            // board only reports its frame animations, so it never triggers a second settlement.
            if (m_ScrollWhirlScp != null)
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
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.onPlayScrollAniEvent += TryPlayFrameAniVertical;
            }
            // Pending lobby messages are dropped before subscribing and entering the room, so
            // older messages are not handled by this game.
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGlobalCommand);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnRoomEnterNotify);
            CloseRulePage();
            EnterRoom();
            m_GameTextScp.SetSpecialTextForShowWin(string.Empty);
            if (m_WhrilScp != null)
            {
                m_WhrilScp.onWhirlChange += OnWhirlStatusUpdate;
            }
        }

        /// <summary>
        /// Handles the gamble start answer the same way as OnGambleSelectStart: it takes the stake,
        /// pauses auto play, shows the stake with its double and quadruple payouts, and keeps the
        /// stake.
        /// </summary>
        private void HandleGambleStart(Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START response)
        {
            ResetGameCoroutines();
            m_PlayerInfoScp.ReduceChips(response.GambleAmount);

            SetGameState(GameState.enGameState_In_GAMBLE);
            PauseAuto();

            if (m_GambleScp != null)
            {
                var tempValue = oj.bhsx(response.GambleAmount / GetRoomType());
                m_GambleScp.SetGambleAmountNoAni(tempValue);
                m_GambleScp.SetGambleColorToWinNoAni(tempValue * 2);
                m_GambleScp.CollectWinCoinSuitToGamble(tempValue * 4);
                m_GambleScp.CollectHistoryData(response.cardHistory);
            }
            _lGambleAmount = response.GambleAmount;
        }
        internal bool GetIsMyPlayNow()
        {
            return _bIsMyPlayNow;
        }

        /// <summary>
        /// Pushes the next pool refresh oj.bva seconds ahead.
        /// </summary>
        private void UpdateJackpotPools(long grand, long major, long minor, long mini, bool immediate = false)
        {
            // Updates both the main screen pools and the jackpot board pools from the same four
            // values.
            _fUpdateJackpotPoolTime = Time.time + oj.bva;
            m_GameTextScp.SetPoolBonus(grand, major, minor, mini);
            m_GameTextScp.SetPoolBonusForJackpot(grand, major, minor, mini);
        }

        internal int GetSelectedIndex() { return unusedCounter; }

        /// <summary>
        /// Counts from startScore to endScore over 1.5 s of scaled time, then shows the jackpot
        /// result. When endScore is not above startScore, the count ends on its first frame and the
        /// result follows at once.
        /// </summary>
        private IEnumerator CreateDelayedWinRoutine(long startScore, long endScore)
        {
            float currentNumberAdder = 0;
            float effect_time = 1.5f;

            float timer = effect_time;
            while (timer > 0)
            {
                timer -= Time.deltaTime;
                if (timer <= 0) timer = 0;

                float show_Number = 0;
                float need_add_Winscore = endScore - startScore;
                // After 0.5 s the timer is 1.0, so counting from 0 to 300 gives 300 / 1.5 × 0.5 =
                // 100.
                show_Number = ((need_add_Winscore / effect_time) * (effect_time - timer)) + startScore;

                currentNumberAdder = show_Number;

                if (currentNumberAdder >= endScore)
                {
                    currentNumberAdder = endScore;
                    timer = 0;
                    break;
                }
                yield return null;
            }
            // The board shows the won level's cards and its pool, then the common game comes back
            // with the balance the last card's answer carried.
            m_JackpotScp.HighlightWinCards();
            m_JackpotScp.ShowWin();
            m_GameTextScp.ShowMiniGameBonusText(endScore);
            yield return new WaitForSeconds(GameDelays.JackpotAnimationStayTime);
            m_JackpotScp.StopEffects();
            // The balance from the server is applied only after the result has stayed on screen
            // for JackpotAnimationStayTime.
            m_PlayerInfoScp.ApplyServerChips(true);
            SetGameState(GameState.enGameState_In_CommonGame);
        }

        /// <summary>
        /// Requests the next free spin under command code 2 with an empty start request. It sends
        /// nothing when it is not this player's turn, while the reels turn or when no free spins
        /// remain. Afterwards it locks the spin button and sets the oj.bvc real-time deadline.
        /// </summary>
        internal void SendFreeGameStart()
        {
            if (!_bIsMyPlayNow)
                return;
            Debug.Log("send free game + " + _bIsWhirlingNow + " " + _iFreeTimes);
            if (_bIsWhirlingNow)
            {
                return;
            }


            if (_iFreeTimes <= 0)
                return;

            var req = new Dragons5Proto.CS_SUBS_GAME_START();
            var msg = JsonUtility.ToJson(req);
            var cmd = 2;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, cmd, msg);
            AdvanceCommandIndex();

            m_GameButtonScp.SetSpin(false, true, _bIsTurbo, _bIsAuto, _iAutoTimes);
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + oj.bvc;
        }
        /// <summary>
        /// Rebuilds the gamble from a scene snapshot: card history, cards already shown, the stake
        /// with its double and quadruple payouts, the chip deduction and the kept stake.
        /// </summary>
        private void OnGambleScene(string json)
        {
            var response = UnityEngine.JsonUtility.FromJson<Dragons5Proto.Gamble_Scene>(json);
            if (m_GambleScp != null)
            {
                m_GambleScp.CollectHistoryData(response.cardColorHistory);
                m_GambleScp.PlayAllCardAni(response.haveShowCard);
                var getTemp = oj.bhsx(response.GambleAmount / GetRoomType());
                m_GambleScp.SetGambleAmountNoAni(getTemp);
                m_GambleScp.SetGambleColorToWinNoAni(getTemp * 2);
                m_GambleScp.CollectWinCoinSuitToGamble(getTemp * 4);
            }
            m_PlayerInfoScp.ReduceChips(response.GambleAmount);
            _lGambleAmount = response.GambleAmount;
        }
        /// <summary>
        /// Switches the screen to a state in two passes. It first tears down what does not belong
        /// to the new state and hides every mode root, then records the state and shows only that
        /// state's roots and music.
        /// </summary>
        private void SetGameState(GameState state)
        {
            // Leaving a state closes its pages: the dragon selection unless dragons are being
            // selected, the gamble page unless gambling, and the lotus roots unless in the small
            // game.
            if (state != GameState.enGameState_In_Select_Dragons)
                ReleaseDragonSelect();
            if (state != GameState.enGameState_In_GAMBLE)
                ResetGamblePage();
            if (state != GameState.enGameState_In_SmallGame)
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
            // Every change hides the gamble button; only a winning common-game settle shows it
            // again.
            m_GameButtonScp.ShowGambleButton(false);
            m_MainGameRoot.SetActive(false);
            if (m_MainGameRootV != null)
            {
                m_MainGameRootV.SetActive(false);
            }
            m_JackpotRoot.SetActive(false);
            m_FreeGameRoot.SetActive(false);
            if (m_FreeGameRootV != null)
            {
                m_FreeGameRootV.SetActive(false);
            }

            m_FreeWinRoot.SetActive(false);
            if (m_FreeWinRootV != null)
            {
                m_FreeWinRootV.SetActive(false);
            }
            // The state is stored before the switch, so code that runs from the switch already
            // sees the new state.
            _curGameStatus = state;
            switch (state)
            {
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_DRAGON);
                    m_MainGameRoot.SetActive(true);
                    // The parent is activated too, so the root is visible even when its parent was
                    // turned off.
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_MainGameRootV != null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    m_GameButtonScp.ShowBetMenu(true);
                    break;
                case GameState.enGameState_In_SmallGame:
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
                case GameState.enGameState_In_Select_Dragons:

                    m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                    if (m_MainGameRootV != null)
                    {
                        m_MainGameRootV.SetActive(true);
                        m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                    }
                    // Dragon-selection music plays only when TryOpenDragonSelect reports that the
                    // selection opened.
                    if (TryOpenDragonSelect())
                    {
                        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_CHOOSEDRAGON);
                    }
                    break;
                case GameState.enGameState_In_TURNOVER_DRAGON:
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_GAMBLE);
                    m_JackpotRoot.SetActive(true);
                    // The jackpot board is reset each time it is entered, so cards from an earlier
                    // round are not shown.
                    m_JackpotScp.ResetView();
                    break;
                case GameState.enGameState_In_GAMBLE:
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(SFXFiveDragon.FIVEDRAGON_BG_DRAGON);
                    ShowGamble();
                    break;
                default:
                    break;
            }
        }


    }
    #endregion
}
