/*
 * Serializable room entry holding roomId, playerName and the bIsCanPlay flag.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class RoomUnit
    {
        public int roomId;

        public string playerName;

        public bool bIsCanPlay;
    }
}
