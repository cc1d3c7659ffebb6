/*
 * Drives a multi-seat card table's view from server packets and UI input, as part of UIGame5Root.
 * A deal packet goes from HandlerPushPlayerCardEvent into SendPlayerCard, which queues a deal
 * animation for each eligible seat, starts the dealer girl's looping deal animation and sets
 * mCheckCardEndTime. UpdateRoot then turns that deadline into the check-card countdown text and
 * runs the girl's random idle animations. The two girl animation handlers count finished loops
 * against grilAniDoMost to decide when to go back to idle. Bet, timer, stand-up and chat handlers
 * update the UIGame5Player entries in mGamePlayerList, indexed by chair id, along with the turn
 * and user bars. The stand-up handler first checks the packet's logic sequence through
 * ProcessNeedRevertGame, which forces a reconnect when the sequence falls out of step.
 */
using System;
using System.Collections.Generic;
using ClientProto;
using DG.Tweening;
using DominoProto;
using Game5;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class UIGame5Root : MonoBehaviour
{
    /// <summary>
    /// Orders the playing seats into a deal sequence, starts each eligible seat's animation with a
    /// staggered slot index, and sets the countdown and the girl animation to match the number of
    /// deals started. The first turn gives three rounds per seat (animation ids 0, 1, 2); later
    /// turns give one round (id 3).
    /// </summary>
    void SendPlayerCard (int[] cards, int sendCardDuration, bool isFirstTurn)
    {
        // Each 250 units of duration allows one deal; HandlerPushPlayerCardEvent passes 5000000,
        // which gives 20000 and is then capped below.
        int sendCardCount = sendCardDuration / 250;
        
        List<UIGame5SendCardAnimation> sendCardPlayer = new List<UIGame5SendCardAnimation> ();
        int firstIndex = 0;
        // Finds the first seat that is playing and has a player seated. If no seat matches,
        // firstIndex stays 0.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].IsPlaying () && CheckIsHavePlayerInSeat (i))
            {
                firstIndex = i;
                break;
            }
        }
        int chiarId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        bool isWatch = GetMyInRoomorNot();

        // Builds the deal order starting just after firstIndex and wrapping round, so firstIndex
        // is dealt last. Example: five playing seats and firstIndex 1 give the order 2, 3, 4, 0,
        // 1.
        if (firstIndex + 1 < mGamePlayerList.Count)
        {
            for (int i = firstIndex + 1; i < mGamePlayerList.Count; i++)
            {
                if (mGamePlayerList[i].IsPlaying ())
                {
                    sendCardPlayer.Add(mGamePlayerList[i].GetUIGame5SendCardAnimation());
                }
            }
        }
        for (int i = 0; i < firstIndex + 1; i++)
        {
            if (mGamePlayerList[i].IsPlaying ())
            {
                sendCardPlayer.Add(mGamePlayerList[i].GetUIGame5SendCardAnimation());
            }
        } 

        // Caps the number of deals at the total the turn needs, so count (the deals left out) is
        // never negative. Example: 4 seats on the first turn need 12; a sendCardCount of 20000
        // becomes 12, so count is 0.
        if (sendCardCount >= sendCardPlayer.Count * (isFirstTurn ? 3 : 1))
        {
            sendCardCount = sendCardPlayer.Count * (isFirstTurn ? 3 : 1);
        }
        int count = sendCardPlayer.Count * (isFirstTurn ? 3 : 1) - sendCardCount;
        int succeedCount = 0;
        // A seat is eligible when its animation exists and the UIGame5Player two levels up is not
        // watching and has a player. Round r starts at slot r*n plus the seat's position among the
        // eligible seats. Example: with 4 eligible seats and count 0, round 1 uses slots 4 to 7.
        if (isFirstTurn)
        {
            int temp1 = 0;
            for (int i = 0; i < sendCardPlayer.Count; i ++)
            {
                if (i >= count && sendCardPlayer[i] != null
                    && !sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().IsWatch() 
                    && sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().HasPlayer())
            {
                sendCardPlayer[i].Play(0, temp1 - count);
                    temp1++;
                    succeedCount++;
                }
            }

            int temp3 = 0;
            for (int i = 0; i < sendCardPlayer.Count; i ++)
            {
                if (i + sendCardPlayer.Count >= count && sendCardPlayer[i] != null
                    && !sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().IsWatch() 
                    && sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().HasPlayer())
            {
                sendCardPlayer[i].Play(1, sendCardPlayer.Count + temp3 - count);
                    temp3 ++;
                    succeedCount++;
                }
            }

            int temp5 = 0;
            for (int i = 0; i < sendCardPlayer.Count; i ++)
            {
                if (i + sendCardPlayer.Count * 2 >= count && sendCardPlayer[i] != null
                    && !sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().IsWatch() 
                    && sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().HasPlayer())
            {
                    sendCardPlayer[i].Play(2, sendCardPlayer.Count * 2 + temp5 - count);
                    temp5 ++;
                    succeedCount++;
                }
            }
        }
        else
        {
            int temp1 = 0;
            for (int i = 0; i < sendCardPlayer.Count; i ++)
            {
                if (i + sendCardPlayer.Count >= count && sendCardPlayer[i] != null
                    && !sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().IsWatch() 
                    && sendCardPlayer[i].transform.parent.parent.GetComponent<UIGame5Player>().HasPlayer())
                {
                    sendCardPlayer[i].fra(3, true);
                    // Single-round start slot uses integer division: with 4 seats n/4 is 1, so the
                    // slots run 1, 2, 3, 4 when count is 0.
                    sendCardPlayer[i].Play(3, sendCardPlayer.Count / 4 + temp1 - count);
                    temp1++;
                    succeedCount++;
                }
            }
        }

        // These two values bound the window in which UpdateRoot shows the countdown text.
        if (!isFirstTurn)
        {
            mCountAllTime = mCountTableTime;
            mCountSubTime = 0f;
        }
        else
        {
            mCountAllTime = 0f;
            mCountSubTime = 0f;
        }

        Debug.LogError ("=============doGirMove===========");
        ResetGirlAnimation();
        // The deal animation loops; the girl animation handlers count each loop, and after
        // succeedCount loops the girl returns to idle.
        grilAniDoMost = succeedCount;
        grilAniDoTimes = 0;
        var track = mGrilAni.AnimationState;
        track.TimeScale = 3.2f;
        track.SetAnimation(0, mGrilFaPaiAniName, true);
        mNowIsFaPaiAni = true;
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SEND_CARD));
        // Countdown deadline: a quarter second per deal plus 0.5 s plus the table time. Example: 4
        // deals give 1.5 s plus mCountTableTime from now. On the first turn it is set to -1, which
        // hides the countdown.
        mCheckCardEndTime = sendCardCount / 4f + 0.5f + mCountTableTime + Time.realtimeSinceStartup;
        if (isFirstTurn)
        {
            mCheckCardEndTime = -1f;
        }
        // The flip coroutine only starts for hands of more than one card, and it waits as long as
        // the deal part of the deadline.
        if (cards != null && cards.Length > 1) 
        {
            mCheckCardCor = StartCoroutine (CompleteFlipCards (cards, sendCardCount / 4f + 0.5f));
        }
    }

    public void SetPreSelectIndex (int sele)
    {
        mPreSelectIndex = sele;
    }

    static void doGirMove()
    {

    }

    /// <summary>
    /// Picks the table art and seat-marker layout for the seat count and shows only the first
    /// tableCount markers. Counts 1 to 5 use the five-seat layout and a capacity of 5; 6 or 7 use
    /// the seven-seat layout and a capacity of 7. Any other count logs an error and uses the
    /// seven-seat art without changing mMaxTableCapatily.
    /// </summary>
    void SetTableColor (int tableCount)
    {
        mMaxTableNum = tableCount;
        Transform []tempTrans = null;
        switch (tableCount)
        {
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
            // Array.Clone gives a shallow copy, so the Transform entries are shared with
            // numFiveTrans.
            tempTrans = numFiveTrans.Clone () as Transform [];
            mTable.transform.Find ("TableImage5").GetComponent<Image>().enabled = true;
            mTable.GetComponent<Image>().enabled = false;
            mMaxTableCapatily = 5;
            break;
        case 6:
        case 7:
            tempTrans = numSevenTrans.Clone () as Transform [];
            mTable.transform.Find ("TableImage5").GetComponent<Image>().enabled = false;
            mTable.GetComponent<Image>().enabled = true;
            mMaxTableCapatily = 7;
            break;
        default:
            tempTrans = numSevenTrans.Clone () as Transform [];
            mTable.transform.Find ("TableImage5").GetComponent<Image>().enabled = false;
            mTable.GetComponent<Image>().enabled = true;
            Debug.LogError ("error player count form server : " + tableCount);
            break;
        }
        // Indexes tempTrans, mTableNumGo and mGame4PlayerArray by seat, so each array must hold at
        // least tableCount entries.
        for (int i = 0; i < tableCount; i ++)
        {
            if (mTableNumGo[i] != null)
            {
                mTableNumGo[i].transform.position = tempTrans[i].position;
                mTableNumGo[i].SetActive(true);
            }
            else
            {
                Debug.LogError("error table num counts ." + i);
            }
            if (mGame4PlayerArray[i] != null)
            {
                mGame4PlayerArray[i].ResetPlayerPos (-1, -1);
            }   
            else
            {
                Debug.LogError("error player array : " + i);
            }
        }
        for (int i = tableCount; i < mTableNumGo.Length; i ++)
        {
            mTableNumGo[i].SetActive(false);
        }
        // Resets the displayed chip total and the chip level for the new layout.
        mGame4ChipsText.text = 0.ToString ();
        curChipsLevel = 0;
    }

    private void UpdateRoot()
    {
        // Escape opens the leave-table confirmation only when mEscapeMessageBox is null, so
        // repeated presses do not stack boxes.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (mEscapeMessageBox == null)
            {
                OnClickEscapeTable();
            }
        }

        if (mIsGrilRandomDo)
        {
            // Every mRandomDoSpacingTime seconds, picks one of nine outcomes (Range with ints
            // excludes 9): 0 to 2 wink, 3 to 5 stand, 6 to 8 hair. Wink and hair set grilAniDoMost
            // to 1, so one handler call returns the girl to idle. Stand sets neither flag. The
            // timer restarts even when the track is null.
            if (mCurRandomDoStartTime + mRandomDoSpacingTime < Time.realtimeSinceStartup)
            {

                Debug.LogError("=============doGirRandom===========");
                var track = mGrilAni.AnimationState;
                if (track != null)
                {
                    track.TimeScale = 2.0f;
                    switch (UnityEngine.Random.Range(0, 9))
                    {
                        case 0:
                        case 1:
                        case 2:
                            grilAniDoMost = 1;
                            grilAniDoTimes = 0;
                            track.SetAnimation(0, mGrilWinkAniName, false);
                            mNowIsRandomDoAni = true;
                            break;
                        case 3:
                        case 4:
                        case 5:
                            track.SetAnimation(0, mGrilStandAniName, false);
                            break;
                        case 6:
                        case 7:
                        case 8:
                            grilAniDoMost = 1;
                            grilAniDoTimes = 0;
                            track.SetAnimation(0, mGrilHairAniName, false);
                            mNowIsRandomDoAni = true;
                            break;
                    }
                }
                mCurRandomDoStartTime = Time.realtimeSinceStartup;
            }
        }

        // Queries the jackpot at most every 10 seconds of scaled game time. Objects whose name
        // ends in "v" (in any case) skip this.
        if (Time.time > mNextQueryJeackPotTime && !gameObject.name.ToLower().EndsWith("v"))
        {
            mNextQueryJeackPotTime = Time.time + 10f;
            Singleton<LobbyManager>.GetInstance().QueryJackpot();
        }

        // Shows the whole seconds left, rounded up, while the deadline is still ahead and the time
        // left minus mCountSubTime fits in mCountAllTime. Example: 3.2 s left shows 4. A past
        // deadline or a deadline of -1 clears the text.
        if (mCheckCardEndTime > 0f)
        {
            if (mCheckCardEndTime > Time.realtimeSinceStartup
                && mCheckCardEndTime - Time.realtimeSinceStartup - mCountSubTime <= mCountAllTime)
            {
                string text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_CHECK_CARD_TIME);
                mCheckCardTimeText.text = text.Replace(CHECK_CARD_KEY_TIME, Mathf.Ceil(mCheckCardEndTime - Time.realtimeSinceStartup).ToString());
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
        // A frame counter that runs from 0 up to mMaxFrame and then parks at -1; a negative value
        // means it is idle.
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
    /// Counts one finished loop of the girl animation. Before the limit each call replays the deal
    /// sound while the deal animation runs. Example: with grilAniDoMost 3, calls 1 and 2 play the
    /// sound and call 3 resets the girl and restarts the idle timer.
    /// </summary>
    void HandleTrackEntryFaPai(TrackEntry trackEntry)
    {
        grilAniDoTimes++;
        if (grilAniDoTimes >= grilAniDoMost)
        {
            if (mNowIsFaPaiAni || mNowIsRandomDoAni || mNowIsTableAni)
            {
                ResetGirlAnimation();
                mIsGrilRandomDo = true;
                mCurRandomDoStartTime = Time.realtimeSinceStartup;
            }
        }
        else 
        {
            if (mNowIsFaPaiAni)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SEND_CARD));
            }
        }
    }


    static void Girl_End()
    {
        print("-----------D切换位置动画播放完毕-----------");
    }

    /// <summary>
    /// Unhooks the handlers from the back, chat, jackpot, history and add-chips buttons.
    /// </summary>
    void OnDisable()
    {
        mBackButton.onClick.RemoveListener(BackBtnHandler);
        mChatButton.onClick.RemoveListener(OnClickChat);
        mJackpotButton.onClick.RemoveListener(BackJackpotPageHandler);
        mHistoryButton.onClick.RemoveListener(OpenGame5HistoryHandler);
        mAddChipsButton.onClick.RemoveListener(BackTakeCoinPageHandler);
    }

    void OnClickChat()
    {
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mChatAnimator != null)
        {
            // Restarts the "ui_quan" state on layer 0 from its beginning.
            mChatAnimator.Play("ui_quan", 0, 0f);
        }

        GameObject chatPage = PageManager.bax(PageManager.uye(), false);
        if (chatPage != null)
        {
            // Passes the move history and the chat/emoji tab flag to every chat page found under
            // the opened page.
            var uiGame4ChatPageOfOf = chatPage.GetComponentsInChildren<Game5.UIGame5ChatPage>();
            if (uiGame4ChatPageOfOf != null)
            {
                foreach (var item in uiGame4ChatPageOfOf)
                {
                    item.InitShowChatView (moveHistory, mChatPageIsChat);
                }
            }
        }
    }

    public int GetMyLogicSeq()
    {
        return mLogicSeq;
    }

    public static UIGame5Root GetInstance()
    {
        return _instance;
    }

    void OnClickBack(MessageBoxResult enClickState)
    {
        // The confirmation page is closed whatever the result. Only OK leaves: it runs the
        // GameManager steps, opens the waiting page and sends the back-to-lobby request as JSON.
        PageManager.bas(PageManager.zt());
        if (enClickState == MessageBoxResult.OK)
        {
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_DominoPage);
            Singleton<GameManager>.GetInstance().bfm(mGameID);
            PageManager.bax(PageManager.sn, false);
            ClientProto.CS_CMD_ROOM_BACKLOBBY messageBack = new ClientProto.CS_CMD_ROOM_BACKLOBBY()
            {
                cmd = 32
            };
            string messageJson = JsonUtility.ToJson(messageBack);
            NetWorkManager.Send(messageJson, false);
        }
    }

    /// <summary>
    /// Returns the first active seat whose player id matches, or null. Inactive seat objects are
    /// skipped even if their id matches.
    /// </summary>
    UIGame5Player GetGamePlayer(string mPlayerID)
    {
        for (int i = 0; i < mGamePlayerList.Count; i ++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf && mGamePlayerList[i].GetID() == mPlayerID)
            {
                return mGamePlayerList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Sets the jump direction and replaces any running count-up coroutine, so only one number
    /// animation runs at a time. An unchanged value gives a direction of -1.
    /// </summary>
    public void ChipsIncreaseTo(long to)
    {
        mToJumpValue = to;
        long diff = mToJumpValue - mCurJumpValue;
        
        mJumpSpeed = diff > 0 ? 1 : -1;
        
        if (mJumpCor != null)
        {
            StopCoroutine (mJumpCor);
        }

        mJumpCor = StartCoroutine (JumpNumberAnmi_2(to));
    }
    

    #region AwakeAndDis


    void Awake()
    {
        _instance = this;
        // Overwrites the first assignment with the first UIGame5Root under the shared parent (the
        // parent object included), so every instance that wakes points the static at that same
        // object, which may be this one or a sibling.
        _instance = base.gameObject.transform.parent.GetComponentInChildren<UIGame5Root>();
    }
    
    #endregion

    #region UI callBack
    
    void OnLatelyPlayerOutCard(DominoProto.SC_SUBS_SHOW_LAST_CARD a)
    {
        print("card fly" + a.iCharId + " cardPoint " + a.card);
        // a.iCharId is used directly as an index into mGamePlayerList, so it must be a valid
        // chair.
        mGamePlayerList[a.iCharId].RefreshWatchIndex(a.card);
    }
    

    void HandlerLogicFrameClockEvent(int message, object data)
    {
    }
    #endregion

    #region Handler Packtes事件
    
    /// <summary>
    /// Same counting as HandleTrackEntryFaPai: one call per finished loop, the deal sound until
    /// grilAniDoMost is reached, then a reset to random idle.
    /// </summary>
    void HandlerGrilAniEvent(TrackEntry trackEntry)
    {
        grilAniDoTimes++;
        if (grilAniDoTimes >= grilAniDoMost)
        {
            if (mNowIsFaPaiAni || mNowIsRandomDoAni || mNowIsTableAni)
            {
                ResetGirlAnimation();
                mIsGrilRandomDo = true;
                mCurRandomDoStartTime = Time.realtimeSinceStartup;
            }
        }
        else 
        {
            if (mNowIsFaPaiAni)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SEND_CARD));
            }

        }
    }
    
    /// <summary>
    /// Ends any result display, hides the countdown, keeps the packet in mSendHandCard, and on the
    /// first turn clears the cards of watching seats before dealing. The large duration makes every
    /// eligible deal start from slot 0.
    /// </summary>
    void HandlerPushPlayerCardEvent(SC_SUBS_SEND_HAND_CARD a)
    {
        StopPlayResult();

        ShowCutdownCountEvent(false);

        mSendHandCard = a;
        if (a.isFirstTurn)
        {
            for (int i = 0; i < mGame4PlayerArray.Length; i ++)
            {
                if (mGame4PlayerArray[i].IsWatch())
                {
                    mGame4PlayerArray[i].ClearUIGame5PlayerPoker();
                }
            }
            
        }
        SendPlayerCard(a.cardList, 5000000, a.isFirstTurn);
        
        // Only a seated player (seat index 0 or more) with a multi-card hand gets their own cards
        // refreshed, matching the guard on the flip coroutine.
        int cid = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (cid >= 0 && a.cardList != null && a.cardList.Length > 1)
        {
            mGamePlayerList[cid].RefreshWatchDealCard(mSendHandCard.cardList, false);
        }
    }

    /// <summary>
    /// Chair 0, or no chair (-1, a watcher), stays 0; any other chair is mirrored, for example
    /// chair 1 with mMaxPlayer 5 gives 4.
    /// </summary>
    int InitChair(int chair)
    {
        if (chair <= 0)
        {
            return 0;
        }

        return mMaxPlayer - chair;
    }

    /// <summary>
    /// Stops all player tweens first, then reveals every other player's hole cards, playing a flip
    /// sound once per revealed player. The local player's entry is skipped.
    /// </summary>
    public void ShowAllPlayerCards(DominoProto.SC_SUBS_COMP_CARDS_RES a)
    {
        DominoProto.CmpPlayer []tempCp = a.AllPlayerCmpRes;

        int chiarId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        for (int i = 0; i < mGamePlayerList.Count; i ++)
        {
            mGamePlayerList[i].KillPlayerMove();
        }
        for (int i = 0; i < tempCp.Length; i ++)
        {
            if (chiarId != tempCp[i].CharId)
            {
                SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FLIPPING_CARDS));

                mGamePlayerList[tempCp[i].CharId].RefreshWatchDealCard(tempCp[i].holeCards, tempCp[i].directOver);
            }
        }
    }

    /// <summary>
    /// Later checks overwrite earlier ones, so all-in wins over call and call wins over check.
    /// Example: bShowCheck true and callValue 200 give the call text formatted with 200; if none
    /// apply the result is empty.
    /// </summary>
    string GetNotifyBetTip(DominoProto.SC_SUBS_NOTICE_BET a)
    {
        bool bShowCheck = a.bShowCheck;
        bool bShowBet = a.bShowBet;
        long callValue = a.callValue;
        long allInValue = a.iAllInVal;
        string returnStr = string.Empty;
        if (bShowCheck)
        {
            returnStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_2);
        }
        if (callValue > 0)
        {
            returnStr = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_1), callValue);
        }
        if (allInValue > 0)
        {
            returnStr = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_0), allInValue);
        }
        return returnStr;
    }

    /// <summary>
    /// Applies one seat's bet to the table. Passing false for mbCanPlaySe skips the move-history
    /// entry. A zero or negative totalJetton is recorded as an all-in.
    /// </summary>
    void HandlerOtherBetEvent(SC_SUBS_SEND_BET a, bool mbCanPlaySe = true)
    {
        StopPlayResult();

        PageManager.bas(PageManager.te);

        long bet = a.betCount;
        int type = a.betType;
        int id = a.iCharId;
        long total = a.totalJetton;
        
        int mine = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        if (mbCanPlaySe)
        {
            ProcessMoveHistory(mGamePlayerList[id].GetID(), 
                a.totalJetton <= 0 ? (int)PLAYER_BETTYPE.AllIn : a.betType, (long)a.betCount);   
        }

        mGamePlayerList[id].StopCountDown();

        // For the local player: closes the turn bar and updates the carried coins. On a type 1 bet
        // the add-chips button appears if the room's maxGold is above the remaining chips.
        if (mine == id)
        {
            if (mTurnBar != null)
            {
                mTurnBar.OnCloseCallBack ();
            }
            Singleton<LoginManager>.GetInstance().SetAllCoin(a.allPacketJetton);//更新玩家携带的金币
            
            if (type == 1)
            {
                DominoProto.FixRoomTexasInfo mUiTexasRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(
                    Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);

                if (mUiTexasRoomInfo.maxGold > a.totalJetton)
                {
                    mAddChipsButton.gameObject.SetActive(true);
                }
            }
        }

        // Type 1 plays the fold sound and marks the seat folded; the local seat also runs
        // PlayerFold.
        if (type == 1)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FOLD));
            mGamePlayerList[id].SetPlayerFold();
            if (id != mine)
            {
                mGamePlayerList[id].SetPlayerFold();
            }
            else
            {
                mGamePlayerList[id].PlayerFold();
            }
            
        }
        // Type 2 plays the check sound; types 4 to 8 play the add-chips sound. An empty stack
        // (total 0) also plays the all-in sound after that.
        if (type == 2)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CHECK));
        }
        else if (type == 4)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == 8)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == 5)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == 7)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == 6)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }

        if (total == 0)
        {
            SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ALL_IN));
        }
        mGamePlayerList[id].SetCurrentHoldValue(total, true);

        mGamePlayerList[id].AddTurnChip((enTPBetState)type, bet, false);

        // Clears the local call selection when the bet type is not 7 and the local player is
        // seated, playing and not in bet state 1, or when a playing seat makes a type 8 bet.
        if (a.betType != 7 && mine >= 0 && mGamePlayerList[mine].IsPlaying() && mGamePlayerList[mine].GetBetState() != 1)
        {
            mUserBar.ClearCallSelection();
        }

        if (mGamePlayerList[id].IsPlaying() && a.betType == 8)
        {
            mUserBar.ClearCallSelection();
        }
    }

    /// <summary>
    /// Starts a new turn: stops every countdown, including seat 0 of mGame4PlayerArray. Moving
    /// mCheckCardEndTime one second into the past keeps it positive but makes UpdateRoot clear the
    /// countdown text.
    /// </summary>
    void HandlerTimerEvent(DominoProto.SC_SUBS_NOTICE_BET a)
    {
        StopPlayResult();

        for (int i = 0; i < mGamePlayerList.Count; i ++)
        {
            mGamePlayerList[i].StopCountDown();
        }
        mGame4PlayerArray[0].StopCountDown();
        int chairId = a.iCharId;
        int leftTime = a.remaindSec;

        int mChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        Debug.LogError("MyChairId:" + mChairId + ":" + a.iCharId);
        //重新开始check计时
        mCheckCardEndTime = Time.realtimeSinceStartup - 1;

        if (mChairId == chairId)
        {
            // The turn's bet tip is shown as a toast with mode 2, while ShowToastTips uses mode 1.
            GameObject filterObj = PageManager.bax(PageManager.zx(), false);
            if (filterObj != null)
            {
                UITipsPage uiTipsPage = filterObj.GetComponent<UITipsPage>();
                if (uiTipsPage != null)
                {
                    uiTipsPage.SetContent(GetNotifyBetTip(a), 2);
                }
            }
            Debug.LogError("UGUITools.S_CHECKCARD");
        }

        if (leftTime > 0)
        {
            mGamePlayerList[chairId].RefreshCardValue(leftTime, leftTime);
        }        
        
        // The local player gets a cleared user bar, the turn sound and a turn bar set up with
        // their turn chip total and total win chip. Any other player's turn closes the turn bar.
        if (mChairId == chairId)
        {
            if (mUserBar != null)
            {
                mUserBar.ClearCallSelection();
            }
            if (mTurnBar != null)
            {
                long curBet = mGamePlayerList[chairId].GetTurnAllChip();
                long turnType = mGamePlayerList[chairId].GetTotalWinChip();
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TRUN_ON));
                mTurnBar.OnInitUIGame5TurnBar(a, curBet, turnType);
            }
        }
        else
        {
            if (mTurnBar != null)
            {
                mTurnBar.OnCloseCallBack ();
            }
        }
    }

    void HandlerResetStateEvent()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i ++)
        {
            mGame4PlayerArray[i].ClearChipAndPokerAndInfo();
        }
    }

    /// <summary>
    /// Row mMaxPlayer of mSetOpenSet chooses the seats shown: 0 hides a seat and any other value
    /// shows it. Example: mSetOpenSet[5, 2] == 0 hides seat 2 at a five-player table.
    /// </summary>
    void HandleProcessPlayerLayout()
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

    public void ShowToastTips(string tipStr)
    {
        GameObject filterObj = PageManager.bax(PageManager.zx(), false);
        if (filterObj != null)
        {
            UITipsPage uiTipsPage = filterObj.GetComponent<UITipsPage>();
            if (uiTipsPage != null)
            {
                uiTipsPage.SetContent(tipStr, 1);
            }
        }
    }

    /// <summary>
    /// Shows the waiting page while a sit-down request is on its way to the server; false closes it.
    /// </summary>
    public void ShowSitDowmWait(bool show)
    {
        if (show)
        {
            PageManager.bax(PageManager.sn, false);
        }
        else
        {
            PageManager.bas(PageManager.sn);
        }
    }

    private void QueryPlayerList()
    {
        int mChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        // Only acts when the local player holds a seat (index 0 or more).
        if (mChairId >= 0)
        {
            PageManager.bas(PageManager.th);
        }
    }

    void OnClickEscapeTable()
    {
        // The stored page keeps later Escape presses from opening another box while
        // mEscapeMessageBox is non-null.
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage uiMessageBoxPage = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (uiMessageBoxPage != null)
        {
            uiMessageBoxPage.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL, Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE), Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ESCAPE_TABLE), OnEscapeMessageBoxResult);
        }
    }

    public Sprite GetCardIconFornt (int cardId)
    {
        // cardId must index inside cardFornt; a null slot falls back to entry 0.
        return cardFornt[cardId] ?? cardFornt[0];
    }

    public void ReceiveChat(ClientProto.SC_CMD_CHAT a)
    {
        for (int i = 0; i < mGamePlayerList.Count; i ++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf)
            {
                if (mGamePlayerList[i].GetID() == a.body.playerId)
                {
                    // Shows the chat on every active seat whose id matches; content type 3 is
                    // passed as true along with the emoji sprite list.
                    mGamePlayerList[i].ShowWords
                       (a.body.content.type == 3 ? true : false
                        , a.body.content.tent, mEmojAllSpriteLists);
                }
            }
        }

        // A root whose name ends in "h" also forwards the chat to mAnotherGame5Root.
        if (gameObject.name.ToLower().EndsWith("h") && mAnotherGame5Root != null)
        {
            mAnotherGame5Root.ReceiveChat(a);
        }

    }

    void UpdateStandUpEvent(int message, object data)
    {
        Debug.Log(" ========================== HandleUpdateStandUpEvent ==========================");
        int mChairId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        RoomStandUpEvent eventParam = (RoomStandUpEvent)data;
        // A packet whose logic sequence is out of step triggers a reconnect and is dropped.
        if (ProcessNeedRevertGame(eventParam.mw.logicSeq))
        {
            return;
        }
        
        int cid = eventParam.mv;
        AddHelpInfoStandUp(mGamePlayerList[cid].GetID());
        
        // Chips are read before the seat changes mode and are written back after the member list
        // update.
        long chips = mGamePlayerList[cid].GetTurnAllChip();
        
        if (mGamePlayerList[cid].IsMyself)
        {
            mGamePlayerList[cid].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true);
            QueryPlayerList();
            mAddChipsButton.gameObject.SetActive(false);
        }

        SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember[] memberlist = enterBody.memberlist;
        mGamePlayerList[cid].SetCurrentHoldValue(chips);

        // Removes the departed chair from the cached room-enter member list. The new array is one
        // shorter, so exactly one member is expected at chair cid.
        for (int i = 0; i < memberlist.Length; i++)
        {
            if (memberlist[i].chair == cid)
            {
                enterBody.memberlist = new RoomMember[memberlist.Length - 1];
                int index = 0;
                for (int j = 0; j < memberlist.Length; j++)
                {
                    if (memberlist[j].chair != cid)
                    {
                        enterBody.memberlist[index] = memberlist[j];
                        index++;
                    }
                }
                break;
            }
        }

        if (mUserBar != null)
        {
            mUserBar.ClearCallSelection();
        }

        JudgeMaxMinShowSetOutCard();

        RefreshOtherInfo();



        // Shows the reason text only to the player at that chair, and only when the reason parses
        // as a positive integer. int.Parse throws on non-numeric text.
        if (eventParam.mw.reason != null && eventParam.mw.reason.Length > 0 && eventParam.mw.chair == mChairId && int.Parse (eventParam.mw.reason) > 0)
        {
            GameManager.ShowMessage (eventParam.mw.reason, GameManager.MessageType.enType_Tip, string.Empty);
        }
    }

    private bool ProcessNeedRevertGame(int iSeq)
    {
        Debug.LogError("ISEQ:" + iSeq + ":" + mLogicSeq);
        // Accepts a sequence equal to the stored one or up to two ahead. Example: stored 10
        // accepts 10, 11 and 12; 9 or 13 sets the stored value to -1 and reconnects after 2 s.
        // After that reset, only -1, 0 or 1 pass.
        if (mLogicSeq != iSeq && mLogicSeq != iSeq - 1 && mLogicSeq != iSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:" + iSeq + ":" + mLogicSeq);
            mLogicSeq = -1;
            NetWorkManager.SetReconnectTime(Time.realtimeSinceStartup + 2f);
            NetWorkManager.Reconnect();
            return true;
        }
        
        mLogicSeq = iSeq;
        return false;
    }
    #endregion
}
