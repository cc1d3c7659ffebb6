/*
 * Serializable scene data holding only remaindAutoTimes as an int.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class CommonGame_Show_Scene
    {
        public int remaindAutoTimes;
    }
}
