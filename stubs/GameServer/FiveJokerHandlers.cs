// The stand-in game server, not the real one: Five Joker (30), the room list, a table of one's own, a hand, the draw, the gamble and the balance's refresh.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using ClientProto;
using JokerPokerProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone at the room they enter. A hand: the stake (sub 1) is taken from the
    /// balance and five cards are dealt from a deck of 52 and a joker; the held cards stay and the
    /// others are dealt again (sub 2); the hand is judged and its stake times the odds of its type
    /// is paid into the balance. A win may be gambled on red or black (12, 13) or kept (14, 17). Cards are suit * 16 + rank (rank 1-13),
    /// the joker is 66, as the client draws them.
    /// </summary>
    public static class FiveJokerHandlers
    {
        private const string GameId = "30";

        private const int Joker = 66;

        /// <summary>
        /// The odds of the hand types 1 to 12, the paytable the room list and the table send.
        /// </summary>
        private static readonly int[] Odds = { 1, 2, 3, 4, 5, 7, 10, 15, 30, 50, 100, 250 };

        /// <summary>
        /// The stake groups (roomType / 1000) and the rooms of each (roomType % 1000).
        /// </summary>
        private static readonly int[] StakeGroups = { 1, 5 };

        private static readonly int[] RoomNumbers = { 1, 2, 3 };

        private const int TablesPerRoom = 10;

        private static readonly int[] Bets = { 100, 200, 500, 1000 };

        private static readonly Random random = new Random();

        private static readonly Dictionary<Account, Table> tables = new Dictionary<Account, Table>();

        private static long periode;

        /// <summary>
        /// The big hands (full house and above, the types the room pages name) settled at each
        /// table, newest last, for the room list and the room history (302, sub 15).
        /// </summary>
        private static readonly Dictionary<int, List<HistoryDetail>> histories = new Dictionary<int, List<HistoryDetail>>();

        /// <summary>
        /// The log entries (deal, hold) of each hand, by its round number, for the game log (302, sub 20).
        /// </summary>
        private static readonly Dictionary<long, List<string>> logs = new Dictionary<long, List<string>>();

        private class Table
        {
            public int RoomId;

            public int RoomType;

            public int LogicSeq;

            public int Bet;

            public long Periode;

            public int[] Cards;

            /// <summary>
            /// The hand is dealt and its draw not yet asked for.
            /// </summary>
            public bool WaitsForDraw;

            public List<int> Deck;

            public long Win;

            public List<int> CardHistory = new List<int>();
        }

        public static void Register()
        {
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = EnterRoom;
            Server.GameMessages[(GameId, 1)] = GameStart;
            Server.GameMessages[(GameId, 2)] = HoldCard;
            Server.GameMessages[(GameId, 12)] = GambleStart;
            Server.GameMessages[(GameId, 13)] = GambleSelect;
            Server.GameMessages[(GameId, 14)] = (session, json) => EndHand(session, 14);
            Server.GameMessages[(GameId, 17)] = (session, json) => EndHand(session, 17);
            Server.GameMessages[(GameId, 18)] = RefreshBalance;
            Server.GameMessages[(GameId, 19)] = QueryJackpot;
            Server.GameCommands[(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, GameId)] = GlobalMessage;
        }

        private static GameOddsUnit[] OddsList()
        {
            GameOddsUnit[] list = new GameOddsUnit[Odds.Length];
            for (int i = 0; i < Odds.Length; i++)
            {
                list[i] = new GameOddsUnit { cardType = i + 1, odds = Odds[i] };
            }
            return list;
        }

        /// <summary>
        /// The tables of the asked room type (stake group * 1000 + room); a table shows the name of
        /// the player at it.
        /// </summary>
        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            int roomType = request.body.roomtype;
            SC_SUBS_QUERY_ROOMLIST reply = new SC_SUBS_QUERY_ROOMLIST();
            reply.roomType = roomType;
            reply.OnlineJackPotScore = LobbyHandlers.Jackpot;
            reply.roomTypeList = StakeGroups;
            reply.showJetton = session.Account.Coin;
            reply.willShowMessage = string.Empty;
            reply.gameOddsList = OddsList();
            reply.jackpotRoomType = new RoomTyJackPot[StakeGroups.Length];
            for (int i = 0; i < StakeGroups.Length; i++)
            {
                reply.jackpotRoomType[i] = new RoomTyJackPot { roomType = StakeGroups[i], jackpotList = RoomNumbers };
            }
            reply.roomList = new RoomUnit[TablesPerRoom];
            for (int i = 0; i < TablesPerRoom; i++)
            {
                int roomId = roomType * 100 + i + 1;
                string playerName = string.Empty;
                foreach (KeyValuePair<Account, Table> seated in tables)
                {
                    if (seated.Value.RoomId == roomId)
                    {
                        playerName = seated.Key.Name;
                    }
                }
                List<HistorySnapshotNew> history = new List<HistorySnapshotNew>();
                if (histories.ContainsKey(roomId))
                {
                    foreach (HistoryDetail hand in histories[roomId])
                    {
                        history.Add(new HistorySnapshotNew { CardType = hand.cardType, TimeStamp = hand.timeStamp });
                    }
                }
                reply.roomList[i] = new RoomUnit { roomId = roomId, playerName = playerName, bIsCanPlay = true, history = history.ToArray() };
            }
            session.SendGame(GameId, 7, reply);
        }

        /// <summary>
        /// Seats the player at the table alone; the table's state goes in roomInfo.fixRoomPrivate.
        /// </summary>
        private static void EnterRoom(Session session, string json)
        {
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            Account account = session.Account;
            Table table = new Table();
            table.RoomId = int.Parse(request.body.roomid);
            table.RoomType = table.RoomId / 100;
            tables[account] = table;

            TableInfo info = new TableInfo();
            info.gameStatus = gameStatus.enGameState_Init;
            info.logicSeq = table.LogicSeq;
            info.sceneInfo = string.Empty;
            info.lastSubMessage = string.Empty;
            info.mLastHoldMsg = string.Empty;
            info.roomType = table.RoomType;
            info.betArry = Bets;
            info.betCnt = Bets[0];
            info.gambleButton = new int[0];
            info.gameOddsList = OddsList();
            info.onlineJackpotScore = LobbyHandlers.Jackpot;

            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            reply.body.result = true;
            reply.body.gameid = GameId;
            reply.body.roomid = request.body.roomid;
            reply.body.memberlist = new[] { new RoomMember { chair = 0, id = account.Id, name = account.Name, icon = account.Icon, jetton = account.Coin, ip = string.Empty } };
            reply.body.roomInfo = new FixRoomInfo { roomId = request.body.roomid, roomtype = table.RoomType, maxmember = 1, fixRoomPrivate = JsonUtility.ToJson(info) };
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        private static Table TableOf(Session session)
        {
            Table table;
            tables.TryGetValue(session.Account, out table);
            return table;
        }

        /// <summary>
        /// Takes the stake and deals five cards. A stake above the balance is not dealt: the balance
        /// is sent back unchanged.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            Table table = TableOf(session);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            if (table == null || request.iBet <= 0 || request.iBet > account.Coin)
            {
                session.SendGame(GameId, 18, new SC_SUBS_REFRESH_BALANCE { nowCoin = account.Coin, allPacketJetton = account.Coin, logicSeq = table == null ? 0 : table.LogicSeq });
                return;
            }
            account.Coin -= request.iBet;
            table.Bet = request.iBet;
            table.Win = 0;
            table.Periode = ++periode;
            table.Deck = new List<int>();
            for (int suit = 0; suit < 4; suit++)
            {
                for (int rank = 1; rank <= 13; rank++)
                {
                    table.Deck.Add(suit * 16 + rank);
                }
            }
            table.Deck.Add(Joker);
            table.Cards = new int[5];
            table.WaitsForDraw = true;
            for (int i = 0; i < 5; i++)
            {
                table.Cards[i] = Draw(table);
            }
            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.cardList = table.Cards;
            reply.iBet = table.Bet;
            reply.periode = table.Periode;
            reply.logicSeq = ++table.LogicSeq;
            reply.curCardType = Judge(table.Cards).ToString();
            logs[table.Periode] = new List<string> { LogEntry(account, table, "deal", 0) };
            reply.JokerCnt = Array.IndexOf(table.Cards, Joker) >= 0 ? 1 : 0;
            reply.allPacketJetton = account.Coin;
            reply.onlineJackpotScore = LobbyHandlers.Jackpot;
            session.SendGame(GameId, 1, reply);
        }

        private static int Draw(Table table)
        {
            int index = random.Next(table.Deck.Count);
            int card = table.Deck[index];
            table.Deck.RemoveAt(index);
            return card;
        }

        /// <summary>
        /// Deals again every card not held, judges the hand and pays the stake times its odds.
        /// </summary>
        private static void HoldCard(Session session, string json)
        {
            Table table = TableOf(session);
            if (table == null || table.Cards == null)
            {
                return;
            }
            CS_SUBS_HOLD_CARD request = Server.Private<CS_SUBS_HOLD_CARD>(json);
            int[] held = request.holdCardIndexList ?? new int[0];
            for (int i = 0; i < 5; i++)
            {
                if (Array.IndexOf(held, i) < 0)
                {
                    table.Cards[i] = Draw(table);
                }
            }
            table.WaitsForDraw = false;
            int type = Judge(table.Cards);
            table.Win = type > 0 ? (long)table.Bet * Odds[type - 1] : 0;
            Account account = session.Account;
            account.Coin += table.Win;
            account.RecordRound(GameId, table.RoomId.ToString(), table.Bet, table.Win, "HR" + table.Periode);
            logs[table.Periode].Add(LogEntry(account, table, "hold", type));
            if (!histories.ContainsKey(table.RoomId))
            {
                histories[table.RoomId] = new List<HistoryDetail>();
            }
            if (type >= 6)
            {
                histories[table.RoomId].Add(new HistoryDetail { roomId = table.RoomId, cardType = type, nickName = account.Name, Bet = table.Bet, score = table.Win, timeStamp = (int)DateTimeOffset.Now.ToUnixTimeSeconds(), cardList = (int[])table.Cards.Clone(), bHaveJoker = Array.IndexOf(table.Cards, Joker) >= 0, WinCardList = new int[0], periode = (int)table.Periode });
            }

            SC_SUBS_HOLD_CARD reply = new SC_SUBS_HOLD_CARD();
            reply.cardList = table.Cards;
            reply.clientHoldSeq = held;
            reply.iBet = table.Bet;
            reply.periode = table.Periode;
            reply.iWinScore = table.Win;
            reply.winCardType = type;
            reply.winCardList = type > 0 ? (int[])table.Cards.Clone() : new int[0];
            reply.winJackPotType = 0;
            reply.gambleButton = new[] { table.Win > 0 ? 1 : -1 };
            reply.logicSeq = ++table.LogicSeq;
            reply.allPacketJetton = account.Coin;
            reply.onlineJackpotScore = LobbyHandlers.Jackpot;
            session.SendGame(GameId, 2, reply);
        }

        private static void GambleStart(Session session, string json)
        {
            Table table = TableOf(session);
            if (table == null || table.Win <= 0)
            {
                return;
            }
            SC_SUBS_GAMBLE_SELECT_START reply = new SC_SUBS_GAMBLE_SELECT_START();
            reply.GambleAmount = table.Win;
            reply.cardHistory = table.CardHistory.ToArray();
            reply.logicSeq = ++table.LogicSeq;
            session.SendGame(GameId, 12, reply);
        }

        /// <summary>
        /// One card is drawn: hearts and diamonds (suits 1 and 3) are red. The win, already in the
        /// balance, is the stake: a right guess doubles it, a wrong one takes it back and ends the
        /// gamble.
        /// </summary>
        private static void GambleSelect(Session session, string json)
        {
            Table table = TableOf(session);
            if (table == null || table.Win <= 0)
            {
                return;
            }
            CS_SUBS_GAMBLE_SELECT request = Server.Private<CS_SUBS_GAMBLE_SELECT>(json);
            int card = random.Next(4) * 16 + 1 + random.Next(13);
            bool red = card / 16 == 1 || card / 16 == 3;
            long stake = table.Win;
            table.Win = red == request.IsBig ? stake * 2 : 0;
            Account account = session.Account;
            account.Coin += table.Win - stake;
            table.CardHistory.Add(card);
            account.RecordRound(GameId, table.RoomId.ToString(), stake, table.Win, "HR" + table.Periode);

            SC_SUBS_GAMBLE_SELECT reply = new SC_SUBS_GAMBLE_SELECT();
            reply.IsBig = request.IsBig;
            reply.GambleAmount = table.Win;
            reply.bet = stake;
            reply.curWin = table.Win;
            reply.gambolWin = table.Win - stake;
            reply.cardValue = card;
            reply.cardHistory = table.CardHistory.ToArray();
            reply.bPlayNext = table.Win > 0;
            reply.gambleButton = new[] { table.Win > 0 ? 1 : -1 };
            reply.logicSeq = ++table.LogicSeq;
            reply.allPacketJetton = account.Coin;
            session.SendGame(GameId, 13, reply);
        }

        /// <summary>
        /// Ends the hand: the win stays in the balance (17 keeps it, 14 leaves the gamble). A hand
        /// that waits for its draw has nothing to keep and is left as it is.
        /// </summary>
        private static void EndHand(Session session, int subcmd)
        {
            Table table = TableOf(session);
            if (table == null)
            {
                return;
            }
            if (!table.WaitsForDraw)
            {
                table.Win = 0;
                table.Cards = null;
            }
            session.SendGame(GameId, subcmd, new SC_SUBS_REFRESH_BALANCE { nowCoin = session.Account.Coin, allPacketJetton = session.Account.Coin, logicSeq = ++table.LogicSeq });
        }

        /// <summary>
        /// One entry of a hand's log, as the record page reads it: the cards as a comma list, the
        /// stake and the win in hundredths.
        /// </summary>
        private static string LogEntry(Account account, Table table, string type, int cardType)
        {
            JsonObject record = new JsonObject();
            record["periode"] = table.Periode.ToString();
            record["name"] = account.Name;
            record["type"] = type;
            record["bet"] = table.Bet * 100;
            record["winscore"] = table.Win * 100;
            record["endbalance"] = account.Coin;
            record["cardtype"] = cardType;
            record["savetime"] = DateTimeOffset.Now.ToUnixTimeSeconds();
            record["dealcardlist"] = string.Join(",", table.Cards);
            record["holdcardlist"] = string.Join(",", table.Cards);
            return record.ToJsonString();
        }

        /// <summary>
        /// The single-game messages of the room pages: a table's last ten hands (sub 15) and the log
        /// of one hand (sub 20), answered in the same envelope.
        /// </summary>
        private static void GlobalMessage(Session session, string json)
        {
            CS_CMD_SINGLG_GAME_GLOBAL_MSG request = JsonUtility.FromJson<CS_CMD_SINGLG_GAME_GLOBAL_MSG>(json);
            SC_CMD_SINGLG_GAME_GLOBAL_MSG reply = new SC_CMD_SINGLG_GAME_GLOBAL_MSG();
            reply.body = new SC_CMD_SINGLG_GAME_GLOBAL_MSG_body { gameId = GameId, subMsgId = request.body.subMsgId };
            if (request.body.subMsgId == 20)
            {
                CS_SUBS_QUERY_ROOM_GAME_LOG query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_GAME_LOG>(request.body.subMsg);
                List<string> log;
                logs.TryGetValue(query.periode, out log);
                string detail = "[" + string.Join(",", log ?? new List<string>()) + "]";
                reply.body.subMsg = JsonUtility.ToJson(new SC_SUBS_QUERY_ROOM_GAME_LOG { room_id = query.room_id, periode = query.periode, detail = detail });
            }
            else
            {
                CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(request.body.subMsg);
                List<HistoryDetail> list;
                histories.TryGetValue(query.roomId, out list);
                list = list ?? new List<HistoryDetail>();
                reply.body.subMsg = JsonUtility.ToJson(new SC_SUBS_QUERY_ROOM_HISTROY_DETAIL { roomId = query.roomId, histroyList = list.GetRange(Math.Max(0, list.Count - 10), Math.Min(10, list.Count)).ToArray() });
            }
            session.Send(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, reply);
        }

        /// <summary>
        /// The refresh button asks for the balance (18); the hand is left as it is.
        /// </summary>
        private static void RefreshBalance(Session session, string json)
        {
            Table table = TableOf(session);
            if (table != null)
            {
                session.SendGame(GameId, 18, new SC_SUBS_REFRESH_BALANCE { nowCoin = session.Account.Coin, allPacketJetton = session.Account.Coin, logicSeq = ++table.LogicSeq });
            }
        }

        private static void QueryJackpot(Session session, string json)
        {
            session.SendGame(GameId, 19, new SC_SUBS_QUERY_JACKPOT { onlineJackpotScore = LobbyHandlers.Jackpot });
        }

        /// <summary>
        /// The hand's type, 0 for none: 12 royal flush, 11 royal flush with the joker, 10 five of a
        /// kind, 9 straight flush, 8 four of a kind, 6 full house, 5 flush, 4 straight, 3 three of a
        /// kind, 2 two pair, 1 a pair of jacks or better. The joker stands for the card that makes
        /// the best hand.
        /// </summary>
        public static int Judge(int[] cards)
        {
            int best = 0;
            if (Array.IndexOf(cards, Joker) < 0)
            {
                return JudgePlain(cards, false);
            }
            int[] hand = (int[])cards.Clone();
            int at = Array.IndexOf(cards, Joker);
            for (int suit = 0; suit < 4; suit++)
            {
                for (int rank = 1; rank <= 13; rank++)
                {
                    hand[at] = suit * 16 + rank;
                    best = Math.Max(best, JudgePlain(hand, true));
                }
            }
            return best;
        }

        private static int JudgePlain(int[] cards, bool withJoker)
        {
            int[] counts = new int[14];
            bool flush = true;
            foreach (int card in cards)
            {
                counts[card % 16]++;
                flush &= card / 16 == cards[0] / 16;
            }
            List<int> groups = new List<int>();
            int pairRank = 0;
            for (int rank = 1; rank <= 13; rank++)
            {
                if (counts[rank] > 1)
                {
                    groups.Add(counts[rank]);
                    pairRank = rank;
                }
            }
            groups.Sort();
            bool royal = counts[1] == 1 && counts[10] == 1 && counts[11] == 1 && counts[12] == 1 && counts[13] == 1;
            bool straight = royal;
            for (int low = 1; low <= 9 && !straight; low++)
            {
                straight = counts[low] == 1 && counts[low + 1] == 1 && counts[low + 2] == 1 && counts[low + 3] == 1 && counts[low + 4] == 1;
            }
            if (groups.Count > 0 && groups[groups.Count - 1] == 5)
            {
                return 10;
            }
            if (flush && royal)
            {
                return withJoker ? 11 : 12;
            }
            if (flush && straight)
            {
                return 9;
            }
            if (groups.Count > 0 && groups[groups.Count - 1] == 4)
            {
                return 8;
            }
            if (groups.Count == 2 && groups[1] == 3)
            {
                return 6;
            }
            if (flush)
            {
                return 5;
            }
            if (straight)
            {
                return 4;
            }
            if (groups.Count > 0 && groups[groups.Count - 1] == 3)
            {
                return 3;
            }
            if (groups.Count == 2)
            {
                return 2;
            }
            if (groups.Count == 1 && (pairRank == 1 || pairRank >= 11))
            {
                return 1;
            }
            return 0;
        }
    }
}
