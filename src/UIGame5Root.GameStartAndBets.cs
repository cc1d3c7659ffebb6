/*
 * Turns the Game5 table's server messages into seat, chip, sound, history and animation changes on
 * UIGame5Root. These messages cover the start of a hand, each bet, a player standing up and the
 * card comparison result. At game start the table is reset and the listed players are seated.
 * Their blind entries are then replayed through ProcessSendBetRes, and the dealer marker is moved
 * to the seat in res.button. The handlers share mGamePlayerList, indexed by seat number, and
 * moveHistory, a bounded list of message lines whose slot 0 holds a state name. The local player
 * is found by comparing seat indexes with LobbyManager's GetMySeatIndex, and only that player's
 * coin total is pushed to LoginManager.
 */
using DG.Tweening;
using DominoProto;
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Game5;

public partial class UIGame5Root : MonoBehaviour
{
    #region ==========================================================net==========================================================
    /// <summary>
    /// Rebuilds the table for a new hand from the start message. The order matters: bars and seats
    /// are cleared and player state reset first, then players are seated, blinds replayed, held
    /// values set and cards refreshed, and only then does the dealer marker move. Each
    /// res.playerIdList[i].charId is used directly as an index into mGamePlayerList, so it must be
    /// a valid seat index.
    /// </summary>
    void ProcessGameStart(SC_SUBS_GAME_START res)
    {
        if (mUserBar != null)
        {
            mUserBar.ForceHidden();
        }
        if (mTurnBar != null)
        {
            mTurnBar.OnCloseCallBack();
        }
        // Passing an empty string still appends an entry to moveHistory, because
        // ClearGameMessageText adds its argument rather than removing lines.
        ClearAllPlayer();
        ClearGameMessageText("");
        // Cleared here and set back to true by OnHandleResult, so the flag is true only between a
        // comparison result and the next start.
        mIsStartPlayResult = false;

        mZhuangJiaChair = res.button;

        Debug.Log("========================ProcessGameStart============================");

        Debug.Log("LOG_GAME_START");

        mAddChipsButton.gameObject.SetActive(false);

        //清除上一局止
        mGameResultControl.Stop();
        ResetAllPlayerState();
        InitGrilAni();

        StopPlayResult();

        mIsGameStart = true;
        // The label text is always rebuilt, but a unique id of zero or less hides it, so a missing
        // id never shows only the prefix.
        mRoomUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + res.gameUniqueId;
        if (res.gameUniqueId <= 0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }

        if (mGame4CutdownRoot != null)
        {
            ShowCutdownCountEvent(true);
        }

        if (mGame4ChipsText != null)
        {
            mGame4ChipsText.text = "0";
        }

        if (mTablePotChange != null)
        {
            mTablePotChange.Kill(true);
        }

        if (mTableJackPotText != null)
        {
            mTableJackPotText.text = "000000000";
        }

        // Only roots that are currently active get the sprite reset and their seven child chip
        // images hidden. Every text at the same index is zeroed even when its root is inactive, so
        // mGame5AllinChipsText must be at least as long as mGame5AllinChipsRoot.
        if (mGame5AllinChipsRoot != null)
        {
            for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
            {
                if (mGame5AllinChipsRoot[i] != null && mGame5AllinChipsRoot[i].activeSelf)
                {
                    mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                    mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].SetActive(false);
                }

                if (mGame5AllinChipsText[i] != null)
                {
                    mGame5AllinChipsText[i].text = "0";
                }
            }
        }
        
        // The running pot total and chip level restart at zero before blinds are replayed below,
        // so the replayed bets build the pot from nothing.
        mAllGameChip = 0;
        curChipsLevel = 0;
        ChangeTextSize(mGame4ChipsText);
        
        // Hidden by default here and shown again in the seat loop only when the local entry
        // reports a positive lastTurnBuyJackpot.
        mLastTurnBuyJackPotValue.gameObject.SetActive(false);

        AddStartGameHistory(res.gameUniqueId);

        int userid = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        bool findLocalPlayer = false;

        //buyjackpot
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }
        // Marks every listed seat as seated. For the entry whose charId equals the local seat, it
        // also pushes the wallet total and sets the jackpot labels. A thisTurnBuyJackpot of zero
        // leaves the jackpot widget at its Init state.
        for (int i = 0; i < res.playerIdList.Length; i++)
        {
            mGamePlayerList[res.playerIdList[i].charId].SetSitdownState(true);

            if (userid == res.playerIdList[i].charId)
            {
                findLocalPlayer = true;
                Singleton<LoginManager>.GetInstance().SetAllCoin(res.playerIdList[i].allPacketJetton);
                Debug.LogError("myJackPot:" + res.playerIdList[i].lastTurnBuyJackpot + ":" + res.playerIdList[i].thisTurnBuyJackpot);
                if (res.playerIdList[i].lastTurnBuyJackpot > 0)
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                    mLastTurnBuyJackPotValue.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) + res.playerIdList[i].lastTurnBuyJackpot;
                }
                else
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                }
                if (res.playerIdList[i].thisTurnBuyJackpot > 0)
                {
                    mGame4BuyJackpot.SetTempBuyJackpot(res.playerIdList[i].thisTurnBuyJackpot);
                }
            }
        }
        

        // One message object is refilled for each entry with betType 7. This is enough because
        // ProcessSendBetRes copies the fields it needs into locals and does not keep the object.
        SC_SUBS_SEND_BET msg = new SC_SUBS_SEND_BET();
        int didshowBlindEvent = 0;
        int i3 = 0;
        for (; i3 < res.playerIdList.Length; i3++)
        {
            if (res.playerIdList[i3].betType == 7)
            {
                //SBBet
                msg.betType = 7;
                msg.betCount = res.playerIdList[i3].iTurnJetton;
                msg.totalJetton = res.playerIdList[i3].totalJetton;
                msg.iCharId = res.playerIdList[i3].charId;
                msg.allPacketJetton = res.playerIdList[i3].allPacketJetton;
                // Passing false stops ProcessSendBetRes from writing a history line per player.
                // The single ProcessMoveHistory call below writes one line for the first matching
                // entry only. With three such entries, three bets are applied but one history line
                // appears.
                ProcessSendBetRes(msg, false);
                if (didshowBlindEvent == 0)
                {
                    ProcessMoveHistory("", msg.betType, msg.betCount);
                    didshowBlindEvent = 1;
                }

            }
        }

        // Runs after the blind replay, so each seat's held value ends at the server's totalJetton
        // with false as the second argument. This overrides the value ProcessSendBetRes set with
        // true.
        for (int i2 = 0; i2 < res.playerIdList.Length; i2++)
        {
            mGamePlayerList[res.playerIdList[i2].charId].SetCurrentHoldValue(res.playerIdList[i2].totalJetton, false);    
        }

        for (int i4 = 0; i4 < res.playerIdList.Length; i4++)
        {
            mGamePlayerList[res.playerIdList[i4].charId].GetComponent<UIGame5Player>().RefreshDealCard(false);
        }

        MonoBehaviour.print("-----------D切换位置开始-----------");
        //更改庄家图片显示
        int sourceUser = -1;
        Transform saveDisplay = null;
        
        // Finds the first seat whose GetPokerPos returns a transform. If none does, sourceUser
        // stays -1 and saveDisplay stays null.
        for (int j = 0; j < mGamePlayerList.Count; j++)
        {
            saveDisplay = mGamePlayerList[j].GetPokerPos();
            if (saveDisplay != null)
            {
                sourceUser = j;
                break;
            }
        }

        // Every seat gets Sendcard(false, null) before the dealer seat is sent Sendcard(true,
        // ...), so only res.button ends up with the marker.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].Sendcard(false, null);
        }

        // With a found position the marker tween starts from that transform; otherwise null is
        // passed. Both branches only attach a log on completion, so nothing waits for the tween.
        if (sourceUser >= 0)
        {
            //此时将庄家放到目标上
            Tween tweener = mGamePlayerList[res.button].Sendcard(true, saveDisplay);
            tweener.OnComplete(() =>
            {
                MonoBehaviour.print("-----------D切换位置结束1-----------");
            });
        }
        else
        {
            Tween tweener = mGamePlayerList[res.button].Sendcard(true, null);
            tweener.OnComplete(() =>
            {
                MonoBehaviour.print("-----------D切换位置结束2-----------");
            });
        }
        
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_START));
    }

    /// <summary>
    /// Runs the same steps as ProcessGameStart on a start message. Blind entries are replayed
    /// without per-player history, held values are then set, and the dealer marker moves to
    /// res.button.
    /// </summary>
    void HandleGameStartRes(SC_SUBS_GAME_START res)
    {
        if (mUserBar != null)
        {
            mUserBar.ForceHidden();
        }
        if (mTurnBar != null)
        {
            mTurnBar.OnCloseCallBack();
        }
        ClearAllPlayer();
        ClearGameMessageText("");
        mIsStartPlayResult = false;

        mZhuangJiaChair = res.button;

        Debug.Log("========================ProcessGameStart============================");

        Debug.Log("LOG_GAME_START");

        mAddChipsButton.gameObject.SetActive(false);

        mGameResultControl.Stop();
        ResetAllPlayerState();
        InitGrilAni();

        StopPlayResult();

        mIsGameStart = true;
        mRoomUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + res.gameUniqueId;
        if (res.gameUniqueId <= 0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }

        if (mGame4CutdownRoot != null)
        {
            ShowCutdownCountEvent(true);
        }

        if (mGame4ChipsText != null)
        {
            mGame4ChipsText.text = "0";
        }

        if (mTablePotChange != null)
        {
            mTablePotChange.Kill(true);
        }

        if (mTableJackPotText != null)
        {
            mTableJackPotText.text = "000000000";
        }

        if (mGame5AllinChipsRoot != null)
        {
            for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
            {
                if (mGame5AllinChipsRoot[i] != null && mGame5AllinChipsRoot[i].activeSelf)
                {
                    mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                    mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].SetActive(false);
                }

                if (mGame5AllinChipsText[i] != null)
                {
                    mGame5AllinChipsText[i].text = "0";
                }
            }
        }

        mAllGameChip = 0;
        curChipsLevel = 0;
        ChangeTextSize(mGame4ChipsText);

        mLastTurnBuyJackPotValue.gameObject.SetActive(false);

        AddStartGameHistory(res.gameUniqueId);

        int userid = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        bool findLocalPlayer = false;

        //buyjackpot
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }
        for (int i = 0; i < res.playerIdList.Length; i++)
        {
            mGamePlayerList[res.playerIdList[i].charId].SetSitdownState(true);

            if (userid == res.playerIdList[i].charId)
            {
                findLocalPlayer = true;
                Singleton<LoginManager>.GetInstance().SetAllCoin(res.playerIdList[i].allPacketJetton);
                Debug.LogError("myJackPot:" + res.playerIdList[i].lastTurnBuyJackpot + ":" + res.playerIdList[i].thisTurnBuyJackpot);
                if (res.playerIdList[i].lastTurnBuyJackpot > 0)
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                    mLastTurnBuyJackPotValue.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) + res.playerIdList[i].lastTurnBuyJackpot;
                }
                else
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                }
                if (res.playerIdList[i].thisTurnBuyJackpot > 0)
                {
                    mGame4BuyJackpot.SetTempBuyJackpot(res.playerIdList[i].thisTurnBuyJackpot);
                }
            }
        }

        // As in ProcessGameStart, only the first entry with betType 7 adds a history line. The
        // others update seats and chips silently through ProcessSendBetRes with false.
        SC_SUBS_SEND_BET msg = new SC_SUBS_SEND_BET();
        int didshowBlindEvent = 0;
        int i3 = 0;
        for (; i3 < res.playerIdList.Length; i3++)
        {
            if (res.playerIdList[i3].betType == 7)
            {
                //SBBet
                msg.betType = 7;
                msg.betCount = res.playerIdList[i3].iTurnJetton;
                msg.totalJetton = res.playerIdList[i3].totalJetton;
                msg.iCharId = res.playerIdList[i3].charId;
                msg.allPacketJetton = res.playerIdList[i3].allPacketJetton;
                ProcessSendBetRes(msg, false);
                if (didshowBlindEvent == 0)
                {
                    ProcessMoveHistory("", msg.betType, msg.betCount);
                    didshowBlindEvent = 1;
                }
            }
        }

        for (int i2 = 0; i2 < res.playerIdList.Length; i2++)
        {
            mGamePlayerList[res.playerIdList[i2].charId].SetCurrentHoldValue(res.playerIdList[i2].totalJetton, false);
        }

        for (int i4 = 0; i4 < res.playerIdList.Length; i4++)
        {
            mGamePlayerList[res.playerIdList[i4].charId].GetComponent<UIGame5Player>().RefreshDealCard(false);
        }

        MonoBehaviour.print("-----------D切换位置开始-----------");
        //更改庄家图片显示
        int sourceUser = -1;
        Transform saveDisplay = null;

        for (int j = 0; j < mGamePlayerList.Count; j++)
        {
            saveDisplay = mGamePlayerList[j].GetPokerPos();
            if (saveDisplay != null)
            {
                sourceUser = j;
                break;
            }
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].Sendcard(false, null);
        }

        // The button seat must be a valid index into mGamePlayerList, because Sendcard is called
        // on it in both branches.
        if (sourceUser >= 0)
        {
            //此时将庄家放到目标上
            Tween tweener = mGamePlayerList[res.button].Sendcard(true, saveDisplay);
            tweener.OnComplete(() =>
            {
                MonoBehaviour.print("-----------D切换位置结束1-----------");
            });
        }
        else
        {
            Tween tweener = mGamePlayerList[res.button].Sendcard(true, null);
            tweener.OnComplete(() =>
            {
                MonoBehaviour.print("-----------D切换位置结束2-----------");
            });
        }

        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_START));
    }

    /// <summary>
    /// 跳字动画
    /// </summary>
    /// <param name="text"></param>
    /// <param name="destinationY"></param>
    /// <param name="delayTime"></param>
    /// <returns></returns>
    Tween TextJump(UnityEngine.UI.Text text, float destinationY, float delayTime)
    {
        // Tweens only the y of anchoredPosition toward destinationY over mJumpTime, keeping the x
        // read at call time. The tween is added to mJumpTweenerLst, so a reference remains after
        // this method returns.
        Tweener tweener = DOTween.To(() => { return text.rectTransform.anchoredPosition; }, x => { text.rectTransform.anchoredPosition = x; }, new Vector2(text.rectTransform.anchoredPosition.x, destinationY), mJumpTime);
        mJumpTweenerLst.Add(tweener);
        return tweener;
    }

    /// <summary>
    /// Ends the betting phase and starts the comparison animation. mIsStartPlayResult is set before
    /// the null check, so it is true even when the message is rejected.
    /// </summary>
    void OnHandleResult(SC_SUBS_COMP_CARDS_RES res)
    {
        Debug.LogError("====ProcessCompCardsRes==" + (res != null && res.GameResult != null ? res.GameResult.Length : 0));
        mIsStartPlayResult = true;
        if (res == null)
        {
            UnityEngine.Debug.LogError("1.后台数据错误！！！");
            return;
        }

        Debug.Log("CompareCardsLog");
        // Cleared before seats and countdowns are reset, so start-only logic that reads
        // mIsGameStart sees the hand as over.
        mIsGameStart = false;
        ResetAllPlayerState();
        ResetSelfTurn();
        ShowCutdownCountEvent(false);

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].RefreshCancelCompare();
            mGamePlayerList[i].StopCountDown();
        }

        if (mUserBar != null)
        {
            mUserBar.ForceHidden();
        }
        if (mTurnBar != null)
        {
            mTurnBar.OnCloseCallBack();
        }

        int myId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        PotCmpRes[] PotresArray = res.GameResult;
        if (PotresArray == null)
        {
            UnityEngine.Debug.LogError("2.后台数据错误！！！");
            return;
        }

        // Only the local seat's allPacketJetton is pushed to LoginManager. A null AllPlayerCmpRes
        // skips the wallet update but still allows the animation to run.
        if(res.AllPlayerCmpRes != null)
        {
            for (int i = 0; i < res.AllPlayerCmpRes.Length; i++)
            {
                if(res.AllPlayerCmpRes[i].CharId == myId)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(res.AllPlayerCmpRes[i].allPacketJetton);
                }
            }
        }             


        // StopPlayResult runs before the new coroutine starts, and the handle is kept in
        // pkCoroutine. Without mTablePKGo no comparison animation is started at all.
        if (mTablePKGo!=null)
        {
            StopPlayResult();
            pkCoroutine = StartCoroutine(ShowTablePkAni(res));
        }
        
    }

    /// <summary>
    /// Plays the table animation once, non-looping, on track 0. TimeScale is set to 2, so it runs
    /// at double speed. It also sets the counters and the mNowIsTableAni flag that InitGrilAni
    /// later clears.
    /// </summary>
    public void GirlDoSomeThingToTable()//按桌子
    {
        UnityEngine.Debug.LogError("=============girl shoot table===========");
        grilAniDoMost = 2;
        grilAniDoTimes = 0;
        Spine.AnimationState state = mGrilAni.AnimationState;
        state.TimeScale = 2.0f;
        state.SetAnimation(0, mGrilTableAniName, false);
        mNowIsTableAni = true;
    }
    #endregion

    /// <summary>
    /// Builds one history line from a localized template chosen by casting historyId to LocKey.
    /// Name, grouped amount, card digits, card type and grouped fee are substituted into their
    /// placeholders, and the result is appended through ClearGameMessageText.
    /// </summary>
    void AddHistoryStr(string userName, int historyId, long otherVal, long otherVal2, int cardType, int[] cards)
    {
        string needAddStr = Singleton<LocManager>.GetInstance().GetText((LocKey)historyId);
        needAddStr = needAddStr.Replace(MOVEHIS_KEY_NAME, userName);
        needAddStr = needAddStr.Replace(MOVEHIS_KEY_MONEY, CoinFormat.Grouped(otherVal));

        // cardStr stays empty when cards is null, so the card placeholder is replaced with
        // nothing.
        string cardStr = string.Empty;
        if (cards != null)
        {
            int handCard = 0;
            int publicCard = 0;
            if (cards.Length >= 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    // Each card value contributes its ones digit and its tens digit, and a zero
                    // digit counts as 10. The first two cards sum into handCard and the rest into
                    // publicCard; each sum is then reduced mod 10. For cards {23, 40, 15, 67, 80}:
                    // hand is 5 + 14 = 19, giving 9; public is 6 + 13 + 18 = 37, giving 7; the
                    // text is "9/7".
                    int card2 = cards[i] % 10;
                    int PrintFlower2 = cards[i] / 10 % 10;
                    handCard += PrintFlower2 == 0 ? 10 : PrintFlower2;
                    handCard += card2 == 0 ? 10 : card2;
                }
            }

            // With exactly one card neither loop runs, so the text is "0/0". With exactly two,
            // publicCard stays 0.
            if (cards.Length >= 3)
            {
                for (int i = 2; i < cards.Length; i++)
                {
                    int card2 = cards[i] % 10;
                    int PrintFlower2 = cards[i] / 10 % 10;
                    publicCard += PrintFlower2 == 0 ? 10 : PrintFlower2;
                    publicCard += card2 == 0 ? 10 : card2;
                }
            }

            handCard = handCard % 10;
            publicCard = publicCard % 10;
            cardStr = handCard + "/" + publicCard;
        }

        needAddStr = needAddStr.Replace(MOVEHIS_KEY_CARD, cardStr);
        // The card type text is requested even when cards is null.
        needAddStr = needAddStr.Replace(MOVEHIS_KEY_CARDTYPE, CardTypeJudgeLogic.GetCardShowTypeByCards(cards));
        needAddStr = needAddStr.Replace(MOVEHIS_KEY_FEE,  CoinFormat.Grouped(otherVal2));

        ClearGameMessageText(needAddStr);
    }

    /// <summary>
    /// Unlike AddHistoryStr, the amount is inserted with plain ToString, without digit grouping.
    /// </summary>
    void AddHistoryStrAddChip(string name, long val)
    {
        string needAddStr = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_ADDCHIPS);
        needAddStr = needAddStr.Replace(MOVEHIS_KEY_NAME, name);
        needAddStr = needAddStr.Replace(MOVEHIS_KEY_MONEY, val.ToString());
        ClearGameMessageText(needAddStr);
    }

    #region chat
    /// <summary>
    /// Appends newStr to moveHistory; it does not clear anything. Slot 0 is reserved for a state
    /// name. Message lines occupy slots 1 to MAX_HISTOYR_STR_COUNT, so the list grows until it
    /// holds MAX_HISTOYR_STR_COUNT + 1 entries.
    /// </summary>
    void ClearGameMessageText(string newStr)
    {
        if (moveHistory.Count >= MAX_HISTOYR_STR_COUNT +1)
        {
            // Once full, the oldest slot at curHistoryStrHeadIndex is overwritten, and the index
            // advances and wraps from past MAX_HISTOYR_STR_COUNT back to 1, never to 0, so slot 0
            // is never overwritten by a message.
            moveHistory[curHistoryStrHeadIndex] = newStr;
            curHistoryStrHeadIndex++;
            curHistoryStrHeadIndex = curHistoryStrHeadIndex > MAX_HISTOYR_STR_COUNT ? 1 : curHistoryStrHeadIndex;
            if (moveHistory.Count == MAX_HISTOYR_STR_COUNT)
            {
                moveHistory.Add(curHistoryStrHeadIndex.ToString());
            }
            else
            {
                // In the full case the count is never equal to MAX_HISTOYR_STR_COUNT, so this
                // branch always runs and stores the new head index as text in the last slot.
                moveHistory[MAX_HISTOYR_STR_COUNT] = curHistoryStrHeadIndex.ToString();
            }
            
            // Slot 0 is reset to the name of UIGame5ChatPage.StateShowType.UnDone on every call,
            // in both branches.
            moveHistory[0] = UIGame5ChatPage.StateShowType.UnDone.ToString();
        }
        else
        {
            moveHistory.Add(newStr);
            moveHistory[0] = UIGame5ChatPage.StateShowType.UnDone.ToString();
        }
    }

    #endregion

    //----------辅助函数-----------------------
    //----------辅助函数-----------------------
    int GetFirstAddChipsChair()
    {
        // Returns the first open chair that no room member occupies, counted among open seats
        // only. Returns 0 when room info is null or every open chair is taken.
        int ret = 0;

        ClientProto.SC_CMD_ROOM_ENTER_body roomInfo = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        if (roomInfo != null)
        {
            int num = roomInfo.memberlist.Length;

            int curChair = 0;       //从0开始判定，这里不影响

            // Scans 9 seat positions; only those whose mSetOpenSet entry in row mMaxPlayer is 1
            // count as chairs. curChair numbers open seats compactly, not by position. For the row
            // {1,0,1,1,...} with members on chairs 0 and 1: position 0 is chair 0 and taken,
            // position 2 is chair 1 and taken, and position 3 is chair 2 and free, so 2 is
            // returned.
            for (int i = 0; i < 9; i++)
            {
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                {
                    bool isFind = false;
                    for (int k = 0; k < num; k++)
                    {
                        int charid = roomInfo.memberlist[k].chair;
                        if (curChair == charid)
                        {
                            isFind = true;
                            break;
                        }
                    }
                    if (!isFind)
                    {
                        ret = curChair;
                        break;
                    }
                    curChair++;
                }
            }
           
        }
        return ret;
    }

    #region --------------- 女朋友动作处理 -----------------------

    /// <summary>
    /// Restarts the stand animation once on track 0 and clears all flags and the grilAniDoMost
    /// counter. Game start calls it so no table or dealing animation state carries over from the
    /// previous hand.
    /// </summary>
    void InitGrilAni()
    {
        Spine.AnimationState state = mGrilAni.AnimationState;
        state.SetAnimation(0, mGrilStandAniName, false);

        mNowIsRandomDoAni = false;
        mNowIsFaPaiAni = false;
        mNowIsTableAni = false;
        mIsGrilRandomDo = false;
        grilAniDoMost = 0;
    }

    #endregion

    //----------事件函数-----------------------
    //----------事件函数-----------------------

    #region ----------------------SL----------------------

    //---------更新玩家站立事件处理函数
    void HandleUpdateStandUpEvent(int eventid, object cbObject)
    {
        UnityEngine.Debug.Log(" ========================== HandleUpdateStandUpEvent ==========================");

        int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        RoomStandUpEvent temp = (RoomStandUpEvent)cbObject;

        // When ProcessNeedRevertGame returns true for the event's logicSeq, nothing else runs, not
        // even the stand-up help line.
        if (ProcessNeedRevertGame(temp.mw.logicSeq))
        {
            return;
        }

        int playerIdIndex = temp.mv;

        AddHelpInfoStandUp(mGamePlayerList[playerIdIndex].GetName());

        // Read before the mode change so the seat can still show its total win chip as its held
        // value afterwards.
        long chip = mGamePlayerList[playerIdIndex].GetTotalWinChip();

        if (mGamePlayerList[playerIdIndex].HasPlayer())
        {
            mGamePlayerList[playerIdIndex].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true);
            RefreshUserButtonShow();
            mAddChipsButton.gameObject.SetActive(false);
        }


        ClientProto.SC_CMD_ROOM_ENTER_body roomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        ClientProto.RoomMember[] players = roomBody.memberlist;

        mGamePlayerList[playerIdIndex].SetCurrentHoldValue(chip);

        for (int i = 0; i < players.Length; i++)
        {
            if (players[i].chair == playerIdIndex)
            {
                // Rebuilds memberlist one entry shorter, copying every member whose chair differs.
                // This runs only when a member with that chair exists; otherwise the list is left
                // unchanged.
                roomBody.memberlist = new ClientProto.RoomMember[players.Length - 1];
                int index = 0;
                for (int k = 0; k < players.Length; k++)
                {
                    if (players[k].chair != playerIdIndex)
                    {
                        roomBody.memberlist[index] = players[k];
                        index++;
                    }
                }
                break;
            }
        }

        if (mUserBar != null)
        {
            mUserBar.ForceHidden();
        }

        RefreshUserBarMode();
        RefreshOtherInfo();

        // A message is shown only for the local chair, and only when reason is non-empty and
        // parses to a positive integer. int.Parse requires the reason to be numeric text.
        if (temp.mw.reason != null && temp.mw.reason.Length > 0 && temp.mw.chair == myChair)
        {
            if (int.Parse(temp.mw.reason) > 0)
            {
                GameManager.ShowMessage(temp.mw.reason, GameManager.MessageType.enType_Tip, "");
            }
        }
    }

    #endregion

    public int GetSmallBlind()
    {
        return mSmallBlind; 
    }

    static void LocalSuperBetEvent()
    {
        
    }

    /// <summary>
    /// Shows the localized success tip after a jackpot purchase; the event id and payload are not
    /// read.
    /// </summary>
    void HandleBuyJackpotResSucc(int did, object obj)
    {
        OpenTipsWindows(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_3));
    }

    #region -------------MJ服务器下发处理------

    /// <summary>
    /// Applies one bet from the server to a seat: optional history line, countdown stop, local
    /// wallet and add-chips button, fold visuals, sounds, held value and turn chips. It then clears
    /// the call selection. isAddToBetStr is false when game start replays blinds.
    /// </summary>
    void ProcessSendBetRes(SC_SUBS_SEND_BET res, bool isAddToBetStr = true)
    {
        StopPlayResult();
        Debug.Log("LOG_SEND_BET");
                
        long Gold = res.betCount;
        int type = res.betType;
        int m_CharId = res.iCharId;
        long totleBet = res.totalJetton;
        int userid = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        if (isAddToBetStr)
        {
            // A non-positive totalJetton is recorded in history as AllIn regardless of betType.
            ProcessMoveHistory(mGamePlayerList[m_CharId].GetName(), res.totalJetton <= 0 ? (int)PLAYER_BETTYPE.AllIn : res.betType, res.betCount);
        }

        mGamePlayerList[m_CharId].StopCountDown();


        // Only the local seat closes the turn bar and updates its wallet total from
        // allPacketJetton.
        if (userid == m_CharId)
        {
            if (mTurnBar != null)
            {
                mTurnBar.OnCloseCallBack();
            }
            Singleton<LoginManager>.GetInstance().SetAllCoin(res.allPacketJetton);

            // After the local player folds, the add-chips button returns only if the room's
            // maxGold, parsed from the JSON in fixRoomPrivate, is greater than the player's
            // remaining totalJetton.
            if (type == (int)PLAYER_BETTYPE.Fold)
            {
                //更新可加注的上限
                FixRoomTexasInfo fixRoomTexasInfo3 = JsonUtility.FromJson<FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
                if (fixRoomTexasInfo3.maxGold > res.totalJetton)
                {
                    mAddChipsButton.gameObject.SetActive(true);
                }
            }
        }

        // SetPlayerFold runs for every fold. The branch below calls it a second time for other
        // seats, while the local seat also gets PlayerFold.
        if (type == (int)PLAYER_BETTYPE.Fold)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FOLD));
            mGamePlayerList[m_CharId].SetPlayerFold();

            if (m_CharId != userid)
            {
                mGamePlayerList[m_CharId].SetPlayerFold();
            }
            else
            {
                mGamePlayerList[m_CharId].PlayerFold();
            }
        }

        if (type == (int)PLAYER_BETTYPE.Check)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CHECK));
        }
        else if (type == (int)PLAYER_BETTYPE.Call)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == (int)PLAYER_BETTYPE.Raise)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == (int)PLAYER_BETTYPE.Bet)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == (int)PLAYER_BETTYPE.Bring)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        else if (type == (int)PLAYER_BETTYPE.Blind)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }


        // Plays alongside the bet-type sound when the remaining total is exactly zero, so an
        // all-in call plays both.
        if (totleBet == 0)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ALL_IN));
        }

        mGamePlayerList[m_CharId].SetCurrentHoldValue(totleBet, true);
        // The server bet type is cast straight to enTPBetState, so both enums must share numeric
        // values.
        mGamePlayerList[m_CharId].AddTurnChip((enTPBetState)type, Gold, false);

        //自动操作
        if (res.betType != (int)PLAYER_BETTYPE.Blind && userid >= 0 && mGamePlayerList[userid].IsPlaying() && (int)mGamePlayerList[userid].GetBetState() != (int)PLAYER_BETTYPE.Fold)
        {
            mUserBar.ClearCallSelection();
        }

        // A raise by any playing seat also clears the selection, even when the local seat has
        // folded.
        if (mGamePlayerList[m_CharId].IsPlaying() && type == (int)PLAYER_BETTYPE.Raise)
        {
            mUserBar.ClearCallSelection();
        }
    }

    #endregion
}
