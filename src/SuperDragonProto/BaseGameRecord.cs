/*
 * Serializable record holding the string arrays lb and wo, and the ints te and bet.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class BaseGameRecord
    {
        public string[] lb;

        public string[] wo;

        public int te;

        public int bet;
    }
}
