// The stand-in game server, not the real one: the slot hub's list of slot games.
using ClientProto;

namespace GameServer
{
    public static class SlotHandlers
    {
        /// <summary>
        /// The slot games the hub lists: Five Dragons, Cash Cove, Super Dragon, Super Dragon Deluxe,
        /// Birds Party and Lormelix Gems.
        /// </summary>
        private static readonly string[] SlotGameIds = { "17", "18", "19", "20", "21", "25" };

        public static void Register()
        {
            Server.Commands[CommandId.CMD_LOBBY_QUERY_SOLTINFO] = QuerySlotInfo;
        }

        /// <summary>
        /// Each listed game with no players in it; Five Dragons' entry carries its jackpots.
        /// </summary>
        private static void QuerySlotInfo(Session session, string json)
        {
            SC_CMD_LOBBY_QUERY_SOLTINFO reply = new SC_CMD_LOBBY_QUERY_SOLTINFO();
            reply.body = new SC_CMD_LOBBY_QUERY_SOLTINFO_body();
            reply.body.soltList = new SoltUnitInfo[SlotGameIds.Length];
            for (int i = 0; i < SlotGameIds.Length; i++)
            {
                reply.body.soltList[i] = new SoltUnitInfo { gameId = SlotGameIds[i], playerCnt = 0, privateData = SlotGameIds[i] == "17" ? FiveDragonsHandlers.SlotInfo() : string.Empty };
            }
            session.Send(CommandId.CMD_LOBBY_QUERY_SOLTINFO, reply);
        }
    }
}
