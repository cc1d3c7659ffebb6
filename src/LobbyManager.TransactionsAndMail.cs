/*
 * Sends lobby requests to the server and turns server replies into events for the rest of the
 * client. Each request method builds a ClientProto request, sets its cmd from CommandId,
 * serializes it with JsonUtility and passes the string to NetWorkManager.Send. Each reply handler
 * takes a NetPacket and does nothing further when it is null. Otherwise it parses the outer
 * message, wraps the result in an event object and fires it on the GlobalEventNotify singleton
 * under a numeric id. Game replies carry a second JSON document in body.privatedata, which is
 * decoded into a per-game type; these all go out on id 9 and are told apart by event class and
 * subCmd, while lobby replies use ids of their own. Shared state touched here includes
 * roomEnterBody.memberlist, BroadcastQueue and NewPassword, and many game handlers call
 * CheckLogicSeq before firing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ClientProto;
using BandarQProto;
using Dragons5Proto;
using RouletteProto;
using SuperDragonProto;
using OGLOKProto;
using DrariTia;
using DaduProto;
using JokerPokerProto;
using BirdsPartyProto;
using TexaspokerProto;
using SAKONGProto;
using SuperDragonDeluxeProto;
using SICBOProto;
using Big2Proto;
public partial class LobbyManager : Singleton<LobbyManager>
{

	/// <summary>
	/// 请求交易所数据
	/// </summary>
	public void QueryTransAll(int status)
	{
		// Every request method in this file opens with this same call and the same arguments,
		// before the request object is built.
		PageManager.bax (PageManager.sn, false);

		// Only cmd is set before serialization, so the JSON sent holds the command id plus
		// whatever defaults the type's other fields have.
		ClientProto.CS_CMD_QUERY_TRANS_ALL request = new ClientProto.CS_CMD_QUERY_TRANS_ALL ();
		request.cmd = (int)ClientProto.CommandId.CMD_QUERY_TRANS_ALL;

		// JsonUtility writes the public serializable fields of the request. Each sender in this
		// file passes false as Send's second argument.
		String msg = JsonUtility.ToJson (request);
		NetWorkManager.Send (msg, false);
	}

	/// <summary>
	/// The packet is never read, so the leave notice fires even when mcb is null.
	/// </summary>
	private void NotifyLeaveGame(NetPacket mcb)
	{
		// The payload is a CommandPacket with nc set to 14 and ot set to null; nothing else is
		// filled in.
		CommandPacket leaveEvent = new CommandPacket ();
		leaveEvent.nc = 14;
		leaveEvent.ot = null;

		// Id 9 is also the id used by every per-game event below, so a listener on 9 has to tell
		// this notice apart by its CommandPacket type and nc value.
		Singleton<GlobalEventNotify>.GetInstance().Fire (9, leaveEvent );
	}

	/// <summary>
	/// 返回交易所数据
	/// </summary>
	private void OnTransWinLoseReceived(NetPacket mcb)
	{
		// Unlike the history and room list handlers, this one makes no PageManager call, whether
		// or not the packet is null.
		if (mcb != null) {
			ClientProto.SC_CMD_QUERY_TRANS_WINLOSE msg = mcb.Parse<ClientProto.SC_CMD_QUERY_TRANS_WINLOSE> ();

			TransAllEvent winLoseEvent = new TransAllEvent();
			// Only transWinLose is filled on the TransAllEvent before it is fired on id 22.
			winLoseEvent.transWinLose =msg;

			Singleton<GlobalEventNotify>.GetInstance().Fire (22, winLoseEvent );
		}
	}

	/// <summary>
	/// 返回银行规则
	/// </summary>
	private void OnBankRuleReceived(NetPacket mcb)
	{
		if (mcb != null) {
			// The parsed rule is passed on as is in a BankRuleEvent on id 28; nothing in it is
			// checked here.
			ClientProto.SC_CMD_BANK_RULE msg = mcb.Parse<ClientProto.SC_CMD_BANK_RULE> ();
			BankRuleEvent ruleEvent = new BankRuleEvent ();
			ruleEvent.rule = msg;

			Singleton<GlobalEventNotify>.GetInstance().Fire (28, ruleEvent);
		}
	}
	#region 修改密码
	/// <summary>
	/// 请求修改密码
	/// </summary>
	public void ChangePassword(string oldpassword,string newpassword)
	{
		PageManager.bax (PageManager.sn, false);
		// NewPassword is assigned before the request is serialized and sent, and nothing in this
		// method clears it. It therefore holds the new value from this point on, whatever the
		// server later answers.
		NewPassword = newpassword;
		ClientProto.CS_CMD_CHANGE_PASSWD request = new ClientProto.CS_CMD_CHANGE_PASSWD ();
		request.cmd = (int)ClientProto.CommandId.CMD_CHANGE_PASSWD;
		// A fresh body is created on every call, so no fields carry over from an earlier request;
		// it must exist before newpasswd and oldpasswd are set.
		request.body = new CS_CMD_CHANGE_PASSWD_body ();
		request.body.newpasswd = newpassword;
		request.body.oldpasswd = oldpassword;

		String msg = JsonUtility.ToJson(request);
		NetWorkManager.Send (msg, false);
	}

	#endregion
	/// <summary>
	/// 发送邮件
	/// </summary>
	public void SendMail(string title,string message)
	{
		PageManager.bax (PageManager.sn, false);

		// Title and message are copied into the body unchanged. Length limits and empty-text
		// checks, if any, are not made here.
		ClientProto.CS_CMD_SEND_MAIL request = new ClientProto.CS_CMD_SEND_MAIL ();
		request.cmd = (int)ClientProto.CommandId.CMD_SEND_MAIL;
		request.body = new CS_CMD_SEND_MAIL_body ();
		request.body.title =title;
		request.body.message = message;

		String msg = JsonUtility.ToJson(request);
		NetWorkManager.Send (msg, false);
	}

	/// <summary>
	/// 请求银行名称长度
	/// </summary>
	public void QueryBankNameLength2()
	{
		PageManager.bax (PageManager.sn, false);
		// The reply type parsed by OnBankNameLengthReceived further down,
		// SC_CMD_QUERY_BANK_NAME_LENGTH, has the same name as this request type.
		ClientProto.CS_CMD_QUERY_BANK_NAME_LENGTH request = new ClientProto.CS_CMD_QUERY_BANK_NAME_LENGTH ();
		request.cmd = (int)ClientProto.CommandId.CMD_QUERY_BANK_NAME_LENGTH;

		String msg = JsonUtility.ToJson(request);
		NetWorkManager.Send (msg, false);
	}

	public Queue<string> GetPendingMessages()
	{
		// The live BroadcastQueue is returned, not a copy, so a caller that dequeues from it
		// changes the queue this manager holds.
		return BroadcastQueue;
	}

	/// <summary>
	/// 改变房间成员列表
	/// </summary>
	/// <param name="type">座位号</param>
	/// <param name="roomMember">成员信息</param>
	/// <param name="isOut">成员是否离开</param>
	void UpdateRoomMembers(int type,ClientProto.RoomMember roomMember,bool isOut)
	{
		// The member array is copied into a list so one entry can be added or removed, then turned
		// back into an array.
		int thisCount = roomEnterBody.memberlist.Length;

		List<ClientProto.RoomMember> ls = new List<ClientProto.RoomMember> ();
		for (int i = 0; i < thisCount; i++) {
			ls.Add (roomEnterBody.memberlist[i]);

		}
		// On leave, only the first member whose chair equals type is removed. If no chair matches,
		// the list is unchanged but event 6 still fires. On join, the member is appended
		// without checking whether that chair is already taken, so a repeated join leaves two
		// entries.
		if (isOut) {
			// Example: with chairs [0, 2, 3] and type 2 on leave, the loop stops at index 1 and
			// the list becomes [0, 3]. On leave roomMember is not read, and on join type is not
			// read.
			int index = -1;
			for (int i = 0; i < ls.Count; i++) {
				if (ls [i].chair == type) {
					index = i;
					break;
				}
			}
			if (index >= 0) {
				
				ls.RemoveAt (index);
			}
		} else {
			
			ls.Add (roomMember);
		}

		// A new array replaces roomEnterBody.memberlist, so anyone still holding the old array
		// keeps the previous membership.
		roomEnterBody.memberlist=  ls.ToArray ();

		// The event carries no payload, so listeners on id 6 must read roomEnterBody.memberlist
		// themselves to see the change.
		Singleton<GlobalEventNotify>.GetInstance().Fire(6, null );
	}
	void OnGameHistoryReceived(NetPacket mcb)
	{
		// This call runs before the null check, so it happens even when no packet arrives.
		PageManager.bas (PageManager.sn);
		if (mcb != null) {

			ClientProto.SC_CMD_QUERY_GAMEHISTORY msg = mcb.Parse<SC_CMD_QUERY_GAMEHISTORY> ();
			// A null parse result is skipped without firing. msg.body and hisList are used without
			// their own null checks.
			if (msg != null) {
				GameHistoryEvent evv = new GameHistoryEvent ();
				evv.gameHistory = new List<string>();
				evv.gameHistory.Clear();

				// Entries are copied in server order. An empty hisList still fires event 11 with
				// an empty list.
				for (int i = 0; i < msg.body.hisList.Length; i++) {

					evv.gameHistory.Add (msg.body.hisList [i]);
				}

				Singleton<GlobalEventNotify>.GetInstance().Fire (11, evv );
			
			}
		}
	}
	/// <summary>
	/// The body matches OnGameHistoryReceived line for line, including the PageManager.bas call
	/// made before the null check.
	/// </summary>
	void OnGameHistoryRefreshed(NetPacket mcb)
	{
		// Handled the same way as OnGameHistoryReceived and fired on the same event 11, so
		// listeners see no difference between the two.
		PageManager.bas (PageManager.sn);
		if (mcb != null) {

			ClientProto.SC_CMD_QUERY_GAMEHISTORY msg = mcb.Parse<SC_CMD_QUERY_GAMEHISTORY> ();
			if (msg != null) {
				GameHistoryEvent evv = new GameHistoryEvent ();
				evv.gameHistory = new List<string>();
				evv.gameHistory.Clear();

				for (int i = 0; i < msg.body.hisList.Length; i++) {

					evv.gameHistory.Add (msg.body.hisList [i]);
				}

				Singleton<GlobalEventNotify>.GetInstance().Fire (11, evv );

			}
		}
	}
	void OnRoomListReceived(NetPacket mcb)
	{
		// The loading panel closes even when the packet is null. The room list is decoded as the
		// Roulette type and fired on event 29.
		PageManager.bas (PageManager.sn);
		// Two parses happen here: the outer SC_CMD_GAME_MESSAGE first, then its privatedata string
		// as a separate JSON document. Every game handler below follows the same two-step pattern.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();

			RouletteProto.SC_SUBS_QUERY_ROOMLIST ssq = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROOMLIST> (msg.body.privatedata);
			RoomListEvent m_msg = new RoomListEvent () ;
			m_msg.roomList = ssq;

			Singleton<GlobalEventNotify>.GetInstance().Fire (29, m_msg );
		}
	}

	void OnAduQIsOnline(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DrariTia.SC_SUBS_IS_ONLINE ssq = JsonUtility.FromJson<DrariTia.SC_SUBS_IS_ONLINE> (msg.body.privatedata);
			// Only uniqueId is copied into a new SC_SUBS_IS_ONLINE and serialized again, so any
			// other fields of the incoming message are left out of the string passed on.
			string ssqb = JsonUtility.ToJson (new DrariTia.SC_SUBS_IS_ONLINE (){ uniqueId = ssq.uniqueId });
			// The decoded message is not fired as an event. The rebuilt string goes to
			// PageManager.bbb together with CMD_GAME_MESSAGE, the outer gameid and 12.
			PageManager.bbb (CommandId.CMD_GAME_MESSAGE, msg.gameid, 12, ssqb);
		}
	}

	void OnBig2IsOnline(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			Big2Proto.SC_SUBS_IS_ONLINE ssq = JsonUtility.FromJson<Big2Proto.SC_SUBS_IS_ONLINE> (msg.body.privatedata);
			string ssqb = JsonUtility.ToJson (new Big2Proto.SC_SUBS_IS_ONLINE (){ uniqueId = ssq.uniqueId });
			// Same rebuild as OnAduQIsOnline, but with the Big2 type and 15 as the third argument.
			PageManager.bbb (CommandId.CMD_GAME_MESSAGE, msg.gameid, 15, ssqb);
		}
	}

	void OnRoomBackLobby(NetPacket mcb)
	{
		PageManager.bas (PageManager.sn);
		if (mcb != null) {
			ClientProto.SC_CMD_ROOM_BACKLOBBY msg = mcb.Parse<ClientProto.SC_CMD_ROOM_BACKLOBBY> ();
			// The result and reason are logged at error level on every non-null reply, whether or
			// not result is true.
			UnityEngine.Debug.LogError ("backReason:"+msg.body.result+":"+msg.body.reason);
			if (msg.body.result) {
				// The coin total is updated only when jetton is greater than -999999999; any lower
				// value leaves the stored total as it was.
				if (msg.body.jetton > -999999999) {
					Singleton<LoginManager>.GetInstance().SetAllCoin(msg.body.jetton);
				
				}

				// The state change and the message happen only when the current state name is
				// exactly CStateGame. In any other state a successful reply only updates coins.
				if (StateMachine.GetCurrentStateName () == "CStateGame") {
					// The state is switched to CStateHome before the localized reason is queued
					// through PendingMessage, so the message is added after the switch.
					StateMachine.ChangeState ("CStateHome",false);
					Singleton<LobbyManager>.GetInstance().PendingMessage( GameManager.GetLocalizedText(msg.body.reason));


					// This logs whatever GetBackReason returns right after PendingMessage, for
					// comparison with the first log line.
					UnityEngine.Debug.LogError ("backReason444:"+Singleton<LobbyManager>.GetInstance().GetBackReason()+":");
				}
			}
		}
	}

	void OnBankNameLengthReceived(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_QUERY_BANK_NAME_LENGTH msg = mcb.Parse<ClientProto.SC_CMD_QUERY_BANK_NAME_LENGTH> ();

			BankNameLengthEvent lengthEvent = new BankNameLengthEvent ();
			lengthEvent.bankNameLength = msg;

			// The bank name length reply is delivered on event 20, so listeners for that
			// event receive this message.
			Singleton<GlobalEventNotify>.GetInstance().Fire (20, lengthEvent );
		}
	}

	void OnDoingBankWithdraw(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_DOING_BANK_WITHDRAW msg = mcb.Parse<ClientProto.SC_CMD_DOING_BANK_WITHDRAW> ();

			BankDepositEvent m_msg = new BankDepositEvent () ;
			// The withdraw reply goes into the withdraw field of a BankDepositEvent and is fired
			// on id 21.
			m_msg.withdraw = msg;

			Singleton<GlobalEventNotify>.GetInstance().Fire (21, m_msg );
		}
	}

	void OnBandarQSendBet(NetPacket mcb)
	{
		// BandarQ replies are fired as BandarQEvent objects with subCmd 2 for a sent bet, 9 for
		// stop bet, 11 for chips and 3 for same game.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BandarQProto.SC_SUBS_SEND_BET ssq = JsonUtility.FromJson<BandarQProto.SC_SUBS_SEND_BET> (msg.body.privatedata);
			BandarQEvent evt = new BandarQEvent ();
			evt.subCmd = 2;
			evt.sendBet = ssq;
			// CheckLogicSeq gets the message's logicSeq before the event fires, so whatever it
			// does with the sequence happens before any listener runs.
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBandarQGameStopBet(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BandarQProto.SC_SUBS_GAME_STOP_BET ssq = JsonUtility.FromJson<BandarQProto.SC_SUBS_GAME_STOP_BET> (msg.body.privatedata);
			BandarQEvent evt = new BandarQEvent ();
			evt.subCmd = 9;
			evt.stopBet = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBandarQAddChips(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BandarQProto.SC_SUBS_ADD_CHIPS ssq = JsonUtility.FromJson<BandarQProto.SC_SUBS_ADD_CHIPS> (msg.body.privatedata);
			BandarQEvent evt = new BandarQEvent ();
			evt.subCmd = 11;
			evt.addChips = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBandarQChipsAdded(NetPacket mcb)
	{
		// Produces the same event as OnBandarQAddChips: same payload type, same addChips field and
		// subCmd 11. Listeners cannot tell which of the two handlers sent it.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BandarQProto.SC_SUBS_ADD_CHIPS ssq = JsonUtility.FromJson<BandarQProto.SC_SUBS_ADD_CHIPS> (msg.body.privatedata);
			BandarQEvent evt = new BandarQEvent ();
			evt.subCmd = 11;
			evt.addChips = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBandarQWillSameGame(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BandarQProto.SC_SUBS_WILL_SAME_GAME ssq = JsonUtility.FromJson<BandarQProto.SC_SUBS_WILL_SAME_GAME> (msg.body.privatedata);
			BandarQEvent evt = new BandarQEvent ();
			evt.subCmd = 3;
			evt.willSameGame = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBandarQSameGameConfirmed(NetPacket mcb)
	{
		// Identical to OnBandarQWillSameGame: same decoded type, same field and subCmd 3.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BandarQProto.SC_SUBS_WILL_SAME_GAME ssq = JsonUtility.FromJson<BandarQProto.SC_SUBS_WILL_SAME_GAME> (msg.body.privatedata);
			BandarQEvent evt = new BandarQEvent ();
			evt.subCmd = 3;
			evt.willSameGame = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnDaduGameDealing(NetPacket mcb)
	{
		// Dadu events use subCmd 10 for dealing, 9 for stop bet, 4 for going to the lobby and 5
		// for standing up, each with a CheckLogicSeq call before firing.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DaduProto.SC_SUBS_GAME_DEALING ssq = JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_DEALING> (msg.body.privatedata);
			DaduEvent evt = new DaduEvent ();
			evt.subCmd = 10;
			evt.gameDealing = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnDaduGameStopBet(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DaduProto.SC_SUBS_GAME_STOP_BET ssq = JsonUtility.FromJson<DaduProto.SC_SUBS_GAME_STOP_BET> (msg.body.privatedata);
			DaduEvent evt = new DaduEvent ();
			evt.subCmd = 9;
			evt.stopBet = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnDaduWillLobby(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DaduProto.SC_SUBS_WILL_LOBBY ssq = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_LOBBY> (msg.body.privatedata);
			DaduEvent evt = new DaduEvent ();
			evt.subCmd = 4;
			evt.willLobby = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnDaduWillStandup(NetPacket mcb)
	{
		if (mcb != null) {
			// This debug line is written before parsing, and the same text appears in the AduQ and
			// Sakong standup handlers.
			UnityEngine.Debug.Log ("进入Standup方法");
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DaduProto.SC_SUBS_WILL_STANDUP ssq = JsonUtility.FromJson<DaduProto.SC_SUBS_WILL_STANDUP> (msg.body.privatedata);
			DaduEvent evt = new DaduEvent ();
			evt.subCmd = 5;
			evt.willStandup = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnOglokGameDealing(NetPacket mcb)
	{
		// None of the Oglok handlers call CheckLogicSeq; they decode and fire straight away with
		// subCmd 10, 4, 9 or 5.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			OGLOKProto.SC_SUBS_GAME_DEALING ssq = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_DEALING> (msg.body.privatedata);
			OglokEvent evt = new OglokEvent ();
			evt.subCmd = 10;
			evt.gameDealing = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnOglokSendBetClear(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			OGLOKProto.SC_SUBS_SEND_BET_CLEAR ssq = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_BET_CLEAR> (msg.body.privatedata);
			OglokEvent evt = new OglokEvent ();
			evt.subCmd = 4;
			evt.betClear = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnOglokGameStopBet(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			OGLOKProto.SC_SUBS_GAME_STOP_BET ssq = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_STOP_BET> (msg.body.privatedata);
			OglokEvent evt = new OglokEvent ();
			evt.subCmd = 9;
			evt.stopBet = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnOglokSendSameGame(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			OGLOKProto.SC_SUBS_SEND_SAME_GAME ssq = JsonUtility.FromJson<OGLOKProto.SC_SUBS_SEND_SAME_GAME> (msg.body.privatedata);
			OglokEvent evt = new OglokEvent ();
			evt.subCmd = 5;
			evt.sameGame = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnJokerPokerJackpot(NetPacket mcb)
	{
		// The jackpot reply is fired with subCmd 19 and no CheckLogicSeq call, unlike
		// OnJokerPokerGameStart.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			JokerPokerProto.SC_SUBS_QUERY_JACKPOT ssq = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_QUERY_JACKPOT> (msg.body.privatedata);
			JokerPokerEvent evt = new JokerPokerEvent ();
			evt.subCmd = 19;
			evt.jackpot = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnJokerPokerGameStart(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			JokerPokerProto.SC_SUBS_GAME_START ssq = JsonUtility.FromJson<JokerPokerProto.SC_SUBS_GAME_START> (msg.body.privatedata);
			JokerPokerEvent evt = new JokerPokerEvent ();
			evt.subCmd = 1;
			evt.gameStart = ssq;
			// evt.gameStart is the same object as ssq, so this is the decoded message's own
			// logicSeq.
			CheckLogicSeq (evt.gameStart.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnGambleExit(NetPacket mcb)
	{
		// The log is written before the null check. The packet is never parsed, so the event
		// carries only subCmd 14 and no payload.
		UnityEngine.Debug.Log ("接收到 退出Gamble的消息");
		if (mcb != null) {
			JokerPokerEvent evt = new JokerPokerEvent ();
			evt.subCmd = 14;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnDragons5ChangeBet(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET ssq = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_BROAD_CHANGE_BET> (msg.body.privatedata);
			// Dragons5 uses a plain CommandPacket instead of a game-specific event, with nc set to
			// 10 and the decoded message stored in ph.
			CommandPacket evt = new CommandPacket ();
			evt.nc = 10;
			evt.ph = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnAduQGameStart(NetPacket mcb)
	{
		// AduQ events use subCmd 7 for game start, 1 for hand cards, 3 for same game and 5 for
		// standing up, each checked with CheckLogicSeq first.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DrariTia.SC_SUBS_GAME_START ssq = JsonUtility.FromJson<DrariTia.SC_SUBS_GAME_START> (msg.body.privatedata);
			AduQEvent evt = new AduQEvent ();
			evt.subCmd = 7;
			evt.gameStart = ssq;
			CheckLogicSeq (evt.gameStart.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnAduQSendHandCard(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DrariTia.SC_SUBS_SEND_HAND_CARD ssq = JsonUtility.FromJson<DrariTia.SC_SUBS_SEND_HAND_CARD> (msg.body.privatedata);
			AduQEvent evt = new AduQEvent ();
			evt.subCmd = 1;
			evt.sendHandCard = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnAduQWillSameGame(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DrariTia.SC_SUBS_WILL_SAME_GAME ssq = JsonUtility.FromJson<DrariTia.SC_SUBS_WILL_SAME_GAME> (msg.body.privatedata);
			AduQEvent evt = new AduQEvent ();
			evt.subCmd = 3;
			evt.willSameGame = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnAduQWillStandup2(NetPacket mcb)
	{
		if (mcb != null) {
			UnityEngine.Debug.Log ("进入Standup方法");
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			DrariTia.SC_SUBS_WILL_STANDUP ssq = JsonUtility.FromJson<DrariTia.SC_SUBS_WILL_STANDUP> (msg.body.privatedata);
			AduQEvent evt = new AduQEvent ();
			evt.subCmd = 5;
			evt.willStandup = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSakongWillSameGame(NetPacket mcb)
	{
		// Sakong events use subCmd 3, 4, 5 and 10, the same numbers the Dadu handlers use for the
		// matching messages, but they are sent as SakongEvent.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SAKONGProto.SC_SUBS_WILL_SAME_GAME ssq = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_SAME_GAME> (msg.body.privatedata);
			SakongEvent evt = new SakongEvent ();
			evt.subCmd = 3;
			evt.willSameGame = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSakongWillLobby(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SAKONGProto.SC_SUBS_WILL_LOBBY ssq = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_LOBBY> (msg.body.privatedata);
			SakongEvent evt = new SakongEvent ();
			evt.subCmd = 4;
			evt.willLobby = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSakongWillStandup(NetPacket mcb)
	{
		if (mcb != null) {
			UnityEngine.Debug.Log ("进入Standup方法");
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SAKONGProto.SC_SUBS_WILL_STANDUP ssq = JsonUtility.FromJson<SAKONGProto.SC_SUBS_WILL_STANDUP> (msg.body.privatedata);
			SakongEvent evt = new SakongEvent ();
			evt.subCmd = 5;
			evt.willStandup = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSakongGameDealing(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SAKONGProto.SC_SUBS_GAME_DEALING ssq = JsonUtility.FromJson<SAKONGProto.SC_SUBS_GAME_DEALING> (msg.body.privatedata);
			SakongEvent evt = new SakongEvent ();
			evt.subCmd = 10;
			evt.gameDealing = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSuperDragonHoldReel(NetPacket mcb)
	{
		// Super Dragon replies are fired with subCmd 19 for hold reel and 15 for auto times,
		// without CheckLogicSeq.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SuperDragonProto.SC_SUBS_HOLD_REEL ssq = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_HOLD_REEL> (msg.body.privatedata);
			SuperDragonEvent evt = new SuperDragonEvent ();
			evt.subCmd = 19;
			evt.holdReel = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSuperDragonSetAutoTimes(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SuperDragonProto.SC_SUBS_SET_AUTO_TIMES ssq = JsonUtility.FromJson<SuperDragonProto.SC_SUBS_SET_AUTO_TIMES> (msg.body.privatedata);
			SuperDragonEvent evt = new SuperDragonEvent ();
			evt.subCmd = 15;
			evt.setAutoTimes = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSuperDragonDeluxeRefreshBalance(NetPacket mcb)
	{
		// The Deluxe balance refresh goes out as a SuperDragonDeluxeEvent with subCmd 18. No coin
		// total is updated here.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE ssq = JsonUtility.FromJson<SuperDragonDeluxeProto.SC_SUBS_REFRESH_BALANCE> (msg.body.privatedata);
			SuperDragonDeluxeEvent evt = new SuperDragonDeluxeEvent ();
			evt.subCmd = 18;
			evt.refreshBalance = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnTexasPokerSendBet(NetPacket mcb)
	{
		// TexasEvent is filled through nc and ng instead of subCmd and a named field, and
		// CheckLogicSeq runs before it is fired.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			TexaspokerProto.SC_SUBS_SEND_BET ssq = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_SEND_BET> (msg.body.privatedata);
			TexasEvent evt = new TexasEvent ();
			evt.nc = 4;
			evt.ng = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnSicboSendBet2(NetPacket mcb)
	{
		// Sicbo sent bets use subCmd 1 and, unlike the BandarQ and Big2 sent-bet handlers, do not
		// call CheckLogicSeq.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			SICBOProto.SC_SUBS_SEND_BET ssq = JsonUtility.FromJson<SICBOProto.SC_SUBS_SEND_BET> (msg.body.privatedata);
			SicboEvent evt = new SicboEvent ();
			evt.subCmd = 1;
			evt.sendBet = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBirdsPartySmallGameStart(NetPacket mcb)
	{
		// The small-game start is fired with subCmd 2 and no sequence check.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START ssq = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_GAME_SMALLGAME_START> (msg.body.privatedata);
			BirdsPartyEvent evt = new BirdsPartyEvent ();
			evt.subCmd = 2;
			evt.smallGameStart = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBig2GameStatus(NetPacket mcb)
	{
		// Big2 status (subCmd 6) skips CheckLogicSeq, while Big2 sent bets below (subCmd 3) call
		// it.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			Big2Proto.SC_SUBS_GAME_STATUS ssq = JsonUtility.FromJson<Big2Proto.SC_SUBS_GAME_STATUS> (msg.body.privatedata);
			Big2Event evt = new Big2Event ();
			evt.subCmd = 6;
			evt.gameStatus = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnBig2SendBet(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			Big2Proto.SC_SUBS_SEND_BET ssq = JsonUtility.FromJson<Big2Proto.SC_SUBS_SEND_BET> (msg.body.privatedata);
			Big2Event evt = new Big2Event ();
			evt.subCmd = 3;
			evt.sendBet = ssq;
			CheckLogicSeq (ssq.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnRouletteRowHistory(NetPacket mcb)
	{
		// Roulette replies are fired as RouletteEvent with subCmd 14 for row history, 7 for the
		// result and 12 for going back to the lobby.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			RouletteProto.SC_SUBS_QUERY_ROW_HISTORY ssq = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_ROW_HISTORY> (msg.body.privatedata);
			RouletteEvent evt = new RouletteEvent ();
			evt.subCmd = 14;
			evt.rowHistory = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnRouletteGameResult(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			RouletteProto.SC_SUBS_GAME_RESULET ssq = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_RESULET> (msg.body.privatedata);
			RouletteEvent evt = new RouletteEvent ();
			evt.subCmd = 7;
			evt.gameResult = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnRouletteHistoryDetail(NetPacket mcb)
	{
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			RouletteProto.SC_SUBS_QUERY_HISTORY_Detail ssq = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail> (msg.body.privatedata);
			// The history detail is decoded with the Roulette type but wrapped in an OglokEvent
			// with subCmd 15, so listeners on id 9 receive it as an OglokEvent.
			OglokEvent evt = new OglokEvent ();
			evt.subCmd = 15;
			evt.historyDetail = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}

	void OnRouletteRoomBackLobby(NetPacket mcb)
	{
		// Unlike OnRoomBackLobby, this handler changes no coins or state; it only passes the
		// decoded message on in a RouletteEvent.
		if (mcb != null) {
			ClientProto.SC_CMD_GAME_MESSAGE msg = mcb.Parse<ClientProto.SC_CMD_GAME_MESSAGE> ();
			RouletteProto.SC_SUBS_ROOM_BACKLOBBY ssq = JsonUtility.FromJson<RouletteProto.SC_SUBS_ROOM_BACKLOBBY> (msg.body.privatedata);
			RouletteEvent evt = new RouletteEvent ();
			evt.subCmd = 12;
			evt.backLobby = ssq;
			Singleton<GlobalEventNotify>.GetInstance().Fire (9, evt );
		}
	}
}
