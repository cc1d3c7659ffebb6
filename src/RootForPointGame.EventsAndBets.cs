/*
 * Handles the room and table messages for the point game: players standing up and sitting down,
 * bets, added chips, card dealing and card comparison, and the move-history lines that describe
 * them. bocl subscribes the room-event handlers and the result-control callbacks, and bocp removes
 * the same handlers under the same event ids, so the two must be called as a pair. Handlers keep
 * two views of the table in step: mGamePlayerList, indexed by chair, for the UI, and the
 * LobbyManager room-enter body's memberlist, plus m_3DController for the 3D table. Update polls
 * the jackpot every ten seconds and draws the check-card countdown from mCheckCardEndTime, which
 * bodq sets when cards are dealt. onl and the onn coroutine lay chips out in steps, sharing
 * mIncreseTotal and chipsCoroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ClientProto;
using PointGame;

public partial class RootForPointGame : MonoBehaviour
{
    /// <summary>
    /// Stand-up handler, subscribed under event id 13 in bocl. It stops at once when
    /// ProcessNeedRevertGame reports that a resync was requested.
    /// </summary>
    private void onu(int eventId, object eventData)
    {
        Debug.Log(" ========================== HandleUpdateStandUpEvent ==========================");
        int iChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        RoomStandUpEvent standUpEvent = (RoomStandUpEvent)eventData;
        if (ProcessNeedRevertGame(standUpEvent.mw.logicSeq)) return;
        int chair = standUpEvent.mv;
        AddMoveHistoryStandUp(mGamePlayerList[chair].GetName());
        // The shown stack is read before the seat changes mode and is written back to the seat and
        // the 3D stack later, so the chips stay visible after the player leaves the game.
        long jetton = mGamePlayerList[chair].GetChipShowNum();
        // Only a seat that still holds a player switches to watch mode. The 3D table also moves to
        // watch state, the jackpot-buy handler runs, and the add-chips button is disabled.
        if (mGamePlayerList[chair].HasPlayer())
        {
            mGamePlayerList[chair].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true);
            m_3DController.SetTableState(enPlayerMode.enPlayerMode_Watch);
            _OnGame4BuyJackpotClick();
            opc(mAddChipsButton, false);
        }
        SC_CMD_ROOM_ENTER_body roomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember[] memberList = roomBody.memberlist;
        // Removes the member at this chair from the room body by building an array one shorter.
        // Example: chairs 0,2,3,5 with chair 3 standing gives a new array holding 0,2,5. The break
        // stops the rebuild after the first match, and if no entry matches, the list is left
        // unchanged.
        for (int i = 0; i < memberList.Length; i++)
        {
            if (memberList[i].chair == chair)
            {
                roomBody.memberlist = new RoomMember[memberList.Length - 1];
                int curIndex = 0;
                for (int j = 0; j < memberList.Length; j++)
                {
                    if (memberList[j].chair != chair)
                    {
                        roomBody.memberlist[curIndex] = memberList[j];
                        curIndex++;
                    }
                }
                break;
            }
        }
        if (mUserBar != null)
        {
            mUserBar.PlayInRoomShow();
        }
        mGamePlayerList[chair].SetCurrentChips(jetton);
        m_3DController.SyncPlayerStack(chair, jetton);
        UpdateSitDownState();
        // A tip is shown only when the reason is non-empty, the event is for this client's own
        // chair, and the reason parses as a positive integer. int.Parse throws on a reason that is
        // not numeric.
        if (standUpEvent.mw.reason != null && standUpEvent.mw.reason.Length > 0 && standUpEvent.mw.chair == iChairId && int.Parse(standUpEvent.mw.reason) > 0)
        {
            GameManager.ShowMessage(standUpEvent.mw.reason, GameManager.MessageType.enType_Tip, string.Empty);
        }
    }
    /// <summary>
    /// Bet handler. It first calls one() to stop PK animations and the result control, and returns
    /// the confirm page to its pool. When writeHistory is false, the move-history line is skipped
    /// but every visual and sound update still runs.
    /// </summary>
    private void bodx(DominoProto.SC_SUBS_SEND_BET bet, bool writeHistory = true)
    {
        one();
        PointGame.UGUIHelper.ReturnToPool(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameConfirmPagePrefab);
        long betCount = bet.betCount;
        int betType = bet.betType;
        int iCharId = bet.iCharId;
        long totalJetton = bet.totalJetton;
        int myChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (writeHistory)
        {
            // A bet that leaves the stack at zero or below is logged as type 3, the all-in entry
            // in onw, whatever the bet type.
            onw(mGamePlayerList[iCharId].GetName(), bet.totalJetton <= 0 ? 3 : bet.betType, bet.betCount);
        }
        m_3DController.ChangeToChips(iCharId);
        // For the local seat, the turn bar is reset and the account coin total is set from
        // allPacketJetton. After a fold (type 1), the add-chips button is re-enabled only if the
        // room's maxGold is still above the remaining stack. Example: maxGold 5000 and totalJetton
        // 1200 enables it.
        if (myChairId == iCharId)
        {
            if (mTurnBar != null)
            {
                mTurnBar.ResetBarPosition();
            }
            Singleton<LoginManager>.GetInstance().SetAllCoin(bet.allPacketJetton);
            if (betType == 1)
            {
                DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
                if (fixRoomInfo.maxGold > bet.totalJetton)
                {
                    opc(mAddChipsButton, true);
                }
            }
        }
        // Type 1 folds both the 3D cards and the seat state.
        if (betType == 1)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FOLD));
            m_3DController.FoldPlayerCard(iCharId, true);
            mGamePlayerList[iCharId].ChangePlayerStateToFold();
        }
        // Sounds by type: 2 plays the check sound, while 4, 5, 6, 7 and 8 play the add-chips
        // sound. Any other type plays nothing here.
        if (betType == 2)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CHECK));
        }
        else if (betType == 4)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (betType == 8)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (betType == 5)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (betType == 7)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (betType == 6)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        // The all-in sound is added only when the stack is exactly zero, while the history check
        // above treats zero or below as all-in.
        if (totalJetton == 0)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ALL_IN));
        }
        // The seat stack is updated first, then the floating bet chip, then the 3D bet animation,
        // all using the same bet type cast to enTPBetState.
        mGamePlayerList[iCharId].SetCurrentChips(totalJetton, true);
        mGamePlayerList[iCharId].SetBetActionWithShowFloatChip((enTPBetState)betType, betCount, false);
        m_3DController.HandlePlayerBet((enTPBetState)betType, iCharId, totalJetton, betCount, true);
        // The local user bar plays its other-step cue only when the bet is not type 7 (the blind
        // entry in onw), this client is seated and playing, and its own bet state is not 1. The
        // myChairId >= 0 check comes first, so the list index is never negative.
        if (bet.betType != 7 && myChairId >= 0 && mGamePlayerList[myChairId].IsPlaying() && mGamePlayerList[myChairId].GetBetState() != 1)
        {
            mUserBar.PlayOtherStep();
        }
        // A type 8 bet (the raise entry in onw) from a seat still playing triggers the open-call
        // show on the user bar.
        if (mGamePlayerList[iCharId].IsPlaying() && betType == 8)
        {
            mUserBar.PlayWinShow(UIPointUserBar.TYPE_OPEN_CALL);
        }
    }
    /// <summary>
    /// Shows or hides each seat object using the mSetOpenSet row for mMaxPlayer. A 0 hides the seat
    /// and any other value shows it.
    /// </summary>
    private void bodk()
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
    /// Acts only when this client holds a seat (index 0 or above).
    /// </summary>
    private void bocz()
    {
        int iMyChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (iMyChairId >= 0)
        {
            PageManager.bas(PageManager.bac());
        }
    }
    /// <summary>
    /// Starts the stepped chip layout in onn. When no root is given, the parent of the idle chips
    /// text is used.
    /// </summary>
    private void onl(long total, GameObject chipsRoot = null, bool flag = false, float interval = 0.1f, bool updatePot = false)
    {
        if (chipsRoot == null)
        {
            chipsRoot = GetIdleChipsText(false).transform.parent.gameObject;
        }
        // A root squashed to a y-scale of 0 is restored to full scale before chips are added, so
        // they can be seen. Any other scale is left as it is.
        if (chipsRoot.GetComponent<RectTransform>().localScale == new Vector3(1f, 0f, 1f))
        {
            chipsRoot.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        }
        // The step count comes from GetChipsLevel(total). The coroutine handle is kept in
        // chipsCoroutine, and onn clears it when it finishes.
        int curCountIndex = GetChipsLevel(total);
        chipsCoroutine = StartCoroutine(onn(curCountIndex, true, chipsRoot, total, interval, updatePot));
    }
    /// <summary>
    /// Add-chips handler. It logs the history line, refreshes the start-game UI with false and
    /// switches the 3D seat to chips before updating the stacks.
    /// </summary>
    private void bods(DominoProto.SC_SUBS_ADD_CHIPS addChips)
    {
        int i = addChips.iCharId;
        int iMyChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        AddMoveHistoryAddChips(mGamePlayerList[i].GetName(), addChips.addToJetton);
        _UpateStartGameUI(false);
        m_3DController.ChangeToChips(i);
        if (iMyChairId == i)
        {
            DominoProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
            // When the new stack reaches or passes the room's maxGold, the add-chips button is
            // disabled and the page is opened. Example: maxGold 5000 and addToJetton 5000 disables
            // it, while 4999 leaves it as it was.
            if (fixRoomTexasInfo.maxGold <= addChips.addToJetton)
            {
                opc(mAddChipsButton, false);
                PageManager.bas(PageManager.bac());
            }
            Singleton<LoginManager>.GetInstance().SetAllCoin(addChips.allPacketJetton);
        }
        // The seat shows addToJetton, while the 3D stack is synced to allPacketJetton.
        mGamePlayerList[i].SetCurrentChips(addChips.addToJetton, false);
        m_3DController.SyncPlayerStack(i, addChips.allPacketJetton);
    }
    /// <summary>
    /// Accepts a logic sequence equal to the stored one or one or two above it, and stores it.
    /// Example: with mLogicSeq at 10, the values 10, 11 and 12 are accepted, while 9 or 13 sets
    /// mLogicSeq to -1, pushes the heartbeat time two seconds ahead, sends a revert request and
    /// returns true. After that reset, only -1, 0 or 1 pass the next check.
    /// </summary>
    private bool bodr(int seq)
    {
        Debug.LogError("ISEQ:" + seq + ":" + mLogicSeq);
        if (mLogicSeq != seq && mLogicSeq != seq - 1 && mLogicSeq != seq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + seq + ":" + mLogicSeq);
            mLogicSeq = -1;
            NetWorkManager.SetLastSendHeartBeatTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.SendRevertGame();
            return true;
        }
        mLogicSeq = seq;
        return false;
    }
    /// <summary>
    /// Callback for the result control's OnShowPlayerCard. It clears end info on every seat, then
    /// flips the hole cards of every compared player except this client's own chair.
    /// </summary>
    public void ono(DominoProto.SC_SUBS_COMP_CARDS_RES compareResult)
    {
        DominoProto.CmpPlayer[] curCmpResArray = compareResult.AllPlayerCmpRes;
        int iMyChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        for (int j = 0; j < mGamePlayerList.Count; j++)
        {
            mGamePlayerList[j].ClearEndInfo();
        }
        for (int i = 0; i < curCmpResArray.Length; i++)
        {
            if (iMyChairId != curCmpResArray[i].CharId)
                m_3DController.FlipPlayerCards(curCmpResArray[i].CharId, curCmpResArray[i].holeCards, true);
        }
    }
    private void bodj(int first, int second)
    {
    }
    /// <summary>
    /// Sizes the label's parent width to its text: 105 for up to six characters, plus 8 for each
    /// extra character, keeping the current height. Example: "1,234,567" has 9 characters, which
    /// gives 105 + 8 * 3 = 129.
    /// </summary>
    public void onk(Text label)
    {
        if (label.text.Length > 6)
        {
            label.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105 + 8 * (label.text.Length - 6), label.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            label.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105, label.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
    public void olh(bool isSitDown)
    {
        mIsSitDown = isSitDown;
    }
    /// <summary>
    /// Teardown that mirrors bocl. GetInstanceWithoutCreate is used so that teardown does not
    /// create a notifier when none exists. Each Unsubscribe names the same event id and handler
    /// that bocl subscribed.
    /// </summary>
    private void bocp()
    {
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(6, ProcessSCUpdateRoomData);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(9, ont);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(10, OnReconnectClearChips);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(12, oog);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(13, onu);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(14, ProcessSelfChairChange);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(4, ProcessUpdateFund);
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate().Unsubscribe(16, ProcessUpdateFund);
        }
        // Removes the same five result-control callbacks that bocl attached, using equal delegates
        // so that each removal matches.
        if (mGameResultControl != null)
        {
            mGameResultControl.OnShowPlayerCard -= new PointGame.UIPointResultControl.ShowPlayerCardHandler(ono);
            mGameResultControl.OnShowPot -= new PointGame.UIPointResultControl.ShowPotHandler(OnPkOrAllCmp);
            mGameResultControl.OnEnd -= new PointGame.UIPointResultControl.EndHandler(onq);
            mGameResultControl.OnShowJackPotWin -= new PointGame.UIPointResultControl.ShowJackPotWinHandler(ShowJackPotWin);
            mGameResultControl.OnSetFinalJetton -= new PointGame.UIPointResultControl.SetFinalJettonHandler(SetResultFinalJetton);
        }
        // Drops the references to UI objects, tweeners and coroutine handles held by this
        // component.
        mPlayerFivePtn = null;
        mPlayerSevenPtn = null;
        mTypeText = null;
        mChipsText = null;
        mBackButton = null;
        mChatButton = null;
        mJackpotButton = null;
        mBackAnimator = null;
        mChatAnimator = null;
        mJackpotAnimator = null;
        mHisdtoryAnimator = null;
        mChipsAnimator = null;
        mTableChipsRootObj = null;
        mTableChipsText = null;
        mGame4PlayerArray = null;
        mGame4CutdownRoot = null;
        mGame4ChipsRoot = null;
        mGame5AllinChipsRoot = null;
        mTurnBar = null;
        mUserBar = null;
        mHistoryButton = null;
        mBroadcast = null;
        mGame4BuyJackpot = null;
        mXipaiAnimation = null;
        mTableNumGo = null;
        mTableJackPotText = null;
        mTablePotChange = null;
        chipsCoroutine = null;
        mTablePKGo = null;
        mTablePkTxt = null;
        mPkGoTf = null;
        mPkTxtTf = null;
        mPkGoTweener = null;
        mPkTxtTweener = null;
        pkCoroutine = null;
        mChipTextChangeCor = null;
        xipaiCoroutine = null;
        // Restores free rotation in all four orientations, including both portrait ones that Awake
        // turned off.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = true;
    }
    /// <summary>
    /// Places chips in chipsCount steps, waiting interval seconds after each step. Each step's
    /// value is the remaining amount (total minus mIncreseTotal) divided by chipsCount, and a step
    /// is skipped when the remainder left after reserving value for the later steps would be below
    /// value. Trace for total 100 and chipsCount 3: 33 is placed, then 22, then 15, and the
    /// leftover 30 is placed after the loop, for 100 in all. With chipsCount 0, the loop is skipped
    /// and the whole total is placed at once.
    /// </summary>
    private IEnumerator onn(int chipsCount, bool updateChipsText, GameObject chipsRoot, long total, float interval = 0.1f, bool updatePot = false)
    {
        for (int i = 0; i < chipsCount; i++)
        {
            // mIncreseTotal is a shared field, so the split relies on it being 0 at the start. The
            // end of this coroutine sets it back to 0.
            long value = (total - mIncreseTotal) / chipsCount;
            if ((total - mIncreseTotal) - value * (chipsCount - i - 1) < value)
            {
            }
            else
            {
                SetPlayerBet(value, chipsRoot);
                mIncreseTotal += value;
            }
            if (updateChipsText)
            {
                mChipsText.text = "< >";
            }
            if (updatePot)
            {
                TweenNumberText(mAllGameChip, mTableJackPotText, true, false);
            }
            yield return new WaitForSeconds(interval);
        }
        // Whatever the steps did not place is added in one final call, so the placed sum always
        // reaches total.
        if (total != mIncreseTotal)
        {
            long value = total - mIncreseTotal;
            SetPlayerBet(value, chipsRoot);
        }
        if (updateChipsText)
        {
            _UpateStartGameUI(true);
        }
        // The handle is cleared here so that callers can tell whether a layout is still running.
        chipsCoroutine = null;
        if (updatePot)
        {
            TweenNumberText(mAllGameChip, mTableJackPotText, true, false);
        }
        mIncreseTotal = 0;
    }
    /// <summary>
    /// Plays the click sound, does nothing more without cached room info, and otherwise spawns the
    /// jackpot page and gives it that info.
    /// </summary>
    private void bofs()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mFixRoomTexasInfoCache == null) return;
        GameObject curPage = PointGame.UGUIHelper.SpawnObject(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameJackpotPagePrefab);
        if (curPage != null)
        {
            UIPointJackpotPage jackpotPage = curPage.GetComponent<UIPointJackpotPage>();
            if (jackpotPage != null)
            {
                jackpotPage.UpdateJackpotTimes(mFixRoomTexasInfoCache);
            }
        }
    }
    /// <summary>
    /// Opens the take-coin page with the account coin, the room's min and max gold, the game id,
    /// the room id and this seat's shown stack. It returns after the click sound when this client
    /// is not seated.
    /// </summary>
    private void oou()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        long coin = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
        SC_CMD_ROOM_ENTER_body roomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        DominoProto.FixRoomTexasInfo fixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomBody.roomInfo.fixRoomPrivate);
        int curChairID = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (curChairID < 0) return;
        long jettons = mGamePlayerList[curChairID].GetChipShowNum();
        GameObject curPage = PageManager.bax(PageManager.bac(), false);
        if (curPage != null)
        {
            UITakeCoinPage takeCoinPage = curPage.GetComponent<UITakeCoinPage>();
            if (takeCoinPage != null)
            {
                takeCoinPage.OpenTakeCoinPage(coin, fixRoomTexasInfo.minGold, fixRoomTexasInfo.maxGold, roomBody.gameid, mRoomID, 2, -1, false, jettons);
            }
        }
    }
    /// <summary>
    /// Stores the static instance returned by bocd and locks the screen to landscape, allowing both
    /// landscape sides but neither portrait.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        Screen.orientation = ScreenOrientation.Landscape;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
    }
    /// <summary>
    /// Escape opens olu only when no escape message box is already up, so repeated presses do not
    /// stack boxes.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mEscapeMessageBox == null)
                olu();
        }
        // The jackpot is queried at most every ten seconds, and never when the object's name ends
        // in "v" (ignoring case). bocl sets the timer to -1, so the first frame after setup
        // queries at once.
        if (Time.time > mNextQueryJeackPotTime && !gameObject.name.ToLower().EndsWith("v"))
        {
            mNextQueryJeackPotTime = Time.time + 10f;
            Singleton<LobbyManager>.GetInstance().QueryJackpot();
        }
        // The countdown shows only while the end time is still ahead and the remaining time minus
        // mCountSubTime is within mCountAllTime. Seconds are rounded up, so 3.2 seconds left reads
        // 4. bodq sets the end time to -1 for a full deal, which skips this block and leaves the
        // text as it was.
        if (mCheckCardEndTime > 0)
        {
            if (mCheckCardEndTime > Time.realtimeSinceStartup && mCheckCardEndTime - Time.realtimeSinceStartup - mCountSubTime <= mCountAllTime)
            {
                string str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_CHECK_CARD_TIME);
                mCheckCardTimeText.text = str.Replace(CHECK_CARD_KEY_TIME, Mathf.Ceil(mCheckCardEndTime - Time.realtimeSinceStartup).ToString());
            }
            else
            {
                mCheckCardTimeText.text = string.Empty;
            }
        }
    }
    /// <summary>
    /// Jackpot push handler. It passes the pushed coin value to CountBalanceNumber before storing
    /// it as mCurJumpValue.
    /// </summary>
    private void bofj(int eventId, object eventData)
    {
        JackpotEventArgs jackpotEvent = (JackpotEventArgs)eventData;
        SC_CMD_JACKPOT_PUSH jackpotPush = jackpotEvent.jackpotMsg;
        CountBalanceNumber(jackpotPush.body.coin);
        mCurJumpValue = jackpotPush.body.coin;
    }
    /// <summary>
    /// True when any seat's char id matches the given one and that seat has a non-empty ID. A
    /// negative id or a null list gives false.
    /// </summary>
    public bool olr(int _iChairId)
    {
        if (_iChairId < 0)
        {
            return false;
        }
        if (null == mGamePlayerList)
        {
            return false;
        }
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].GetCharId() == _iChairId && !string.IsNullOrEmpty(mGamePlayerList[i].GetID()))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Stops the PK effects so a new action starts from a clean state. Each running coroutine is
    /// stopped and the PK button reset with _InitShowSetTablePKButton(0). Kill(true) jumps both
    /// tweens to their end values before killing them, and the result control is always stopped.
    /// </summary>
    private void one()
    {
        if (mChipTextChangeCor != null)
        {
            StopCoroutine(mChipTextChangeCor);
            mChipTextChangeCor = null;
            _InitShowSetTablePKButton(0);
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
            _InitShowSetTablePKButton(0);
        }
        mGameResultControl.Stop();
    }
    /// <summary>
    /// Setup for a table session. It allows rotation only between the landscape sides, starts the
    /// music and the join sound, and clears the seat and public-card lists before any handler can
    /// fill them.
    /// </summary>
    private void bocl()
    {
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
        Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BACKGROUND));
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_IN));
        mSendHandCard = null;
        mGamePlayerList.Clear();
        mPublicPokerList.Clear();
        // The event ids and handlers here must match the Unsubscribe calls in bocp exactly, or
        // handlers stay attached after teardown.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(6, ProcessSCUpdateRoomData);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(9, ont);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(10, OnReconnectClearChips);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(12, oog);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(13, onu);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(14, ProcessSelfChairChange);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(4, ProcessUpdateFund);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(16, ProcessUpdateFund);
        mGameResultControl.OnShowPlayerCard += new PointGame.UIPointResultControl.ShowPlayerCardHandler(ono);
        mGameResultControl.OnShowPot += new PointGame.UIPointResultControl.ShowPotHandler(OnPkOrAllCmp);
        mGameResultControl.OnEnd += new PointGame.UIPointResultControl.EndHandler(onq);
        mGameResultControl.OnShowJackPotWin += new PointGame.UIPointResultControl.ShowJackPotWinHandler(ShowJackPotWin);
        mGameResultControl.OnSetFinalJetton += new PointGame.UIPointResultControl.SetFinalJettonHandler(SetResultFinalJetton);
        // Setting the timer to -1 makes Update query the jackpot on its first frame. Pending lobby
        // messages are cleared last, after the LobbyManager state is set to -1 and omd runs.
        mNextQueryJeackPotTime = -1;
        Singleton<LobbyManager>.GetInstance().SetState(-1);
        omd();
        Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
    }
    public int omh()
    {
        return mSmallBlind;
    }
    /// <summary>
    /// Same width rule as onk: a six-character text gets 105, and "123,456,789" (11 characters)
    /// gets 105 + 40 = 145.
    /// </summary>
    public void boei(Text label)
    {
        if (label.text.Length > 6)
        {
            label.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105 + 8 * (label.text.Length - 6), label.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            label.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105, label.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
    /// <summary>
    /// Maps a bet type to its history text key: 1 fold, 2 check, 3 all-in, 4 call, 8 raise, 5 bet,
    /// 7 blind. Any other type, including 6, which bodx still plays a sound for, logs an error and
    /// adds no line.
    /// </summary>
    private void onw(string playerName, int betType, long amount)
    {
        LocKey curMoveHistroyType;
        if (betType == 1)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_FORD;
        }
        else if (betType == 2)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_CHECK;
        }
        else if (betType == 3)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_ALLIN;
        }
        else if (betType == 4)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_CALL;
        }
        else if (betType == 8)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_RAISE;
        }
        else if (betType == 5)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_BET;
        }
        else if (betType == 7)
        {
            curMoveHistroyType = LocKey.KEY_GAME5_MOVEHISTORY_BLIND;
        }
        else
        {
            Debug.LogError("Wrong!!! no BetType:" + betType);
            return;
        }
        string curStr = Singleton<LocManager>.GetInstance().GetText(curMoveHistroyType);
        curStr = curStr.Replace(MOVEHIS_KEY_NAME, playerName);
        // The amount is written with plain ToString, without the grouped format that boez uses.
        curStr = curStr.Replace(MOVEHIS_KEY_MONEY, amount.ToString());
        AddMoveHistory(curStr);
    }
    public void bodn(bool isChat)
    {
        mChatPageIsChat = isChat;
    }
    /// <summary>
    /// Maps a chair id to a seat object by counting only open seats (mSetOpenSet value 1) in array
    /// order. Example: with open flags 1,0,1,1, chair 0 maps to slot 0, chair 1 to slot 2 and chair
    /// 2 to slot 3, while chair 3 logs an error and returns null.
    /// </summary>
    public UIPointPlayer omn(int chairId)
    {
        int validPlayerIndex = 0;
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (mSetOpenSet[mMaxPlayer, i] == 1)
            {
                if (chairId == validPlayerIndex)
                    return mGame4PlayerArray[i];
                validPlayerIndex++;
            }
        }
        Debug.LogError("收到比实际大的iChairId:" + chairId + " MaxPlayer:" + mMaxPlayer + "当前玩家数量: " + mGame4PlayerArray.Length + " " + validPlayerIndex);
        return null;
    }
    /// <summary>
    /// Sit-down handler, subscribed under event id 12. When resultCode equals this client's seat
    /// index, it only records the history string and returns, before the sequence check runs.
    /// </summary>
    private void oog(int eventId, object eventData)
    {
        SitDownEvent sitDownEvent = (SitDownEvent)eventData;
        int curChaid = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (curChaid == sitDownEvent.resultCode)
        {
            GetPlayerHistoryStr(sitDownEvent.sitDownBody.member.name);
            return;
        }
        if (ProcessNeedRevertGame(sitDownEvent.sitDownBody.logicSeq)) return;
        Debug.Log(" ========================== HandleUpdateSitdownEvent ==========================" + sitDownEvent.sitDownBody.chair + " " + sitDownEvent.sitDownBody.member.jetton);
        GetPlayerHistoryStr(sitDownEvent.sitDownBody.member.name);
        int chair = sitDownEvent.resultCode;
        // A negative resultCode means the sit-down failed. An OK message box with the fail title
        // and content is shown, and nothing is changed.
        if (chair < 0)
        {
            GameObject curMsgBox = PageManager.bax(PageManager.zt(), false);
            if (curMsgBox != null)
            {
                UIMessageBoxPage messageBox = curMsgBox.GetComponent<UIMessageBoxPage>();
                if (messageBox != null)
                {
                    messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT), OnCloseMessageBox);
                }
            }
            return;
        }
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PLAYER_SIT));
        RoomMember newmember = sitDownEvent.sitDownBody.member;
        SC_CMD_ROOM_ENTER_body roomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember[] memberList = roomBody.memberlist;
        // The flag is set when a member with the same id is already listed. That entry's ip,
        // chair, ready flag and jetton are updated in place. Otherwise the array grows by one,
        // with the new member appended at the end.
        bool isNewOne = false;
        for (int i = 0; i < memberList.Length; i++)
        {
            if (memberList[i].id == newmember.id)
            {
                isNewOne = true;
                memberList[i].ip = newmember.ip;
                memberList[i].chair = newmember.chair;
                memberList[i].bReady = newmember.bReady;
                memberList[i].jetton = newmember.jetton;
            }
        }
        if (!isNewOne)
        {
            roomBody.memberlist = new RoomMember[memberList.Length+1];
            for (int i=0;i<memberList.Length;i++)
            {
                roomBody.memberlist[i] = memberList[i];
            }
            roomBody.memberlist[memberList.Length] = newmember;
        }
        // A full layout is rebuilt when no seats exist yet or when the sitter is the logged-in
        // account. Otherwise only that seat and its 3D member are updated. In all three cases, a
        // seat taken during a running game is folded at once.
        if (mGamePlayerList.Count < 1)
        {
            ProcessPlayerLayout(Singleton<LobbyManager>.GetInstance().RoomEnterBody());
            if (mIsGameStart)
                mGamePlayerList[chair].PlayerFold();
        }
        else
        {
            AccountBaseInfo account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
            if (account.id == newmember.id)
            {
                ProcessPlayerLayout(Singleton<LobbyManager>.GetInstance().RoomEnterBody());
                if (mIsGameStart)
                    mGamePlayerList[chair].PlayerFold();
            }
            else
            {
                mGamePlayerList[chair].RoomMemberChg(newmember, chair, mRoomID);
                m_3DController.SyncRoomMember(newmember);
                if (mIsGameStart)
                    mGamePlayerList[chair].PlayerFold();
            }
        }
        if (chair == curChaid)
        {
            Debug.Log("Waiting for a new game!!");
        }
        UpdateSitDownState();
    }
    /// <summary>
    /// Clears the chips on every seat object, seated or not.
    /// </summary>
    private void bocx()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearChip();
        }
    }
    private void oml(int first, int second)
    {
    }
    /// <summary>
    /// Deals to occupied, non-folded seats, starting with the seat after mZhuangJiaChair and ending
    /// with that chair itself. Example: with five seats and mZhuangJiaChair 2, the order is
    /// 3,4,0,1,2. The list holds each seat's char id.
    /// </summary>
    private void bodq(int[] cards, int duration, bool isFullDeal)
    {
        // Integer division by 250, so a duration of 999 gives 3 and a duration of 1000 gives 4.
        int tempCredit = (duration / 250);
        List<int> validPlayerList = new List<int>();
        for (int i = mZhuangJiaChair + 1; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsPlayerFold)
            {
                validPlayerList.Add(mGamePlayerList[i].GetCharId());
            }
        }
        for (int i = 0; i < mZhuangJiaChair + 1; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsPlayerFold)
            {
                validPlayerList.Add(mGamePlayerList[i].GetCharId());
            }
        }
        int curCredit = 0;
        int curDelt = 0;
        int curAnimationMax = 3;
        // A partial deal uses one card per player, an offset of 3 and one animation, and arms the
        // countdown with mCountTableTime. A full deal uses three cards per player with no
        // countdown.
        if (!isFullDeal)
        {
            curCredit = validPlayerList.Count;
            curDelt = 3;
            curAnimationMax = 1;
            mCountAllTime = mCountTableTime;
            mCountSubTime = 0;
        }
        else
        {
            curCredit = validPlayerList.Count * 3;
            curDelt = 0;
            curAnimationMax = 3;
            mCountAllTime = 0;
            mCountSubTime = 0;
        }
        // Example: a duration of 1000 gives tempCredit 4, so the countdown ends 4/4 + 0.5 = 1.5
        // seconds plus mCountTableTime from now. A full deal overrides this with -1, which Update
        // treats as off.
        mCheckCardEndTime = tempCredit / 4.0f + 0.5f + mCountTableTime + Time.realtimeSinceStartup;
        if (isFullDeal)
        {
            mCheckCardEndTime = -1f;
        }
        // Example with four players and a duration of 1000: a partial deal passes 4 - 4 = 0, and a
        // full deal passes 12 - 4 = 8.
        int curDealCredit = curCredit - tempCredit;
        m_3DController.DealCards(validPlayerList.ToArray(), cards, curDelt, curAnimationMax, curDealCredit, isFullDeal);
    }
    public void bodh(int index)
    {
        mPreSelectIndex = index;
    }
    private void opc(Button button, bool interactable)
    {
        button.interactable = interactable;
    }
    private static void ope()
    {
    }
    /// <summary>
    /// Builds a result history line. Each card adds its units digit and its tens digit, with a 0
    /// digit counted as 10. The first two cards are summed mod 10, the remaining cards are summed
    /// mod 10, and the two totals are written as "a/b". Example: cards 34, 50, 12 give 7 + 15 = 22,
    /// which is 2, and 3 for the last card, so the text is "2/3". Null cards leave the card text
    /// empty.
    /// </summary>
    private void boez(string playerName, int historyKey, long money, long fee, int unused, int[] cards)
    {
        string curStr = Singleton<LocManager>.GetInstance().GetText((LocKey)historyKey);
        curStr = curStr.Replace(MOVEHIS_KEY_NAME, playerName);
        curStr = curStr.Replace(MOVEHIS_KEY_MONEY, CoinFormat.Grouped(money));
        string cardStr = string.Empty;
        if (cards != null)
        {
            int cardInt = 0;
            int delInt = 0;
            // With a single card, both sums stay 0 and the text is "0/0".
            if (cards.Length >= 2)
            {
                // 前两张写在字符串前面
                for (int i = 0; i < 2; i++)
                {
                    int first = cards[i] % 10;
                    int second = (cards[i] / 10) % 10;
                    cardInt += (second == 0 ? 10 : second);
                    cardInt += (first == 0 ? 10 : first);
                }
            }
            if (cards.Length >= 3)
            {
                for (int i = 2; i < cards.Length; i++)
                {
                    int first = cards[i] % 10;
                    int second = (cards[i] / 10) % 10;
                    delInt += (second == 0 ? 10 : second);
                    delInt += (first == 0 ? 10 : first);
                }
            }
            cardInt %= 10;
            delInt %= 10;
            cardStr = cardInt + "/" + delInt;
        }
        curStr = curStr.Replace(MOVEHIS_KEY_CARD, cardStr);
        curStr = curStr.Replace(MOVEHIS_KEY_CARDTYPE, CardTypeJudgeLogic.GetCardShowTypeByCards(cards));
        // Money and fee both use the grouped coin format.
        curStr = curStr.Replace(MOVEHIS_KEY_FEE, CoinFormat.Grouped(fee));
        AddMoveHistory(curStr);
    }
    /// <summary>
    /// Returns the instance stored by Awake or bock. It is null until one of them has run.
    /// </summary>
    public static RootForPointGame bocd()
    {
        return _instance;
    }
    /// <summary>
    /// Stores the same static instance and landscape lock that Awake applies.
    /// </summary>
    private void bock()
    {
        _instance = this;
        Screen.orientation = ScreenOrientation.Landscape;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;
    }
    /// <summary>
    /// Puts every open seat and the 3D table into watch mode for an onlooker, or into game mode
    /// otherwise. OnRecharge runs in both cases.
    /// </summary>
    private void ome(SC_CMD_ROOM_ENTER_body roomBody)
    {
        Debug.LogError("===============ProcessPlayerLayout=============");
        if (IsLookOn())
        {
            for (int i = 0; i < mGame4PlayerArray.Length; i++)
            {
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                    mGame4PlayerArray[i].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true);
            }
            m_3DController.SetTableState(enPlayerMode.enPlayerMode_Watch);
            OnRecharge();
        }
        else
        {
            for (int i = 0; i < mGame4PlayerArray.Length; i++)
            {
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                    mGame4PlayerArray[i].SetPlayerMode(enPlayerMode.enPlayerMode_Game, true);
            }
            m_3DController.SetTableState(enPlayerMode.enPlayerMode_Game);
            OnRecharge();
        }
    }
}
