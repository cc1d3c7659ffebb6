// The stand-in game server, not the real one: the slot games' rooms of one's own (room list, room enter), their round records, and the client's tables they read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ClientProto;
using JsonUtility = UnityEngine.JsonUtility;

namespace GameServer
{
    /// <summary>
    /// A slot game's room, the player alone in it: its id (its type times 100 plus its number from
    /// 1), its room type and LogicSeq, the count of the game messages the client counts in it.
    /// </summary>
    public class SlotRoom
    {
        public int Id;

        public int RoomType;

        public int LogicSeq;
    }

    /// <summary>
    /// What the slot games (Cash Cove, Super Dragon, Super Dragon Deluxe, Birds Party, Lormelix
    /// Gems) do alike with their rooms, each game's rooms keyed by the player in them, and with the
    /// round records kept with the player's rounds.
    /// </summary>
    public static class SlotRooms
    {
        /// <summary>
        /// Each slot game's rooms, from its first room enter (EnterReply), for a closed connection
        /// to leave (Disconnected).
        /// </summary>
        private static readonly List<IDictionary> games = new List<IDictionary>();

        /// <summary>
        /// The room type a room list request (json) asks for, the first of roomTypes when it asks
        /// for none of them.
        /// </summary>
        public static int AskedType(string json, int[] roomTypes)
        {
            CS_CMD_QUERY_ROOMLIST request = JsonUtility.FromJson<CS_CMD_QUERY_ROOMLIST>(json);
            return Array.IndexOf(roomTypes, request.body.roomtype) >= 0 ? request.body.roomtype : roomTypes[0];
        }

        /// <summary>
        /// The name of the player in room roomId, or empty.
        /// </summary>
        public static string PlayerIn<TRoom>(Dictionary<Account, TRoom> rooms, int roomId) where TRoom : SlotRoom
        {
            string playerName = string.Empty;
            foreach (KeyValuePair<Account, TRoom> inRoom in rooms)
            {
                if (inRoom.Value.Id == roomId)
                {
                    playerName = inRoom.Key.Name;
                }
            }
            return playerName;
        }

        /// <summary>
        /// The reply to a room enter request (json) of gameId, naming the room asked for. A room
        /// another player is in is refused: the refusal is sent and null returned.
        /// </summary>
        public static SC_CMD_ROOM_ENTER EnterReply<TRoom>(Session session, string json, string gameId, Dictionary<Account, TRoom> rooms) where TRoom : SlotRoom
        {
            if (!games.Contains(rooms))
            {
                games.Add(rooms);
            }
            CS_CMD_ROOM_ENTER request = JsonUtility.FromJson<CS_CMD_ROOM_ENTER>(json);
            int roomId = int.Parse(request.body.roomid);
            SC_CMD_ROOM_ENTER reply = new SC_CMD_ROOM_ENTER();
            reply.body = new SC_CMD_ROOM_ENTER_body();
            reply.body.gameid = gameId;
            reply.body.roomid = request.body.roomid;
            reply.body.errmsg = string.Empty;
            foreach (KeyValuePair<Account, TRoom> inRoom in rooms)
            {
                if (inRoom.Value.Id == roomId && inRoom.Key != session.Account)
                {
                    reply.body.errmsg = "Another player is in this room";
                    session.Send(CommandId.CMD_ROOM_ENTER, reply);
                    return null;
                }
            }
            return reply;
        }

        /// <summary>
        /// The player whose connection closed leaves the slot rooms, which the next player may take.
        /// </summary>
        public static void Disconnected(Account account)
        {
            foreach (IDictionary rooms in games)
            {
                rooms.Remove(account);
            }
        }

        /// <summary>
        /// Sends reply (from EnterReply) seating the player alone in the room of roomType, with the
        /// game's table info in roomInfo.fixRoomPrivate.
        /// </summary>
        public static void Seat(Session session, SC_CMD_ROOM_ENTER reply, int roomType, object tableInfo)
        {
            Account account = session.Account;
            reply.body.result = true;
            reply.body.memberlist = new[] { new RoomMember { chair = 0, id = account.Id, name = account.Name, icon = account.Icon, jetton = account.Coin, ip = string.Empty } };
            reply.body.roomInfo = new FixRoomInfo { roomId = reply.body.roomid, roomtype = roomType, maxmember = 1, fixRoomPrivate = JsonUtility.ToJson(tableInfo) };
            session.Send(CommandId.CMD_ROOM_ENTER, reply);
        }

        /// <summary>
        /// The player's room, or null; counted advances its LogicSeq by the message being answered.
        /// </summary>
        public static TRoom RoomOf<TRoom>(Dictionary<Account, TRoom> rooms, Session session, bool counted) where TRoom : SlotRoom
        {
            TRoom room;
            if (rooms.TryGetValue(session.Account, out room) && counted)
            {
                room.LogicSeq++;
            }
            return room;
        }

        /// <summary>
        /// The record (the game's TRecord) of the player's round periode, its number in the
        /// player's transaction list (BankHandlers) counted from 1, when that round is one of
        /// gameId's with a record kept; else null.
        /// </summary>
        public static TRecord Record<TRecord>(Account account, string gameId, long periode) where TRecord : class
        {
            List<RoundRecord> rounds = account.Rounds;
            if (periode >= 1 && periode <= rounds.Count && rounds[(int)periode - 1].GameId == gameId && rounds[(int)periode - 1].History != null)
            {
                return JsonUtility.FromJson<TRecord>(rounds[(int)periode - 1].History);
            }
            return null;
        }

        /// <summary>
        /// The player's balance after round periode (counted from 1), which the record pages read
        /// from the reply's roomId; 0 when the round has no record kept (record is null).
        /// </summary>
        public static int EndBalance(Account account, long periode, object record)
        {
            return record == null ? 0 : (int)account.Rounds[(int)periode - 1].CoinAfter;
        }

        /// <summary>
        /// Answers a record page request (302) of gameId with subMsg, the game's reply to it.
        /// </summary>
        public static void SendRecord(Session session, string gameId, CS_CMD_SINGLG_GAME_GLOBAL_MSG request, object subMsg)
        {
            SC_CMD_SINGLG_GAME_GLOBAL_MSG reply = new SC_CMD_SINGLG_GAME_GLOBAL_MSG();
            reply.body = new SC_CMD_SINGLG_GAME_GLOBAL_MSG_body { gameId = gameId, subMsgId = request.body.subMsgId };
            reply.body.subMsg = JsonUtility.ToJson(subMsg);
            session.Send(CommandId.CMD_SINGLG_GAME_GLOBAL_MSG, reply);
        }

        /// <summary>
        /// The rows of the client's table Resources/name.csv, each by its header's column names.
        /// </summary>
        public static List<Dictionary<string, string>> ReadTable(string name)
        {
            List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
            using (CsvReader reader = new CsvReader(File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".csv")), EmptyLineMode.Ignore))
            {
                List<string> header = new List<string>();
                List<string> row = new List<string>();
                reader.ReadRow(header);
                while (reader.ReadRow(row))
                {
                    Dictionary<string, string> item = new Dictionary<string, string>();
                    for (int i = 0; i < header.Count && i < row.Count; i++)
                    {
                        item[header[i]] = row[i];
                    }
                    rows.Add(item);
                }
            }
            return rows;
        }
    }
}
