/*
 * Runs the client side of a five-reel slot room: it builds player requests as JSON, restores the
 * table when a room is entered or re-entered, and replays the server's last sub-message so the
 * screen matches the server. Each request method serializes a proto object with JsonUtility and
 * passes it to PageManager.bbb with CMD_GAME_MESSAGE, GameId and a sub-command value. Some of them
 * then call IncreaseLogicSeq, and SystemMessageHandle compares the local sequence with the
 * server's logicSeq on reconnect to decide whether to rebuild the room. EnterRoom resets shared
 * fields such as the bet, line count, whirl flag and auto state, then applies the player state and
 * hands the last sub-message to ReverceLastCommand. ReverceLastCommand turns that message into a
 * CommandPacket and sends it through the same ChangeOneLogicCommand dispatch used for live
 * commands. Reel status changes feed _bIsWhirlingNow, which FreeGameTrigger and the bet buttons
 * use to block input while the reels move.
 */
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using System;
using Dragons5Proto;
using Evrolia;

namespace CyroZo
{
    /// <summary>
    /// 5龙的根本类，关于5龙的主要逻辑，都放这里
    /// </summary>
    internal sealed partial class UICyroZoRoot : MonoBehaviour
    {
        /// <summary>
        /// 进入免费游戏
        /// </summary>
        internal void FreeGameTrigger()
        {
            // Three guards must all pass before anything is sent: the room must be in own-play
            // mode, the reels must be idle, and at least one free spin must remain. With
            // _iFreeTimes at 0 or below the call does nothing.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            Debug.Log("send free game + " + _bIsWhirlingNow + " " + _iFreeTimes);
            //当前在转就不让转
            if (_bIsWhirlingNow)
            {
                return;
            }
            if (_iFreeTimes <= 0)
            {
                return;
            }
            CS_SUBS_GAME_START cs = new CS_SUBS_GAME_START();
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 2;
            // Sub-command 2 carries an empty CS_SUBS_GAME_START; no field is filled before
            // serialization.
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);

            // The sequence is raised after the request is handed off, so the local value runs one
            // ahead of the sequence the room had before this spin.
            IncreaseLogicSeq();
            // The first two SetSpin arguments go where other calls pass _bIsMyPlayNow and
            // _bIsWhirlingNow. Passing false and true shows the spin button as busy before any
            // reel status event arrives.
            m_GameButtonScp.SetSpin(false, true, _bIsTurbo, _bIsAuto, _iAutoTimes, false);

            // Stores a deadline as real time plus oj.bvc. EnterRoom sets the same field to -1.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + oj.bvc;
        }

        /// <summary>
        /// 逻辑序号加一
        /// </summary>
        private void IncreaseLogicSeq()
        {
            // Read-modify-write through GetSequence and SetSequence. A logicSeq of 7 becomes 8.
            SetSequence(GetSequence() + 1);
        }


        /// <summary>
        /// 是否开启Gamble游戏
        /// </summary>
        internal bool IsGambleOpen
        {
            // Taken from TableInfo.bOpenGamble each time EnterRoom runs.
            get { return _bOpenGamble; }
        }

        /// <summary>
        /// 播放一个音效
        /// </summary>
        /// <param name="t"></param>
        /// <param name="ib"></param>
        internal void PlaySound(SFXFiveDragon t, bool ib)
        {
            // When ib is true the effect goes to the looping background-effect player; otherwise
            // it plays once at the current volume.
            if (ib)
            {
                Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound<SFXFiveDragon>(t);
            }
            else
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(t);
            }
        }
       
        /// <summary>
        /// 当前房间的投注类型
        /// </summary>
        internal double RoomType
        {
            // EnterRoom maps a roomType of 0 to 1, so this value is never 0 after entry. That
            // matters because server amounts are divided by it, as in OnSC_SUBS_GAMBLE_SELECT and
            // ReverceLastCommand.
            get { return _roomType; }
        }

        /// <summary>
        /// 转盘状态改变
        /// </summary>
        private void OnScrollWhirlStateChange(UICyroZoScrollWhirlScp.enScrollStatus nv)
        {
            // Only None counts as idle. Scrolling, ScrollEnd and Settlement all count as spinning,
            // so the bet buttons stay locked until settlement finishes. Any other enum value
            // leaves the flag as it was.
            switch (nv)
            {
                case UICyroZoScrollWhirlScp.enScrollStatus.None:
                    _bIsWhirlingNow = false;
                    break;
                case UICyroZoScrollWhirlScp.enScrollStatus.Scrolling:
                    _bIsWhirlingNow = true;
                    break;
                case UICyroZoScrollWhirlScp.enScrollStatus.ScrollEnd:
                    _bIsWhirlingNow = true;
                    break;
                case UICyroZoScrollWhirlScp.enScrollStatus.Settlement:
                    _bIsWhirlingNow = true;
                    break;
            }
            //允许停止转动
            if (!_bIsWhirlingNow && _bIsMyPlayNow)
            {
                m_GameButtonScp.EnableBetButtons();
            }
            else
            {
                m_GameButtonScp.DisableBetButtons();
            }
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }

        /// <summary>
        /// 当前总下注
        /// </summary>
        internal float total_bet
        {
            // Per-line bet times line count. A betCnt of 25 (stored as 2.5) on 20 lines gives 50.
            get { return (_iBetCount * _iLineCount); }
        }
        
     
        /// <summary>
        /// gamble界面选择某张牌、猜大猜小
        /// </summary>
        internal void GamblePlayerState_SelectSuitOrGuess()
        {
            // In watch mode no gamble request is sent. The CS_SUBS_GAMBLE_SELECT is serialized
            // with no fields set, using sub-command 14.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_GAMBLE_SELECT cs = new CS_SUBS_GAMBLE_SELECT();
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 14;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);
        }



        /// <summary>
        /// 进入房间
        /// </summary>
        private void EnterRoom()
        {
            // Returns without changes when the lobby has no room-entry body. Nothing has been
            // reset at that point.
            ClientProto.SC_CMD_ROOM_ENTER_body roomdata = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (roomdata == null)
            {
                return;
            }

            // Game coroutines are cleared before any state is rewritten, so animations from an
            // earlier session don't run on the new data.
            ResetGameCoroutines();

            ClientProto.FixRoomInfo fri = roomdata.roomInfo;
            if (fri == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }

            string fixRoomDat = fri.fixRoomPrivate;
            if (fixRoomDat == null)
            {
                Debug.LogError("fixRoomPrivate is null!!");
            }

            // Room state comes from the fixRoomPrivate JSON string inside FixRoomInfo and is
            // parsed into TableInfo.
            Dragons5Proto.TableInfo respv = JsonUtility.FromJson<Dragons5Proto.TableInfo>(fixRoomDat);
            // Own-play is assumed here and reverted further down if the first member is someone
            // else.
            _bIsMyPlayNow = true;

            // The local sequence is taken from the server before any request can raise it again.
            SetSequence(respv.logicSeq);

            // A roomType of 0 is treated as 1, so later divisions by RoomType keep the server
            // amounts unchanged.
            _roomType = respv.roomType == 0 ? 1 : respv.roomType;

            _iLineCount = respv.lineCnt;
            // The server sends the bet in tenths. betCnt 25 becomes 2.5 and betCnt 10 becomes 1.0.
            _iBetCount = respv.betCnt / 10.0f;
            _bIsWhirlingNow = false;
            _bIsFreeGameWill = false;
            _bIsJackpotWIll = false;
            _bIsAutoPasume = false;
            _lFreeGameTotalWin = 0;
            _fLocalResendOrRecetStartTime = -1;
            _iBetAray = respv.betArry;
            _bOpenGamble = respv.bOpenGamble;

	        _lLastServerTimestamp = respv.curTimestamp;
			
            //以服务器为准
            if (roomdata.memberlist.Length > 0)
            {
                //更改自己信息界面
                m_PlayerInfoScp.InitPlayerInfo(roomdata.memberlist[0].icon, roomdata.memberlist[0].jetton, roomdata.memberlist[0].name);
                // The first entry of memberlist is compared with the logged-in account id. A
                // different id switches the room into watch mode for someone else's game.
                if (roomdata.memberlist[0].id.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
                {
                    //播放别人的游戏
                    _bIsMyPlayNow = false;
                }
            }
            // Runs after the member check so that panels, view roots and bet buttons follow the
            // final own-play or watch decision.
            ChangeGameBehave(_bIsMyPlayNow);
            //设置Jackpot钱数
            UpdateJackpotPools(respv.GrandScore, respv.MajorScore, respv.MinorScore, respv.MiniScore, false);

            //修改房间信息
            m_GameTextScp.SetUniqueIdTextForJackpot(respv.gameUniqueId.ToString()); //view界面牌局ID
            // The same unique id is written to both the watch view and the own-play view, so
            // whichever one is shown is correct.
            m_GameTextScp.SetUniqueIdText(respv.gameUniqueId.ToString()); //自己界面牌局ID
            m_GameTextScp.SetRoomID(fri.roomId);
            //更新下注数
            long iTotalBet = Convert.ToInt64(_iBetCount * _iLineCount);
            m_GameTextScp.SetTotalBetText(iTotalBet); //当前总下注
            m_GameTextScp.SetTotalJackPotBetText(iTotalBet); //当前总下注
            m_GameTextScp.SetTotalWinText(0);
			m_GameTextScp.SetJackpotTotalWinText(0);
            //更新游戏状态
            SetGameState((GameState)respv.gameStatus);

            //更新UI状态
            m_GameButtonScp.ShowGambleButton(false);
            m_GameButtonScp.OpenAutoSelectV(true);
            // The reels were just marked idle, so the spin button reflects own-play mode and the
            // current turbo and auto values.
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            m_GameButtonScp.HideBetSelect();
            // Bet menu labels are totals. Each betArry entry is multiplied by the line count, so
            // [1, 2, 5] with 20 lines shows [20, 40, 100].
            int[] newBet = new int[respv.betArry.Length];
            for (int i = 0; i < respv.betArry.Length; i++)
            {
                newBet[i] = respv.betArry[i] * _iLineCount;
            }
            m_GameButtonScp.RefreshBetMenuText(newBet);

            //修改倍率
            m_GameTextScp.SetLineCount(respv.lineCnt);

            // Per-line bet and line count are written together so the one-bet text matches
            // _iBetCount after the division by ten.
            m_GameTextScp.SetOneBetText(_iBetCount, _iLineCount);

            // The jackpot panel is cleared before ApplyPlayerState, so a restored jackpot state
            // starts from empty data.
            m_JackpotScp.ResetData();

            //设置当前房间游戏状态
            ApplyPlayerState((PlayerState)respv.playerState, respv.sceneInfo);

            //最后一条协议
            ReverceLastCommand(respv.lastSubMessage);

            //打开房间提示 
            GameObject objTips = PageManager.bax(PageManager.zx(), false);
            // The room tip appears only when the page and its UITipsPage component both exist. Its
            // text is formatted with 1 and RoomType and shows for 2 seconds.
            if (objTips != null)
            {
                UITipsPage mUITipsPage = objTips.GetComponent<UITipsPage>();
                if (mUITipsPage != null)
                {
                    string stips = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS),1, RoomType);
                    mUITipsPage.SetContent(stips, 2f);
                    
                }
            }
        }

        /// <summary>
        /// 取消 Auto
        /// </summary>
        internal void QuitAuto()
        {
            // Sends an empty CS_SUBS_SET_AUTO_TIMES with sub-command 3 and raises the local
            // sequence. The auto fields are left alone here; they change when a matching server
            // reply reaches OnGetSetAmuoTimes.
            CS_SUBS_SET_AUTO_TIMES cs = new CS_SUBS_SET_AUTO_TIMES();
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 3;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);

            IncreaseLogicSeq();
        }

        /// <summary>
        /// 显示活摇
        /// </summary>
        /// <param name="bShow">If set to <c>true</c> b show.</param>
        internal void ShowFreeGameLianhua(bool bShow)
        {
            Debug.Log("---------------SHow lian hua --------------------");
            // Showing the effect is skipped when both the horizontal and vertical roots are
            // already active.
            if (m_FreeLianhuaRoot == null && m_FreeLianhuaRootV == null)
            {
                Debug.Log("App error");
                return;
            }

            if (m_FreeLianhuaRoot.activeSelf && m_FreeLianhuaRootV.activeSelf)
            {
                return;
            }

            // When shown, both layouts are turned on and both frame animators play the effect.
            // Each reference is checked for null on its own, so a single orientation still works.
            if (bShow)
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
                    m_FrameAniScp.PlayAni_Lianhua();
                }

                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.PlayAni_Lianhua();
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

                // Hiding stops the previous hide coroutine before starting
                // DoSetLastGambleDownMultiAniIterator, so only one of them tracked by
                // _freeGameShowLianhuaCor runs at a time.
                if (_freeGameShowLianhuaCor != null)
                {
                    StopCoroutine(_freeGameShowLianhuaCor);
                }
                _freeGameShowLianhuaCor = StartCoroutine(new DoSetLastGambleDownMultiAniIterator { owner = this });
            }

        }

        /// <summary>
        /// 取消 Auto
        /// </summary>
        internal void QuitAuto_DiffieAuto()
        {
            // Uses the same empty auto-times request as QuitAuto but with sub-command 19, and does
            // not change the local sequence.
            CS_SUBS_SET_AUTO_TIMES cs = new CS_SUBS_SET_AUTO_TIMES();
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 19;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);
        }

        /// <summary>
        /// 停止免费旋转
        /// </summary>
        internal void StopFreeGameScroll(int a)
        {
            // The same light index a is passed to both the horizontal and vertical frame
            // animators. Whichever is null is skipped.
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.StopAni_ScrollLightAni(a);
            }
            
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.StopAni_ScrollLightAni(a);
            }
            
        }

        /// <summary>
        /// 服务器请求取消转动
        /// </summary>
        internal void QuitAutoAndStopScroll()
        {
            // Same request as QuitAuto: sub-command 3 followed by a sequence increment.
            CS_SUBS_SET_AUTO_TIMES cs = new CS_SUBS_SET_AUTO_TIMES();
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 3;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);

            IncreaseLogicSeq();
        }

        /// <summary>
        /// gamble选牌结果
        /// </summary>
        /// <param name="a"></param>
        private void OnSC_SUBS_GAMBLE_SELECT(Dragons5Proto.SC_SUBS_GAMBLE_SELECT a)
        {
            // Gamble amounts arrive in room units. Dividing by RoomType before oj.bhsx turns them
            // into display units, and the color and suit payouts are shown as 2x and 4x that
            // value. If betLong is 50, the screen shows 100 for color and 200 for suit.
            if (m_GambleScp != null)
            {
                m_GambleScp.CollectHistoryData(a.cardHistory);
                m_GambleScp.PlayCardAni((enCardSelect)a.selectNextCardSuit, a.cardValue);
                long betLong = oj.bhsx(a.GambleAmount / RoomType);
                m_GambleScp.SetGambleAmount(betLong);
                m_GambleScp.SetGambleColorToWin(betLong*2);
                m_GambleScp.SetGambleSuitToWin(betLong*4);
                
            }
            // The raw server amount is kept even when the gamble panel doesn't exist yet.
            _lGambleAmount = a.GambleAmount;
        }
        /// <summary>
        /// 处理一条命令
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        private void ChangeOneLogicCommand(CommandPacket a, bool b)
        {
            // Routes a CommandPacket by its nc value to the handler for that payload. Values not
            // listed here, such as 7, 9, 11, 16 and 17, do nothing. The flag b reaches only
            // OnGameStart and OnSmallGameStart; ReverceLastCommand passes true.
            switch (a.nc)
            {
                case 1: OnGameStart(a.nv, b); break;
                case 2: OnSmallGameStart(a.pc, b); break;
                case 3: OnSC_SUBS_UPDATE_JACKPOT_POOL(a.pd); break;
                case 4: StartJackpotGame(a.pe); break;
                case 5: OnJackpotTurnoverDragon(a.pf); break;
                case 6: OnSelectDragonMessage(a.pg); break;
                case 8: HandleLeave(a.ot); break;
                case 10: OnSC_SUBS_BROAD_CHANGE_BET(a.ph); break;
                case 12: OnGambleSelectStart(a.pi); break;
                case 13: OnSC_SUBS_GAMBLE_SELECT(a.pj); break;
                case 14: LeaveGamble(); break;
                case 15: OnGetSetAmuoTimes(a.pk); break;
                case 18: OnRefreshBalance(a.nt); break;
                case 19: TryProceedNext(); break;
            }
        }
        
        /// <summary>
        /// 播放中奖特效
        /// </summary>
        /// <param name="qjo"></param>
        /// <param name="qjp"></param>
        private void PlayWinTypeFX(long qjo, long qjp)
        {
            // Any win routine still running is stopped before the new one starts, so
            // _jackpotWinCor tracks a single routine.
            if (_jackpotWinCor != null)
            {
                StopCoroutine(_jackpotWinCor);
            }
            _jackpotWinCor = StartCoroutine(CreateWinRoutine(qjo, qjp));
        }

        /// <summary>
        /// 转成计算需要的数据格式
        /// </summary>
        /// <returns>The icons.</returns>
        /// <param name="rqqzx_tempSymbolList">The symbol list.</param>
        private string[,] TransIcons(Dragons5Proto.SymbolList[] rqqzx_tempSymbolList)
        {
            // Builds a 5-by-3 grid indexed [column, row]. Each SymbolList fills one row, with its
            // row number clamped to 0..2, and symbol j goes into column j. A row of 1 with symbols
            // A to E fills result[0..4, 1]. A row of 5 is clamped to 2 and overwrites that row.
            // Cells no list covers stay null.
            if (rqqzx_tempSymbolList == null)
            {
                return null;
            }
            string[,] result = new string[5, 3];
            for (int i = 0; i < rqqzx_tempSymbolList.Length; i++)
            {
                if (rqqzx_tempSymbolList[i].Symbol != null)
                {
                    for (int j = 0; j < rqqzx_tempSymbolList[i].Symbol.Length; j++)
                    {
                        int mlen = Mathf.Clamp(rqqzx_tempSymbolList[i].row, 0, 2);
                        result[j, mlen] = rqqzx_tempSymbolList[i].Symbol[j];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 手动转
        /// </summary>
        internal bool CheckIsDragPlayMode()
        {
            // Returns true in every case, so callers always treat the reels as being in drag-play
            // mode.
            return true;
        }

        /// <summary>
        /// 设置Auto次数
        /// </summary>
        /// <param name="nc"></param>
        private void SetAutoTimes(int nc)
        {
            // A count of zero or less turns auto off and stores 0. A positive count turns auto on
            // with that many spins, so _bIsAuto and _iAutoTimes > 0 always agree after this call.
            if (nc <= 0)
            {
                _bIsAuto = false;
                _iAutoTimes = 0;
            }
            else
            {
                _bIsAuto = true;
                _iAutoTimes = nc;
            }
        }

        /// <summary>
        /// 是不是Auto状态
        /// </summary>
        /// <returns><c>true</c>, if auto was ased, <c>false</c> otherwise.</returns>
        private bool IsAutoAsed()
        {
            // Reads the flag that SetAutoTimes keeps in step with _iAutoTimes.
            return _bIsAuto;
        }

        /// <summary>
        /// 获取当前实例
        /// </summary>
        internal static UICyroZoRoot Instance
        {
            // Null until MyPlayerState_WatchTypeState has stored this object.
            get { return _instance; }
        }

        /// <summary>
        /// 游戏行为模式
        /// </summary>
        /// <param name="a"></param>
        internal void ChangeGameBehave(bool a)
        {
            //修改状态
            _bIsMyPlayNow = a;
            //修改头像界面
            if (m_PlayerInfoScp != null)
            {
                m_PlayerInfoScp.ShowChipsOrName(_bIsMyPlayNow);
            }

            //显示Obj
            if (m_PlayerHaveMainGameBetRoot != null)
            {
                // Bet and free-game panels show only in own-play mode. The view roots further down
                // show only when watching, so exactly one set is visible in each layout.
                m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveMainGameBetRootV != null)
            {
                m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRoot != null)
            {
                m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
            }
            if (m_PlayerHaveFreeGameRootV != null)
            {
                m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);
            }
            if (m_ViewRootGo != null)
            {
                m_ViewRootGo.SetActive(!_bIsMyPlayNow);
            }
            if (m_ViewRootGoV != null)
            {
                m_ViewRootGoV.SetActive(!_bIsMyPlayNow);
            }

            if (m_GambleScp != null)
            {
                m_GambleScp.ShowOrHideOnlyPlayerHave(_bIsMyPlayNow);
            }
            if (m_GameButtonScp != null)
            {
                // Bet buttons and the bank button follow the argument. Watching another player
                // disables both.
                if (a)
                {
                    m_GameButtonScp.EnableBetButtons();
                }
                else
                {
                    m_GameButtonScp.DisableBetButtons();
                }
                m_GameButtonScp.ShowBankButton(a);
            }
        }
        

        /// <summary>
        /// 关闭规则界面
        /// </summary>
        internal void ShowRuleUi()
        {
            if (m_RuleRoot != null)
            {
                // Acts only when a rule page reference is held. It asks PageManager.bar to act on
                // the rule page, then drops the reference so a second call does nothing.
                PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.RulePage, 0);
                m_RuleRoot = null;
            }
        }

        /// <summary>
        /// 启动或者停止转盘
        /// </summary>
        internal void StartOrEndSpriteImage()
        {
            // The status is read from the horizontal reel script, and the action is mirrored to
            // both layouts. Scrolling jumps to the win display, ScrollEnd skips the remaining
            // animation, Settlement ends frame tweens before skipping, and None does nothing.
            if (m_ScrollWhirlScp.CurWhirlStatus == UICyroZoScrollWhirlScp.enScrollStatus.Scrolling)
            {
                if (m_ScrollWhirlScp != null)
                {
                    m_ScrollWhirlScp.MyShowScrollWin();
                }
                if (m_ScrollWhirlScpV != null)
                {
                    m_ScrollWhirlScpV.MyShowScrollWin();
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

        /// <summary>
        /// 更新奖池
        /// </summary>
        /// <param name="nc"></param>
        private void MyPlayerState_ChangeJackpot(Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL nc)
        {
            // Pool values from the message are forwarded with the last flag set to true, the same
            // call live pool updates make. EnterRoom passes false for that flag.
            UpdateJackpotPools(nc.GrandScore, nc.MajorScore, nc.MinorScore, nc.MiniScore, true);
        }

        /// <summary>
        /// 设置当前实例
        /// </summary>
        private void MyPlayerState_WatchTypeState()
        {
            // Registers this object as the one returned by Instance. A later call from another
            // object replaces it.
            _instance = this;
        }


        /// <summary>
        /// 是否开始改变默认地下列表状态
        /// </summary>
        /// <returns><c>true</c>, if change bet list valiabled is changed , <c>false</c> otherwise.</returns>
        internal bool HasChangeBetListVariabled()
        {
            // Returns true in every case.
            return true;
        }

        /// <summary>
        /// 是否点击加注按钮
        /// </summary>
        /// <returns><c>true</c>, if add bet click was ased, <c>false</c> otherwise.</returns>
        internal bool IsAddBetClickAsed()
        {
            // Bet changes are allowed only in own-play mode and only while the game is in the Init
            // or CommonGame state. Free, small-game and jackpot states refuse them.
            bool nResult = false;
            if (!_bIsMyPlayNow)
            {
                return false;
            }
            if (GetGameStatus() == GameState.enGameState_Init || GetGameStatus() == GameState.enGameState_In_CommonGame)
            {
                nResult = true;
            }
            return nResult;
        }

     
        /// <summary>
        /// 触发JP动
        /// </summary>
        private void GotoWinAnima(bool jp)
        {
            // The earlier trigger routine is stopped before the new one starts, so only one
            // JackpotTriggerRoutine tracked by _freeGameTriggerCor runs.
            if (_freeGameTriggerCor != null)
            {
                StopCoroutine(_freeGameTriggerCor);
            }
            _freeGameTriggerCor = StartCoroutine(JackpotTriggerRoutine(jp));
        }

        /// <summary>
        /// 联动显示
        /// </summary>
        /// <param name="_nCount"></param>
        /// <param name="c"></param>
        internal void UpdateLianhua(int _nCount, char c)
        {
            // '+' selects the plus sprite, and 'x' or 'X' selects the multiply sprite. Any other
            // character hides the symbol images in both layouts, while the count is still shown
            // below.
            Sprite charSpr = null;
            if (c == '+')
            {
                charSpr = m_PlusSpt;
            }
            else if (c == 'x'||c == 'X')
            {
                charSpr = m_MultSpt;
            }

            if (charSpr != null)
            {
                // Uses Unity's object truth test, so an image that has been destroyed counts as
                // missing.
                if (m_LianhuaChar)
                {
                    m_LianhuaChar.gameObject.SetActive(true);
                    m_LianhuaChar.sprite = charSpr;
                }
               
                if (m_LianhuaCharV)
                {
                    m_LianhuaCharV.gameObject.SetActive(true);
                    m_LianhuaCharV.sprite = charSpr;
                }
            }
            else
            {
                if (m_LianhuaChar)
                {
                    m_LianhuaChar.gameObject.SetActive(false);
                }
                    
                if (m_LianhuaCharV)
                {
                    m_LianhuaCharV.gameObject.SetActive(false);
                }
            }

            // The count text is updated whether or not a symbol was shown.
            m_GameTextScp.SetFreeGameForMoreTimes(_nCount);
        }

        /// <summary>
        /// 修改奖池
        /// </summary>
        /// <param name="rqvhd_tempSC_SUBS_UPDATE_JACKPOT_POOL"></param>
        private void OnSC_SUBS_UPDATE_JACKPOT_POOL(Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL rqvhd_tempSC_SUBS_UPDATE_JACKPOT_POOL)
        {
            // Pool values from a live message are forwarded with the last flag set to true.
            UpdateJackpotPools(rqvhd_tempSC_SUBS_UPDATE_JACKPOT_POOL.GrandScore, rqvhd_tempSC_SUBS_UPDATE_JACKPOT_POOL.MajorScore, rqvhd_tempSC_SUBS_UPDATE_JACKPOT_POOL.MinorScore, rqvhd_tempSC_SUBS_UPDATE_JACKPOT_POOL.MiniScore, true);
        }

        /// <summary>
        /// 隐藏图标
        /// </summary>
        private void HideIcons()
        {
            // Ends the frame tweens in both layouts. Either animator may be missing.
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.EndTween();
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.EndTween();
            }
            
        }

        /// <summary>
        /// 停止自动
        /// </summary>
        internal void StopAuto()
        {
            // If auto has spins left and isn't already paused, it is paused and the spin button
            // redrawn. Otherwise, including when _iAutoTimes is 0, the auto selector is opened
            // instead.
            if (!_bIsAutoPasume && _iAutoTimes != 0)
            {
                PauseAuto();
                m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            }
            else
            {
                m_GameButtonScp.OpenAutoSelectV(true);
            }
            
        }

        /// <summary>
        /// 逆向上一次命令
        /// </summary>
        /// <param name="msg"></param>
        private void ReverceLastCommand(string msg)
        {
            // A null or empty last message means nothing to replay.
            if (string.IsNullOrEmpty(msg))
            {
                return;
            }

            // The outer message is parsed before the try block, so only errors after this parse
            // are caught and logged below. A message for a different game id is ignored.
            SC_CMD_GAME_MESSAGE rsp = JsonUtility.FromJson<SC_CMD_GAME_MESSAGE>(msg);
            if (rsp.gameid.CompareTo(GameId) != 0)
            {
                return;
            }
            try
            {
                CommandPacket mNeCommandD = new CommandPacket();
                // The packet's nc is the raw subcmd, so it reaches the same ChangeOneLogicCommand
                // case a live message would.
                mNeCommandD.nc = rsp.subcmd;

                bool isDoing = true;
                switch ((Dragons5Proto.SubCmd)rsp.subcmd)
                {
                    case Dragons5Proto.SubCmd.SUBS_GAME_START:
                        mNeCommandD.nv = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START>(rsp.body.privatedata);
                        // Win line info is cleared only when the spin had neither a jackpot nor a
                        // small game, so replay does not draw lines again for a plain spin.
                        if (mNeCommandD.nv.bHaveJackPot)
                        {
                        }
                        else
                        {
                            if (!mNeCommandD.nv.bHaveSmallGame)
                            {
                                mNeCommandD.nv.winPayLineInfo = null;
                            }
                        }
                        // Chips are adjusted on replay: the total bet times RoomType is added back
                        // and the spin's win is removed, then the server's curJetton is applied. A
                        // per-line bet of 2.5 on 20 lines in room type 1 adds back 50.
                        m_PlayerInfoScp.AddChips(Convert.ToInt64(_iBetCount * _iLineCount * RoomType));
                        m_PlayerInfoScp.ReduceChips(mNeCommandD.nv.iTotalWinScore);
                        m_PlayerInfoScp.SetServerChips(mNeCommandD.nv.curJetton);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                        mNeCommandD.pc = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START>(rsp.body.privatedata);
                        mNeCommandD.pc.winPayLineInfo = null;
                        m_GameTextScp.SetTotalWinText(oj.bhsx(mNeCommandD.pc.iTotalWinScore / RoomType));
                        // If used free spins equal the total and no dragon selections remain, free
                        // play is over. The packet is dropped and the game returns to the common
                        // state. Otherwise the win is taken off the chip display so it can be
                        // counted again during replay.
                        if (mNeCommandD.pc.curUseFreeTimes - mNeCommandD.pc.curTotalFreeTimes == 0 && mNeCommandD.pc.rmaindSelectDragonTimes < 1)
                        {
                            mNeCommandD.pc = null;
                            //免费游戏没有开始
                            isDoing = false;
                            SetGameState(GameState.enGameState_In_CommonGame);
                        }
                        else
                        {
                            m_PlayerInfoScp.ReduceChips(mNeCommandD.pc.iTotalWinScore);
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:
                        mNeCommandD.pd = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL>(rsp.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                        mNeCommandD.pe = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_START_JACKPOT>(rsp.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                        // The turnover message is replayed only while the player state is
                        // TurnOver_Dragon. Otherwise the method returns without dispatching.
                        if (_curPlayerStatus != PlayerState.enPlayerState_TurnOver_Dragon)
                            return;
                        mNeCommandD.pf = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(rsp.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                        mNeCommandD.pg = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(rsp.body.privatedata);
                        // A positive remaining-selection count is raised by one before dispatch,
                        // so 2 becomes 3. Zero is left unchanged.
                        if (mNeCommandD.pg.rmaindSelectDragonTimes > 0)
                        {
                            mNeCommandD.pg.rmaindSelectDragonTimes += 1;
                        }
                        break;
                    case Dragons5Proto.SubCmd.SUBS_LEAVE:
                        mNeCommandD.ot = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_LEAVE>(rsp.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                        mNeCommandD.ph = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET>(rsp.body.privatedata);
                        break;
                    case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_LINE:
                        // Line changes, gamble window closing and unknown subcommands are not
                        // replayed. Gamble start and gamble select return at once without reaching
                        // the dispatch.
                        isDoing = false;
                        break;
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT: return;
                    case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_CLOSE_WINDOW:
                        isDoing = false;
                        break;
                    case Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                        mNeCommandD.pk = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_SET_AUTO_TIMES>(rsp.body.privatedata);
                        break;
                    default:
                        isDoing = false;
                        break;
                }
                if (isDoing)
                {
                    // Replayed packets are dispatched with b set to true.
                    ChangeOneLogicCommand(mNeCommandD, true);
                }

            }
            catch (Exception e)
            {
                Debug.LogError("reverce last command error! " + e.Message + " " + rsp.subcmd);
            }
        }

        /// <summary>
        /// 系统通知页
        /// </summary>
        /// <param name="rqiu_2"></param>
        /// <param name="rqiv_0"></param>
        private void SystemMessageHandle(int rqiu_2, object rqiv_0)
        {
            // A missing room-entry body means there is nothing to re-enter.
            ClientProto.SC_CMD_ROOM_ENTER_body roomdata = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if (roomdata == null)
            {
                return;
            }
            // On reconnect, when the table's logicSeq is non-zero and equals the local sequence,
            // the client already has the latest state and the room is not rebuilt. A logicSeq of 0
            // always leads to a full EnterRoom.
            if (roomdata.isReconnect)
            {
                ClientProto.FixRoomInfo tri = roomdata.roomInfo;
                Dragons5Proto.TableInfo trr = JsonUtility.FromJson<Dragons5Proto.TableInfo>(tri.fixRoomPrivate);
                //已经是最近一次网络包
                if (trr.logicSeq != 0 && trr.logicSeq == GetSequence())
                {
                    return;
                }
                
            }
            //再进入
            EnterRoom();
        }

        /// <summary>
        /// 赋值
        /// </summary>
        private string _messageText;

        private string MessageText
        {
            set { _messageText = value; }
        }

        /// <summary>
        /// 修改自己的下注
        /// </summary>
        /// <param name="a"></param>
        private void OnSC_SUBS_BROAD_CHANGE_BET(Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET a)
        {
            // The change sound plays before the values are updated.
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(SFXFiveDragon.FIVEDRAGON_CREDIT_CHANGE);
            // Like EnterRoom, the bet arrives in tenths. A bet of 15 becomes 1.5, which shows as a
            // total of 30 on 20 lines.
            _iBetCount = a.bet / 10.0f;
            m_GameTextScp.SetOneBetText(_iBetCount, _iLineCount);
            m_GameTextScp.SetTotalBetText(System.Convert.ToInt64(_iBetCount * _iLineCount));
            m_GameButtonScp.HideBetSelect();
        }

        /// <summary>
        /// 加注按钮
        /// </summary>
        private void OnAddBetBtn()
        {
            // Goes through the same own-play and game-state check as IsAddBetClickAsed, then moves
            // the bet up one step.
            if (!IsAddBetClickAsed())
            {
                return;
            }
            StepBet(1);
        }

        /// <summary>
        /// 当前下注金额
        /// </summary>
        internal float own_bet
        {
            // The per-line bet after division by ten; total_bet multiplies it by the line count.
            get { return _iBetCount; }
        }

        /// <summary>
        /// 播放音效
        /// </summary>
        /// <param name="rcbd_7"></param>
        /// <param name="rcec_3"></param>
        internal void PlayGlobalSound(SFXFiveDragon rcbd_7, bool rcec_3)
        {
            // When rcec_3 is true the effect loops through the background-effect player; otherwise
            // it plays once.
            if (rcec_3)
            {
                Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound<SFXFiveDragon>(rcbd_7);
            }
            else
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume<SFXFiveDragon>(rcbd_7);
            }
        }


        /// <summary>
        /// 请求余额
        /// </summary>
        internal void GetBalance()
        {
            // Sends an empty message with sub-command 18. No local state changes here.
            Dragons5Proto.SC_SUBS_REFRESH_BALANCE cs = new Dragons5Proto.SC_SUBS_REFRESH_BALANCE();
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 18;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);
        }



        /// <summary>
        /// 重置auto次数
        /// </summary>
        internal void ResetAutoTime()
        {
            // Clears auto first, so the SetSpin call below sees _bIsAuto false and _iAutoTimes 0.
            SetAutoTimes(0);
            m_GameButtonScp.OpenAutoSelectV(true);
            bool isAddBetClickAsed = IsAddBetClickAsed();
            // The first SetSpin argument is the bet-click check, not _bIsMyPlayNow, so the spin
            // button is shown as active only in the Init or CommonGame state.
            m_GameButtonScp.SetSpin(isAddBetClickAsed, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }
       
        /// <summary>
        /// 显示gamble界面
        /// </summary>
        internal void ShowGambleGame()
        {
            // An existing gamble root is reused and only activated. Its component and view
            // settings are not set again.
            if (m_GambleRoot != null)
            {
                m_GambleRoot.SetActive(true);
                return;
            }

            // On first use the page is created through PageManager.baq and the UICyroZoGamble
            // component is cached. The win display is hidden and the player-only parts are set for
            // the current mode.
            m_GambleRoot = PageManager.baq(mr.a.FiveDragonNew, PageManager.UIPageID.ExtraPage, 1);
            if (m_GambleRoot != null)
            {
                m_GambleScp = m_GambleRoot.GetComponent<UICyroZoGamble>();
                m_GambleScp.HideWin();
                m_GambleScp.ShowOrHideOnlyPlayerHave(_bIsMyPlayNow);
            }
        }

        /// <summary>
        /// 显示停止按钮和自动按钮
        /// </summary>
        internal void ShowAutoButton()
        {
            m_GameButtonScp.OpenAutoSelectV(true);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
            // With auto spins left, the next spin is requested right after the buttons are
            // redrawn.
            if (_iAutoTimes > 0)
            {
                SendFreeGameStart();
            }
        }

        /// <summary>
        /// 免费游戏场景数据
        /// </summary>
        /// <param name="a"></param>
        private void UpdateFreeGameScene(string a)
        {
            // Remaining free spins are total minus used. With 10 total and 3 used, _iFreeTimes
            // becomes 7.
            Dragons5Proto.FreeGame_Scene c = JsonUtility.FromJson<Dragons5Proto.FreeGame_Scene>(a);
            //修改已获得的奖励
            _lCurTotalWin = c.totalWin;
            _lFreeGameTotalWin = c.totalWin;
            m_GameTextScp.SetMainFreeGameTimeText(c.curFreeTimes, c.TotalFreeTimes);
            m_GameTextScp.SetMainFreeGameAllowTime(c.rmaindSelectDragonTimes);
            _iFreeTimes = c.TotalFreeTimes - c.curFreeTimes;
            _iFreeGameAllowTimes = c.rmaindSelectDragonTimes;
            SetSelectedDragonName(c.selectDragonName);
            // Once used spins reach or pass the total, free play is over and the state returns to
            // CommonGame. With 10 used of 10 the difference is 0, which triggers this.
            if (c.curFreeTimes - c.TotalFreeTimes >= 0)
            {
                SetGameState(GameState.enGameState_In_CommonGame);
            }
        }

        /// <summary>
        /// 状态改变
        /// </summary>
        private void OnScrollWhirlStateChange2(UICyroZoScrollWhirlScp.enScrollStatus a)
        {
            // Identical mapping to OnScrollWhirlStateChange: only None clears the spinning flag,
            // and bet buttons open only when idle in own-play mode.
            switch (a)
            {
                case UICyroZoScrollWhirlScp.enScrollStatus.None:
                    _bIsWhirlingNow = false;
                    break;
                case UICyroZoScrollWhirlScp.enScrollStatus.Scrolling:
                    _bIsWhirlingNow = true;
                    break;
                case UICyroZoScrollWhirlScp.enScrollStatus.ScrollEnd:
                    _bIsWhirlingNow = true;
                    break;
                case UICyroZoScrollWhirlScp.enScrollStatus.Settlement:
                    _bIsWhirlingNow = true;
                    break;
            }
            if (!_bIsWhirlingNow && _bIsMyPlayNow)
            {
                m_GameButtonScp.EnableBetButtons();
            }
            else
            {
                m_GameButtonScp.DisableBetButtons();
            }
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }

        /// <summary>
        /// 开始jackpot游戏
        /// </summary>
        /// <param name="qjb"></param>
        private void StartJackpotGame(Dragons5Proto.SC_SUBS_GAME_START_JACKPOT qjb)
        {
            // A message with no dragon sequence is ignored before any state is touched.
            if (qjb.showDragonSeq == null)
            {
                return;
            }
            //清空值
            ResetGameCoroutines();
            //取消自动
            PauseAuto();
            // Coroutines are reset and auto paused before the switch to the dragon turnover state,
            // so no spin or auto step runs during the jackpot round.
            SetGameState(GameState.enGameState_In_TURNOVER_DRAGON);
            m_JackpotScp.SetJackpotValues(qjb.showDragonSeq);
        }

        /// <summary>
        /// 翻转龙
        /// </summary>
        /// <param name="selWildId"></param>
        internal void TurumDreaqon(string selWildId)
        {
            // Only in own-play mode. The chosen name goes into SelectWildName, the request is sent
            // with sub-command 6, and the local sequence is raised.
            if (!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON cs = new CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON();
            cs.SelectWildName = selWildId;
            string szMsg = JsonUtility.ToJson(cs);

            int ncmd = 6;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, ncmd, szMsg);
            IncreaseLogicSeq();
        }

        /// <summary>
        /// 转成计算需要的数据格式
        /// </summary>
        /// <returns>The icons.</returns>
        /// <param name="rqqzx_tempSymbolList">The symbol list.</param>
        private string[,] TransIcons2(Dragons5Proto.SymbolList[] rqqzx_tempSymbolList)
        {
            // Same grid construction as TransIcons: a 5-by-3 array indexed [column, row], row
            // clamped to 0..2, with later lists for the same row overwriting earlier ones.
            if (rqqzx_tempSymbolList == null)
            {
                return null;
            }
            string[,] result = new string[5, 3];
            for (int i = 0; i < rqqzx_tempSymbolList.Length; i++)
            {
                if (rqqzx_tempSymbolList[i].Symbol != null)
                {
                    for (int j = 0; j < rqqzx_tempSymbolList[i].Symbol.Length; j++)
                    {
                        int mlen = Mathf.Clamp(rqqzx_tempSymbolList[i].row, 0, 2);
                        result[j, mlen] = rqqzx_tempSymbolList[i].Symbol[j];
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 踢、退出
        /// </summary>
        /// <param name="a"></param>
        private void HandleLeave(Dragons5Proto.SC_SUBS_LEAVE a)
        {
            //别人离开房间
            if (a.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
            {
                //重置
                ApplyPlayerState(PlayerState.enPlayerState_Init, string.Empty);
                // When another player leaves, the room is reset to Init with empty win and bet
                // texts and switched back to own-play mode.
                m_GameTextScp.SetTotalWinText(0);
                m_GameTextScp.SetTotalBetText(0); //当前总下注
                ChangeGameBehave(true);
                return;
            }
            //直接隐藏
            PageManager.bas(PageManager.zt());
            // For the local player, the page from PageManager.zt is hidden, the cached exit box is
            // dropped and the rule page is passed to PageManager.bar before the result is handled.
            _gTuichuBox = null;
            //关闭规则界面
            PageManager.bar(mr.a.FiveDragonNew, PageManager.UIPageID.RulePage, 0);

            if (a.result)
            {
                // The coin total is set only when jetton is above -999999999.
                if (a.jetton > -999999999L)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(a.jetton);
                }

                _sKnickReason = a.reason;
                // While the reels are not idle in the common or small game, leaving is deferred
                // through _bKnickFromServerForGetoutAfterScroll. Otherwise bMustOut goes home at
                // once, and all other cases also defer.
                if (m_ScrollWhirlScp.CurWhirlStatus != UICyroZoScrollWhirlScp.enScrollStatus.None
                    && (GetGameStatus() == GameState.enGameState_In_CommonGame
                            || GetGameStatus() == GameState.enGameState_In_SmallGame))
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
                // A failed leave does not close anything; it shows the reason as a tip.
                GameManager.ShowMessage(a.reason, GameManager.MessageType.enType_Tip, string.Empty);
            }
        }

        /// <summary>
        /// 如果该命令是本局游戏的最后的同步命令，返回true
        /// </summary>
        /// <param name="uu"></param>
        /// <returns></returns>
        private bool IsLastActionInRuleSequence(CommandPacket uu)
        {
            // Each payload's logicSeq goes to CheckSequence. nc 18 and any value not listed, such
            // as 8, 14 or 19, return false.
            bool rqqx_result = false;
            switch (uu.nc)
            {
                case 1: rqqx_result = CheckSequence(uu.nv.logicSeq); break;
                case 2: rqqx_result = CheckSequence(uu.pc.logicSeq); break;
                case 4: rqqx_result = CheckSequence(uu.pe.logicSeq); break;
                case 5: rqqx_result = CheckSequence(uu.pf.logicSeq); break;
                case 6: rqqx_result = CheckSequence(uu.pg.logicSeq); break;
                case 10: rqqx_result = CheckSequence(uu.ph.logicSeq); break;
                case 15: rqqx_result = CheckSequence(uu.pk.logicSeq); break;
                case 12: rqqx_result = CheckSequence(uu.pi.logicSeq); break;
                case 13: rqqx_result = CheckSequence(uu.pj.logicSeq); break;
                case 3: rqqx_result = CheckSequence(uu.pd.logicSeq); break;
                case 18: break;
            }
            return rqqx_result;
        }
        
    }
}
