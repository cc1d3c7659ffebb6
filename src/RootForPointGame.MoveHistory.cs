/*
 * Turns server sub-messages for a point-based card table into updates on the seated UI players
 * (mGamePlayerList) and the 3D table (m_3DController), and keeps a bounded list of localized
 * move-history lines. HandleGameSubsMsg first passes most message types through
 * ProcessNeedRevertGame and drops the message when that returns true; otherwise it routes it to a
 * handler such as ProcessSendBet or AddChipsOnBetRsp. Handlers that change a chair's chips set the
 * UI player and the 3D stack for the same chair, and many also append a line through
 * AddMoveHistory. ClearCards, ClearTableLoad and OnReconnectClearChips reset the all-in chip
 * piles, the pot tween and the players between hands. Per-frame work such as the Escape box, the
 * 10-second jackpot query and the card-check countdown sits in UpdateTableState.
 */
using DominoProto;
using PointGame;
using DG.Tweening;
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class RootForPointGame : MonoBehaviour
{
  //更新玩家筹码
  public void UpdatePlayersJetton(DominoProto.CmpPlayer[] players)
  {
    // A null array does nothing, and ids that GetPlayer cannot find are skipped. The UI player and
    // the 3D stack get the same totalJetton so both show one value; the 3D call is keyed by the
    // player's GetCharId, not the loop index.
    if (players != null)
    {
      UIPointPlayer player = null;
      for (int i = 0; i < players.Length; i++)
      {
        player = GetPlayer(players[i].playerid);
        if (player != null)
        {
          player.SetCurrentChips(players[i].totalJetton);
          m_3DController.SyncPlayerStack(player.GetCharId(), players[i].totalJetton);
        }
      }
    }
  }

  private void OnCloseMessageBox(MessageBoxResult result)
  {
    // The result is ignored; every button of the box leads to the same PageManager call.
    PageManager.bas(PageManager.zt());
  }

  private void AddMoveHistoryStandUp(string name)
  {
    // The localized template carries a MOVEHIS_KEY_NAME placeholder that is replaced by the
    // player's name before the line is queued.
    string str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_STANDUP);
    str = str.Replace(MOVEHIS_KEY_NAME, name);
    AddMoveHistory(str);
  }

  //玩家位置切换动画播放完毕
  private static void OnChangeLocationTweenComplete()
  {
    print("-----------D切换位置动画播放完毕-----------");
  }
  //更改播放金币动画公共函数
  public void ChangeJumpTextValue(long change, Text text, bool isAddChipsPanel, bool IsScreenMessage, PointTextChangedDelegate PointTextCangedDg = null, float changeTime = 0.5f)
  {
    long curStart = 0;
    // When the label shows the localized all-in text, the tween starts from 0. Otherwise the shown
    // number is parsed after stripping thousands separators, e.g. "1,250" gives 1250. Any other
    // non-numeric text makes long.Parse throw.
    if (text.text != Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_USER_GOLD_ALLIN))
    {
      curStart = long.Parse(text.text.Replace(",", string.Empty));
    }

    // Tweens a float from curStart to change over changeTime and hands each step, truncated to
    // long, to the optional callback; the Text itself is only written by that callback. The tween
    // is kept in mTablePotChange so ClearCards and ClearTableLoad can kill it.
    mTablePotChange = DG.Tweening.DOTween.To(
      (value) =>
      {
        if (PointTextCangedDg != null)
        {
          PointTextCangedDg((long)value);
        }
      }
      , curStart, change, changeTime).OnComplete(() =>
      {
        // On completion the label colour goes back to black before the text is passed on to onk.
        text.color = Color.black;

        onk(text);

      });
  }

  public Texture GetCardFrontTexture(int index)
  {
    // A null slot falls back to the texture at index 0; an index outside the array still throws.
    return cardForntTexture[index] ?? cardForntTexture[0];
  }

  private void OnDisable()
  {
    // These RemoveListener calls only take effect if they name the same delegates that were added,
    // and they repeat the list in RemoveButtonListeners; both must change together.
    mBackButton.onClick.RemoveListener(HandleClickReadmeButton);
    mChatButton.onClick.RemoveListener(HandleClickChat);
    mJackpotButton.onClick.RemoveListener(bofs);
    mHistoryButton.onClick.RemoveListener(OnOpenHistoryClick);
    mAddChipsButton.onClick.RemoveListener(OnTakeCoinBackClick);
  }

  private void RemoveButtonListeners()
  {
    mBackButton.onClick.RemoveListener(HandleClickReadmeButton);
    mChatButton.onClick.RemoveListener(HandleClickChat);
    mJackpotButton.onClick.RemoveListener(bofs);
    mHistoryButton.onClick.RemoveListener(OnOpenHistoryClick);
    mAddChipsButton.onClick.RemoveListener(OnTakeCoinBackClick);
  }

  private void UpdateTableState()
  {
    if (Input.GetKeyDown(KeyCode.Escape))
    {
      // The box is opened only when none is showing, so holding or repeating Escape never stacks
      // boxes.
      if (null == mEscapeMessageBox)
      {
        ShowEscapeMessageBox();
      }
    }

    if (Time.time > mNextQueryJeackPotTime)
    {
      // Rooms whose GameObject name ends in "v" (any case) never query the jackpot; for them the
      // next-query time is not advanced, so this test runs again on every call.
      if (!gameObject.name.ToLower().EndsWith("v"))
      {
        // Other rooms query at most once every 10 seconds of scaled game time.
        mNextQueryJeackPotTime = Time.time + 10;
        Singleton<LobbyManager>.GetInstance().QueryJackpot();
      }
    }

    // A zero or negative end time leaves the countdown label untouched. The check uses
    // realtimeSinceStartup, so pausing through timeScale does not stop the count.
    if (mCheckCardEndTime > 0)
    {
      // Text is shown only while the end time is still ahead and the remaining time minus
      // mCountSubTime is within mCountAllTime. The seconds are rounded up, e.g. 4.2 s left shows
      // 5; otherwise the label is blanked.
      if (mCheckCardEndTime > Time.realtimeSinceStartup && mCheckCardEndTime - Time.realtimeSinceStartup - mCountSubTime <= mCountAllTime)
      {
        string szCheckCardTimeTxt = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_CHECK_CARD_TIME);
        mCheckCardTimeText.text = szCheckCardTimeTxt.Replace(CHECK_CARD_KEY_TIME, Mathf.Ceil(mCheckCardEndTime - Time.realtimeSinceStartup).ToString());
      }
      else
      {
        mCheckCardTimeText.text = string.Empty;
      }
    }

  }

  /// <summary>
  /// Finds the first open seat position not held by any room member. Only slots marked 1 in the
  /// mMaxPlayer row of mSetOpenSet are counted, and point counts those open slots, not the raw
  /// index i. Example: members on chairs 0, 1 and 3 with the first four slots open gives 0 found, 1
  /// found, 2 missing, so the result is 2. It returns 0 when there is no room body, when position 0
  /// is free, or when every open position is taken.
  /// </summary>
  private int GetPointMaxLocationCount()
  {
    int locationMaxCount = 0;
    ClientProto.SC_CMD_ROOM_ENTER_body roomBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
    if (roomBody != null)
    {
      //玩家数量
      int playerCount = roomBody.memberlist.Length;
      //获取4人还是5，或是9人桌位置
      int point = 0;
      for (int i = 0; i < 9; i++)
      {
        if (mSetOpenSet[mMaxPlayer, i] == 1)//存在此位置
        {
          bool isFind = false;

          //遍历玩家
          for (int j = 0; j < playerCount; j++)
          {
            ClientProto.RoomMember Player = roomBody.memberlist[j];
            int localPoint = Player.chair;
            if (point == localPoint)//存在此占位
            {
              isFind = true;
              break;
            }
          }

          if (!isFind)
          {
            locationMaxCount = point;
            break;
          }
          point++;//判断下一个位置
        }
      }
    }
    return locationMaxCount;
  }

  public void SetIsChat(bool isChat)
  {
    mChatPageIsChat = isChat;
  }

  public void SetJumpValueTo(long jumpValue)
  {
    // Only the sign of the gap is kept: +1 when the target is above the current value, otherwise
    // -1, including when they are equal.
    mToJumpValue = jumpValue;//设置速度方向
    long errMoney = mToJumpValue - mCurJumpValue;
    mJumpSpeed = errMoney > 0 ? 1 : -1;
    // Any running UpdateBlance coroutine is stopped first so only one of them moves mCurJumpValue
    // at a time.
    if (mJumpCor != null)
    {
      StopCoroutine(mJumpCor);
    }
    mJumpCor = StartCoroutine(UpdateBlance());
  }

  private void AddMoveHistoryRemoveOneOPEN(string pName, int pType, long pKeepMoney, long pFee, int count, int[] cards)
  {
    // pType is cast straight to a LocKey, so the caller must pass a valid key value.
    string str = Singleton<LocManager>.GetInstance().GetText((LocKey)pType);
    str = str.Replace(MOVEHIS_KEY_NAME, pName);
    str = str.Replace(MOVEHIS_KEY_MONEY, CoinFormat.Grouped(pKeepMoney));
    string sCardStr = string.Empty;
    // Null cards leave the card text empty, but GetCardShowTypeByCards below still receives the
    // null array.
    if (cards != null)
    {
      int cards1 = 0, cards2 = 0;
      // The first two cards form the left total and all cards from index 2 onward form the right
      // one. With fewer than two cards the left total stays 0, so one card shows "0/0".
      if (cards.Length >= 2)
      {
        for (int i = 0; i < Mathf.Min(2, cards.Length); i++)
        {
          // Each code is split into its ones digit and its tens digit, and both are added, with a
          // zero digit counted as 10. A 10 never changes the final ones digit, so e.g. 23 and 15
          // give 3+2+5+1 = 11, shown as 1.
          int realCardValue = cards[i] % 10;//实际牌的面值 
          int realCardType = (cards[i] / 10) % 10;//实际牌的花色 
          cards1 += (realCardType == 0 ? 10 : realCardType);
          cards1 += (realCardValue == 0 ? 10 : realCardValue);
        }
      }

      if (cards.Length >= 3)
      {
        for (int i = 2; i < cards.Length; i++)
        {
          int realCardValue = cards[i] % 10;//实际牌的面值 
          int realCardType = (cards[i] / 10) % 10;//实际牌的花色 
          cards2 += (realCardType == 0 ? 10 : realCardType);
          cards2 += (realCardValue == 0 ? 10 : realCardValue);
        }
      }

      // Only the last digit of each total is shown, as "left/right".
      cards1 = cards1 % 10;
      cards2 = cards2 % 10;

      sCardStr = cards1 + "/" + cards2;
    }

    str = str.Replace(MOVEHIS_KEY_CARD, sCardStr);
    str = str.Replace(MOVEHIS_KEY_CARDTYPE, CardTypeJudgeLogic.GetCardShowTypeByCards(cards));
    str = str.Replace(MOVEHIS_KEY_FEE, CoinFormat.Grouped(pFee));
    AddMoveHistory(str);
  }

  /// <summary>
  /// Index 0 of moveHistory holds a state flag, so text lines start at index 1. Below 191 entries a
  /// line is simply appended.
  /// </summary>
  private void AddMoveHistory(string str)
  {
    if (moveHistory.Count >= 191)
    {
      // Once full, the oldest line at curHistoryStrHeadIndex is overwritten and the head moves
      // forward, wrapping back to 1 when it passes MAX_HISTOYR_STR_COUNT.
      moveHistory[curHistoryStrHeadIndex] = str;//替换最老的一条
      curHistoryStrHeadIndex = ++curHistoryStrHeadIndex > MAX_HISTOYR_STR_COUNT ? 1 : curHistoryStrHeadIndex;
      // The slot at MAX_HISTOYR_STR_COUNT stores the head index as text; it is appended the first
      // time the list reaches that size and overwritten after that.
      if (moveHistory.Count == MAX_HISTOYR_STR_COUNT)
      {
        moveHistory.Add(curHistoryStrHeadIndex.ToString());
      }
      else
      {
        moveHistory[MAX_HISTOYR_STR_COUNT] = curHistoryStrHeadIndex.ToString();
      }
      // Each change resets the flag in slot 0 to UnDone.
      moveHistory[0] = UIPointChatPage.MoveListState.UnDone.ToString();
    }
    else
    {
      moveHistory.Add(str);
      moveHistory[0] = UIPointChatPage.MoveListState.UnDone.ToString();
    }
  }

  private void AddChipsOnBetRsp(DominoProto.SC_SUBS_ADD_CHIPS recv)
  {
    // chair indexes mGamePlayerList directly, so an out-of-range seat from the server throws.
    int chair = recv.iCharId;
    int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

    AddMoveHistoryAddChips(mGamePlayerList[chair].GetName(), recv.addToJetton);

    _SetGameStart(false);//隐藏下注盘
    m_3DController.ChangeToChips(chair);
    if (myChair == chair)
    {
      // For the local seat, the room limits are parsed from the fixRoomPrivate JSON. Reaching or
      // passing maxGold disables the add-chips button before the PageManager call.
      DominoProto.FixRoomTexasInfo mFixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
      if (mFixRoomTexasInfo.maxGold <= recv.addToJetton)
      {
        SetInteractable(mAddChipsButton, false);
        PageManager.bas(PageManager.bac());
      }
      Singleton<LoginManager>.GetInstance().SetAllCoin(recv.allPacketJetton);
    }
    // The UI shows addToJetton, while the 3D stack on the next line is synced with
    // allPacketJetton.
    mGamePlayerList[chair].SetCurrentChips(recv.addToJetton, false);

    m_3DController.SyncPlayerStack(chair, recv.allPacketJetton);
  }

  // 加注玩家列表
  private void AddBetHistory(string name, int type, long money)
  {
    LocKey textType;

    //下注类型:0(默认无效)，1(弃牌)；2(过牌)；3(ALL IN)，4(Call)，8(Raise)，5(Bet),7(大小盲注)
    if (type == (int)PLAYER_BETTYPE.Fold)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_FORD;
    }
    else if (type == (int)PLAYER_BETTYPE.Check)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_CHECK;
    }
    else if (type == (int)PLAYER_BETTYPE.AllIn)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_ALLIN;
    }
    else if (type == (int)PLAYER_BETTYPE.Call)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_CALL;
    }
    else if (type == (int)PLAYER_BETTYPE.Raise)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_RAISE;
    }
    else if (type == (int)PLAYER_BETTYPE.Bet)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_BET;
    }
    else if (type == (int)PLAYER_BETTYPE.Blind)
    {
      textType = LocKey.KEY_GAME5_MOVEHISTORY_BLIND;
    }
    else
    {
      Debug.LogError("Wrong!!! no BetType:" + type);
      return;
    }

    string str = Singleton<LocManager>.GetInstance().GetText(textType);
    str = str.Replace(MOVEHIS_KEY_NAME, name);
    // The amount is written with plain ToString, without the thousands grouping used by
    // AddMoveHistoryRemoveOneOPEN.
    str = str.Replace(MOVEHIS_KEY_MONEY, money.ToString());
    AddMoveHistory(str);
  }

  private void RecvStandUpWaitingJieTong(int msgtype, object msg)
  {
    Debug.Log(" ========================== HandleUpdateStandUpEvent ==========================");


    int self = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();

    RoomStandUpEvent ERMsg = (RoomStandUpEvent)msg;



    // A message whose logic sequence triggers a revert is dropped before any state changes.
    if (ProcessNeedRevertGame(ERMsg.mw.logicSeq)) return;

    int chair = ERMsg.mv;

    GetPlayerStandUpHistoryStr(mGamePlayerList[chair].GetName());

    // The chip count is read before the seat changes and written back to both the UI and the 3D
    // stack afterwards.
    long curGold = mGamePlayerList[chair].GetChipShowNum();

    // When the local player stands up, their seat and the 3D table switch to watch mode,
    // _OnGame4BuyJackpotClick runs and the add-chips button is disabled.
    if (mGamePlayerList[chair].IsSelf)
    {
      mGamePlayerList[chair].SetPlayerMode(enPlayerMode.enPlayerMode_Watch, true);
      m_3DController.SetTableState(enPlayerMode.enPlayerMode_Watch);

      _OnGame4BuyJackpotClick();

      SetInteractable(mAddChipsButton, false);

    }

    ClientProto.SC_CMD_ROOM_ENTER_body body = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
    ClientProto.RoomMember[] members = body.memberlist;

    // The cached room-enter member list is rebuilt one shorter without the member on this chair.
    // Only the first match triggers the rebuild, and if no member holds the chair the list is left
    // as it is.
    for (int i = 0; i < members.Length; i++)
    {

      if (members[i].chair == chair)
      {
        //这里只存在站起的玩家才能进入 所以直接删除该玩家
        body.memberlist = new ClientProto.RoomMember[members.Length - 1];
        int curIndex = 0;
        for (int j = 0; j < members.Length; j++)
        {
          if (members[j].chair != chair)
          {
            body.memberlist[curIndex] = members[j];
            curIndex++;
          }
        }
        break;
      }
    }
    if (mUserBar != null)
    {
      mUserBar.PlayInRoomShow();//重新获取玩家状态 显示
    }

    mGamePlayerList[chair].SetCurrentChips(curGold);

    m_3DController.SyncPlayerStack(chair, curGold);
    UpdateSitDownState();


    // The reason text is shown only to the player who stood up, and only when it parses as a
    // positive integer; a non-numeric reason makes int.Parse throw.
    if (ERMsg.mw.reason != null && ERMsg.mw.reason.Length > 0)
    {
      if (ERMsg.mw.chair == self && int.Parse(ERMsg.mw.reason) > 0)
      {
        GameManager.ShowMessage(ERMsg.mw.reason, GameManager.MessageType.enType_Tip, string.Empty);
      }
    }
  }

  private void SetInteractable(Button a, bool b)
  {
    a.interactable = b;
  }
  private void OnBuyJackpotTips3(int msgType, object msg)
  {
    ShowTip(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME4_BUY_JACKPOT_TIPS_3));
  }

  private void ProcessPreSelection(SC_SUBS_PRE_SELECTION recv)
  {
    Debug.Log("==== ProcessPreSelection ====");
    if (mUserBar != null)
    {
      mUserBar.SetOpenType(recv);
    }
  }

  /// <summary>
  /// Resets every all-in chip pile: the first child gets the default sprite back, all eight chip
  /// children and the root are hidden. Transform.Find returns null for a missing child, which makes
  /// these lines throw.
  /// </summary>
  private void ClearCards()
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
      // Kill(true) completes the tween, so its OnComplete (black colour, onk) runs before the pot
      // label is reset to zeros.
      mTablePotChange.Kill(true);
      mTableJackPotText.text = "000000000";
    }


    // After the chips, each seated player is cleared, the user bar is refreshed and the bet panel
    // is hidden.
    for (int i = 0; i < mGamePlayerList.Count; i++)
    {
      mGamePlayerList[i].ClearPlayer();
    }

    if (mUserBar != null)
    {
      mUserBar.PlayInRoomShow();//刷新比赛状态（上一局是否继续游戏）
    }
    _SetGameStart(false);//隐藏下注盘
  }

  // 初始加载桌面
  private void ClearTableLoad()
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
      mTablePotChange.Kill(true);
      mTableJackPotText.text = "000000000";
    }


    for (int i = 0; i < mGamePlayerList.Count; i++)
    {
      mGamePlayerList[i].ClearPlayer();
    }

    if (mUserBar != null)
    {
      mUserBar.PlayInRoomShow();//刷新比赛状态（上一局是否继续游戏）
    }
    _SetGameStart(false);//隐藏下注盘
  }

  // 下注
  private void ProcessSendBet(DominoProto.SC_SUBS_SEND_BET recv, bool needUiRefresh = true)
  {
    // one() runs and the pooled confirm page is returned before any bet data is applied.
    one();
    PointGame.UGUIHelper.ReturnToPool(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameConfirmPagePrefab);

    long betcount = recv.betCount;
    int betType = recv.betType;
    int chair = recv.iCharId;

    long tatolJetton = recv.totalJetton;
    int myChair = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();//自己的座位号

    if (needUiRefresh)
    {
      // A total of zero or less is recorded as all-in whatever the sent bet type. With
      // needUiRefresh false only this history line is skipped.
      AddBetHistory(mGamePlayerList[chair].GetName(), recv.totalJetton <= 0 ? (int)PLAYER_BETTYPE.AllIn : recv.betType, recv.betCount);//播放当前下注的动画
    }

    m_3DController.ChangeToChips(recv.iCharId);

    // For the local seat the turn bar is reset and the account coin is updated. A fold re-enables
    // add-chips only while the table stack is still below the room's maxGold.
    if (myChair == chair)
    {
      if (mTurnBar != null)
      {
        mTurnBar.ResetBarPosition();
      }
      Singleton<LoginManager>.GetInstance().SetAllCoin(recv.allPacketJetton);

      if (betType == (int)PLAYER_BETTYPE.Fold)
      {
        DominoProto.FixRoomTexasInfo mFixRoomTexasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(Singleton<LobbyManager>.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
        if (mFixRoomTexasInfo.maxGold > recv.totalJetton)
        {
          SetInteractable(mAddChipsButton, true);
        }
      }
    }

    // A fold plays its sound, folds the 3D cards and marks the seat as folded. The sound chain
    // that follows handles the other types, and Fold matches none of its branches.
    if (betType == (int)PLAYER_BETTYPE.Fold) //下注类型:0(默认无效)，1(弃牌)；2(过牌)；3(ALL IN)，4(Call)，8(Raise)，5(Bet),7(大小盲注)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_FOLD));
      m_3DController.FoldPlayerCard(chair, true);
      mGamePlayerList[chair].ChangePlayerStateToFold();
    }

    if (betType == (int)PLAYER_BETTYPE.Check)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CHECK));
    }
    else if (betType == (int)PLAYER_BETTYPE.Call)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
    }
    else if (betType == (int)PLAYER_BETTYPE.Raise)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
    }
    else if (betType == (int)PLAYER_BETTYPE.Bet)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
    }
    else if (betType == (int)PLAYER_BETTYPE.Blind)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
    }
    else if (betType == (int)PLAYER_BETTYPE.Bring)
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ADD_CHIPS));
    }


    // The all-in sound is played on top of the type sound and only for exactly zero, while the
    // history line above uses zero or less.
    if (tatolJetton == 0)//是allin
    {
      Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_ALL_IN));
    }

    mGamePlayerList[chair].SetCurrentChips(tatolJetton, true);
    mGamePlayerList[chair].SetBetActionWithShowFloatChip((enTPBetState)betType, betcount, false);
    m_3DController.HandlePlayerBet((enTPBetState)betType, chair, tatolJetton, betcount, true);//播放下注特效
    //如果是大小盲下注 则不播放make action
    if (recv.betType != (int)PLAYER_BETTYPE.Blind && myChair >= 0 && mGamePlayerList[myChair].IsActivePlaying() && mGamePlayerList[myChair].GetBetState() != 1)
    {
      mUserBar.PlayOtherStep();
    }
    //显示showdown按钮
    if (mGamePlayerList[chair].IsActivePlaying() && betType == (int)PLAYER_BETTYPE.Raise)
    {
      mUserBar.PlayWinShow(UIPointUserBar.TYPE_OPEN_CALL);
    }
  }

  // 重连时清理桌面筹码
  private void OnReconnectClearChips(int msgType, object msg)
  {
    ClientProto.SC_CMD_ROOM_ENTER_body body = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
    if (body == null)
    {
      return;
    }
    // On reconnect into the same hand (nonzero logic sequence equal to mLogicSeq) the table is
    // left as it is; otherwise the chips are reset and ClearTableLoad resets them again with the
    // rest of the table.
    if (body.isReconnect)
    {
      ClientProto.FixRoomInfo roomInfo = body.roomInfo;
      DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(roomInfo.fixRoomPrivate);
      if (texasInfo.gameStatus.logicSeq != 0 && texasInfo.gameStatus.logicSeq == mLogicSeq)
      {
        return;
      }
    }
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
    ClearTableLoad();
  }

  // 加筹码历史记录
  private void AddMoveHistoryAddChips(string name, long money)
  {
    string str = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_GAME5_MOVEHISTORY_ADDCHIPS);
    str = str.Replace(MOVEHIS_KEY_NAME, name);
    // Like bet lines, the amount is written ungrouped.
    str = str.Replace(MOVEHIS_KEY_MONEY, money.ToString());
    AddMoveHistory(str);
  }

  // 停止播放结算
  public void StopPlayResult()
  {
    // Does nothing unless result playback was started; otherwise it stops the result, clears the
    // table and moves the 3D cards to the middle.
    if (mIsStartPlayResult)
    {
      mGameResultControl.Stop();
      ClearCards();
      m_3DController.HideAllCardsToMid(false);
      m_3DController.m_RestoreValueForGameThirdQZ(true);
    }
  }

  // 带回筹码
  private void OnTakeCoinBackClick()
  {
    // The click sound and the room JSON parse happen before the seat check, so an unseated player
    // hears the click but no page opens.
    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
    long maxGold = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo().coin;//自己所拥有金额
    ClientProto.SC_CMD_ROOM_ENTER_body body = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
    DominoProto.FixRoomTexasInfo fixRoomInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(body.roomInfo.fixRoomPrivate);
    int self = Singleton<LobbyManager>.GetInstance().GetMySeatIndex();
    if (self < 0)
    {
        return;
    }
    long needGold = mGamePlayerList[self].GetChipShowNum();
    GameObject takeCoinPanel = PageManager.bax(PageManager.bac(), false);
    if (takeCoinPanel != null)
    {
      UITakeCoinPage UITakeCoinPageTarget = takeCoinPanel.GetComponent<UITakeCoinPage>();
      if (UITakeCoinPageTarget != null)
      {
        // The page gets the account coin, the room's min and max gold, the game and room ids and
        // the seat's current chips.
        UITakeCoinPageTarget.OpenTakeCoinPage(maxGold, fixRoomInfo.minGold, fixRoomInfo.maxGold, body.gameid, mRoomID, 2, -1, false, needGold);
      }
    }
  }

  // 详情
  private void OpenHistoryPage()
  {
    Singleton<SoundManager>.GetInstance().playSoundBasedOnVolume(Singleton<LocManager>.GetInstance().GetDominoSFX(SFXDomino.DOMINO_CLICK));
    if (mHisdtoryAnimator != null)
    {
      // Restarts the "ui_quan" animation from its first frame on layer 0 on each click.
      mHisdtoryAnimator.Play("ui_quan", 0, 0f);
    }
    print("history page open start time : " + Time.realtimeSinceStartup);
    Debug.Log("openhistory:" + Time.realtimeSinceStartup);

    // The counter only makes the first open write an extra log line.
    if (mOpenHistoryPageTimes == 0)
    {
      Debug.Log("Game4ArrivedMainScene");
    }
    mOpenHistoryPageTimes++;
    GameObject targetObj = PointGame.UGUIHelper.SpawnObject(Singleton<PointGame.UGUIHelper>.GetInstance().PointGameHistoryPagePrefab);
    PageManager.bax(PageManager.sn, false);
    if (targetObj != null)
    {
      UIPointHistoryPage pointHistoryPage = targetObj.GetComponent<UIPointHistoryPage>();
      if (pointHistoryPage != null)
      {
        pointHistoryPage.UpdateHistoryPage();
      }
    }
  }

  // 游戏子消息分发
  private void HandleGameSubsMsg(int msgType, object msg)
  {
    DominoEvent subsMsg = (DominoEvent)msg;
    bool processed = false;
    // Two passes: this first switch only checks the logic sequence, and any true result drops the
    // message. Type 16 skips the check, and type 2 is checked but has no handler in the second
    // switch.
    switch (subsMsg.nc)
    {
      case 14:
        processed = ProcessNeedRevertGame(subsMsg.nn.logicSeq);
        break;
      case 7:
        processed = ProcessNeedRevertGame(subsMsg.ni.logicSeq);
        break;
      case 1:
        processed = ProcessNeedRevertGame(subsMsg.nd.logicSeq);
        break;
      case 2:
        processed = ProcessNeedRevertGame(subsMsg.ne.logicSeq);
        break;
      case 3:
        processed = ProcessNeedRevertGame(subsMsg.nf.logicSeq);
        break;
      case 4:
        processed = ProcessNeedRevertGame(subsMsg.ng.logicSeq);
        break;
      case 5:
        processed = ProcessNeedRevertGame(subsMsg.nh.logicSeq);
        break;
      case 12:
        processed = ProcessNeedRevertGame(subsMsg.nm.logicSeq);
        break;
    }
    if (processed)
    {
      return;
    }
    // Types not listed here are ignored.
    switch (subsMsg.nc)
    {
      case 14:
        AddChipsOnBetRsp(subsMsg.nn);
        break;
      case 7:
        _ProcessGameStart(subsMsg.ni);
        break;
      case 1:
        ProcessSendHandCard(subsMsg.nd);
        break;
      case 3:
        NoticeBet(subsMsg.nf);
        break;
      case 4:
        ProcessSendBet(subsMsg.ng, true);
        break;
      case 5:
        ProcessCompCardsRes(subsMsg.nh);
        break;
      case 12:
        HanleFirstTurnPotListEvent(subsMsg.nm);
        break;
      case 16:
        ShowLastCard(subsMsg.no);
        break;
    }
  }

  // 跳字动画
  private Tween CreateJumpTween(Text target, float endY, float delay)
  {
    // Only the y of anchoredPosition is tweened, to endY over mJumpTime; x is fixed at its value
    // when the tween is made. The tween is kept in mJumpTweenerLst.
    Tweener tweener = DOTween.To(() => target.rectTransform.anchoredPosition, (pos) => target.rectTransform.anchoredPosition = pos, new Vector2(target.rectTransform.anchoredPosition.x, endY), mJumpTime);
    mJumpTweenerLst.Add(tweener);
    return tweener;
  }

  private int GetReverseChair(int chair)
  {
    // Mirrors a seat: 0 stays 0, any other chair becomes mMaxPlayer minus chair, e.g. with 5 seats
    // chair 1 becomes 4 and chair 4 becomes 1.
    return chair == 0 ? 0 : mMaxPlayer - chair;
  }

  // 返回大厅确认
  private void OnLeaveRoomMessageBox(MessageBoxResult result)
  {
    // The box is closed whatever was pressed; only OK leaves the room and sends the back-to-lobby
    // request with cmd 32.
    PageManager.bas(PageManager.zt());
    if (result == MessageBoxResult.OK)
    {
      Singleton<GameManager>.GetInstance().bfo(eFuncEnterNames.enFunc_DominoPage);
      Singleton<GameManager>.GetInstance().bfm(mGameID);
      PageManager.bax(PageManager.sn, false);
      string json = JsonUtility.ToJson(new ClientProto.CS_CMD_ROOM_BACKLOBBY() { cmd = 32 });
      NetWorkManager.Send(json, false);
    }
  }

  // 房间类型名称
  private string GetRoomTypeName(RoomType roomType)
  {
    // A room type not listed returns an empty string.
    string name = string.Empty;
    switch (roomType)
    {
      case RoomType.enRoomType_Smallest:
        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLLEST);
        break;
      case RoomType.enRoomType_Small:
        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_SAMLL);
        break;
      case RoomType.enRoomType_Medium:
        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_MEDIUM);
        break;
      case RoomType.enRoomType_Large:
        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_LARGE);
        break;
      case RoomType.enRoomType_VIP:
        name = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_ROOMLIST_TAP_VIP);
        break;
    }
    return name;
  }

  //查找空闲筹码位置
  public Text GetIdleChipsText(bool isCreateObj = false)
  {
    // Scans for the first hidden chip pile; when all piles are active the method returns null.
    for (int i = 0; i < mGame5AllinChipsRoot.Length; i++)
    {
      if (mGame5AllinChipsRoot[i].activeSelf == false)
      {
        if (isCreateObj == false)
        {
          // Without creation it returns the text of the pile just before the first hidden one,
          // that is the last active pile. E.g. piles 0 and 1 active, 2 hidden returns text 1; when
          // pile 0 is hidden the index is bumped so text 0 is returned.
          if (i == 0)
          {
            i++;
          }

          return mGame5AllinChipsText[i - 1];
        }
        else//需要创建新物体
        {
          // With creation, the hidden pile is counted in mCurChipsCount, shown with all chip
          // children hidden and its y scale set to 0, and its own text is returned.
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
    }

    return null;
  }

}
