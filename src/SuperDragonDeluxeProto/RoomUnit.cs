/*
 * Serializable room entry: roomId, a playerName string and the bIsCanPlay flag.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class RoomUnit
    {
        public int roomId;

        public string playerName;

        public bool bIsCanPlay;
    }
}
