// The stand-in game server, not the real one: the four bandar games (Bandar DaDu 8, Bandar Q 9, ADU Q 10, Sakong 11): their room lists, a banker's round at each table, Bandar Q's and ADU Q's cards shown, and their histories.
using System;
using System.Collections.Generic;
using System.Threading;
using ClientProto;
using DaduProto;
using FixRoomTexasInfo = DaduProto.FixRoomTexasInfo;
using CS_SUBS_ADD_CHIPS = DaduProto.CS_SUBS_ADD_CHIPS;
using SC_SUBS_ADD_CHIPS = DaduProto.SC_SUBS_ADD_CHIPS;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// The four games share one shape. Their room pages list ids of two letters and four digits:
    /// "A" for an odd number, "B" for an even one, then the game's letter (the rooms are the room
    /// layer's, tier * 100 + n, under that name). At each table a stand-in is the banker; a round
    /// starts a moment after a player sits (7), takes each seated player's stake (2) and added chips (11), then stops the betting
    /// (9), deals (10), sends the hands (1) and the result (6): each stake against the banker's
    /// hand, the higher point winning the stake and a tie going to the banker. The chips won or
    /// lost move the player's table chips and balance together. The next round starts a few
    /// seconds later while a player is seated. The four games' messages carry the same keys,
    /// DaduProto's the widest, so all four are written with DaduProto's classes.
    /// </summary>
    public static class BandarHandlers
    {
        private class Game
        {
            public string Letter;

            public int Chairs;

            /// <summary>
            /// Deals one hand; Point gives its point.
            /// </summary>
            public Func<int[]> Deal;

            public Func<int[], int> Point;
        }

        /// <summary>
        /// One table's round: the banker's chair, each chair's stake (0 = none) and hand.
        /// </summary>
        private class Round
        {
            public int UniqueId;

            public int Banker = -1;

            public bool Betting;

            /// <summary>
            /// True from the stop of the betting to the result.
            /// </summary>
            public bool Dealing;

            public long[] Bets;

            public int[][] Hands;

            public Timer Timer;

            /// <summary>
            /// Who asked to repeat the last stake each round (3), to go back to the lobby (4) or to
            /// stand up (5), by the sub-command; the last two are done once the player's round ends.
            /// </summary>
            public readonly Dictionary<int, HashSet<Account>> Wills = new Dictionary<int, HashSet<Account>> { { 3, new HashSet<Account>() }, { 4, new HashSet<Account>() }, { 5, new HashSet<Account>() } };

            public readonly Dictionary<Account, long> LastBets = new Dictionary<Account, long>();

            public readonly List<HistoryEntry> ShortHistory = new List<HistoryEntry>();
        }

        private const int BetMilliseconds = 9000;

        private const int DealMilliseconds = 3000;

        /// <summary>
        /// Bandar Q's and ADU Q's dealing: the players look at their cards, and may show them,
        /// before the client turns them itself (about eight seconds).
        /// </summary>
        private const int RevealMilliseconds = 8000;

        private const int NextRoundMilliseconds = 8000;

        private const int SeatedMilliseconds = 2000;

        private static readonly Random random = new Random();

        private static readonly Dictionary<string, Game> games = new Dictionary<string, Game>
        {
            // Two dice; the point is the last digit of their sum, a double six above all, as the
            // seats show them.
            { "8", new Game { Letter = "D", Chairs = 8, Deal = () => new[] { random.Next(1, 7), random.Next(1, 7) }, Point = hand => hand[0] == 6 && hand[1] == 6 ? 10 : (hand[0] + hand[1]) % 10 } },
            // Two dominoes, each written as its two halves' pips (tens and units); the point is all
            // the pips modulo 10.
            { "9", new Game { Letter = "Q", Chairs = 9, Deal = () => Draw(Dominoes(), 2), Point = Pips } },
            { "10", new Game { Letter = "A", Chairs = 9, Deal = () => Draw(Dominoes(), 2), Point = Pips } },
            // Three cards of 52, suit * 16 + rank; pictures count 10, the point is the sum modulo 10.
            { "11", new Game { Letter = "S", Chairs = 6, Deal = () => Draw(Cards(), 3), Point = CardPoint } },
        };

        private static readonly Dictionary<Room, Round> rounds = new Dictionary<Room, Round>();

        private static int uniqueIds = 1000;

        private static Handler roomList;

        private static Handler roomPlayerCount;

        private static Handler enter;

        public static void Register()
        {
            foreach (KeyValuePair<string, Game> game in games)
            {
                RoomHandlers.ChairCount[game.Key] = game.Value.Chairs;
                RoomHandlers.TakeInToBalance.Add(game.Key);
                RoomHandlers.RoomPrivate[game.Key] = RoomPrivate;
                RoomHandlers.Seated[game.Key] = Seated;
                Server.GameMessages[(game.Key, 2)] = Bet;
                Server.GameMessages[(game.Key, 11)] = AddChips;
                Server.GameMessages[(game.Key, 3)] = Will;
                Server.GameMessages[(game.Key, 4)] = Will;
                Server.GameMessages[(game.Key, 5)] = Will;
            }
            Server.GameMessages[("9", 13)] = ShowCard;
            Server.GameMessages[("10", 13)] = ShowCard;
            roomList = Server.Commands[CommandId.CMD_QUERY_ROOMLIST];
            roomPlayerCount = Server.Commands[CommandId.CMD_QUERY_ROOMPLAYERCOUNT];
            enter = Server.Commands[CommandId.CMD_ROOM_ENTER];
            Server.Commands[CommandId.CMD_QUERY_ROOMLIST] = QueryRoomList;
            Server.Commands[CommandId.CMD_QUERY_ROOMPLAYERCOUNT] = QueryRoomPlayerCount;
            Server.Commands[CommandId.CMD_ROOM_ENTER] = Enter;
            Server.Commands[CommandId.CMD_QUERY_GAMEHISTORY_BandarQ] = LobbyHandlers.QueryGameHistory;
            Server.Commands[CommandId.CMD_QUERY_GAMEHISTORY_ADUQ] = LobbyHandlers.QueryGameHistory;
            Server.Commands[CommandId.CMD_QUERY_GAMEHISTORY_SAKONG] = LobbyHandlers.QueryGameHistory;
        }

        private static int[] Dominoes()
        {
            List<int> set = new List<int>();
            for (int up = 0; up <= 6; up++)
            {
                for (int down = up; down <= 6; down++)
                {
                    set.Add(up * 10 + down);
                }
            }
            return set.ToArray();
        }

        private static int[] Cards()
        {
            int[] deck = new int[52];
            for (int i = 0; i < 52; i++)
            {
                deck[i] = i / 13 * 16 + i % 13 + 1;
            }
            return deck;
        }

        /// <summary>
        /// count different pieces of the set, at random.
        /// </summary>
        private static int[] Draw(int[] set, int count)
        {
            int[] hand = new int[count];
            for (int i = 0; i < count; i++)
            {
                int pick = random.Next(i, set.Length);
                hand[i] = set[pick];
                set[pick] = set[i];
            }
            return hand;
        }

        private static int Pips(int[] hand)
        {
            int sum = 0;
            foreach (int domino in hand)
            {
                sum += domino / 10 + domino % 10;
            }
            return sum % 10;
        }

        private static int CardPoint(int[] hand)
        {
            int sum = 0;
            foreach (int card in hand)
            {
                sum += Math.Min(card % 16, 10);
            }
            return sum % 10;
        }

        /// <summary>
        /// The name the room pages show for a room of the room layer: "AD0201", "BD0202", ...
        /// </summary>
        private static string Listed(Room room)
        {
            int number = int.Parse(room.Id);
            return (number % 2 == 0 ? "B" : "A") + games[room.GameId].Letter + number.ToString("D4");
        }

        /// <summary>
        /// The first query of a room page asks for tier -8 (its tab -10); it gets the first tier,
        /// whose number the page then shows.
        /// </summary>
        private static int Tier(int roomType)
        {
            return roomType < 2 ? 2 : roomType;
        }

        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            if (!games.ContainsKey(request.body.gameid))
            {
                roomList(session, json);
                return;
            }
            int tier = Tier(request.body.roomtype);
            List<Room> list = RoomHandlers.RoomsOf(request.body.gameid, tier);
            string ids = string.Join(",", list.ConvertAll(Listed));
            SC_CMD_QUERY_ROOMLIST reply = RoomHandlers.RoomListReply(session, request.body.gameid, tier, list, ids, Listed(list[0]));
            session.Send(CommandId.CMD_QUERY_ROOMLIST, reply);
        }

        private static void QueryRoomPlayerCount(Session session, string json)
        {
            CS_CMD_QUERY_ROOM_PLAYER_COUNT request = JsonUtility.FromJson<CS_CMD_QUERY_ROOM_PLAYER_COUNT>(json);
            if (!games.ContainsKey(request.body.gameid))
            {
                roomPlayerCount(session, json);
                return;
            }
            SC_CMD_QUERY_ROOM_PLAYER_COUNT reply = new SC_CMD_QUERY_ROOM_PLAYER_COUNT();
            reply.body = new SC_CMD_QUERY_ROOM_PLAYER_COUNT_body();
            reply.body.jackpotCoin = LobbyHandlers.Jackpot;
            reply.body.jackpotName = LobbyHandlers.JackpotWinner;
            List<Room> list = RoomHandlers.RoomsOf(request.body.gameid, Tier(request.body.roomtype));
            reply.body.roomList = RoomHandlers.PlayerCount(list, Listed(list[0]));
            session.Send(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, reply);
        }

        /// <summary>
        /// A listed name is entered as the room layer's room of its number.
        /// </summary>
        private static void Enter(Session session, string json)
        {
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            int number;
            if (games.ContainsKey(request.body.gameid) && request.body.roomid.Length > 2 && int.TryParse(request.body.roomid.Substring(2), out number))
            {
                request.body.roomid = number.ToString();
                json = JsonUtility.ToJson(request);
            }
            enter(session, json);
        }

        private static Round RoundOf(Room room)
        {
            Round round;
            if (!rounds.TryGetValue(room, out round))
            {
                round = new Round();
                round.Bets = new long[room.Chairs.Length];
                round.Hands = new int[room.Chairs.Length][];
                rounds.Add(room, round);
            }
            return round;
        }

        /// <summary>
        /// The table as the enter reply carries it: the room's limits and the round's state.
        /// </summary>
        private static string RoomPrivate(Room room)
        {
            Round round = RoundOf(room);
            SC_SUBS_GAME_STATUS status = new SC_SUBS_GAME_STATUS();
            status.gameUniqueId = round.UniqueId;
            status.gameStatus = round.Betting ? (int)GameStatus.enGameState_bet : 0;
            status.logicSeq = room.LogicSeq;
            status.button = room.Playing ? round.Banker : -1;
            status.chairStatusList = Chairs(room, round);
            status.shortHistory = round.ShortHistory.ToArray();
            status.vedioAddress = string.Empty;
            status.lastResult = new SC_SUBS_COMP_CARDS_RES { AllPlayerCmpRes = new CmpPlayer[0] };
            FixRoomTexasInfo info = new FixRoomTexasInfo { minGold = (int)room.Min, maxGold = (int)room.Max, bandarBuyIn = (int)room.Max, gameStatus = status };
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// Every chair of the table, seated or not, as the start and status messages list them; a
        /// smaller table (a quick seat's) lists the game's full table, the chairs past its own empty,
        /// as the root reads one for each seat it shows.
        /// </summary>
        private static ChairStatus[] Chairs(Room room, Round round)
        {
            ChairStatus[] chairs = new ChairStatus[Math.Max(room.Chairs.Length, games[room.GameId].Chairs)];
            for (int i = 0; i < chairs.Length; i++)
            {
                Account account = i < room.Chairs.Length ? room.Chairs[i] : null;
                chairs[i] = new ChairStatus { charId = i, cardList = new int[0] };
                if (account != null)
                {
                    chairs[i].playerid = account.Id;
                    chairs[i].playerNickName = account.Name;
                    chairs[i].bIsSet = true;
                    chairs[i].bet = round.Bets[i];
                    chairs[i].jetton = room.Jettons[i];
                    chairs[i].allPacketJetton = account.Coin;
                    chairs[i].isPlaying = room.Playing;
                    chairs[i].isBandarSit = i == round.Banker;
                }
            }
            return chairs;
        }

        /// <summary>
        /// True while a player who logged in (not a stand-in) sits at the table.
        /// </summary>
        private static bool PlayerSeated(Room room)
        {
            foreach (Session session in room.Sessions)
            {
                if (room.ChairOf(session.Account) >= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The round starts a moment after the player sits, once the table a quick seat opens has
        /// loaded and listens.
        /// </summary>
        private static void Seated(Session session, Room room)
        {
            if (!room.Playing)
            {
                Later(RoundOf(room), SeatedMilliseconds, () =>
                {
                    if (!room.Playing && PlayerSeated(room))
                    {
                        StartRound(room);
                    }
                });
            }
        }

        /// <summary>
        /// The banker is the first stand-in at the table (else the first seated chair); the others
        /// seated then stake, those who asked to repeat their last stake at once.
        /// </summary>
        private static void StartRound(Room room)
        {
            Round round = RoundOf(room);
            round.Banker = -1;
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                bool standIn = room.Chairs[i] != null && !room.Sessions.Exists(session => session.Account == room.Chairs[i]);
                if (standIn || (room.Chairs[i] != null && round.Banker < 0))
                {
                    round.Banker = i;
                    if (standIn)
                    {
                        break;
                    }
                }
            }
            Array.Clear(round.Bets, 0, round.Bets.Length);
            Array.Clear(round.Hands, 0, round.Hands.Length);
            round.UniqueId = ++uniqueIds;
            round.Betting = true;
            room.Playing = true;
            SC_SUBS_GAME_START start = new SC_SUBS_GAME_START();
            start.playerIdList = Chairs(room, round);
            start.gameUniqueId = round.UniqueId;
            start.button = round.Banker;
            start.waitTime = BetMilliseconds;
            start.shortHistory = round.ShortHistory.ToArray();
            start.logicSeq = ++room.LogicSeq;
            room.SendGame(7, start);
            foreach (Account account in round.Wills[3])
            {
                int chair = room.ChairOf(account);
                long last;
                if (chair >= 0 && chair != round.Banker && round.LastBets.TryGetValue(account, out last) && last <= room.Jettons[chair])
                {
                    Stake(room, round, chair, (int)last);
                }
            }
            Later(round, BetMilliseconds, () => Settle(room));
        }

        /// <summary>
        /// Runs action under the server's lock after milliseconds, in place of the round's last timer.
        /// </summary>
        private static void Later(Round round, int milliseconds, Action action)
        {
            round.Timer = Server.Later(round.Timer, milliseconds, action);
        }

        /// <summary>
        /// A stake is taken while the round bets, from a seated player who is not the banker, once,
        /// and no higher than the player's table chips. When every player at the table has staked
        /// the round goes on at once.
        /// </summary>
        private static void Bet(Session session, string json)
        {
            CS_CMD_GAME_MESSAGE message = JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json);
            CS_SUBS_SEND_BET request = JsonUtility.FromJson<CS_SUBS_SEND_BET>(message.body.privatedata);
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room == null)
            {
                return;
            }
            Round round = RoundOf(room);
            int chair = room.ChairOf(session.Account);
            if (!round.Betting || chair < 0 || chair == round.Banker || round.Bets[chair] > 0 || request.betCount <= 0 || request.betCount > room.Jettons[chair])
            {
                return;
            }
            Stake(room, round, chair, request.betCount);
            foreach (Session seated in room.Sessions)
            {
                int other = room.ChairOf(seated.Account);
                if (other >= 0 && other != round.Banker && round.Bets[other] == 0)
                {
                    return;
                }
            }
            Settle(room);
        }

        /// <summary>
        /// Takes the stake; the table then shows the chips left beside it (totalJetton).
        /// </summary>
        private static void Stake(Room room, Round round, int chair, int bet)
        {
            round.Bets[chair] = bet;
            round.LastBets[room.Chairs[chair]] = bet;
            SC_SUBS_SEND_BET reply = new SC_SUBS_SEND_BET();
            reply.iCharId = chair;
            reply.betCount = bet;
            reply.totalJetton = room.Jettons[chair] - bet;
            reply.allPacketJetton = room.Chairs[chair].Coin;
            reply.logicSeq = ++room.LogicSeq;
            room.SendGame(2, reply);
        }

        /// <summary>
        /// Turns the player's wish of the sub-command (3 repeat the stake, 4 lobby, 5 stand up) on or
        /// off and tells the table; going to the lobby or standing up is done at once unless the
        /// player's stake is in play. A player who is not seated goes to the lobby at once.
        /// </summary>
        private static void Will(Session session, string json)
        {
            int sub = JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json).subcmd;
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair < 0)
            {
                if (sub == 4)
                {
                    Server.Commands[CommandId.CMD_ROOM_BACKLOBBY](session, json);
                }
                return;
            }
            Round round = RoundOf(room);
            HashSet<Account> wills = round.Wills[sub];
            bool on = !wills.Remove(session.Account);
            if (on)
            {
                wills.Add(session.Account);
            }
            int logicSeq = ++room.LogicSeq;
            if (sub == 3)
            {
                room.SendGame(sub, new SC_SUBS_WILL_SAME_GAME { iCharId = chair, willSameGame = on, logicSeq = logicSeq });
            }
            else if (sub == 4)
            {
                room.SendGame(sub, new SC_SUBS_WILL_LOBBY { iCharId = chair, willLobby = on, logicSeq = logicSeq });
            }
            else
            {
                room.SendGame(sub, new SC_SUBS_WILL_STANDUP { iCharId = chair, willStandUp = on, logicSeq = logicSeq });
            }
            if (on && sub != 3 && !((round.Betting || round.Dealing) && round.Bets[chair] > 0))
            {
                DoWill(session, round, sub);
            }
        }

        private static void DoWill(Session session, Round round, int sub)
        {
            round.Wills[sub].Remove(session.Account);
            round.Wills[3].Remove(session.Account);
            Server.Commands[sub == 4 ? CommandId.CMD_ROOM_BACKLOBBY : CommandId.CMD_ROOM_STANDUP](session, "{}");
        }

        /// <summary>
        /// A seated player's buy page adds chips from the balance to the table (11); the reply
        /// carries the table's chips after it.
        /// </summary>
        private static void AddChips(Session session, string json)
        {
            CS_CMD_GAME_MESSAGE message = JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json);
            CS_SUBS_ADD_CHIPS request = JsonUtility.FromJson<CS_SUBS_ADD_CHIPS>(message.body.privatedata);
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair < 0 || request.addToJetton <= 0 || room.Jettons[chair] + request.addToJetton > session.Account.Coin)
            {
                return;
            }
            room.Jettons[chair] += request.addToJetton;
            SC_SUBS_ADD_CHIPS reply = new SC_SUBS_ADD_CHIPS();
            reply.iCharId = chair;
            reply.bet = RoundOf(room).Bets[chair];
            reply.addToJetton = room.Jettons[chair];
            reply.allPacketJetton = session.Account.Coin;
            reply.logicSeq = ++room.LogicSeq;
            room.SendGame(11, reply);
        }

        /// <summary>
        /// Bandar Q's and ADU Q's player taps or drags the big card (13): the table sees the
        /// player's dealt cards (in the hand message, whose keys the show-card message has).
        /// </summary>
        private static void ShowCard(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair >= 0 && RoundOf(room).Hands[chair] != null)
            {
                room.SendGame(13, new SC_SUBS_SEND_HAND_CARD { charId = chair, cardList = RoundOf(room).Hands[chair] });
            }
        }

        /// <summary>
        /// Stops the betting and deals; the hands (Bandar Q's and ADU Q's at once) and the result
        /// follow after the deal's wait. A round nobody staked in ends without a deal.
        /// </summary>
        private static void Settle(Room room)
        {
            Round round = RoundOf(room);
            if (!round.Betting)
            {
                return;
            }
            round.Betting = false;
            round.Dealing = true;
            List<betSure> stakes = new List<betSure>();
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                if (room.Chairs[i] != null && round.Bets[i] > 0)
                {
                    stakes.Add(new betSure { charId = i, bet = round.Bets[i], totalJetton = room.Jettons[i] - round.Bets[i], allPacketJetton = room.Chairs[i].Coin });
                }
            }
            SC_SUBS_GAME_STOP_BET stop = new SC_SUBS_GAME_STOP_BET();
            stop.gameUniqueId = round.UniqueId.ToString();
            stop.chairBetSure = stakes.ToArray();
            stop.logicSeq = ++room.LogicSeq;
            room.SendGame(9, stop);
            if (stakes.Count == 0)
            {
                round.Dealing = false;
                round.ShortHistory.Insert(0, HistoryEntry.enWinShort_notPlay);
                NextRound(room);
                return;
            }
            SC_SUBS_GAME_DEALING dealing = new SC_SUBS_GAME_DEALING();
            dealing.gameUniqueId = round.UniqueId.ToString();
            bool reveal = room.GameId == "9" || room.GameId == "10";
            dealing.waitTime = reveal ? RevealMilliseconds : DealMilliseconds;
            dealing.logicSeq = ++room.LogicSeq;
            room.SendGame(10, dealing);
            // Bandar Q's and ADU Q's players look at their cards while the dealing counts down, and
            // may show them to the table (13).
            if (reveal)
            {
                DealHands(room);
            }
            Later(round, dealing.waitTime, () => Show(room));
        }

        /// <summary>
        /// Deals the banker and each staker a hand and sends them (Sakong's as one list of six
        /// seats by three cards, the others' one chair a message).
        /// </summary>
        private static void DealHands(Room room)
        {
            Round round = RoundOf(room);
            Game game = games[room.GameId];
            List<int> playing = new List<int>();
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                if (room.Chairs[i] != null && (i == round.Banker || round.Bets[i] > 0))
                {
                    playing.Add(i);
                    round.Hands[i] = game.Deal();
                }
            }
            if (room.GameId == "11")
            {
                List<int> all = new List<int>();
                for (int i = 0; i < room.Chairs.Length; i++)
                {
                    all.AddRange(round.Hands[i] ?? new int[3]);
                }
                room.SendGame(1, new SC_SUBS_SEND_HAND_CARD { charId = -1, cardList = all.ToArray(), logicSeq = ++room.LogicSeq });
            }
            else
            {
                foreach (int chair in playing)
                {
                    room.SendGame(1, new SC_SUBS_SEND_HAND_CARD { charId = chair, cardList = round.Hands[chair], logicSeq = ++room.LogicSeq });
                }
            }
        }

        /// <summary>
        /// Deals the hands unless dealt at the dealing, then pays each stake against the banker:
        /// the stake is won or lost, on the table chips and the balance, and the banker takes or
        /// pays the sum.
        /// </summary>
        private static void Show(Room room)
        {
            Round round = RoundOf(room);
            Game game = games[room.GameId];
            if (round.Hands[round.Banker] == null)
            {
                DealHands(room);
            }

            int bankerPoint = game.Point(round.Hands[round.Banker]);
            long bankerWin = 0;
            int playersWon = 0;
            List<CmpPlayer> results = new List<CmpPlayer>();
            List<hisMemberInfo> members = new List<hisMemberInfo>();
            for (int chair = 0; chair < room.Chairs.Length; chair++)
            {
                if (chair == round.Banker || room.Chairs[chair] == null || round.Hands[chair] == null)
                {
                    continue;
                }
                long win = game.Point(round.Hands[chair]) > bankerPoint ? round.Bets[chair] : -round.Bets[chair];
                bankerWin -= win;
                if (win > 0)
                {
                    playersWon++;
                }
                results.Add(Pay(room, round, chair, win));
                members.Add(new hisMemberInfo { name = room.Chairs[chair].Name, iChairId = chair, bet = (int)round.Bets[chair], winJetton = win, totalJetton = room.Jettons[chair] });
            }
            results.Insert(0, Pay(room, round, round.Banker, bankerWin));
            members.Insert(0, new hisMemberInfo { name = room.Chairs[round.Banker].Name, iChairId = round.Banker, winJetton = bankerWin, totalJetton = room.Jettons[round.Banker] });
            room.SendGame(6, new SC_SUBS_COMP_CARDS_RES { AllPlayerCmpRes = results.ToArray(), logicSeq = ++room.LogicSeq });

            round.ShortHistory.Insert(0, playersWon == 0 ? HistoryEntry.enWinShort_bandarWin
                : playersWon == results.Count - 1 ? HistoryEntry.enWinShort_PlayerWin : HistoryEntry.enWinShort_bandarPlayerWin);
            GameHistory history = new GameHistory();
            history.uniqueId = round.UniqueId;
            history.roomType = room.RoomType;
            history.roomId = int.Parse(room.Id);
            history.mxPlayer = room.Chairs.Length;
            history.time = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            history.Button = round.Banker;
            // The history lists every seat's hand of the game's full table, seat by seat: DaDu's
            // dice are rolled for every box, a card game's empty seat has cards 0.
            List<int> dice = new List<int>();
            for (int i = 0; i < game.Chairs; i++)
            {
                int[] hand = i < room.Chairs.Length ? round.Hands[i] : null;
                dice.AddRange(hand ?? (room.GameId == "8" ? game.Deal() : new int[game.Deal().Length]));
            }
            history.dice = dice.ToArray();
            history.memList = members.ToArray();
            string historyJson = JsonUtility.ToJson(history);
            foreach (Session session in room.Sessions)
            {
                int chair = room.ChairOf(session.Account);
                if (chair >= 0 && chair != round.Banker && round.Bets[chair] > 0)
                {
                    long win = results.Find(result => result.CharId == chair).winJetton;
                    session.Account.RecordRound(room.GameId, Listed(room), round.Bets[chair], win > 0 ? 2 * win : 0, historyJson);
                }
            }
            round.Dealing = false;
            foreach (Session session in room.Sessions.ToArray())
            {
                foreach (int sub in new[] { 4, 5 })
                {
                    if (round.Wills[sub].Contains(session.Account))
                    {
                        DoWill(session, round, sub);
                    }
                }
            }
            NextRound(room);
        }

        /// <summary>
        /// Moves win (negative for a loss) onto the chair's table chips and balance.
        /// </summary>
        private static CmpPlayer Pay(Room room, Round round, int chair, long win)
        {
            Account account = room.Chairs[chair];
            room.Jettons[chair] += win;
            account.Coin += win;
            return new CmpPlayer
            {
                CharId = chair,
                playerid = account.Id,
                nickName = account.Name,
                bet = round.Bets[chair],
                winJetton = win,
                holeCards = round.Hands[chair],
                totalJetton = room.Jettons[chair],
                allPacketJetton = account.Coin,
            };
        }

        private static void NextRound(Room room)
        {
            Round round = RoundOf(room);
            room.Playing = false;
            Later(round, NextRoundMilliseconds, () =>
            {
                if (PlayerSeated(room))
                {
                    StartRound(room);
                }
            });
        }
    }
}
