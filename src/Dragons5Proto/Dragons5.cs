/*
 * Serializable messages for a slot game whose spin result is a grid of SymbolList reels, plus its
 * side rounds: a card-colour gamble, a jackpot round in which the player flips tiles placed on a
 * grid, and a free-game round entered by picking a wild. A spin request (CS_SUBS_GAME_START) is
 * answered by SC_SUBS_GAME_START, whose bHaveJackPot, bHaveSmallGame and bOpenGamble flags say
 * which of those rounds are open; the jackpot, free-game and gamble messages then carry their own
 * progress counters and running totals. Lobby lists, scene records with TableInfo for re-entering
 * a room, and history records wrapped in cmd/body envelopes complete the set.
 */
using System;
using System.Timers;
using Dragons5Proto;
namespace Dragons5Proto
{
    #region 结构

    /// <summary>
    /// Balance push. Both amounts are 64-bit here, while the Lormelix version carries nowCoin as
    /// Int32.
    /// </summary>
    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public Int64 nowCoin;
        public long allPacketJetton;
        public Int32 logicSeq;
    };

    //连续开的次数，每次开完都会自己改变，不用发
    [Serializable]
    public class CS_SUBS_SET_AUTO_TIMES
    {
        /// <summary>
        /// A value other than 0 asks for that many consecutive spins; SC_SUBS_SET_AUTO_TIMES sends
        /// the count back with a logicSeq.
        /// </summary>
        public Int32 autoTimes;	// 0 手动
    };


    [Serializable] 
    public class SC_SUBS_SET_AUTO_TIMES
    {
        public Int32 autoTimes;	// 0 手动
        public Int32 logicSeq;	//重连使用，忽略
    };

    //开始猜
    [Serializable]  
    public class SC_SUBS_GAMBLE_SELECT_START
    {
        /// <summary>
        /// Amount at stake in the current gamble turn; each SC_SUBS_GAMBLE_SELECT reply carries the
        /// updated GambleAmount and the grown cardHistory.
        /// </summary>
        public Int64 GambleAmount;//当前turn总猜分
        public Int32[]	cardHistory;//历史记录
        public Int32 logicSeq;	//重连使用，忽略
    };

    [Serializable]  
    public class CS_SUBS_GAMBLE_SELECT
    {
        public Int32 selectNextCardSuit;//0是不猜，1是猜方片，2是猜黑桃
    };

    //猜结果
    [Serializable] 
    public class SC_SUBS_GAMBLE_SELECT
    {
        public Int32 selectNextCardSuit;// 0是不猜，1是猜方片，2是猜黑桃
        public Int64 GambleAmount;//当前turn的猜出来的分数	
        public Int32 cardValue;//猜测结果，发过来的是牌值，等效于服务器的内部黑红枚举
        public Int32[]	cardHistory;	//猜牌的历史记录	
        public Int32 logicSeq;//*重连使用，忽略
    };

    //转播线数改变
    [Serializable]
    public class   CS_SUBS_BROAD_CHANGE_LINE
    {
        /// <summary>
        /// Requested number of pay lines; the reply SC_SUBS_BROAD_CHANGE_LINE carries lineCnt back
        /// with a logicSeq.
        /// </summary>
        public Int32 lineCnt;
    };



    //转播线数改变返回
    [Serializable] 
    public class SC_SUBS_BROAD_CHANGE_LINE
    {
        public Int32 lineCnt;
        public Int32 logicSeq;//*重连使用，忽略
    };

    /*
    * 改变下注
    */
    [Serializable]
    public class   CS_SUBS_BROAD_CHANGE_BET
    {
        /// <summary>
        /// Requested bet per spin; the reply SC_SUBS_BROAD_CHANGE_BET carries it back with a
        /// logicSeq.
        /// </summary>
        public Int32 bet;
    };



    //转播下注额改变
    [Serializable] 
    public class SC_SUBS_BROAD_CHANGE_BET
    {
        public Int32 bet;
        public Int32 logicSeq;
    };


    //一个转轮的
    [Serializable] 
    public class SymbolList
    {
        /// <summary>
        /// row states how many rows this reel shows, and Symbol lists the symbol in each of those
        /// rows as a name string rather than a numeric id.
        /// </summary>
        public Int32 row;		//一列几行
        public string[] Symbol;	//一行滚动的是什么符号
    };

    [Serializable] 
    public class PayLineData
    {
        public Int32  iLineNum;		//压线编号
        public string WinSymbol;  //这线压的图案	
        public Int64 winScore;	   //这线中奖金额
        public Int32  WildCnt;		//压线个数
        /// <summary>
        /// Codes 1 to 4 name a multiplier instead of being one: 4 stands for ×2 and 2 for ×1.25, so
        /// the raw value must be mapped before use, not multiplied in directly.
        /// </summary>
        public Int32 SelectMultiplier;// 0没有，1-1，2-1.25, 3-1.5, 4-2 
    };


    //发起一局游戏
    //点击开始按钮
    [Serializable] 
    public class CS_SUBS_GAME_START
    {
        /// <summary>
        /// The spin request carries the line count together with the bet, and bIsAuto tells the
        /// server whether auto-play started the spin.
        /// </summary>
        public Int32 LineCount;
        public Int32 iBet;//下注额度
        public bool bIsAuto;//如果自动旋转，传true，手动旋转传false
    };


    //得到一局游戏的结果
    [Serializable]
    public class SC_SUBS_GAME_START
    {
        /// <summary>
        /// One SymbolList per reel, so a five-reel grid arrives as five entries, each holding its
        /// own rows.
        /// </summary>
        public SymbolList[] iLineBolck;			//随机出来的几*5的图案列表	
        public PayLineData[] winPayLineInfo;	//赢了多少条线的信息
        public Int64 iTotalWinScore;       //这一局赢了多少钱

        /// <summary>
        /// A bool here, whereas the free-game result SC_SUBS_GAME_SMALLGAME_START encodes the
        /// jackpot as an Int32 index.
        /// </summary>
        public bool bHaveJackPot;				//是否获得了jackpot
        public bool bHaveSmallGame;				//是否有小游戏

        /// <summary>
        /// The four displayed jackpot pools as of this spin; SC_SUBS_UPDATE_JACKPOT_POOL carries
        /// the same four values on their own.
        /// </summary>
        public Int64 GrandScore;   //大奖当前看见奖池
        public Int64 MajorScore;	//大奖当前看见奖池
        public Int64 MinorScore;				//小奖当前看见奖池
        public Int64 MiniScore;					//小小将当前看见奖池

        //重连，校验数据
        public Int32 logicSeq;					//*重连使用，忽略
        public Int32 timestamp;				//留给前端校验的，不用管他

        public Int32 autoTimes; 				//服务器做的jugglemode要同步到客户端
        public Int32 iBet;						//本局下注多少钱

        public Int32 iLineCnt;

        /// <summary>
        /// The 64-bit game id, the same type used for periode in the history-detail query body.
        /// </summary>
        public Int64 periode;					//gameuid

        public bool bOpenGamble;                //是否开启猜大小

        /// <summary>
        /// Balance after the spin; the jackpot turnover and free-game results repeat this field so
        /// each of them can refresh the shown total.
        /// </summary>
        public Int64 curJetton;//干币总数
    };

    //游戏结算,如果玩家点中了jackpot，开启 jackpot 玩法
    [Serializable] 
    public class SC_SUBS_GAME_START_JACKPOT
    {
        /// <summary>
        /// Twelve values drawn from only nine possible ones (0–8), so at least one value must
        /// repeat among the twelve tiles.
        /// </summary>
        public Int32[]	showDragonSeq;//洗牌，返回12个0-8的数字，展示在转轮上

        public Int32 logicSeq;							//*重连使用，忽略
    };

    /**
     * 广播当前 jackpot
     */
    [Serializable] 
    public class SC_SUBS_UPDATE_JACKPOT_POOL
    {
        public Int64 GrandScore;   //大奖当前看见奖池(后台基数)
        public Int64 MajorScore;	//大奖当前看见奖池(后台基数)
        public Int64 MinorScore;				//小奖当前看见奖池(后台基数)
        public Int64 MiniScore;					//小小将当前看见奖池(后台基数)

        public Int32 logicSeq;					//*重连使用，忽略
    };

    //点击翻牌按钮
    [Serializable] 
    public class CS_SUBS_GAME_JACKPOT_TURNOVER_DRAGON
    {
        /// <summary>
        /// Flip request naming the tile by its sequence index and its grid position posX/posY; the
        /// reply echoes all three.
        /// </summary>
        public Int32 dragonSeqIndex;
        public Int32 posX;
        public Int32 posY;
    };


    //翻牌返回
    [Serializable] 
    public class SC_SUBS_GAME_JACKPOT_TURNOVER_DRAGON
    {
        /// <summary>
        /// When bAward becomes true, JackPotDragon and jackPotScore name the pool hit and its size,
        /// and totalWin carries the running total; dragonSeqIndex counts flips from 1 to 12,
        /// matching the twelve entries of showDragonSeq.
        /// </summary>
        public bool  bAward;		//false未中奖，继续，true中奖了
        public Int32 dragonSeqIndex;//翻了几张牌了，1-12
        public Int32 posX;
        public Int32 posY;

        public Int32  dragon;		//翻出来的牌
        public Int32  JackPotDragon;//中奖的jackpot龙
        public Int64 jackPotScore;//这个jackpot的底池
    
        //重连，校验数据
        public Int32 logicSeq;				//*重连使用，忽略

        public Int64 totalWin;//总赢多少钱

        public bool bOpenGamble;//是否开启猜大小

        public Int64 curJetton;//干币总数
    };



    [Serializable] 
    public class CS_SUBS_GAME_SMALLGAME_SELECT_DRAGON
    {
        /// <summary>
        /// The wild is chosen by its name string, the same form used for symbols in SymbolList.
        /// </summary>
        public String SelectWildName;//选择随机生成的wild
    };

    //小游戏选择返回结果
    [Serializable] 
    public class SC_SUBS_GAME_SMALLGAME_SELECT_DRAGON
    {
        public String  SelectWildName;				//选择随机生成的wild		
        public Int32 PayLineNum;						//压线个数

        /// <summary>
        /// Counts down the picks still allowed; SC_SUBS_GAME_SMALLGAME_START reports the same
        /// counter after each free spin.
        /// </summary>
        public Int32 rmaindSelectDragonTimes;	//剩余几次选择

        public Int32 iBet;								//下注额度

        public Int64 GrandScore;       //大奖当前看见奖池(后台基数，客户端显示用)
        public Int64 MajorScore;	    //大奖当前看见奖池(后台基数，客户端显示用)
        public Int64 MinorScore;						//小奖当前看见奖池(后台基数，客户端显示用)
        public Int64 MiniScore;							//小小将当前看见奖池(后台基数，客户端显示用)

        /// <summary>
        /// Progress is a position out of a total: curFreeTimes 3 with curTotalFreeTimes 10 means
        /// the third of ten free games.
        /// </summary>
        public Int32 curFreeTimes;				//玩完这个选择后，是第几次freegame，下一局滚动完了就是cur
        public Int32 curTotalFreeTimes;		//total总共几次freegame

        public Int32 logicSeq; 						//*重连使用，忽略

        public bool bOpenGamble;//是否开启猜大小
    };

    //随机得到后面的显示
    [Serializable] 
    public class SC_SUBS_GAME_SMALLGAME_START
    {
        public Int32 curUseFreeTimes; 				//玩完这个选择后，第几次freegame
        public Int32 curTotalFreeTimes;			//total由几次freegame

        public Int32 rmaindSelectDragonTimes;	//剩余几次龙选择

        public Int32 PayLineNum;							//压线个数

        public Int64 GrandScore;       //大奖当前看见奖池
        public Int64 MajorScore;	    //大奖当前看见奖池
        public Int64 MinorScore;							//小奖当前看见奖池
        public Int64 MiniScore;								//小小将当前看见奖池

        public SymbolList[] iLineBolck;					//随机出来的几*5的图案列表	
        public PayLineData[] winPayLineInfo;		//赢了多少条线的信息
        public Int64 iTotalWinScore;       //这一局free赢了多少钱

        /// <summary>
        /// Worked case: 0 means no jackpot, while 3 means the jackpot with index 2.
        /// </summary>
        public Int32 bHaveJackPot;							//是否获得了jackpot,=0没中，=x 中了 jackpot 编号 x-1

        public bool bAddSmallGame;					//这局是否新增加了小游戏

        //重连，校验数据
        public Int32 logicSeq; 										//*重连使用，忽略
        public Int32 timestamp;									//留给前端校验的，不用管他

        public Int32 RedEnvelopeTimes;					//启动了几次红包游戏

        public bool bOpenGamble;//是否开启猜大小

        public Int64 curJetton;//干币总数

    };

    //获取房间信息相关
    //玩家请求房间信息 playerid
    [Serializable] 
    public class RoomUnit
    {
        /// <summary>
        /// Per-room lobby entry carrying only the Minor and Mini pools; Grand and Major sit once on
        /// SC_SUBS_QUERY_ROOMLIST for the whole room type.
        /// </summary>
        public Int32 roomId;
        public String playerName;
        public long MinorScore;
        public long MiniScore;
    
        public bool bIsCanPlay;//允许登录
    };

    /// <summary>
    /// Jackpot values for one room type, one list per roomType.
    /// </summary>
    [Serializable] 
    public class RoomTyJackPot
    {
        public Int32 roomType;
        public Int32[] jackpotList;
    };
    //返回房间信息 playerid
    [Serializable] 
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public Int32 roomType;
        public long GrandScore;
        public long MajorScore;

        public RoomUnit[] roomList;//当前机种下的所有子房间信息

        public String willShowMessage;//住房间连接公告，在Test工程下使用

        public Int32[] roomTypeList;//我们的房间类型列表

        public long showJetton;	//大厅显示的玩家金币数
        public RoomTyJackPot[] jackpotRoomType;//每个房间类型的jackpot值
    };

    /*
    * 场景切换相关
    */
    [Serializable]
    public class ChairStatus
    {
        /// <summary>
        /// Bet settings restored with the scene: the lines played and the bet per spin.
        /// </summary>
        public Int32 lineCnt;//线数
        public Int32 betCnt;//押注数
    };

    /// <summary>
    /// Scene records for each round; TableInfo carries the current scene as the string sceneInfo
    /// rather than as one of these types.
    /// </summary>
    [Serializable]
    public class CommonGame_Show_Scene
    {
        public Int32 remaindAutoTimes;//剩余几次自动玩法
    };

    [Serializable]
    public class Gamble_Scene
    {
        public Int32[] cardColorHistory;//猜测历史记录
        public Int32[] haveShowCard; //已经发过的牌
        public Int64 GambleAmount; //猜注额
    };

    [Serializable]
    public class FreeGame_Scene
    {
        public Int64 totalWin;//总赢多少钱
        public Int32 curFreeTimes;//当前第几次freegame
        public Int32 TotalFreeTimes;//总共几次freegame
        public Int32 rmaindSelectDragonTimes;//剩余几次龙选择
        public String selectDragonName;//选择的龙
    };

    /// <summary>
    /// One flipped tile; TurnOverDragon_Scene keeps an array of these to list the flips already
    /// made.
    /// </summary>
    [Serializable]
    public class HaveTurnOverDragon
    {
        public Int32 posX;
        public Int32 posY;
        public Int32 Dragon;//翻出来的牌
    };

    [Serializable]
    public class TurnOverDragon_Scene
    {
        public Int64 totalWin;//总赢多少钱
        public HaveTurnOverDragon[] haveTurnOver;//已经翻过的牌
    };

    //用于进入房间恢复场景
    [Serializable]
    public class TableInfo
    {
        /// <summary>
        /// gameUniqueId is Int64 in this message, matching periode in the spin result.
        /// </summary>
        public Int64 gameUniqueId;//游戏唯一ID
        public Int64 GrandScore;
        public Int64 MajorScore;
        public Int64 MinorScore;
        public Int64 MiniScore;
        public Int32 gameStatus;//当前游戏状态
        public Int32 logicSeq;
        public Int32 playerState;
        public String lastSubMessage;//服务器上次发的消息
        public String sceneInfo; //当前场景
        public Int32 lineCnt;//线数
        /// <summary>
        /// The current bet, one of the allowed values listed in betArry.
        /// </summary>
        public Int32 betCnt;//押注额
        public Int32 roomType;//房间类型
        public Int32[] betArry;//押注数列表
        public bool bOpenGamble;//是否开启猜大小
        public Int64 curTimestamp;
    };

    //玩家退出桌子
    [Serializable]
    public class SC_SUBS_LEAVE
    {
        public bool result;//true 正常退出，false 玩家逃跑
        public String  levelPlayerId; //当result为true有效
        public long jetton; //当result为true的时候有效！玩家离开后的剩余金额
        public String reason;// 当result为false的时候有效！玩家逃跑原因
        public bool bMustOut;
    };

    //游戏历史记录
    [Serializable]
    public class BaseGameRecord
    {
        /// <summary>
        /// Time is Int64 here, but Int32 in the Lormelix record of the same name.
        /// </summary>
        public string[] LineBets;
        /// <summary>
        /// Line bets and win odds are stored as string arrays, and Time is Int64.
        /// </summary>
        public string[] WinOdds;
        public Int64 Time;//完成时间
        public bool HasJackpot;
        public bool HasSmallGame;
        public Int32 PayMultiplier;
        public Int32 bet;
    };

    /// <summary>
    /// One free-game history entry, using the same string-array form for line bets and odds as
    /// BaseGameRecord.
    /// </summary>
    [Serializable]
    public class FreeGameRecord
    {
        public Int32 CurFreeSpins;
        public Int32 TotalCurFreeSpins;
        public Int32 CurTotalFreeTimes;
        public Int32 PayMultiplier;
        public string[] LineBets;
        public string[] WinOdds;
        public Int64 TotalWin;
        public bool AddSmallGame;
        public Int32 RedEnvelopeTimes;//启动了几次红包游戏
    };

    /// <summary>
    /// One gamble step: the card colour drawn and the amount won.
    /// </summary>
    [Serializable]
    public class GambolRecord
    {
        public Int32 CardColor;
        public Int64 Win;
    };

    /// <summary>
    /// The same three values as HaveTurnOverDragon under capitalised names, used for the tiles of a
    /// jackpot history record.
    /// </summary>
    [Serializable]
    public class DragonUnit
    {
        public Int32 Dragon;
        public Int32 PosX;
        public Int32 PosY;
    };

    /// <summary>
    /// Jackpot history: the pool name, the amount won and the DragonSequence of tiles flipped.
    /// </summary>
    [Serializable]
    public class JackPotWinRecord
    {
        public String JackpotName;
        public Int32 DragonIndex;
        public Int64 WinScore;
        public DragonUnit[] DragonSequence;
    };

    /// <summary>
    /// Top-level history record; its free-spin and gamble entries arrive as string arrays, not as
    /// FreeGameRecord or GambolRecord objects.
    /// </summary>
    [Serializable]
    public class GameRecord
    {
        public Int32 UniqueId;
        public String GameId;
        public String Periode;
        public Int64 BetJetton;
        public Int64 WinJetton;
        public Int64 FeeJetton;
        public Int64 TotalPayout;
        public String BetDetail;
        public string[] FreeSpinRecords;
        public string[] GambleRecords;
        public String JackpotNote;
    };

    //查看某个房间的玩家游戏历史
    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
    };

    /// <summary>
    /// Request envelope: cmd plus a body whose roomId and periode pick one game record.
    /// </summary>
    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public Int32 cmd;
        public CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };

    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
        public GameRecord recode;
    };

    /// <summary>
    /// Reply envelope in the same cmd/body shape; its body returns roomId and periode alongside the
    /// GameRecord in recode.
    /// </summary>
    [Serializable]
    public class SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public Int32 cmd;
        public SC_CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };

    #endregion

}
