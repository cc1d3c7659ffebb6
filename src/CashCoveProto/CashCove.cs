/*
 * Defines the serializable messages for the CashCove slot game on a 5 x 3 reel grid: spin request
 * and result, free-game result, bet change, auto-play count, balance refresh, leave notice, room
 * list with jackpots, reconnect snapshot and room history. Bets travel multiplied by 10 in
 * CS_SUBS_GAME_START.iBet, SC_SUBS_GAME_START.iBet and TableInfo.betCnt. A spin result lists every
 * grid symbol in iLineBolck plus one winPayLine per winning line; the free-game result adds a
 * multiplier and the free-spin counters. History records keep base and free-game details as
 * strings shaped like BaseGameRecord and FreeGameRecord, which need a second parse.
 */
using System;
using GameState = Evrolia.GameState;

namespace CashCoveProto
{
    #region 结构

    [Serializable]
    public class CS_SUBS_GAME_START
    {
        /// <summary>
        /// Worked example: a bet of 2.5 is sent as 25 and a bet of 10 as 100.
        /// </summary>
        public Int32 iBet;//下注额度,乘10传
        public bool bIsAuto;//如果自动旋转，传true，手动旋转传false
    };

    /// <summary>
    /// A symbol on the 5 x 3 reel grid: posX is the reel (0-4), posY the row (0-2).
    /// </summary>
    [Serializable]
    public class SymbolInfo
    {
        /// <summary>
        /// Symbol is a String here, unlike the Int32 symbol of BirdsPartyProto.SymbolInfo.
        /// </summary>
        public String Symbol;
        public Int32 posX;
        public Int32 posY;
    };

    [Serializable]
    public class winPayLine
    {
        public SymbolInfo[] symbolList;//中奖的图案位置
        /// <summary>
        /// winScore is Int32 per line, while the round total iTotalWinScore is Int64.
        /// </summary>
        public Int32 winScore;//这线的赔率
    };

    [Serializable]
    public class SC_SUBS_GAME_START
    {
        public SymbolInfo[] iLineBolck;//随机出来的图案
        public winPayLine[] winPayLineInfo;//赢了多少条线的信息
        public Int64 iTotalWinScore;//这一局赢了多少钱
        public bool bHaveSmallGame;//是否有小游戏
        public Int32 logicSeq;//*重连使用
        /// <summary>
        /// timestamp is Int32 in both result messages, while TableInfo.curTimestamp is Int64.
        /// </summary>
        public Int32 timestamp;
        public Int32 autoTimes;//服务器做的jugglemode要同步到客户端
        public Int32 iBet;//本局下注,乘10
        public Int64 periode;//gameuid
        public Int64 curJetton;//干币总数
    };

    [Serializable]
    public class SC_SUBS_GAME_SMALLGAME_START
    {
        public Int32 curUseFreeTimes;//第几次freegame
        public Int32 curTotalFreeTimes;//total由几次freegame
        public SymbolInfo[] iLineBolck;
        public winPayLine[] winPayLineInfo;
        public Int64 iTotalWinScore;//这一局free赢了多少钱
        /// <summary>
        /// iTimes travels only in the free-game result; the base spin has no multiplier field.
        /// </summary>
        public Int32 iTimes;//这局的倍数
        public bool bAddSmallGame;//这局是否新增加了小游戏
        public Int32 logicSeq;
        public Int32 timestamp;
        public Int64 curJetton;
    };

    [Serializable]
    public class CS_SUBS_BROAD_CHANGE_BET
    {
        public Int32 bet;
    };

    [Serializable]
    public class SC_SUBS_BROAD_CHANGE_BET
    {
        public Int32 bet;
        public Int32 logicSeq;
    };

    [Serializable]
    public class CS_SUBS_SET_AUTO_TIMES
    {
        public Int32 autoTimes;	// 0 手动
    };

    [Serializable]
    public class SC_SUBS_SET_AUTO_TIMES
    {
        /// <summary>
        /// The server replies with the same single autoTimes field the client sent.
        /// </summary>
        public Int32 autoTimes;	// 0 手动
    };

    [Serializable]
    public class SC_SUBS_REFRESH_BALANCE
    {
        /// <summary>
        /// Unlike the BirdsParty balance push, this one carries no logicSeq.
        /// </summary>
        public long allPacketJetton;
    };

    [Serializable]
    public class SC_SUBS_LEAVE
    {
        public bool result;//true 正常退出，false 玩家逃跑
        public String levelPlayerId; //当result为true有效
        public long jetton; //当result为true的时候有效！玩家离开后的剩余金额
        public String reason;// 当result为false的时候有效！玩家逃跑原因
        public bool bMustOut;
    };

    [Serializable]
    public class RoomUnit
    {
        public Int32 roomId;
        public String playerName;
        public bool bIsCanPlay;//允许登录
    };

    [Serializable]
    public class RoomTyJackPot
    {
        public Int32[] jackpotList;
    };

    [Serializable]
    public class SC_SUBS_QUERY_ROOMLIST
    {
        public Int32 roomType;
        public RoomUnit[] roomList;//当前机种下的所有子房间信息
        public String willShowMessage;
        public Int32[] roomTypeList;//我们的房间类型列表
        public long showJetton;	//大厅显示的玩家金币数
        /// <summary>
        /// Each RoomTyJackPot wraps its own Int32 array, so jackpotRoomType is a list of lists
        /// rather than one flat list of values.
        /// </summary>
        public RoomTyJackPot[] jackpotRoomType;//每个房间类型的jackpot值
    };

    //查看某个房间的玩家游戏历史
    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
    };

    [Serializable]
    public class CS_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public Int32 cmd;
        public CS_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };

    [Serializable]
    public class GameRecord
    {
        public String gi;//游戏ID
        public String pe;//玩家名
        public Int32 we;//赢分,单位百分之一
        public Int32 bet;//下注,单位百分之一
        public Int64 tp;//完成时间
        public String be;//base game的BaseGameRecord
        /// <summary>
        /// be and ft are strings, so each one is parsed into BaseGameRecord or FreeGameRecord after
        /// the GameRecord; ft holds one string per free game.
        /// </summary>
        public string[] ft;//每局freegame的FreeGameRecord
    };

    [Serializable]
    public class SC_SUBS_QUERY_ROOM_HISTROY_DETAIL_body
    {
        public Int32 roomId;	//房间ID
        public long periode;
        public GameRecord recode;
    };

    /// <summary>
    /// Room history reply (sub-message of CMD_SINGLG_GAME_GLOBAL_MSG for game "18"); LobbyManager
    /// passes it on event 9 as CashCoveEvent.historyDetail to UIGame18RecordPage.
    /// </summary>
    [Serializable]
    public class SC_SUBS_QUERY_ROOM_HISTROY_DETAIL
    {
        public SC_SUBS_QUERY_ROOM_HISTROY_DETAIL_body body;
    };

    /*
    * 场景切换相关
    */
    [Serializable]
    public class CommonGame_Show_Scene
    {
        public Int32 remaindAutoTimes;//剩余几次自动玩法
    };

    [Serializable]
    public class FreeGame_Scene
    {
        public Int64 totalWin;//总赢多少钱
        public Int32 curFreeTimes;//当前第几次freegame
        public Int32 TotalFreeTimes;//总共几次freegame
    };

    [Serializable]
    public class TableInfo
    {
        public Int64 gameUniqueId;//游戏唯一ID
        public GameState gameStatus;//当前游戏状态
        public Int32 logicSeq;
        public Int32 playerState;
        public String lastSubMessage;//服务器上次发的消息
        public String sceneInfo; //当前场景
        /// <summary>
        /// Worked example: a stored betCnt of 50 is a bet of 5.
        /// </summary>
        public Int32 betCnt;//押注额,乘10
        public Int32 roomType;//房间类型
        public Int32[] betArry;//押注数列表
        /// <summary>
        /// curTimestamp and curJetton give the reconnect snapshot its time and balance as Int64.
        /// </summary>
        public Int64 curTimestamp;
        public Int64 curJetton;
    };

    /*
    * 历史记录，字段名是服务器的缩写
    */
    [Serializable]
    public class BaseGameRecord
    {
        public Int64 te;//总赢
        /// <summary>
        /// lb and wo are string arrays, so rows and winning lines arrive as text and need their own
        /// parse.
        /// </summary>
        public string[] lb;//三行图案
        public string[] wo;//中奖线
    };

    [Serializable]
    public class FreeGameRecord
    {
        public Int64 tw;//这局赢
        /// <summary>
        /// rts is the per-round multiplier in history, matching iTimes in the live free-game
        /// result.
        /// </summary>
        public Int32 rts;//这局倍数
        public Int32 cfs;//第几次freegame
        public Int32 tcfs;//总共几次freegame
        public string[] lb;
        public string[] wo;
        /// <summary>
        /// bsg mirrors bAddSmallGame from SC_SUBS_GAME_SMALLGAME_START.
        /// </summary>
        public bool bsg;//是否新增加了小游戏
    };
    #endregion
}
