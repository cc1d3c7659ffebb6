// The stand-in game server, not the real one: Domino (game 5, QiuQiu) for its 2-D and 3-D tables: a round at each table, its bets in turn, the fourth tile and its peek, the showdown, the jackpot buy and its win, and the is-online check.
using System;
using System.Collections.Generic;
using System.Threading;
using ClientProto;
using DominoProto;
using FixRoomTexasInfo = DominoProto.FixRoomTexasInfo;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// A round starts when a player sits at a table with someone to play against (7): each seat
    /// puts in the ante (the small stake) and the pot is shown (12), each player gets three tiles
    /// (1) and the seats bet in turn (3 tells whose turn it is, 4 each bet). When every player
    /// still in has matched the highest bet the pot is shown again, the fourth tile is dealt (1
    /// again, all four tiles) and the seats bet again. A player who peeks at the fourth tile (16) shows it to the table. The
    /// last player in, or the best hand, takes the pot (5): each hand is split into two pairs of
    /// tiles, a pair worth its pips modulo 10, and the hands compare by their better pair, then the
    /// other; the client names the special hands itself. The stand-in players check or call and
    /// now and then raise; a player's turn ends in a check or fold when the time runs out. Chips
    /// bet and won move the player's table chips and balance together. The next round starts a
    /// few seconds later while a player is seated. A tile is its two halves' pips, tens and units.
    /// The 2-D (UIGame5Root) and 3-D (RootForPointGame) tables speak the same messages.
    /// </summary>
    public static class DominoHandlers
    {
        private const string GameId = "5";

        private const int TurnSeconds = 20;

        private const int OfflineMilliseconds = 3000;

        private const int StartMilliseconds = 1500;

        /// <summary>
        /// The client plays a showdown out, a jackpot win after it, in about 15 seconds.
        /// </summary>
        private const int NextHandMilliseconds = 20000;

        private class Hand
        {
            public int UniqueId;

            public int Button;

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

            /// <summary>
            /// 0 while the first three tiles are bet, 1 after the fourth.
            /// </summary>
            public int Street;

            public long MinRaise;

            /// <summary>
            /// The jackpot each player bought since the last hand recorded for them, for that hand's history.
            /// </summary>
            public readonly Dictionary<Account, int> Jackpot = new Dictionary<Account, int>();

            public int Raises;

            public Timer Timer;
        }

        private static readonly Random random = new Random();

        private static readonly Dictionary<Room, Hand> hands = new Dictionary<Room, Hand>();

        private static int uniqueIds = 1000;

        /// <summary>
        /// The jackpot's multiples of the jackpot bought, for the hands the client's tile logic names
        /// (CardTypeJudgeLogic), in its order and the jackpot page's rows: six god, twin series, big
        /// series, small series.
        /// </summary>
        private static readonly int[] JackpotTimes = { 100, 50, 20, 10 };

        /// <summary>
        /// The four tiles a test deals each player (null: the shuffled deck's).
        /// </summary>
        public static int[] PlayerTiles;

        public static void Register()
        {
            Server.GameMessages[(GameId, 4)] = Bet;
            Server.GameMessages[(GameId, 6)] = BuyJackpot;
            Server.GameMessages[(GameId, 15)] = IsOnline;
            Server.GameMessages[(GameId, 16)] = ShowLastCard;
            RoomHandlers.RoomPrivate[GameId] = RoomPrivate;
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
            for (int up = 0; up <= 6; up++)
            {
                for (int down = up; down <= 6; down++)
                {
                    hand.Deck.Insert(random.Next(hand.Deck.Count + 1), up * 10 + down);
                }
            }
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
            for (int i = 0; i < chairs; i++)
            {
                if (hand.Started[i])
                {
                    Put(room, hand, i, room.Small);
                }
            }

            SC_SUBS_GAME_START start = new SC_SUBS_GAME_START();
            List<ChairStatus> list = new List<ChairStatus>();
            for (int i = 0; i < chairs; i++)
            {
                if (hand.Started[i])
                {
                    list.Add(Status(room, hand, i, 7));
                }
            }
            start.playerIdList = list.ToArray();
            start.gameUniqueId = hand.UniqueId;
            start.button = hand.Button;
            start.logicSeq = ++room.LogicSeq;
            room.SendGame(7, start);
            SendPot(room, hand);

            if (PlayerTiles != null)
            {
                hand.Deck.RemoveAll(tile => Array.IndexOf(PlayerTiles, tile) >= 0);
            }
            for (int i = 0; i < chairs; i++)
            {
                if (!hand.Started[i])
                {
                    continue;
                }
                hand.Hole[i] = PlayerTiles != null && !IsStandIn(room, i) ? PlayerTiles : new[] { Draw(hand), Draw(hand), Draw(hand), Draw(hand) };
                Session session = SessionOf(room, i);
                if (session != null)
                {
                    session.SendGame(GameId, 15, new SC_SUBS_IS_ONLINE { uniqueId = hand.UniqueId });
                }
            }
            SendTiles(room, hand);
            Turn(room, hand, Next(hand, hand.Button));
        }

        /// <summary>
        /// The pot so far; the chips in front of the seats go into it.
        /// </summary>
        private static void SendPot(Room room, Hand hand)
        {
            long[] pot = { Pot(hand) };
            room.SendGame(12, new SC_SUBS_UPDATE_POTLIST { potList = pot, potShow = pot, logicSeq = ++room.LogicSeq });
        }

        /// <summary>
        /// Each player's tiles of the street: the first three, then all four.
        /// </summary>
        private static void SendTiles(Room room, Hand hand)
        {
            for (int i = 0; i < hand.Hole.Length; i++)
            {
                Session session = hand.Started[i] ? SessionOf(room, i) : null;
                if (session != null)
                {
                    SC_SUBS_SEND_HAND_CARD tiles = new SC_SUBS_SEND_HAND_CARD();
                    tiles.cardList = hand.Street == 0 ? new[] { hand.Hole[i][0], hand.Hole[i][1], hand.Hole[i][2] } : hand.Hole[i];
                    tiles.isFirstTurn = hand.Street == 0;
                    tiles.isAllIn = hand.AllIn[i];
                    tiles.tableStatus = hand.Street + 1;
                    tiles.potJetton = Pot(hand);
                    tiles.logicSeq = ++room.LogicSeq;
                    session.SendGame(GameId, 1, tiles);
                }
            }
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
            notice.iPot = pot;
            notice.bCanPot1 = max + pot <= notice.iMyJetton && pot >= hand.MinRaise;
            notice.bCanPot3 = max + 3 * pot <= notice.iMyJetton && pot >= hand.MinRaise;
            notice.bCanPot5 = max + 5 * pot <= notice.iMyJetton && pot >= hand.MinRaise;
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
        /// The next seat's turn, or the fourth tile when every seat still in has matched the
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

            SendPot(room, hand);
            for (int i = 0; i < hand.TurnBet.Length; i++)
            {
                hand.TurnBet[i] = 0;
                hand.Acted[i] = false;
            }
            hand.MinRaise = room.Big;
            hand.Raises = 0;
            if (hand.Street == 1)
            {
                Showdown(room, hand, true);
                return;
            }
            hand.Street++;
            SendTiles(room, hand);
            if (open < 2)
            {
                Showdown(room, hand, true);
                return;
            }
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
                    score[i] = Best(hand.Hole[i], out best[i]);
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
                cmp.cardType = hand.In[i] && shown ? 1 : 0;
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
            result.AllJackpotWinRes = JackpotWins(room, hand).ToArray();
            result.logicSeq = ++room.LogicSeq;
            room.SendGame(5, result);

            for (int i = 0; i < chairs; i++)
            {
                if (hand.Started[i] && room.Chairs[i] != null && !IsStandIn(room, i))
                {
                    room.Chairs[i].RecordRound(GameId, room.Id, hand.TotalBet[i], won[i], JsonUtility.ToJson(History(room, hand, i, won, potRes.ShowKeyCard)));
                    hand.Jackpot.Remove(room.Chairs[i]);
                }
            }
            hand.Running = false;
            hand.Current = -1;
            room.Playing = false;
            StartLater(room, NextHandMilliseconds);
        }

        /// <summary>
        /// A player still in with all four tiles, who bought the jackpot this hand and holds one of the
        /// jackpot's hands, wins the jackpot bought times its multiple, as far as the jackpot goes, into
        /// the balance.
        /// </summary>
        private static List<JackpotRes> JackpotWins(Room room, Hand hand)
        {
            List<JackpotRes> wins = new List<JackpotRes>();
            for (int i = 0; i < hand.In.Length; i++)
            {
                int bought;
                if (!hand.In[i] || hand.Street != 1 || room.Chairs[i] == null || !hand.Jackpot.TryGetValue(room.Chairs[i], out bought))
                {
                    continue;
                }
                int type = JackpotHand(hand.Hole[i]);
                if (type >= 0)
                {
                    int win = (int)Math.Min((long)bought * JackpotTimes[type], LobbyHandlers.Jackpot);
                    LobbyHandlers.Jackpot -= win;
                    room.Chairs[i].Coin += win;
                    LobbyHandlers.JackpotWon(GameId, type + 1, room.Chairs[i], int.Parse(room.Id), win);
                    wins.Add(new JackpotRes { CharId = i, winJetton = win });
                }
            }
            return wins;
        }

        /// <summary>
        /// The hand's row of JackpotTimes as the client's tile logic names it, or -1: every tile six
        /// pips, every tile a double, 39 pips or more, 9 or fewer, the first that holds.
        /// </summary>
        private static int JackpotHand(int[] tiles)
        {
            int pips = 0;
            foreach (int tile in tiles)
            {
                pips += Pips(tile);
            }
            if (Array.TrueForAll(tiles, tile => Pips(tile) == 6))
            {
                return 0;
            }
            if (Array.TrueForAll(tiles, tile => tile / 10 == tile % 10))
            {
                return 1;
            }
            return pips >= 39 ? 2 : pips <= 9 ? 3 : -1;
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
            history.smallBlindCount = room.Small;
            hand.Jackpot.TryGetValue(room.Chairs[self], out history.JackPot);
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
        /// The score of the hand's best split into two pairs of tiles, the better pair's value
        /// (pips modulo 10) above the other's; best gets the four tiles, the better pair first.
        /// </summary>
        internal static int Best(int[] tiles, out int[] best)
        {
            int top = -1;
            best = null;
            for (int partner = 1; partner < 4; partner++)
            {
                int[] rest = Array.FindAll(new[] { 1, 2, 3 }, i => i != partner);
                int a = Pips(tiles[0]) + Pips(tiles[partner]);
                int b = Pips(tiles[rest[0]]) + Pips(tiles[rest[1]]);
                int high = Math.Max(a % 10, b % 10);
                int low = Math.Min(a % 10, b % 10);
                if (high * 10 + low > top)
                {
                    top = high * 10 + low;
                    best = a % 10 >= b % 10
                        ? new[] { tiles[0], tiles[partner], tiles[rest[0]], tiles[rest[1]] }
                        : new[] { tiles[rest[0]], tiles[rest[1]], tiles[0], tiles[partner] };
                }
            }
            return top;
        }

        private static int Pips(int tile)
        {
            return tile / 10 + tile % 10;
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
        /// The room's settings for the enter reply: the take-in range, the stakes, the three
        /// jackpot buys (one, two and five antes) and the table's state.
        /// </summary>
        private static string RoomPrivate(Room room)
        {
            FixRoomTexasInfo info = new FixRoomTexasInfo();
            info.minGold = room.Min;
            info.maxGold = room.Max;
            info.smallStake = room.Small;
            info.bigStake = room.Big;
            info.buyjackpot1 = room.Small;
            info.buyjackpot2 = room.Small * 2;
            info.buyjackpot3 = room.Small * 5;
            info.royalFlushTimes = JackpotTimes[0];
            info.straightFlushTimes = JackpotTimes[1];
            info.fourKindTimes = JackpotTimes[2];
            info.fullHouseTimes = JackpotTimes[3];
            Hand hand = HandOf(room);
            info.gameStatus = new SC_SUBS_GAME_STATUS();
            info.gameStatus.gameUniqueId = hand.UniqueId;
            info.gameStatus.logicSeq = room.LogicSeq;
            info.gameStatus.button = hand.Button;
            info.gameStatus.curOpChair = hand.Current;
            info.gameStatus.potList = new long[0];
            info.gameStatus.potShow = new long[0];
            List<ChairStatus> list = new List<ChairStatus>();
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                if (room.Chairs[i] != null)
                {
                    ChairStatus status = new ChairStatus();
                    status.charId = i;
                    status.playerid = room.Chairs[i].Id;
                    status.playerNickName = room.Chairs[i].Name;
                    status.totalJetton = room.Jettons[i];
                    status.allPacketJetton = room.Chairs[i].Coin;
                    status.isPlaying = hand.Running && hand.In != null && hand.In[i];
                    list.Add(status);
                }
            }
            info.gameStatus.chairStatusList = list.ToArray();
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// The player looked at the fourth tile: the table sees it.
        /// </summary>
        private static void ShowLastCard(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair < 0)
            {
                return;
            }
            Hand hand = HandOf(room);
            if (hand.Running && hand.Street == 1 && hand.In[chair])
            {
                room.SendGame(16, new SC_SUBS_SHOW_LAST_CARD { iCharId = chair, card = hand.Hole[chair][3] });
            }
        }

        /// <summary>
        /// The player adds the amount to the shared jackpot, from the balance and table chips (0 buys
        /// none); it is refused above the table chips. The player's next recorded hand shows it.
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
                Hand hand = HandOf(room);
                hand.Jackpot[session.Account] = (hand.Jackpot.ContainsKey(session.Account) ? hand.Jackpot[session.Account] : 0) + request.jackpotVal;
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
            SC_SUBS_IS_ONLINE request = Server.Private<SC_SUBS_IS_ONLINE>(json);
            if (hand.Running && request.uniqueId == hand.UniqueId)
            {
                hand.Online[chair] = true;
            }
        }
    }
}
