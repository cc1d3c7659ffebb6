/*
 * Drives the table side of a seated card game: settling pots after a compare, resetting the table
 * when a hand is dealt or the room is re-entered, laying out seats, and per-frame timers. Pot
 * money is tracked twice, as the long mAllGameChip behind the pot label and as text on the all-in
 * chip stacks in mGame5AllinChipsRoot/mGame5AllinChipsText, which must stay the same length.
 * MoveChipsAndChangeText adds to both, and ShowPotCmpResult drains both as winnings are paid.
 * PlayDealCardAnim parses the room's JSON settings and sets mMaxPlayer and mLogicSeq before laying
 * out players, and StartGame later compares mLogicSeq to skip a redundant reset on reconnect.
 * Update runs the escape key, random idle animations, jackpot polling and the check-card countdown
 * text.
 */
using DominoProto;
using Spine.Unity;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ClientProto;
using HedgehogTeam.EasyTouch;
using UnityEngine.Purchasing;
using Game5;

public partial class UIGame5Root : MonoBehaviour
{
    #region  algoris

    /// <summary>
    /// Applies a pot-compare result in two phases: first each matched winner's winJetton is taken
    /// out of the pot total and out of the chip stacks, then, unless the hand ended directly, every
    /// compared player's cards are revealed with the key cards.
    /// </summary>
    private void ShowPotCmpResult(DominoProto.PotCmpRes pCMD_DATA_SUBS_COMP_CARDS_RES, float delayTime, bool clearCoinOnWin)
    {
        if (pCMD_DATA_SUBS_COMP_CARDS_RES == null)
        {
            Debug.LogError("3.后台数据错误！！！");
        }

        DominoProto.CmpPlayer[] cmpPlayerList = pCMD_DATA_SUBS_COMP_CARDS_RES.CmpPlayerList;
        if (cmpPlayerList == null)
        {
            Debug.LogError("4.后台数据错误！！！");
        }

        // Dumps the compared players, their cards and the key cards to the error log before any UI
        // is touched.
        Debug.LogError("cmpPlayerList:" + cmpPlayerList.Length + ":" +
                           pCMD_DATA_SUBS_COMP_CARDS_RES.winNoticeType + ":" + 
                           pCMD_DATA_SUBS_COMP_CARDS_RES.WinnerList.Length);
        for (int i = 0; i < cmpPlayerList.Length; ++i)
        {
            Debug.LogError("cmp:" + i + ":" + cmpPlayerList[i].CharId + ":" + cmpPlayerList[i].winJetton + ":" + cmpPlayerList[i].cardList.Length + ":" + pCMD_DATA_SUBS_COMP_CARDS_RES.ShowKeyCard.Length);
            for (int j = 0; j < cmpPlayerList[i].cardList.Length; ++j)
            {
                Debug.LogError("cmpIn:" + i + ":" + j + ":" + cmpPlayerList[i].cardList[j] + ":" + cmpPlayerList[i].cardType);
            }
        }
        for (int k = 0; k < pCMD_DATA_SUBS_COMP_CARDS_RES.ShowKeyCard.Length; ++k)
        {
            Debug.LogError("keyCard:" + k + ":" + pCMD_DATA_SUBS_COMP_CARDS_RES.ShowKeyCard[k]);
        }
        // Every seat folds its round win chips and clears end-of-hand info first, so results are
        // drawn onto a clean seat.
        for (int s = 0; s < mGamePlayerList.Count; s++)
        {
            mGamePlayerList[s].FlodRoundTotalWinChip();
            mGamePlayerList[s].ClearEndInfo();
        }
        Game5.UIGame5Player pPlayer = null;
		for (int i = 0; i < cmpPlayerList.Length; i++)
        {
            // Players are matched by playerid; a result with no matching seat is skipped entirely,
            // so its winnings neither lower the pot total nor drain any stack.
            pPlayer = GetGamePlayer(cmpPlayerList[i].playerid);

            if (pPlayer != null)
            {
                pPlayer.RefreshPotCompare(pCMD_DATA_SUBS_COMP_CARDS_RES);

                long curGetChips = cmpPlayerList[i].winJetton;
                long curTotalChips = cmpPlayerList[i].totalJetton;
                // The pot total is clamped at zero, e.g. a pot of 500 and a win of 700 give -200,
                // which becomes 0.
                mAllGameChip -= curGetChips;
                if (mAllGameChip < 0)
                {
                    mAllGameChip = 0;
                }
                // The pot label counts from the number it currently shows to the new total.
                GameCurChangeNumFunc(mAllGameChip, mTableJackPotText, true, false);

                // chipRestValue is the amount still to take from the stacks, walked from the last
                // stack down and stopping once it is used up. Example: stacks [100, 300] and a win
                // of 350 take all of stack 1 (rest 50), then stack 0 counts down to 50 and rest
                // becomes -50, ending the loop.
                long chipRestValue = curGetChips;
                print("------------------cur zhixing -------------------");
                for (int s = mGame5AllinChipsText.Length - 1; s >= 0 && chipRestValue > 0; s--)
                {
                    // Hidden stacks and stacks not yet back at full scale are passed over and keep
                    // their amount.
                    if (mGame5AllinChipsRoot[s].gameObject.activeSelf && mGame5AllinChipsRoot[s].GetComponent<RectTransform>().localScale == new Vector3(1f, 1f, 1f))
                    {
						long tempVal = 0;
						// Commas are stripped before parsing; a label that does not parse as a
						// number is skipped.
						if (long.TryParse(mGame5AllinChipsText[s].text.Replace(",", string.Empty), out tempVal))
						{
							// The stack is paid out in full: its sprite goes back to the first
							// chip image and all eight chip pieces and the stack itself are
							// hidden.
							if (tempVal <= chipRestValue)
							{
								chipRestValue -= tempVal;
								mGame5AllinChipsRoot[s].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
								mGame5AllinChipsRoot[s].transform.Find("Chips").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (1)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (2)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (3)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (4)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (5)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (6)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].transform.Find("Chips (7)").gameObject.SetActive(false);
								mGame5AllinChipsRoot[s].SetActive(false);
							}
							else
							{
								// The index is copied because the completion callback runs later,
								// after the shared loop variable s has moved on.
								int index = s;
								// Only part of the stack is paid, so it redraws and counts down to
								// what is left, then turns its Animator off.
								AddAllinChip(tempVal - chipRestValue, mGame5AllinChipsRoot[s], false, 0.1f, true);
								GameCurChangeNumFunc(tempVal - chipRestValue, mGame5AllinChipsText[s], false, true, () =>
								{
									mGame5AllinChipsText[index].transform.parent.GetComponent<Animator>().enabled = false;
								});
								// This drives chipRestValue below zero, which ends the loop after
								// a partial take.
								chipRestValue -= tempVal;
							}
						}
                    }
                }
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GET_CHIPS));
                // Seat chip display gets the win, the new total and the fee from the result.
                pPlayer.RefreshResultChip(curGetChips, curTotalChips, cmpPlayerList[i].feeJetton);
            }
        }
        // With clearCoinOnWin, whatever is left in any stack is hidden and every stack label reset
        // to "0" after all winners are paid.
        if (clearCoinOnWin && mGame5AllinChipsRoot != null)
        {
            for (int s = 0; s < mGame5AllinChipsRoot.Length; s++)
            {
                if (mGame5AllinChipsRoot[s] != null && mGame5AllinChipsRoot[s].activeSelf)
                {
                    mGame5AllinChipsRoot[s].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                    mGame5AllinChipsRoot[s].transform.Find("Chips").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (1)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (2)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (3)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (4)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (5)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (6)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].transform.Find("Chips (7)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[s].SetActive(false);
                }
                if (mGame5AllinChipsText[s] != null)
                {
                    mGame5AllinChipsText[s].text = "0";
                }
            }
        }

        // A single compared player with directOver ends the method after the payout, with no card
        // reveal.
        if (cmpPlayerList.Length == 1 && cmpPlayerList[0].directOver == true)
        {
            return;
        }

        int[] keyCards = pCMD_DATA_SUBS_COMP_CARDS_RES.ShowKeyCard;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearEndInfo();
        }

        for (int s = 0; s < cmpPlayerList.Length; s++)
        {
            pPlayer = GetGamePlayer(cmpPlayerList[s].playerid);
            if (pPlayer != null)
            {
                // Each player shows their compare cards, with keyCards passed alongside their own
                // cardList.
                pPlayer.RefreshComparePokerOptimization(cmpPlayerList[s], keyCards);
            }
        }
    }

    /// <summary>
    /// Chooses the user bar mode from the own seat's round chips against the largest round chips of
    /// any other playing seat; the seat index from LobbyManager is used directly as the
    /// mGamePlayerList index. Example: own 100 against a max of 250 gives 200 ≤ 250, mode 2;
    /// against 150 gives mode 1; against 100 gives mode 0. With no own chips the bar is hidden
    /// instead.
    /// </summary>
    private void RefreshUserBarMode()
    {
        int chairNum = LobbyManager.GetInstance().GetMySeatIndex();
        if (chairNum < 0)
            return;
        long maxBetCoin = 0;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].IsPlaying() && i != chairNum && mGamePlayerList[i].GetTurnAllChip() > maxBetCoin)
            {
                maxBetCoin = mGamePlayerList[i].GetTurnAllChip();
            }
        }
        if (mGamePlayerList[chairNum].GetTurnAllChip() > 0)
        {
            if (mUserBar != null)
            {
                if (mGamePlayerList[chairNum].GetTurnAllChip() + mGamePlayerList[chairNum].GetTurnAllChip() <= maxBetCoin)
                {
                    mUserBar.RefreshOpenType(2);
                }
                else if (mGamePlayerList[chairNum].GetTurnAllChip() < maxBetCoin)
                {
                    mUserBar.RefreshOpenType(1);
                }
                else
                {
                    mUserBar.RefreshOpenType(0);
                }
            }
        }
        else if (mUserBar != null)
        {
            mUserBar.AnimateHideAgain();
        }
    }

    /// <summary>
    /// Shows or hides each seat slot from row mMaxPlayer of mSetOpenSet: 0 hides the slot, any
    /// other value shows it, so mMaxPlayer must be a valid row first.
    /// </summary>
    private void RefreshOpenSeats()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (mSetOpenSet[mMaxPlayer, i] == 0)
            {
                mGame4PlayerArray[i].gameObject.SetActive(false);
            }
            else
            {
                mGame4PlayerArray[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The push args must be JackpotEventArgs; mCurJumpValue is updated only after SetJumpValue
    /// runs, so any read of it inside that call still sees the previous value.
    /// </summary>
    void JackPotPush(int id, object oEventArgs)
    {
        ClientProto.SC_CMD_JACKPOT_PUSH messageBody = ((JackpotEventArgs)oEventArgs).jackpotMsg;

        SetJumpValue(messageBody.body.coin);

        mCurJumpValue = messageBody.body.coin;
    }

    /// <summary>
    /// Both the start and the end of the escape gesture fire global event 45 with no args.
    /// </summary>
    void OnEscapeGesture(Gesture gesture)
    {
        Singleton<GlobalEventNotify>.GetInstance().Fire(45, null);
    }

    void OnEscapeGestureEnd(Gesture gesture)
    {
        Singleton<GlobalEventNotify>.GetInstance().Fire(45, null);
    }

    void HandleUpdateOtherRoomPlayerDataEvent(int nEventID, object oEventArgs)
    {
    }

    /// <summary>
    /// Clamps the count to at most 5 and maps it to mChipsImage[count - 1], e.g. 8 gives index 4
    /// and 3 gives index 2; a null slot falls back to the first image. Callers must pass at least
    /// 1.
    /// </summary>
    public Sprite GetChipSprite(int chipCount)
    {
        chipCount = chipCount > 5 ? 5 : chipCount;
        return mChipsImage[chipCount - 1] ?? mChipsImage[0];
    }

    /// <summary>
    /// Resets the chip stacks and lays out players when a game starts. On reconnect it first parses
    /// the room's JSON settings, and a nonzero logicSeq equal to the stored mLogicSeq means the
    /// same hand is still on, so nothing is reset.
    /// </summary>
    private void StartGame(int nEventID, object oEventArgs)
    {
        SC_CMD_ROOM_ENTER_body pRoomEnter = LobbyManager.GetInstance().RoomEnterBody();
        if (pRoomEnter == null)
            return;
        if (pRoomEnter.isReconnect)
        {
            FixRoomInfo roomInfo = pRoomEnter.roomInfo;
            DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
            if (fixRoomInfo.gameStatus.logicSeq != 0 && fixRoomInfo.gameStatus.logicSeq == mLogicSeq)
                return;
        }
        for (int s = 0; s < mGame5AllinChipsRoot.Length; s++)
        {
            mGame5AllinChipsRoot[s].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
            mGame5AllinChipsRoot[s].transform.Find("Chips").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (1)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (2)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (3)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (4)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (5)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (6)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].transform.Find("Chips (7)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[s].SetActive(false);
        }
        ProcessPlayerLayout();
    }

    /// <summary>
    /// Opens the take-coin page with the account's coin, the room's min and max gold from its JSON
    /// settings and the chips already at the own seat. The click sound and parsing happen before
    /// the seat check, so a spectator hears the sound but gets no page.
    /// </summary>
    void BuyCoinEvent()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

        long playerCoin = LoginManager.GetInstance().GetAccountBaseInfo().coin;
        SC_CMD_ROOM_ENTER_body pRoomEnter = LobbyManager.GetInstance().RoomEnterBody();
        DominoProto.FixRoomTexasInfo pFixRoomTexasInfo =
            JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(pRoomEnter.roomInfo.fixRoomPrivate);
        int chairNum = LobbyManager.GetInstance().GetMySeatIndex();
        if (chairNum < 0)
            return;
        long curExistCoin = mGamePlayerList[chairNum].GetTurnAllChip();
        GameObject takeCoinWHolder = PageManager.bax(PageManager.bac(), false);
        if (takeCoinWHolder != null)
        {
            UITakeCoinPage takeCoinPageTemp = takeCoinWHolder.GetComponent<UITakeCoinPage>();
            if (takeCoinPageTemp != null)
            {
                takeCoinPageTemp.OpenTakeCoinPage(playerCoin, pFixRoomTexasInfo.minGold, pFixRoomTexasInfo.maxGold, pRoomEnter.gameid, mRoomID, 2, -1, false, curExistCoin);
            }
        }
    }

    /// <summary>
    /// 弃牌后筹码飞到中间
    /// </summary>
    /// <param name="giveUpChair"></param>
    /// <param name="giveUpChips"></param>
    /// <returns></returns>
    IEnumerator GiveupMoveChipsToCenter(int giveUpChair, bool isMyself, GameObject returnChip, long giveUpChips, float delayTime = 0.1f, bool needDestoryChip = false)
    {
        // After delayTime the given chip is hidden. For the own seat the folded chips are shown as
        // a win chip at that seat; for others a copy is parented under the seat slot, keeping its
        // local transform, and after another 0.1 seconds tweens over 0.5 seconds to that slot's
        // local origin.
        WaitForSeconds t = new WaitForSeconds(delayTime);
        yield return t;
        returnChip.SetActive(false);
        if (isMyself)
        {
            UIGame5Player player = mGamePlayerList[giveUpChair];
            player.FlodRoundTotalWinChip();
            player.ShowWinChip(giveUpChips);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_MOVE_CHIPS));
        }
        else
        {
            GameObject chip = GameObject.Instantiate(returnChip);
            returnChip.SetActive(true);
            chip.transform.SetParent(mGame4PlayerArray[giveUpChair].transform, false);
            t = new WaitForSeconds(0.1f);
            yield return t;
            chip.transform.DOLocalMove(Vector3.zero, 0.5f);
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_MOVE_CHIPS));
        }
    }

    /// <summary>
    /// Counts a text label from its current number to targetNum. The label must hold digits with
    /// optional commas, or the localized all-in text, which counts from 0; anything else makes
    /// long.Parse throw. The tween runs on float, which rounds values above 16,777,216, so the
    /// completion handler writes the exact grouped target. mTablePotChange holds only the latest
    /// tween.
    /// </summary>
    public void GameCurChangeNumFunc(long targetNum, UnityEngine.UI.Text numText, bool isTotal, bool isChip, ObjectTouchDel onComplete = null, float duration = 0.5f)
    {
        long startNum = 0;
        if (numText.text != LocManager.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN))
        {
            startNum = long.Parse(numText.text.Replace(",", string.Empty));
        }
        mTablePotChange = DOTween.To((float value) => numText.text = CoinFormat.Grouped((long)value), (float)startNum, (float)targetNum, duration).OnComplete(() =>
        {
            numText.text = CoinFormat.Grouped(targetNum);
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }

    /// <summary>
    /// For a viewer without a chair, resets the lobby state to 0, then counts open slots in row
    /// maxmember of mSetOpenSet. At the first open slot at index 3 or more (4 or more unless
    /// mMaxTableNum is 5) it sets the state to maxmember minus the open slots before it. Example:
    /// maxmember 5, mMaxTableNum 5, row starting [1,1,0,1] sets 5 - 2 = 3.
    /// </summary>
    void RefreshTableNumEvent()
    {
        if (LobbyManager.GetInstance().GetCurrentChair() < 0)
        {
            int maxmember = LobbyManager.GetInstance().RoomEnterBody().roomInfo.maxmember;
            int curTableNumCount = 0;
            LobbyManager.GetInstance().SetState(0);
            for (int i = 0; i < mSetOpenSet.GetLength(1); i++)
            {
                if (mSetOpenSet[maxmember, i] > 0)
                {
                    if (i >= (mMaxTableNum == 5 ? 3 : 4))
                    {
                        LobbyManager.GetInstance().SetState(maxmember - curTableNumCount);
                        return;
                    }
                    curTableNumCount++;
                }
            }
        }
    }

    /// <summary>
    /// 移动筹码飞到中间并且改变feng数值
    /// </summary>
    /// <param name="changeNum"></param>
    /// <param name="tableChipText"></param>
    public void MoveChipsAndChangeText(long changeNum, UnityEngine.UI.Text tableChipText)
    {
        // Adds changeNum to the pot total, then animates the stack under tableChipText open over
        // 0.4 seconds and adds chips to it.
        mAllGameChip += changeNum;

        tableChipText.transform.parent.GetComponent<Animator>().enabled = true;
        tableChipText.transform.parent.GetComponent<RectTransform>().DOScaleY(1, 0.4f);

        AddAllinChip(changeNum, tableChipText.transform.parent.gameObject, true, 0.1f, false);
        // The stack label counts to changeNum itself, not to its old value plus changeNum.
        GameCurChangeNumFunc(changeNum, tableChipText, false, true, () =>
        {
            tableChipText.transform.parent.GetComponent<Animator>().enabled = false;
            // After the count ends the stack is set to full scale and its Animator is turned off;
            // ShowPotCmpResult treats a stack as settled only at scale (1,1,1).
            tableChipText.transform.parent.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        });
        // The pot label then counts to the new running total.
        GameCurChangeNumFunc(mAllGameChip, mTableJackPotText, true, false);
    }
    #endregion

    #region mj
    /// <summary>
    /// Showing starts the countdown coroutine only while its root is hidden, so repeated show calls
    /// do not start a second one; hiding stops the stored coroutine and hides the root.
    /// </summary>
    void ShowCutdownCountEvent(bool bShow)
    {
        if (bShow == true)
        {
            if (mGame4CutdownRoot != null)
            {
                if (mGame4CutdownRoot.activeSelf == false)
                    xipaiCoroutine = StartCoroutine(ShowXiPaiCountDown());
            }
        }
        else
        {
            if (mGame4CutdownRoot != null)
            {
                if (xipaiCoroutine != null)
                    StopCoroutine(xipaiCoroutine);
                mGame4CutdownRoot.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Steps time from 0 to 999, waiting at least 0.01 seconds and one frame between steps, playing
    /// each step and hiding the root on step 999; its real length depends on frame rate.
    /// </summary>
    IEnumerator ShowXiPaiCountDown()
    {
        int i = 999;
        int time = 0;
        mGame4CutdownRoot.SetActive(true);
        while (time <= 999)
        {
            yield return new WaitForSeconds(0.01f);
            mGameCutdown.Play(time);
            if (time == i)
                mGame4CutdownRoot.SetActive(false);
            ++time;
        }
    }

    public int GetCurLogic()
    {
        return mLogicSeq;
    }
    void OnUpdateRoomDataEvent(int nEventID, object oEventArgs)
    {
        Debug.Log("==========HandleUpdateRoomDataEvent=========");
        ProcessPlayerLayout();
    }

    /// <summary>
    /// Rebuilds the table from the room-enter body: flushes pending history, repositions or
    /// refreshes seats, hides bars, stops running animations and coroutines, empties the chip
    /// stacks, then parses the room's JSON settings to set the label, blinds, limits, ids,
    /// countdown, seat modes and logicSeq before laying out players and table data. Without a
    /// room-enter body nothing happens.
    /// </summary>
    void PlayDealCardAnim()
    {
        SC_CMD_ROOM_ENTER_body pRoomEnter = LobbyManager.GetInstance().RoomEnterBody();
        if (pRoomEnter != null)
        {
            // Pending history text is shown once and then cleared.
            if (!string.IsNullOrEmpty(PlayerWinHisStr))
            {
                PrivateShowHistoryString(PlayerWinHisStr);
                PlayerWinHisStr = null;
            }
            // After sitting down, slot j gets position mCurSitNum + j wrapped at
            // mMaxTableCapatily; e.g. capacity 5 and sit number 3 give slots 0..4 positions 3, 4,
            // 0, 1, 2. The flag is cleared first so this happens once, and both loops are skipped
            // when mCurSitNum is -1.
            if (mIsSitDown == true)
            {
                mIsSitDown = false;
                int i = mCurSitNum;
                for (int j = 0; j < mGame4PlayerArray.Length && mCurSitNum != -1; j++)
                {
                    mGame4PlayerArray[j].ResetPlayerPos(i, -1);
                    i++;
                    i = i > mMaxTableCapatily - 1 ? 0 : i;
                }
                for (int s = 0; s < mMaxTableCapatily && mCurSitNum != -1; s++)
                {
                    mGame4PlayerArray[s].UpdatePlayerMainUI();
                }
            }
            else
            {
                for (int s = 0; s < mMaxTableCapatily && mCurSitNum != -1; s++)
                {
                    mGame4PlayerArray[s].UpdatePlayerMainUI();
                }
                // Without a fresh sit-down, table numbers are reset from the room's maxmember and
                // the lobby state recomputed.
                SetTableNum(pRoomEnter.roomInfo.maxmember);
                RefreshTableNumEvent();
            }

            if (mTurnBar != null)
            {
                mTurnBar.ResetUIGame5TurnBar();
            }
            if (mUserBar != null)
            {
                mUserBar.ForceHidden();
            }

            // Stops any PK or result animation before the rest of the table is reset.
            ShowTablePKAnimFinish();

            if (mCheckCardCor != null)
            {
                StopCoroutine(mCheckCardCor);
                mCheckCardCor = null;
            }
            if (chipsCoroutine != null)
            {
                StopCoroutine(chipsCoroutine);
                chipsCoroutine = null;
            }
            if (mTablePKGo != null)
            {
                SetPKPosition(0);
            }
            if (mChipTextChangeCor != null)
            {
                StopCoroutine(mChipTextChangeCor);
                mChipTextChangeCor = null;
                SetPKPosition(0);
            }
            // Empties every active chip stack and sets each label to "0", so the next pot starts
            // from zero.
            if (mGame5AllinChipsRoot != null)
            {
                for (int s = 0; s < mGame5AllinChipsRoot.Length; s++)
                {
                    if (mGame5AllinChipsRoot[s] != null && mGame5AllinChipsRoot[s].activeSelf)
                    {
                        mGame5AllinChipsRoot[s].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                        mGame5AllinChipsRoot[s].transform.Find("Chips (1)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].transform.Find("Chips (2)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].transform.Find("Chips (3)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].transform.Find("Chips (4)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].transform.Find("Chips (5)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].transform.Find("Chips (6)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].transform.Find("Chips (7)").gameObject.SetActive(false);
                        mGame5AllinChipsRoot[s].SetActive(false);
                    }
                    if (mGame5AllinChipsText[s] != null)
                    {
                        mGame5AllinChipsText[s].text = "0";
                    }
                }
            }
            // Fires global events 46, 47 and 48 with no args, in that order.
            Singleton<GlobalEventNotify>.GetInstance().Fire(46, null);
            Singleton<GlobalEventNotify>.GetInstance().Fire(47, null);
            Singleton<GlobalEventNotify>.GetInstance().Fire(48, null);

            // A reconnect shows the localized restore tip with a 1 second argument.
            if (pRoomEnter.isReconnect == true)
            {
                GameObject uiTips = PageManager.bax(PageManager.zx(), false);
                if (uiTips != null)
                {
                    UITipsPage tips = uiTips.GetComponent<UITipsPage>();
                    if (tips != null)
                    {
                        tips.SetContent(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_REVERT_OVER), 1f);
                    }
                }
            }
            FixRoomInfo roomInfo = pRoomEnter.roomInfo;
            // A missing roomInfo stops here, after all the resets above have already run.
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }
            string roomInfoPrivateStr = roomInfo.fixRoomPrivate;
            if (roomInfoPrivateStr == null)
            {
                Debug.LogError("fixRoomPrivate is null !!");
            }
            // The room's private settings arrive as a JSON string and are parsed with JsonUtility
            // into DominoProto.FixRoomTexasInfo.
            DominoProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfoPrivateStr);

            // The parsed settings are cached for later use along with their max gold.
            mFixRoomTexasInfoCache = fixRoomTexasInfo;

            mMaxGold = fixRoomTexasInfo.maxGold;
            if (fixRoomTexasInfo == null)
            {
                Debug.LogError("fixRoomTexasInfo is null !!");
            }
            // roomId must be an integer string. The number is padded to three digits: 7 gives
            // "007", 42 gives "042", 123 stays "123".
            int roomIdInt = int.Parse(roomInfo.roomId);
            string roomTemp = string.Empty;
            if (roomIdInt < 10)
            {
                roomTemp = "00" + roomIdInt.ToString();
            }
            else if (roomIdInt >= 10 && roomIdInt < 100)
            {
                roomTemp = "0" + roomIdInt.ToString();
            }
            else
            {
                roomTemp = roomIdInt.ToString();
            }
            mTypeText.text = GetRoomName((RoomType)roomInfo.roomtype) + " " + roomTemp;
            mChipsText.text = CoinFormat.Grouped(fixRoomTexasInfo.smallStake);
            mSmallBlind = fixRoomTexasInfo.smallStake;
            // mMaxPlayer selects the mSetOpenSet row used by the seat loop below and by the seat
            // methods called after it.
            mMaxPlayer = roomInfo.maxmember;
            bool isCountDown = pRoomEnter.isCountDownStart;
            int countDownTime = pRoomEnter.countDownTime;

            mGameID = pRoomEnter.gameid;
            mRoomID = pRoomEnter.roomid;

            if (mGame4BuyJackpot != null)
            {
                mGame4BuyJackpot.SetBuyJackpotInfo(fixRoomTexasInfo.buyjackpot1, fixRoomTexasInfo.buyjackpot2, fixRoomTexasInfo.buyjackpot3);
            }

            if (pRoomEnter.isCountDownStart)
            {
                ShowCutdownCountEvent(true);
            }
            else
            {
                ShowCutdownCountEvent(false);
            }

            for (int i = 0; i < mGame4PlayerArray.Length; i++)
            {
                // Only slots marked exactly 1 are reset to the default player mode.
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                {
                    mGame4PlayerArray[i].SetPlayerMode(enPlayerMode.enPlayerMode_Default, false);
                }
            }
            // This stored logicSeq is what StartGame compares on reconnect to skip a reset.
            mLogicSeq = fixRoomTexasInfo.gameStatus.logicSeq;
            ProcessPlayerLayout(pRoomEnter);
            Debug.LogError("isContDownStart:" + pRoomEnter.isCountDownStart);
            OnUpdateTablePlayerData(fixRoomTexasInfo.gameStatus, pRoomEnter.isCountDownStart);
            RefreshOtherInfo();
        }
    }
    /// <summary>
    /// Stops the chip-text coroutine and PK coroutine, resetting the PK position after each one
    /// stopped, completes the PK tweens and stops the result control. The two PK tweeners are
    /// expected to be set together, since only mPkGoTweener is checked.
    /// </summary>
    void ShowTablePKAnimFinish()
    {
        if (mChipTextChangeCor != null)
        {
            StopCoroutine(mChipTextChangeCor);
            mChipTextChangeCor = null;
            SetPKPosition(0);
        }
        if (mPkGoTweener != null)
        {
            mPkGoTweener.Kill(true);
            mPkTxtTweener.Kill(true);
        }
        if (pkCoroutine != null)
        {
            StopCoroutine(pkCoroutine);
            pkCoroutine = null;
            SetPKPosition(0);
        }

        mGameResultControl.Stop();
    }

    /// <summary>
    /// Jackpot purchase and chat buttons are shown only when the user has a seat.
    /// </summary>
    private void RefreshBuyJackpotAndChat()
    {
        int chairNum = LobbyManager.GetInstance().GetMySeatIndex();
        if (chairNum < 0)
        {
            mGame4BuyJackpot.gameObject.SetActive(false);
            mChatButton.gameObject.SetActive(false);
        }
        else
        {
            mGame4BuyJackpot.gameObject.SetActive(true);
            mChatButton.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// -1 means no value yet; the coroutine waits one frame, then yields every frame until the
    /// value changes, and then ends.
    /// </summary>
    int curTableMyselfPower = -1;
    IEnumerator FirstShowTableMyselfPower()
    {
        yield return 0;
        while (curTableMyselfPower == -1)
            yield return 0;
    }

    /// <summary>
    /// Puts the Spine character back to the stand animation on track 0 without looping and clears
    /// every animation flag, which also stops Update's random idles until mIsGrilRandomDo is set
    /// again.
    /// </summary>
    private void ResetGirlAnimation()
    {
        Spine.AnimationState animationState = mGrilAni.AnimationState;
        animationState.SetAnimation(0, mGrilStandAniName, false);
        mNowIsRandomDoAni = false;
        mNowIsFaPaiAni = false;
        mNowIsTableAni = false;
        mIsGrilRandomDo = false;
        grilAniDoMost = 0;
    }

    /// <summary>
    /// Returns the first chair not held by a member, where chairs are numbered by open slots in row
    /// mMaxPlayer (first 9 columns), not by slot index. Example: row [1,0,1,1] with members in
    /// chairs 0 and 1 returns 2. Returns 0 when there is no room-enter body or every open chair is
    /// taken.
    /// </summary>
    private int GetFirstEmptyChair()
    {
        int emptyChair = 0;
        SC_CMD_ROOM_ENTER_body pRoomEnter = LobbyManager.GetInstance().RoomEnterBody();
        if (pRoomEnter != null)
        {
            int memberCount = pRoomEnter.memberlist.Length;
            int chair = 0;
            for (int i = 0; i < 9; i++)
            {
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                {
                    bool isTaken = false;
                    for (int j = 0; j < memberCount; j++)
                    {
                        RoomMember member = pRoomEnter.memberlist[j];
                        int memberChair = member.chair;
                        if (chair == memberChair)
                        {
                            isTaken = true;
                            break;
                        }
                    }
                    if (!isTaken)
                    {
                        emptyChair = chair;
                        break;
                    }
                    chair++;
                }
            }
        }
        return emptyChair;
    }

    public bool IsSitDown
    {
        set { mIsSitDown = value; }
    }

    public int MaxTableCapacity
    {
        get { return mMaxTableCapatily; }
    }

    /// <summary>
    /// Escape opens the leave flow only while no escape message box exists.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && mEscapeMessageBox == null)
        {
            OnClickEscapeTable();
        }
        // Every mRandomDoSpacingTime seconds of real time, while enabled, a random idle plays at
        // double speed. Random.Range(0, 9) gives 0 to 8, so wink, stand and hair each get a third.
        if (mIsGrilRandomDo && mCurRandomDoStartTime + mRandomDoSpacingTime < Time.realtimeSinceStartup)
        {
            Debug.LogError("=============doGirRandom===========");
            Spine.AnimationState animationState = mGrilAni.AnimationState;
            if (animationState != null)
            {
                animationState.TimeScale = 2f;
                switch (UnityEngine.Random.Range(0, 9))
                {
                    case 0:
                    case 1:
                    case 2:
                        grilAniDoMost = 1;
                        grilAniDoTimes = 0;
                        animationState.SetAnimation(0, mGrilWinkAniName, false);
                        mNowIsRandomDoAni = true;
                        break;
                    case 3:
                    case 4:
                    case 5:
                        animationState.SetAnimation(0, mGrilStandAniName, false);
                        break;
                    case 6:
                    case 7:
                    case 8:
                        grilAniDoMost = 1;
                        grilAniDoTimes = 0;
                        animationState.SetAnimation(0, mGrilHairAniName, false);
                        mNowIsRandomDoAni = true;
                        break;
                    default:
                        break;
                }
            }
            // The timer restarts whether or not an animation state was found.
            mCurRandomDoStartTime = Time.realtimeSinceStartup;
        }
        // Queries the jackpot every 10 seconds of game time, unless the object's name ends in "v"
        // in any case.
        if (Time.time > mNextQueryJeackPotTime && !gameObject.name.ToLower().EndsWith("v"))
        {
            mNextQueryJeackPotTime = Time.time + 10f;
            LobbyManager.GetInstance().QueryJackpot();
        }
        if (mCheckCardEndTime > 0f)
        {
            // Shows the whole seconds left, rounded up, e.g. 12.3 seconds left shows 13; the text
            // stays empty until the remaining time less mCountSubTime is at most mCountAllTime,
            // and once the end time has passed.
            if (mCheckCardEndTime > Time.realtimeSinceStartup && mCheckCardEndTime - Time.realtimeSinceStartup - mCountSubTime <= mCountAllTime)
            {
                string checkCardTimeStr = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_CHECK_CARD_TIME);
                mCheckCardTimeText.text = checkCardTimeStr.Replace(CHECK_CARD_KEY_TIME, Mathf.Ceil(mCheckCardEndTime - Time.realtimeSinceStartup).ToString());
            }
            else
            {
                mCheckCardTimeText.text = string.Empty;
            }
        }
        else
        {
            mCheckCardTimeText.text = string.Empty;
        }
        // A frame counter that runs from its start up to mMaxFrame and then parks at -1 until
        // restarted.
        if (mCurFrame >= 0 && mCurFrame < mMaxFrame)
        {
            mCurFrame++;
            if (mCurFrame == mMaxFrame)
            {
                mCurFrame = -1;
            }
        }
    }

    /// <summary>
    /// 往集合里添加玩家
    /// </summary>
    void CreateGame4Players()
    {
        // Builds mGamePlayerList in rotated order starting at the chair from InitChair; e.g.
        // mMaxPlayer 5 and chair 2 give players 2, 3, 4, 0, 1. Each entry is reset with its list
        // index, seat number labels are assigned, then room members are placed by chair.
        int i = LobbyManager.GetInstance().GetMySeatIndex();
        int cur = InitChair(i);

        RefreshOpenSeats();
        mGamePlayerList.Clear();
        for (int s = cur; s < mMaxPlayer; s++)
        {
            mGamePlayerList.Add(GetGame4PlayerByCharID(s));
        }
        for (int k = 0; k < cur; k++)
        {
            mGamePlayerList.Add(GetGame4PlayerByCharID(k));
        }

        for (int j = 0; j < mGamePlayerList.Count; j++)
        {
            mGamePlayerList[j].SetPlayerInfo(null, j, mRoomID);
        }

        // Labels for the first mMaxTableNum slots are hidden; only slots that hold a listed player
        // get one back below.
        for (int j = 0; j < mMaxTableNum; j++)
        {
            mTableNum[j].gameObject.SetActive(false);
        }
        for (int j = 0; j < mGamePlayerList.Count; j++)
        {
            int m = -1;
            for (int p = 0; p < mGame4PlayerArray.Length; p++)
            {
                if (mGamePlayerList[j] == mGame4PlayerArray[p])
                {
                    m = p;
                    break;
                }
            }
            if (m >= 0)
            {
                // Each seat slot has its own number label, as on the history page: a one-seat
                // table uses slot 2, past mMaxTableNum.
                mTableNum[m].gameObject.SetActive(true);
                // The label shows the player's 1-based position in the rotated list.
                mTableNum[m].text = (j + 1).ToString();
            }
        }

        SC_CMD_ROOM_ENTER_body pRoomEnter = LobbyManager.GetInstance().RoomEnterBody();

        RoomMember[] listTemp = pRoomEnter.memberlist;
        for (int j = 0; j < listTemp.Length; j++)
        {
            // A member's chair is used as the list index, so it must be below the number of
            // players in the list.
            mGamePlayerList[listTemp[j].chair].SetPlayerInfo(listTemp[j], listTemp[j].chair, mRoomID);
        }
    }

    /// <summary>
    /// Fills the game number into the localized game-start template, adds a newline and appends it
    /// to the move history.
    /// </summary>
    void AddGameStartHistory(int gameNum)
    {
        string historyMsg = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_GAME_START);
        historyMsg = historyMsg.Replace(MOVEHIS_KEY_GAMENUM, gameNum.ToString());
        historyMsg += "\n";
        PrivateShowHistoryString(historyMsg);
    }
    #endregion
}
