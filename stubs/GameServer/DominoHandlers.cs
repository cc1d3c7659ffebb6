// The stand-in game server, not the real one: Domino (game 5, QiuQiu) for its 2-D and 3-D tables: a round at each table, its bets in turn, the fourth tile and its peek, the showdown, the jackpot buy and its win, the chips added, the room sent again after a stand up, and the is-online check.
using System;
using System.Collections.Generic;
using ClientProto;
using DominoProto;
using FixRoomTexasInfo = DominoProto.FixRoomTexasInfo;
using CS_SUBS_ADD_CHIPS = DominoProto.CS_SUBS_ADD_CHIPS;
using SC_SUBS_ADD_CHIPS = DominoProto.SC_SUBS_ADD_CHIPS;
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
    /// The 2-D (UIGame5Root) and 3-D (RootForPointGame) tables speak the same messages. The betting
    /// round is TurnBetting's; this class hands in Domino's messages, deal and hands.
    /// </summary>
    public sealed class DominoHandlers : TurnBetting
    {
        /// <summary>
        /// The client plays a showdown out, a jackpot win after it, in about 15 seconds.
        /// </summary>
        private const int NextHandMilliseconds = 20000;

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

        private DominoHandlers() : base("5", NextHandMilliseconds, firstButton: 0, lastStreet: 1)
        {
        }

        public static void Register()
        {
            DominoHandlers domino = new DominoHandlers();
            domino.RegisterBetting();
            Server.GameMessages[(domino.GameId, 16)] = domino.ShowLastCard;
            Server.GameMessages[(domino.GameId, 14)] = domino.AddChips;
            RoomHandlers.RoomPrivate[domino.GameId] = domino.RoomPrivate;
            // The 3-D table lays its seats out anew, and closes its back page, from the room sent
            // again, as at each deal: so it is sent after a player stands up or leaves.
            Action<Session, Room> left = RoomHandlers.Left[domino.GameId];
            RoomHandlers.Left[domino.GameId] = (session, room) =>
            {
                left(session, room);
                foreach (Session inRoom in room.Sessions.ToArray())
                {
                    RoomHandlers.EnterRoom(inRoom, room, false);
                }
            };
        }

        /// <summary>
        /// The antes, the start, the pot, each player's first three tiles, and the first turn to the
        /// seat after the button.
        /// </summary>
        protected override void Deal(Room room, Hand hand)
        {
            int chairs = room.Chairs.Length;
            hand.Deck = new List<int>();
            for (int up = 0; up <= 6; up++)
            {
                for (int down = up; down <= 6; down++)
                {
                    hand.Deck.Insert(random.Next(hand.Deck.Count + 1), up * 10 + down);
                }
            }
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
            // The client marks the seats in the hand playing from the room's state, which it reads
            // anew from a room-enter it is sent again.
            foreach (Session session in room.Sessions.ToArray())
            {
                RoomHandlers.EnterRoom(session, room, false);
            }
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
            DealStreet(room, hand);
            Turn(room, hand, Next(hand, hand.Button));
        }

        /// <summary>
        /// The pot so far; the chips in front of the seats go into it. The client draws each pot of
        /// potShow but its last entry, the one the chips fly to next: the pot, then none.
        /// </summary>
        protected override void SendPot(Room room, Hand hand)
        {
            long[] pot = { Pot(hand) };
            room.SendGame(12, new SC_SUBS_UPDATE_POTLIST { potList = pot, potShow = new[] { Pot(hand), 0L }, logicSeq = ++room.LogicSeq });
        }

        /// <summary>
        /// Each player's tiles of the street: the first three, then all four.
        /// </summary>
        protected override void DealStreet(Room room, Hand hand)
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
            notice.iPot = pot;
            notice.bCanPot1 = max + pot <= notice.iMyJetton && pot >= hand.MinRaise;
            notice.bCanPot3 = max + 3 * pot <= notice.iMyJetton && pot >= hand.MinRaise;
            notice.bCanPot5 = max + 5 * pot <= notice.iMyJetton && pot >= hand.MinRaise;
            notice.logicSeq = ++room.LogicSeq;
            room.SendGame(3, notice);
        }

        protected override void SendBet(Room room, int chair, int betType, long amount)
        {
            room.SendGame(4, new SC_SUBS_SEND_BET { iCharId = chair, betType = betType, betCount = amount, totalJetton = room.Jettons[chair], allPacketJetton = room.Chairs[chair].Coin, logicSeq = ++room.LogicSeq });
        }

        protected override long ScoreOf(Hand hand, int chair, out int[] best)
        {
            return Best(hand.Hole[chair], out best);
        }

        /// <summary>
        /// The showdown, with the jackpot wins of the players still in.
        /// </summary>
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
            potRes.ShowKeyCard = keyCards;
            potRes.winNoticeType = shown ? 1 : 0;

            SC_SUBS_COMP_CARDS_RES result = new SC_SUBS_COMP_CARDS_RES();
            result.GameResult = new[] { potRes };
            result.AllPlayerCmpRes = all.ToArray();
            result.AllJackpotWinRes = JackpotWins(room, hand).ToArray();
            result.logicSeq = ++room.LogicSeq;
            room.SendGame(5, result);
        }

        /// <summary>
        /// A player still in with all four tiles, who bought the jackpot this hand and holds one of the
        /// jackpot's hands, wins the jackpot bought times its multiple, as far as the jackpot goes, into
        /// the balance.
        /// </summary>
        private List<JackpotRes> JackpotWins(Room room, Hand hand)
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
        /// The hand as the history page reads it, a member at each chair's index (an empty chair
        /// unset), with the jackpot the player bought for it; the player's next hand starts with
        /// none bought.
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
            history.smallBlindCount = room.Small;
            hand.Jackpot.TryGetValue(room.Chairs[self], out history.JackPot);
            hand.Jackpot.Remove(room.Chairs[self]);
            List<hisMemberInfo> members = new List<hisMemberInfo>();
            for (int i = 0; i < hand.Started.Length; i++)
            {
                if (hand.Started[i] && room.Chairs[i] != null)
                {
                    members.Add(new hisMemberInfo { bIsSet = true, bIsPlay = true, name = room.Chairs[i].Name, iChairId = i, winJetton = won[i], totalJetton = room.Jettons[i], icon = room.Chairs[i].Icon, handCards = hand.Hole[i], betState = hand.In[i] ? 0 : 1 });
                }
                else
                {
                    members.Add(new hisMemberInfo { iChairId = i });
                }
            }
            history.memList = members.ToArray();
            return JsonUtility.ToJson(history);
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
        /// The room's settings for the enter reply: the take-in range, the stakes, the three
        /// jackpot buys (one, two and five antes) and the table's state.
        /// </summary>
        private string RoomPrivate(Room room)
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
            // A hand in play (2) at its deal (1): the client takes each player's tiles as they are sent.
            info.gameStatus.gameStatus = hand.Running ? 2 : 0;
            info.gameStatus.gamePlayingStatus = hand.Running ? 1 : 0;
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
        private void ShowLastCard(Session session, string json)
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
        /// The seated player tops the table chips up to addToJetton (14), the table tells the seat's
        /// chips and the balance; below the chips, above the room's most or above the balance it is
        /// refused with no answer, as the take-coin page waits for none.
        /// </summary>
        private void AddChips(Session session, string json)
        {
            Room room = RoomHandlers.RoomOf(session.Account);
            int chair = room == null ? -1 : room.ChairOf(session.Account);
            CS_SUBS_ADD_CHIPS request = Server.Private<CS_SUBS_ADD_CHIPS>(json);
            if (chair < 0 || request.addToJetton < room.Jettons[chair] || request.addToJetton > Math.Min(room.Max, session.Account.Coin))
            {
                return;
            }
            room.Jettons[chair] = request.addToJetton;
            room.SendGame(14, new SC_SUBS_ADD_CHIPS { iCharId = chair, addToJetton = room.Jettons[chair], allPacketJetton = session.Account.Coin, logicSeq = ++room.LogicSeq });
        }

        /// <summary>
        /// The player adds the amount to the shared jackpot, from the balance and table chips (0 buys
        /// none); it is refused above the table chips. The player's next recorded hand shows it.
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

        protected override void ReadBet(string json, out int betType, out long betCount)
        {
            CS_SUBS_SEND_BET request = Server.Private<CS_SUBS_SEND_BET>(json);
            betType = request.betType;
            betCount = request.betCount;
        }

        protected override long ReadOnlineId(string json)
        {
            return Server.Private<SC_SUBS_IS_ONLINE>(json).uniqueId;
        }
    }
}
