/*
 * Spin-related controls for the slot game root: they send bet, spin-stop, balance and
 * dragon-turnover messages through PageManager.bbb and update the horizontal and optional vertical
 * ("V") copies of each UI piece together. Click handlers read the reel state from
 * m_ScrollWhirlScp.iif() and the game state to choose between starting, hurrying, ending or
 * settling a spin. bfxz runs when a spin's result is shown and picks the next step by state: a
 * free-game or jackpot trigger, the dragon turnover award, leaving the gamble, or a server-ordered
 * exit. Gamble entry clears running effects first, and auto-spin state lives in _bIsAuto and
 * _iAutoTimes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;

namespace Evrolia
{
	internal sealed partial class UIGame17Root : MonoBehaviour
	{
		/// <summary>
		/// String kept for other parts of the class; bfui reads it and idb writes it.
		/// </summary>
		private string asg;

		internal string bfui()
		{
			return this.asg;
		}

		internal void igf()
		{
			// The message carries no fields; subcommand 18 plus the game id tells the server to
			// resend the balance.
			Dragons5Proto.SC_SUBS_REFRESH_BALANCE balanceRequest = new Dragons5Proto.SC_SUBS_REFRESH_BALANCE();
			string json = JsonUtility.ToJson(balanceRequest);
			int subCommand = 18;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, this.CurGameStrId, subCommand, json);
		}

		internal void igj()
		{
			// Turns auto-spin off locally and shows the auto menu, then tells the server the count
			// is now 0.
			this.SetAutoBool(0);
			this.m_GameButtonScp.OnButtonAutoMenuVisible(true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnButtonAutoMenuVisible(true);
			}
			this.SendAutoTimes(0);
		}

		private void bfvx()
		{
			// A stop request goes out only when curPlayNow is false; while it is true the call
			// does nothing.
			if (this.curPlayNow)
			{
				return;
			}
			this.m_sendSpinStopReq();
		}

		private void bfwx()
		{
			// Each running effect coroutine is stopped and its handle cleared, so a later start
			// begins from a null handle.
			if (this._freeGameTriggerCor != null)
			{
				base.StopCoroutine(this._freeGameTriggerCor);
			}
			this._freeGameTriggerCor = null;
			if (this._freeGameShowLianhuaCor != null)
			{
				base.StopCoroutine(this._freeGameShowLianhuaCor);
			}
			this._freeGameShowLianhuaCor = null;
			if (this._freeGameWinCor != null)
			{
				base.StopCoroutine(this._freeGameWinCor);
			}
			this._freeGameWinCor = null;
			if (this._gambleLeaveCor != null)
			{
				base.StopCoroutine(this._gambleLeaveCor);
			}
			this._gambleLeaveCor = null;
			if (this.m_GameTextScp != null)
			{
				this.m_GameTextScp.KillAllTweens();
			}
			if (this.m_GambleScp != null)
			{
				this.m_GambleScp.clearEffect();
			}
			// The two jackpot coroutines are stopped here, but their handles are left as they are.
			if (this._jackpotTriggerCor != null)
			{
				base.StopCoroutine(this._jackpotTriggerCor);
			}
			if (this._jackpotWinCor != null)
			{
				base.StopCoroutine(this._jackpotWinCor);
			}
			if (this.m_JackpotScp != null)
			{
				this.m_JackpotScp.StopAllEffects();
			}
			if (this.m_JackpotScpV != null)
			{
				this.m_JackpotScpV.StopAllEffects();
			}
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.iil();
			}
			if (this.m_ScrollWhirlScpV != null)
			{
				this.m_ScrollWhirlScpV.iil();
			}
			if (this.m_SelectDragonPage != null)
			{
				this.m_SelectDragonPage.StopDragonFire();
			}
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopAll();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopAll();
			}
		}

		private string[,] bfwl(Dragons5Proto.SymbolList[] symbolLists)
		{
			// A null input gives a null grid; an entry whose Symbol array is null leaves its cells
			// null.
			if (symbolLists == null)
			{
				return null;
			}
			// The grid is indexed [column, row]: 5 columns by 3 rows.
			string[,] grid = new string[5, 3];
			for (int i = 0; i < symbolLists.Length; i++)
			{
				if (symbolLists[i].Symbol != null)
				{
					for (int j = 0; j < symbolLists[i].Symbol.Length; j++)
					{
						// Rows outside 0..2 are clamped, e.g. row 4 writes to row 2 and row -1 to
						// row 0, so a later list with the same clamped row overwrites an earlier
						// one. A list with row 1 and symbols A to E fills grid[0..4, 1].
						int row = Mathf.Clamp(symbolLists[i].row, 0, 2);
						grid[j, row] = symbolLists[i].Symbol[j];
					}
				}
			}
			return grid;
		}

		internal long bfun()
		{
			return this._lLastServerTimestamp;
		}

		private Vector3 bfva(float width, float height, float scale)
		{
			// x stays 0; the width drives z and the height drives a negative y. With width 160,
			// height 32 and scale 0.5: z = ceil(320) = 320 and y = -ceil(64 * 0.5) = -32.
			Vector3 result = Vector3.zero;
			result.z = Mathf.CeilToInt(width / scale);
			result.y = -Mathf.CeilToInt(height / scale * (1f - scale));
			return result;
		}

		internal void bfxx()
		{
			// Leaving is refused while this client is playing inside the free game.
			if (this.curPlayNow && this.CurGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_FREEGAME_LEAVE_LIMIT));
				return;
			}
			// A second press while the confirm box is open closes it instead of opening another.
			if (this._gTuichuBox != null)
			{
				PageManager.bas(PageManager.zt());
				this._gTuichuBox = null;
				return;
			}
			// The box reference is kept in _gTuichuBox so the toggle above can find it; the
			// OK/cancel answer goes to ProcessExitGameCallback.
			this._gTuichuBox = PageManager.bax(PageManager.zt(), false);
			UIMessageBoxPage component = this._gTuichuBox.GetComponent<UIMessageBoxPage>();
			if (component != null)
			{
				component.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_BACKPAGE_BACK_MAKESURE), new OnSelected(this.ProcessExitGameCallback));
			}
		}

		private void idb(string value)
		{
			this.asg = value;
		}

		internal void ihi(SFXFiveDragon soundKey, bool alternate)
		{
			// alternate picks playSoundHarmony; otherwise the volume-based player is used. Both
			// look the clip up by soundKey.
			if (alternate)
			{
				Singleton<SoundManager>.GetInstance().playSoundHarmony(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(soundKey));
				return;
			}
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(soundKey));
		}

		private void bfwm(int autoTimes)
		{
			// Zero or a negative count turns auto off and resets the count to 0.
			if (autoTimes <= 0)
			{
				this._bIsAuto = false;
				this._iAutoTimes = 0;
				return;
			}
			this._bIsAuto = true;
			this._iAutoTimes = autoTimes;
			Debug.Log(mr.bed(4, "change auto bool to true" + this._iAutoTimes.ToString()));
		}

		/// <summary>
		/// Runs when a spin's result is shown: it stops text tweens and gamble effects, shows the
		/// total win, then branches on _curGameStatus.
		/// </summary>
		internal void bfxz(long winAmount, long extraAmount)
		{
			this.m_GameTextScp.KillAllTweens();
			if (this.m_GambleScp != null)
			{
				this.m_GambleScp.clearEffect();
			}
			long win = winAmount;
			long extra = extraAmount;
			// The win is divided by the room value and passed through oj.bhsx before display; the
			// chip amounts below use the raw value.
			this.m_GameTextScp.ShowGameTotalWinAnimated(oj.bhsx(win / this.GetRoomTypeValue()), 0f, false);
			this.bHaveWhirlScrolling = false;
			if (this._curGameStatus == GameState.enGameState_In_CommonGame)
			{
				// A pending free game or jackpot adds the win to the chips quietly before its
				// trigger starts, so the normal auto and gamble-button path is skipped.
				if (this._bIsFreeGameWill)
				{
					if (this.m_PlayerInfoScp != null && win > 0L)
					{
						this.m_PlayerInfoScp.AddChipsQuietly(win);
					}
					this.StartFreeGameTrigger(true);
				}
				else if (this._bIsJackpotWIll)
				{
					if (this.m_PlayerInfoScp != null && win > 0L)
					{
						this.m_PlayerInfoScp.AddChipsQuietly(win);
					}
					this.JackpotTriggerCoroutine(winAmount > 0L);
				}
				else
				{
					// Plain win: the gamble button shows only when win > 0, and the chips are
					// synced to the server value.
					this.UpdateAutoNextTime(false);
					this.m_GameButtonScp.SetGambleButtonVisible(win > 0);
					this.m_GameButtonScp.UpdateAutoButtons(this._bIsAuto, this._iAutoTimes, false);
					if (this.m_GameButtonScpV != null)
					{
						this.m_GameButtonScpV.SetGambleButtonVisible(win > 0);
						this.m_GameButtonScpV.UpdateAutoButtons(this._bIsAuto, this._iAutoTimes, false);
					}
					if (this.m_PlayerInfoScp != null && win > 0L)
					{
						this.m_PlayerInfoScp.SetChipsToServerValue(true);
					}
				}
				// A server kick flagged during the spin is acted on only after the result has been
				// handled.
				if (this._bKnickFromServerForGetoutAfterScroll)
				{
					this.BackHomeAfterKnick();
					return;
				}
			}
			else if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.m_GameTextScp.ShowFreeGameAllowTimes(this._iFreeGameAllowTimes);
				// When no free spins remain, the free-game win sequence starts and the kick check
				// below is not reached.
				if (this._iFreeTimes == 0)
				{
					this.OnFreeGameWinStarted();
					return;
				}
				this.UpdateAutoNextTime(false);
				if (this._bKnickFromServerForGetoutAfterScroll)
				{
					this.BackHomeAfterKnick();
					return;
				}
			}
			else if (this._curGameStatus == GameState.enGameState_In_TURNOVER_DRAGON)
			{
				// The dragon turnover award restarts the jackpot pool timer and then runs as a
				// coroutine through ier.
				this._fUpdateJackpotPoolTime = Time.time;
				this.ier(win, extra);
				return;
			}
			else if (this._curGameStatus == GameState.enGameState_In_GAMBLE)
			{
				// Leaving the gamble credits only extraAmount.
				if (this.m_PlayerInfoScp != null && extra > 0L)
				{
					this.m_PlayerInfoScp.AddChips(extra);
				}
				this.StartGambleLeave();
				return;
			}
			else if (this._bKnickFromServerForGetoutAfterScroll)
			{
				this.BackHomeAfterKnick();
			}
		}

		private void ien(string json)
		{
			// Restores auto-spin from a scene snapshot: the remaining count sets the auto flag and
			// both button sets show that count.
			Dragons5Proto.CommonGame_Show_Scene scene = JsonUtility.FromJson<Dragons5Proto.CommonGame_Show_Scene>(json);
			this.SetAutoBool(scene.remaindAutoTimes);
			// ResumeAuto gets false here, where bfvu passes true.
			this.ResumeAuto(false);
			this.m_GameButtonScp.UpdateAutoButtons(this._bIsAuto, scene.remaindAutoTimes, false);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.UpdateAutoButtons(this._bIsAuto, scene.remaindAutoTimes, false);
			}
		}

		/// <summary>
		/// Switches between this client playing and watching: the bet and free-game roots follow
		/// isMyPlay, while the view roots get the opposite value.
		/// </summary>
		internal void bfyc(bool isMyPlay)
		{
			this._bIsMyPlayNow = isMyPlay;
			if (this.m_PlayerInfoScp != null)
			{
				this.m_PlayerInfoScp.SwitchCreditDisplay(this._bIsMyPlayNow);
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
				this.m_GambleScp.onlyJoined(this._bIsMyPlayNow);
			}
			if (this.m_GameButtonScp != null)
			{
				// Own play enables the bet menu buttons; watching calls
				// ChangeBetMenuButtonsVisible instead.
				if (isMyPlay)
				{
					this.m_GameButtonScp.EnableBetMenuButtons();
					if (this.m_GameButtonScpV != null)
					{
						this.m_GameButtonScpV.EnableBetMenuButtons();
					}
				}
				else
				{
					this.m_GameButtonScp.ChangeBetMenuButtonsVisible();
					if (this.m_GameButtonScpV != null)
					{
						this.m_GameButtonScpV.ChangeBetMenuButtonsVisible();
					}
				}
				this.m_GameButtonScp.SetBankButtonsVisible(isMyPlay);
			}
			// The vertical bank buttons are set even when the horizontal button script is null.
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.SetBankButtonsVisible(isMyPlay);
			}
		}

		private void ier(long winAmount, long extraAmount)
		{
			// The running award coroutine is stopped first, so only one award effect runs at a
			// time.
			if (this._jackpotWinCor != null)
			{
				base.StopCoroutine(this._jackpotWinCor);
			}
			this._jackpotWinCor = base.StartCoroutine(this.OpenJackpotWardEffect(winAmount, extraAmount));
		}

		/// <summary>
		/// Spin button click whose action depends on the reel state.
		/// </summary>
		internal void bfyd()
		{
			// The spin starts only when the reels are in their zero state, the game is the common
			// game and the button is clickable; the button locks only if SendGameStart succeeds. A
			// zero reel state that fails the other checks matches no branch below and does
			// nothing.
			if (this.m_ScrollWhirlScp.iif() == 0 && this.CurGameStatus == GameState.enGameState_In_CommonGame && this.m_SpinButton.GetEnButtonStatus() != UIGame17SpinButton.ButtonStatus.CanNotClick)
			{
				if (this.SendGameStart())
				{
					this.m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
					if (this.m_SpinButtonV != null)
					{
						this.m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
					}
				}
				return;
			}
			// While scrolling, both reel views are hurried with iim; a stop request is sent only
			// when curPlayNow is true.
			if (this.m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Scrolling)
			{
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.iim();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.iim();
				}
				if (this.curPlayNow)
				{
					this.m_sendSpinStopReq();
					return;
				}
			}
			else if (this.m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.ScrollEnd)
			{
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.iin();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.iin();
					return;
				}
			}
			else if (this.m_ScrollWhirlScp.iif() == UIGame17ScrollWhirlScp.a.Settlement)
			{
				if (this.m_FrameAniScp != null)
				{
					this.m_FrameAniScp.StopAll();
				}
				if (this.m_FrameAniScpV != null)
				{
					this.m_FrameAniScpV.StopAll();
				}
				if (this.m_ScrollWhirlScp != null)
				{
					this.m_ScrollWhirlScp.iio();
				}
				if (this.m_ScrollWhirlScpV != null)
				{
					this.m_ScrollWhirlScpV.iio();
				}
			}
		}

		/// <summary>
		/// Updates both spin buttons' auto state; only a long press starts a spin, and only in the
		/// common game.
		/// </summary>
		internal void bfye(UIGame17SpinButton.ClickStatus state)
		{
			if (this._curGameStatus == GameState.enGameState_In_CommonGame)
			{
				if (this.m_SpinButton != null)
				{
					this.m_SpinButton.ChangeAutoSpinStatus(state);
				}
				if (this.m_SpinButtonV != null)
				{
					this.m_SpinButtonV.ChangeAutoSpinStatus(state);
				}
				if (state == UIGame17SpinButton.ClickStatus.LongStatus)
				{
					this.SendGameStart();
					return;
				}
			}
		}

		/// <summary>
		/// Applies the auto-spin count the server sent, shows the auto menu and resumes auto with
		/// true.
		/// </summary>
		private void bfvu(Dragons5Proto.SC_SUBS_SET_AUTO_TIMES message)
		{
			this.SetAutoBool(message.autoTimes);
			this.m_GameButtonScp.UpdateAutoButtons(this._bIsAuto, message.autoTimes, false);
			this.m_GameButtonScp.OnButtonAutoMenuVisible(true);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.UpdateAutoButtons(this._bIsAuto, message.autoTimes, false);
				this.m_GameButtonScpV.OnButtonAutoMenuVisible(true);
			}
			this.ResumeAuto(true);
		}

		/// <summary>
		/// True only when curPlayNow is set, the state is Init or common game, and the reels are in
		/// their zero state.
		/// </summary>
		internal bool bfyg()
		{
			bool result = false;
			if (!this.curPlayNow)
			{
				return false;
			}
			if (this.CurGameStatus == GameState.enGameState_Init || this.CurGameStatus == GameState.enGameState_In_CommonGame)
			{
				if (this.m_ScrollWhirlScp.iif() == 0)
				{
					result = true;
				}
			}
			return result;
		}

		internal int GetLogicSeq()
		{
			return this.m_iLogicSeq;
		}

		/// <summary>
		/// Sends a turnover choice (subcommand 5) with posY fixed at 0 and advances the logic
		/// sequence; while watching it sends nothing and returns false.
		/// </summary>
		internal bool ifv(int dragonIndex, int posX)
		{
			if (!this._bIsMyPlayNow)
			{
				return false;
			}
			Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON turnoverRequest = new Dragons5Proto.CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON
			{
				dragonSeqIndex = dragonIndex,
				posX = posX,
				posY = 0
			};
			string json = JsonUtility.ToJson(turnoverRequest);
			int subCommand = 5;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, this.CurGameStrId, subCommand, json);
			this.IncreaseLogicSeq();
			return true;
		}

		internal bool bfyj()
		{
			// A page built earlier is reactivated rather than built again.
			if (this.m_SelectDragonRoot != null)
			{
				this.m_SelectDragonRoot.SetActive(true);
				return true;
			}
			// If the root is created but has no UIGame17ChoiceDragonPage, the method returns
			// false, yet the root stays stored, so the next call just activates it and returns
			// true.
			this.m_SelectDragonRoot = PageManager.baw(PageManager.vc, mr.xi);
			if (!(this.m_SelectDragonRoot != null))
			{
				return false;
			}
			this.m_SelectDragonPage = this.m_SelectDragonRoot.GetComponent<UIGame17ChoiceDragonPage>();
			if (this.m_SelectDragonPage != null)
			{
				// A new page goes straight into the dragon fire with the allowed free-game times.
				this.m_SelectDragonPage.InstantlyEnterDragonFire(this._iFreeGameAllowTimes);
				return true;
			}
			return false;
		}

		private void bfvv()
		{
			// Passes the stored gamble stake as both of OnScrollWin's amounts.
			this.OnScrollWin(this._lGambleAmount, this._lGambleAmount);
		}

		/// <summary>
		/// Sends the bet at betIndex in _iBetAray (subcommand 10). It does nothing while watching
		/// or when the bet list is null; in the free game it only hides the bet menus.
		/// </summary>
		internal void ifz(int betIndex)
		{
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			if (this._iBetAray == null)
			{
				return;
			}
			if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.m_GameButtonScp.HideBetMenu();
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.HideBetMenu();
				}
				return;
			}
			Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET changeBetRequest = new Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET
			{
				bet = this._iBetAray[betIndex]
			};
			string json = JsonUtility.ToJson(changeBetRequest);
			int subCommand = 10;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, this.CurGameStrId, subCommand, json);
			this.IncreaseLogicSeq();
		}

		internal static UIGame17Root idm()
		{
			return UIGame17Root._instance;
		}

		internal void igh()
		{
			this.m_GameButtonScp.OnButtonAutoMenuVisible(false);
			if (this.m_GameButtonScpV != null)
			{
				this.m_GameButtonScpV.OnButtonAutoMenuVisible(false);
			}
		}

		private IEnumerator ifp()
		{
			// Starts the layout-adjust iterator bound to this root; run it with StartCoroutine.
			return new UIGame17Root.a
			{
				t = this
			};
		}

		/// <summary>
		/// Moves the bet step places through _iBetAray, wrapping at both ends.
		/// </summary>
		internal void bfxj(int step)
		{
			if (!this._bIsMyPlayNow)
			{
				return;
			}
			if (this._curGameStatus == GameState.enGameState_In_SmallGame)
			{
				this.m_GameButtonScp.HideBetMenu();
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.HideBetMenu();
				}
				return;
			}
			if (!this.CanSpin())
			{
				return;
			}
			int betIndex = 0;
			for (int i = 0; i < this._iBetAray.Length; i++)
			{
				// The current bet is found by matching _iBetCount * 10, converted to long, against
				// each entry. For example, with 2.5 the target is 25; in [10, 25, 50] that is
				// index 1, and step +1 gives bet 50. If nothing matches, betIndex stays 0 and the
				// step is not applied.
				if (Convert.ToInt64(this._iBetCount * 10f) == this._iBetAray[i])
				{
					betIndex = i + step;
					break;
				}
			}
			// Wraparound: index 0 with step -1 becomes the last entry, and the last entry with
			// step +1 becomes 0.
			if (betIndex < 0)
			{
				betIndex = this._iBetAray.Length - 1;
			}
			if (betIndex >= this._iBetAray.Length)
			{
				betIndex = 0;
			}
			Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET changeBetRequest = new Dragons5Proto.CS_SUBS_BROAD_CHANGE_BET
			{
				bet = this._iBetAray[betIndex]
			};
			string json = JsonUtility.ToJson(changeBetRequest);
			int subCommand = 10;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, this.CurGameStrId, subCommand, json);
			this.IncreaseLogicSeq();
		}

		internal float idl()
		{
			return this._iBetCount;
		}

		/// <summary>
		/// Shows the operator sprite for '+' or 'x'/'X' on both images; any other character hides
		/// them. The value is shown either way.
		/// </summary>
		internal void igq(int value, char operatorChar)
		{
			Sprite sprite = null;
			if (operatorChar == '+')
			{
				sprite = this.m_PlusSpt;
			}
			else if (operatorChar == 'x' || operatorChar == 'X')
			{
				sprite = this.m_MultSpt;
			}
			if (sprite != null)
			{
				if (this.m_LianhuaChar != null)
				{
					this.m_LianhuaChar.gameObject.SetActive(true);
					this.m_LianhuaChar.sprite = sprite;
				}
				if (this.m_LianhuaCharV != null)
				{
					this.m_LianhuaCharV.gameObject.SetActive(true);
					this.m_LianhuaCharV.sprite = sprite;
				}
			}
			else
			{
				if (this.m_LianhuaChar != null)
				{
					this.m_LianhuaChar.gameObject.SetActive(false);
				}
				if (this.m_LianhuaCharV != null)
				{
					this.m_LianhuaCharV.gameObject.SetActive(false);
				}
			}
			this.m_GameTextScp.ShowFreeGameEnvelopeTimes(value);
		}

		private void ieh(Dragons5Proto.SC_SUBS_GAMBLE_SELECT_START message)
		{
			// Clears all running effects and coroutines before the gamble view takes over.
			this.ifm();
			this.m_PlayerInfoScp.ReduceChips(message.GambleAmount);
			this.SwitchGameState(GameState.enGameState_In_GAMBLE);
			this.PauseAuto();
			if (this.m_GambleScp != null)
			{
				// The displayed stake is GambleAmount divided by the room value and passed through
				// oj.bhsx. The colour guess shows twice that amount and the other guess four
				// times, e.g. 1000 with room value 10 gives 100 before oj.bhsx, then 200 and 400.
				long amount = oj.bhsx(message.GambleAmount / this.GetRoomTypeValue());
				this.m_GambleScp.setGambleAmount(amount);
				this.m_GambleScp.setColortoWinNum(amount * 2L);
				this.m_GambleScp.setLandFlatToWinNumbyGuess(amount * 4L);
				this.m_GambleScp.setHistory(message.cardHistory);
			}
			// The raw stake is kept for bfvv.
			this._lGambleAmount = message.GambleAmount;
		}

		private void ifm()
		{
			if (this._freeGameTriggerCor != null)
			{
				base.StopCoroutine(this._freeGameTriggerCor);
			}
			this._freeGameTriggerCor = null;
			if (this._freeGameShowLianhuaCor != null)
			{
				base.StopCoroutine(this._freeGameShowLianhuaCor);
			}
			this._freeGameShowLianhuaCor = null;
			if (this._freeGameWinCor != null)
			{
				base.StopCoroutine(this._freeGameWinCor);
			}
			this._freeGameWinCor = null;
			if (this._gambleLeaveCor != null)
			{
				base.StopCoroutine(this._gambleLeaveCor);
			}
			this._gambleLeaveCor = null;
			if (this.m_GameTextScp != null)
			{
				this.m_GameTextScp.KillAllTweens();
			}
			if (this.m_GambleScp != null)
			{
				this.m_GambleScp.clearEffect();
			}
			if (this._jackpotTriggerCor != null)
			{
				base.StopCoroutine(this._jackpotTriggerCor);
			}
			if (this._jackpotWinCor != null)
			{
				base.StopCoroutine(this._jackpotWinCor);
			}
			if (this.m_JackpotScp != null)
			{
				this.m_JackpotScp.StopAllEffects();
			}
			if (this.m_JackpotScpV != null)
			{
				this.m_JackpotScpV.StopAllEffects();
			}
			if (this.m_ScrollWhirlScp != null)
			{
				this.m_ScrollWhirlScp.iil();
			}
			if (this.m_ScrollWhirlScpV != null)
			{
				this.m_ScrollWhirlScpV.iil();
			}
			if (this.m_SelectDragonPage != null)
			{
				this.m_SelectDragonPage.StopDragonFire();
			}
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopAll();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopAll();
			}
		}

		internal void bfxq()
		{
			// Asks the server to resend the balance, with the same message and subcommand as igf.
			Dragons5Proto.SC_SUBS_REFRESH_BALANCE balanceRequest = new Dragons5Proto.SC_SUBS_REFRESH_BALANCE();
			string json = JsonUtility.ToJson(balanceRequest);
			int subCommand = 18;
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, this.CurGameStrId, subCommand, json);
		}

		/// <summary>
		/// Iterator behind ifp: it waits 0.05 s and then places the coin and ingot roots for the
		/// active layout.
		/// </summary>
		private sealed class a : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal UIGame17Root t;

			private object current;

			private bool disposed;

			private int state;

			public a()
			{
			}

			object IEnumerator.Current
			{
				get
				{
					return this.current;
				}
			}

			object IEnumerator<object>.Current
			{
				get
				{
					return this.current;
				}
			}

			public bool MoveNext()
			{
				// state 0 yields the wait and moves to 1; state 1 does the placement and ends; any
				// other value ends at once. Dispose before the first yield keeps state at -1, so
				// placement is skipped.
				int previousState = this.state;
				this.state = -1;
				if (previousState == 0)
				{
					this.current = new WaitForSeconds(0.05f);
					if (!this.disposed)
					{
						this.state = 1;
					}
					return true;
				}
				if (previousState != 1)
				{
					return false;
				}
				UIGame17Root owner = this.t;
				// The horizontal layout applies when the whirl direction is its zero value, and
				// the vertical layout when it is Vertical. Each scale comes from that canvas's y
				// scale.
				if (owner.m_AdaptTargetCanvasTf != null && owner.m_WhrilScp.GetWhirlForward() == 0)
				{
					float scale = owner.m_AdaptTargetCanvasTf.localScale.y;
					if (owner.m_AdaptCoinRootTf != null)
					{
						owner.m_AdaptCoinRootTf.position = owner.bfva(160f, 32f, scale);
					}
					if (owner.m_AdaptIngotsRootTf != null)
					{
						owner.m_AdaptIngotsRootTf.position = owner.bfva(300f, 58f, scale);
					}
				}
				if (owner.m_AdaptTargetCanvasTfV != null && owner.m_WhrilScp.GetWhirlForward() == UIWhirlScp.EN_WhirlForward.Vertical)
				{
					float scale = owner.m_AdaptTargetCanvasTfV.localScale.y;
					if (owner.m_AdaptCoinRootTfV != null)
					{
						// The vertical coin root gets an extra 10 units downward on top of the
						// computed offset.
						owner.m_AdaptCoinRootTfV.position = owner.bfva(345f, 62f, scale) + new Vector3(0f, -10f, 0f);
					}
					if (owner.m_AdaptIngotsRootTfV != null)
					{
						owner.m_AdaptIngotsRootTfV.position = owner.bfva(587f, 147f, scale);
					}
				}
				return false;
			}

			public void Dispose()
			{
				// Marks the iterator finished, so a pending MoveNext does not advance.
				this.disposed = true;
				this.state = -1;
			}

			public void Reset()
			{
				throw new NotSupportedException();
			}
		}

		private sealed partial class b : IEnumerator, IDisposable, IEnumerator<object>
		{
			internal int[] bxm;

			internal bool bxn;

			internal UIGame17Root t;

			internal object bz;

			internal bool ca;

			internal int cb;

			public b()
			{
			}

			object IEnumerator.Current
			{
				get
				{
					return this.bz;
				}
			}

			object IEnumerator<object>.Current
			{
				get
				{
					return this.bz;
				}
			}

			// Nothing constructs this iterator; its steps are not part of this piece, so it ends
			// at once.
			public bool MoveNext()
			{
				// Current returns bz, and Dispose sets ca and cb just as this does with cb.
				this.cb = -1;
				return false;
			}

			public void Dispose()
			{
				this.ca = true;
				this.cb = -1;
			}

			public void Reset()
			{
				throw new NotSupportedException();
			}
		}
	}
}
