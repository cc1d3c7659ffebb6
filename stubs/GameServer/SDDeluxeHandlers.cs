// The stand-in game server, not the real one: Super Dragon Deluxe (20), the room list, a room of one's own, the spin and the held reels.
using System;
using System.Collections.Generic;
using ClientProto;
using SuperDragonDeluxeProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone in the room they enter. A spin (sub 1) takes the stake, the bet (in
    /// tenths) times the room type, from the balance and stands a Random dragon (SuperDragonDeluxeProto.enDragon)
    /// on each of the three reels' three rows; the middle reel may stand empty. The middle row is
    /// the pay line: three dragons of one colour pay that colour's odds, three gold dragons the
    /// gold odds, any other three dragons the "any" odds, each times the stake. Hold (sub 19)
    /// stops a reel of the running spin.
    /// </summary>
    public static class SDDeluxeHandlers
    {
        private const string GameId = "20";

        /// <summary>
        /// The room types: the stake's multiplier and the chips' unit in the room.
        /// </summary>
        private static readonly int[] RoomTypes = { 1, 2, 5 };

        private const int RoomsPerType = 10;

        /// <summary>
        /// The bets, in tenths, as the client sends them.
        /// </summary>
        private static readonly int[] Bets = { 10, 20, 50, 100 };

        /// <summary>
        /// The odds of each win type (enWinSuperDragonDeluxeType 1 to 6), in that order: the client
        /// reads a win's odds at its type - 1.
        /// </summary>
        private static readonly GameOddsUnit[] Odds =
        {
            new GameOddsUnit { type = (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_BLUE, odds = 10 },
            new GameOddsUnit { type = (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_BLACK, odds = 20 },
            new GameOddsUnit { type = (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_RED, odds = 30 },
            new GameOddsUnit { type = (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_ANY, odds = 2 },
            new GameOddsUnit { type = (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD, odds = 100 },
            new GameOddsUnit { type = (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD1_ANY, odds = 5 }
        };

        private static readonly Random random = new Random();

        private static readonly Dictionary<Account, Room> rooms = new Dictionary<Account, Room>();

        private static long periode;

        /// <summary>
        /// LogicSeq counts the start, bet and auto messages the client sent in the room, as the
        /// client counts them; each reply carries it. Held lists the reels held in the last spin.
        /// </summary>
        private class Room : SlotRoom
        {
            public int Bet = Bets[0];

            public readonly List<int> Held = new List<int>();
        }

        public static void Register()
        {
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.GameCommands[(CommandId.CMD_ROOM_ENTER, GameId)] = EnterRoom;
            Server.GameMessages[(GameId, 1)] = GameStart;
            Server.GameMessages[(GameId, 10)] = ChangeBet;
            Server.GameMessages[(GameId, 15)] = SetAutoTimes;
            Server.GameMessages[(GameId, 18)] = RefreshBalance;
            Server.GameMessages[(GameId, 19)] = HoldReel;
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
            reply.gameOddsList = Odds;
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
            info.gameUniqueId = (int)periode;
            info.gameStatus = Evrolia.GameState.enGameState_In_CommonGame;
            info.logicSeq = room.LogicSeq;
            // The client's Evrolia.PlayerState.enPlayerState_Sit: the player sits, ready to spin.
            info.playerState = 6;
            info.lastSubMessage = string.Empty;
            info.sceneInfo = string.Empty;
            info.betCnt = room.Bet;
            info.roomType = room.RoomType;
            info.betArry = Bets;
            info.curTimestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            info.haveHoldReelList = new int[0];
            info.gameOddsList = Odds;

            SlotRooms.Seat(session, reply, room.RoomType, info);
        }

        /// <summary>
        /// The win type of the pay line (0: none).
        /// </summary>
        private static int WinType(int[] line)
        {
            if (Array.IndexOf(line, (int)enDragon.enDragon_EMPTY) >= 0)
            {
                return (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_NONE;
            }
            if (line[0] != line[1] || line[1] != line[2])
            {
                return (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_ANY;
            }
            return line[0] == (int)enDragon.enDragon_GOLD ? (int)enWinSuperDragonDeluxeType.enWinSuperDragonDeluxeType_GOLD : line[0];
        }

        /// <summary>
        /// Takes the stake, spins the three reels and pays the middle row. A stake above the
        /// balance is not spun: the balance is sent back unchanged.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            long stake = (long)request.iBet * (room == null ? 0 : room.RoomType) / 10;
            if (room == null || stake <= 0 || stake > account.Coin)
            {
                session.SendGame(GameId, 18, new SC_SUBS_REFRESH_BALANCE { nowCoin = account.Coin, allPacketJetton = account.Coin, logicSeq = room == null ? 0 : room.LogicSeq });
                return;
            }
            account.Coin -= stake;
            room.Held.Clear();

            SymbolList[] reels = new SymbolList[3];
            for (int reel = 0; reel < 3; reel++)
            {
                reels[reel] = new SymbolList { Symbol = new int[3] };
                for (int row = 0; row < 3; row++)
                {
                    reels[reel].Symbol[row] = random.Next(reel == 1 ? (int)enDragon.enDragon_EMPTY : (int)enDragon.enDragon_BLUE, (int)enDragon.enDragon_GOLD + 1);
                }
            }
            int[] line = { reels[0].Symbol[1], reels[1].Symbol[1], reels[2].Symbol[1] };
            int winType = WinType(line);
            long win = winType == 0 ? 0 : stake * Odds[winType - 1].odds;
            account.Coin += win;
            // The record page shows the rows top first, each reel's dragon by "-", and the win in
            // the room's chips.
            string[] rows = new string[3];
            for (int row = 0; row < 3; row++)
            {
                rows[row] = reels[0].Symbol[row] + "-" + reels[1].Symbol[row] + "-" + reels[2].Symbol[row];
            }
            GameRecord record = new GameRecord { gi = GameId, pe = account.Name, we = (int)(win / room.RoomType), tp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            record.be = JsonUtility.ToJson(new BaseGameRecord { lb = rows, wo = new string[0], te = (int)(win / room.RoomType), bet = request.iBet });
            account.RecordRound(GameId, room.Id.ToString(), stake, win, JsonUtility.ToJson(record));

            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.iLineBolck = reels;
            reply.winPayLineInfo = winType == 0 ? null : line;
            reply.iTotalWinScore = win * 100;
            reply.iBet = request.iBet;
            reply.periode = ++periode;
            reply.curJetton = account.Coin;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.winType = winType;
            session.SendGame(GameId, 1, reply);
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

        private static void SetAutoTimes(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_SET_AUTO_TIMES request = Server.Private<CS_SUBS_SET_AUTO_TIMES>(json);
            session.SendGame(GameId, 15, new SC_SUBS_SET_AUTO_TIMES { autoTimes = request.autoTimes, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        private static void RefreshBalance(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, false);
            session.SendGame(GameId, 18, new SC_SUBS_REFRESH_BALANCE { nowCoin = session.Account.Coin, allPacketJetton = session.Account.Coin, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        /// <summary>
        /// The record page of one round (302): the periode it asks for is the round's number in the
        /// player's transaction list (BankHandlers), counted from 1; a spin's record is kept with
        /// its round. The page reads the round's end balance from the reply's roomId.
        /// </summary>
        private static void RoundRecord(Session session, string json)
        {
            CS_CMD_SINGLG_GAME_GLOBAL_MSG request = JsonUtility.FromJson<CS_CMD_SINGLG_GAME_GLOBAL_MSG>(json);
            CS_SUBS_QUERY_ROOM_HISTROY_DETAIL query = JsonUtility.FromJson<CS_SUBS_QUERY_ROOM_HISTROY_DETAIL>(request.body.subMsg);
            GameRecord record = SlotRooms.Record<GameRecord>(session.Account, GameId, query.body.periode);
            SlotRooms.SendRecord(session, GameId, request, new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL { cmd = query.cmd, body = new SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body { roomId = SlotRooms.EndBalance(session.Account, query.body.periode, record), periode = query.body.periode, recode = record } });
        }

        /// <summary>
        /// Holds the asked reel of the last spin and answers every reel held so far.
        /// </summary>
        private static void HoldReel(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, false);
            CS_SUBS_HOLD_REEL request = Server.Private<CS_SUBS_HOLD_REEL>(json);
            if (room == null || request.reel < 0 || request.reel > 2)
            {
                return;
            }
            if (!room.Held.Contains(request.reel))
            {
                room.Held.Add(request.reel);
            }
            session.SendGame(GameId, 19, new SC_SUBS_HOLD_REEL { haveHoldReel = room.Held.ToArray(), logicSeq = room.LogicSeq });
        }
    }
}
