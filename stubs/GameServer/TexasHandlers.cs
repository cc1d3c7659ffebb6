// The stand-in game server, not the real one: Texas Hold'em (game 4): a hand at each table, its bets in turn, the showdown, the jackpot buy and its win, the pre-selection, and the is-online check.
using System;
using System.Collections.Generic;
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
    /// ace. The betting round is TurnBetting's; this class hands in Texas's messages, deal and hands.
    /// </summary>
    public sealed class TexasHandlers : TurnBetting
    {
        /// <summary>
        /// The jackpot's multiples of the jackpot bought, for the hand types 10 (royal flush), 9
        /// (straight flush), 8 (four of a kind) and 7 (full house): the lobby jackpot page's tabs
        /// 1 to 4.
        /// </summary>
        private static readonly int[] JackpotTimes = { 100, 50, 20, 10 };

        private TexasHandlers() : base("4", nextHandMilliseconds: 15000, firstButton: -1, lastStreet: 3)
        {
        }

        public static void Register()
        {
            TexasHandlers texas = new TexasHandlers();
            texas.RegisterBetting();
            Server.GameMessages[(texas.GameId, 9)] = texas.PreSelection;
            RoomHandlers.RoomPrivate[texas.GameId] = RoomPrivate;
        }

        /// <summary>
        /// The seated player's pre-selection (9) for the next turn in the hand, 0 none; the player
        /// is answered with it.
        /// </summary>
        private void PreSelection(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            if (chair < 0 || !HandOf(room).Running)
            {
                return;
            }
            CS_SUBS_PRE_SELECTION request = Server.Private<CS_SUBS_PRE_SELECTION>(json);
            HandOf(room).PreSelection[chair] = request.selectRes;
            session.SendGame(GameId, 9, new SC_SUBS_PRE_SELECTION { selectRes = request.selectRes });
        }

        /// <summary>
        /// The room's settings for the enter reply: the take-in range, the three jackpot buys (one,
        /// two and five small blinds) and the jackpot's multiples.
        /// </summary>
        private static string RoomPrivate(Room room)
        {
            FixRoomTexasInfo info = new FixRoomTexasInfo();
            info.minGold = room.Min;
            info.maxGold = room.Max;
            info.buyjackpot1 = room.Small;
            info.buyjackpot2 = room.Small * 2;
            info.buyjackpot3 = room.Small * 5;
            info.royalFlushTimes = JackpotTimes[0];
            info.straightFlushTimes = JackpotTimes[1];
            info.fourKindTimes = JackpotTimes[2];
            info.fullHouseTimes = JackpotTimes[3];
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// The blinds, the start, each player's two cards, and the first turn to the seat after the
        /// big blind.
        /// </summary>
        protected override void Deal(Room room, Hand hand)
        {
            int chairs = room.Chairs.Length;
            hand.Deck = new List<int>();
            for (int suit = 0; suit < 4; suit++)
            {
                for (int rank = 1; rank <= 13; rank++)
                {
                    hand.Deck.Insert(random.Next(hand.Deck.Count + 1), suit * 16 + rank);
                }
            }
            hand.Board.Clear();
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

        protected override void Notice(Room room, Hand hand, int chair, long max, long toCall)
        {
            long stack = room.Jettons[chair];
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
        }

        protected override void SendBet(Room room, int chair, int betType, long amount)
        {
            room.SendGame(4, new SC_SUBS_SEND_BET { iCharId = chair, betType = betType, betCount = amount, totalJetton = room.Jettons[chair], allPacketJetton = room.Chairs[chair].Coin, logicSeq = ++room.LogicSeq });
        }

        protected override void SendPot(Room room, Hand hand)
        {
            room.SendGame(12, new SC_SUBS_UPDATE_POTLIST { potList = new[] { Pot(hand) }, logicSeq = ++room.LogicSeq });
        }

        /// <summary>
        /// The flop's three cards, then the turn's and the river's one; the table sees the board.
        /// </summary>
        protected override void DealStreet(Room room, Hand hand)
        {
            int count = hand.Street == 1 ? 3 : 1;
            for (int i = 0; i < count; i++)
            {
                hand.Board.Add(Draw(hand));
            }
            room.SendGame(2, new SC_SUBS_SEND_PUBLIC_CARDS { publicCardList = hand.Board.ToArray(), logicSeq = ++room.LogicSeq });
        }

        /// <summary>
        /// The best five of the board and the chair's two cards.
        /// </summary>
        protected override long ScoreOf(Hand hand, int chair, out int[] best)
        {
            List<int> seven = new List<int>(hand.Board);
            seven.AddRange(hand.Hole[chair]);
            return Best(seven, out best);
        }

        protected override void SendResult(Room room, Hand hand, bool shown, long[] score, int[][] best, List<int> winners, long[] won, int[] keyCards)
        {
            List<CmpPlayer> all = new List<CmpPlayer>();
            for (int i = 0; i < hand.In.Length; i++)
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
            potRes.ShowKeyCard = keyCards;
            potRes.winNoticeType = shown ? 1 : 0;

            SC_SUBS_COMP_CARDS_RES result = new SC_SUBS_COMP_CARDS_RES();
            result.GameResult = new[] { potRes };
            result.AllPlayerCmpRes = all.ToArray();
            result.AllJackpotWinRes = JackpotWins(room, hand, shown, score).ToArray();
            result.logicSeq = ++room.LogicSeq;
            room.SendGame(5, result);
        }

        /// <summary>
        /// A player still in at a shown showdown, who bought the jackpot and holds a full house or
        /// better, wins the jackpot bought times its multiple, as far as the jackpot goes, into the
        /// balance.
        /// </summary>
        private List<JackpotRes> JackpotWins(Room room, Hand hand, bool shown, long[] score)
        {
            List<JackpotRes> wins = new List<JackpotRes>();
            for (int i = 0; i < hand.In.Length; i++)
            {
                int bought;
                if (!hand.Started[i] || room.Chairs[i] == null || !hand.Jackpot.TryGetValue(room.Chairs[i], out bought))
                {
                    continue;
                }
                int type = (int)(score[i] >> 40);
                if (hand.In[i] && shown && type >= 7)
                {
                    int win = (int)Math.Min((long)bought * JackpotTimes[10 - type], LobbyHandlers.Jackpot);
                    LobbyHandlers.Jackpot -= win;
                    room.Chairs[i].Coin += win;
                    LobbyHandlers.JackpotWon(GameId, 11 - type, room.Chairs[i], int.Parse(room.Id), win);
                    wins.Add(new JackpotRes { CharId = i, winJetton = win });
                }
            }
            return wins;
        }

        /// <summary>
        /// The hand as the history page reads it, with the jackpot the player bought for it; the
        /// player's next hand starts with none bought.
        /// </summary>
        protected override string History(Room room, Hand hand, int self, long[] won, int[] keyCards)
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
            history.smallBlindCount = room.Small;
            history.bigBlindCount = room.Big;
            hand.Jackpot.TryGetValue(room.Chairs[self], out history.JackPot);
            hand.Jackpot.Remove(room.Chairs[self]);
            List<hisMemberInfo> members = new List<hisMemberInfo>();
            for (int i = 0; i < hand.Started.Length; i++)
            {
                if (hand.Started[i] && room.Chairs[i] != null)
                {
                    members.Add(new hisMemberInfo { bIsSet = true, bIsPlay = true, name = room.Chairs[i].Name, iChairId = i, winJetton = won[i], totalJetton = room.Jettons[i], icon = room.Chairs[i].Icon, handCards = hand.Hole[i], betState = hand.In[i] ? 0 : 1 });
                }
            }
            history.memList = members.ToArray();
            return JsonUtility.ToJson(history);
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

        protected override void ReadBet(string json, out int betType, out long betCount)
        {
            CS_SUBS_SEND_BET request = Server.Private<CS_SUBS_SEND_BET>(json);
            betType = request.betType;
            betCount = request.betCount;
        }

        protected override long ReadOnlineId(string json)
        {
            return Server.Private<CS_SUBS_IS_ONLINE>(json).uniqueId;
        }

        /// <summary>
        /// The player adds the amount to the shared jackpot, from the balance and table chips (0 buys
        /// none); it is refused above the table chips. It holds for the player's hand in play, else
        /// the next.
        /// </summary>
        protected override void BuyJackpot(Session session, string json)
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
    }
}
