/*
 * Drives three parts of the point-game table: opening the chat and history page, handling the
 * server's card-comparison result, and animating the bet chip piles. ProcessCompCardsRes resets
 * the turn UI and updates the local player's coin total. It then starts PkOther, which plays the
 * PK animation, passes the message to mGameResultControl and appends every player's cards to
 * moveHistory. That same moveHistory is what openChatPage hands to the chat page. chipsChange
 * steps a chip pile through value levels by swapping sprites on children 1 to 8, and it shares
 * curChipsLevel and chipsCoroutine with the rest of the class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PointGame;
using DG.Tweening;

public partial class RootForPointGame : MonoBehaviour
{
    /// <summary>
    /// 打开聊天及历史记录面板
    /// </summary>
    void openChatPage()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mChatAnimator != null)
        {
            // Layer 0 with normalized time 0 restarts the "ui_quan" clip from its first frame,
            // even if it is already playing.
            mChatAnimator.Play("ui_quan", 0, 0);
        }
        // Each call spawns a fresh page instance, which is then filled from moveHistory as it
        // stands at that moment.
        GameObject roomuiGo = PointGame.UGUIHelper.SpawnObject(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameChatPagePrefab);
        if (roomuiGo != null)
        {
            PointGame.UIPointChatPage uiPointChat = roomuiGo.GetComponent<PointGame.UIPointChatPage>();
            if (uiPointChat != null)
            {
                uiPointChat.UpdateHelpString(moveHistory, mChatPageIsChat);
            }
        }
    }
    /// <summary>
    /// Handles the server's card-comparison result. A null message is logged and ignored.
    /// </summary>
    void ProcessCompCardsRes(DominoProto.SC_SUBS_COMP_CARDS_RES msg)
    {
        Debug.LogError("====ProcessCompCardsRes==" + (msg == null || msg.GameResult == null ? 0 : msg.GameResult.Length));
        // This is set before the null check, so the flag is raised even when the message is
        // rejected.
        mIsStartPlayResult = true;
        if (msg == null)
        {
            Debug.LogError("1.后台数据错误！！！");
            return;
        }
        mIsGameStart = false;
        m_3DController.StopWaitBar();
        ResetSelfTurn();
        if (mUserBar != null)
            mUserBar.PlayInRoomShow();
        if (mTurnBar != null)
            mTurnBar.ResetBarPosition();
        // The local player is matched by seat index against each entry's CharId.
        int roomCharId = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();//自己的id
        DominoProto.PotCmpRes[] potCmpRes = msg.GameResult;
        if (potCmpRes == null)
            Debug.LogError("2.后台数据错误！！！");
        // Only the local player's total is updated. If no entry matches, the balance is unchanged,
        // and if several match, the last one wins.
        if (msg.AllPlayerCmpRes != null)
        {
            for (int i = 0; i < msg.AllPlayerCmpRes.Length; i++)
            {
                if (msg.AllPlayerCmpRes[i].CharId == roomCharId)
                {
                    Singleton<LoginManager>.GetInstance().SetAllCoin(msg.AllPlayerCmpRes[i].allPacketJetton);
                }
            }
        }
        // The PK animation and the whole result display run only when the PK table object exists.
        // The coroutine handle is kept in pkCoroutine until PkOther reaches the result stage.
        if (mTablePKGo != null)
        {
            one();
            pkCoroutine = StartCoroutine(PkOther(msg));
        }
    }
    IEnumerator PkOther(DominoProto.SC_SUBS_COMP_CARDS_RES msg)
    {
        mTablePKGo.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // Only the first pot result's winNoticeType decides whether the scale tween plays. A zero
        // goes straight to the round-over display.
        if (msg.GameResult.Length > 0 && msg.GameResult[0].winNoticeType != 0)
        {
            // The tweener reference is cleared on completion, so mPkGoTweener is non-null only
            // while the scale tween is running.
            mPkGoTweener = mTablePKGo.transform.DOScale(mPkGoTf[1].localScale, mPkTweenTime).SetEase(Ease.OutElastic).OnComplete(()=>{ mPkGoTweener = null; });
            // The wait covers the tween length plus an extra pause before the PK button is reset.
            yield return new WaitForSeconds(mPkTweenTime+mPkWaitTime);
            _InitShowSetTablePKButton(0);
        }
        m_3DController.m_ShowFakeLastRoundOver();
        // The handle is cleared before the result control starts.
        pkCoroutine = null;
        mGameResultControl.Run(msg,this);
        // Each player's cards are appended to the move history only after the result control has
        // been started.
        for (int j = 0; j < msg.AllPlayerCmpRes.Length; j++)
        {
            UpdateAllMoveHistory(msg.AllPlayerCmpRes[j].nickName, msg.AllPlayerCmpRes[j].cardList, msg.AllPlayerCmpRes[j].cardType);
        }
    }

    #region 总下注筹码动画

    /// <summary>
    /// 按档次切换筹码图片
    /// </summary>
    /// <param name="chipsGo">筹码堆</param>
    /// <param name="isReduce">true-逐级回收筹码</param>
    /// <param name="fromZero">true-从最低档开始递增</param>
    /// <param name="destLevel">目标档次</param>
    /// <param name="waitTime">每个筹码的间隔时间</param>
    /// <param name="allBet">当前金额</param>
    IEnumerator chipsChange(GameObject chipsGo, bool isReduce, bool fromZero, int destLevel, float waitTime, long allBet)
    {
        chipsGo.transform.localScale = new Vector3(1f, 1f, 1f);
        // Four cumulative thresholds at quarters of mMaxGold. For example, mMaxGold 4000 gives
        // 1000, 2000, 3000 and 4000, indexed by level 0 to 3.
        float[] limitChipsValue = new float[] { mMaxGold / 4, mMaxGold / 2, mMaxGold / 4 * 3, mMaxGold };
        if (!isReduce)
        {
            //按档次正向递增
            int chiplevel = fromZero ? 0 : curChipsLevel;
            for (; chiplevel < destLevel; chiplevel++)
            {
                for (int i = 1; i <= 8; i++)
                {
                    // Children 1 to 8 are the chip images and child 0 is never touched. All eight
                    // are hidden at the start of each level, so every level is drawn from an empty
                    // pile.
                    chipsGo.transform.GetChild(i).gameObject.SetActive(false);
                }
                // Intermediate levels are shown as a full pile of eight chips using the next
                // level's sprite, appearing one every waitTime.
                if (destLevel - chiplevel > 1)
                {
                    for (int i = 1; i <= 8; i++)
                    {
                        chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel + 1);
                        chipsGo.transform.GetChild(i).gameObject.SetActive(true);
                        yield return new WaitForSeconds(waitTime);
                    }
                }
                else
                {
                    // On the final level, two chips always show, and each further pair needs
                    // allBet to reach another quarter of that level's threshold. For example,
                    // threshold 1000 and allBet 600 pass the 250 and 500 checks but not 750, so
                    // chips 1 to 6 show.
                    for (int i = 1; i <= 2; i++)
                    {
                        chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel + 1);
                        chipsGo.transform.GetChild(i).gameObject.SetActive(true);
                        yield return new WaitForSeconds(waitTime);
                    }
                    // chiplevel indexes the four-entry threshold array, so it must stay between 0
                    // and 3.
                    if (allBet >= limitChipsValue[chiplevel] / 4f)
                    {
                        for (int i = 3; i <= 4; i++)
                        {
                            chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel + 1);
                            chipsGo.transform.GetChild(i).gameObject.SetActive(true);
                            yield return new WaitForSeconds(waitTime);
                        }
                    }
                    if (allBet >= limitChipsValue[chiplevel] / 2f)
                    {
                        for (int i = 5; i <= 6; i++)
                        {
                            chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel + 1);
                            chipsGo.transform.GetChild(i).gameObject.SetActive(true);
                            yield return new WaitForSeconds(waitTime);
                        }
                    }
                    if (allBet >= limitChipsValue[chiplevel] / 4f * 3f)
                    {
                        for (int i = 7; i <= 8; i++)
                        {
                            chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel + 1);
                            chipsGo.transform.GetChild(i).gameObject.SetActive(true);
                            yield return new WaitForSeconds(waitTime);
                        }
                    }
                }
            }
            // fromZero runs leave curChipsLevel unchanged, so they do not move the stored starting
            // point of later upward runs.
            if (!fromZero)
            {
                curChipsLevel = chiplevel;
            }
        }
        else
        {
            //按档次逐级降
            int chiplevel = GetChipsLevel(int.Parse(chipsGo.transform.Find("ChipsCount").GetComponent<Text>().text.Replace(",", string.Empty)));
            // Counts down through destLevel inclusive, so the destination level is also animated.
            for (; chiplevel >= destLevel; chiplevel--)
            {
                if (destLevel - chiplevel > 1)
                {
                    for (int i = 8; i >= 1; i--)
                    {
                        chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel);
                        chipsGo.transform.GetChild(i).gameObject.SetActive(false);
                        yield return new WaitForSeconds(waitTime);
                    }
                }
                else
                {
                    // Before removing chips, all eight are shown again with the current level's
                    // sprite.
                    for (int i = 1; i <= 8; i++)
                    {
                        chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel);
                        chipsGo.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    // The top pair always goes. Lower pairs go only when allBet is at or below
                    // three quarters, one half and one quarter of the level's threshold.
                    for (int i = 8; i >= 7; i--)
                    {
                        chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel);
                        chipsGo.transform.GetChild(i).gameObject.SetActive(false);
                        yield return new WaitForSeconds(waitTime);
                    }
                    if (allBet <= limitChipsValue[chiplevel] * 3f / 4f)
                    {
                        for (int i = 6; i >= 5; i--)
                        {
                            chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel);
                            chipsGo.transform.GetChild(i).gameObject.SetActive(false);
                            yield return new WaitForSeconds(waitTime);
                        }
                    }
                    if (allBet <= limitChipsValue[chiplevel] / 2f)
                    {
                        for (int i = 4; i >= 3; i--)
                        {
                            chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel);
                            chipsGo.transform.GetChild(i).gameObject.SetActive(false);
                            yield return new WaitForSeconds(waitTime);
                        }
                    }
                    if (allBet <= limitChipsValue[chiplevel] / 4f)
                    {
                        // This loop runs once, for child 2 only, so child 1 stays visible after
                        // every reduction.
                        for (int i = 2; i > 1; i--)
                        {
                            chipsGo.transform.GetChild(i).GetComponent<Image>().sprite = GetChipsSprite(chiplevel);
                            chipsGo.transform.GetChild(i).gameObject.SetActive(false);
                            yield return new WaitForSeconds(waitTime);
                        }
                    }
                }
            }
        }
        // Clears the shared handle when the animation finishes, whichever branch ran.
        chipsCoroutine = null;
    }

    /// <summary>
    /// 按金额显示筹码堆
    /// </summary>
    void SetPlayerBet(long chip, GameObject target)
    {
        // Steps up from curChipsLevel to the chip's level and updates curChipsLevel. A wait of 0
        // still yields, so chips appear one frame apart. The coroutine is not stored in
        // chipsCoroutine.
        StartCoroutine(chipsChange(target, false, false, GetChipsLevel(chip), 0f, chip));
    }

    #endregion

    #region 聊天
    /// <summary>
    /// Eight rows of seven 0/1 flags, indexed [row, column]. Because it is static, one table is
    /// shared by every instance.
    /// </summary>
    public static int[,] mSetOpenSet = new int[8, 7] { { 0, 0, 0, 0, 0, 0, 0 }, { 1, 0, 0, 0, 0, 0, 0 }, { 1, 0, 0, 1, 0, 0, 0 }, { 1, 0, 0, 1, 1, 0, 0 }, { 1, 0, 0, 1, 1, 1, 0 }, { 1, 1, 0, 1, 1, 0, 1 }, { 1, 1, 1, 1, 1, 1, 0 }, { 1, 1, 1, 1, 1, 1, 1 } };

    #endregion
}
