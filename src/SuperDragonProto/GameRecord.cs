/*
 * Serializable record in which ee and tp are 64-bit, ui, we and ie are ints, and gi, pe and be are
 * strings.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class GameRecord
    {
        public int ui;

        public string gi;

        public string pe;

        public long ee;

        public int we;

        public int ie;

        public long tp;

        public string be;
    }
}
