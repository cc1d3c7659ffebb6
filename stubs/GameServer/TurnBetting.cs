// The stand-in game server, not the real one: the betting round Texas Hold'em and Domino share: a hand at each table, its bets in turn, its streets, the pot to the best hand, a player leaving, a pre-selection and the is-online check.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
    /// <summary>
    /// A game whose hand is bet in turn, one instance a game: a hand starts when a player sits at a
    /// table with someone to play against, and the seats bet in turn (3 tells whose turn it is, 4
    /// each bet). A street ends when every player still in has matched the highest bet; the pot is
    /// shown (12) and the next street dealt, after the last the showdown. The last player in, or the
    /// best hand, takes the pot (5). The stand-in players check or call and now and then raise; a
    /// player's turn ends in a check or fold when the time runs out. Chips bet and won move the
    /// player's table chips and balance together. The next hand starts a few seconds later while a
    /// player is seated. The game hands in what differs: its messages (each its own protocol's
    /// classes), its deal and streets and its hands' scores.
    /// </summary>
    public abstract class TurnBetting
    {
        protected const int TurnSeconds = 20;

        private const int OfflineMilliseconds = 3000;

        private const int StartMilliseconds = 1500;

        private const int StreetMilliseconds = 1000;

        protected class Hand
        {
            public int UniqueId;

            public int Button;

            public bool Running;

            public List<int> Deck;

            public int[][] Hole;

            /// <summary>
            /// The cards dealt face up (Texas).
            /// </summary>
            public readonly List<int> Board = new List<int>();

            public bool[] Started;

            public bool[] In;

            public bool[] AllIn;

            public bool[] Acted;

            public bool[] Online;

            public long[] TurnBet;

            public long[] TotalBet;

            public int Current = -1;

            /// <summary>
            /// 0 while the first cards are bet, one more each street dealt after.
            /// </summary>
            public int Street;

            public long MinRaise;

            /// <summary>
            /// The jackpot each player bought since the last hand recorded for them, for that hand's
            /// jackpot win (Texas) and history (Texas and Domino).
            /// </summary>
            public readonly Dictionary<Account, int> Jackpot = new Dictionary<Account, int>();

            public int Raises;

            /// <summary>
            /// Each chair's pre-selected action for its next turn (Texas), 0 for none.
            /// </summary>
            public int[] PreSelection;

            public Timer Timer;
        }

        protected readonly string GameId;

        private readonly int nextHandMilliseconds;

        private readonly int firstButton;

        private readonly int lastStreet;

        protected readonly Random random = new Random();

        private readonly Dictionary<Room, Hand> hands = new Dictionary<Room, Hand>();

        private int uniqueIds = 1000;

        /// <summary>
        /// firstButton is the chair the first hand's button passes on from; the showdown follows
        /// the lastStreet's bets.
        /// </summary>
        protected TurnBetting(string gameId, int nextHandMilliseconds, int firstButton, int lastStreet)
        {
            GameId = gameId;
            this.nextHandMilliseconds = nextHandMilliseconds;
            this.firstButton = firstButton;
            this.lastStreet = lastStreet;
        }

        /// <summary>
        /// The hand's first deal, after the seats in it are known and the button moved on: the
        /// blinds or antes, the start (7), each player's cards and the first turn.
        /// </summary>
        protected abstract void Deal(Room room, Hand hand);

        /// <summary>
        /// Tells the table (3) whose turn it is and what that seat may do.
        /// </summary>
        protected abstract void Notice(Room room, Hand hand, int chair, long max, long toCall);

        /// <summary>
        /// Tells the table (4) the chair's bet of amount chips.
        /// </summary>
        protected abstract void SendBet(Room room, int chair, int betType, long amount);

        /// <summary>
        /// Shows the table the pot (12).
        /// </summary>
        protected abstract void SendPot(Room room, Hand hand);

        /// <summary>
        /// Deals the street hand.Street.
        /// </summary>
        protected abstract void DealStreet(Room room, Hand hand);

        /// <summary>
        /// The score of the chair's hand at the showdown, the higher the better; best gets the cards
        /// it shows.
        /// </summary>
        protected abstract long ScoreOf(Hand hand, int chair, out int[] best);

        /// <summary>
        /// Tells the table (5) the showdown: each seat's cards and chips won; keyCards are the
        /// winning cards shown.
        /// </summary>
        protected abstract void SendResult(Room room, Hand hand, bool shown, long[] score, int[][] best, List<int> winners, long[] won, int[] keyCards);

        /// <summary>
        /// The hand as the history page reads it, for the player at self, as JSON.
        /// </summary>
        protected abstract string History(Room room, Hand hand, int self, long[] won, int[] keyCards);

        /// <summary>
        /// The bet the client sent: its type and chips.
        /// </summary>
        protected abstract void ReadBet(string json, out int betType, out long betCount);

        /// <summary>
        /// The hand's unique id the client's is-online echo carries.
        /// </summary>
        protected abstract long ReadOnlineId(string json);

        /// <summary>
        /// The player adds to the shared jackpot (6).
        /// </summary>
        protected abstract void BuyJackpot(Session session, string json);

        /// <summary>
        /// Registers the game's bet, jackpot buy and is-online echo, and its hands' start and end
        /// with the players sitting down and leaving.
        /// </summary>
        protected void RegisterBetting()
        {
            Server.GameMessages[(GameId, 4)] = Bet;
            Server.GameMessages[(GameId, 6)] = BuyJackpot;
            Server.GameMessages[(GameId, 15)] = IsOnline;
            RoomHandlers.Seated[GameId] = (session, room) => StartLater(room, StartMilliseconds);
            RoomHandlers.Left[GameId] = Left;
        }

        protected Hand HandOf(Room room)
        {
            Hand hand;
            if (!hands.TryGetValue(room, out hand))
            {
                hand = new Hand();
                hand.Button = firstButton;
                hands.Add(room, hand);
            }
            return hand;
        }

        private static void Later(Hand hand, int milliseconds, Action action)
        {
            hand.Timer = Server.Later(hand.Timer, milliseconds, action);
        }

        protected static bool IsStandIn(Room room, int chair)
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

        protected static Session SessionOf(Room room, int chair)
        {
            return room.Sessions.Find(session => session.Account == room.Chairs[chair]);
        }

        /// <summary>
        /// Starts the table's hand after milliseconds, unless one is running.
        /// </summary>
        private void StartLater(Room room, int milliseconds)
        {
            Hand hand = HandOf(room);
            if (hand.Running)
            {
                return;
            }
            Later(hand, milliseconds, () => Start(room));
        }

        /// <summary>
        /// A hand needs a player at the table and two seats with at least a big blind; a stand-in
        /// short of it buys in again.
        /// </summary>
        private void Start(Room room)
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
            hand.Hole = new int[chairs][];
            hand.Started = new bool[chairs];
            hand.In = new bool[chairs];
            hand.AllIn = new bool[chairs];
            hand.Acted = new bool[chairs];
            hand.Online = new bool[chairs];
            hand.TurnBet = new long[chairs];
            hand.TotalBet = new long[chairs];
            hand.PreSelection = new int[chairs];
            for (int i = 0; i < chairs; i++)
            {
                hand.Started[i] = hand.In[i] = room.Chairs[i] != null && room.Jettons[i] >= room.Big;
            }
            hand.Street = 0;
            hand.Raises = 0;
            hand.MinRaise = room.Big;
            hand.Button = Next(hand, hand.Button);
            Deal(room, hand);
        }

        protected static int Draw(Hand hand)
        {
            int card = hand.Deck[0];
            hand.Deck.RemoveAt(0);
            return card;
        }

        /// <summary>
        /// The next chair after chair still in the hand (and, with open, not all in), or -1.
        /// </summary>
        protected static int Next(Hand hand, int chair, bool open = false)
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
        protected static void Put(Room room, Hand hand, int chair, long amount)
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

        private static long MaxTurnBet(Hand hand)
        {
            long max = 0;
            foreach (long bet in hand.TurnBet)
            {
                max = Math.Max(max, bet);
            }
            return max;
        }

        protected static long Pot(Hand hand)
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
        /// moment, as does a player's pre-selection (fold 1, check or fold 2, check 3, call
        /// any 4, call 5, all in 6; a check facing a bet is dropped), else the player's turn ends with
        /// a check or fold when its time runs out.
        /// </summary>
        protected void Turn(Room room, Hand hand, int chair)
        {
            hand.Current = chair;
            long max = MaxTurnBet(hand);
            long toCall = max - hand.TurnBet[chair];
            Notice(room, hand, chair, max, toCall);
            int pre = hand.PreSelection[chair];
            int preBet = pre == 1 || (pre == 2 && toCall > 0) ? 1 : pre == 6 ? 3 : toCall == 0 ? 2 : pre >= 4 ? 4 : 0;
            hand.PreSelection[chair] = 0;

            if (IsStandIn(room, chair))
            {
                Later(hand, random.Next(600, 1200), () => StandInBets(room, hand, chair));
            }
            else if (pre > 0 && preBet > 0)
            {
                Later(hand, random.Next(600, 1200), () => Act(room, hand, chair, preBet, 0));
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
        private void StandInBets(Room room, Hand hand, int chair)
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
        private void Bet(Session session, string json)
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
            int betType;
            long betCount;
            ReadBet(json, out betType, out betCount);
            if (!Act(room, hand, chair, betType, betCount))
            {
                Turn(room, hand, chair);
            }
        }

        private bool Act(Room room, Hand hand, int chair, int betType, long betCount)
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
            SendBet(room, chair, amount > 0 && hand.AllIn[chair] ? 3 : betType, amount);
            Advance(room, hand);
            return true;
        }

        /// <summary>
        /// The next seat's turn, or the next street when every seat still in has matched the
        /// highest bet, or the showdown.
        /// </summary>
        private void Advance(Room room, Hand hand)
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

            SendPot(room, hand);
            for (int i = 0; i < hand.TurnBet.Length; i++)
            {
                hand.TurnBet[i] = 0;
                hand.Acted[i] = false;
            }
            hand.MinRaise = room.Big;
            hand.Raises = 0;
            // With fewer than two seats left to bet, the streets are dealt one after the other.
            do
            {
                if (hand.Street == lastStreet)
                {
                    Showdown(room, hand, true);
                    return;
                }
                hand.Street++;
                DealStreet(room, hand);
            }
            while (open < 2);
            // The next street's first turn comes a moment after its deal, once the last bet's page has closed.
            hand.Current = -1;
            Later(hand, StreetMilliseconds, () => Turn(room, hand, Next(hand, hand.Button, true)));
        }

        /// <summary>
        /// The best hand still in takes the pot (shared on a tie); with one player left it is
        /// that player's without showing the cards.
        /// </summary>
        private void Showdown(Room room, Hand hand, bool shown)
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
                    score[i] = ScoreOf(hand, i, out best[i]);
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
            int[] keyCards = shown ? best[winners[0]] : new int[0];
            SendResult(room, hand, shown, score, best, winners, won, keyCards);

            for (int i = 0; i < chairs; i++)
            {
                if (hand.Started[i] && room.Chairs[i] != null && !IsStandIn(room, i))
                {
                    room.Chairs[i].RecordRound(GameId, room.Id, hand.TotalBet[i], won[i], History(room, hand, i, won, keyCards));
                }
            }
            hand.Running = false;
            hand.Current = -1;
            room.Playing = false;
            StartLater(room, nextHandMilliseconds);
        }

        /// <summary>
        /// A player who stands up or leaves folds the hand in play, and loses what it took from
        /// them, with the jackpot bought for it; the chair plays no more part in the hand.
        /// </summary>
        private void Left(Session session, Room room)
        {
            Hand hand = HandOf(room);
            if (!hand.Running)
            {
                return;
            }
            for (int i = 0; i < hand.In.Length; i++)
            {
                if (hand.Started[i] && room.Chairs[i] == null)
                {
                    session.Account.RecordRound(GameId, room.Id, hand.TotalBet[i], 0);
                    hand.Jackpot.Remove(session.Account);
                    hand.Started[i] = false;
                }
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
        /// The echo of the check sent at the start of a hand: the player is there, so a turn
        /// waits its full time.
        /// </summary>
        private void IsOnline(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair < 0)
            {
                return;
            }
            Hand hand = HandOf(room);
            long uniqueId = ReadOnlineId(json);
            if (hand.Running && uniqueId == hand.UniqueId)
            {
                hand.Online[chair] = true;
            }
        }
    }
}
