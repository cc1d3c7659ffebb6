// The stand-in game server, not the real one: seven-card poker (6), its machines, the credit, a hand of four bets and its result.
using System;
using System.Collections.Generic;
using ClientProto;
using Poker7Proto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each room of the seven-card game is one machine with one player; some are taken by stand-in
    /// players when first listed, and whoever enters one of those watches. The player moves chips
    /// from the balance to the machine's credit (sub 1) and back (sub 2). A hand: each of four bets
    /// (sub 4) takes the blind from the credit; the first deals four cards, each later one a card
    /// more, from a deck of 52; after the fourth the seven cards are judged and the win, the type's
    /// odds times the stakes, goes to the credit (subs 7 and 8), and into the machine's history
    /// (cmd 95). Leaving (cmd 32) puts the credit back in the balance. Cards are suit * 16 + rank
    /// (rank 1-13), as the client draws them.
    /// </summary>
    public static class Poker7Handlers
    {
        private const string GameId = "6";

        private static readonly int[] RoomTypes = { 2, 3, 4 };

        private const int MachinesPerType = 10;

        /// <summary>
        /// The odds of the hand types 1 (a pair of aces) to 10 (royal flush), by type; the table
        /// shows each row as odds times the stakes.
        /// </summary>
        private static readonly int[] Odds = { 0, 1, 2, 3, 4, 6, 8, 25, 50, 100, 250 };

        private static readonly Random random = new Random();

        private static readonly Dictionary<int, Machine> machines = new Dictionary<int, Machine>();

        private static readonly Dictionary<Account, Machine> machineOf = new Dictionary<Account, Machine>();

        private static int standInCount;

        private static int gameUniqueId = 1000;

        private class Machine
        {
            public int RoomId;

            public int Blind;

            /// <summary>
            /// The one playing here, a stand-in player or null.
            /// </summary>
            public Account Player;

            public long Credit;

            public SevenPokerGameState State;

            public int LogicSeq;

            public int GameUniqueId;

            public int FullSet;

            public List<int> Deck = new List<int>();

            public List<int> Cards = new List<int>();

            public List<int> Bets = new List<int>();

            public SC_SUBS_COMP_CARDS_RES Result;

            /// <summary>
            /// The hands played here, oldest first, as the history page reads them.
            /// </summary>
            public List<string> History = new List<string>();

            public int CallInCoin
            {
                get { return Blind * 20; }
            }
        }

        public static void Register()
        {
            // Back to lobby names no game: a player at a machine leaves it here, any other goes on
            // to the generic rooms.
            Handler backLobby = Server.Commands[CommandId.CMD_ROOM_BACKLOBBY];
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = Enter;
            Server.Commands[CommandId.CMD_ROOM_BACKLOBBY] = (session, json) => (machineOf.ContainsKey(session.Account) ? BackLobby : backLobby)(session, json);
            Server.Commands[CommandId.CMD_LOBBY_WORD_7POKER] = LobbyWord;
            Server.Commands[CommandId.CMD_QUERY_GAMEHISTORY_POKER7] = QueryHistory;
            Server.GameMessages[(GameId, 1)] = CallIn;
            Server.GameMessages[(GameId, 2)] = CallOut;
            Server.GameMessages[(GameId, 3)] = SetFull;
            Server.GameMessages[(GameId, 4)] = SendBet;
            Server.GameMessages[(GameId, 8)] = Save;
            Server.GameMessages[(GameId, 14)] = StopWin;
            Server.GameMessages[(GameId, 15)] = RefreshBalance;
        }

        private static Machine MachineOf(int roomId)
        {
            Machine machine;
            machines.TryGetValue(roomId, out machine);
            return machine;
        }

        /// <summary>
        /// The machines of a tier, made on first use: ids tier * 100 + 1..., the blind 100 times five
        /// a tier; about one in three is taken by a stand-in player.
        /// </summary>
        private static List<Machine> MachinesOf(int roomType)
        {
            List<Machine> list = new List<Machine>();
            for (int i = 1; i <= MachinesPerType; i++)
            {
                int id = roomType * 100 + i;
                Machine machine = MachineOf(id);
                if (machine == null)
                {
                    machine = new Machine();
                    machine.RoomId = id;
                    machine.Blind = 100;
                    for (int t = RoomTypes[0]; t < roomType; t++)
                    {
                        machine.Blind *= 5;
                    }
                    if (random.Next(3) == 0)
                    {
                        standInCount++;
                        machine.Player = new Account { Id = (8000 + standInCount).ToString(), Name = "Guest" + (8000 + standInCount), Icon = "0" };
                        machine.Credit = machine.CallInCoin;
                    }
                    machines.Add(id, machine);
                }
                list.Add(machine);
            }
            return list;
        }

        /// <summary>
        /// The list comes back as game message 12; a tier the server does not list (the page asks
        /// for a negative one when it opens) is the first.
        /// </summary>
        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            int roomType = Array.IndexOf(RoomTypes, request.body.roomtype) < 0 ? RoomTypes[0] : request.body.roomtype;
            List<Machine> list = MachinesOf(roomType);
            SC_SUBS_QUERY_ROOMLIST reply = new SC_SUBS_QUERY_ROOMLIST();
            reply.roomType = roomType;
            reply.roomTypeList = RoomTypes;
            reply.willShowMessage = string.Empty;
            reply.roomList = new oneRoom[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                Machine machine = list[i];
                reply.roomList[i] = new oneRoom
                {
                    roomId = machine.RoomId,
                    nowName = machine.Player != null ? machine.Player.Name : string.Empty,
                    royal = Odds[10] * machine.Blind * 4,
                    k5 = Odds[9] * machine.Blind * 4,
                    str = Odds[8] * machine.Blind * 4,
                    k4 = Odds[7] * machine.Blind * 4,
                    hisToday = new int[0],
                    hisYesterday = new int[0],
                };
            }
            session.SendGame(GameId, 12, reply);
        }

        /// <summary>
        /// The stand-in has no notice for the game.
        /// </summary>
        private static void LobbyWord(Session session, string json)
        {
            SC_SUBS_LOBBY_WORD_7POKER reply = new SC_SUBS_LOBBY_WORD_7POKER();
            reply.word = string.Empty;
            session.Send(CommandId.CMD_LOBBY_WORD_7POKER, reply);
        }

        /// <summary>
        /// The hands of one machine, for its row's history page.
        /// </summary>
        private static void QueryHistory(Session session, string json)
        {
            CS_CMD_QUERY_GAMEHISTORY_POKER7 request = JsonUtility.FromJson<CS_CMD_QUERY_GAMEHISTORY_POKER7>(json);
            Machine machine = MachineOf(request.roomid);
            SC_CMD_QUERY_GAMEHISTORY reply = new SC_CMD_QUERY_GAMEHISTORY();
            reply.body = new SC_CMD_QUERY_GAMEHISTORY_body();
            reply.body.hisList = machine != null ? machine.History.ToArray() : new string[0];
            session.Send(CommandId.CMD_QUERY_GAMEHISTORY_POKER7, reply);
        }

        private static ChairStatus Status(Machine machine)
        {
            ChairStatus status = new ChairStatus();
            status.playerid = machine.Player != null ? machine.Player.Id : null;
            status.playerNickName = machine.Player != null ? machine.Player.Name : string.Empty;
            status.totalJetton = machine.Credit;
            status.allPacketJetton = machine.Player != null ? machine.Player.Coin : 0;
            status.holeCards = machine.Cards.ToArray();
            status.betLists = machine.Bets.ToArray();
            status.fullSet = machine.FullSet;
            return status;
        }

        private static int[] Prizes(Machine machine)
        {
            int[] prizes = new int[Odds.Length];
            for (int i = 0; i < prizes.Length; i++)
            {
                prizes[i] = Odds[i] * machine.Blind;
            }
            return prizes;
        }

        /// <summary>
        /// A free machine becomes the player's; a taken one is watched. The reply's room text is the
        /// machine as it stands.
        /// </summary>
        private static void Enter(Session session, string json)
        {
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            int roomId;
            int.TryParse(request.body.roomid, out roomId);
            Machine machine = MachineOf(roomId);
            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            if (machine == null)
            {
                reply.body.result = false;
                reply.body.errmsg = "No such room";
                session.Send(CommandId.CMD_ROOM_ENTER, reply);
                return;
            }
            Machine old;
            if (machineOf.TryGetValue(session.Account, out old) && old != machine)
            {
                Leave(session.Account, old);
            }
            if (machine.Player == null)
            {
                machine.Player = session.Account;
                machine.State = SevenPokerGameState.enGameState_noStart;
            }
            machineOf[session.Account] = machine;

            PveRoomPoker7Info info = new PveRoomPoker7Info();
            info.blind = machine.Blind;
            info.coinToCash = 1;
            info.callInCoin = machine.CallInCoin;
            info.gameStatus = new SC_SUBS_GAME_STATUS();
            info.gameStatus.gameStatus = machine.State;
            info.gameStatus.gameUniqueId = machine.GameUniqueId;
            info.gameStatus.logicSeq = machine.LogicSeq;
            info.gameStatus.nowPlayer = Status(machine);
            info.gameStatus.bBet = Prizes(machine);
            info.gameStatus.mWinGet = Odds;
            info.gameStatus.fullSet = machine.FullSet;
            info.gameStatus.gameResult = machine.Result;

            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            reply.body.gameid = GameId;
            reply.body.roomid = machine.RoomId.ToString();
            reply.body.memberlist = new RoomMember[0];
            reply.body.roomInfo = new FixRoomInfo();
            reply.body.roomInfo.roomId = reply.body.roomid;
            reply.body.roomInfo.roomtype = machine.RoomId / 100;
            reply.body.roomInfo.maxmember = 1;
            reply.body.roomInfo.fixRoomPrivate = JsonUtility.ToJson(info);
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        /// <summary>
        /// The machine of the session's player, when the player plays there (not watches).
        /// </summary>
        private static Machine Playing(Session session)
        {
            Machine machine;
            if (machineOf.TryGetValue(session.Account, out machine) && machine.Player == session.Account)
            {
                return machine;
            }
            return null;
        }

        /// <summary>
        /// Moves up to the machine's call-in amount from the balance to the credit; a table waiting
        /// for chips opens a hand once the credit covers the blind.
        /// </summary>
        private static void CallIn(Session session, string json)
        {
            Machine machine = Playing(session);
            if (machine == null)
            {
                return;
            }
            long amount = Math.Min(machine.CallInCoin, session.Account.Coin);
            session.Account.Coin -= amount;
            machine.Credit += amount;
            SendCredit(session, machine, 1);
            if (machine.State == SevenPokerGameState.enGameState_noStart && machine.Credit >= machine.Blind)
            {
                StartHand(session, machine);
            }
        }

        /// <summary>
        /// Moves up to the machine's call-in amount from the credit back to the balance, between hands.
        /// </summary>
        private static void CallOut(Session session, string json)
        {
            Machine machine = Playing(session);
            if (machine == null)
            {
                return;
            }
            if (machine.Bets.Count == 0)
            {
                long amount = Math.Min(machine.CallInCoin, machine.Credit);
                machine.Credit -= amount;
                session.Account.Coin += amount;
            }
            SendCredit(session, machine, 2);
        }

        private static void SendCredit(Session session, Machine machine, int subcmd)
        {
            SC_SUBS_CALL_IN reply = new SC_SUBS_CALL_IN();
            reply.nowCoin = machine.Credit;
            reply.allPacketJetton = session.Account.Coin;
            reply.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, subcmd, reply);
        }

        private static void SetFull(Session session, string json)
        {
            Machine machine = Playing(session);
            if (machine == null)
            {
                return;
            }
            CS_CMD_GAME_MESSAGE message = JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json);
            machine.FullSet = JsonUtility.FromJson<CS_SUBS_SET_FULL>(message.body.privatedata).card;
            SC_SUBS_SET_FULL reply = new SC_SUBS_SET_FULL();
            reply.card = machine.FullSet;
            reply.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, 3, reply);
        }

        private static void RefreshBalance(Session session, string json)
        {
            Machine machine;
            machineOf.TryGetValue(session.Account, out machine);
            SC_SUBS_REFRESH_BALANCE reply = new SC_SUBS_REFRESH_BALANCE();
            reply.allPacketJetton = session.Account.Coin;
            reply.logicSeq = machine != null ? ++machine.LogicSeq : 0;
            session.SendGame(GameId, 15, reply);
        }

        /// <summary>
        /// The next hand is open: shuffled deck, no cards, no stakes.
        /// </summary>
        private static void StartHand(Session session, Machine machine)
        {
            machine.Deck.Clear();
            for (int suit = 0; suit < 4; suit++)
            {
                for (int rank = 1; rank <= 13; rank++)
                {
                    machine.Deck.Add(suit * 16 + rank);
                }
            }
            machine.Cards.Clear();
            machine.Bets.Clear();
            machine.Result = null;
            machine.GameUniqueId = ++gameUniqueId;
            machine.State = SevenPokerGameState.enGameState_waitBet_1;
            SC_SUBS_GAME_START start = new SC_SUBS_GAME_START();
            start.nowPlayer = Status(machine);
            start.gameStatus = machine.State;
            start.gameUniqueId = machine.GameUniqueId;
            start.murniWinGet = Prizes(machine);
            start.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, 9, start);
        }

        private static int Draw(Machine machine)
        {
            int index = random.Next(machine.Deck.Count);
            int card = machine.Deck[index];
            machine.Deck.RemoveAt(index);
            return card;
        }

        /// <summary>
        /// A bet (type 5) in a hand's bet round takes the blind and deals; one after a hand's result
        /// opens the next first. A fold (type 1) ends the hand, its stakes lost. The client counts its own bet
        /// as one step of the sequence, so the server does too.
        /// </summary>
        private static void SendBet(Session session, string json)
        {
            Machine machine = Playing(session);
            if (machine == null)
            {
                return;
            }
            CS_CMD_GAME_MESSAGE message = JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json);
            int betType = JsonUtility.FromJson<CS_SUBS_SEND_BET>(message.body.privatedata).betType;
            machine.LogicSeq++;
            bool open = machine.State == SevenPokerGameState.enGameState_noStart || machine.Result != null;
            if (betType == 1)
            {
                if (!open)
                {
                    long stakes = 0;
                    machine.Bets.ForEach(bet => stakes += bet);
                    if (stakes > 0)
                    {
                        session.Account.RecordRound(GameId, machine.RoomId.ToString(), stakes, 0);
                    }
                    machine.Bets.Clear();
                    machine.Cards.Clear();
                    machine.State = SevenPokerGameState.enGameState_noStart;
                }
                SendBetReply(session, machine, 1);
                return;
            }
            if (machine.Credit < machine.Blind)
            {
                SendBetReply(session, machine, betType);
                return;
            }
            if (open)
            {
                StartHand(session, machine);
            }
            machine.Credit -= machine.Blind;
            machine.Bets.Add(machine.Blind);
            int round = machine.Bets.Count;
            machine.State = (SevenPokerGameState)(2 * round);
            SendBetReply(session, machine, 5);
            while (machine.Cards.Count < 3 + round)
            {
                machine.Cards.Add(Draw(machine));
            }
            SC_SUBS_SEND_HAND_CARD deal = new SC_SUBS_SEND_HAND_CARD();
            deal.cardList = machine.Cards.ToArray();
            deal.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, 6, deal);
            if (round < 4)
            {
                machine.State = (SevenPokerGameState)(2 * round + 1);
                return;
            }
            Settle(session, machine);
        }

        private static void SendBetReply(Session session, Machine machine, int betType)
        {
            SC_SUBS_SEND_BET reply = new SC_SUBS_SEND_BET();
            reply.betType = betType;
            reply.betLists = machine.Bets.ToArray();
            reply.totalJetton = machine.Credit;
            reply.allPacketJetton = session.Account.Coin;
            reply.mGameState = (int)machine.State;
            reply.murniWinGet = Prizes(machine);
            reply.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, 4, reply);
        }

        /// <summary>
        /// Judges the seven cards and pays the win to the credit: the result (sub 7) shows the credit
        /// before the win, the count (sub 8) adds it.
        /// </summary>
        private static void Settle(Session session, Machine machine)
        {
            int[] cards = machine.Cards.ToArray();
            int type = Judge(cards);
            long stakes = 0;
            machine.Bets.ForEach(bet => stakes += bet);
            long win = Odds[type] * stakes;
            machine.State = SevenPokerGameState.enGameState_CompareCard;
            SC_SUBS_COMP_CARDS_RES result = new SC_SUBS_COMP_CARDS_RES();
            result.nowPlayer = Status(machine);
            result.nowPlayer.winJetton = win;
            result.cardType = type;
            result.cardList = cards;
            result.ShowKeyCard = KeyCards(cards, type);
            result.logicSeq = ++machine.LogicSeq;
            machine.Result = result;
            session.SendGame(GameId, 7, result);
            machine.Credit += win;
            session.Account.RecordRound(GameId, machine.RoomId.ToString(), stakes, win);
            GameHistory history = new GameHistory();
            history.roomId = machine.RoomId;
            history.uniqueId = machine.GameUniqueId;
            history.tipe = type.ToString();
            history.name = session.Account.Name;
            history.bet = stakes;
            history.score = win - stakes;
            history.cardList = cards;
            history.ShowKeyCard = result.ShowKeyCard;
            history.time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            machine.History.Add(JsonUtility.ToJson(history));
            if (win > 0)
            {
                SendCount(session, machine);
            }
        }

        private static void SendCount(Session session, Machine machine)
        {
            machine.State = SevenPokerGameState.enGameState_CompareCard_2;
            machine.Result.nowPlayer.totalJetton = machine.Credit;
            machine.Result.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, 8, machine.Result);
        }

        /// <summary>
        /// The save button of a win counts it again (sub 8); the win is already in the credit.
        /// </summary>
        private static void Save(Session session, string json)
        {
            Machine machine = Playing(session);
            if (machine != null && machine.Result != null)
            {
                SendCount(session, machine);
            }
        }

        /// <summary>
        /// After the count the player closes the hand: the table waits for the next bet.
        /// </summary>
        private static void StopWin(Session session, string json)
        {
            Machine machine = Playing(session);
            if (machine == null)
            {
                return;
            }
            machine.Result = null;
            machine.Cards.Clear();
            machine.Bets.Clear();
            machine.State = SevenPokerGameState.enGameState_noStart;
            SC_SUBS_GAME_START start = new SC_SUBS_GAME_START();
            start.nowPlayer = Status(machine);
            start.gameStatus = machine.State;
            start.gameUniqueId = machine.GameUniqueId;
            start.murniWinGet = Prizes(machine);
            start.logicSeq = ++machine.LogicSeq;
            session.SendGame(GameId, 9, start);
        }

        /// <summary>
        /// Frees the player's machine and puts its credit back in the balance; a hand still open
        /// loses its stakes.
        /// </summary>
        private static void Leave(Account account, Machine machine)
        {
            machineOf.Remove(account);
            if (machine.Player != account)
            {
                return;
            }
            if (machine.Result == null && machine.Bets.Count > 0)
            {
                long stakes = 0;
                machine.Bets.ForEach(bet => stakes += bet);
                account.RecordRound(GameId, machine.RoomId.ToString(), stakes, 0);
            }
            account.Coin += machine.Credit;
            machine.Credit = 0;
            machine.Player = null;
            machine.Cards.Clear();
            machine.Bets.Clear();
            machine.Result = null;
            machine.State = SevenPokerGameState.enGameState_noStart;
        }

        /// <summary>
        /// The player whose connection closed leaves the machine, as by going back to the lobby.
        /// </summary>
        public static void Disconnected(Account account)
        {
            Machine machine;
            if (machineOf.TryGetValue(account, out machine))
            {
                Leave(account, machine);
            }
        }

        private static void BackLobby(Session session, string json)
        {
            Leave(session.Account, machineOf[session.Account]);
            SC_SUBS_ROOM_BACKLOBBY reply = new SC_SUBS_ROOM_BACKLOBBY();
            reply.result = true;
            reply.levelPlayerId = session.Account.Id;
            reply.jetton = session.Account.Coin;
            reply.reason = string.Empty;
            session.SendGame(GameId, 13, reply);
        }

        /// <summary>
        /// The hand type of seven cards, the best five of them: 10 royal flush, 8 straight flush,
        /// 7 four of a kind, 6 full house, 5 flush, 4 straight, 3 three of a kind, 2 two pairs, 1 a
        /// pair of aces, 0 nothing (9, five of a kind, needs a joker, which this deck lacks).
        /// </summary>
        public static int Judge(int[] cards)
        {
            int[] ranks = new int[15];
            int[] suits = new int[4];
            foreach (int card in cards)
            {
                ranks[card % 16]++;
                suits[card / 16]++;
            }
            ranks[14] = ranks[1];
            for (int suit = 0; suit < 4; suit++)
            {
                if (suits[suit] >= 5)
                {
                    int[] inSuit = new int[15];
                    foreach (int card in cards)
                    {
                        if (card / 16 == suit)
                        {
                            inSuit[card % 16]++;
                        }
                    }
                    inSuit[14] = inSuit[1];
                    int high = StraightHigh(inSuit);
                    if (high == 14)
                    {
                        return 10;
                    }
                    if (high > 0)
                    {
                        return 8;
                    }
                }
            }
            int pairs = 0, trips = 0, quads = 0;
            for (int rank = 1; rank <= 13; rank++)
            {
                if (ranks[rank] == 4)
                {
                    quads++;
                }
                else if (ranks[rank] == 3)
                {
                    trips++;
                }
                else if (ranks[rank] == 2)
                {
                    pairs++;
                }
            }
            if (quads > 0)
            {
                return 7;
            }
            if (trips > 1 || (trips > 0 && pairs > 0))
            {
                return 6;
            }
            if (Array.Exists(suits, count => count >= 5))
            {
                return 5;
            }
            if (StraightHigh(ranks) > 0)
            {
                return 4;
            }
            if (trips > 0)
            {
                return 3;
            }
            if (pairs > 1)
            {
                return 2;
            }
            return ranks[1] == 2 ? 1 : 0;
        }

        /// <summary>
        /// The top rank of the highest run of five (ace low or high), 0 for none.
        /// </summary>
        private static int StraightHigh(int[] ranks)
        {
            for (int high = 14; high >= 5; high--)
            {
                int run = 0;
                while (run < 5 && ranks[high - run] > 0)
                {
                    run++;
                }
                if (run == 5)
                {
                    return high;
                }
            }
            return 0;
        }

        /// <summary>
        /// The cards the result lights up: those whose rank appears more than once for the
        /// pair-based types, all seven otherwise.
        /// </summary>
        private static int[] KeyCards(int[] cards, int type)
        {
            if (type == 0)
            {
                return new int[0];
            }
            if (type == 4 || type == 5 || type == 8 || type == 10)
            {
                return cards;
            }
            return Array.FindAll(cards, card => Array.FindAll(cards, other => other % 16 == card % 16).Length > 1);
        }
    }
}
