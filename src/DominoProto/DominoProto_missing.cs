using System;

namespace DominoProto
{
    #region 结构

    /// <summary>
    /// Table stage in SC_SUBS_GAME_STATUS.gamePlayingStatus; the values are the numbers the 3-D
    /// table (RootForPointGame) compares with directly.
    /// </summary>
    public enum enTPBoardVisualState
    {
        enTPBoardVisualState_DEAL = 1,          //结算
        enTPBoardVisualState_START = 2,         //开始发牌
        enTPBoardVisualState_SENDBROARD = 3,    //发第四张牌
        enTPBoardVisualState_END = 4,
    }

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public ChairStatus[] playerIdList;//这局玩的玩家
        public Int32 gameUniqueId;//游戏局唯一Id
        public int button;//庄家位置
        public int logicSeq;
    };

    /// <summary>
    /// Whose turn it is and what that player may do. iPot is the pot the 1x, 3x and 5x pot
    /// buttons multiply; bCanPot1/3/5 say which of them are allowed.
    /// </summary>
    [Serializable]
    public class SC_SUBS_NOTICE_BET
    {
        public int iCharId;
        public int remaindSec;
        public bool bShowCheck;
        public bool bShowBet;
        public long callValue;
        public long iAllInVal;
        public bool bCanPot1;
        public bool bCanPot3;
        public bool bCanPot5;
        public long iPot;
        public long iCurTurnMaxJetton;
        public long iRaiseLeast;
        public long iTurnJetton;
        public long iAllInMost;
        public long iMyJetton;
        public int logicSeq;
    };

    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        public int betType;
        public long betCount;
    };

    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public int iCharId;
        public int betType;
        public long betCount;
        public long totalJetton;
        public long allPacketJetton;
        public int logicSeq;
    };

    [Serializable]
    public class SC_SUBS_SEND_PUBLIC_CARDS
    {
        public int logicSeq;
    };

    //请求开最后一张牌
    [Serializable]
    public class CS_SUBS_SHOW_LAST_CARD
    {
    };

    [Serializable]
    public class SC_SUBS_SHOW_LAST_CARD
    {
        public int iCharId;
        public int card;//最后一张牌
    };

    /// <summary>
    /// Online check; the client answers with the same uniqueId.
    /// </summary>
    [Serializable]
    public class SC_SUBS_IS_ONLINE
    {
        public long uniqueId;
    };
    #endregion
}
