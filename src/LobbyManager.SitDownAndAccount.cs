/*
 * Takes server packets for the lobby, room seats, account changes and many table games, and builds
 * a few outgoing requests. Most game handlers follow one path: parse the NetPacket as a
 * SC_CMD_GAME_MESSAGE, read its body.privatedata string as a second JSON layer into a
 * game-specific type with JsonUtility, put that payload into a game event tagged with a subCmd,
 * and fire it on the GlobalEventNotify singleton. Handlers whose payload carries a logicSeq pass
 * it to CheckLogicSeq before firing, so the check always runs before listeners react. Request
 * methods cache values in fields that the matching reply handler reads later, so
 * RequestChangePassword must run before OnChangePassword for the right password to be saved. Every
 * handler ignores a null packet, though some first call PageManager.bas or fire a completion event
 * regardless.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientProto;
using FenbeNex;

//大厅游戏数据管理

public partial class LobbyManager : Singleton<LobbyManager>
{
    /// <summary>
    /// Decodes a chip-add message in two steps: the outer packet is parsed first, then its
    /// privatedata string is deserialized as a separate JSON document into the game payload. The
    /// event is fully built before CheckLogicSeq runs, and Fire comes last, so listeners only ever
    /// receive it after the sequence has been checked.
    /// </summary>
    void OnDominoAddChips(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<DominoProto.SC_SUBS_ADD_CHIPS>(tt.body.privatedata);

        var wd = new DominoEvent();
        wd.nc = 14;
        wd.nn = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// BandarQEvent has several payload slots (sendHandCard, willLobby, gameDealing, compCardsRes);
    /// each handler fills exactly one of them and sets the matching subCmd, so the subCmd and the
    /// filled slot must be changed together.
    /// </summary>
    void OnBandarQSendHandCard(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_SEND_HAND_CARD>(tt.body.privatedata);

        var wd = new BandarQEvent();
        wd.subCmd = 1;
        wd.sendHandCard = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// Unlike the card handlers, this one makes no CheckLogicSeq call, so a bet confirmation is
    /// forwarded without touching the sequence state.
    /// </summary>
    void OnOglokSendBetConfirm(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_CONFIRM>(tt.body.privatedata);

        var wd = new OglokEvent();
        wd.subCmd = 2;
        wd.betConfirm = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// Forwards the change-bet broadcast as subCmd 10 with no sequence check; the payload type is
    /// the Deluxe one, kept apart from the plain SuperDragon types used further down.
    /// </summary>
    void OnSuperDragonDeluxeChangeBet(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_BROAD_CHANGE_BET>(tt.body.privatedata);

        var wd = new SuperDragonDeluxeEvent();
        wd.subCmd = 10;
        wd.changeBet = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Does no parsing of its own: it wraps a chair id and a body that the caller has already
    /// parsed and fires them under 13, so the caller must pass a body that belongs to that chair.
    /// </summary>
    void NotifyRoomStandUp(int chairId, ClientProto.SC_CMD_ROOM_STANDUP_body body)
    {
        var wd = new RoomStandUpEvent();
        wd.mv = chairId;
        wd.mw = body;
        Singleton<GlobalEventNotify>.GetInstance().Fire(13, wd);
    }

    /// <summary>
    /// Parses a row-history reply and forwards it as subCmd 14 in the event's rowHistory slot, with
    /// no sequence check.
    /// </summary>
    void OnRouletteRowHistory3(NetPacket ev)
    {
        if (ev == null) return;
        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY>(tt.body.privatedata);

        var wd = new OglokEvent();
        wd.subCmd = 14;
        wd.rowHistory = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    
    /// <summary>
    /// Poker7 bets carry a logicSeq, so it is checked before the event is fired.
    /// </summary>
    void OnPoker7SendBet(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<Poker7Proto.SC_SUBS_SEND_BET>(tt.body.privatedata);

        var wd = new Poker7Event();
        wd.subCmd = 5;
        wd.sendBet = evp;

        CheckLogicSeq(evp.logicSeq);
        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// The status payload type comes from the DrariTia namespace; it is forwarded as subCmd 8 with
    /// no sequence check.
    /// </summary>
    void OnAduQGameStatus(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_STATUS>(tt.body.privatedata);

        var wd = new AduQEvent();
        wd.subCmd = 8;
        wd.gameStatus = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    //聊天内容
    public ChatCommonItem GetChatItem(int idx)
    {
        // Checking ContainsKey first keeps the indexer from throwing KeyNotFoundException, so an
        // unknown idx yields null and callers must handle that.
        if (chatCommonItems.ContainsKey(idx))
        {
            return chatCommonItems[idx];
        }

        return null;
    }

    /// <summary>
    /// This reply is not a game message: the whole packet parses straight into
    /// SC_CMD_QUERY_TRANS_ALL with no nested privatedata, and it goes out under 23 rather than 9.
    /// </summary>
    void OnQueryTransAll2(NetPacket ev)
    {
        if (ev != null)
        {
            var transdata = ev.Parse<ClientProto.SC_CMD_QUERY_TRANS_ALL>();
            var wd = new TransAllEvent();
            wd.transAll = transdata;
            Singleton<GlobalEventNotify>.GetInstance().Fire(23, wd);
        }
    }
    /// <summary>
    /// The plain SuperDragon start uses subCmd 1, the same number the Deluxe start uses; the two
    /// are told apart by event type, not by subCmd.
    /// </summary>
    void OnSuperDragonGameStart(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SuperDragonProto.SC_SUBS_GAME_START>(tt.body.privatedata);

        var wd = new SuperDragonEvent();
        wd.subCmd = 1;
        wd.gameStart = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Leave notices use subCmd 8 for SuperDragon, the Deluxe variant and Lormelix alike, again
    /// distinguished only by event type.
    /// </summary>
    void OnSuperDragonLeave(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SuperDragonProto.SC_SUBS_LEAVE>(tt.body.privatedata);

        var wd = new SuperDragonEvent();
        wd.subCmd = 8;
        wd.leave = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Overwrites any body stored earlier without checking it, so passing null clears it.
    /// </summary>
    public void SetRoomEnterBody(ClientProto.SC_CMD_ROOM_ENTER_body body)
    {
        roomEnterBody = body;
    }

    /// <summary>
    /// PageManager.bas runs before the null check, so it is called for every packet, even a null
    /// one. On success the reply's chair and body go to NotifySitDown; on failure the pair -1 and
    /// null marks that no seat was taken, so NotifySitDown must accept both forms.
    /// </summary>
    void OnRoomSitDown(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_ROOM_SITDOWN>();
            if (tt.body.result)
            {
                var clientId = tt.body.chair;
                // The logicSeq is only checked on a successful sit-down; a failed reply leaves the
                // sequence state alone.
                CheckLogicSeq(tt.body.logicSeq);

                NotifySitDown(clientId, tt.body);
            }
            else
            {
                NotifySitDown(-1, null);
            }
        }

        // Event 8 fires in every case, including a null packet and a failed sit-down, so a
        // listener on it always hears back after a sit-down reply.
        Singleton<GlobalEventNotify>.GetInstance().Fire(8, null);
    }

    /// <summary>
    /// Saves NewPassword, the value RequestChangePassword cached before sending, and only when the
    /// server reports success; on failure the value stored under ConstDefine.PASSWORD stays as it
    /// was.
    /// </summary>
    void OnChangePassword(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_CHANGE_PASSWD>();
            if (tt.body.result)
            {
                //修改成功，保存密码
                UnityEngine.PlayerPrefs.SetString(ConstDefine.PASSWORD, NewPassword);
            }
        }
    }

    /// <summary>
    /// Forwards the round result as subCmd 7; SC_SUBS_GAME_RESULET is the payload type's own
    /// spelling.
    /// </summary>
    void OnRouletteGameResult2(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_RESULET>(tt.body.privatedata);

        var wd = new RouletteEvent();
        wd.subCmd = 7;
        wd.gameResult = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Big2 hand-card messages carry a logicSeq and are checked before firing, like the BandarQ
    /// hand-card handler.
    /// </summary>
    void OnBig2SendHandCard(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<Big2Proto.SC_SUBS_SEND_HAND_CARD>(tt.body.privatedata);

        var wd = new Big2Event();
        wd.subCmd = 1;
        wd.sendHandCard = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Forwards the BirdsParty change-bet broadcast as subCmd 10, mirroring the SuperDragonDeluxe
    /// handler.
    /// </summary>
    void OnBirdsPartyChangeBet(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET>(tt.body.privatedata);

        var wd = new BirdsPartyEvent();
        wd.subCmd = 10;
        wd.changeBet = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Replies instead of notifying: it reads uniqueId from the server's query and sends it
    /// straight back in a CS_SUBS_IS_ONLINE body through PageManager.bbb, reusing tt.gameid from
    /// the incoming message. Nothing is fired locally.
    /// </summary>
    void OnTexasIsOnline(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<TexaspokerProto.SC_SUBS_IS_ONLINE>(tt.body.privatedata);

        var param_Body = new TexaspokerProto.CS_SUBS_IS_ONLINE();
        param_Body.uniqueId = evp.uniqueId;

        string param = UnityEngine.JsonUtility.ToJson(param_Body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, tt.gameid, 15, param);
    }
    
    /// <summary>
    /// Forwards the auto-times setting as subCmd 15 in the CashCoveEvent slot.
    /// </summary>
    void OnCashCoveSetAutoTimes(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<CashCoveProto.SC_SUBS_SET_AUTO_TIMES>(tt.body.privatedata);

        var wd = new CashCoveEvent();
        wd.subCmd = 15;
        wd.setAutoTimes = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Lormelix leave notices use subCmd 8, as the SuperDragon ones do.
    /// </summary>
    void OnLormelixLeave(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<LormelixProto.SC_SUBS_LEAVE>(tt.body.privatedata);

        var wd = new LormelixEvent();
        wd.subCmd = 8;
        wd.leave = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// The packet's content is never read; only a non-null packet matters. It fires a bare
    /// CommandPacket with nc set to 19 and no payload.
    /// </summary>
    void OnEventNineteen(NetPacket ev)
    {
        if (ev == null) return;

        var wd = new CommandPacket();
        wd.nc = 19;
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Forwards a roulette history reply as subCmd 13.
    /// </summary>
    void OnRouletteQueryHistory(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY>(tt.body.privatedata);

        var wd = new RouletteEvent();
        wd.subCmd = 13;
        wd.queryHistory = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// PageManager.bas runs before the null check. The room list goes out under 29 in a
    /// RoomListEvent rather than under 9, the id used for in-game messages.
    /// </summary>
    void OnRouletteRoomListQueried(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var evp = UnityEngine.JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROOMLIST>(tt.body.privatedata);

            var e = new RoomListEvent();
            e.roomList = evp;
            Singleton<GlobalEventNotify>.GetInstance().Fire(29, e);
        }
    }

    /// <summary>
    /// Message text is added to BroadcastQueue rather than fired as an event; this method only
    /// enqueues and never dequeues.
    /// </summary>
    void OnRollingBroadcast(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_ROLLING_BROADMSG>();
            if (tt != null)
            {
                BroadcastQueue.Enqueue(tt.body.msg);
            }
        }
    }

    /// <summary>
    /// Sicbo plain bets use subCmd 1 and the doubled bets below use 6, each in its own event slot.
    /// </summary>
    void OnSicboSendBet(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET>(tt.body.privatedata);

        var wd = new SicboEvent();
        wd.subCmd = 1;
        wd.sendBet = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Unlike most game handlers, this one wraps the payload in a generic CommandPacket, with nc
    /// set to 15 and the payload in pk, rather than in a game-specific event.
    /// </summary>
    void OnDragons5SetAutoTimes(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<Dragons5Proto.SC_SUBS_SET_AUTO_TIMES>(tt.body.privatedata);

        var wd = new CommandPacket();
        wd.nc = 15;
        wd.pk = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Forwards the balance refresh as subCmd 18 with no sequence check.
    /// </summary>
    void OnBirdsPartyRefreshBalance(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_REFRESH_BALANCE>(tt.body.privatedata);

        var wd = new BirdsPartyEvent();
        wd.subCmd = 18;
        wd.refreshBalance = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Oglok dealing goes out as subCmd 10 with no sequence check, unlike BandarQ dealing, which is
    /// checked.
    /// </summary>
    void OnOglokGameDealing2(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_DEALING>(tt.body.privatedata);

        var wd = new OglokEvent();
        wd.subCmd = 10;
        wd.gameDealing = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// AduQ chip adds carry a logicSeq and are checked, while the AduQ status handler above is not.
    /// </summary>
    void OnAduQAddChips2(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<DrariTia.SC_SUBS_ADD_CHIPS>(tt.body.privatedata);

        var wd = new AduQEvent();
        wd.subCmd = 11;
        wd.addChips = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    public int GetCurrentChair()
    {
        return CurrentChair;
    }

    public void SetSessionToken(string key)
    {
        SessionToken = key;
    }

    /// <summary>
    /// BandarQ dealing is checked against logicSeq before firing, as subCmd 10.
    /// </summary>
    void OnBandarQGameDealing(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_DEALING>(tt.body.privatedata);

        var wd = new BandarQEvent();
        wd.subCmd = 10;
        wd.gameDealing = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// Forwards the doubled bet as subCmd 6 in the sendBet2X slot.
    /// </summary>
    void OnSicboSendBet2x(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_2X>(tt.body.privatedata);

        var wd = new SicboEvent();
        wd.subCmd = 6;
        wd.sendBet2X = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Mirrors the sit-down handler: on success it checks logicSeq and passes chair and body to
    /// OnRoomStandup. A failure triggers no call of its own, and event 7 fires in every case,
    /// including a null packet.
    /// </summary>
    void OnRoomStandUpResult(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_ROOM_STANDUP>();
            if (tt.body.result)
            {
                var clientId = tt.body.chair;
                CheckLogicSeq(tt.body.logicSeq);

                OnRoomStandup(clientId, tt.body);

            }
        }

        Singleton<GlobalEventNotify>.GetInstance().Fire(7, null);
    }

    /// <summary>
    /// The whole packet parses as SC_CMD_QUERY_ROOMLIST, with no privatedata layer, and is fired
    /// under 1.
    /// </summary>
    void OnQueryRoomList(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_QUERY_ROOMLIST>();
            var wd = new QueryRoomListEvent();
            wd.roomlist = tt;
            Singleton<GlobalEventNotify>.GetInstance().Fire(1, wd);
        }
    }

    /// <summary>
    /// Only failure is handled here. PageManager.bas runs only on that path, unlike the handlers
    /// that call it first for every packet, and the server's reason is shown as a tip. A successful
    /// reply produces nothing in this method.
    /// </summary>
    void OnAutoSitDownResult(NetPacket ev)
    {
        if (ev == null) return;

        var rd = ev.Parse<ClientProto.SC_CMD_AUTO_SITDOWN>();
        if (!rd.body.result)
        {
            PageManager.bas(PageManager.sn);
            GameManager.ShowMessage(rd.body.reason, GameManager.MessageType.enType_Tip, string.Empty);
        }
    }

    /// <summary>
    /// Echoes uniqueId back to the server with the incoming tt.gameid, in the same way as the Texas
    /// handler, and fires nothing locally.
    /// </summary>
    void OnDominoIsOnline(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<DominoProto.SC_SUBS_IS_ONLINE>(tt.body.privatedata);

        var param_Body = new DominoProto.SC_SUBS_IS_ONLINE();
        param_Body.uniqueId = evp.uniqueId;

        string param = UnityEngine.JsonUtility.ToJson(param_Body);
        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, tt.gameid, 15, param);
    }

    /// <summary>
    /// NewPassword is cached before the request is sent so that OnChangePassword can store it once
    /// the success reply arrives; a later call replaces the cached value. Both passwords go into
    /// the JSON body exactly as given.
    /// </summary>
    public void RequestChangePassword(string oldpsw, string newpsw)
    {
        PageManager.bax(PageManager.sn, false);

        //缓存一份密码，修改成功时，保存密码
        NewPassword = newpsw;

        var cmd = new ClientProto.CS_CMD_CHANGE_PASSWD();
        cmd.cmd = 36;
        cmd.body = new ClientProto.CS_CMD_CHANGE_PASSWD_body();
        cmd.body.newpasswd = newpsw;
        cmd.body.oldpasswd = oldpsw;

        string jsonData = UnityEngine.JsonUtility.ToJson(cmd);
        NetWorkManager.Send(jsonData, false);
    }

    void OnSuperDragonDeluxeGameStart(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_GAME_START>(tt.body.privatedata);

        var wd = new SuperDragonDeluxeEvent();
        wd.subCmd = 1;
        wd.gameStart = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    void OnBirdsPartySmallGameStart2(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START>(tt.body.privatedata);

        var wd = new BirdsPartyEvent();
        wd.subCmd = 2;
        wd.smallGameStart = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    void OnBig2NoticeBet(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<Big2Proto.SC_SUBS_NOTICE_BET>(tt.body.privatedata);

        var wd = new Big2Event();
        wd.subCmd = 2;
        wd.noticeBet = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Sends request cmd 45; openPt goes into the body's roomType field. The matching
    /// SC_CMD_AUTO_SITDOWN reply is the one OnAutoSitDownResult reads, and it only reacts to
    /// failure.
    /// </summary>
    public void RequestAutoSitDown(string gameid, int openPt, int playerCount, int isFast)
    {
        PageManager.bax(PageManager.sn, false);
        // Logged at error level, so it prints on every call wherever errors are shown.
        UnityEngine.Debug.LogError("AutoSeat:" + openPt);

        var cmd = new ClientProto.CS_CMD_AUTO_SITDOWN();
        cmd.cmd = 45;
        cmd.body = new ClientProto.CS_CMD_AUTO_SITDOWN_body();
        cmd.body.roomType = openPt;
        cmd.body.gameid = gameid;
        cmd.body.playerCount = playerCount;
        cmd.body.isFast = isFast;

        string jsonData = UnityEngine.JsonUtility.ToJson(cmd);
        NetWorkManager.Send(jsonData, false);
    }

    /// <summary>
    /// Forwards the stop-bet notice as subCmd 9 with no sequence check.
    /// </summary>
    void OnSicboGameStopBet(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_STOP_BET>(tt.body.privatedata);

        var wd = new SicboEvent();
        wd.subCmd = 9;
        wd.stopBet = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// Forwards the back-to-lobby notice as subCmd 12.
    /// </summary>
    void OnSicboRoomBackLobby(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_ROOM_BACKLOBBY>(tt.body.privatedata);

        var wd = new SicboEvent();
        wd.subCmd = 12;
        wd.backLobby = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Sakong chip adds are checked against logicSeq before firing, as subCmd 11.
    /// </summary>
    void OnSakongAddChips(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SAKONGProto.SC_SUBS_ADD_CHIPS>(tt.body.privatedata);

        var wd = new SakongEvent();
        wd.subCmd = 11;
        wd.addChips = evp;

        CheckLogicSeq(evp.logicSeq);


        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Dadu game start carries a logicSeq and is checked, unlike the SuperDragon and Lormelix
    /// starts.
    /// </summary>
    void OnDaduGameStart(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_START>(tt.body.privatedata);

        var wd = new DaduEvent();
        wd.subCmd = 7;
        wd.gameStart = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Deluxe leave notices go out as subCmd 8.
    /// </summary>
    void OnSuperDragonDeluxeLeave(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_LEAVE>(tt.body.privatedata);

        var wd = new SuperDragonDeluxeEvent();
        wd.subCmd = 8;
        wd.leave = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// The print call runs before the null check, so it logs even for a null packet. The room list
    /// goes out under 37 in a Dragons5RoomListEvent.
    /// </summary>
    void OnDragons5QueryRoomList(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        UnityEngine.MonoBehaviour.print("HandQueryRoomListEvent_Obsato ok");
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
            var evp = UnityEngine.JsonUtility.FromJson<Dragons5Proto.SC_SUBS_QUERY_ROOMLIST>(tt.body.privatedata);

            var e = new Dragons5RoomListEvent();
            e.roomList = evp;
            Singleton<GlobalEventNotify>.GetInstance().Fire(37, e);
        }
    }

    /// <summary>
    /// The will-lobby notice is checked against logicSeq and sent as subCmd 4.
    /// </summary>
    void OnBandarQWillLobby(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();

        var evp = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_WILL_LOBBY>(tt.body.privatedata);

        var wd = new BandarQEvent();
        wd.subCmd = 4;
        wd.willLobby = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Forwards the card comparison as subCmd 6 after the sequence check.
    /// </summary>
    void OnSakongCompCards2(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<SAKONGProto.SC_SUBS_COMP_CARDS_RES>(tt.body.privatedata);

        var wd = new SakongEvent();
        wd.subCmd = 6;
        wd.compCardsRes = evp;


        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }
    /// <summary>
    /// Lormelix start goes out as subCmd 1 with no sequence check.
    /// </summary>
    void OnLormelixGameStart(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<LormelixProto.SC_SUBS_GAME_START>(tt.body.privatedata);

        var wd = new LormelixEvent();
        wd.subCmd = 1;
        wd.gameStart = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// BandarQ card comparisons use subCmd 6, the same number Sakong uses, and are checked against
    /// logicSeq.
    /// </summary>
    void OnBandarQCompCards(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_COMP_CARDS_RES>(tt.body.privatedata);

        var wd = new BandarQEvent();
        wd.subCmd = 6;
        wd.compCardsRes = evp;

        CheckLogicSeq(evp.logicSeq);

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Has an empty body, so any packet routed here is dropped.
    /// </summary>
    void OnNoOpEvent(NetPacket ev)
    {

    }

    /// <summary>
    /// Oglok doubled bets use subCmd 6, the same slot number the Sicbo doubled bet uses.
    /// </summary>
    void OnOglokSendBet2x(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
        var evp = UnityEngine.JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_2X>(tt.body.privatedata);

        var wd = new OglokEvent();
        wd.subCmd = 6;
        wd.sendBet2X = evp;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(9, wd);
    }

    /// <summary>
    /// Static, and ignores the MessageBoxResult it receives. It fires 18 with no payload first,
    /// then passes the result of PageManager.bau() to bas, so listeners run before that call.
    /// </summary>
    static void OnSessionReset(MessageBoxResult result)
    {
        Singleton<GlobalEventNotify>.GetInstance().Fire(18, null);
        PageManager.bas(PageManager.bau());
    }

    /// <summary>
    /// Fires the parsed body itself under 26 rather than a wrapper event; there is no privatedata
    /// layer to decode.
    /// </summary>
    void OnLobbyWordGame(NetPacket ev)
    {
        if (ev == null) return;

        var tt = ev.Parse<ClientProto.SC_CMD_LOBBY_WORD_GAME>();

        var evp = tt.body;

        //通知消息
        Singleton<GlobalEventNotify>.GetInstance().Fire(26, evp);
    }

    /// <summary>
    /// Copies hisList into a new List&lt;string&gt;, so listeners get a list separate from the
    /// packet's array. hisList must be non-null for Length; an empty array fires an empty list.
    /// </summary>
    void OnQueryGameHistory(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
            if (tt != null)
            {
                var evp = new GameHistoryEvent();
                evp.gameHistory = new List<string>();
                evp.gameHistory.Clear();
                for (int i = 0; i < tt.body.hisList.Length; i++)
                {
                    evp.gameHistory.Add(tt.body.hisList[i]);
                }
                Singleton<GlobalEventNotify>.GetInstance().Fire(11, evp);
            }
        }
    }

    /// <summary>
    /// The game id is the fixed string "5" and the sub id is 4, so this always targets that game id
    /// whatever room is current.
    /// </summary>
    public void SendDominoBet(int betType, long betValue)
    {
        string body = UnityEngine.JsonUtility.ToJson(new DominoProto.CS_SUBS_SEND_BET
        {
            betCount = betValue,
            betType = betType
        });

        PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "5", 4, body);
    }

    /// <summary>
    /// PageManager.bas runs before the null check. On success the new nickname is written into the
    /// object that GetAccountBaseInfo returns, and then 3 fires with no payload.
    /// </summary>
    void OnChangeNickname(NetPacket ev)
    {
        PageManager.bas(PageManager.sn);
        if (ev != null)
        {
            var tt = ev.Parse<ClientProto.SC_CMD_CHANGE_NICKNAME>();
            if (tt.body.result)
            {
                //刷新管理器中的昵称
                ClientProto.AccountBaseInfo accData = LoginManager.GetInstance().GetAccountBaseInfo();
                accData.name = tt.body.nickName;

                Singleton<GlobalEventNotify>.GetInstance().Fire(3, null);
            }
            else
            {
                //弹窗提示，昵称已存在
                var go = PageManager.bax(PageManager.zx(), false);
                // If PageManager.zx() yields no page, or the page has no UITipsPage, the failure
                // passes silently with no tip shown.
                if (go != null)
                {
                    var nameBox = go.GetComponent<UITipsPage>();
                    if (nameBox != null)
                    {
                        nameBox.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NICKNAME_ALREADY_EXIST), 1f);
                    }
                }
            }
        }
    }
}
