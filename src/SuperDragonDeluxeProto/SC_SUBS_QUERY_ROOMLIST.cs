/*
 * Serializable room-list reply: roomType, RoomUnit entries, a message string, roomTypeList, 64-bit
 * showJetton and GameOddsUnit odds.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public int roomType;

        public RoomUnit[] roomList;

        public string willShowMessage;

        public int[] roomTypeList;

        public long showJetton;

        public GameOddsUnit[] gameOddsList;
    }
}
