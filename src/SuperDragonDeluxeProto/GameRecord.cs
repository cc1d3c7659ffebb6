/*
 * Serializable record with int fields ui, ee, we, ie and tp, and string fields gi, pe and be.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class GameRecord
    {
        public int ui;

        public string gi;

        public string pe;

        public int ee;

        public int we;

        public int ie;

        public int tp;

        public string be;
    }
}
