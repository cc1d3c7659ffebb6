/*
 * Builds this game's client requests for a spin, a jackpot turnover and a gamble select,
 * serialises each with JsonUtility and passes it to PageManager.bbb under CMD_GAME_MESSAGE with
 * GameId. It also sends auto-spin counts and background animation calls on to the button and
 * frame-animation components. Spin and turnover requests are sent only while _bIsMyPlayNow is set,
 * and both call IncreaseLogicSeq after sending. CheckRepeatMessage passes the logicSeq of incoming
 * messages to CheckSequence, and the exit dialogue callback either returns to the lobby or drops
 * the dialogue.
 */
using Dragons5Proto;
using UnityEngine;
using UnityEngine.UI;
using ClientProto;


namespace CyroZo
{
    internal sealed partial class UICyroZoRoot : MonoBehaviour
    {
        #region Use Button Jackpot Turnover and Game17Root
        /// <summary>
        /// Sends a new gamble select request with no fields set, and only while _bIsMyPlayNow is
        /// set. Unlike the spin and turnover requests, it does not call IncreaseLogicSeq.
        /// </summary>
        internal void OnJackpotTurnover()
        {
            if (_bIsMyPlayNow)
            {
                CS_SUBS_GAMBLE_SELECT cSubsGambleSelect = new CS_SUBS_GAMBLE_SELECT();
                string jsonString = JsonUtility.ToJson(cSubsGambleSelect);
                int iProtocalNumber;
                iProtocalNumber = 14;
                PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, iProtocalNumber, jsonString);
            }
        }
        #endregion

        /// <summary>
        /// Handles the server's auto-times reply. It stores the count, refreshes the spin button
        /// with the last flag true, opens the auto-select view, and then resumes auto play.
        /// </summary>
        private void OnGetSetAmuoTimes(SC_SUBS_SET_AUTO_TIMES data)
        {
            SetAutoTimes(data.autoTimes);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes,true);
            m_GameButtonScp.OpenAutoSelectV(true);
            ResumeAutoPlay(true);
        }

        /// <summary>
        /// Differs from OnGetSetAmuoTimes: the view opens before the button refresh, the last
        /// SetSpin flag is false, and auto play is not resumed.
        /// </summary>
        private void SC_BroadCastAutoTime(int autoTime)
        {
            SetAutoTimes(autoTime);
            m_GameButtonScp.OpenAutoSelectV(true);
            m_GameButtonScp.SetSpin(_bIsMyPlayNow, _bIsWhirlingNow, _bIsTurbo, _bIsAuto, _iAutoTimes, false);
        }

        #region Animation Sence
        /// <summary>
        /// Either frame animation component may be absent, and each one present gets the same
        /// indices.
        /// </summary>
        internal void OnScrollingBg(int bgIndex, int fgIndex)
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayAni_StatusLightAniForRecharge(bgIndex, fgIndex);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayAni_StatusLightAniForRecharge(bgIndex, fgIndex);
            }
        }

        internal void OnFreeGameBgView(int[][] param)
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayAni_RedEnvelopeAction(param);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayAni_RedEnvelopeAction(param);
            }

			// The sound plays even when neither animator exists.
			Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(SFXFiveDragon.FIVEDRAGON_WIN_REDBAG_FREEGAME);
        }

        /// <summary>
        /// Has the same body as OnScrollingBg.
        /// </summary>
        internal void OnFreeGameBgViewAll(int bgIndex,int fgIndex)
        {
            if (m_FrameAniScp != null)
            {
                m_FrameAniScp.PlayAni_StatusLightAniForRecharge(bgIndex, fgIndex);
            }
            if (m_FrameAniScpV != null)
            {
                m_FrameAniScpV.PlayAni_StatusLightAniForRecharge(bgIndex, fgIndex);
            }
        }


        internal void OnJackpotTurnoverBegin()
        {
            if (!_bIsMyPlayNow)
            {
                return;
            }
            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON gsGambleStart = new CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON();
            string jsonString = JsonUtility.ToJson(gsGambleStart);
            int iProtocalNumber;
            iProtocalNumber = 4;
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, iProtocalNumber, jsonString);

            // The sequence advances only after the request has been handed off.
            IncreaseLogicSeq();
        }

        private void OnJackpotTurnoverEnd()
        {
            // Passes the stored gamble amount as both arguments.
            OnScrollWin(_lGambleAmount, _lGambleAmount);
        }
        #endregion

        /// <summary>
        /// Returns false with no side effects when it is not the player's turn, a spin is running,
        /// or a free game or jackpot is pending. Only after these checks does a coin shortage stop
        /// auto play and show a tip.
        /// </summary>
        internal bool TryLocalStartButtonBegin()
        {
            if (!_bIsMyPlayNow)
            {
                return false;
            }
            if (_bIsWhirlingNow)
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
            
            // Cost is bet × lines × room type, converted to Int64. For example, 2 × 25 × 1 asks
            // CanAfford(50).
            if (!m_PlayerInfoScp.CanAfford(System.Convert.ToInt64(_iBetCount * _iLineCount * GetRoomType())))
            {
                if (_bIsAuto)
                {
                    StopAuto();
                }
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_EVROLIA_TIPS_COIN_SHORTAGE));
                return false;
            }

            // The button gets the auto count as it was before this spin's decrement below.
            m_GameButtonScp.SetSpin(false, true, _bIsTurbo, _bIsAuto, _iAutoTimes, false);

            // A count of 1 becomes 0 and still spins with auto on. The next call finds 0, turns
            // auto off, and still sends this spin with bIsAuto false.
            if (_bIsAuto)
            {
                if (_iAutoTimes <= 0)
                {
                    _iAutoTimes = 0;
                    _bIsAuto = false;
                }
                else
                {
                    _iAutoTimes--;
                }
            }

            CS_SUBS_GAME_START csSubsGameStart = new CS_SUBS_GAME_START();

            csSubsGameStart.LineCount = _iLineCount;            
            // The bet goes out scaled by ten, so a bet count of 2 is sent as 20.
            csSubsGameStart.iBet = System.Convert.ToInt32(_iBetCount * 10);        // 同ios，为了和其他游戏统一
            csSubsGameStart.bIsAuto = _bIsAuto;

            string jsonString = JsonUtility.ToJson(csSubsGameStart);
            int iProtocalNumber;
            iProtocalNumber = 1;

            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, GameId, iProtocalNumber, jsonString);

            // Advancing after the send keeps the request tagged with the sequence it was built
            // under.
            IncreaseLogicSeq();

            // Stores a realtimeSinceStartup timestamp offset forward from now.
            _fLocalResendOrRecetStartTime = Time.realtimeSinceStartup + oj.bvc;

            return true;
        }

        /// <summary>
        /// Returns CheckSequence's verdict on the logicSeq of each listed sub-command. Each
        /// sub-command reads it from a different payload field.
        /// </summary>
        private bool CheckRepeatMessage(CommandPacket gsMessage)
        {
            bool bIsRepeate = false;
            Dragons5Proto.SubCmd enGSMessageType = (Dragons5Proto.SubCmd)gsMessage.nc;

            switch (enGSMessageType)
            {
                case Dragons5Proto.SubCmd.SUBS_GAME_START:
                    bIsRepeate = CheckSequence(gsMessage.nv.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_START:
                    bIsRepeate = CheckSequence(gsMessage.pc.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_GAME_START_JACKPOT:
                    bIsRepeate = CheckSequence(gsMessage.pe.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_GAME_JACKPOT_TURNOVER_DRAGON:
                    bIsRepeate = CheckSequence(gsMessage.pf.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_GAME_SMALLGAME_SELECT_DRAGON:
                    bIsRepeate = CheckSequence(gsMessage.pg.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_BROAD_CHANGE_BET:
                    bIsRepeate = CheckSequence(gsMessage.ph.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_SET_AUTO_TIMES:
                    bIsRepeate = CheckSequence(gsMessage.pk.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT_START:
                    bIsRepeate = CheckSequence(gsMessage.pi.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_GAMBLE_SELECT:
                    bIsRepeate = CheckSequence(gsMessage.pj.logicSeq);
                    break;
                case Dragons5Proto.SubCmd.SUBS_UPDATE_JACKPOT_POOL:
                    bIsRepeate = CheckSequence(gsMessage.pd.logicSeq);
                    break;
                // A balance refresh, like any unlisted sub-command, is never treated as a repeat.
                case Dragons5Proto.SubCmd.SUBS_REFRESH_BALANCE:
                    break;
                default:
                    break;
            }
            return bIsRepeate;
        }

        #region Dialogue
        /// <summary>
        /// OK leaves for the lobby. Any other result calls PageManager.bas with PageManager.sn and
        /// clears _gTuichuBox.
        /// </summary>
        private void OnTuichuDialogueConfirmOrCancel(MessageBoxResult enConfirm)
        {
            if (enConfirm == MessageBoxResult.OK)
            {
                ReturnToLobby();
            }
            else
            {
                PageManager.bas(PageManager.sn);
                _gTuichuBox = null;
            }
        }
        #endregion
    }
}
