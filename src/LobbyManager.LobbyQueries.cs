/*
 * Turns server packets into in-process events for the lobby and the individual games, and sends a
 * few lobby requests. Most handlers parse the packet as an SC_CMD_GAME_MESSAGE envelope,
 * deserialize the JSON string in body.privatedata into a game-specific payload with JsonUtility,
 * wrap it in that game's event object with a sub-command number, and fire it through the
 * GlobalEventNotify singleton. Lobby replies such as history, room counts, bank bonus and mail
 * status are parsed straight from the packet and fired on their own channel numbers. Every handler
 * ignores a null packet, though some call PageManager.bas before that check. InsertBank and
 * QueryTransWinLose2 go the other way, serializing a request and passing it to
 * NetWorkManager.Send.
 */
using System.Collections.Generic;
using UnityEngine;
using ClientProto;


public partial class LobbyManager : Singleton<LobbyManager>
{

	/// <summary>
	/// Dragons5 messages use CommandPacket instead of a game-named event. Its nc field holds the
	/// sub-command and the payload goes into a differently named field per message: nt here, pg, pj
	/// and pk in the other Dragons5 handlers.
	/// </summary>
	void HandleDragons5BalanceRefresh(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			// The payload is a second JSON document nested as a string inside the envelope, so it
			// is decoded separately from the packet itself.
			Dragons5Proto.SC_SUBS_REFRESH_BALANCE data = UnityEngine.JsonUtility.FromJson<Dragons5Proto.SC_SUBS_REFRESH_BALANCE>(message.body.privatedata);
			CommandPacket evt;
			evt = new CommandPacket();
			evt.nc = 18;
			evt.nt = data;
			// Channel 9 is shared by every game handler in this class, so the event's type
			// together with its subCmd or nc value is what separates one game message from another
			// on that channel.
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleRouletteHistory2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			// Roulette and Sicbo both use sub-command 13 for history, but their event types
			// differ, so the two do not collide on channel 9.
			RouletteProto.SC_SUBS_QUERY_HISTORY data = UnityEngine.JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY>(message.body.privatedata);
			RouletteEvent evt;
			evt = new RouletteEvent();
			evt.subCmd = 13;
			evt.queryHistory = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleCashCoveSmallGameStart2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			// CashCove and BandarQ both use sub-command 2, and they are told apart by event type
			// in the same way.
			CashCoveProto.SC_SUBS_GAME_SMALLGAME_START data = UnityEngine.JsonUtility.FromJson<CashCoveProto.SC_SUBS_GAME_SMALLGAME_START>(message.body.privatedata);
			CashCoveEvent evt;
			evt = new CashCoveEvent();
			evt.subCmd = 2;
			evt.smallGameStart = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBig2WillLobby(NetPacket packet)
	{
		if (packet != null)
		{
			UnityEngine.Debug.Log("进入Standup方法");
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_WILL_LOBBY data = UnityEngine.JsonUtility.FromJson<Big2Proto.SC_SUBS_WILL_LOBBY>(message.body.privatedata);
			Big2Event evt;
			evt = new Big2Event();
			evt.subCmd = 7;
			evt.willLobby = data;
			// CheckLogicSeq gets the payload's logicSeq before Fire, so whatever it does with the
			// sequence number is done before any listener sees this event.
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleLotteryBalanceRefresh(NetPacket packet)
	{
		// PageManager.bas(PageManager.sn) runs even when the packet is null, before the null
		// check, unlike the call placement in most handlers here.
		PageManager.bas(PageManager.sn);
		UnityEngine.Debug.Log("接收钱数刷新的消息");
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			LotteryProto.SC_SUBS_REFRESH_BALANCE data = UnityEngine.JsonUtility.FromJson<LotteryProto.SC_SUBS_REFRESH_BALANCE>(message.body.privatedata);
			LotteryEvent evt;
			evt = new LotteryEvent();
			evt.subCmd = 14;
			evt.refreshBalance = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBandarQSendBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BandarQProto.SC_SUBS_SEND_BET data = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_SEND_BET>(message.body.privatedata);
			BandarQEvent evt;
			evt = new BandarQEvent();
			evt.subCmd = 2;
			evt.sendBet = data;
			// As in the other handlers that call CheckLogicSeq, reading data.logicSeq needs a
			// non-null payload, so an envelope whose privatedata does not deserialize stops the
			// handler here, before Fire.
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleTexasGameStart2(NetPacket packet)
	{
		if (packet != null)
		{
			// Unlike the other handlers, this one deserializes straight into evt.ni with no local
			// variable, and then reads logicSeq back from that field.
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			TexasEvent evt;
			evt = new TexasEvent();
			evt.nc = 7;
			evt.ni = UnityEngine.JsonUtility.FromJson<TexaspokerProto.SC_SUBS_GAME_START>(message.body.privatedata);
			// The sequence check reads the value already stored on the event, so it sees exactly
			// the payload that listeners will receive.
			CheckLogicSeq(evt.ni.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandlePoker7RoomBackLobby(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Poker7Proto.SC_SUBS_ROOM_BACKLOBBY data = UnityEngine.JsonUtility.FromJson<Poker7Proto.SC_SUBS_ROOM_BACKLOBBY>(message.body.privatedata);
			Poker7Event evt;
			evt = new Poker7Event();
			// This Poker7 message is fired without a CheckLogicSeq call, the same as the Roulette,
			// Sicbo and CashCove handlers.
			evt.subCmd = 13;
			evt.roomBackLobby = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBandarQDealing(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BandarQProto.SC_SUBS_GAME_DEALING data = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_DEALING>(message.body.privatedata);
			BandarQEvent evt;
			evt = new BandarQEvent();
			evt.subCmd = 10;
			evt.gameDealing = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleGameHistoryQuery(NetPacket packet)
	{
		// Both history handlers call PageManager.bas(PageManager.sn) first, whether or not the
		// packet is null or parses.
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			// This reply is its own packet type and not a game envelope, so no JsonUtility step on
			// privatedata is needed here.
			ClientProto.SC_CMD_QUERY_GAMEHISTORY history = packet.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
			// A null parse result skips the event entirely, so listeners on channel 11 get nothing
			// rather than an empty list.
			if (history != null)
			{
				GameHistoryEvent evt;
				evt = new GameHistoryEvent();
				evt.gameHistory = new List<string>();
				evt.gameHistory.Clear();

				// The history strings are copied one by one in server order into a new list, so
				// the event does not hold the packet's array. An empty hisList still fires an
				// event whose list is empty.
				for (int i = 0; i < history.body.hisList.Length; i++)
				{
					evt.gameHistory.Add(history.body.hisList[i]);
				}
				Singleton<GlobalEventNotify>.GetInstance().Fire(11, evt);
			}
		}

	}
	/// <summary>
	/// Sends a request and does not wait for a reply; any answer comes back as a later packet
	/// handled elsewhere.
	/// </summary>
	public void InsertBank(ClientProto.bankInfo bank)
	{
		// PageManager.bax is called with PageManager.sn and false before the request is built.
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_INSERT_BANK request = new ClientProto.CS_CMD_INSERT_BANK();
		request.cmd = 62;
		request.body = new ClientProto.CS_CMD_INSERT_BANK_body();
		request.body.bank = bank;
		// ToJson turns the request into a string at this point, so changes made to bank after this
		// line do not alter what is sent.
		string json = UnityEngine.JsonUtility.ToJson(request);
		NetWorkManager.Send(json, false);
	}
	void HandleRoomPlayerCount(NetPacket packet)
	{
		if (packet != null)
		{
			// Room player counts arrive as a direct packet type and are fired on channel 17 with
			// the parsed object unchanged.
			ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT data = packet.Parse<ClientProto.SC_CMD_QUERY_ROOM_PLAYER_COUNT>();
			RoomPlayerCountEvent evt;
			evt = new RoomPlayerCountEvent();
			evt.roomPlayerCount = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(17, evt);
		}
	}
	void HandleSicboHistory(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SICBOProto.SC_SUBS_QUERY_HISTORY data = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_QUERY_HISTORY>(message.body.privatedata);
			SicboEvent evt;
			evt = new SicboEvent();
			evt.subCmd = 13;
			evt.queryHistory = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBirdsPartyChangeBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET data = UnityEngine.JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_BROAD_CHANGE_BET>(message.body.privatedata);
			BirdsPartyEvent evt;
			evt = new BirdsPartyEvent();
			evt.subCmd = 10;
			evt.changeBet = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleAduQCompCards(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DrariTia.SC_SUBS_COMP_CARDS_RES data = UnityEngine.JsonUtility.FromJson<DrariTia.SC_SUBS_COMP_CARDS_RES>(message.body.privatedata);
			AduQEvent evt;
			evt = new AduQEvent();
			evt.subCmd = 6;
			evt.compCardsRes = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBankBonusQuery2(NetPacket packet)
	{
		if (packet != null)
		{
			// The bank bonus reply is fired on channel 20 inside an event typed
			// BankNameLengthEvent; listeners must subscribe to that type and channel to receive
			// it.
			ClientProto.SC_CMD_QUERY_BANK_BONUS data = packet.Parse<ClientProto.SC_CMD_QUERY_BANK_BONUS>();
			BankNameLengthEvent evt;
			evt = new BankNameLengthEvent();
			evt.bonus = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(20, evt);
		}

	}
	void HandleAduQGameStart(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DrariTia.SC_SUBS_GAME_START data = UnityEngine.JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_START>(message.body.privatedata);
			AduQEvent evt;
			evt = new AduQEvent();
			evt.subCmd = 7;
			evt.gameStart = data;
			// CheckLogicSeq here reads through evt.gameStart, which is the same object as data.
			CheckLogicSeq(evt.gameStart.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}
	}
	void HandleSuperDragonHoldReel(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SuperDragonProto.SC_SUBS_HOLD_REEL data = UnityEngine.JsonUtility.FromJson<SuperDragonProto.SC_SUBS_HOLD_REEL>(message.body.privatedata);
			SuperDragonEvent evt;
			evt = new SuperDragonEvent();
			evt.subCmd = 19;
			evt.holdReel = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// Shares its whole body with HandleGameHistoryQuery, including the channel 11 event, so
	/// listeners cannot tell from the event which of the two produced it.
	/// </summary>
	void HandleGameHistoryRefresh(NetPacket packet)
	{
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			ClientProto.SC_CMD_QUERY_GAMEHISTORY history = packet.Parse<ClientProto.SC_CMD_QUERY_GAMEHISTORY>();
			if (history != null)
			{
				GameHistoryEvent evt;
				evt = new GameHistoryEvent();
				evt.gameHistory = new List<string>();
				evt.gameHistory.Clear();

				for (int i = 0; i < history.body.hisList.Length; i++)
				{
					evt.gameHistory.Add(history.body.hisList[i]);
				}
				Singleton<GlobalEventNotify>.GetInstance().Fire(11, evt);
			}
		}

	}
	void HandleDragons5SmallGameSelect(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON data = UnityEngine.JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(message.body.privatedata);
			CommandPacket evt;
			evt = new CommandPacket();
			evt.nc = 6;
			evt.pg = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleSakongGameStatus(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SAKONGProto.SC_SUBS_GAME_STATUS data = UnityEngine.JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_STATUS>(message.body.privatedata);
			SakongEvent evt;
			evt = new SakongEvent();
			evt.subCmd = 8;
			evt.gameStatus = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// Stores the value in CurrentChair as given, with no range check, so any int passes through.
	/// </summary>
	public void SetState(int state)
	{
		CurrentChair = state;
	}
	void HandleDominoSendBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_SEND_BET data = UnityEngine.JsonUtility.FromJson<DominoProto.SC_SUBS_SEND_BET>(message.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 4;
			evt.ng = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// The same payload type, nc value 4 and field ng as HandleDominoSendBet, so the event alone
	/// does not show which of the two messages arrived.
	/// </summary>
	void HandleDominoBetConfirm(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_SEND_BET data = UnityEngine.JsonUtility.FromJson<DominoProto.SC_SUBS_SEND_BET>(message.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 4;
			evt.ng = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleSuperDragonDeluxeHoldReel(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SuperDragonDeluxeProto.SC_SUBS_HOLD_REEL data = UnityEngine.JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_HOLD_REEL>(message.body.privatedata);
			SuperDragonDeluxeEvent evt;
			evt = new SuperDragonDeluxeEvent();
			evt.subCmd = 19;
			evt.holdReel = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// Birds Party room lists go out on channel 40 as a BirdsRoomListEvent, not on the shared game
	/// channel 9.
	/// </summary>
	void HandleRoomListQuery2(NetPacket packet)
	{
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST data = UnityEngine.JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_QUERY_ROOMLIST>(message.body.privatedata);
			BirdsRoomListEvent evt;
			evt = new BirdsRoomListEvent();
			evt.roomList = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(40, evt);
		}

	}
	void HandleSuperDragonChangeBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SuperDragonProto.SC_SUBS_BROAD_CHANGE_BET data = UnityEngine.JsonUtility.FromJson<SuperDragonProto.SC_SUBS_BROAD_CHANGE_BET>(message.body.privatedata);
			SuperDragonEvent evt;
			evt = new SuperDragonEvent();
			evt.subCmd = 10;
			evt.changeBet = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// pendingGameId is cleared before RegisterCommandHandlers runs, so GetSessionKey returns null
	/// from then on.
	/// </summary>
	void OnDestroy()
	{
		pendingGameId = null;
		RegisterCommandHandlers();
	}
	void HandleJokerPokerGameStart(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			JokerPokerProto.SC_SUBS_GAME_START data = UnityEngine.JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAME_START>(message.body.privatedata);
			JokerPokerEvent evt;
			evt = new JokerPokerEvent();
			evt.subCmd = 1;
			evt.gameStart = data;
			CheckLogicSeq(evt.gameStart.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleSicboBetClear(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SICBOProto.SC_SUBS_SEND_BET_CLEAR data = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET_CLEAR>(message.body.privatedata);
			SicboEvent evt;
			evt = new SicboEvent();
			evt.subCmd = 4;
			evt.betClear = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBirdsAutoTimes(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BirdsPartyProto.SC_SUBS_SET_AUTO_TIMES data = UnityEngine.JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_SET_AUTO_TIMES>(message.body.privatedata);
			BirdsPartyEvent evt;
			evt = new BirdsPartyEvent();
			evt.subCmd = 15;
			evt.setAutoTimes = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleTransAllQuery(NetPacket packet)
	{
		if (packet != null)
		{
			// The full transaction list is fired on channel 22 exactly as parsed, with no
			// filtering here.
			ClientProto.SC_CMD_QUERY_TRANS_ALL data = packet.Parse<ClientProto.SC_CMD_QUERY_TRANS_ALL>();
			TransAllEvent evt;
			evt = new TransAllEvent();
			evt.transAll = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(22, evt);
		}

	}
	void HandleAutoSitDown(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_AUTO_SITDOWN result = packet.Parse<ClientProto.SC_CMD_AUTO_SITDOWN>();
			// Only a failed sit-down gets handled here: it calls PageManager.bas(PageManager.sn)
			// and shows the server's reason as a tip. A successful result fires no event from this
			// method.
			if (!result.body.result)
			{
				PageManager.bas(PageManager.sn);
				GameManager.ShowMessage(result.body.reason, GameManager.MessageType.enType_Tip, string.Empty);
			}
		}

	}
	void HandleBirdsPartyReset(NetPacket packet)
	{
		if (packet != null)
		{
			// The envelope is parsed but its privatedata is not read, and the event carries only
			// subCmd 19 with no payload field set.
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BirdsPartyEvent evt;
			evt = new BirdsPartyEvent();
			evt.subCmd = 19;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleDragons5GambleSelect(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_GAMBLE_SELECT data = UnityEngine.JsonUtility.FromJson<Dragons5Proto.SC_SUBS_GAMBLE_SELECT>(message.body.privatedata);
			CommandPacket evt;
			evt = new CommandPacket();
			evt.nc = 13;
			evt.pj = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleRouletteBetClear(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_SEND_BET_CLEAR data = UnityEngine.JsonUtility.FromJson<RouletteProto.SC_SUBS_SEND_BET_CLEAR>(message.body.privatedata);
			RouletteEvent evt;
			evt = new RouletteEvent();
			evt.subCmd = 4;
			evt.betClear = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// GetDisplayName and GetUserName both return SessionToken as it stands, null included.
	/// </summary>
	public string GetDisplayName()
	{
		return SessionToken;
	}
	void HandleChangePasswordResult2(NetPacket packet)
	{
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			ClientProto.SC_CMD_CHANGE_PASSWD result = packet.Parse<ClientProto.SC_CMD_CHANGE_PASSWD>();
			// tip is assigned on both branches below, so it is never null when it reaches
			// SetContent.
			string tip = null;
			if (!result.body.result)
			{
				// On failure the localized fail text is joined directly with the server's errmsg,
				// with no separator added; an empty errmsg leaves only the localized text.
				tip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_PROFILE_CHANGE_PASSWORD_FAIL) + result.body.errmsg;
			}
			else
			{
				tip = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_PROFILE_CHANGE_PASSWORD_OK);
			}
			// The tips page is opened for both outcomes; if bax returns null or the object has no
			// UITipsPage, the message is not shown but the rest of the method still runs.
			GameObject tipsObject = PageManager.bax(PageManager.zx(), false);
			if (tipsObject != null)
			{
				UITipsPage tipsPage = tipsObject.GetComponent<UITipsPage>();
				if (tipsPage != null)
				{
					tipsPage.SetContent(tip, 1f);
				}
			}
			// PageManager.bas(PageManager.zw()) runs only after a successful change, and only
			// after the tip has been set.
			if (result.body.result)
			{
				PageManager.bas(PageManager.zw());
			}
		}

	}
	void HandleSlotInfoQuery(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_LOBBY_QUERY_SOLTINFO data = packet.Parse<ClientProto.SC_CMD_LOBBY_QUERY_SOLTINFO>();
			SlotInfoEvent evt;
			evt = new SlotInfoEvent();
			// Only the soltList array is forwarded on channel 35; the rest of the parsed reply is
			// not passed on.
			evt.slotList = data.body.soltList;
			Singleton<GlobalEventNotify>.GetInstance().Fire(35, evt);
		}

	}
	public string GetUserName()
	{
		return SessionToken;
	}
	void HandleDominoLastCard(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_SHOW_LAST_CARD data = UnityEngine.JsonUtility.FromJson<DominoProto.SC_SUBS_SHOW_LAST_CARD>(message.body.privatedata);
			// MonoBehaviour.print writes this marker through Unity's debug log each time a
			// last-card message arrives.
			UnityEngine.MonoBehaviour.print("--------get from message last card------------");
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 16;
			evt.no = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBig2CancelAutoPlay(NetPacket packet)
	{
		if (packet != null)
		{
			UnityEngine.Debug.Log("自动出牌");
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Big2Proto.SC_SUBS_CANCEL_AUTOPLAY data = UnityEngine.JsonUtility.FromJson<Big2Proto.SC_SUBS_CANCEL_AUTOPLAY>(message.body.privatedata);
			Big2Event evt;
			evt = new Big2Event();
			evt.subCmd = 11;
			evt.cancelAutoPlay = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// queryDate is copied as is and range is placed in body.hal; cmd 70 identifies the request on
	/// the wire.
	/// </summary>
	public void QueryTransWinLose2(int queryType, string queryDate, int range)
	{
		PageManager.bax(PageManager.sn, false);
		ClientProto.CS_CMD_QUERY_TRANS_WINLOSE request = new ClientProto.CS_CMD_QUERY_TRANS_WINLOSE();
		request.cmd = 70;
		request.body = new ClientProto.CS_CMD_QUERY_TRANS_WINLOSE_body();
		request.body.queryDate = queryDate;
		request.body.hal = range;
		string json = UnityEngine.JsonUtility.ToJson(request);
		NetWorkManager.Send(json, false);
	}
	void HandleSicboDealing(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SICBOProto.SC_SUBS_GAME_DEALING data = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_DEALING>(message.body.privatedata);
			SicboEvent evt;
			evt = new SicboEvent();
			evt.subCmd = 10;
			evt.gameDealing = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleDaduGameStatus2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DaduProto.SC_SUBS_GAME_STATUS data = UnityEngine.JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_STATUS>(message.body.privatedata);
			DaduEvent evt;
			evt = new DaduEvent();
			evt.subCmd = 8;
			evt.gameStatus = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleMailReadStatus(NetPacket packet)
	{
		if (packet != null)
		{
			// The mail read state is a direct packet type, fired on channel 25 with no envelope
			// decoding.
			ClientProto.SC_SUBS_QUERY_MAIL_ISREAD data = packet.Parse<ClientProto.SC_SUBS_QUERY_MAIL_ISREAD>();
			MailReadEvent evt;
			evt = new MailReadEvent();
			evt.mailRead = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(25, evt);
		}

	}
	void HandleTexasNoticeBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			TexaspokerProto.SC_SUBS_NOTICE_BET data = UnityEngine.JsonUtility.FromJson<TexaspokerProto.SC_SUBS_NOTICE_BET>(message.body.privatedata);
			TexasEvent evt;
			evt = new TexasEvent();
			evt.nc = 3;
			evt.nf = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleSakongHandCards(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SAKONGProto.SC_SUBS_SEND_HAND_CARD data = UnityEngine.JsonUtility.FromJson<SAKONGProto.SC_SUBS_SEND_HAND_CARD>(message.body.privatedata);
			SakongEvent evt;
			evt = new SakongEvent();
			evt.subCmd = 1;
			evt.sendHandCard = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleDaduWillSameGame(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DaduProto.SC_SUBS_WILL_SAME_GAME data = UnityEngine.JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_SAME_GAME>(message.body.privatedata);
			DaduEvent evt;
			evt = new DaduEvent();
			evt.subCmd = 3;
			evt.willSameGame = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	/// <summary>
	/// Returns the pendingGameId string as it stands, which is null after OnDestroy has run.
	/// </summary>
	internal string GetSessionKey()
	{
		return pendingGameId;
	}
	void HandleDaduStopBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DaduProto.SC_SUBS_GAME_STOP_BET data = UnityEngine.JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_STOP_BET>(message.body.privatedata);
			DaduEvent evt;
			evt = new DaduEvent();
			evt.subCmd = 9;
			evt.stopBet = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleAduQShowCard2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DrariTia.SC_SUBS_SHOW_CARD data = UnityEngine.JsonUtility.FromJson<DrariTia.SC_SUBS_SHOW_CARD>(message.body.privatedata);
			AduQEvent evt;
			evt = new AduQEvent();
			evt.subCmd = 13;
			evt.showCard = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleDominoPublicCards2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_SEND_PUBLIC_CARDS data = UnityEngine.JsonUtility.FromJson<DominoProto.SC_SUBS_SEND_PUBLIC_CARDS>(message.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 2;
			evt.ne = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleSicboBetError2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			SICBOProto.SC_SUBS_BET_ERROR data = UnityEngine.JsonUtility.FromJson<SICBOProto.SC_SUBS_BET_ERROR>(message.body.privatedata);
			SicboEvent evt;
			evt = new SicboEvent();
			evt.subCmd = 17;
			evt.betError = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleBandarQHandCards(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BandarQProto.SC_SUBS_SEND_HAND_CARD data = UnityEngine.JsonUtility.FromJson<BandarQProto.SC_SUBS_SEND_HAND_CARD>(message.body.privatedata);
			BandarQEvent evt;
			evt = new BandarQEvent();
			evt.subCmd = 1;
			evt.sendHandCard = data;
			CheckLogicSeq(data.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
	void HandleNumberGameLeave(NetPacket packet)
	{
		if (packet != null)
		{
			// Leaving the number-game lobby is reported on channel 30 with the parsed packet as
			// the payload.
			ClientProto.SC_SUBS_LEAVE_NUMBERGAME_LOBBY data = packet.Parse<ClientProto.SC_SUBS_LEAVE_NUMBERGAME_LOBBY>();
			NumberGameLeaveEvent evt;
			evt = new NumberGameLeaveEvent();
			evt.leaveLobby = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(30, evt);
		}

	}
	void HandleIsOnlineQuery(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DaduProto.SC_SUBS_IS_ONLINE data = UnityEngine.JsonUtility.FromJson<DaduProto.SC_SUBS_IS_ONLINE>(message.body.privatedata);
			// A fresh reply object is built and given only the incoming uniqueId, so the JSON sent
			// back holds that one field set from the request.
			DaduProto.SC_SUBS_IS_ONLINE reply = new DaduProto.SC_SUBS_IS_ONLINE();
			reply.uniqueId = data.uniqueId;
			string json = UnityEngine.JsonUtility.ToJson(reply);
			// The reply goes out through PageManager.bbb, not through
			// NetWorkManager.Send like the bank and win/loss queries.
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, message.gameid, 12, json);
		}

	}
	/// <summary>
	/// Dragons5 auto-play counts use nc 15 and the pk field. Like the other Dragons5 handlers, it
	/// makes no CheckLogicSeq call.
	/// </summary>
	void HandleDragons5AutoTimes(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE message = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_SET_AUTO_TIMES data = UnityEngine.JsonUtility.FromJson<Dragons5Proto.SC_SUBS_SET_AUTO_TIMES>(message.body.privatedata);
			CommandPacket evt;
			evt = new CommandPacket();
			evt.nc = 15;
			evt.pk = data;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, evt);
		}

	}
}
