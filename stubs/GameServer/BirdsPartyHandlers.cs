// The stand-in game server, not the real one: Birds Party (21), the room list, a room of one's own and the cascading spin.
using System;
using System.Collections.Generic;
using BirdsPartyProto;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone in the room they enter, on the first level's board: three columns of
    /// three birds (symbols 1 to 5), each column with birds queued above it that fall in as birds
    /// below are removed. A spin (sub 1) takes the stake, the bet times the room type, from the
    /// balance and draws the columns with a Random; then, while one bird stands on the board at
    /// least as often as the board is wide, all of that bird are removed, paying the bet for each
    /// one, and the birds above fall in. Wins are in the room's chips (the balance divided by the
    /// room type), as the client counts them. Now and then the board shows the free game's bird
    /// (FreeBird), which no removal takes: it grants FreeGames free spins (sub 2, no stake), whose
    /// removals pay FreeMultiple times as much.
    /// </summary>
    public static class BirdsPartyHandlers
    {
        private const string GameId = "21";

        /// <summary>
        /// The room types: the stake's multiplier and the chips' unit in the room.
        /// </summary>
        private static readonly int[] RoomTypes = { 1, 2, 5 };

        private const int RoomsPerType = 10;

        private static readonly int[] Bets = { 1, 2, 5, 10 };

        /// <summary>
        /// The board of the first level is Side birds wide and high; each column holds Side times
        /// Depth birds, the ones above the board queued to fall in.
        /// </summary>
        private const int Side = 3;

        private const int Depth = 3;

        private const int Birds = 5;

        /// <summary>
        /// The free game's bird, the one the client looks for on the board that starts the free
        /// game; one board cell in FreeBirdChance shows it.
        /// </summary>
        private const int FreeBird = 9;

        private const int FreeBirdChance = 150;

        private const int FreeGames = 10;

        private const int FreeMultiple = 2;

        private static readonly Random random = new Random();

        private static readonly Dictionary<Account, Room> rooms = new Dictionary<Account, Room>();

        private static long periode;

        /// <summary>
        /// LogicSeq counts the start and bet messages the client sent in the room, as the client
        /// counts them; each reply carries it.
        /// </summary>
        private class Room : SlotRoom
        {
            public int Bet = Bets[0];

            /// <summary>
            /// The free spins granted and those played, and their win so far.
            /// </summary>
            public int FreeTotal;

            public int FreeUsed;

            public long FreeWin;
        }

        public static void Register()
        {
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = EnterRoom;
            Server.GameMessages[(GameId, 1)] = GameStart;
            Server.GameMessages[(GameId, 2)] = FreeGameStart;
            Server.GameMessages[(GameId, 10)] = ChangeBet;
            Server.GameCommands[(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, GameId)] = RoundRecord;
        }

        /// <summary>
        /// The rooms of the asked room type (the first before the client knows any); a room shows
        /// the name of the player in it. The player asking is back at the room page, so out of any
        /// room.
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
        /// The first level with no special birds gathered: the stand-in deals no special birds.
        /// </summary>
        private static StageInfo Stage()
        {
            return new StageInfo { curStage = 1, curStageSymbol = Birds + 1, curStageSymbolCnt = 0, curStageSymbolTotal = 10 };
        }

        /// <summary>
        /// Puts the player in the room alone; the room's state goes in roomInfo.fixRoomPrivate. A
        /// room another player is in is refused.
        /// </summary>
        private static void EnterRoom(Session session, string json)
        {
            SC_CMD_ROOM_ENTER reply = SlotRooms.EnterReply(session, json, GameId, rooms);
            if (reply == null)
            {
                return;
            }
            Room room = new Room();
            room.Id = int.Parse(reply.body.roomid);
            room.RoomType = room.Id / 100;
            rooms[session.Account] = room;

            TableInfo info = new TableInfo();
            info.gameUniqueId = periode;
            info.gameStatus = Evrolia.GameState.enGameState_In_CommonGame;
            info.logicSeq = room.LogicSeq;
            // The client's Evrolia.PlayerState.enPlayerState_Sit: the player sits, ready to spin.
            info.playerState = 6;
            info.lastSubMessage = string.Empty;
            info.sceneInfo = string.Empty;
            info.betCnt = room.Bet;
            info.roomType = room.RoomType;
            info.betArry = Bets;
            info.stageInfo = Stage();

            SlotRooms.Seat(session, reply, room.RoomType, info);
        }

        /// <summary>
        /// The removals of one spin on columns (each bottom first), which it changes as the birds
        /// fall: each removal is every bird of one kind standing on the board Side times or more,
        /// as long as every column keeps Side birds to fill the board.
        /// </summary>
        private static List<DelSymbolList> Cascade(List<int>[] columns, long bet)
        {
            List<DelSymbolList> removals = new List<DelSymbolList>();
            while (true)
            {
                int bird = 0;
                for (int kind = 1; kind <= Birds && bird == 0; kind++)
                {
                    int count = 0;
                    bool refill = true;
                    foreach (List<int> column in columns)
                    {
                        int here = column.GetRange(0, Side).FindAll(symbol => symbol == kind).Count;
                        count += here;
                        refill &= column.Count - here >= Side;
                    }
                    bird = count >= Side && refill ? kind : 0;
                }
                if (bird == 0)
                {
                    return removals;
                }
                List<SymbolInfo> points = new List<SymbolInfo>();
                for (int x = 0; x < columns.Length; x++)
                {
                    for (int y = Side - 1; y >= 0; y--)
                    {
                        if (columns[x][y] == bird)
                        {
                            points.Add(new SymbolInfo { posx = x, posy = y, symbol = bird });
                            columns[x].RemoveAt(y);
                        }
                    }
                }
                removals.Add(new DelSymbolList { allPoint = points.ToArray(), winScore = bet * points.Count });
            }
        }

        /// <summary>
        /// A round as the record page reads it: the removals (bird and count) and the win, its
        /// amounts in hundredths of the room's chips. A lost round carries its board (columns, each
        /// bottom first) under "detail", which the page reads from the graph's text: the board's
        /// rows, top first, each the columns' birds.
        /// </summary>
        private static string Record(Account account, List<DelSymbolList> removals, List<int>[] columns, long win, int bet, bool free)
        {
            GameGraphEx graph = new GameGraphEx { isWin = win > 0, totalScore = win, bF = free, freeGameOverride = FreeMultiple };
            graph.winInfo = removals.ConvertAll(removal => new WinInfo { da = new[] { 0, removal.allPoint[0].symbol, removal.allPoint.Length } }).ToArray();
            string be = JsonUtility.ToJson(graph);
            if (!graph.isWin)
            {
                string[] rows = new string[Side];
                for (int y = 0; y < Side; y++)
                {
                    rows[y] = "[" + string.Join(",", Array.ConvertAll(columns, column => column[Side - 1 - y])) + "]";
                }
                be = be.TrimEnd('}') + ",\"detail\":[" + string.Join(",", rows) + "]}";
            }
            GameRecord record = new GameRecord { gi = GameId, pe = account.Name, we = (int)(win * 100), bet = bet * 100, tp = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), be = be, ft = new string[0] };
            return JsonUtility.ToJson(record);
        }

        /// <summary>
        /// The record page of one round (302): the periode it asks for is the round's number in the
        /// player's transaction list (BankHandlers), counted from 1. The page reads the round's end
        /// balance from the reply's roomId.
        /// </summary>
        private static void RoundRecord(Session session, string json)
        {
            CS_CMD_SINGLG_GAME_GLOBAL_MSG request = JsonUtility.FromJson<CS_CMD_SINGLG_GAME_GLOBAL_MSG>(json);
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(request.body.subMsg);
            GameRecord record = SlotRooms.Record<GameRecord>(session.Account, GameId, query.body.periode);
            SlotRooms.SendRecord(session, GameId, request, new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL { body = new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body { roomId = SlotRooms.EndBalance(session.Account, query.body.periode, record), periode = query.body.periode, recode = record } });
        }

        /// <summary>
        /// Draws the columns (each bottom first) and adds their birds to all; with free true a board
        /// cell may show the free game's bird.
        /// </summary>
        private static List<int>[] Draw(List<SymbolInfo> all, bool free)
        {
            List<int>[] columns = new List<int>[Side];
            for (int x = 0; x < Side; x++)
            {
                columns[x] = new List<int>();
                for (int y = 0; y < Side * Depth; y++)
                {
                    columns[x].Add(free && y < Side && random.Next(FreeBirdChance) == 0 ? FreeBird : random.Next(1, Birds + 1));
                    all.Add(new SymbolInfo { posx = x, posy = y, symbol = columns[x][y] });
                }
            }
            return columns;
        }

        /// <summary>
        /// Takes the stake, draws the columns and plays the cascade. A stake above the balance is
        /// not spun: the balance is sent back unchanged.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            long stake = (long)request.iBet * (room == null ? 0 : room.RoomType);
            if (room == null || Array.IndexOf(Bets, request.iBet) < 0 || stake > account.Coin)
            {
                session.SendGame(GameId, 18, new SC_SUBS_REFRESH_BALANCE { allPacketJetton = account.Coin, logicSeq = room == null ? 0 : room.LogicSeq });
                return;
            }
            account.Coin -= stake;
            room.Bet = request.iBet;

            List<SymbolInfo> all = new List<SymbolInfo>();
            List<int>[] columns = Draw(all, true);
            List<DelSymbolList> removals = Cascade(columns, request.iBet);
            long win = 0;
            foreach (DelSymbolList removal in removals)
            {
                win += removal.winScore;
            }
            account.Coin += win * room.RoomType;
            bool free = all.Exists(bird => bird.symbol == FreeBird);
            account.RecordRound(GameId, room.Id.ToString(), stake, win * room.RoomType, Record(account, removals, columns, win, request.iBet, free));

            StageInfo stage = Stage();
            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.allSymbol = all.ToArray();
            reply.delInfo = removals.ToArray();
            reply.iTotalWinScore = win;
            reply.bHaveSmallGame = free;
            reply.iBet = request.iBet;
            reply.lastStage = stage.curStage;
            reply.curStage = stage.curStage;
            reply.curStageSymbol = stage.curStageSymbol;
            reply.curStageSymbolCnt = stage.curStageSymbolCnt;
            reply.curStageSymbolTotal = stage.curStageSymbolTotal;
            reply.freeGameOverride = FreeMultiple;
            reply.periode = ++periode;
            reply.curJetton = account.Coin;
            reply.logicSeq = room.LogicSeq;
            if (reply.bHaveSmallGame)
            {
                room.FreeTotal = FreeGames;
                room.FreeUsed = 0;
                room.FreeWin = 0;
            }
            session.SendGame(GameId, 1, reply);
        }

        /// <summary>
        /// Plays the next free spin the last spin granted, at the last bet and with no stake; the
        /// reply carries the free spins' win so far.
        /// </summary>
        private static void FreeGameStart(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            Account account = session.Account;
            if (room == null || room.FreeUsed >= room.FreeTotal)
            {
                return;
            }
            room.FreeUsed++;
            List<SymbolInfo> all = new List<SymbolInfo>();
            List<int>[] columns = Draw(all, false);
            List<DelSymbolList> removals = Cascade(columns, (long)room.Bet * FreeMultiple);
            long win = 0;
            foreach (DelSymbolList removal in removals)
            {
                win += removal.winScore;
            }
            room.FreeWin += win;
            account.Coin += win * room.RoomType;
            account.RecordRound(GameId, room.Id.ToString(), 0, win * room.RoomType, Record(account, removals, columns, win, 0, false));

            StageInfo stage = Stage();
            SC_SUBS_GAME_SMALLGAME_START reply = new SC_SUBS_GAME_SMALLGAME_START();
            reply.curUseFreeTimes = room.FreeUsed;
            reply.curTotalFreeTimes = room.FreeTotal;
            reply.bAddSmallGame = false;
            reply.allSymbol = all.ToArray();
            reply.delInfo = removals.ToArray();
            reply.iTotalWinScore = room.FreeWin;
            reply.curStage = stage.curStage;
            reply.curStageSymbol = stage.curStageSymbol;
            reply.curStageSymbolCnt = stage.curStageSymbolCnt;
            reply.curStageSymbolTotal = stage.curStageSymbolTotal;
            reply.freeGameOverride = FreeMultiple;
            reply.curJetton = account.Coin;
            reply.logicSeq = room.LogicSeq;
            session.SendGame(GameId, 2, reply);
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
            session.SendGame(GameId, 10, new SC_SUBS_BROAD_CHANGE_BET { bet = room.Bet, logicSeq = room.LogicSeq });
        }
    }
}
