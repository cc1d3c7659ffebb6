/*
 * Runs the table side of a round in a point-based card game. A game-start message resets the
 * table, cards are dealt in seat order beginning after the dealer, a status message shows other
 * players' cards without values, and pot comparison results are paid out to winners. The handlers
 * share state: mAllGameChip (the table total), mZhuangJiaChair (the dealer seat from the start
 * message), the side-pot roots mGame5AllinChipsRoot with their texts, and the seat list
 * mGamePlayerList. The dealing methods order seats from mZhuangJiaChair, which _ProcessGameStart
 * sets, and pot handlers add to or subtract from the mAllGameChip it zeroes. Number displays
 * animate with DOTween tweens that read back the shown text, and a coroutine drives a balance
 * counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using PointGame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class RootForPointGame : MonoBehaviour
{
    #region 网络消息

    /// <summary>
    /// Moves the PK marker and its optional text to the world position (and, for the marker, the
    /// scale) of the given seat's anchors, then hides both. seatIndex must be a valid index into
    /// mPkGoTf, and into mPkTxtTf when mTablePkTxt is set.
    /// </summary>
    private void _InitShowSetTablePKButton(int seatIndex)
    {
        mTablePKGo.transform.position = mPkGoTf[seatIndex].position;
        mTablePKGo.transform.localScale = mPkGoTf[seatIndex].localScale;
        if (mTablePkTxt != null)
        {
            mTablePkTxt.transform.position = mPkTxtTf[seatIndex].position;
        }
        
        mTablePKGo.SetActive(false);
        if (mTablePkTxt != null)
        {
            mTablePkTxt.SetActive(false);
        }
    }


    /// <summary>
    /// A negative seat index from GetMySeatIndex means the local user holds no seat, so the jackpot
    /// buy and chat buttons are hidden; any seat shows both.
    /// </summary>
    private void _OnGame4BuyJackpotClick()
    {
        int pos = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (pos < 0)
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
    /// Each later check overwrites the earlier text, so all-in beats call and call beats check.
    /// Example: bShowCheck true, callValue 200, iAllInVal 0 gives the call text formatted with 200.
    /// With none of them set the result is string.Empty.
    /// </summary>
    private string _NoticeBack(DominoProto.SC_SUBS_NOTICE_BET notice)
    {
        var bShowCheck = notice.bShowCheck;
        var callValue = notice.callValue;
        var iAllInVal = notice.iAllInVal;
        string noticeBet = string.Empty;
        if (bShowCheck)
        {
            noticeBet = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_2);
        }

        if (callValue > 0)
        {
            noticeBet = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_1), callValue);
        }

        if (iAllInVal > 0)
        {
            noticeBet = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_0), iAllInVal);
        }

        return noticeBet;
    }

    /// <summary>
    /// Counts numText from the number it shows now up to toAllNum over time seconds. Example: text
    /// "1,200" and toAllNum 3000 counts 1200 to 3000. The tween is kept in mTablePotChange so a new
    /// game start can finish it, and callBack runs when it completes.
    /// </summary>
    public void TweenNumberText(long toAllNum, Text numText, bool playSound, bool jump, Action callBack = null, float time = 0.5f)
    {
        long curStart = 0;
        // The localized all-in label is not a number, so in that case counting starts from 0.
        if (numText.text != Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN))
        {
            // Commas are stripped before parsing; any other non-digit text makes long.Parse throw.
            curStart = long.Parse(numText.text.Replace(",", string.Empty));
        }

        mTablePotChange = DOTween.To(x =>
        {
            // Each tween step's float is truncated to a whole number and shown with grouping
            // separators by CoinFormat.Grouped.
            numText.text = CoinFormat.Grouped(long.Parse(((int) x).ToString()));
        }, curStart, toAllNum, time).OnComplete(delegate
        {
            if (callBack != null)
            {
                callBack();
            }
        });
    }

    #endregion

    #region 游戏流程

    /// <summary>
    /// Resets the table for a new round and applies the server's start snapshot. It clears bars,
    /// timers and 3D state, stores the dealer seat, and zeroes pot displays and side-pot chip
    /// stacks. It then walks playerIdList several times: marking seats as playing and restoring the
    /// local player's coins and jackpot purchase, replaying bets of type 7, syncing stacks, and
    /// unfolding cards. Last, the dealer seat plays its turn animation toward a card send point and
    /// the dealer icon moves.
    /// </summary>
    private void _ProcessGameStart(DominoProto.SC_SUBS_GAME_START gameStart)
    {
        if (mUserBar != null)
        {
            mUserBar.PlayCloseShow();
        }

        if (mTurnBar != null)
        {
            mTurnBar.HideTurnBar();
        }

        oly();
        AddMoveHistory(string.Empty);
        mIsStartPlayResult = false;
        // mZhuangJiaChair decides where dealing starts in ResetHandCard and HandleGameStart, and
        // is what IsLoginRole compares against.
        mZhuangJiaChair = gameStart.button;
        Debug.Log("========================ProcessGameStart============================");

        SetInteractable(mAddChipsButton, false);
        mGameResultControl.Stop();
        m_3DController.StopWaitBar();
        m_3DController.m_RestoreValueForGameThirdQZ(true);
        m_3DController.m_RotationAllToFront();
        mPreSelectIndex = 0;
        one();
        mIsGameStart = true;
        // The label text is always built, but the label is hidden when the id is zero or negative.
        mRoomUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + gameStart.gameUniqueId;
        if (gameStart.gameUniqueId <= 0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }

        if (mGame4CutdownRoot != null)
        {
            _SetGameStart(true);
        }

        if (mGame4ChipsText != null)
        {
            mGame4ChipsText.text = "0";
        }

        // Kill(true) completes the running number tween first, so its final value and callback
        // land before the displays below are reset, not after.
        if (mTablePotChange != null)
        {
            mTablePotChange.Kill(true);
        }

        if (mTableJackPotText != null)
        {
            mTableJackPotText.text = "000000000";
        }

        // Each visible side-pot root has its base chip sprite reset and chip images (1) to (7)
        // hidden before the root is hidden. Texts reset to "0" even for roots already hidden.
        // mGame5AllinChipsText needs at least as many entries as mGame5AllinChipsRoot.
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

        // Later pot-list updates measure added chips as the difference from mAllGameChip, so it
        // must start from zero here.
        mAllGameChip = 0;
        curChipsLevel = 0;
        onk(mGame4ChipsText);
        m_3DController.Sync_deskchips(mAllGameChip);
        mLastTurnBuyJackPotValue.gameObject.SetActive(false);
        HandleStartGame(gameStart.gameUniqueId);
        int seat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }

        // charId is used directly as an index into mGamePlayerList, so a seat's list index and its
        // charId are the same number here.
        for (int i = 0; i < gameStart.playerIdList.Length; i++)
        {
            mGamePlayerList[gameStart.playerIdList[i].charId].SetPlaying(true);
            if (seat == gameStart.playerIdList[i].charId)
            {
                Singleton<LoginManager>.GetInstance().SetAllCoin(gameStart.playerIdList[i].allPacketJetton);
                Debug.LogError("myJackPot:" + gameStart.playerIdList[i].lastTurnBuyJackpot + ":" + gameStart.playerIdList[i].thisTurnBuyJackpot);
                // Last round's jackpot purchase appears as a label; a purchase already made this
                // round preselects that choice on the buy button.
                if (gameStart.playerIdList[i].lastTurnBuyJackpot > 0)
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                    mLastTurnBuyJackPotValue.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) + gameStart.playerIdList[i].lastTurnBuyJackpot;
                }
                else
                {
                    mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                }

                if (gameStart.playerIdList[i].thisTurnBuyJackpot > 0)
                {
                    mGame4BuyJackpot.SetChoiceBtn(gameStart.playerIdList[i].thisTurnBuyJackpot);
                }
            }
        }

        // One SC_SUBS_SEND_BET object is refilled for each player whose betType is 7, so
        // ProcessSendBet runs once per such player with that player's values. resultId flips from
        // 0 to 1 after the first, so only one bet-history entry is added.
        DominoProto.SC_SUBS_SEND_BET betData = new DominoProto.SC_SUBS_SEND_BET();
        int seatIndex = 0;
        int resultId = 0;
        for (; seatIndex < gameStart.playerIdList.Length; seatIndex++)
        {
            m_3DController.SyncPlayerStack(gameStart.playerIdList[seatIndex].charId, gameStart.playerIdList[seatIndex].totalJetton);
            if (gameStart.playerIdList[seatIndex].betType == 7)
            {
                betData.betType = 7;
                betData.betCount = gameStart.playerIdList[seatIndex].iTurnJetton;
                betData.totalJetton = gameStart.playerIdList[seatIndex].totalJetton;
                betData.iCharId = gameStart.playerIdList[seatIndex].charId;
                betData.allPacketJetton = gameStart.playerIdList[seatIndex].allPacketJetton;
                ProcessSendBet(betData, false);
                if (resultId == 0)
                {
                    AddBetHistory(string.Empty, betData.betType, betData.betCount);
                    resultId = 1;
                }
            }
        }

        // This pass runs after the replayed bets, so each seat ends holding the totalJetton value
        // from the start message.
        for (int i = 0; i < gameStart.playerIdList.Length; i++)
        {
            mGamePlayerList[gameStart.playerIdList[i].charId].SetCurrentChips(gameStart.playerIdList[i].totalJetton, false);
            m_3DController.SyncPlayerStack(gameStart.playerIdList[i].charId, gameStart.playerIdList[i].totalJetton);
        }

        for (int i = 0; i < gameStart.playerIdList.Length; i++)
        {
            mGamePlayerList[gameStart.playerIdList[i].charId].GetComponent<UIPointPlayer>().SetFoldCard(false);
        }

        print("-----------D切换位置开始-----------");
        // bNotzero becomes the first seat index whose GetSendCardPoint is non-null, with baoCardTf
        // holding that transform; -1 means no seat had one. The search stops at the first hit.
        int bNotzero = -1;
        Transform baoCardTf = null;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            baoCardTf = mGamePlayerList[i].GetSendCardPoint();
            if (baoCardTf != null)
            {
                bNotzero = i;
                break;
            }
        }

        // Turn animations are switched off on every seat before the dealer seat's starts. When it
        // completes, OnChangeLocationTweenComplete is called.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ShowPlayerTurnAni(false, null);
        }

        if (bNotzero >= 0)
        {
            mGamePlayerList[gameStart.button].ShowPlayerTurnAni(true, baoCardTf).OnComplete(OnChangeLocationTweenComplete);
        }
        else
        {
            mGamePlayerList[gameStart.button].ShowPlayerTurnAni(true, null).OnComplete(OnChangeLocationTweenComplete);
        }

        m_3DController.MoveDealerIcon(gameStart.button, true);
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_START));
    }

    /// <summary>
    /// For every other seat that is playing and whose betType is not 1, the 3D controller shows
    /// hand cards with no card values. Statuses 2 and 3 show 3 cards, statuses 4 and 9 show 4. The
    /// local seat and any other status value are left as they are.
    /// </summary>
    private void _ProcessGameStatus(DominoProto.SC_SUBS_GAME_STATUS gameStatus)
    {
        int seat = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        for (int i = 0; i < gameStatus.chairStatusList.Length; i++)
        {
            if (gameStatus.chairStatusList[i].charId != seat && gameStatus.chairStatusList[i].isPlaying && gameStatus.chairStatusList[i].betType != 1)
            {
                if (gameStatus.gamePlayingStatus == 2)
                {
                    m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, null, 3);
                }
                else if (gameStatus.gamePlayingStatus == 3)
                {
                    m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, null, 3);
                }
                else if (gameStatus.gamePlayingStatus == 4)
                {
                    m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, null, 4);
                }
                else if (gameStatus.gamePlayingStatus == 9)
                {
                    m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, null, 4);
                }
            }
        }
    }

    /// <summary>
    /// Builds the deal order from the seat after the dealer to the end, then wraps from seat 0 to
    /// the dealer, keeping only occupied, non-watching seats. Example: dealer 2 of 5 seats gives 3,
    /// 4, 0, 1, 2. resetTime is divided by 250 with integer division into totalShowTime.
    /// </summary>
    private void ResetHandCard(int[] cards, int resetTime, bool isHuanPai)
    {
        int totalShowTime = resetTime / 250;
        List<int> roleList = new List<int>();
        for (int i = mZhuangJiaChair + 1; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsWatch())
            {
                roleList.Add(mGamePlayerList[i].GetCharId());
            }
        }

        for (int i = 0; i < mZhuangJiaChair + 1; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsWatch())
            {
                roleList.Add(mGamePlayerList[i].GetCharId());
            }
        }

        int totalCard = 0;
        int startCard = 0;
        int cardCount = 3;

        // Without isHuanPai one card per player is dealt, starting at card index 3. With it, three
        // cards per player start at index 0. The counters mCountAllTime and mCountSubTime are
        // reset differently for each case.
        if (!isHuanPai)
        {
            totalCard = roleList.Count;
            startCard = 3;
            cardCount = 1;
            mCountAllTime = mCountTableTime;
            mCountSubTime = 0;
        }
        else
        {
            totalCard = roleList.Count * 3;
            startCard = 0;
            cardCount = 3;
            mCountAllTime = 0;
            mCountSubTime = 0;
        }

        // mCheckCardEndTime is an absolute deadline on realtimeSinceStartup. Example: resetTime
        // 1000 gives totalShowTime 4, so the deadline is 1 + 0.5 + mCountTableTime seconds from
        // now. With isHuanPai it is set to -1 instead.
        mCheckCardEndTime = (totalShowTime / 4f) + 0.5f + mCountTableTime + Time.realtimeSinceStartup;
        if (isHuanPai)
        {
            mCheckCardEndTime = -1;
        }

        // Example: 4 players, isHuanPai false, resetTime 1000 gives 4 cards minus 4, so
        // totalSendTime is 0.
        int totalSendTime = totalCard - totalShowTime;
        m_3DController.DealCards(roleList.ToArray(), cards, startCard, cardCount, totalSendTime, isHuanPai);
    }

    #endregion

    #region get/set

    public static RootForPointGame GetInstance()
    {
        return _instance;
    }

    #endregion

    #region sprite

    /// <summary>
    /// Caps level at 5 and uses it as a 1-based index into mChipsImage. A null slot falls back to
    /// the first sprite. Example: level 7 returns mChipsImage[4]. Level must be at least 1, since 0
    /// would index -1.
    /// </summary>
    public Sprite GetChipsSprite(int level)
    {
        level = level > 5 ? 5 : level;
        return mChipsImage[level - 1] ?? mChipsImage[0];
    }

    #endregion

    /// <summary>
    /// Deals hand cards from a server message in the same seat order as ResetHandCard. The first
    /// turn deals cards 0 to 2 and calls _SetGameStart(false); later turns deal only the card at
    /// index 3. The message is kept in mSendHandCard.
    /// </summary>
    private void HandleGameStart(DominoProto.SC_SUBS_SEND_HAND_CARD handCard)
    {
        one();
        if (handCard.isFirstTurn)
        {
            _SetGameStart(false);
        }

        mSendHandCard = handCard;
        List<int> roleList = new List<int>();
        for (int i = mZhuangJiaChair + 1; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsWatch())
            {
                roleList.Add(mGamePlayerList[i].GetCharId());
            }
        }

        for (int i = 0; i < mZhuangJiaChair + 1; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsWatch())
            {
                roleList.Add(mGamePlayerList[i].GetCharId());
            }
        }

        int startCard = 0;
        int cardCount = 4;
        if (handCard.isFirstTurn)
        {
            startCard = 0;
            cardCount = 3;
        }
        else
        {
            startCard = 3;
            cardCount = 1;
        }

        m_3DController.DealCards(roleList.ToArray(), handCard.cardList, startCard, cardCount, 0, handCard.isFirstTurn);
    }

    /// <summary>
    /// Plays the click sound and restarts the button's animation from its first frame. It then
    /// spawns the back page prefab and shows it if it carries UIPointBackPage.
    /// </summary>
    private void HandleClickReadmeButton()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mBackAnimator != null)
        {
            mBackAnimator.Play("ui_quan", 0, 0);
        }

        GameObject obj = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGamePagePrefab);
        if (obj != null)
        {
            UIPointBackPage page = obj.GetComponent<UIPointBackPage>();
            if (page != null)
            {
                page.Show();
            }
        }
    }

    public int GetPreSelect()
    {
        return mPreSelectIndex;
    }

    private static void OnGame4BuyJackpotClick()
    {
    }


    /// <summary>
    /// Same placement as _InitShowSetTablePKButton: it moves the marker and text to the given
    /// seat's anchors, then hides both.
    /// </summary>
    private void _ResetTablePKButton(int seatIndex)
    {
        mTablePKGo.transform.position = mPkGoTf[seatIndex].position;
        mTablePKGo.transform.localScale = mPkGoTf[seatIndex].localScale;
        if (mTablePkTxt != null)
        {
            mTablePkTxt.transform.position = mPkTxtTf[seatIndex].position;
        }
        
        mTablePKGo.SetActive(false);
        if (mTablePkTxt != null)
        {
            mTablePkTxt.SetActive(false);
        }
    }

    /// <summary>
    /// True only when charId is non-negative and equals the dealer seat stored at game start.
    /// </summary>
    public bool IsLoginRole(int charId)
    {
        if (charId < 0)
        {
            return false;
        }

        int mySeat = charId;
        if (mySeat == mZhuangJiaChair)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A matching charId counts only when that seat also has a non-empty GetID, so empty seats
    /// never match. False for negative ids or a null list.
    /// </summary>
    public bool IsTheGamePlayer(int playerid)
    {
        if (playerid < 0)
        {
            return false;
        }

        if (mGamePlayerList == null)
        {
            return false;
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].GetCharId() == playerid && !string.IsNullOrEmpty(mGamePlayerList[i].GetID()))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Characters are reversed so index 0 is the least significant digit. Slots beyond the number's
    /// length show "0". Example: "305" fills slots 5, 0, 3, then zeros. Without showJump the texts
    /// are set directly.
    /// </summary>
    private void SetMyChipsCount(char[] t, bool showJump)
    {
        char[] arrReverse = new char[t.Length];
        t.CopyTo(arrReverse, 0);
        Array.Reverse(arrReverse);
        string result = new string(arrReverse);
        if (!showJump)
        {
            for (int i = 0; i < mCenterText.Count; i++)
            {
                if (i < result.Count())
                {
                    mCenterText[i].text = result[i] + string.Empty;
                }
                else
                {
                    mCenterText[i].text = "0";
                }
            }
        }
        else
        {
            // Running jump tweens are completed and removed first, so every text starts from a
            // settled position.
            while (mJumpTweenerLst.Count > 0)
            {
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }

            // Each new digit goes into the spare text in mOtherText, placed one text-height above
            // when mJumpSpeed is positive and below otherwise. Only changed digits move: the
            // visible text slides out the opposite way while the spare slides to 0, delayed by
            // mJumpDelay times the slot index. The two then swap, so mCenterText always holds the
            // visible digit.
            float h = mCenterText[0].rectTransform.sizeDelta.y;
            for (int i = 0; i < mCenterText.Count; i++)
            {
                if (i < result.Count())
                {
                    mOtherText[i].text = result[i] + string.Empty;
                }
                else
                {
                    mOtherText[i].text = "0";
                }

                mCenterText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, 0f);
                mOtherText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * h);

                if (mCenterText[i].text != mOtherText[i].text)
                {
                    CreateJumpTween(mCenterText[i], (mJumpSpeed > 0 ? -1 : 1) * h, mJumpDelay * i);
                    CreateJumpTween(mOtherText[i], 0f, mJumpDelay * i);
                    Text temp = mCenterText[i];
                    mCenterText[i] = mOtherText[i];
                    mOtherText[i] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Same priority as _NoticeBack: all-in text over call text over check text, and string.Empty
    /// when none apply.
    /// </summary>
    private string _GetNoticeBetText(DominoProto.SC_SUBS_NOTICE_BET notice)
    {
        var bShowCheck = notice.bShowCheck;
        var callValue = notice.callValue;
        var iAllInVal = notice.iAllInVal;
        string noticeBet = string.Empty;
        if (bShowCheck)
        {
            noticeBet = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_2);
        }

        if (callValue > 0)
        {
            noticeBet = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_1), callValue);
        }

        if (iAllInVal > 0)
        {
            noticeBet = string.Format(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_0), iAllInVal);
        }

        return noticeBet;
    }

    /// <summary>
    /// Pays out one pot comparison. It logs the data, then clears balance effects and end info on
    /// every seat. Each compared player found in a seat gets the jackpot ranking, has winJetton
    /// taken from mAllGameChip, and receives chips flown from the pool while the table total tweens
    /// down. A jackpot also clears the side-pot stacks. Then the players reveal cards with the key
    /// cards.
    /// </summary>
    private void HandleGamePkResult(DominoProto.PotCmpRes potCmpRes, float handleTime, bool isJackPot)
    {
        if (potCmpRes == null)
        {
            Debug.LogError("3.后台数据错误！！！");
        }

        DominoProto.CmpPlayer[] cmpPlayerList = potCmpRes.CmpPlayerList;
        if (cmpPlayerList == null)
        {
            Debug.LogError("4.后台数据错误！！！");
        }

        Debug.LogError("cmpPlayerList:" + cmpPlayerList.Length + ":" + potCmpRes.winNoticeType + ":" + potCmpRes.WinnerList.Length);
        for (int i = 0; i < cmpPlayerList.Length; i++)
        {
            Debug.LogError("cmp:" + i + ":" + cmpPlayerList[i].CharId + ":" + cmpPlayerList[i].winJetton + ":" + cmpPlayerList[i].cardList.Length + ":" + potCmpRes.ShowKeyCard.Length);
            for (int j = 0; j < cmpPlayerList[i].cardList.Length; j++)
            {
                Debug.LogError("cmpIn:" + i + ":" + j + ":" + cmpPlayerList[i].cardList[j] + ":" + cmpPlayerList[i].cardType);
            }
        }

        for (int i = 0; i < potCmpRes.ShowKeyCard.Length; i++)
        {
            Debug.LogError("keyCard:" + i + ":" + potCmpRes.ShowKeyCard[i]);
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            m_3DController.StopBalanceEffect(i);
            mGamePlayerList[i].ClearEndInfo();
        }

        UIPointPlayer firstWinPlayerUI = null;
        for (int i = 0; i < cmpPlayerList.Length; i++)
        {
            firstWinPlayerUI = FindPlayer(cmpPlayerList[i].playerid);
            if (firstWinPlayerUI != null)
            {
                firstWinPlayerUI.RankJackpotResult(potCmpRes);
                long winChip = cmpPlayerList[i].winJetton;
                long chip = cmpPlayerList[i].totalJetton;
                // Clamped at zero. Example: table 1000, winners taking 600 and 500 gives 400, then
                // -100, shown as 0.
                mAllGameChip -= winChip;
                if (mAllGameChip < 0)
                {
                    mAllGameChip = 0;
                }

                TweenNumberText(mAllGameChip, mTableJackPotText, true, false);
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GET_CHIPS));
                m_3DController.CollectPoolToPlayer(firstWinPlayerUI.GetCharId(), winChip, chip, cmpPlayerList[i].feeJetton, true);
            }
        }

        if (isJackPot && mGame5AllinChipsRoot != null)
        {
            for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
            {
                if (mGame5AllinChipsRoot[i] != null && mGame5AllinChipsRoot[i].activeSelf)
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

                if (mGame5AllinChipsText[i] != null)
                {
                    mGame5AllinChipsText[i].text = "0";
                }
            }
        }

        // A single compared player whose round ended directly shows no cards.
        if (cmpPlayerList.Length == 1 && cmpPlayerList[0].directOver)
        {
            return;
        }

        // End info is cleared on every seat again right before cards are revealed.
        int[] keyCard = potCmpRes.ShowKeyCard;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearEndInfo();
        }

        for (int i = 0; i < cmpPlayerList.Length; i++)
        {
            firstWinPlayerUI = FindPlayer(cmpPlayerList[i].playerid);
            if (firstWinPlayerUI != null)
            {
                firstWinPlayerUI.SendCards(cmpPlayerList[i], keyCard);
            }
        }
    }

    /// <summary>
    /// Finds the first inactive side-pot root; returns null when all are active. With needAdd false
    /// it returns the text before that slot (the last active one), or the text at index 0 when slot
    /// 0 is the inactive one. With needAdd true it activates the slot, increments mCurChipsCount,
    /// hides its chip images and flattens its y scale to 0. Example: roots 0 and 1 active gives
    /// text 1 or a newly activated text 2.
    /// </summary>
    public Text GetEmptyChouMa(bool needAdd = false)
    {
        for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
        {
            if (!mGame5AllinChipsRoot[i].activeSelf)
            {
                if (!needAdd)
                {
                    if (i == 0)
                    {
                        i++;
                    }

                    return mGame5AllinChipsText[i - 1];
                }

                mCurChipsCount++;
                mGame5AllinChipsRoot[i].SetActive(true);
                mGame5AllinChipsRoot[i].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                mGame5AllinChipsRoot[i].transform.Find("Chips").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (1)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (2)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (3)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (4)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (5)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (6)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].transform.Find("Chips (7)").gameObject.SetActive(false);
                mGame5AllinChipsRoot[i].GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);
                return mGame5AllinChipsText[i];
            }
        }

        return null;
    }


    /// <summary>
    /// Plays the click sound and button animation, then opens the chat page filled from moveHistory
    /// and mChatPageIsChat.
    /// </summary>
    private void HandleClickChat()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mChatAnimator != null)
        {
            mChatAnimator.Play("ui_quan", 0, 0);
        }

        GameObject obj = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance().PointGameChatPagePrefab);
        if (obj != null)
        {
            UIPointChatPage page = obj.GetComponent<UIPointChatPage>();
            if (page != null)
            {
                page.UpdateHelpString(moveHistory, mChatPageIsChat);
            }
        }
    }

    /// <summary>
    /// A zero or negative difference sets mJumpSpeed to -1. Stopping any earlier coroutine before
    /// starting UpdateBlance keeps one counter running toward mToJumpValue.
    /// </summary>
    public void CountBalanceNumber(long curNum)
    {
        mToJumpValue = curNum;
        long temp = mToJumpValue - mCurJumpValue;
        mJumpSpeed = temp > 0 ? 1 : -1;
        if (mJumpCor != null)
        {
            StopCoroutine(mJumpCor);
        }

        mJumpCor = StartCoroutine(UpdateBlance());
    }

    /// <summary>
    /// First-turn pot update. Every pot except the last is a fixed side pot: if its shown number
    /// parses and differs from the server's, its chips and number animate to the new value. Each is
    /// then synced to the 3D pool. The new table total is the sum of potList. Example: mAllGameChip
    /// 500 and potList {300, 400} gives 700, so oriChips is 200. Last, the balance counter moves to
    /// the account's coin value.
    /// </summary>
    private void HanleFirstTurnPotListEvent(DominoProto.SC_SUBS_UPDATE_POTLIST potListData)
    {
        // An empty potShow would make fixLastPot -1, so the update stops here.
        if (potListData.potShow.Length <= 0)
        {
            Debug.LogError("error pot list from server !");
            return;
        }

        one();
        int fixLastPot = potListData.potShow.Length - 1;
        for (int i = 0; i < fixLastPot; i++)
        {
            int c = 0;
            // If the text fails to parse, the animation is skipped but the 3D pool value is still
            // set.
            if (int.TryParse(mGame5AllinChipsText[i].text.Replace(",", string.Empty), out c) && c != potListData.potShow[i])
            {
                SetSoloChipsAni(potListData.potShow[i], mGame5AllinChipsRoot[i], false, 0f, false);
                TweenNumberText(potListData.potShow[i], mGame5AllinChipsText[i], false, true);
            }

            m_3DController.SetPoolChips(i, potListData.potShow[i]);
        }

        long realCount = 0;
        for (int i = 0; i < potListData.potList.Length; i++)
        {
            realCount += potListData.potList[i];
        }

        long oriChips = realCount - mAllGameChip;
        mAllGameChip = realCount;
        Text midText = null;
        // Only a nonzero change claims a new side-pot slot and plays the add-chips sound; with
        // zero the call only looks up a slot.
        midText = GetEmptyChouMa(oriChips != 0);
        if (oriChips != 0)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].AniClearChip();
        }

        // Seat chips are cleared first, then all chips fly into the last pot. When that finishes
        // the table total tweens to mAllGameChip, and oly runs only when nothing was added.
        m_3DController.FlyAllChipsToPool(fixLastPot, potListData.potShow[fixLastPot], true, () =>
        {
            TweenNumberText(mAllGameChip, mTableJackPotText, true, false);
            if (oriChips <= 0)
            {
               oly();
            }
        });
        CountBalanceNumber(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin);
    }

    /// <summary>
    /// cmd and obj are ignored; every event refreshes the whole room info.
    /// </summary>
    private void HandleUpdateRoomDataEvent(int cmd, object obj)
    {
        Debug.Log("==========HandleUpdateRoomDataEvent=========");
        RefreshRoomInfo();
    }

    /// <summary>
    /// PageManager.bas runs for any result. Only OK leaves for the lobby: it records the enter
    /// state on GameManager with the game id, then sends CS_CMD_ROOM_BACKLOBBY with cmd 32 as JSON.
    /// </summary>
    private void HandleClickBack(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
        if (result == MessageBoxResult.OK)
        {
            Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_DominoPage);
            Singleton<GameManager>.GetInstance().bfm(mGameID);
            PageManager.bax(PageManager.sn, false);
            string pack = UnityEngine.JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY() {cmd = 32});
            NetWorkManager.Send(pack, false);
        }
    }


    /// <summary>
    /// False when the logged-in account's id is in the room member list; true otherwise, including
    /// when account info or the room body is null.
    /// </summary>
    private bool CheckHasTableOtherPlayer()
    {
        bool isNeedBack = true;
        ClientProto.AccountBaseInfo accountInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        ClientProto.SC_CMD_ROOM_ENTER_body body = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        if (accountInfo != null && body != null)
        {
            string roleId = accountInfo.id;
            for (int i = 0; i < body.memberlist.Length; i++)
            {
                ClientProto.RoomMember roleInfo = body.memberlist[i];
                if (roleInfo.id == roleId)
                {
                    isNeedBack = false;
                    break;
                }
            }
        }

        return isNeedBack;
    }

    /// <summary>
    /// Handles one pot result with a handle time of 4, then records a history line from the first
    /// compared player. It uses label 74 for a normal pot and 75 for the jackpot, so CmpPlayerList
    /// needs at least one entry.
    /// </summary>
    public void GamePkResult1(DominoProto.PotCmpRes potCmpRes, bool isJackPot)
    {
        HandleGamePkResult(potCmpRes, 4f, isJackPot);
        var bgLabel = !isJackPot ? 74 : 75;
        AddMoveHistoryRemoveOneOPEN(potCmpRes.CmpPlayerList[0].nickName, bgLabel, potCmpRes.CmpPlayerList[0].winJetton, potCmpRes.CmpPlayerList[0].feeJetton, potCmpRes.CmpPlayerList[0].cardType, potCmpRes.CmpPlayerList[0].cardList);
    }

    public void SetPreSelect(int select)
    {
        mPreSelectIndex = select;
    }

    /// <summary>
    /// Puts the game number in place of MOVEHIS_KEY_GAMENUM in the localized template and ends the
    /// line with a newline before adding it to the history.
    /// </summary>
    private void HandleStartGame(int gameCount)
    {
        string strRecord = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_GAME_START);
        strRecord = strRecord.Replace(MOVEHIS_KEY_GAMENUM, gameCount.ToString());
        strRecord += "\n";
        AddMoveHistory(strRecord);
    }
}
