/*
 * Drives the card-table screen from server messages: dealing hands, recording chip adds, updating
 * pots, settling a round and writing a text move history for the chat page. Handlers share the
 * player list, the running pot total in mAllGameChip and the moveHistory list, and several use the
 * local seat index directly as an index into mGamePlayerList. ProcessSendHandCard feeds
 * OneTurnShowSendCardAnimation, which starts the dealer animation and a card-flip coroutine.
 * Settlement and pot updates call StopPlayResult first, before any new result playback starts. The
 * button listeners added in OnEnable are the same five that Unload removes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public partial class UIGame5Root : MonoBehaviour {

    /// <summary>
    /// Settles a round: it stops the background sound, clears every player's turn state and
    /// countdown, updates the local coin total, then hands the whole message to the ShowTablePkAni
    /// coroutine when the comparison table object exists.
    /// </summary>
    private void ProcessCompCardsRes(DominoProto.SC_SUBS_COMP_CARDS_RES compCardsRes)
    {
        // The logged length is 0 when the message or its game result list is missing.
        Debug.LogError("====ProcessCompCardsRes==" + (compCardsRes == null || compCardsRes.GameResult == null ? 0 : compCardsRes.GameResult.Length));
        // This flag is set before the null check, so even a missing message marks result playback
        // as started.
        mIsStartPlayResult = true;
        if (compCardsRes == null)
        {
            Debug.LogError("1.后台数据错误！！！");
            return;
        }

        Singleton<SoundManager>.GetInstance().StopSound(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BACKGROUND));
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
            mUserBar.AnimateHideAgain();
        }

        if (mTurnBar != null)
        {
            mTurnBar.OnCloseCallBack();
        }

        //结算
        int userPlayerIndex = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        DominoProto.PotCmpRes[] gameResult = compCardsRes.GameResult;
        // A missing result list is only logged; the flow continues and the coroutine still
        // receives the full message.
        if (gameResult == null)
        {
            Debug.LogError("2.后台数据错误！！！");
        }
        //刷新用户钱数
        if (compCardsRes.AllPlayerCmpRes != null)
        {
            for (int i = 0; i < compCardsRes.AllPlayerCmpRes.Length; i++)
            {
                // CharId is compared with the local seat index. If several entries match, each one
                // overwrites the coin total and the last one wins.
                if (compCardsRes.AllPlayerCmpRes[i].CharId == userPlayerIndex)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(compCardsRes.AllPlayerCmpRes[i].allPacketJetton);
                }
            }
        }
        if (mTablePKGo != null)
        {

            //比牌流程序列
            StopPlayResult();
            pkCoroutine = StartCoroutine(ShowTablePkAni(compCardsRes));
        }
    }

    /// <summary>
    /// Records one player's chip add. The message's iCharId is used both as an index into
    /// mGamePlayerList and as a seat number compared with the local seat, so the two numbering
    /// schemes must agree.
    /// </summary>
    private void ProcessPlayerJetton(DominoProto.SC_SUBS_ADD_CHIPS jetton)
    {
        int cid = jetton.iCharId;
        int userPlayerIndex = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        //玩家下注
        AddHistoryStrAddChip(mGamePlayerList[cid].GetName(), jetton.addToJetton);
        ShowCutdownCountEvent(false);
        mGamePlayerList[cid].StopCountDown();

        if (userPlayerIndex == cid)
        {
            // The room limits are parsed again from the room-entry JSON on every chip add by the
            // local player.
            DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
            // The add-chips button hides once the amount reaches the limit. For example, with
            // maxGold 1000, an addToJetton of 1000 hides it and 999 leaves it shown.
            if (fixRoomInfo.maxGold <= jetton.addToJetton)
            {
                mAddChipsButton.gameObject.SetActive(false);
                PageManager.bas(PageManager.bac());
            }
            Singleton<LoginManager>.GetInstance().SetAllCoin(jetton.allPacketJetton);
        }
        //动画
        mGamePlayerList[cid].SetCurrentHoldValue(jetton.addToJetton, false);
    }

    private static void OnSwitchSeatAnimationEnd()
    {
        print("-----------D切换位置动画播放完毕-----------");
    }

    /// <summary>
    /// Clears chips, cards and info on every entry of mGame4PlayerArray, which is a different
    /// collection from mGamePlayerList.
    /// </summary>
    private void ResetAllPlayerState()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearChipAndPokerAndInfo();
        }
    }

    /// <summary>
    /// Plays the click sound and restarts the "ui_quan" animation from time 0. It then gives the
    /// shared moveHistory list and the chat/history flag to every chat page component under the
    /// opened page object.
    /// </summary>
    private void ShowChatPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mChatAnimator != null)
        {
            mChatAnimator.Play("ui_quan", 0, 0f);
        }
        GameObject chatObj = PageManager.bax(PageManager.uye(), false);
        if (chatObj != null)
        {
            Game5.UIGame5ChatPage[] chatPages = chatObj.GetComponentsInChildren<Game5.UIGame5ChatPage>();
            if (chatPages != null)
            {
                foreach (Game5.UIGame5ChatPage chatPage in chatPages)
                {
                    chatPage.InitShowChatView(moveHistory, mChatPageIsChat);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the pot display. The sum of potList becomes the new total, and its difference from
    /// the previous total decides whether chips moved. For example, a previous total of 300 and
    /// potList {200, 150} give a total of 350 and a delta of 50, so the add-chips sound plays.
    /// </summary>
    private void ProcessUpdatePot(DominoProto.SC_SUBS_UPDATE_POTLIST pot)
    {
        // An empty potShow is treated as invalid; nothing changes, including the stored total.
        if (pot.potShow.Length <= 0)
        {
            Debug.LogError("error pot list from server !");
            return;
        }
        StopPlayResult();

        long allJetton = 0;
        for (int i = 0; i < pot.potList.Length; i++)
        {
            allJetton += pot.potList[i];
        }
        long tempAllJetton = allJetton - mAllGameChip;
        mAllGameChip = allJetton;

        // Every potShow entry except the last is checked here. A side-pot display is animated only
        // when its current text, with commas removed (for example "1,200" becomes 1200), parses as
        // an int and differs from the new value. Text that fails to parse is skipped.
        for (int i = 0; i < pot.potShow.Length - 1; i++)
        {
            int lastOneTime = 0;
            if (int.TryParse(mGame5AllinChipsText[i].text.Replace(",", string.Empty), out lastOneTime) &&
                lastOneTime != pot.potShow[i])
            {
                AddAllinChip(pot.potShow[i], mGame5AllinChipsRoot[i], false, 0f, false);
                GameCurChangeNumFunc(pot.potShow[i], mGame5AllinChipsText[i], false, true, () => { }, 0.5f);
            }
        }
        // The flag tells GetAllinChipsText whether the total actually changed.
        var chipsList = GetAllinChipsText(tempAllJetton != 0);
        if (tempAllJetton != 0)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].HideAllChip(JetType.NONE, false);
        }
        // The jump value is refreshed from the account's coin balance after the pot changes.
        SetJumpValue(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin);
    }

    /// <summary>
    /// Turns a bet type into a localized history line. Unknown types are logged and add nothing.
    /// The amount is inserted with plain ToString, without the digit grouping used for settlement
    /// lines.
    /// </summary>
    private void ProcessMoveHistory(string name, int betType, long forceJetton)
    {
        LocKey langConfigID;
        if (betType == (int)PLAYER_BETTYPE.Fold)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_FORD;
        }
        else if (betType == (int)PLAYER_BETTYPE.Check)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_CHECK;
        }
        else if (betType == (int)PLAYER_BETTYPE.AllIn)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_ALLIN;
        }
        else if (betType == (int)PLAYER_BETTYPE.Call)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_CALL;
        }
        else if (betType == (int)PLAYER_BETTYPE.Raise)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_RAISE;
        }
        else if (betType == (int)PLAYER_BETTYPE.Bet)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_BET;
        }
        else if (betType == (int)PLAYER_BETTYPE.Blind)
        {
            langConfigID = LocKey.KEY_GAME5_MOVEHISTORY_BLIND;
        }
        else
        {
            Debug.LogError("Wrong!!! no BetType:" + betType);
            return;
        }

        // The localized template holds name and amount placeholders, and both are replaced before
        // the line is stored.
        string jsonStr = Singleton<LocManager>.GetInstance().GetText(langConfigID);
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_NAME, name);
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_MONEY, forceJetton.ToString());

        PrivateShowHistoryString(jsonStr);
    }

    /// <summary>
    /// Picks the action-bar mode for the local player by comparing their chips this turn with the
    /// highest chips this turn among the other players still playing.
    /// </summary>
    private void JudgeMaxMinShowSetOutCard()
    {
        int playerCtrlIndex = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        // A negative seat means the local user is not seated, so there is no bar to update.
        if (playerCtrlIndex < 0)
        {
            return;
        }

        long otherMaxBet = 0;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].IsPlaying() && i != playerCtrlIndex && mGamePlayerList[i].GetTurnAllChip() > otherMaxBet)
            {
                otherMaxBet = mGamePlayerList[i].GetTurnAllChip();
            }
        }

        if (mGamePlayerList[playerCtrlIndex].GetTurnAllChip() > 0)
        {
            if (mUserBar != null)
            {
                // The local chips are doubled before the comparison. With 100 of our own: another
                // player's 250 gives mode 2 (200 <= 250), 150 gives mode 1, and 100 gives mode 0.
                if (mGamePlayerList[playerCtrlIndex].GetTurnAllChip() + mGamePlayerList[playerCtrlIndex].GetTurnAllChip() <=
                    otherMaxBet)
                {
                    mUserBar.RefreshOpenType(2);
                }
                else if (mGamePlayerList[playerCtrlIndex].GetTurnAllChip() < otherMaxBet)
                {
                    mUserBar.RefreshOpenType(1);
                }
                else
                {
                    mUserBar.RefreshOpenType(0);
                }
            }
        }
        else
        if (mUserBar != null)
        {
            mUserBar.AnimateHideAgain();
        }
    }

    /// <summary>
    /// Lays out seat markers for a given player count. Counts 1 to 5 use the five-seat positions
    /// and table image, and counts 6 and 7 use the seven-seat ones. Any other count falls back to
    /// the seven-seat layout and is logged.
    /// </summary>
    private void SetTableNum(int num)
    {
        mMaxTableNum = num;
        Transform[] numTrans = null;
        switch (num)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                // Array.Clone is shallow, so numTrans holds the same Transform objects as the
                // source array; only positions are read from it.
                numTrans = numFiveTrans.Clone() as Transform[];
                mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = true;
                mTable.GetComponent<Image>().enabled = false;
                mMaxTableCapatily = 5;
                break;
            case 6:
            case 7:
                numTrans = numSevenTrans.Clone() as Transform[];
                mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = false;
                mTable.GetComponent<Image>().enabled = true;
                mMaxTableCapatily = 7;
                break;
            // This branch leaves mMaxTableCapatily at whatever value it held before.
            default:
                numTrans = numSevenTrans.Clone() as Transform[];
                mTable.transform.Find("TableImage5").GetComponent<Image>().enabled = false;
                mTable.GetComponent<Image>().enabled = true;
                Debug.LogError("error player count form server : " + num);
                break;
        }
        //初始化入座玩家信息
        for (int i = 0; i < num; i++)
        {
            // Only the first num markers and players are touched; a null slot is logged and
            // skipped.
            if (mTableNumGo[i] != null)
            {
                mTableNumGo[i].transform.position = numTrans[i].position;
                mTableNumGo[i].SetActive(true);
            }
            else
            {
                Debug.LogError("error table num counts ." + i);
            }
            if (mGame4PlayerArray[i] != null)
            {
                mGame4PlayerArray[i].ResetPlayerPos(-1, -1);
            }
            else
            {
                Debug.LogError("error player array : " + i);
            }
        }
        // Markers from index num onward are hidden, so a smaller table leaves no stale markers
        // showing.
        for (int i = num; i < mTableNumGo.Length; i++)
        {
            mTableNumGo[i].SetActive(false);
        }
        //底部刷新
        mGame4ChipsText.text = "0";
        curChipsLevel = 0;
    }

    /// <summary>
    /// Returns the static _instance field as stored; this method does not set it.
    /// </summary>
    public static UIGame5Root GetRootInstance()
    {
        return _instance;
    }

    /// <summary>
    /// Builds a settlement history line. betType arrives as a LocKey value cast to int. Each card
    /// int contributes its ones digit and tens digit, with a zero digit counted as 10. The first
    /// two cards are summed modulo 10 as the value, and the remaining cards are summed modulo 10 as
    /// the type.
    /// </summary>
    private void PrivateShowComputerValue(string name, int betType, long jetton, long fee, int handCardValue, int[] cardList)
    {
        LocKey langConfigID = (LocKey)betType;

        string jsonStr = Singleton<LocManager>.GetInstance().GetText(langConfigID);
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_NAME, name);
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_MONEY, CoinFormat.Grouped(jetton));

        // A null card list leaves the card placeholder as an empty string. A list of one card
        // yields "0/0".
        string cardStr = string.Empty;
        if (cardList != null)
        {
            int cardValue = 0;
            int cardType = 0;
            // For example, cards {12, 30, 45, 25}: 12 gives 1+2 = 3 and 30 gives 3+10 = 13, so the
            // value is 16 % 10 = 6. Then 45 gives 9 and 25 gives 7, so the type is 16 % 10 = 6,
            // and the text is "6/6".
            if (cardList.Length >= 2)
            {
                for (int i = 0; i < 2; i++)
                {
                    int unit = (cardList[i] % 10);
                    int tens = (cardList[i] / 10) % 10;
                    cardValue += (tens == 0 ? 10 : tens);
                    cardValue += (unit == 0 ? 10 : unit);
                }
            }
            if (cardList.Length >= 3)
            {
                for (int i = 2; i < cardList.Length; i++)
                {
                    int unit = (cardList[i] % 10);
                    int tens = (cardList[i] / 10) % 10;
                    cardType += (tens == 0 ? 10 : tens);
                    cardType += (unit == 0 ? 10 : unit);
                }
            }
            cardValue = cardValue % 10;
            cardType = cardType % 10;
            cardStr = cardValue + "/" + cardType;
        }
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_CARD, cardStr);
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_CARDTYPE, CardTypeJudgeLogic.GetCardShowTypeByCards(cardList));
        // The amount and the fee are both inserted with digit grouping.
        jsonStr = jsonStr.Replace(MOVEHIS_KEY_FEE, CoinFormat.Grouped(fee));

        PrivateShowHistoryString(jsonStr);
    }

    /// <summary>
    /// Writes a winner line. Card type 1 shows digit sums as value/rate. Types 2 to 5 append a
    /// localized label, and type 0 adds no line. Any other type still adds a line that contains
    /// only the name.
    /// </summary>
    private void PrivateShowWinValue(string name, int[] cardList, int cardType)
    {
        //user wins
        string jsonStr = string.Empty;
        if (cardList == null)
        {
            return;
        }
        if (cardType == 1)
        {
            int cardValue = 0;
            int cardRate = 0;
            // With fewer than two cards, both numbers stay 0 and the line reads "0/0".
            if (cardList.Length >= 2)//first two cards
            {
                // Unlike PrivateShowComputerValue, zero digits count as zero here. For example,
                // {12, 30} gives (2+1+0+3) % 10 = 6.
                cardValue = ((cardList[0] % 10) + (cardList[0] / 10 % 10) + (cardList[1] % 10) + (cardList[1] / 10 % 10)) % 10;
                for (int i = 2; i < cardList.Length; i++)
                {
                    cardRate += (cardList[i] % 10) + (cardList[i] / 10 % 10);
                }
                cardRate = cardRate % 10;
            }
            jsonStr = "<color=#ffffff>  " + name + " : </color>"
                  + cardValue + "/" + cardRate;
            PrivateShowHistoryString(jsonStr);
        }
        else
        {
            jsonStr = "<color=#ffffff>  " + name + " : </color>";
            switch (cardType)
            {
                case 5:
                    jsonStr += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;
                case 2:
                    jsonStr += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 3:
                    jsonStr += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    jsonStr += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
            }

            if (cardType != 0)
            {
                PrivateShowHistoryString(jsonStr);
            }
        }
    }

    /// <summary>
    /// Appends to the shared history list. Slot 0 always holds the UnDone marker, which the chat
    /// page reads as its state. Below 191 entries, new lines are simply appended.
    /// </summary>
    private void PrivateShowHistoryString(string newStr)
    {
        if (moveHistory.Count >= 191)
        {
            // Once full, lines overwrite the slot at curHistoryStrHeadIndex. The index then
            // advances and wraps back to 1, never to 0, once it passes MAX_HISTOYR_STR_COUNT.
            moveHistory[curHistoryStrHeadIndex] = newStr;
            curHistoryStrHeadIndex = ++curHistoryStrHeadIndex > MAX_HISTOYR_STR_COUNT ? 1 : curHistoryStrHeadIndex;

            // Slot MAX_HISTOYR_STR_COUNT stores the current head index as text. It is appended the
            // first time the list reaches that size and overwritten after that.
            if (moveHistory.Count == MAX_HISTOYR_STR_COUNT)
            {
                moveHistory.Add(curHistoryStrHeadIndex.ToString());
            }
            else
            {
                moveHistory[MAX_HISTOYR_STR_COUNT] = curHistoryStrHeadIndex.ToString();
            }
            moveHistory[0] = Game5.UIGame5ChatPage.StateShowType.UnDone.ToString();
        }
        else
        {
            moveHistory.Add(newStr);
            moveHistory[0] = Game5.UIGame5ChatPage.StateShowType.UnDone.ToString();
        }
    }

    /// <summary>
    /// Returns the sprite at index, falling back to the first sprite when that entry is null.
    /// </summary>
    public Sprite GetCurCard(int index)
    {
        return cardFornt[index] ?? cardFornt[0];
    }

    /// <summary>
    /// Plays the deal animation. The deal order starts with the seat after the first playing,
    /// seated player and wraps around to end with that player. Each card pass walks that order
    /// once: three passes on the first turn (slots 0 to 2) and one pass otherwise (slot 3).
    /// Watchers and empty seats are skipped.
    /// </summary>
    private void OneTurnShowSendCardAnimation(int[] aCardIndexList, int time, bool isFisrtTurn)
    {
        // At 250 per card, the 5000000 passed by ProcessSendHandCard gives 20000 cards, which the
        // clamp below cuts down to the full deal.
        int sendCount = time / 250;
        List<Game5.UIGame5SendCardAnimation> copyList = new List<Game5.UIGame5SendCardAnimation>();
        int playerIndex = 0;
        // If no player qualifies, playerIndex stays 0 and dealing starts at seat 1.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].IsPlaying() && CheckIsHavePlayerInSeat(i))
            {
                playerIndex = i;
                break;
            }
        }
        int myUserSeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        bool isStep4 = GetMyInRoomorNot();


        if (playerIndex + 1 < mGamePlayerList.Count)
        {
            for (int i = playerIndex + 1; i < mGamePlayerList.Count; i++)
            {
                if (mGamePlayerList[i].IsPlaying())
                {
                   
                    copyList.Add(mGamePlayerList[i].GetUIGame5SendCardAnimation());
                }
            }
        }

        for (int i = 0; i < playerIndex + 1; i++)
        {
            if (mGamePlayerList[i].IsPlaying())
            {
                copyList.Add(mGamePlayerList[i].GetUIGame5SendCardAnimation());
            }
        }
        // sendCount is capped at the number of cards in this deal. copyCount, the difference
        // between the two, is how many leading deals are skipped. After the cap, copyCount is 0.
        if (sendCount >= copyList.Count * (isFisrtTurn ? 3 : 1))
        {
            sendCount = copyList.Count * (isFisrtTurn ? 3 : 1);
        }
        int copyCount = copyList.Count * (isFisrtTurn ? 3 : 1) - sendCount;
        int thisTurnSendCount = 0;
        if (isFisrtTurn)
        {
            // With 4 players and no watchers on the first turn, the three passes use delay orders
            // 0 to 3, 4 to 7 and 8 to 11, and thisTurnSendCount ends at 12.
            for (int i = 0, turnIndex = 0; i < copyList.Count; i++)
            {
                if ((i >= copyCount) && copyList[i] != null && !copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().IsWatch() && copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().HasPlayer())
                {
                    copyList[i].Play(0, turnIndex - copyCount);
                    turnIndex++;
                    thisTurnSendCount++;
                }
            }
            for (int i = 0, turnIndex = 0; i < copyList.Count; i++)
            {
                if ((i + copyList.Count) >= copyCount && copyList[i] != null  && !copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().IsWatch() && copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().HasPlayer())
                {
                    copyList[i].Play(1, copyList.Count + turnIndex - copyCount);
                    turnIndex++;
                    thisTurnSendCount++;
                }
            }
            for (int i = 0, turnIndex = 0; i < copyList.Count; i++)
            {
                if ((i + copyList.Count * 2) >= copyCount && copyList[i] != null && !copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().IsWatch() && copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().HasPlayer())
                {
                    copyList[i].Play(2, copyList.Count * 2 + turnIndex - copyCount);
                    turnIndex++;
                    thisTurnSendCount++;
                }
            }
        }
        else
        {
            for (int i = 0, turnIndex = 0; i < copyList.Count; i++)
            {
                // Later turns deal one card per player, starting their delay order at a quarter of
                // the player count.
                if ((i + copyList.Count) >= copyCount && copyList[i] != null && !copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().IsWatch() && copyList[i].transform.parent.parent.GetComponent<Game5.UIGame5Player>().HasPlayer())
                {
                    copyList[i].fra(3, true);
                    copyList[i].Play(3, copyList.Count / 4 + turnIndex - copyCount);
                    turnIndex++;
                    thisTurnSendCount++;
                }
            }
        }

        // Only later turns start the table countdown from mCountTableTime; the first turn starts
        // it at zero.
        if (!isFisrtTurn)
        {
            mCountAllTime = mCountTableTime;
            mCountSubTime = 0;
        }else
        {
            mCountAllTime = 0;
            mCountSubTime = 0;
        }
        Debug.LogError("=============doGirMove===========");
        ResetGirlAnimation();

        // The number of cards actually dealt bounds how many times the dealer animation is
        // counted.
        grilAniDoMost = thisTurnSendCount;
        grilAniDoTimes = 0;

        Spine.AnimationState aniState = mGrilAni.AnimationState;
        aniState.TimeScale = 3.2f;
        aniState.SetAnimation(0, mGrilFaPaiAniName, true);
        mNowIsFaPaiAni = true;

        //Sound
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_SEND_CARD));

        // Sets when the dealt cards should be checked. For example, 4 cards and a table time of 5
        // give 1 + 0.5 + 5 seconds after now. On the first turn it is set to -1 instead.
        mCheckCardEndTime = sendCount / 4f + 0.5f + mCountTableTime + Time.realtimeSinceStartup;
        if (isFisrtTurn)
        {
            mCheckCardEndTime = -1;
        }

        if (aCardIndexList != null && aCardIndexList.Length > 1)
        {
            // The flip waits roughly as long as the deal, for example 1.5 s for 4 cards, and runs
            // only when more than one card index was sent.
            mCheckCardCor = StartCoroutine(CompleteFlipCards(aCardIndexList, sendCount / 4f + 0.5f));
        }
    }

    /// <summary>
    /// The click sound plays before the cache check, so it is heard even when the page never opens
    /// because there is no room info cached.
    /// </summary>
    private void ProcessJackpotInfo()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));

        if (mFixRoomTexasInfoCache == null)
        {
            return;
        }
        GameObject shopObj = PageManager.bax(PageManager.tf, false);
        if (shopObj != null)
        {
            Game5.UIGame5JackpotPage jackpotShow = shopObj.GetComponent<Game5.UIGame5JackpotPage>();
            if (jackpotShow != null)
            {
                jackpotShow.SetTimesValues(mFixRoomTexasInfoCache);
            }
        }
    }

    /// <summary>
    /// Matches by ChairID rather than by list position, and a player with an empty name counts as a
    /// vacant seat. A negative seat or a null list returns false.
    /// </summary>
    public bool HasPlayerInSeat(int seatIndex)
    {
        if (seatIndex < 0)
        {
            return false;
        }
        if (mGamePlayerList == null)
        {
            return false;
        }
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].ChairID == seatIndex && !string.IsNullOrEmpty(mGamePlayerList[i].GetName()))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Resets the table for a new hand. Each side-pot root gets its first chip image reset to the
    /// base sprite, all eight chip children hidden and the root hidden.
    /// </summary>
    private void ClearTableShow()
    {
        mPublicPokerList.Clear();
        for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
        {
            mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
            mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[i].SetActive(false);
        }
        if (mTablePotChange != null)
        {
            // DOTween's Kill(true) completes the pot tween before killing it, so its final update
            // runs before the text is overwritten. The text is reset only when a tween exists.
            mTablePotChange.Kill(true);
            mTableJackPotText.text = "000000000";
        }
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearChipAndPokerAndInfo();
        }
        if (mUserBar != null)
        {
            mUserBar.AnimateHideAgain();
        }
        ShowCutdownCountEvent(false);
    }

    /// <summary>
    /// The jackpot-buy and chat buttons are shown only while the local user holds a seat.
    /// </summary>
    private void RefreshUserButtonShow()
    {
        int userPlayerIndex = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (userPlayerIndex < 0)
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
    /// Shows one pot's comparison, passing a 4-second value, and logs only the first entry of
    /// CmpPlayerList as the winner. The LocKey is passed as an int and cast back inside
    /// PrivateShowComputerValue.
    /// </summary>
    public void ShowPotCompareResult(DominoProto.PotCmpRes potRes, bool isSidePot)
    {
        ShowPotCmpResult(potRes, 4f, isSidePot);
        int langConfigID = !isSidePot ? (int)LocKey.KEY_GAME5_MOVEHISTORY_WIN : (int)LocKey.KEY_GAME5_MOVEHISTORY_WIN_SIDE;
        PrivateShowComputerValue(potRes.CmpPlayerList[0].nickName, langConfigID, potRes.CmpPlayerList[0].winJetton, potRes.CmpPlayerList[0].feeJetton, potRes.CmpPlayerList[0].cardType, potRes.CmpPlayerList[0].cardList);
    }

    /// <summary>
    /// eventData must be a JackpotEventArgs, otherwise the cast throws. SetJumpValue runs before
    /// mCurJumpValue is updated to the same coin value.
    /// </summary>
    private void OnJackpotPush(int eventId, object eventData)
    {
        JackpotEventArgs pushMsg = (JackpotEventArgs)eventData;
        ClientProto.SC_CMD_JACKPOT_PUSH jackpotPush = pushMsg.jackpotMsg;
        SetJumpValue(jackpotPush.body.coin);
        mCurJumpValue = jackpotPush.body.coin;
    }

    /// <summary>
    /// The jackpot sound and the win display run only when the opened page has a
    /// UIGame5WinJackpotPage component.
    /// </summary>
    public void ShowJackpotWin(DominoProto.JackpotRes jackpotRes)
    {
        Debug.LogError("showJackPotWin");
        GameObject winObj = PageManager.bax(PageManager.tk, false);
        if (winObj != null)
        {
            Game5.UIGame5WinJackpotPage winPage = winObj.GetComponent<Game5.UIGame5WinJackpotPage>();
            if (winPage != null)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_JACKPOT));
                winPage.ShowWinData(jackpotRes.winJetton, 3f);
            }
        }
    }

    /// <summary>
    /// Eight rows of seven flags. Row 0 is all zeros and row n holds exactly n ones. Column 2 is
    /// set in every row from 1 to 7.
    /// </summary>
    public static int[,] mSetOpenSet = new int[,]
        {
            {0,0,0,0,0,0,0}, /**< just for check,not to do */
            {0,0,1,0,0,0,0},
            {1,0,1,0,0,0,0},
            {0,1,1,1,0,0,0},
            {1,1,1,1,0,0,0},
            {1,1,1,1,1,0,0},
            {1,1,1,1,1,1,0},
            {1,1,1,1,1,1,1}
        };

    /// <summary>
    /// Stores the message in mSendHandCard for later use, then deals. On the first turn, watchers'
    /// cards are cleared first so they show no stale hand.
    /// </summary>
    private void ProcessSendHandCard(DominoProto.SC_SUBS_SEND_HAND_CARD sendHandCard)
    {
        StopPlayResult();
        ShowCutdownCountEvent(false);
        mSendHandCard = sendHandCard;
        if (sendHandCard.isFirstTurn)
        {
            for (int i = 0; i < mGame4PlayerArray.Length; i++)
            {
                if (mGame4PlayerArray[i].IsWatch())
                {
                    mGame4PlayerArray[i].ClearUIGame5PlayerPoker();
                }
            }
        }
        // The large time value makes the whole deal animate, with no cards skipped.
        OneTurnShowSendCardAnimation(sendHandCard.cardList, 5000000, sendHandCard.isFirstTurn);
        int myUserSeat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        // The local seat index is used as a list index, and the hand preview needs at least two
        // cards.
        if (myUserSeat >= 0 && sendHandCard.cardList != null && sendHandCard.cardList.Length > 1)
        {
            mGamePlayerList[myUserSeat].PreLookCardRefreshHaveType(mSendHandCard.cardList, false, 0f, false, -1);
        }

    }

    /// <summary>
    /// Removes the same five listeners that OnEnable adds. Without this, a later OnEnable would
    /// register each handler a second time, so each click would fire it twice.
    /// </summary>
    private void Unload()
    {
        mBackButton.onClick.RemoveListener(BackBtnHandler);
        mChatButton.onClick.RemoveListener(OnClickChat);
        mJackpotButton.onClick.RemoveListener(BackJackpotPageHandler);
        mHistoryButton.onClick.RemoveListener(OpenGame5HistoryHandler);
        mAddChipsButton.onClick.RemoveListener(BackTakeCoinPageHandler);
    }

    /// <summary>
    /// Registers the button handlers each time the object is enabled and resets the chip text and
    /// level to zero.
    /// </summary>
    private void OnEnable()
    {
        mBackButton.onClick.AddListener(BackBtnHandler);
        mChatButton.onClick.AddListener(OnClickChat);
        mJackpotButton.onClick.AddListener(BackJackpotPageHandler);
        mHistoryButton.onClick.AddListener(OpenGame5HistoryHandler);
        mAddChipsButton.onClick.AddListener(BackTakeCoinPageHandler);
        mGame4ChipsText.text = "0";
        curChipsLevel = 0;
    }
}
