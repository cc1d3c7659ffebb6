/*
 * Serializable record of one past round: periode, room type and ball values.
 */
using System;

namespace SICBOProto
{
    [Serializable]
    public class BallGameHistory
    {
        public int periode;

        public RoomType roomType;

        public int[] ball;
    }
}
