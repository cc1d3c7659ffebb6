// The stand-in game server, not the real one: Super Dragon (19), the room list, a room of one's own, the spin, the held reels and the round records.
using System;
using System.Collections.Generic;
using ClientProto;
using SuperDragonProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Each player plays alone in the room they enter. A spin (sub 1) takes the stake, the bet
    /// (sent in tenths) times the room type, from the balance and draws the three rows of the
    /// three reels with a Random among the client's dragons (enDragon, the empty place between two
    /// dragons among them). The middle row pays: three dragons of one colour that colour's odds,
    /// three of mixed colours the odds of any, each times the stake; the win is sent in
    /// hundredths. The player stops the reels one by one (sub 19); the reply names the reels
    /// stopped so far. Each spin's record (its rows and its win) is kept with the player's round for
    /// the record page.
    /// </summary>
    public static class SuperDragonHandlers
    {
        private const string GameId = "19";

        /// <summary>
        /// The room types: the stake's multiplier.
        /// </summary>
        private static readonly int[] RoomTypes = { 1, 2, 5 };

        private const int RoomsPerType = 10;

        /// <summary>
        /// The bets, in tenths, as the client sends them.
        /// </summary>
        private static readonly int[] Bets = { 100, 200, 500, 1000 };

        /// <summary>
        /// The odds of each win type (enWinSuperDragonType, the client reads them by type - 1).
        /// </summary>
        private static readonly GameOddsUnit[] Odds =
        {
            new GameOddsUnit { type = (int)enWinSuperDragonType.enWinSuperDragonType_BLUE, odds = 20 },
            new GameOddsUnit { type = (int)enWinSuperDragonType.enWinSuperDragonType_BLACK, odds = 10 },
            new GameOddsUnit { type = (int)enWinSuperDragonType.enWinSuperDragonType_RED, odds = 5 },
            new GameOddsUnit { type = (int)enWinSuperDragonType.enWinSuperDragonType_ANY, odds = 2 },
        };

        private static readonly Random random = new Random();

        private static readonly Dictionary<Account, Room> rooms = new Dictionary<Account, Room>();

        private static long periode;

        /// <summary>
        /// LogicSeq counts the game messages the client counts (spin, bet, auto times); each reply
        /// carries it. Held lists the reels stopped in the current spin.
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
            Server.GameMessages[(GameId, (int)SuperDragonSubCmd.SUBS_GAME_START)] = GameStart;
            Server.GameMessages[(GameId, (int)SuperDragonSubCmd.SUBS_BROAD_CHANGE_BET)] = ChangeBet;
            Server.GameMessages[(GameId, (int)SuperDragonSubCmd.SUBS_SET_AUTO_TIMES)] = SetAutoTimes;
            Server.GameMessages[(GameId, (int)SuperDragonSubCmd.SUBS_REFRESH_BALANCE)] = RefreshBalance;
            Server.GameMessages[(GameId, (int)SuperDragonSubCmd.SUBS_HOLD_REEL)] = HoldReel;
            Server.GameCommands[(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, GameId)] = RoundRecord;
        }

        /// <summary>
        /// The win type of the middle row: one colour, any three dragons, or none.
        /// </summary>
        private static enWinSuperDragonType WinType(int[] middle)
        {
            if (Array.IndexOf(middle, (int)enDragon.enDragon_EMPTY) >= 0)
            {
                return enWinSuperDragonType.enWinSuperDragonType_NONE;
            }
            if (middle[0] == middle[1] && middle[1] == middle[2])
            {
                return (enWinSuperDragonType)middle[0];
            }
            return enWinSuperDragonType.enWinSuperDragonType_ANY;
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
            Room room = new Room();
            room.Id = int.Parse(reply.body.roomid);
            room.RoomType = Math.Max(1, room.Id / 100);
            rooms[session.Account] = room;

            TableInfo info = new TableInfo();
            info.gameUniqueId = (int)periode;
            info.gameStatus = Evrolia.GameState.enGameState_In_CommonGame;
            info.logicSeq = room.LogicSeq;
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

        private static void SendBalance(Session session, Room room)
        {
            long coin = session.Account.Coin;
            session.SendGame(GameId, (int)SuperDragonSubCmd.SUBS_REFRESH_BALANCE, new SC_SUBS_REFRESH_BALANCE { nowCoin = (int)coin, allPacketJetton = coin, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        /// <summary>
        /// Takes the stake, draws the rows and pays the middle one. A stake above the balance is
        /// not spun: the balance is sent back unchanged.
        /// </summary>
        private static void GameStart(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_GAME_START request = Server.Private<CS_SUBS_GAME_START>(json);
            Account account = session.Account;
            long stake = room == null ? 0 : (long)request.iBet * room.RoomType / 10;
            if (room == null || stake <= 0 || stake > account.Coin)
            {
                SendBalance(session, room);
                return;
            }
            account.Coin -= stake;
            room.Held.Clear();
            int symbols = Enum.GetValues(typeof(enDragon)).Length;
            SymbolList[] rows = new SymbolList[3];
            for (int row = 0; row < 3; row++)
            {
                rows[row] = new SymbolList { Symbol = new int[3] };
                for (int reel = 0; reel < 3; reel++)
                {
                    rows[row].Symbol[reel] = random.Next(symbols);
                }
            }
            enWinSuperDragonType winType = WinType(rows[1].Symbol);
            long win = 0;
            foreach (GameOddsUnit odds in Odds)
            {
                if (odds.type == (int)winType)
                {
                    win = stake * odds.odds;
                }
            }
            account.Coin += win;
            // The record page shows the amounts in the room's units, as the game does; its rows are
            // the dragons of each row joined by '-', top first.
            string[] recordRows = Array.ConvertAll(rows, row => string.Join("-", row.Symbol));
            GameRecord record = new GameRecord { gi = GameId, pe = account.Name, we = (int)(win / room.RoomType), tp = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
            record.be = JsonUtility.ToJson(new BaseGameRecord { lb = recordRows, wo = new string[0], te = (int)(win / room.RoomType), bet = request.iBet });
            account.RecordRound(GameId, room.Id.ToString(), stake, win, JsonUtility.ToJson(record));

            SC_SUBS_GAME_START reply = new SC_SUBS_GAME_START();
            reply.iLineBolck = rows;
            reply.winPayLineInfo = win > 0 ? rows[1].Symbol : new int[0];
            reply.iTotalWinScore = win * 100;
            reply.autoTimes = 0;
            reply.iBet = request.iBet;
            reply.periode = ++periode;
            reply.curJetton = account.Coin;
            reply.logicSeq = room.LogicSeq;
            reply.timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            reply.winType = (int)winType;
            session.SendGame(GameId, (int)SuperDragonSubCmd.SUBS_GAME_START, reply);
        }

        /// <summary>
        /// Stops a reel of the current spin; the reply names every reel stopped so far. A reel
        /// already stopped changes nothing and is not answered (the client asks for all three once
        /// the round has settled).
        /// </summary>
        private static void HoldReel(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, false);
            CS_SUBS_HOLD_REEL request = Server.Private<CS_SUBS_HOLD_REEL>(json);
            if (room == null || request.reel < 0 || request.reel > 2 || room.Held.Contains(request.reel))
            {
                return;
            }
            room.Held.Add(request.reel);
            session.SendGame(GameId, (int)SuperDragonSubCmd.SUBS_HOLD_REEL, new SC_SUBS_HOLD_REEL { haveHoldReel = room.Held.ToArray(), logicSeq = room.LogicSeq });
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

        private static void ChangeBet(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_BROAD_CHANGE_BET request = Server.Private<CS_SUBS_BROAD_CHANGE_BET>(json);
            if (room == null || Array.IndexOf(Bets, request.bet) < 0)
            {
                return;
            }
            room.Bet = request.bet;
            session.SendGame(GameId, (int)SuperDragonSubCmd.SUBS_BROAD_CHANGE_BET, new SC_SUBS_BROAD_CHANGE_BET { bet = room.Bet, logicSeq = room.LogicSeq });
        }

        private static void SetAutoTimes(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, true);
            CS_SUBS_SET_AUTO_TIMES request = Server.Private<CS_SUBS_SET_AUTO_TIMES>(json);
            session.SendGame(GameId, (int)SuperDragonSubCmd.SUBS_SET_AUTO_TIMES, new SC_SUBS_SET_AUTO_TIMES { autoTimes = request.autoTimes, logicSeq = room == null ? 0 : room.LogicSeq });
        }

        private static void RefreshBalance(Session session, string json)
        {
            Room room = SlotRooms.RoomOf(rooms, session, false);
            SendBalance(session, room);
        }
    }
}
