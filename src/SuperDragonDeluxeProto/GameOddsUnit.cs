/*
 * Serializable pair of ints linking a type to its odds value.
 */
using System;

namespace SuperDragonDeluxeProto
{
    [Serializable]
    public class GameOddsUnit
    {
        public int type;

        public int odds;
    }
}
