// The stand-in game server, not the real one: the number games (roulette 7, OGLOK 12, SICBO 13): their room lists, and the rounds, the bets and the draw of each.
using System;
using System.Collections.Generic;
using System.Threading;
using ClientProto;
using Obsato;
using RouletteProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// The number games' tables are RoomHandlers rooms the players enter without a seat. Each table
    /// runs rounds on its own while someone is in it: betting for BetSeconds, the draw, then the
    /// result. A bet stays the player's own (unconfirmed) until the confirm takes its stake from the
    /// balance; the result pays each confirmed bet its stake times the odds plus the stake back.
    /// </summary>
    public static class NumberGameHandlers
    {
        private const string RouletteId = "7";

        private const string SicboId = "13";

        private const string OglokId = "12";

        private const int BetSeconds = 10;

        private const int DealSeconds = 3;

        private const int ResultSeconds = 4;

        private const long BlindMin = 1000;

        private const long BlindMax = 50000;

        /// <summary>
        /// Each game's tables, by the room types its lobby card lists: roulette's 24, 36 and 50
        /// number tables (enTableType), SICBO's and OGLOK's one.
        /// </summary>
        private static readonly Dictionary<string, int[]> RoomTypes = new Dictionary<string, int[]>
        {
            { RouletteId, new[] { 2, 3, 4 } },
            { SicboId, new[] { 4 } },
            { OglokId, new[] { 5 } },
        };

        /// <summary>
        /// What SICBO pays to one, by its bet type: the odds UIGame13Root shows (its _localOdds).
        /// </summary>
        private static readonly float[] SicboOdds = { 1, 30, 180, 5, 1, 1, 10, 50, 30, 18, 12, 8, 6, 6, 6, 6, 8, 12, 18, 30, 50 };

        /// <summary>
        /// OGLOK draws three balls, each one of six symbols (the ball's config id, 0 to 5); a bet area
        /// is a symbol (its index), paid its odds once for each ball that shows it, as SICBO's face.
        /// </summary>
        private const int OglokSymbols = 6;

        /// <summary>
        /// What an OGLOK area pays to one for each ball showing its symbol; the table info gives it to
        /// the client, which shows it on the area.
        /// </summary>
        private const int OglokOdds = 1;

        /// <summary>
        /// OGLOK's tables: UIRoomOGLKPage has four table buttons.
        /// </summary>
        private const int OglokTables = 4;

        private static readonly Dictionary<Room, Table> tables = new Dictionary<Room, Table>();

        private static readonly Random random = new Random();

        private static Timer clock;

        /// <summary>
        /// The session whose room enter request is being answered, for the enter reply's own status.
        /// </summary>
        private static Session entering;

        /// <summary>
        /// Each player's settled number-game rounds, oldest first, for the history page and its
        /// detail (a round's id is its place here, from 1).
        /// </summary>
        private static readonly Dictionary<Account, List<Round>> rounds = new Dictionary<Account, List<Round>>();

        private class Round
        {
            public RoundRecord Record;

            public int RoomType;

            public int[] Ball;

            public HistoryBet[] Bets;
        }

        /// <summary>
        /// One table's round and the bets on it.
        /// </summary>
        private class Table
        {
            public Room Room;

            public GameState State = GameState.enGameState_noStart;

            /// <summary>
            /// When the current state ends.
            /// </summary>
            public DateTime Until;

            public int Round;

            /// <summary>
            /// The number drawn (roulette), the three dice (SICBO) or the three balls (OGLOK).
            /// </summary>
            public int[] Ball;

            public readonly List<int[]> Balls = new List<int[]>();

            /// <summary>
            /// The round whose draw is Balls' first.
            /// </summary>
            public int Drawn;

            public readonly Dictionary<Account, List<oneBet>> Unconfirmed = new Dictionary<Account, List<oneBet>>();

            public readonly Dictionary<Account, List<oneBet>> Confirmed = new Dictionary<Account, List<oneBet>>();

            /// <summary>
            /// Each player's confirmed bets of the last round they played, for the same-bet button.
            /// </summary>
            public readonly Dictionary<Account, List<oneBet>> Last = new Dictionary<Account, List<oneBet>>();

            public object LastResult;

            public bool IsSicbo
            {
                get { return Room.GameId == SicboId; }
            }

            public bool IsOglok
            {
                get { return Room.GameId == OglokId; }
            }

            public enTableType Type
            {
                get { return (enTableType)Room.RoomType; }
            }

            public string UniqueId
            {
                get { return Room.Id + "-" + Round; }
            }
        }

        public static void Register()
        {
            Server.Commands[CommandId.CMD_LEAVE_NUMBERGAME_LOBBY] = LeaveLobby;
            // The number games' own room lists; their tables are entered as the generic rooms are,
            // the enter reply naming the player who asked.
            Handler enter = Server.Commands[CommandId.CMD_ROOM_ENTER];
            foreach (string game in RoomTypes.Keys)
            {
                Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, game)] = QueryRoomList;
                Server.GameCommands[(CommandId.CMD_ROOM_ENTER, game)] = (session, json) =>
                {
                    entering = session;
                    enter(session, json);
                    entering = null;
                };
            }

            RoomHandlers.RoomPrivate[RouletteId] = RouletteRoomInfo;
            RoomHandlers.RoomPrivate[SicboId] = SicboRoomInfo;
            RoomHandlers.RoomPrivate[OglokId] = OglokRoomInfo;
            // The three games take the same bet messages (their protocols share the shapes).
            foreach (string game in new[] { RouletteId, SicboId, OglokId })
            {
                RoomHandlers.Left[game] = BackLobby;
                Server.GameMessages[(game, (int)MsgCode.CODE_BET)] = Bet;
                Server.GameMessages[(game, (int)MsgCode.CODE_BET_CONFIRM)] = Confirm;
                Server.GameMessages[(game, (int)MsgCode.CODE_BET_UNDO)] = Undo;
                Server.GameMessages[(game, (int)MsgCode.CODE_BET_CLEAR)] = Clear;
                Server.GameMessages[(game, (int)MsgCode.CODE_BET_SAME)] = Same;
                Server.GameMessages[(game, (int)MsgCode.CODE_BET_2X)] = Double;
                Server.GameMessages[(game, (int)MsgCode.CODE_QUERY_ROW_HISTORY)] = RowHistory;
                Server.GameMessages[(game, (int)MsgCode.CODE_QUERY_HISTORY_Detail)] = HistoryDetail;
            }
            Server.GameMessages[(SicboId, 16)] = DiceHistory;
            Server.GameMessages[(SicboId, 13)] = DiceRoad;
            Server.GameMessages[(OglokId, 13)] = BallHistory;

            clock = new Timer(_ => Tick(), null, 1000, 250);
        }

        // ---- rooms ----

        private static Table TableOf(Room room)
        {
            Table table;
            if (!tables.TryGetValue(room, out table))
            {
                table = new Table { Room = room };
                tables.Add(room, table);
            }
            return table;
        }

        /// <summary>
        /// Every table of the game (OGLOK's first OglokTables), with its stake range, its watchers and
        /// its last numbers.
        /// </summary>
        private static void QueryRoomList(Session session, string json)
        {
            string gameId = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json).body.gameid;
            List<RouletteProto.oneRoom> list = new List<RouletteProto.oneRoom>();
            foreach (int type in RoomTypes[gameId])
            {
                List<Room> rooms = RoomHandlers.RoomsOf(gameId, type);
                foreach (Room room in gameId == OglokId ? rooms.GetRange(0, OglokTables) : rooms)
                {
                    Table table = TableOf(room);
                    list.Add(new RouletteProto.oneRoom
                    {
                        roomId = int.Parse(room.Id),
                        roomType = type,
                        blindMin = BlindMin,
                        blindMax = BlindMax,
                        playerCount = room.Sessions.Count,
                        balls = table.Balls.Count > 0 ? table.Balls[0] : new int[0],
                    });
                }
            }
            RouletteProto.SC_SUBS_QUERY_ROOMLIST reply = new RouletteProto.SC_SUBS_QUERY_ROOMLIST();
            reply.roomList = list.ToArray();
            reply.willShowMessage = string.Empty;
            session.SendGame(gameId, 11, reply);
        }

        /// <summary>
        /// The number-game lobby is left as it is entered, without a room: always granted.
        /// </summary>
        private static void LeaveLobby(Session session, string json)
        {
            SC_SUBS_LEAVE_NUMBERGAME_LOBBY reply = new SC_SUBS_LEAVE_NUMBERGAME_LOBBY();
            reply.isOk = true;
            reply.inGameId = string.Empty;
            session.Send(CommandId.CMD_LEAVE_NUMBERGAME_LOBBY, reply);
        }

        /// <summary>
        /// The enter reply's room: the table's limits, odds and chips, and the round as it stands for
        /// the player coming in. A table no one was at opens its betting with this reply.
        /// </summary>
        private static string RouletteRoomInfo(Room room)
        {
            Table table = TableOf(room);
            if (table.State == GameState.enGameState_noStart)
            {
                OpenBetting(table);
            }
            PveRoomRouletteInfo info = new PveRoomRouletteInfo();
            info.blindMin = BlindMin;
            info.blindMax = BlindMax;
            info.blindShow = new[] { BlindMin, BlindMin * 5, BlindMin * 10, BlindMin * 20, BlindMin * 50, -1L };
            info.odds = new float[9];
            info.blindMinLists = new long[9];
            info.blindMaxLists = new long[9];
            for (int i = 0; i < 9; i++)
            {
                info.odds[i] = Odds(table.Type, (OddsType)i);
                info.blindMinLists[i] = BlindMin;
                info.blindMaxLists[i] = BlindMax;
            }
            info.gameStatus = Status(table);
            info.gameStatus.bigBallList = BallLists(table);
            info.gameStatus.lastResult = table.LastResult as SC_SUBS_GAME_RESULET;
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// SICBO's enter reply: its limits, chips and odds, and the round as it stands.
        /// </summary>
        private static string SicboRoomInfo(Room room)
        {
            Table table = TableOf(room);
            if (table.State == GameState.enGameState_noStart)
            {
                OpenBetting(table);
            }
            SICBOProto.PveRoomSICBOInfo info = new SICBOProto.PveRoomSICBOInfo();
            info.blindMin = (int)BlindMin;
            info.blindMax = (int)BlindMax;
            info.blindShow = new[] { (int)BlindMin, (int)BlindMin * 5, (int)BlindMin * 10, (int)BlindMin * 20, (int)BlindMin * 50, -1 };
            info.odds = SicboOdds;
            info.blindMinLists = new int[SicboOdds.Length];
            info.blindMaxLists = new int[SicboOdds.Length];
            for (int i = 0; i < SicboOdds.Length; i++)
            {
                info.blindMinLists[i] = (int)BlindMin;
                info.blindMaxLists[i] = (int)BlindMax;
            }
            // The same status, in SICBO's own classes (the JSON is alike).
            info.gameStatus = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_STATUS>(JsonUtility.ToJson(Status(table)));
            info.gameStatus.lastResult = table.LastResult as SICBOProto.SC_SUBS_GAME_RESULET;
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// OGLOK's enter reply: its limits, chips, each area's odds, and the round as it stands.
        /// </summary>
        private static string OglokRoomInfo(Room room)
        {
            Table table = TableOf(room);
            if (table.State == GameState.enGameState_noStart)
            {
                OpenBetting(table);
            }
            OGLOKProto.PveRoomOGLOKInfo info = new OGLOKProto.PveRoomOGLOKInfo();
            info.blindMin = BlindMin;
            info.blindMax = BlindMax;
            info.blindShow = new[] { BlindMin, BlindMin * 5, BlindMin * 10, BlindMin * 20, BlindMin * 50, -1L };
            info.odds = new int[OglokSymbols];
            info.blindMinLists = new long[OglokSymbols];
            info.blindMaxLists = new long[OglokSymbols];
            for (int i = 0; i < OglokSymbols; i++)
            {
                info.odds[i] = OglokOdds;
                info.blindMinLists[i] = BlindMin;
                info.blindMaxLists[i] = BlindMax;
            }
            info.gameStatus = Status(table);
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// The round as it stands for the player entering: its state and time left, and the bets.
        /// </summary>
        private static SC_SUBS_GAME_STATUS Status(Table table)
        {
            SC_SUBS_GAME_STATUS status = new SC_SUBS_GAME_STATUS();
            status.gameStatus = table.State;
            status.gameUniqueId = table.UniqueId;
            status.logicSeq = table.Room.LogicSeq;
            status.curOpAllSce = (table.State == GameState.enGameState_bet ? BetSeconds : table.State == GameState.enGameState_dealing ? DealSeconds : ResultSeconds) * 1000;
            status.curOpRemainSec = Math.Max(0, (int)(table.Until - DateTime.Now).TotalMilliseconds);
            status.vedioAddress = string.Empty;
            Account account = entering.Account;
            status.nowPlayer = new ChairStatus
            {
                playerid = account.Id,
                playerNickName = account.Name,
                jetton = account.Coin,
                notSureBetList = BetsOf(table.Unconfirmed, account).ToArray(),
                confirmBetLists = BetsOf(table.Confirmed, account).ToArray(),
            };
            status.allConfirmBetLists = AllConfirmed(table);
            return status;
        }

        // ---- the rounds ----

        private static void Tick()
        {
            lock (Server.Lock)
            {
                foreach (Table table in new List<Table>(tables.Values))
                {
                    if (table.State == GameState.enGameState_noStart || DateTime.Now < table.Until)
                    {
                        continue;
                    }
                    switch (table.State)
                    {
                        case GameState.enGameState_bet:
                            Deal(table);
                            break;
                        case GameState.enGameState_dealing:
                            Draw(table);
                            break;
                        case GameState.enGameState_result:
                            if (table.Room.Sessions.Count > 0)
                            {
                                StartRound(table);
                            }
                            else
                            {
                                table.State = GameState.enGameState_noStart;
                            }
                            break;
                    }
                }
            }
        }

        private static void OpenBetting(Table table)
        {
            table.Round++;
            table.State = GameState.enGameState_bet;
            table.Until = DateTime.Now.AddSeconds(BetSeconds);
            table.Unconfirmed.Clear();
            table.Confirmed.Clear();
        }

        private static void StartRound(Table table)
        {
            OpenBetting(table);
            SC_SUBS_GAME_START start = new SC_SUBS_GAME_START();
            start.logicSeq = ++table.Room.LogicSeq;
            start.gameUniqueId = table.UniqueId;
            start.waitTime = BetSeconds * 1000;
            start.vedioAddress = string.Empty;
            table.Room.SendGame(8, start);
        }

        /// <summary>
        /// Betting closes: bets never confirmed are dropped, and the ball is on its way.
        /// </summary>
        private static void Deal(Table table)
        {
            table.State = GameState.enGameState_dealing;
            table.Until = DateTime.Now.AddSeconds(DealSeconds);
            table.Unconfirmed.Clear();
            SC_SUBS_GAME_DEALING dealing = new SC_SUBS_GAME_DEALING();
            dealing.logicSeq = ++table.Room.LogicSeq;
            dealing.gameStatus = GameState.enGameState_dealing;
            dealing.gameUniqueId = table.UniqueId;
            table.Room.SendGame(10, dealing);
        }

        /// <summary>
        /// Draws the number, pays each player's confirmed bets and tells each one its result.
        /// </summary>
        private static void Draw(Table table)
        {
            Room room = table.Room;
            table.State = GameState.enGameState_result;
            table.Until = DateTime.Now.AddSeconds(ResultSeconds);
            if (table.IsSicbo)
            {
                table.Ball = new[] { random.Next(1, 7), random.Next(1, 7), random.Next(1, 7) };
            }
            else if (table.IsOglok)
            {
                table.Ball = new[] { random.Next(OglokSymbols), random.Next(OglokSymbols), random.Next(OglokSymbols) };
            }
            else
            {
                table.Ball = new[] { random.Next(1, UIGame7Config.GetMaxIndex(table.Type) + 1) };
            }
            table.Balls.Insert(0, table.Ball);
            table.Drawn = table.Round;
            if (table.Balls.Count > 20)
            {
                table.Balls.RemoveAt(table.Balls.Count - 1);
            }
            Dictionary<Account, Session> players = new Dictionary<Account, Session>();
            foreach (Account account in table.Confirmed.Keys)
            {
                players[account] = null;
            }
            foreach (Session session in room.Sessions)
            {
                players[session.Account] = session;
            }
            foreach (KeyValuePair<Account, Session> player in players)
            {
                Account account = player.Key;
                List<oneBet> bets;
                table.Confirmed.TryGetValue(account, out bets);
                bets = bets ?? new List<oneBet>();
                long stake = 0;
                long paid = 0;
                List<winBetInfo> wins = new List<winBetInfo>();
                List<HistoryBet> history = new List<HistoryBet>();
                long now = DateTimeOffset.Now.ToUnixTimeMilliseconds();
                foreach (oneBet bet in bets)
                {
                    stake += bet.betCount;
                    int times = table.IsSicbo ? SicboWins(bet.betType, bet.betStart, table.Ball) : table.IsOglok ? Array.FindAll(table.Ball, ball => ball == bet.betStart).Length : Wins(table.Type, (OddsType)bet.betType, bet.betStart, table.Ball[0]) ? 1 : 0;
                    float odds = table.IsSicbo ? SicboOdds[bet.betType] : table.IsOglok ? OglokOdds : Odds(table.Type, (OddsType)bet.betType);
                    long win = times > 0 ? bet.betCount + (long)(bet.betCount * odds * times) : 0;
                    if (times > 0)
                    {
                        paid += win;
                        wins.Add(new winBetInfo { betType = (OddsType)bet.betType, winJetton = win });
                    }
                    history.Add(new HistoryBet { bet = bet, odds = (int)odds, win = win, time = now, winTime = now });
                }
                // The stakes left the balance at the confirm; the result shows the balance before
                // the wins, and the client adds them.
                SC_SUBS_GAME_RESULET result = new SC_SUBS_GAME_RESULET();
                result.logicSeq = room.LogicSeq + 1;
                result.ball = table.Ball[0];
                result.winBet = wins.ToArray();
                result.bigBallList = BallLists(table);
                result.nowPlayer = new CmpPlayer
                {
                    playerid = account.Id,
                    nickName = account.Name,
                    bet = stake,
                    confirmBet = stake,
                    winLose = paid - stake,
                    totalJetton = account.Coin,
                };
                account.Coin += paid;
                if (stake > 0)
                {
                    table.Last[account] = bets;
                    account.RecordRound(room.GameId, room.Id, stake, paid);
                    if (!rounds.ContainsKey(account))
                    {
                        rounds.Add(account, new List<Round>());
                    }
                    rounds[account].Add(new Round { Record = account.Rounds[account.Rounds.Count - 1], RoomType = room.RoomType, Ball = table.Ball, Bets = history.ToArray() });
                }
                // SICBO's result is the same with its three dice, OGLOK's with its three balls.
                object sent = result;
                if (table.IsSicbo)
                {
                    SICBOProto.SC_SUBS_GAME_RESULET dice = JsonUtility.FromJson<SICBOProto.SC_SUBS_GAME_RESULET>(JsonUtility.ToJson(result));
                    dice.ball = table.Ball;
                    sent = dice;
                }
                else if (table.IsOglok)
                {
                    OGLOKProto.SC_SUBS_GAME_RESULET balls = JsonUtility.FromJson<OGLOKProto.SC_SUBS_GAME_RESULET>(JsonUtility.ToJson(result));
                    balls.ball = table.Ball;
                    sent = balls;
                }
                table.LastResult = sent;
                if (player.Value != null)
                {
                    player.Value.SendGame(room.GameId, 7, sent);
                }
            }
            room.LogicSeq++;
        }

        // ---- the bets ----

        /// <summary>
        /// The table the player is in, while its betting is open; otherwise the player is told why not.
        /// </summary>
        private static Table Betting(Session session)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            Table table = room == null ? null : TableOf(room);
            if (table == null || table.State != GameState.enGameState_bet)
            {
                if (room != null)
                {
                    BetError(session, room, "Betting is closed");
                }
                return null;
            }
            return table;
        }

        /// <summary>
        /// Tells the player why a bet was not taken (roulette's and OGLOK's sub-command 16, SICBO's 17).
        /// </summary>
        private static void BetError(Session session, Room room, string message)
        {
            session.SendGame(room.GameId, room.GameId == SicboId ? 17 : 16, new SC_SUBS_BET_ERROR { logicSeq = room.LogicSeq, errorMsg = message });
        }

        private static List<oneBet> BetsOf(Dictionary<Account, List<oneBet>> bets, Account account)
        {
            List<oneBet> list;
            if (!bets.TryGetValue(account, out list))
            {
                list = new List<oneBet>();
                bets.Add(account, list);
            }
            return list;
        }

        private static long Sum(List<oneBet> bets)
        {
            long sum = 0;
            foreach (oneBet bet in bets)
            {
                sum += bet.betCount;
            }
            return sum;
        }

        /// <summary>
        /// A bet is the player's until confirmed; one the balance can't cover, or off the table's
        /// limits, is refused.
        /// </summary>
        private static void Bet(Session session, string json)
        {
            Table table = Betting(session);
            if (table == null)
            {
                return;
            }
            CS_SUBS_SEND_BET request = JsonUtility.FromJson<CS_SUBS_SEND_BET>(Private(json));
            Account account = session.Account;
            List<oneBet> bets = BetsOf(table.Unconfirmed, account);
            bool known = table.IsSicbo ? (int)request.betType >= 0 && (int)request.betType < SicboOdds.Length : table.IsOglok ? request.betStart >= 0 && request.betStart < OglokSymbols : Odds(table.Type, request.betType) > 0;
            if (request.betCount <= 0 || !known || Sum(bets) + request.betCount > account.Coin)
            {
                BetError(session, table.Room, "Bet refused");
                return;
            }
            oneBet bet = new oneBet { betType = (int)request.betType, betStart = request.betStart, betCount = request.betCount };
            bets.Add(bet);
            table.Room.SendGame(1, new SC_SUBS_SEND_BET { logicSeq = ++table.Room.LogicSeq, playerid = account.Id, bet = bet, totalJetton = account.Coin });
        }

        /// <summary>
        /// The unconfirmed bets become the player's confirmed ones and their stake leaves the balance.
        /// </summary>
        private static void Confirm(Session session, string json)
        {
            Table table = Betting(session);
            if (table == null)
            {
                return;
            }
            Account account = session.Account;
            List<oneBet> bets = BetsOf(table.Unconfirmed, account);
            long stake = Sum(bets);
            if (bets.Count == 0 || stake > account.Coin)
            {
                BetError(session, table.Room, "Nothing to confirm");
                return;
            }
            account.Coin -= stake;
            BetsOf(table.Confirmed, account).AddRange(bets);
            table.Unconfirmed.Remove(account);
            table.Room.SendGame(2, new SC_SUBS_SEND_BET_CONFIRM { logicSeq = ++table.Room.LogicSeq, playerid = account.Id, betConfirm = bets.ToArray() });
        }

        private static void Undo(Session session, string json)
        {
            Table table = Betting(session);
            if (table == null)
            {
                return;
            }
            List<oneBet> bets = BetsOf(table.Unconfirmed, session.Account);
            if (bets.Count > 0)
            {
                bets.RemoveAt(bets.Count - 1);
            }
            table.Room.SendGame(3, new SC_SUBS_SEND_BET_UNDO { logicSeq = ++table.Room.LogicSeq, playerid = session.Account.Id, newBetLists = bets.ToArray() });
        }

        private static void Clear(Session session, string json)
        {
            Table table = Betting(session);
            if (table == null)
            {
                return;
            }
            table.Unconfirmed.Remove(session.Account);
            table.Room.SendGame(4, new SC_SUBS_SEND_BET_CLEAR { logicSeq = ++table.Room.LogicSeq, playerid = session.Account.Id });
        }

        /// <summary>
        /// The bets of the player's last round, again, in place of the unconfirmed ones.
        /// </summary>
        private static void Same(Session session, string json)
        {
            Table table = Betting(session);
            if (table == null)
            {
                return;
            }
            Account account = session.Account;
            List<oneBet> last;
            table.Last.TryGetValue(account, out last);
            List<oneBet> bets = new List<oneBet>();
            foreach (oneBet bet in last ?? new List<oneBet>())
            {
                bets.Add(new oneBet { betType = bet.betType, betStart = bet.betStart, betCount = bet.betCount });
            }
            string error = Sum(bets) > account.Coin ? "Not enough chips" : string.Empty;
            if (error.Length == 0)
            {
                table.Unconfirmed[account] = bets;
            }
            table.Room.SendGame(5, new SC_SUBS_SEND_SAME_GAME { logicSeq = ++table.Room.LogicSeq, playerid = account.Id, newBetLists = error.Length == 0 ? bets.ToArray() : new oneBet[0], errorMsg = error });
        }

        private static void Double(Session session, string json)
        {
            Table table = Betting(session);
            if (table == null)
            {
                return;
            }
            Account account = session.Account;
            List<oneBet> bets = BetsOf(table.Unconfirmed, account);
            string error = Sum(bets) * 2 > account.Coin ? "Not enough chips" : string.Empty;
            if (error.Length == 0)
            {
                foreach (oneBet bet in bets)
                {
                    bet.betCount *= 2;
                }
            }
            table.Room.SendGame(6, new SC_SUBS_SEND_BET_2X { logicSeq = ++table.Room.LogicSeq, playerid = account.Id, newBetLists = error.Length == 0 ? bets.ToArray() : new oneBet[0], errorMsg = error });
        }

        /// <summary>
        /// The player's settled rounds of the table's game, oldest first (the client writes them from
        /// the last): each round's bets as a BET row (the stake taken, the balance after it) and its
        /// pay as a WIN row (the draw's pay, the balance after it), both opening the round's detail.
        /// </summary>
        private static void RowHistory(Session session, string json)
        {
            Account account = session.Account;
            Room room = RoomHandlers.RoomOf(account);
            if (room == null)
            {
                return;
            }
            List<GameHistory> rows = new List<GameHistory>();
            List<Round> played;
            rounds.TryGetValue(account, out played);
            played = played ?? new List<Round>();
            for (int i = 0; i < played.Count; i++)
            {
                RoundRecord round = played[i].Record;
                if (round.GameId == room.GameId)
                {
                    rows.Add(new GameHistory
                    {
                        gameId = round.GameId,
                        periode = i + 1,
                        type = UIGame7Config.HISTORY_SPECIAL_TYEP_BET,
                        amount = -round.Bet,
                        finalJetton = round.CoinAfter - round.Win,
                        roomType = played[i].RoomType,
                        historyUniqueId = i + 1,
                    });
                    rows.Add(new GameHistory
                    {
                        gameId = round.GameId,
                        periode = i + 1,
                        type = UIGame7Config.HISTORY_SPECIAL_TYEP_WIN,
                        amount = round.Win,
                        finalJetton = round.CoinAfter,
                        roomType = played[i].RoomType,
                        historyUniqueId = i + 1,
                    });
                }
            }
            session.SendGame(room.GameId, 14, new SC_SUBS_QUERY_ROW_HISTORY { his = rows.ToArray() });
        }

        /// <summary>
        /// One round of the history page: what was drawn and each bet with its odds and win.
        /// </summary>
        private static void HistoryDetail(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            CS_SUBS_QUERY_HISTORY_DETAIL request = JsonUtility.FromJson<CS_SUBS_QUERY_HISTORY_DETAIL>(Private(json));
            List<Round> played;
            rounds.TryGetValue(session.Account, out played);
            if (room == null || played == null || request.historyUniqueId < 1 || request.historyUniqueId > played.Count)
            {
                return;
            }
            Round round = played[request.historyUniqueId - 1];
            session.SendGame(room.GameId, 15, new SC_SUBS_QUERY_HISTORY_Detail { gameId = round.Record.GameId, ball = round.Ball, betLists = round.Bets });
        }

        /// <summary>
        /// The dice of the table's last rounds, newest first.
        /// </summary>
        private static void DiceHistory(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room == null)
            {
                return;
            }
            Table table = TableOf(room);
            List<SICBOProto.BallGameHistory> his = new List<SICBOProto.BallGameHistory>();
            for (int i = 0; i < table.Balls.Count; i++)
            {
                his.Add(new SICBOProto.BallGameHistory { periode = table.Drawn - i, roomType = (RoomType)room.RoomType, ball = table.Balls[i] });
            }
            session.SendGame(room.GameId, 16, new SICBOProto.SC_SUBS_QUERY_BALL_HISTORY { his = his.ToArray() });
        }

        /// <summary>
        /// SICBO's record: the totals of the table's last rounds, oldest first, and the two roads
        /// UIGame13DataRecord draws cell by cell, odd/even and big (11 and up)/small.
        /// </summary>
        private static void DiceRoad(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room == null)
            {
                return;
            }
            List<int> sums = new List<int>();
            foreach (int[] dice in TableOf(room).Balls)
            {
                sums.Insert(0, dice[0] + dice[1] + dice[2]);
            }
            SICBOProto.historyBallLists lists = new SICBOProto.historyBallLists
            {
                balls = sums.ToArray(),
                evenLists = Road(sums, sum => sum % 2 == 0),
                bigLists = Road(sums, sum => sum >= 11),
            };
            session.SendGame(room.GameId, 13, new SICBOProto.SC_SUBS_QUERY_HISTORY { bigBallList = lists });
        }

        /// <summary>
        /// A road of six rows by sixteen columns, as the client lays one (UIGame13DataRecord.BC): a run
        /// of the same side goes down its column, and right along its row once at the bottom or above a
        /// taken cell; the other side starts the next column at the top. Past the last column the road
        /// starts again from the first.
        /// </summary>
        private static SICBOProto.historyBall[] Road(List<int> sums, Func<int, bool> side)
        {
            List<SICBOProto.historyBall> road = new List<SICBOProto.historyBall>();
            SICBOProto.historyBall first = null;
            SICBOProto.historyBall last = null;
            bool turned = false;
            foreach (int sum in sums)
            {
                SICBOProto.historyBall ball = new SICBOProto.historyBall { ball = sum };
                if (last != null && side(sum) == side(last.ball))
                {
                    turned = turned || last.row == 5 || road.Exists(b => b.row == last.row + 1 && b.column == last.column);
                    ball.row = turned ? last.row : last.row + 1;
                    ball.column = turned ? last.column + 1 : last.column;
                }
                else
                {
                    ball.column = last == null ? 0 : (first.row == last.row ? last.column : first.column) + 1;
                    first = ball;
                    turned = false;
                }
                if (ball.column > 15)
                {
                    road.Clear();
                    ball.row = 0;
                    ball.column = 0;
                    first = ball;
                    turned = false;
                }
                road.Add(ball);
                last = ball;
            }
            return road.ToArray();
        }

        /// <summary>
        /// OGLOK's history: the balls of the table's last rounds, oldest first, and for each area the
        /// percentage of those rounds whose balls showed its symbol.
        /// </summary>
        private static void BallHistory(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room == null)
            {
                return;
            }
            Table table = TableOf(room);
            List<OGLOKProto.oneBallList> rows = new List<OGLOKProto.oneBallList>();
            float[] percent = new float[OglokSymbols];
            for (int i = table.Balls.Count - 1; i >= 0; i--)
            {
                rows.Add(new OGLOKProto.oneBallList { ball = table.Balls[i] });
                for (int symbol = 0; symbol < OglokSymbols; symbol++)
                {
                    percent[symbol] += Array.IndexOf(table.Balls[i], symbol) >= 0 ? 1 : 0;
                }
            }
            for (int symbol = 0; symbol < OglokSymbols; symbol++)
            {
                percent[symbol] = rows.Count == 0 ? 0 : (float)Math.Round(percent[symbol] * 100 / rows.Count);
            }
            session.SendGame(room.GameId, 13, new OGLOKProto.SC_SUBS_QUERY_BALL_LIST { ballList = rows.ToArray(), winPercent = percent });
        }

        /// <summary>
        /// The player left the table (back to the lobby): the table tells the client, with the balance.
        /// </summary>
        private static void BackLobby(Session session, Room room)
        {
            TableOf(room).Unconfirmed.Remove(session.Account);
            if (!Session.Open.Contains(session))
            {
                return;
            }
            session.SendGame(room.GameId, 12, new SC_SUBS_ROOM_BACKLOBBY { result = true, levelPlayerId = session.Account.Id, jetton = session.Account.Coin, reason = string.Empty });
        }

        private static string Private(string json)
        {
            return JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json).body.privatedata;
        }

        // ---- the table's numbers, by the client's own table layout (UIGame7Config) ----

        /// <summary>
        /// The trend boards: the recent numbers, newest first.
        /// </summary>
        private static historyBallLists BallLists(Table table)
        {
            List<int> balls = new List<int>();
            foreach (int[] ball in table.Balls)
            {
                balls.Add(ball[0]);
            }
            return new historyBallLists { balls = balls.ToArray(), evenLists = new historyBall[0], bigLists = new historyBall[0] };
        }

        /// <summary>
        /// Which group of a bet type a number falls in (its colour, half, parity, column, dozen or
        /// head, as the table's bet cells group them), or null when the table has no such cell.
        /// </summary>
        private static string Group(enTableType type, OddsType bet, int number)
        {
            if (type == enTableType.T50 && number == 50)
            {
                number = 0;
            }
            bool small = number <= UIGame7Config.GetTableMidNum(type);
            switch (bet)
            {
                case OddsType.enOdds_straightSingle:
                    return number.ToString();
                case OddsType.enOdds_redBlack:
                    return type == enTableType.T50 ? null : UIGame7Config.GetNumberColor(type, number).ToString();
                case OddsType.enOdds_smallBig:
                    return small.ToString();
                case OddsType.enOdds_evenOdd:
                    return (number % 2).ToString();
                case OddsType.enOdds_2to1:
                    return type == enTableType.T50 ? null : UIGame7Config.Get2To1Index(type, number).ToString();
                case OddsType.enOdds_dozen:
                    return type != enTableType.T36 ? null : UIGame7Config.GetDozenOrHeadIndex(type, number).ToString();
                case OddsType.enOdds_head:
                    return type != enTableType.T50 ? null : UIGame7Config.GetDozenOrHeadIndex(type, number).ToString();
                case OddsType.enOdds_bigEvenOdd:
                    return type == enTableType.T36 || small ? null : (number % 2).ToString();
                case OddsType.enOdds_smallEvenOdd:
                    return type == enTableType.T36 || !small ? null : (number % 2).ToString();
            }
            return null;
        }

        private static bool Wins(enTableType type, OddsType bet, int start, int ball)
        {
            string group = Group(type, bet, start);
            return group != null && group == Group(type, bet, ball);
        }

        /// <summary>
        /// What a bet type pays to one: the table's numbers over the numbers its cell covers, less
        /// the stake (a straight bet on the 36 table pays 35, a colour 1); 0 where the table has no
        /// such cell.
        /// </summary>
        private static float Odds(enTableType type, OddsType bet)
        {
            int count = UIGame7Config.GetBetNumber(type);
            for (int start = 1; start <= count; start++)
            {
                int covered = 0;
                for (int number = 1; number <= count; number++)
                {
                    if (Wins(type, bet, start, number))
                    {
                        covered++;
                    }
                }
                if (covered > 0)
                {
                    return (float)count / covered - 1f;
                }
            }
            return 0f;
        }

        // ---- SICBO's dice, by the table's bet cells (UIGame13Root.GetWinBetIndexes) ----

        /// <summary>
        /// How many times a SICBO bet wins with the three dice: a single face once per die showing
        /// it, every other cell once or not. A triple loses big, small, odd, even and the totals.
        /// </summary>
        private static int SicboWins(int type, int start, int[] dice)
        {
            int sum = dice[0] + dice[1] + dice[2];
            bool triple = dice[0] == dice[1] && dice[1] == dice[2];
            int faces = 0;
            foreach (int die in dice)
            {
                faces += die == start ? 1 : 0;
            }
            switch ((SICBOProto.OddsType)type)
            {
                case SICBOProto.OddsType.enOdds_1In6:
                    return faces;
                case SICBOProto.OddsType.enOdds_3sameIn1:
                    return triple ? 1 : 0;
                case SICBOProto.OddsType.enOdds_3sameIn6:
                    return faces == 3 ? 1 : 0;
                case SICBOProto.OddsType.enOdds_2sameIn6:
                    return faces >= 2 ? 1 : 0;
                case SICBOProto.OddsType.enOdds_2In15:
                    int low = start / 10;
                    int high = start % 10;
                    return Array.IndexOf(dice, low) >= 0 && Array.IndexOf(dice, high) >= 0 ? 1 : 0;
                case SICBOProto.OddsType.enOdds_BigSmall:
                    return !triple && (start == 4 ? sum <= 10 : sum >= 11) ? 1 : 0;
                case SICBOProto.OddsType.enOdds_OddEven:
                    return !triple && sum % 2 == start % 2 ? 1 : 0;
            }
            // Types 7 to 20 are the totals 4 to 17.
            return !triple && sum == start ? 1 : 0;
        }

        /// <summary>
        /// Every player's confirmed bets on the table.
        /// </summary>
        private static oneBet[] AllConfirmed(Table table)
        {
            List<oneBet> all = new List<oneBet>();
            foreach (List<oneBet> bets in table.Confirmed.Values)
            {
                all.AddRange(bets);
            }
            return all.ToArray();
        }
    }
}
