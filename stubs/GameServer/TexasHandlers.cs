// The stand-in game server, not the real one: Texas Hold'em (game 4): a hand at each table, its bets in turn, the showdown, the jackpot buy and the is-online check.
using System;
using System.Collections.Generic;
using System.Threading;
using ClientProto;
using TexaspokerProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// A hand starts when a player sits at a table with someone to play against (7): the blinds are
    /// posted, each player gets two cards (1) and the seats bet in turn (3 tells whose turn it is,
    /// 4 each bet). A street ends when every player still in has matched the highest bet; the pot
    /// is shown (12) and the flop, turn and river are dealt (2). The last player in, or the best
    /// hand of five of the seven cards at the river, takes the pot (5). The stand-in players check
    /// or call and now and then raise; a player's turn ends in a check or fold when the time runs
    /// out. Chips bet and won move the player's table chips and balance together. The next hand
    /// starts a few seconds later while a player is seated. Cards are suit * 16 + rank, rank 1 the
    /// ace.
    /// </summary>
    public static class TexasHandlers
    {
        private const string GameId = "4";

        private const int TurnSeconds = 20;

        private const int OfflineMilliseconds = 3000;

        private const int StartMilliseconds = 1500;

        private const int NextHandMilliseconds = 15000;

        private class Hand
        {
            public int UniqueId;

            public int Button = -1;

            public bool Running;

            public List<int> Deck;

            public int[][] Hole;

            public readonly List<int> Board = new List<int>();

            public bool[] Started;

            public bool[] In;

            public bool[] AllIn;

            public bool[] Acted;

            public bool[] Online;

            public long[] TurnBet;

            public long[] TotalBet;

            public int Current = -1;

            public int Street;

            public long MinRaise;

            public int Raises;

            public Timer Timer;
        }

        private static readonly Random random = new Random();

        private static readonly Dictionary<Room, Hand> hands = new Dictionary<Room, Hand>();

        private static int uniqueIds = 1000;

        public static void Register()
        {
            Server.GameMessages[(GameId, 4)] = Bet;
            Server.GameMessages[(GameId, 6)] = BuyJackpot;
            Server.GameMessages[(GameId, 15)] = IsOnline;
            RoomHandlers.Seated[GameId] = (session, room) => StartLater(room, StartMilliseconds);
            RoomHandlers.Left[GameId] = Left;
        }

        private static Hand HandOf(Room room)
        {
            Hand hand;
            if (!hands.TryGetValue(room, out hand))
            {
                hand = new Hand();
                hands.Add(room, hand);
            }
            return hand;
        }

        private static void Later(Hand hand, int milliseconds, Action action)
        {
            if (hand.Timer != null)
            {
                hand.Timer.Dispose();
            }
            hand.Timer = new Timer(state =>
            {
                lock (Server.Lock)
                {
                    action();
                }
            }, null, milliseconds, Timeout.Infinite);
        }

        private static bool IsStandIn(Room room, int chair)
        {
            foreach (Session session in room.Sessions)
            {
                if (session.Account == room.Chairs[chair])
                {
                    return false;
                }
            }
            return true;
        }

        private static Session SessionOf(Room room, int chair)
        {
            return room.Sessions.Find(session => session.Account == room.Chairs[chair]);
        }

        /// <summary>
        /// A hand needs a player at the table and two seats with at least a big blind; a stand-in
        /// short of it buys in again.
        /// </summary>
        private static void StartLater(Room room, int milliseconds)
        {
            Hand hand = HandOf(room);
            if (hand.Running)
            {
                return;
            }
            Later(hand, milliseconds, () => Start(room));
        }

        private static void Start(Room room)
        {
            Hand hand = HandOf(room);
            int seated = 0;
            bool player = false;
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                if (room.Chairs[i] == null)
                {
                    continue;
                }
                if (IsStandIn(room, i) && room.Jettons[i] < room.Big)
                {
                    room.Jettons[i] = room.Min;
                }
                if (room.Jettons[i] >= room.Big)
                {
                    seated++;
                    player |= !IsStandIn(room, i);
                }
            }
            if (hand.Running || seated < 2 || !player)
            {
                return;
            }

            int chairs = room.Chairs.Length;
            hand.Running = true;
            room.Playing = true;
            hand.UniqueId = ++uniqueIds;
            hand.Deck = new List<int>();
            for (int suit = 0; suit < 4; suit++)
            {
                for (int rank = 1; rank <= 13; rank++)
                {
                    hand.Deck.Insert(random.Next(hand.Deck.Count + 1), suit * 16 + rank);
                }
            }
            hand.Board.Clear();
            hand.Hole = new int[chairs][];
            hand.Started = new bool[chairs];
            hand.In = new bool[chairs];
            hand.AllIn = new bool[chairs];
            hand.Acted = new bool[chairs];
            hand.Online = new bool[chairs];
            hand.TurnBet = new long[chairs];
            hand.TotalBet = new long[chairs];
            for (int i = 0; i < chairs; i++)
            {
                hand.Started[i] = hand.In[i] = room.Chairs[i] != null && room.Jettons[i] >= room.Big;
            }
            hand.Street = 0;
            hand.Raises = 0;
            hand.MinRaise = room.Big;
            hand.Button = Next(hand, hand.Button);
            int small = Next(hand, hand.Button);
            int big = Next(hand, small);
            Put(room, hand, small, room.Small);
            Put(room, hand, big, room.Big);

            SC_SUBS_GAME_START start = new SC_SUBS_GAME_START();
            List<ChairStatus> list = new List<ChairStatus>();
            for (int i = 0; i < chairs; i++)
            {
                if (hand.Started[i])
                {
                    list.Add(Status(room, hand, i, i == small ? 7 : i == big ? 6 : 0));
                }
            }
            start.playerIdList = list.ToArray();
            start.checkCardCD = 0;
            start.gameUniqueId = hand.UniqueId;
            start.button = hand.Button;
            start.smallBlind = room.Small;
            start.logicSeq = ++room.LogicSeq;
            room.SendGame(7, start);

            for (int i = 0; i < chairs; i++)
            {
                if (!hand.Started[i])
                {
                    continue;
                }
                hand.Hole[i] = new[] { Draw(hand), Draw(hand) };
                Session session = SessionOf(room, i);
                if (session != null)
                {
                    session.SendGame(GameId, 15, new SC_SUBS_IS_ONLINE { uniqueId = hand.UniqueId });
                    session.SendGame(GameId, 1, new SC_SUBS_SEND_HAND_CARD { cardList = hand.Hole[i], logicSeq = ++room.LogicSeq });
                }
            }
            hand.TurnBet[small] = room.Small;
            hand.TurnBet[big] = room.Big;
            Turn(room, hand, Next(hand, big));
        }

        private static int Draw(Hand hand)
        {
            int card = hand.Deck[0];
            hand.Deck.RemoveAt(0);
            return card;
        }

        /// <summary>
        /// The next chair after chair still in the hand (and, with open, not all in), or -1.
        /// </summary>
        private static int Next(Hand hand, int chair, bool open = false)
        {
            int chairs = hand.In.Length;
            for (int step = 1; step <= chairs; step++)
            {
                int i = ((chair + step) % chairs + chairs) % chairs;
                if (hand.In[i] && !(open && hand.AllIn[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Moves amount from the chair's table chips (and a player's balance) into the pot.
        /// </summary>
        private static void Put(Room room, Hand hand, int chair, long amount)
        {
            amount = Math.Min(amount, room.Jettons[chair]);
            room.Jettons[chair] -= amount;
            if (!IsStandIn(room, chair))
            {
                room.Chairs[chair].Coin -= amount;
            }
            hand.TotalBet[chair] += amount;
            hand.AllIn[chair] = room.Jettons[chair] == 0;
        }

        private static ChairStatus Status(Room room, Hand hand, int chair, int betType)
        {
            ChairStatus status = new ChairStatus();
            status.charId = chair;
            status.playerid = room.Chairs[chair].Id;
            status.playerNickName = room.Chairs[chair].Name;
            status.bIsSet = hand.TotalBet[chair] > 0;
            status.iTurnJetton = hand.TotalBet[chair];
            status.totalJetton = room.Jettons[chair];
            status.allPacketJetton = room.Chairs[chair].Coin;
            status.betType = betType;
            status.isPlaying = true;
            return status;
        }

        private static long MaxTurnBet(Hand hand)
        {
            long max = 0;
            foreach (long bet in hand.TurnBet)
            {
                max = Math.Max(max, bet);
            }
            return max;
        }

        private static long Pot(Hand hand)
        {
            long pot = 0;
            foreach (long bet in hand.TotalBet)
            {
                pot += bet;
            }
            return pot;
        }

        /// <summary>
        /// Tells the table whose turn it is and what that seat may do; a stand-in answers after a
        /// moment, a player's turn ends with a check or fold when its time runs out.
        /// </summary>
        private static void Turn(Room room, Hand hand, int chair)
        {
            hand.Current = chair;
            long stack = room.Jettons[chair];
            long max = MaxTurnBet(hand);
            long toCall = max - hand.TurnBet[chair];
            long pot = Pot(hand);
            SC_SUBS_NOTICE_BET notice = new SC_SUBS_NOTICE_BET();
            notice.iCharId = chair;
            notice.remaindSec = TurnSeconds;
            notice.bShowCheck = toCall == 0;
            notice.bShowBet = max == 0;
            notice.callValue = Math.Min(toCall, stack);
            notice.iAllInVal = toCall >= stack ? stack : 0;
            notice.iCurTurnMaxJetton = max;
            notice.iRaiseLeast = hand.MinRaise;
            notice.iTurnJetton = hand.TurnBet[chair];
            notice.iMyJetton = stack + hand.TurnBet[chair];
            notice.iAllInMost = notice.iMyJetton;
            notice.iFullPot = max + toCall + pot;
            notice.iHalfPot = max + (toCall + pot) / 2;
            notice.bCanFullPot = notice.iFullPot <= notice.iMyJetton && notice.iFullPot >= max + hand.MinRaise;
            notice.bCanHalfPot = notice.iHalfPot <= notice.iMyJetton && notice.iHalfPot >= max + hand.MinRaise;
            notice.logicSeq = ++room.LogicSeq;
            room.SendGame(3, notice);

            if (IsStandIn(room, chair))
            {
                Later(hand, random.Next(600, 1200), () => StandInBets(room, hand, chair));
            }
            else
            {
                // A player who has not answered the is-online check by then gets no more time.
                Later(hand, OfflineMilliseconds, () =>
                {
                    if (hand.Online[chair])
                    {
                        Later(hand, TurnSeconds * 1000 - OfflineMilliseconds, () => Act(room, hand, chair, toCall == 0 ? 2 : 1, 0));
                    }
                    else
                    {
                        Act(room, hand, chair, toCall == 0 ? 2 : 1, 0);
                    }
                });
            }
        }

        /// <summary>
        /// A stand-in checks or calls, and raises the least it may once in a while.
        /// </summary>
        private static void StandInBets(Room room, Hand hand, int chair)
        {
            long toCall = MaxTurnBet(hand) - hand.TurnBet[chair];
            long raise = toCall + hand.MinRaise;
            if (hand.Raises < 2 && random.Next(10) == 0 && raise < room.Jettons[chair])
            {
                Act(room, hand, chair, MaxTurnBet(hand) == 0 ? 5 : 8, raise);
            }
            else
            {
                Act(room, hand, chair, toCall == 0 ? 2 : 4, toCall);
            }
        }

        /// <summary>
        /// The player's bet: fold 1, check 2, all in 3, call 4, bet 5, raise 8; betCount is the
        /// chips added. Out of turn it is ignored; a check facing a bet, or a bet or raise below
        /// the least raise or above the player's chips, is refused and the turn told again.
        /// </summary>
        private static void Bet(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            if (room == null || room.GameId != GameId)
            {
                return;
            }
            Hand hand = HandOf(room);
            int chair = room.ChairOf(session.Account);
            if (!hand.Running || chair < 0 || chair != hand.Current)
            {
                return;
            }
            CS_SUBS_SEND_BET request = Server.Private<CS_SUBS_SEND_BET>(json);
            if (!Act(room, hand, chair, request.betType, request.betCount))
            {
                Turn(room, hand, chair);
            }
        }

        private static bool Act(Room room, Hand hand, int chair, int betType, long betCount)
        {
            long stack = room.Jettons[chair];
            long toCall = MaxTurnBet(hand) - hand.TurnBet[chair];
            long amount;
            switch (betType)
            {
                case 1:
                    amount = 0;
                    hand.In[chair] = false;
                    break;
                case 2:
                    if (toCall > 0)
                    {
                        return false;
                    }
                    amount = 0;
                    break;
                case 3:
                    amount = stack;
                    break;
                case 4:
                    amount = Math.Min(toCall, stack);
                    break;
                case 5:
                case 8:
                    if (betCount > stack || (betCount < toCall + hand.MinRaise && betCount < stack))
                    {
                        return false;
                    }
                    amount = betCount;
                    break;
                default:
                    return false;
            }
            if (amount > toCall)
            {
                hand.MinRaise = Math.Max(hand.MinRaise, amount - toCall);
                hand.Raises++;
                for (int i = 0; i < hand.Acted.Length; i++)
                {
                    hand.Acted[i] = false;
                }
            }
            hand.Acted[chair] = true;
            Put(room, hand, chair, amount);
            hand.TurnBet[chair] += amount;

            SC_SUBS_SEND_BET bet = new SC_SUBS_SEND_BET();
            bet.iCharId = chair;
            bet.betType = amount > 0 && hand.AllIn[chair] ? 3 : betType;
            bet.betCount = amount;
            bet.totalJetton = room.Jettons[chair];
            bet.allPacketJetton = room.Chairs[chair].Coin;
            bet.logicSeq = ++room.LogicSeq;
            room.SendGame(4, bet);
            Advance(room, hand);
            return true;
        }

        /// <summary>
        /// The next seat's turn, or the next street when every seat still in has matched the
        /// highest bet, or the showdown.
        /// </summary>
        private static void Advance(Room room, Hand hand)
        {
            int left = 0;
            int open = 0;
            for (int i = 0; i < hand.In.Length; i++)
            {
                if (hand.In[i])
                {
                    left++;
                    if (!hand.AllIn[i])
                    {
                        open++;
                    }
                }
            }
            if (left == 1)
            {
                Showdown(room, hand, false);
                return;
            }
            long max = MaxTurnBet(hand);
            int chair = hand.Current;
            for (int step = 0; step < hand.In.Length && open > 0; step++)
            {
                chair = (chair + 1) % hand.In.Length;
                // A seat still to act, or short of the highest bet; alone against all-ins, only the latter.
                if (hand.In[chair] && !hand.AllIn[chair] && (hand.TurnBet[chair] < max || (!hand.Acted[chair] && open > 1)))
                {
                    Turn(room, hand, chair);
                    return;
                }
            }

            room.SendGame(12, new SC_SUBS_UPDATE_POTLIST { potList = new[] { Pot(hand) }, logicSeq = ++room.LogicSeq });
            for (int i = 0; i < hand.TurnBet.Length; i++)
            {
                hand.TurnBet[i] = 0;
                hand.Acted[i] = false;
            }
            hand.MinRaise = room.Big;
            hand.Raises = 0;
            do
            {
                if (hand.Street == 3)
                {
                    Showdown(room, hand, true);
                    return;
                }
                hand.Street++;
                int count = hand.Street == 1 ? 3 : 1;
                for (int i = 0; i < count; i++)
                {
                    hand.Board.Add(Draw(hand));
                }
                room.SendGame(2, new SC_SUBS_SEND_PUBLIC_CARDS { publicCardList = hand.Board.ToArray(), logicSeq = ++room.LogicSeq });
            }
            while (open < 2);
            Turn(room, hand, Next(hand, hand.Button, true));
        }

        /// <summary>
        /// The best hand still in takes the pot (shared on a tie); with one player left it is
        /// that player's without showing the cards.
        /// </summary>
        private static void Showdown(Room room, Hand hand, bool shown)
        {
            int chairs = hand.In.Length;
            long[] score = new long[chairs];
            int[][] best = new int[chairs][];
            List<int> winners = new List<int>();
            for (int i = 0; i < chairs; i++)
            {
                if (!hand.In[i])
                {
                    continue;
                }
                if (shown)
                {
                    List<int> seven = new List<int>(hand.Board);
                    seven.AddRange(hand.Hole[i]);
                    score[i] = Best(seven, out best[i]);
                }
                if (winners.Count > 0 && score[i] > score[winners[0]])
                {
                    winners.Clear();
                }
                if (winners.Count == 0 || score[i] == score[winners[0]])
                {
                    winners.Add(i);
                }
            }
            long pot = Pot(hand);
            long[] won = new long[chairs];
            foreach (int w in winners)
            {
                won[w] = pot / winners.Count + (w == winners[0] ? pot % winners.Count : 0);
                room.Jettons[w] += won[w];
                if (!IsStandIn(room, w))
                {
                    room.Chairs[w].Coin += won[w];
                }
            }

            List<CmpPlayer> all = new List<CmpPlayer>();
            for (int i = 0; i < chairs; i++)
            {
                if (!hand.Started[i] || room.Chairs[i] == null)
                {
                    continue;
                }
                CmpPlayer cmp = new CmpPlayer();
                cmp.CharId = i;
                cmp.playerid = room.Chairs[i].Id;
                cmp.nickName = room.Chairs[i].Name;
                cmp.directOver = !hand.In[i];
                cmp.winJetton = won[i];
                cmp.cardType = hand.In[i] && shown ? (int)(score[i] >> 40) : 0;
                cmp.cardList = hand.In[i] && shown ? best[i] : new int[0];
                cmp.holeCards = hand.Hole[i];
                cmp.totalJetton = room.Jettons[i];
                cmp.allPacketJetton = room.Chairs[i].Coin;
                all.Add(cmp);
            }
            List<CmpPlayer> potPlayers = all.FindAll(cmp => !cmp.directOver);
            potPlayers.Sort((a, b) => score[b.CharId].CompareTo(score[a.CharId]));
            PotCmpRes potRes = new PotCmpRes();
            potRes.CmpPlayerList = potPlayers.ToArray();
            potRes.WinnerList = winners.ToArray();
            potRes.ShowKeyCard = shown ? best[winners[0]] : new int[0];
            potRes.winNoticeType = shown ? 1 : 0;

            SC_SUBS_COMP_CARDS_RES result = new SC_SUBS_COMP_CARDS_RES();
            result.GameResult = new[] { potRes };
            result.AllPlayerCmpRes = all.ToArray();
            result.AllJackpotWinRes = new JackpotRes[0];
            result.logicSeq = ++room.LogicSeq;
            room.SendGame(5, result);

            for (int i = 0; i < chairs; i++)
            {
                if (hand.Started[i] && room.Chairs[i] != null && !IsStandIn(room, i))
                {
                    room.Chairs[i].RecordRound(GameId, room.Id, hand.TotalBet[i], won[i], JsonUtility.ToJson(History(room, hand, i, won, potRes.ShowKeyCard)));
                }
            }
            hand.Running = false;
            hand.Current = -1;
            room.Playing = false;
            StartLater(room, NextHandMilliseconds);
        }

        /// <summary>
        /// The hand as the history page reads it.
        /// </summary>
        private static GameHistory History(Room room, Hand hand, int self, long[] won, int[] keyCards)
        {
            GameHistory history = new GameHistory();
            history.uniqueId = hand.UniqueId;
            history.roomType = room.RoomType;
            history.roomId = int.Parse(room.Id);
            history.mxPlayer = room.Chairs.Length;
            history.time = (int)DateTimeOffset.Now.ToUnixTimeSeconds();
            history.selfChair = self;
            history.Button = hand.Button;
            history.ShowKeyCard = keyCards;
            history.publicCardList = hand.Board.ToArray();
            history.smallBlind = room.Small;
            history.bigBlind = room.Big;
            List<hisMemberInfo> members = new List<hisMemberInfo>();
            for (int i = 0; i < hand.Started.Length; i++)
            {
                if (hand.Started[i] && room.Chairs[i] != null)
                {
                    members.Add(new hisMemberInfo { bIsSet = true, bIsPlay = true, name = room.Chairs[i].Name, iChairId = i, winJetton = won[i], totalJetton = room.Jettons[i], icon = room.Chairs[i].Icon, handCards = hand.Hole[i], betState = hand.In[i] ? 0 : 1 });
                }
            }
            history.memList = members.ToArray();
            return history;
        }

        /// <summary>
        /// The score of the best five of the cards, the hand type (1 high card ... 10 royal flush,
        /// as the client numbers them) in the top bits and the ranks that order hands of one type
        /// below; best gets those five cards.
        /// </summary>
        internal static long Best(List<int> cards, out int[] best)
        {
            long top = -1;
            best = null;
            int n = cards.Count;
            for (int a = 0; a < n; a++)
            {
                for (int b = a + 1; b < n; b++)
                {
                    int[] five = new int[5];
                    int k = 0;
                    for (int i = 0; i < n; i++)
                    {
                        if (i != a && i != b)
                        {
                            five[k++] = cards[i];
                        }
                    }
                    long score = Score(five);
                    if (score > top)
                    {
                        top = score;
                        best = five;
                    }
                }
            }
            return top;
        }

        private static long Score(int[] five)
        {
            int[] count = new int[15];
            bool flush = true;
            foreach (int card in five)
            {
                int rank = card % 16 == 1 ? 14 : card % 16;
                count[rank]++;
                flush &= card / 16 == five[0] / 16;
            }
            // Ranks ordered by how many of each, then by rank: the order that breaks a tie.
            List<int> ranks = new List<int>();
            for (int c = 4; c >= 1; c--)
            {
                for (int r = 14; r >= 2; r--)
                {
                    if (count[r] == c)
                    {
                        ranks.Add(r);
                    }
                }
            }
            int high = 0;
            if (ranks.Count == 5 && ranks[0] - ranks[4] == 4)
            {
                high = ranks[0];
            }
            else if (ranks.Count == 5 && ranks[0] == 14 && ranks[1] == 5)
            {
                high = 5;
                ranks = new List<int> { 5, 4, 3, 2, 1 };
            }
            int type;
            if (high > 0 && flush)
            {
                type = high == 14 ? 10 : 9;
            }
            else if (count[ranks[0]] == 4)
            {
                type = 8;
            }
            else if (count[ranks[0]] == 3 && count[ranks[1]] == 2)
            {
                type = 7;
            }
            else if (flush)
            {
                type = 6;
            }
            else if (high > 0)
            {
                type = 5;
            }
            else if (count[ranks[0]] == 3)
            {
                type = 4;
            }
            else if (count[ranks[0]] == 2)
            {
                type = count[ranks[1]] == 2 ? 3 : 2;
            }
            else
            {
                type = 1;
            }
            long score = (long)type << 40;
            for (int i = 0; i < ranks.Count; i++)
            {
                score |= (long)ranks[i] << (4 * (4 - i));
            }
            return score;
        }

        /// <summary>
        /// A player who stands up or leaves folds the hand in play.
        /// </summary>
        private static void Left(Session session, Room room)
        {
            Hand hand = HandOf(room);
            if (!hand.Running)
            {
                return;
            }
            for (int i = 0; i < hand.In.Length; i++)
            {
                if (hand.In[i] && room.Chairs[i] == null)
                {
                    hand.In[i] = false;
                    if (i == hand.Current)
                    {
                        Advance(room, hand);
                        return;
                    }
                }
            }
            int left = Array.FindAll(hand.In, x => x).Length;
            if (left == 1)
            {
                Showdown(room, hand, false);
            }
        }

        /// <summary>
        /// The player adds the amount to the shared jackpot, from the balance and table chips (0 buys
        /// none); it is refused above the table chips.
        /// </summary>
        private static void BuyJackpot(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            CS_SUBS_BUY_JACKPOT request = Server.Private<CS_SUBS_BUY_JACKPOT>(json);
            SC_SUBS_BUY_JACKPOT reply = new SC_SUBS_BUY_JACKPOT();
            reply.jackpotVal = request.jackpotVal;
            reply.result = chair >= 0 && request.jackpotVal >= 0 && request.jackpotVal <= room.Jettons[chair];
            if (reply.result && request.jackpotVal > 0)
            {
                room.Jettons[chair] -= request.jackpotVal;
                session.Account.Coin -= request.jackpotVal;
                LobbyHandlers.Jackpot += request.jackpotVal;
            }
            session.SendGame(GameId, 6, reply);
        }

        /// <summary>
        /// The echo of the check sent at the start of a hand: the player is there, so a turn
        /// waits its full time.
        /// </summary>
        private static void IsOnline(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair < 0)
            {
                return;
            }
            Hand hand = HandOf(room);
            CS_SUBS_IS_ONLINE request = Server.Private<CS_SUBS_IS_ONLINE>(json);
            if (hand.Running && request.uniqueId == hand.UniqueId)
            {
                hand.Online[chair] = true;
            }
        }
    }
}
