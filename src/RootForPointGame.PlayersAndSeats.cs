/*
 * Drives the seat and player side of the point-game table: it sizes the table from the room's
 * member limit, maps server chairs onto UI seat widgets and the 3-D table, and reacts to server
 * pushes for turns, revealed cards, jackpots, chat and results. Start subscribes handlers to the
 * global event bus and the result control, sizes the table with SetMaxTableNum, then builds the
 * seats with RefreshPlayerSeat; sizing must come first because seat building reads mMaxPlayer and
 * the 3-D controller. After RefreshPlayerSeat runs, mGamePlayerList is indexed by server chair,
 * and most lookups here rely on that. mLogicSeq tracks the server's game sequence, and a jump in
 * it triggers a full game revert request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ClientProto;
using DominoProto;
using DG.Tweening;
using PointGame;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class RootForPointGame : MonoBehaviour
{
    public float mAllJumpTime = 1.3f;
    public float mJumpTime = 0.1f;
    public float mJumpDelay = 0.02f;
    public bool mJumpTemp = true;
    public int mStopChar = 5;
    /// <summary>
    /// Tweeners created for the jump animation are kept here so they can be reached later as a
    /// group.
    /// </summary>
    private List<Tweener> mJumpTweenerLst = new List<Tweener>();

    /// <summary>
    /// Starts at -1, meaning no seat is held yet.
    /// </summary>
    public int mCurSitNum = -1;

    bool mIsFindD = true;
    float mCountTableTime = 8.0f;

    /// <summary>
    /// The move history list always starts with one "0" entry.
    /// </summary>
    List<string> moveHistory = new List<string>
    {
        "0"
    };
    int mPreSelectIndex = -1;
    bool mChatPageIsChat = true;

    /// <summary>
    /// Rebuilt by RefreshPlayerSeat so that element k is the UI widget for server chair k.
    /// </summary>
    List<UIPointPlayer> mGamePlayerList = new List<UIPointPlayer>();
    List<int> mPublicPokerList = new List<int>();
    int mZhuangJiaChair = -1;

    /// <summary>
    /// Both values are overwritten by SetMaxTableNum; mMaxTableCapatily is the capacity of the
    /// table layout and is what GetMaxChairCount reports.
    /// </summary>
    int mMaxTableNum = 7;
    int mMaxTableCapatily = 7;

    float mPkTweenTime = 2f;
    float mPkWaitTime = 1f;
    float mPkGoTime;
    float mWaitTimeToEnd;
    long mIncreseTotal;


    private string PlayerWinHisStr = string.Empty; // 玩家历史记录字符串
    /// <summary>
    /// Starts at 1, not 0.
    /// </summary>
    private int curHistoryStrHeadIndex = 1;// 当前玩家历史记录头索引

    //初始化maxchair
    private void IniChairMax()
    {
        // The work runs only while the shared value is still negative; Start resets it to -1 so
        // that each table entry computes it again.
        if (Singleton<LobbyManager>.GetInstance().mMaxTableChairNum < 0)
        {
            //先读取table枚举来决定最多坐几个人
            int maxmember = Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.maxmember;
            int sitCount = 0;
            Singleton<LobbyManager>.GetInstance().mMaxTableChairNum = 0;
            // Walks row maxmember of mSetOpenSet. Open columns below 4 are counted in sitCount,
            // and the first open column at 4 or above sets the result to maxmember minus that
            // count. For example, with maxmember 5 and open columns 0, 2 and 4, sitCount is 2 when
            // column 4 is reached, giving 3. If no open column lies at 4 or above, the value stays
            // 0.
            for (int i = 0; i < mSetOpenSet.GetLength(1); i++)
            {
                if (mSetOpenSet[maxmember, i] > 0)
                {
                    if (i >= 4)
                    {
                        Singleton<LobbyManager>.GetInstance().mMaxTableChairNum = maxmember - sitCount;
                        break;
                    }

                    sitCount++;
                }
            }
        }
    }

    void OnEnable()
    {
        mBackButton.onClick.AddListener(HandleClickReadmeButton);
        mChatButton.onClick.AddListener(HandleClickChat);
        mJackpotButton.onClick.AddListener(bofs);
        mHistoryButton.onClick.AddListener(OnOpenHistoryClick);
        mAddChipsButton.onClick.AddListener(OnTakeCoinBackClick);
        mGame4ChipsText.text = "0";
        curChipsLevel = 0;
    }

    private void AddButtonListener()
    {
        mBackButton.onClick.AddListener(HandleClickReadmeButton);
        mChatButton.onClick.AddListener(HandleClickChat);
        mJackpotButton.onClick.AddListener(bofs);
        mHistoryButton.onClick.AddListener(OnOpenHistoryClick);
        mAddChipsButton.onClick.AddListener(OnTakeCoinBackClick);
        mGame4ChipsText.text = "0";
        curChipsLevel = 0;
    }

    public int GetMaxChairCount()
    {
        return mMaxTableCapatily;
    }

    public int GetLogicSeq()
    {
        return mLogicSeq;
    }

    public int GetSmallBlind()
    {
        return mSmallBlind;
    }

    /// <summary>
    /// Room sizes 1 to 5 use the 5-seat layout and sizes 6 and 7 use the 7-seat layout. Any other
    /// size only logs an error, so the previous capacity is kept and is still passed to the 3-D
    /// controller.
    /// </summary>
    private void SetMaxTableNum(int playerCount)
    {
        mMaxTableNum = playerCount;
        switch (playerCount)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                mMaxTableCapatily = 5;
                break;
            case 6:
            case 7:
                mMaxTableCapatily = 7;
                break;
            default:
                Debug.LogError("error player count form server : " + playerCount);
                break;
        }

        // Entering a new table size also clears the shown chip total and chip level.
        mGame4ChipsText.text = "0";
        curChipsLevel = 0;
        if (m_3DController != null)
        {
            m_3DController.Init(mMaxTableCapatily);
        }
    }

    /// <summary>
    /// Returns true (onlooker) when the account or the room data is missing, or when the account id
    /// appears in no member entry.
    /// </summary>
    private bool IsLookOn()
    {
        bool isLook = true;
        AccountBaseInfo account = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
        SC_CMD_ROOM_ENTER_body data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        if (account != null && data != null)
        {
            string accid = account.id;
            for (int i = 0; i < data.memberlist.Length; i++)
            {
                RoomMember player = data.memberlist[i];
                if (player.id == accid)
                {
                    isLook = false;
                    break;
                }
            }
        }
        return isLook;
    }

    /// <summary>
    /// 获取玩家对象
    /// </summary>
    /// <param name="accountID"></param>
    private UIPointPlayer GetPlayer(string accountID)
    {
        // Only active seat objects are matched, so a player on a hidden seat is reported as null.
        // FindPlayer below applies the same test.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf && mGamePlayerList[i].GetID() == accountID)
                return mGamePlayerList[i];
        }

        return null;
    }

    private UIPointPlayer FindPlayer(string id)
    {
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf && mGamePlayerList[i].GetID() == id)
                return mGamePlayerList[i];
        }

        return null;
    }

    /// <summary>
    /// 获取筹码飞向哪里
    /// </summary>
    /// <param name="chip">筹码数目</param>
    /// <param name="target">筹码飞向目标</param>
    /// <param name="isHaveChipAni">是否有筹码飞行</param>
    /// <param name="showChipTime">显示筹码的时长</param>
    /// <param name="isPlaySound">是否播放语音</param>
    void SetSoloChipsAni(long chip, GameObject target = null, bool isHaveChipAni = false, float showChipTime = 0.1f, 
        bool isPlaySound = false)
    {
        // With no target given, the chips fly to the parent of a free chip-count text.
        if (target == null)
        {
            target = GetIdleChipsText(false).transform.parent.gameObject;
        }
        // A target collapsed to zero height is restored to full scale so the chips landing on it
        // can be seen.
        if (target.GetComponent<RectTransform>().localScale == new Vector3(1, 0, 1))
        {
            target.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        }
        int chipsLevel = GetChipsLevel(chip);
        // The coroutine handle is stored in chipsCoroutine, which the coroutine clears itself when
        // it ends.
        chipsCoroutine = StartCoroutine(SetSoloChipsAniCor(chipsLevel, true, target, chip, showChipTime, isPlaySound));
    }

    public Sprite GetChipImageByLevel(int chipsLevel)
    {
        // Levels above 5 are clamped to 5, and level n uses sprite n-1. If that slot is empty, the
        // first sprite is used instead.
        chipsLevel = chipsLevel > 5 ? (5) : chipsLevel;
        return mChipsImage[chipsLevel - 1] ?? mChipsImage[0];
    }

    /// <summary>
    /// Registered in Start for both event 4 and event 16. The payload must be a JackpotEventArgs;
    /// the new coin value drives the rolling balance counter and becomes the current jump value.
    /// </summary>
    void ProcessUpdateFund(int a, object b)
    {
        var e = (JackpotEventArgs)b;
        SC_CMD_JACKPOT_PUSH po = e.jackpotMsg;

        CountBalanceNumber(po.body.coin);
        mCurJumpValue = po.body.coin;
    }

    void ShowLastCard(SC_SUBS_SHOW_LAST_CARD data)
    {
        int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        // isMe is passed as the last argument, so only the local player's own card update also
        // changes the hand count.
        bool isMe = (myChair == data.iCharId);

            // 参数（玩家椅子号，手牌，是否播放动画，是否需要一点时间，是否更新手牌数量）
        m_3DController.ShowPlayerCard(data.iCharId, data.card, true, true, isMe);
    }

    void ProcessSelfChairChange(int a, object o)
    {
        SC_CMD_ROOM_ENTER_body data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();

        if (data == null)
        {
            return;
        }
        
        // On a reconnect, the room's private JSON is read. If its game sequence is nonzero and
        // equal to the one already held, the table is already in sync and nothing is reset.
        if (data.isReconnect)
        {
            FixRoomInfo roomInfo = data.roomInfo;
            DominoProto.FixRoomTexasInfo fixRoomTexasInfo =
                JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
            if (fixRoomTexasInfo.gameStatus.logicSeq != 0 && 
                fixRoomTexasInfo.gameStatus.logicSeq == mLogicSeq)
            {
                return;
            }
        }
        // Every all-in chip stack is hidden and its first chip sprite is reset to level 1 before
        // the seats are rebuilt for the new chair.
        for (int ii = 0; ii < mGame5AllinChipsRoot.Length; ii++)
        {
            mGame5AllinChipsRoot[ii].transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[0];
            mGame5AllinChipsRoot[ii].transform.Find("Chips").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (1)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (2)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (3)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (4)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (5)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (6)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].transform.Find("Chips (7)").gameObject.SetActive(false);
            mGame5AllinChipsRoot[ii].SetActive(false);
        }

        RefreshPlayerSeat();
    }

    private void Start()
    {
        // Auto-rotation is kept on but limited to the two landscape orientations.
        Screen.orientation = ScreenOrientation.AutoRotation;
        // 默认设置为true，此模式下Unity会根据屏幕方向自动旋转到最近的能显示的界面
        Screen.autorotateToPortrait = false;
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortraitUpsideDown = false;

        Singleton<SoundManager>.GetInstance().playBackgroundMusic(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_BACKGROUND));
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_GAME_IN));

        mSendHandCard = null;
        mGamePlayerList.Clear();
        mPublicPokerList.Clear();
        


        // The numbers are event ids on the shared notifier. The same handler, ProcessUpdateFund,
        // serves both 4 and 16.
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            6, this.ProcessSCUpdateRoomData);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            9, this.ont);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            10, this.OnReconnectClearChips);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            12, this.oog);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            13, this.onu);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            14, this.ProcessSelfChairChange);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            4, this.ProcessUpdateFund);
        Singleton<GlobalEventNotify>.GetInstance().Subscribe(
            16, this.ProcessUpdateFund);

        // The result control calls these handlers in turn as it plays back the end of a hand.
        mGameResultControl.OnShowPlayerCard += ono;
        mGameResultControl.OnShowPot += OnPkOrAllCmp;
        mGameResultControl.OnEnd += StopPlayResult;
        mGameResultControl.OnShowJackPotWin += ShowJackPotWin;
        mGameResultControl.OnSetFinalJetton += SetResultFinalJetton;
        mNextQueryJeackPotTime = -1;

        // A negative value makes IniChairMax compute the chair limit again for this room.
        Singleton<LobbyManager>.GetInstance().mMaxTableChairNum = -1;
        // Seats are ordered before the game map is cleared; the 3-D table is built for the room's
        // size first, and the room's snapshot is shown on the ordered seats.
        ClientProto.SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        mMaxPlayer = enterBody.roomInfo.maxmember;
        mRoomID = enterBody.roomid;
        SetMaxTableNum(mMaxPlayer);
        RefreshPlayerSeat();
        RefreshRoomInfo();
        // Pending lobby messages are dropped only after the seats and the room info have been
        // built from the enter snapshot.
        Singleton<LobbyManager>.GetInstance().GetPendingMessages().Clear();
    }

    private void GetPlayerHistoryStr(string nickName)
    {
        string str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_SITDOWN);
        // MOVEHIS_KEY_NAME is the placeholder in the localized text that is replaced by the
        // nickname. The stand-up version below works the same way.
        str = str.Replace(MOVEHIS_KEY_NAME, nickName);
        AddMoveHistory(str);
    }

    private void GetPlayerStandUpHistoryStr(string nickName)
    {
        string str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_STANDUP);
        str = str.Replace(MOVEHIS_KEY_NAME, nickName);
        AddMoveHistory(str);
    }

    public void ShowJackPotWin(JackpotRes data)
    {	
	Debug.LogError("showJackPotWin");
        GameObject jpPage = PageManager.bax(PageManager.tk, false);
        if (jpPage != null)
        {
            UIPointWinJackpotPage page = jpPage.GetComponent<UIPointWinJackpotPage>();
            if (page != null)
            {
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_JACKPOT));
                // The won amount is shown on the jackpot page for 3 seconds, and only when the
                // page opens and has its script.
                page.ShowPointForResult(data.winJetton, 3f);
            }
        }
    }

	public void SetResultFinalJetton(CmpPlayer[] startArr)
	{
		
		if (startArr != null)
		{
			UIPointPlayer playerOfNames = null;
			// Each entry updates both the UI chip count and the 3-D chip stack. Entries whose id
			// matches no active seat are skipped.
			for (int i = 0; i < startArr.Length; i++)
			{
				playerOfNames = this.GetPlayer(startArr[i].playerid);
				if (playerOfNames != null)
				{
					playerOfNames.SetCurrentChips(startArr[i].totalJetton);
					this.m_3DController.SyncPlayerStack(playerOfNames.GetCharId(),startArr[i].totalJetton);
				}
			}
		}
	}

    public GameObject GetPlayerPosFive(int p)
    {
        // Any index outside 0 to 4 falls back to position 0. The seven-seat version below does the
        // same for 0 to 6.
        p = p >= 0 && p <= 4 ? p : 0;
        return mPlayerFivePtn[p];
    }

    public GameObject GetPlayerPosSeven(int p)
    {
        p = p >= 0 && p <= 6 ? p : 0;
        return mPlayerSevenPtn[p];
    }

    /// <summary>
    /// 显示某位玩家赢牌类型
    /// </summary>
    private void UpdateAllMoveHistory(string nickName, int[] cardList, int type)
    {
        string str = string.Empty;
        if (cardList == null)
        {
            return;
        }
        // Type 1 shows two point totals. The first is the sum of the ones and tens digits of the
        // first two cards, mod 10. The second is the digit sum of the remaining cards, mod 10. For
        // example, cards 23, 45, 61 and 12 give 3+2+5+4=14, so 4, and 1+6+2+1=10, so 0; the line
        // reads "4/0". Fewer than two cards gives 0/0.
        if (type == 1)
        {
            int r1 = 0;
            int r2 = 0;
            if (cardList.Length >= 2)
            {
                r1 = (cardList[0] % 10 + cardList[0] / 10 % 10 + cardList[1] % 10 + cardList[1] / 10 % 10) % 10;

                for (int i = 2; i < cardList.Length; i++)
                {
                    r2 += cardList[i] % 10 + cardList[i] / 10 % 10;
                }
                r2 = r2 % 10;
            }
            str = "<color=#ffffff>  " + nickName + " : </color>" + r1 + "/" + r2;
            AddMoveHistory(str);
        }
        else
        {
            str = "<color=#ffffff>  " + nickName+" : </color>";
            switch (type)
            {
                case 2:
                    str += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;

                case 5:
                    str += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;

                case 3:
                    str += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;

                case 4:
                    str += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
            }
            // Type 0 adds nothing. Any other unlisted type still adds a line with the name but no
            // win text.
            if (type != 0)
            {
                AddMoveHistory(str);
            }
        }
    }   
    

    //通过mLogicSeq来判断，后面的返回true，相同的返回false
    private bool ProcessNeedRevertGame(int logicSeq)
    {
        Debug.LogError("ISEQ:"+logicSeq+":"+mLogicSeq);
        // The new sequence is accepted if it equals the held one or is one or two ahead of it.
        // With mLogicSeq 10, the values 10, 11 and 12 are stored and false is returned. A value
        // such as 9 or 13 clears the sequence to -1, pushes the next heartbeat 2 seconds later,
        // asks the server to revert the game, and returns true.
        if (mLogicSeq != logicSeq && mLogicSeq!= logicSeq-1 && mLogicSeq != logicSeq - 2)
        {
            Debug.LogError("ProcessNeedRevertGame:"+logicSeq+":"+mLogicSeq);
            mLogicSeq = -1;
            NetWorkManager.SetLastSendHeartBeatTime(UnityEngine.Time.realtimeSinceStartup + 2);
            NetWorkManager.SendRevertGame();
            return true;
        }

        mLogicSeq = logicSeq;
        return false;
    }

    private void ShowTurnFlag()
    {
        int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        if (myChair < 0)
        {
            return;
        }

        // Finds the largest turn total among the other seated players. The local player's own
        // colour is then set against it: red if their shown chips plus their turn total cannot
        // exceed it, yellow if only their turn total is below it, gray otherwise. For example,
        // with 100 as the others' maximum, 50+20 gives red, 200+20 gives yellow, and a turn total
        // of 100 gives gray. UpdateTimeBankFlag below applies the same rule.
        long maxTimeBank = 0;
        for(int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].HasPlayer() && i != myChair && mGamePlayerList[i].GetTurnAllChip() > maxTimeBank)
            {
                maxTimeBank = mGamePlayerList[i].GetTurnAllChip();
            }
        }

        // mGamePlayerList is indexed by server chair, so myChair picks the local player's own
        // widget.
        if (mGamePlayerList[myChair].GetChipShowNum() > 0)
        {
            if (mUserBar != null)
            {
                if (mGamePlayerList[myChair].GetChipShowNum() + mGamePlayerList[myChair].GetTurnAllChip() <= maxTimeBank)
                {
                    mUserBar.SetTimeBankBackColor(TimeBankColorFlag.TimeBankColorFlag_RedColor);
                }
                else if (mGamePlayerList[myChair].GetTurnAllChip() < maxTimeBank)
                {
                    mUserBar.SetTimeBankBackColor(TimeBankColorFlag.TimeBankColorFlag_YellowColor);
                }
                else
                {
                    mUserBar.SetTimeBankBackColor(TimeBankColorFlag.TimeBankColorFlag_GrayColor);
                }
            }
        }
        else if(mUserBar != null)
        {
            mUserBar.HideTimeBankBackColor();
        }
    }

    private void UpdateTimeBankFlag()
    {
        int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        if (myChair < 0)
        {
            return;
        }

        long othersMaxTimeBank = 0;
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            UIPointPlayer player = mGamePlayerList[i];
            if (player.HasPlayer() && i != myChair && player.GetTurnAllChip() > othersMaxTimeBank)
            {
                othersMaxTimeBank = player.GetTurnAllChip();
            }
        }

        UIPointPlayer me = mGamePlayerList[myChair];
        // With no chips shown, the colour is hidden rather than set.
        if (me.GetChipShowNum() <= 0)
        {
            if (mUserBar != null)
            {
                mUserBar.HideTimeBankBackColor();
            }
            return;
        }

        if (mUserBar == null)
        {
            return;
        }

        if (me.GetChipShowNum() + me.GetTurnAllChip() <= othersMaxTimeBank)
        {
            mUserBar.SetTimeBankBackColor(TimeBankColorFlag.TimeBankColorFlag_RedColor);
        }
        else if (me.GetTurnAllChip() < othersMaxTimeBank)
        {
            mUserBar.SetTimeBankBackColor(TimeBankColorFlag.TimeBankColorFlag_YellowColor);
        }
        else
        {
            mUserBar.SetTimeBankBackColor(TimeBankColorFlag.TimeBankColorFlag_GrayColor);
        }
    }

    public void OnPkOrAllCmp(PotCmpRes data, bool mask)
    {
        HandleGamePkResult(data, 4.0f, mask);
        // The mask flag chooses between the masked-pot and the normal-pot text key. Only the first
        // compared player is reported, so the list must not be empty.
        int evtType = mask ? (int)LocKey.KEY_GAME5_WIN_MASKPOT_POINT : (int)LocKey.KEY_GAME5_WIN_NORMALPOT_POINT;
        boez(data.CmpPlayerList[0].nickName, evtType, data.CmpPlayerList[0].winJetton, data.CmpPlayerList[0].feeJetton, (int) data.CmpPlayerList[0].cardType, data.CmpPlayerList[0].cardList);
    }

    public int GetChipsLevel(long chips)
    {
        int chipsLevel = 1;
        // Levels follow quarters of mMaxGold. For example, with mMaxGold 400, a value of 50 gives
        // level 1, 150 gives 2, and 250 gives 3. Anything above three quarters also gives 3.
        if (chips < mMaxGold / 4)
        {
            chipsLevel = 1;
        }
        else if (mMaxGold / 4 < chips && chips <= mMaxGold / 2)
        {
            chipsLevel = 2;
        }
        else if (mMaxGold / 2 < chips && chips <= (mMaxGold / 4 * 3))
        {
            chipsLevel = 3;
        }
        else
        {
            chipsLevel = 3;
        }

        return chipsLevel;
    }

    private void HideAllPlayer()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].gameObject.SetActive(false);
        }
    }

    private void ClearAllPlayer()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i].ClearPlayer();
        }
    }

    private void StopResultAnimation()
    {
        // Each running result animation is stopped and its handle cleared. The PK button is reset
        // whenever a coroutine is stopped.
        if (mChipTextChangeCor != null)
        {
            StopCoroutine(mChipTextChangeCor);
            mChipTextChangeCor = null;
            _InitShowSetTablePKButton(0);
        }

        if (mPkGoTweener != null)
        {
            // Kill(true) completes the tweens before killing them, so the objects end at their
            // final state instead of mid-animation.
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

    public void ShowWarning(string msg)
    {
        GameManager.ShowMessage(msg, GameManager.MessageType.enType_Tip, string.Empty);
    }

    public void ShowTip(string msg)
    {
        GameManager.ShowMessage(msg, GameManager.MessageType.enType_Tip, string.Empty);
    }

    private void RefreshSitDownState()
    {
        SC_CMD_ROOM_ENTER_body data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember[] members = data.memberlist;
        bool isSitDown = false;
        string myId = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i].id == myId)
            {
                isSitDown = true;
                break;
            }
        }

        // The invite or sit-down callback is switched on for every seat only when the local
        // account is not among the room members. UpdateSitDownState below does the same.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].SetInviteOrSitdownCallback(!isSitDown);
        }
    }

    private void UpdateSitDownState()
    {
        SC_CMD_ROOM_ENTER_body data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember[] members = data.memberlist;
        bool isSitDown = false;
        string myId = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().id;
        for (int i = 0; i < members.Length; i++)
        {
            if (members[i].id == myId)
            {
                isSitDown = true;
                break;
            }
        }

        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].SetInviteOrSitdownCallback(!isSitDown);
        }
    }

    private void CloseEscapeMessageBox()
    {
        int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        // The escape box is closed only while the player holds a seat.
        if (myChair >= 0)
        {
            PageManager.bas(PageManager.zt());
        }
    }


    #region MainGame
    void NoticeBet(SC_SUBS_NOTICE_BET bt)
    {
        StopResultAnimation();
        m_3DController.StopWaitBar();
        mGame4PlayerArray[0].CloseSpriteTimerAni();
        int newturn = bt.iCharId;
        int remindSec = bt.remaindSec;
        int selfChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        Debug.LogError("MyChairId:" + selfChair + ":" + bt.iCharId);
        // Setting the check time one second into the past restarts the wait that
        // ShowActiveTimeCorountine measures from this moment.
        mCheckCardEndTime = Time.realtimeSinceStartup - 1;
        if (selfChair == newturn)
        {
            ShowWarning(_GetNoticeBetText(bt));
        }

        // The progress bar is shown only when the server sends remaining seconds, using that value
        // as both the total and the time left.
        if (remindSec > 0)
        {
            m_3DController.ShowProgressbar(newturn, remindSec, remindSec);
        }

        if (selfChair == newturn)
        {
            if (mUserBar != null)
            {
                mUserBar.HideTimeBankBackColor();
            }

            if (mTurnBar != null)
            {
                // The turn options receive the player's turn total and shown chip count, read from
                // the widget for the acting chair.
                long singleTime = mGamePlayerList[newturn].GetTurnAllChip();
                long allTime = mGamePlayerList[newturn].GetChipShowNum();
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_TRUN_ON));
                mTurnBar.ShowTurnOptions(bt, singleTime, allTime);
            }
        }
        else if (mTurnBar != null)
        {
            mTurnBar.HideTurnBar();
        }
    }

    #region 设置玩家头像
    internal Texture GetHeadTexture(string id)
    {
        int index = 0;
        if (!string.IsNullOrEmpty(id))
        {
            // TryParse leaves index at 0 when the id is not a number, so such ids use the first
            // texture.
            int.TryParse(id, out index);
        }

        if (m_HeadTextureAry == null)
        {
            return null;
        }

        // Returns null when no texture array is set or the parsed index is past its end.
        if (m_HeadTextureAry.Length <= index)
        {
            return null;
        }

        return m_HeadTextureAry[index];
    }
    #endregion

    int GetMsgPlayerChair(int chair)
    {
        // Converts a server chair to a local index: chair 0 maps to itself and any other chair c
        // maps to mMaxPlayer - c. For example, with 7 seats, chair 2 maps to 5. An onlooker (no
        // chair, -1) sees the table as from chair 0.
        return chair <= 0 ? 0 : mMaxPlayer - chair;
    }

    public void ShowHoleCards(SC_SUBS_COMP_CARDS_RES cmpData)
    {
        CmpPlayer[] players = cmpData.AllPlayerCmpRes;
        int mychair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

        // Every seat is reset first. After that, the hole cards of each compared player other than
        // the local one are flipped face up.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].StupScene();
        }

        for (int i = 0; i < players.Length; i++)
        {
            if (mychair != players[i].CharId)
            {
                m_3DController.FlipPlayerCards(players[i].CharId, players[i].holeCards, true);
            }
        }
    }

    private void ShowOtherPlayerCardBack(SC_SUBS_GAME_STATUS status)
    {
        int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        for (int i = 0; i < status.chairStatusList.Length; i++)
        {
            var chairStatus = status.chairStatusList[i];
            // The local player, chairs not playing, and chairs whose bet type is 1 get no card
            // backs. Game statuses 2 and 3 pass 3 to ShowHandCards, and statuses 4 and 9 pass 4;
            // any other status shows nothing.
            if (chairStatus.charId == myChair || !chairStatus.isPlaying || chairStatus.betType == 1)
            {
                continue;
            }

            switch (status.gamePlayingStatus)
            {
                case 2:
                case 3:
                    m_3DController.ShowHandCards(chairStatus.charId, null, 3);
                    break;
                case 4:
                case 9:
                    m_3DController.ShowHandCards(chairStatus.charId, null, 4);
                    break;
            }
        }
    }

    void ShowEscapeMessageBox()
    {
        //展示提示框
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage msgBoxScript = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        if (msgBoxScript != null)
        {
            msgBoxScript.ShowMessage(
                MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ESCAPE_TABLE),
                OnLeaveRoomMessageBox);
        }
    }


    IEnumerator OnCmpCards(SC_SUBS_COMP_CARDS_RES cmpData)
    {

		yield break;
    }

    private string GetRoomName(RoomType type)
            {
                // Room types not listed here give an empty name.
                string typeName = string.Empty;
                switch (type)
                {
                    case RoomType.enRoomType_Smallest:
                        typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
                        break;
                    case RoomType.enRoomType_Small:
                        typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
                        break;
                    case RoomType.enRoomType_Medium:
                        typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
                        break;
                    case RoomType.enRoomType_Large:
                        typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
                        break;
                    case RoomType.enRoomType_VIP:
                        typeName = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
                        break;
                }

                return typeName;
            }

            public void ReceiveChat(ClientProto.SC_CMD_CHAT data)
            {
                // Every active seat whose id matches shows the chat bubble. Content type 3 is
                // passed as true, together with the emoji sprite lists.
                for (int i = 0; i < mGamePlayerList.Count; i++)
                {
                    if (mGamePlayerList[i].gameObject.activeSelf && mGamePlayerList[i].GetID() == data.body.playerId)
                    {
                        mGamePlayerList[i].ShowChatState(data.body.content.type == 3 ? true : false, data.body.content.tent, mEmojAllSpriteLists);
                    }
                }
            }

    #region IEnumerator
    IEnumerator SetSoloChipsAniCor(int chipsLevel, bool isChipAni, GameObject target, long chip, float showChipTime = 0.1f, bool isPlaySound = false)
    {
        if (isChipAni)
        {
            if(isPlaySound)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
            // A copy of the chip root is made under mChipAniFather, given the sprite for the chip
            // level, placed at the root's spot, and moved at once (duration 0) to the local
            // position of the target's parent. It then scales and rotates to match over 0.4
            // seconds and is destroyed when that time has passed.
            GameObject copyChips = GameObject.Instantiate(mGame4ChipsRoot, mChipAniFather);
            copyChips.SetActive(true);
            copyChips.transform.Find("Chips").GetComponent<Image>().sprite = mChipsImage[chipsLevel - 1] ?? mChipsImage[0];
            copyChips.transform.localEulerAngles = mGame4ChipsRoot.transform.localEulerAngles;
            copyChips.transform.localPosition = mGame4ChipsRoot.transform.localPosition;
            copyChips.transform.localScale = new Vector3(0.4f, 0.4f, 4f);
            GameObject endPereant = target.transform.parent.gameObject;
            // 获取在Dotween中的终点位置
            Vector3 positionRoot = endPereant.transform.localPosition;

            copyChips.transform.DOLocalMove(positionRoot, 0f);
            copyChips.transform.DOScale(new Vector3(0.85f, 0.85f, 1.1f), 0.4f);
            copyChips.transform.DORotate(endPereant.transform.localEulerAngles, 0.4f);

            yield return new WaitForSeconds(0.4f);
            Destroy(copyChips);
        }

        // With a nonzero show time, the bet is applied after that wait. With zero, it is applied
        // at once and the chip sound may play a second time after the flight.
        if(showChipTime != 0)
        {
            yield return new WaitForSeconds(showChipTime);
            
            SetPlayerBet(chip, target);
        }
        else
        {
            //定时播放音效
            if(isPlaySound)
                Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
            SetPlayerBet(chip, target);
        }

        // Clearing the handle here marks that no chip animation is running.
        chipsCoroutine = null;
    }

    IEnumerator OnPkGo()
    {
        // Counts mPkGoTime down by frame time, then hides the PK text and clears the handle. For
        // example, 2 seconds at 60 frames per second lasts about 120 frames.
        while (mPkGoTime > 0)
        {
            mPkGoTime -= Time.deltaTime;
            yield return null;
        }

        mTablePkTxt.gameObject.SetActive(false);
        pkCoroutine = null;
    }

    IEnumerator ShowActiveTimeCorountine()
    {
        // Checks once per second and, once more than mWaitTimeToEnd seconds have passed since
        // mCheckCardEndTime, clears the table load and stops.
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            if (Time.realtimeSinceStartup - mCheckCardEndTime > mWaitTimeToEnd)
            {
                ClearTableLoad();
                break;
            }
        }
    }
    #endregion

    #region 游戏中的信息UI
    void RefreshPlayerSeat()
    {
        int serverChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
        // The table is rotated so the local player's chair shows at UI slot 0. mGamePlayerList[k]
        // becomes slot (k + replaceIndex) mod mMaxPlayer. For example, with 7 seats and server
        // chair 2, replaceIndex is 5, so list[2] is slot 0 and list[0] is slot 5.
        int replaceIndex = GetMsgPlayerChair(serverChair);

        m_3DController.RotateChairMap(replaceIndex);
        
        bodk();

        mGamePlayerList.Clear();

        for (int i = replaceIndex; i < mMaxPlayer; i++)
        {
            mGamePlayerList.Add(GetPointPlayer(i));
        }

        for (int i = 0; i < replaceIndex; i++)
        {
            mGamePlayerList.Add(GetPointPlayer(i));
        }

        // Every seat is emptied in both the UI and the 3-D table before members are placed again,
        // so players who have left do not remain.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            m_3DController.ClearPlayerSeat(i);

            mGamePlayerList[i].RoomMemberChg(null, i, mRoomID);
        }

        SC_CMD_ROOM_ENTER_body data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
        RoomMember[] members = data.memberlist;
        // Members are placed by server chair, which must be below the seat count built above.
        for (int i = 0; i < members.Length; i++)
        {
            mGamePlayerList[members[i].chair].RoomMemberChg(members[i], members[i].chair, mRoomID);

            m_3DController.SyncRoomMember(members[i]);
        }
    }
    #endregion


    void onCallBackCancel(MessageBoxResult callBackData)
    {
        PageManager.bas(PageManager.zt());
    }
    #endregion

    public PointGame.UIPointPlayer GetPointPlayer(int chair)
    {
        int index = 0;
        // Returns the chair-th open slot in the mMaxPlayer row of mSetOpenSet. For example, if
        // columns 0, 2 and 3 are open, chair 1 gives mGame4PlayerArray[2]. A chair beyond the open
        // slots logs an error and returns null.
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (mSetOpenSet[mMaxPlayer, i] == 1)
            {
                if (chair == index)
                {
                    return mGame4PlayerArray[i];
                }
                index++;
            }
        }

        Debug.LogError("收到比实际大的iChairId:" + chair + " MaxPlayer:" + mMaxPlayer + "当前玩家数量: " + mGame4PlayerArray.Length+" "+index);
        return null;
    }

	int GetSelfIndex()
	{
		int mySelfIndex = 0;

		ClientProto.SC_CMD_ROOM_ENTER_body data = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
		if (data != null)
		{
			int dataLength = data.memberlist.Length;
			int index = 0;
			// Walks the first 9 columns of the mMaxPlayer row, counting open seats, and returns
			// the first open seat number no member holds. For example, with members in chairs 0
			// and 1, it returns 2. It returns 0 when there is no room data or every open seat is
			// taken.
			for (int i = 0; i < 9; i++)
			{
				if (mSetOpenSet[mMaxPlayer, i] == 1)
				{
					bool isSitDown = false;
					for (int j = 0; j < dataLength; j++)
					{
						ClientProto.RoomMember NowGoPlayer = data.memberlist[j];
						int playerChair = NowGoPlayer.chair;
						if (index == playerChair)
						{
							isSitDown = true;
							break;
						}
					}
					if (!isSitDown)
					{
						mySelfIndex = index;
						break;
					}
					index++;
				}
			}
		}

		return mySelfIndex;
	}
}
