// The stand-in game server, not the real one: Cash Cove (18), the room list, a room of one's own, the spin, its free games and the round records.
using System;
using System.Collections.Generic;
using CashCoveProto;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone in the room they enter. A spin (sub 1) takes the stake, the bet
    /// (sent in tenths) times the room type, from the balance; each of the 15 cells of the 5 x 3
    /// grid is drawn with a Random from the client's own symbol pool table
    /// (Resources/CashCoveSymbolPool: how often each symbol stands on each reel, main and free),
    /// and each symbol that stands on the first three or more reels in a row (the wind of the
    /// client's symbols table, Resources/CashCoveSymbols, standing in for the fish) pays its ways
    /// (the product of its cells on those reels) times the run's length, in units of a 25th of the
    /// stake. A run of scatters grants the free games (sub 2): each spins the free reels at no
    /// stake and pays its win times a drawn multiplier. Each spin's record (its grid, its paid
    /// symbols and the free games it granted) is kept with the player's round for the record page.
    /// </summary>
    public static class CashCoveHandlers
    {
        private const string GameId = "18";

        /// <summary>
        /// The room types: the stake's multiplier.
        /// </summary>
        private static readonly int[] RoomTypes = { 1, 2, 5 };

        private static readonly int[] JackpotLevels = { 1 };

        private const int RoomsPerType = 10;

        /// <summary>
        /// The bets, in tenths, as the client sends them: 25 a bet unit, so the client's bet
        /// multiplier (bet / 25) is 1, 2, 5 and 10.
        /// </summary>
        private static readonly int[] Bets = { 250, 500, 1250, 2500 };

        /// <summary>
        /// The free games a run of scatters grants, as the client counts them on the trigger.
        /// </summary>
        private const int FreeGames = 12;

        private const int MaxFreeMultiplier = 10;

        private static readonly Random random = new Random();

        private static readonly Dictionary<Account, Room> rooms = new Dictionary<Account, Room>();

        /// <summary>
        /// The symbol pool table's rows: the symbol, its count on each reel in the main game
        /// (0..4) and in the free games (5..9).
        /// </summary>
        private static List<KeyValuePair<string, int[]>> pool;

        private static string wind;

        private static string scatter;

        private static long periode;

        /// <summary>
        /// LogicSeq counts the game messages the client counts (spin, free game, bet, auto times);
        /// each reply carries it. FreeUsed and FreeTotal are the free games of the running grant,
        /// FreeWin what they paid so far, Stake the stake of the spin that granted them.
        /// </summary>
        private class Room : SlotRoom
        {
            public int Bet = Bets[0];

            public int FreeUsed;

            public int FreeTotal;

            public long FreeWin;

            public long Stake;

            /// <summary>
            /// The record of the spin that granted the running free games, which they add to, and
            /// the player's round that keeps it.
            /// </summary>
            public GameRecord Record;

            public RoundRecord Round;
        }

        public static void Register()
        {
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = EnterRoom;
            Server.GameMessages[(GameId, (int)CashCoveSubCmd.SUBS_GAME_START)] = GameStart;
            Server.GameMessages[(GameId, (int)CashCoveSubCmd.SUBS_GAME_SMALLGAME_START)] = SmallGameStart;
            Server.GameMessages[(GameId, (int)CashCoveSubCmd.SUBS_BROAD_CHANGE_BET)] = ChangeBet;
            Server.GameMessages[(GameId, (int)CashCoveSubCmd.SUBS_SET_AUTO_TIMES)] = SetAutoTimes;
            Server.GameMessages[(GameId, (int)CashCoveSubCmd.SUBS_REFRESH_BALANCE)] = RefreshBalance;
            Server.GameCommands[(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, GameId)] = RoundRecord;
        }

        private static void LoadTables()
        {
            if (pool != null)
            {
                return;
            }
            pool = new List<KeyValuePair<string, int[]>>();
            foreach (Dictionary<string, string> row in SlotRooms.ReadTable("CashCoveSymbolPool"))
            {
                int[] counts = new int[10];
                for (int reel = 0; reel < 5; reel++)
                {
                    counts[reel] = int.Parse(row["mMainReel" + (reel + 1)]);
                    counts[5 + reel] = int.Parse(row["mFreeReel" + (reel + 1)]);
                }
                pool.Add(new KeyValuePair<string, int[]>(row["mSymbol"], counts));
            }
            List<Dictionary<string, string>> symbols = SlotRooms.ReadTable("CashCoveSymbols");
            wind = symbols[(int)CashcoveReelSign.KEY_WIND]["mShorthand"];
            scatter = symbols[(int)CashcoveReelSign.KEY_SCATTER]["mShorthand"];
        }

        /// <summary>
        /// One symbol of a reel (column 0..4 of the pool: the main reels, 5..9: the free reels),
        /// drawn by the symbols' counts on it.
        /// </summary>
        private static string Draw(int column)
        {
            int total = 0;
            foreach (KeyValuePair<string, int[]> row in pool)
            {
                total += row.Value[column];
            }
            int pick = random.Next(total);
            foreach (KeyValuePair<string, int[]> row in pool)
            {
                pick -= row.Value[column];
                if (pick < 0)
                {
                    return row.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// The 15 cells of a spin, posX the reel and posY the row.
        /// </summary>
        private static SymbolInfo[] Spin(bool free)
        {
            SymbolInfo[] cells = new SymbolInfo[15];
            for (int x = 0; x < 5; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    cells[x * 3 + y] = new SymbolInfo { Symbol = Draw(free ? 5 + x : x), posX = x, posY = y };
                }
            }
            return cells;
        }

        /// <summary>
        /// The winning symbols of a grid: for each symbol, its cells (and the wind's, but for the
        /// scatter) on the reels from the first on that all hold one, when they are three or more;
        /// its winScore is the ways times that run.
        /// </summary>
        private static List<winPayLine> Pay(SymbolInfo[] cells)
        {
            List<winPayLine> lines = new List<winPayLine>();
            foreach (KeyValuePair<string, int[]> row in pool)
            {
                string symbol = row.Key;
                if (symbol == wind)
                {
                    continue;
                }
                List<SymbolInfo> hits = new List<SymbolInfo>();
                int ways = 1;
                int run = 0;
                for (int x = 0; x < 5; x++)
                {
                    int onReel = 0;
                    for (int y = 0; y < 3; y++)
                    {
                        SymbolInfo cell = cells[x * 3 + y];
                        if (cell.Symbol == symbol || (cell.Symbol == wind && symbol != scatter))
                        {
                            hits.Add(cell);
                            onReel++;
                        }
                    }
                    if (onReel == 0)
                    {
                        break;
                    }
                    ways *= onReel;
                    run++;
                }
                if (run >= 3)
                {
                    hits.RemoveAll(cell => cell.posX >= run);
                    lines.Add(new winPayLine { symbolList = hits.ToArray(), winScore = ways * run });
                }
            }
            return lines;
        }

        /// <summary>
        /// What lines pay on a stake: each its winScore 25ths of the stake, times the multiplier.
        /// </summary>
        private static long Win(List<winPayLine> lines, long stake, int times)
        {
            long win = 0;
            foreach (winPayLine line in lines)
            {
                win += line.winScore * stake / 25 * times;
            }
            return win;
        }

        /// <summary>
        /// A grid as the record page reads it: its three rows, top first, each the reels' symbols
        /// joined by '-'; and the paid lines, each as its JSON.
        /// </summary>
        private static string[] RecordRows(SymbolInfo[] cells)
        {
            string[] rows = new string[3];
            for (int y = 0; y < 3; y++)
            {
                string[] row = new string[5];
                for (int x = 0; x < 5; x++)
                {
                    row[x] = cells[x * 3 + y].Symbol;
                }
                rows[y] = string.Join("-", row);
            }
            return rows;
        }

        private static string[] RecordLines(List<winPayLine> lines)
        {
            return lines.ConvertAll(line => JsonUtility.ToJson(line)).ToArray();
        }

        private static bool HasScatterRun(List<winPayLine> lines)
        {
            return lines.Exists(line => line.symbolList[0].Symbol == scatter);
        }

        /// <summary>
        /// The rooms of the asked room type; a room shows the name of the player in it. The player
        /// asking is back at the room page, so out of any room.
        /// </summary>
        private static void QueryRoomList(Session session, string json)
        {
            rooms.Remove(session.Account);
            int roomType = SlotRooms.AskedType(json, RoomTypes);
            SC_SUBS_QUERY_ROOMLIST reply = new SC_SUBS_QUERY_ROOMLIST();
            reply.roomType = roomType;
            reply.willShowMessage = string.Empty;
            reply.roomTypeList = RoomTypes;
            reply.showJetton = session.Account.Coin;
            reply.jackpotRoomType = new RoomTyJackPot[RoomTypes.Length];
            for (int i = 0; i < RoomTypes.Length; i++)
            {
                reply.jackpotRoomType[i] = new RoomTyJackPot { jackpotList = JackpotLevels };
            }
            reply.roomList = new RoomUnit[RoomsPerType];
            for (int i = 0; i < RoomsPerType; i++)
            {
                int roomId = roomType * 100 + i + 1;
                string playerName = SlotRooms.PlayerIn(rooms, roomId);
                reply.roomList[i] = new RoomUnit { roomId = roomId, playerName = playerName, bIsCanPlay = playerName.Length == 0 };
            }
            session.SendGame(GameId, 7, reply);
        }

        /// <summary>
        /// Puts the player in the room alone, seated in the common game; the room's state goes in
        /// roomInfo.fixRoomPrivate. A room another player is in is refused.
        /// </summary>
        private static void EnterRoom(Session session, string json)
        {
            SC_CMD_ROOM_ENTER reply = SlotRooms.EnterReply(session, json, GameId, rooms);
            if (reply == null)
            {
                return;
            }
            Account account = session.Account;
            Room room = new Room();
            room.Id = int.Parse(reply.body.roomid);
            room.RoomType = Math.Max(1, room.Id / 100);
            rooms[account] = room;

            TableInfo info = new TableInfo();
            info.gameUniqueId = periode;
            info.gameStatus = Evrolia.GameState.enGameState_In_CommonGame;
            info.logicSeq = room.LogicSeq;
            info.playerState = 6;
            info.lastSubMessage = string.Empty;
            info.sceneInfo = string.Empty;
            info.betCnt = room.Bet;
            info.roomType = room.RoomType;
            info.betArry = Bets;
            info.curTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            info.curJetton = account.Coin;

            SlotRooms.Seat(session, reply, room.RoomType, info);
        }

        private static void SendBalance(Session session)
        {
            session.SendGame(GameId, (int)CashCoveSubCmd.SUBS_REFRESH_BALANCE, new SC_SUBS_REFRESH_BALANCE { allPacketJetton = session.Account.Coin });
        }

        /// <summary>
        /// Takes the stake, spins and pays the winning symbols; a run of scatters grants the free
        /// games. A stake above the balance, or a spin while free games are left, is not spun: the
        /// balance is sent back unchanged.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            long stake = room == null ? 0 : (long)request.iBet * room.RoomType / 10;
            if (room == null || stake <= 0 || stake > account.Coin || room.FreeUsed < room.FreeTotal)
            {
                SendBalance(session);
                return;
            }
            LoadTables();
            account.Coin -= stake;
            SymbolInfo[] cells = Spin(false);
            List<winPayLine> lines = Pay(cells);
            long win = Win(lines, stake, 1);
            account.Coin += win;
            bool free = HasScatterRun(lines);
            if (free)
            {
                room.FreeUsed = 0;
                room.FreeTotal = FreeGames;
                room.FreeWin = 0;
                room.Stake = stake;
            }
            // The record page shows the amounts in the room's units, as the game does: the win over
            // the room type, the bet in hundredths.
            GameRecord record = new GameRecord();
            record.gi = GameId;
            record.pe = account.Name;
            record.we = (int)(win * 100 / room.RoomType);
            record.bet = request.iBet * 10;
            record.tp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            record.be = JsonUtility.ToJson(new BaseGameRecord { te = win / room.RoomType, lb = RecordRows(cells), wo = RecordLines(lines) });
            record.ft = new string[0];
            account.RecordRound(GameId, room.Id.ToString(), stake, win, JsonUtility.ToJson(record));
            if (free)
            {
                room.Record = record;
                room.Round = account.Rounds[account.Rounds.Count - 1];
            }

            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.iLineBolck = cells;
            reply.winPayLineInfo = lines.ToArray();
            reply.iTotalWinScore = win;
            reply.bHaveSmallGame = free;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.autoTimes = 0;
            reply.iBet = request.iBet;
            reply.periode = ++periode;
            reply.curJetton = account.Coin;
            session.SendGame(GameId, (int)CashCoveSubCmd.SUBS_GAME_START, reply);
        }

        /// <summary>
        /// Plays the next free game of the grant: the free reels, no stake, the win times a drawn
        /// multiplier; iTotalWinScore is what the grant has paid so far.
        /// </summary>
        private static void SmallGameStart(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            Account account = session.Account;
            if (room == null || room.FreeUsed >= room.FreeTotal)
            {
                SendBalance(session);
                return;
            }
            LoadTables();
            room.FreeUsed++;
            int times = random.Next(1, MaxFreeMultiplier + 1);
            SymbolInfo[] cells = Spin(true);
            List<winPayLine> lines = Pay(cells);
            long win = Win(lines, room.Stake, times);
            account.Coin += win;
            room.FreeWin += win;
            account.RecordRound(GameId, room.Id.ToString(), 0, win);
            FreeGameRecord freeRecord = new FreeGameRecord { tw = win / room.RoomType, rts = times, cfs = room.FreeUsed, tcfs = room.FreeTotal, lb = RecordRows(cells), wo = RecordLines(lines) };
            List<string> freeGames = new List<string>(room.Record.ft);
            freeGames.Add(JsonUtility.ToJson(freeRecord));
            room.Record.ft = freeGames.ToArray();
            room.Record.we += (int)(win * 100 / room.RoomType);
            room.Round.History = JsonUtility.ToJson(room.Record);

            SC_SUBS_GAME_SMALLGAME_START reply = new SC_SUBS_GAME_SMALLGAME_START();
            reply.curUseFreeTimes = room.FreeUsed;
            reply.curTotalFreeTimes = room.FreeTotal;
            reply.iLineBolck = cells;
            reply.winPayLineInfo = lines.ToArray();
            reply.iTotalWinScore = room.FreeWin;
            reply.iTimes = times;
            reply.bAddSmallGame = false;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.curJetton = account.Coin;
            session.SendGame(GameId, (int)CashCoveSubCmd.SUBS_GAME_SMALLGAME_START, reply);
        }

        /// <summary>
        /// The record page of one round (302): the periode it asks for is the round's number in the
        /// player's transaction list (BankHandlers), counted from 1; a spin's record is kept with
        /// its round, with the free games it granted. The page reads the round's end balance from the
        /// reply's roomId.
        /// </summary>
        private static void RoundRecord(Session session, string json)
        {
            CS_CMD_SINGLG_GAME_GLOBAL_MSG request = JsonUtility.FromJson<CS_CMD_SINGLG_GAME_GLOBAL_MSG>(json);
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(request.body.subMsg);
            GameRecord record = SlotRooms.Record<GameRecord>(session.Account, GameId, query.body.periode);
            SlotRooms.SendRecord(session, GameId, request, new SC_SUBS_QUERY_ROOM_HISTROY_DETAIL { body = new SC_SUBS_QUERY_ROOM_HISTROY_DETAIL_body { roomId = SlotRooms.EndBalance(session.Account, query.body.periode, record), periode = query.body.periode, recode = record } });
        }

        private static void ChangeBet(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_BROAD_CHANGE_BET request = Server.Private<CS_SUBS_BROAD_CHANGE_BET>(json);
            if (room == null || Array.IndexOf(Bets, request.bet) < 0)
            {
                return;
            }
            room.Bet = request.bet;
            session.SendGame(GameId, (int)CashCoveSubCmd.SUBS_BROAD_CHANGE_BET, new SC_SUBS_BROAD_CHANGE_BET { bet = room.Bet, logicSeq = room.LogicSeq });
        }

        private static void SetAutoTimes(Session session, string json)
        {
            SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_SET_AUTO_TIMES request = Server.Private<CS_SUBS_SET_AUTO_TIMES>(json);
            session.SendGame(GameId, (int)CashCoveSubCmd.SUBS_SET_AUTO_TIMES, new SC_SUBS_SET_AUTO_TIMES { autoTimes = request.autoTimes });
        }

        private static void RefreshBalance(Session session, string json)
        {
            SendBalance(session);
        }
    }
}
