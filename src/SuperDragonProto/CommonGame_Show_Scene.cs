/*
 * Serializable scene data with remaindAutoTimes as its only field.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class CommonGame_Show_Scene
    {
        public int remaindAutoTimes;
    }
}
