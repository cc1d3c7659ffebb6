// The stand-in game server, not the real one: Lormelix Gems (25), the room list, a room of one's own, the spin and the stop.
using System;
using System.Collections.Generic;
using ClientProto;
using LormelixProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone in the room they enter. A spin (sub 1) takes the bet (sent in
    /// tenths of a coin) from the balance and stands a Random gem (1 to 8) on each cell of the three
    /// reels' three rows, and draws the multiplier wheel. Each of the five lines (the three rows
    /// and the two diagonals) whose run of one gem from the left reel is two or longer pays the bet
    /// times that gem's odds times the run less one; the round pays the lines' sum times the
    /// multiplier. Stop (sub 19) lands the reels at once.
    /// </summary>
    public static class LormelixGemsHandlers
    {
        private const string GameId = "25";

        /// <summary>
        /// The room types: the bets of a room are its type times Bets.
        /// </summary>
        private static readonly int[] RoomTypes = { 1, 2, 5 };

        private const int RoomsPerType = 10;

        /// <summary>
        /// The bets, in tenths of a coin, as the client sends them.
        /// </summary>
        private static readonly int[] Bets = { 10, 20, 50, 100 };

        private const int Gems = 8;

        /// <summary>
        /// The odds of each gem (type 1 to Gems, as the rule page reads them).
        /// </summary>
        private static readonly float[] GemOdds = { 1, 1, 2, 2, 3, 4, 5, 10 };

        private static readonly LormelixMultipleType[] Multiples =
        {
            LormelixMultipleType.enMultiple_1, LormelixMultipleType.enMultiple_2, LormelixMultipleType.enMultiple_3,
            LormelixMultipleType.enMultiple_5, LormelixMultipleType.enMultiple_10, LormelixMultipleType.enMultiple_15
        };

        /// <summary>
        /// The lines: each reel's row on it (Column is the reel, reel the row, as the client names them).
        /// </summary>
        private static readonly LineBase[] Lines =
        {
            Line(1, 0, 0, 0), Line(2, 1, 1, 1), Line(3, 2, 2, 2), Line(4, 0, 1, 2), Line(5, 2, 1, 0)
        };

        private static readonly Random random = new Random();

        /// <summary>
        /// The players' rooms; a room's LogicSeq counts the starts the client sent in it, as the
        /// client counts them; each reply carries it.
        /// </summary>
        private static readonly Dictionary<Account, SlotRoom> rooms = new Dictionary<Account, SlotRoom>();

        private static long periode;

        public static void Register()
        {
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = EnterRoom;
            Server.GameMessages[(GameId, 1)] = GameStart;
            Server.GameMessages[(GameId, 19)] = HoldReel;
            Server.GameCommands[(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, GameId)] = RoundRecord;
        }

        private static LineBase Line(int number, params int[] rows)
        {
            LineBase line = new LineBase { lineNum = number, lineDetail = new PayPoint[rows.Length] };
            for (int column = 0; column < rows.Length; column++)
            {
                line.lineDetail[column] = new PayPoint { Column = column, reel = rows[column] };
            }
            return line;
        }

        private static GameOddsUnit[] Odds()
        {
            GameOddsUnit[] odds = new GameOddsUnit[Gems];
            for (int i = 0; i < Gems; i++)
            {
                odds[i] = new GameOddsUnit { type = i + 1, odds = GemOdds[i] };
            }
            return odds;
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
            reply.gameOddsList = Odds();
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
        /// The bets of a room type.
        /// </summary>
        private static int[] BetsOf(int roomType)
        {
            return Array.ConvertAll(Bets, bet => bet * roomType);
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
            SlotRoom room = new SlotRoom();
            room.Id = int.Parse(reply.body.roomid);
            room.RoomType = Math.Max(room.Id / 100, 1);
            rooms[session.Account] = room;

            TableInfo info = new TableInfo();
            info.gameUniqueId = (int)periode;
            info.gameStatus = Evrolia.GameState.enGameState_In_CommonGame;
            info.logicSeq = room.LogicSeq;
            info.lastSubMessage = string.Empty;
            info.sceneInfo = string.Empty;
            info.betCnt = BetsOf(room.RoomType)[0];
            info.roomType = room.RoomType;
            info.betArry = BetsOf(room.RoomType);
            info.curTimestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            info.haveHoldReelList = new int[0];
            info.gameOddsList = Odds();
            info.lineInfo = Lines;

            SlotRooms.Seat(session, reply, room.RoomType, info);
        }

        /// <summary>
        /// Takes the bet, spins the reels and the wheel and pays the lines. A bet above the
        /// balance is not spun: the player is told so.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            SlotRoom room = SlotRooms.RoomOf(rooms, session, false);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            long stake = request.iBet / 10;
            if (room == null || Array.IndexOf(BetsOf(room.RoomType), request.iBet) < 0 || stake > account.Coin)
            {
                session.SendGame(GameId, 8, new SC_SUBS_LEAVE { result = false, levelPlayerId = account.Id, jetton = account.Coin, reason = "Not enough coins for this bet" });
                return;
            }
            room.LogicSeq++;
            account.Coin -= stake;

            SymbolList[] reels = new SymbolList[3];
            for (int column = 0; column < 3; column++)
            {
                reels[column] = new SymbolList { Symbol = new int[3] };
                for (int row = 0; row < 3; row++)
                {
                    reels[column].Symbol[row] = random.Next(1, Gems + 1);
                }
            }
            List<PayLineData> wins = new List<PayLineData>();
            long lines = 0;
            foreach (LineBase line in Lines)
            {
                int gem = reels[0].Symbol[line.lineDetail[0].reel];
                int run = 1;
                while (run < line.lineDetail.Length && reels[run].Symbol[line.lineDetail[run].reel] == gem)
                {
                    run++;
                }
                if (run >= 2)
                {
                    PayLineData win = new PayLineData { iLineNum = line.lineNum, winType = gem, winScore = stake * (long)GemOdds[gem - 1] * (run - 1) };
                    wins.Add(win);
                    lines += win.winScore;
                }
            }
            LormelixMultipleType multiple = Multiples[random.Next(Multiples.Length)];
            long total = lines * (int)multiple;
            account.Coin += total;
            // The record page shows the rows top first, each reel's gem by "-", and the lines' pays
            // in hundredths.
            string[] rows = new string[3];
            for (int row = 0; row < 3; row++)
            {
                rows[row] = reels[0].Symbol[row] + "-" + reels[1].Symbol[row] + "-" + reels[2].Symbol[row];
            }
            PayLineData[] recorded = wins.ConvertAll(win => new PayLineData { iLineNum = win.iLineNum, winType = win.winType, winScore = win.winScore * 100 }).ToArray();
            BaseGameRecord round = new BaseGameRecord { LineBets = rows, WinLines = recorded, Time = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds(), bet = request.iBet, Multiple = (int)multiple };
            account.RecordRound(GameId, room.Id.ToString(), stake, total, JsonUtility.ToJson(new GameRecord { pe = account.Name, we = (int)total, tp = round.Time, be = JsonUtility.ToJson(round) }));

            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.iLineBolck = reels;
            reply.winPayLineInfo = wins.ToArray();
            reply.iTotalWinScore = total;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.iBet = request.iBet;
            reply.periode = ++periode;
            reply.curJetton = account.Coin;
            reply.multipleType = multiple;
            session.SendGame(GameId, 1, reply);
        }

        /// <summary>
        /// The record page of one round (302): the periode it asks for is the round's number in the
        /// player's transaction list (BankHandlers), counted from 1.
        /// </summary>
        private static void RoundRecord(Session session, string json)
        {
            CS_CMD_SINGLG_GAME_GLOBAL_MSG request = JsonUtility.FromJson<CS_CMD_SINGLG_GAME_GLOBAL_MSG>(json);
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(request.body.subMsg);
            GameRecord record = SlotRooms.Record<GameRecord>(session.Account, GameId, query.body.periode);
            SlotRooms.SendRecord(session, GameId, request, new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL { body = new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body { roomId = query.body.roomId, periode = query.body.periode, recode = record } });
        }

        /// <summary>
        /// Stops the running spin: the reels land on the result already sent.
        /// </summary>
        private static void HoldReel(Session session, string json)
        {
            SlotRoom room = SlotRooms.RoomOf(rooms, session, false);
            CS_SUBS_HOLD_REEL request = Server.Private<CS_SUBS_HOLD_REEL>(json);
            if (room == null)
            {
                return;
            }
            session.SendGame(GameId, 19, new SC_SUBS_HOLD_REEL { haveHoldReel = new[] { request.reel }, logicSeq = room.LogicSeq });
        }
    }
}
