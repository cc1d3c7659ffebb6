/*
 * Serializable data classes for a multi-seat card table: chip top-ups, showdown results broken
 * down per pot and per player with jackpot payouts, jackpot purchase, a full table-status snapshot
 * with one ChairStatus per seat, pre-selection and open-raise notices, pot-list updates and hand
 * history. The classes have no methods and connect only by nesting: FixRoomTexasInfo embeds an
 * SC_SUBS_GAME_STATUS, which in turn embeds ChairStatus entries and an SC_SUBS_NOTICE_BET. Many
 * SC_ replies and broadcasts carry logicSeq next to their payload, while CS_ requests carry only
 * the values the player chose.
 */
using System;
using System.Threading;
using System.Timers;
using DominoProto;
using Timer = System.Threading.Timer;

namespace DominoProto
{
    #region 结构

    /// <summary>
    /// Player request to move addToJetton chips onto the table; the matching answer is
    /// SC_SUBS_ADD_CHIPS below.
    /// </summary>
    [Serializable]
    public class CS_SUBS_ADD_CHIPS
    {
        public long addToJetton;
    };

    /// <summary>
    /// Reply to a top-up that names the affected character by iCharId and echoes the requested
    /// amount together with the package-coin total.
    /// </summary>
    [Serializable]
    public class SC_SUBS_ADD_CHIPS
    {
        public int iCharId;
        public long addToJetton;
        public long allPacketJetton;
        public int logicSeq;
    };

    /// <summary>
    /// One player's showdown line; the same type fills each pot's CmpPlayerList and the overall
    /// AllPlayerCmpRes list of the comparison result.
    /// </summary>
    [Serializable] 
    public class CmpPlayer
    {
        public Int32 CharId;	//玩家charId
        public string playerid;//玩家playerid
    
        public string nickName;//玩家昵称
        public bool directOver;//是否弃排
        public Int64 winJetton;//获得彩池，如果没有赢彩池为0
    
        public Int64 feeJetton;//服务费
        public Int32 cardType;//手牌类型
        public Int32[] cardList;		//底牌位置对应的牌张数据
        public Int32[] holeCards;
        public Int64 totalJetton;	//干币总额
        public Int64 allPacketJetton;//包干币数量
    };

    //彩池结算数据
    [Serializable]
    public class PotCmpRes
    {
        //玩家列表
        public CmpPlayer[] CmpPlayerList;
        //赢牌玩家的位置列表
        public int[]  WinnerList;

        //每个彩池显示的赢牌打法
        public Int32[]  ShowKeyCard;
        public Int32  winNoticeType;
    };

    //Jackpot结算数据
    [Serializable] 
    public class JackpotRes
    {
        public Int32 CharId;	//玩家charId
        /// <summary>
        /// Held as Int32, unlike the Int64 winJetton in CmpPlayer, so a single jackpot payout above
        /// 2,147,483,647 does not fit in this field.
        /// </summary>
        public Int32 winJetton;//获得彩池，如果没有赢彩池为0
    };

    //比牌
    [Serializable] 
    public class SC_SUBS_COMP_CARDS_RES
    {
        /// <summary>
        /// One PotCmpRes per pot, each with its own players, winner positions and shown hands;
        /// AllPlayerCmpRes and AllJackpotWinRes then cover the hand as a whole.
        /// </summary>
        public PotCmpRes[] GameResult;
        public CmpPlayer[] AllPlayerCmpRes;
        public JackpotRes[] AllJackpotWinRes;
        public Int32 logicSeq;
    };


    //玩家购买jackpot
    [Serializable]
    public class CS_SUBS_BUY_JACKPOT
    {
        public int jackpotVal;
    }

    /**
     * 玩家买了 jackpot 之后，广播给所有当前房间的玩家，让他们显示这个玩家下了 buyjackpot
     */
    [Serializable]
    public class SC_SUBS_BUY_JACKPOT
    {
        public bool result;
        public int jackpotVal;
    }


    // 当前桌位上的玩家状态
    [Serializable] 
    public class ChairStatus
    {
        public Int32 charId;	//玩家charId

        public String playerid;//玩家playerid

        public String playerNickName;//玩家昵称

        public bool bIsSet;					//是否下注
        public Int64 iTurnJetton;			//本轮下注额
        public Int64 totalJetton;//干币总额
        public Int64 allPacketJetton;//包干币总额

        public Int32 betType;				//下注的选项

        public bool isPlaying;//true 参与游戏  false 不参与
        public Int32[] holeCards;//玩家底牌
        public Int32 throughCardShow;//直接穿牌对局，显示的穿牌打法
        public Int32 thisTurnBuyJackpot;	//当前turn购买jackpot值 以后废除
        public Int32 lastTurnBuyJackpot;	//上一个turn购买jackpot值
    };

    //游戏状态信息 playerid
    [Serializable] 
    public class SC_SUBS_GAME_STATUS
    {
        public Int32 gameUniqueId;//游戏局唯一Id
        public Int32 gameStatus;//当前游戏状态0gs_none,1gs_ready, 2gs_deal, 3gs_sendCard 4gs_turnsetChip 5gs_flopsetChip 6gs_turnsetChip 7gs_riversetChip 8gs_compCards
        public Int32 logicSeq;//重连使用，忽略

        public Int32 button;//庄位玩家的charId
        public ChairStatus[] chairStatusList;//当前房间所有5个玩家的状态

        public long[] potList;	//当前游戏局底池信息
        public long[] potShow;	//当前游戏底池展示,1收集阶段数据，2比牌阶段数据

        public Int32 curOpChair;//当前轮到的玩家
        /// <summary>
        /// Together with curOpAllSce this gives the time already used: 8 seconds remaining out of
        /// 15 in total means the acting player has spent 7.
        /// </summary>
        public Int32 curOpRemainSec;//当前轮到玩家的剩余秒数
        public Int32 curOpAllSce;//当前轮到玩家的总需要的秒数
        public SC_SUBS_NOTICE_BET noticeBet;//当前玩家可以进行的下注，如果有的话

        /// <summary>
        /// The initializer makes -1000 the value of any instance in which this field is never
        /// assigned, which keeps it apart from a real wallet amount of zero.
        /// </summary>
        public Int64 myAllPackageMoney = -1000;// 当我自己是当前玩家的时候，我的钱包中有多少钱！

        public Int32 leftSendCardTime;//剩余发牌cd
        public Int32 leftCheckCardTime;//剩余直接穿牌一秒一张的轮询比牌prloop
        public Int32 leftCheckCardTime4;//剩余直接穿牌一秒一张的轮询比牌turn/river
    
        public Int32 gamePlayingStatus;//如果游戏没有开始，那么此字段= 123XXX代表牌桌上面能开始的人数，目前最后是1的时候，断线重连，可以让玩家达到开桌数量
    };


    /// <summary>
    /// Room limits, blinds, payout multiples for four top hand ranks and three jackpot buy-in
    /// values, bundled with a complete SC_SUBS_GAME_STATUS snapshot of the table.
    /// </summary>
    [Serializable]
    public class FixRoomTexasInfo
    {
        public long minGold;
        public long maxGold;
        public int smallStake;
        public int bigStake;
        public int royalFlushTimes;
        public int straightFlushTimes;
        public int fourKindTimes;
        public int fullHouseTimes;
        public int buyjackpot1;
        public int buyjackpot2;
        public int buyjackpot3;

        public SC_SUBS_GAME_STATUS gameStatus;
    }

    //请求游戏预签名(用于断线重连后玩家还能签到)
    [Serializable] 
    public class CS_SUBS_PRE_SELECTION
    {
        public int selectRes;
    };

    //游戏预签名结果
    [Serializable] 
    public class SC_SUBS_PRE_SELECTION
    {
        public int selectRes;//0失败，1C，2NC
    };

    //签名预加注
    [Serializable] 
    public class SC_SUBS_UPDATE_PRESELECTION
    {
        public int canSelect;
        public int selectRes;
    };
    //////////////////////////////////////////////////////////////////////
    //玩家发来的广播直接穿牌对局
    [Serializable] 
    public class CS_SUBS_OPEN_RAISE
    {
    };

    //广播直接穿牌对局
    [Serializable] 
    public class SC_SUBS_OPEN_RAISE
    {
        public bool result;
        public Int32 logicSeq;//重连使用，可以忽略
    };

    //////////////////////////////////////////////////////////////////////
    //广播各个底池数目
    [Serializable] 
    public class SC_SUBS_UPDATE_POTLIST
    {
        public long[] potList;	//当前游戏局底池信息
        public long[] potShow;	//当前游戏底池展示,1收集阶段数据，2比牌阶段数据
        public Int32 logicSeq;//重连使用，可以忽略
    };

    /// <summary>
    /// One seat's entry in GameHistory.memList, identified by iChairId and name rather than by
    /// charId or playerid as in the live-table classes.
    /// </summary>
    [Serializable] 
    public class hisMemberInfo
    {
        public bool bIsSet;				//是否下注
        public bool bIsPlay;            //是否参与
        public String name;				//玩家昵称
        public Int32 iChairId;			//椅子号
        public long winJetton;//干币博彩结果
        public long feeJetton;//服务费
        public long totalJetton;//干币总额 下注后剩余的干币数量
        public String icon;				//头象信息
        public Int32[] handCards;       //赢牌打法
        public Int32 betState;          //下注状态 增加牌桌过滤
    }

    /// <summary>
    /// Record of one finished hand: room identity, button, jackpot return, the winning hand shown
    /// per pot and every seat's hisMemberInfo.
    /// </summary>
    [Serializable] 
    public class GameHistory  
    {
        public Int32 uniqueId;				// 牌局的唯一ID
        public Int32 roomType;				// 房间类型
        public Int32 roomId;						//房间ID
        public Int32 mxPlayer;				// 玩家
        public Int32 time;					// 时间
        /// <summary>
        /// A chair number, the same kind of value as iChairId in each memList entry.
        /// </summary>
        public Int32 selfChair;				// 玩家座位
        public Int32 Button;
        public Int32 JackPot;				// JackPot返点
        public Int32[]  ShowKeyCard;		// 每个彩池显示的赢牌打法
        public hisMemberInfo[] memList;  //牌局中的玩家
        public Int32 smallBlindCount;				// 小盲注
    };

    /// <summary>
    /// Carries only the jackpot amount won, with no character id.
    /// </summary>
    [Serializable]
    public class SC_SUBS_WIN_JACKPOT
    {
        public int val;
    };

    #endregion
}
