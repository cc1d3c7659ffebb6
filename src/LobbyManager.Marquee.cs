/*
 * Turns server packets into client-side effects. Marquee broadcasts become single strings pushed
 * onto the pending-message queue. Most game sub-messages are decoded twice, first the packet and
 * then its privatedata JSON, and are fired on GlobalEventNotify channel 9 inside a per-game event.
 * Lobby replies such as the jackpot query and bank status are repackaged and fired on their own
 * channels, and the nickname result updates the cached account before it fires channel 3. Outgoing
 * chat goes through NetWorkManager.Send, while the Domino online check is answered through
 * PageManager.bbb. Shared state is the logic sequence (passed to CheckLogicSeq by several handlers
 * and read after SetTier on the game 30 marquee path), the pending-message queue, and the two chat
 * tables filled by LoadChatResources.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ClientProto;

public partial class LobbyManager : Singleton<LobbyManager>
{
	/// <summary>
	/// Turns a marquee packet into one queued string: game id (or "0" when null), then the text,
	/// then a suffix that always starts with "^". For example, game "6" with text "X" and parameter
	/// 4 "abc" queues "6X^abc". tmpId 209 and 208 fill a localized template (two parameters or fewer queue nothing). A negative tmpId takes
	/// parameter 0 as given. Any other tmpId queues nothing.
	/// </summary>
	private void HandleMarqueeMessage(NetPacket packet)
	{
		// A null packet queues nothing, and no part of the marquee state is touched.
		if (packet != null)
		{
			// The suffix begins as a lone "^". Only the game 6 branches add anything after it, so
			// every other queued string ends with a bare "^".
			string suffix = "^";
			ClientProto.SC_CMD_MARQUEE_MSG gameMessage = packet.Parse<ClientProto.SC_CMD_MARQUEE_MSG>();
			// The text starts as null and is filled only by a template or negative-tmpId branch.
			// The null check at the end decides whether anything is queued at all.
			string text = null;
			// In the 209 branch, a game id with no case of its own leaves {CARDTYPE} in the text.
			// The 208 branch instead clears it in its final else.
			if (gameMessage.body.tmpId == 209)
			{
				// The jackpot template needs at least three parameters: name, room and money. With
				// two or fewer, no template is read here and the text stays null.
				if (gameMessage.body.szParamList.Length > 2)
				{
					// Any game id other than 6 and 30, including a null one, takes the money value
					// from parameter 2.
					if (gameMessage.body.gameid != "6" && gameMessage.body.gameid != "30")
					{
						// string.Replace swaps every occurrence, so a template that repeats a
						// placeholder gets the same parameter at each spot.
						text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT);
						text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
						text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
						text = text.Replace("{MONEY}", gameMessage.body.szParamList[2]);
					}
					else if (gameMessage.body.gameid == "30" && gameMessage.body.szParamList.Length > 4)
					{
						// Games 30 and 6 use the extra string table instead of the main one. Game
						// 30 takes the amount from parameter 4 rather than 2 when it sends one.
						text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT);
						text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
						text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
						text = text.Replace("{MONEY}", gameMessage.body.szParamList[4]);
					}
					else
					{
						// Game 6 lands here, and so does game 30 when it sends three or four
						// parameters. Both read the same template key and the same parameter slots
						// as the first branch, with money from parameter 2.
						text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT);
						text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
						text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
						text = text.Replace("{MONEY}", gameMessage.body.szParamList[2]);
					}
				}
				if (gameMessage.body.gameid == "4")
				{
					// The card-type lookup needs a fourth parameter. A game 4 packet with exactly
					// three parameters keeps "{CARDTYPE}" untouched.
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						// In this 209 branch, a parameter 3 that is not an integer skips the
						// replacement entirely, so the placeholder stays in the queued text.
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							// Game 4 card types map to consecutive KEY entries starting at 153.
							// Raw 11 is treated as 2 and raw 12 as 3, so raw 11 gives key 154 and
							// raw 1 gives key 153. Values below 1 leave {CARDTYPE} empty.
							int keyIndex = 153;
							if (cardType == 11)
							{
								cardType = 2;
							}
							else if (cardType == 12)
							{
								cardType = 3;
							}
							// The key is 153 plus the adjusted type minus one. For example, raw 12
							// becomes 3 and gives 155, raw 5 gives 157, and raw 2 and raw 11 both
							// give 154.
							keyIndex += cardType - 1;
							if (cardType - 1 < 0)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								// Only the lower bound was checked, so any adjusted type of 1 or
								// more is cast to LocKey and looked up through GetText.
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetText((LocKey)keyIndex));
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "5")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							// Game 5 remaps raw types 2, 5, 3 and 4 to LocKeys2 78, 76, 79 and 77.
							// Any other raw value is kept and is accepted only if it already lies
							// in 76..79.
							if (cardType == 2)
							{
								cardType = 78;
							}
							else if (cardType == 5)
							{
								cardType = 76;
							}
							else if (cardType == 3)
							{
								cardType = 79;
							}
							else if (cardType == 4)
							{
								cardType = 77;
							}
							if (cardType > 79 || cardType < 76)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								// The remapped value is cast to LanguageType_Domino and read
								// through GetDominoLanguage instead of GetText. For example, raw 4
								// becomes 77 before the cast.
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetDominoLanguage((LanguageType_Domino)cardType));
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "6")
				{
					// Game 6 sends its card type as ready-made text in parameter 4. The same text
					// is also added after "^" in the suffix.
					if (gameMessage.body.szParamList.Length > 4)
					{
						// Parameter 4 is inserted as given, with no lookup or parsing, and the
						// same string is appended to the suffix on the next line.
						text = text.Replace("{CARDTYPE}", gameMessage.body.szParamList[4]);
						suffix += gameMessage.body.szParamList[4];
					}
					else
					{
						// The ?. keeps the text null when no template was read, so a game 6 packet
						// with two or fewer parameters still queues nothing.
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
				else if (gameMessage.body.gameid == "17")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							// Game 17 type n reads LocKeys3 34 + n - 1, so type 1 gives 34 and
							// type 4 gives 37. Only the upper bound is checked here.
							if (cardType > 4)
							{
								// For example, type 5 fails this check and empties the
								// placeholder, but the backtick prefix below still applies, giving
								// "5`" in front of the text.
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetFiveDragonLanguage((EnumFiveDragon)(34 + cardType - 1)));
							}
							// When the winner is not the logged-in account, the text gets the
							// numeric type and a backtick in front. For example, type 3 gives "3`"
							// + text. The game id is added in front of that later.
							if (!gameMessage.body.szParamList[0].Equals(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.name))
							{
								text = cardType + "`" + text;
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "30")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						Debug.Log((object)"接收到5JOKer消息111111111111111");
						// Parameter 3 must be an integer for game 30. int.Parse throws otherwise,
						// whereas the other games use TryParse.
						SetTier(int.Parse(gameMessage.body.szParamList[3]));
						int cardType = 0;
						// Logic sequence 11 reads card type 35 and 12 reads 34. Every other value
						// is cast straight to PORKERS_CN_TYPE. The value is read after SetTier.
						if (GetLogicSeq() == 11)
						{
							cardType = 35;
						}
						else if (GetLogicSeq() == 12)
						{
							cardType = 34;
						}
						else
						{
							// Any other value, including 0 or a negative number, is cast to
							// EnumPoker unchanged. For example, 7 reads EnumPoker 7.
							cardType = GetLogicSeq();
						}
						// GetPokerGame supplies the card-type wording for game 30, separate from
						// the GetText, GetDominoLanguage and GetFiveDragonLanguage lookups used by
						// the other games.
						text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetPokerGame((EnumPoker)cardType));
					}
					else
					{
						// As with game 6, the ?. leaves a null text null, so nothing is queued
						// when no template was read.
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
			}
			else if (gameMessage.body.tmpId == 208)
			{
				// The win-big template uses the same three parameter slots for every game. Unlike
				// 209, it has no game-specific money slot.
				if (gameMessage.body.szParamList.Length > 2)
				{
					text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_WINBIG);
					text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
					text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
					text = text.Replace("{MONEY}", gameMessage.body.szParamList[2]);
				}
				// This diagnostic is written at error level for every 208 packet, before the game
				// id is looked at, so it appears for successful messages too.
				Debug.LogError("gameMessage.body.szParamList.Length" + gameMessage.body.szParamList.Length);
				if (gameMessage.body.gameid == "4")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						Debug.LogError("gameMessage.body.szParamList3" + gameMessage.body.szParamList[3]);
						int cardType = 0;
						// Unlike the 209 branch, a parameter 3 that does not parse clears
						// {CARDTYPE} here.
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							// This is the same key arithmetic as in the 209 branch. For example,
							// raw 11 becomes 2 and gives key 154.
							int keyIndex = 153;
							if (cardType == 11)
							{
								cardType = 2;
							}
							else if (cardType == 12)
							{
								cardType = 3;
							}
							keyIndex += cardType - 1;
							if (cardType - 1 < 0)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetText((LocKey)keyIndex));
							}
						}
						else
						{
							// When parameter 3 is not an integer, the placeholder is emptied here
							// instead of being left in place.
							text = text.Replace("{CARDTYPE}", string.Empty);
						}
					}
				}
				else if (gameMessage.body.gameid == "5")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							if (cardType == 2)
							{
								cardType = 78;
							}
							else if (cardType == 5)
							{
								cardType = 76;
							}
							else if (cardType == 3)
							{
								cardType = 79;
							}
							else if (cardType == 4)
							{
								cardType = 77;
							}
							if (cardType > 79 || cardType < 76)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetDominoLanguage((LanguageType_Domino)cardType));
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "6")
				{
					if (gameMessage.body.szParamList.Length > 4)
					{
						text = text.Replace("{CARDTYPE}", gameMessage.body.szParamList[4]);
						suffix += gameMessage.body.szParamList[4];
					}
					else
					{
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
				else if (gameMessage.body.gameid == "30")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						// Here SetTier runs before the log line, the reverse of the 209 branch.
						// The logic-sequence read still comes after SetTier in both.
						SetTier(int.Parse(gameMessage.body.szParamList[3]));
						Debug.Log((object)"接收到5JOKer消息22222222222222");
						int cardType = 0;
						if (GetLogicSeq() == 11)
						{
							cardType = 35;
						}
						else if (GetLogicSeq() == 12)
						{
							cardType = 34;
						}
						else
						{
							cardType = GetLogicSeq();
						}
						text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetPokerGame((EnumPoker)cardType));
					}
					else
					{
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
				else
				{
					// Every game id without its own case, game 17 included, has its placeholder
					// emptied. So the game 17 backtick prefix never appears for tmpId 208.
					text = text?.Replace("{CARDTYPE}", string.Empty);
				}
			}
			else if (gameMessage.body.tmpId < 0 && gameMessage.body.szParamList.Length > 0)
			{
				// A negative tmpId with an empty parameter list queues nothing. Otherwise
				// parameter 0 becomes the whole text, with no template lookup.
				text = gameMessage.body.szParamList[0];
				// For game 7, parameter 1 values "0", "24", "36" and "50" add a two-character code
				// in front of the text. "0" is written as "00" so every code is two characters.
				// For example, "24" with "hi" queues "724hi^". Other values add nothing.
				if (gameMessage.body.gameid == "7")
				{
					// Parameter 1 is matched as an exact string, so " 24" or "024" adds no code.
					if (gameMessage.body.szParamList[1] == "0")
					{
						text = "00" + text;
					}
					else if (gameMessage.body.szParamList[1] == "24")
					{
						text = "24" + text;
					}
					else if (gameMessage.body.szParamList[1] == "36")
					{
						text = "36" + text;
					}
					else if (gameMessage.body.szParamList[1] == "50")
					{
						text = "50" + text;
					}
				}
			}
			if (text != null)
			{
				// The game id goes in front only after all card-type handling, so the game 17
				// prefix ends up after it.
				text = (gameMessage.body.gameid ?? "0") + text;
				text += suffix;
				// For example, tmpId -1, game "7" and parameters "hi" and "0" queue "700hi^". A
				// null game id with the 208 template queues "0" followed by the filled text and
				// "^".
				GetPendingMessages().Enqueue(text);
			}
		}
	}

	/// <summary>
	/// The logic sequence is checked before the event is fired. Handlers for pre-selection,
	/// back-to-lobby and roulette events skip this check.
	/// </summary>
	private void HandleTexasSendBet(NetPacket packet)
	{
		if (packet != null)
		{
			// The payload is decoded in the same two steps as the other game handlers: the packet
			// first, then its privatedata JSON.
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			TexaspokerProto.SC_SUBS_SEND_BET sendBet = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_SEND_BET>(gameMessage.body.privatedata);
			TexasEvent evt;
			evt = new TexasEvent();
			// Domino send-bet also uses nc 4 with the ng field, so listeners on channel 9 tell the
			// two apart only by the event's type.
			evt.nc = 4;
			evt.ng = sendBet;
			CheckLogicSeq(sendBet.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// A query reply is repackaged as a jackpot push body with cmd 44 and sent on event 4. Only
	/// coin and name are filled in.
	/// </summary>
	private void HandleQueryJackpot(NetPacket packet)
	{
		if (packet != null)
		{
			// Only the jackpot and name from the query body are carried over, and every other
			// field of the new push body keeps its default.
			ClientProto.SC_CMD_QUERY_JACKPOT queryJackpot = packet.Parse<ClientProto.SC_CMD_QUERY_JACKPOT>();
			JackpotEventArgs evt;
			evt = new JackpotEventArgs();
			evt.jackpotMsg = new ClientProto.SC_CMD_JACKPOT_PUSH();
			// cmd is set by hand because this push object is built here rather than parsed from
			// the network.
			evt.jackpotMsg.cmd = 44;
			evt.jackpotMsg.body = new ClientProto.SC_CMD_JACKPOT_PUSH_body();
			evt.jackpotMsg.body.coin = queryJackpot.body.jackpot;
			evt.jackpotMsg.body.name = queryJackpot.body.name;
			// This goes out on channel 4 rather than the shared game channel 9, under the same
			// JackpotEventArgs type a parsed push would use.
			Singleton<GlobalEventNotify>.GetInstance().Fire(4, (object)evt);
		}
	}

	/// <summary>
	/// Roulette bet errors go out as subCmd 16 with betError filled and no logic-sequence check, on
	/// channel 9.
	/// </summary>
	private void HandleRouletteBetError(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_BET_ERROR betError = JsonUtility.FromJson<RouletteProto.SC_SUBS_BET_ERROR>(gameMessage.body.privatedata);
			// The object initializer sets the same fields that the field-by-field handlers assign
			// one per line.
			RouletteEvent evt = new RouletteEvent
			{
				subCmd = 16,
				betError = betError
			};
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Domino pre-selection uses nc 9 with the nk field, the same pair as Texas pre-selection. It
	/// fires without a sequence check.
	/// </summary>
	private void HandleDominoPreSelection(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_PRE_SELECTION preSelection = JsonUtility.FromJson<DominoProto.SC_SUBS_PRE_SELECTION>(gameMessage.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 9;
			evt.nk = preSelection;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// This builds the same event as HandleBirdsAutoTimes: subCmd 15 with setAutoTimes, on channel
	/// 9, with no sequence check.
	/// </summary>
	private void HandleBirdsAutoTimes2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			BirdsPartyProto.SC_SUBS_SET_AUTO_TIMES autoTimes = JsonUtility.FromJson<BirdsPartyProto.SC_SUBS_SET_AUTO_TIMES>(gameMessage.body.privatedata);
			BirdsPartyEvent evt = new BirdsPartyEvent
			{
				subCmd = 15,
				setAutoTimes = autoTimes
			};
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Passes the whole bank status message on event 20 without reading it.
	/// </summary>
	private void HandleQueryBankStatus(NetPacket packet)
	{
		if (packet != null)
		{
			// The status goes into the history field of a BankNameLengthEvent, while
			// HandleBankBonusQuery2 fills the bonus field of the same type on the same channel.
			// Each leaves the other field at its default.
			ClientProto.SC_CMD_QUERY_BANK_STATUS bankStatus = packet.Parse<ClientProto.SC_CMD_QUERY_BANK_STATUS>();
			BankNameLengthEvent bankEvent;
			bankEvent = new BankNameLengthEvent();
			bankEvent.history = bankStatus;
			Singleton<GlobalEventNotify>.GetInstance().Fire(20, (object)bankEvent);
		}
	}

	/// <summary>
	/// The pool update goes out on the same event 9 as the other in-game events, with event type 3.
	/// </summary>
	private void HandleDragonsJackpotPool(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL jackpotPool = JsonUtility.FromJson<Dragons5Proto.SC_SUBS_UPDATE_JACKPOT_POOL>(gameMessage.body.privatedata);
			// Dragons5 messages use CommandPacket, and here nc 3 goes with the pd field.
			CommandPacket evt = new CommandPacket
			{
				nc = 3,
				pd = jackpotPool
			};
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Domino compare-cards uses nc 5 with the nh field, and its logicSeq is checked before the
	/// fire.
	/// </summary>
	private void HandleDominoCompCards(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_COMP_CARDS_RES compCards = JsonUtility.FromJson<DominoProto.SC_SUBS_COMP_CARDS_RES>(gameMessage.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 5;
			evt.nh = compCards;
			CheckLogicSeq(compCards.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Accepts the packet and does nothing.
	/// </summary>
	private void HandleNoopMessage(NetPacket packet)
	{
	}

	/// <summary>
	/// Poker7 call-in uses subCmd 2 with callIn, and its logicSeq is checked before listeners
	/// receive it.
	/// </summary>
	private void HandlePoker7CallIn(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Poker7Proto.SC_SUBS_CALL_IN callIn = JsonUtility.FromJson<Poker7Proto.SC_SUBS_CALL_IN>(gameMessage.body.privatedata);
			Poker7Event evt;
			evt = new Poker7Event();
			evt.subCmd = 2;
			evt.callIn = callIn;
			CheckLogicSeq(callIn.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Chat content type is 3 for an emoji and 2 for other content. The content string is sent as
	/// given.
	/// </summary>
	public void SendChatMessage(bool isEmoj, string content)
	{
		// Unlike InsertBank and QueryTransWinLose2, chat opens no waiting page before sending, and
		// it does not wait for a reply here.
		ClientProto.CS_CMD_CHAT chatCmd = new ClientProto.CS_CMD_CHAT();
		chatCmd.cmd = 17;
		chatCmd.body = new ClientProto.CS_CMD_CHAT_body();
		chatCmd.body.content = new ClientProto.chatContent();
		// For example, isEmoj true gives type 3 and false gives type 2. The content string is
		// copied into tent unchanged.
		chatCmd.body.content.type = (isEmoj ? 3 : 2);
		chatCmd.body.content.tent = content;
		string message = JsonUtility.ToJson(chatCmd);
		// The whole command, including cmd 17, is serialized by JsonUtility and handed to
		// NetWorkManager.Send in one call.
		NetWorkManager.Send(message, false);
	}

	/// <summary>
	/// Poker7 send-bet uses subCmd 4 with sendBet, and its logicSeq is checked before the fire.
	/// </summary>
	private void HandlePoker7SendBet2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Poker7Proto.SC_SUBS_SEND_BET sendBet = JsonUtility.FromJson<Poker7Proto.SC_SUBS_SEND_BET>(gameMessage.body.privatedata);
			Poker7Event evt;
			evt = new Poker7Event();
			evt.subCmd = 4;
			evt.sendBet = sendBet;
			CheckLogicSeq(sendBet.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Roulette stop-bet uses subCmd 9 with stopBet and fires without a sequence check.
	/// </summary>
	private void HandleRouletteStopBet(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_GAME_STOP_BET stopBet = JsonUtility.FromJson<RouletteProto.SC_SUBS_GAME_STOP_BET>(gameMessage.body.privatedata);
			RouletteEvent evt = new RouletteEvent
			{
				subCmd = 9,
				stopBet = stopBet
			};
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Builds the same queued string as HandleMarqueeMessage for the same packet, so any change to
	/// one needs the same change in the other.
	/// </summary>
	private void QueueMarqueeText(NetPacket packet)
	{
		if (packet != null)
		{
			// The same suffix rule applies: only game 6 with five or more parameters gets text
			// after "^".
			string suffix = "^";
			ClientProto.SC_CMD_MARQUEE_MSG gameMessage = packet.Parse<ClientProto.SC_CMD_MARQUEE_MSG>();
			string text = null;
			// The branch order matches HandleMarqueeMessage: 209 first, then 208, then a negative
			// tmpId. Any other tmpId leaves the text null.
			if (gameMessage.body.tmpId == 209)
			{
				if (gameMessage.body.szParamList.Length > 2)
				{
					if (gameMessage.body.gameid != "6" && gameMessage.body.gameid != "30")
					{
						text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT);
						text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
						text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
						text = text.Replace("{MONEY}", gameMessage.body.szParamList[2]);
					}
					else if (gameMessage.body.gameid == "30" && gameMessage.body.szParamList.Length > 4)
					{
						text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT);
						text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
						text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
						text = text.Replace("{MONEY}", gameMessage.body.szParamList[4]);
					}
					else
					{
						text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_JACKPOT);
						text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
						text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
						text = text.Replace("{MONEY}", gameMessage.body.szParamList[2]);
					}
				}
				if (gameMessage.body.gameid == "4")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							int keyIndex = 153;
							if (cardType == 11)
							{
								cardType = 2;
							}
							else if (cardType == 12)
							{
								cardType = 3;
							}
							keyIndex += cardType - 1;
							if (cardType - 1 < 0)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetText((LocKey)keyIndex));
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "5")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							if (cardType == 2)
							{
								cardType = 78;
							}
							else if (cardType == 5)
							{
								cardType = 76;
							}
							else if (cardType == 3)
							{
								cardType = 79;
							}
							else if (cardType == 4)
							{
								cardType = 77;
							}
							if (cardType > 79 || cardType < 76)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetDominoLanguage((LanguageType_Domino)cardType));
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "6")
				{
					if (gameMessage.body.szParamList.Length > 4)
					{
						text = text.Replace("{CARDTYPE}", gameMessage.body.szParamList[4]);
						suffix += gameMessage.body.szParamList[4];
					}
					else
					{
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
				else if (gameMessage.body.gameid == "17")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							if (cardType > 4)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetFiveDragonLanguage((EnumFiveDragon)(34 + cardType - 1)));
							}
							// The account-name comparison uses Equals on parameter 0, so a winner
							// name differing only in case still counts as another player and gets
							// the prefix.
							if (!gameMessage.body.szParamList[0].Equals(Singleton<LoginManager>.GetInstance().mAccountBaseInfo.name))
							{
								text = cardType + "`" + text;
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "30")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						Debug.Log((object)"接收到5JOKer消息111111111111111");
						// If parameter 3 is not an integer, the exception comes before SetTier and
						// before Enqueue, so neither the tier nor the queue changes.
						SetTier(int.Parse(gameMessage.body.szParamList[3]));
						int cardType = 0;
						if (GetLogicSeq() == 11)
						{
							cardType = 35;
						}
						else if (GetLogicSeq() == 12)
						{
							cardType = 34;
						}
						else
						{
							cardType = GetLogicSeq();
						}
						text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetPokerGame((EnumPoker)cardType));
					}
					else
					{
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
			}
			else if (gameMessage.body.tmpId == 208)
			{
				if (gameMessage.body.szParamList.Length > 2)
				{
					text = Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_MARQUEE_MSG_WINBIG);
					text = text.Replace("{NAME}", gameMessage.body.szParamList[0]);
					text = text.Replace("{ROOMID}", gameMessage.body.szParamList[1]);
					text = text.Replace("{MONEY}", gameMessage.body.szParamList[2]);
				}
				Debug.LogError("gameMessage.body.szParamList.Length" + gameMessage.body.szParamList.Length);
				if (gameMessage.body.gameid == "4")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						Debug.LogError("gameMessage.body.szParamList3" + gameMessage.body.szParamList[3]);
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							int keyIndex = 153;
							if (cardType == 11)
							{
								cardType = 2;
							}
							else if (cardType == 12)
							{
								cardType = 3;
							}
							keyIndex += cardType - 1;
							if (cardType - 1 < 0)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetText((LocKey)keyIndex));
							}
						}
						else
						{
							text = text.Replace("{CARDTYPE}", string.Empty);
						}
					}
				}
				else if (gameMessage.body.gameid == "5")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						int cardType = 0;
						if (int.TryParse(gameMessage.body.szParamList[3], out cardType))
						{
							if (cardType == 2)
							{
								cardType = 78;
							}
							else if (cardType == 5)
							{
								cardType = 76;
							}
							else if (cardType == 3)
							{
								cardType = 79;
							}
							else if (cardType == 4)
							{
								cardType = 77;
							}
							if (cardType > 79 || cardType < 76)
							{
								Debug.LogError("Wrong!!! no cardType:" + cardType);
								text = text.Replace("{CARDTYPE}", string.Empty);
							}
							else
							{
								text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetDominoLanguage((LanguageType_Domino)cardType));
							}
						}
					}
				}
				else if (gameMessage.body.gameid == "6")
				{
					if (gameMessage.body.szParamList.Length > 4)
					{
						text = text.Replace("{CARDTYPE}", gameMessage.body.szParamList[4]);
						suffix += gameMessage.body.szParamList[4];
					}
					else
					{
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
				else if (gameMessage.body.gameid == "30")
				{
					if (gameMessage.body.szParamList.Length > 3)
					{
						SetTier(int.Parse(gameMessage.body.szParamList[3]));
						Debug.Log((object)"接收到5JOKer消息22222222222222");
						int cardType = 0;
						if (GetLogicSeq() == 11)
						{
							cardType = 35;
						}
						else if (GetLogicSeq() == 12)
						{
							cardType = 34;
						}
						else
						{
							cardType = GetLogicSeq();
						}
						text = text.Replace("{CARDTYPE}", Singleton<LocManager>.GetInstance().GetPokerGame((EnumPoker)cardType));
					}
					else
					{
						text = text?.Replace("{CARDTYPE}", string.Empty);
					}
				}
				else
				{
					text = text?.Replace("{CARDTYPE}", string.Empty);
				}
			}
			else if (gameMessage.body.tmpId < 0 && gameMessage.body.szParamList.Length > 0)
			{
				text = gameMessage.body.szParamList[0];
				if (gameMessage.body.gameid == "7")
				{
					if (gameMessage.body.szParamList[1] == "0")
					{
						text = "00" + text;
					}
					else if (gameMessage.body.szParamList[1] == "24")
					{
						text = "24" + text;
					}
					else if (gameMessage.body.szParamList[1] == "36")
					{
						text = "36" + text;
					}
					else if (gameMessage.body.szParamList[1] == "50")
					{
						text = "50" + text;
					}
				}
			}
			if (text != null)
			{
				text = (gameMessage.body.gameid ?? "0") + text;
				text += suffix;
				// The queue receives exactly one string per packet that produced text. Packets
				// with null text add nothing.
				GetPendingMessages().Enqueue(text);
			}
		}
	}

	/// <summary>
	/// Poker7 compare-cards uses subCmd 7 with compCards and is checked against the logic sequence
	/// before the fire.
	/// </summary>
	private void HandlePoker7CompCards2(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Poker7Proto.SC_SUBS_COMP_CARDS_RES compCards = JsonUtility.FromJson<Poker7Proto.SC_SUBS_COMP_CARDS_RES>(gameMessage.body.privatedata);
			Poker7Event evt;
			evt = new Poker7Event();
			evt.subCmd = 7;
			evt.compCards = compCards;
			CheckLogicSeq(compCards.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Result code and body are passed to listeners unchanged on event 12.
	/// </summary>
	private void NotifySitDown(int resultCode, ClientProto.SC_CMD_ROOM_SITDOWN_body sitDownBody)
	{
		// This takes values that are already parsed instead of a packet, so the caller decides the
		// result code and body.
		SitDownEvent evt;
		evt = new SitDownEvent();
		evt.resultCode = resultCode;
		evt.sitDownBody = sitDownBody;
		// Sit-down results have their own channel, 12, separate from the game channel 9.
		Singleton<GlobalEventNotify>.GetInstance().Fire(12, (object)evt);
	}

	/// <summary>
	/// Answers an online check by sending back only its uniqueId as game sub-message 15, on the
	/// game id taken from the packet.
	/// </summary>
	private void HandleDominoIsOnline(NetPacket packet)
	{
		if (packet != null)
		{
			// The query is decoded in two steps only to read its uniqueId. No event is fired for
			// it.
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_IS_ONLINE isOnline = JsonUtility.FromJson<DominoProto.SC_SUBS_IS_ONLINE>(gameMessage.body.privatedata);
			// A new object is built, so only uniqueId is echoed back and every other field goes
			// out at its default.
			DominoProto.SC_SUBS_IS_ONLINE message = new DominoProto.SC_SUBS_IS_ONLINE
			{
				uniqueId = isOnline.uniqueId
			};
			string text = JsonUtility.ToJson(message);
			// The reply uses sub-command 15 on the packet's own gameid, while the Dadu online
			// reply in HandleIsOnlineQuery uses 12.
			PageManager.bbb(CommandId.CMD_GAME_MESSAGE, gameMessage.gameid, 15, text);
		}
	}

	/// <summary>
	/// This produces the same event as HandlePoker7RoomBackLobby: subCmd 13 with roomBackLobby,
	/// with no sequence check.
	/// </summary>
	private void HandlePoker7BackToLobby(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			Poker7Proto.SC_SUBS_ROOM_BACKLOBBY backLobby = JsonUtility.FromJson<Poker7Proto.SC_SUBS_ROOM_BACKLOBBY>(gameMessage.body.privatedata);
			Poker7Event evt;
			evt = new Poker7Event();
			evt.subCmd = 13;
			evt.roomBackLobby = backLobby;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// History detail uses subCmd 15 with historyDetail, while HandleRouletteHistory2 uses 13 with
	/// queryHistory. Both fire on channel 9.
	/// </summary>
	private void HandleRouletteHistoryDetail(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			RouletteProto.SC_SUBS_QUERY_HISTORY_Detail historyDetail = JsonUtility.FromJson<RouletteProto.SC_SUBS_QUERY_HISTORY_Detail>(gameMessage.body.privatedata);
			RouletteEvent evt = new RouletteEvent
			{
				subCmd = 15,
				historyDetail = historyDetail
			};
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Both tables are loaded before their lists are read. Rows are stored by mID, so a duplicate
	/// mID keeps the last row. A null list adds nothing.
	/// </summary>
	private void LoadChatResources()
	{
		// The two tables are loaded under the names "ChatCommon" and "ChatEmoj", and each GetList
		// call below is typed by its item class.
		Singleton<GameRes>.GetInstance().Load<FenbeNex.ChatCommon, FenbeNex.ChatCommonItem>("ChatCommon", false, false);
		Singleton<GameRes>.GetInstance().Load<FenbeNex.ChatEmoj, FenbeNex.ChatEmojItem>("ChatEmoj", false, false);
		List<FenbeNex.ChatCommonItem> commonItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.ChatCommonItem>();
		if (commonItems != null)
		{
			for (int i = 0; i < commonItems.Count; i++)
			{
				// Entries are written by key and never removed here, so an mID absent from a later
				// load keeps its older row.
				chatCommonItems[commonItems[i].mID] = commonItems[i];
			}
		}
		List<FenbeNex.ChatEmojItem> emojItems = Singleton<GameRes>.GetInstance().GetList<FenbeNex.ChatEmojItem>();
		if (emojItems != null)
		{
			for (int j = 0; j < emojItems.Count; j++)
			{
				chatEmojItems[emojItems[j].mID] = emojItems[j];
			}
		}
	}

	/// <summary>
	/// Fires the same event type 5 with the same payload type as HandleDominoCompCards.
	/// </summary>
	private void HandleDominoCardsRevealed(NetPacket packet)
	{
		// Listeners cannot tell this apart from HandleDominoCompCards, since both use nc 5 with nh
		// and both check the logic sequence.
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_COMP_CARDS_RES compCards = JsonUtility.FromJson<DominoProto.SC_SUBS_COMP_CARDS_RES>(gameMessage.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 5;
			evt.nh = compCards;
			CheckLogicSeq(compCards.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Texas pre-selection uses nc 9 with nk and fires without a sequence check.
	/// </summary>
	private void HandleTexasPreSelection(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			TexaspokerProto.SC_SUBS_PRE_SELECTION preSelection = JsonUtility.FromJson<TexaspokerProto.SC_SUBS_PRE_SELECTION>(gameMessage.body.privatedata);
			TexasEvent evt;
			evt = new TexasEvent();
			evt.nc = 9;
			evt.nk = preSelection;
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// Domino pot-list updates use nc 12 with nm, and the logicSeq is checked before the fire.
	/// </summary>
	private void HandleDominoPotList(NetPacket packet)
	{
		if (packet != null)
		{
			ClientProto.SC_CMD_GAME_MESSAGE gameMessage = packet.Parse<ClientProto.SC_CMD_GAME_MESSAGE>();
			DominoProto.SC_SUBS_UPDATE_POTLIST potList = JsonUtility.FromJson<DominoProto.SC_SUBS_UPDATE_POTLIST>(gameMessage.body.privatedata);
			DominoEvent evt;
			evt = new DominoEvent();
			evt.nc = 12;
			evt.nm = potList;
			CheckLogicSeq(potList.logicSeq);
			Singleton<GlobalEventNotify>.GetInstance().Fire(9, (object)evt);
		}
	}

	/// <summary>
	/// The waiting page is closed before the null check, so it closes even when no packet arrives.
	/// </summary>
	private void HandleChangeNicknameResult(NetPacket packet)
	{
		PageManager.bas(PageManager.sn);
		if (packet != null)
		{
			ClientProto.SC_CMD_CHANGE_NICKNAME changeNickname = packet.Parse<ClientProto.SC_CMD_CHANGE_NICKNAME>();
			// On success the only effects are the name update and the fire. No tip is shown.
			if (changeNickname.body.result)
			{
				ClientProto.AccountBaseInfo accountBaseInfo = Singleton<LoginManager>.GetInstance().GetAccountBaseInfo();
				// The cached account name is updated before event 3 fires, so listeners that read
				// it see the new nickname.
				accountBaseInfo.name = changeNickname.body.nickName;
				// Event 3 carries no payload, so listeners have to read the new name from
				// LoginManager themselves.
				Singleton<GlobalEventNotify>.GetInstance().Fire(3, null);
			}
			else
			{
				// Every failed result shows the nickname-already-exists tip, whatever the cause.
				GameObject gameObject = PageManager.bax(PageManager.zx(), false);
				// If the tips page or its UITipsPage component is missing, the failure passes with
				// no visible message.
				if (gameObject != null)
				{
					UITipsPage tipsPage = gameObject.GetComponent<UITipsPage>();
					if (tipsPage != null)
					{
						// The tip text is always the already-exists string. The server reply's
						// other fields are not read on this path.
						tipsPage.SetContent(Singleton<LocManager>.GetInstance().GetText(LocKey.KEY_NICKNAME_ALREADY_EXIST), 1f);
					}
				}
			}
		}
	}
}
