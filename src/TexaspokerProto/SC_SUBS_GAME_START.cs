/*
 * Serializable start data: ChairStatus entries in playerIdList, checkCardCD, gameUniqueId, button,
 * smallBlind and logicSeq.
 */
using System;

namespace TexaspokerProto
{
    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public ChairStatus[] playerIdList;

        public int checkCardCD;

        public int gameUniqueId;

        public int button;

        public int smallBlind;

        public int logicSeq;
    }
}
