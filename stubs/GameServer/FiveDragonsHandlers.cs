// The stand-in game server, not the real one: Five Dragons (17), the room list, a room of one's own, the spin, the jackpot pool and the jackpot game.
using System;
using System.Collections.Generic;
using System.Threading;
using ClientProto;
using Dragons5Proto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone in the room they enter. A spin (sub 1) takes the stake, bet per line
    /// times lines times the room type, from the balance; each reel's three rows are drawn with a
    /// Random from the client's own symbol pool table (Resources/DragonSymbolPool: how often each
    /// symbol stands on each reel), and every line whose run from the left is three or more of one
    /// symbol (the wild of the client's symbols table, Resources/DragonSymbols, standing in for any)
    /// pays the line bet times the run's length. Rows are sent top first; a line's rows count from
    /// the bottom, as the client reads them. Now and then a spin opens the jackpot game, twelve
    /// cards turned one by one until three of a jackpot level win its pool.
    /// </summary>
    public static class FiveDragonsHandlers
    {
        private const string GameId = "17";

        /// <summary>
        /// The room types (the stake's multiplier, roomType / 1000) and the jackpot levels of each
        /// (roomType % 1000).
        /// </summary>
        private static readonly int[] RoomTypes = { 1, 2, 5 };

        private static readonly int[] JackpotLevels = { 1 };

        private const int RoomsPerType = 10;

        private const int LineCount = 30;

        /// <summary>
        /// The bets per line, in tenths, as the client sends them.
        /// </summary>
        private static readonly int[] Bets = { 10, 20, 50, 100 };

        /// <summary>
        /// The client's pay lines (OgUtils.PowerHexMap): line n's row on each reel, 0 the bottom row.
        /// </summary>
        private static readonly int[][] Lines =
        {
            new[] { 7, 7, 7, 7, 7 }, new[] { 1, 1, 1, 1, 1 }, new[] { 2, 2, 2, 2, 2 }, new int[5],
            new[] { 2, 1, 0, 1, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 2, 1, 0, 0 }, new[] { 0, 0, 1, 2, 2 },
            new[] { 1, 2, 1, 0, 1 }, new[] { 1, 0, 1, 2, 1 }, new[] { 2, 1, 1, 1, 0 }, new[] { 0, 1, 1, 1, 2 },
            new[] { 1, 2, 2, 1, 0 }, new[] { 1, 0, 0, 1, 2 }, new[] { 1, 1, 2, 1, 0 }, new[] { 1, 1, 0, 1, 2 },
            new[] { 2, 2, 1, 0, 1 }, new[] { 0, 0, 1, 2, 1 }, new[] { 1, 2, 1, 0, 0 }, new[] { 1, 0, 1, 2, 2 },
            new[] { 2, 2, 2, 1, 0 }, new[] { 0, 0, 0, 1, 2 }, new[] { 2, 1, 0, 0, 0 }, new[] { 0, 1, 2, 2, 2 },
            new[] { 2, 1, 2, 1, 2 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 1, 1, 2 }, new[] { 0, 1, 1, 1, 0 },
            new[] { 1, 2, 2, 2, 1 }, new[] { 1, 0, 0, 0, 1 }, new[] { 2, 1, 2, 1, 0 }
        };

        private static readonly Random random = new Random();

        private static readonly Dictionary<Account, Room> rooms = new Dictionary<Account, Room>();

        /// <summary>
        /// The symbol pool table's rows: the symbol and its count on each of the five reels.
        /// </summary>
        private static List<KeyValuePair<string, int[]>> pool;

        /// <summary>
        /// The symbols table's wild (its row DragonType.KEY_Wild).
        /// </summary>
        private static string wild;

        private static long periode;

        /// <summary>
        /// The values the Grand, Major, Minor and Mini pools start from, and again once won.
        /// </summary>
        private static readonly long[] PoolStarts = { 500000, 100000, 20000, 5000 };

        /// <summary>
        /// The pools the Grand, Major, Minor and Mini jackpots show; each spin adds a share of its
        /// stake to them.
        /// </summary>
        private static long grand = PoolStarts[0];

        private static long major = PoolStarts[1];

        private static long minor = PoolStarts[2];

        private static long mini = PoolStarts[3];

        /// <summary>
        /// One spin in JackpotOdds that grants no free spins opens the jackpot game (0: none does).
        /// </summary>
        public static int JackpotOdds = 20;

        /// <summary>
        /// LogicSeq counts the game messages the client sent in the room (all but the balance
        /// query), as the client counts them; each reply carries it.
        /// </summary>
        private class Room
        {
            public int Id;

            public int RoomType;

            public int LogicSeq;

            public int Bet = Bets[0];

            /// <summary>
            /// The last round's game message (SC_CMD_GAME_MESSAGE), for the client to replay.
            /// </summary>
            public string LastMessage = string.Empty;

            public int LineCount = FiveDragonsHandlers.LineCount;

            /// <summary>
            /// The free spins a spin with three scatters granted: the dragon choices left, the
            /// chosen dragon's wild, the free spins played and granted, and what they won.
            /// </summary>
            public int DragonChoices;

            public string FreeWild;

            public int FreeUsed;

            public int FreeTotal;

            public long FreeWin;

            /// <summary>
            /// The win the gamble page stakes (0 with none to gamble), whether the gamble took it
            /// out of the balance as its stake, and the cards it has drawn.
            /// </summary>
            public long Gamble;

            public bool Gambling;

            public List<int> CardHistory = new List<int>();

            /// <summary>
            /// The auto spins left (the Evrolia client sets them, sub 15; each auto spin counts one
            /// down) and whether the last spin was an auto spin.
            /// </summary>
            public int AutoTimes;

            public bool Auto;

            /// <summary>
            /// The jackpot game the last spin opened: its twelve cards, each a jackpot level (null
            /// with none), the positions turned since it started (null until then) and whether its
            /// pool is paid.
            /// </summary>
            public int[] JackpotCards;

            public List<int> JackpotTurned;

            public bool JackpotPaid;
        }

        /// <summary>
        /// The scatters of the client's symbols table (its row DragonType.KEY_Scatter) a spin needs
        /// for free spins (more than the 15 cells: none does), and the free spins a dragon choice
        /// grants.
        /// </summary>
        public static int ScattersForFreeSpins = 3;

        private const int FreeSpins = 5;

        private static string scatter;

        /// <summary>
        /// The dragons a choice picks from, by the names the client's symbols table gives their
        /// columns (mDragonWhite: White ...).
        /// </summary>
        private static List<string> dragons;

        /// <summary>
        /// The new client's server (start argument dragons=new): a spin with three scatters, and
        /// the last free spin while a free spin's scatters left a choice, is followed, once its
        /// reels have landed and its win lines shown (DragonHeartbeats of the client's heartbeats,
        /// one each 2.5 s of its own clock, and one more each two lines, which the client shows a
        /// second each), by the dragon choice (sub 6), a dragon its
        /// Random picks; else the Evrolia client sends the player's choice.
        /// </summary>
        public static bool PushesDragon;

        private const int DragonHeartbeats = 5;

        private static Handler otherRevertGame;

        public static void Register()
        {
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = EnterRoom;
            Server.Commands[CommandId.CMD_LOBBY_WORD_DRAGONS5] = LobbyWord;
            Server.Commands.TryGetValue(CommandId.CMD_REVERT_GAME, out otherRevertGame);
            Server.Commands[CommandId.CMD_REVERT_GAME] = RevertGame;
            Server.GameMessages[(GameId, 1)] = GameStart;
            Server.GameMessages[(GameId, 3)] = JackpotPool;
            Server.GameMessages[(GameId, 4)] = JackpotStart;
            Server.GameMessages[(GameId, 5)] = JackpotTurn;
            Server.GameMessages[(GameId, 10)] = ChangeBet;
            Server.GameMessages[(GameId, 15)] = SetAutoTimes;
            Server.GameMessages[(GameId, 18)] = RefreshBalance;
            Server.GameCommands[(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, GameId)] = RoundRecord;
            Server.GameMessages[(GameId, 6)] = SelectDragon;
            Server.GameMessages[(GameId, 2)] = FreeSpin;
            Server.GameMessages[(GameId, 12)] = GambleStart;
            Server.GameMessages[(GameId, 13)] = GambleSelect;
            Server.GameMessages[(GameId, 14)] = GambleCollect;
            Server.GameMessages[(GameId, 19)] = GambleCollect;
        }

        /// <summary>
        /// Game 17's entry in the slot hub's list: its Grand and Major jackpots.
        /// </summary>
        public static string SlotInfo()
        {
            return JsonUtility.ToJson(new Dragon5SoltInfo { grandJackpot = grand, majorJackPot = major });
        }

        private static void LoadTables()
        {
            if (pool != null)
            {
                return;
            }
            pool = new List<KeyValuePair<string, int[]>>();
            foreach (Dictionary<string, string> row in SlotRooms.ReadTable("DragonSymbolPool"))
            {
                int[] counts = new int[10];
                for (int reel = 0; reel < 5; reel++)
                {
                    counts[reel] = int.Parse(row["mMainReel" + (reel + 1)]);
                    counts[reel + 5] = int.Parse(row["mFreeReel" + (reel + 1)]);
                }
                pool.Add(new KeyValuePair<string, int[]>(row["mSymbol"], counts));
            }
            List<Dictionary<string, string>> symbols = SlotRooms.ReadTable("DragonSymbols");
            wild = symbols[(int)DragonType.KEY_Wild]["mShorthand"];
            scatter = symbols[(int)DragonType.KEY_Scatter]["mShorthand"];
            dragons = new List<string>();
            foreach (string column in symbols[0].Keys)
            {
                if (column.StartsWith("mDragon"))
                {
                    dragons.Add(column.Substring("mDragon".Length));
                }
            }
        }

        /// <summary>
        /// One symbol of a reel, drawn by the symbols' counts on it (reels 5-9: the free spins'
        /// reels).
        /// </summary>
        private static string Draw(int reel)
        {
            int total = 0;
            foreach (KeyValuePair<string, int[]> row in pool)
            {
                total += row.Value[reel];
            }
            int pick = random.Next(total);
            foreach (KeyValuePair<string, int[]> row in pool)
            {
                pick -= row.Value[reel];
                if (pick < 0)
                {
                    return row.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// The lines of the first lineCount that pay on grid (grid[row][reel], row 0 the top), each
        /// paying lineBet times its run.
        /// </summary>
        private static List<PayLineData> Pay(string[][] grid, int lineCount, long lineBet)
        {
            List<PayLineData> wins = new List<PayLineData>();
            for (int line = 1; line <= lineCount && line < Lines.Length; line++)
            {
                string symbol = null;
                int run = 0;
                int wilds = 0;
                for (int reel = 0; reel < 5; reel++)
                {
                    string cell = grid[2 - Lines[line][reel]][reel];
                    if (cell != wild && symbol != null && cell != symbol)
                    {
                        break;
                    }
                    if (cell == wild)
                    {
                        wilds++;
                    }
                    else
                    {
                        symbol = cell;
                    }
                    run++;
                }
                if (run >= 3)
                {
                    wins.Add(new PayLineData { iLineNum = line, WinSymbol = symbol ?? wild, winScore = lineBet * run, WildCnt = wilds, SelectMultiplier = 1 });
                }
            }
            return wins;
        }

        /// <summary>
        /// The rooms of the asked room type (its multiplier * 1000 + jackpot level); a room shows the
        /// name of the player in it. The player asking is back at the room page, so out of any room.
        /// </summary>
        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            rooms.Remove(session.Account);
            int roomType = Array.IndexOf(RoomTypes, request.body.roomtype / 1000) >= 0 ? request.body.roomtype : RoomTypes[0] * 1000 + JackpotLevels[0];
            SC_SUBS_QUERY_ROOMLIST reply = new SC_SUBS_QUERY_ROOMLIST();
            reply.roomType = roomType;
            reply.GrandScore = grand;
            reply.MajorScore = major;
            reply.willShowMessage = string.Empty;
            reply.roomTypeList = RoomTypes;
            reply.showJetton = session.Account.Coin;
            reply.jackpotRoomType = new RoomTyJackPot[RoomTypes.Length];
            for (int i = 0; i < RoomTypes.Length; i++)
            {
                reply.jackpotRoomType[i] = new RoomTyJackPot { roomType = RoomTypes[i], jackpotList = JackpotLevels };
            }
            reply.roomList = new RoomUnit[RoomsPerType];
            for (int i = 0; i < RoomsPerType; i++)
            {
                int roomId = roomType / 1000 * 100 + i + 1;
                string playerName = string.Empty;
                foreach (KeyValuePair<Account, Room> inRoom in rooms)
                {
                    if (inRoom.Value.Id == roomId)
                    {
                        playerName = inRoom.Key.Name;
                    }
                }
                reply.roomList[i] = new RoomUnit { roomId = roomId, playerName = playerName, MinorScore = minor, MiniScore = mini, bIsCanPlay = playerName.Length == 0 };
            }
            session.SendGame(GameId, 7, reply);
        }

        /// <summary>
        /// Puts the player in the room alone, in the common game; the room's state goes in
        /// roomInfo.fixRoomPrivate. A room another player is in is refused.
        /// </summary>
        private static void EnterRoom(Session session, string json)
        {
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            Account account = session.Account;
            int roomId = int.Parse(request.body.roomid);
            foreach (KeyValuePair<Account, Room> inRoom in rooms)
            {
                if (inRoom.Value.Id == roomId && inRoom.Key != account)
                {
                    SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
                    reply.body = new SC_CMD_ROOM_ENTER_body();
                    reply.body.gameid = GameId;
                    reply.body.roomid = request.body.roomid;
                    reply.body.errmsg = "Another player is in this room";
                    session.Send(CommandId.CMD_ROOM_ENTER, reply);
                    return;
                }
            }
            Room room = new Room();
            room.Id = roomId;
            room.RoomType = roomId / 100;
            rooms[account] = room;
            SendRoom(session, room, false);
        }

        /// <summary>
        /// The room enter reply: the player alone in the room, the room's state in
        /// roomInfo.fixRoomPrivate, with the last round's message for the client to replay.
        /// </summary>
        private static void SendRoom(Session session, Room room, bool reconnect)
        {
            Account account = session.Account;
            TableInfo info = new TableInfo();
            info.gameUniqueId = periode;
            info.GrandScore = grand;
            info.MajorScore = major;
            info.MinorScore = minor;
            info.MiniScore = mini;
            info.gameStatus = 1;
            info.logicSeq = room.LogicSeq;
            info.playerState = 1;
            info.lastSubMessage = room.LastMessage;
            info.sceneInfo = string.Empty;
            if (room.JackpotTurned != null)
            {
                // In the jackpot game (the client's game state 4 and player state 2): the cards
                // turned so far.
                info.gameStatus = 4;
                info.playerState = 2;
                info.sceneInfo = JsonUtility.ToJson(new TurnOverDragon_Scene { haveTurnOver = room.JackpotTurned.ConvertAll(position => new HaveTurnOverDragon { posX = position, Dragon = room.JackpotCards[position] }).ToArray() });
            }
            info.lineCnt = LineCount;
            info.betCnt = room.Bet;
            info.roomType = room.RoomType;
            info.betArry = Bets;
            info.curTimestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            reply.body.gameid = GameId;
            reply.body.roomid = room.Id.ToString();
            reply.body.errmsg = string.Empty;
            reply.body.isReconnect = reconnect;
            reply.body.result = true;
            reply.body.memberlist = new[] { new RoomMember { chair = 0, id = account.Id, name = account.Name, icon = account.Icon, jetton = account.Coin, ip = string.Empty } };
            reply.body.roomInfo = new FixRoomInfo { roomId = reply.body.roomid, roomtype = room.RoomType, maxmember = 1, fixRoomPrivate = JsonUtility.ToJson(info) };
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        /// <summary>
        /// The client lost count of the room's messages (a reply came after its next request): it is
        /// sent the room again, as on a reconnect. A player in no Five Dragons room is left to the
        /// handler registered before.
        /// </summary>
        private static void RevertGame(Session session, string json)
        {
            Room room;
            if (rooms.TryGetValue(session.Account, out room))
            {
                SendRoom(session, room, true);
            }
            else if (otherRevertGame != null)
            {
                otherRevertGame(session, json);
            }
        }

        /// <summary>
        /// The player whose connection closed leaves the room, which the next player may take.
        /// </summary>
        public static void Disconnected(Account account)
        {
            rooms.Remove(account);
        }

        /// <summary>
        /// The stand-in has no notice for the game.
        /// </summary>
        private static void LobbyWord(Session session, string json)
        {
            session.Send(CommandId.CMD_LOBBY_WORD_DRAGONS5, new SC_SUBS_LOBBY_WORD_7POKER { word = string.Empty });
        }

        /// <summary>
        /// The player's room, its LogicSeq counting the message being answered.
        /// </summary>
        private static Room RoomOf(Session session)
        {
            Room room;
            if (rooms.TryGetValue(session.Account, out room))
            {
                room.LogicSeq++;
            }
            return room;
        }

        private static void SendBalance(Session session, Room room)
        {
            session.SendGame(GameId, 18, new SC_SUBS_REFRESH_BALANCE { nowCoin = session.Account.Coin, allPacketJetton = session.Account.Coin, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        /// <summary>
        /// Takes the stake, spins the five reels and pays the winning lines. A stake above the
        /// balance is not spun: the balance is sent back unchanged.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            Room room = RoomOf(session);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            long stake = (long)request.iBet * request.LineCount * (room == null ? 0 : room.RoomType) / 10;
            if (room == null || stake <= 0 || stake > account.Coin)
            {
                SendBalance(session, room);
                return;
            }
            LoadTables();
            account.Coin -= stake;
            grand += stake / 100;
            major += stake / 50;
            minor += stake / 20;
            mini += stake / 10;

            string[][] grid = DrawGrid(0);
            room.LineCount = request.LineCount;
            room.Bet = request.iBet;
            List<PayLineData> wins = Pay(grid, request.LineCount, (long)request.iBet * room.RoomType / 10);
            long win = 0;
            foreach (PayLineData line in wins)
            {
                win += line.winScore;
            }
            account.Coin += win;
            string[] odds = wins.ConvertAll(line => line.iLineNum + "-" + line.WinSymbol + "-" + line.winScore * 10 / request.iBet + "-" + line.WildCnt + "-" + line.SelectMultiplier).ToArray();
            account.RecordRound(GameId, room.Id.ToString(), stake, win, JsonUtility.ToJson(new BaseGameRecord { LineBets = Array.ConvertAll(grid, row => string.Join("-", row)), WinOdds = odds, bet = request.iBet, PayMultiplier = request.LineCount }));
            room.Auto = request.bIsAuto;
            room.AutoTimes = request.bIsAuto ? Math.Max(room.AutoTimes - 1, 0) : room.AutoTimes;

            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.iLineBolck = new SymbolList[3];
            for (int row = 0; row < 3; row++)
            {
                reply.iLineBolck[row] = new SymbolList { row = row, Symbol = grid[row] };
            }
            reply.winPayLineInfo = wins.ToArray();
            reply.iTotalWinScore = win;
            reply.GrandScore = grand;
            reply.MajorScore = major;
            reply.MinorScore = minor;
            reply.MiniScore = mini;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.iBet = request.iBet;
            reply.iLineCnt = request.LineCount;
            reply.periode = ++periode;
            reply.autoTimes = room.AutoTimes;
            reply.curJetton = account.Coin;
            reply.bOpenGamble = true;
            reply.bHaveSmallGame = Count(grid, scatter) >= ScattersForFreeSpins;
            if (reply.bHaveSmallGame)
            {
                room.DragonChoices = 1;
                room.FreeUsed = 0;
                room.FreeTotal = 0;
                room.FreeWin = 0;
            }
            reply.bHaveJackPot = !reply.bHaveSmallGame && JackpotOdds > 0 && random.Next(JackpotOdds) == 0;
            room.JackpotCards = reply.bHaveJackPot ? DealJackpotCards() : null;
            room.JackpotTurned = null;
            room.JackpotPaid = false;
            room.Gamble = win;
            room.Gambling = false;
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 1, reply));
            if (reply.bHaveSmallGame && PushesDragon)
            {
                PushDragon(session, room, wins.Count);
            }
        }

        /// <summary>
        /// The record page of one round (302): the periode it asks for is the round's number in the
        /// player's transaction list (BankHandlers), counted from 1. A spin's record is its reels'
        /// rows, the lines it paid (each line's pay per coin of line bet), its line bet in tenths
        /// and its lines; the page shows the player's name from Periode and the round's end balance
        /// from the reply's roomId.
        /// </summary>
        private static void RoundRecord(Session session, string json)
        {
            CS_CMD_SINGLG_GAME_GLOBAL_MSG request = JsonUtility.FromJson<CS_CMD_SINGLG_GAME_GLOBAL_MSG>(json);
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(request.body.subMsg);
            List<RoundRecord> rounds = session.Account.Rounds;
            GameRecord record = null;
            int endBalance = 0;
            if (query.body.periode >= 1 && query.body.periode <= rounds.Count && rounds[(int)query.body.periode - 1].GameId == GameId)
            {
                RoundRecord round = rounds[(int)query.body.periode - 1];
                endBalance = (int)round.CoinAfter;
                long time = new DateTimeOffset(round.Time).ToUnixTimeSeconds();
                BaseGameRecord spin = round.History == null ? new BaseGameRecord { LineBets = new string[0], WinOdds = new string[0], bet = (int)round.Bet } : JsonUtility.FromJson<BaseGameRecord>(round.History);
                spin.Time = time;
                record = new GameRecord
                {
                    UniqueId = (int)query.body.periode, GameId = GameId, Periode = session.Account.Name, BetJetton = round.Bet, WinJetton = round.Win, TotalPayout = time,
                    BetDetail = JsonUtility.ToJson(spin),
                    FreeSpinRecords = new string[0], GambleRecords = new string[0], JackpotNote = string.Empty
                };
            }
            SC_CMD_SINGLG_GAME_GLOBAL_MSG reply = new SC_CMD_SINGLG_GAME_GLOBAL_MSG();
            reply.body = new SC_CMD_SINGLG_GAME_GLOBAL_MSG_body { gameId = GameId, subMsgId = request.body.subMsgId };
            reply.body.subMsg = JsonUtility.ToJson(new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL { cmd = query.cmd, body = new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body { roomId = endBalance, periode = query.body.periode, recode = record } });
            session.Send(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, reply);
        }

        /// <summary>
        /// Three rows of five reels (reel offset 5: the free spins' reels), row 0 the top.
        /// </summary>
        private static string[][] DrawGrid(int reelOffset)
        {
            string[][] grid = new string[3][];
            for (int row = 0; row < 3; row++)
            {
                grid[row] = new string[5];
                for (int reel = 0; reel < 5; reel++)
                {
                    grid[row][reel] = Draw(reel + reelOffset);
                }
            }
            return grid;
        }

        private static int Count(string[][] grid, string symbol)
        {
            int count = 0;
            foreach (string[] row in grid)
            {
                count += Array.FindAll(row, cell => cell == symbol).Length;
            }
            return count;
        }

        /// <summary>
        /// The player's choice of dragon (its wild) after a spin granted free spins, which the
        /// Evrolia client sends.
        /// </summary>
        private static void SelectDragon(Session session, string json)
        {
            Room room = RoomOf(session);
            CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON request = Server.Private<CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON>(json);
            if (room == null || room.DragonChoices <= 0)
            {
                return;
            }
            GrantFreeSpins(session, room, request.SelectWildName);
        }

        /// <summary>
        /// A dragon choice: the chosen dragon (wild) grants the free spins, which the client then
        /// asks for one by one (sub 2).
        /// </summary>
        private static void GrantFreeSpins(Session session, Room room, string wild)
        {
            room.DragonChoices--;
            room.FreeWild = wild;
            room.FreeTotal += FreeSpins;
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 6, new SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON
            {
                SelectWildName = room.FreeWild, PayLineNum = room.LineCount, rmaindSelectDragonTimes = room.DragonChoices, iBet = room.Bet,
                GrandScore = grand, MajorScore = major, MinorScore = minor, MiniScore = mini,
                curFreeTimes = room.FreeUsed, curTotalFreeTimes = room.FreeTotal, logicSeq = room.LogicSeq, bOpenGamble = true
            }));
        }

        /// <summary>
        /// One free spin: no stake; the reels are drawn from the free spins' columns of the symbol
        /// pool and paid as a spin of the last bet; three scatters grant another dragon choice.
        /// </summary>
        private static void FreeSpin(Session session, string json)
        {
            Room room = RoomOf(session);
            if (room == null || room.FreeUsed >= room.FreeTotal)
            {
                SendBalance(session, room);
                return;
            }
            Account account = session.Account;
            room.FreeUsed++;
            string[][] grid = DrawGrid(5);
            List<PayLineData> wins = Pay(grid, room.LineCount, (long)room.Bet * room.RoomType / 10);
            long win = 0;
            foreach (PayLineData line in wins)
            {
                win += line.winScore;
            }
            account.Coin += win;
            room.FreeWin += win;
            account.RecordRound(GameId, room.Id.ToString(), 0, win);
            bool more = Count(grid, scatter) >= ScattersForFreeSpins;
            if (more)
            {
                room.DragonChoices++;
            }

            SC_SUBS_GAME_SMALLGAME_START reply = new SC_SUBS_GAME_SMALLGAME_START();
            reply.curUseFreeTimes = room.FreeUsed;
            reply.curTotalFreeTimes = room.FreeTotal;
            reply.rmaindSelectDragonTimes = room.DragonChoices;
            reply.PayLineNum = room.LineCount;
            reply.GrandScore = grand;
            reply.MajorScore = major;
            reply.MinorScore = minor;
            reply.MiniScore = mini;
            reply.iLineBolck = new SymbolList[3];
            for (int row = 0; row < 3; row++)
            {
                reply.iLineBolck[row] = new SymbolList { row = row, Symbol = grid[row] };
            }
            reply.winPayLineInfo = wins.ToArray();
            reply.iTotalWinScore = room.FreeWin;
            reply.bAddSmallGame = more;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.bOpenGamble = true;
            reply.curJetton = account.Coin;
            room.Gamble = room.FreeWin;
            room.Gambling = false;
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 2, reply));
            if (PushesDragon && room.DragonChoices > 0 && room.FreeUsed >= room.FreeTotal)
            {
                PushDragon(session, room, wins.Count);
            }
        }

        /// <summary>
        /// The server's choice of dragon, sent once the spin's reels have landed and its lines
        /// shown, while the player is still in the room with the choice to make: a choice while
        /// the reels turn hides them before they land.
        /// </summary>
        private static void PushDragon(Session session, Room room, int lines)
        {
            int from = session.Heartbeats + lines / 2;
            Timer timer = null;
            timer = new Timer(state =>
            {
                Room now;
                lock (Server.Lock)
                {
                    bool due = session.Account != null && rooms.TryGetValue(session.Account, out now) && now == room && room.DragonChoices > 0;
                    if (due && session.Heartbeats < from + DragonHeartbeats)
                    {
                        return;
                    }
                    timer.Dispose();
                    if (due)
                    {
                        GrantFreeSpins(session, room, dragons[random.Next(dragons.Count)]);
                    }
                }
            }, null, 500, 500);
        }

        /// <summary>
        /// Opens the gamble on the last round's win: the win leaves the balance as the stake.
        /// </summary>
        private static void GambleStart(Session session, string json)
        {
            Room room = RoomOf(session);
            if (room == null || room.Gamble <= 0 || room.Gamble > session.Account.Coin)
            {
                SendBalance(session, room);
                return;
            }
            session.Account.Coin -= room.Gamble;
            room.Gambling = true;
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 12, new SC_SUBS_GAMBLE_SELECT_START { GambleAmount = room.Gamble, cardHistory = room.CardHistory.ToArray(), logicSeq = room.LogicSeq }));
        }

        /// <summary>
        /// A guess on the next card, drawn with a Random (suit = value / 16: 0 diamonds, 1 clubs,
        /// 2 hearts, 3 spades): the right colour doubles the stake, the right suit makes it four
        /// times, a wrong guess loses it.
        /// </summary>
        private static void GambleSelect(Session session, string json)
        {
            Room room = RoomOf(session);
            CS_SUBS_GAMBLE_SELECT request = Server.Private<CS_SUBS_GAMBLE_SELECT>(json);
            if (room == null || room.Gamble <= 0)
            {
                SendBalance(session, room);
                return;
            }
            long stake = room.Gamble;
            int suit = random.Next(4);
            int card = suit * 16 + random.Next(1, 14);
            bool red = suit == 0 || suit == 2;
            enCardSelect guess = (enCardSelect)request.selectNextCardSuit;
            int[] suits = { (int)enCardSelect.enCardSelect_FANGKUAI, (int)enCardSelect.enCardSelect_MEIHUA, (int)enCardSelect.enCardSelect_HONGXIN, (int)enCardSelect.enCardSelect_HEITAO };
            if (guess == enCardSelect.enCardSelect_RED || guess == enCardSelect.enCardSelect_BLACK)
            {
                room.Gamble = red == (guess == enCardSelect.enCardSelect_RED) ? room.Gamble * 2 : 0;
            }
            else
            {
                room.Gamble = suits[suit] == (int)guess ? room.Gamble * 4 : 0;
            }
            room.CardHistory.Add(card);
            if (room.CardHistory.Count > 5)
            {
                room.CardHistory.RemoveAt(0);
            }
            session.Account.RecordRound(GameId, room.Id.ToString(), stake, room.Gamble);
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 13, new SC_SUBS_GAMBLE_SELECT { selectNextCardSuit = request.selectNextCardSuit, GambleAmount = room.Gamble, cardValue = card, cardHistory = room.CardHistory.ToArray(), logicSeq = room.LogicSeq }));
        }

        /// <summary>
        /// Leaves the gamble (sub 14 closes the page, sub 19 collects, or stops the reels with no
        /// gamble open): what an open gamble stands at is paid. Sub 19 after an auto spin also
        /// ends the auto spins: the auto count (sub 15) goes back as 0.
        /// </summary>
        private static void GambleCollect(Session session, string json)
        {
            Room room = RoomOf(session);
            int subcmd = JsonUtility.FromJson<CS_CMD_GAME_MESSAGE>(json).subcmd;
            if (room == null)
            {
                return;
            }
            if (room.Gambling)
            {
                session.Account.Coin += room.Gamble;
            }
            room.Gamble = 0;
            room.Gambling = false;
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, subcmd, new SC_SUBS_REFRESH_BALANCE { nowCoin = session.Account.Coin, allPacketJetton = session.Account.Coin, logicSeq = room.LogicSeq }));
            if (subcmd == 19 && room.Auto)
            {
                room.Auto = false;
                room.AutoTimes = 0;
                session.SendGame(GameId, 15, new SC_SUBS_SET_AUTO_TIMES { autoTimes = 0, logicSeq = room.LogicSeq });
            }
        }

        private static void JackpotPool(Session session, string json)
        {
            Room room = RoomOf(session);
            session.SendGame(GameId, 3, new SC_SUBS_UPDATE_JACKPOT_POOL { GrandScore = grand, MajorScore = major, MinorScore = minor, MiniScore = mini, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        /// <summary>
        /// The jackpot game's twelve cards: each of the four jackpot levels (1 Grand, 2 Major,
        /// 3 Minor, 4 Mini, in the order the client lists its pools; the client keeps 0 for a card
        /// not turned) three times, shuffled with a Random.
        /// </summary>
        private static int[] DealJackpotCards()
        {
            int[] cards = new int[12];
            for (int i = 0; i < cards.Length; i++)
            {
                cards[i] = i % 4 + 1;
            }
            for (int i = cards.Length - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int card = cards[i];
                cards[i] = cards[j];
                cards[j] = card;
            }
            return cards;
        }

        /// <summary>
        /// Starts the jackpot game the last spin opened: the client is sent its cards, face down.
        /// </summary>
        private static void JackpotStart(Session session, string json)
        {
            Room room = RoomOf(session);
            if (room == null || room.JackpotCards == null || room.JackpotTurned != null)
            {
                SendBalance(session, room);
                return;
            }
            room.JackpotTurned = new List<int>();
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 4, new SC_SUBS_GAME_START_JACKPOT { showDragonSeq = room.JackpotCards, logicSeq = room.LogicSeq }));
        }

        /// <summary>
        /// Turns the card at posX: the third card of a level wins that level's pool, which is paid
        /// and starts again from its first value, and the win goes to the shared jackpot's win list
        /// and marquee (LobbyHandlers.JackpotWon).
        /// </summary>
        private static void JackpotTurn(Session session, string json)
        {
            Room room = RoomOf(session);
            CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON request = Server.Private<CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON>(json);
            if (room == null || room.JackpotTurned == null || room.JackpotPaid || request.posX < 0 || request.posX >= room.JackpotCards.Length || room.JackpotTurned.Contains(request.posX))
            {
                SendBalance(session, room);
                return;
            }
            Account account = session.Account;
            int dragon = room.JackpotCards[request.posX];
            room.JackpotTurned.Add(request.posX);
            SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON reply = new SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON
            {
                dragonSeqIndex = room.JackpotTurned.Count, posX = request.posX, posY = request.posY, dragon = dragon, JackPotDragon = -1,
                logicSeq = room.LogicSeq, bOpenGamble = room.Gamble > 0
            };
            if (room.JackpotTurned.FindAll(position => room.JackpotCards[position] == dragon).Count == 3)
            {
                long[] pools = { grand, major, minor, mini };
                long win = pools[dragon - 1];
                grand = dragon == 1 ? PoolStarts[0] : grand;
                major = dragon == 2 ? PoolStarts[1] : major;
                minor = dragon == 3 ? PoolStarts[2] : minor;
                mini = dragon == 4 ? PoolStarts[3] : mini;
                account.Coin += win;
                account.RecordRound(GameId, room.Id.ToString(), 0, win);
                LobbyHandlers.JackpotWon(GameId, dragon, account, room.Id, win);
                reply.bAward = true;
                reply.JackPotDragon = dragon;
                reply.jackPotScore = win;
                reply.totalWin = win;
                room.JackpotPaid = true;
            }
            reply.curJetton = account.Coin;
            room.LastMessage = JsonUtility.ToJson(session.SendGame(GameId, 5, reply));
        }

        private static void ChangeBet(Session session, string json)
        {
            Room room = RoomOf(session);
            CS_SUBS_BROAD_CHANGE_BET request = Server.Private<CS_SUBS_BROAD_CHANGE_BET>(json);
            if (room == null || Array.IndexOf(Bets, request.bet) < 0)
            {
                return;
            }
            room.Bet = request.bet;
            session.SendGame(GameId, 10, new SC_SUBS_BROAD_CHANGE_BET { bet = room.Bet, logicSeq = room.LogicSeq });
        }

        private static void SetAutoTimes(Session session, string json)
        {
            Room room = RoomOf(session);
            CS_SUBS_SET_AUTO_TIMES request = Server.Private<CS_SUBS_SET_AUTO_TIMES>(json);
            if (room != null)
            {
                room.AutoTimes = request.autoTimes;
            }
            session.SendGame(GameId, 15, new SC_SUBS_SET_AUTO_TIMES { autoTimes = request.autoTimes, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        private static void RefreshBalance(Session session, string json)
        {
            Room room;
            rooms.TryGetValue(session.Account, out room);
            SendBalance(session, room);
        }
    }
}
