/*
 * Serializable messages for a slot game with reels indexed 0–2: room list with a shared odds
 * table, balance refresh, auto-spin count, bet change, spin request and result, holding a reel,
 * scene restore on entry, leave notice and history records. A spin reply carries the columns as
 * integer SymbolList arrays, the winning lines and a LormelixMultipleType multiplier; the client
 * may then ask to hold one reel and gets back every reel held so far. TableInfo restores a table
 * with its odds table and LineBase path data, where each line lists one PayPoint per column.
 */
using System;
using System.Timers;
using LormelixProto;

namespace LormelixProto
{
    #region 枚举

    /// <summary>
    /// Multiplier of the round; each value is the multiplier itself, so callers cast it to int.
    /// </summary>
    public enum LormelixMultipleType
    {
        enMultiple_1 = 1,
        enMultiple_2 = 2,
        enMultiple_3 = 3,
        /// <summary>
        /// Only the six listed values are members; casting 4 or 7 to this enum yields an unnamed
        /// value that Enum.IsDefined rejects.
        /// </summary>
        enMultiple_5 = 5,
        enMultiple_10 = 10,
        enMultiple_15 = 15,
    }

    #endregion

    #region 结构

    /// <summary>
    /// Lobby room entry with no jackpot fields; odds come once, in gameOddsList, for all rooms.
    /// </summary>
    [Serializable]
    public class RoomUnit
    {
        public Int32 roomId;
        public String playerName;
        public bool bIsCanPlay;					//允许登录
    };

    /// <summary>
    /// One cell of a winning line: the column it lies in and which of the three reels supplies its
    /// symbol.
    /// </summary>
    [Serializable]
    public class PayPoint
    {
        public Int32 Column; //属于第几列
        public Int32 reel;	   //属于哪个reels 0 1 2
    };

    //最终赢的线路的点列表
    //几号显示，第几列赢的，第几个reels对应的图
    [Serializable]
    public class LineBase
    {
        public Int32 lineNum;			//显示线路
        /// <summary>
        /// Example: entries {Column 0, reel 1}, {Column 1, reel 1}, {Column 2, reel 0} trace a line
        /// through columns 0 to 2 that drops to reel 0 in the last column.
        /// </summary>
        public PayPoint[] lineDetail; //每一列都是哪个reels对应的 PayPoint，Column肯定从小到大连续
    };


    /*
    * 场景切换相关
    */
    //返回房间信息 playerid
    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public Int32 roomType;
        public RoomUnit[] roomList;//当前机种下的所有子房间信息

        public String willShowMessage;//住房间连接公告，在Test工程下使用

        public Int32[] roomTypeList;//我们的房间类型列表

        public long showJetton;	//大厅显示的玩家金币数

        public  GameOddsUnit[] gameOddsList;    //游戏赔率列表，每个房间参数一样
    };


    //返回金钱变化相关
    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public Int32 nowCoin;
        public long allPacketJetton;   //包干币数量
        public Int32 logicSeq;  //*重连使用，忽略
    };


    //连续开的次数，每次开完都会自己改变，不用发
    /////////////////////////////////////////////////////////////////////
    [Serializable]
    public class CS_SUBS_SET_AUTO_TIMES
    {
        public Int32 autoTimes;	// 0 手动
    };


    [Serializable]
    public class SC_SUBS_SET_AUTO_TIMES
    {
        public Int32 autoTimes;	// 0 手动
        public Int32 logicSeq;	//重连使用，忽略
    };


    /////////////////////////////////////////////////////////////////////
    //下注相关
    //改变下注
    [Serializable]
    public class   CS_SUBS_BROAD_CHANGE_BET
    {
        public Int32 bet;
    };

    ////////////////////////////////////////////////////////////////////
    //转播下注额改变
    [Serializable]
    public class SC_SUBS_BROAD_CHANGE_BET
    {
        public Int32 bet;
        public Int32 logicSeq;
    };

    ////////////////////////////////////////////////////////////////////
    //游戏部分
    //发起一局游戏
    //点击开始按钮
    [Serializable]
    public class CS_SUBS_GAME_START
    {
        /// <summary>
        /// The request has no line count, only the bet and the auto flag.
        /// </summary>
        public Int32 iBet;//下注额度
        public bool bIsAuto;//如果自动旋转，传true，手动旋转传false
    };


    //一列的符号
    [Serializable]
    public class SymbolList
    {
        /// <summary>
        /// Each column's symbols are integer ids, not the name strings used elsewhere.
        /// </summary>
        public Int32[] Symbol;	//一行滚动的是什么符号
    };

    //一条线，赢的类型，赢了多少钱
    [Serializable]
    public class PayLineData
    {
        public Int32 iLineNum;		//压线编号
        public Int32 winType;
        public long winScore;	    //这线中奖金额
    };

    //得到一局游戏的结果
    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public SymbolList[] iLineBolck;			//随机出来的几*5的图案列表	
        public PayLineData[] winPayLineInfo;	//赢了多少条线的信息
        public Int64 iTotalWinScore;    //这一局赢了多少钱

        //重连，校验数据
        public Int32 logicSeq;					//*重连使用，忽略
        public Int32 timestamp;				//留给前端校验的，不用管他

        public Int32 autoTimes;        		//服务器做的jugglemode要同步到客户端
        public Int32 iBet;	//本局下注多少钱

        public Int64 periode;

        public Int64 curJetton;//干币总数

        /// <summary>
        /// History keeps this value as the plain Int32 Multiple of BaseGameRecord.
        /// </summary>
        public LormelixMultipleType multipleType;
    };

    //点击翻牌按钮
    [Serializable]
    public class CS_SUBS_HOLD_REEL
    {
        /// <summary>
        /// One reel per request; the reply lists every reel held so far in this round.
        /// </summary>
        public Int32 reel;//当前打算hold的reel索引，下标从0 开始，有0，1，2 三种
    };


    //翻牌返回
    [Serializable]
    public class SC_SUBS_HOLD_REEL
    {
        //本局中哪几个reels是hold出来的，这个是所有hold出来的reels，不管方向不方向！
        public Int32[] haveHoldReel;	//其实是几个int数字，告诉客户端，0,1,2哪个reels可以hold，

        public Int32 logicSeq;		//*重连使用，忽略
    };

    ////////////////////////////////////////////////////////////////////
    [Serializable]
    public class ChairStatus
    {
        public Int32 betCnt;//押注数
    };


    [Serializable]
    public class CommonGame_Show_Scene
    {
        public Int32 remaindAutoTimes;//剩余几次自动玩法
    };

    /// <summary>
    /// Odds are a float, so fractional odds such as 1.5 can be carried per type.
    /// </summary>
    [Serializable]
    //一个牌型的赔率
    public class GameOddsUnit
    {
        public Int32 type;
        public float odds;//赔率
    };

    //用于进入房间查询历史校验啥的
    [Serializable]
    public class TableInfo
    {
        public Int32 gameUniqueId;//游戏唯一ID
        public Evrolia.GameState gameStatus;//当前游戏状态
        public Int32 logicSeq;
        public Int32 playerState;
        public String lastSubMessage;//服务器上次发的消息
        public String sceneInfo; //当前场景

        //玩家相关			//自己的游戏信息，一些用于场景恢复的参数
        public Int32 betCnt;//押注额
        public Int32 roomType;//房间类型
        public Int32[] betArry;//押注数列表
        public Int32 curTimestamp;

        public  Int32[] haveHoldReelList;//允许出现hold的图标列表

        //赔率相关
        public GameOddsUnit[] gameOddsList;    //游戏赔率列表，每个房间参数一样

        //线排列相关
        public LineBase[] lineInfo;					//最好恢复一下线信息，不要重新获得某条赢的线的信息，最好把过程中的数据恢复
    };
    //玩家退出桌子
    [Serializable]
    public class SC_SUBS_LEAVE
    {
        public bool result;//true 正常退出，false 玩家逃跑
        public String  levelPlayerId; //当result为true有效
        public long jetton; //当result为true的时候有效！玩家离开后的剩余金额
        public String reason;// 当result为false的时候有效！玩家逃跑原因

        //使用 bMustOut 作为标记是否需要才用她的强制退出！解决玩家退出问题！
        public bool bMustOut;
    };

    /// <summary>
    /// History entry with winning lines kept as PayLineData objects and Time as Int32.
    /// </summary>
    [Serializable]
    //查询某个房间的玩家游戏历史
    public class BaseGameRecord
    {
        public string[] LineBets;
        public PayLineData[] WinLines;
        public Int32 Time;//完成时间
        public Int32 bet;
        /// <summary>
        /// Stored as a plain Int32, so it holds the numeric value of a LormelixMultipleType rather
        /// than the enum itself.
        /// </summary>
        public Int32 Multiple;//本局倍数 1 2 3 5 10 15
    }

    #endregion
}
