using System.Collections.Generic;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;
using static Game6.UIGame6PositionChange;

namespace Game12
{
    /// <summary>
    /// Windows of the OGLOK table that the buttons open and close.
    /// </summary>
    public enum NnWindowType
    {
        CloseAll,
        History,
        Rule,
        Payment,
    }

    /// <summary>
    /// Root of the OGLOK table: holds the widgets, the chip values and the bet actions that the
    /// buttons, chips and windows reach through GetInstance().
    /// </summary>
    public class UIGame12Root : MonoBehaviour
    {
        [SerializeField] UIGame12TextInfo mTextInfoScp = null;
        [SerializeField] UIGame12DataTableHistory mDataHistoryScp = null;
        [SerializeField] UIGame12DataHistory mDataPaymentScp = null;
        [SerializeField] UIGame12DataRule mDataRuleScp = null;
        [SerializeField] UIGame12WhirlManager mWhirlMgScp = null;
        [SerializeField] UIGame12TableButtons mTableButtonsScp = null;
        [SerializeField] UIGame12TableChips mTableChipsScp = null;
        [SerializeField] UIGame12Resulet mResultScp = null;
        [SerializeField] UIGame12Prompt mTableTipsScp = null;
        [SerializeField] UIGame12Box mBoxInfoScp = null;
        [SerializeField] Obsato.UIGame7FloatingBox m_FloatingBox = null;
        [SerializeField] UIGame12DataHistroyItem mHistoryDetail = null;

        /// <summary>
        /// Ball sprites by the ball's config id.
        /// </summary>
        [SerializeField] Sprite[] mBallSprites = null;

        private static UIGame12Root _instance;

        private RouletteProto.ChairStatus CurPlayerInfo;

        private long MyTotalChips;

        private long MyConfirmBetChips;

        private long WinLoseChips;

        /// <summary>
        /// Amounts by bet area: the player's unconfirmed and confirmed bets, and every player's
        /// confirmed ones.
        /// </summary>
        private Dictionary<int, long> mUnConfirmNumberDic = new Dictionary<int, long>();
        private Dictionary<int, long> mConfirmBeNumberDic = new Dictionary<int, long>();
        private Dictionary<int, long> mTotalCofmNumberDic = new Dictionary<int, long>();

        /// <summary>
        /// Chip values of the table; the chip strip picks the one at or below the bet.
        /// </summary>
        public long[] BetDiamonds { get; private set; }

        /// <summary>
        /// The chip value a click on a bet area puts down.
        /// </summary>
        public long CurTableBetDiamond { get; private set; }

        internal string GameId { get; private set; }
        internal int LogicSeq { get; private set; }
        internal long[] MinBetLimits { get; private set; }
        internal long[] MaxBetLimits { get; private set; }
        internal int[] CurOdds { get; private set; }

        public static UIGame12Root GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            _instance = this;
            GameId = "12";
        }

        void Start()
        {
            mTableButtonsScp.MyStart();
            Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, OnGameMessage);
            PlayerInfo_InGame();
        }

        void OnDestroy()
        {
            if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate())
            {
                Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, OnGameMessage);
            }
            if (_instance == this)
            {
                _instance = null;
            }
        }

        /// <summary>
        /// Fills the table from the room enter reply's table info: its title, limits, chips and
        /// odds, the player's balance and bets, and the round as it stands.
        /// </summary>
        private void PlayerInfo_InGame()
        {
            ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
            if ((object)roomInfo == null)
            {
                return;
            }
            OGLOKProto.PveRoomOGLOKInfo info = JsonUtility.FromJson<OGLOKProto.PveRoomOGLOKInfo>(roomInfo.roomInfo.fixRoomPrivate);
            RouletteProto.SC_SUBS_GAME_STATUS status = info.gameStatus;
            GameId = roomInfo.gameid;
            LogicSeq = status.logicSeq;
            BetDiamonds = info.blindShow;
            MinBetLimits = info.blindMinLists;
            MaxBetLimits = info.blindMaxLists;
            CurOdds = info.odds;
            CurPlayerInfo = status.nowPlayer;
            MyTotalChips = CurPlayerInfo.jetton;
            MyConfirmBetChips = 0L;
            WinLoseChips = 0L;

            mWhirlMgScp.SetSceneStatus(Singleton<GameManager>.GetInstance().IsLandscape() ? enPositionType.HorizontalScreen : enPositionType.VerticalScreen);
            mTableChipsScp.Init();
            mTableButtonsScp.Init(info.blindShow);
            mTextInfoScp.SetDealer_Title(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME12_TITLE));
            mTextInfoScp.SetBankerLimit(info.blindMin, info.blindMax);
            mTextInfoScp.SetPeriode(status.gameUniqueId);

            ClearBets();
            foreach (RouletteProto.oneBet bet in CurPlayerInfo.confirmBetLists)
            {
                MyConfirmBetChips += bet.betCount;
                AddBet(mConfirmBeNumberDic, bet);
            }
            foreach (RouletteProto.oneBet bet in status.allConfirmBetLists)
            {
                AddBet(mTotalCofmNumberDic, bet);
                ShowAreaBets(bet.betStart);
            }
            // Unconfirmed bets only stand while the betting is open.
            if (status.gameStatus == RouletteProto.GameState.enGameState_bet)
            {
                foreach (RouletteProto.oneBet bet in CurPlayerInfo.notSureBetList)
                {
                    AddBet(mUnConfirmNumberDic, bet);
                    ShowAreaBets(bet.betStart);
                }
            }
            UpdateAllInfo(false);
            GameStateChange(status.gameStatus, status.curOpAllSce, status.curOpRemainSec, false);
        }

        /// <summary>
        /// The balance, the confirmed bet and the round's win or loss.
        /// </summary>
        private void UpdateAllInfo(bool onTween, float delayTime = 0f)
        {
            mTextInfoScp.SetPlayerInfo(CurPlayerInfo.playerNickName, MyTotalChips, onTween, delayTime);
            mTextInfoScp.SetConfirmBet(MyConfirmBetChips, onTween, delayTime);
            mTextInfoScp.SetPlayerWinLose(WinLoseChips);
        }

        /// <summary>
        /// The table, its buttons and the countdown for a state of the round; times are in
        /// milliseconds.
        /// </summary>
        private void GameStateChange(RouletteProto.GameState state, int allTime, int remainTime, bool hasAnim)
        {
            if (state == RouletteProto.GameState.enGameState_noStart || state == RouletteProto.GameState.enGameState_bet)
            {
                mResultScp.HideResultAlt();
                mTableChipsScp.ShowTableChips(false, hasAnim);
            }
            else
            {
                // The countdown stops with the betting, so the stop and dealing texts stay up.
                mTextInfoScp.SetTimerControl(true);
                mTableChipsScp.ShowTableChips(true, hasAnim);
                mTableChipsScp.BackStackOrderChips();
                mTableButtonsScp.HideButtonLayer(hasAnim);
                mTableButtonsScp.DisableAllButtons();
            }
            switch (state)
            {
                case RouletteProto.GameState.enGameState_noStart:
                    mTableChipsScp.BackStackOrderChips();
                    mTableButtonsScp.HideButtonLayer(hasAnim);
                    mTextInfoScp.ShowWaitingTimerText(allTime / 1000, remainTime / 1000);
                    break;
                case RouletteProto.GameState.enGameState_bet:
                    mTableChipsScp.ShowStackOrderChips();
                    mTableButtonsScp.ShowButtonLayer(hasAnim);
                    SetBetButtons();
                    mTextInfoScp.WaitingToStartGameText(allTime / 1000, remainTime / 1000);
                    break;
                case RouletteProto.GameState.enGameState_waitDealing:
                    mTextInfoScp.ShowResultText();
                    break;
                case RouletteProto.GameState.enGameState_dealing:
                    mTextInfoScp.OpenStartDealingText();
                    break;
                case RouletteProto.GameState.enGameState_result:
                    mTextInfoScp.ShowDealingText();
                    break;
            }
        }

        /// <summary>
        /// The bet buttons follow the player's bets: unconfirmed ones open confirm, undo, clear and
        /// 2x; with only confirmed ones all are off; with none, only the same-bet button is on.
        /// </summary>
        private void SetBetButtons()
        {
            if (mUnConfirmNumberDic.Count > 0)
            {
                mTableButtonsScp.EnableBetButtons();
            }
            else if (mConfirmBeNumberDic.Count > 0)
            {
                mTableButtonsScp.DisableAllButtons();
            }
            else
            {
                mTableButtonsScp.EnableSameButton();
            }
        }

        private static void AddBet(Dictionary<int, long> bets, RouletteProto.oneBet bet)
        {
            long amount;
            bets.TryGetValue(bet.betStart, out amount);
            bets[bet.betStart] = amount + bet.betCount;
        }

        private static long Amount(Dictionary<int, long> bets, int index)
        {
            long amount;
            bets.TryGetValue(index, out amount);
            return amount;
        }

        /// <summary>
        /// Redraws a bet area's chips: every player's confirmed total, the player's unconfirmed
        /// and confirmed amounts.
        /// </summary>
        private void ShowAreaBets(int index)
        {
            mTableChipsScp.AddTableChips(index, Amount(mTotalCofmNumberDic, index), Amount(mUnConfirmNumberDic, index), Amount(mConfirmBeNumberDic, index));
        }

        /// <summary>
        /// The player's unconfirmed bets become the given ones.
        /// </summary>
        private void SetUnConfirmBets(RouletteProto.oneBet[] bets)
        {
            List<int> areas = new List<int>(mUnConfirmNumberDic.Keys);
            mUnConfirmNumberDic.Clear();
            foreach (RouletteProto.oneBet bet in bets)
            {
                AddBet(mUnConfirmNumberDic, bet);
                areas.Add(bet.betStart);
            }
            foreach (int area in areas)
            {
                ShowAreaBets(area);
            }
        }

        /// <summary>
        /// A new round: every bet leaves the table and its chips, lights and flashing are cleared.
        /// </summary>
        private void ClearBets()
        {
            mUnConfirmNumberDic.Clear();
            mConfirmBeNumberDic.Clear();
            mTotalCofmNumberDic.Clear();
            mTableChipsScp.HideTableChips();
            mTableChipsScp.ClearTableChips();
            mTableChipsScp.ResetTableChips();
        }

        private bool IsMe(string playerid)
        {
            return Singleton<LoginManager>.GetInstance().mAccountBaseInfo.id.CompareTo(playerid) == 0;
        }

        /// <summary>
        /// The table's round messages (event 9), by their sub-command.
        /// </summary>
        private void OnGameMessage(int eventId, object data)
        {
            OglokEvent msg = (OglokEvent)data;
            switch (msg.subCmd)
            {
                case 1:
                    OnSendBet(msg.sendBet);
                    break;
                case 2:
                    OnBetConfirm(msg.betConfirm);
                    break;
                case 3:
                    if (IsMe(msg.betUndo.playerid))
                    {
                        SetUnConfirmBets(msg.betUndo.newBetLists);
                        SetBetButtons();
                    }
                    break;
                case 4:
                    if (IsMe(msg.betClear.playerid))
                    {
                        SetUnConfirmBets(new RouletteProto.oneBet[0]);
                        SetBetButtons();
                    }
                    break;
                case 5:
                    OnNewBets(msg.sameGame.playerid, msg.sameGame.newBetLists, msg.sameGame.errorMsg);
                    break;
                case 6:
                    OnNewBets(msg.sendBet2X.playerid, msg.sendBet2X.newBetLists, msg.sendBet2X.errorMsg);
                    break;
                case 7:
                    OnGameResult(msg.gameResult);
                    break;
                case 8:
                    OnGameStart(msg.gameStart);
                    break;
                case 9:
                    OnBetsClosed(msg.stopBet.logicSeq, msg.stopBet.gameUniqueId, RouletteProto.GameState.enGameState_waitDealing);
                    break;
                case 10:
                    OnBetsClosed(msg.gameDealing.logicSeq, msg.gameDealing.gameUniqueId, RouletteProto.GameState.enGameState_dealing);
                    break;
                case 12:
                    OnBackLobby(msg.backLobby);
                    break;
                case 13:
                    OnBallList(msg.ballList);
                    break;
                case 14:
                    if (msg.rowHistory != null && msg.rowHistory.his != null)
                    {
                        mDataPaymentScp.SetHistoryData(msg.rowHistory.his);
                    }
                    break;
                case 15:
                    if (msg.historyDetail != null && msg.historyDetail.betLists != null)
                    {
                        mHistoryDetail.ShowHistoryList(msg.historyDetail.betLists, msg.historyDetail.ball, msg.historyDetail.gameId);
                    }
                    break;
                case 16:
                    ShowPromptDialog(msg.betError.errorMsg);
                    break;
            }
        }

        /// <summary>
        /// The stop of betting and the dealing: the unconfirmed bets are dropped and the table
        /// turns to the state given.
        /// </summary>
        private void OnBetsClosed(int logicSeq, string gameUniqueId, RouletteProto.GameState state)
        {
            LogicSeq = logicSeq;
            SetUnConfirmBets(new RouletteProto.oneBet[0]);
            mTextInfoScp.SetPeriode(gameUniqueId);
            GameStateChange(state, 0, 0, true);
        }

        private void OnGameStart(OGLOKProto.SC_SUBS_GAME_START a)
        {
            LogicSeq = a.logicSeq;
            ClearBets();
            MyConfirmBetChips = 0L;
            WinLoseChips = 0L;
            UpdateAllInfo(false);
            mTextInfoScp.SetPeriode(a.gameUniqueId);
            GameStateChange(RouletteProto.GameState.enGameState_bet, a.waitTime, a.waitTime, true);
        }

        /// <summary>
        /// A bet the server took: the player's own shows on its area as unconfirmed, with the
        /// balance the server has.
        /// </summary>
        private void OnSendBet(OGLOKProto.SC_SUBS_SEND_BET a)
        {
            if (!IsMe(a.playerid))
            {
                return;
            }
            AddBet(mUnConfirmNumberDic, a.bet);
            ShowAreaBets(a.bet.betStart);
            MyTotalChips = a.totalJetton;
            mTextInfoScp.SetPlayerInfo(CurPlayerInfo.playerNickName, MyTotalChips, true, 0f);
            SetBetButtons();
        }

        /// <summary>
        /// Confirmed bets join the table's totals; the player's own leave the balance.
        /// </summary>
        private void OnBetConfirm(OGLOKProto.SC_SUBS_SEND_BET_CONFIRM a)
        {
            bool isMe = IsMe(a.playerid);
            if (isMe)
            {
                SetUnConfirmBets(new RouletteProto.oneBet[0]);
            }
            foreach (RouletteProto.oneBet bet in a.betConfirm)
            {
                AddBet(mTotalCofmNumberDic, bet);
                if (isMe)
                {
                    AddBet(mConfirmBeNumberDic, bet);
                    MyConfirmBetChips += bet.betCount;
                    MyTotalChips -= bet.betCount;
                }
                ShowAreaBets(bet.betStart);
            }
            if (isMe)
            {
                CurPlayerInfo.jetton = MyTotalChips;
                SetBetButtons();
                UpdateAllInfo(true);
            }
        }

        /// <summary>
        /// The answer to same-bet or 2x: the player's new unconfirmed bets, or why not.
        /// </summary>
        private void OnNewBets(string playerid, RouletteProto.oneBet[] bets, string errorMsg)
        {
            if (!IsMe(playerid))
            {
                return;
            }
            if (!string.IsNullOrEmpty(errorMsg))
            {
                ShowPromptDialog(errorMsg);
                return;
            }
            SetUnConfirmBets(bets);
            SetBetButtons();
        }

        /// <summary>
        /// The draw: the three balls, the round's win or loss, and the balance with the wins,
        /// counted up once the table has turned; the drawn balls' areas flash.
        /// </summary>
        private void OnGameResult(OGLOKProto.SC_SUBS_GAME_RESULET a)
        {
            if (!IsMe(a.nowPlayer.playerid))
            {
                return;
            }
            LogicSeq = a.logicSeq;
            GameStateChange(RouletteProto.GameState.enGameState_result, 0, 0, false);
            long won = 0L;
            foreach (RouletteProto.winBetInfo win in a.winBet)
            {
                won += win.winJetton;
            }
            mResultScp.SetResult(a.nowPlayer.winLose >= 0, a.ball, a.nowPlayer.winLose, a.nowPlayer.confirmBet != 0);
            mResultScp.ShowWinResultAlt(won > 0);
            foreach (int ball in a.ball)
            {
                mTableChipsScp.ShowAreaChips(ball);
            }
            MyTotalChips = a.nowPlayer.totalJetton + won;
            CurPlayerInfo.jetton = MyTotalChips;
            WinLoseChips = a.nowPlayer.winLose;
            mTextInfoScp.SetPlayerInfo(CurPlayerInfo.playerNickName, MyTotalChips, true, mWhirlMgScp.GetWhirlTime());
            mTextInfoScp.SetPlayerWinLose(WinLoseChips);
        }

        /// <summary>
        /// The server let the player out: the lobby gets the balance and opens, or the reason shows.
        /// </summary>
        private void OnBackLobby(OGLOKProto.SC_SUBS_ROOM_BACKLOBBY a)
        {
            if (!IsMe(a.levelPlayerId))
            {
                return;
            }
            if (a.result)
            {
                Singleton<LoginManager>.GetInstance().SetAllCoin(a.jetton);
                if (StateMachine.GetCurrentStateName() == "CStateGame")
                {
                    StateMachine.ChangeState("CStateHome", false);
                }
            }
            else
            {
                ShowPromptDialog(a.reason);
            }
        }

        /// <summary>
        /// The history window's rows: the balls of the table's last rounds, and each area's win
        /// percentage.
        /// </summary>
        private void OnBallList(OGLOKProto.SC_SUBS_QUERY_BALL_LIST a)
        {
            if (a == null || a.ballList == null)
            {
                return;
            }
            SFourBarData data = new SFourBarData()
            {
                SSingleBarData = new int[a.ballList.Length, 3],
                count = a.ballList.Length,
                fWinPercent = a.winPercent,
            };
            for (int i = 0; i < a.ballList.Length; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    data.SSingleBarData[i, j] = a.ballList[i].ball[j];
                }
            }
            mDataHistoryScp.ApplyHistoryData(data);
        }

        public int GetLogicSeq()
        {
            return LogicSeq;
        }

        public Sprite GetSpriteByConfigId(int configId)
        {
            if (mBallSprites == null || configId < 0 || configId >= mBallSprites.Length)
            {
                return null;
            }
            return mBallSprites[configId];
        }

        public enPositionType GetScreenMode()
        {
            return mWhirlMgScp.GetCurSceneStaus();
        }

        /// <summary>
        /// Opens (show) or closes a window; opening one closes the others, CloseAll closes every one.
        /// History and Payment ask the server for their rows (sub 13 and 14), filled on its reply.
        /// </summary>
        public void ShowOrHideWindow(NnWindowType type, bool show)
        {
            bool isVertical = GetScreenMode() == enPositionType.VerticalScreen;
            mDataHistoryScp.HideHistory();
            mDataPaymentScp.Hide();
            mDataRuleScp.ResetAndHide();
            if (show)
            {
                switch (type)
                {
                    case NnWindowType.History:
                        mDataHistoryScp.ShowHistory(isVertical);
                        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 13, "{}");
                        break;
                    case NnWindowType.Rule:
                        mDataRuleScp.ToggleRulePanel(isVertical);
                        break;
                    case NnWindowType.Payment:
                        mDataPaymentScp.SetData(isVertical);
                        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 14, "{}");
                        break;
                }
            }
            mTableButtonsScp.ChangeButtonBgByWindowType(show ? type : NnWindowType.CloseAll);
        }

        /// <summary>
        /// A row of the payment list was tapped: the list closes and the round's detail opens,
        /// filled when the server answers the query (sub 15).
        /// </summary>
        public void CloseAndOpenPanel(int periode, string playType, int id)
        {
            ShowOrHideWindow(NnWindowType.CloseAll, false);
            mHistoryDetail.ShowWithPeriod(periode, playType);
            OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail msg = new OGLOKProto.CS_SUBS_QUERY_HISTORY_Detail()
            {
                historyUniqueId = id
            };
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, 15, JsonUtility.ToJson(msg));
        }

        public void ShowPromptDialog(string content, float time = 2f)
        {
            mTableTipsScp.Show(content, time);
        }

        public void SetInputBtnChips(long value)
        {
            if (value > 0)
            {
                CurTableBetDiamond = value;
            }
        }

        public long GetMinBet()
        {
            return (MinBetLimits != null && MinBetLimits.Length > 0) ? MinBetLimits[0] : 0L;
        }

        public void PlayerBetAreaClick(int index)
        {
            RouletteProto.oneBet bet = new RouletteProto.oneBet()
            {
                betStart = index,
                betCount = CurTableBetDiamond,
            };
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET, JsonUtility.ToJson(bet));
        }

        public void ConfirmAction()
        {
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_CONFIRM, "{}");
        }

        public void UndoAction()
        {
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_UNDO, "{}");
        }

        public void ClearAction()
        {
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_CLEAR, "{}");
        }

        public void BetAgain()
        {
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_SAME, "{}");
        }

        public void Double()
        {
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, (int)RouletteProto.MsgCode.CODE_BET_2X, "{}");
        }

        /// <summary>
        /// The countdown ran out: the betting buttons close and the dealing text shows.
        /// </summary>
        public void OpenGameResult_Event()
        {
            mTableButtonsScp.DisableAllButtons();
            mTextInfoScp.ShowDealingText();
        }

        /// <summary>
        /// Shows the limits and odds of a bet area while a finger holds it.
        /// </summary>
        public void StartChipsMove(int index, bool isError, bool isBet, Vector3 position)
        {
            if (m_FloatingBox && MinBetLimits != null && index < MinBetLimits.Length)
            {
                float odds = CurOdds != null && index < CurOdds.Length ? CurOdds[index] : -1f;
                m_FloatingBox.Show(position, MinBetLimits[index], MaxBetLimits[index], odds, isBet);
            }
        }

        public void StopChipsMove()
        {
            if (m_FloatingBox)
            {
                m_FloatingBox.Close();
            }
        }

        /// <summary>
        /// Sizes the "image_underline" child of a payment row's type label to the label's text width.
        /// </summary>
        public void TranslateLanguage_Text(Text text)
        {
            try
            {
                RectTransform underline = text.transform.Find("image_underline") as RectTransform;
                underline.sizeDelta = new Vector2(text.preferredWidth, 1f);
            }
            catch (System.Exception e)
            {
                Debug.LogError("add underline error.\n" + e.Message);
            }
        }

        public void OnExitClick()
        {
            mBoxInfoScp.ShowBox(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_TITLE_LEAVE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_OBSATO_BOX_CONTENT_LEAVE),
                OnLeaveGame, UIGame12Box.Btn_Type.Button_Ok_Close);
        }

        /// <summary>
        /// Leaves the table: the lobby will reopen the number-game page, and the server is asked to let
        /// the player out; the table turns to the lobby on its reply (OnBackLobby), with the balance.
        /// </summary>
        private void OnLeaveGame()
        {
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_NumbergamePage);
            Singleton<GameManager>.GetInstance().bfm(GameId);
            NetWorkManager.Send(JsonUtility.ToJson(new CS_CMD_ROOM_BACKLOBBY() { cmd = (int)CommandId.CMD_ROOM_BACKLOBBY }), false);
        }
    }
}
