/*
 * Three coroutines pace the game root's UI transitions, each run over several frames and each
 * acting on both the horizontal objects and their V-suffixed vertical twins. ScrollGamble ends a
 * gamble round: it flashes any win, returns to the common game state, refreshes the total win and
 * auto buttons, starts the coin rain and may then send the player home. DelayForFreeGameBegin
 * shows the free-game roots and stops the coin animation, then reveals the multiplier roots after
 * a pause. DelayForPlayRollingCoins starts the coin sound half a second before the coin animation.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Evrolia
{
	internal sealed partial class UIGame17Root : MonoBehaviour
	{
		/// <summary>
		/// Each step is skipped when there is no gamble script, but the check for being sent home
		/// still runs.
		/// </summary>
		private IEnumerator ScrollGamble()
		{
			if (this.m_GambleScp)
			{
				// The win animation plays only for a positive amount, and the step after it waits
				// StayTime plus xOutTime in total; zero or a negative amount goes straight to
				// closing.
				if (this._lGambleAmount > 0L)
				{
					this.m_GambleScp.clearEffect();
					this.m_GambleScp.setLeaveWinNum(0L);
					// The raw amount is divided by the room-type value before it is shown, and the
					// total-win text below uses the same division.
					this.m_GambleScp.setGambleAmount(oj.bhsx(this._lGambleAmount / this.GetRoomTypeValue()));
					this.m_GambleScp.winFlick();
					yield return new WaitForSeconds(GameDelays.StayTime);
					this.m_GambleScp.winHide();
					yield return new WaitForSeconds(GameDelays.xOutTime);
				}
				this.m_GambleScp.clearEffect();
				this.CloseGambleRoot();
				// The common game state is set before the auto buttons are refreshed, and they are
				// refreshed with the stored auto flag and count.
				this.SwitchGameState(GameState.enGameState_In_CommonGame);
				this.m_GameTextScp.ShowGameTotalWin(oj.bhsx(this._lGambleAmount / this.GetRoomTypeValue()));
				this.m_GameButtonScp.UpdateAutoButtons(this._bIsAuto, this._iAutoTimes, false);
				if (this.m_GameButtonScpV != null)
				{
					this.m_GameButtonScpV.UpdateAutoButtons(this._bIsAuto, this._iAutoTimes, false);
				}
				this.PlayCoinsRaining();
			}
			// The home return comes last, after the gamble UI has closed and the coin rain has
			// started.
			if (this._bKnickFromServerForGetoutAfterScroll)
			{
				this.BackHomeAfterKnick();
			}
			yield break;
		}

		private IEnumerator DelayForFreeGameBegin()
		{
			if (this.m_FreeLianhuaRoot != null)
			{
				this.m_FreeLianhuaRoot.SetActive(true);
			}
			if (this.m_FreeLianhuaRootV != null)
			{
				this.m_FreeLianhuaRootV.SetActive(true);
			}
			if (this.m_FreeMuliteRoot != null)
			{
				this.m_FreeMuliteRoot.SetActive(false);
			}
			if (this.m_FreeMuliteRootV != null)
			{
				this.m_FreeMuliteRootV.SetActive(false);
			}
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.StopWinCoins();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.StopWinCoins();
			}
			// The multiplier roots are hidden for the PlayBeginTime pause and shown again after
			// it.
			this.m_FreeMuliteRoot.SetActive(false);
			if (this.m_FreeMuliteRootV != null)
			{
				this.m_FreeMuliteRootV.SetActive(false);
			}
			yield return new WaitForSeconds(GameDelays.PlayBeginTime);
			this.m_FreeMuliteRoot.SetActive(true);
			if (this.m_FreeMuliteRootV != null)
			{
				this.m_FreeMuliteRootV.SetActive(true);
			}
			yield break;
		}

		private IEnumerator DelayForPlayRollingCoins()
		{
			SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_COINS_RAINING));
			// The half-second delay lets the coin sound lead the coin animation.
			yield return new WaitForSeconds(0.5f);
			if (this.m_FrameAniScp != null)
			{
				this.m_FrameAniScp.PlayWinCoins();
			}
			if (this.m_FrameAniScpV != null)
			{
				this.m_FrameAniScpV.PlayWinCoins();
			}
			yield break;
		}
	}
}
