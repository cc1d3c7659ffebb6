/*
 * Runs the client side of a slot room whose game id is "17". It reacts to reel-scroll events and
 * server messages, and drives the room through its GameState values. OnScrollWin settles each
 * finished scroll according to the current state. SwitchGameState hides every panel, then shows
 * the panels and background loop for the new state. UpdateAutoNextTime schedules the next
 * automatic spin through _fAutoNextTime. InitializeGame subscribes handlers to the scroll
 * component and to global events, and UnregisterEvents removes the same set, so the two lists must
 * be changed together. Outgoing requests are serialized with JsonUtility, sent through
 * PageManager.bbb and followed by IncreaseLogicSeq, while incoming packets are checked by their
 * logicSeq. A server kick during a scroll is held in _bKnickFromServerForGetoutAfterScroll until
 * the scroll settles.
 */
using ClientProto;
using UnityEngine;

namespace Evrolia
{
    internal sealed partial class UIGame17Root : MonoBehaviour
    {
        /// <summary>
        /// Subscribed to m_ScrollWhirlScp.onScrollWinEvent in InitializeGame and also called by
        /// RefreshGamble. It branches on _curGameStatus, so the state must already be set when the
        /// scroll finishes.
        /// </summary>
        internal void OnScrollWin(long winAmount, long totalAmount)
        {
            // Running text tweens are stopped first so that an earlier count-up cannot overwrite
            // the new total that is shown next.
            m_GameTextScp.KillAllTweens();
            if (null != m_GambleScp) m_GambleScp.clearEffect();
            // The raw amount is divided by the room value (a double) before going through oj.bhsx.
            // For example, a winAmount of 500 in a room with value 10 passes 50.0.
            m_GameTextScp.ShowGameTotalWinAnimated(oj.bhsx(winAmount / GetRoomTypeValue()), 0f, false);
            // The scroll is over once a win is reported, so the flag is cleared here as well as by
            // OnScrollStatusChanged.
            bHaveWhirlScrolling = false;
            if (_curGameStatus == GameState.enGameState_In_CommonGame)
            {
                // When a free game is pending, a positive win is credited quietly before the
                // trigger starts. Zero or negative wins add nothing.
                if (_bIsFreeGameWill)
                {
                    if (null != m_PlayerInfoScp && winAmount > 0L) m_PlayerInfoScp.AddChipsQuietly(winAmount);
                    StartFreeGameTrigger(true);
                }
                else if (_bIsJackpotWIll)
                {
                    // The jackpot path credits the win the same way, and JackpotTriggerCoroutine
                    // is told only whether anything was won.
                    if (null != m_PlayerInfoScp && winAmount > 0L) m_PlayerInfoScp.AddChipsQuietly(winAmount);
                    JackpotTriggerCoroutine(winAmount > 0L);
                }
                else
                {
                    // A plain result schedules the next auto spin and shows the gamble button only
                    // for a positive win. Both the main button set and the optional V set are
                    // updated the same way.
                    UpdateAutoNextTime(false);
                    m_GameButtonScp.SetGambleButtonVisible(winAmount > 0f);
                    m_GameButtonScp.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
                    if (null != m_GameButtonScpV)
                    {
                        m_GameButtonScpV.SetGambleButtonVisible(winAmount > 0f);
                        m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
                    }
                    // After a plain win the chips are resynced to the server value rather than
                    // increased locally by winAmount.
                    if (null != m_PlayerInfoScp && winAmount > 0L) m_PlayerInfoScp.SetChipsToServerValue(true);
                }
                // A kick that OnPlayerLeave deferred during the scroll is carried out only here,
                // after any trigger above has been started.
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    BackHomeAfterKnick();
                }
            }
            else if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                // In the free game the remaining allowance is refreshed first. When _iFreeTimes
                // reaches 0, the end sequence starts instead of another auto spin, and a deferred
                // kick is not checked on that path.
                m_GameTextScp.ShowFreeGameAllowTimes(_iFreeGameAllowTimes);
                if (_iFreeTimes == 0)
                {
                    OnFreeGameWinStarted();
                }
                else
                {
                    UpdateAutoNextTime(false);
                    if (_bKnickFromServerForGetoutAfterScroll)
                    {
                        BackHomeAfterKnick();
                    }
                }
            }
            else if (_curGameStatus == GameState.enGameState_In_TURNOVER_DRAGON)
            {
                // The jackpot pool timer restarts from now before ier receives both amounts
                // unchanged.
                _fUpdateJackpotPoolTime = Time.time;
                ier(winAmount, totalAmount);
            }
            else if (_curGameStatus == GameState.enGameState_In_GAMBLE)
            {
                // In the gamble state totalAmount is credited, not winAmount, and then the gamble
                // is left. RefreshGamble passes the stored gamble amount as both values.
                if (null != m_PlayerInfoScp && totalAmount > 0L) m_PlayerInfoScp.AddChips(totalAmount);
                StartGambleLeave();
            }
            else if (_bKnickFromServerForGetoutAfterScroll)
            {
                BackHomeAfterKnick();
            }
        }

        /// <summary>
        /// Opens the tips page through PageManager and sets its text, passing 1f as the second
        /// argument. If the page or its UITipsPage component is missing, nothing is shown.
        /// </summary>
        internal void ShowTip(string text)
        {
            GameObject tipsRoot = PageManager.bax(PageManager.zx(), false);
            if (null != tipsRoot)
            {
                UITipsPage tipsPage = tipsRoot.GetComponent<UITipsPage>();
                if (null != tipsPage) tipsPage.SetContent(text, 1f);
            }
        }

        /// <summary>
        /// Opening is refused with a localized tip while the player is taking part in a free game.
        /// Otherwise the call toggles the confirmation box: _gTuichuBox is non-null exactly while
        /// the box is open, and OnPlayerLeave and UnregisterEvents also reset it.
        /// </summary>
        internal void ToggleExitBox()
        {
            if (curPlayNow && CurGameStatus == GameState.enGameState_In_SmallGame)
            {
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
                return;
            }
            if (null != _gTuichuBox)
            {
                // Closing the page and clearing the reference together keeps the next call on the
                // opening branch.
                PageManager.bas(PageManager.zt());
                _gTuichuBox = null;
            }
            else
            {
                _gTuichuBox = PageManager.bax(PageManager.zt(), false);
                UIMessageBoxPage messageBox = _gTuichuBox.GetComponent<UIMessageBoxPage>();
                if (null != messageBox)
                {
                    // The OK/cancel box uses localized title and body texts, and the user's choice
                    // is routed to ProcessExitGameCallback.
                    messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), new OnSelected(ProcessExitGameCallback));
                }
            }
        }

        /// <summary>
        /// Only the V frame-animation component is asked. The method returns false when that
        /// component is absent or declines to play.
        /// </summary>
        internal bool TryPlayFrameAnimation(int index, UIGame17FrameAnimation.IconType onEvent)
        {
            bool result = false;
            if (null != m_FrameAniScpV) result = m_FrameAniScpV.PlayIconAnimation(index, onEvent);
            return result;
        }

        /// <summary>
        /// judge auto is will to nest
        /// </summary>
        /// <param name="isAutoMessage">当前帧数据消息为自动下注发来的</param>
        private void UpdateAutoNextTime(bool isAutoMessage)
        {
            // The result is true in the free game whatever the pause flag says. Outside it, the
            // result is true unless auto is paused. The _bIsAuto flag plays no part in this
            // decision.
            bool result = false;
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                result = true;//免费游戏都处于自动模式
            }
            else if (_bIsAutoPasume)
            {
                //被暂停了
                result = false;
            }
            else
            {
                result = true;
            }
            // A long press on the spin button forces the result to true, even over a pause.
            if (null != m_SpinButton && m_SpinButton.GetEnAutoSpinStatus() == UIGame17SpinButton.ClickStatus.LongStatus)
            {
                //如果是长按
                result = true;
            }
            if (result)
            {
                // A message that was itself an auto bet is followed with no delay. Otherwise the
                // next spin is scheduled oj.bvv seconds after the current real time.
                if (isAutoMessage)
                {
                    //当前消息是自动下注的消息 就直接在自动发一次
                    _fAutoNextTime = Time.realtimeSinceStartup;
                }
                else
                {
                    //当前需要自动发送消息
                    _fAutoNextTime = Time.realtimeSinceStartup + oj.bvv;
                }
            }
            else
            {
                // A value of -1 marks that no automatic spin is pending.
                _fAutoNextTime = -1f;
            }
        }

        /// <summary>
        /// Sent only when this client is the active player. It serializes an empty
        /// CS_SUBS_SET_AUTO_TIMES as message type 12 and then advances the logic sequence, so the
        /// reply's logicSeq can be matched.
        /// </summary>
        internal void SendSetAutoTimesRequest()
        {
            if (!_bIsMyPlayNow) return;   //不该ip发送发送消息
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES request = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES();
            string json = UnityEngine.JsonUtility.ToJson(request);
            int messageType = 12;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, messageType, json);
            IncreaseLogicSeq();
        }

        private void ResumeAutoAfterPause(bool isAutoMessage)
        {
            // The pause is cleared before recomputing. Otherwise UpdateAutoNextTime would write -1
            // in the common game unless the spin button is being held.
            _bIsAutoPasume = false;
            UpdateAutoNextTime(isAutoMessage);
        }

        /// <summary>
        /// Updates the gamble page from a selection reply. It sets the card history, flashes the
        /// turned card, and animates the scaled stake with 2x (colour) and 4x (suit) payouts. For
        /// example, GambleAmount 200 in a room of value 10 shows 20, 40 and 80.
        /// </summary>
        private void HandleGambleSelect(Dragons5Proto.SC_SUBS_GAMBLE_SELECT select)
        {
            if (null != m_GambleScp)
            {
                m_GambleScp.setHistory(select.cardHistory);
                m_GambleScp.twinkleTurnCard((enCardSelect)select.selectNextCardSuit, select.cardValue);

                long gambleValue = oj.bhsx(select.GambleAmount / GetRoomTypeValue());
                m_GambleScp.setGambleAmountAni(gambleValue);
                m_GambleScp.setColortoWinNumAni(gambleValue * 2);
                m_GambleScp.setLandFlatToWinNumbyGuessAni(gambleValue * 4);
            }
            // The unscaled amount is stored even when the page is absent, because RefreshGamble
            // later settles with it.
            _lGambleAmount = select.GambleAmount;
        }

        /// <summary>
        /// Plays the same coin animation index on both the main and the V frame-animation
        /// components, skipping whichever is absent.
        /// </summary>
        internal void SetFrameAnimationIndex(int index)
        {
            if (null != m_FrameAniScp) m_FrameAniScp.PlayCoin3DAnimation(index);
            if (null != m_FrameAniScpV) m_FrameAniScpV.PlayCoin3DAnimation(index);
        }

        private void EnterSmallGameState()
        {
            // The state is switched first so that UpdateAutoNextTime sees the small game and
            // always schedules the next spin.
            SwitchGameState(GameState.enGameState_In_SmallGame);
            UpdateAutoNextTime(false);
        }

        private void OnFreeGameWinStarted()
        {
            Debug.Log("Free game win now");
            // The pending flag is cleared so that OnScrollWin no longer takes the free-game
            // trigger path.
            _bIsFreeGameWill = false;

            // Any earlier end coroutine is stopped before a new one starts, so at most one
            // EnFreeGameEnd runs at a time.
            if (null != _freeGameWinCor)
            {
                StopCoroutine(_freeGameWinCor);
            }
            _freeGameWinCor = StartCoroutine(EnFreeGameEnd());
        }

        /// <summary>
        /// Plays the given coin animation index on the main and the V frame-animation components,
        /// skipping any that is absent.
        /// </summary>
        internal void ApplyFrameAnimationIndex(int index)
        {
            if (null != m_FrameAniScp) m_FrameAniScp.PlayCoin3DAnimation(index);
            if (null != m_FrameAniScpV) m_FrameAniScpV.PlayCoin3DAnimation(index);
        }

        /// <summary>
        /// Returns the same _roomType that GetRoomTypeValue supplies as the divisor for displayed
        /// amounts.
        /// </summary>
        internal double GetRoomType()
        {
            return _roomType;
        }

        internal void ReturnToLobby()
        {
            // The lobby page is opened after bfo is called with the Five Dragon entry.
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_FiveDragon);
            PageManager.bax(PageManager.sm, false);

            // The back-to-lobby command goes straight through NetWorkManager with cmd 32. Unlike
            // the in-game requests, it is not followed by IncreaseLogicSeq.
            ClientProto.CS_CMD_ROOM_BACKLOBBY pb = new ClientProto.CS_CMD_ROOM_BACKLOBBY
            {
                cmd = 32
            };
            string json = UnityEngine.JsonUtility.ToJson(pb);
            NetWorkManager.Send(json, false);
        }

        /// <summary>
        /// Picks the packet member that packet.nc selects and passes its logicSeq to
        /// CheckNeedRevertGame. For example, nc 4 reads pe.logicSeq. Type 18 and any unlisted type
        /// return false without a check.
        /// </summary>
        private bool IsWinSeqMatched(CommandPacket packet)
        {
            bool result = false;
            switch (packet.nc)
            {
                case 1:
                    result = CheckNeedRevertGame(packet.nv.logicSeq);
                    break;
                case 2:
                    result = CheckNeedRevertGame(packet.pc.logicSeq);
                    break;
                case 4:
                    result = CheckNeedRevertGame(packet.pe.logicSeq);
                    break;
                case 5:
                    result = CheckNeedRevertGame(packet.pf.logicSeq);
                    break;
                case 6:
                    result = CheckNeedRevertGame(packet.pg.logicSeq);
                    break;
                case 10:
                    result = CheckNeedRevertGame(packet.ph.logicSeq);
                    break;
                case 15:
                    result = CheckNeedRevertGame(packet.pk.logicSeq);
                    break;
                case 12:
                    result = CheckNeedRevertGame(packet.pi.logicSeq);
                    break;
                case 13:
                    result = CheckNeedRevertGame(packet.pj.logicSeq);
                    break;
                case 3:
                    result = CheckNeedRevertGame(packet.pd.logicSeq);
                    break;
                case 18:
                default:
                    break;
            }
            return result;
        }

        internal void ResetWinDisplay()
        {
            // Turns auto play off, shows the auto menu on both button sets, and then reports zero
            // auto times through SendAutoTimes.
            SetAutoBool(0);
            m_GameButtonScp.OnButtonAutoMenuVisible(true);
            if (null != m_GameButtonScpV) m_GameButtonScpV.OnButtonAutoMenuVisible(true);
            SendAutoTimes(0);
        }

        /// <summary>
        /// Teardown comes first. The page reset is skipped when entering dragon selection, the
        /// gamble page is kept only when entering the gamble, and the lotus roots stay up only in
        /// the small game. Every root, including the main root's parent, is then hidden before the
        /// new state's panels are turned back on.
        /// </summary>
        private void SwitchGameState(GameState state)
        {
            if (state != GameState.enGameState_In_Select_Dragons) m_resetPage();
            if (state != GameState.enGameState_In_GAMBLE) CloseGambleRoot();
            if (state != GameState.enGameState_In_SmallGame)
            {
                if (null != m_FreeLianhuaRoot)
                    m_FreeLianhuaRoot.SetActive(false);
                if (null != m_FreeLianhuaRootV)
                    m_FreeLianhuaRootV.SetActive(false);
            }

            // The gamble button is hidden on every switch. OnScrollWin shows it again only after a
            // winning plain scroll.
            m_GameButtonScp.SetGambleButtonVisible(false);
            if (null != m_GameButtonScpV) m_GameButtonScpV.SetGambleButtonVisible(false);
            m_MainGameRoot.SetActive(false);
            m_MainGameRoot.transform.parent.gameObject.SetActive(false);
            if (null != m_MainGameRootV)
            {
                m_MainGameRootV.SetActive(false);
                m_MainGameRootV.transform.parent.gameObject.SetActive(false);
            }
            m_CoinAndIngost3DRoot.SetActive(false);
            if (null != m_CoinAndIngost3DRootV)
            {
                m_CoinAndIngost3DRootV.SetActive(false);
            }
            m_JackpotRoot.SetActive(false);
            if (null != m_JackpotRootV)
            {
                m_JackpotRootV.SetActive(false);
            }
            m_FreeGameRoot.SetActive(false);
            if (null != m_FreeGameRootV)
            {
                m_FreeGameRootV.SetActive(false);
            }
            m_BigBagRoot.SetActive(false);
            if (null != m_BigBagRootV)
            {
                m_BigBagRootV.SetActive(false);
            }
            m_FreeWinRoot.SetActive(false);
            if (null != m_FreeWinRootV)
            {
                m_FreeWinRootV.SetActive(false);
            }

            // The new state is stored after the panels are hidden and before they are reactivated,
            // so the calls below already see the new state.
            _curGameStatus = state;
            switch (state)
            {
                // Init and the common game share the main-game layout and its background loop.
                case GameState.enGameState_Init:
                case GameState.enGameState_In_CommonGame:
                    {
                        Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_DRAGON));
                        m_MainGameRoot.SetActive(true);
                        m_MainGameRoot.transform.parent.gameObject.SetActive(true);
                        //主游戏界面
                        if (null != m_MainGameRootV)
                        {
                            m_MainGameRootV.SetActive(true);
                            m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                        }
                        //切换按钮的状态为开始
                        m_GameButtonScp.SetBetMenuButtonVisible(true);
                        if (null != m_GameButtonScpV) m_GameButtonScpV.SetBetMenuButtonVisible(true);

                        m_SpinButton.AdjustCanNotClickStatus();
                        if (null != m_SpinButtonV) m_SpinButtonV.AdjustCanNotClickStatus();
                        // The coin root is shown only while no rule page is open. ShowRuleBox
                        // hides it when it creates the rule page.
                        if (null == m_RuleRoot)
                        {
                            m_CoinAndIngost3DRoot.SetActive(true);
                            if (null != m_CoinAndIngost3DRootV)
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
                        if (null != m_FreeGameRootV)
                        {
                            m_FreeGameRootV.SetActive(true);
                            m_FreeGameRootV.transform.parent.gameObject.SetActive(true);
                        }
                        m_GameButtonScp.SetBetMenuButtonVisible(false);
                        if (null != m_GameButtonScpV) m_GameButtonScpV.SetBetMenuButtonVisible(false);
                        if (null == m_RuleRoot)
                        {
                            m_CoinAndIngost3DRoot.SetActive(true);
                            if (null != m_CoinAndIngost3DRootV)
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
                        //主游戏界面
                        if (null != m_MainGameRootV)
                        {
                            m_MainGameRootV.SetActive(true);
                            m_MainGameRootV.transform.parent.gameObject.SetActive(true);
                        }
                        // Dragon selection shows the main root, but plays its own background loop
                        // only when bfyj() is true.
                        if (bfyj())
                        {
                            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_CHOOSEDRAGON));
                        }
                    }
                    break;
                // The jackpot panel is shown with its cards reset, so cards from an earlier round
                // are not left visible. ApplyTurnOverScene can then restore the opened cards.
                case GameState.enGameState_In_TURNOVER_DRAGON:
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_GAMBLE));
                    m_JackpotRoot.SetActive(true);
                    if (null != m_JackpotRootV)
                    {
                        m_JackpotRootV.SetActive(true);
                    }
                    if (null != m_JackpotScp) m_JackpotScp.ResetCards();
                    if (null != m_JackpotScpV) m_JackpotScpV.ResetCards();
                    break;
                case GameState.enGameState_In_GAMBLE:
                    Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_DRAGON));
                    // The gamble page survives the teardown above because CloseGambleRoot is
                    // skipped for this state, so ShowGamble reuses the cached page if one exists.
                    ShowGamble();
                    break;
                default:
                    break;
            }
        }

        private void ClearState()
        {
        }

        /// <summary>
        /// Closes the rule page and clears the reference, so the next ShowRuleBox creates a fresh
        /// page. InitializeGame calls it once during setup.
        /// </summary>
        internal void ClearRuleBox()
        {
            if (null != m_RuleRoot)
            {
                PageManager.bas(PageManager.vb);
                m_RuleRoot = null;
            }
        }

        /// <summary>
        /// Mirrors the scroll state onto the spin buttons and bHaveWhirlScrolling. States not
        /// listed here, such as ScrollEnd, leave both unchanged.
        /// </summary>
        private void OnScrollStatusChanged(UIGame17ScrollWhirlScp.a state)
        {
            if (UIGame17ScrollWhirlScp.a.None == state)
            {
                bHaveWhirlScrolling = false;
                if (null != m_SpinButton) m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.Defalut);
                if (null != m_SpinButtonV) m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.Defalut);
            }
            else if (UIGame17ScrollWhirlScp.a.Scrolling == state)
            {
                bHaveWhirlScrolling = true;
                if (null != m_SpinButton) m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopScroll);
                if (null != m_SpinButtonV) m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopScroll);
            }
            else if (UIGame17ScrollWhirlScp.a.Settlement == state)
            {
                bHaveWhirlScrolling = true;
                if (null != m_SpinButton) m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopSettlement);
                if (null != m_SpinButtonV) m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.StopSettlement);
            }
        }

        internal PlayerState GetPlayerStatus() => _curPlayerStatus;

        /// <summary>
        /// Order matters here. Child components are started and the spin buttons are given this
        /// root before any event can call back into it.
        /// </summary>
        internal void InitializeGame()
        {
            Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_BG_DRAGON), true);
            // A kick flag left over from an earlier session is cleared so that the first settled
            // scroll does not send the player home.
            _bKnickFromServerForGetoutAfterScroll = false;

            m_GameButtonScp.MyStart();

            if (null != m_GameButtonScpV) m_GameButtonScpV.MyStart();

            m_ScrollWhirlScp.MyStart();

            if (null != m_ScrollWhirlScpV) m_ScrollWhirlScpV.MyStart();
            m_JackpotScp.MyStart();
            if (null != m_JackpotScpV) m_JackpotScpV.MyStart();
            if (null != m_SpinButton) m_SpinButton.Init(this);
            if (null != m_SpinButtonV) m_SpinButtonV.Init(this);

            // Each subscription below has a matching removal in UnregisterEvents. The V scroll
            // component feeds only its scroll-animation event.
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollStatusChanged;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onScrollWinEvent += OnScrollWin;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onRedBagFlyEvent += m_try_win_lian_hua;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlayRechargedEvent += RecvPlayRechargedMesFromSrollWhirlScp;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlayScrollAniEvent += PlayFrameAnimation;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlaySound += ihi;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlayLianhuaEvent += ShowLianhua;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onSetLianhuaValueEvent += igq;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onStopFrameAniEvent += StopFrameAni;

            if (null != m_ScrollWhirlScpV) m_ScrollWhirlScpV.onPlayScrollAniEvent += OnPlayScrollAniV;

            // CurGameStrId is the game id that every outgoing PageManager.bbb request carries.
            CurGameStrId = "17";

            // Queued lobby messages are discarded before the room subscribes to global events 9
            // and 14.
            Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGameMessage);
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, OnRoomReconnect);

            ClearRuleBox();
            
            m_initGameWhenOpenForTheFristTime();
            m_GameTextScp.ShowSpecialWinText(string.Empty);
            // The whirl-change handler is added last, and UnregisterEvents removes it first.
            if (null != m_WhrilScp) m_WhrilScp.onWhirlChange += OnWhrillEnd;
        }

        internal double GetRoomTypeValue() => _roomType;

        /// <summary>
        /// Overwrites m_iLogicSeq directly. IncrementLoop uses it to advance the sequence by one.
        /// </summary>
        private void SetLoopCount(int count)
        {
            m_iLogicSeq = count;
        }

        private void UnregisterEvents()
        {
            if (null != m_WhrilScp) m_WhrilScp.onWhirlChange -= OnWhrillEnd;
            // GetInstanceWithoutCreate is used so that teardown does not create the event
            // singleton just to unsubscribe from it.
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, OnGameMessage);
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, OnRoomReconnect);
            }
            _gTuichuBox = null;
            // Clearing _instance together with the handlers keeps a closed room from being reached
            // through the static reference.
            _instance = null;

            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChanged;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onRedBagFlyEvent -= m_try_win_lian_hua;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlayRechargedEvent -= RecvPlayRechargedMesFromSrollWhirlScp;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayFrameAnimation;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlaySound -= ihi;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onPlayLianhuaEvent -= ShowLianhua;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onSetLianhuaValueEvent -= igq;
            if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.onStopFrameAniEvent -= StopFrameAni;

            if (null != m_ScrollWhirlScpV) m_ScrollWhirlScpV.onPlayScrollAniEvent -= OnPlayScrollAniV;
            _sKnickReason = null;
        }

        private void OnBetChanged(Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET change)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE));
            // The server bet is scaled down by ten. For example, bet 50 gives 5.0 per line, and
            // with 20 lines the total shown is 100 after Convert.ToInt64 rounds it.
            _iBetCount = change.bet / 10f;

            m_GameTextScp.ShowGameOneBet(_iBetCount, _iLineCount);
            m_GameTextScp.ShowGameTotalBet(System.Convert.ToInt64(_iBetCount * _iLineCount));

            m_GameButtonScp.HideBetMenu();
            if (null != m_GameButtonScpV) m_GameButtonScpV.HideBetMenu();
        }

        /// <summary>
        /// Uses the same packet-type-to-member mapping as IsWinSeqMatched. Its result comes from
        /// CheckNeedRevertGame, and types 18 and unlisted types return false.
        /// </summary>
        private bool IsPayloadSeqMatched(CommandPacket packet)
        {
            bool result = false;
            switch (packet.nc)
            {
                case 1:
                    result = CheckNeedRevertGame(packet.nv.logicSeq);
                    break;
                case 2:
                    result = CheckNeedRevertGame(packet.pc.logicSeq);
                    break;
                case 4:
                    result = CheckNeedRevertGame(packet.pe.logicSeq);
                    break;
                case 5:
                    result = CheckNeedRevertGame(packet.pf.logicSeq);
                    break;
                case 6:
                    result = CheckNeedRevertGame(packet.pg.logicSeq);
                    break;
                case 10:
                    result = CheckNeedRevertGame(packet.ph.logicSeq);
                    break;
                case 15:
                    result = CheckNeedRevertGame(packet.pk.logicSeq);
                    break;
                case 12:
                    result = CheckNeedRevertGame(packet.pi.logicSeq);
                    break;
                case 13:
                    result = CheckNeedRevertGame(packet.pj.logicSeq);
                    break;
                case 3:
                    result = CheckNeedRevertGame(packet.pd.logicSeq);
                    break;
                case 18:
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads the state of the main scroll component and applies the matching step to both
        /// components: iim while scrolling, iin at scroll end, iio at settlement.
        /// </summary>
        internal void UpdateScrollState()
        {
            if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Scrolling)
            {
                if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.iim();
                if (null != m_ScrollWhirlScpV) m_ScrollWhirlScpV.iim();
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.ScrollEnd)
            {
                if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.iin();
                if (null != m_ScrollWhirlScpV) m_ScrollWhirlScpV.iin();
            }
            else if (m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Settlement)
            {
                // At settlement all frame animations are stopped before the settlement step runs.
                if (null != m_FrameAniScp) m_FrameAniScp.StopAll();
                if (null != m_FrameAniScpV) m_FrameAniScpV.StopAll();
                if (null != m_ScrollWhirlScp) m_ScrollWhirlScp.iio();
                if (null != m_ScrollWhirlScpV) m_ScrollWhirlScpV.iio();
            }
        }

        private void ApplyTurnOverScene(string json)
        {
            // Rebuilds the jackpot screen from a scene snapshot, for example after reconnecting.
            Dragons5Proto.TurnOverDragon_Scene scene = UnityEngine.JsonUtility.FromJson<Dragons5Proto.TurnOverDragon_Scene>(json);

            // The total win is stored, but the display restarts from 0.
            _lCurTotalWin = scene.totalWin;
            //更新赢分
            m_GameTextScp.ShowJackpotTotalWin(0L);
                                  //是否有翻倍需要更新
            if (null != scene.haveTurnOver)
            {

                // Each opened card is restored at its posX along with the total number of opened
                // cards. For example, two entries give both calls a count of 2.
                for (int i = 0; i < scene.haveTurnOver.Length; ++i)
                {
                    m_JackpotScp.RestoreOpenedCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
                    if (null != m_JackpotScpV) m_JackpotScpV.RestoreOpenedCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
                }
            }
        }

        private void OnPlayerLeave(Dragons5Proto.SC_SUBS_LEAVE leave)
        {
            // The id comparison is ordinal. Any leave that is not this account resets the seat to
            // Init and zeroes the win and bet displays.
            if (leave.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                //其他人离开 通知
                SetPlayerState(PlayerState.enPlayerState_Init, string.Empty);
                m_GameTextScp.ShowGameTotalWin(0L);
                m_GameTextScp.ShowGameTotalBet(0L);

                bfyc(true);

                return;
            }
            //自己请求离开游戏 被拒绝了 或者服务器主动踢人
            PageManager.bas(PageManager.zt());
            _gTuichuBox = null;

            PageManager.bas(PageManager.sm);

            if (leave.result)
            {
                // Coins are updated only for jetton values above -999999999. Values at or below
                // that leave the coin total as it was.
                if (leave.jetton > -999999999L)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(leave.jetton);
                }
                _sKnickReason = leave.reason;
                // A non-zero scroll state counts as mid-scroll. In the common or small game the
                // kick then waits for OnScrollWin, even when bMustOut is set.
                if (0 != m_ScrollWhirlScp.iif()) //滚条过程中
                {
                    if (CurGameStatus == GameState.enGameState_In_CommonGame || CurGameStatus == GameState.enGameState_In_SmallGame)
                    {
                        _bKnickFromServerForGetoutAfterScroll = true;
                    }
                    else
                    {
                        // Outside those states, and whenever no scroll is running, bMustOut leaves
                        // now. Otherwise the kick waits for the next settled scroll.
                        if (leave.bMustOut)
                        {
                            BackHomeAfterKnick();
                        }
                        else
                        {
                            _bKnickFromServerForGetoutAfterScroll = true;
                        }
                    }
                    
                }
                else
                {
                    if (leave.bMustOut)
                    {
                        BackHomeAfterKnick();
                    }
                    else
                    {
                        _bKnickFromServerForGetoutAfterScroll = true;
                    }
                }
            }
            else
            {
                // A refused leave only shows the server's reason as a tip.
                GameManager.ShowMessage(leave.reason, GameManager.MessageType.enType_Tip, string.Empty);
            }
        }

        /// <summary>
        /// Closes the cached gamble page and clears both references. m_resetButtonsAfterGamble runs
        /// even when no page was open.
        /// </summary>
        internal void CloseGambleRoot()
        {
            if (null != m_GambleRoot)
            {
                PageManager.bas(PageManager.vd);
                m_GambleRoot = null;
                m_GambleScp = null;
            }
            m_resetButtonsAfterGamble();
        }

        /// <summary>
        /// Reuses the cached gamble page or creates it through PageManager.baw. winHide and
        /// onlyJoined(_bIsMyPlayNow) run only when the page is first created.
        /// </summary>
        internal void ShowGamble()
        {
            if (null != m_GambleRoot)
            {
                m_GambleRoot.SetActive(true);
            }
            else
            {
                m_GambleRoot = PageManager.baw(PageManager.vd, mr.xi);
                if (null != m_GambleRoot)
                {
                    m_GambleScp = m_GambleRoot.GetComponent<UIGame17Gamble>();
                    m_GambleScp.winHide();
                    m_GambleScp.onlyJoined(_bIsMyPlayNow);
                }
            }
        }

        /// <summary>
        /// Replays the scroll result with the stored unscaled gamble amount as both values. In the
        /// gamble state, that credits the amount and leaves the gamble.
        /// </summary>
        private void RefreshGamble()
        {
            OnScrollWin(_lGambleAmount, _lGambleAmount);
        }

        /// <summary>
        /// Applies a gamble selection the same way HandleGambleSelect does. For example,
        /// GambleAmount 300 in a room of value 10 animates 30, 60 and 120.
        /// </summary>
        private void ApplyGambleSelect(Dragons5Proto.SC_SUBS_GAMBLE_SELECT select)
        {

            if (null != m_GambleScp)
            {
                m_GambleScp.setHistory(select.cardHistory);
                m_GambleScp.twinkleTurnCard((enCardSelect)select.selectNextCardSuit, select.cardValue);

                long gambleValue = oj.bhsx(select.GambleAmount / GetRoomTypeValue());
                m_GambleScp.setGambleAmountAni(gambleValue);
                m_GambleScp.setColortoWinNumAni(gambleValue * 2);
                m_GambleScp.setLandFlatToWinNumbyGuessAni(gambleValue * 4);
            }
            _lGambleAmount = select.GambleAmount;
        }

        /// <summary>
        /// Sends an empty auto-times request as message type 3 without the active-player check,
        /// then advances the logic sequence.
        /// </summary>
        internal void SendSetAutoTimesDefault()
        {
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES request = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES();
            string json = UnityEngine.JsonUtility.ToJson(request);
            int messageType = 3;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, messageType, json);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Reuses or creates the rule page. On creation the coin roots are hidden, and
        /// SwitchGameState keeps them hidden while m_RuleRoot is set.
        /// </summary>
        internal void ShowRuleBox()
        {
            if (null != m_RuleRoot)
            {
                m_RuleRoot.SetActive(true);
            }
            else
            {
                m_RuleRoot = PageManager.baw(PageManager.vb, mr.xi);//规则界面target用
                if (null != m_RuleRoot)
                {
                    if (m_CoinAndIngost3DRoot) m_CoinAndIngost3DRoot.SetActive(false);
                    if (m_CoinAndIngost3DRootV) m_CoinAndIngost3DRootV.SetActive(false);
                }
            }
        }

        private void IncrementLoop()
        {
            // Advances the loop counter from its current GetLogicSeq() value.
            SetLoopCount(GetLogicSeq() + 1);
        }

        /// <summary>
        /// Only the active player sends this. It is an empty jackpot-turnover request with message
        /// type 4, followed by the logic-sequence increment.
        /// </summary>
        internal void SendJackpotTurnoverRequest()
        {
            if (!_bIsMyPlayNow) return;   //不该ip发送发送消息
                                          //设置本游戏第二次界面中用的pb消息

            Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON request = new Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON { };
            string json = UnityEngine.JsonUtility.ToJson(request);
            int messageType = 4;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, messageType, json);
            IncreaseLogicSeq();
        }

        private void ApplyGambleScene(string json)
        {
            // Restores a gamble scene. With the scaled amount at 20, the amount shows 20, the
            // colour guess 40 and the suit guess 80.
            Dragons5Proto.Gamble_Scene scene = UnityEngine.JsonUtility.FromJson<Dragons5Proto.Gamble_Scene>(json);
            if (null != m_GambleScp)
            {
                m_GambleScp.setHistory(scene.cardColorHistory);
                // Restores the already shown card without the twinkle animation, and the
                // non-animated setters below do the same for the amounts.
                m_GambleScp.onceTurnCard(scene.haveShowCard);
                long gambleValue = oj.bhsx(scene.GambleAmount / GetRoomTypeValue());
                m_GambleScp.setGambleAmount(gambleValue);

                m_GambleScp.setColortoWinNum(gambleValue * 2);
                m_GambleScp.setLandFlatToWinNumbyGuess(gambleValue * 4);
            }
            // The unscaled stake is deducted from the displayed chips when the scene is restored.
            // OnScrollWin's gamble branch later credits the settled total.
            m_PlayerInfoScp.ReduceChips(scene.GambleAmount);
            _lGambleAmount = scene.GambleAmount;
        }
    }
}
