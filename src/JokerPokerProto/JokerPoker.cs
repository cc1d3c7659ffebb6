using System;
using System.Timers;
using JokerPokerProto;

namespace JokerPokerProto
{
    #region 结构

    /*
      * 查看游戏相关
      */
    [Serializable]
    public class CS_SUBS_QUERY_ROOM_GAME_LOG
    {
        public Int32 room_id;		//房间ID
        public long periode;

    };

    [Serializable]
    public class SC_SUBS_QUERY_ROOM_GAME_LOG
    {
        public Int32 room_id;	//房间ID
        public long periode;

        /// <summary>
        /// Arrives as JSON text, so it has to be parsed a second time after the message itself is
        /// read.
        /// </summary>
        public String detail;//记录，json格式
    };
    /*
    * 查看jackpot相关
    */
    [Serializable]
    public class SC_SUBS_QUERY_JACKPOT
    {
        /// <summary>
        /// Two separate pools. The local one also appears per room in RoomUnit; the online one
        /// appears once in the room list.
        /// </summary>
        public long onlineJackpotScore; //在线的JACKPOT
        public long localJackpotScore;  //局域的JACKPOT
    }

    /*
    * 转播玩家钱数结算消息
    */
    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        public Int64 nowCoin;
        public long allPacketJetton;
        public Int32 logicSeq;
    };

    //GM相关
    [Serializable]
    public class CS_SUBS_GM_MESSAGE
    {
        /// <summary>
        /// GM only: asks for a chosen hand. The reply names the resulting card type and the key
        /// cards.
        /// </summary>
        public Int32[] wantCardList;
    };

    //GM相关
    [Serializable]
    public class SC_SUBS_GM_MESSAGE
    {
        public Int32 cardType;
        public Int32[] keyCardList;
    };

    //游戏相关
    [Serializable]
    public class CS_SUBS_GAME_START
    {
        public Int32 iBet;//下注额度
    };
    /**
     *返回扑克牌
     */
    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public Int32[] cardList;			//随机出来的几张牌	
        public long onlineJackpotScore; //在线的JACKPOT
        public long localJackpotScore;  //局域的JACKPOT

        public Int32 logicSeq;  //*重连使用，忽略
        public Int32 iBet;
        public Int64 periode;					//gameuid   当前局号
        public String curCardType;	//当前手牌类型

        public Int32  JokerCnt;		//五张牌中Joker的数量
        public Int64 allPacketJetton;    //包干币数量
    };


    //主人翻牌
    [Serializable]
    public class CS_SUBS_HOLD_CARD
    {
        /// <summary>
        /// Indices into the dealt cardList. For example, [0, 2] keeps the first and third cards,
        /// and the reply's cardList holds the rest redrawn.
        /// </summary>
        public Int32[] holdCardIndexList;//保留下来的牌
    };

    /*
     *翻牌结果
     */
    [Serializable]
    public class SC_SUBS_HOLD_CARD
    {
        public Int32[] cardList;			//随机出来的几张牌	
        public long onlineJackpotScore; //在线的JACKPOT
        public long localJackpotScore;  //局域的JACKPOT
        public Int32 logicSeq;							//*重连使用，忽略
        public Int32 iBet;									//下注额度
        public Int64	 periode;								//gameuid

        public Int32[] gambleButton;				//猜的按钮 [0]=-1 不能猜，[0]=1，能猜，手标翻倍
        public long iWinScore;		//当前局赢的钱数
        public Int32 winCardType;			//赢的牌型，不是这个玩法0
        public Int32[] winCardList;		//赢的牌列表
        public Int32[] clientHoldSeq;     //保留的牌的顺序集合	
        public Int32 winJackPotType;		//-1没有赢得winjackpot， 0，mini，1 minr 2，major 3，grand
        public Int64 winJackPotScore;//赢的jackpot底池

        public Int64 allPacketJetton;    //包干币总额
    };

    //猜
    [Serializable]
    public class SC_SUBS_GAMBLE_SELECT_START
    {
        public Int64 GambleAmount;//当前turn总猜分
        public Int32[] cardHistory;//历史记录
        public Int32 logicSeq;	//重连使用，忽略
    }

    //猜
    [Serializable]
    public class CS_SUBS_GAMBLE_SELECT
    {
        /// <summary>
        /// true guesses red, which this game treats as big.
        /// </summary>
        public bool IsBig;//猜测结果是不是红（大）
        public Int32 gambleBetType; //0 P2手标，1 gamble， 2 P2面板，3 allin 废除
    };

    /**
     *  一次猜测
     */
    [Serializable]
    public class SC_SUBS_GAMBLE_SELECT
    {
        public bool IsBig;//猜测是红（大）
        public Int64 GambleAmount;//总猜分
        public Int64 bet;//本次猜扣掉的量
        public Int64 curWin;//当前轮Gambol赢的总分
        public Int64 gambolWin;   //本次猜赢的量（当输了若没有买ALL IN则失败）
        public Int32 cardValue;//猜测结果，发过来的是牌值，等效于服务器的内部黑红枚举
        public Int32[]	cardHistory;	//猜牌的历史记录	
        public Int32 logicSeq;//重连使用，忽略
        public bool bPlayNext; // 已经没法继续玩了: 这时需要考虑 当前 GamePlay 状态，和 当前总奖金是否大于 0，如果大于 0，就进行结算；如果小于 0，则不能继续玩了
        public Int32[] gambleButton; //猜的按钮 [0]=-1 不能猜，[0]=1，能猜，手标翻倍
        public Int64 allPacketJetton;//包干币总额
    }
    //玩家历史记录记录
    [Serializable]
    public class HistoryDetail
    {
        public Int32 roomId;	//房间ID
        public Int32 cardType;//一手牌结果 形态
        public String nickName;//昵称
        public Int32 Bet;//押注金额
        public long score;//玩家赢取金额

        public Int32 timeStamp;//毫秒数	
        public Int32[] cardList;//一张牌
        public bool bHaveJoker;//是否有joker
        public Int32[] WinCardList;//哪几张赢
        public Int32 periode;//局id
    };
    //查看某个房间的玩家游戏历史
    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public Int32 roomId;	//房间ID
    };

    //查看某个房间的玩家游戏历史
    [Serializable]
    public class SC_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public Int32 roomId;	//房间ID
        /// <summary>
        /// At most the last ten rounds per room, so the array can be shorter or empty.
        /// </summary>
        public HistoryDetail[] histroyList;//历史快照 一个房间最多显示最近的十次
    };

    [Serializable]
    public class HistorySnapshot
    {
        public Int32 cardType;//一手牌结果 形态
        public bool bHaveJoker;//是否有joker
        public Int32 timeStamp;//毫秒数	
    };


    [Serializable]
    public class HistorySnapshotNew
    {
        /// <summary>
        /// The shape used by RoomUnit.history. The older HistorySnapshot also carries the joker
        /// flag.
        /// </summary>
        public Int32 CardType;//一手牌结果 形态
        public Int32 TimeStamp;//毫秒时间
        /// <summary>
        /// Which side of the room row the hand is listed on (UIRoomFivePageItem): 1 the right list,
        /// 2 not listed, any other value the left list.
        /// </summary>
        public Int32 t;
    };
    [Serializable]
    public class RoomUnit
    {
        public Int32 roomId;
        public String playerName;
        public  long localJackPotScore; // 局域JACKPOT
        public	bool bIsCanPlay;					//允许登录
        public	HistorySnapshotNew[]	history;		//历史快照 一个房间最多显示最近的十次
    };

    //Jackpot房间类型和服务器修改
    [Serializable]
    public class RoomTyJackPot
    {
        public Int32 roomType;//房间类型
        public Int32[] jackpotList;//jackpot列表
    };


    //一个牌型的赔率
    [Serializable]
    public class GameOddsUnit
    {
        /// <summary>
        /// odds is Int32 here, while the Lormelix table uses a float, so fractional odds cannot be
        /// carried in this game.
        /// </summary>
        public Int32 cardType;
        public Int32 odds;//赔率
    };

    //返回房间信息 playerid
    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public Int32 roomType;
        public long OnlineJackPotScore; //在线JACKPOT
        public RoomUnit[] roomList;//当前机种下的所有子房间信息

        public String willShowMessage; //住房间连接公告，在Test工程下使用

        public Int32[] roomTypeList;//我们的房间类型列表

        public long showJetton;	//大厅显示的玩家金币数
        public RoomTyJackPot[] jackpotRoomType;//每个房间类型的jackpot值

        public GameOddsUnit[] gameOddsList;    //游戏赔率列表，每个房间参数一样
    };

    /*
    * 场景切换相关
    */
    [Serializable]
    public class ChairStatus
    {
        public Int32 lineCnt;//线数
        public Int32 betCnt;//押注数
    }

    /// <summary>
    /// GambleAmount is Int32 here, while the gamble messages send it as Int64.
    /// </summary>
    [Serializable]
    public class Gamble_Scene
    {
        public Int32[] cardColorHistory;//猜测历史记录
        public Int32[] haveShowCard; //已经发过的手牌
        public Int32 GambleAmount; //猜注额
        public Int32 GambleWin; // 当前会话中猜对的次数
        public Int32[] gambleButton;  //猜的按钮 [0]=-1 不能猜，[0]=1，能猜，手标翻倍
    }

    [Serializable]
    public class Draw_Scene
    {
        public Int32[] cardList;//最新的进入房间广播的五张牌
        public Int32 iBet;//上次下的注
        public long periode;//最新的gameuid
    }

    /// <summary>
    /// Rejoin state. sceneInfo and gameStatus are checked on entry, and gambleButton restores
    /// whether a guess is still allowed.
    /// </summary>
    [Serializable]
    public class TableInfo
    {
        public Int32 gameUniqueId;//游戏唯一ID
        public long onlineJackpotScore; //在线的JACKPOT
        public long localJackpotScore; // 局域的JACKPOT
        public gameStatus gameStatus;//当前游戏状态,进入房间做校验站位用
        public Int32 logicSeq; // 用不到
        public Int32 playerState;  //玩家状态
        public String lastSubMessage;//服务器上次发的消息， 用不到
        public String sceneInfo; //当前场景，进入房间用来做校验
        public Int32 betCnt;//押注数
        public Int32 roomType;//房间类型
        public Int32[] betArry;//押注数列表

        public Int32[] gambleButton;  //猜的按钮 [0]=-1 不能猜，[0]=1，能猜，手标翻倍
        public bool bIsReset;				//这里是 reset　状态的重连

        public GameOddsUnit[] gameOddsList;    //游戏赔率列表，每个房间参数一样

        public String mLastHoldMsg;			//返回前一个消息场景，只用于 Hold，给Gamble使用
    }

    /// <summary>
    /// Unlike the Dragons5 and Lormelix versions, this leave message has no bMustOut flag.
    /// </summary>
    [Serializable]
    public class SC_SUBS_LEAVE
    {
        public bool result;//true 正常退出，false 玩家逃跑
        public String  levelPlayerId; //当result为true有效
        public long jetton; //当result为true的时候有效！玩家离开后的剩余金额
        public String reason;// 当result为false的时候有效！玩家逃跑原因
    }
    #endregion
}
