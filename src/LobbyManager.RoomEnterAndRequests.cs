/*
 * Sends lobby requests to the server and turns incoming server packets into events for the rest of
 * the client, on the LobbyManager singleton. Each request builds a ClientProto command with a
 * fixed cmd number, serializes it with JsonUtility and hands the JSON to NetWorkManager.Send. Most
 * handlers return at once on a null packet. Otherwise they parse the outer message, decode its
 * body.privatedata JSON into a game-specific payload, wrap it in that game's event with a
 * sub-command number, and fire it through GlobalEventNotify. The room-enter and back-to-lobby
 * handlers also move the StateMachine between CStateLogin, CStateHome and CStateGame. They leave
 * state behind in roomEnterBody, pendingGameId and mBackReason.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager>
{
	private string SessionToken = string.Empty;

	/// <summary>
	/// Holds one pending text for the next screen, written through PendingMessage by
	/// OnRoomEnterReceived and OnBackToLobbyReceived.
	/// </summary>
	public string mBackReason = string.Empty;

	private Dictionary<int, FenbeNex.ChatCommonItem> chatCommonItems = new Dictionary<int, FenbeNex.ChatCommonItem>();

	/// <summary>
	/// Keyed by an int id; GetEmojisByGame ignores the key and filters on each item's mGameID
	/// instead.
	/// </summary>
	private Dictionary<int, FenbeNex.ChatEmojItem> chatEmojItems = new Dictionary<int, FenbeNex.ChatEmojItem>();

	private Queue<string> BroadcastQueue = new Queue<string>();

	/// <summary>
	/// Returns the body kept by OnRoomEnterReceived, which assigns it only when entry succeeds and
	/// the game id is found in GameNames.
	/// </summary>
	public ClientProto.SC_CMD_ROOM_ENTER_body RoomEnterBody()
	{
		return this.roomEnterBody;
	}

	/// <summary>
	/// Overwrites mBackReason. Only the most recent message is kept; earlier ones are lost, not
	/// queued.
	/// </summary>
	public void PendingMessage(string message)
	{
		this.mBackReason = message;
	}

	public int CurrentRoomType()
	{
		return this.currentRoomType;
	}

	/// <summary>
	/// Queries the room list with cmd 28, putting gameId and roomType in the body; PageManager.bax
	/// is called with sn before sending.
	/// </summary>
	public void RequestRoomListForGame(string gameId, int roomType)
	{
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_QUERY_ROOMLIST cS_CMD_QUERY_ROOMLIST = new ClientProto.CS_CMD_QUERY_ROOMLIST();
		cS_CMD_QUERY_ROOMLIST.cmd = 28;
		cS_CMD_QUERY_ROOMLIST.body = new ClientProto.CS_CMD_QUERY_ROOMLIST_body();
		cS_CMD_QUERY_ROOMLIST.body.gameid = gameId;
		cS_CMD_QUERY_ROOMLIST.body.roomtype = roomType;
		// JsonUtility writes the public fields, so the JSON has cmd at the top level and the query
		// inside body.
		string data = JsonUtility.ToJson(cS_CMD_QUERY_ROOMLIST);
		NetWorkManager.Send(data, false);
	}

	/// <summary>
	/// Builds and sends the same cmd 28 query as RequestRoomListForGame, from the same two
	/// arguments.
	/// </summary>
	public void RequestRoomList(string gameId, int roomType)
	{
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_QUERY_ROOMLIST cS_CMD_QUERY_ROOMLIST = new ClientProto.CS_CMD_QUERY_ROOMLIST();
		cS_CMD_QUERY_ROOMLIST.cmd = 28;
		cS_CMD_QUERY_ROOMLIST.body = new ClientProto.CS_CMD_QUERY_ROOMLIST_body();
		cS_CMD_QUERY_ROOMLIST.body.gameid = gameId;
		cS_CMD_QUERY_ROOMLIST.body.roomtype = roomType;
		string data = JsonUtility.ToJson(cS_CMD_QUERY_ROOMLIST);
		NetWorkManager.Send(data, false);
	}

	/// <summary>
	/// Sends cmd 89 with queryDate and hal in the body.
	/// </summary>
	public void RequestWinLoseReport(int page, string queryDate, int hal)
	{
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_QUERY_TRANS_WINLOSE cS_CMD_QUERY_TRANS_WINLOSE = new ClientProto.CS_CMD_QUERY_TRANS_WINLOSE();
		cS_CMD_QUERY_TRANS_WINLOSE.cmd = 89;
		cS_CMD_QUERY_TRANS_WINLOSE.body = new ClientProto.CS_CMD_QUERY_TRANS_WINLOSE_body();
		cS_CMD_QUERY_TRANS_WINLOSE.body.queryDate = queryDate;
		cS_CMD_QUERY_TRANS_WINLOSE.body.hal = hal;
		string data = JsonUtility.ToJson(cS_CMD_QUERY_TRANS_WINLOSE);
		NetWorkManager.Send(data, false);
	}

	/// <summary>
	/// Unlike the other requests, this goes through PageManager.bbb rather than
	/// NetWorkManager.Send, with CMD_GAME_MESSAGE and the fixed arguments "4" and 4; the bet is the
	/// serialized betType and betCount, and bax is not called first.
	/// </summary>
	public void SendBetRequest(int betType, long betCount)
	{
		TexaspokerProto.CS_SUBS_SEND_BET cS_SUBS_SEND_BET = new TexaspokerProto.CS_SUBS_SEND_BET();
		cS_SUBS_SEND_BET.betCount = betCount;
		cS_SUBS_SEND_BET.betType = betType;
		string data = JsonUtility.ToJson(cS_SUBS_SEND_BET);
		PageManager.bbb(CommandId.CMD_GAME_MESSAGE, "4", 4, data);
	}

	/// <summary>
	/// Sends cmd 88 with the page number stored in the body's hal field.
	/// </summary>
	public void RequestAllTransactions(int page)
	{
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_QUERY_TRANS_ALL cS_CMD_QUERY_TRANS_ALL = new ClientProto.CS_CMD_QUERY_TRANS_ALL();
		cS_CMD_QUERY_TRANS_ALL.cmd = 88;
		cS_CMD_QUERY_TRANS_ALL.body = new ClientProto.CS_CMD_QUERY_TRANS_ALL_body();
		cS_CMD_QUERY_TRANS_ALL.body.hal = page;
		string data = JsonUtility.ToJson(cS_CMD_QUERY_TRANS_ALL);
		NetWorkManager.Send(data, false);
	}

	/// <summary>
	/// Sends the same cmd 88 request as RequestAllTransactions, so the server sees the same JSON
	/// for a given page.
	/// </summary>
	public void RequestTransactionSummary(int page)
	{
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_QUERY_TRANS_ALL cS_CMD_QUERY_TRANS_ALL = new ClientProto.CS_CMD_QUERY_TRANS_ALL();
		cS_CMD_QUERY_TRANS_ALL.cmd = 88;
		cS_CMD_QUERY_TRANS_ALL.body = new ClientProto.CS_CMD_QUERY_TRANS_ALL_body();
		cS_CMD_QUERY_TRANS_ALL.body.hal = page;
		string data = JsonUtility.ToJson(cS_CMD_QUERY_TRANS_ALL);
		NetWorkManager.Send(data, false);
	}

	/// <summary>
	/// Message box callback; the result is not read, so every button leads to the same bas(zt())
	/// call.
	/// </summary>
	private static void OnLobbyReturn(MessageBoxResult result)
	{
		PageManager.bas(PageManager.zt());
	}

	/// <summary>
	/// Typical game-message handler: parse the outer packet, decode privatedata, fill the event,
	/// then fire id 9. The Domino payload goes in ni with nc set to 7.
	/// </summary>
	private void OnDominoGameStartReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_GAME_START sC_SUBS_GAME_START = JsonUtility.FromJson<DominoProto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
			DominoEvent evt = new DominoEvent();
			evt.nc = 7;
			evt.ni = sC_SUBS_GAME_START;
			// CheckLogicSeq runs before Fire, so it sees the sequence number before any listener
			// reacts to the event.
			this.CheckLogicSeq(sC_SUBS_GAME_START.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Dragon jackpot turnover goes out as a CommandPacket with nc 5 and the payload in pf; no
	/// CheckLogicSeq call here.
	/// </summary>
	private void OnDragonJackpotTurnoverReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON sC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(sC_CMD_GAME_MESSAGE.body.privatedata);
			CommandPacket evt = new CommandPacket();
			evt.nc = 5;
			evt.pf = sC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Same route as the turnover handler, with nc 6 and the payload in pg.
	/// </summary>
	private void OnDragonSmallGameSelectReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON sC_SUBS_GAME_SMALLGAME_SELECT_DRAGON = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(sC_CMD_GAME_MESSAGE.body.privatedata);
			CommandPacket evt = new CommandPacket();
			evt.nc = 6;
			evt.pg = sC_SUBS_GAME_SMALLGAME_SELECT_DRAGON;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// The whole packet is parsed as the win-list type, with no privatedata step, and fired on id
	/// 15 rather than 9.
	/// </summary>
	private void OnJackpotWinListReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_QUERY_JACKPOT_WINLIST sC_CMD_QUERY_JACKPOT_WINLIST = packet.Parse<ClientProto.SC_CMD_QUERY_JACKPOT_WINLIST>();
			JackpotWinListEvent evt = new JackpotWinListEvent();
			evt.winListMessage = sC_CMD_QUERY_JACKPOT_WINLIST;
			Singleton<GlobalEventNotify>.GetInstance().Fire(15, evt);
		}
	}

	/// <summary>
	/// Jackpot pool updates use nc 3 with the payload in pd.
	/// </summary>
	private void OnJackpotPoolUpdated(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL sC_SUBS_UPDATE_JACKPOT_POOL = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL>(sC_CMD_GAME_MESSAGE.body.privatedata);
			CommandPacket evt = new CommandPacket();
			evt.nc = 3;
			evt.pd = sC_SUBS_UPDATE_JACKPOT_POOL;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// The bas(sn) call comes before the null check, so it runs even when no packet arrives; the
	/// room list is fired on id 38.
	/// </summary>
	private void OnCashCoveRoomListReceived(NetPacket packet)
	{
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			CashCoveProto.SC_SUBS_QUERY_ROOMLIST sC_SUBS_QUERY_ROOMLIST = JsonUtility.FromJson<CashCoveProto.SC_SUBS_QUERY_ROOMLIST>(sC_CMD_GAME_MESSAGE.body.privatedata);
			CashCoveRoomListEvent evt = new CashCoveRoomListEvent();
			evt.roomList = sC_SUBS_QUERY_ROOMLIST;
			Singleton<GlobalEventNotify>.GetInstance().Fire(38, evt);
		}
	}

	/// <summary>
	/// CashCove balance refresh is sub-command 17 on id 9.
	/// </summary>
	private void OnCashCoveBalanceRefreshed(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			CashCoveProto.SC_SUBS_REFRESH_BALANCE sC_SUBS_REFRESH_BALANCE = JsonUtility.FromJson<CashCoveProto.SC_SUBS_REFRESH_BALANCE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			CashCoveEvent evt = new CashCoveEvent();
			evt.subCmd = 17;
			evt.refreshBalance = sC_SUBS_REFRESH_BALANCE;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Bet-change broadcasts use CashCoveEvent sub-command 10.
	/// </summary>
	private void OnBroadcastBetChanged(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			CashCoveProto.SC_SUBS_BROAD_CHANGE_BET sC_SUBS_BROAD_CHANGE_BET = JsonUtility.FromJson<CashCoveProto.SC_SUBS_BROAD_CHANGE_BET>(sC_CMD_GAME_MESSAGE.body.privatedata);
			CashCoveEvent evt = new CashCoveEvent();
			evt.subCmd = 10;
			evt.changeBet = sC_SUBS_BROAD_CHANGE_BET;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Nothing is read from the packet; listeners get only sub-command 18.
	/// </summary>
	private void OnEmptyEventEighteenReceived(NetPacket packet)
	{
		if (packet != null)
		{
			CashCoveEvent evt = new CashCoveEvent();
			evt.subCmd = 18;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// No payload is decoded; the JokerPokerEvent carries only sub-command 14.
	/// </summary>
	private void OnExitGambleReceived(NetPacket packet)
	{
		global::UnityEngine.Debug.Log("接收到 退出Gamble的消息");
		if (packet != null)
		{
			JokerPokerEvent evt = new JokerPokerEvent();
			evt.subCmd = 14;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Parses the packet directly as the leave type, without privatedata, and fires id 30.
	/// </summary>
	private void OnNumberGameLeaveReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_SUBS_LEAVE_NUMBERGAME_LOBBY sC_SUBS_LEAVE_NUMBERGAME_LOBBY = packet.Parse<ClientProto.SC_SUBS_LEAVE_NUMBERGAME_LOBBY>();
			NumberGameLeaveEvent evt = new NumberGameLeaveEvent();
			evt.leaveLobby = sC_SUBS_LEAVE_NUMBERGAME_LOBBY;
			Singleton<GlobalEventNotify>.GetInstance().Fire(30, evt);
		}
	}

	/// <summary>
	/// Texas chip additions use nc 14 with the payload in nn, and pass logicSeq to CheckLogicSeq
	/// first.
	/// </summary>
	private void OnTexasAddChipsReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			TexaspokerProto.SC_SUBS_ADD_CHIPS sC_SUBS_ADD_CHIPS = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_ADD_CHIPS>(sC_CMD_GAME_MESSAGE.body.privatedata);
			TexasEvent evt = new TexasEvent();
			evt.nc = 14;
			evt.nn = sC_SUBS_ADD_CHIPS;
			this.CheckLogicSeq(sC_SUBS_ADD_CHIPS.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Poker7 call-in is sub-command 1 and is sequence-checked before firing.
	/// </summary>
	private void OnCallInReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Poker7Proto.SC_SUBS_CALL_IN sC_SUBS_CALL_IN = JsonUtility.FromJson<Poker7Proto.SC_SUBS_CALL_IN>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Poker7Event evt = new Poker7Event();
			evt.subCmd = 1;
			evt.callIn = sC_SUBS_CALL_IN;
			this.CheckLogicSeq(sC_SUBS_CALL_IN.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// SuperDragonDeluxe leave notices go out as sub-command 8 with no sequence check.
	/// </summary>
	private void OnSuperDragonDeluxeLeaveReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SuperDragonDeluxeProto.SC_SUBS_LEAVE sC_SUBS_LEAVE = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_LEAVE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			SuperDragonDeluxeEvent evt = new SuperDragonDeluxeEvent();
			evt.subCmd = 8;
			evt.leave = sC_SUBS_LEAVE;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// The parsed packet is not passed on; id 16 fires with a null payload, so listeners learn only
	/// that the purchase failed.
	/// </summary>
	private void OnJackpotBuyFailed(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_JACKPOT_BUY_FALSE sC_CMD_JACKPOT_BUY_FALSE = packet.Parse<ClientProto.SC_CMD_JACKPOT_BUY_FALSE>();
			Singleton<GlobalEventNotify>.GetInstance().Fire(16, null);
		}
	}

	/// <summary>
	/// Dadu chip additions are sub-command 11 and go through CheckLogicSeq.
	/// </summary>
	private void OnDaduAddChipsReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DaduProto.SC_SUBS_ADD_CHIPS sC_SUBS_ADD_CHIPS = JsonUtility.FromJson<DaduProto.SC_SUBS_ADD_CHIPS>(sC_CMD_GAME_MESSAGE.body.privatedata);
			DaduEvent evt = new DaduEvent();
			evt.subCmd = 11;
			evt.addChips = sC_SUBS_ADD_CHIPS;
			this.CheckLogicSeq(sC_SUBS_ADD_CHIPS.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// BirdsParty leave reuses sub-command 8 on its own event type.
	/// </summary>
	private void OnBirdsPartyLeaveReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BirdsPartyProto.SC_SUBS_LEAVE sC_SUBS_LEAVE = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_LEAVE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			BirdsPartyEvent evt = new BirdsPartyEvent();
			evt.subCmd = 8;
			evt.leave = sC_SUBS_LEAVE;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Game status is fired as sub-command 6 with no CheckLogicSeq call, unlike game start below.
	/// </summary>
	private void OnBig2GameStatusReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_GAME_STATUS sC_SUBS_GAME_STATUS = JsonUtility.FromJson<Big2Proto.SC_SUBS_GAME_STATUS>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Big2Event evt = new Big2Event();
			evt.subCmd = 6;
			evt.gameStatus = sC_SUBS_GAME_STATUS;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Big2 game start is sub-command 5 and is sequence-checked.
	/// </summary>
	private void OnBig2GameStartReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_GAME_START sC_SUBS_GAME_START = JsonUtility.FromJson<Big2Proto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Big2Event evt = new Big2Event();
			evt.subCmd = 5;
			evt.gameStart = sC_SUBS_GAME_START;
			this.CheckLogicSeq(sC_SUBS_GAME_START.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Sakong stand-up notices are sub-command 5 of SakongEvent, checked with CheckLogicSeq.
	/// </summary>
	private void OnWillStandupReceived(NetPacket packet)
	{
		if (packet != null)
		{
			global::UnityEngine.Debug.Log("进入Standup方法");
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SAKONGProto.SC_SUBS_WILL_STANDUP sC_SUBS_WILL_STANDUP = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_STANDUP>(sC_CMD_GAME_MESSAGE.body.privatedata);
			SakongEvent evt = new SakongEvent();
			evt.subCmd = 5;
			evt.willStandup = sC_SUBS_WILL_STANDUP;
			this.CheckLogicSeq(sC_SUBS_WILL_STANDUP.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// SuperDragon balance refresh is sub-command 18.
	/// </summary>
	private void OnSuperDragonBalanceRefreshed(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SuperDragonProto.SC_SUBS_REFRESH_BALANCE sC_SUBS_REFRESH_BALANCE = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_REFRESH_BALANCE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			SuperDragonEvent evt = new SuperDragonEvent();
			evt.subCmd = 18;
			evt.refreshBalance = sC_SUBS_REFRESH_BALANCE;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Sakong dealing is sub-command 10, with its logicSeq checked before firing.
	/// </summary>
	private void OnGameDealingReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE body = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SAKONGProto.SC_SUBS_GAME_DEALING sc_SUBS_GAME_DEALING = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_DEALING>(body.body.privatedata);
			SakongEvent evt = new SakongEvent();
			evt.subCmd = 10;
			evt.gameDealing = sc_SUBS_GAME_DEALING;
			this.CheckLogicSeq(sc_SUBS_GAME_DEALING.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Texas bet notices use nc 3 with the payload in nf.
	/// </summary>
	private void OnTexasNoticeBetReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			TexaspokerProto.SC_SUBS_NOTICE_BET sC_SUBS_NOTICE_BET = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_NOTICE_BET>(sC_CMD_GAME_MESSAGE.body.privatedata);
			TexasEvent evt = new TexasEvent();
			evt.nc = 3;
			evt.nf = sC_SUBS_NOTICE_BET;
			this.CheckLogicSeq(sC_SUBS_NOTICE_BET.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// A CommandPacket with nc 19 and no payload.
	/// </summary>
	private void OnEmptyEventNineteenReceived(NetPacket packet)
	{
		if (packet != null)
		{
			CommandPacket evt = new CommandPacket();
			evt.nc = 19;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Dadu bet replies are sub-command 2 and are sequence-checked.
	/// </summary>
	private void OnDaduSendBetReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DaduProto.SC_SUBS_SEND_BET sC_SUBS_SEND_BET = JsonUtility.FromJson<DaduProto.SC_SUBS_SEND_BET>(sC_CMD_GAME_MESSAGE.body.privatedata);
			DaduEvent evt = new DaduEvent();
			evt.subCmd = 2;
			evt.sendBet = sC_SUBS_SEND_BET;
			this.CheckLogicSeq(sC_SUBS_SEND_BET.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Lottery bet replies are sub-command 1 and are not sequence-checked.
	/// </summary>
	private void OnLotterySendBetReceived(NetPacket packet)
	{
		if (packet != null)
		{
			global::UnityEngine.Debug.Log("接收押注返回");
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			LotteryProto.SC_SUBS_SEND_BET sC_SUBS_SEND_BET = JsonUtility.FromJson<LotteryProto.SC_SUBS_SEND_BET>(sC_CMD_GAME_MESSAGE.body.privatedata);
			LotteryEvent evt = new LotteryEvent();
			evt.subCmd = 1;
			evt.sendBet = sC_SUBS_SEND_BET;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// bas(sm) runs before the null check and the log line.
	/// </summary>
	private void OnLotteryBalanceRefreshed(NetPacket packet)
	{
		PageManager.bas(PageManager.sm);
		global::UnityEngine.Debug.Log("接收钱数刷新的消息");
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			LotteryProto.SC_SUBS_REFRESH_BALANCE sC_SUBS_REFRESH_BALANCE = JsonUtility.FromJson<LotteryProto.SC_SUBS_REFRESH_BALANCE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			LotteryEvent evt = new LotteryEvent();
			evt.subCmd = 14;
			evt.refreshBalance = sC_SUBS_REFRESH_BALANCE;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Big2 cancel-autoplay is sub-command 11 with a sequence check.
	/// </summary>
	private void OnCancelAutoPlayReceived(NetPacket packet)
	{
		if (packet != null)
		{
			global::UnityEngine.Debug.Log("自动出牌");
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_CANCEL_AUTOPLAY sC_SUBS_CANCEL_AUTOPLAY = JsonUtility.FromJson<Big2Proto.SC_SUBS_CANCEL_AUTOPLAY>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Big2Event evt = new Big2Event();
			evt.subCmd = 11;
			evt.cancelAutoPlay = sC_SUBS_CANCEL_AUTOPLAY;
			this.CheckLogicSeq(sC_SUBS_CANCEL_AUTOPLAY.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Big2 bet replies are sub-command 3, checked with CheckLogicSeq.
	/// </summary>
	private void OnBig2SendBetReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_SEND_BET sC_SUBS_SEND_BET = JsonUtility.FromJson<Big2Proto.SC_SUBS_SEND_BET>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Big2Event evt = new Big2Event();
			evt.subCmd = 3;
			evt.sendBet = sC_SUBS_SEND_BET;
			this.CheckLogicSeq(sC_SUBS_SEND_BET.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Handles the server's answer to a room entry. On success the client either reports a game it
	/// cannot load, keeps the id of a game not in GameNames, or stores the body and enters or
	/// refreshes CStateGame. On failure the server's error is shown in a tips page.
	/// </summary>
	private void OnRoomEnterReceived(NetPacket packet)
	{
		global::UnityEngine.Debug.Log("===========HandRoomEnterEvent===========");
		if (packet != null)
		{
			UnityEngine.Debug.LogError("TIME:" + DateTime.Now.Second + ":" + DateTime.Now.Millisecond);
			PageManager.bas(PageManager.sm);
			// Id 8 fires with a null payload before the result is read, so listeners hear it for
			// both success and failure.
			Singleton<GlobalEventNotify>.GetInstance().Fire(8, null);
			ClientProto.SC_CMD_ROOM_ENTER sC_CMD_ROOM_ENTER = packet.Parse<ClientProto.SC_CMD_ROOM_ENTER>();
			if (sC_CMD_ROOM_ENTER.body.result)
			{
				string text = sC_CMD_ROOM_ENTER.body.gameid;
				// Checks first whether this client can load the game; if not, an error text is
				// built and no room state is stored.
				if (!Singleton<GameManager>.GetInstance().HasGame(text))
				{
					PageManager.bas(PageManager.sn);
					string text2 = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_LOAD_SCENE_ERROR);
					// The {GAMENAME} token becomes the value mr.bee returns for the game id, and
					// {HC} becomes a line break.
					text2 = text2.Replace("{GAMENAME}", mr.bee(text));
					text2 = text2.Replace("{HC}", "\n");
					// While already on the login screen, the error is shown in place. From any
					// other state it is handed to LoginManager and the state changes to
					// CStateLogin.
					if (StateMachine.GetCurrentStateName() == "CStateLogin")
					{
						PageManager.bas(PageManager.sq);
						// The message box is skipped when bau() returns the same value as zt().
						if (PageManager.bau() != PageManager.zt())
						{
							GameManager.ShowMessage(text2, GameManager.MessageType.enType_Box, string.Empty);
						}
					}
					else
					{
						Singleton<LoginManager>.GetInstance().mBackLoginReason = text2;
						StateMachine.ChangeState("CStateLogin", false);
					}
					// Returning here leaves roomEnterBody and pendingGameId as they were.
					return;
				}
				// A second check: the id must also appear in GameNames, compared through
				// CompareTo, so a match means the culture-aware comparison returns 0.
				bool flag = false;
				string[] array = Singleton<GameManager>.GetInstance().GameNames;
				foreach (string text3 in array)
				{
					if (text3.CompareTo(sC_CMD_ROOM_ENTER.body.gameid) == 0)
					{
						flag = true;
						break;
					}
				}
				if (!flag)
				{
					global::UnityEngine.Debug.Log("have no game !");
					// When the id is missing, pendingGameId keeps it and the client goes to
					// CStateHome. A still-at-game notice is left in mBackReason through
					// PendingMessage.
					this.pendingGameId = sC_CMD_ROOM_ENTER.body.gameid;
					StateMachine.ChangeState("CStateHome", false);
					Singleton<LobbyManager>.GetInstance().PendingMessage(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_STILL_AT_GAME).Replace("{GAMENAME}", mr.bee(this.pendingGameId)));
				}
				else
				{
					// A successful match clears any id kept by an earlier failed match.
					this.pendingGameId = null;
					this.roomEnterBody = sC_CMD_ROOM_ENTER.body;
					// Already in CStateGame, the new body is announced through id 14 instead of a
					// state change. From the login state the body is stored but no state change
					// happens here.
					if (StateMachine.GetCurrentStateName() == "CStateGame")
					{
						UnityEngine.Debug.LogError("reEnter:" + packet);
						Singleton<GlobalEventNotify>.GetInstance().Fire(14, default(EmptyEvent));
					}
					else if (StateMachine.GetCurrentStateName() != "CStateLogin")
					{
						StateMachine.ChangeState("CStateGame", false);
					}
				}
			}
			else
			{
				// Failure path: both pages are closed with bas, and a tips page is opened through
				// bax(zx(), false).
				PageManager.bas(PageManager.sm);
				PageManager.bas(PageManager.sn);
				GameObject gameObject = PageManager.bax(PageManager.zx(), false);
				if (gameObject != null)
				{
					UITipsPage component = gameObject.GetComponent<UITipsPage>();
					if (component != null)
					{
						int num = 0;
						// A numeric errmsg is read as a LocKey and localized, so "12" shows
						// GetText((LocKey)12); any other text, such as "Room full", is shown as
						// sent.
						if (int.TryParse(sC_CMD_ROOM_ENTER.body.errmsg, out num))
						{
							component.SetContent(Singleton<LocManager>.GetInstance().GetText((LocKey)num), 1f);
						}
						else
						{
							component.SetContent(sC_CMD_ROOM_ENTER.body.errmsg, 1f);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Collects every emoji whose mGameID equals the parsed id, in Dictionary enumeration order. An
	/// id with no matches yields an empty list.
	/// </summary>
	public List<FenbeNex.ChatEmojItem> GetEmojisByGame(string gameId)
	{
		List<FenbeNex.ChatEmojItem> list = new List<FenbeNex.ChatEmojItem>();
		// int.Parse throws for a null or non-numeric gameId, so callers must pass a numeric id.
		int num = int.Parse(gameId);
		foreach (KeyValuePair<int, FenbeNex.ChatEmojItem> keyValuePair in this.chatEmojItems)
		{
			if (keyValuePair.Value.mGameID == num)
			{
				list.Add(keyValuePair.Value);
			}
		}
		return list;
	}

	/// <summary>
	/// Answers an online check by echoing only uniqueId back in a fresh payload; any other fields
	/// of the incoming payload are dropped.
	/// </summary>
	private void OnBig2IsOnlineReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_IS_ONLINE sC_SUBS_IS_ONLINE = JsonUtility.FromJson<Big2Proto.SC_SUBS_IS_ONLINE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Big2Proto.SC_SUBS_IS_ONLINE value = new Big2Proto.SC_SUBS_IS_ONLINE
			{
				uniqueId = sC_SUBS_IS_ONLINE.uniqueId
			};
			string data = JsonUtility.ToJson(value);
			// The reply goes through bbb with the incoming packet's gameid and sub-command 15.
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, sC_CMD_GAME_MESSAGE.gameid, 15, data);
		}
	}

	/// <summary>
	/// bas(sn) runs before the null check; the Big2 room list is fired on id 34.
	/// </summary>
	private void OnBig2RoomListReceived(NetPacket packet)
	{
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_QUERY_ROOMLIST sC_SUBS_QUERY_ROOMLIST = JsonUtility.FromJson<Big2Proto.SC_SUBS_QUERY_ROOMLIST>(sC_CMD_GAME_MESSAGE.body.privatedata);
			Big2RoomListEvent evt = new Big2RoomListEvent();
			evt.roomList = sC_SUBS_QUERY_ROOMLIST;
			Singleton<GlobalEventNotify>.GetInstance().Fire(34, evt);
		}
	}

	/// <summary>
	/// BandarQ game start is sub-command 7 and is sequence-checked before firing.
	/// </summary>
	private void OnBandarQGameStartReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BandarQProto.SC_SUBS_GAME_START sC_SUBS_GAME_START = JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_START>(sC_CMD_GAME_MESSAGE.body.privatedata);
			BandarQEvent evt = new BandarQEvent();
			evt.subCmd = 7;
			evt.gameStart = sC_SUBS_GAME_START;
			this.CheckLogicSeq(sC_SUBS_GAME_START.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Same echo as the Big2 online check, but sent with sub-command 12.
	/// </summary>
	private void OnBandarQIsOnlineReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BandarQProto.SC_SUBS_IS_ONLINE sC_SUBS_IS_ONLINE = JsonUtility.FromJson<BandarQProto.SC_SUBS_IS_ONLINE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			BandarQProto.SC_SUBS_IS_ONLINE value = new BandarQProto.SC_SUBS_IS_ONLINE
			{
				uniqueId = sC_SUBS_IS_ONLINE.uniqueId
			};
			string data = JsonUtility.ToJson(value);
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, sC_CMD_GAME_MESSAGE.gameid, 12, data);
		}
	}

	/// <summary>
	/// bas(sm) runs even for a null packet. A false result changes nothing else.
	/// </summary>
	private void OnBackToLobbyReceived(NetPacket packet)
	{
		PageManager.bas(PageManager.sm);
		if (packet != null)
		{
			ClientProto.SC_CMD_ROOM_BACKLOBBY sC_CMD_ROOM_BACKLOBBY = packet.Parse<ClientProto.SC_CMD_ROOM_BACKLOBBY>();
			UnityEngine.Debug.LogError("backReason:" + sC_CMD_ROOM_BACKLOBBY.body.result + ":" + sC_CMD_ROOM_BACKLOBBY.body.reason);
			if (sC_CMD_ROOM_BACKLOBBY.body.result)
			{
				// Only jetton values above -999999999 reach SetAllCoin. A value at or below that bound
				// leaves the amount untouched, while the state handling below still runs.
				if (sC_CMD_ROOM_BACKLOBBY.body.jetton > -999999999L)
				{
					Singleton<LoginManager>.GetInstance().SetAllCoin(sC_CMD_ROOM_BACKLOBBY.body.jetton);
				}
				// The switch to CStateHome and the stored reason happen only when the client is in
				// CStateGame. In other states only the coin update above applies.
				if (StateMachine.GetCurrentStateName() == "CStateGame")
				{
					StateMachine.ChangeState("CStateHome", false);
					Singleton<LobbyManager>.GetInstance().PendingMessage(GameManager.GetLocalizedText(sC_CMD_ROOM_BACKLOBBY.body.reason));
					UnityEngine.Debug.LogError("backReason444:" + Singleton<LobbyManager>.GetInstance().GetBackReason() + ":");
				}
			}
		}
	}

	/// <summary>
	/// Roulette bet errors are sub-command 16 of RouletteEvent.
	/// </summary>
	private void OnBetErrorReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_BET_ERROR sC_SUBS_BET_ERROR = JsonUtility.FromJson<RouletteProto.SC_SUBS_BET_ERROR>(sC_CMD_GAME_MESSAGE.body.privatedata);
			RouletteEvent evt = new RouletteEvent();
			evt.subCmd = 16;
			evt.betError = sC_SUBS_BET_ERROR;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// The payload is decoded with a RouletteProto type and delivered in a SicboEvent as
	/// sub-command 15.
	/// </summary>
	private void OnQueryHistoryReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_QUERY_HISTORY_Detail sC_SUBS_QUERY_HISTORY_Detail = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(sC_CMD_GAME_MESSAGE.body.privatedata);
			SicboEvent evt = new SicboEvent();
			evt.subCmd = 15;
			evt.historyDetail = sC_SUBS_QUERY_HISTORY_Detail;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Parses the packet directly without a privatedata step. bas(sm) runs before the null check.
	/// </summary>
	private void OnLotteryHistoryReceived(NetPacket packet)
	{
		PageManager.bas(PageManager.sm);
		if (packet != null)
		{
			ClientProto.SC_SUBS_QUERY_LOTTERY_HISTORY sC_SUBS_QUERY_LOTTERY_HISTORY = packet.Parse<ClientProto.SC_SUBS_QUERY_LOTTERY_HISTORY>();
			if (sC_SUBS_QUERY_LOTTERY_HISTORY != null)
			{
				LotteryHistoryEvent evt = new LotteryHistoryEvent();
				evt.historyList = new List<ClientProto.oneMoveListHistory_Lottery>();
				evt.historyList.Clear();
				evt.countryType = sC_SUBS_QUERY_LOTTERY_HISTORY.countryType;
				evt.error = sC_SUBS_QUERY_LOTTERY_HISTORY.error;
				evt.isBetList = sC_SUBS_QUERY_LOTTERY_HISTORY.isBetList;
				evt.isOK = sC_SUBS_QUERY_LOTTERY_HISTORY.isOK;
				// Copies each betList entry into the event's new list, so listeners get their own
				// list object rather than the parsed array.
				for (int i = 0; i < sC_SUBS_QUERY_LOTTERY_HISTORY.betList.Length; i++)
				{
					evt.historyList.Add(sC_SUBS_QUERY_LOTTERY_HISTORY.betList[i]);
				}
				Singleton<GlobalEventNotify>.GetInstance().Fire(11, evt);
			}
		}
	}

	/// <summary>
	/// JokerPoker room game logs are sub-command 20.
	/// </summary>
	private void OnRoomGameLogReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG sC_SUBS_QUERY_ROOM_GAME_LOG = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_ROOM_GAME_LOG>(sC_CMD_GAME_MESSAGE.body.privatedata);
			JokerPokerEvent evt = new JokerPokerEvent();
			evt.subCmd = 20;
			evt.roomGameLog = sC_SUBS_QUERY_ROOM_GAME_LOG;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// JokerPoker jackpot queries are sub-command 19.
	/// </summary>
	private void OnJackpotQueried(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_QUERY_JACKPOT sC_SUBS_QUERY_JACKPOT = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_JACKPOT>(sC_CMD_GAME_MESSAGE.body.privatedata);
			JokerPokerEvent evt = new JokerPokerEvent();
			evt.subCmd = 19;
			evt.jackpot = sC_SUBS_QUERY_JACKPOT;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// Gamble selections are sub-command 13, next to the exit-gamble notice at 14.
	/// </summary>
	private void OnGambleSelectReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_GAMBLE_SELECT sC_SUBS_GAMBLE_SELECT = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAMBLE_SELECT>(sC_CMD_GAME_MESSAGE.body.privatedata);
			JokerPokerEvent evt = new JokerPokerEvent();
			evt.subCmd = 13;
			evt.gambleSelect = sC_SUBS_GAMBLE_SELECT;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}

	/// <summary>
	/// JokerPoker leave uses sub-command 8, the same number as the other games' leave handlers.
	/// </summary>
	private void OnJokerPokerLeaveReceived(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE sC_CMD_GAME_MESSAGE = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_LEAVE sC_SUBS_LEAVE = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_LEAVE>(sC_CMD_GAME_MESSAGE.body.privatedata);
			JokerPokerEvent evt = new JokerPokerEvent();
			evt.subCmd = 8;
			evt.leave = sC_SUBS_LEAVE;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}
}
