/*
 * Settles a finished pot on the table UI and hosts the table's button handlers and small animation
 * routines. SC_SUBS_POT_CARDS takes the server's comparison result, resets every seat, subtracts
 * each winner's payout from the table pot, shrinks or hides the all-in chip stacks from the last
 * slot backwards, and then shows the compared cards unless the hand ended directly. The other
 * handlers open pages through PageManager and pass them cached room or account data. State shared
 * across these methods includes mGamePlayerList, the mAllGameChip pot total, the parallel
 * mGame5AllinChipsRoot and mGame5AllinChipsText arrays, and the coroutine handles mCheckCardCor,
 * xipaiCoroutine and pkCoroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System;
using Spine.Unity;
using Game5;

public partial class UIGame5Root : MonoBehaviour {

    /// <summary>
    /// Applies one pot result in two passes over CmpPlayerList: payouts and chip stacks first, then
    /// card reveal. havecards also clears every remaining all-in stack after the payouts.
    /// </summary>
    private void SC_SUBS_POT_CARDS(DominoProto.PotCmpRes res, float cardsDelay, bool havecards)
    {
        // A null result or a null comparison list only logs an error and leaves the table
        // untouched.
        if (res == null)
        {
            Debug.LogError("3.后台数据错误！！！");
            return;
        }

        DominoProto.CmpPlayer[] cmp = res.CmpPlayerList;
        if (cmp == null)
        {
            Debug.LogError("4.后台数据错误！！！");
            return;
        }

        Debug.LogError("cmpPlayerList:" + cmp.Length + ":" + res.winNoticeType + ":" + res.WinnerList.Length);

        for (int w = 0; w < cmp.Length; ++w)
        {
            Debug.LogError("cmp:" + w + ":" + cmp[w].CharId + ":" + cmp[w].winJetton + ":" + cmp[w].cardList.Length + ":" + res.ShowKeyCard.Length);
            for (int h = 0; h < cmp[w].cardList.Length; ++h)
            {
                Debug.LogError("cmpIn:" + w + ":" + h + ":" + cmp[w].cardList[h] + ":" + cmp[w].cardType);
            }
        }

        for (int w = 0; w < res.ShowKeyCard.Length; ++w)
        {
            Debug.LogError("keyCard:" + w + ":" + res.ShowKeyCard[w]);
        }

        // Every seat is processed here, including seats with no entry in the comparison list,
        // before any payout is applied.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].FlodRoundTotalWinChip();
            mGamePlayerList[i].ClearEndInfo();
        }

        UIGame5Player player = null;
        for (int i = 0; i < cmp.Length; i++)
        {
            // Entries whose playerid matches no seat are skipped, so their winJetton is not taken
            // off the pot either.
            player = GetGamePlayerByUUID(cmp[i].playerid);
            if (player == null)
            {
                continue;
            }
            player.RefreshPotCompare(res);
            long chipsOnce = cmp[i].winJetton;
            long getTurn = cmp[i].totalJetton;

            //游戏奖池减去赢得筹码
            mAllGameChip -= chipsOnce;
            // The pot total is clamped at zero, so payouts larger than the shown pot cannot
            // display a negative value.
            if (mAllGameChip < 0)
            {
                mAllGameChip = 0;
            }
            GameCurChangeNumFunc(mAllGameChip, mTableJackPotText, true, false);

            #region Game5 All in 推翻筹码逻辑
            long winChipsCopy = chipsOnce;
            print("------------------cur zhixing -------------------");

            // Takes the payout off the all-in stacks starting at the last slot and stops once it
            // is used up. Only slots that are active and at scale (1,1,1) count, so a stack still
            // scaling in is skipped. Example: slots [500, 300] with a win of 600. Slot 1 (300) is
            // hidden and 300 is left; slot 0 (500) animates down to 200 and the remainder becomes
            // -200, which ends the loop.
            for (int k = mGame5AllinChipsText.Length - 1; k >= 0 && winChipsCopy > 0; k--)
            {
                if (mGame5AllinChipsRoot[k].gameObject.activeSelf
                    && mGame5AllinChipsRoot[k].GetComponent<RectTransform>().localScale == new Vector3(1, 1, 1))
                {
                    long currentChip = 0;
                    // The label text is parsed after its thousands commas are removed. A label
                    // that does not parse is skipped and does not reduce the remainder.
                    if (long.TryParse(mGame5AllinChipsText[k].text.Replace(",", string.Empty), out currentChip))
                    {
                        if (currentChip <= winChipsCopy)
                        {
                            winChipsCopy -= currentChip;
                            mGame5AllinChipsRoot[k].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
                            mGame5AllinChipsRoot[k].transform.Find("Chips").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (1)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (2)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (3)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (4)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (5)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (6)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].transform.Find("Chips (7)").gameObject.SetActive(false);
                            mGame5AllinChipsRoot[k].SetActive(false);
                        }
                        else
                        {
                            // A for-loop variable is shared by every iteration, so the callback
                            // gets its own copy to refresh the slot it was created for, not the
                            // final k.
                            var index = k;
                            //缩放
                            PlayAllinChip(currentChip - winChipsCopy
                                , mGame5AllinChipsRoot[k], false, 0.1f, true);

                            //数值减少时间必须和筹码消失时间一致
                            GameCurChangeNumFunc(currentChip - winChipsCopy,
                                mGame5AllinChipsText[k], false, true, () => { RefreshGame5AllInRoot(mGame5AllinChipsText[index]); });
                            // This can take the remainder below zero, which is what ends the loop
                            // after a partial stack.
                            winChipsCopy -= currentChip;
                        }
                    }
                }
            }
            #endregion

            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GET_CHIPS));//收筹码
            player.RefreshResultChip(chipsOnce, getTurn, cmp[i].feeJetton);
        }

        // Indexes mGame5AllinChipsText with the root array's bounds, so the two arrays are
        // expected to have matching lengths.
        if (havecards && mGame5AllinChipsRoot != null)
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

        // A single entry flagged directOver ends the method before any cards are revealed.
        if (cmp.Length == 1 && cmp[0].directOver)
        {
            return;
        }


        // Seats are cleared again so the reveal starts from empty end info, and then each matched
        // player receives its entry plus the shared key-card array.
        int[] paiType = res.ShowKeyCard;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearEndInfo();
        }
        for (int i = 0; i < cmp.Length; i++)
        {
            player = GetGamePlayerByUUID(cmp[i].playerid);
            if (player == null)
            {
                continue;
            }
            player.RefreshComparePokerOptimization(cmp[i], paiType);
        }
    }

    #region 游戏结果

    /// <summary>
    /// Reveals the local player's cards. With four or more key cards it waits one frame and reveals
    /// them all at once; otherwise it reveals one more card at each interval. Example: 3 cards over
    /// 1.5 s calls SetPlayerFold with 1, 2 and 3, at 0.5 s apart.
    /// </summary>
    IEnumerator CompleteFlipCards(int[] paiType, float checkCardTime)
    {
        if (paiType.Length >= 4)
        {
            yield return null;
            mCheckCardCor = null;
            int index = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
            // Acts only when the local player has a seat, has not folded and is still playing. The
            // seat is checked again on every step because it can change while the coroutine waits.
            if (index >= 0 && !mGamePlayerList[index].transform.GetComponent<UIGame5Player>().IsPlayerFold
                && mGamePlayerList[index].transform.GetComponent<UIGame5Player>().IsPlaying())
            {
                mGamePlayerList[index].SetPlayerFold(0, paiType.Length);
            }
        }
        else
        {
            for (int i = 1; i <= paiType.Length; i++)
            {
                yield return new WaitForSeconds(checkCardTime / paiType.Length);
                mCheckCardCor = null;
                int index = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
                if (index >= 0 && !mGamePlayerList[index].transform.GetComponent<UIGame5Player>().IsPlayerFold
                    && mGamePlayerList[index].transform.GetComponent<UIGame5Player>().IsPlaying())
                {
                    mGamePlayerList[index].SetPlayerFold(0, i);
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Plays the click sound, restarts the button's "ui_quan" animation from time zero, and opens
    /// the page. Every UIGame5BackPage under that page then refreshes its data.
    /// </summary>
    private void BackBtnHandler()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));//按钮点击音效
        if (mBackAnimator != null)
            mBackAnimator.Play("ui_quan", 0, 0);

        var page = PageManager.bax(PageManager.uyd(), false);
        if (page != null)
        {
            var ugbps = page.GetComponentsInChildren<UIGame5BackPage>();
            if (ugbps != null)
            {
                foreach (var elem in ugbps)
                {
                    elem.UpdateData();
                }
            }
        }


    }

    /// <summary>
    /// mOpenHistoryPageTimes counts the opens, and only the first one logs the start marker.
    /// </summary>
    private void OpenGame5HistoryHandler()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));//按钮点击音效
        if (mHisdtoryAnimator != null)
            mHisdtoryAnimator.Play("ui_quan", 0, 0);
        print("history page open start time : " + Time.realtimeSinceStartup);
        Debug.Log("openhistory:" + Time.realtimeSinceStartup);
        if (mOpenHistoryPageTimes == 0)
        {
            Debug.Log("E_CMD_GetGameHisdtoryStart");
        }
        mOpenHistoryPageTimes++;


        // Two pages are opened, but the history request is sent only through the first page's
        // UIGame5HistoryPage component.
        var page = PageManager.bax(PageManager.tj, false);
        PageManager.bax(PageManager.sn, false);

        if (page != null)
        {
            var ugbps = page.GetComponent<UIGame5HistoryPage>();
            if (ugbps != null)
            {
                ugbps.RequestGameHistory();
            }
        }

    }

    public void OpenTipsWindows(string conten)
    {

        // The content is handed to UITipsPage together with a fixed 1f argument; nothing happens
        // if the page or the component is missing.
        var page = PageManager.bax(PageManager.zx(), false);
        if (page != null)
        {
            var ugbps = page.GetComponent<UITipsPage>();
            if (ugbps != null)
            {
                ugbps.SetContent(conten, 1f);

            }
        }

    }

    /// <summary>
    /// If the local account id appears in the room's member list, every seat gets
    /// SetSitdownState(false); otherwise every seat gets true.
    /// </summary>
    private void RefreshOtherInfo()
    {
        ClientProto.SC_CMD_ROOM_ENTER_body req = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        ClientProto.RoomMember[] members = req.memberlist;

        bool inRoomOrNot = false;

        string curMyid = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id;

        for (int t = 0; t < members.Length; t++)
        {
            if (members[t].id == curMyid)
            {
                inRoomOrNot = true;
                break;
            }
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].SetSitdownState(!inRoomOrNot);
        }

    }

    /// <summary>
    /// Returns false once the local account id is found in the member list. It returns true when
    /// the id is not found, and also when the account info or the room body is null.
    /// </summary>
    private bool GetMyInRoomorNot()
    {
        bool isMe = true;
        ClientProto.AccountBaseInfo myInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();

        ClientProto.SC_CMD_ROOM_ENTER_body req = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        if (myInfo != null && req != null)
        {
            string myId = myInfo.id;
            for (int i = 0; i < req.memberlist.Length; i++)
            {
                ClientProto.RoomMember roomInfo = req.memberlist[i];
                if (roomInfo.id == myId)
                {
                    isMe = false;
                    break;
                }
            }
        }
        return isMe;
    }

    /// <summary>
    /// Showing starts the countdown coroutine only while its root is inactive, which keeps a second
    /// copy from starting. Hiding stops the stored coroutine before it deactivates the root.
    /// </summary>
    private void ShowOrCloseXiaoPaiTime(bool showOro)
    {
        if (showOro)
        {
            if (mGame4CutdownRoot != null && (!mGame4CutdownRoot.activeSelf))
            {
                xipaiCoroutine = StartCoroutine(ShowXiPaiCountDown());
            }
        }
        else
        {
            if (mGame4CutdownRoot != null)
            {
                if (xipaiCoroutine != null)
                {
                    StopCoroutine(xipaiCoroutine);
                }
                mGame4CutdownRoot.SetActive(false);
            }

        }
    }

    private void BackTakeCoinPageHandler()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));//按钮点击音效
        long my_money = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;
        ClientProto.SC_CMD_ROOM_ENTER_body req = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        // The room's min and max gold come from the JSON in fixRoomPrivate. This parse runs before
        // the seat check below.
        DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(req.roomInfo.fixRoomPrivate);


        // 获取当前玩家带入的金币
        var seatID = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (seatID < 0)
        {
            return;
        }
        // The player's current total win chips are passed to the page, along with balance, limits,
        // game id and room id.
        long cur_get_coin = mGamePlayerList[seatID].GetTotalWinChip();

        GameObject go = PageManager.bax(PageManager.bac(), false);
        if (go != null)
        {
            UITakeCoinPage takePage = go.GetComponent<UITakeCoinPage>();
            if (takePage != null)
            {
                takePage.OpenTakeCoinPage(my_money, fixRoomInfo.minGold, fixRoomInfo.maxGold, req.gameid, mRoomID, 2, -1, false, cur_get_coin);
            }
        }

    }

    /// <summary>
    /// Maps a relative seat offset to an index: 0 stays 0, and any other value counts back from
    /// mMaxPlayer. Example: with mMaxPlayer = 6, subPos 2 gives 4.
    /// </summary>
    int GetThePlayerSubPos(int subPos)
    {
        if (subPos == 0)
        {
            return 0;
        }
        else
        {
            return mMaxPlayer - subPos;
        }
    }

    #region 关公PK路径判断

    /// <summary>
    /// Moves the PK badge and its text, where there is one, to the start point for the given index
    /// and hides both.
    /// </summary>
    void SetPkInitialPose(int pkCount)
    {

        mTablePKGo.transform.position = mPkGoTf[pkCount].position;
        if (mTablePkTxt != null)
        {
            mTablePkTxt.transform.position = mPkTxtTf[pkCount].position;
        }

        mTablePKGo.SetActive(false);
        if (mTablePkTxt != null)
        {
            mTablePkTxt.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the PK badge and text, then waits 0.5 s. The badge only travels to point 1 when the
    /// first result has a nonzero winNoticeType. Either way pkCoroutine is cleared, then the
    /// results panel and each player's winning hand are shown.
    /// </summary>
    IEnumerator ShowTablePkAni(DominoProto.SC_SUBS_COMP_CARDS_RES res)
    {
        mTablePKGo.SetActive(true);
        mTablePkTxt.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        if (res.GameResult.Length > 0 && res.GameResult[0].winNoticeType != 0)
        {
            // Each tweener field is set back to null on completion, so it holds a reference only
            // while its tween is running.
            mPkGoTweener = mTablePKGo.transform.DOMove(mPkGoTf[1].position, mPkTweenTime).SetEase(Ease.InOutElastic).OnComplete(() => { mPkGoTweener = null; });
            mPkTxtTweener = mTablePkTxt.transform.DOMove(mPkTxtTf[1].position, mPkTweenTime).SetEase(Ease.InOutElastic).OnComplete(() => { mPkTxtTweener = null; });
            // Waits for the tween plus the extra pause before resetting both objects to start
            // point 0 and hiding them.
            yield return new WaitForSeconds(mPkTweenTime + mPkWaitTime);
            SetPkInitialPose(0);
        }

        pkCoroutine = null;
        mGameResultControl.ShowResults(res, this);
        for (int i = 0; i < res.AllPlayerCmpRes.Length; i++)
        {
            PrivateShowWinValue(res.AllPlayerCmpRes[i].nickName, res.AllPlayerCmpRes[i].cardList, res.AllPlayerCmpRes[i].cardType);
        }
    }

    #endregion

    #region 女人桌子动画播放函数api
    /// <summary>
    /// Resets the counters to a limit of 2 and a count of 0. It then plays the table animation
    /// once, at double speed, on track 0 and marks that the table animation is running.
    /// </summary>
    public void PlayGirlShootTableAni()
    {
        Debug.LogError("=============girl shoot table===========");
        grilAniDoMost = 2;
        grilAniDoTimes = 0;
        Spine.AnimationState animationState = mGrilAni.AnimationState;
        animationState.TimeScale = 2;//加速播放
        animationState.SetAnimation(0, mGrilTableAniName, false);
        mNowIsTableAni = true;
    }

    #endregion

    private void BackJackpotPageHandler()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));//按钮点击音效
        // Without cached fix-room info the jackpot page is not opened at all.
        if (mFixRoomTexasInfoCache == null)
        {
            return;
        }
        var page = PageManager.bax(PageManager.tf, false);
        if (page != null)
        {
            var ugbps = page.GetComponent<UIGame5JackpotPage>();
            if (ugbps != null)
            {
                ugbps.UpdateTimesValues(mFixRoomTexasInfoCache);
            }
        }
    }
}
