/*
 * Handles seating, restoring the table from a status snapshot, and routing in-game events for the
 * game's root UI. Sit-down events update the lobby's cached room member list, then either rebuild
 * the whole seat layout or fill one seat. A full status snapshot (OnUpdateTablePlayerData) wipes
 * the table and rebuilds pots, bets, hand cards, timers and the wallet balance from server data.
 * Game sub-events and sit-downs both pass a sequence check through ProcessNeedRevertGame before
 * anything changes. Smaller helpers map chip amounts to grades, logical chairs to visible seat
 * objects, and numbers to rolling digit displays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game5;
using ClientProto;
using DominoProto;
using DG.Tweening;
using System.Linq;
using UnityEngine.Events;

/**
 * 界面的根节点
 */
public partial class UIGame5Root : MonoBehaviour
{
    /// <summary>
    /// 监听玩家坐下事件
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="body"></param>
    void OnSitdown(int eventId, object body)
    {
        // The event's resultCode is used as the chair index of the player who sat down. A negative
        // value is treated as a failed sit-down further on.
        SitDownEvent esDominoUpdateSitdownState = (SitDownEvent)body;
        int myChair = LobbyManager.GetInstance().GetMySeatIndex();

        //----------------------------------------------------
        {
            // When the event reports the local player's own chair, only the room history entry is
            // added; no seat or member data is touched.
            if (myChair == esDominoUpdateSitdownState.resultCode)
            {
                InsertRoomHistiry(esDominoUpdateSitdownState.sitDownBody.member.name);
                return;
            }

            // ProcessNeedRevertGame decides from the event's logicSeq whether this handler should
            // stop. When it returns true nothing below runs, not even the history entry.
            if (ProcessNeedRevertGame(esDominoUpdateSitdownState.sitDownBody.logicSeq))
                return;
        }

        Debug.Log(" ========================== HandleUpdateSitdownEvent ==========================" + esDominoUpdateSitdownState.sitDownBody.member.jetton);
        InsertRoomHistiry(esDominoUpdateSitdownState.sitDownBody.member.name);
        //----------------------------------------------------

        int inEvtChair = esDominoUpdateSitdownState.resultCode;

        // 传过来-1 表示暂时未知
        if (inEvtChair < 0)
        {
            // On a failed sit-down a message box is shown only if PageManager.bax returns an
            // object with a UIMessageBoxPage component. Either way the handler returns without
            // playing the sound or changing members.
            GameObject msgPf = PageManager.bax(PageManager.zt(), false);
            if (msgPf != null)
            {
                UIMessageBoxPage msg = msgPf.GetComponent<UIMessageBoxPage>();
                if (msg != null)
                {
                    msg.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE),
                    LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT), OnSitdownFailBoxClosed);
                }
            }

            return;
        }

        // The sit sound plays only after the early-return and failure checks have passed.
        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PLAYER_SIT));

        // The cached room-enter body from LobbyManager is edited in place, so later layout
        // rebuilds that read RoomEnterBody see the new member.
        RoomMember addMenber = esDominoUpdateSitdownState.sitDownBody.member;
        SC_CMD_ROOM_ENTER_body room = LobbyManager.GetInstance().RoomEnterBody();
        RoomMember[] oldMembers = room.memberlist;

        // 如果已经存在该玩家
        bool isContain = false;
        // Each entry with a matching id is refreshed field by field (ip, chair, ready flag,
        // jetton). Other fields, such as the name, keep their cached values.
        for (int i = 0; i < oldMembers.Length; i++)
        {
            if (oldMembers[i].id == addMenber.id)
            {
                isContain = true;
                oldMembers[i].ip = addMenber.ip;
                oldMembers[i].chair = addMenber.chair;
                oldMembers[i].bReady = addMenber.bReady;
                oldMembers[i].jetton = addMenber.jetton;
            }
        }
        if (!isContain)
        {
            // A new member is appended by copying into an array one slot longer. With 3 cached
            // members the new array has 4 slots and the sitter goes into index 3. The existing
            // member objects are carried over by reference.
            room.memberlist = new RoomMember[oldMembers.Length + 1];
            for (int i = 0; i < oldMembers.Length; i++)
            {
                room.memberlist[i] = oldMembers[i];
            }

            room.memberlist[oldMembers.Length] = addMenber;// 该用户
        }

        // With no seat views built yet, the whole layout is created from the room body, which now
        // contains the sitter. When a game is running, that seat is then shown folded.
        if (mGamePlayerList.Count < 1)
        {
            ProcessPlayerLayout(LobbyManager.GetInstance().RoomEnterBody());
            if (mIsGameStart)
            {
                mGamePlayerList[inEvtChair].PlayerFold();
            }
        }
        else
        {
            AccountBaseInfo UserInfo = LoginManager.GetInstance().GetAccountBaseInfo();
            // A sit-down by the logged-in account rebuilds the whole layout from the room body.
            // Anyone else only has their own seat filled in.
            if (UserInfo.id == addMenber.id)
            {
                ProcessPlayerLayout(LobbyManager.GetInstance().RoomEnterBody());
                if (mIsGameStart)
                {
                    mGamePlayerList[inEvtChair].PlayerFold();
                }
            }
            else
            {
                // mGamePlayerList is indexed directly by the event chair, so the chair must lie
                // within the list built by ProcessPlayerLayout.
                mGamePlayerList[inEvtChair].SetPlayerInfo(addMenber, inEvtChair, mRoomID);
                if (mIsGameStart)
                {
                    mGamePlayerList[inEvtChair].PlayerFold();
                }
            }

        }

        if (inEvtChair == myChair)
        {
            // 如果是自己的话
            Debug.Log("Waiting for a new game!!");
        }
        // Runs after every successful seat change, whichever branch filled the seat.
        RefreshOtherInfo();
    }

    /// <summary>
    /// 获取筹码级别
    /// </summary>
    /// <param name="chips"></param>
    /// <returns></returns>
    public int GetChipsGrade(long chips)
    {
        // Splits chips into three bands against mMaxGold. Below a quarter gives 1, above a quarter
        // up to half gives 2, and every other amount gives 3. For example, with mMaxGold 1000, 300
        // chips fall in the second band and yield 2, while 900 yields 3.
        int result = 1;
        if(chips<mMaxGold/4)
        {
            result = 1;
        }else if(mMaxGold / 4 < chips && chips<=mMaxGold  /2)
        {
            result = 2;
        }else if(mMaxGold / 2 < chips && chips <= mMaxGold/4*3)
        {
            result = 3;
        }else
        {
            result = 3;
        }

        return result;
    }

    /// <summary>
    /// 通过iChairId获取到真正坐在座位上的Game4PlayerGrp .
    /// 如果iChairId为-1 则为自己
    /// </summary>
    /// <returns></returns>
    public UIGame5Player GetGame4PlayerByCharID(int iChairId)
    {
        // Maps a logical chair to a seat object by walking the columns of row mMaxPlayer in
        // mSetOpenSet and counting only columns marked 1. With that row as 1,0,1,1 and iChairId 1,
        // column 0 is chair 0, column 1 is skipped and column 2 is chair 1, so
        // mGame4PlayerArray[2] is returned.
        int pos = 0;
        for (int i = 0; i < mGame4PlayerArray.Length; i++)
        {
            if (mSetOpenSet[mMaxPlayer, i] == 1)
            {
                if (iChairId == pos)
                {
                    return mGame4PlayerArray[i];
                }
                pos++;
            }
        }
        // Any chair with no matching open column, including a negative one, reaches here, logs the
        // counts and returns null. Callers must check the result.
        Debug.LogError("收到比实际大的iChairId:"+iChairId+" MaxPlayer:"+mMaxPlayer+"当前玩家数量: "+mGame4PlayerArray.Length +" "+pos);
        return null;
    }

    /// <summary>
    /// 处理玩家是否预先选择
    /// </summary>
    /// <param name="body"></param>
    void ProcessPreSelection(SC_SUBS_PRE_SELECTION body)
    {
        Debug.Log("==== ProcessPreSelection ====");
        if (mUserBar != null)
        {
            // The selection is applied only when the user bar exists; otherwise the server's
            // pre-selection is dropped.
            mUserBar.ApplyServerSelection(body);
        }
    }
    void OnUpDataRoot()
    {
        // Only runs while the local player has no chair. It counts open seat columns in the room's
        // maxmember row until it reaches the first open column at or past index 3 (when
        // mMaxTableNum is 5, otherwise index 4), then stores maxPlayer minus that count. For
        // maxPlayer 6, mMaxTableNum 5 and open columns 0 to 5, three columns are counted before
        // column 3, so the state becomes 3.
        if (LobbyManager.GetInstance().GetCurrentChair() < 0)
        {//EnterRoomLeaveIndex
            int maxPlayer = LobbyManager.GetInstance().RoomEnterBody().roomInfo.maxmember;
            int mymaxIndex = 0;
            // State is reset to 0 first, so it stays 0 when no open column reaches the threshold.
            LobbyManager.GetInstance().SetState(0);
            for (int i = 0; i < mSetOpenSet.GetLength(1); i++)
            {
                if (mSetOpenSet[maxPlayer, i] > 0)
                {
                    if (i >= (mMaxTableNum==5?3: 4))
                    {
                        LobbyManager.GetInstance().SetState(maxPlayer- mymaxIndex);
                        return;
                    }
                    else
                    {
                        mymaxIndex += 1;
                    }
                }
            }
        }
    }
    /// <summary>
    /// 改变 the text size.
    /// </summary>
    public void ChangeTextSize(Text texts)
    {
        // The parent's width grows by 8 units for each character beyond six, on a base of 105, so
        // a 9-character label gets 105 + 8 × 3 = 129. The height is kept.
        if(texts.text.Length>6)
        {
            texts.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105+ 8* (texts.text.Length-6), texts.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
        else
        {
            texts.transform.parent.GetComponent<RectTransform>().sizeDelta = new Vector2(105, texts.transform.parent.GetComponent<RectTransform>().sizeDelta.y);
        }
    }

    /// <summary>
    /// 判断是否为庄家
    /// </summary>
    public bool CheckIsDutton(int ichair)
    {
        // Negative chairs are never the dealer. Otherwise the chair is compared with
        // mZhuangJiaChair, which OnUpdateTablePlayerData sets from the status button field.
        if (ichair<0)
        {
            return false;
        }
        if (ichair == mZhuangJiaChair)
        {
            return true;
        }
        return false;
    }
    public int RCPileOfChips(long chipsnum)
    {
        // Uses the same three bands against mMaxGold as GetChipsGrade, so both return the same
        // value for the same amount.
        int result = 1;
        if (chipsnum < mMaxGold / 4)
        {
            result = 1;
        }
        else if (mMaxGold / 4 < chipsnum && chipsnum <= mMaxGold / 2)
        {
            result = 2;
        }
        else if (mMaxGold / 2 < chipsnum && chipsnum <= mMaxGold / 4 * 3)
        {
            result = 3;
        }
        else
        {
            result = 3;
        }
        return result;
    }
    void OnSitdownLockland(int eventId, object body)
    {
        // Follows the same steps as OnSitdown: early return for the local chair or a sequence
        // revert, a failure box for a negative chair, the member list update, then a layout or
        // single-seat refresh.
        SitDownEvent esDominoUpdateSitdownState = (SitDownEvent)body;
        int myChair = LobbyManager.GetInstance().GetMySeatIndex();

        //----------------------------------------------------
        {
            if (myChair == esDominoUpdateSitdownState.resultCode)
            {
                InsertRoomHistiry(esDominoUpdateSitdownState.sitDownBody.member.name);
                return;
            }

            if (ProcessNeedRevertGame(esDominoUpdateSitdownState.sitDownBody.logicSeq))
                return;
        }

        Debug.Log(" ========================== HandleUpdateSitdownEvent ==========================" + esDominoUpdateSitdownState.sitDownBody.member.jetton);
        InsertRoomHistiry(esDominoUpdateSitdownState.sitDownBody.member.name);
        //----------------------------------------------------

        int inEvtChair = esDominoUpdateSitdownState.resultCode;

        // 传过来-1 表示暂时未知
        if (inEvtChair < 0)
        {
            GameObject msgPf = PageManager.bax(PageManager.zt(), false);
            if (msgPf != null)
            {
                UIMessageBoxPage msg = msgPf.GetComponent<UIMessageBoxPage>();
                if (msg != null)
                {
                    msg.ShowMessage(MessageBoxType.enMessageBoxType_OK, LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_TITLE),
                    LocManager.GetInstance().GetText(LocKey.KEY_GAME5_SITDOWN_FAIL_CONTENT), OnSitdownFailBoxClosed);
                }
            }

            return;
        }

        SoundManager.GetInstance().playSoundBasedOnVolume(LocManager.GetInstance().GetDominoSFX(SFXDomino.DOMINO_PLAYER_SIT));

        RoomMember addMenber = esDominoUpdateSitdownState.sitDownBody.member;
        SC_CMD_ROOM_ENTER_body room = LobbyManager.GetInstance().RoomEnterBody();
        RoomMember[] oldMembers = room.memberlist;

        // 如果已经存在该玩家
        bool isContain = false;
        for (int i = 0; i < oldMembers.Length; i++)
        {
            if (oldMembers[i].id == addMenber.id)
            {
                isContain = true;
                oldMembers[i].ip = addMenber.ip;
                oldMembers[i].chair = addMenber.chair;
                oldMembers[i].bReady = addMenber.bReady;
                oldMembers[i].jetton = addMenber.jetton;
            }
        }
        if (!isContain)
        {
            room.memberlist = new RoomMember[oldMembers.Length + 1];
            for (int i = 0; i < oldMembers.Length; i++)
            {
                room.memberlist[i] = oldMembers[i];
            }

            room.memberlist[oldMembers.Length] = addMenber;// 该用户
        }

        if (mGamePlayerList.Count < 1)
        {
            ProcessPlayerLayout(LobbyManager.GetInstance().RoomEnterBody());
            if (mIsGameStart)
            {
                mGamePlayerList[inEvtChair].PlayerFold();
            }
        }
        else
        {
            AccountBaseInfo UserInfo = LoginManager.GetInstance().GetAccountBaseInfo();
            if (UserInfo.id == addMenber.id)
            {
                ProcessPlayerLayout(LobbyManager.GetInstance().RoomEnterBody());
                if (mIsGameStart)
                {
                    mGamePlayerList[inEvtChair].PlayerFold();
                }
            }
            else
            {
                mGamePlayerList[inEvtChair].SetPlayerInfo(addMenber, inEvtChair, mRoomID);
                if (mIsGameStart)
                {
                    mGamePlayerList[inEvtChair].PlayerFold();
                }
            }

        }

        if (inEvtChair == myChair)
        {
            // 如果是自己的话
            Debug.Log("Waiting for a new game!!");
        }
        RefreshOtherInfo();
    }

    void OnUpdateTablePlayerData(DominoProto.SC_SUBS_GAME_STATUS obj,bool isPlayback)
    {
        // A status snapshot rebuilds the table from scratch. Cached hand cards, timers, the result
        // display, turn buttons and seat touches are all reset before any server data is applied,
        // so nothing from the previous hand carries over.
        mSendHandCard = null;
        // The dealer chair is stored before seats are rebuilt, so CheckIsDutton answers from the
        // new snapshot for the rest of this method.
        mZhuangJiaChair = obj.button;
        ClearAllPlayer();
        PageManager.bas(PageManager.sm);

        //停止观战ing...
        mCheckCardTimeText.text = string.Empty;
        mCheckCardEndTime = 0;
        

        mGameResultControl.Stop();
        ResetSelfTurn();
        mAddChipsButton.gameObject.SetActive(false);
        AllPlayerTouchClose();
        // 座位逻辑处理
        for (int j = 0; j < mGamePlayerList.Count; j++)
        {
            if (mGamePlayerList[j].HasPlayer())
            {
                mGamePlayerList[j].ClearTurnAllChip();
            }
        }
        mRoomUniqueId.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_ROOMID_PRE) + obj.gameUniqueId; //房间唯一ID
        // The unique id label is hidden when the id is zero or negative, even though its text was
        // already set.
        if (obj.gameUniqueId<=0)
        {
            mRoomUniqueId.gameObject.SetActive(false);
        }
        else
        {
            mRoomUniqueId.gameObject.SetActive(true);
        }
        //房间总筹码

        if (mGame5AllinChipsRoot != null)
        {
            // Each visible pot stack is reset to the first chip sprite with all eight chip
            // children hidden, then hidden itself. The lookups by child name require those exact
            // names under every root. The matching text array is indexed with the same i, so it
            // needs at least as many entries.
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

        // An active pot-change tween is killed with completion before the jackpot text is reset,
        // so the zeros are written after the tween's final value.
        if (mTablePotChange!=null)
        {
            mTablePotChange.Kill(true);
            mTableJackPotText.text = "000000000";
        }
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.Init();
        }
        mLastTurnBuyJackPotValue.gameObject.SetActive(false);

        // Every pot amount is summed, and each non-zero pot gets its own chip stack with a grouped
        // label whose width is fitted by ChangeTextSize. The total is shown padded to nine digits,
        // so 12345 appears as 000012345.
        long allGameChip = 0;
        if (obj.potShow != null)
        {
            for (int i = 0; i < obj.potShow.Length; i++)
            {
                allGameChip += obj.potShow[i];
                if (obj.potShow[i] != 0)
                {
                    GameObject clone = GetAllinChipsText(true).transform.parent.gameObject;
                    clone.transform.localScale = new Vector3(1, 1, 1);
                    GetAllinChipsText(false).text = CoinFormat.Grouped(obj.potShow[i]);
                    ChangeTextSize(GetAllinChipsText(false));
                    AddAllinChip(obj.potShow[i], clone, true);
                }
            }
        }
        mTableJackPotText.text = allGameChip.ToString().PadLeft(9, '0');
        mAllGameChip = allGameChip;
        Debug.LogError("allGameChip:" + mAllGameChip);
        //新回合，隐藏坐标信息
        int myChair = LobbyManager.GetInstance().GetMySeatIndex();
        // Every seat's card display is cleared first. Then the dealer seat's deal tween runs and
        // calls Girl_End when it finishes. obj.button must be a valid index into mGamePlayerList.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            mGamePlayerList[i].Sendcard(false, null);
        }

        Debug.LogError("Dutton:" + obj.button + ":" + myChair);

        var dealCardPlayerTween = mGamePlayerList[obj.button].Sendcard(true, null, true);
        dealCardPlayerTween.OnComplete(Girl_End);//改玩家状态


        RefreshUserBarMode();

        // mIsGameStart becomes true only if gameStatus is 2 and at least one chair in the list is
        // playing.
        mIsGameStart = false;
        //玩家各自状态处理
        if (obj.gameStatus == 2)//进行中
        {
            for (int i = 0; i < obj.chairStatusList.Length; i++)
            {
                // Seat views are addressed by the charId inside each chair status, not by the
                // entry's position in the list.
                mGamePlayerList[obj.chairStatusList[i].charId].SetTurnChip(obj.chairStatusList[i].iTurnJetton);
                mGamePlayerList[obj.chairStatusList[i].charId].SetBetState(obj.chairStatusList[i].betType);
                mGamePlayerList[obj.chairStatusList[i].charId].SetPlaying(obj.chairStatusList[i].isPlaying);
                mGamePlayerList[obj.chairStatusList[i].charId].SetCurrentHoldValue(obj.chairStatusList[i].totalJetton, false);
                if (obj.chairStatusList[i].betType > 0)
                {
                       // Bet type 3 with no turn chips shows nothing. Bet type 1 marks the seat
                       // folded and, if it had chips this turn, redraws them under the fold state.
                       // Any other positive type is cast to enTPBetState and shown with its turn
                       // chips.
                       if (obj.chairStatusList[i].iTurnJetton== 0 && obj.chairStatusList[i].betType == 3)
                    {
                        //跟注赢金币为0，无任何显示
                    }else
                    if (obj.chairStatusList[i].betType == 1)
                    {
                        mGamePlayerList[obj.chairStatusList[i].charId].PlayerFold();
                        mGamePlayerList[obj.chairStatusList[i].charId].SetPlayerFold();
                        if (obj.chairStatusList[i].iTurnJetton>0)
                        {
                            mGamePlayerList[obj.chairStatusList[i].charId].SetTurnChip(0);
                            mGamePlayerList[obj.chairStatusList[i].charId].AddTurnChip(enTPBetState.enTPBetState_FOLD, obj.chairStatusList[i].iTurnJetton, true);
                        }
                        //弃牌图片，消息等处理
                    }
                    else
                    {
                        mGamePlayerList[obj.chairStatusList[i].charId].SetTurnChip(0);
                        //其他，显示效果
                        mGamePlayerList[obj.chairStatusList[i].charId].AddTurnChip((enTPBetState)obj.chairStatusList[i].betType, obj.chairStatusList[i].iTurnJetton, true);
                    }
                }
                else if(obj.chairStatusList[i].iTurnJetton>0)
                {
                    // A chair with no bet type but chips on the table this turn still shows them,
                    // using the fold state.
                    mGamePlayerList[obj.chairStatusList[i].charId].SetTurnChip(0);
                    mGamePlayerList[obj.chairStatusList[i].charId].AddTurnChip(enTPBetState.enTPBetState_FOLD, obj.chairStatusList[i].iTurnJetton, true);
                }
                // Any chair that is not playing is shown folded, regardless of the branches above.
                if (!obj.chairStatusList[i].isPlaying)
                {
                    mGamePlayerList[obj.chairStatusList[i].charId].PlayerFold();
                }
                if (obj.chairStatusList[i].isPlaying)
                {
                    mIsGameStart = true;
                }
            }
            //   20171120新处理逻辑，通过Playing 来确定是否处理下面筹码和能否下注

            if (mIsGameStart)
            {
                // During a running hand, the local account's seat gets RefreshDealCard(true) when
                // it is seated but not playing.
                AccountBaseInfo UserInfo = LoginManager.GetInstance().GetAccountBaseInfo();
                for (int i = 0; i < mGamePlayerList.Count; i++)
                {
                    //   20171120新处理逻辑，通过Playing 来确定是否处理下面筹码和能否下注
                    if (mGamePlayerList[i].HasPlayer())
                    {
                        if (mGamePlayerList[i].IsPlaying()==false)
                        {
                            if (mGamePlayerList[i].GetID() == UserInfo.id)
                            {
                                mGamePlayerList[i].RefreshDealCard(true);
                            }
                        }
                    }
                }
            }

            bool iIsLoockCard = false;
            Debug.LogError("gameStatus.leftSendCardTime:" +  obj.leftSendCardTime + ":"+ obj.leftCheckCardTime+":"+ obj.gamePlayingStatus +":"+ obj.leftCheckCardTime);
            // Dealing counts as finished when leftSendCardTime is zero or less. isShowCardZhai
            // later records whether dealing was already resumed through the local player's chair.
            bool isShowCard = (obj.leftSendCardTime <= 0 ? true : false);
            bool isShowCardZhai = true;
            // From playing status 2 on, other players' card states are restored from the snapshot.
            if (obj.gamePlayingStatus >= 2)
            {
                RestoreOtherPlayersCards(obj);
            }
            // The check-card countdown end is an absolute time: leftCheckCardTime4 divided by
            // 1000, plus Time.realtimeSinceStartup. Before status 3, or without a positive
            // remaining time, both countdown counters stay at 0.
            if (obj.gamePlayingStatus >= 3 && obj.leftCheckCardTime4 > 0)
            {
                mCheckCardEndTime = obj.leftCheckCardTime4 / 1000 + Time.realtimeSinceStartup;
                mCountAllTime = mCountTableTime;
                mCountSubTime = 0;
            }
            else
            {
                mCountAllTime = 0;
                mCountSubTime = 0;
            }
            if (obj.gamePlayingStatus == 1)
            {
                ShowCutdownCountEvent(true);
            }
            for (int HIndex = 0; HIndex < obj.chairStatusList.Length; HIndex++)
            {
                print(HIndex+"-------chair is playing---------- " + obj.chairStatusList[HIndex].isPlaying);
                if (obj.chairStatusList[HIndex].isPlaying)
                {
                    // Only the local chair's entry supplies hole cards, the jackpot purchase and
                    // button state. Other playing chairs only get their watch index, and only when
                    // throughCardShow is not -1.
                    if (obj.chairStatusList[HIndex].charId == myChair)
                    {
                        iIsLoockCard = true;
                        Debug.LogError("MyChairStatus:" + obj.chairStatusList[HIndex].betType);
                        if (obj.chairStatusList[HIndex].betType == 1)//弃牌,可以补码
                        {
                            // After folding, the add-chips button appears only when the room's
                            // fixRoomPrivate JSON gives a maxGold above the chair's totalJetton.
                            DominoProto.FixRoomTexasInfo texasInfo = JsonUtility.FromJson<DominoProto.FixRoomTexasInfo>(LobbyManager.GetInstance().RoomEnterBody().roomInfo.fixRoomPrivate);
                            if (texasInfo.maxGold > obj.chairStatusList[HIndex].totalJetton)
                            {
                                mAddChipsButton.gameObject.SetActive(true);
                            }
                        }else
                        {
                            RefreshUserButtonShow();
                        }
                        if (obj.chairStatusList[HIndex].lastTurnBuyJackpot > 0)
                        {
                            mLastTurnBuyJackPotValue.gameObject.SetActive(true);
                            mLastTurnBuyJackPotValue.text = LocManager.GetInstance().GetText(LocKey.KEY_GAME5_BOUGHT_JACKPOT) + obj.chairStatusList[HIndex].lastTurnBuyJackpot;
                        }
                        else
                        {
                            mLastTurnBuyJackPotValue.gameObject.SetActive(false);
                        }
                        mSendHandCard = new SC_SUBS_SEND_HAND_CARD();
                        mSendHandCard.cardList = obj.chairStatusList[HIndex].holeCards;
                        Debug.LogError("isShowCard:" + obj.leftSendCardTime + "isShowCard :" + isShowCard + " gameStatus.gamePlayingStatus: " + obj.gamePlayingStatus);
                        // While dealing is still running at status 2 or later, the cards are
                        // placed without delay, fra(3, true) is called on the seat's send-card
                        // animation, and SendPlayerCard resumes with the remaining time; status 4
                        // or higher passes false as its last argument. Otherwise, except at status
                        // 1, the cards are shown with a 0.65 second delay.
                        if (!isShowCard && obj.gamePlayingStatus >= 2)
                        {
                            mGamePlayerList[myChair].PreLookCardRefreshHaveType(mSendHandCard.cardList, false, 0f, true, obj.chairStatusList[HIndex].throughCardShow);
                            mGamePlayerList[myChair].GetUIGame5SendCardAnimation().fra(3, true); 
                            SendPlayerCard(obj.chairStatusList[HIndex].holeCards, obj.leftSendCardTime, !(obj.gamePlayingStatus >= 4));
                            isShowCardZhai = false;
                        }
                        else if (obj.gamePlayingStatus != 1)
                        {
                            mGamePlayerList[myChair].PreLookCardRefreshHaveType(mSendHandCard.cardList, true, 0.65f, true, obj.chairStatusList[HIndex].throughCardShow);
                        }

                        // A card type label is computed only once four hole cards are known.
                        if ( mSendHandCard.cardList.Length == 4)//显示牌型
                        {
                            string codesKind = CardTypeJudgeLogic.GetCardShowTypeByCards(mSendHandCard.cardList);
                            mGamePlayerList[myChair].StartTimer(codesKind, 0f);
                        }
                        // The loop goes on past our own chair, so later chairs in the list also
                        // get their public card set.
                        continue;
                    }
                    else
                    {
                        if (obj.chairStatusList[HIndex].throughCardShow != -1)
                        {
                            //非自己的玩家
                            mGamePlayerList[obj.chairStatusList[HIndex].charId].RefreshWatchIndex(obj.chairStatusList[HIndex].throughCardShow);
                        }
                    }
                }
            }
            // If dealing is still running and the local chair did not resume it, it is resumed
            // here with no cards.
            if (!isShowCard && isShowCardZhai && obj.gamePlayingStatus >= 2)
            {
                SendPlayerCard(null, obj.leftSendCardTime, !(obj.gamePlayingStatus >= 4));
            }
            
            int myChairId = LobbyManager.GetInstance().GetMySeatIndex();
            // When the snapshot names the local chair as the current operator and carries a bet
            // notice, the bet prompt is handled immediately.
            if (obj.noticeBet != null && myChairId == obj.curOpChair)
            {
                HandleSendCard(obj.noticeBet);//直接操作
            }

            // 非自己操作时候，显示
            if (myChairId != obj.curOpChair && myChairId>=0)
            {
                // For a seated local player who is not the operator, pending call selections are
                // cleared if they are playing and their bet state is not 1.
                Debug.LogError("mastPlaying:" + mGamePlayerList[myChairId].IsPlaying());
                if (mGamePlayerList[myChairId].IsPlaying() && mGamePlayerList[myChairId].GetBetState() != 1)
                {
                    mUserBar.ClearCallSelection();
                }
            }
            // The operator's countdown is restored only when the remaining seconds are positive
            // and the operator chair is non-negative.
            if (obj.curOpRemainSec>0 && obj.curOpChair>=0)
            {
                mGamePlayerList[obj.curOpChair].RefreshCardValue(obj.curOpRemainSec, obj.curOpAllSce);
            }

        }
        // These steps run for every game status. Only the local chair's thisTurnBuyJackpot is
        // kept; 0 is used when the local chair is absent from the list.
        int thisTurnBuyJackpot = 0;
        for (int HIndex = 0; HIndex < obj.chairStatusList.Length; HIndex++)
        {
            if (obj.chairStatusList[HIndex].charId == myChair)
            {
                thisTurnBuyJackpot = obj.chairStatusList[HIndex].thisTurnBuyJackpot;
            }
        }
        if (mGame4BuyJackpot != null)
        {
            mGame4BuyJackpot.SetTempBuyJackpot(thisTurnBuyJackpot);
        }
        // The wallet balance comes from the local chair's allPacketJetton when that chair is
        // listed. Otherwise it comes from myAllPackageMoney, which is ignored when negative.
        bool isExit = false;
        for (int HIndex=0;HIndex<obj.chairStatusList.Length;HIndex++)
        {
            if (obj.chairStatusList[HIndex].charId==myChair)
            {
                isExit = true;
                LoginManager.GetInstance().SetAllCoin(obj.chairStatusList[HIndex].allPacketJetton);
                break;
            }
        }
        if (isExit==false)
        {
            if (obj.myAllPackageMoney >= 0)
            {
                LoginManager.GetInstance().SetAllCoin(obj.myAllPackageMoney);
            }
        }
        // The public card list is emptied last, after every seat has been refreshed.
        mPublicPokerList.Clear();
    }

    /// <summary>
    /// 获取公共浮动消息
    /// </summary>
    /// <returns></returns>
    public GameObject GetFloatMsg(int iEvtType)
    {
        // Event types outside 0 to 6 fall back to 0, so a type of 9 returns mPlayerSevenPtn[0].
        // The array needs at least seven entries.
        iEvtType = (iEvtType >= 0 && iEvtType <= 6) ? iEvtType : 0;
        return mPlayerSevenPtn[iEvtType];
    }
    /// <summary>
    /// 监听游戏内子事件
    /// </summary>
    /// <param name="eventId"></param>
    /// <param name="body"></param>
    void OnGameNewTurn(int eventId, object body)
    {
        // Makes two passes over the sub-event code. The first checks the logicSeq of the matching
        // payload through ProcessNeedRevertGame and stops on true; the second routes the payload
        // to its handler.
        DominoEvent evtData = (DominoEvent)body;
        bool isGameEnd = false;
        int iTimeOut = 0;
        switch (evtData.nc)
        {
            case 14:
                isGameEnd = ProcessNeedRevertGame(evtData.nn.logicSeq);
                break;
            case 7:
                isGameEnd = ProcessNeedRevertGame(evtData.ni.logicSeq);
                break;
            case 1:
                isGameEnd = ProcessNeedRevertGame(evtData.nd.logicSeq);
                break;
            case 2:
                isGameEnd = ProcessNeedRevertGame(evtData.ne.logicSeq);
                break;
            case 3:
                isGameEnd = ProcessNeedRevertGame(evtData.nf.logicSeq);
                break;
            case 4:
                isGameEnd = ProcessNeedRevertGame(evtData.ng.logicSeq);
                break;
            case 5:
                isGameEnd = ProcessNeedRevertGame(evtData.nh.logicSeq);
                break;
            case 12:
                isGameEnd = ProcessNeedRevertGame(evtData.nm.logicSeq);
                break;
        }
        if (isGameEnd)
        {
            return;
        }
        // Code 2 passes the sequence check but has no handler, code 16 is dispatched without any
        // sequence check, and unlisted codes are ignored.
        switch (evtData.nc)
        {
            case 14://游戏发牌
                ProcessPlayerJetton(evtData.nn);
                break;
            case 7://通知玩家预先选择
                HandleGameStartRes(evtData.ni);
                break;
            case 1://普洱发牌
                HandlerPushPlayerCardEvent(evtData.nd);
                break;
            case 2:
                
                break;
            case 3://即将开始押注
                HandlerTimerEvent(evtData.nf);
                break;
            case 4://世界押注
                HandlerOtherBetEvent(evtData.ng, true);
                break;
            case 5://押注后发牌
                OnHandleResult(evtData.nh);
                break;
            case 12:
                ProcessUpdatePot(evtData.nm);
                break;
            case 16:
                OnLatelyPlayerOutCard(evtData.no);
                break;
        }
    }

    /// <summary>
    /// 接收聊天回调
    /// </summary>
    /// <param name="body"></param>
    public void ShowChatFun(ClientProto.SC_CMD_CHAT body)
    {
        // A chat message is shown on every active seat whose player id matches the sender. Content
        // type 3 sets the first ShowWords argument to true.
        for (int i = 0; i < mGamePlayerList.Count; i++)
        {
            if (mGamePlayerList[i].gameObject.activeSelf)
            {
                if (mGamePlayerList[i].GetID()==body.body.playerId)
                {
                    bool  handCardShow = body.body.content.type == 3 ? true : false;
                    mGamePlayerList[i].ShowWords(handCardShow, body.body.content.tent, mEmojAllSpriteLists);
                }
            }
        }
        // When this root's object name ends with h, in either case, and a second root is linked,
        // the message is forwarded so that root shows it too.
        if (((name.ToLower().EndsWith("h"))) && mAnotherGame5Root != null)
        {
            mAnotherGame5Root.ShowChatFun(body);
        }

    }

    /// <summary>
    /// 初始化单例
    /// </summary>
    void InitInstance()
    {
        // _instance is first set to this root, then replaced by the first UIGame5Root found on the
        // parent or below it. That may be a different root when the parent holds several.
        _instance = this;
        _instance = gameObject.transform.parent.GetComponentInChildren<UIGame5Root>();
    }

    /// <summary>
    /// 显示滚动数字
    /// </summary>
    /// <param name="numberChars"></param>
    /// <param name="isJump"></param>
    void ShowJumpNumber(char[] numberChars, bool isJump)
    {
        // The digits are reversed so that index 0 holds the last character. For "1234",
        // mCenterText[0] gets "4" and mCenterText[3] gets "1"; positions past the number's length
        // show "0".
        char[] reverseChars = new char[numberChars.Length];
        numberChars.CopyTo(reverseChars, 0);
        Array.Reverse(reverseChars);
        string numberStr = new string(reverseChars);
        if (!isJump)
        {
            for (int i = 0; i < mCenterText.Count; i++)
            {
                if (i < numberStr.Length)
                {
                    mCenterText[i].text = numberStr[i] + string.Empty;
                }
                else
                {
                    mCenterText[i].text = "0";
                }
            }
        }
        else
        {
            // Pending roll tweens are forced to their ends and removed first, so every digit
            // starts from a settled position.
            while (mJumpTweenerLst.Count > 0)
            {
                mJumpTweenerLst[0].Complete();
                mJumpTweenerLst.RemoveAt(0);
            }
            // Each incoming digit is placed one text height above or below, depending on the sign
            // of mJumpSpeed. Only changed digits roll, each delayed by mJumpDelay times its
            // position. After a roll the two texts swap, so mCenterText always holds the visible
            // digit. mOtherText must have at least as many entries as mCenterText.
            float textHeight = mCenterText[0].rectTransform.sizeDelta.y;
            for (int i = 0; i < mCenterText.Count; i++)
            {
                if (i < numberStr.Length)
                {
                    mOtherText[i].text = numberStr[i] + string.Empty;
                }
                else
                {
                    mOtherText[i].text = "0";
                }
                mCenterText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, 0);
                mOtherText[i].rectTransform.anchoredPosition = new Vector2(mCenterText[i].rectTransform.anchoredPosition.x, (mJumpSpeed > 0 ? 1 : -1) * textHeight);
                if (mCenterText[i].text != mOtherText[i].text)
                {
                    TextJump(mCenterText[i], (mJumpSpeed > 0 ? -1 : 1) * textHeight, mJumpDelay * i);
                    TextJump(mOtherText[i], 0, mJumpDelay * i);
                    Text tempText = mCenterText[i];
                    mCenterText[i] = mOtherText[i];
                    mOtherText[i] = tempText;
                }
            }
        }
    }

    /// <summary>
    /// 恢复其他玩家的手牌状态
    /// </summary>
    /// <param name="obj"></param>
    void RestoreOtherPlayersCards(DominoProto.SC_SUBS_GAME_STATUS obj)
    {
        // Called from OnUpdateTablePlayerData when the playing status is 2 or more. Only other
        // players who are playing and have not folded (bet type 1) are updated: fra(3, true) at
        // statuses 2 and 3, and fra(4, true) at statuses 4 and 9. Other statuses change nothing.
        int myChair = LobbyManager.GetInstance().GetMySeatIndex();
        for (int i = 0; i < obj.chairStatusList.Length; i++)
        {
            if (obj.chairStatusList[i].charId != myChair && obj.chairStatusList[i].isPlaying && obj.chairStatusList[i].betType != 1)
            {
                if (obj.gamePlayingStatus == 2)
                {
                    mGamePlayerList[obj.chairStatusList[i].charId].GetUIGame5SendCardAnimation().fra(3, true);
                }
                else if (obj.gamePlayingStatus == 3)
                {
                    mGamePlayerList[obj.chairStatusList[i].charId].GetUIGame5SendCardAnimation().fra(3, true);
                }
                else if (obj.gamePlayingStatus == 4)
                {
                    mGamePlayerList[obj.chairStatusList[i].charId].GetUIGame5SendCardAnimation().fra(4, true);
                }
                else if (obj.gamePlayingStatus == 9)
                {
                    mGamePlayerList[obj.chairStatusList[i].charId].GetUIGame5SendCardAnimation().fra(4, true);
                }
            }
        }
    }
}
