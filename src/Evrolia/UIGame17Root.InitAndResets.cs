/*
 * Runs the slot table's game flow. It reacts to the spin button according to the phase reported by
 * the reel component, sends requests to the server (spin stop, wild selection, gamble select) as
 * JSON through PageManager.bbb, and applies server replies for leaving, jackpot card turns,
 * free-game start and scene restores. Most UI actions go to a horizontal component and, when
 * present, to its vertical counterpart (the fields ending in V). Update polls timers each frame,
 * using -1 as the unset value: _fAutoNextTime fires the next auto or free spin,
 * _fUpdateJackpotPoolTime refreshes the jackpot pool, and _fLocalResendOrRecetStartTime holds back
 * auto spins while it is set. m_initGameWhenOpenForTheFristTime seeds this shared state from the
 * room-enter response.
 */
using System;
using UnityEngine;
using ClientProto;

namespace Evrolia
{
    sealed partial class UIGame17Root : MonoBehaviour
    {
        ///////////////////////////////////////Singleton/////////////////////////////////////
        internal static UIGame17Root instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Advances the reels one phase without sending anything to the server. While scrolling it
        /// calls iim, after scroll end it calls iio, and during settlement it stops frame
        /// animations and then calls iin. Each call goes to the horizontal component and also to
        /// the vertical one when it exists. The branches match UIEvent_Game_BtnUp, except that this
        /// method never starts a spin or sends the stop request.
        /// </summary>
        internal void m_showGamblePageWithoutScroll()
        {
            // The phase is always read from the horizontal component, and the vertical one is
            // driven to match it.
            if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Scrolling)
            {
                if (m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.iim();
                }

                if (m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.iim();
                }
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.ScrollEnd)
            {
                if (m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.iio();
                }

                if (m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.iio();
                }
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Settlement)
            {
                //雞蛋焦急动画强制停止
                if (m_FrameAniScp)
                {
                    m_FrameAniScp.StopAll();
                }

                if (m_FrameAniScpV)
                {
                    m_FrameAniScpV.StopAll();
                }

                if (m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.iin();
                }

                if (m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.iin();
                }
            }
        }

        /// <summary>
        /// Starts false and is read and written only through bHaveWhirlScrolling.
        /// </summary>
        private bool _bHaveWhirlScrolling = false;
        private string _sExtInfo;
        private int _iExtValue;

        internal bool bHaveWhirlScrolling
        {
            get
            {
                return _bHaveWhirlScrolling;
            }

            set
            {
                _bHaveWhirlScrolling = value;
            }
        }

        /// <summary>
        /// Can be read outside the class, but only code inside the class can assign it.
        /// </summary>
        internal string sExtInfo
        {
            get
            {
                return _sExtInfo;
            }

            private set
            {
                _sExtInfo = value;
            }
        }

        /// <summary>
        /// Write-only: assigning iExtValue stores the value in _iExtValue, and there is no getter.
        /// </summary>
        private int iExtValue
        {
            set
            {
                _iExtValue = value;
            }
        }

        /// <summary>
        /// Holds the line count, set from tabInfo.lineCnt at table init and multiplied by
        /// _iBetCount to give the displayed total bet.
        /// </summary>
        internal int iLineCount
        {
            get
            {
                return _iLineCount;
            }
        }

        /// <summary>
        /// Sends a default-constructed CS_SUBS_SET_AUTO_TIMES, serialized by JsonUtility, as
        /// subcommand 19. UIEvent_Game_BtnUp calls it while the reels are scrolling and curPlayNow
        /// is true.
        /// </summary>
        internal void m_sendSpinStopReq()
        {
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES req = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES();
            string exchange = JsonUtility.ToJson(req);
            int subCmd = 19;
            // The same four-argument PageManager.bbb call is used with subcommand 6 in
            // _abandomCallBack and with subcommand 14 in m_sendGambleSelect.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, exchange);
        }

        /// <summary>
        /// Restores the spin and auto buttons on both layouts, resumes auto play when spins remain,
        /// and drops a held LongStatus spin button back to SortStatus. m_resetButtonsAfterGamble
        /// has the same body.
        /// </summary>
        internal void m_resetButtonsAfterSettlement()
        {
            m_GameButtonScp.SetSpinButtonUnGray();
            m_GameButtonScp.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);

            if (m_GameButtonScpV)
            {
                m_GameButtonScpV.SetSpinButtonUnGray();
                m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
            }

            // ResumeAuto(false) runs only when at least one auto spin remains; with a count of 0
            // it is skipped.
            if (_iAutoTimes > 0)
            {
                ResumeAuto(false);
            }

            // The Unity object test on m_SpinButton makes sure the button exists before its
            // auto-spin status is read.
            if (m_SpinButton && m_SpinButton.GetEnAutoSpinStatus() == UIGame17SpinButton.ClickStatus.LongStatus)
            {
                OnSpinButtonStatus(UIGame17SpinButton.ClickStatus.SortStatus);
            }
        }

        /// <summary>
        /// Stops every frame animation on both layouts. The settlement branches in this file make
        /// the same two calls inline.
        /// </summary>
        internal void m_stopPrizedAni()
        {
            if (m_FrameAniScp)
            {
                m_FrameAniScp.StopAll();
            }

            if (m_FrameAniScpV)
            {
                m_FrameAniScpV.StopAll();
            }
        }

        /// <summary>
        /// Switches between seated play (a true) and spectator view (a false). The mode is stored
        /// in _bIsMyPlayNow, which other methods here check before sending requests. The bet and
        /// free-game roots are shown for a seated player, and the view roots otherwise. When
        /// seated, the bet menu buttons are enabled; when not, ChangeBetMenuButtonsVisible is
        /// called on them. The bank buttons follow a.
        /// </summary>
        internal void ViewMode_Active_Disable(bool a)
        {
            _bIsMyPlayNow = a;
            if (m_PlayerInfoScp)
                m_PlayerInfoScp.SwitchCreditDisplay(_bIsMyPlayNow);
            if (m_PlayerHaveMainGameBetRoot)
            {
                m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
            }

            if (m_PlayerHaveMainGameBetRootV)
            {
                m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
            }

            if (m_PlayerHaveFreeGameRoot)
            {
                m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
            }

            if (m_PlayerHaveFreeGameRootV)
            {
                m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
            }

            // View roots take the inverse of the play flag, so on each layout the play group and
            // the view group are never active together.
            if (m_ViewRootGo)
            {
                m_ViewRootGo.SetActive(!_bIsMyPlayNow);
            }

            if (m_ViewRootGoV)
            {
                m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
            }

            if (m_GambleScp)
            {
                m_GambleScp.onlyJoined(_bIsMyPlayNow);
            }

            // The vertical layout's bet menu buttons are only changed inside this block, so
            // without a horizontal button component they keep their state. The vertical bank
            // buttons are still set below.
            if (m_GameButtonScp)
            {
                if (a)
                {
                    m_GameButtonScp.EnableBetMenuButtons();
                    if(m_GameButtonScpV)
                        m_GameButtonScpV.EnableBetMenuButtons();
                }
                else
                {
                    m_GameButtonScp.ChangeBetMenuButtonsVisible();
                    if(m_GameButtonScpV)
                        m_GameButtonScpV.ChangeBetMenuButtonsVisible();
                }
                //Only leave room
                m_GameButtonScp.SetBankButtonsVisible(a);
            }
            if (m_GameButtonScpV)
                m_GameButtonScpV.SetBankButtonsVisible(a);
        }

        /// <summary>
        /// Handles the server's leave message. If the leaving id is another player's, the table is
        /// reset to the initial player state with zero win and bet and switched to seated mode. If
        /// it is the local account, the exit box and the page from PageManager.sm are closed. A
        /// successful leave then stores the coin total and the reason, and either goes home at once
        /// or sets a flag to leave after the scroll. A refused leave only shows its reason.
        /// </summary>
        void m_Logout(Dragons5Proto.SC_SUBS_LEAVE psm)
        {
            // CompareTo returns 0 only for an exact id match; any other result means another
            // player left.
            if (psm.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                OnPlayerStateChanged(PlayerState.enPlayerState_Init, string.Empty);

                m_GameTextScp.ShowGameTotalWin(0L);
                m_GameTextScp.ShowGameTotalBet(0L);
                ViewMode_Active_Disable(true);
            }
            else
            {
                // Both pages are closed and _gTuichuBox is cleared before psm.result is checked,
                // so they close even when the server refuses the leave.
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
                PageManager.bas(PageManager.sm);

                if (psm.result)
                {
                    // Values at or below -999999999 leave the stored coin total unchanged. For
                    // example, a jetton of 0 is written, but -999999999 is not.
                    if (psm.jetton > -999999999L)
                    {
                        Singleton<LoginManager>.GetInstance().SetAllCoin(psm.jetton);
                    }

                    _sKnickReason = psm.reason;

                    // If the reels are in any phase other than None during the base or free game,
                    // the exit is only flagged and the method returns, even when bMustOut is set.
                    if (m_ScrollWhirlScp.iif() != UIGame17ScrollWhirlScp.a.None)
                    {
                        if (CurGameStatus == GameState.enGameState_In_CommonGame || CurGameStatus == GameState.enGameState_In_SmallGame)
                        {
                            _bKnickFromServerForGetoutAfterScroll = true;
                            return;
                        }
                    }

                    // Outside that case, bMustOut decides: true leaves at once through
                    // BackHomeAfterKnick, and false sets the same deferred flag.
                    if (psm.bMustOut)
                        BackHomeAfterKnick();
                    else
                        _bKnickFromServerForGetoutAfterScroll = true;
                }
                else
                {
                    // A refused leave only shows the reason as a tip; the pages closed above stay
                    // closed.
                    GameManager.ShowMessage(psm.reason, GameManager.MessageType.enType_Tip, string.Empty);
                }
            }
        }

        /// <summary>
        /// Sends the chosen wild name as subcommand 6 and then calls IncreaseLogicSeq. A spectator
        /// (_bIsMyPlayNow false) sends nothing, and the sequence is not increased.
        /// </summary>
        internal void _abandomCallBack(string a)
        {
            if (!_bIsMyPlayNow) return;

            Dragons5Proto.CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON dragon = new Dragons5Proto.CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON();
            dragon.SelectWildName = a;
            string exchange = JsonUtility.ToJson(dragon);

            int subCmd = 6;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, exchange);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Applies one jackpot card turn from the server. The card is turned on both layouts and
        /// the credit display is synced to curJetton. An award sets the win type and passes
        /// totalWin and jackPotScore to OnScrollWin; otherwise the chips are set back to the server
        /// value. The gamble flag is overwritten from the message in both cases.
        /// </summary>
        void m_jackpotTurnOverDragon(Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON psk)
        {
            m_JackpotScp.TurnCard(psk.posX, psk.dragonSeqIndex, psk.dragon);

            if (m_JackpotScpV)
            {
                m_JackpotScpV.TurnCard(psk.posX, psk.dragonSeqIndex, psk.dragon);
            }

            m_PlayerInfoScp.UpdateCreditFromServer(psk.curJetton);

            if (psk.bAward)
            {
                m_JackpotScp.SetWinType(psk.JackPotDragon);

                if (m_JackpotScpV)
                {
                    m_JackpotScpV.SetWinType(psk.JackPotDragon);
                }

                OnScrollWin(psk.totalWin, psk.jackPotScore);
            }
            else
            {
                m_PlayerInfoScp.SetChipsToServerValue(false);
            }

            _bOpenGamble = psk.bOpenGamble;
        }

        /// <summary>
        /// Rebuilds free-game state from a scene JSON. The total win goes into both win fields, the
        /// remaining spins are TotalFreeTimes minus curFreeTimes, and selectDragonName is passed to
        /// idb. For example, 10 total and 10 used gives 0 and switches back to the base game, while
        /// 10 and 7 gives 3 and leaves the state as it is.
        /// </summary>
        void m_restoreFreeGameScene(string pek)
        {
            //这个界面上显示的总赢分数
            Dragons5Proto.FreeGame_Scene Scene = JsonUtility.FromJson<Dragons5Proto.FreeGame_Scene>(pek);
            this._lCurTotalWin = Scene.totalWin;
            this._lFreeGameTotalWin = Scene.totalWin;

            // The display gets the used and total counts as sent. _iFreeTimes stores their
            // difference, which Update checks to keep sending free spins while it is above 0.
            m_GameTextScp.ShowFreeGameTimes(Scene.curFreeTimes, Scene.TotalFreeTimes);
            m_GameTextScp.ShowFreeGameAllowTimes(Scene.rmaindSelectDragonTimes);
            this._iFreeTimes = Scene.TotalFreeTimes - Scene.curFreeTimes;
            this._iFreeGameAllowTimes = Scene.rmaindSelectDragonTimes;

            idb(Scene.selectDragonName);

            if ((Scene.TotalFreeTimes - Scene.curFreeTimes) <= 0)
            {
                SwitchGameState(GameState.enGameState_In_CommonGame);
            }
        }

        /// <summary>
        /// Calls bfwx first and then returns to the base game state.
        /// </summary>
        internal void m_resetFreeGameIntroduction()
        {
            bfwx();
            SwitchGameState(GameState.enGameState_In_CommonGame);
        }

        /// <summary>
        /// Handles the spin button release according to the reel phase. When idle (None) in the
        /// base game with a clickable button, it starts a round, and greys both spin buttons only
        /// if SendGameStart returns true, so a failed send leaves them usable. While scrolling it
        /// calls iim on both layouts and, when curPlayNow is true, asks the server to stop. At
        /// ScrollEnd it calls iio. At Settlement it stops frame animations and calls iin.
        /// </summary>
        internal void UIEvent_Game_BtnUp()
        {
            if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.None)
            {
                // An idle tap in free game or any other state does nothing here; free spins are
                // sent from Update.
                if (CurGameStatus == GameState.enGameState_In_CommonGame)
                {
                    if (m_SpinButton.GetEnButtonStatus() != UIGame17SpinButton.ButtonStatus.CanNotClick)
                    {
                        if (this.SendGameStart())
                        {
                            m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
                            if (m_SpinButtonV)
                            {
                                m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
                            }
                        }
                    }
                }
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Scrolling)
            {
                if (m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.iim();
                }

                if (m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.iim();
                }

                // When curPlayNow is false, only the local reels advance and no stop request is
                // sent.
                if (curPlayNow)
                {
                    //手动停止
                    this.m_sendSpinStopReq();
                }
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.ScrollEnd)
            {
                if (m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.iio();
                }

                if (m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.iio();
                }
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Settlement)
            {
                //雞蛋焦急动画强制停止
                if (m_FrameAniScp)
                {
                    m_FrameAniScp.StopAll();
                }

                if (m_FrameAniScpV)
                {
                    m_FrameAniScpV.StopAll();
                }

                if (m_ScrollWhirlScp)
                {
                    m_ScrollWhirlScp.iin();
                }

                if (m_ScrollWhirlScpV)
                {
                    m_ScrollWhirlScpV.iin();
                }
            }
        }

        /// <summary>
        /// Callback for a finished reel scroll. The direction chooses which layout refreshes its
        /// jackpot cards and gets the inverse of IsBgPlaying for its music button icon. bfxq runs
        /// for every direction value, including values other than these two.
        /// </summary>
        void m_onWhirlScrollEnd(UIWhirlScp.EN_WhirlForward EitherStatus)
        {
            if (EitherStatus == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                //转盘结束通知
                if (m_JackpotScp) m_JackpotScp.RefreshCardStates();

                if (m_GameButtonScp)
                    m_GameButtonScp.SetMusicButtonIcon(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
            }
            else if (EitherStatus == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                if (m_JackpotScpV) m_JackpotScpV.RefreshCardStates();

                if (m_GameButtonScpV)
                    m_GameButtonScpV.SetMusicButtonIcon(!Singleton<SoundManager>.GetInstance().IsBgPlaying());
            }

            bfxq();
        }

        /// <summary>
        /// Enters free game from a SMALLGAME_START body, whether it came from the server or was
        /// replayed locally. Only a server message (bIsLocalStartGame false) updates
        /// _lLastServerTimestamp. The method sets remaining spins, win totals and jackpot pool,
        /// updates the texts, passes the reel blocks, win lines and timestamp to both reel
        /// components, and finally builds a per-line win breakdown.
        /// </summary>
        void startGameWithInLocalData(Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START body, bool bIsLocalStartGame)
        {
            m_PlayerInfoScp.UpdateCreditFromServer(body.curJetton);
            bfwx();
            // Setting this to -1 lifts any resend hold, which the first block of Update requires
            // before it sends another spin.
            this._fLocalResendOrRecetStartTime = -1f;

            if (!bIsLocalStartGame)
            {
                _lLastServerTimestamp = body.timestamp;
            }

            // For example, 8 total minus 3 used gives _iFreeTimes 5.
            int dCount = body.curTotalFreeTimes - body.curUseFreeTimes;
            this._iFreeTimes = dCount;
            this._lCurTotalWin = body.iTotalWinScore;

            //服务器发送的小游戏时记录免费次数
            this.SwitchGameState(GameState.enGameState_In_SmallGame);

            this.m_setJackpotPoolTxt(body.GrandScore, body.MajorScore, body.MinorScore, body.MiniScore, true);

            // Per-line bet times line count, rounded to a long by Convert.ToInt64. For example, a
            // bet of 2.5 over 20 lines shows 50.
            m_GameTextScp.ShowGameTotalBet(System.Convert.ToInt64((_iBetCount * _iLineCount)));
            m_GameTextScp.ShowLineCount(body.PayLineNum);
            m_GameTextScp.ShowFreeGameTimes(body.curUseFreeTimes, body.curTotalFreeTimes);

            this._iFreeGameAllowTimes = body.rmaindSelectDragonTimes;

            // SetLianhuaTime is called only for counts above 1, and the same test (> 1) is passed
            // to iii as its second argument.
            if (body.RedEnvelopeTimes > 1)
            {
                SetLianhuaTime(body.RedEnvelopeTimes, '+');
            }

            // Both lotus roots are hidden here; m_didSetLianhua with true is what activates them
            // again.
            if (m_FreeLianhuaRoot)
            {
                m_FreeLianhuaRoot.SetActive(false);
            }

            if (m_FreeLianhuaRootV)
            {
                m_FreeLianhuaRootV.SetActive(false);
            }

            // The reel blocks pass through bfwl before reaching iii. iij reads _lCurTotalWin, so
            // its assignment above must stay ahead of these calls.
            m_ScrollWhirlScp.iii(bfwl(body.iLineBolck), body.RedEnvelopeTimes > 1);
            m_ScrollWhirlScp.iij(body.winPayLineInfo, _lCurTotalWin);
            m_ScrollWhirlScp.iih(body.timestamp);

            if (m_ScrollWhirlScpV)
            {
                m_ScrollWhirlScpV.iii(bfwl(body.iLineBolck), body.RedEnvelopeTimes > 1);
                m_ScrollWhirlScpV.iij(body.winPayLineInfo, _lCurTotalWin);
                m_ScrollWhirlScpV.iih(body.timestamp);
            }

            _bIsFreeGameAdd = body.bAddSmallGame;

            // A jackpot flag of 0 is only logged; no jackpot handling runs here for any value.
            if (body.bHaveJackPot == 0)
            {
                Debug.Log("do nothing at jackpot ");
            }

            this._lFreeGameTotalWin = body.iTotalWinScore;

            this._bOpenGamble = body.bOpenGamble;

            // Builds one text block per winning line. The odds are winScore times
            // SelectMultiplier, and the win total multiplies that by BetCount. For example,
            // winScore 5, multiplier 2 and BetCount 3 give odds 10 and a win of 30. A null list
            // shows nothing, and an empty list shows an empty string.
            if(body.winPayLineInfo != null)
            {
                string id = string.Empty;

                for(int di = 0; di < body.winPayLineInfo.Length; ++di) {

                    id += "Periode : - \n";
                    id += "Line : " + body.winPayLineInfo[di].iLineNum + "\n";
                    id += "combination : " + body.winPayLineInfo[di].WinSymbol + "\n";
                    id += "Bet amount : " + BetCount.ToString() + "\n";
                    id += "Odds : " + (body.winPayLineInfo[di].winScore * body.winPayLineInfo[di].SelectMultiplier).ToString() + "\n";
                    id += "Win total : " + (body.winPayLineInfo[di].winScore * body.winPayLineInfo[di].SelectMultiplier * BetCount).ToString() + "\n";
                    id += "......................................\n";
                }
                m_GameTextScp.ShowSpecialWinText(id);
            }
        }

        /// <summary>
        /// Plays the red envelope fly animation with the given int[][] data on both layouts, then
        /// plays the red bag sound once. m_updateLianhuaDibble does exactly the same.
        /// </summary>
        internal void m_try_win_lian_hua(int[][] ifail)
        {
            if (m_FrameAniScp)
            {
                m_FrameAniScp.PlayRedEnvelopeFly(ifail);
            }

            if (m_FrameAniScpV)
            {
                m_FrameAniScpV.PlayRedEnvelopeFly(ifail);
            }

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_WIN_REDBAG_FREEGAME));
        }

        /// <summary>
        /// Sends a default-constructed gamble-select request as subcommand 14, only for a seated
        /// player. Unlike _abandomCallBack, it does not call IncreaseLogicSeq.
        /// </summary>
        internal void m_sendGambleSelect()
        {
            if (_bIsMyPlayNow)
            {
                Dragons5Proto.CS_SUBS_GAMBLE_SELECT GambleMsgNow = new Dragons5Proto.CS_SUBS_GAMBLE_SELECT();
                string Exchange = JsonUtility.ToJson(GambleMsgNow);
                int subCmd = 14;
                PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, Exchange);
            }
        }

        /// <summary>
        /// Switches to free game and then sets the spin button status to SortStatus.
        /// </summary>
        void m_enterFreeGame()
        {
            SwitchGameState(GameState.enGameState_In_SmallGame);
            OnSpinButtonStatus(UIGame17SpinButton.ClickStatus.SortStatus);
        }

        /// <summary>
        /// Returns the result of PlayIconAnimation on the horizontal layout only. Without a frame
        /// animation component it returns false, and the vertical layout is never asked.
        /// </summary>
        internal bool m_getIsFreeReward_LianhuaUI(int iseq, UIGame17FrameAnimation.IconType loaction)
        {
            bool ret = false;

            if (m_FrameAniScp)
            {
                ret = m_FrameAniScp.PlayIconAnimation(iseq, loaction);
            }

            return ret;
        }

        /// <summary>
        /// Per-frame driver. The first block sends the next spin once the _fAutoNextTime deadline
        /// (in realtimeSinceStartup) has passed, no response is awaited and no resend hold is set.
        /// The deadline is cleared before sending, so one deadline yields one spin. The jackpot
        /// pool is requested again whenever Time.time passes its timer. A passed resend hold
        /// cancels any pending auto deadline, and Escape toggles the exit box.
        /// </summary>
        void Update()
        {
            if (_fAutoNextTime != -1f && _fAutoNextTime < Time.realtimeSinceStartup && !IsWaitingResponse() && _fLocalResendOrRecetStartTime == -1f)
            {
                // In the base or init state, auto mode refreshes the auto flag from _iAutoTimes
                // and spins, and a held LongStatus spin button also spins. In free game, a spin is
                // sent only while _iFreeTimes is above 0.
                if (_curGameStatus == GameState.enGameState_In_CommonGame || _curGameStatus == GameState.enGameState_Init)
                {
                    if (_bIsAuto)
                    {
                        _fAutoNextTime = -1f;
                        this.SetAutoBool(_iAutoTimes);
                        this.SendGameStart();
                    }
                    else if (m_SpinButton && m_SpinButton.GetEnAutoSpinStatus() == UIGame17SpinButton.ClickStatus.LongStatus)
                    {
                        _fAutoNextTime = -1f;
                        this.SendGameStart();
                    }
                }
                else if (_curGameStatus == GameState.enGameState_In_SmallGame && _iFreeTimes > 0)
                {
                    _fAutoNextTime = -1f;
                    this.SendFreeGameSpin();
                }
            }

            // This uses Time.time, unlike the realtimeSinceStartup timers. The next poll is set
            // oj.bvc after now, and m_setJackpotPoolTxt moves it to oj.bva after now whenever pool
            // values arrive.
            if (_fUpdateJackpotPoolTime < Time.time)
            {
                this.RequestJackpotPool();

                _fUpdateJackpotPoolTime = Time.time + oj.bvc;
            }

            // After the hold time passes, _fAutoNextTime is cleared in both branches. The hold
            // itself is not reset here, so the first block stays blocked until something sets it
            // back to -1.
            if (_fLocalResendOrRecetStartTime != -1f && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup)
            {
                if (_curGameStatus == GameState.enGameState_In_CommonGame || _curGameStatus == GameState.enGameState_Init)
                {
                    _fAutoNextTime = -1f;
                }
                else if (_curGameStatus == GameState.enGameState_In_SmallGame && _iFreeTimes > 0)
                {
                    _fAutoNextTime = -1f;
                }
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ToggleExitBox();
            }
        }

        /// <summary>
        /// Seeds the table from the room-enter response and returns early if the body or its room
        /// info is null. It parses the private table JSON for sequence, room type, line and bet
        /// counts, bet list, gamble flag and timestamp, and clears auto and free-game flags. The
        /// first member decides seating; a different id switches to view mode. Then it sets the
        /// jackpot pool, ids, bet totals, game state, buttons on both layouts, jackpot cards and
        /// player state, removes the last pending subcommand, and shows an open-room tip.
        /// </summary>
        void m_initGameWhenOpenForTheFristTime()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body rspBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

            if (rspBody == null)
            {
                return;
            }
            // bfwx runs only once the body is known to be non-null, but before the room info
            // check.
            this.bfwx();

            ClientProto.FixRoomInfo roomInfo = rspBody.roomInfo;

            // Null room info is logged and the table stays as it is; null private data is only
            // logged and the lines after it still read from it.
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }

            string json = roomInfo.fixRoomPrivate;

            if (json == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
            }

            Dragons5Proto.TableInfo tabInfo = JsonUtility.FromJson<Dragons5Proto.TableInfo>(json);
            _bIsMyPlayNow = true;
            SetLoopCount(tabInfo.logicSeq);
            // A room type of 0 becomes 1, and any other value is kept; for example, 0 gives 1 and
            // 2 gives 2.
            _roomType = tabInfo.roomType == 0f ? 1f : tabInfo.roomType;
            _iLineCount = tabInfo.lineCnt;
            // betCnt is divided by 10 as a float; for example, 25 gives 2.5 per line.
            _iBetCount = tabInfo.betCnt / 10f;
            SetAutoBool(0);
            this._bIsFreeGameWill = false;
            this._bIsJackpotWIll = false;
            this._bIsAutoPasume = false;
            this._lFreeGameTotalWin = 0L;
            this._fLocalResendOrRecetStartTime = -1f;
            _iBetAray = tabInfo.betArry;
            _bOpenGamble = tabInfo.bOpenGamble;
            _lLastServerTimestamp = tabInfo.curTimestamp;

            // Only the first member is checked. An empty list keeps _bIsMyPlayNow true and skips
            // InitWithPlayerInfo.
            if (rspBody.memberlist.Length > 0)
            {
                m_PlayerInfoScp.InitWithPlayerInfo(rspBody.memberlist[0].icon, rspBody.memberlist[0].jetton, rspBody.memberlist[0].name);

                if (rspBody.memberlist[0].id.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
                {
                    //非自动模式
                    _bIsMyPlayNow = false;
                }
            }

            ViewMode_Active_Disable(_bIsMyPlayNow);

            //奖池
            this.m_setJackpotPoolTxt(tabInfo.GrandScore, tabInfo.MajorScore, tabInfo.MinorScore, tabInfo.MiniScore, false);

            //记录局号
            m_GameTextScp.ShowGameUniqueId(tabInfo.gameUniqueId.ToString());
            m_GameTextScp.SetJackpotUniqueId(tabInfo.gameUniqueId.ToString());
            m_GameTextScp.ShowGameRoomId(roomInfo.roomId);
            // The per-line bet times the line count, rounded to a long; for example, 2.5 times 20
            // gives 50. It is shown as both the game total bet and the jackpot total bet.
            long baseScore = System.Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.ShowGameTotalBet(baseScore);
            m_GameTextScp.SetJackpotTotalBet(baseScore);
            m_GameTextScp.ShowGameTotalWin(0L);
            m_GameTextScp.ShowJackpotTotalWin(0L);
            // gameStatus is cast directly to GameState, so its numbers must line up with that
            // enum.
            this.SwitchGameState((GameState)tabInfo.gameStatus);

            //初始下拉盤口
            m_GameButtonScp.SetGambleButtonVisible(false);
            //默认可以点击
            m_GameButtonScp.SetSpinButtonUnGray();
            m_GameButtonScp.UpdateAutoButtons(false, 0, false);
            m_GameButtonScp.HideBetMenu();
            m_GameButtonScp.SetBetMenus(tabInfo.betArry);

            if (m_GameButtonScpV)
            {
                m_GameButtonScpV.SetGambleButtonVisible(false);
                m_GameButtonScpV.SetSpinButtonUnGray();
                m_GameButtonScpV.UpdateAutoButtons(false, 0, false);
                m_GameButtonScpV.HideBetMenu();
                m_GameButtonScpV.SetBetMenus(tabInfo.betArry);
            }

            this.SetAutoBool(0);
            m_GameTextScp.ShowLineCount(tabInfo.lineCnt);
            m_GameTextScp.ShowGameOneBet(_iBetCount, _iLineCount);

            if (m_JackpotScp)
            {
                m_JackpotScp.InitGame();
            }

            if (m_JackpotScpV)
            {
                m_JackpotScpV.InitGame();
            }

            this.OnPlayerStateChanged((PlayerState)tabInfo.playerState, tabInfo.sceneInfo);

            this.RemoveLastEventCmd(tabInfo.lastSubMessage);

            // The tip is formatted with 1 and GetRoomTypeValue() and shown for 2 seconds. Nothing
            // is shown if PageManager.bax returns null or the object has no UITipsPage.
            GameObject exchange = PageManager.bax(PageManager.zx(), false);
            if (exchange != null)
            {
                UITipsPage tipsPager = exchange.GetComponent<UITipsPage>();

                if (tipsPager != null)
                {
                    string s = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, GetRoomTypeValue());
                    tipsPager.SetContent(s, 2.0f);
                }
            }
        }

        /// <summary>
        /// Restarts the jackpot entry coroutine. Any run still held in _jackpotTriggerCor is
        /// stopped first, so repeated calls here leave only the newest EnterJackpotEvent running.
        /// </summary>
        void m_showJackpotBlock(bool bIsFree)
        {
            if (_jackpotTriggerCor != null)
            {
                StopCoroutine(_jackpotTriggerCor);
            }

            _jackpotTriggerCor = StartCoroutine(EnterJackpotEvent(bIsFree));
        }

        /// <summary>
        /// Shows the four pool values on both the game text and the jackpot text, and sets the next
        /// pool request in Update to oj.bva after now.
        /// </summary>
        void m_setJackpotPoolTxt(long a, long b, long j, long q, bool wipeFake = false)
        {
            _fUpdateJackpotPoolTime = Time.time + oj.bva;
            m_GameTextScp.ShowGameJackpotValues(a, b, j, q, false);
            m_GameTextScp.ShowJackpotValues(a, b, j, q, false);
        }

        void m_updateJackpotPoolView(Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL psb)
        {
            this.m_setJackpotPoolTxt(psb.GrandScore, psb.MajorScore, psb.MinorScore, psb.MiniScore, true);
        }

        /// <summary>
        /// Changes to the home state only while the current state is still CStateGame, passing the
        /// localized reason stored by m_Logout to the lobby. After the change, further calls do
        /// nothing.
        /// </summary>
        void _waitToGoLobby()
        {
            if (StateMachine.GetCurrentStateName() == "CStateGame")
            {
                StateMachine.ChangeState("CStateHome", false);

                Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(_sKnickReason));
            }
        }

        /// <summary>
        /// Same steps as m_resetButtonsAfterSettlement: restores the buttons on both layouts,
        /// resumes auto when spins remain, and drops a LongStatus spin button back to SortStatus.
        /// </summary>
        internal void m_resetButtonsAfterGamble()
        {
            m_GameButtonScp.SetSpinButtonUnGray();
            m_GameButtonScp.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);

            if (m_GameButtonScpV)
            {
                m_GameButtonScpV.SetSpinButtonUnGray();
                m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
            }

            if (_iAutoTimes > 0)
            {
                ResumeAuto(false);
            }

            if (m_SpinButton && m_SpinButton.GetEnAutoSpinStatus() == UIGame17SpinButton.ClickStatus.LongStatus)
            {
                OnSpinButtonStatus(UIGame17SpinButton.ClickStatus.SortStatus);
            }
        }

        /// <summary>
        /// Same body as m_try_win_lian_hua: the red envelope animation on both layouts plus the red
        /// bag sound.
        /// </summary>
        internal void m_updateLianhuaDibble(int[][] json)
        {
            if (m_FrameAniScp)
            {
                m_FrameAniScp.PlayRedEnvelopeFly(json);
            }

            if (m_FrameAniScpV)
            {
                m_FrameAniScpV.PlayRedEnvelopeFly(json);
            }

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_WIN_REDBAG_FREEGAME));
        }

        /// <summary>
        /// Compares a server sequence number with the local one. If the local value equals iSeq,
        /// iSeq - 1 or iSeq - 2, iSeq is adopted and false is returned; for example, local 7 with
        /// iSeq 9 adopts 9. Any other gap, such as local 5 or local 10 with iSeq 9, sets the loop
        /// count to -1, moves the heartbeat time 2 seconds ahead, sends a revert request and
        /// returns true.
        /// </summary>
        bool m_checkNeedRevertGame(int iSeq)
        {
            Debug.LogError("ISEQ:" + iSeq + ":" + GetLogicSeq());

            if (GetLogicSeq() != iSeq && GetLogicSeq() != iSeq - 1 && GetLogicSeq() != iSeq - 2)
            {
                Debug.LogError("ProcessNeedRevertGame:" + iSeq + ":" + GetLogicSeq());
                SetLoopCount(-1);
                NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
                NetWorkManager.SendRevertGame();
                return true;
            }

            SetLoopCount(iSeq);
            return false;
        }

        void m_testCodeForAuto()
        {
        }

        /// <summary>
        /// Restores base-game auto state from a scene JSON. The remaining auto count goes to
        /// SetAutoBool, auto play is resumed, and both layouts' auto buttons show that count
        /// together with _bIsAuto.
        /// </summary>
        void m_agreeETMReleasedDispose(string report)
        {
            Dragons5Proto.CommonGame_Show_Scene Scene = JsonUtility.FromJson<Dragons5Proto.CommonGame_Show_Scene>(report);
            this.SetAutoBool(Scene.remaindAutoTimes);
            ResumeAuto(false);

            //reset all button
            m_GameButtonScp.UpdateAutoButtons(_bIsAuto, Scene.remaindAutoTimes, false);

            if (m_GameButtonScpV)
            {
                m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, Scene.remaindAutoTimes, false);
            }
        }

        /// <summary>
        /// Closes the select-dragon page only while its root is set, and clears both references so
        /// a second call skips the close. bfxq then runs every time. m_clearSelectDragonPage has
        /// the same body.
        /// </summary>
        internal void m_resetPage()
        {
            if (m_SelectDragonRoot)
            {
                PageManager.bas(PageManager.vc);
                m_SelectDragonRoot = null;
                m_SelectDragonPage = null;
            }

            this.bfxq();
        }

        /// <summary>
        /// Clears _bIsFreeGameWill and restarts EnFreeGameEnd, stopping any earlier run held in
        /// _freeGameWinCor first.
        /// </summary>
        void _duringBonusGame_DoSomething()
        {
            Debug.Log("Free game win now");
            this._bIsFreeGameWill = false;

            if (_freeGameWinCor != null)
            {
                StopCoroutine(_freeGameWinCor);
            }

            _freeGameWinCor = StartCoroutine(EnFreeGameEnd());
        }

        internal void m_clearSelectDragonPage()
        {
            if (m_SelectDragonRoot)
            {
                PageManager.bas(PageManager.vc);
                m_SelectDragonRoot = null;
                m_SelectDragonPage = null;
            }

            this.bfxq();
        }

        /// <summary>
        /// Shows the lotus display. If both roots are null, it logs and returns. It also returns
        /// when every existing root is already active, so the animation is not played again.
        /// Otherwise, true activates the lotus roots, plays PlayLianhua and activates the
        /// m_FreeMuliteRoot objects, while false leaves the roots alone and restarts
        /// DelayForFreeGameBegin.
        /// </summary>
        internal void m_didSetLianhua(bool a)
        {
            Debug.Log("---------------SHow lian hua --------------------");
            if (m_FreeLianhuaRoot == null && m_FreeLianhuaRootV == null)
            {
                Debug.Log("App error");
                return;
            }

            // For example, an active horizontal root with a null vertical root returns here, while
            // an inactive horizontal root continues.
            if ((m_FreeLianhuaRoot == null || m_FreeLianhuaRoot.activeSelf) && (m_FreeLianhuaRootV == null || m_FreeLianhuaRootV.activeSelf))
            {
                return;
            }

            if (a)
            {
                if (m_FreeLianhuaRoot)
                {
                    m_FreeLianhuaRoot.SetActive(true);
                }

                if (m_FreeLianhuaRootV)
                {
                    m_FreeLianhuaRootV.SetActive(true);
                }

                if (m_FrameAniScp)
                {
                    m_FrameAniScp.PlayLianhua();
                }

                if (m_FrameAniScpV)
                {
                    m_FrameAniScpV.PlayLianhua();
                }

                if (m_FreeMuliteRoot)
                {
                    m_FreeMuliteRoot.SetActive(true);
                }

                if (m_FreeMuliteRootV)
                {
                    m_FreeMuliteRootV.SetActive(true);
                }
            }
            else
            {
                if (_freeGameShowLianhuaCor != null)
                {
                    StopCoroutine(_freeGameShowLianhuaCor);
                }

                _freeGameShowLianhuaCor = StartCoroutine(DelayForFreeGameBegin());
            }
        }
    }
}
