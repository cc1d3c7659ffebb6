/*
 * Coroutines that stage the free-game multiplier reveal, the end-of-free-game summary, the jackpot
 * trigger and the jackpot payout. Each one drives both the main views and the optional V-suffixed
 * copies of buttons, frame animations, big bag and jackpot panels, with pauses taken from
 * GameDelays. Each coroutine does nothing and ends at once when its guarding root reference is
 * missing. They share the partial class's counters and flags and pass control on through
 * SwitchGameState: to dragon selection or common game after free games, to the turn-over-dragon
 * state after the jackpot trigger, and back to common game after the payout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Evrolia
{
    internal sealed partial class UIGame17Root : MonoBehaviour
    {
        /// <summary>
        /// 临时，倍率
        /// </summary>
        /// <param name="EnterDragonSelect">Enter the dragon selection afterwards.</param>
        private IEnumerator enFreeGame_RateChanged(bool EnterDragonSelect)
        {
            // Unity's bool conversion treats an unassigned or destroyed object as false, so the
            // whole sequence is skipped in that case.
            if (m_BigBagRoot)
            {
                // Both spin buttons are locked before the first wait, so they stay locked through
                // every pause of the reveal.
                m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
                m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
                m_BigBagRoot.SetActive(false);
                if (m_BigBagRootV != null)
                {
                    m_BigBagRootV.SetActive(false);
                }
                yield return new WaitForSeconds(1.5f);//先让玩家停下来，从视觉上弱化“瞬停”的感觉

                // The pending chip change is applied, and the total-win text is animated with both
                // values at 0 before the multiplier reveal plays.
                m_PlayerInfoScp.PlayResultChipsChangeImpact(true);

                m_GameTextScp.SetGameTotalWinAnimated(0.0f, 0.0f, true);

                yield return new WaitForSeconds(GameDelays.FreeExcitingActionTime);

                //播放Bonunsflyballoon调整倍率后，抽中界面
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CHOOSE_TRIGGER));
                // ScrollResult needs at least two entries, and the first two are passed as a pair
                // to the free-game win animation on each frame view.
                int[] ScrollResult = m_ScrollWhirlScp.iiq();

                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.PlayFreeGameWin(ScrollResult[0], ScrollResult[1]);
                    m_FrameAniScp.PlayWinFireworks();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.PlayFreeGameWin(ScrollResult[0], ScrollResult[1]);
                    m_FrameAniScpV.PlayWinFireworks();
                }

                // The big bag is hidden again only after ContactAnimationTime has passed.
                yield return new WaitForSeconds(GameDelays.ContactAnimationTime);
                m_BigBagRoot.SetActive(false);
                if (m_BigBagRootV != null)
                {
                    m_BigBagRootV.SetActive(false);
                }
                //显示剩余的免费次数
                m_GameTextScp.ShowFreeGameAllowTimes(_iFreeGameAllowTimes);
                // With dragon selection, chips are synced to the server value and the state
                // switches. The free-game count just shown from _iFreeGameAllowTimes is then
                // replaced by 1, and _iFreeTimes is set to 1.
                if (EnterDragonSelect)
                {
                    m_PlayerInfoScp.SetChipsToServerValue(true);
                    SwitchGameState(GameState.enGameState_In_Select_Dragons);
                    m_GameTextScp.ShowFreeGameAllowTimes(1);
                    _iFreeTimes = 1;
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_CHOOSE_OVER));
                }
                // The flag is cleared whether or not dragon selection follows. Because this line
                // is inside the m_BigBagRoot check, the flag stays set when that root is missing.
                _bIsFreeGameWill = false;
            }
        }

        /// <summary>
        /// 临时，获取免费游戏获得钱的提示控制右下角提示
        /// </summary>
        private IEnumerator EnFreeGameEnd()
        {
            // Without m_FreeWinRoot nothing runs: no state switch, no chip sync and no deferred
            // exit.
            if (m_FreeWinRoot != null)
            {
                yield return new WaitForSeconds(GameDelays.FreeExcitingActionTime);//因为倍增赢钱后有ToushineEffect停顿，所以先等待
                // The summary panel shows only when no free games remain and something was won.
                // For example, 0 remaining with a 500 total shows it, while a 0 total skips
                // straight to hiding the panel.
                if (_iFreeGameAllowTimes <= 0 && _lFreeGameTotalWin > 0)
                {
                    m_FreeWinRoot.SetActive(true);
                    if (m_FreeWinRootV != null)
                    {
                        m_FreeWinRootV.SetActive(true);
                    }
                    // The stored total is divided by GetRoomTypeValue() before oj.bhsx produces
                    // the text that is shown.
                    m_GameTextScp.ShowFreeGameTotalWin(oj.bhsx(_lFreeGameTotalWin / GetRoomTypeValue()));
                    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_FREEGAME_OVER));
                    // The three waits run one after another, so the summary stays up for their
                    // combined length.
                    yield return new WaitForSeconds(GameDelays.DragonWinWaitReadExitTime);
                    yield return new WaitForSeconds(GameDelays.StayTime);
                    yield return new WaitForSeconds(GameDelays.FreeWaitExitTime);
                    // SwitchToCommonGame runs while the summary is still visible; the panel is
                    // hidden just below.
                    SwitchToCommonGame();
                }
                // This is reached on every path, so both panels are hidden even if they were never
                // shown.
                m_FreeWinRoot.SetActive(false);
                if (m_FreeWinRootV != null)
                {
                    m_FreeWinRootV.SetActive(false);
                }
                m_PlayerInfoScp.SetChipsToServerValue(true);
                //判断Free Game时在次触发(免费游戏正常播放)
                if (_iFreeGameAllowTimes <= 0)
                {
                    //这里老虎机不用等待，所以直接进入公共游戏
                    m_PlayerInfoScp.PlayResultChipsChangeImpact(true);
                    // The free-game total is reset here so the next free-game round starts from 0.
                    _lFreeGameTotalWin = 0;
                    m_GameTextScp.ShowGameTotalWin(oj.bhsx(_lCurTotalWin / GetRoomTypeValue()));
                    SwitchGameState(GameState.enGameState_In_CommonGame);
                    // The gamble button is visible only when _lCurTotalWin is positive.
                    m_GameButtonScp.SetGambleButtonVisible(_lCurTotalWin > 0);
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.SetGambleButtonVisible(_lCurTotalWin > 0);
                    }
                    // Buttons are reset first, and the auto buttons are then refreshed from
                    // _bIsAuto and _iAutoTimes.
                    m_resetButtonsAfterSettlement();
                    m_GameButtonScp.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
                    if (m_GameButtonScpV != null)
                    {
                        m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
                    }
                    //根据子游戏是否能点击SPIN按钮
                    m_SpinButton.AdjustCanNotClickStatus();
                }
                else
                {
                    // Free games remain, so play returns to dragon selection showing the remaining
                    // count, and _iFreeTimes is set to 1.
                    SwitchGameState(GameState.enGameState_In_Select_Dragons);
                    m_GameTextScp.ShowFreeGameAllowTimes(_iFreeGameAllowTimes);
                    _iFreeTimes = 1;
                }
                //客户端退出后，等待中奖表现结束在处理退出逻辑
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    // An exit requested by the server is deferred until here, after the win
                    // animations have finished.
                    BackHomeAfterKnick();
                }
            }
        }

        /// <summary>
        /// 临时，奖池结果
        /// </summary>
        /// <param name="IsJackpotHit">Whether the jackpot was hit.</param>
        private IEnumerator EnterJackpotEvent(bool IsJackpotHit)
        {
            if (m_JackpotRoot)
            {
                // Only a hit locks the spin buttons, pauses, applies the chip change and clears
                // the total-win text. A miss goes straight to the trigger sound and animations.
                if (IsJackpotHit)
                {
                    m_SpinButton.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);
                    m_SpinButtonV.ChangeButtonStatus(UIGame17SpinButton.ButtonStatus.CanNotClick);

                    yield return new WaitForSeconds(1.5f);//先让玩家停下来，从视觉上弱化

                    m_PlayerInfoScp.PlayResultChipsChangeImpact(true);

                    m_GameTextScp.SetGameTotalWinAnimated(0.0f, 0.0f, true);

                    yield return new WaitForSeconds(GameDelays.GambleExcitingActionTime);
                }

                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_TRIGGER));
                //播放Bonunsflyballoon的奖池中奖界面
                int[] ScrollResult = m_ScrollWhirlScp.iip();
                if (m_FrameAniScp != null)
                {
                    // The recharge-coin and free-game win animations both receive the same pair
                    // from ScrollResult.
                    m_FrameAniScp.PlayRechargeCoin(ScrollResult[0], ScrollResult[1]);
                    m_FrameAniScp.PlayFreeGameWin(ScrollResult[0], ScrollResult[1]);
                    m_FrameAniScp.PlayWinFireworks();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.PlayRechargeCoin(ScrollResult[0], ScrollResult[1]);
                    m_FrameAniScpV.PlayFreeGameWin(ScrollResult[0], ScrollResult[1]);
                    m_FrameAniScpV.PlayWinFireworks();
                }
                yield return new WaitForSeconds(GameDelays.ContactAnimationTime);
                // The big bag is shown for HideBigBagDelay and then hidden.
                m_BigBagRoot.SetActive(true);
                if (m_BigBagRootV != null)
                {
                    m_BigBagRootV.SetActive(true);
                }

                yield return new WaitForSeconds(GameDelays.HideBigBagDelay);
                m_BigBagRoot.SetActive(false);
                if (m_BigBagRootV != null)
                {
                    m_BigBagRootV.SetActive(false);
                }
                m_PlayerInfoScp.SetChipsToServerValue(true);
                // The total bet shown is _iBetCount times _iLineCount; for example, 20 times 25
                // gives 500.
                m_GameTextScp.ShowJackpotTotalBet(Convert.ToInt64(_iBetCount * _iLineCount));
                // The win value is reset to 0 here; OpenJackpotWardEffect later shows the prize.
                m_GameTextScp.ShowJackpotWinValue(0);
                // The state is switched to turn-over-dragon before SendTurnOverDragon is called.
                SwitchGameState(GameState.enGameState_In_TURNOVER_DRAGON);
                SendTurnOverDragon();
                _bIsJackpotWIll = false;
            }
        }

        /// <summary>
        /// 临时，开启奖池赢奖效果，等待结束
        /// </summary>
        /// <param name="JackpotPrize">Jackpot prize.</param>
        /// <param name="JackpotTotal">Player current total win.</param>
        private IEnumerator OpenJackpotWardEffect(long JackpotPrize, long JackpotTotal)
        {
            // Without m_JackpotScp, neither the effects nor the return to common game take place.
            if (m_JackpotScp)
            {
                // The result shows first, and the win effect, sound and fireworks follow after
                // DelayShowJackpotTime.
                m_JackpotScp.ShowWinResult();
                if (m_JackpotScpV != null)
                {
                    m_JackpotScpV.ShowWinResult();
                }

                yield return new WaitForSeconds(GameDelays.DelayShowJackpotTime);
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetFiveDragonSFX(SFXFiveDragon.FIVEDRAGON_GAMBLE_WIN));
                m_JackpotScp.ShowWin();
                if (m_JackpotScpV != null)
                {
                    m_JackpotScpV.ShowWin();
                }
                if (m_FrameAniScp != null)
                {
                    m_FrameAniScp.PlayWinFireworks();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.PlayWinFireworks();
                }
                // The prize and the total are shown together and stay up for
                // JackpotAnimationStayTime.
                m_GameTextScp.ShowJackpotWinValue(JackpotPrize);
                m_GameTextScp.ShowJackpotTotalWin(JackpotTotal);
                yield return new WaitForSeconds(GameDelays.JackpotAnimationStayTime);
                if (m_FrameAniScp != null)
                {
                    // Frame animations are stopped and jackpot effects cleared before the state
                    // switches back.
                    m_FrameAniScp.StopAll();
                }
                if (m_FrameAniScpV != null)
                {
                    m_FrameAniScpV.StopAll();
                }
                m_JackpotScp.ClearAllEffects();
                if (m_JackpotScpV != null)
                {
                    m_JackpotScpV.ClearAllEffects();
                }
                m_PlayerInfoScp.SetChipsToServerValue(true);
                // The total-win text takes the JackpotTotal argument, while the gamble buttons
                // below are driven by the _lCurTotalWin field.
                m_GameTextScp.ShowGameTotalWin(JackpotTotal);
                m_PlayerInfoScp.PlayResultChipsChangeImpact(true);
                SwitchGameState(GameState.enGameState_In_CommonGame);
                m_GameButtonScp.SetGambleButtonVisible(_lCurTotalWin > 0);
                m_GameButtonScp.UpdateAutoButtons(_bIsAuto,_iAutoTimes, false);
                if (m_GameButtonScpV != null)
                {
                    m_GameButtonScpV.SetGambleButtonVisible(_lCurTotalWin > 0);
                    m_GameButtonScpV.UpdateAutoButtons(_bIsAuto, _iAutoTimes, false);
                }
                // Here buttons are reset after the auto buttons have been updated, the reverse of
                // the order used in EnFreeGameEnd.
                m_resetButtonsAfterSettlement();
                //客户端退出后，等待中奖表现结束在处理退出逻辑
                if (_bKnickFromServerForGetoutAfterScroll)
                {
                    // A deferred server exit is handled only after the payout display has
                    // finished.
                    BackHomeAfterKnick();
                }
            }
        }
    }
}
