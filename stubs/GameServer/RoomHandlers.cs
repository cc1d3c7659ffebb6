// The stand-in game server, not the real one: the lobby's generic rooms (list, enter, sit, stand up, back to lobby, auto sit, player counts, quick seat).
using System;
using System.Collections.Generic;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// One table of one game. Chairs holds who sits where (null = empty); stand-in players are
    /// Accounts no one logs into. Jettons holds, by chair, the chips each seated player took to the
    /// table: they stay part of the player's Coin, so a game that takes a stake lowers both.
    /// </summary>
    public class Room
    {
        public string GameId;

        public string Id;

        public int RoomType;

        public long Min;

        public long Max;

        public int Small;

        public int Big;

        public Account[] Chairs;

        public long[] Jettons;

        /// <summary>
        /// The sessions in the room, seated or watching; each push of the room goes to all of them.
        /// </summary>
        public readonly List<Session> Sessions = new List<Session>();

        /// <summary>
        /// Set by the game while a round runs, for the sit-down reply's isPlaying.
        /// </summary>
        public bool Playing;

        public int LogicSeq;

        public int ChairOf(Account account)
        {
            return Array.IndexOf(Chairs, account);
        }

        /// <summary>
        /// Sends message to every session in the room.
        /// </summary>
        public void SendAll(CommandId cmd, object message)
        {
            foreach (Session session in Sessions)
            {
                session.Send(cmd, message);
            }
        }

        /// <summary>
        /// Sends a game message (CMD_GAME_MESSAGE of this room's game) to every session in the room.
        /// </summary>
        public void SendGame(int subcmd, object privatedata)
        {
            SendAll(CommandId.CMD_GAME_MESSAGE, Session.GameMessage(GameId, subcmd, privatedata));
        }
    }

    public static class RoomHandlers
    {
        /// <summary>
        /// The room tiers each game lists (the room pages' tabs are tier - 2) and the rooms of a tier.
        /// </summary>
        private static readonly int[] RoomTypes = { 2, 3, 4 };

        private const int RoomsPerType = 6;

        /// <summary>
        /// gameid -> chairs at one table; a game whose tables are not seven seats sets its own.
        /// </summary>
        public static readonly Dictionary<string, int> ChairCount = new Dictionary<string, int>();

        /// <summary>
        /// gameid -> the room's fixRoomPrivate text of the enter reply; without one it is a
        /// FixRoomTexasInfo with the room's min and max.
        /// </summary>
        public static readonly Dictionary<string, Func<Room, string>> RoomPrivate = new Dictionary<string, Func<Room, string>>();

        /// <summary>
        /// Games whose take-in runs from the room's min up to the balance, their room max being the
        /// stake's (the bandar games' buy pages know no other).
        /// </summary>
        public static readonly HashSet<string> TakeInToBalance = new HashSet<string>();

        /// <summary>
        /// gameid -> the least take-in in small stakes, for a game whose buy-in page reckons it so;
        /// without one it is 20 big blinds.
        /// </summary>
        public static readonly Dictionary<string, int> MinSmallStakes = new Dictionary<string, int>();

        /// <summary>
        /// gameid -> after the player sits.
        /// </summary>
        public static readonly Dictionary<string, Action<Session, Room>> Seated = new Dictionary<string, Action<Session, Room>>();

        /// <summary>
        /// gameid -> after the player stands up or goes back to the lobby.
        /// </summary>
        public static readonly Dictionary<string, Action<Session, Room>> Left = new Dictionary<string, Action<Session, Room>>();

        private static readonly Dictionary<string, List<Room>> rooms = new Dictionary<string, List<Room>>();

        private static readonly Dictionary<Account, Room> roomOf = new Dictionary<Account, Room>();

        private static readonly Random random = new Random();

        private static int standInCount;

        public static void Register()
        {
            Server.Commands[CommandId.CMD_QUERY_ROOMLIST] = QueryRoomList;
            Server.Commands[CommandId.CMD_ROOM_ENTER] = Enter;
            Server.Commands[CommandId.CMD_ROOM_SITDOWN] = SitDown;
            Server.Commands[CommandId.CMD_ROOM_STANDUP] = StandUp;
            Server.Commands[CommandId.CMD_ROOM_BACKLOBBY] = BackLobby;
            Server.Commands[CommandId.CMD_AUTO_SITDOWN] = AutoSitDown;
            Server.Commands[CommandId.CMD_QUERY_ROOMPLAYERCOUNT] = QueryRoomPlayerCount;
            Server.Commands[CommandId.CMD_QUERY_QUICKSEAT_INFO] = QueryQuickSeatInfo;
            Server.Commands[CommandId.CMD_CHAT] = Chat;
        }

        /// <summary>
        /// The room the player is in, or null.
        /// </summary>
        public static Room RoomOf(Account account)
        {
            Room room;
            roomOf.TryGetValue(account, out room);
            return room;
        }

        /// <summary>
        /// The rooms of one tier of a game, made on first use and kept; a tier the server does not list
        /// (the lobby asks for a negative one when it opens a room page) is the first. Ids are tier * 100 + 1...;
        /// the big blind grows five times a tier and the take-in runs from 20 to 200 big blinds.
        /// Tables of the game's size are listed; a quick seat may ask for tables of another size
        /// (chairs, 2 to 9), which are ids tier * 100 + chairs * 10 + 1....
        /// </summary>
        public static List<Room> RoomsOf(string gameId, int roomType, int chairs = 0)
        {
            if (Array.IndexOf(RoomTypes, roomType) < 0)
            {
                roomType = RoomTypes[0];
            }
            int size;
            if (!ChairCount.TryGetValue(gameId, out size))
            {
                size = 7;
            }
            if (chairs < 2 || chairs > 9)
            {
                chairs = size;
            }
            string key = gameId + "/" + roomType + "/" + chairs;
            List<Room> list;
            if (!rooms.TryGetValue(key, out list))
            {
                list = new List<Room>();
                int big = 200;
                for (int i = 2; i < roomType; i++)
                {
                    big *= 5;
                }
                for (int i = 1; i <= RoomsPerType; i++)
                {
                    Room room = new Room();
                    room.GameId = gameId;
                    room.Id = (roomType * 100 + (chairs == size ? 0 : chairs * 10) + i).ToString();
                    room.RoomType = roomType;
                    room.Small = big / 2;
                    room.Big = big;
                    room.Min = MinSmallStakes.ContainsKey(gameId) ? MinSmallStakes[gameId] * (long)room.Small : big * 20L;
                    room.Max = big * 200L;
                    room.Chairs = new Account[chairs];
                    room.Jettons = new long[chairs];
                    list.Add(room);
                }
                rooms.Add(key, list);
            }
            return list;
        }

        private static Room FindRoom(string gameId, string roomId)
        {
            int id;
            if (gameId == null || !int.TryParse(roomId, out id))
            {
                return null;
            }
            foreach (Room room in RoomsOf(gameId, id / 100, id % 100 / 10))
            {
                if (room.Id == roomId)
                {
                    return room;
                }
            }
            return null;
        }

        private static int CountSeated(Room room)
        {
            int count = 0;
            foreach (Account account in room.Chairs)
            {
                if (account != null)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Comma list of the rooms' ids, as one "first-last" range (the rooms of a tier are consecutive).
        /// </summary>
        private static string IdRange(List<Room> list)
        {
            return list[0].Id + "-" + list[list.Count - 1].Id;
        }

        /// <summary>
        /// The seated counts of a tier's rooms, the first listed under startRoomId.
        /// </summary>
        public static RoomPlayerCount PlayerCount(List<Room> list, string startRoomId)
        {
            RoomPlayerCount count = new RoomPlayerCount();
            count.startRoomId = startRoomId;
            string[] counts = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                counts[i] = CountSeated(list[i]).ToString();
            }
            count.count = string.Join(",", counts);
            return count;
        }

        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            List<Room> list = RoomsOf(request.body.gameid, request.body.roomtype);
            SC_CMD_QUERY_ROOMLIST reply = RoomListReply(session, request.body.gameid, list[0].RoomType, list, IdRange(list), list[0].Id);
            reply.body.haveJackpot = true;
            session.Send(CommandId.CMD_QUERY_ROOMLIST, reply);
        }

        /// <summary>
        /// The room list of one tier's rooms (of one table size), listed as ids; the first room's
        /// player count stands under startRoomId.
        /// </summary>
        public static SC_CMD_QUERY_ROOMLIST RoomListReply(Session session, string gameId, int roomType, List<Room> list, string ids, string startRoomId)
        {
            SC_CMD_QUERY_ROOMLIST reply = new SC_CMD_QUERY_ROOMLIST();
            reply.body = new SC_CMD_QUERY_ROOMLIST_body();
            reply.body.allCoin = session.Account.Coin;
            reply.body.gameid = gameId;
            reply.body.roomType = roomType;
            reply.body.jackpotCoin = LobbyHandlers.Jackpot;
            reply.body.jackpotName = LobbyHandlers.JackpotWinner;
            reply.body.playerCount = PlayerCount(list, startRoomId);
            reply.body.willShowMessage = string.Empty;
            reply.body.roomList = new RoomList();
            reply.body.roomList.roomId = ids;
            reply.body.roomList.fastRoom = string.Empty;
            // Entry i lists the rooms of i seats.
            reply.body.roomList.maxMemberRoomId = new string[list[0].Chairs.Length + 1];
            for (int i = 0; i < reply.body.roomList.maxMemberRoomId.Length; i++)
            {
                reply.body.roomList.maxMemberRoomId[i] = string.Empty;
            }
            reply.body.roomList.maxMemberRoomId[list[0].Chairs.Length] = ids;
            reply.body.roomList.blind = new[] { new RoomBlind { room = ids, small = list[0].Small, big = list[0].Big } };
            reply.body.roomList.minMax = new[] { new RoomMinMax { room = ids, min = list[0].Min, max = list[0].Max } };
            return reply;
        }

        private static void QueryRoomPlayerCount(Session session, string json)
        {
            CS_CMD_QUERY_ROOM_PLAYER_COUNT request = JsonUtility.FromJson<CS_CMD_QUERY_ROOM_PLAYER_COUNT>(json);
            SC_CMD_QUERY_ROOM_PLAYER_COUNT reply = new SC_CMD_QUERY_ROOM_PLAYER_COUNT();
            reply.body = new SC_CMD_QUERY_ROOM_PLAYER_COUNT_body();
            reply.body.jackpotCoin = LobbyHandlers.Jackpot;
            reply.body.jackpotName = LobbyHandlers.JackpotWinner;
            List<Room> list = RoomsOf(request.body.gameid, request.body.roomtype);
            reply.body.roomList = PlayerCount(list, list[0].Id);
            session.Send(CommandId.CMD_QUERY_ROOMPLAYERCOUNT, reply);
        }

        /// <summary>
        /// Every tier is open with the game's table size; no room is a fast one.
        /// </summary>
        private static void QueryQuickSeatInfo(Session session, string json)
        {
            CS_CMD_QUICKSEAT_INFO request = JsonUtility.FromJson<CS_CMD_QUICKSEAT_INFO>(json);
            SC_CMD_QUICKSEAT_INFO reply = new SC_CMD_QUICKSEAT_INFO();
            reply.body = new SC_CMD_QUICKSEAT_INFO_body();
            reply.body.openThings = new QuickSeatThing[RoomTypes.Length];
            for (int i = 0; i < RoomTypes.Length; i++)
            {
                List<Room> list = RoomsOf(request.body.gameid, RoomTypes[i]);
                reply.body.openThings[i] = new QuickSeatThing { isFast = false, maxPlayer = list[0].Chairs.Length, roomType = RoomTypes[i] };
            }
            session.Send(CommandId.CMD_QUERY_QUICKSEAT_INFO, reply);
        }

        private static RoomMember Member(Room room, int chair)
        {
            Account account = room.Chairs[chair];
            return new RoomMember { bReady = true, chair = chair, icon = account.Icon, id = account.Id, ip = string.Empty, jetton = room.Jettons[chair], name = account.Name };
        }

        /// <summary>
        /// An empty table gets one to three stand-in players when someone comes in, each with a
        /// random take-in, so a round has someone to play against; they stay seated.
        /// </summary>
        private static void SeatStandIns(Room room)
        {
            if (CountSeated(room) > 0)
            {
                return;
            }
            int count = random.Next(1, Math.Min(3, room.Chairs.Length - 1) + 1);
            for (int i = 0; i < count; i++)
            {
                int chair = FreeChair(room, true);
                standInCount++;
                Account standIn = new Account();
                standIn.Id = (9000 + standInCount).ToString();
                standIn.Name = "Guest" + standIn.Id;
                standIn.Icon = random.Next(0, 8).ToString();
                standIn.Coin = room.Max * 10;
                room.Chairs[chair] = standIn;
                room.Jettons[chair] = room.Min + (long)(random.NextDouble() * (room.Max - room.Min));
            }
        }

        private static int FreeChair(Room room, bool atRandom)
        {
            List<int> free = new List<int>();
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                if (room.Chairs[i] == null)
                {
                    free.Add(i);
                }
            }
            if (free.Count == 0)
            {
                return -1;
            }
            return atRandom ? free[random.Next(free.Count)] : free[0];
        }

        /// <summary>
        /// Puts the session in the room (out of any other) and answers with the room and its members.
        /// </summary>
        internal static void EnterRoom(Session session, Room room, bool reconnect)
        {
            Room old = RoomOf(session.Account);
            if (old != null && old != room)
            {
                Leave(session, old);
            }
            roomOf[session.Account] = room;
            if (!room.Sessions.Contains(session))
            {
                room.Sessions.Add(session);
            }
            SeatStandIns(room);

            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            reply.body.result = true;
            reply.body.errmsg = string.Empty;
            reply.body.gameid = room.GameId;
            reply.body.roomid = room.Id;
            reply.body.isReconnect = reconnect;
            List<RoomMember> members = new List<RoomMember>();
            for (int i = 0; i < room.Chairs.Length; i++)
            {
                if (room.Chairs[i] != null)
                {
                    members.Add(Member(room, i));
                }
            }
            reply.body.memberlist = members.ToArray();
            reply.body.roomInfo = new FixRoomInfo();
            reply.body.roomInfo.roomId = room.Id;
            reply.body.roomInfo.roomtype = room.RoomType;
            reply.body.roomInfo.maxmember = room.Chairs.Length;
            Func<Room, string> roomPrivate;
            if (RoomPrivate.TryGetValue(room.GameId, out roomPrivate))
            {
                reply.body.roomInfo.fixRoomPrivate = roomPrivate(room);
            }
            else
            {
                reply.body.roomInfo.fixRoomPrivate = JsonUtility.ToJson(new FixRoomTexasInfo { minGold = room.Min, maxGold = room.Max });
            }
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        private static void EnterFailed(Session session, string errmsg)
        {
            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            reply.body.result = false;
            reply.body.errmsg = errmsg;
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        /// <summary>
        /// A take-in above zero (the take-coin page's enter) also seats the player at the first free
        /// chair, before the reply, so the player is among the members when the game scene opens.
        /// </summary>
        private static void Enter(Session session, string json)
        {
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            Room room = FindRoom(request.body.gameid, request.body.roomid);
            if (room == null)
            {
                EnterFailed(session, "No such room");
                return;
            }
            Room old = RoomOf(session.Account);
            bool seated = false;
            if (request.body.takeInJetton > 0 && room.ChairOf(session.Account) < 0)
            {
                SeatStandIns(room);
                seated = TakeChair(session, room, FreeChair(room, false), request.body.takeInJetton);
            }
            EnterRoom(session, room, old == room);
            if (seated)
            {
                CallSeated(session, room);
            }
        }

        /// <summary>
        /// Seats the player and tells the room (the player too, once in it); a taken or missing
        /// chair, or a take-in outside the room's min and max (TakeInToBalance: min) or above the
        /// balance, is refused.
        /// </summary>
        private static bool TakeChair(Session session, Room room, int chair, long takeIn)
        {
            Account account = session.Account;
            if (chair < 0 || chair >= room.Chairs.Length || room.Chairs[chair] != null || room.ChairOf(account) >= 0
                || takeIn < room.Min || (takeIn > room.Max && !TakeInToBalance.Contains(room.GameId)) || takeIn > account.Coin)
            {
                return false;
            }
            room.Chairs[chair] = account;
            room.Jettons[chair] = takeIn;
            SC_CMD_ROOM_SITDOWN reply = new SC_CMD_ROOM_SITDOWN();
            reply.body = new SC_CMD_ROOM_SITDOWN_body();
            reply.body.chair = chair;
            reply.body.result = true;
            reply.body.logicSeq = ++room.LogicSeq;
            reply.body.member = Member(room, chair);
            reply.body.isPlaying = room.Playing;
            room.SendAll(CommandId.CMD_ROOM_SITDOWN, reply);
            return true;
        }

        private static void CallSeated(Session session, Room room)
        {
            Action<Session, Room> seated;
            if (Seated.TryGetValue(room.GameId, out seated))
            {
                seated(session, room);
            }
        }

        private static void SitFailed(Session session, int chair)
        {
            SC_CMD_ROOM_SITDOWN reply = new SC_CMD_ROOM_SITDOWN();
            reply.body = new SC_CMD_ROOM_SITDOWN_body();
            reply.body.chair = chair;
            reply.body.result = false;
            session.Send(CommandId.CMD_ROOM_SITDOWN, reply);
        }

        private static void SitDown(Session session, string json)
        {
            CS_CMD_ROOM_SITDOWN request = JsonUtility.FromJson<CS_CMD_ROOM_SITDOWN>(json);
            Room room = RoomOf(session.Account);
            if (room == null || room.Id != request.body.roomid || !TakeChair(session, room, request.body.chair, request.body.takeInJetton))
            {
                SitFailed(session, request.body.chair);
                return;
            }
            CallSeated(session, room);
        }

        /// <summary>
        /// Frees the player's chair and tells the room; false when the player was not seated.
        /// </summary>
        private static bool Stand(Session session, Room room)
        {
            int chair = room.ChairOf(session.Account);
            if (chair < 0)
            {
                return false;
            }
            room.Chairs[chair] = null;
            room.Jettons[chair] = 0;
            SC_CMD_ROOM_STANDUP reply = new SC_CMD_ROOM_STANDUP();
            reply.body = new SC_CMD_ROOM_STANDUP_body();
            reply.body.chair = chair;
            reply.body.result = true;
            reply.body.reason = string.Empty;
            reply.body.logicSeq = ++room.LogicSeq;
            room.SendAll(CommandId.CMD_ROOM_STANDUP, reply);
            return true;
        }

        private static void CallLeft(Session session, Room room)
        {
            Action<Session, Room> left;
            if (Left.TryGetValue(room.GameId, out left))
            {
                left(session, room);
            }
        }

        private static void StandUp(Session session, string json)
        {
            Room room = RoomOf(session.Account);
            if (room == null || !Stand(session, room))
            {
                SC_CMD_ROOM_STANDUP reply = new SC_CMD_ROOM_STANDUP();
                reply.body = new SC_CMD_ROOM_STANDUP_body();
                reply.body.chair = -1;
                reply.body.reason = string.Empty;
                session.Send(CommandId.CMD_ROOM_STANDUP, reply);
                return;
            }
            CallLeft(session, room);
        }

        /// <summary>
        /// Takes the session out of the room and stands the player up if seated, telling the others.
        /// </summary>
        private static void Leave(Session session, Room room)
        {
            room.Sessions.Remove(session);
            roomOf.Remove(session.Account);
            Stand(session, room);
            CallLeft(session, room);
        }

        /// <summary>
        /// A connection that closes leaves its room, as by going back to the lobby.
        /// </summary>
        public static void Disconnected(Session session)
        {
            Room room = session.Account == null ? null : RoomOf(session.Account);
            if (room != null && room.Sessions.Contains(session))
            {
                Leave(session, room);
            }
        }

        /// <summary>
        /// A chat line or emoji (its content as sent) goes to everyone in the sender's room, the
        /// sender included, with the sender's id for the seat that shows it.
        /// </summary>
        private static void Chat(Session session, string json)
        {
            Room room = RoomOf(session.Account);
            if (room == null)
            {
                return;
            }
            SC_CMD_CHAT reply = new SC_CMD_CHAT();
            reply.body = new SC_CMD_CHAT_body();
            reply.body.content = JsonUtility.FromJson<CS_CMD_CHAT>(json).body.content;
            reply.body.playerId = session.Account.Id;
            room.SendAll(CommandId.CMD_CHAT, reply);
        }

        private static void BackLobby(Session session, string json)
        {
            Room room = RoomOf(session.Account);
            if (room != null)
            {
                Leave(session, room);
            }
            SC_CMD_ROOM_BACKLOBBY reply = new SC_CMD_ROOM_BACKLOBBY();
            reply.body = new SC_CMD_ROOM_BACKLOBBY_body();
            reply.body.result = true;
            reply.body.reason = string.Empty;
            reply.body.jetton = session.Account.Coin;
            session.Send(CommandId.CMD_ROOM_BACKLOBBY, reply);
        }

        /// <summary>
        /// Seats the player at a free chair of the asked tier and table size, the fullest table first,
        /// taking in as much as the room allows, and enters the room: the player is among its members
        /// when the game scene opens.
        /// </summary>
        private static void AutoSitDown(Session session, string json)
        {
            CS_CMD_AUTO_SITDOWN request = JsonUtility.FromJson<CS_CMD_AUTO_SITDOWN>(json);
            Account account = session.Account;
            SC_CMD_AUTO_SITDOWN reply = new SC_CMD_AUTO_SITDOWN();
            reply.body = new SC_CMD_AUTO_SITDOWN_body();
            reply.body.reason = string.Empty;
            Room best = null;
            foreach (Room room in RoomsOf(request.body.gameid, request.body.roomType, request.body.playerCount))
            {
                if (FreeChair(room, false) >= 0 && (best == null || CountSeated(room) > CountSeated(best)))
                {
                    best = room;
                }
            }
            if (best == null || account.Coin < best.Min)
            {
                reply.body.result = false;
                reply.body.reason = best == null ? "No free seat" : "Not enough coins for this table";
                session.Send(CommandId.CMD_AUTO_SITDOWN, reply);
                return;
            }
            reply.body.result = true;
            session.Send(CommandId.CMD_AUTO_SITDOWN, reply);
            Room old = RoomOf(account);
            if (old != null && old != best)
            {
                Leave(session, old);
            }
            SeatStandIns(best);
            TakeChair(session, best, FreeChair(best, false), Math.Min(account.Coin, best.Max));
            EnterRoom(session, best, false);
            CallSeated(session, best);
        }
    }
}
