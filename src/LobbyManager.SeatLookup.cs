/*
 * Turns incoming server packets into application events for LobbyManager, and builds a few
 * outgoing requests. A handler parses the NetPacket into a command message. For game messages it
 * then reads the payload from the JSON string in body.privatedata with JsonUtility, places it in a
 * per-game event object tagged with a sub-command number, and fires it through GlobalEventNotify,
 * mostly as event 9. Many handlers first pass the payload's logicSeq to CheckLogicSeq, so that
 * check runs before any listener sees the event. Seat lookup matches the logged-in account id
 * against the member list of the current room-enter info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ClientProto;

/// <summary>
/// 接收消息类
/// 收到消息后，调用GlobalEventNotify分发事件
/// </summary>
public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Write-only: assigning here stores the value straight into CurrentChair, which ResolveMySeat
    /// later reads through GetCurrentChair.
    /// </summary>
    public int SeatIndex
    {
        set { CurrentChair = value; }
    }

    /// <summary>
    /// Reads and writes currentRoomType, so this property and that field always hold the same
    /// value.
    /// </summary>
    public int ReservedSeat
    {
        get { return currentRoomType; }
        set { currentRoomType = value; }
    }

    /// <summary>
    /// Write-only: replaces the BroadcastQueue reference with the given queue, so the caller and
    /// this class share one queue object.
    /// </summary>
    public Queue<string> PendingMessages
    {
        set { BroadcastQueue = value; }
    }

    /// <summary>
    /// Read-only view of quickSeatInfo; there is no setter here.
    /// </summary>
    public SC_CMD_QUICKSEAT_INFO_body QuickSeatInfo
    {
        get { return quickSeatInfo; }
    }

    /// <summary>
    /// Logs at error level on every call, even for a null packet. The event fires only when parsing
    /// returns a non-null message. SetQuickSeatInfo runs before Fire, so listeners of event 19
    /// react after the new body has been passed on. The event itself carries null, so listeners get
    /// no payload from it.
    /// </summary>
    void HandQuickSeatInfoMsgEvent(NetPacket packet)
    {
        Debug.LogError("HandQuickSeatInfoMsgEvent");
        if (packet != null)
        {
            SC_CMD_QUICKSEAT_INFO info = packet.Parse<SC_CMD_QUICKSEAT_INFO>();
            if (info != null)
            {
                SetQuickSeatInfo(info.body);
                GlobalEventNotify.GetInstance().Fire(19, null);
            }
        }
    }

    /// <summary>
    /// Finds the current account's chair in the room-enter member list by comparing ids. It stops
    /// at the first match and returns -1 when the list is null or has no match. Example: members
    /// {id A, chair 2} and {id B, chair 0}, and my id is B; the scan reaches B and returns 0.
    /// </summary>
    public int GetMySeatIndex()
    {
        ClientProto.AccountBaseInfo myAccount = LoginManager.GetInstance().GetAccountBaseInfo();
        SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();

        RoomMember[] memlist = roomInfo.memberlist;
        int choir = -1;
        if (memlist != null)
        {
            for (int i = 0; i < memlist.Length; i++)
            {
                RoomMember member = memlist[i];
                if (member.id.Equals(myAccount.id))
                {
                    choir = member.chair;
                    break;
                }
            }
        }
        return choir;
    }

    /// <summary>
    /// Works out the player's chair from the member list and the stored current chair, and calls
    /// SetState along the way.
    /// </summary>
    public int ResolveMySeat()
    {
        ClientProto.AccountBaseInfo myAccount = LoginManager.GetInstance().GetAccountBaseInfo();
        SC_CMD_ROOM_ENTER_body roomInfo = LobbyManager.GetInstance().RoomEnterBody();

        // A stored chair at or above the room's maxmember resets state to 0. Example: maxmember 4
        // and a current chair of 4 gives SetState(0).
        if (GetCurrentChair() >= roomInfo.roomInfo.maxmember)
        {
            SetState(0);
        }

        // Same scan as GetMySeatIndex: choir stays -1 unless a member's id equals the account id.
        RoomMember[] memlist = roomInfo.memberlist;
        int choir = -1;
        if (memlist != null)
        {
            for (int i = 0; i < memlist.Length; i++)
            {
                RoomMember member = memlist[i];
                if (member.id.Equals(myAccount.id))
                {
                    choir = member.chair;
                    break;
                }
            }
        }

        // If the player is not in the list but a positive chair is already stored, that chair is
        // returned and SetState is not called in this branch. Example: current chair 3, not
        // listed, returns 3.
        if (GetCurrentChair() > 0 && choir < 0)
        {
            choir = GetCurrentChair();
        }
        else
        {
            // Otherwise a missing entry falls back to chair 0. SetState then receives the final
            // chair. Example: found at chair 2 gives SetState(2) and returns 2. Current chair 0
            // and not listed gives SetState(0) and returns 0.
            if (choir < 0)
            {
                choir = 0;
            }
            SetState(choir);
        }
        return choir;
    }
	
	/// <summary>
	/// Returns null for an unknown id instead of throwing. Found ids cost two lookups: ContainsKey,
	/// then the indexer.
	/// </summary>
	public FenbeNex.ChatEmojItem GetChatEmoji(int id)
    {
        if (chatEmojItems.ContainsKey(id))
        {
            return chatEmojItems[id];
        }
        return null;
    }

    #region Lottery

    /// <summary>
    /// Lottery country list: the payload goes into countryList, tagged subCmd 11, and fires event
    /// 9. No logicSeq check is made.
    /// </summary>
    void HandleLotteryCountryList(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LotteryProto.SC_SUBS_QUERY_COUNTRYLIST payload = JsonUtility.FromJson<LotteryProto.SC_SUBS_QUERY_COUNTRYLIST>(info.body.privatedata);
            LotteryEvent msgevent = new LotteryEvent();
            msgevent.subCmd = 11;
            msgevent.countryList = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    #endregion

    #region Sicbo

    /// <summary>
    /// Sicbo bet undo: the payload goes into betUndo with subCmd 3. Roulette and Oglok undo use the
    /// same number.
    /// </summary>
    void HandleSicboBetUndo(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_SEND_BET_UNDO payload = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_UNDO>(info.body.privatedata);
            SicboEvent msgevent = new SicboEvent();
            msgevent.subCmd = 3;
            msgevent.betUndo = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// Builds exactly the same event as HandleSicboBetUndo, so listeners cannot tell which of the
    /// two handlers produced it.
    /// </summary>
    void HandleSicboBetUndoNotify(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SICBOProto.SC_SUBS_SEND_BET_UNDO payload = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_UNDO>(info.body.privatedata);
            SicboEvent msgevent = new SicboEvent();
            msgevent.subCmd = 3;
            msgevent.betUndo = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion

    #region Roulette
    /// <summary>
    /// Roulette bet confirmation: the payload goes into betConfirm and is fired without a logicSeq
    /// check.
    /// </summary>
    void HandleRouletteBetConfirm(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_CONFIRM payload = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_CONFIRM>(info.body.privatedata);
            RouletteEvent msgevent = new RouletteEvent();
            // nType numbers repeat across games: 2 is also Sakong's bet and Texas's
            // public cards. Listeners need the event class as well as nType to tell messages
            // apart.
            msgevent.subCmd = 2;
            msgevent.betConfirm = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// Roulette bet undo: subCmd 3 with betUndo, the same shape as the Sicbo and Oglok undo events,
    /// and no logicSeq check.
    /// </summary>
    void HandleRouletteBetUndo(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            RouletteProto.SC_SUBS_SEND_BET_UNDO payload = JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_UNDO>(info.body.privatedata);
            RouletteEvent msgevent = new RouletteEvent();
            msgevent.subCmd = 3;
            msgevent.betUndo = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion

    #region Oglok
    /// <summary>
    /// Sits in the Oglok region but builds a SakongEvent identical to the one from
    /// HandleSakongSendBet: subCmd 2 with sendBet, after CheckLogicSeq.
    /// </summary>
    void HandleSakongBetPush(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_SEND_BET payload = JsonUtility.FromJson<SAKONGProto.SC_SUBS_SEND_BET>(info.body.privatedata);
            SakongEvent msgevent = new SakongEvent();
            msgevent.subCmd = 2;
            msgevent.sendBet = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// Oglok bet undo: subCmd 3 with betUndo, with no logicSeq check.
    /// </summary>
    void HandleOglokBetUndo2(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_SEND_BET_UNDO payload = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_UNDO>(info.body.privatedata);
            OglokEvent msgevent = new OglokEvent();
            msgevent.subCmd = 3;
            msgevent.betUndo = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// Oglok result: the payload type keeps its spelling SC_SUBS_GAME_RESULET and goes into
    /// gameResult with subCmd 7.
    /// </summary>
    void HandleOglokGameResult(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            OGLOKProto.SC_SUBS_GAME_RESULET payload = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_RESULET>(info.body.privatedata);
            OglokEvent msgevent = new OglokEvent();
            msgevent.subCmd = 7;
            msgevent.gameResult = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion
    #region Sakong
    /// <summary>
    /// Sakong bet: CheckLogicSeq runs on the payload's logicSeq before Fire, so any effect it has
    /// happens before listeners see subCmd 2.
    /// </summary>
    void HandleSakongSendBet(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_SEND_BET payload = JsonUtility.FromJson<SAKONGProto.SC_SUBS_SEND_BET>(info.body.privatedata);
            SakongEvent msgevent = new SakongEvent();
            msgevent.subCmd = 2;
            msgevent.sendBet = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// Sakong will-lobby: subCmd 4 with willLobby. AduQ's will-lobby handler uses the same number.
    /// </summary>
    void HandleSakongWillLobby(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_WILL_LOBBY payload = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_LOBBY>(info.body.privatedata);

            SakongEvent msgevent = new SakongEvent();
            msgevent.subCmd = 4;
            msgevent.willLobby = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);

        }
    }
    /// <summary>
    /// Sakong stop-bet: subCmd 9 with stopBet, checked with CheckLogicSeq first.
    /// </summary>
    void HandleSakongStopBet(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            SAKONGProto.SC_SUBS_GAME_STOP_BET payload = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_STOP_BET>(info.body.privatedata);
            SakongEvent msgevent = new SakongEvent();
            msgevent.subCmd = 9;
            msgevent.stopBet = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion

    #region dragons

    /// <summary>
    /// Builds a CommandPacket rather than a per-game event class: nc is set to 2 and pc to the
    /// payload. No logicSeq check is made.
    /// </summary>
    void HandleDragons5SmallGameStart2(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START payload = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_START>(info.body.privatedata);
            CommandPacket msgevent = new CommandPacket();
            msgevent.nc = 2;
            msgevent.pc = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    #endregion

    #region Dadu
    /// <summary>
    /// Dadu hand cards: subCmd 1 with sendHandCard, after CheckLogicSeq.
    /// </summary>
    void HandleDaduHandCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DaduProto.SC_SUBS_SEND_HAND_CARD payload = JsonUtility.FromJson<DaduProto.SC_SUBS_SEND_HAND_CARD>(info.body.privatedata);
            DaduEvent msgevent = new DaduEvent();
            msgevent.subCmd = 1;
            msgevent.sendHandCard = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    void HandleDaduDealHandCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // Identical to HandleDaduHandCards; both deliver nType 1 with sendHandCard.
            DaduProto.SC_SUBS_SEND_HAND_CARD payload = JsonUtility.FromJson<DaduProto.SC_SUBS_SEND_HAND_CARD>(info.body.privatedata);
            DaduEvent msgevent = new DaduEvent();
            msgevent.subCmd = 1;
            msgevent.sendHandCard = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// Dadu card comparison: subCmd 6 with compCardsRes, the same number AduQ uses for its
    /// comparison result.
    /// </summary>
    void HandleDaduCompCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DaduProto.SC_SUBS_COMP_CARDS_RES payload = JsonUtility.FromJson<DaduProto.SC_SUBS_COMP_CARDS_RES>(info.body.privatedata);
            DaduEvent msgevent = new DaduEvent();
            msgevent.subCmd = 6;
            msgevent.compCardsRes = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    #endregion

    #region BirdsParty
    /// <summary>
    /// BirdsParty game start: subCmd 1 with gameStart, and no CheckLogicSeq call.
    /// </summary>
    void HandleBirdsPartyGameStart(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();

            BirdsPartyProto.SC_SUBS_GAME_START payload = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_START>(info.body.privatedata);
            BirdsPartyEvent msgevent = new BirdsPartyEvent();
            msgevent.subCmd = 1;
            msgevent.gameStart = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion
    #region lormelix
    /// <summary>
    /// Lormelix game start: subCmd 1 with gameStart, fired on event 9 without a sequence check.
    /// </summary>
    void HandleLormelixGameStart(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LormelixProto.SC_SUBS_GAME_START payload = JsonUtility.FromJson<LormelixProto.SC_SUBS_GAME_START>(info.body.privatedata);
            LormelixEvent msgevent = new LormelixEvent();
            msgevent.subCmd = 1;
            msgevent.gameStart = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    void HandleLormelixRoomList(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LormelixProto.SC_SUBS_QUERY_ROOMLIST payload = JsonUtility.FromJson<LormelixProto.SC_SUBS_QUERY_ROOMLIST>(info.body.privatedata);
            LormelixRoomListEventArgs msgevent = new LormelixRoomListEventArgs();
            msgevent.roomlist = payload;
            // Goes to its own room list event type instead of event 9 and carries no
            // nType.
            GlobalEventNotify.GetInstance().Fire(41, msgevent);
        }

    }

    void HandleLormelixRoomListPush(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            // Same as HandleLormelixRoomList; both fire the Lormelix room list event.
            LormelixProto.SC_SUBS_QUERY_ROOMLIST payload = JsonUtility.FromJson<LormelixProto.SC_SUBS_QUERY_ROOMLIST>(info.body.privatedata);
            LormelixRoomListEventArgs msgevent = new LormelixRoomListEventArgs();
            msgevent.roomlist = payload;
            GlobalEventNotify.GetInstance().Fire(41, msgevent);
        }
    }

    /// <summary>
    /// Lormelix hold reel: subCmd 19 with holdReel, and no sequence check.
    /// </summary>
    private void HandleLormelixHoldReel(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            LormelixProto.SC_SUBS_HOLD_REEL payload = JsonUtility.FromJson<LormelixProto.SC_SUBS_HOLD_REEL>(info.body.privatedata);
            LormelixEvent msgevent = new LormelixEvent();
            msgevent.subCmd = 19;
            msgevent.holdReel = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }

    }
    #endregion
    #region AduQ
    /// <summary>
    /// AduQ payloads come from the DrariTia types. Will-lobby is tagged 4 and checked with
    /// CheckLogicSeq.
    /// </summary>
    void HandleAduQWillLobby(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_WILL_LOBBY payload = JsonUtility.FromJson<DrariTia.SC_SUBS_WILL_LOBBY>(info.body.privatedata);
            AduQEvent msgevent = new AduQEvent();
            msgevent.subCmd = 4;
            msgevent.willLobby = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// AduQ comparison result: subCmd 6 with compCardsRes, after CheckLogicSeq.
    /// </summary>
    void HandleAduQCompCards2(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_COMP_CARDS_RES payload = JsonUtility.FromJson<DrariTia.SC_SUBS_COMP_CARDS_RES>(info.body.privatedata);
            AduQEvent msgevent = new AduQEvent();
            msgevent.subCmd = 6;
            msgevent.compCardsRes = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// AduQ show card: subCmd 13 with showCard, the same number BandarQ's show card uses. No
    /// sequence check is made.
    /// </summary>
    void HandleAduQShowCard(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DrariTia.SC_SUBS_SHOW_CARD payload = JsonUtility.FromJson<DrariTia.SC_SUBS_SHOW_CARD>(info.body.privatedata);
            AduQEvent msgevent = new AduQEvent();
            msgevent.subCmd = 13;
            msgevent.showCard = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion
    #region Texas
    /// <summary>
    /// Texas public cards: nc is 2 and ne holds the payload. The logicSeq is checked before Fire.
    /// </summary>
    void HandleTexasPublicCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_SEND_PUBLIC_CARDS payload = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_SEND_PUBLIC_CARDS>(info.body.privatedata);
            TexasEvent msgevent = new TexasEvent();
            msgevent.nc = 2;
            msgevent.ne = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
   
    /// <summary>
    /// The payload is deserialized straight into ni, and CheckLogicSeq reads logicSeq back from
    /// there. Example: a game start fires with nc 7 after that check.
    /// </summary>
    void HandleTexasGameStart(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();

            TexasEvent msgevent = new TexasEvent();
            msgevent.nc = 7;
            msgevent.ni = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_GAME_START>(info.body.privatedata);
            CheckLogicSeq(msgevent.ni.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);

        }

    }
    /// <summary>
    /// Texas preselection update: nc 10 with nl, and the only Texas handler here that skips
    /// CheckLogicSeq.
    /// </summary>
    void HandleTexasPreselection(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_UPDATE_PRESELECTION payload = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_UPDATE_PRESELECTION>(info.body.privatedata);
            TexasEvent msgevent = new TexasEvent();
            msgevent.nc = 10;
            msgevent.nl = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// Texas add-chips: nc 14 with nn, after CheckLogicSeq.
    /// </summary>
    void HandleTexasAddChips(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_ADD_CHIPS payload = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_ADD_CHIPS>(info.body.privatedata);
            TexasEvent msgevent = new TexasEvent();
            msgevent.nc = 14;
            msgevent.nn = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// Texas card comparison: nc 5 with nh, after CheckLogicSeq.
    /// </summary>
    void HandleTexasCompCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_COMP_CARDS_RES payload = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_COMP_CARDS_RES>(info.body.privatedata);
            TexasEvent msgevent = new TexasEvent();
            msgevent.nc = 5;
            msgevent.nh = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// Fires no event; it answers the server instead. Only uniqueId is copied from the query into a
    /// CS_SUBS_IS_ONLINE reply, so the reply carries the same id it received. The reply is
    /// serialized to JSON and passed to PageManager.bbb with CMD_GAME_MESSAGE, the incoming gameid
    /// and the sub-command 15.
    /// </summary>
    void ReplyTexasOnlineStatus(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            TexaspokerProto.SC_SUBS_IS_ONLINE payload = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_IS_ONLINE>(info.body.privatedata);

            TexaspokerProto.CS_SUBS_IS_ONLINE ret = new TexaspokerProto.CS_SUBS_IS_ONLINE();
            ret.uniqueId = payload.uniqueId;
            string content = JsonUtility.ToJson(ret);
            PageManager.bbb(CommandId.CMD_GAME_MESSAGE, info.gameid, 15, content);
        }
    }
    #endregion

    #region Dominoqq

    /// <summary>
    /// Domino public cards use the same nc 2 / ne layout as Texas public cards, but in a
    /// DominoEvent.
    /// </summary>
    void HandleDominoPublicCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            DominoProto.SC_SUBS_SEND_PUBLIC_CARDS payload = JsonUtility.FromJson<DominoProto.SC_SUBS_SEND_PUBLIC_CARDS>(info.body.privatedata);
            DominoEvent msgevent = new DominoEvent();
            msgevent.nc = 2;
            msgevent.ne = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    #endregion
    #region BandarQ
    /// <summary>
    /// Logs on entry, then sends the standup notice as subCmd 5 with willStandup, after
    /// CheckLogicSeq.
    /// </summary>
    void HandleBandarQWillStandup2(NetPacket packet)
    {
        if (packet != null)
        {
            Debug.Log("进入Standup方法");
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_WILL_STANDUP payload = JsonUtility.FromJson<BandarQProto.SC_SUBS_WILL_STANDUP>(info.body.privatedata);
            BandarQEvent msgevent = new BandarQEvent();
            msgevent.subCmd = 5;
            msgevent.willStandup = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// BandarQ show card: subCmd 13 with showCard, and no sequence check.
    /// </summary>
    void HandleBandarQShowCard(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            BandarQProto.SC_SUBS_SHOW_CARD payload = JsonUtility.FromJson<BandarQProto.SC_SUBS_SHOW_CARD>(info.body.privatedata);
            BandarQEvent msgevent = new BandarQEvent();
            msgevent.subCmd = 13;
            msgevent.showCard = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion

    #region Poker7
    /// <summary>
    /// Poker7 bet: subCmd 4 with sendBet, unlike the Sakong bet, which is tagged 2.
    /// </summary>
    void HandlePoker7SendBet(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SEND_BET payload = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SEND_BET>(info.body.privatedata);
            Poker7Event msgevent = new Poker7Event();
            msgevent.subCmd = 4;
            msgevent.sendBet = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// Poker7 hand cards: subCmd 6 with sendHandCard, after CheckLogicSeq.
    /// </summary>
    void HandlePoker7HandCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_SEND_HAND_CARD payload = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SEND_HAND_CARD>(info.body.privatedata);
            Poker7Event msgevent = new Poker7Event();
            msgevent.subCmd = 6;
            msgevent.sendHandCard = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    /// <summary>
    /// Poker7 comparison: subCmd 7 with compCardsRes. HandlePoker7CompCardsEnd reuses the payload
    /// type under a different tag.
    /// </summary>
    void HandlePoker7CompCards(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_COMP_CARDS_RES payload = JsonUtility.FromJson<Poker7Proto.SC_SUBS_COMP_CARDS_RES>(info.body.privatedata);
            Poker7Event msgevent = new Poker7Event();
            msgevent.subCmd = 7;
            msgevent.compCardsRes = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    void HandlePoker7CompCardsEnd(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            Poker7Proto.SC_SUBS_COMP_CARDS_RES payload = JsonUtility.FromJson<Poker7Proto.SC_SUBS_COMP_CARDS_RES>(info.body.privatedata);
            Poker7Event msgevent = new Poker7Event();
            // Same payload type as HandlePoker7CompCards, but tagged 8 and stored in
            // compCards8, so the two arrive as different events.
            msgevent.subCmd = 8;
            msgevent.compCards8 = payload;
            CheckLogicSeq(payload.logicSeq);
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion

    #region JokerPoker
    /// <summary>
    /// PageManager.bas(PageManager.sn) runs before the null check, so it happens for every call,
    /// even a null packet. The balance payload then goes out as subCmd 18 with refreshBalance.
    /// </summary>
    void HandleBalanceRefresh(NetPacket packet)
    {
        PageManager.bas(PageManager.sn);
        Debug.Log("接收钱数刷新的消息");
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            JokerPokerProto.SC_SUBS_REFRESH_BALANCE payload = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_REFRESH_BALANCE>(info.body.privatedata);
            JokerPokerEvent msgevent = new JokerPokerEvent();
            msgevent.subCmd = 18;
            msgevent.refreshBalance = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    /// <summary>
    /// Logs on every call, and fires only when the packet is non-null.
    /// </summary>
    void HandleSaveBalanceMessage(NetPacket packet)
    {
        Debug.Log("接收到 保存钱币的消息");
        if (packet != null)
        {
            // The packet body is not read; the event carries only nType 17.
            JokerPokerEvent msgevent = new JokerPokerEvent();
            msgevent.subCmd = 17;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }

    #endregion

    #region Jackpot

    /// <summary>
    /// Parses a top-level jackpot query message directly, with no privatedata JSON step, and fires
    /// event 4 rather than 9.
    /// </summary>
    void HandleJackpotQuery(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_QUERY_JACKPOT info = packet.Parse<SC_CMD_QUERY_JACKPOT>();
            JackpotEventArgs msgevent = new JackpotEventArgs();
            // Reshapes the query reply into a jackpot push message, with jackpot copied to coin
            // and name carried over. This way event 4 listeners handle a single
            // message type.
            msgevent.jackpotMsg = new SC_CMD_JACKPOT_PUSH();
            // The command number 44 is written by hand on the built message, because this object
            // is constructed locally rather than parsed from the wire.
            msgevent.jackpotMsg.cmd = 44;
            msgevent.jackpotMsg.body = new SC_CMD_JACKPOT_PUSH_body();
            msgevent.jackpotMsg.body.coin = info.body.jackpot;
            msgevent.jackpotMsg.body.name = info.body.name;
            GlobalEventNotify.GetInstance().Fire(4, msgevent);
        }
    }

    /// <summary>
    /// Builds a winner-list request with command 53 for the given game id, serializes it to JSON
    /// and sends it with false as the second argument. The reply is not handled in this method.
    /// </summary>
    public void QueryJackpotWinList2(string gameId)
    {
        CS_CMD_QUERY_JACKPOT_WINLIST send = new CS_CMD_QUERY_JACKPOT_WINLIST();
        send.cmd = 53;
        send.body = new CS_CMD_QUERY_JACKPOT_WINLIST_body();
        send.body.gameid = gameId;
        string content = JsonUtility.ToJson(send);
        NetWorkManager.Send(content, false);
    }

    #endregion

    #region TransWinLose

    /// <summary>
    /// Fires event 22 with the whole parsed message and no sub-command tag.
    /// </summary>
    void HandleTransWinLoseQuery(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_QUERY_TRANS_WINLOSE info = packet.Parse<SC_CMD_QUERY_TRANS_WINLOSE>();
            TransAllEvent msgevent = new TransAllEvent();
            msgevent.transWinLose = info;
            GlobalEventNotify.GetInstance().Fire(22, msgevent);
        }
    }

    #endregion
    #region Bank
    /// <summary>
    /// Bank query, status and bonus all fire event 20 with a fresh BankNameLengthEvent. Each fills
    /// a different field (bank, history or bonus), so listeners tell them apart by which field this
    /// handler assigned.
    /// </summary>
    void HandleBankQuery(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_QUERY_BANK info = packet.Parse<SC_CMD_QUERY_BANK>();
            BankNameLengthEvent msgevent = new BankNameLengthEvent();
            msgevent.bank = info;
            GlobalEventNotify.GetInstance().Fire(20, msgevent);
        }
    }

    /// <summary>
    /// Status replies go into history, not into a field named after status.
    /// </summary>
    void HandleBankStatusQuery(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_QUERY_BANK_STATUS info = packet.Parse<SC_CMD_QUERY_BANK_STATUS>();
            BankNameLengthEvent msgevent = new BankNameLengthEvent();
            msgevent.history = info;
            GlobalEventNotify.GetInstance().Fire(20, msgevent);
        }
    }

    /// <summary>
    /// Bonus replies go into the bonus field of the shared event 20 class.
    /// </summary>
    void HandleBankBonusQuery(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_QUERY_BANK_BONUS info = packet.Parse<SC_CMD_QUERY_BANK_BONUS>();
            BankNameLengthEvent msgevent = new BankNameLengthEvent();
            msgevent.bonus = info;
            GlobalEventNotify.GetInstance().Fire(20, msgevent);

        }
    }

    #endregion

    #region CashCove
    /// <summary>
    /// CashCove auto-times setting: subCmd 15 with setAutoTimes, and no sequence check.
    /// </summary>
    void HandleCashCoveSetAutoTimes(NetPacket packet)
    {
        if (packet != null)
        {
            SC_CMD_GAME_MESSAGE info = packet.Parse<SC_CMD_GAME_MESSAGE>();
            CashCoveProto.SC_SUBS_SET_AUTO_TIMES payload = JsonUtility.FromJson<CashCoveProto.SC_SUBS_SET_AUTO_TIMES>(info.body.privatedata);
            CashCoveEvent msgevent = new CashCoveEvent();
            msgevent.subCmd = 15;
            msgevent.setAutoTimes = payload;
            GlobalEventNotify.GetInstance().Fire(9, msgevent);
        }
    }
    #endregion

    #region ============= setting ========================

    /// <summary>
    /// Calls PageManager.bax(PageManager.sn, false) before building the request and ignores its
    /// result. Then it sends command 37 carrying the new nickname.
    /// </summary>
    public void RequestNicknameChange(string nickName)
    {
        PageManager.bax(PageManager.sn, false);
        CS_CMD_CHANGE_NICKNAME send = new CS_CMD_CHANGE_NICKNAME();
        send.cmd = 37;
        send.body = new CS_CMD_CHANGE_NICKNAME_body();
        send.body.nickName = nickName;
        string content = JsonUtility.ToJson(send);
        NetWorkManager.Send(content, false);
    }

    /// <summary>
    /// The flag picks the content type: 3 when isEmoji is true, 2 otherwise. The text goes into
    /// tent either way. Example: isEmoji true with "5" sends type 3 and tent "5" under command 17.
    /// </summary>
    public void SendChatMessage2(bool isEmoji, string text)
    {
        CS_CMD_CHAT send = new CS_CMD_CHAT();
        send.cmd = 17;
        send.body = new CS_CMD_CHAT_body();
        send.body.content = new chatContent();
        send.body.content.type = isEmoji ? 3 : 2;
        send.body.content.tent = text;
        string content = JsonUtility.ToJson(send);
        NetWorkManager.Send(content, false);
    }

    /// <summary>
    /// PageManager.bas(PageManager.sn) runs first, even for a null packet.
    /// </summary>
    void HandleChangePasswordResult3(NetPacket packet)
    {
        PageManager.bas(PageManager.sn);
        if (packet != null)
        {
            SC_CMD_CHANGE_PASSWD info = packet.Parse<SC_CMD_CHANGE_PASSWD>();
            string tips = null;
            if (!info.body.result)
            {
                // On failure the server's errmsg is appended directly after the localized failure
                // text, with no separator added.
                tips = LocManager.GetInstance().GetText(LocKey.KEY_PROFILE_CHANGE_PASSWORD_FAIL) + info.body.errmsg;
            }
            else
            {
                tips = LocManager.GetInstance().GetText(LocKey.KEY_PROFILE_CHANGE_PASSWORD_OK);
            }

            // The tip is shown only if bax returns an object and that object has a UITipsPage
            // component; otherwise the message is dropped without an error.
            GameObject itemPrefab = PageManager.bax(PageManager.zx(), false);
            if (itemPrefab != null)
            {
                UITipsPage view = itemPrefab.GetComponent<UITipsPage>();
                if (view != null)
                {
                    view.SetContent(tips, 1.0f);
                }
            }
            // Only a successful change triggers PageManager.bas(PageManager.zw()), after the tip
            // has been set.
            if (info.body.result)
            {
                PageManager.bas(PageManager.zw());
            }
        }
    }
    #endregion

    #region         RoomList

    /// <summary>
    /// PageManager.bas(PageManager.sn) runs before the null check. The whole parsed room list is
    /// then fired as event 1.
    /// </summary>
    void HandleRoomListQuery(NetPacket packet)
    {
        PageManager.bas(PageManager.sn);
        if (packet != null)
        {
            SC_CMD_QUERY_ROOMLIST info = packet.Parse<SC_CMD_QUERY_ROOMLIST>();
            QueryRoomListEvent msgevent = new QueryRoomListEvent();
            msgevent.roomlist = info;
            GlobalEventNotify.GetInstance().Fire(1, msgevent);
        }

    }
    #endregion

}
