/*
 * Runs the client side of a Dragons5 slot table: it sends the player's requests (spin, free spin,
 * bet change, auto times, gamble choices) to the server through PageManager.bbb, and turns the
 * server's command packets into UI and chip updates. Live packets enter at OnNetCommand and reach
 * DispatchCommand, which routes each one by subcommand id to a handler that reads the matching
 * packet field. On room entry, InitRoom restores the table from the room's private JSON and
 * applies the player state through SetPlayerState. It then calls ReplayLastCommand, which decodes
 * the last server message again and dispatches it with isReplay set. Every send except
 * CollectGamble advances the logic sequence. Spin sends also set a resend deadline that
 * IsWaitingResponse checks, so a second spin request is blocked until the deadline passes or a
 * reply clears it.
 */
using System;
using Dragons5Proto;
using UnityEngine;
using ClientProto;
using DG.Tweening;
using UnityEngine.UI;

namespace Evrolia
{
    internal sealed partial class UIGame17Root : MonoBehaviour
    {
        /// <summary>
        /// Sets _fUpdateJackpotPoolTime to the current game time plus oj.bva. It then pushes the
        /// four pool values to both the game text and the jackpot text displays, passing false to
        /// each.
        /// </summary>
        private void UpdateJackpotPool(long grand, long major, long minor, long mini, bool animate = false)
        {
            _fUpdateJackpotPoolTime = UnityEngine.Time.time + oj.bva;
            m_GameTextScp.ShowGameJackpotValues(grand, major, minor, mini, false);
            m_GameTextScp.ShowJackpotValues(grand, major, minor, mini, false);
        }
        /// <summary>
        /// Maps a player state to a panel action and a GameState, using the same mapping as
        /// SetPlayerState. The state is stored, and nothing else happens, when m_PlayerInfoScp is
        /// unassigned or destroyed; Unity's bool conversion covers both cases. The playing states
        /// then rebuild their scene from the sceneInfo JSON.
        /// </summary>
        private void OnPlayerStateChanged(PlayerState state, string sceneInfo)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }
            // Stored before the switch, so unhandled values are still recorded and later code that
            // reads _curPlayerStatus sees the new state.
            _curPlayerStatus = state;
            switch (state)
            {
                // The zero value of the enum is handled like Init: the player panel is hidden and
                // the table returns to the common game.
                case default(PlayerState):
                case PlayerState.enPlayerState_Init:
                    m_PlayerInfoScp.UIHide();
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    break;
                case PlayerState.enPlayerState_Sit:
                    // Each seated or playing state first resets the displayed chips to the server
                    // value, then switches the game state, and only then parses its scene, so the
                    // scene parsers start from the server balance.
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    break;
                case PlayerState.enPlayerState_Playing_CommonGame_Show:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    m_agreeETMReleasedDispose(sceneInfo);
                    break;
                case PlayerState.enPlayerState_Playing_Small_Game_Show:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_SmallGame);
                    m_restoreFreeGameScene(sceneInfo);
                    break;
                case PlayerState.enPlayerState_TurnOver_Dragon:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                    ParseTurnOverDragonScene(sceneInfo);
                    break;
                case PlayerState.enPlayerState_Gamble:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_GAMBLE);
                    ParseGambleScene(sceneInfo);
                    break;
                // Going offline only hides the panel; the current game state is left unchanged.
                case PlayerState.enPlayerState_OffLine:
                    m_PlayerInfoScp.UIHide();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Routes a packet by data.nc to one handler. Each case reads only the payload field for
        /// its own subcommand, so the other fields can be null. isReplay is passed only to the two
        /// spin-start handlers. Ids without a case, such as SUBS_BROAD_CHANGE_LINE, are dropped
        /// silently.
        /// </summary>
        private void DispatchCommand(CommandPacket data, bool isReplay)
        {
            switch (data.nc)
            {
                case (int)Dragons5Proto.SubCmd.SUBS_GAME_START:
                    OnGameStart(data.nv, isReplay);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                    Proto_func_SUBS_GAME_BROAD_START_SMALLGAME(data.pc, isReplay);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:
                    m_updateJackpotPoolView(data.pd);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                    OnStartJackpot(data.pe);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                    m_jackpotTurnOverDragon(data.pf);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                    OnSelectDragonResult(data.pg);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_LEAVE:
                    m_Logout(data.ot);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                    ChangeBetNumAtBoard(data.ph);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    Proto_func_GAME_SMALLGAME_SELECT_FIRST(data.pi);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT:
                    ApplyGambleSelect(data.pj);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START_OVER:
                    // The leave-gamble subcommand carries no payload field; StartGambleLeave is
                    // called with no data.
                    StartGambleLeave();
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                    bfvu(data.pk);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_REFRESH_BALANCE:
                    OnRefreshBalance(data.nt);
                    break;

                case (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                    OnGambleCloseWindow();
                    break;
            }
        }
        /// <summary>
        /// Writes allPacketJetton as the server credit, then resets the displayed chips to the
        /// server value. UpdateBalance has the same body.
        /// </summary>
        private void OnRefreshBalance(Dragons5Proto.SC_SUBS_REFRESH_BALANCE ret)
        {
            m_PlayerInfoScp.UpdateCreditFromServer(ret.allPacketJetton);
            m_PlayerInfoScp.ResetChipsToServerValue(false);
        }
        private string _lastMessage;
        /// <summary>
        /// Read access for other classes; only this class can assign the stored message.
        /// </summary>
        internal string LastMessage
        {
            get
            {
                return _lastMessage;
            }
            private set
            {
                _lastMessage = value;
            }
        }
        /// <summary>
        /// Applies a player state restored from the table info; InitRoom calls it before the last
        /// command is replayed. It takes the same branches as OnPlayerStateChanged.
        /// </summary>
        private void SetPlayerState(PlayerState state, string sceneInfo)
        {
            if (!m_PlayerInfoScp)
            {
                return;
            }
            _curPlayerStatus = state;
            switch (state)
            {
                case default(PlayerState):
                case PlayerState.enPlayerState_Init:
                    m_PlayerInfoScp.UIHide();
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    break;
                case PlayerState.enPlayerState_Sit:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    break;
                case PlayerState.enPlayerState_Playing_CommonGame_Show:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    m_agreeETMReleasedDispose(sceneInfo);
                    break;
                case PlayerState.enPlayerState_Playing_Small_Game_Show:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_SmallGame);
                    m_restoreFreeGameScene(sceneInfo);
                    break;
                case PlayerState.enPlayerState_TurnOver_Dragon:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                    ParseTurnOverDragonScene(sceneInfo);
                    break;
                case PlayerState.enPlayerState_Gamble:
                    m_PlayerInfoScp.ResetChipsToServerValue(false);
                    SwitchGameState(GameState.enGameState_In_GAMBLE);
                    ParseGambleScene(sceneInfo);
                    break;
                case PlayerState.enPlayerState_OffLine:
                    m_PlayerInfoScp.UIHide();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Opens the rules page. A page already created is reactivated and returned as is.
        /// Otherwise it is built through PageManager.baw, and the two 3D coin roots are hidden, but
        /// only on that first creation.
        /// </summary>
        internal void OpenRulePage()
        {
            if (m_RuleRoot != null)
            {
                m_RuleRoot.SetActive(true);
                return;
            }
            m_RuleRoot = PageManager.baw(PageManager.vb, mr.xi);
            if (m_RuleRoot != null)
            {
                if (m_CoinAndIngost3DRoot)
                {
                    m_CoinAndIngost3DRoot.SetActive(false);
                }
                if (m_CoinAndIngost3DRootV)
                {
                    m_CoinAndIngost3DRootV.SetActive(false);
                }
            }
        }
        /// <summary>
        /// A jackpot start without a dragon sequence is ignored entirely, so auto play keeps
        /// running and the state does not change. Otherwise auto play is paused, the table enters
        /// the turn-over state, and the sequence is given to the jackpot view and, if present, to
        /// the vertical one.
        /// </summary>
        private void OnStartJackpot(Dragons5Proto.SC_SUBS_GAME_START_JACKPOT jackpot)
        {
            if (jackpot.showDragonSeq == null)
            {
                return;
            }
            bfwx();
            PauseAuto();
            SwitchGameState(GameState.enGameState_In_TURNOVER_DRAGON);
            m_JackpotScp.SetJackpotValues(jackpot.showDragonSeq);
            if (m_JackpotScpV != null)
            {
                m_JackpotScpV.SetJackpotValues(jackpot.showDragonSeq);
            }
        }
        /// <summary>
        /// Same steps as OnRefreshBalance: server credit first, then the displayed chips are reset.
        /// </summary>
        private void UpdateBalance(Dragons5Proto.SC_SUBS_REFRESH_BALANCE ret)
        {
            m_PlayerInfoScp.UpdateCreditFromServer(ret.allPacketJetton);
            m_PlayerInfoScp.ResetChipsToServerValue(false);
        }
        /// <summary>
        /// Rebuilds the UI after re-entry by decoding the last server message and running it
        /// through DispatchCommand with isReplay true. An empty string, or a message for another
        /// game id, does nothing. Some cases adjust chips before dispatch to offset what the
        /// handler will do. Others suppress dispatch or leave the method early.
        /// </summary>
        private void ReplayLastCommand(string lastMessage)
        {
            if (string.IsNullOrEmpty(lastMessage))
            {
                return;
            }
            ClientProto.SC_CMD_GAME_MESSAGE message = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(lastMessage);
            if (message.gameid.CompareTo(CurGameStrId) != 0)
            {
                return;
            }
            try
            {
                // Only nc and the one payload field for that subcommand are filled; all other
                // fields stay unset.
                CommandPacket data = new CommandPacket();
                data.nc = message.subcmd;

                // Cleared by cases that only adjust local state. Cases that return leave before
                // the dispatch check is reached.
                bool dispatch = true;
                switch ((Dragons5Proto.SubCmd)message.subcmd)
                {
                    case Dragons5Proto.SubCmd.SUBS_GAME_START:
                        data.nv = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START>(message.body.privatedata);
                        // A plain spin with no jackpot or small game has its pay lines set to
                        // null. OnGameStart then skips the win-line text block on replay.
                        if (!data.nv.bHaveJackPot && !data.nv.bHaveSmallGame)
                        {
                            data.nv.winPayLineInfo = null;
                        }
                        // OnGameStart reduces chips by bet times lines times the room value.
                        // Adding that amount here first cancels the reduction. Example: bet 1.5,
                        // 25 lines, room value 2 gives 75 added here and 75 removed there, so the
                        // net local change is minus the total win.
                        m_PlayerInfoScp.AddChips(Convert.ToInt64(_iBetCount * _iLineCount * GetRoomTypeValue()));
                        m_PlayerInfoScp.ReduceChips(data.nv.iTotalWinScore);
                        m_PlayerInfoScp.UpdateCreditFromServer(data.nv.curJetton);
                        break;

                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                        data.pc = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START>(message.body.privatedata);
                        data.pc.winPayLineInfo = null;
                        // The free-game total win is shown scaled by the room type value before
                        // the end check, so the figure appears even if the packet is then dropped.
                        m_GameTextScp.ShowGameTotalWin(oj.bhsx(data.pc.iTotalWinScore / GetRoomTypeValue()));
                        //服务器扣了已获得免费游戏次数 所以我们每次都要判断 最后一次的情况
                        if (data.pc.curUseFreeTimes - data.pc.curTotalFreeTimes == 0
                            && data.pc.rmaindSelectDragonTimes < 1)
                        {
                            // The small game counts as finished when used free times equal the
                            // total and no dragon selections remain. Example: used 8, total 8,
                            // remaining 0 drops the packet and returns to the common game. Used 7
                            // of 8 is dispatched instead.
                            data.pc = null;
                            dispatch = false;
                            SwitchGameState(GameState.enGameState_In_CommonGame);
                        }
                        else
                        {
                            // Unfinished small game: the chips are reduced by the win so far
                            // before dispatch.
                            m_PlayerInfoScp.ReduceChips(data.pc.iTotalWinScore);
                        }
                        break;

                    case Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:
                        data.pd = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL>(message.body.privatedata);
                        break;

                    case Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                        data.pe = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START_JACKPOT>(message.body.privatedata);
                        break;

                    case Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                        // A turn-over result is replayed only if SetPlayerState has just put the
                        // player in the TurnOver_Dragon state. Otherwise the whole replay stops
                        // here.
                        if (_curPlayerStatus == PlayerState.enPlayerState_TurnOver_Dragon)
                        {
                            data.pf = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(message.body.privatedata);
                        }
                        else
                        {
                            return;
                        }
                        break;

                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                        data.pg = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(message.body.privatedata);
                        // A positive remaining count is raised by one before dispatch. For
                        // example, 2 is passed on as 3, while 0 stays 0.
                        if (data.pg.rmaindSelectDragonTimes > 0)
                        {
                            data.pg.rmaindSelectDragonTimes++;
                        }
                        break;

                    case Dragons5Proto.SubCmd.SUBS_LEAVE:
                        data.ot = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_LEAVE>(message.body.privatedata);
                        break;

                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                        data.ph = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET>(message.body.privatedata);
                        break;

                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_LINE:
                        // Line changes are not replayed.
                        dispatch = false;
                        break;

                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT:
                        // Gamble start and select results are not replayed; the gamble view is
                        // restored from the scene through ParseGambleScene instead.
                        return;

                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                        // Closing the gamble window is not replayed, so ResumeAuto is not called
                        // on re-entry.
                        dispatch = false;
                        break;

                    case Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                        data.pk = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_SET_AUTO_TIMES>(message.body.privatedata);
                        break;
                    default:
                        // Any other subcommand is decoded only as far as the outer message and
                        // then dropped.
                        dispatch = false;
                        break;
                }
                if (dispatch)
                {
                    DispatchCommand(data, true);
                }
            }
            catch (Exception e)
            {
                // Failures while parsing or dispatching the body are logged with the subcommand id
                // and do not propagate out of the replay.
                UnityEngine.Debug.LogError("reverce last command error! " + e.Message + " " + message.subcmd);
            }
        }
        /// <summary>
        /// Builds a reel grid indexed [column, row] with 5 columns and 3 rows. Each SymbolList
        /// supplies one row, and its Symbol array supplies that row's columns in order. Cells that
        /// no entry covers stay null, and null input returns null. A Symbol array with more than
        /// five entries would index past the grid and throw.
        /// </summary>
        private string[,] BuildSymbolGrid(Dragons5Proto.SymbolList[] symbolLists)
        {
            if (symbolLists == null)
            {
                return null;
            }
            //Dragons5 五行固定布局 
            string[,] grid = new string[5, 3];

            for (int i = 0; i < symbolLists.Length; i++)
            {
                if (symbolLists[i].Symbol != null)
                {
                    for (int col = 0; col < symbolLists[i].Symbol.Length; col++)
                    {
                        // The row is clamped to 0..2. A row of 5 writes into row 2 and a row of -1
                        // into row 0, and a later entry overwrites any earlier one for the same
                        // row.
                        int row = Mathf.Clamp(symbolLists[i].row, 0, 2);
                        grid[col, row] = symbolLists[i].Symbol[col];
                    }
                }
            }
            return grid;
        }
        /// <summary>
        /// Sends a normal spin and returns true only when it was sent. It returns false without
        /// sending when another player's table is being watched, a request is still pending, a free
        /// game or jackpot is pending, or the balance cannot cover bet times lines times the room
        /// value. On a shortfall, auto play only resets the win display, while manual play shows
        /// the coin-shortage tip.
        /// </summary>
        internal bool SendGameStart()
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }
            UnityEngine.Debug.Log("send game start + " + IsWaitingResponse());

            if (IsWaitingResponse())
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
            if (!m_PlayerInfoScp.IsChipsAmountAffordable(Convert.ToInt64(_iBetCount * _iLineCount * GetRoomTypeValue())))
            {
                if (_bIsAuto)
                {
                    ResetWinDisplay();
                }
                else
                {
                    ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                }
                return false;
            }
            Dragons5Proto.CS_SUBS_GAME_START request = new Dragons5Proto.CS_SUBS_GAME_START
            {
                LineCount = _iLineCount,
                iBet = Convert.ToInt32(_iBetCount * 10),
                bIsAuto = _bIsAuto,
            };
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_GAME_START;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
            // In auto play the spin button stays active; in manual play it is grayed until the
            // result arrives.
            if (!_bIsAuto)
            {
                m_GameButtonScp.SetSpinButtonGray();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.SetSpinButtonGray();
                }
            }
            // Sets the deadline that IsWaitingResponse checks, on the unscaled real-time clock, so
            // time-scale changes do not stretch it. OnGameStart clears it back to -1.
            _fLocalResendOrRecetStartTime = UnityEngine.Time.realtimeSinceStartup + oj.bvc;
            return true;
        }

        /// <summary>
        /// Entry point for live packets; cmd is not read. Payloads whose exact type is not
        /// CommandPacket are dropped. A packet for which IsPayloadSeqMatched returns true also goes
        /// no further. Anything else is dispatched with isReplay false.
        /// </summary>
        private void OnNetCommand(int cmd, object payload)
        {
            if (payload.GetType() != typeof(CommandPacket))
            {
                return;
            }

            var data = (CommandPacket)payload;
            if (IsPayloadSeqMatched(data))
            {
                return;
            }
            DispatchCommand(data, false);
        }

        /// <summary>
        /// Raises the pause flag and sets the next auto time to -1. OnGameStart reads the flag when
        /// it decides whether the auto buttons show as running.
        /// </summary>
        private void PauseAuto()
        {
            _bIsAutoPasume = true;
            _fAutoNextTime = -1;
        }
        private int _iStateValue;
        internal int StateValue
        {
            get
            {
                return _iStateValue;
            }
        }
        /// <summary>
        /// Restores the table from the room-enter data. A missing enter body or room info stops the
        /// method before any UI change. A null private-data string is only logged, and parsing goes
        /// on. Fields are reset first, then the view is rebuilt. The player state is applied next,
        /// and only then is the last message replayed, because the replay's turn-over check reads
        /// the state just set.
        /// </summary>
        private void InitRoom()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body enterData = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (enterData == null)
            {
                return;
            }
            bfwx();
            ClientProto.FixRoomInfo roomInfo = enterData.roomInfo;

            if (roomInfo == null)
            {
                UnityEngine.Debug.LogError("RoomInfo is null !!");
                return;
            }
            string privateData = roomInfo.fixRoomPrivate;
            if (privateData == null)
            {
                UnityEngine.Debug.LogError("fixRoomPrivate is null!!");
            }
            Dragons5Proto.TableInfo tableInfo = JsonUtility.FromJson<Dragons5Proto.TableInfo>(privateData);
            _bIsMyPlayNow = true;
            SetLoopCount(tableInfo.logicSeq);
            // A room type of 0 is read as 1.
            _roomType = tableInfo.roomType == 0 ? 1 : tableInfo.roomType;
            _iLineCount = tableInfo.lineCnt;
            // The table stores the bet in tenths. Example: 15 becomes 1.5.
            _iBetCount = tableInfo.betCnt / 10f;
            SetAutoBool(0);
            _bIsFreeGameWill = false;
            _bIsJackpotWIll = false;
            _bIsAutoPasume = false;
            _lFreeGameTotalWin = 0;
            // -1 means no pending request, so IsWaitingResponse returns false and the first spin
            // is not blocked.
            _fLocalResendOrRecetStartTime = -1;
            _iBetAray = tableInfo.betArry;
            _bOpenGamble = tableInfo.bOpenGamble;
            _lLastServerTimestamp = tableInfo.curTimestamp;

            //当前用户列表
            if (enterData.memberlist.Length > 0)
            {
                // The first member is treated as the seated player. The panel shows that member's
                // icon, chips and name even when the member is someone else.
                m_PlayerInfoScp.InitWithPlayerInfo(enterData.memberlist[0].icon
                    , enterData.memberlist[0].jetton
                    , enterData.memberlist[0].name);

                // 不是自己
                if (enterData.memberlist[0].id
                    .CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
                {
                    // Watching another player's table: with this false, every send method in this
                    // class returns without sending.
                    _bIsMyPlayNow = false;
                }
            }

            ViewMode_Active_Disable(_bIsMyPlayNow);
            UpdateJackpotPool(tableInfo.GrandScore, tableInfo.MajorScore, tableInfo.MinorScore, tableInfo.MiniScore, false);
            m_GameTextScp.ShowGameUniqueId(tableInfo.gameUniqueId.ToString());
            m_GameTextScp.SetJackpotUniqueId(tableInfo.gameUniqueId.ToString());
            m_GameTextScp.ShowGameRoomId(roomInfo.roomId);
            // The displayed total bet leaves out the room value. Example: 1.5 times 25 is 37.5,
            // which Convert.ToInt64 rounds to the even 38.
            var totalBet = Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.ShowGameTotalBet(totalBet);
            m_GameTextScp.SetJackpotTotalBet(totalBet);
            m_GameTextScp.ShowGameTotalWin(0);
            m_GameTextScp.ShowJackpotTotalWin(0);
            // The raw status is cast to GameState here, and SetPlayerState may switch it again
            // further down.
            SwitchGameState((GameState)tableInfo.gameStatus);
            m_GameButtonScp.SetGambleButtonVisible(false);
            m_GameButtonScp.SetSpinButtonUnGray();
            m_GameButtonScp.UpdateAutoButtons(false, 0, false);
            m_GameButtonScp.HideBetMenu();
            // The bet menus list the raw tenths values from betArry; ChangeBet searches the same
            // array.
            m_GameButtonScp.SetBetMenus(tableInfo.betArry);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetGambleButtonVisible(false);
                m_GameButtonScpV.SetSpinButtonUnGray();
                m_GameButtonScpV.UpdateAutoButtons(false, 0, false);
                m_GameButtonScpV.HideBetMenu();
                m_GameButtonScpV.SetBetMenus(tableInfo.betArry);
            }
            SetAutoBool(0);
            m_GameTextScp.SetLineCount(tableInfo.lineCnt);
            m_GameTextScp.ShowGameOneBet(_iBetCount, _iLineCount);
            if (m_JackpotScp != null)
            {
                m_JackpotScp.InitGame();
            }
            if (m_JackpotScpV != null)
            {
                m_JackpotScpV.InitGame();
            }
            // Must run before ReplayLastCommand. The scene parsers reset chips and set
            // _curPlayerStatus, and the replay's chip offsets and turn-over check depend on both.
            SetPlayerState((PlayerState)tableInfo.playerState, tableInfo.sceneInfo);
            ReplayLastCommand(tableInfo.lastSubMessage);
            // If the page currently shown is a tips page, it displays the open-room notice,
            // formatted with 1 and the room value, for 2 seconds.
            GameObject current = PageManager.bax(PageManager.zx(), false);
            if (current != null)
            {
                var tipsPage = current.GetComponent<UITipsPage>();
                if (tipsPage != null)
                {
                    string msg = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS), 1, GetRoomTypeValue());
                    tipsPage.SetContent(msg, 2f);
                }
            }
        }
        /// <summary>
        /// Sends the requested auto-spin count. It does nothing while watching another player, and
        /// the body is the same one SendAutoTimes builds.
        /// </summary>
        internal void SetAutoSpinTimes(int autoTimes)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES request = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES { autoTimes = autoTimes };
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
        }
        /// <summary>
        /// Restores an open gamble from scene JSON. The stake shown is GambleAmount scaled by the
        /// room value. setLandFlatToWinNumbyGuess gets four times the stake and setColortoWinNum
        /// gets two times. Example: stake 50 gives 200 and 100. The unscaled GambleAmount is then
        /// taken from the chips and kept for the checks in SelectGambleCard and isAllowAutoLeave.
        /// </summary>
        private void ParseGambleScene(string sceneInfo)
        {
            Dragons5Proto.Gamble_Scene scene = JsonUtility.FromJson<Dragons5Proto.Gamble_Scene>(sceneInfo);
            if (m_GambleScp != null)
            {
                m_GambleScp.setHistory(scene.cardColorHistory);
                m_GambleScp.onceTurnCard(scene.haveShowCard);
                long amount = oj.bhsx(scene.GambleAmount / GetRoomTypeValue());
                m_GambleScp.setGambleAmount(amount);
                m_GambleScp.setLandFlatToWinNumbyGuess(amount * 4);
                m_GambleScp.setColortoWinNum(amount * 2);
            }
            // Runs even when m_GambleScp is missing, so the chips and the stored amount are
            // restored regardless of the view.
            m_PlayerInfoScp.ReduceChips(scene.GambleAmount);
            _lGambleAmount = scene.GambleAmount;
        }
        /// <summary>
        /// Opens the dragon-choice page and returns true if it is shown. A cached root is only
        /// reactivated, without entering the page again. On first creation the page enters with
        /// _iFreeGameAllowTimes. It returns false if creation fails or the page component is
        /// missing, but in the second case the root stays cached, so the next call returns true.
        /// </summary>
        internal bool OpenChoiceDragon()
        {
            if (m_SelectDragonRoot != null)
            {
                m_SelectDragonRoot.SetActive(true);
                return true;
            }
            m_SelectDragonRoot = PageManager.baw(PageManager.vc, mr.xi);
            if (m_SelectDragonRoot != null)
            {
                m_SelectDragonPage = m_SelectDragonRoot.GetComponent<UIGame17ChoiceDragonPage>();
                if (m_SelectDragonPage != null)
                {
                    m_SelectDragonPage.InstantlyEnterDragonFire(_iFreeGameAllowTimes);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Applies a spin result. It sets the server credit, clears the free-game total and the
        /// resend deadline so the next spin can be sent, and takes bet, lines and win from the
        /// packet. It then feeds the grid, pay lines and timestamp to each reel view. Finally it
        /// records pending jackpot or free game flags, which block SendGameStart, and refreshes the
        /// auto buttons and the win text.
        /// </summary>
        private void OnGameStart(Dragons5Proto.SC_SUBS_GAME_START ret, bool isReplay)
        {
            m_PlayerInfoScp.UpdateCreditFromServer(ret.curJetton);
            _lFreeGameTotalWin = 0;

            idb(string.Empty);
            _fLocalResendOrRecetStartTime = -1;
            if (!isReplay)
            {
                // Only live packets advance the stored server timestamp; a replay keeps the one
                // loaded from the table info.
                _lLastServerTimestamp = ret.timestamp;
            }
            bfwx();
            // Example: iBet 15 becomes 1.5, which is compared against the bet menu in ChangeBet.
            _iBetCount = (ret.iBet / 10f);
            _iLineCount = ret.iLineCnt;
            _lCurTotalWin = ret.iTotalWinScore;
            m_GameTextScp.ShowGameTotalWin(0);
            SwitchGameState(GameState.enGameState_In_CommonGame);
            UpdateJackpotPool(ret.GrandScore, ret.MajorScore, ret.MinorScore, ret.MiniScore, true);
            m_GameTextScp.ShowGameTotalBet(Convert.ToInt64(_iBetCount * _iLineCount));
            // The player panel balance is lowered by the total bet including the score rate here.
            m_PlayerInfoScp.ReduceChips(Convert.ToInt64(_iBetCount * _iLineCount * GetRoomTypeValue()));
            string[,] grid = BuildSymbolGrid(ret.iLineBolck);
            m_ScrollWhirlScp.iii(grid, false);
            m_ScrollWhirlScp.iij(ret.winPayLineInfo, _lCurTotalWin);
            m_ScrollWhirlScp.iih(ret.timestamp);
            if (m_ScrollWhirlScpV != null)
            {
                m_ScrollWhirlScpV.iii(grid, false);
                m_ScrollWhirlScpV.iij(ret.winPayLineInfo, _lCurTotalWin);
                m_ScrollWhirlScpV.iih(ret.timestamp);
            }
            // These flags make SendGameStart refuse until other code clears them. A pending free
            // game also pauses auto play right away.
            _bIsJackpotWIll = ret.bHaveJackPot;
            _bIsFreeGameWill = ret.bHaveSmallGame;
            if (_bIsFreeGameWill)
            {
                PauseAuto();
            }
            SetAutoBool(ret.autoTimes);
            // The auto buttons show as running only when auto play is on and not paused, so a
            // pending free game shows them stopped.
            m_GameButtonScp.UpdateAutoButtons(_bIsAuto&&!_bIsAutoPasume, ret.autoTimes, true);
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.UpdateAutoButtons(_bIsAuto && !_bIsAutoPasume, ret.autoTimes, true);
            }
            m_GameTextScp.ShowGameUniqueId(ret.periode.ToString());
            m_GameTextScp.SetJackpotUniqueId(ret.periode.ToString());
            _bOpenGamble = ret.bOpenGamble;
            if (ret.winPayLineInfo != null)
            {
                string content = string.Empty;
                for (int i = 0; i < ret.winPayLineInfo.Length; i++)
                {
                    content += "Periode : " + ret.periode.ToString() + "\n";
                    content += "Line : " + ret.winPayLineInfo[i].iLineNum.ToString() + "\n";
                    content += "combination : " + ret.winPayLineInfo[i].WinSymbol.ToString() + "\n";
                    content += "Bet amount : " + BetCount.ToString() + "\n";
                    // Odds are winScore times SelectMultiplier, and the line total is odds times
                    // BetCount. Example: 5 times 2 gives odds 10, and with BetCount 1.5 the total
                    // is 15.
                    content += "Odds : " + (ret.winPayLineInfo[i].winScore * ret.winPayLineInfo[i].SelectMultiplier).ToString() + "\n";
                    content += "Win total : " + ((ret.winPayLineInfo[i].winScore * ret.winPayLineInfo[i].SelectMultiplier) * BetCount).ToString() + "\n";
                    content += "......................................\n";
                }
                m_GameTextScp.ShowSpecialWinText(content);
            }
        }
        /// <summary>
        /// Sets _instance to this component as soon as it wakes; MyStart runs later, in Start.
        /// </summary>
        private void Awake()
        {
            _instance = this;
        }
        private void Start()
        {
            MyStart();
        }
        /// <summary>
        /// z is ceil(col / size) and y is -ceil(row / size times (1 - size)); x stays 0. Example:
        /// col 3, row 2, size 0.5 gives z 6 and y -2.
        /// </summary>
        private Vector3 GetGridPosition(float col, float row, float size)
        {
            Vector3 position = Vector3.zero;
            position.z = Mathf.CeilToInt(col / size);
            position.y = -Mathf.CeilToInt(row / size * (1 - size));
            return position;
        }
        /// <summary>
        /// Sends one free spin under the small-game subcommand, with an empty spin body. It does
        /// nothing while watching another player, while a request is pending, or when no free times
        /// remain. It sets the same resend deadline as SendGameStart.
        /// </summary>
        internal void SendFreeGame()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            UnityEngine.Debug.Log("send free game + " + IsWaitingResponse() + " " + _iFreeTimes);

            if (IsWaitingResponse())
            {
                return;
            }
            if (_iFreeTimes <= 0)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_GAME_START request = new Dragons5Proto.CS_SUBS_GAME_START();
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
            _fLocalResendOrRecetStartTime = UnityEngine.Time.realtimeSinceStartup + oj.bvc;
        }
        /// <summary>
        /// Asks for the jackpot pool, sending an empty auto-times body under the pool subcommand.
        /// It has no player or pending-request check and sets no resend deadline; the reply goes to
        /// m_updateJackpotPoolView.
        /// </summary>
        internal void RequestJackpotPool()
        {
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES request = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES();
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Returns false when m_FrameAniScp is missing, otherwise whatever PlayIconAnimation
        /// reports. Only the horizontal frame animation is used here.
        /// </summary>
        internal bool PlayFrameAnimation(int index, UIGame17FrameAnimation.IconType onFinish)
        {
            bool played = false;
            if (m_FrameAniScp != null)
            {
                played = m_FrameAniScp.PlayIconAnimation(index, onFinish);
            }
            return played;
        }
        /// <summary>
        /// A request is pending while the local resend deadline is set and not yet reached.
        /// </summary>
        private bool IsWaitingResponse()
        {
            // -1 means nothing is pending. Example: a deadline of 12.0 at time 10.5 is waiting. At
            // 12.5 it is no longer waiting, so a new request may go out even if no reply came.
            return _fLocalResendOrRecetStartTime != -1f && _fLocalResendOrRecetStartTime > UnityEngine.Time.realtimeSinceStartup;
        }
        /// <summary>
        /// Reads the current sequence and stores it plus one. InitRoom seeds the sequence from the
        /// table's logicSeq.
        /// </summary>
        private void IncreaseLogicSeq()
        {
            SetLoopCount(GetLogicSeq() + 1);
        }
        /// <summary>
        /// Restores the turn-over board. It stores the total win and zeroes the jackpot win text.
        /// Each opened card is then restored in both jackpot views with its position, the count of
        /// opened cards and its dragon. A null list leaves every card closed.
        /// </summary>
        private void ParseTurnOverDragonScene(string sceneInfo)
        {
            Dragons5Proto.TurnOverDragon_Scene scene = UnityEngine.JsonUtility.FromJson<Dragons5Proto.TurnOverDragon_Scene>(sceneInfo);
            _lCurTotalWin = scene.totalWin;
            m_GameTextScp.ShowJackpotTotalWin(0);
            if (scene.haveTurnOver != null)
            {
                for (int i = 0; i < scene.haveTurnOver.Length; i++)
                {
                    m_JackpotScp.RestoreOpenedCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
                    if (m_JackpotScpV != null)
                    {
                        m_JackpotScpV.RestoreOpenedCard(scene.haveTurnOver[i].posX, scene.haveTurnOver.Length, scene.haveTurnOver[i].Dragon);
                    }
                }
            }
        }
        /// <summary>
        /// Same guards and request as SendFreeGame: an empty spin body under the small-game
        /// subcommand, followed by the resend deadline.
        /// </summary>
        internal void SendFreeGameSpin()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            UnityEngine.Debug.Log("send free game + " + IsWaitingResponse() + " " + _iFreeTimes);

            if (IsWaitingResponse())
            {
                return;
            }
            if (_iFreeTimes <= 0)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_GAME_START request = new Dragons5Proto.CS_SUBS_GAME_START();
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
            _fLocalResendOrRecetStartTime = UnityEngine.Time.realtimeSinceStartup + oj.bvc;
        }
        /// <summary>
        /// Sends an empty turn-over body under the SUBS_GAME_START_JACKPOT subcommand. It only
        /// checks that the seat is the player's own and sets no resend deadline.
        /// </summary>
        internal void SendTurnOverDragon()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON request = new Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// Shows the free-game lotus roots. It returns if both roots are missing, or if every
        /// present root is already active, so one inactive root is enough to go on. When
        /// immediately is true, the roots, lotus animations and multiplier roots are turned on at
        /// once. Otherwise DelayForFreeGameBegin is started, and any earlier run is stopped first
        /// so only one runs.
        /// </summary>
        internal void ShowLianhua(bool immediately)
        {
            UnityEngine.Debug.Log("---------------SHow lian hua --------------------");
            if (m_FreeLianhuaRoot == null && m_FreeLianhuaRootV == null)
            {
                UnityEngine.Debug.Log("App error");
                return;
            }

            if ((m_FreeLianhuaRoot == null || m_FreeLianhuaRoot.activeSelf)
                && (m_FreeLianhuaRootV == null || m_FreeLianhuaRootV.activeSelf))
            {
                return;
            }

            if (immediately)
            {
                if (m_FreeLianhuaRoot != null)
                {
                    m_FreeLianhuaRoot.SetActive(true);
                }
                if (m_FreeLianhuaRootV != null)
                {
                    m_FreeLianhuaRootV.SetActive(true);
                }
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.PlayLianhua();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.PlayLianhua();
                }
                if (m_FreeMuliteRoot != null)
                {
                    m_FreeMuliteRoot.SetActive(true);
                }
                if (m_FreeMuliteRootV != null)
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
        /// <summary>
        /// Asks the server for the next or previous bet in the menu; _iBetCount is updated only
        /// when the SUBS_BROAD_CHANGE_BET reply reaches ChangeBetNumAtBoard. During the small game
        /// the menus are hidden and nothing is sent, and nothing is sent while CanSpin is false.
        /// </summary>
        internal void ChangeBet(int step)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            //进行中的不可切换龙的下注
            if (_curGameStatus == GameState.enGameState_In_SmallGame)
            {
                m_GameButtonScp.HideBetMenu();
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.HideBetMenu();
                }
                return;
            }
            if (!CanSpin())
            {
                return;
            }
            int betIndex = 0;
            // Finds the current bet by comparing it in tenths. Example: with the array [10, 20,
            // 50] and a bet of 2.0, the match is index 1 and step +1 gives 2. A bet missing from
            // the array leaves the index at 0.
            for (int i = 0; i < _iBetAray.Length; i++)
            {
                if (Convert.ToInt64(_iBetCount * 10) == _iBetAray[i])
                {
                    betIndex = i + step;
                    break;
                }
            }

            // Wraps at both ends. Step -1 from index 0 gives -1, which becomes the last entry
            // (50). Step +1 from the last entry gives 3, which becomes 0 (10).
            if (betIndex < 0)
            {
                betIndex = _iBetAray.Length - 1;
            }
            if (betIndex >= _iBetAray.Length)
            {
                betIndex = 0;
            }
            Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET request = new Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET
            {
                bet = _iBetAray[betIndex]
            };
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
        }
        /// <summary>
        /// Reflects bOpenGamble from the table info or from the latest spin result.
        /// </summary>
        internal bool IsGambleOpen
        {
            get
            {
                return _bOpenGamble;
            }
        }
        /// <summary>
        /// A close-window notice is ignored while the gamble page is still active; otherwise auto
        /// play resumes.
        /// </summary>
        private void OnGambleCloseWindow()
        {
            if (IsGambleShowing())
            {
                return;
            }
            ResumeAuto(false);
        }

        /// <summary>
        /// True while the gamble page is open and shown.
        /// </summary>
        private bool IsGambleShowing()
        {
            return m_GambleRoot != null && m_GambleRoot.activeSelf;
        }

        /// <summary>
        /// True when the gamble holds an amount to collect, so leaving collects it; otherwise
        /// leaving just closes the gamble.
        /// </summary>
        internal bool isAllowAutoLeave()
        {
            return _lGambleAmount > 0;
        }

        internal void DisableSpin()
        {
            m_GameButtonScp.SetSpinButtonGray();
            if (m_GameButtonScpV != null)
            {
                m_GameButtonScpV.SetSpinButtonGray();
            }
        }

        /// <summary>
        /// Sends the chosen card option as its enum value. Without a stored gamble amount it shows
        /// the coin-shortage tip and sends nothing.
        /// </summary>
        internal void SelectGambleCard(enCardSelect choice)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            if (_lGambleAmount <= 0)
            {
                ShowTips(Singleton<LocManager>.GetInstance().
                    GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return;
            }
            Dragons5Proto.CS_SUBS_GAMBLE_SELECT request = new Dragons5Proto.CS_SUBS_GAMBLE_SELECT
            {
                selectNextCardSuit = (int)choice
            };

            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq();
        }
        //走得下分
        internal void CollectGamble()
        {
            // Sends the gamble-over subcommand with an empty select body. There is no amount
            // check, and the logic sequence is not advanced here.
            if (_bIsMyPlayNow)
            {
                Dragons5Proto.CS_SUBS_GAMBLE_SELECT request = new Dragons5Proto.CS_SUBS_GAMBLE_SELECT();
                string json = UnityEngine.JsonUtility.ToJson(request);
                int subCmd = (int)Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START_OVER;
                PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            }
        }

        /// <summary>
        /// Same request as SetAutoSpinTimes: the auto count under SUBS_SET_AUTO_TIMES, followed by
        /// the sequence increment.
        /// </summary>
        internal void SendAutoTimes(int autoTimes)
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Dragons5Proto.CS_SUBS_SET_AUTO_TIMES request = new Dragons5Proto.CS_SUBS_SET_AUTO_TIMES { autoTimes = autoTimes };
            string json = UnityEngine.JsonUtility.ToJson(request);
            int subCmd = (int)Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES;
            PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, CurGameStrId, subCmd, json);
            IncreaseLogicSeq(); 
        }

        /// <summary>
        /// False after InitRoom finds that the seat belongs to another account. Every send method
        /// in this class checks it, except RequestJackpotPool.
        /// </summary>
        internal bool IsMyPlayNow
        {
            get
            {
                return _bIsMyPlayNow;
            }
        }
    }
}
