/*
 * Tears down and rebuilds the game table's seat and pot display. UnregEvent detaches event
 * handlers and drops UI references. ProcessPlayerJoin fills mGamePlayerList with the seat objects,
 * rotated so the list starts at the seat returned by GetThePlayerSubPos, and places room members
 * into it by chair index. ShowResultPlayerGame rebuilds a table from a server status snapshot: it
 * resets the pots, restores each chair's bets and cards, sets the timers and updates the coin
 * balance. ProcessUpdatePotList keeps mAllGameChip as the running pot total between updates.
 * Methods that index mGamePlayerList by chair, button or current operator rely on
 * ProcessPlayerJoin having filled it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using DominoProto;
using DG.Tweening;
using UnityEngine.UI;
using Game5;

public partial class UIGame5Root : MonoBehaviour
{

    // 停一会 以便停在需要的玩家上
    public float mAllJumpTime = 1.3f;
    /// <summary>
    /// Each tween created by DOMoveX runs for this many seconds.
    /// </summary>
    public float mJumpTime = 0.1f;
    public float mJumpDelay = 0.02f;
    // 计数 跳转时播放音效
    public bool mJumpTemp = true;
    // 停在的玩家编号
    public int mStopChar = 5;
    /// <summary>
    /// DOMoveX appends each tweener it creates to this list.
    /// </summary>
    List<Tweener> mJumpTweenerLst = new List<Tweener>();

    //UI
    public int mCurSitNum = -1;
    bool mIsFindD = true;                            // 是否找到庄家

    //overtime
    bool mIsGrilRandomDo = true;                    // 是否开始随机做动作
    float mRandomDoSpacingTime = 7f;                    // 间隔时间
    float mCountTableTime = 8f;

    //历史纪录
    List<string> moveHistory = new List<string>() { "0" };
    int mPreSelectIndex = -1;
    bool mChatPageIsChat = true;        //用来判断当前是否是聊天状态
    bool mIsRoomPositionChange = true;                              // 用于判断是否移动位置
    /// <summary>
    /// Seat objects in rotated order, built by ProcessPlayerJoin; other methods index it directly
    /// by chair number, button or current-operator chair.
    /// </summary>
    List<UIGame5Player> mGamePlayerList = new List<UIGame5Player>();

    /// <summary>
    /// Emptied by ClearPlayer and at the end of ShowResultPlayerGame.
    /// </summary>
    List<int> mPublicPokerList = new List<int>();
    /// <summary>
    /// Set from the status message's button field in ShowResultPlayerGame, and read by
    /// SetDeaderIndexForBarnner as an index into mGamePlayerList.
    /// </summary>
    int mZhuangJiaChair = -1;   //指向庄家的指示灯的chair

    /// <summary>
    /// Number of mTableNum labels that ProcessPlayerJoin hides before it shows the labels of the
    /// seats in use.
    /// </summary>
    int mMaxTableNum = 7;
    int mMaxTableCapatily = 7;


    float mPkTweenTime = 2f;
    float mPkWaitTime = 1f;

    //历史记录显示
    string PlayerWinHisStr = string.Empty;              //玩家输赢历史
    int curHistoryStrHeadIndex = 1;               //历史记录当前标识


    //chips算法用数组
    int[] value = { 999, 9999, 99999, 999999, 999999999 };

    //临时变量
    //客户端帧间隔
    int mMaxFrame = 60;
    //测试牌型数据
    int[][] mTestCard = new int[][]
    {
        new int[]{2},
        new int[]{12,12},
        new int[]{33,33,33},
        new int[]{44,44,44,44},
    };


    /// <summary>
    /// Reverses the subscriptions: it detaches the global event handlers and the result-control
    /// callbacks, stops the girl animation, then nulls the cached UI, tween and coroutine
    /// references.
    /// </summary>
    private void UnregEvent()
    {
        // When the notifier instance is null, no global event is unsubscribed, and the method goes
        // on to the result control.
        if (GlobalEventNotify.GetInstanceWithoutCreate() != null)
        {
            //玩家加入
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(6, OnUpdateRoomDataEvent);
            //玩家离开
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(9, HandleTexasLogic);
            //发牌结果
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(10, StartGame);
            //房间数据刷新
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(12, OnSitdown);
            //游戏开始
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(13, HandleUpdateStandUpEvent);
            //游戏结束
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(14, HandleClosePanle);
            //游戏预选牌
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(4, JackPotPush);
            //广播池子
            GlobalEventNotify.GetInstanceWithoutCreate().Unsubscribe(16, JackPotPush);
        }

        //SenReceiveData结果
        if (mGameResultControl != null)
        {
            // Each removal must name the same method group that was subscribed, or the delegate
            // stays attached and keeps the handler reachable.
            mGameResultControl.OnShowPlayerCard -= SendHandCardsAni;
            mGameResultControl.OnShowPot -= ShowResult;
            mGameResultControl.OnEnd -= OnResultEnd;
            mGameResultControl.OnShowJackPotWin -= ShowJackPotWin;
            mGameResultControl.OnSetFinalJetton -= SetResultFinalJetton;
        }

        // Both the component and its AnimationState are checked before use, because either can be
        // null at teardown.
        if (mGrilAni != null && mGrilAni.AnimationState != null)
        {

            Spine.AnimationState state = mGrilAni.AnimationState;
            // Tracks are cleared before the Complete handler is removed, so a track ending during
            // teardown no longer reaches HandlerGrilAniEvent.
            state.ClearTracks();

            state.Complete -= HandlerGrilAniEvent;
        }

        // From here on, fields are only set to null; no tween is killed and no coroutine is
        // stopped in this method.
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
        mPkTxtTf = null; ;
        mPkGoTweener = null;
        mPkTxtTweener = null;
        pkCoroutine = null;
        mChipTextChangeCor = null;
        xipaiCoroutine = null;
    }

    /// <summary>
    /// Fills the name placeholder of the localized sit-down template and passes the line to the
    /// history view; InsertBuyInHistiry uses the same key, so both print the same text.
    /// </summary>
    private void InsertRoomHistiry(string playerName)
    {
        string s = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_SITDOWN);
        s = s.Replace(MOVEHIS_KEY_NAME, playerName);
        PrivateShowHistoryString(s);
    }

    /// <summary>
    /// The game number replaces its placeholder and a newline is appended. For example, game 12
    /// gives the start template with 12 filled in, followed by a line break.
    /// </summary>
    private void AddStartGameHistory(int gameNum)
    {
        string s = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_GAME_START);
        s = s.Replace(MOVEHIS_KEY_GAMENUM, gameNum.ToString());
        s += "\n";
        PrivateShowHistoryString(s);
    }

    //操作提示
    private void ProcessTipOpText()
    {
        // A negative seat index means the local player is not seated, so the tip page is only
        // opened for a seated player.
        int iLocalChair = LobbyManager.GetInstance().GetMySeatIndex();

        if (iLocalChair >= 0)
        {
            PageManager.bas(PageManager.th);
        }
    }

    /// <summary>
    /// 清理桌子
    /// </summary>
    private void ClearPlayer()
    {

        // Resets the table: it empties the public card cache, hides every all-in pot stack, zeroes
        // the jackpot counter, clears each seat, hides the user bar and hides the countdown.
        mPublicPokerList.Clear();

        // Each all-in root has eight child stacks, named "Chips" and "Chips (1)" to "Chips (7)".
        // All of them are hidden, then the root itself.
        for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
        {
            // The first stack's sprite goes back to mChipsImage[0], so a later AddAllinChip starts
            // from the base chip image.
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
            // Kill(true) completes the pot tween at once, so its final write to the text happens
            // before the text is set to nine zeros.
            mTablePotChange.Kill(true);
            mTableJackPotText.text = "000000000";
        }

        // Only seats in mGamePlayerList are cleared here; ClearAllPlayer walks the full
        // mGame4PlayerArray instead.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].ClearPlayerInfo();
        }

        if (mUserBar != null)
        {
            mUserBar.ForceHidden();
        }

        ShowCutdownCountEvent(false);


    }

    /// <summary>
    /// Clears every seat object in mGame4PlayerArray, whatever its place in mGamePlayerList.
    /// </summary>
    void ClearAllPlayer()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearPlayerInfo();
        }
    }

    /// <summary>
    /// Each later check overwrites the text set by an earlier one, so all-in beats call, and call
    /// beats check. For example, check shown with callValue 50 and allInValue 0 gives the call text
    /// with 50. With none of the three, the result is an empty string.
    /// </summary>
    private string GetPlayerNoteExplain(SC_SUBS_NOTICE_BET info)
    {
        bool bShowCheck = info.bShowCheck;
        bool bShowRaise = info.bShowBet;
        Int64 callValue = info.callValue;
        Int64 allInValue = info.iAllInVal;

        string tipContent = string.Empty;



        if (bShowCheck)
        {
            tipContent = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_2);
        }

        if (callValue > 0)
        {
            tipContent = string.Format(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_1), callValue);
        }

        if (allInValue > 0)
        {
            tipContent = string.Format(LocManager.GetInstance().GetText(LocKey.KEY_GAME5_TIPS_NOTE_0), allInValue);
        }

        return tipContent;
    }

    /// <summary>
    /// Tweens only the y of anchoredPosition to endValue, keeping the x the text had when the tween
    /// was created. The length is mJumpTime, and the tweener is also stored in mJumpTweenerLst.
    /// </summary>
    private Tween DOMoveX(Text target, float endValue, float duration)
    {
        Tweener result = DOTween.To(
            () => target.rectTransform.anchoredPosition,
            x => target.rectTransform.anchoredPosition = x,
            new Vector2(target.rectTransform.anchoredPosition.x, endValue), mJumpTime);


        mJumpTweenerLst.Add(result);
        return result;
    }

    /// <summary>
    /// The info argument is not read. Only seats whose mSetOpenSet entry in the mMaxPlayer row is 1
    /// change mode: watch mode when GetMyInRoomorNot is true, game mode otherwise.
    /// </summary>
    private void ProcessPlayerLayout(ClientProto.SC_CMD_ROOM_ENTER_body info = null)
    {
        Debug.LogError("===============ProcessPlayerLayout=============");
        if (GetMyInRoomorNot())
        {
            for (int src = 0; src < mGame4PlayerArray.Length; src++)
            {
                if (mSetOpenSet[mMaxPlayer, src] == 1)
                {
                    mGame4PlayerArray[src].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true);
                }
            }
            // Both the watch and play branches end by seating the members and showing the buttons.
            CreateGame4Players();
            RefreshUserButtonShow();
        }
        else
        {
            for (int src = 0; src < mGame4PlayerArray.Length; src++)
            {
                if (mSetOpenSet[mMaxPlayer, src] == 1)
                {
                    mGame4PlayerArray[src].SetPlayerMode(enPlayerMode.enPlayerMode_Game, true);
                }
            }
            CreateGame4Players();
            RefreshUserButtonShow();
        }
    }

    /// <summary>
    /// The parent's width is 105 for up to six characters, plus 8 for each extra character. For
    /// example, "1,234,567" has 9 characters, so the width is 105 + 3 × 8 = 129. The height is
    /// kept.
    /// </summary>
    public void TextLengthChangeParentWidth(Text text)
    {
        if (text.text.Length > 6)
        {
            text.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105 + ((text.text.Length - 6) * 8), text.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            text.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105, text.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
    }
    /// <summary>
    /// 断线重连的时候  强制关闭结算界面
    /// </summary>
    public void ExitFormResult()
    {
        // Only acts while result playback is running; it stops the result control, then resets the
        // table with ClearPlayer.
        if (mIsStartPlayResult)
        {
            mGameResultControl.Stop();
            ClearPlayer();
        }
    }

    //当数据刷新
    private void HandleUpdateRoomDataEvent(int eventId, object param)
    {
        Debug.Log("==========HandleUpdateRoomDataEvent=========");

        // Each room-data refresh reapplies the seat modes through ProcessPlayerLayout.
        ProcessPlayerLayout();
    }

    /// <summary>
    /// 加入玩家
    /// </summary>
    private void ProcessPlayerJoin()
    {
        // startChar is where the rotated list begins. For example, with mMaxPlayer 5 and startChar
        // 2, the list holds seats 2, 3, 4, 0, 1.
        int localChar = LobbyManager.GetInstance().GetMySeatIndex();
        int startChar = GetThePlayerSubPos(localChar);
        HandleProcessPlayerLayout();

        // The list is rebuilt from scratch, so a repeated join does not add duplicate seats.
        mGamePlayerList.Clear();
        for (int i = startChar; i < mMaxPlayer; i++)
        {
            mGamePlayerList.Add(GetUIPlayer(i));
        }
        for (int i = 0; i < startChar; i++)
        {
            mGamePlayerList.Add(GetUIPlayer(i));
        }
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            // Each seat starts empty, with its list position passed as the chair number, before
            // the members are filled in below.
            mGamePlayerList[i].SetPlayerInfo(null, i, mRoomID);
        }


        //奇怪 台子编号
        for (int i = 0; i < mMaxTableNum; i++)
        {
            mTableNum[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            int index = -1;
            //获取玩家索引号
            for (int tempB = 0; tempB < mGame4PlayerArray.Length; tempB++)
            {
                // Reference comparison finds the seat's slot in mGame4PlayerArray; the label at
                // that slot is the one shown.
                if (mGamePlayerList[i] == mGame4PlayerArray[tempB])
                {
                    index = tempB;
                    break;
                }
            }

            if (index >= 0)
            {
                // Each seat slot has its own number label, as on the history page: a one-seat
                // table uses slot 2, past mMaxTableNum.
                mTableNum[index].gameObject.SetActive(true);
                // Labels follow the rotated order, so the first list entry shows 1, the next shows
                // 2, and so on.
                mTableNum[index].text = (i + 1).ToString();
            }
        }





        ClientProto.SC_CMD_ROOM_ENTER_body enterRoomInfo = LobbyManager.GetInstance().RoomEnterBody();
        ClientProto.RoomMember[] members = enterRoomInfo.memberlist;
        // Members are placed by chair number into mGamePlayerList positions. A chair must be below
        // the list count, or the index throws.
        for (int i = 0; i < members.Length; i++)
        {
            mGamePlayerList[members[i].chair].SetPlayerInfo(members[i], members[i].chair, mRoomID);
        }
    }
    //#########################状态事件#########################
    public void ShowJackPotWin(JackpotRes res)
    {
        // Called through OnShowJackPotWin. If the page object or its component is missing, nothing
        // is shown and no sound plays.
        Debug.LogError("showJackPotWin");
        GameObject obj = PageManager.bax(PageManager.tk, false);
        if (obj != null)
        {
            UIGame5WinJackpotPage page = obj.GetComponent<UIGame5WinJackpotPage>();
            if (page != null)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_JACKPOT));
                page.ShowWinData(res.winJetton, 3);
            }
        }
    }

    private void InsertBuyInHistiry(string playerName)
    {
        string s = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_SITDOWN);
        s = s.Replace(MOVEHIS_KEY_NAME, playerName);
        PrivateShowHistoryString(s);
    }

    /// <summary>
    /// Two placeholders are filled in: the player's name and the added amount, written as a plain
    /// number.
    /// </summary>
    private void InsertAddBuyInHistiry(string playerName, long num)
    {
        string s = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_ADDCHIPS);
        s = s.Replace(MOVEHIS_KEY_NAME, playerName);
        s = s.Replace(MOVEHIS_KEY_MONEY, num.ToString());
        PrivateShowHistoryString(s);
    }

    /// <summary>
    /// Marks each seat in mGame4PlayerArray as not playing.
    /// </summary>
    private void AllPlayerTouchClose()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].SetPlaying(false);
        }
    }

    /// <summary>
    /// Clears the bets of the current turn on each seat in mGame4PlayerArray.
    /// </summary>
    private void ResetSelfTurn()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearTurnAllChip();
        }
    }

    private void OnSitdownFailBoxClosed(MessageBoxResult result)
    {
        PageManager.bas(PageManager.zt());
    }

    /// <summary>
    /// Turns off the Animator on the parent of the given pot text.
    /// </summary>
    private void RefreshGame5AllInRoot(Text chipsText)
    {
        chipsText.transform.parent.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// 处理注池益处
    /// </summary>
    /// <param name="potData"></param>
    private void ProcessUpdatePotList(SC_SUBS_UPDATE_POTLIST potData)
    {
        // An empty pot list is rejected before anything changes, so the table keeps its last
        // state.
        if (potData.potShow.Length <= 0)
        {
            Debug.LogError("error pot list from server !");
            return;
        }
        // Result playback is stopped first, so its animations do not run over the new pot values.
        StopPlayResult();

        // The loop ends before the last entry of potShow, so only the earlier entries are compared
        // with their labels here.
        for (int i = 0; i < potData.potShow.Length - 1; i++)
        {
            //局部注池变化
            int compareOldValue = 0;
            // Commas are stripped before parsing, so "1,200" compares as 1200. If the label does
            // not parse as an int, no animation runs for that pot.
            if (int.TryParse(mGame5AllinChipsText[i].text.Replace(",", string.Empty), out compareOldValue)
                && compareOldValue != potData.potShow[i])
            {
                AddAllinChip(potData.potShow[i], mGame5AllinChipsRoot[i], false, 0, false);
                GameCurChangeNumFunc(potData.potShow[i], mGame5AllinChipsText[i], false, true, () => { }, 0.5f);
            }
        }

        // The new total is the sum of potList. For example, if mAllGameChip was 300 and potList
        // sums to 450, sumDiff is 150, the chip sound plays, and mAllGameChip becomes 450.
        long sumCur = 0;
        for (int i = 0; i < potData.potList.Length; i++)
        {
            sumCur += potData.potList[i];
        }

        long sumDiff = sumCur - mAllGameChip;
        mAllGameChip = sumCur;

        //全部注池变化
        Text jumpFinish = null;
        // The flag passed in says whether the total changed since the last update.
        jumpFinish = GetAllinChipsText(sumDiff != 0);
        if (sumDiff != 0)
        {
            Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            int temp = i;
            // Every seat is asked to collect its chips into the table pot, whether or not its bet
            // changed; the seat's bets of the turn start again from 0.
            mGamePlayerList[i].HideAllChip(JetType.NONE, false);
            mGamePlayerList[i].ClearTurnAllChip();
        }


        // The jump counter is set from the account's current coin value, not from the pot.
        SetJumpValue(Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin);
    }


    private IEnumerator DOMoveULayer(int[] winValue, float WaitTime)
    {
        yield return new WaitForSeconds(0.01f);
        while (true)
        {
            bool isContinue = true;
            if (isContinue == false)
            {
                break;
            }

            yield return new WaitForSeconds(0.01f);
        }
    }
    /// <summary>
    /// 发牌动画  结果
    /// </summary>
    /// <param name="info"></param>
    /// <param name="isOnlyWatch"></param>
    private void ShowResultPlayerGame(SC_SUBS_GAME_STATUS info, bool isOnlyWatch)
    {
        // The hand message is cleared, and set again below only when the local chair is playing.
        mSendHandCard = null;
        //发牌
        mZhuangJiaChair = info.button;
        ClearAllPlayer();

        PageManager.bas(PageManager.sm);

        // The check-card countdown is cleared, and set again later only when the status reports
        // cards being dealt with time left.
        mCheckCardTimeText.text = string.Empty;
        mCheckCardEndTime = 0.0f;

        // Result playback and turn bets are cleared before any state from the snapshot is applied.
        mGameResultControl.Stop();
        ResetSelfTurn();

        mAddChipsButton.gameObject.SetActive(false);
        AllPlayerTouchClose();

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].IsPlaying())
            {
                mGamePlayerList[i].ClearPlayerInfo();
            }
        }
        mRoomUniqueId.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + info.gameUniqueId;
        // The room number text is set in every case, but it is shown only for a unique id above 0.
        if (info.gameUniqueId <= 0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }


        if (mGame5AllinChipsRoot != null)
        {
            for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
            {
                // Only active roots have their stacks hidden, but every pot text is reset to "0".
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

        if (mTablePotChange != null)
        {
            mTablePotChange.Kill(true);
            mTableJackPotText.text = "000000000";
        }

        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }
        mLastTurnBuyJackPotValue.gameObject.SetActive(false);

        long sumNum = 0;

        // The pot counter is the sum of all potShow entries, and each nonzero entry adds a chip
        // stack. For example, {200, 0, 50} gives 250, and the counter reads "000000250".
        if (info.potShow != null)
        {
            for (int i = 0; i < info.potShow.Length; i++)
            {
                sumNum += info.potShow[i];
                if (info.potShow[i] != 0)
                {
                    GameObject go = GetAllinChipsText(true).transform.parent.gameObject;
                    go.transform.localScale = new Vector3(1, 1, 1);
                    GetAllinChipsText(false).text = CoinFormat.Grouped(info.potShow[i]);
                    TextLengthChangeParentWidth(GetAllinChipsText(false));
                    AddAllinChip(info.potShow[i], go, true, 0, false);
                }
            }
        }

        // PadLeft makes the counter at least nine digits wide, matching the zeroed text used in
        // the resets.
        mTableJackPotText.text = sumNum.ToString().PadLeft(9, '0');
        mAllGameChip = sumNum;
        Debug.LogError("allGameChip:" + mAllGameChip);
        //显示庄家的Hide状态
        int selfChairId = LobbyManager.GetInstance().GetMySeatIndex();

        // Each seat first gets the non-button card state; then the button seat's tween is started,
        // and on completion it calls Girl_End.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].Sendcard(false, null, false);
        }
        Debug.LogError("Dutton:" + info.button + ":" + selfChairId);
        // info.button is used directly as an index into mGamePlayerList.
        var buttonTwenn = mGamePlayerList[info.button].Sendcard(true, null, true);
        buttonTwenn.OnComplete(Girl_End);

        JudgeMaxMinShowSetOutCard();

        // Set to true below only when a chair in the status-2 snapshot is playing, and that chair
        // was not skipped by the call-with-zero case.
        mIsGameStart = false;
        // Per-chair bets, cards and timers are restored only when gameStatus is 2; the jackpot and
        // coin steps after this block run for any status.
        if (info.gameStatus == 2)
        {
            for (int i = 0; i < info.chairStatusList.Length; i++)
            {
                mGamePlayerList[info.chairStatusList[i].charId].SetTurnChip(info.chairStatusList[i].iTurnJetton);
                mGamePlayerList[info.chairStatusList[i].charId].SetBetState(info.chairStatusList[i].betType);
                mGamePlayerList[info.chairStatusList[i].charId].SetPlaying(info.chairStatusList[i].isPlaying);
                mGamePlayerList[info.chairStatusList[i].charId].SetCurrentHoldValue(info.chairStatusList[i].totalJetton, false);
                if (info.chairStatusList[i].betType > 0)
                {
                    //玩家下注
                    if (info.chairStatusList[i].iTurnJetton == 0 && info.chairStatusList[i].betType == (int)enTPBetState.enTPBetState_CALL)
                    {
                        continue;
                    }
                    else if (info.chairStatusList[i].betType == (int)enTPBetState.enTPBetState_FOLD)
                    {
                        //show to Watch
                        mGamePlayerList[info.chairStatusList[i].charId].PlayerFold();

                        //隐藏过牌
                        mGamePlayerList[info.chairStatusList[i].charId].SetPlayerFold();
                        // A folded chair with chips this turn has its counter set to 0, then the
                        // chips are added back under the fold state, so the amount is not counted
                        // twice.
                        if (info.chairStatusList[i].iTurnJetton > 0)
                        {
                            mGamePlayerList[info.chairStatusList[i].charId].SetTurnChip(0);
                            mGamePlayerList[info.chairStatusList[i].charId].AddTurnChip((enTPBetState)enTPBetState.enTPBetState_FOLD, info.chairStatusList[i].iTurnJetton, true);
                        }
                    }
                    else
                    {
                        mGamePlayerList[info.chairStatusList[i].charId].SetTurnChip(0);
                        mGamePlayerList[info.chairStatusList[i].charId].AddTurnChip((enTPBetState)info.chairStatusList[i].betType, info.chairStatusList[i].iTurnJetton, true);
                    }
                }
                else if (info.chairStatusList[i].iTurnJetton > 0)
                {
                    mGamePlayerList[info.chairStatusList[i].charId].SetTurnChip(0);
                    mGamePlayerList[info.chairStatusList[i].charId].AddTurnChip((enTPBetState)enTPBetState.enTPBetState_FOLD, info.chairStatusList[i].iTurnJetton, true);
                }

                if (!info.chairStatusList[i].isPlaying)
                {
                    mGamePlayerList[info.chairStatusList[i].charId].PlayerFold();
                }
                if (info.chairStatusList[i].isPlaying)
                {
                    mIsGameStart = true;
                }
            }

            //房间状态为发牌中  强制压牌小于下注
            if (mIsGameStart)
            {
                ClientProto.AccountBaseInfo selfInfo = LoginManager.GetInstance().GetAccountBaseInfo();

                for (int i = 0; i < mGamePlayerList.Count; i++)
                {
                    // Only the local account's seat qualifies: seated, but not playing while a
                    // game is running.
                    if (mGamePlayerList[i].HasPlayer() && !mGamePlayerList[i].IsPlaying() && mGamePlayerList[i].GetID() == selfInfo.id)
                    {
                        mGamePlayerList[i].RefreshDealCard(true);
                    }
                }
            }

            bool isFindSelfPlayer = false;
            Debug.LogError("gameStatus.leftSendCardTime:" + info.leftSendCardTime + ":" + info.leftCheckCardTime + ":" + info.gamePlayingStatus + ":" + info.leftCheckCardTime);
            // True when the send-card time is used up, which means the deal animation should not
            // be replayed.
            bool isFindLeftSendCardEnd = info.leftSendCardTime <= 0;
            bool canShowPokerChesk = true;
            if (info.gamePlayingStatus >= (int)enTPBoardVisualState.enTPBoardVisualState_START)
            {
                RestoreOtherPlayersCards(info);
            }
            //在发牌中
            if (info.gamePlayingStatus >= (int)enTPBoardVisualState.enTPBoardVisualState_SENDBROARD && info.leftCheckCardTime4 > 0)
            {
                // The remaining check time is divided by 1000 and added to realtimeSinceStartup to
                // get the end time. For example, 5000 gives an end time 5 seconds from now. The
                // table count uses mCountTableTime.
                mCheckCardEndTime = (info.leftCheckCardTime4 / 1000) + Time.realtimeSinceStartup;

                mCountAllTime = mCountTableTime;
                mCountSubTime = 0;
            }
            else
            {
                mCountAllTime = 0;
                mCountSubTime = 0;
            }

            // The DEAL state shows the countdown; the same state also stops the immediate card
            // refresh below.
            if (info.gamePlayingStatus == (int)enTPBoardVisualState.enTPBoardVisualState_DEAL)
            {
                ShowCutdownCountEvent(true);
            }

            for (int i = 0; i < info.chairStatusList.Length; i++)
            {
                print(i + "-------chair is playing---------- " + info.chairStatusList[i].isPlaying);
                if (info.chairStatusList[i].isPlaying)
                {
                    if (info.chairStatusList[i].charId == selfChairId)
                    {
                        isFindSelfPlayer = true;
                        Debug.LogError("MyChairStatus:" + info.chairStatusList[i].betType);
                        if (info.chairStatusList[i].betType == (int)enTPBetState.enTPBetState_FOLD)
                        {
                            // The room's settings are read from the fixRoomPrivate JSON. The
                            // add-chips button appears only while maxGold is above the chair's
                            // totalJetton.
                            FixRoomTexasInfo fixedRoomInfo =
                                JsonUtility.FromJson<FixRoomTexasInfo>(LobbyManager.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
                            if (fixedRoomInfo.maxGold > info.chairStatusList[i].totalJetton)
                                mAddChipsButton.gameObject.SetActive(true);
                        }
                        else
                        {
                            RefreshUserButtonShow();
                        }

                        if (info.chairStatusList[i].lastTurnBuyJackpot > 0)
                        {
                            mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                            mLastTurnBuyJackPotValue.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) + info.chairStatusList[i].lastTurnBuyJackpot;
                        }
                        else
                        {
                            mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                        }

                        // Rebuilds a hand message from the chair's holeCards, so the hand can be
                        // shown again without a new send-card event.
                        mSendHandCard = new DominoProto.SC_SUBS_SEND_HAND_CARD();
                        mSendHandCard.cardList = info.chairStatusList[i].holeCards;
                        Debug.LogError("isShowCard:" + info.leftSendCardTime + "isShowCard :" + isFindLeftSendCardEnd + " gameStatus.gamePlayingStatus: " + info.gamePlayingStatus);
                        // While cards are still being dealt, the deal animation is replayed for
                        // the remaining time, and canShowPokerChesk is cleared so the animation
                        // without cards below is not started as well.
                        if (!isFindLeftSendCardEnd && info.gamePlayingStatus >= (int)DominoProto.enTPBoardVisualState.enTPBoardVisualState_START)
                        {
                            mGamePlayerList[selfChairId].PreLookCardRefreshHaveType(mSendHandCard.cardList, false, 0f, true, info.chairStatusList[i].throughCardShow);
                            mGamePlayerList[selfChairId].GetUIGame5SendCardAnimation().fra(3, true);

                            OneTurnShowSendCardAnimation(info.chairStatusList[i].holeCards, info.leftSendCardTime, info.gamePlayingStatus < (int)DominoProto.enTPBoardVisualState.enTPBoardVisualState_END);
                            canShowPokerChesk = false;
                        }
                        else if (info.gamePlayingStatus != (int)DominoProto.enTPBoardVisualState.enTPBoardVisualState_DEAL)
                        {
                            // Outside DEAL, with dealing finished, the hand is shown directly
                            // after 0.65 seconds.
                            mGamePlayerList[selfChairId].PreLookCardRefreshHaveType(mSendHandCard.cardList, true, 0.65f, true, info.chairStatusList[i].throughCardShow);
                        }

                        // The type description and timer start only for a four-card hand.
                        if (mSendHandCard.cardList.Length == 4)
                        {
                            string des = CardTypeJudgeLogic.GetCardShowTypeByCards(mSendHandCard.cardList);
                            mGamePlayerList[selfChairId].StartTimer(des, 0f);
                        }
                        // The loop goes on past the local player, so through-cards of later chairs
                        // in the list are shown too.
                        continue;
                    }
                    else
                    {
                        // A through-card value of -1 leaves the other player's watch index
                        // unchanged.
                        if (info.chairStatusList[i].throughCardShow != -1)
                        {
                            mGamePlayerList[info.chairStatusList[i].charId].RefreshWatchIndex(info.chairStatusList[i].throughCardShow);
                        }
                    }
                }
            }
            // When dealing is still running but the local player's animation was not started, the
            // deal animation runs with no cards, for example for a watcher.
            if (isFindLeftSendCardEnd == false && canShowPokerChesk && info.gamePlayingStatus >= (int)DominoProto.enTPBoardVisualState.enTPBoardVisualState_START)
            {
                OneTurnShowSendCardAnimation(null, info.leftSendCardTime, info.gamePlayingStatus < (int)DominoProto.enTPBoardVisualState.enTPBoardVisualState_END);
            }

            int localChar = LobbyManager.GetInstance().GetMySeatIndex();
            // The bet prompt is handled only when the current operator is the local chair and the
            // status carries a notice.
            if (info.noticeBet != null && localChar == info.curOpChair)
            {
                HandleSendCard(info.noticeBet);
            }

            // When it is someone else's turn, a playing local player who has not folded has any
            // pending call selection cleared.
            if (localChar != info.curOpChair && selfChairId >= 0)
            {
                Debug.LogError("mastPlaying:" + mGamePlayerList[selfChairId].IsPlaying());
                if (mGamePlayerList[selfChairId].IsPlaying() && mGamePlayerList[selfChairId].GetBetState() != (int)enTPBetState.enTPBetState_FOLD)
                {
                    mUserBar.ClearCallSelection();
                }
            }

            // The current operator's timer is restored only when time remains and the chair index
            // is valid.
            if (info.curOpRemainSec > 0 && info.curOpChair >= 0)
            {
                mGamePlayerList[info.curOpChair].RefreshCardValue(info.curOpRemainSec, info.curOpAllSce);
            }

        }


        //查询购买累计Jackpot
        int curBuyJackpot = 0;
        // curBuyJackpot stays 0 when the local chair is not in the list; if the chair appears more
        // than once, the last match wins.
        for (int i = 0; i < info.chairStatusList.Length; i++)
        {
            if (info.chairStatusList[i].charId == selfChairId)
            {
                curBuyJackpot = info.chairStatusList[i].thisTurnBuyJackpot;
            }
        }
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.SetTempBuyJackpot(curBuyJackpot);

        }

        // The coin balance comes from the local chair's allPacketJetton. Without that chair,
        // myAllPackageMoney is used instead, but only when it is 0 or more.
        bool isFindSelfChip = false;
        //上轮加钱赢的筹码
        for (int i = 0; i < info.chairStatusList.Length; i++)
        {
            if (info.chairStatusList[i].charId == selfChairId)
            {
                isFindSelfChip = true;
                LoginManager.GetInstance().SetAllCoin(info.chairStatusList[i].allPacketJetton);
                break;
            }
        }
        if (isFindSelfChip == false && info.myAllPackageMoney >= 0)
        {
            LoginManager.GetInstance().SetAllCoin(info.myAllPackageMoney);
        }


        //清理对应本地缓存
        mPublicPokerList.Clear();
    }

    /// <summary>
    /// Only active seats are matched by id; the result is null if no active seat has that id.
    /// </summary>
    private UIGame5Player GetGamePlayerByUUID(string uuid)
    {
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf
                && mGamePlayerList[i].GetID() == uuid)
            {
                return mGamePlayerList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Waits one frame, then clears the end info of the button seat at mZhuangJiaChair.
    /// </summary>
    private IEnumerator SetDeaderIndexForBarnner()
    {
        yield return null;
        mGamePlayerList[mZhuangJiaChair].ClearEndInfo();
    }

    /// <summary>
    /// Any index outside 0 to 4 falls back to 0. For example, 7 or -1 return mPlayerFivePtn[0].
    /// </summary>
    public GameObject GetPlayerFivePtn(int index)
    {
        index = index >= 0 && index <= 4 ? index : 0;
        return mPlayerFivePtn[index];
    }
}
