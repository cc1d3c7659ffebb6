// The stand-in game server, not the real one: Big2 (14), its room list and the game's lobby word.
using System.Collections.Generic;
using Big2Proto;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// Big2 tables are the generic rooms (RoomHandlers) of four chairs; the room page asks for them
    /// with the generic room list and takes them back as game message 9, each room with the names
    /// and icons of its seats. No round is dealt: the client reads nothing of the round's game
    /// messages (1-5, 7, 8, 11) but their logicSeq, so the stand-in sends none.
    /// </summary>
    public static class Big2Handlers
    {
        private const string GameId = "14";

        public static void Register()
        {
            RoomHandlers.ChairCount[GameId] = 4;
            RoomHandlers.RoomPrivate[GameId] = RoomPrivate;
            Server.GameCommands[(CommandId.CMD_QUERY_ROOMLIST, GameId)] = QueryRoomList;
            Server.Commands[CommandId.CMD_LOBBY_WORD_BIG2] = LobbyWord;
        }

        private static void QueryRoomList(Session session, string json)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            List<Room> rooms = RoomHandlers.RoomsOf(GameId, request.body.roomtype);
            SC_SUBS_QUERY_ROOMLIST reply = new SC_SUBS_QUERY_ROOMLIST();
            reply.roomType = rooms[0].RoomType;
            reply.willShowMessage = string.Empty;
            reply.roomList = new RoomUnit[rooms.Count];
            for (int i = 0; i < rooms.Count; i++)
            {
                Room room = rooms[i];
                RoomUnit unit = new RoomUnit();
                unit.roomId = int.Parse(room.Id);
                unit.blind = room.Big;
                unit.fast = false;
                unit.playerIcon = new int[room.Chairs.Length];
                unit.playerName = new string[room.Chairs.Length];
                for (int chair = 0; chair < room.Chairs.Length; chair++)
                {
                    Account account = room.Chairs[chair];
                    if (account != null)
                    {
                        unit.playerCount++;
                        unit.playerIcon[chair] = int.Parse(account.Icon);
                    }
                    unit.playerName[chair] = account != null ? account.Name : string.Empty;
                }
                reply.roomList[i] = unit;
            }
            session.SendGame(GameId, 9, reply);
        }

        /// <summary>
        /// The table's small stake, from which the buy-in page reckons its minimum take-in.
        /// </summary>
        private static string RoomPrivate(Room room)
        {
            FixRoomBig2Info info = new FixRoomBig2Info();
            info.smallStake = room.Small;
            return JsonUtility.ToJson(info);
        }

        /// <summary>
        /// The stand-in has no notice for the game.
        /// </summary>
        private static void LobbyWord(Session session, string json)
        {
            SC_SUBS_LOBBY_WORD_7POKER reply = new SC_SUBS_LOBBY_WORD_7POKER();
            reply.word = string.Empty;
            session.Send(CommandId.CMD_LOBBY_WORD_BIG2, reply);
        }
    }
}
