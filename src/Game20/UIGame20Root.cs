/*
 * Runs one slot table screen. EnterRoom reads the room-entry table JSON, sets bet, odds, sequence
 * and seat state, and mirrors them onto a main widget set and an optional V-suffixed set kept in
 * step. Player actions become JSON sub-commands handed to PageManager.bbb with game id "20".
 * Replies arrive through GlobalEventNotify event 9, are screened by a logic-sequence check that
 * may start a reconnect, and are dispatched by ProcessMessage; event 14 re-enters the room. The
 * reel widget reports status changes and wins through events wired in MyStart, which drive
 * IsSpinning, the spin buttons and the auto-spin timer that Update polls each frame.
 */
using System;
using System.Text;
using DG.Tweening;
using UnityEngine;
using ClientProto;

namespace Game20
{
	/// <summary>
	/// Awake stores the newest instance for GetInstance and OnDestroy clears it, so GetInstance
	/// returns null before Awake and after destruction.
	/// </summary>
	sealed class UIGame20Root : MonoBehaviour
	{
		[SerializeField] UIWhirlScp m_WhrilScp;
		[Space(10)]
		[SerializeField] UIGame20PlayerInfo m_PlayerInfoScp;
		[SerializeField] UIGame20Button m_GameButtonScp;
		[SerializeField] UIGame20ScrollWhirlScp m_ScrollWhirlScp;
		[SerializeField] UIGame20Text m_GameTextScp;
		[SerializeField] UIGame20SpinButton m_SpinButton;
		[Space(5)]
		[SerializeField] UIGame20Button m_GameButtonScpV;
		[SerializeField] UIGame20SpinButton m_SpinButtonV;
		
		[Space(10)]
		[Header("Main Game")]
		[SerializeField] GameObject m_MainGameRoot;
		[SerializeField] GameObject m_MainGameRootV;
		[Space(10)]
		[Header("Audience not have")]
		[SerializeField] GameObject m_PlayerHaveMainGameBetRoot;
		[SerializeField] GameObject m_PlayerHaveFreeGameRoot;
		[SerializeField] GameObject m_ViewRootGo;
		[Space(5)]
		[SerializeField] GameObject m_PlayerHaveMainGameBetRootV;
		[SerializeField] GameObject m_PlayerHaveFreeGameRootV;
		[SerializeField] GameObject m_ViewRootGoV;

		#region animation
		[Space (10)]
		[Header ("Animation")]
		[SerializeField] UIGame20FrameAnimation m_FrameAniScp;

		[SerializeField] UIGame20FrameAnimation m_FrameAniScpV;

		#endregion

		/// <summary>
		/// EnterRoom and OnGameStart both reset this to 1, so stake sums such as _iBetCount *
		/// _iLineCount * RoomType come down to bet times room type.
		/// </summary>
		int _iLineCount = 1;
		/// <summary>
		/// Stake multiplier taken from the table; EnterRoom maps a server value of 0 to 1 so that a
		/// 0 does not zero out chip costs.
		/// </summary>
		float _roomType = 1f;
		Evrolia.GameState _curGameStatus = Evrolia.GameState.enGameState_Init;

		Evrolia.PlayerState _curPlayerStatus = Evrolia.PlayerState.enPlayerState_Init;

		/// <summary>
		/// Deadline for the reply to the last start request, or -1 when none is pending.
		/// SendGameStart sets it to now plus oj.bvc; EnterRoom and OnGameStart reset it. While it
		/// is not -1, Update does not fire the auto-spin timer.
		/// </summary>
		float _fLocalResendOrRecetStartTime = -1f;

		private bool _bIsMyPlayNow;//当前是不是是自己在玩
		internal bool IsMyPlayNow {
			get { return _bIsMyPlayNow; }
		}
		internal int LineCount {//线的数目
			get { return _iLineCount; }
		}
		internal Evrolia.GameState CurGameStatus {
			get { return _curGameStatus; }
		}
		internal Evrolia.PlayerState CurPlayerStatus {
			get { return _curPlayerStatus; }
		}
		internal long LastServerTimestamp {
			get { return _lLastServerTimestamp; }
		}
		/// <summary>
		/// Local copy of the server's game-logic counter. It is seeded from the table in EnterRoom,
		/// bumped by each outgoing bet, auto-times and start command, overwritten by accepted
		/// replies in CheckLogicSeq, and set to -1 when a reply is out of range.
		/// </summary>
		internal int LogicSeq { get; private set; }
		internal string GameId { get; private set; }
		/// <summary>
		/// True while the reels are Scrolling or in Settlement (see OnScrollStatusChange).
		/// SendGameStart refuses while it is true; SendHoldReel refuses while it is false unless
		/// forced.
		/// </summary>
		internal bool IsSpinning { get; set; }
		internal float BetCount {
			get { return _iBetCount; }
		}
		internal double RoomType {
			get { return _roomType; }
		}
		internal static UIGame20Root GetInstance()
		{
			return _instance;
		}

		private long _lLastServerTimestamp;

		/// <summary>
		/// Bet per line in display units. It is the server value divided by 10, so 25 becomes 2.5,
		/// and it is multiplied back by 10 whenever a bet is sent or matched against _iBetAray.
		/// </summary>
		float _iBetCount;
		/// <summary>
		/// _iAutoTimes and _bIsAuto only change together through SetAutoTimes, which keeps _bIsAuto
		/// true exactly when the count is above 0.
		/// </summary>
		int _iAutoTimes;
		int _iFreeTimes;

		bool _bIsAuto;
		long _lCurTotalWin;
		/// <summary>
		/// Allowed bets in server units (tenths), taken as they come from the table's betArry.
		/// </summary>
		int[] _iBetAray;

		[Header ("Auto time")]
		float _fAutoNextTime;
		/// <summary>
		/// Set by PauseAuto and cleared by ResumeAuto and EnterRoom. While it is true,
		/// ScheduleNextAuto schedules nothing unless the spin button is long-pressed, and
		/// OnGameStart shows auto as off.
		/// </summary>
		bool _bIsAutoPasume;

		[Header ("free game")]
		bool _bIsFreeGameAdd;
		Coroutine _freeGameTriggerCor;
		Coroutine _freeGameWinCor;
		long _lFreeGameTotalWin;
		int _iFreeGameAllowTimes ;//免费游戏可加免费次数

		Coroutine _freeGameShowLianhuaCor;
		[Header ("Rule")]
		GameObject m_RuleRoot;

		/// <summary>
		/// Odds list from the table. OnGameStart reads entry winType - 1, so win type 1 uses index
		/// 0, and ShowRule passes the list to the rule page.
		/// </summary>
		SuperDragonDeluxeProto.GameOddsUnit[] _oddsCache;


		/// <summary>
		/// Holds the quit dialog page while it is open and is null otherwise. ShowQuitBox toggles
		/// it; OnPlayerLeave and OnQuitBoxResult close it.
		/// </summary>
		GameObject _gTuichuBox;

		bool _bKnickFromServerForGetoutAfterScroll ;//表明这次轮结束后，关闭游戏场景
		string _sKnickReason ;//关闭动作触发后，返回大厅显示的提示
		private static UIGame20Root _instance = null;

		void Awake(){
			_instance = this;
		}

		void Start(){
			MyStart();
		}

		/// <summary>
		/// Order matters here: the reel events and the message subscriptions are registered before
		/// EnterRoom. That way a replayed last message, and any later replies, reach their
		/// handlers.
		/// </summary>
		internal void MyStart(){
			Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_BG_GAME), true);

			_bKnickFromServerForGetoutAfterScroll = false;

			m_GameButtonScp.MyStart();
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.MyStart();

			if (m_ScrollWhirlScp != null) {
				m_ScrollWhirlScp.MyStart();
			}
				
			if (m_SpinButton != null)
				m_SpinButton.Init(this);
			if (m_SpinButtonV != null)
				m_SpinButtonV.Init(this);

			if(m_ScrollWhirlScp!=null)
			{
				m_ScrollWhirlScp.onScrollStatusChangeEvent += OnScrollStatusChange;
				m_ScrollWhirlScp.onScrollWinEvent += OnScrollWin;
				m_ScrollWhirlScp.onPlayScrollAniEvent += PlayCellEffectAni;
				m_ScrollWhirlScp.onPlaySound += PlaySound;
				m_ScrollWhirlScp.onStopSound += StopSound;

				m_ScrollWhirlScp.onStopFrameAniEvent += StopFrameAni;
				m_ScrollWhirlScp.onBigWinAniPlay += PlayBigWinAni;
				m_ScrollWhirlScp.onBigWinAniStop += StopBigWinAni;
			}

			GameId = "20";
			Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, new SlotEventHandler(OnGameMessage));
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(14,new SlotEventHandler(OnRoomInfoUpdate));

			// Any rule page left open is closed before the room state is loaded.
			HideRule();
			EnterRoom();
			m_GameTextScp.SetSpecialWinText(string.Empty);
			if (m_WhrilScp != null) {
				m_WhrilScp.onWhirlChange += OnWhirlChanged;
			}
		}



		void OnEnable(){
		}

		/// <summary>
		/// Each frame, a due spin fires only when the timer has passed, no reels are moving, no
		/// start reply is pending and the game is in Init or common state. With auto on, it
		/// re-applies the count and starts; without auto, it starts only while the spin button is
		/// held long. Clearing _fAutoNextTime first keeps the same deadline from firing twice.
		/// </summary>
		void Update() {
			if (_fAutoNextTime != -1f && _fAutoNextTime < Time.realtimeSinceStartup && !IsSpinning) {
				if ((_fLocalResendOrRecetStartTime == -1f)) {
					if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame || _curGameStatus == Evrolia.GameState.enGameState_Init) {
						if (_bIsAuto) {
							_fAutoNextTime = -1f;
							SetAutoTimes(_iAutoTimes);
							SendGameStart();
						} else if (m_SpinButton != null && m_SpinButton.CurrentClickStatus == UIGame20SpinButton.ClickStatus.LongStatus) {
							_fAutoNextTime = -1f;
							SendGameStart();
						}
					}
				}
			}

			// If the start reply has not come by its deadline, any scheduled spin is dropped. The
			// deadline itself stays set, so Update fires no further spins until EnterRoom or
			// OnGameStart resets it.
			if (_fLocalResendOrRecetStartTime != -1f && _fLocalResendOrRecetStartTime < Time.realtimeSinceStartup) {
				if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame || _curGameStatus == Evrolia.GameState.enGameState_Init) {
					_fAutoNextTime = -1f;
				}
			}

			// Escape opens the quit dialog, or closes it if it is already open.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				ShowQuitBox();
			}
		}
		/// ///////////////////////////
		/// <summary>
		/// 发送下注和线数
		/// </summary>
		internal bool SendChangeBetStep(int step){
			// Moves the bet by step positions along _iBetAray with wrap-around and asks the server
			// for it; the local bet only changes when OnChangeBet handles the reply. Example with
			// bets {10, 20, 50} and _iBetCount 2.0: 2.0 * 10 = 20 is index 1, so step +1 gives
			// index 2 and bet 50. From index 2 a step of +1 wraps to 0; from index 0 a step of -1
			// wraps to the last entry.
			bool changed = false;
			if (!_bIsMyPlayNow) 
				return changed;
			if (!CanChangeBet()) {
				return changed;
			}
			int tempIdx = 0;
			// If the current bet is not in the array, tempIdx stays 0 and the first bet is chosen,
			// whatever the step.
			for (int i = 0; i < _iBetAray.Length; i++) {
				if (Convert.ToInt64 (_iBetCount * 10) == _iBetAray [i]) {
					tempIdx = i + step;
					break;
				}
			}

			if (tempIdx < 0) {
				tempIdx = _iBetAray.Length - 1;
			}

			if (tempIdx >= _iBetAray.Length) {
				tempIdx = 0;
			}

			SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET tempPlay = new SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET ();
			tempPlay.bet = _iBetAray [tempIdx];
			string s = JsonUtility.ToJson (tempPlay);
			int subcmd = (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_BROAD_CHANGE_BET;
			PageManager.bbb (CommandId.CMD_GAME_MESSAGE, GameId, subcmd, s);
			// Returns true once the request is handed off, not when the server has applied it.
			IncreaseLogicSeq ();
			changed = true;

			return changed;
		}
		/// <summary>
		/// Requests the bet at a given position of _iBetAray directly, with no step or wrap. It
		/// skips CanChangeBet, so callers decide when a change is allowed.
		/// </summary>
		internal void SendChangeBetIndex(int index){

			if(!_bIsMyPlayNow)
				return;
			
			if (_iBetAray == null)
				return;
			SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET tempPlay = new SuperDragonDeluxeProto.CS_SUBS_BROAD_CHANGE_BET();
			tempPlay.bet = _iBetAray[index];
			string s = JsonUtility.ToJson(tempPlay);
			int subcmd = (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_BROAD_CHANGE_BET;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subcmd, s);
			IncreaseLogicSeq ();
		}

		/// <summary>
		/// 发送设置自动次数
		/// </summary>
		/// <param name="autoTimes">自动次数</param>
		internal void SendSetAutoTimes(int autoTimes){

			if (!_bIsMyPlayNow)
				return;

			// The new count is applied locally in OnSetAutoTimes when the server's reply arrives.
			SuperDragonDeluxeProto.CS_SUBS_SET_AUTO_TIMES tempPlay = new SuperDragonDeluxeProto.CS_SUBS_SET_AUTO_TIMES ();
			tempPlay.autoTimes = autoTimes;
			string s = JsonUtility.ToJson (tempPlay);
			int subcmd = (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_SET_AUTO_TIMES;

			PageManager.bbb (CommandId.CMD_GAME_MESSAGE, GameId, subcmd, s);
			IncreaseLogicSeq ();
		}
			
		/// <summary>
		/// 发送开始游戏
		/// </summary>
		/// <returns><c>true</c>, if game was started, <c>false</c> otherwise.</returns>
		internal bool SendGameStart(){

			// Refuses while watching or while the reels move. The chip check uses the full stake,
			// bet times lines times room type: bet 2.5, 1 line and room type 2 gives 5 chips. When
			// chips run short, auto play is stopped outright, while a manual spin only shows a
			// shortage tip.
			if (!_bIsMyPlayNow) {
				return false;
			}

			Debug.Log ("send game start + " + IsSpinning);
			if (IsSpinning) {

				return false;
			}

			if (! m_PlayerInfoScp.HasEnoughChips(Convert.ToInt64( _iBetCount * _iLineCount * RoomType)))
			{
				if (_bIsAuto)
					StopAuto ();
				else
					ShowTips (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));

				return false;
			}

			SuperDragonDeluxeProto.CS_SUBS_GAME_START tempPlay = new SuperDragonDeluxeProto.CS_SUBS_GAME_START();
			// The bet goes out in tenths again, so 2.5 becomes 25.
			tempPlay.iBet = Convert.ToInt32( _iBetCount * 10);
			tempPlay.bIsAuto = _bIsAuto;
			string s = JsonUtility.ToJson(tempPlay);
			
			int subcmd = (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_GAME_START;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subcmd, s);
			IncreaseLogicSeq ();

			// Only manual spins gray the spin buttons here; during auto the buttons keep the look
			// set by SetAutoSpin.
			if(!_bIsAuto)
			{
				m_GameButtonScp.SpinButtonGray();
				if(m_GameButtonScpV != null)
					m_GameButtonScpV.SpinButtonGray();
			}
				
			// Opens the reply window that keeps Update from firing another spin until OnGameStart
			// arrives.
			_fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + oj.bvc;
			return true;
		}

		/// <summary>
		/// Asks only while the reels are idle. The reply goes to OnRefreshBalance, which stores the
		/// server's chip total and shows it.
		/// </summary>
		internal void SendRefreshBalance(){
			if(m_ScrollWhirlScp.GetWhirlStatus()!= UIGame20ScrollWhirlScp.ScrollWhirlStatus.None)
				return;

			SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE tempPlay = new SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE();
			string s = JsonUtility.ToJson(tempPlay);
			int subcmd = (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_REFRESH_BALANCE;

			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, subcmd, s);
		}

		internal void DisableButtons(){
			m_GameButtonScp.DisableBetButtons();
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.DisableBetButtons();
		}
		/// <summary>
		/// Besides re-enabling the bet buttons, this resumes a remaining auto run after the usual
		/// delay and keeps a held spin button repeating.
		/// </summary>
		internal void EnableButtons(){
			m_GameButtonScp.EnableBetButtons();
			m_GameButtonScp.SetAutoSpin(_bIsAuto, _iAutoTimes, false);
			if (m_GameButtonScpV != null) {

				m_GameButtonScpV.EnableBetButtons();
				m_GameButtonScpV.SetAutoSpin(_bIsAuto, _iAutoTimes, false);
			}
			if (_iAutoTimes > 0)
				ResumeAuto (false);
			if(m_SpinButton != null && m_SpinButton.CurrentClickStatus == UIGame20SpinButton.ClickStatus.LongStatus)
			{
				ScheduleNextAuto(false);
			}
		}

		/// <summary>
		/// Ends auto play locally first, so the UI reacts at once, then tells the server the count
		/// is 0.
		/// </summary>
		internal void StopAuto()
		{
			SetAutoTimes (0);
			m_GameButtonScp.EnableBetButtons();
			if (m_GameButtonScpV != null) {
				m_GameButtonScpV.EnableBetButtons();
			}
			SendSetAutoTimes (0);
		}



		#region player and jetton
		/// <summary>
		/// Hides both main roots and their parents first, then shows them again only for Init and
		/// common states; any other state leaves them hidden. Only those two states make the auto
		/// menu and the spin buttons usable again.
		/// </summary>
		void SetGameStatus(Evrolia.GameState status){


			if(m_MainGameRoot != null)
			{
				m_MainGameRoot.SetActive(false);
                m_MainGameRoot.transform.parent.gameObject.SetActive(false);
			}
			if(m_MainGameRootV != null)
			{
				m_MainGameRootV.SetActive(false);
				m_MainGameRootV.transform.parent.gameObject.SetActive(false);
			}


			_curGameStatus = status;
			switch (status) {
			case Evrolia.GameState.enGameState_Init:
			case Evrolia.GameState.enGameState_In_CommonGame:
			{
				m_MainGameRoot.SetActive(true);
                    m_MainGameRoot.transform.parent.gameObject.SetActive(true);

                    if (m_MainGameRootV != null) {
					m_MainGameRootV.SetActive(true);
					m_MainGameRootV.transform.parent.gameObject.SetActive(true);
				}



				m_GameButtonScp.SetAutoMenu(true);
				if (m_GameButtonScpV != null) {
					m_GameButtonScpV.SetAutoMenu(true);

				}
				m_SpinButton.RestoreClickable();
				if (m_SpinButtonV != null) {
					m_SpinButtonV.RestoreClickable();
				}

				break;
				}
			default:
				{

					break;
				}
			}
		}
		/// <summary>
		/// Records the seat state and maps it onto the chip panel and the game state; does nothing
		/// if there is no player panel. Playing_CommonGame_Show also restores the remaining auto
		/// count from sceneInfo. OffLine only hides the panel and leaves the game state as it was.
		/// </summary>
		void SetPlayerStatus(Evrolia.PlayerState status, string sceneInfo){

			if (m_PlayerInfoScp == null)
				return;

			_curPlayerStatus = status;
			switch (status) {
			// A raw 0 is handled the same way as Init.
			case 0:
			case Evrolia.PlayerState.enPlayerState_Init:
			{
				m_PlayerInfoScp.Hide();
				SetGameStatus (Evrolia.GameState.enGameState_In_CommonGame);

				break;
			}

			case Evrolia.PlayerState.enPlayerState_Sit:
			{

				m_PlayerInfoScp.RefreshChips(false);
				SetGameStatus (Evrolia.GameState.enGameState_In_CommonGame);

				break;
			}

			case Evrolia.PlayerState.enPlayerState_Playing_CommonGame_Show:
			{

				m_PlayerInfoScp.RefreshChips(false);
				SetGameStatus (Evrolia.GameState.enGameState_In_CommonGame);
				RestoreCommonGameShow (sceneInfo);
				break;
			}

			case Evrolia.PlayerState.enPlayerState_OffLine:
			{

				m_PlayerInfoScp.Hide();

				break;
			}
			default:
			{
				break;
			}
			}
		}

		/// <summary>
		/// 进入桌子的时候
		/// </summary>
		void EnterRoom(){

			// Rebuilds the whole table from the lobby's room-entry body. It stops effects and
			// parses fixRoomPrivate as TableInfo, then resets sequence, room type, bet, auto and
			// pending-request state before refreshing texts and buttons. It returns early, with
			// nothing changed, if the body or its roomInfo is missing.
			ClientProto.SC_CMD_ROOM_ENTER_body roomInfo =
				Singleton<LobbyManager>.GetInstance ().RoomEnterBody();
			if (roomInfo == null)
				return;

			//先停止特效
			StopAllEffects();

			ClientProto.FixRoomInfo fixRoomInfo = roomInfo.roomInfo;
			if (fixRoomInfo == null)
			{
				Debug.LogError ("RoomInfo is null !!");
				return;
			}
			string repairRoomPri = fixRoomInfo.fixRoomPrivate;
			if (repairRoomPri == null)
				Debug.LogError("fixRoomPrivate is null!!");
			SuperDragonDeluxeProto.TableInfo tempTable = JsonUtility.FromJson<SuperDragonDeluxeProto.TableInfo>(repairRoomPri);

			// Assumes this account plays until the first member in memberlist turns out to be
			// another account.
			_bIsMyPlayNow = true;

			//游戏逻辑seq初始化
			LogicSeq = tempTable.logicSeq;

			_roomType = tempTable.roomType == 0 ? 1: tempTable.roomType;

			_iLineCount = 1;
			// The server bet is in tenths: betCnt 25 gives 2.5.
			_iBetCount = tempTable.betCnt / 10.0f;
			IsSpinning = false;
			_bIsAutoPasume = false;
			_lFreeGameTotalWin = 0;
			_fLocalResendOrRecetStartTime = -1f;

			_iBetAray = tempTable.betArry;
			//玩家界面初始化
			_lLastServerTimestamp = tempTable.curTimestamp;
			// The first member is taken as the seated player; its chips and name fill the player
			// panel even when it is another account.
			if (roomInfo.memberlist.Length > 0)
			{
				m_PlayerInfoScp.SetPlayer(roomInfo.memberlist[0].icon,roomInfo.memberlist[0].jetton,roomInfo.memberlist[0].name);
				if (roomInfo.memberlist[0].id.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
				{
					_bIsMyPlayNow = false;
				}
			}

			SetIsMyPlayNow(_bIsMyPlayNow);//在进入房间的时候设置


			//设置界面
			m_GameTextScp.SetGameUniqueId(tempTable.gameUniqueId.ToString());
			m_GameTextScp.SetRoomId(fixRoomInfo.roomId);

			// Convert.ToInt64 rounds the total bet text to a whole number, with halves going to
			// even: 2.5 shows as 2.
			long tempBetCount = Convert.ToInt64(_iBetCount * _iLineCount);
			m_GameTextScp.SetTotalBet(tempBetCount);
			m_GameTextScp.SetTotalWin(0);

			_oddsCache = tempTable.gameOddsList;
			m_GameTextScp.SetOdds(tempTable.gameOddsList);

			//按钮设置
			m_GameButtonScp.EnableBetButtons();
			m_GameButtonScp.SetAutoSpin(false, 0, false);
			m_GameButtonScp.CloseBetMenu();
			m_GameButtonScp.SetBetMenu(tempTable.betArry);
			m_GameButtonScp.SetHoldButtonsDisable(tempTable.haveHoldReelList);
			if (m_GameButtonScpV != null)
			{
				m_GameButtonScpV.EnableBetButtons();
				m_GameButtonScpV.SetAutoSpin(false, 0, false);
				m_GameButtonScpV.CloseBetMenu();
				m_GameButtonScpV.SetBetMenu(tempTable.betArry);
				m_GameButtonScpV.SetHoldButtonsDisable(tempTable.haveHoldReelList);
			}
			SetAutoTimes(0);

			m_GameTextScp.SetLineCount(1);

			m_GameTextScp.SetOneBet(_iBetCount, _iLineCount);

			//状态设置
			SetPlayerStatus((Evrolia.PlayerState)tempTable.playerState,tempTable.sceneInfo);

			// Runs after the bet, sequence and status are set, so a replayed game start or bet
			// change is applied on top of the restored table.
			ReplayLastMessage(tempTable.lastSubMessage);

			GameObject tipsPage = PageManager.bax(PageManager.zx(), false);
			if (tipsPage != null)
			{
				UITipsPage script = tipsPage.GetComponent<UITipsPage>();
				if (script != null)
				{
					string hintStr = string.Format (Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS)
						, 1, RoomType);
					script.SetContent(hintStr, 2.0f);
				}
			}

		}

		/// <summary>
		/// Re-applies the table's last stored reply for this game through ProcessMessage, with
		/// isReplay true. Only game start, leave, bet change and auto-times are replayed; anything
		/// else is ignored. Errors while decoding or applying the body are logged rather than
		/// thrown.
		/// </summary>
		void ReplayLastMessage(string lastMessage){

			if (string.IsNullOrEmpty(lastMessage))
				return;

			ClientProto.SC_CMD_GAME_MESSAGE temPlay = JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE> (lastMessage);
			// Messages recorded for another game id are ignored.
			if (temPlay.gameid.CompareTo(GameId) != 0)
				return;

			try{

				SuperDragonDeluxeEvent temP = new SuperDragonDeluxeEvent ();
				temP.subCmd = temPlay.subcmd;

				bool tempIsReverce = true;

				switch ((SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd)temPlay.subcmd) {
				case SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_GAME_START:{
						temP.gameStart = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_GAME_START> (temPlay.body.privatedata);
						// Dropping the pay line keeps OnGameStart from writing the special win
						// text again for a spin that is already over.
						temP.gameStart.winPayLineInfo = null;

						// OnGameStart subtracts the stake again, so adding it back here first
						// leaves the chips unchanged by the stake when the table bet matches the
						// message bet. ReduceChips is then applied to the win score, and the
						// server's chip count is stored.
						m_PlayerInfoScp.AddChipsWithoutRefresh( Convert.ToInt64(_iBetCount * _iLineCount * RoomType));
						m_PlayerInfoScp.ReduceChips(temP.gameStart.iTotalWinScore);

						m_PlayerInfoScp.StoreServerChips(temP.gameStart.curJetton);
						break;
					}

				case SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_LEAVE: {
						temP.leave = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_LEAVE> (temPlay.body.privatedata);
						break;
					}

				case SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_BROAD_CHANGE_BET: {

						temP.changeBet = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET> (temPlay.body.privatedata);
						break;
					}

				case SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_SET_AUTO_TIMES: {

						temP.setAutoTimes = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES> (temPlay.body.privatedata);
						break;
					}

				default: {
						tempIsReverce = false;
						break;
					}
				}

				if (tempIsReverce)
					ProcessMessage (temP, true);
			}catch(Exception e){

				Debug.LogError("reverce last command error! " + e.Message + " " + temPlay.subcmd);
			}
		}

		/// <summary>
		/// 接受服务器返回的消息
		/// </summary>
		/// <param name="body"></param>
		void OnGameMessage(int eventid, System.Object body){

			// Bodies that are not SuperDragonDeluxeEvent are ignored. Replies that fail the
			// sequence check are dropped, because a reconnect has been started.
			if (typeof(SuperDragonDeluxeEvent) != body.GetType())
				return;

			SuperDragonDeluxeEvent temP = (SuperDragonDeluxeEvent)body;
			if (NeedRevertGame (temP))
				return;

			ProcessMessage (temP, false);
		}

		/// <summary>
		/// On a reconnect whose table sequence is nonzero and equal to LogicSeq, the client is
		/// already in step and nothing is reloaded; any other update re-runs EnterRoom. A failed
		/// sequence check sets LogicSeq to -1, so a reconnect after one normally reloads the table.
		/// </summary>
		void OnRoomInfoUpdate(int eventid, System.Object body){

			ClientProto.SC_CMD_ROOM_ENTER_body roomInfo =
				Singleton<LobbyManager>.GetInstance ().RoomEnterBody();
			if (roomInfo == null)
				return;

			if (roomInfo.isReconnect) {

				ClientProto.FixRoomInfo fixRoomInfo = roomInfo.roomInfo;
				string repairRoomPri = fixRoomInfo.fixRoomPrivate;
				SuperDragonDeluxeProto.TableInfo tempTable = JsonUtility.FromJson<SuperDragonDeluxeProto.TableInfo>(repairRoomPri);
				if (tempTable.logicSeq != 0 && tempTable.logicSeq == LogicSeq) {

					return;
				}
			}

			EnterRoom();
		}

		void IncreaseLogicSeq()
		{
			LogicSeq = LogicSeq + 1;
		}


		/// <summary>
		/// Applies the server's auto count, re-enables the bet buttons and resumes with an
		/// immediate spin. ResumeAuto(true) sets the timer to now, and Update fires it only if the
		/// count is above 0 or the spin button is held.
		/// </summary>
		void OnSetAutoTimes(SuperDragonDeluxeProto.SC_SUBS_SET_AUTO_TIMES msg){

			SetAutoTimes (msg.autoTimes);
			m_GameButtonScp.SetAutoSpin(_bIsAuto, msg.autoTimes, false);
            
            m_GameButtonScp.EnableBetButtons();
			if (m_GameButtonScpV != null) {
				m_GameButtonScpV.SetAutoSpin(_bIsAuto, msg.autoTimes, false);
				m_GameButtonScpV.EnableBetButtons();
			}
			ResumeAuto (true);
		}
		/// <summary>
		/// The server bet is in tenths, so 50 becomes 5.0; the texts update and the bet menus
		/// close.
		/// </summary>
		void OnChangeBet(SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET msg){
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_BET_CHANGE));
			_iBetCount = msg.bet/10.0f;
			m_GameTextScp.SetOneBet(_iBetCount, _iLineCount);
			m_GameTextScp.SetTotalBet(Convert.ToInt64( _iBetCount * _iLineCount));
			m_GameButtonScp.CloseBetMenu();
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.CloseBetMenu();
		}
		/// <summary>
		/// Stores the server's chip total, then syncs the shown chips from it.
		/// </summary>
		void OnRefreshBalance(SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE msg){

			m_PlayerInfoScp.StoreServerChips(msg.allPacketJetton);
			m_PlayerInfoScp.SyncChipsFromServer(false);
		}
		/// <summary>
		/// If someone else left, the seat is free: the table returns to Init, the bet and win texts
		/// reset to 0, and this account becomes the player. If this account left, the quit dialog
		/// and page sm close. On success the lobby coin is updated when jetton is above -999999999,
		/// and the exit to home happens now or after the current spin. A failed leave only shows
		/// the reason.
		/// </summary>
		void OnPlayerLeave(SuperDragonDeluxeProto.SC_SUBS_LEAVE msg){

			if (msg.levelPlayerId.CompareTo (Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0) {

				SetPlayerStatus (Evrolia.PlayerState.enPlayerState_Init, string.Empty);

				m_GameTextScp.SetTotalWin(0);
				m_GameTextScp.SetTotalBet(0);
				SetIsMyPlayNow (true);
				return;
			}

			PageManager.bas (PageManager.zt());
			_gTuichuBox = null;
			PageManager.bas (PageManager.sm);

			if (msg.result) {

				if (msg.jetton > -999999999)
					Singleton<LoginManager>.GetInstance().SetAllCoin(msg.jetton);

				_sKnickReason = msg.reason;
				// A viewer leaves at once. A player whose reels are moving in common game leaves
				// only after OnScrollWin; otherwise bMustOut decides between leaving now and
				// waiting for the next win callback.
				if (!IsMyPlayNow) {
					
					BackToHome ();
				} else if (m_ScrollWhirlScp.GetWhirlStatus() != UIGame20ScrollWhirlScp.ScrollWhirlStatus.None && CurGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
					_bKnickFromServerForGetoutAfterScroll = true;
				else {
					
					if(msg.bMustOut)
						BackToHome ();
					else
						_bKnickFromServerForGetoutAfterScroll =true;
				}

			} else {

				GameManager.ShowMessage (msg.reason, GameManager.MessageType.enType_Tip, string.Empty);
			}
		}
		/// <summary>
		/// Switches to the home state only from CStateGame, so a second call after the switch does
		/// nothing; it also passes the localized kick reason to the lobby.
		/// </summary>
		void BackToHome() {
			if (StateMachine.GetCurrentStateName() == "CStateGame") {
				
				StateMachine.ChangeState("CStateHome", false);

				Singleton<LobbyManager>.GetInstance ().SetBackReason (GameManager.GetLocalizedText (_sKnickReason));
			}
		}
		/// <summary>
		/// Applies a started spin. It stores the server chips, clears the reply deadline, stops
		/// effects, takes bet, win and auto count from the message, charges the stake locally and
		/// starts the reels with the result. Timestamps from replayed messages are not kept, so
		/// LastServerTimestamp keeps the table's own value.
		/// </summary>
		void OnGameStart(SuperDragonDeluxeProto.SC_SUBS_GAME_START msg, bool isReplay){

            m_PlayerInfoScp.StoreServerChips(msg.curJetton);
            _lFreeGameTotalWin = 0;
			_fLocalResendOrRecetStartTime = -1f;
			if (!isReplay) {
				_lLastServerTimestamp = msg.timestamp;
			}

			StopAllEffects ();

			_iBetCount = msg.iBet/10.0f;
			_iLineCount = 1;
			// The win score is divided by 100 before it goes to the reels; the special win text
			// below divides by RoomType as well.
			_lCurTotalWin = msg.iTotalWinScore /  100;

			m_GameTextScp.SetTotalWin(0);
			SetGameStatus (Evrolia.GameState.enGameState_In_CommonGame);

			m_GameTextScp.SetTotalBet(Convert.ToInt64(_iBetCount * _iLineCount));
			// Stake example: bet 2.5, 1 line and room type 2 takes 5 chips.
			m_PlayerInfoScp.ReduceChips(Convert.ToInt64(_iBetCount * _iLineCount * RoomType));

			int[][] tempSymbolArry = BuildSymbolArray (msg.iLineBolck);

			m_ScrollWhirlScp.SetWheelFreeGameData(tempSymbolArry);
			m_ScrollWhirlScp.SetWheelBaseGameData(msg.winPayLineInfo,_lCurTotalWin, msg.winType);
            m_ScrollWhirlScp.StartWhirl(msg.timestamp);

			if (m_GameButtonScp != null)
			{
				m_GameButtonScp.SetHoldButtonsDisable(null);
			}
			if (m_GameButtonScpV != null)
			{
				m_GameButtonScpV.SetHoldButtonsDisable(null);
			}
			SetAutoTimes (msg.autoTimes);

			// A paused auto run is shown as off even though its count remains.
			m_GameButtonScp.SetAutoSpin(_bIsAuto && !_bIsAutoPasume, msg.autoTimes, true);
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.SetAutoSpin(_bIsAuto && !_bIsAutoPasume, msg.autoTimes, true);

			m_GameTextScp.SetGameUniqueId(msg.periode.ToString());

			if (msg.winPayLineInfo != null) {
				StringBuilder sb = new StringBuilder ();

				// Text is written only for a win type above 0; for win type 0 the special win text
				// is set to empty.
				if (msg.winType > 0) {
					
					sb.AppendFormat ("Periode : {0} \n",msg.periode);
					sb.Append (GetWinDescription (msg.winPayLineInfo, msg.winType) + "\n");
					sb.AppendFormat ("Bet amount: {0} \n", _iBetCount);
					// The odds lookup uses winType - 1, so win type 3 reads _oddsCache[2]; the win
					// total is divided by room type and by 100.
					sb.AppendFormat ("Odds : {0} \n", _oddsCache [msg.winType - 1].odds);
					sb.AppendFormat ("Win total {0} \n",oj.bhsx( msg.iTotalWinScore/RoomType/ 100.0));
					sb.Append ("......................................\n");
				}

				m_GameTextScp.SetSpecialWinText(sb.ToString ());
			}
		}

		/// <summary>
		/// Turns the server's column lists into a 3x3 grid indexed [row][col]. Zero symbols outside
		/// the middle column are replaced by a random value from 1 to 3, since Random.Range
		/// excludes the upper bound for ints; the middle column keeps its zeros. Null input gives
		/// null.
		/// </summary>
		int[][] BuildSymbolArray(SuperDragonDeluxeProto.SymbolList[] symbolLists) {
			if (symbolLists == null)
				return null;

			int[][] symbols = new int[][] { new int[3], new int[3], new int[3] };
			for (int col = 0; col < symbolLists.Length; col++) {
				for (int row = 0; row < symbolLists[col].Symbol.Length; row++) {
					if (col != 1 && symbolLists[col].Symbol[row] == 0)
						symbols[row][col] = UnityEngine.Random.Range(1, 4);
					else
						symbols[row][col] = symbolLists[col].Symbol[row];
				}
			}
			return symbols;
		}

		/// <summary>
		/// Builds the log text: one name for each pay-line symbol, then the win type name. Unknown
		/// values add empty text.
		/// </summary>
		private string GetWinDescription(int[] payLine , int winType){
			StringBuilder desc = new StringBuilder ();

			if (payLine != null) {
				for (int i = 0; i < payLine.Length; i++) {
					desc.Append (GetDragonName (payLine [i]));
				}
			}

			desc.Append ("\nWinType: ");
			desc.Append (GetWinTypeName (winType));

			return desc.ToString ();
		}
		/// <summary>
		/// Maps a symbol value to its label with a trailing space; unknown values give an empty
		/// string.
		/// </summary>
		private string GetDragonName(int symbol) {
			string to = string.Empty;
			switch ((SuperDragonDeluxeProto.enDragon)symbol) {
			case SuperDragonDeluxeProto.enDragon.enDragon_EMPTY: {
					to = "None ";
					break;
				}

			case SuperDragonDeluxeProto.enDragon.enDragon_BLUE: {
					to = "Blue ";
					break;
				}
			case SuperDragonDeluxeProto.enDragon.enDragon_BLACK: {
					to = "Black ";
					break;
				}
			case SuperDragonDeluxeProto.enDragon.enDragon_RED: {
					to = "Red ";
					break;
				}
			case SuperDragonDeluxeProto.enDragon.enDragon_GOLD: {
					to = "Gold ";
					break;
				}

			default: {
					break;
				}
			}
			return to;
		}

		/// <summary>
		/// Same pattern for win types, with an empty string for values not listed.
		/// </summary>
		private string GetWinTypeName(int winType) {
			string to = string.Empty;
			switch ((SuperDragonDeluxeProto.enWinSuperDragonDeluxeType)winType) {
			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_NONE: {
					to = "None ";
					break;
				}

			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_BLUE: {
					to = "Blue ";
					break;
				}
			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_BLACK: {
					to = "Black ";
					break;
				}
			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_RED: {
					to = "Red ";
					break;
				}
			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_ANY: {
					to = "Any ";
					break;
				}
			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD: {
					to = "Gold ";
					break;
				}
			case SuperDragonDeluxeProto.enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD1_ANY: {
					to = "Gold+Any ";
					break;
				}
			default: {
					break;
				}
			}

			return to;
		}

		/// <summary>
		/// 当中奖的时候
		/// </summary>
		/// <param name="winScore"></param>
		internal void OnScrollWin(long winScore, long totalWin) {

			// Called when a spin's result is shown. It first forces hold requests for reels 0 to
			// 2; force bypasses the spinning check but not the seat check. It then shows the win
			// divided by room type and marks the reels idle. In common game it also schedules the
			// next auto spin and syncs chips when something was won. A deferred server kick is
			// carried out here in every state.
			m_GameTextScp.KillTweens();

			//停止滚动信号灯
			SendHoldReel(0, true);
			SendHoldReel(1, true);
			SendHoldReel(2, true);

			long tempWinScore = winScore;
			if (m_GameButtonScp != null) {
				m_GameButtonScp.SetHoldButtonsDisable(null);
			}
			if (m_GameButtonScpV != null) {
				m_GameButtonScpV.SetHoldButtonsDisable(null);
			}


			//中奖飘数字
			if (winScore > 0)
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(SFXSDDeluxe.SDDELUXE_BET_WIN));
			
			// The win is shown per room type: 300 in room type 2 gives 150 before it passes
			// through oj.bhsx.
			m_GameTextScp.AnimateTotalWin(oj.bhsx(tempWinScore/RoomType), 0f, false);
			IsSpinning = false;

			if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame) {

				ScheduleNextAuto(false);

				m_GameButtonScp.SetAutoSpin(_bIsAuto, _iAutoTimes, false);
				if (m_GameButtonScpV != null)
					m_GameButtonScpV.SetAutoSpin(_bIsAuto, _iAutoTimes, false);

				if (m_PlayerInfoScp != null && tempWinScore > 0) {
					
					m_PlayerInfoScp.SyncChipsFromServer(true);
				}

				if (_bKnickFromServerForGetoutAfterScroll) {
					BackToHome ();
				}
			} else {

				if (_bKnickFromServerForGetoutAfterScroll) {
					BackToHome ();
				}
			}
		}

		/// <summary>
		/// While the reels are idle, a reel click starts a spin and locks the spin buttons;
		/// otherwise it asks to hold that reel. Returns whether a request was handed off.
		/// </summary>
		internal bool OnReelClick(int reel){
			
			bool to = false;

			if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.None) {

				if (SendGameStart ()) {
					to = true;
					if (m_SpinButton != null)
						m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
					if (m_SpinButtonV != null)
						m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
				}
			}
			else {
				to = SendHoldReel(reel);
			}

			return to;
		}
		/// <summary>
		/// Hold replies that arrive after the spin has ended are ignored; otherwise the listed
		/// reels stop and their hold buttons are disabled.
		/// </summary>
		void OnHoldReel(SuperDragonDeluxeProto.SC_SUBS_HOLD_REEL msg){

			if (!IsSpinning)
				return;
			if(m_ScrollWhirlScp != null)
				m_ScrollWhirlScp.StopScroll(msg.haveHoldReel);

			if(m_GameButtonScp != null)
				m_GameButtonScp.SetHoldButtonsDisable(msg.haveHoldReel);
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.SetHoldButtonsDisable(msg.haveHoldReel);
			
		}

		/// <summary>
		/// Needs this account to be the player; without force it also needs the reels spinning.
		/// Unlike the other senders, it does not bump LogicSeq.
		/// </summary>
		internal bool SendHoldReel(int reel, bool force = false){

			bool to = false;

			if ((!IsSpinning && !force) || !IsMyPlayNow) {
				return to;
			}

			SuperDragonDeluxeProto.CS_SUBS_HOLD_REEL temP = new SuperDragonDeluxeProto.CS_SUBS_HOLD_REEL ();
			temP.reel = reel;
			string s = JsonUtility.ToJson (temP);
			int subcmd = (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_HOLD_REEL;
			PageManager.bbb (CommandId.CMD_GAME_MESSAGE, GameId, subcmd, s);
			to = true;
			return to;
		}
		/// <summary>
		/// Only game start, bet change and hold reel replies carry a sequence to check; leave,
		/// auto-times and balance replies always pass.
		/// </summary>
		private bool NeedRevertGame(SuperDragonDeluxeEvent msg){

			bool to = false;

			switch (msg.subCmd) {

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_GAME_START: {
					to = CheckLogicSeq(msg.gameStart.logicSeq);
					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_BROAD_CHANGE_BET: {
					to = CheckLogicSeq(msg.changeBet.logicSeq);
					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_REFRESH_BALANCE: {

					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_HOLD_REEL: {
					to = CheckLogicSeq(msg.holdReel.logicSeq);
					break;
				}

			}
			return to;
		}

		/// <summary>
		/// Accepts a reply whose sequence is LogicSeq, LogicSeq + 1 or LogicSeq + 2, and adopts it.
		/// With LogicSeq 5, replies 5, 6 and 7 pass. A 4 or an 8 sets LogicSeq to -1, sets the
		/// reconnect time to now plus 2 seconds and calls Reconnect, and the caller drops the
		/// reply.
		/// </summary>
		bool CheckLogicSeq(int seq){
			
			Debug.LogError ("ISEQ:" + seq + ":" + LogicSeq);
			if (LogicSeq != seq && LogicSeq != seq - 1 && LogicSeq != seq - 2) {
				
				Debug.LogError ("ProcessNeedRevertGame:" + seq + ":" + LogicSeq);
				LogicSeq = -1;
				NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2f);
				NetWorkManager.Reconnect();
				
				return true;
			}

			LogicSeq = seq;
			return false;
		}

		/// <summary>
		/// Routes a decoded reply to its handler by sub-command; isReplay only matters for game
		/// start. Unknown sub-commands are ignored.
		/// </summary>
		void ProcessMessage(SuperDragonDeluxeEvent msg, bool isReplay) {
			switch (msg.subCmd) {
			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_GAME_START:
				{
					OnGameStart(msg.gameStart, isReplay);
					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_LEAVE:
				{
					OnPlayerLeave(msg.leave);
					break;
				}
			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_BROAD_CHANGE_BET:
				{
					OnChangeBet(msg.changeBet);
					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_SET_AUTO_TIMES:
				{
					OnSetAutoTimes(msg.setAutoTimes);

					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_REFRESH_BALANCE:
				{
					OnRefreshBalance(msg.refreshBalance);

					break;
				}

			case (int)SuperDragonDeluxeProto.SuperDragonDeluxeSubCmd.SUBS_HOLD_REEL:
				{
					OnHoldReel(msg.holdReel);
					break;
				}
			}
		}
		#endregion

		#region scrollWhirl
		/// <summary>
		/// 当滚动过程中，当结束滚动之后
		/// </summary>
		/// <param name="status"></param>
		void OnScrollStatusChange(UIGame20ScrollWhirlScp.ScrollWhirlStatus status)
		{
			// Keeps IsSpinning and the spin button look in step with the reels: None is idle,
			// while Scrolling and Settlement count as spinning. ScrollEnd changes nothing here.
			if (status == UIGame20ScrollWhirlScp.ScrollWhirlStatus.None)
			{
				IsSpinning = false;
				if (m_SpinButton != null)
					m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.Defalut);
				if (m_SpinButtonV != null)
					m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.Defalut);

			}
			else if (status == UIGame20ScrollWhirlScp.ScrollWhirlStatus.Scrolling)
			{
				IsSpinning = true;
				if (m_SpinButton != null)
					m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopScroll);
				if (m_SpinButtonV != null)
					m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopScroll);

			}
			else if (status == UIGame20ScrollWhirlScp.ScrollWhirlStatus.Settlement)
			{
				IsSpinning = true;
				if (m_SpinButton != null)
					m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopSettlement);
				if (m_SpinButtonV != null)
					m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.StopSettlement);

			}

		}

		/// <summary>
		/// Stops effects and returns to the common game view without touching bet, auto or seat
		/// state.
		/// </summary>
		internal void ResetGame(){
			
			StopAllEffects ();
			SetGameStatus(Evrolia.GameState.enGameState_In_CommonGame);
		}

		/// <summary>
		/// Undoes every subscription made in MyStart and clears the instance. It unsubscribes from
		/// the notifier only when GetInstanceWithoutCreate returns one.
		/// </summary>
		void OnDestroy(){

			if (m_WhrilScp != null) {
				m_WhrilScp.onWhirlChange -= OnWhirlChanged;
			}

			if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate ()) {
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate ().Unsubscribe (9, new SlotEventHandler(OnGameMessage));
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate ().Unsubscribe (14, new SlotEventHandler(OnRoomInfoUpdate));
			}


			_gTuichuBox = null;

			_instance = null;

			if(m_ScrollWhirlScp!=null)
			{
				m_ScrollWhirlScp.onScrollStatusChangeEvent -= OnScrollStatusChange;
				m_ScrollWhirlScp.onScrollWinEvent -= OnScrollWin;
				m_ScrollWhirlScp.onPlayScrollAniEvent -= PlayCellEffectAni;
				m_ScrollWhirlScp.onPlaySound -= PlaySound;
				m_ScrollWhirlScp.onStopSound -= StopSound;

				m_ScrollWhirlScp.onStopFrameAniEvent -= StopFrameAni;
				m_ScrollWhirlScp.onBigWinAniPlay -= PlayBigWinAni;
				m_ScrollWhirlScp.onBigWinAniStop -= StopBigWinAni;
			}

			_sKnickReason = null;
		}


		/// <summary>
		/// 触碰到滚动的时候
		/// </summary>

		internal void OnSpinClick(){
			// What a spin button tap does depends on reel status. Idle in common game, with a
			// clickable button, it starts a spin. Scrolling requests holds on all three reels.
			// ScrollEnd does nothing. Settlement stops the frame animations and skips the win
			// show.
			if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.None 
				&& CurGameStatus == Evrolia.GameState.enGameState_In_CommonGame && m_SpinButton.CurrentButtonStatus != UIGame20SpinButton.ButtonStatus.CanNotClick) {
				
				if (SendGameStart ()) {
					m_SpinButton.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
					if (m_SpinButtonV != null)
						m_SpinButtonV.ChangeButtonStatus(UIGame20SpinButton.ButtonStatus.CanNotClick);
				}
					
			} else if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.Scrolling) {

				SendHoldReel (0);
				SendHoldReel (1);
				SendHoldReel (2);
			} else if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.ScrollEnd) {
			} else if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.Settlement) {
				
				if (m_FrameAniScp != null)
					m_FrameAniScp.StopAllAni();
				if (m_FrameAniScpV != null)
					m_FrameAniScpV.StopAllAni();

				if (m_ScrollWhirlScp != null) {
					m_ScrollWhirlScp.SkipWinShow();
				}
			}
		}

		/// <summary>
		/// A long press starts a spin at once. Later spins follow through ScheduleNextAuto and
		/// Update for as long as the button stays in LongStatus. Ignored outside common game.
		/// </summary>
		internal void OnSpinButtonStatusChange(UIGame20SpinButton.ClickStatus status) {
			if (_curGameStatus == Evrolia.GameState.enGameState_In_CommonGame) {
				if (m_SpinButton != null)
					m_SpinButton.SetButtonAction(status);
				if (m_SpinButtonV != null)
					m_SpinButtonV.SetButtonAction(status);

				if (status == UIGame20SpinButton.ClickStatus.LongStatus)
					SendGameStart ();
			}
		}
		#endregion

		#region FreeGame
		/// <summary>
		/// Stops the coroutines held in the free game fields, kills text tweens, resets reel tweens
		/// and stops the frame animations on both sets. Each coroutine field is set to null so it
		/// is not stopped twice.
		/// </summary>
		void StopAllEffects(){

			if (_freeGameTriggerCor != null) {

				StopCoroutine (_freeGameTriggerCor);
			}
			_freeGameTriggerCor = null;

			if (_freeGameShowLianhuaCor != null) {
				StopCoroutine (_freeGameShowLianhuaCor);
			}
			_freeGameShowLianhuaCor = null;



			if (_freeGameWinCor != null) {
				StopCoroutine (_freeGameWinCor);
			}
			_freeGameWinCor = null;



			if (m_GameTextScp != null)
				m_GameTextScp.KillTweens();
			
			if (m_ScrollWhirlScp != null) {
				m_ScrollWhirlScp.ScrollResetTweenClick();
			}

			if (m_FrameAniScp != null) {
				
				m_FrameAniScp.StopAllAni();
			}

			if (m_FrameAniScpV != null)
				m_FrameAniScpV.StopAllAni();
		}

		#endregion


		#region rule

		/// <summary>
		/// Reuses the rule page if one is open; otherwise it creates the page through
		/// PageManager.baw and passes the cached odds to kxu.
		/// </summary>
		internal void ShowRule(){
			
			if (m_RuleRoot != null) {
			
				m_RuleRoot.SetActive (true);
			} else {
				
				m_RuleRoot = PageManager.baw (PageManager.vm, mr.a.SuperDragonDeluxe.ToString ());

				if (m_RuleRoot != null) {

					UIGame20RulePage script = m_RuleRoot.GetComponent<UIGame20RulePage> ();

					if (script != null) {

						script.kxu(_oddsCache);
					}
				}
			}
		}

		/// <summary>
		/// Closes the page and forgets it, so the next ShowRule builds a fresh page with the
		/// current odds.
		/// </summary>
		internal void HideRule(){
			if (m_RuleRoot != null) {
				PageManager.bas (PageManager.vm);
				m_RuleRoot = null;
			}
		}
		#endregion

		#region cost point
		/// <summary>
		/// Plays the wild sound only for integer text from 0 to 4 inclusive; anything else stays
		/// silent.
		/// </summary>
		internal void PlayWildSound(string value) {
			int tempNum = -1;

			if (int.TryParse (value, out tempNum)) {
				if (0 <= tempNum && tempNum <= 4)
					Singleton<SoundManager>.GetInstance ().playSoundBasedOnVolume (
						Singleton<LocManager>.GetInstance ().GetSDDeluxeSound (SFXSDDeluxe.SDDELUXE_WIN_WILD)
					);
			}
		}


		#endregion

		/// ////////////////////////
		/// <summary>
		/// 玩家连线的时候回来了
		/// </summary>
		private void RestoreCommonGameShow(string sceneInfo) {

			// Restores a reconnect in the middle of a shown result: the remaining auto count from
			// sceneInfo is applied, and the run resumes after the normal delay.
			SuperDragonDeluxeProto.CommonGame_Show_Scene tempInfo = JsonUtility.FromJson<SuperDragonDeluxeProto.CommonGame_Show_Scene> (sceneInfo);

			SetAutoTimes (tempInfo.remaindAutoTimes);
			ResumeAuto (false);

			m_GameButtonScp.SetAutoSpin(_bIsAuto, tempInfo.remaindAutoTimes, false);
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.SetAutoSpin(_bIsAuto, tempInfo.remaindAutoTimes, false);
		}

		/// <summary>
		/// Plays a cell animation on the main animator only and reports whether it started; returns
		/// false when no animator is assigned.
		/// </summary>
		internal bool PlayCellEffectAni(int index, UIGame20FrameAnimation.FrameAniType aniType) {

			if (m_FrameAniScp != null)
				return m_FrameAniScp.PlayFrameAni(index, aniType);
			return false;
		}

		internal bool PlayCellEffectAniV(int index, UIGame20FrameAnimation.FrameAniType aniType) {

			if (m_FrameAniScpV != null)
				return m_FrameAniScpV.PlayFrameAni(index, aniType);
			return false;
		}

		/// <summary>
		/// Looping sounds go through playHarmonyAudio, and one-shots through
		/// playSoundBasedOnVolume.
		/// </summary>
		internal void PlaySound(SFXSDDeluxe sound, bool loop) {

			if (loop)
				Singleton<SoundManager>.GetInstance().playHarmonyAudio(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(sound));
			else
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(sound));
		}

		internal void StopSound(SFXSDDeluxe sound, bool loop) {
			Singleton<SoundManager>.GetInstance().StopSound(Singleton<LocManager>.GetInstance().GetSDDeluxeSound(sound));
		}

		/// <summary>
		/// The bet may change only for the seated player, in Init or common game, with the reels
		/// idle.
		/// </summary>
		internal bool CanChangeBet() {
			bool to = false;

			if (!IsMyPlayNow)
			{
				return false;
			}

			if (CurGameStatus == Evrolia.GameState.enGameState_Init || CurGameStatus == Evrolia.GameState.enGameState_In_CommonGame)
			{
				if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.None)
				{
					to = true;
				}
			}

			return to;
		}

		/// <summary>
		/// Local fast-forward. While Scrolling it stops all reels without a server request; at
		/// ScrollEnd it resets the board; during Settlement it skips the win show.
		/// </summary>
		internal void QuickStop(){
			if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.Scrolling)
			{
				if (m_ScrollWhirlScp != null)
				{
					m_ScrollWhirlScp.StopScroll(new int[] { 0, 1, 2 });
				}
			}
			else if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.ScrollEnd)
			{
				if (m_ScrollWhirlScp != null)
				{
					m_ScrollWhirlScp.ResetBoardState();
				}
			}
			else if (m_ScrollWhirlScp.GetWhirlStatus() == UIGame20ScrollWhirlScp.ScrollWhirlStatus.Settlement)
			{
				if (m_FrameAniScp != null)
					m_FrameAniScp.StopAllAni();
				if (m_FrameAniScpV != null)
					m_FrameAniScpV.StopAllAni();
				if (m_ScrollWhirlScp != null)
				{
					m_ScrollWhirlScp.SkipWinShow();
				}
			}
		}


		internal void StopFrameAni() {

			if (m_FrameAniScp != null) {

				m_FrameAniScp.StopAllAni();
			}

			if (m_FrameAniScpV != null)
				m_FrameAniScpV.StopAllAni();
		}

		internal void PlaySettlementAni() {

			if (m_FrameAniScp != null) {

				m_FrameAniScp.PlayCoinRain();
			}

			if (m_FrameAniScpV != null)
				m_FrameAniScpV.PlayCoinRain();
		}

		internal void StopSettlementAni() {

			if (m_FrameAniScp != null) {
				
				m_FrameAniScp.StopCoinRain();
			}

			if (m_FrameAniScpV != null)
				m_FrameAniScpV.StopCoinRain();
		}

		internal void PlayBigWinAni(){
			
			if (m_FrameAniScp != null) {

				m_FrameAniScp.PlayFireworks();
			}

			if (m_FrameAniScpV != null)
				m_FrameAniScpV.PlayFireworks();
		}

		internal void StopBigWinAni() {

			if (m_FrameAniScp != null) {

				m_FrameAniScp.StopFireworks();
			}

			if (m_FrameAniScpV != null)
				m_FrameAniScpV.StopFireworks();
		}


		#region auto

		/// <summary>
		/// Stops scheduling without changing the count, so ResumeAuto can continue the run.
		/// </summary>
		void PauseAuto(){
			_bIsAutoPasume = true;
			_fAutoNextTime = -1;
		}
		void ResumeAuto(bool immediately) {

			_bIsAutoPasume = false;

			ScheduleNextAuto (immediately);
		}
		internal void SendFreeGame(){
			if (!_bIsMyPlayNow)
				return;
			Debug.Log ("send free game + " + IsSpinning + " " + _iFreeTimes);
			if (IsSpinning) {
				return;
			}

			if (_iFreeTimes <= 0)
				return;
		}

		/// <summary>
		/// A count of 0 or below switches auto off and stores 0; a positive count switches it on.
		/// </summary>
		void SetAutoTimes(int autoTimes){

			if (autoTimes <= 0) {
				_bIsAuto = false;
				_iAutoTimes = 0;
			} else {
				_bIsAuto = true;
				_iAutoTimes = autoTimes;
				Debug.Log (mr.bed (4, "change auto bool to true" + _iAutoTimes));
			}
		}

		/// <summary>
		/// Schedules unless auto is paused, and a long-pressed spin button overrides the pause.
		/// With immediately it uses now, otherwise now plus oj.bvv. The timer is set even without
		/// auto or a long press, but Update only fires it when one of them holds.
		/// </summary>
		void ScheduleNextAuto(bool immediately){
			bool temp = false;
			if (_bIsAutoPasume)
				temp = false;
			else
				temp = true;

			if(m_SpinButton != null && m_SpinButton.CurrentClickStatus == UIGame20SpinButton.ClickStatus.LongStatus)
			{
				temp = true;
			}

			if (temp) {
				if (immediately)
					_fAutoNextTime = Time.realtimeSinceStartup;
				else
					_fAutoNextTime = Time.realtimeSinceStartup + oj.bvv;
			} else {
				_fAutoNextTime = -1;
			}
		}

		/// <summary>
		/// The first press during an unpaused run with spins left pauses it and shows auto as off;
		/// otherwise the press only disables the bet buttons.
		/// </summary>
		internal void OnAutoStopClick(){
			if (!_bIsAutoPasume && _iAutoTimes != 0) {
				PauseAuto();
				m_GameButtonScp.SetAutoSpin(false, _iAutoTimes, false);
				if (m_GameButtonScpV != null)
					m_GameButtonScpV.SetAutoSpin(false, _iAutoTimes, false);
			} else {

				m_GameButtonScp.DisableBetButtons();
				if (m_GameButtonScpV != null)
					m_GameButtonScpV.DisableBetButtons();
			}
		}

		#endregion
		internal void BackToLobby()
		{
			Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_SDDeluxe);
			PageManager.bax(PageManager.sm, false);

			ClientProto.CS_CMD_ROOM_BACKLOBBY req = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
			req.cmd = 32;
			string str_body = JsonUtility.ToJson(req);
			NetWorkManager.Send(str_body , false);
		}

		/// <summary>
		/// Works as a toggle: a second call closes the open dialog. The OK/Cancel result goes to
		/// OnQuitBoxResult.
		/// </summary>
		internal void ShowQuitBox(){
			if (_gTuichuBox != null) {
				PageManager.bas (PageManager.zt());
				_gTuichuBox = null;
				return;
			} else {
				
				_gTuichuBox = PageManager.bax (PageManager.zt(), false);

				UIMessageBoxPage script = _gTuichuBox.GetComponent<UIMessageBoxPage> ();
				if (script != null) {
					script.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_NOTICE_TITLE), 
						Singleton<LocManager>.GetInstance ().GetText (LocKey.KEY_BACKPAGE_BACK_MAKESURE), new OnSelected(OnQuitBoxResult));
				}
			}
		}

		/// <summary>
		/// OK leaves for the lobby and keeps the dialog reference. Cancel closes the dialog and
		/// clears the reference, so Escape can open it again.
		/// </summary>
		void OnQuitBoxResult(MessageBoxResult result)
		{
			if (result == MessageBoxResult.OK)
				BackToLobby ();
			else {
				PageManager.bas (PageManager.zt());
				_gTuichuBox = null;
			}
		}

		internal void ShowTips(string message) {

			GameObject tip = PageManager.bax(PageManager.zx(), false);
			if (tip != null) {

				UITipsPage script = tip.GetComponent<UITipsPage>();
				if (script != null) {
					script.SetContent(message, 1f);
				}

			}
		}

		/// <summary>
		/// Only the widget set matching the new direction refreshes its music button: Horizontal
		/// refreshes the main set, Vertical the V set.
		/// </summary>
		private void OnWhirlChanged(UIWhirlScp.EN_WhirlForward direction){
            if (direction == UIWhirlScp.EN_WhirlForward.Horizontal)
            {
                if (m_GameButtonScp != null)
                {
                    m_GameButtonScp.UpdateMusicButton(!GameUIHelper.IsMusicEnabled());
                }
            }
            else if(direction == UIWhirlScp.EN_WhirlForward.Vertical)
            {
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.UpdateMusicButton(!GameUIHelper.IsMusicEnabled());
                }
        	}
        }

		/// <summary>
		/// Switches every seat-dependent view between player and viewer. A player gets the chips,
		/// bet and free game roots and normal spin buttons; a viewer gets the view roots and gray
		/// spin buttons. Bank state follows on both button sets.
		/// </summary>
		internal void SetIsMyPlayNow(bool isMyPlayNow)
		{
			_bIsMyPlayNow = isMyPlayNow;
			if (m_PlayerInfoScp != null)
				m_PlayerInfoScp.SetChipsVisible(_bIsMyPlayNow);
			if (m_PlayerHaveMainGameBetRoot != null)
				m_PlayerHaveMainGameBetRoot.SetActive(_bIsMyPlayNow);
			if (m_PlayerHaveMainGameBetRootV != null)
				m_PlayerHaveMainGameBetRootV.SetActive(_bIsMyPlayNow);

			if (m_PlayerHaveFreeGameRoot != null)
				m_PlayerHaveFreeGameRoot.SetActive(_bIsMyPlayNow);
			if (m_PlayerHaveFreeGameRootV != null)
				m_PlayerHaveFreeGameRootV.SetActive(_bIsMyPlayNow);

			if (m_ViewRootGo != null)
				m_ViewRootGo.SetActive(!_bIsMyPlayNow);
			if (m_ViewRootGoV != null)
				m_ViewRootGoV.SetActive(!_bIsMyPlayNow);

			if (m_GameButtonScp != null)
			{
				if (isMyPlayNow)
				{
					m_GameButtonScp.SpinButtonNormal();
					if (m_GameButtonScpV != null)
						m_GameButtonScpV.SpinButtonNormal();
				}
				else
				{
					m_GameButtonScp.SpinButtonGray();
					if (m_GameButtonScpV != null)
						m_GameButtonScpV.SpinButtonGray();
				}

				m_GameButtonScp.SetBankState(isMyPlayNow);
			}
			if (m_GameButtonScpV != null)
				m_GameButtonScpV.SetBankState(isMyPlayNow);
		}
	}
}
