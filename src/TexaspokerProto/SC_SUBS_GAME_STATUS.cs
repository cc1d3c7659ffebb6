/*
 * Serializable full table status: chair states, pot amounts, public cards, the current operating
 * chair and its timers, a nested SC_SUBS_NOTICE_BET, and play-status ints.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        public int gameUniqueId;

        public int gameStatus;

        public int logicSeq;

        public int button;

        public ChairStatus[] chairStatusList;

        public long[] potList;

        public int[] publicCardList;

        public int curOpChair;

        public int curOpRemainSec;

        public int curOpAllSce;

        public SC_SUBS_NOTICE_BET noticeBet;

        public int leftSendCardTime;

        public int leftCheckCardTime;

        public int gamePlayingStatus;

        /// <summary>
        /// Holds -1000 on a new instance, so a zero here means a value was assigned.
        /// </summary>
        public long myAllPackageMoney = -1000L;
    }
}
