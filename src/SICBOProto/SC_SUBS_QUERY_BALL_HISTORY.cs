/*
 * Serializable reply holding BallGameHistory entries in the array field his.
 */
using System;

namespace SICBOProto
{
    [Serializable]
    public class SC_SUBS_QUERY_BALL_HISTORY
    {
        public BallGameHistory[] his;
    }
}
