/*
 * Serializable table snapshot: gameUniqueId, Evrolia.GameState status, logicSeq, playerState,
 * lastSubMessage and sceneInfo strings, betCnt, betArry, curTimestamp, haveHoldReelList and
 * GameOddsUnit odds.
 */
using System;

namespace SuperDragonProto
{
    [Serializable]
    public class TableInfo
    {
        public int gameUniqueId;

        public Evrolia.GameState gameStatus;

        public int logicSeq;

        public int playerState;

        public string lastSubMessage;

        public string sceneInfo;

        public int betCnt;

        public int roomType;

        public int[] betArry;

        public int curTimestamp;

        public int[] haveHoldReelList;

        public GameOddsUnit[] gameOddsList;
    }
}
