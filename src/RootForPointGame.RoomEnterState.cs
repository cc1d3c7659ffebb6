/*
 * Rebuilds the point-game table when a room is entered or resynchronised, and routes live game
 * events to it. omd reads the room-enter body from LobbyManager, parses the room's private JSON
 * into a FixRoomTexasInfo, fills the header texts and seat layout, and then passes the embedded
 * game status to boef. boef rebuilds the whole table from one SC_SUBS_GAME_STATUS snapshot: pots,
 * dealer, each chair's bets and folds, the local player's hole cards, the current turn and its
 * timers. It applies all of this to both mGamePlayerList and m_3DController. Live events arrive
 * through ont, which drops any event that ProcessNeedRevertGame reports as outdated and then
 * dispatches by type code. OnDestroy detaches the global and result-control handlers, drops UI
 * references and restores free screen rotation.
 */
#region

using System;
using ClientProto;
using DG.Tweening;
using DominoProto;
using PointGame;
using UnityEngine;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

#endregion

public partial class RootForPointGame : MonoBehaviour
{
    /// <summary>
    /// Teardown for the table scene: detaches every handler this class registered, drops cached UI,
    /// tween and coroutine references, and gives back all four rotation directions.
    /// </summary>
    private void OnDestroy()
    {
        // Uses the non-creating accessor so that teardown never builds a notifier. Each
        // Unsubscribe gets a fresh delegate, which C# delegate equality matches to any earlier
        // delegate for the same method on this instance.
        if (Singleton<GlobalEventNotify>.GetInstanceWithoutCreate() != null)
        {
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(6, new SlotEventHandler(ProcessSCUpdateRoomData));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(9, new SlotEventHandler(ont));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(10, new SlotEventHandler(OnReconnectClearChips));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(12, new SlotEventHandler(oog));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(13, new SlotEventHandler(onu));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(14, new SlotEventHandler(ProcessSelfChairChange));
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(4, new SlotEventHandler(ProcessUpdateFund));
            // Event ids 4 and 16 both feed ProcessUpdateFund, so both must be detached.
            Singleton<GlobalEventNotify>.GetInstanceWithoutCreate()
                .Unsubscribe(16, new SlotEventHandler(ProcessUpdateFund));
        }

        // The result control may already be gone. Otherwise its five callbacks, including onq on
        // OnEnd, would still point at this destroyed component.
        if (mGameResultControl != null)
        {
            mGameResultControl.OnShowPlayerCard -= ono;
            mGameResultControl.OnShowPot -= OnPkOrAllCmp;
            mGameResultControl.OnEnd -= onq;
            mGameResultControl.OnShowJackPotWin -= ShowJackPotWin;
            mGameResultControl.OnSetFinalJetton -= SetResultFinalJetton;
        }

        mPlayerFivePtn      = null;
        mPlayerSevenPtn     = null;
        mTypeText           = null;
        mChipsText          = null;
        mBackButton         = null;
        mChatButton         = null;
        mJackpotButton      = null;
        mBackAnimator       = null;
        mChatAnimator       = null;
        mJackpotAnimator    = null;
        mHisdtoryAnimator   = null;
        mChipsAnimator      = null;
        mTableChipsRootObj  = null;
        mTableChipsText     = null;
        mGame4PlayerArray   = null;
        mGame4CutdownRoot   = null;
        mGame4ChipsRoot     = null;
        mGame5AllinChipsRoot = null;
        mTurnBar             = null;
        mUserBar             = null;
        mHistoryButton       = null;
        mBroadcast           = null;
        mGame4BuyJackpot     = null;
        mXipaiAnimation      = null;
        mTableNumGo          = null;
        mTableJackPotText    = null;
        mTablePotChange      = null;
        chipsCoroutine       = null;
        mTablePKGo           = null;
        mTablePkTxt          = null;
        mPkGoTf              = null;
        mPkTxtTf             = null;
        mPkGoTweener         = null;
        mPkTxtTweener        = null;
        pkCoroutine          = null;
        mChipTextChangeCor   = null;
        xipaiCoroutine       = null;
        // Setting AutoRotation together with every autorotateTo flag lets the next scene rotate
        // freely again.
        Screen.orientation = ScreenOrientation.AutoRotation;
        Screen.autorotateToPortrait            = true;
        Screen.autorotateToLandscapeLeft       = true;
        Screen.autorotateToLandscapeRight      = true;
        Screen.autorotateToPortraitUpsideDown  = true;
    }

    /// <summary>
    /// Appends one line to the move history describing a winning hand. winType 1 shows a head/tail
    /// point pair, types 2–5 show a localized hand name, and winType 0 writes nothing.
    /// </summary>
    private void bofa(string playerName, int[] cards, int winType)
    {
        string message = string.Empty;
        // With null cards nothing is written, whatever the winType.
        if (cards == null)
        {
            return;
        }

        if (winType == 1)
        {
            int headPoint = 0, tailPoint = 0;
            if (cards.Length >= 2)
            {
                // Each card adds its ones digit and its tens digit, and the sum of the first two
                // cards is taken mod 10. Example: cards {23, 45, 16, 31} give head (3+2+5+4)%10 =
                // 4.
                headPoint = (cards[0] % 10 + cards[0] / 10 % 10 + cards[1] % 10 + cards[1] / 10 % 10) % 10;
                for (int i = 2; i < cards.Length; i++)
                {
                    tailPoint += cards[i] % 10 + cards[i] / 10 % 10;
                }

                // The remaining cards are summed the same way. In the example, (6+1)+(1+3) = 11,
                // so tail is 1 and the line reads "name : 4/1". With fewer than two cards, both
                // values stay 0.
                tailPoint %= 10;
            }

            message = "<color=#ffffff>  " + playerName + " : </color>" + headPoint + "/" + tailPoint;
            AddMoveHistory(message);
        }
        else
        {
            message = "<color=#ffffff>  " + playerName + " : </color>";
            // A winType other than 0–5 matches no case. It still passes the check below, so only
            // the coloured name is logged.
            switch (winType)
            {
                case 2:
                    message += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_BIG_SERIES);
                    break;
                case 5:
                    message += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SIX_GOD);
                    break;
                case 3:
                    message += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_SMALL_SERIES);
                    break;
                case 4:
                    message += Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_WIN_TYPE_TWIN_SERIES);
                    break;
            }

            if (winType != 0)
            {
                AddMoveHistory(message);
            }
        }
    }

    /// <summary>
    /// Builds mGamePlayerList as a rotation of the chairs that starts at GetReverseChair of the
    /// local seat, clears every slot, and then places each current room member.
    /// </summary>
    private void bodo()
    {
        //构造列表
        int mySeat = Singleton<LobbyManager>.GetInstance()
            .GetMySeatIndex();
        // The 3D chair map is rotated by the same start index, so list position i and 3D seat i
        // describe the same chair.
        int startIndex = GetReverseChair(mySeat);
        m_3DController.RotateChairMap(startIndex);
        bodk();
        mGamePlayerList.Clear();
        // Chairs from the start index up to mMaxPlayer are added first, then the chairs before it.
        // Example: with mMaxPlayer 6 and startIndex 2, the order is 2,3,4,5,0,1.
        for (int i = startIndex; i < mMaxPlayer; i++)
        {
            mGamePlayerList.Add(omn(i));
        }

        for (int i = 0; i < startIndex; i++)
        {
            mGamePlayerList.Add(omn(i));
        }

        // Every slot is first reset with a null member so that seats left over from a previous
        // layout are emptied.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            m_3DController.RebuildVisibleSeats(i);
            mGamePlayerList[i]
                .RoomMemberChg(null, i, mRoomID);
        }

        //加入房间初始化
        SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance()
            .RoomEnterBody();
        RoomMember[] members = enterBody.memberlist;
        for (int i = 0; i < members.Length; i++)
        {
            // Members are placed by their chair value used as a list index. Each chair must
            // therefore be below mPlayerList.Count, or the indexer throws.
            mGamePlayerList[members[i].chair]
                .RoomMemberChg(members[i], members[i].chair, mRoomID);
            m_3DController.SyncRoomMember(members[i]);
        }
    }

    /// <summary>
    /// Stores the sit-down flag that omd reads once and then clears.
    /// </summary>
    public void bobz(bool isSitDown)
    {
        mIsSitDown = isSitDown;
    }

    /// <summary>
    /// Rebuilds the whole table from one game-status snapshot, used on room enter and by omd. It
    /// first resets round state, then restores pots and the dealer. When gameStatus is 2, it also
    /// restores bets, hole cards, the current turn and timers. Finally it syncs the local coin
    /// total.
    /// </summary>
    private void boef(SC_SUBS_GAME_STATUS gameStatus, bool isEnter)
    {
        // The cached hand is dropped and set again only if the local chair is found playing
        // further down.
        mSendHandCard    = null;
        mZhuangJiaChair  = gameStatus.button;
        oly();
        mCheckCardTimeText.text = string.Empty;
        mCheckCardEndTime       = 0.0f;
        mGameResultControl.Stop();

        ResetSelfTurn();
        opc(mAddChipsButton, false);

        // Every seat is marked not playing first. The chair loop below then marks only the chairs
        // the snapshot reports as playing.
        oma();

        //游戏状态变化重置一些状态为下轮准备
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i]
                .HasPlayer())
            {
                mGamePlayerList[i]
                    .SetNewRound();
            }
        }

        m_3DController.HideAllCardsToMid(true);
        mRoomUniqueId.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE)
            + gameStatus.gameUniqueId;
        // A unique id of zero or less hides the room-id label. The label text is still assigned
        // above.
        if (gameStatus.gameUniqueId <= 0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }

        if (mGame5AllinChipsRoot != null)
        {
            //再来一局了，那么all in的筹码也清理吧
            for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
            {
                // Only stacks that are currently visible are reset, and each gets its first chip
                // sprite back and all eight chip children hidden. Their texts are zeroed whether
                // the stack is visible or not.
                if (mGame5AllinChipsRoot[i] != null && mGame5AllinChipsRoot[i]
                        .activeSelf)
                {
                    mGame5AllinChipsRoot[i].transform.Find("Chips")
                        .GetComponent<Image>()
                        .sprite = mChipsImage[0];
                    mGame5AllinChipsRoot[i].transform.Find("Chips")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (1)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (2)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (3)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (4)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (5)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (6)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].transform.Find("Chips (7)")
                        .gameObject.SetActive(false);
                    mGame5AllinChipsRoot[i].SetActive(false);
                }

                if (mGame5AllinChipsText[i] != null)
                {
                    mGame5AllinChipsText[i].text = "0";
                }
            }
        }

        //奖池
        if (mTablePotChange != null)
        {
            // Kill(true) completes the running pot tween before the label is reset, so the tween
            // cannot overwrite the reset text later.
            mTablePotChange.Kill(true);
            mTableJackPotText.text = "000000000";
        }

        //Jackpot
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }

        mLastTurnBuyJackPotValue.gameObject.SetActive(false);

        //奖池币
        long potTotal = 0;
        // Every pot is added to the total, but only non-zero pots get a floating chip label and 3D
        // pool chips.
        if (gameStatus.potShow != null)
        {
            for (int i = 0; i < gameStatus.potShow.Length; i++)
            {
                potTotal += gameStatus.potShow[i];
                if (gameStatus.potShow[i] != 0)
                {
                    GameObject potObject = GetIdleChipsText(true)
                        .transform.parent.gameObject;
                    potObject.transform.localScale = new Vector3(1, 1, 1);
                    GetIdleChipsText(false)
                        .text = CoinFormat.Grouped(gameStatus.potShow[i]);
                    onk(GetIdleChipsText(false));
                    onl(gameStatus.potShow[i], potObject, true, 0.0f, false);

                    //奖池筹码
                    m_3DController.SetPoolChips(i, gameStatus.potShow[i]);
                }
            }
        }

        // The total is left-padded with zeros to 9 characters, so 12345 shows as "000012345".
        // Longer numbers are not cut.
        mTableJackPotText.text = potTotal.ToString()
            .PadLeft(9, '0');
        m_3DController.Sync_deskchips(potTotal);

        // mAllGameChip starts from the restored pot total, not from zero.
        mAllGameChip = potTotal;
        Debug.LogError("allGameChip:" + mAllGameChip);
        int myChair = Singleton<LobbyManager>.GetInstance()
            .GetMySeatIndex();
        // Turn highlights are cleared on every seat before the dealer seat gets the animated one.
        // button must be a valid list index.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i]
                .ShowPlayerTurnAni(false, null, false);
        }

        Debug.LogError("Dutton:" + gameStatus.button + ":" + myChair);
        mGamePlayerList[gameStatus.button]
                .ShowPlayerTurnAni(true, null, true)
                .OnComplete(OnChangeLocationTweenComplete);
        m_3DController.MoveDealerIcon(gameStatus.button, false);
        //根据返回做相应的动作
        mIsGameStart = false;
        // Bets, hands and turns are restored only in status 2. Other statuses skip straight to the
        // jackpot and coin sync at the end.
        if (gameStatus.gameStatus == 2)
        {
            for (int i = 0; i < gameStatus.chairStatusList.Length; i++)
            {
                mGamePlayerList[gameStatus.chairStatusList[i].charId]
                    .SetTurnChip(gameStatus.chairStatusList[i].iTurnJetton);
                mGamePlayerList[gameStatus.chairStatusList[i].charId]
                    .SetCurBetMode(gameStatus.chairStatusList[i].betType);
                mGamePlayerList[gameStatus.chairStatusList[i].charId]
                    .SetIsPlaying(gameStatus.chairStatusList[i].isPlaying);
                mGamePlayerList[gameStatus.chairStatusList[i].charId]
                    .SetCurrentChips(gameStatus.chairStatusList[i].totalJetton, false);
                // betType above 0 means the chair has acted this round. Folds (1) move their bet
                // into a floating chip, other types show their bet action, and each case syncs the
                // 3D jetton.
                if (gameStatus.chairStatusList[i].betType > 0)
                {
                    // An all-in (3) with a zero turn bet gets no floating chip. It still reaches
                    // SyncBetJetton below.
                    if (gameStatus.chairStatusList[i].iTurnJetton == 0 && gameStatus.chairStatusList[i].betType == 3)
                    {
                        // !!!!可能有人下注筹码为0，但是下注类型为all in,避免显示0，all in!!!!
                    }
                    else if (gameStatus.chairStatusList[i].betType == 1)
                    {
                        mGamePlayerList[gameStatus.chairStatusList[i].charId]
                            .PlayerFold();
                        mGamePlayerList[gameStatus.chairStatusList[i].charId]
                            .ChangePlayerStateToFold();
                        m_3DController.FoldPlayerCard(gameStatus.chairStatusList[i].charId, false);
                        // A folded chair's bet this turn is moved from its turn chip to a floating
                        // chip drawn with fold styling.
                        if (gameStatus.chairStatusList[i].iTurnJetton > 0)
                        {
                            mGamePlayerList[gameStatus.chairStatusList[i].charId]
                                .SetTurnChip(0);
                            mGamePlayerList[gameStatus.chairStatusList[i].charId]
                                .SetBetActionWithShowFloatChip(enTPBetState.enTPBetState_FOLD, gameStatus.chairStatusList[i].iTurnJetton, true);
                        }
                    }
                    else
                    {
                        mGamePlayerList[gameStatus.chairStatusList[i].charId]
                            .SetTurnChip(0);
                        mGamePlayerList[gameStatus.chairStatusList[i].charId]
                            .SetBetActionWithShowFloatChip((enTPBetState) gameStatus.chairStatusList[i].betType, gameStatus.chairStatusList[i].iTurnJetton, true);
                    }
                    m_3DController.SyncBetJetton((enTPBetState) gameStatus.chairStatusList[i].betType, gameStatus.chairStatusList[i].charId,
                        gameStatus.chairStatusList[i].iTurnJetton);
                }
                else if (gameStatus.chairStatusList[i].iTurnJetton > 0)
                {
                    // 正常情况下，弃牌的时候offset为0，all in以及是跟注状态的时候，支持下注状态字段才发生变化，所以，判断一下，处于all in之后还需要
                    // 继续下注，这个时候显示一下筹码就好了.并且，筹码厚度按照弃牌显示
                    mGamePlayerList[gameStatus.chairStatusList[i].charId]
                        .SetTurnChip(0);
                    // A chair with no bet type but a positive turn bet still gets its chips shown,
                    // drawn as a fold so the thickness matches.
                    mGamePlayerList[gameStatus.chairStatusList[i].charId]
                        .SetBetActionWithShowFloatChip(enTPBetState.enTPBetState_FOLD, gameStatus.chairStatusList[i].iTurnJetton, true);
                    m_3DController.SyncBetJetton((enTPBetState) gameStatus.chairStatusList[i].betType, gameStatus.chairStatusList[i].charId,
                        gameStatus.chairStatusList[i].iTurnJetton);
                }

                // A non-playing chair is folded even if it has a bet type. Any single playing
                // chair marks the game as started.
                if (!gameStatus.chairStatusList[i].isPlaying)
                {
                    mGamePlayerList[gameStatus.chairStatusList[i].charId]
                        .PlayerFold();
                }

                if (gameStatus.chairStatusList[i].isPlaying)
                {
                    mIsGameStart = true;
                }

                m_3DController.SetChairStatus(gameStatus.chairStatusList[i].charId, gameStatus.chairStatusList[i]);
            }

            if (mIsGameStart)
            {
                //是否轮到自己下注
                AccountBaseInfo account = Singleton<LoginManager>.GetInstance()
                    .GetAccountBaseInfo();
                for (int i = 0; i < mGamePlayerList.Count; i++)
                {
                    // A running game with the local account seated but not playing shows its cards
                    // as folded.
                    if (mGamePlayerList[i]
                            .HasPlayer() && !mGamePlayerList[i]
                            .IsPlaying() && mGamePlayerList[i]
                            .GetID() == account.id)
                    {
                        mGamePlayerList[i]
                            .SetFoldCard(true);
                    }
                }
            }

            // 是否有手牌
            bool isShowCard = gameStatus.leftSendCardTime <= 0;
            // Set to false only when the local chair's cards were shown directly. The fallback
            // deal below checks it.
            bool needSendCard = true;
            // Statuses 2 and above are past the start, so the general status handler runs first,
            // before the hand display.
            if (gameStatus.gamePlayingStatus >= 2)
            {
                _ProcessGameStatus(gameStatus);
            }

            if (gameStatus.gamePlayingStatus >= 3 && gameStatus.leftCheckCardTime4 > 0)
            {
                // The remaining check-card time is divided by 1000 and added to
                // realtimeSinceStartup to give an absolute end time. When there is no time left,
                // both countdown values are zeroed.
                mCheckCardEndTime = gameStatus.leftCheckCardTime4 / 1000 + Time.realtimeSinceStartup;
                mCountAllTime     = mCountTableTime;
                mCountSubTime     = 0;
            }
            else
            {
                mCountAllTime = 0;
                mCountSubTime = 0;
            }

            if (gameStatus.gamePlayingStatus == 1)
            {
                _UpateStartGameUI(true);
            }

            //查看玩家自己是否有牌
            for (int i = 0; i < gameStatus.chairStatusList.Length; i++)
            {
                // Only playing chairs are checked: the local chair gets its hand and buttons
                // restored, and the other chairs have their shown-through card revealed.
                if (gameStatus.chairStatusList[i]
                    .isPlaying)
                {
                    if (gameStatus.chairStatusList[i].charId == myChair)
                    {
                        // A local chair that has folded may top up only while its total stays
                        // below the room's maxGold. Otherwise the jackpot-buy handler runs
                        // instead.
                        if (gameStatus.chairStatusList[i].betType == 1)
                        {
                            // The room's private JSON is parsed again here. fixRoomPrivate must
                            // therefore hold valid FixRoomTexasInfo JSON.
                            DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(
                                Singleton<LobbyManager>.GetInstance()
                                    .RoomEnterBody()
                                    .roomInfo.fixRoomPrivate);
                            if (texasInfo.maxGold > gameStatus.chairStatusList[i].totalJetton)
                            {
                                opc(mAddChipsButton, true);
                            }
                        }
                        else
                        {
                            _OnGame4BuyJackpotClick();
                        }

                        if (gameStatus.chairStatusList[i].lastTurnBuyJackpot > 0)
                        {
                            mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                            mLastTurnBuyJackPotValue.text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT)
                                + gameStatus.chairStatusList[i].lastTurnBuyJackpot;
                        }
                        else
                        {
                            mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                        }

                        mSendHandCard           = new SC_SUBS_SEND_HAND_CARD();
                        mSendHandCard.cardList  = gameStatus.chairStatusList[i].holeCards;
                        Debug.LogError("isShowCard:" + gameStatus.leftSendCardTime + "isShowCard :" + isShowCard +
                                       " gameStatus.gamePlayingStatus: " + gameStatus.gamePlayingStatus);

                        // If the deal time has not run out and play has begun, cards are shown at
                        // once. Statuses 2–3 show 3 cards and 4 or higher show 4, so the deal
                        // animation below is skipped.
                        if (!isShowCard && gameStatus.gamePlayingStatus >= 2)
                        {
                            // Example: gamePlayingStatus 3 gives showCount 3, and
                            // gamePlayingStatus 5 gives 4.
                            int showCount = gameStatus.gamePlayingStatus < 4
                                ? 3
                                : 4;
                            m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, gameStatus.chairStatusList[i].holeCards,
                                showCount);
                            needSendCard = false;
                        }
                        else if (gameStatus.gamePlayingStatus != 1)
                        {
                            //检查是否有穿牌，如果有，那么就按照穿牌的数量来确定亮牌数量
                            int shownCount = 3;
                            // A throughCardShow other than -1 means a fourth card is shown. It is
                            // also placed with ShowPlayerCard before the hand is drawn.
                            if (gameStatus.chairStatusList[i].throughCardShow != -1)
                            {
                                shownCount = 4;
                                //穿一张牌或者直接亮牌，要讲所有玩家要亮的牌的位置机型指定
                                m_3DController.ShowPlayerCard(gameStatus.chairStatusList[i].charId,
                                    gameStatus.chairStatusList[i].throughCardShow, false, false, false);
                            }

                            //游戏中还不能公开手牌
                            m_3DController.ShowHandCards(gameStatus.chairStatusList[i].charId, mSendHandCard.cardList, shownCount);
                        }

                        // A hand type is computed and shown as a chat bubble only when the hand
                        // holds exactly 4 cards.
                        if (mSendHandCard.cardList.Length == 4)
                        {
                            string cardType = CardTypeJudgeLogic.GetCardShowTypeByCards(mSendHandCard.cardList);
                            mGamePlayerList[myChair]
                                .OnChatText(cardType, 0);
                        }

                        // Once the local player's chair is handled the loop moves on. Chairs after
                        // it still get their shown-through card revealed below.
                        continue;
                    }

                    //穿牌的时候，也要公开穿牌
                    if (gameStatus.chairStatusList[i].throughCardShow != -1)
                    {
                        m_3DController.ShowPlayerCard(gameStatus.chairStatusList[i].charId, gameStatus.chairStatusList[i].throughCardShow,
                            false, false, false);
                    }
                }
            }

            // The deal animation runs only while deal time remains and no local hand was shown
            // directly, for example when the local seat is not playing. Its last argument matches
            // the 3-card case above.
            if (!isShowCard && needSendCard && gameStatus.gamePlayingStatus >= 2)
            {
                //游戏中还没有发牌动画，那么发一次，注意这个应该没有回调就直接发牌就好了，因为游戏状态已经下来了，可以直接发
                bodq(null, gameStatus.leftSendCardTime, gameStatus.gamePlayingStatus < 4);
            }

            //显示下注按钮呀，如果我还没下注的话
            int currentChair = Singleton<LobbyManager>.GetInstance()
                .GetMySeatIndex();
            // The bet prompt is shown only when the snapshot carries one and the local seat is the
            // seat to act.
            if (gameStatus.noticeBet != null && currentChair == gameStatus.curOpChair)
            {
                //这里就收到第一个下注了，那么去显示我的桌子的下注按钮
                NoticeBet(gameStatus.noticeBet);
            }

            //不是轮到我下注，如果我自己已经处于下注状态，那么禁用我下注进度条
            if (currentChair != gameStatus.curOpChair && myChair >= 0)
            {
                Debug.LogError("mastPlaying:" + mGamePlayerList[myChair]
                        .IsPlaying());
                // When another chair is acting and the local player is still in with a bet state
                // other than 1, the user bar switches to its waiting step.
                if (mGamePlayerList[myChair]
                        .IsPlaying() && mGamePlayerList[myChair]
                        .GetBetState() != 1)
                {
                    mUserBar.PlayOtherStep();
                }
            }

            // The turn progress bar is drawn only while time remains and a chair is acting.
            if (gameStatus.curOpRemainSec > 0 && gameStatus.curOpChair >= 0)
            {
                m_3DController.ShowProgressbar(gameStatus.curOpChair, gameStatus.curOpRemainSec, gameStatus.curOpAllSce);
            }
        }

        // Defaults to 0 when the local chair is missing from the status list, so the jackpot
        // buttons show no choice.
        int buyJackpot = 0;
        for (int i = 0; i < gameStatus.chairStatusList.Length; i++)
        {
            if (gameStatus.chairStatusList[i]
                .charId == myChair)
            {
                buyJackpot = gameStatus.chairStatusList[i]
                    .thisTurnBuyJackpot;
            }
        }

        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.SetChoiceBtn(buyJackpot);
        }


        // The coin total from the local chair's entry wins. The snapshot-wide value is used only
        // if no entry matched and it is not negative.
        bool found = false;
        for (int i = 0; i < gameStatus.chairStatusList.Length; i++)
        {
            if (gameStatus.chairStatusList[i]
                .charId == myChair)
            {
                found = true;
                Debug.Log("---set coin " + i + "  total is " + gameStatus.chairStatusList[i]
                              .allPacketJetton);

                Singleton<LoginManager>.GetInstance()
                    .SetAllCoin(gameStatus.chairStatusList[i]
                        .allPacketJetton);
                break;
            }
        }

        if (!found && gameStatus.myAllPackageMoney >= 0)
        {
            Debug.Log("---set coin " + myChair + "  total is " + gameStatus.myAllPackageMoney);
            Singleton<LoginManager>.GetInstance()
                .SetAllCoin(gameStatus.myAllPackageMoney);
        }

        // The public card list is emptied last, after the whole snapshot has been applied.
        mPublicPokerList.Clear();
    }

    /// <summary>
    /// Handler for global event 9: each game event is checked for being outdated, then routed by
    /// its type code nc to the matching handler.
    /// </summary>
    private void ont(int eventId, object data)
    {
        DominoEvent gameEvent = (DominoEvent) data;
        bool isOutdated = false;
        // Only codes 14, 7, 1, 2, 3, 4, 5 and 12 carry a logicSeq that is checked. Codes 8, 9, 10
        // and 16 are never checked.
        switch (gameEvent.nc)
        {
            case 14:
                isOutdated = ProcessNeedRevertGame(gameEvent.nn.logicSeq);
                break;
            case 7:
                isOutdated = ProcessNeedRevertGame(gameEvent.ni.logicSeq);
                break;
            case 1:
                isOutdated = ProcessNeedRevertGame(gameEvent.nd.logicSeq);
                break;
            case 2:
                isOutdated = ProcessNeedRevertGame(gameEvent.ne.logicSeq);
                break;
            case 3:
                isOutdated = ProcessNeedRevertGame(gameEvent.nf.logicSeq);
                break;
            case 4:
                isOutdated = ProcessNeedRevertGame(gameEvent.ng.logicSeq);
                break;
            case 5:
                isOutdated = ProcessNeedRevertGame(gameEvent.nh.logicSeq);
                break;
            case 12:
                isOutdated = ProcessNeedRevertGame(gameEvent.nm.logicSeq);
                break;
        }

        // An outdated event is dropped completely, and no handler sees it.
        if (isOutdated)
        {
            return;
        }

        // Codes 2, 8, 9 and 10 reach no handler. Code 16 reveals the last card without any
        // sequence check.
        switch (gameEvent.nc)
        {
            case 14:
                bods(gameEvent.nn);
                break;
            case 7:
                _ProcessGameStart(gameEvent.ni);
                break;
            case 1:
                ProcessSendHandCard(gameEvent.nd);
                break;
            case 2:
                break;
            case 3:
                NoticeBet(gameEvent.nf);
                break;
            case 4:
                bodx(gameEvent.ng, true);
                break;
            case 5:
                ProcessCompCardsRes(gameEvent.nh);
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                break;
            case 12:
                HanleFirstTurnPotListEvent(gameEvent.nm);
                break;
            case 16:
                ShowLastCard(gameEvent.no);
                break;
        }
    }


    /// <summary>
    /// Returns the card front sprite at the given index, and slot 0 when that entry is null. The
    /// index itself is not range-checked.
    /// </summary>
    public Sprite boce(int vqz)
    {
        return cardFornt[vqz] ?? cardFornt[0];
    }

    // Chat信息处理
    public void bodm(SC_CMD_CHAT vrp)
    {
        // Every active seat whose player id matches gets the bubble, not only the first match.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf && mGamePlayerList[i]
                                                               .GetID() == vrp.body.playerId)
            {
                // Content type 3 is passed as true and all other types as false, together with the
                // text and the shared emoji sprite list.
                mGamePlayerList[i]
                    .ShowChatState(vrp.body.content.type == 3
                        ? true
                        : false, vrp.body.content.tent, mEmojAllSpriteLists);
            }
        }
    }

    /// <summary>
    /// Exposes mPreSelectIndex to other components.
    /// </summary>
    public int bodi()
    {
        return mPreSelectIndex;
    }

    /// <summary>
    /// Marks every seat in mGame4PlayerArray as not playing. boef calls it before restoring who
    /// plays.
    /// </summary>
    private void oma()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i]
                .SetIsPlaying(false);
        }
    }

    /// <summary>
    /// Opens the jackpot page. The click sound always plays, but no page opens until omd has cached
    /// the room's texas info.
    /// </summary>
    private void oot()
    {
        Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
        if (mFixRoomTexasInfoCache == null)
        {
            return;
        }

        GameObject page = UGUIHelper.SpawnObject(Singleton<UGUIHelper>.GetInstance()
            .PointGameJackpotPagePrefab);
        if (page != null)
        {
            UIPointJackpotPage jackpotPage = page.GetComponent<UIPointJackpotPage>();
            if (jackpotPage != null)
            {
                jackpotPage.UpdateJackpotTimes(mFixRoomTexasInfoCache);
            }
        }
    }

    /// <summary>
    /// Same lookup as boce: card sprite by index, with slot 0 used when the entry is null.
    /// </summary>
    public Sprite olm(int a)
    {
        return cardFornt[a] ?? cardFornt[0];
    }

    /// <summary>
    /// Sets up the table after room entry. It flushes pending win history, refreshes the seats,
    /// stops the running coroutines and tweens, closes the profile and confirm pages, reads room
    /// settings from the private JSON, and ends with the layout, boef and sit-down state.
    /// </summary>
    private void omd()
    {
        SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance()
            .RoomEnterBody();
        // Nothing happens without an enter body, so the table keeps its earlier state.
        if (enterBody != null)
        {
            //公告连赢的时候，显示聊天
            if (!string.IsNullOrEmpty(PlayerWinHisStr))
            {
                // The pending win message is written once and then cleared, so a later call does
                // not repeat it.
                AddMoveHistory(PlayerWinHisStr);
                PlayerWinHisStr = null;
            }

            // The sit-down flag is used only once. Both branches refresh seat info, and only the
            // else branch also resets table size and auto-check.
            if (mIsSitDown)
            {
                mIsSitDown = false;

                int seat = mCurSitNum;
                // Seat counts start at mCurSitNum and wrap. Example: mCurSitNum 4 with capacity 6
                // visits seats 4,5,0,1,2,3. When mCurSitNum is -1, both loops are skipped.
                for (int i = 0; i < mGame4PlayerArray.Length && mCurSitNum != -1; i++)
                {
                    mGame4PlayerArray[i]
                        .SetCurPlayerRoomCount(seat, -1);
                    seat++;
                    // Past the last seat (capacity − 1), the index returns to 0.
                    seat = seat > mMaxTableCapatily - 1
                        ? 0
                        : seat;
                }

                for (int i = 0; i < mMaxTableCapatily && mCurSitNum != -1; i++)
                {
                    mGame4PlayerArray[i]
                        .RefreshSelfInfo();
                }
            }
            else
            {
                for (int i = 0; i < mMaxTableCapatily && mCurSitNum != -1; i++)
                {
                    mGame4PlayerArray[i]
                        .RefreshSelfInfo();
                }

                SetMaxTableNumber(enterBody.roomInfo.maxmember);
                CheckAutoCheck();
            }

            if (mTurnBar != null)
            {
                mTurnBar.ResetBarPosition();
            }

            if (mUserBar != null)
            {
                mUserBar.PlayInRoomShow();
            }

            one();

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
                _InitShowSetTablePKButton(0);
            }

            // Stopping the chip-text coroutine resets the PK button again, even if the block above
            // already reset it.
            if (mChipTextChangeCor != null)
            {
                StopCoroutine(mChipTextChangeCor);
                mChipTextChangeCor = null;
                _InitShowSetTablePKButton(0);
            }

            // Clears visible all-in stacks much as boef does, except that the first Chips child
            // keeps its current active state here.
            if (mGame5AllinChipsRoot != null)
            {
                for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
                {
                    if (mGame5AllinChipsRoot[i] != null && mGame5AllinChipsRoot[i]
                            .activeSelf)
                    {
                        mGame5AllinChipsRoot[i].transform.Find("Chips")
                            .GetComponent<Image>()
                            .sprite = mChipsImage[0];
                        mGame5AllinChipsRoot[i].transform.Find("Chips (1)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (2)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (3)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (4)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (5)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (6)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].transform.Find("Chips (7)")
                            .gameObject.SetActive(false);
                        mGame5AllinChipsRoot[i].SetActive(false);
                    }

                    if (mGame5AllinChipsText[i] != null)
                    {
                        mGame5AllinChipsText[i].text = "0";
                    }
                }
            }

            PageManager.bas(PageManager.sn);
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance()
                .PointGameProfilePagePrefab);
            UGUIHelper.ReturnToPool(Singleton<UGUIHelper>.GetInstance()
                .PointGameConfirmPagePrefab);
            // After a reconnect, a "revert over" tip is shown once the enter body has been
            // applied.
            if (enterBody.isReconnect)
            {
                //恢复完成
                ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_REVERT_OVER));
            }

            FixRoomInfo roomInfo = enterBody.roomInfo;
            // Without room info the method stops here, so no layout, no status sync and no
            // sit-down update happen.
            if (roomInfo == null)
            {
                Debug.LogError("RoomInfo is null !!");
                return;
            }

            string privateJson = roomInfo.fixRoomPrivate;
            if (privateJson == null)
            {
                Debug.LogError("fixRoomPrivate is null !!");
            }

            // The parsed info is cached for oot, and its maxGold is kept in mMaxGold.
            DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(privateJson);
            mFixRoomTexasInfoCache = texasInfo;
            mMaxGold               = texasInfo.maxGold;
            if (texasInfo == null)
            {
                Debug.LogError("fixRoomTexasInfo is null !!");
            }

            // roomId must be an integer string, because int.Parse throws on anything else.
            int roomNumber = int.Parse(roomInfo.roomId);
            //显示房间id
            string roomNumberText = string.Empty;
            // The room number is shown with at least 3 digits: 7 becomes "007", 42 becomes "042",
            // and 123 or more stays as it is.
            if (roomNumber < 10)
            {
                roomNumberText = "00" + roomNumber;
            }
            else if (roomNumber >= 10 && roomNumber < 100)
            {
                roomNumberText = "0" + roomNumber;
            }
            else
            {
                roomNumberText = roomNumber.ToString();
            }

            // The header combines the room-type name with the padded number. The chips label uses
            // the Kmb2 format of the small stake, which is also kept as the small blind.
            mTypeText.text  = GetRoomTypeName((RoomType) roomInfo.roomtype) + " " + roomNumberText;
            mChipsText.text = CoinFormat.Kmb2(texasInfo.smallStake);
            mSmallBlind     = texasInfo.smallStake;

            mMaxPlayer = roomInfo.maxmember;

            mGameID = enterBody.gameid;
            mRoomID = enterBody.roomid;

            if (mGame4BuyJackpot != null)
            {
                mGame4BuyJackpot.SetBuyJackpot(texasInfo.buyjackpot1, texasInfo.buyjackpot2, texasInfo.buyjackpot3);
            }

            //更新其它UI数据
            if (enterBody.isCountDownStart)
            {
                _UpateStartGameUI(true);
            }
            else
            {
                _UpateStartGameUI(false);
            }

            for (int i = 0; i < mGame4PlayerArray.Length; i++)
            {
                // mSetOpenSet is indexed by the room's max players and the seat. Only seats marked
                // 1 are switched to default mode, and all other seats keep their current mode.
                if (mSetOpenSet[mMaxPlayer, i] == 1)
                {
                    mGame4PlayerArray[i]
                        .SetPlayerMode(enPlayerMode.enPlayerMode_Default, false);
                }
            }

            m_3DController.SetTableState(enPlayerMode.enPlayerMode_Default);

            // The logic sequence is taken from the snapshot before the layout and status sync. The
            // order is layout, then boef, then sit-down state.
            mLogicSeq = texasInfo.gameStatus.logicSeq;
            ProcessPlayerLayout(enterBody);
            Debug.LogError("isContDownStart:" + enterBody.isCountDownStart);
            boef(texasInfo.gameStatus, enterBody.isCountDownStart);
            UpdateSitDownState();
        }
    }

    /// <summary>
    /// Clears the bet info of every seat in mGame4PlayerArray. boef calls it at the start of each
    /// snapshot.
    /// </summary>
    private void oly()
    {
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            mGame4PlayerArray[i]
                .ClearPlayerBetInfo();
        }
    }

    /// <summary>
    /// Passes a pre-selection message to the user bar when one exists. Without the bar, the message
    /// is only logged.
    /// </summary>
    private void boeg(SC_SUBS_PRE_SELECTION preSelection)
    {
        Debug.Log("==== ProcessPreSelection ====");
        if (mUserBar != null)
        {
            mUserBar.SetOpenType(preSelection);
        }
    }

    /// <summary>
    /// Returns the room id that omd stored from the enter body.
    /// </summary>
    internal string boca()
    {
        return mRoomID;
    }


    /// <summary>
    /// Tweens a label's anchored Y to targetY over mJumpTime. X is fixed at its value when the call
    /// is made. Each tween is added to mJumpTweenerLst, so the owner of that list can kill it
    /// later.
    /// </summary>
    private Tween ooo(Text target, float targetY, float reserved)
    {
        Tweener tweener = DOTween.To(() => target.rectTransform.anchoredPosition,
            value => target.rectTransform.anchoredPosition = value,
            new Vector2(target.rectTransform.anchoredPosition.x, targetY), mJumpTime);
        mJumpTweenerLst.Add(tweener);
        return tweener;
    }

    /// <summary>
    /// Empty static method with no effect.
    /// </summary>
    private static void boge()
    {
    }

    /// <summary>
    /// OnEnd callback of the result control. It resets cards and the 3D table only while a result
    /// is playing, so an end without a running result does nothing.
    /// </summary>
    public void onq()
    {
        if (mIsStartPlayResult)
        {
            mGameResultControl.Stop();
            ClearCards();
            m_3DController.HideAllCardsToMid(false);
            m_3DController.m_RestoreValueForGameThirdQZ(true);
        }
    }

    /// <summary>
    /// Opens an OK/Cancel confirm box for leaving the table and keeps it in mEscapeMessageBox. The
    /// choice is passed to OnLeaveRoomMessageBox.
    /// </summary>
    private void olu()
    {
        mEscapeMessageBox = PageManager.bax(PageManager.zt(), false);
        UIMessageBoxPage messageBox = mEscapeMessageBox.GetComponent<UIMessageBoxPage>();
        // The text is set only if the spawned object has a message-box component. Otherwise the
        // reference is kept but nothing is shown.
        if (messageBox != null)
        {
            messageBox.ShowMessage(MessageBoxType.enMessageBoxType_OK_CACNEL,
                Singleton<LocManager>.GetInstance()
                    .GetText(LocKey.KEY_NOTICE_TITLE),
                Singleton<LocManager>.GetInstance()
                    .GetText(LocKey.KEY_ESCAPE_TABLE), new OnSelected(OnLeaveRoomMessageBox));
        }
    }
}
