/*
 * Serializable messages for a number-betting lottery spread over countries and rooms: bets sent
 * and confirmed, game status with the current player, each open room's odds, discounts, blocked
 * and special-odds numbers, zodiac number groups, country schedules and draw video, plus bet
 * history, game history, lobby return and balance refresh. A bet travels as an array of oneBet,
 * each naming country, room, draw period and number, with betJetton before and betActualJetton
 * after the discount; SC_SUBS_SEND_BET echoes the list with isOk, error text and a reference
 * string of the same kind as strRef in oneMoveListHistory. countryType and roomType are the keys
 * that tie oneRoom, oneCountry, oneVeido and oneBet together.
 */
using System;
using System.Timers;

namespace LotteryProto
{
    /// <summary>
    /// One bet line; a request or reply can hold several of them.
    /// </summary>
    [Serializable]
    public class oneBet
    {
        public int countryType;
        public int roomType;
        public int betType; //下注类型，1.....五种下注类型,废除
        public String periode;//所下那马的期数
        public String betNumber;//这次下注的号码
        /// <summary>
        /// odds applies to ordinary bets, while odds_1 and odds_2 hold the two range odds used only
        /// by the straight kind.
        /// </summary>
        public int odds;		//赔率//
        public int odds_1;		//stright这种第一范围赔率
        public int odds_2;		//stright这种第二范围赔率
        public int disc;			//抽水
        public long betJetton;	//下注的金额,必须有折扣前的钱数，原来服务器是没有这个的，但是现在策划需求，有
        public int betType_2; //废除
        public long betActualJetton;	//抽水后的真金白银,这个才是要扣的钱！
        /// <summary>
        /// The bet time is kept as a string.
        /// </summary>
        public String bet_time;//这次下注的时间
    };
    //下注消息
    //客户端发送 下注
    [Serializable]
    public class CS_SUBS_SEND_BET
    {
        /// <summary>
        /// A single request can carry several bets, each as its own oneBet.
        /// </summary>
        public oneBet[] betLists;//下注详情
    };
    //服务器发送的下注结果消息
    [Serializable]
    public class SC_SUBS_SEND_BET
    {
        public String playerid;
        public oneBet[] betLists;//下注详情
        /// <summary>
        /// The same reference string later groups history rows in oneMoveListHistory.strRef.
        /// </summary>
        public String strRef;//后台记录日志用的参考号

        public long totalJetton;

        //重连，	校验数据
        public Int32 logicSeq;							//*重连使用，忽略
        /// <summary>
        /// When isOk is false, error and statusWord hold the failure text.
        /// </summary>
        public bool isOk;//true:下注成功，false下注失败
        public String error;
        public String statusWord;
    };

    //返回玩家信息
    [Serializable]
    public class ChairStatus
    {
        //玩家ID
        public String playerid;

        /// <summary>
        /// This seat record holds only identity and balance.
        /// </summary>
        public String playerNickName;//玩家昵称

        //玩家金钱
        public long jetton;				//玩家的钱
    };

    //返回shio信息
    [Serializable]
    public class SHIOStatus
    {
        public String  name;// 生肖英文名
        /// <summary>
        /// The horse numbers grouped under this zodiac name, all paying the same odds.
        /// </summary>
        public Int32[] number;//哪几个马号码对应这个生肖
        public int odds;
    };

    /// <summary>
    /// Default odds for one betType in a room, for numbers without a special limit.
    /// </summary>
    [Serializable]
    public class roomOdds
    {
        public int betType;
        public int odds;
        public int odds_1;
        public int odds_2;
    };

    //存在一个特殊指定的限额号码
    [Serializable]
    public class specalNumRoomOddsDetail
    {
        public int odds;			//赔率
        /// <summary>
        /// Kept as a string so a number such as 05 keeps its leading zero.
        /// </summary>
        public String specalNum; //指定号码，特别限额，例如　05
    };
    /// <summary>
    /// The same shape serves both blockNum and specailOdds in oneRoom, grouped by betType.
    /// </summary>
    [Serializable]
    public class specalNumRoomOdds
    {
        public int betType;
        public specalNumRoomOddsDetail[] detail;
    };

    /// <summary>
    /// Discount rates split by number length: 4D, 3D and 2D bets, plus a rate for the rest.
    /// </summary>
    [Serializable]
    public class roomDisc
    {
        public int disc_4d;
        public int disc_3d;
        public int disc_2d;
        public int disc_normal;
    };
    [Serializable]
    public class oneRoom
    {
        public int roomType;//房间类型
        public roomOdds[] odds;//非特定限额的赔率
        public roomDisc disc;	//抽水
        public specalNumRoomOdds[] blockNum;
        public specalNumRoomOdds[] specailOdds;
        /// <summary>
        /// minBet and maxBet bound a bet in this room, and multiple gives the room's factor.
        /// </summary>
        public int minBet;
        public int maxBet;//本房间限定的
        public int multiple; //倍数
    };
    [Serializable]
    public class SC_SUBS_GAME_STATUS
    {
        //下注局id
        public String gameUniqueId;

        //重连用，逻辑Seq
        public Int32 logicSeq;
        public ChairStatus nowPlayer;
        public int countryType; // 玩家登录使用这个类型
        public string dateStr;
        public oneRoom[] roomLists;//这个国家开放的房间
        public SHIOStatus[] shioGameNumber;//生肖对应的号码
        public bool isPlayModeA;
        /// <summary>
        /// Uses the same oneCountry shape as the country-list reply.
        /// </summary>
        public oneCountry[] countryList;//国家
    };

    //查询某个country的下注历史
    [Serializable]
    public class oneBetHistory
    {
        public int betType;//下注类型
        public long betJetton;//这次下注额
        /// <summary>
        /// An array of odds here, unlike the separate odds, odds_1 and odds_2 fields of oneBet.
        /// </summary>
        public int[] odds;
        public int disc;
        public long win; // 如果是在途的注，这个值为0
    };
    /// <summary>
    /// One history row, grouping all bets that share one reference string.
    /// </summary>
    [Serializable]
    public class oneMoveListHistory
    {
        public int date;//这次下注的日期
        public String strRef;//这次下注记录的参考号
        public int countryType;//这次下注发生的国家
        public int roomType;//这次下注发生的房间
        public oneBetHistory[] betDetail;//这种参考号的详情
    };

    [Serializable]
    public class oneCountry
    {
        public int countryType;
        public int[] roomTypeList;
        public String showName;//这个国家的名字，直接显示到ui上就行
        public bool betIsOpen;				//是不是开放的
        /// <summary>
        /// A count of seconds, so 90 means the draw opens in one minute thirty seconds.
        /// </summary>
        public Int32 openLeftSecond;//距离开始的时间
        public String openShowStr;//开始的话的描述
        public String notOpenShowDate;//未开放的时候显示的日期
        public String notOpenShowStr;//未开放的时候显示的描述
    };

    //返回国家信息 playerid
    [Serializable]
    public class SC_SUBS_QUERY_COUNTRYLIST
    {
        public oneCountry[] countryList;	//国家类型

        public Int32[] haveCountryTypes;		//对各个国家的校验
        public String willShowMessage;		//滚动广告公告
        /// <summary>
        /// One oneVeido per country, matched by countryType.
        /// </summary>
        public oneVeido[] vidioShow; // 视频信息

        public bool result;					//true可以正常登录，false出现异常报错
        public String reason; 				//result为false情况下报错信息
    };

    /// <summary>
    /// Lobby return with the same result, id, balance and reason fields as the slot games' leave
    /// messages.
    /// </summary>
    [Serializable]
    public class SC_SUBS_ROOM_BACKLOBBY
    {
        public bool result;//true 正常退出，false 玩家逃跑
        public String  levelPlayerId; //当result为true有效
        public long jetton; //当result为true的时候有效！玩家离开后的剩余金额
        public String reason;// 当result为false的时候有效！玩家逃跑原因
    }

    //游戏历史记录
    [Serializable]
    public class GameHistory
    {
        /// <summary>
        /// periode is a String here, like oneBet.periode, not a number.
        /// </summary>
        public String periode;		//下注局id
        public String date;
        public String type;
        public long amount;		//赢的
        public long balance;  //余额
        public String countryName;//国家名
        public String ref_str; //参考号码
    }

    /// <summary>
    /// What a country's draw shows: a live video (timeVedioAddress) or an image with the draw times
    /// (timeVedioTime).
    /// </summary>
    public enum VideoStatusInfo
    {
        haveVideo = 1,
        haveImage = 2,
    }

    [Serializable]
    //赛马视频结构体
    public class oneVeido
    {
        public String countryName;
        public int countryType;
        public VideoStatusInfo videoStatus;
        public String timeVedioAddress;
        /// <summary>
        /// A list of times kept as strings.
        /// </summary>
        public String[] timeVedioTime;//视频播放时间
    }

    //返回金钱变化相关
    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        /// <summary>
        /// Only the package-coin total and logicSeq, with no separate coin field.
        /// </summary>
        public long allPacketJetton;   //包干币数量
        public Int32 logicSeq;  //*重连使用，忽略
    };
}
