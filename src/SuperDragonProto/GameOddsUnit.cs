/*
 * Serializable unit pairing an int type with an int odds.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class GameOddsUnit
    {
        public int type;

        public int odds;
    }
}
