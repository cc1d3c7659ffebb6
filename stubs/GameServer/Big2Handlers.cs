// The stand-in game server, not the real one: Big2 (14), its room list, the game's lobby word, and a round at each table: the deal, the turns, the plays and the result.
using System;
using System.Collections.Generic;
using System.Threading;
using Big2Proto;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Big2 tables are the generic rooms (RoomHandlers) of four chairs, their take-in from the buy-in
    /// page's least (37 small stakes) up to the balance; the room page asks for them
    /// with the generic room list and takes them back as game message 9, each room with the names
    /// and icons of its seats. A round starts a moment after a player sits: stand-in players fill
    /// the empty chairs, the game starts (5) and each chair gets thirteen cards (1). The holder of
    /// the lowest card leads with it; each turn is told to the table (2) and each play or pass (3).
    /// A play must beat the last one of the same count: a higher type of five cards, else the same
    /// type with a higher key card; after the others pass, the last player leads. A stand-in plays
    /// the lowest that beats the last play, or passes; a player whose time runs out passes, or
    /// leads his lowest card. The round ends when a hand is empty (4): each loser pays the table's
    /// small stake per card left to the winner, from his chips and balance. The next round starts a
    /// few seconds later while a player is seated. A stand-up (8) or leave (7) asked during a round
    /// is told (will-standup, will-lobby) and done at its end. Cards are block * 16 + rank, rank 1
    /// the ace; ranks go 3 up to the ace and the 2, then the blocks 0, 2, 1, 3 (the client's suits).
    /// </summary>
    public static class Big2Handlers
    {
        private const string GameId = "14";

        private const int Chairs = 4;

        private const int TurnMilliseconds = 20000;

        private const int StandInMilliseconds = 700;

        private const int StartMilliseconds = 1500;

        private const int NextRoundMilliseconds = 10000;

        /// <summary>
        /// The card types, numbered as the client's NC_CardType (its playCardType).
        /// </summary>
        private const int Single = 1, Pair = 2, Triple = 3, Straight = 4, Flush = 5, FullHouse = 6, FourKind = 7, StraightFlush = 8;

        /// <summary>
        /// The order of the four blocks among equal ranks.
        /// </summary>
        private static readonly int[] SuitOrder = { 0, 2, 1, 3 };

        private class Round
        {
            public bool Running;

            public List<int>[] Hands = new List<int>[Chairs];

            public int Current = -1;

            public int Banker;

            public int[] Last = new int[0];

            public int LastType;

            public int LastKey;

            public int LastChair = -1;

            /// <summary>
            /// The card the first play must hold; -1 after it.
            /// </summary>
            public int MustCard = -1;

            /// <summary>
            /// The players who asked to stand up (CMD_ROOM_STANDUP) or leave (CMD_ROOM_BACKLOBBY) at
            /// the round's end.
            /// </summary>
            public readonly Dictionary<Session, CommandId> Leaving = new Dictionary<Session, CommandId>();

            public Timer Timer;
        }

        private static readonly Dictionary<Room, Round> rounds = new Dictionary<Room, Round>();

        private static readonly Random random = new Random();

        private static int standIns;

        public static void Register()
        {
            RoomHandlers.ChairCount[GameId] = Chairs;
            RoomHandlers.RoomPrivate[GameId] = RoomPrivate;
            RoomHandlers.TakeInToBalance.Add(GameId);
            RoomHandlers.MinSmallStakes[GameId] = 37;
            RoomHandlers.Seated[GameId] = Seated;
            RoomHandlers.Left[GameId] = Left;
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameMessages[(GameId, 3)] = SendBet;
            Server.GameMessages[(GameId, 7)] = (session, json) => LeaveAtEnd(session, json, 7, CommandId.CMD_ROOM_BACKLOBBY);
            Server.GameMessages[(GameId, 8)] = (session, json) => LeaveAtEnd(session, json, 8, CommandId.CMD_ROOM_STANDUP);
            Server.Commands[CommandId.CMD_LOBBY_WORD_BIG2] = LobbyWord;
        }

        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            List<Room> rooms = RoomHandlers.RoomsOf(GameId, request.body.roomtype);
            SC_SUBS_QUERY_ROOMLIST reply = new SC_SUBS_QUERY_ROOMLIST();
            reply.roomType = rooms[0].RoomType;
            reply.willShowMessage = string.Empty;
            reply.roomList = new RoomUnit[rooms.Count];
            for (int i = 0; i < rooms.Count; i++)
            {
                Room room = rooms[i];
                RoomUnit unit = new RoomUnit();
                unit.roomId = int.Parse(room.Id);
                unit.blind = room.Big;
                unit.fast = false;
                unit.playerIcon = new int[room.Chairs.Length];
                unit.playerName = new string[room.Chairs.Length];
                for (int chair = 0; chair < room.Chairs.Length; chair++)
                {
                    Account account = room.Chairs[chair];
                    if (account != null)
                    {
                        unit.playerCount++;
                        unit.playerIcon[chair] = int.Parse(account.Icon);
                    }
                    unit.playerName[chair] = account != null ? account.Name : string.Empty;
                }
                reply.roomList[i] = unit;
            }
            session.SendGame(GameId, 9, reply);
        }

        /// <summary>
        /// The table's small stake, from which the buy-in page reckons its minimum take-in, and the
        /// chairs' status.
        /// </summary>
        private static string RoomPrivate(Room room)
        {
            FixRoomBig2Info info = new FixRoomBig2Info();
            info.smallStake = room.Small;
            info.gameStatus = new SC_SUBS_GAME_STATUS { chairStatusList = Statuses(room, RoundOf(room), null) };
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// The stand-in has no notice for the game.
        /// </summary>
        private static void LobbyWord(Session session, string json)
        {
            SC_SUBS_LOBBY_WORD_7POKER reply = new SC_SUBS_LOBBY_WORD_7POKER();
            reply.word = string.Empty;
            session.Send(CommandId.CMD_LOBBY_WORD_BIG2, reply);
        }

        private static Round RoundOf(Room room)
        {
            Round round;
            if (!rounds.TryGetValue(room, out round))
            {
                round = new Round();
                rounds.Add(room, round);
            }
            return round;
        }

        private static void Later(Round round, int milliseconds, Action action)
        {
            round.Timer = Server.Later(round.Timer, milliseconds, action);
        }

        private static Session SessionOf(Room room, int chair)
        {
            return room.Chairs[chair] == null ? null : room.Sessions.Find(session => session.Account == room.Chairs[chair]);
        }

        /// <summary>
        /// Each seated chair: its chips and, in a round, its card count; the viewer's own cards.
        /// </summary>
        private static ChairStatus[] Statuses(Room room, Round round, Account viewer)
        {
            List<ChairStatus> list = new List<ChairStatus>();
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                Account account = room.Chairs[i];
                if (account == null)
                {
                    continue;
                }
                ChairStatus status = new ChairStatus();
                status.charId = i;
                status.playerid = account.Id;
                status.isPlaying = round.Running;
                status.totalJetton = room.Jettons[i];
                status.holeCards = round.Running && account == viewer ? round.Hands[i].ToArray() : new int[0];
                status.cardCount = round.Running ? round.Hands[i].Count : 0;
                status.playCardList = new int[0];
                list.Add(status);
            }
            return list.ToArray();
        }

        /// <summary>
        /// The player sat: each session gets the chairs' status (6), and a round starts soon.
        /// </summary>
        private static void Seated(Session session, Room room)
        {
            Round round = RoundOf(room);
            foreach (Session each in room.Sessions)
            {
                each.SendGame(GameId, 6, new SC_SUBS_GAME_STATUS { chairStatusList = Statuses(room, round, each.Account) });
            }
            if (!round.Running)
            {
                Later(round, StartMilliseconds, () => Start(room));
            }
        }

        /// <summary>
        /// A player left the table: a round he was in ends without a result.
        /// </summary>
        private static void Left(Session session, Room room)
        {
            Round round = RoundOf(room);
            if (round.Running && Array.IndexOf(room.Chairs, null) >= 0)
            {
                round.Running = false;
                room.Playing = false;
                round.Current = -1;
                round.Timer.Dispose();
            }
        }

        /// <summary>
        /// Stand-in players sit on the empty chairs, each with a random take-in; the table is told.
        /// </summary>
        private static void FillSeats(Room room)
        {
            for (int chair = 0; chair < room.Chairs.Length; chair++)
            {
                if (room.Chairs[chair] != null)
                {
                    continue;
                }
                standIns++;
                Account standIn = new Account();
                standIn.Id = (9500 + standIns).ToString();
                standIn.Name = "Guest" + standIn.Id;
                standIn.Icon = random.Next(0, 8).ToString();
                standIn.Coin = room.Max * 10;
                room.Chairs[chair] = standIn;
                room.Jettons[chair] = room.Min + (long)(random.NextDouble() * (room.Max - room.Min));
                SC_CMD_ROOM_SITDOWN sitDown = new SC_CMD_ROOM_SITDOWN();
                sitDown.body = new SC_CMD_ROOM_SITDOWN_body();
                sitDown.body.chair = chair;
                sitDown.body.result = true;
                sitDown.body.logicSeq = ++room.LogicSeq;
                sitDown.body.member = new RoomMember { bReady = true, chair = chair, icon = standIn.Icon, id = standIn.Id, ip = string.Empty, jetton = room.Jettons[chair], name = standIn.Name };
                sitDown.body.isPlaying = false;
                room.SendAll(CommandId.CMD_ROOM_SITDOWN, sitDown);
            }
        }

        /// <summary>
        /// A round needs a player at the table; a stand-in short of thirteen stakes buys in again.
        /// The shuffled deck deals thirteen cards to each chair; the holder of the lowest card leads.
        /// </summary>
        private static void Start(Room room)
        {
            Round round = RoundOf(room);
            bool player = false;
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                player |= SessionOf(room, i) != null;
            }
            if (round.Running || !player)
            {
                return;
            }
            FillSeats(room);
            for (int i = 0; i < Chairs; i++)
            {
                if (SessionOf(room, i) == null && room.Jettons[i] < 13L * room.Small)
                {
                    room.Jettons[i] = room.Min;
                }
            }
            List<int> deck = new List<int>();
            for (int block = 0; block < 4; block++)
            {
                for (int rank = 1; rank <= 13; rank++)
                {
                    deck.Insert(random.Next(deck.Count + 1), block * 16 + rank);
                }
            }
            int lowest = deck[0];
            foreach (int card in deck)
            {
                if (Value(card) < Value(lowest))
                {
                    lowest = card;
                }
            }
            for (int i = 0; i < Chairs; i++)
            {
                round.Hands[i] = deck.GetRange(i * 13, 13);
                if (round.Hands[i].Contains(lowest))
                {
                    round.Banker = i;
                }
            }
            round.Running = true;
            room.Playing = true;
            round.Last = new int[0];
            round.LastType = 0;
            round.LastChair = -1;
            round.MustCard = lowest;
            round.Leaving.Clear();

            room.SendGame(5, new SC_SUBS_GAME_START { logicSeq = ++room.LogicSeq });
            int logicSeq = ++room.LogicSeq;
            foreach (Session session in room.Sessions)
            {
                session.SendGame(GameId, 1, new SC_SUBS_SEND_HAND_CARD { logicSeq = logicSeq, chairStatusList = Statuses(room, round, session.Account) });
            }
            Turn(room, round, round.Banker);
        }

        /// <summary>
        /// Tells the table whose turn it is and what to beat; the chair leads when the others passed
        /// since its play, or at the round's start. A stand-in answers after a moment.
        /// </summary>
        private static void Turn(Room room, Round round, int chair)
        {
            round.Current = chair;
            bool lead = round.LastChair < 0 || round.LastChair == chair;
            if (lead)
            {
                round.Last = new int[0];
                round.LastType = 0;
                round.LastChair = -1;
            }
            SC_SUBS_NOTICE_BET notice = new SC_SUBS_NOTICE_BET();
            notice.logicSeq = ++room.LogicSeq;
            notice.charId = chair;
            notice.canPass = !lead;
            notice.leftCards = round.Last;
            notice.leftType = (enCTCardType)round.LastType;
            notice.mustCard = round.MustCard;
            notice.totalTime = TurnMilliseconds;
            notice.restTime = TurnMilliseconds;
            room.SendGame(2, notice);
            bool standIn = SessionOf(room, chair) == null;
            Later(round, standIn ? StandInMilliseconds : TurnMilliseconds, () =>
            {
                if (!round.Running || round.Current != chair)
                {
                    return;
                }
                int[] play = standIn || lead ? Lowest(round, chair) : null;
                if (play == null)
                {
                    Pass(room, round, chair);
                }
                else
                {
                    Play(room, round, chair, play);
                }
            });
        }

        private static void SendBet(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room == null || room.GameId != GameId)
            {
                return;
            }
            Round round = RoundOf(room);
            int chair = room.ChairOf(session.Account);
            if (!round.Running || chair < 0 || chair != round.Current)
            {
                return;
            }
            CS_SUBS_SEND_BET request = Server.Private<CS_SUBS_SEND_BET>(json);
            bool done = request.betType == enTPBetState.enTPBetState_PASS ? round.LastChair >= 0 : Play(room, round, chair, request.cardList);
            if (!done)
            {
                // A pass on a lead, or a play that does not beat the last, is refused: the turn is told again.
                Turn(room, round, chair);
                return;
            }
            if (request.betType == enTPBetState.enTPBetState_PASS)
            {
                Pass(room, round, chair);
            }
        }

        private static void Pass(Room room, Round round, int chair)
        {
            room.SendGame(3, new SC_SUBS_SEND_BET { logicSeq = ++room.LogicSeq, charId = chair, betType = enTPBetState.enTPBetState_PASS, playCardType = enCTCardType.CT_INVALID, cardList = new int[0], leftCardNum = round.Hands[chair].Count });
            Turn(room, round, (chair + 1) % Chairs);
        }

        /// <summary>
        /// Plays the chair's cards when they are his, hold the must-card and beat the last play;
        /// false otherwise. An empty hand ends the round, else the next chair's turn comes.
        /// </summary>
        private static bool Play(Room room, Round round, int chair, int[] cards)
        {
            int type;
            int key;
            List<int> hand = round.Hands[chair];
            if (cards == null || cards.Length == 0 || !Array.TrueForAll(cards, hand.Contains) || new HashSet<int>(cards).Count != cards.Length
                || (round.MustCard >= 0 && Array.IndexOf(cards, round.MustCard) < 0) || !Judge(cards, out type, out key) || !Beats(round, cards.Length, type, key))
            {
                return false;
            }
            foreach (int card in cards)
            {
                hand.Remove(card);
            }
            round.Last = cards;
            round.LastType = type;
            round.LastKey = key;
            round.LastChair = chair;
            round.MustCard = -1;
            room.SendGame(3, new SC_SUBS_SEND_BET { logicSeq = ++room.LogicSeq, charId = chair, betType = enTPBetState.enTPBetState_PLAY, playCardType = (enCTCardType)type, cardList = cards, leftCardNum = hand.Count });
            if (hand.Count == 0)
            {
                End(room, round, chair);
            }
            else
            {
                Turn(room, round, (chair + 1) % Chairs);
            }
            return true;
        }

        private static bool Beats(Round round, int count, int type, int key)
        {
            if (round.LastChair < 0)
            {
                return true;
            }
            if (count != round.Last.Length)
            {
                return false;
            }
            if (count == 5 && type != round.LastType)
            {
                return type > round.LastType;
            }
            return type == round.LastType && key > round.LastKey;
        }

        /// <summary>
        /// The lowest play of the chair's hand that beats the last one (of its count), or on a lead
        /// its lowest card (the must-card at the round's start); null when nothing beats.
        /// </summary>
        private static int[] Lowest(Round round, int chair)
        {
            List<int> hand = round.Hands[chair];
            hand.Sort((a, b) => Value(a).CompareTo(Value(b)));
            if (round.LastChair < 0)
            {
                return new[] { round.MustCard >= 0 ? round.MustCard : hand[0] };
            }
            int count = round.Last.Length;
            int[] best = null;
            int bestType = 0;
            int bestKey = 0;
            int[] pick = new int[count];
            Combine(hand, 0, pick, 0, () =>
            {
                int type;
                int key;
                if (Judge(pick, out type, out key) && Beats(round, count, type, key)
                    && (best == null || type < bestType || (type == bestType && key < bestKey)))
                {
                    best = (int[])pick.Clone();
                    bestType = type;
                    bestKey = key;
                }
            });
            return best;
        }

        private static void Combine(List<int> hand, int from, int[] pick, int filled, Action each)
        {
            if (filled == pick.Length)
            {
                each();
                return;
            }
            for (int i = from; i <= hand.Count - (pick.Length - filled); i++)
            {
                pick[filled] = hand[i];
                Combine(hand, i + 1, pick, filled + 1, each);
            }
        }

        /// <summary>
        /// 3 up to the king, then the ace and the 2.
        /// </summary>
        private static int RankOrder(int card)
        {
            int rank = card % 16;
            return rank == 1 ? 14 : rank == 2 ? 15 : rank;
        }

        private static int Value(int card)
        {
            return RankOrder(card) * 4 + SuitOrder[card / 16];
        }

        /// <summary>
        /// The type of a play and its key: a single, pair or triple of one rank, or five cards in
        /// a row, of one block, a triple and a pair, or four and one; the key is the highest card,
        /// or the rank of the triple or four.
        /// </summary>
        private static bool Judge(int[] cards, out int type, out int key)
        {
            int[] sorted = (int[])cards.Clone();
            Array.Sort(sorted, (a, b) => Value(a).CompareTo(Value(b)));
            type = 0;
            key = Value(sorted[sorted.Length - 1]);
            Dictionary<int, int> ranks = new Dictionary<int, int>();
            foreach (int card in sorted)
            {
                int order = RankOrder(card);
                ranks[order] = ranks.ContainsKey(order) ? ranks[order] + 1 : 1;
            }
            if (sorted.Length <= 3)
            {
                type = ranks.Count == 1 ? sorted.Length : 0;
                return type != 0;
            }
            if (sorted.Length != 5)
            {
                return false;
            }
            bool flush = Array.TrueForAll(sorted, card => card / 16 == sorted[0] / 16);
            bool straight = ranks.Count == 5 && RankOrder(sorted[4]) - RankOrder(sorted[0]) == 4;
            foreach (KeyValuePair<int, int> rank in ranks)
            {
                if (rank.Value >= 3)
                {
                    key = rank.Key;
                    type = rank.Value == 4 ? FourKind : ranks.Count == 2 ? FullHouse : 0;
                    return type != 0;
                }
            }
            type = straight && flush ? StraightFlush : straight ? Straight : flush ? Flush : 0;
            return type != 0;
        }

        /// <summary>
        /// The winner emptied his hand: each other chair pays the small stake per card left, from
        /// his chips and balance, to the winner; the table is told each result (4) and the next
        /// round comes later. Stand-ups and leaves asked for during the round are done now.
        /// </summary>
        private static void End(Room room, Round round, int winner)
        {
            long[] won = new long[Chairs];
            for (int i = 0; i < Chairs; i++)
            {
                if (i == winner)
                {
                    continue;
                }
                long pay = Math.Min(room.Jettons[i], (long)room.Small * round.Hands[i].Count);
                room.Jettons[i] -= pay;
                room.Chairs[i].Coin -= pay;
                won[i] = -pay;
                won[winner] += pay;
            }
            room.Jettons[winner] += won[winner];
            room.Chairs[winner].Coin += won[winner];

            CmpPlayer[] list = new CmpPlayer[Chairs];
            for (int i = 0; i < Chairs; i++)
            {
                Account account = room.Chairs[i];
                list[i] = new CmpPlayer { CharId = i, playerid = account.Id, nickName = account.Name, winJetton = won[i], totalJetton = room.Jettons[i], leftCards = round.Hands[i].ToArray() };
                if (SessionOf(room, i) != null)
                {
                    account.RecordRound(GameId, room.Id, Math.Max(0, -won[i]), Math.Max(0, won[i]));
                }
            }
            round.Running = false;
            room.Playing = false;
            round.Current = -1;
            room.SendGame(4, new SC_SUBS_COMP_CARDS_RES { logicSeq = ++room.LogicSeq, cmpPlayerList = list, banker = round.Banker });

            foreach (KeyValuePair<Session, CommandId> leaving in new List<KeyValuePair<Session, CommandId>>(round.Leaving))
            {
                Server.Commands[leaving.Value](leaving.Key, "{}");
            }
            round.Leaving.Clear();
            Later(round, NextRoundMilliseconds, () => Start(room));
        }

        /// <summary>
        /// The player asks to stand up or leave (the client's sub 8 or 7): during a round he is told
        /// it will be done at its end (the same sub), else it is done now as the room's command.
        /// </summary>
        private static void LeaveAtEnd(Session session, string json, int subcmd, CommandId command)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room != null && room.GameId == GameId && RoundOf(room).Running && room.ChairOf(session.Account) >= 0)
            {
                RoundOf(room).Leaving[session] = command;
                if (subcmd == 7)
                {
                    session.SendGame(GameId, 7, new SC_SUBS_WILL_LOBBY { logicSeq = ++room.LogicSeq });
                }
                else
                {
                    session.SendGame(GameId, 8, new SC_SUBS_WILL_STANDUP { logicSeq = ++room.LogicSeq });
                }
                return;
            }
            Server.Commands[command](session, json);
        }
    }
}
