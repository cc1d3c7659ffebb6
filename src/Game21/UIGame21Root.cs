/*
 * Runs one slot-style game screen: it rebuilds its state from the room-enter snapshot, turns
 * server sub-messages into board, button and UI updates, and sends spin and bet requests. Outgoing
 * requests raise a local logic sequence. Start, bet-change and balance messages whose sequence is
 * too far from it start a reconnect instead of being dispatched. Each round keeps "current" and
 * "will" level and symbol counters. A start message loads the server's targets into the will
 * fields. When the drop animation reports it is done, they are copied into the current fields,
 * either directly or after a level-change or free-game coroutine. During free games, a timer
 * polled in Update requests each next spin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BirdsPartyProto;
using GameState = Evrolia.GameState;
using PlayerState = Evrolia.PlayerState;
using ClientProto;
using UnityEngine;
using UnityEngine.UI;

namespace Game21
{
	/// <summary>
	/// A single live instance is expected: Awake stores it in the static Instance, which
	/// GetInstance returns to other code.
	/// </summary>
	internal class UIGame21Root : MonoBehaviour
	{
		/// <summary>
		/// Event ids given to GlobalEventNotify; MyStart subscribes and OnDestroy unsubscribes with
		/// the same values, so they must stay in step.
		/// </summary>
		private const int kEventLogicMessage = 9;
		private const int kEventRoomEnter = 14;
		/// <summary>
		/// Sub-command ids written into outgoing game messages: a normal spin, a free-game spin,
		/// and a bet change.
		/// </summary>
		private const int kSubCmdGameStart = 1;
		private const int kSubCmdSmallGameStart = 2;
		private const int kSubCmdChangeBet = 10;
		/// <summary>
		/// Written into the cmd field of the back-to-lobby packet in BackToLobby.
		/// </summary>
		private const int kCmdRoomBackLobby = 32;

		/// <summary>
		/// Symbol ids from the server; -1 until the first start message. _curGameSymbol is passed
		/// to StartSymbolDrop, and WillGameChange copies the will value into it.
		/// </summary>
		private int _curGameSymbol = -1;
		private int _willGameSymbol = -1;
		/// <summary>
		/// Read by buttons, autoplay, bet changes and CalLevelChangeData, so ChangeGameStatus must
		/// run before code that depends on the mode.
		/// </summary>
		private GameState _curGameStatus = GameState.enGameState_Init;
		/// <summary>
		/// True when the first room member's id equals the logged-in account id; gates every
		/// outgoing request and the visibility of the spin buttons.
		/// </summary>
		private bool _bIsPlayByMyself = true;
		/// <summary>
		/// Raw reason text from a leave message; LeaveRoomForPlayerAfterDone localizes it as the
		/// lobby's back reason.
		/// </summary>
		private string _sKnickReason = String.Empty;

		/// <summary>
		/// Optional; every use checks it for null.
		/// </summary>
		[SerializeField] private UIWhirlScp m_WhrilScp;
		
		[Header("Scripts")]
		[SerializeField] private UIGame21ForUI m_UIScp;
		[SerializeField] private UIGame21PlayerInfo m_PlayerInfoScp;
		[SerializeField] private UIGame21MidSprite m_MidSpriteScp;
		[SerializeField] private UIGame21SpinButton m_SpinButtonScp;
		/// <summary>
		/// Second spin button kept in the same status as m_SpinButtonScp. Only m_SpinButtonScp's
		/// click status is read for long-press autoplay.
		/// </summary>
		[SerializeField] private UIGame21SpinButton m_SpinButtonScpV;

		#region MonoInterface

		private void Awake()
		{
			UIGame21Root.Instance = this;
		}

		private void Start()
		{
			MyStart();
		}

		/// <summary>
		/// _fAutoNextTime holds a Time.time deadline, and -1 means disarmed. It is reset before
		/// acting so each arming fires once. In a free game the next free spin is requested;
		/// otherwise a spin is sent only while the main button is still held in long-press status.
		/// </summary>
		private void Update()
		{
			if (this._fAutoNextTime != -1 && this._fAutoNextTime < Time.time)
			{
				this._fAutoNextTime = -1;
				if (this._curGameStatus == GameState.enGameState_In_SmallGame)
				{
					AutoNextGameStart();
				}
				else if (m_SpinButtonScp.GetButtonClickStatus() == UIGame21SpinButton.EnClickStatus.LongStatus)
				{
					SendGameStartReq();
				}
			}
		}

		/// <summary>
		/// Detaches every handler MyStart attached. GlobalEventNotify is fetched with
		/// GetInstanceWithoutCreate, and the unsubscribe is skipped when that returns null.
		/// </summary>
		private void OnDestroy()
		{	
			m_MidSpriteScp.onDropOver -= this.OnDropOver;
			m_MidSpriteScp.onSpriteExplosion -= this.OnSpriteExplosion;
			m_MidSpriteScp.onDropStatusChange -= this.OnDropStatusChange;
			
			m_SpinButtonScp.onSortClick -= this.OnSpinButtonClicked;
			m_SpinButtonScp.onLongClick -= this.OnSpinButtonLongClicked;
			m_SpinButtonScpV.onSortClick -= this.OnSpinButtonClicked;
			m_SpinButtonScpV.onLongClick -= this.OnSpinButtonLongClicked;

			m_UIScp.onBackEvent -= this.OnBackButton;
			m_UIScp.onBetChangeByMenuEvent -= this.OnBetChangeByMenu;
			m_UIScp.onBetChangeBySideBtnEvent -= this.OnBetChangeBySideBtn;

			if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
			{
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(kEventLogicMessage,
						OnGetGameMessage);
				Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(kEventRoomEnter,
						OnRoomEnter);
			}

			if (m_WhrilScp != null)
				m_WhrilScp.onWhirlChange -= OnWheelOpening;
		}

		#endregion

		#region process

		/// <summary>
		/// Level-up sequence after a drop. Buttons are locked, explosion and level tweens run, then
		/// the will values are committed. ChangeGameStatus is re-applied with the same status so
		/// the UI and looping music follow the new level.
		/// </summary>
		private IEnumerator LevelChangeAnim()
		{
			m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.CanNotClick);
			m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.CanNotClick);

			yield return new WaitForSeconds(GameConfig.kGameOverRiseDelayTime);
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
				Singleton<LocManager>.GetInstance().GetBirdsPartySound(
					SFXBirdsparty.BIRDSPARTY_LEVEL_CHANGE));

			// BeginExplosion returns a per-column time, which is scaled by the column count of the
			// level being left. For example, 0.5 with 6 columns gives a 3-second tween.
			var fEndTime = m_MidSpriteScp.BeginExplosion();
			fEndTime = GameConfig.GetColumnCount(_curGameLevel) * fEndTime;
			yield return m_UIScp.LvlUpLevelWithTween(_curGameLevel, fEndTime);

			yield return m_UIScp.LvlChangeLevelWithTween(_curGameLevel, this._willGameLevel);

			// Commits the will level and counters; the leaf refresh and level info below read the
			// committed values.
			this.WillGameChange();
			this.ChangeGameStatus(this._curGameStatus);
			this.RefreshScatterAminEffect(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
			m_UIScp.RefreshLevelInfo(this._curGameSymbolCount, this._curGameSymbolTotal);
			if (this._willGameLevel == 1)
			{
				yield return m_MidSpriteScp.StartLeavesDrop();
			}

			RefresSpinButtonStatus(false);
			// The handle is cleared before FinishGame so FinishGame does not stop this coroutine.
			// When this runs nested inside the free-game coroutine, FinishGame stops that outer
			// coroutine, which has no steps left after this call.
			this._levelChangeCor = null;
			FinishGame();
		}

		/// <summary>
		/// Entry into free games after a round that won them. It plays the trigger animation and
		/// tweens the level display to the free-game slot, CURR_MAX_LEVEL + 1. It then commits the
		/// will values, switches to small-game status, and arms the timer for the first free spin.
		/// </summary>
		private IEnumerator FreeGameStart()
		{
			m_PlayerInfoScp.RefreshData(true);
			m_UIScp.SetTotalBetWithTween(0);
			(m_SpinButtonScp).gameObject.SetActive(false);
			(m_SpinButtonScpV).gameObject.SetActive(false);
			yield return new WaitForSeconds(GameConfig.kGameOverRiseDelayTime);
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
				Singleton<LocManager>.GetInstance().GetBirdsPartySound(
					SFXBirdsparty.BIRDSPARTY_WIN_FREE));

			// Tuple of first-symbol positions; both parts are forwarded to the bonus trigger
			// animation along with the free-game multiplier.
			var headBodyConfigDatas =
				m_MidSpriteScp.PeekFirstSymbolPositions();
			yield return m_UIScp.BonusGameTriggerAni(this._freeGameOverride,
				headBodyConfigDatas.Item1, headBodyConfigDatas.Item2);

			m_MidSpriteScp.ResetSpriteLayout();
			yield return m_UIScp.LvlChangeLevelWithTween(this._curGameLevel, GameConfig.CURR_MAX_LEVEL + 1);

			this.WillGameChange();
			this.ChangeGameStatus(GameState.enGameState_In_SmallGame);
			this.RefreshScatterAminEffect(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
			// The free-game counter is shown as 0 used out of 10, a fixed count rather than a
			// value from the server.
			m_UIScp.SetFreeGameContent(0, 10);
			this._curTotalWin = 0;
			// In small-game status this skips the button branch and only sets _fAutoNextTime to
			// now plus kSpinButtonStartDelayTime, so Update sends the first free spin.
			this.RefresSpinButtonStatus(false);
		}

		/// <summary>
		/// Ends free games: it shows the accumulated win and tweens the level display back from the
		/// free-game slot. It then applies any level gained and either runs the level-change
		/// animation or commits directly.
		/// </summary>
		private IEnumerator FreeGameOverAndRedrawBonusAnim()
		{
			yield return new WaitForSeconds(GameConfig.kGameOverRiseDelayTime);
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
				Singleton<LocManager>.GetInstance().GetBirdsPartySound(
					SFXBirdsparty.BIRDSPARTY_COIN_RAINING));

			yield return m_UIScp.TotalWinWithTween(this._curTotalWin);

			// The status is still small game here, so CalLevelChangeData only clamps the will
			// level to 1..CURR_MAX_LEVEL and skips the overflow carry.
			CalLevelChangeData(ref this._willGameLevel, ref this._willGameSymbolCount, this._willGameSymbolTotal);
			yield return m_UIScp.LvlChangeLevelWithTween(GameConfig.CURR_MAX_LEVEL + 1, this._curGameLevel);

			ChangeGameStatus(GameState.enGameState_In_CommonGame);
			RefreshScatterAminEffect(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);

			m_PlayerInfoScp.RefreshData(true);
			if (_curTotalWin > 0)
			{
				Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
					Singleton<LocManager>.GetInstance().GetBirdsPartySound(
						SFXBirdsparty.BIRDSPARTY_BET_ADD));
			}

			// Now that the status is common game, the same call carries a will count above its
			// total into extra levels, which can make the level differ below.
			CalLevelChangeData(ref this._willGameLevel, ref this._willGameSymbolCount, this._willGameSymbolTotal);
			if (_curGameLevel != _willGameLevel)
			{
				yield return LevelChangeAnim();
			}
			else
			{
				WillGameChange();
				RefreshScatterAminEffect(_curGameLevel, _curGameSymbolCount, _curGameSymbolTotal);
				m_UIScp.RefreshLevelInfo(this._willGameSymbolCount, this._willGameSymbolTotal);
				RefresSpinButtonStatus(false);
			}
		}

		#endregion

		/// <summary>
		/// Switches the local pages back to the room view, then sends the back-to-lobby command as
		/// JSON through NetWorkManager.
		/// </summary>
		internal void BackToLobby()
		{
			//回转
			Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_BirdParty);

			//显示房间页面
			PageManager.bax(PageManager.vo, false);

			ClientProto.CS_CMD_ROOM_BACKLOBBY cmd = new ClientProto.CS_CMD_ROOM_BACKLOBBY();
			cmd.cmd = kCmdRoomBackLobby;
			string sendBuffer = JsonUtility.ToJson(cmd);
			NetWorkManager.Send(sendBuffer, false);
		}

		#region button event

		/// <summary>
		/// A short click spins only when the board is idle, no free game is running, and the button
		/// is clickable. The buttons are locked only after SendGameStartReq accepts, so a refusal
		/// (not owner, chips short) leaves them usable.
		/// </summary>
		private void OnSpinButtonClicked()
		{
			if (m_MidSpriteScp.GetDropStatus() == UIGame21MidSprite.DropStatus.Default &&
				this._curGameStatus != GameState.enGameState_In_SmallGame &&
				this.m_SpinButtonScp.GetButtonStatus() != UIGame21SpinButton.EnButtonStatus.CanNotClick)
			{
				if (SendGameStartReq())
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
						Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_BUTTON_SPIN));
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.CanNotClick);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.CanNotClick);
				}
			}
		}

		/// <summary>
		/// Unlike a short click, this does not check drop or button status. Later spins in a held
		/// press come from Update through the timer armed by RefresSpinButtonStatus.
		/// </summary>
		private void OnSpinButtonLongClicked(UIGame21SpinButton.EnClickStatus type)
		{
			if (this._curGameStatus != GameState.enGameState_In_SmallGame)
			{
				if (type == UIGame21SpinButton.EnClickStatus.LongStatus)
				{
					SendGameStartReq();
				}
			}
		}

		private void OnBackButton()
		{
			this.OnBackToLobbyTask();
		}
		
		/// <summary>
		/// The index is range-checked against _iBetArray; IsBetChangeAllowed has already ensured
		/// the array is not null.
		/// </summary>
		private void OnBetChangeByMenu(int toBetValueIdx)
		{
			if (!this.IsBetChangeAllowed())
			{
				return;
			}

			if (toBetValueIdx < 0 || this._iBetArray.Length <= toBetValueIdx)
			{
				return;
			}

			this.SendBetChangeReq(toBetValueIdx);
		}

		/// <summary>
		/// Steps the bet one way or the other around _iBetArray with wrap-around. With bets {1,2,5}
		/// and current bet 5 (index 2), +1 gives 3, which wraps to 0. -1 from index 0 gives -1,
		/// which wraps to 2.
		/// </summary>
		private void OnBetChangeBySideBtn(int btnWay)
		{
			if (!this.IsBetChangeAllowed())
			{
				return;
			}

			var sBetId = this._curBetCount;
			var ii = 0;
			// When the current bet is not in the array, the loop ends with ii equal to Length, so
			// +1 lands on index 1 after wrapping and -1 on the last index.
			for (ii = 0; ii < this._iBetArray.Length; ii++)
			{
				if (sBetId == this._iBetArray[ii])
				{
					break;
				}
			}

			ii += btnWay;
			while (ii < 0)
			{
				ii += this._iBetArray.Length;
			}

			while (ii >= this._iBetArray.Length)
			{
				ii -= this._iBetArray.Length;
			}

			this.SendBetChangeReq(ii);
		}

		#endregion

		#region widget

		/// <summary>
		/// Converts the filled count into remaining symbols and then into a flat leaf-slot index.
		/// If CURR_MAX_LEVEL were 4, level 2 with total 10 and count 3 gives remaining 7 and index
		/// (4-2-1)*10+7 = 17. The index uses the real level; only the level passed on is replaced
		/// by the free-game slot during free games.
		/// </summary>
		private void RefreshScatterAminEffect(int level, int count, int total)
		{
			count = total - count;
			var symbolIdxNeedToChange = (GameConfig.CURR_MAX_LEVEL - level - 1) * total + count;
			if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				level = GameConfig.CURR_MAX_LEVEL + 1;
			}

			m_MidSpriteScp.RefillLeafSlots(symbolIdxNeedToChange, level);
		}

		#endregion

		#region business

		/// <summary>
		/// Sub-components are initialised and hooked before the global subscriptions and
		/// InitGameData, so the snapshot rebuild and any replayed message reach ready components.
		/// </summary>
		internal void MyStart()
		{
			m_MidSpriteScp.Init();
			m_MidSpriteScp.onDropOver += this.OnDropOver;
			m_MidSpriteScp.onSpriteExplosion += this.OnSpriteExplosion;
			m_MidSpriteScp.onDropStatusChange += this.OnDropStatusChange;

			m_SpinButtonScp.Init();
			m_SpinButtonScp.onSortClick += this.OnSpinButtonClicked;
			m_SpinButtonScp.onLongClick += this.OnSpinButtonLongClicked;
			m_SpinButtonScpV.Init();
			m_SpinButtonScpV.onSortClick += this.OnSpinButtonClicked;
			m_SpinButtonScpV.onLongClick += this.OnSpinButtonLongClicked;

			m_UIScp.Init();
			m_UIScp.onBackEvent += this.OnBackButton;
			m_UIScp.onBetChangeByMenuEvent += this.OnBetChangeByMenu;
			m_UIScp.onBetChangeBySideBtnEvent += this.OnBetChangeBySideBtn;

			// Game id sent with every outgoing game message and compared against the game id of
			// the replayed last message in OnRollBackLastGame.
			SetMgID("21");

			// Pending lobby messages are dropped before subscribing, so only messages arriving
			// after this point are handled.
			Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(kEventLogicMessage,
					OnGetGameMessage);
			Singleton<GlobalEventNotify>.GetInstance().Subscribe(kEventRoomEnter,
					OnRoomEnter);

			InitGameData();

			if (m_WhrilScp != null)
				m_WhrilScp.onWhirlChange += OnWheelOpening;
		}

		/// <summary>
		/// Stops the previous round's drop, tweens and both coroutines. It is called before
		/// applying new server state so old animations do not overlap new ones.
		/// </summary>
		private void FinishGame()
		{
			m_MidSpriteScp.ResetDropState();
			m_UIScp.StopAllTween();
			if (this._freeGameCor != null)
			{
				StopCoroutine(this._freeGameCor);
				this._freeGameCor = null;
			}

			if (this._levelChangeCor != null)
			{
				StopCoroutine(this._levelChangeCor);
				this._levelChangeCor = null;
			}
		}

		private void SetOwner(bool isCurPlayer)
		{
			this._bIsPlayByMyself = isCurPlayer;
			m_UIScp.SetCamOperateOnAllShow(isCurPlayer);
			m_PlayerInfoScp.StartRound(isCurPlayer);
		}

		/// <summary>
		/// Starting a free-game coroutine first stops any running one; this method and
		/// FinishFreeGameAndRedrawBonusBox share the handle, so at most one runs.
		/// </summary>
		private void StartFreeGameByScatter()
		{
			if (this._freeGameCor != null)
			{
				StopCoroutine(this._freeGameCor);
			}

			this._freeGameCor = StartCoroutine(FreeGameStart());
		}

		private void FinishFreeGameAndRedrawBonusBox()
		{
			if (this._freeGameCor != null)
			{
				StopCoroutine(this._freeGameCor);
			}

			this._freeGameCor = StartCoroutine(FreeGameOverAndRedrawBonusAnim());
		}

		/// <summary>
		/// Same single-instance rule for the level-change coroutine.
		/// </summary>
		private void StartLevelChange()
		{
			if (this._levelChangeCor != null)
			{
				StopCoroutine(this._levelChangeCor);
			}

			this._levelChangeCor = StartCoroutine(LevelChangeAnim());
		}

		/// <summary>
		/// The owner cannot leave during free games and gets a tip instead. Otherwise the confirm
		/// box toggles: the first press opens it and stores the page in _gTuichuBox, and a second
		/// press closes it.
		/// </summary>
		internal void OnBackToLobbyTask()
		{
			if (this._bIsPlayByMyself && this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
				return;
			}

			if (this._gTuichuBox != null)
			{
				PageManager.bas(PageManager.zt());
				this._gTuichuBox = null;
			}
			else
			{
				this._gTuichuBox = PageManager.bax(PageManager.zt(), false);
				UIMessageBoxPage sc = this._gTuichuBox.GetComponent<UIMessageBoxPage>();
				if (sc != null)
				{
					sc.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), this.OnMessageBoxButton);
				}
			}
		}

		/// <summary>
		/// The enum's default value leads to BackToLobby; any other result closes the box and
		/// clears its handle.
		/// </summary>
		private void OnMessageBoxButton(MessageBoxResult type)
		{
			if (type == default(MessageBoxResult))
			{
				BackToLobby();
			}
			else
			{
				PageManager.bas(PageManager.zt());
				this._gTuichuBox = null;
			}
		}

		internal void ShowTips(string sMsg)
		{
			var rfADiyong = PageManager.bax(PageManager.zx(), false);
			if (rfADiyong != null)
			{
				UITipsPage rfTipsScp = rfADiyong.GetComponent<UITipsPage>();
				if (rfTipsScp != null)
				{
					rfTipsScp.SetContent(sMsg, 1f);
				}
			}
		}

		/// <summary>
		/// Leaves to the home state only if the state machine is still in "CStateGame", and passes
		/// the localized kick reason as the lobby's back reason.
		/// </summary>
		private void LeaveRoomForPlayerAfterDone()
		{
			if (StateMachine.GetCurrentStateName() == "CStateGame")
			{
				StateMachine.ChangeState("CStateHome", false);
				Singleton<LobbyManager>.GetInstance().SetBackReason(GameManager.GetLocalizedText(this._sKnickReason));
			}
		}

		/// <summary>
		/// Server total win of the current round, shown once the drop finishes; during free games
		/// it is the running total.
		/// </summary>
		private long _curTotalWin; 
		/// <summary>
		/// A bet value, not an index: it is matched against _iBetArray entries, and bet times
		/// GetMpId gives the chip cost of a spin.
		/// </summary>
		private int _curBetCount;
		private float _fAutoNextTime;
		private GameObject _gTuichuBox;
		/// <summary>
		/// Set from each start message. It starts a free game after the drop, keeps a free game
		/// going when it is retriggered, and blocks bet changes.
		/// </summary>
		private bool _bHaveSmallGame;
		/// <summary>
		/// Set when the server removes the player mid-drop; OnDropOver then leaves the room instead
		/// of starting anything new.
		/// </summary>
		private bool _bKnickFromServerForGetoutAfterScroll;
		private PlayerState _curPlayerStatus;

		/// <summary>
		/// Callers guarantee the index is in range. The sequence is raised so that the reply, which
		/// carries the next value, is accepted by isNewSEqNow.
		/// </summary>
		internal void SendBetChangeReq(int toBetValueIdx)
		{
			BirdsPartyProto.CS_SUBS_BROAD_CHANGE_BET req = new BirdsPartyProto.CS_SUBS_BROAD_CHANGE_BET()
			{
				bet = this._iBetArray[toBetValueIdx]
			};

			string bodyInfo = JsonUtility.ToJson(req);
			var subCmd = kSubCmdChangeBet;

			PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, this.GetGameId(), subCmd, bodyInfo);
			RecordNextLogicSequce(); //增加一个
		}

		private string _sMgId;
		internal string GetGameId()
		{
			return this._sMgId;
		}

		private void SetMgID(string a)
		{
			this._sMgId = a;
		}
		
		private static UIGame21Root Instance
		{
			get;
			set;
		}

		internal static UIGame21Root GetInstance()
		{
			return UIGame21Root.Instance;
		}

		/// <summary>
		/// Set from the table on entry, raised once per request, overwritten by each accepted
		/// message, and set to -1 when a reconnect is started.
		/// </summary>
		private int _iLogicSeq;
		internal int GetLogicSeq()
		{
			return this._iLogicSeq;
		}

		private void SetLogicSeq(int a)
		{
			this._iLogicSeq = a;
		}

		private void RecordNextLogicSequce()
		{
			this.SetLogicSeq(this.GetLogicSeq() + 1);
		}

		/// <summary>
		/// Called by the mid sprite for each explosion. The running win is always updated. Leaf
		/// progress is counted only for main symbol ids above 5, and only while the current level
		/// or count still differs from the will values.
		/// </summary>
		private void OnSpriteExplosion(long targetGetVal, int mainSymbolId, int lightBigCount)
		{
			m_UIScp.SetTotalBetWithTween(targetGetVal);

			if (mainSymbolId <= 5)
				return;

			if (this._curGameLevel == this._willGameLevel &&
			    this._curGameSymbolCount == this._willGameSymbolCount)
				return;

			if (this._curGameLevel < GameConfig.CURR_MAX_LEVEL)
			{
				// Leaves are lit downward from this flat index. If CURR_MAX_LEVEL were 4, level 2,
				// total 10 and count 3 give 2*10-3-1 = 16, so lightBigCount 2 lights slots 16 and
				// 15. The loop stops early at slot 0.
				int symbolNeedChangeStt =
					(GameConfig.CURR_MAX_LEVEL - this._curGameLevel) * this._curGameSymbolTotal -
					this._curGameSymbolCount - 1;

				for (int ii = 0; ii < lightBigCount && symbolNeedChangeStt >= 0;
					symbolNeedChangeStt--, ii++)
				{
					m_MidSpriteScp.ShowLeafEffectAt(symbolNeedChangeStt,
						this._curGameStatus == GameState.enGameState_In_SmallGame
							? GameConfig.CURR_MAX_LEVEL + 1
							: this._curGameLevel);
				}
			}

			// The count is raised by the full lightBigCount even if fewer leaves were lit, and at
			// the max level no leaves are lit at all. A count above the total is carried into
			// levels later by CalLevelChangeData.
			this._curGameSymbolCount += lightBigCount;
			m_UIScp.RefreshLevelInfo(this._curGameSymbolCount, this._curGameSymbolTotal);
		}

		/// <summary>
		/// Called when the drop animation ends; it decides what follows the round. In normal play,
		/// a deferred kick wins first, then a won free game, then a pending level change; otherwise
		/// the will values are committed and the autoplay timer is rearmed. During free games, the
		/// bonus ends only when no free spins remain and none were retriggered.
		/// </summary>
		private void OnDropOver()
		{
			FinishGame();
			this.RefreshScatterAminEffect(this._curGameLevel, this._curGameSymbolCount, this._curGameSymbolTotal);
			this.m_UIScp.SetTotalBetWithTween(this._curTotalWin);
			if (this._curGameStatus == GameState.enGameState_Init || this._curGameStatus == GameState.enGameState_In_CommonGame)
			{
				m_PlayerInfoScp.RefreshData(true);
				if (this._curTotalWin > 0)
				{
					Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
						Singleton<LocManager>.GetInstance().GetBirdsPartySound(
							SFXBirdsparty.BIRDSPARTY_BET_ADD));
				}

				if (this._bKnickFromServerForGetoutAfterScroll)
				{
					LeaveRoomForPlayerAfterDone();
					return;
				}

				if (this._bHaveSmallGame)
				{
					this.StartFreeGameByScatter();
				}
				else if (this._willGameLevel != this._curGameLevel)
				{
					this.StartLevelChange();
				}
				else
				{
					this.WillGameChange();
					this.RefreshScatterAminEffect(this._curGameLevel, this._curGameSymbolCount,
						this._curGameSymbolTotal);
					this.RefresSpinButtonStatus(false);
				}
			}
			else if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				//freegame
				if (this._freeGameTimes == 0 && !this._bHaveSmallGame)
				{
					this.FinishFreeGameAndRedrawBonusBox();
				}
				else
				{
					this.WillGameChange();
					this.RefreshScatterAminEffect(this._curGameLevel, this._curGameSymbolCount, this._curGameSymbolTotal);
					this.RefresSpinButtonStatus(false);
				}
			}
		}

		/// <summary>
		/// Keeps both spin buttons in step with the board: clickable when idle, stop-scroll while
		/// dropping or exploding, stop-settlement while settling.
		/// </summary>
		private void OnDropStatusChange(UIGame21MidSprite.DropStatus statusa)
		{
			switch (statusa)
			{
				case UIGame21MidSprite.DropStatus.Default:
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
					break;
				case UIGame21MidSprite.DropStatus.Drop:
				case UIGame21MidSprite.DropStatus.Explosion:
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.StopScroll);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.StopScroll);
					break;
				case UIGame21MidSprite.DropStatus.Settlement:
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.StopSettlement);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.StopSettlement);
					break;
				default:
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
					break;
			}
		}

		/// <summary>
		/// On a reconnect where the server's table sequence is nonzero and equals the local one,
		/// the client state is taken as current and the rebuild is skipped. Every other room entry
		/// rebuilds from the snapshot.
		/// </summary>
		private void OnRoomEnter(int emid, object robj)
		{
			ClientProto.SC_CMD_ROOM_ENTER_body pkInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (pkInfo == null)
			{
				return;
			}

			if (pkInfo.isReconnect)
			{
				var fixRoomInfo = pkInfo.roomInfo;
				var rfTableInfo = JsonUtility.FromJson<BirdsPartyProto.TableInfo>(fixRoomInfo.fixRoomPrivate);
				if (rfTableInfo.logicSeq != 0)
				{
					if (rfTableInfo.logicSeq == this.GetLogicSeq() )
					{
						return;
					}
				}
			}

			InitGameData();
		}

		/// <summary>
		/// Chip multiplier from the table's room type, with 0 mapped to 1; bet times this value is
		/// the chip cost used for checks and deductions.
		/// </summary>
		private long _iMpId;
		internal long GetMpId()
		{
			return this._iMpId;
		}

		private void SetMpId(long a)
		{
			this._iMpId = a;
		}

		/// <summary>
		/// Bet values offered by the table; while it is null, bet changes are refused.
		/// </summary>
		private int[] _iBetArray;

		/// <summary>
		/// Rebuilds the whole screen from the room-enter snapshot: it resets animations, loads
		/// table state, works out ownership, refreshes the UI, and then replays the last
		/// sub-message so an interrupted round resumes.
		/// </summary>
		private void InitGameData()
		{
			ClientProto.SC_CMD_ROOM_ENTER_body pkInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (pkInfo == null)
			{
				return;
			}

			FinishGame();

			ClientProto.FixRoomInfo roomInfo = pkInfo.roomInfo;
			if (roomInfo == null)
			{
				Debug.LogError("RoomInfo is null !!");
				return;
			}

			string privateInfo = roomInfo.fixRoomPrivate;
			if (privateInfo == null)
			{
				Debug.LogError("fixRoomPrivate is null!!");
			}
			BirdsPartyProto.TableInfo pkTableInfo = JsonUtility.FromJson<BirdsPartyProto.TableInfo>(privateInfo);

			//logic control
			//base info in enter
			this._bIsPlayByMyself = true; //默认true
			this.SetLogicSeq(pkTableInfo.logicSeq);
			this.SetMpId(pkTableInfo.roomType == 0 ? 1 : pkTableInfo.roomType);
			this._curBetCount = pkTableInfo.betCnt;

			this._bHaveSmallGame = false;

			this._curGameLevel = pkTableInfo.stageInfo.curStage;
			this._curGameSymbol = pkTableInfo.stageInfo.curStageSymbol;
			this._curGameSymbolCount = pkTableInfo.stageInfo.curStageSymbolCnt;
			this._curGameSymbolTotal = pkTableInfo.stageInfo.curStageSymbolTotal;
			this._bKnickFromServerForGetoutAfterScroll = false;
			this._iBetArray = pkTableInfo.betArry;

			// CalLevelChangeData checks the old _curGameStatus, because ChangeGameStatus only runs
			// below. The snapshot's own status is therefore tested here, so counts are not carried
			// while a free game is running.
			if (pkTableInfo.gameStatus != GameState.enGameState_In_SmallGame)
			{
				CalLevelChangeData(ref this._curGameLevel, ref this._curGameSymbolCount, this._curGameSymbolTotal);
			}

			ChangeGameStatus(pkTableInfo.gameStatus);
			
			// The first member is treated as the seat holder; the player owns the game only when
			// that member's id is their account id.
			if (pkInfo.memberlist.Length > 0)
			{
				m_PlayerInfoScp.ShowInfo(pkInfo.memberlist[0].icon, pkInfo.memberlist[0].jetton, pkInfo.memberlist[0].name);
				this._bIsPlayByMyself = pkInfo.memberlist[0].id.Equals(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id);
			}

			this.SetOwner(this._bIsPlayByMyself);
			//ui display init
			m_UIScp.SetPeriodeId(pkTableInfo.gameUniqueId);
			m_UIScp.SetRoomId(roomInfo.roomId);

			m_UIScp.SetCurrentBet(this._curBetCount);
			m_UIScp.SetTotalBet(0);
			m_UIScp.HideBetMenu();
			m_UIScp.RefreshBetContent(pkTableInfo.betArry);
			m_UIScp.RefreshLevelInfo(this._curGameSymbolCount, this._curGameSymbolTotal);

			//set button and status
			this.OnPlayerEnter((PlayerState)pkTableInfo.playerState, pkTableInfo.sceneInfo);
			this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
			this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);

			this.OnRollBackLastGame(pkTableInfo.lastSubMessage);

			//display symbol
			this.RefreshScatterAminEffect(this._curGameLevel, this._curGameSymbolCount, this._curGameSymbolTotal);

			var rfADiyong = PageManager.bax(PageManager.zx(), false);
			if (rfADiyong != null)
			{
				UITipsPage rfTipsScp = rfADiyong.GetComponent<UITipsPage>();
				if (rfTipsScp != null)
				{
					// The tip text is formatted with 1 and the room's chip multiplier.
					string sMsg = String.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_OPEN_ROOM_TIPS),
						1, GetMpId());
					rfTipsScp.SetContent(sMsg, 2f);
				}
			}
		}

		/// <summary>
		/// Loads the spin result. The current level is set to lastStage and the will level to
		/// curStage, so the drop plays on the level the spin started from and any change runs after
		/// OnDropOver.
		/// </summary>
		private void OnGameStart(BirdsPartyProto.SC_SUBS_GAME_START sc_subs_game_start)
		{
			Debug.Log("Game start -----------------");
			this._bHaveSmallGame = sc_subs_game_start.bHaveSmallGame;

			this._curTotalWin = sc_subs_game_start.iTotalWinScore;
			
			this._curBetCount = sc_subs_game_start.iBet;
			this._curGameSymbol = sc_subs_game_start.curStageSymbol;
			this._willGameSymbol = sc_subs_game_start.curStageSymbol;
			this._willGameSymbolCount = sc_subs_game_start
					.curStageSymbolCnt;
			this._willGameSymbolTotal = sc_subs_game_start
					.curStageSymbolTotal;
			this._willGameLevel = sc_subs_game_start.curStage;
			this._curGameLevel = sc_subs_game_start.lastStage;
			this._freeGameOverride = sc_subs_game_start.freeGameOverride;

			FinishGame();

			//display begin effect
			m_UIScp.SetTotalBet(0);
			ChangeGameStatus(GameState.enGameState_In_CommonGame);
			m_UIScp.RefreshLevelInfo(this._curGameSymbolCount, this._curGameSymbolTotal);
			m_UIScp.SetCurrentBet(sc_subs_game_start.iBet);
			m_UIScp.SetPeriodeId(sc_subs_game_start.periode);
			m_UIScp.SetFreeMultiContent(sc_subs_game_start.freeGameOverride);
			m_PlayerInfoScp.UpdatePlayerChipsCountFromServer(sc_subs_game_start.curJetton);
			// After the server chip count is applied, this spin's cost (bet times multiplier) is
			// subtracted from the displayed chips.
			m_PlayerInfoScp.ReducePlayerChipCount(this._curBetCount * GetMpId());
			// The grid is built with _curGameLevel, here the pre-spin level, so its column layout
			// matches the level being shown.
			m_MidSpriteScp.SetShowData(this.GetSymbolsScatters(sc_subs_game_start.allSymbol));
			this.ChangeSymbolValueForOldGame(sc_subs_game_start.delInfo);
			m_MidSpriteScp.StartSymbolDrop(sc_subs_game_start.delInfo, sc_subs_game_start.iTotalWinScore, this._curGameSymbol, 0L, this._curBetCount);
		}

		/// <summary>
		/// Loads one free spin. Remaining spins are total minus used, for example 10 total and 3
		/// used leaves 7; OnDropOver ends the bonus when this reaches 0.
		/// </summary>
		private void OnSmallGameStart(BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START a)
		{
			this._freeGameTimes = a.curTotalFreeTimes - a.curUseFreeTimes;

			this._bHaveSmallGame = a.bAddSmallGame;
			this._curGameSymbol = a.curStageSymbol;
			this._willGameSymbol = a.curStageSymbol;
			this._willGameSymbolCount = a.curStageSymbolCnt;
			this._willGameSymbolTotal = a.curStageSymbolTotal;
			this._willGameLevel = a.curStage;
			this._freeGameOverride = a.freeGameOverride;

			this.FinishGame();

			//display small game
			ChangeGameStatus(GameState.enGameState_In_SmallGame);

			m_PlayerInfoScp.UpdatePlayerChipsCountFromServer(a.curJetton);
			m_UIScp.SetCurrentBet(this._curBetCount);
			m_UIScp.RefreshLevelInfo(this._curGameSymbolCount, this._curGameSymbolTotal);
			m_UIScp.SetFreeGameContent(a.curUseFreeTimes, a.curTotalFreeTimes);
			m_UIScp.SetFreeMultiContent(a.freeGameOverride);
			m_MidSpriteScp.SetShowData(this.GetSymbolsScatters(a.allSymbol));
			this.ChangeSymbolValueForOldGame(a.delInfo);
			// The drop starts from the previous accumulated win; _curTotalWin is only updated to
			// the new server total afterwards, so this order matters.
			m_MidSpriteScp.StartSymbolDrop(a.delInfo, a.iTotalWinScore, this._curGameSymbol, this._curTotalWin, this._curBetCount);
			this._curTotalWin = a.iTotalWinScore;
		}

		private void OnPlayerLeave(BirdsPartyProto.SC_SUBS_LEAVE a)
		{
			// A leave from another player hands the seat to this client: it becomes owner and
			// resets to the initial player state.
			if (a.levelPlayerId.CompareTo(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id) != 0)
			{
				// Owner first, as on entering, so that ChangeGameStatus shows the spin buttons.
				this.SetOwner(true);
				this.OnPlayerEnter(PlayerState.enPlayerState_Init, string.Empty);
				m_UIScp.SetTotalBet(0);
				m_UIScp.SetCurrentBet(this._curBetCount);
				return;
			}

			// The player's own leave closes the confirm box and the room page before deciding when
			// to return home.
			PageManager.bas(PageManager.zt());
			this._gTuichuBox = null;
			PageManager.bas(PageManager.vo);
			if (a.result)
			{
				// Server coin values at or below -999999999 are not applied.
				if (a.jetton > -999999999L)
				{
					Singleton<LoginManager>.GetInstance().SetAllCoin(a.jetton);
				}

				this._sKnickReason = a.reason;
				// A spectator leaves at once. The owner defers during a running normal-game drop.
				// After that check, bMustOut forces an immediate exit, and otherwise the exit is
				// still deferred to the end of the next drop.
				if (!this._bIsPlayByMyself)
				{
					LeaveRoomForPlayerAfterDone();
				}
				else if (m_MidSpriteScp.GetDropStatus() != UIGame21MidSprite.DropStatus.Default &&
				         this._curGameStatus == GameState.enGameState_In_CommonGame)
				{
					this._bKnickFromServerForGetoutAfterScroll = true;
				}
				else if (a.bMustOut)
				{
					LeaveRoomForPlayerAfterDone();
				}
				else
				{
					this._bKnickFromServerForGetoutAfterScroll = true;
				}
			}
			else
			{
				GameManager.ShowMessage(a.reason, GameManager.MessageType.enType_Tip, string.Empty);
			}
		}

		private void OnBroadChangeBet(BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET a)
		{
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(
				Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_BET));
			this._curBetCount = a.bet;
			m_UIScp.SetCurrentBet(this._curBetCount);
			m_UIScp.HideBetMenu();
		}

		private void OnRefreshBalance(BirdsPartyProto.SC_SUBS_REFRESH_BALANCE a)
		{
			m_PlayerInfoScp.UpdatePlayerChipsCountFromServer(a.allPacketJetton);
			m_PlayerInfoScp.RefreshData(false);
		}

		/// <summary>
		/// Only BirdsPartyEvent payloads are handled. A message is dropped when
		/// ProcessNeedRevertGame has started a reconnect for it.
		/// </summary>
		private void OnGetGameMessage(int eventId, object obj)
		{
			if (obj.GetType() != typeof(BirdsPartyEvent))
			{
				return;
			}

			BirdsPartyEvent pkSubGameMessage = (BirdsPartyEvent)obj;

			if (this.ProcessNeedRevertGame(pkSubGameMessage))
			{
				return;
			}

			this.DispatchGameMessage(pkSubGameMessage);
		}

		/// <summary>
		/// Stop-show-result and unknown sub-commands are ignored.
		/// </summary>
		private void DispatchGameMessage(BirdsPartyEvent pkSubGameMessage)
		{
			switch ((BirdsPartySubCmd) pkSubGameMessage.subCmd)
			{
				case BirdsPartySubCmd.SUBS_GAME_START:
					this.OnGameStart(pkSubGameMessage.gameStart);
					break;
				case BirdsPartySubCmd.SUBS_GAME_SMALLGAME_START:
					this.OnSmallGameStart(pkSubGameMessage.smallGameStart);
					break;
				case BirdsPartySubCmd.SUBS_LEAVE:
					this.OnPlayerLeave(pkSubGameMessage.leave);
					break;
				case BirdsPartySubCmd.SUBS_BROAD_CHANGE_BET:
					this.OnBroadChangeBet(pkSubGameMessage.changeBet);
					break;
				case BirdsPartySubCmd.SUBS_REFRESH_BALANCE:
					this.OnRefreshBalance(pkSubGameMessage.refreshBalance);
					break;
				case BirdsPartySubCmd.SUBS_STOP_SHOWRESULT:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// At the max level, each deleted symbol's column moves down by one and column 0 wraps to
		/// 5, so a posx of 3 becomes 2 and 0 becomes 5. This matches GetSymbolsScatters moving
		/// column 0 to the end at that level.
		/// </summary>
		private void ChangeSymbolValueForOldGame(BirdsPartyProto.DelSymbolList[] delInfo)
		{
			if (this._curGameLevel == GameConfig.CURR_MAX_LEVEL && null != delInfo)
			{
				foreach (var deleteSymbolListInfo in delInfo)
				{
					foreach (var symbolInfo in deleteSymbolListInfo.allPoint)
					{
						symbolInfo.posx = (symbolInfo.posx -= 1) < 0 ? 5 : symbolInfo.posx;
					}
				}
			}
		}

		/// <summary>
		/// Outside free games, a held long press locks the buttons and arms the timer for another
		/// spin; otherwise the buttons are re-enabled and no timer is set. In free games the timer
		/// is always armed. Every call in this class passes false, giving a delay of
		/// kSpinButtonStartDelayTime.
		/// </summary>
		private void RefresSpinButtonStatus(bool isQuick)
		{
			if (this._curGameStatus != GameState.enGameState_In_SmallGame)
			{
				if (this.m_SpinButtonScp.GetButtonClickStatus() == UIGame21SpinButton.EnClickStatus.LongStatus)
				{
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.CanNotClick);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.CanNotClick);
				}
				else
				{
					this.m_SpinButtonScp.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
					this.m_SpinButtonScpV.SetButtonStatus(UIGame21SpinButton.EnButtonStatus.Defalut);
					return;
				}
			}

			if (isQuick)
			{
				this._fAutoNextTime = Time.time;
			}
			else
			{
				this._fAutoNextTime = Time.time + GameConfig.kSpinButtonStartDelayTime;
			}
		}

		/// <summary>
		/// Reads the free-game scene sent with a reconnect and restores the shown total win and
		/// free-spin counter.
		/// </summary>
		private void OnFreeGameScene(string sSceneInfo)
		{
			BirdsPartyProto.FreeGame_Scene sscene_FreeGame = JsonUtility.FromJson<BirdsPartyProto.FreeGame_Scene>(sSceneInfo);
			m_UIScp.SetTotalBet(sscene_FreeGame.totalWin);
			m_UIScp.SetFreeGameContent(sscene_FreeGame.curFreeTimes,
				sscene_FreeGame.TotalFreeTimes);
		}

		#endregion

		private void OnWheelOpening(UIWhirlScp.EN_WhirlForward a)
		{
			switch (a)
			{
				case UIWhirlScp.EN_WhirlForward.Horizontal:
					break;
				case UIWhirlScp.EN_WhirlForward.Vertical:
					break;
			}
		}

		/// <summary>
		/// Bet changes need an idle board, no pending or running free game, ownership, and a known
		/// bet list.
		/// </summary>
		private bool IsBetChangeAllowed()
		{
			if (m_MidSpriteScp.GetDropStatus() != UIGame21MidSprite.DropStatus.Default)
			{
				return false;
			}

			if (this._bHaveSmallGame)
			{
				return false;
			}

			if (!this._bIsPlayByMyself)
			{
				return false;
			}

			if (this._iBetArray == null)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns true only when isNewSEqNow rejects the message. Leave and the other unchecked
		/// sub-commands return false and are dispatched without touching the sequence.
		/// </summary>
		private bool ProcessNeedRevertGame(BirdsPartyEvent gMes)
		{
			bool bAccept = false;
			switch ((BirdsPartySubCmd) gMes.subCmd)
			{
				case BirdsPartySubCmd.SUBS_GAME_START:
					bAccept = this.isNewSEqNow(gMes.gameStart.logicSeq);
					break;
				case BirdsPartySubCmd.SUBS_GAME_SMALLGAME_START:
					bAccept = this.isNewSEqNow(gMes.smallGameStart.logicSeq);
					break;
				case BirdsPartySubCmd.SUBS_LEAVE:
					break;
				case BirdsPartySubCmd.SUBS_IS_ONLINE:
					break;
				case BirdsPartySubCmd.SUBS_BROAD_CHANGE_BET:
					bAccept = this.isNewSEqNow(gMes.changeBet.logicSeq);
					break;
				case BirdsPartySubCmd.SUBS_SET_AUTO_TIMES:
					break;
				case BirdsPartySubCmd.SUBS_GM_MESSAGE:
					break;
				case BirdsPartySubCmd.SUBS_QUERY_ROOM_HISTROY_DETAIL:
					break;
				case BirdsPartySubCmd.SUBS_REFRESH_BALANCE:
					bAccept = this.isNewSEqNow(gMes.refreshBalance.logicSeq);
					break;
				case BirdsPartySubCmd.SUBS_STOP_SHOWRESULT:
					break;
				default:
					break;
			}

			return bAccept;
		}

		/// <summary>
		/// Accepts a sequence equal to the local one or up to two ahead: with local 7, values 7, 8
		/// and 9 pass and are stored, while 10 or 6 starts a reconnect. After the reset to -1, only
		/// sequences 0 and 1 still pass until a room entry sets it again.
		/// </summary>
		private bool isNewSEqNow(int a)
		{
			Debug.LogError("ISEQ:" + a + ":" + this.GetLogicSeq());
			if (this.GetLogicSeq() != a
			    && this.GetLogicSeq() != a - 1
			    && this.GetLogicSeq() != a - 2)
			{
				Debug.LogError("ProcessNeedRevertGame:" + a + ":" + this.GetLogicSeq());
				this.SetLogicSeq(-1);
				NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2f);
				NetWorkManager.Reconnect();
				return true;
			}
			this.SetLogicSeq(a);
			return false;
		}

		/// <summary>
		/// Replays the table's last sub-message after a rebuild so an interrupted round is shown
		/// again. It only runs when the message's game id matches this game's id. A game start that
		/// changed level is not replayed.
		/// </summary>
		private void OnRollBackLastGame(string lastSubMessage)
		{
			if (string.IsNullOrEmpty(lastSubMessage))
			{
				return;
			}

			ClientProto.SC_CMD_GAME_MESSAGE pkGameMessage =
				JsonUtility.FromJson<ClientProto.SC_CMD_GAME_MESSAGE>(lastSubMessage);
			if (!pkGameMessage.gameid.Equals(this.GetGameId()))
			{
				return;
			}

			try
			{
				BirdsPartyEvent pkSubGameMessage;
				{
					pkSubGameMessage = new BirdsPartyEvent();
					pkSubGameMessage.subCmd = pkGameMessage.subcmd;
					bool bSup = true;
					switch ((BirdsPartySubCmd) pkGameMessage.subcmd)
					{
						case BirdsPartySubCmd.SUBS_GAME_START:
							pkSubGameMessage.gameStart =
								JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_START>(pkGameMessage.body
									.privatedata);
							if (pkSubGameMessage.gameStart.lastStage != pkSubGameMessage.gameStart.curStage)
							{
								bSup = false;
							}
							else
							{
								m_PlayerInfoScp.AddChipCount(this._curBetCount * GetMpId());
								m_PlayerInfoScp.ReducePlayerChipCount(
									pkSubGameMessage.gameStart.iTotalWinScore * GetMpId());
								m_PlayerInfoScp.UpdatePlayerChipsCountFromServer(pkSubGameMessage.gameStart.curJetton);
							}

							break;
						case BirdsPartySubCmd.SUBS_GAME_SMALLGAME_START:
							pkSubGameMessage.smallGameStart =
								JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START>(pkGameMessage.body
									.privatedata);
							m_UIScp.SetTotalBet(pkSubGameMessage.smallGameStart.iTotalWinScore);
							// When used free spins reach the total, the free game is already over:
							// the message is dropped and the screen returns to normal play with
							// counts carried.
							if (pkSubGameMessage.smallGameStart.curUseFreeTimes -
							    pkSubGameMessage.smallGameStart.curTotalFreeTimes >= 0)
							{
								//out
								pkSubGameMessage.smallGameStart = null;
								bSup = false;
								this.CalLevelChangeData(ref this._curGameLevel, ref this._curGameSymbolCount, this._curGameSymbolTotal);
								this.ChangeGameStatus(GameState.enGameState_In_CommonGame);
							}
							else
							{
								m_PlayerInfoScp.ReducePlayerChipCount(
									pkSubGameMessage.smallGameStart.iTotalWinScore * GetMpId());
								// The replayed drop adds each deletion's win again, so the start
								// value is the server total minus all deletion wins. For example,
								// total 500 with deletions of 100 and 50 starts at 350.
								this._curTotalWin = pkSubGameMessage.smallGameStart.iTotalWinScore;
								if (pkSubGameMessage.smallGameStart.delInfo != null)
									for (int ii = 0; ii < pkSubGameMessage.smallGameStart.delInfo.Length; ii++)
									{
										this._curTotalWin -= pkSubGameMessage.smallGameStart.delInfo[ii].winScore;
									}

								m_UIScp.SetTotalBet(this._curTotalWin);
							}

							break;
						case BirdsPartySubCmd.SUBS_LEAVE:
							pkSubGameMessage.leave =
								JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_LEAVE>(pkGameMessage.body
									.privatedata);
							break;
						case BirdsPartySubCmd.SUBS_BROAD_CHANGE_BET:
							pkSubGameMessage.changeBet =
								JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET>(pkGameMessage.body
									.privatedata);
							break;
						default:
							bSup = false;
							break;
					}

					if (bSup)
					{
						this.DispatchGameMessage(pkSubGameMessage);
					}
				}
			}
			catch (Exception e)
			{
				Debug.LogError("reverce last command error! " + e.Message + " " + pkGameMessage.subcmd);
			}
		}

		/// <summary>
		/// Maps the player state from the snapshot to a screen mode. A free-game state also
		/// restores the free-game counters from the scene text, and the offline state only hides
		/// the player info.
		/// </summary>
		private void OnPlayerEnter(PlayerState ePlayerStatus, string sSceneInfo)
		{
			this._curPlayerStatus = ePlayerStatus;
			switch (ePlayerStatus)
			{
				case default(PlayerState):
				case PlayerState.enPlayerState_Init:
				{
					//display normal
					m_PlayerInfoScp.Hide();
					ChangeGameStatus(GameState.enGameState_In_CommonGame);
					break;
				}
				case PlayerState.enPlayerState_Sit:
					ChangeGameStatus(GameState.enGameState_In_CommonGame);
					break;
				case PlayerState.enPlayerState_Playing_CommonGame_Show:
					//display normal
					ChangeGameStatus(GameState.enGameState_In_CommonGame);
					break;
				case PlayerState.enPlayerState_Playing_Small_Game_Show:
					//display small game
					ChangeGameStatus(GameState.enGameState_In_SmallGame);
					this.OnFreeGameScene(sSceneInfo);
					break;
				case PlayerState.enPlayerState_OffLine:
					m_PlayerInfoScp.Hide();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Free games hide both spin buttons and loop the free-game music. Other modes show them
		/// only to the owner and pick the looping track by casting the current level to
		/// SFXBirdsparty.
		/// </summary>
		private void ChangeGameStatus(GameState status)
		{
			_curGameStatus = status;
			m_UIScp.RefreshUI(status, this._curGameLevel);
			if (status == GameState.enGameState_In_SmallGame)
			{
				(m_SpinButtonScp).gameObject.SetActive(false);
				(m_SpinButtonScpV).gameObject.SetActive(false);
				Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(
					Singleton<LocManager>.GetInstance().GetBirdsPartySound(SFXBirdsparty.BIRDSPARTY_BG_FREE), true);
			}
			else
			{
				(m_SpinButtonScp).gameObject.SetActive(this._bIsPlayByMyself);
				(m_SpinButtonScpV).gameObject.SetActive(this._bIsPlayByMyself);
				Singleton<SoundManager>.GetInstance().playLoopBackgroundingEffectSound(
					Singleton<LocManager>.GetInstance().GetBirdsPartySound(
						(SFXBirdsparty)_curGameLevel), true);
			}
		}

		/// <summary>
		/// Orders symbols by column, then by row, both ascending, so each column's symbols are
		/// contiguous and end with the highest row.
		/// </summary>
		private static int CompareSymbolPosition(BirdsPartyProto.SymbolInfo sInfo1, BirdsPartyProto.SymbolInfo sInfo2)
		{
			if (sInfo1.posx < sInfo2.posx)
				return -1;
			if (sInfo1.posx > sInfo2.posx)
				return 1;
			if (sInfo1.posy < sInfo2.posy)
				return -1;
			if (sInfo1.posy > sInfo2.posy)
				return 1;
			return 0;
		}

		/// <summary>
		/// Builds a column-major grid from the sorted symbols. Each column array is sized by its
		/// highest row plus one; missing rows stay 0, and columns with no symbols stay null. For
		/// (0,0),(0,1),(1,0): i=1 adds (0,1), i=2 writes column 0 with length 2, and i=3 writes
		/// column 1 with length 1.
		/// </summary>
		private int[][] GetSymbolsScatters(BirdsPartyProto.SymbolInfo[] sList)
		{
			int iLength = GameConfig.GetColumnCount(_curGameLevel);
			int[][] iResultss = new int[iLength][];
			if (null != sList)
			{
				Array.Sort(sList, CompareSymbolPosition);

				//x, y是位置值
				BirdsPartyProto.SymbolInfo sInfo = null;

				List<BirdsPartyProto.SymbolInfo> list = new List<BirdsPartyProto.SymbolInfo>();
				list.Add(sList[0]);
				int x = sList[0].posx;

				for (int last = sList.Length - 1, i = 1; i <= last + 1; i++)
				{
					// One step past the last element flushes the final group, so a last column of
					// a single symbol is sized and written like any other.
					sInfo = sList[Math.Min(i, last)];
					if (sInfo.posx == x && i <= last)
					{
						list.Add(sInfo);
					}
					else
					{
						iResultss[x] = new int[list[list.Count - 1].posy + 1];
						list.ForEach((BirdsPartyProto.SymbolInfo sInfo2) =>
						{
							iResultss[sInfo2.posx][sInfo2.posy] = sInfo2.symbol;
						});

						list.Clear();
						list.Add(sInfo);
						x = sInfo.posx;
					}
				}

				list.Clear();
			}

			// At the max level, column 0 is moved to the end and the others shift left by one.
			if (_curGameLevel == GameConfig.CURR_MAX_LEVEL)
			{
				int[] iResult = iResultss[0].Clone() as int[];

				//Index 0 we will finaly move it to the last, start from 1(second)
				int ii = 0;
				int jj = 1;
				while (jj < iLength)
				{
					iResultss[ii++] = iResultss[jj++];
				}

				iResultss[iLength - 1] = iResult;
			}

			return iResultss;
		}

		#region private 改写

		private int _curGameSymbolCount;
		private int _curGameSymbolTotal;
		private int _curGameLevel;

		/// <summary>
		/// Targets from the latest server message; WillGameChange copies them into the current
		/// fields once the drop and any animation are done.
		/// </summary>
		private int _willGameSymbolCount;
		private int _willGameSymbolTotal;
		private int _willGameLevel;

		private int _freeGameTimes;
		/// <summary>
		/// Free-game multiplier from the server, shown by the UI and passed to the bonus trigger
		/// animation.
		/// </summary>
		private int _freeGameOverride;

		private Coroutine _levelChangeCor;
		private Coroutine _freeGameCor;

		/// <summary>
		/// Commits the will values and normalises them, so the committed level and count follow the
		/// carry rules of the status in effect at that moment.
		/// </summary>
		private void WillGameChange()
		{
			this._curGameLevel = this._willGameLevel;
			this._curGameSymbol = this._willGameSymbol;
			this._curGameSymbolCount = this._willGameSymbolCount;
			this._curGameSymbolTotal = this._willGameSymbolTotal;
			CalLevelChangeData(ref this._curGameLevel, ref this._curGameSymbolCount, this._curGameSymbolTotal);
		}

		#endregion

		#region ui level change

		/// <summary>
		/// Clamps the level to 1..CURR_MAX_LEVEL. Outside free games, a count strictly above the
		/// total is carried into levels. If CURR_MAX_LEVEL is 4, level 3 with count 25 and total 10
		/// gives 3+2 = 5, which wraps to 5%4+1 = 2 with count 5. A count equal to the total is not
		/// carried.
		/// </summary>
		void CalLevelChangeData(ref int levelGoUp, ref int levelCounter, int levelTotal)
		{
			levelGoUp = Mathf.Clamp(levelGoUp, 1, GameConfig.CURR_MAX_LEVEL);
			if (this._curGameStatus != GameState.enGameState_In_SmallGame && levelCounter > levelTotal)
			{
				//这里需要是进行计算为多少级, 当前数值重置为0
				levelGoUp = levelGoUp + levelCounter / levelTotal;
				levelGoUp = levelGoUp > GameConfig.CURR_MAX_LEVEL ? levelGoUp % 4 + 1 : levelGoUp;
				levelCounter = levelCounter % levelTotal;
			}
		}
		
		#endregion

		#region normal game start

		/// <summary>
		/// Every request increments the local sequence so that the server reply, carrying the next
		/// value, is accepted. It also disarms the auto timer. A stake above the chips is refused
		/// with a tip.
		/// </summary>
		private bool SendGameStartReq()
		{
			if (!this._bIsPlayByMyself)
			{
				return false;
			}
			// The chip check uses the bet times the room multiplier, the same cost OnGameStart
			// later deducts.
			if (!m_PlayerInfoScp.CheckCanPress(this._curBetCount * GetMpId()))
			{
				this.ShowTips(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
				return false;
			}
			BirdsPartyProto.CS_SUBS_GAME_START req = new BirdsPartyProto.CS_SUBS_GAME_START()
			{
				LineCount = 0,
				iBet = this._curBetCount,
				bIsAuto = false
			};

			var subCmd = kSubCmdGameStart;
			string bodyInfo = JsonUtility.ToJson(req);

			PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, this.GetGameId(), subCmd, bodyInfo);
			RecordNextLogicSequce(); //增加一个
			this._fAutoNextTime = -1;
			return true;
		}

		#endregion

		#region small game start
		
		/// <summary>
		/// Requests the next free spin with an empty start body and the free-game sub-command.
		/// There is no chip check; Update calls it only in small-game status, and the owner check
		/// is the only guard.
		/// </summary>
		private void AutoNextGameStart()
		{
			if (!this._bIsPlayByMyself)
			{
				return;
			}
			BirdsPartyProto.CS_SUBS_GAME_START req = new BirdsPartyProto.CS_SUBS_GAME_START() ;

			var subCmd = kSubCmdSmallGameStart;
			string bodyInfo = JsonUtility.ToJson(req);

			PageManager.bbb(ClientProto.CommandId.CMD_GAME_MESSAGE, this.GetGameId(), subCmd, bodyInfo);
			RecordNextLogicSequce(); //增加一个
		}
		
		#endregion
	}
}
